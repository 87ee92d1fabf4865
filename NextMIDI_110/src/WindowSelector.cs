/*
 * Shows a list of input windows and brings one forward on double click. AddWindow subscribes to
 * the window's Deleted and TitleChanged events and stores a ListItem wrapper. Every add or removal
 * rebuilds the list box from the stored list and resizes the control to fit.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace NextMIDI_110
{
    public partial class WindowSelector : UserControl
    {
        public WindowSelector()
        {
            InitializeComponent();
        }

        List<ListItem<IInputWindow>> list = new List<ListItem<IInputWindow>>();

        public void AddWindow(IInputWindow window)
        {
            window.Deleted
                += window_Deleted;
            window.TitleChanged
                += window_TitleChanged;
            ListItem<IInputWindow> p_Item = new ListItem<IInputWindow>();
            p_Item.AttachedItem = window;
            p_Item.Title = window.Title;
            list.Add(p_Item);
            lstWindow.Items.Clear();
            lstWindow.Items.AddRange(list.ToArray());
            // 16 pixels per row plus 4, so three windows give a height of 52.
            this.Height = lstWindow.Items.Count * 16 + 4;
        }

        private void window_Deleted(object sender, EventArgs e)
        {
            // Find returns null for an unknown sender, and removing null leaves the list
            // unchanged.
            list.Remove(list.Find(delegate(ListItem<IInputWindow> item)
            {
                if (item.AttachedItem == sender)
                {
                    return true;
                }
                return false;
            }));
            lstWindow.Items.Clear();
            lstWindow.Items.AddRange(list.ToArray());
            this.Height = lstWindow.Items.Count * 16 + 4;
        }

        private void window_TitleChanged(object sender, EventArgs e)
        {
            // Re-reads the title of every entry, not only the sender's, then repaints so the new
            // text shows.
            for (int p_LoopCount = 0; p_LoopCount < lstWindow.Items.Count;
                    p_LoopCount++)
            {
                ListItem<IInputWindow> p_Item
                        = (ListItem<IInputWindow>)lstWindow.Items[p_LoopCount];
                p_Item.Title = p_Item.AttachedItem.Title;
            }
            lstWindow.Refresh();
        }

        private void lstWindow_DoubleClick(object sender, EventArgs e)
        {
            // With nothing selected, a double click does nothing.
            if (lstWindow.SelectedItem == null)
            {
                return;
            }
            ((ListItem<IInputWindow>)lstWindow.SelectedItem).AttachedItem.View();
        }
    }
}
