/*
 * Keeps undo and redo history in a BufferList of ManageBuffer records and raises events around it.
 * CreateState stamps a new record with a title and an ID from its IDKey and hands it to the
 * buffer. Undo, Redo and Clear call the buffer first and then raise StateBack, StateForward or
 * Cleared. BackState and ForwardState move the buffer to a given state ID without raising any
 * event.
 */
using System;
using NextMIDI110;

namespace NextMIDI_110
{
    /// <summary>
    /// NextMIDIのUndoマネージャ
    /// </summary>
    public class UndoManager
    {
        private BufferList<ManageBuffer> buffer = new BufferList<ManageBuffer>();
        /// <summary>
        /// Source of the ID given to each new state record.
        /// </summary>
        private IDKey key = new IDKey();
        private int p_UndoCount = 20;

        /// <summary>
        /// Returns an array made by NMMath.CloneArray from the buffer's undo list, not the buffer's
        /// own array; RedoBuffer does the same for the redo list.
        /// </summary>
        public ManageBuffer[] UndoBuffer
        {
            get
            {
                if (buffer == null)
                {
                    return null;
                }
                return NMMath.CloneArray<ManageBuffer>(buffer.UndoBuffer);
            }
        }

        public ManageBuffer[] RedoBuffer
        {
            get
            {
                if (buffer == null)
                {
                    return null;
                }
                return NMMath.CloneArray<ManageBuffer>(buffer.RedoBuffer);
            }
        }

        public void Clear()
        {
            buffer.Clear();
            OnCleared();
        }

        public void CreateState(string Title)
        {
            if (buffer == null)
            {
                return;
            }
            ManageBuffer Data = new ManageBuffer();
            Data.Title = Title;
            Data.ID = key.GetID();
            // The event is raised only after the buffer has taken the record, so handlers see the
            // new state.
            buffer.CreateState(Data);
            OnStateCreated();
        }

        public void BackState(int StateID)
        {
            buffer.BackState(StateID);
        }

        public void ForwardState(int StateID)
        {
            buffer.ForwardState(StateID);
        }

        #region StateCreated
        public event EventHandler StateCreated;

        protected void OnStateCreated()
        {
            if (StateCreated != null)
            {
                StateCreated(this, new EventArgs());
            }
        }
        #endregion

        #region　StateBack
        public event EventHandler StateBack;

        protected void OnStateBack()
        {
            if (StateBack != null)
            {
                StateBack(this, new EventArgs());
            }
        }
        #endregion

        #region StateForward
        public event EventHandler StateForward;

        protected void OnStateForward()
        {
            if (StateForward != null)
            {
                StateForward(this, new EventArgs());
            }
        }
        #endregion

        public void Undo(int Count)
        {
            if (buffer == null)
            {
                return;
            }
            // Count is passed to the buffer as given, and StateBack is raised after the call
            // whatever the buffer did; Undo() is this with a count of 1.
            buffer.Undo(Count);
            OnStateBack();
        }

        public void Undo()
        {
            Undo(1);
        }

        public void Redo(int Count)
        {
            if (buffer == null)
            {
                return;
            }
            buffer.Redo(Count);
            OnStateForward();
        }

        public void Redo()
        {
            Redo(1);
        }

        #region Cleared
        public event EventHandler Cleared;

        protected void OnCleared()
        {
            if (Cleared != null)
            {
                Cleared(this, new EventArgs());
            }
        }
        #endregion

        /// <summary>
        /// Current state ID as the buffer reports it, or 0 if there is no buffer.
        /// </summary>
        public int StateID
        {
            get
            {
                if (buffer == null)
                {
                    return 0;
                }
                return buffer.StateID;
            }
        }

        /// <summary>
        /// アンドゥの段数
        /// </summary>
        public int UndoCount
        {
            // Stored here and returned as set; 20 by default.
            get { return p_UndoCount; }
            set { p_UndoCount = value; }
        }

        #region ReleaseBuffer
        public event EventHandler<IDEventArgs> ReleaseBuffer;
        #endregion
    }
}
