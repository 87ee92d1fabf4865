/*
 * Exposes the main window through IMainWindow. Forms are attached as MDI children, menu entries
 * are added to the window's File, Edit, Input, Player, View and Option menus, and the window's
 * Main_ViewRefresh and Main_ReDraw events are raised again as ViewRefresh and ReDraw with this
 * wrapper as sender. Each call that needs the window does nothing or returns null until a window
 * is assigned.
 */
using System;
using NextMIDI110;
using System.Windows.Forms;

namespace NextMIDI_110.Wrapper
    {
    public class MainWindowWrapper : IMainWindow
        {
        private frmMain p_MainWindow;

        /// <summary>
        /// Setting MdiParent places the form inside the main window; with no window set, the form
        /// is left unchanged.
        /// </summary>
        public void AddWindow(Form form)
            {
            if (p_MainWindow == null) return;
            form.MdiParent = p_MainWindow;
            }

        public event EventHandler ViewRefresh;

        public event EventHandler ReDraw;

        protected void OnViewRefresh()
            {
            if (ViewRefresh != null)
                {
                ViewRefresh(this, new EventArgs());
                }
            }

        protected void OnReDraw()
            {
            if (ReDraw != null)
                {
                ReDraw(this, new EventArgs());
                }
            }

        /// <summary>
        /// Raises the window's event again, so the wrapper's subscribers see the wrapper as the
        /// sender.
        /// </summary>
        private void MainWindow_ViewRefresh(object sender, EventArgs e)
            {
            OnViewRefresh();
            }

        private void MainWindow_ReDraw(object sender, EventArgs e)
            {
            OnReDraw();
            }

        /// <summary>
        /// Asks the main window to refresh its views; does nothing until a window is set.
        /// </summary>
        public void CallViewRefresh()
            {
            if (p_MainWindow == null) return;
            p_MainWindow.ViewRefresh();
            }

        /// <summary>
        /// Write-only; a non-null window gets both relay handlers subscribed.
        /// </summary>
        public frmMain MainWindow
            {
            set
                {
                p_MainWindow = value;

                if (p_MainWindow != null)
                    {
                    p_MainWindow.Main_ViewRefresh += new EventHandler(MainWindow_ViewRefresh);
                    p_MainWindow.Main_ReDraw += new EventHandler(MainWindow_ReDraw);
                    }
                }
            }


        /// <summary>
        /// Returns the menu object that the window creates under File, or null when no window is
        /// set.
        /// </summary>
        public INextMIDIMenu AddMenuToFile()
            {
            if (p_MainWindow == null) return null;
            return p_MainWindow.AddMenuToFile();
            }

        public INextMIDIMenu AddMenuToEdit()
            {
            if (p_MainWindow == null) return null;
            return p_MainWindow.AddMenuToEdit();
            }

        public INextMIDIMenu AddMenuToInput()
            {
            if (p_MainWindow == null) return null;
            return p_MainWindow.AddMenuToInput();
            }

        public INextMIDIMenu AddMenuToPlayer()
            {
            if (p_MainWindow == null) return null;
            return p_MainWindow.AddMenuToPlayer();
            }

        public INextMIDIMenu AddMenuToView()
            {
            if (p_MainWindow == null) return null;
            return p_MainWindow.AddMenuToView();
            }

        /// <summary>
        /// Same as the other AddMenu calls, for the Option menu.
        /// </summary>
        public INextMIDIMenu AddMenuToOption()
            {
            if (p_MainWindow == null) return null;
            return p_MainWindow.AddMenuToOption();
            }
        }
    }
