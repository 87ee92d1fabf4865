/*
 * Exposes an UndoManager through the IUndoManager interface. Every method and property forwards to
 * the manager set in UndoManagerSlot. The manager's StateCreated, StateForward and StateBack
 * events are re-raised with this wrapper as the sender. Until a manager is set, the methods do
 * nothing, UndoBuffer and RedoBuffer return null, and StateID returns 0.
 */
using System;

namespace NextMIDI_110.Wrapper
{
    public class UndoManagerWrapper : NextMIDI110.IUndoManager
    {
        /// <summary>
        /// Assigned only through the write-only UndoManagerSlot, and null until then.
        /// </summary>
        private UndoManager p_UndoManager;

        public event EventHandler StateCreated;
        public event EventHandler StateForward;
        public event EventHandler StateBack;

        protected void OnStateCreated()
        {
            if (StateCreated != null) StateCreated(this, new EventArgs());
        }
        protected void OnStateForward()
        {
            if (StateForward != null) StateForward(this, new EventArgs());
        }
        protected void OnStateBack()
        {
            if (StateBack != null) StateBack(this, new EventArgs());
        }

        /// <summary>
        /// These three handlers only relay, replacing the manager as sender with this wrapper so
        /// that listeners see the interface object.
        /// </summary>
        private void UndoManager_StateCreated(object sender, EventArgs e)
        {
            OnStateCreated();
        }
        private void UndoManager_StateForward(object sender, EventArgs e)
        {
            OnStateForward();
        }
        private void UndoManager_StateBack(object sender, EventArgs e)
        {
            OnStateBack();
        }

        /// <summary>
        /// バッファを生成させます。
        /// </summary>
        /// <param name="Title">生成されたバッファを象徴するタイトル</param>
        public void CreateState(string Title)
        {
            if (p_UndoManager == null) return;
            p_UndoManager.CreateState(Title);
        }
        /// <summary>
        /// 指定されたバッファへ戻します。
        /// </summary>
        /// <param name="StateID">戻そうとしているバッファのID</param>
        public void BackState(int StateID)
        {
            if (p_UndoManager == null) return;
            // The state ID is passed through unchanged, and UndoManager decides what it means and
            // which values are valid. ForwardState does the same.
            p_UndoManager.BackState(StateID);
        }
        /// <summary>
        /// 指定されたバッファへ進めます。
        /// </summary>
        /// <param name="StateID">進めようとしているバッファのID</param>
        public void ForwardState(int StateID)
        {
            if (p_UndoManager == null) return;
            p_UndoManager.ForwardState(StateID);
        }
        /// <summary>
        /// 指定された段数分一つ前のバッファへ戻します。
        /// </summary>
        /// <param name="Count">戻す段数</param>
        public void Undo(int Count)
        {
            if (p_UndoManager == null) return;
            p_UndoManager.Undo(Count);
        }
        /// <summary>
        /// 一つ前のバッファへ戻します。
        /// </summary>
        public void Undo()
        {
            // One-step shortcut; Redo() does the same with Redo(1).
            Undo(1);
        }
        /// <summary>
        /// 指定された段数分一つ次のバッファへ進めます。
        /// </summary>
        /// <param name="Count">進める段数</param>
        public void Redo(int Count)
        {
            if (p_UndoManager == null) return;
            p_UndoManager.Redo(Count);
        }
        /// <summary>
        /// 一つ次のバッファへ進めます。
        /// </summary>
        public void Redo()
        {
            Redo(1);
        }
        /// <summary>
        /// UndoManager.UndoBufferをラップします。
        /// </summary>
        public NextMIDI110.ManageBuffer[] UndoBuffer
        {
            get
            {
                // Returns null, not an empty array, when no manager is set. RedoBuffer behaves the
                // same way.
                if (p_UndoManager == null) return null;
                return p_UndoManager.UndoBuffer;
            }
        }
        /// <summary>
        /// UndoManager.RedoBufferをラップします。
        /// </summary>
        public NextMIDI110.ManageBuffer[] RedoBuffer
        {
            get
            {
                if (p_UndoManager == null) return null;
                return p_UndoManager.RedoBuffer;
            }
        }
        /// <summary>
        /// UndoManager.StateIDをラップします。
        /// </summary>
        public int StateID
        {
            get
            {
                // Falls back to 0 when no manager is set.
                if (p_UndoManager == null) return 0;
                return p_UndoManager.StateID;
            }
        }
        /// <summary>
        /// The value must not be null, because the setter subscribes to its three events right
        /// after storing it.
        /// </summary>
        public UndoManager UndoManagerSlot { set { p_UndoManager = value; p_UndoManager.StateCreated += new EventHandler(UndoManager_StateCreated); p_UndoManager.StateForward += new EventHandler(UndoManager_StateForward); p_UndoManager.StateBack += new EventHandler(UndoManager_StateBack); } }
    }
}
