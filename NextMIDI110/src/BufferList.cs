/*
 * Keeps undo and redo histories as two arrays of entries that carry an ID, and moves entries
 * between them. CreateState appends to the undo array and drops all redo entries. Undo moves the
 * newest undo entries to the front of the redo array, and Redo moves the front redo entries back
 * to the end of the undo array; both keep the moved entries in their original order and return
 * them. BackState and ForwardState turn a target ID into a count for Undo or Redo, which relies on
 * IDs rising in the order entries were created. An empty history is held as null rather than as a
 * zero-length array.
 */
using System;

namespace NextMIDI110
{
    /// <summary>
    /// アンドゥ・リドゥバッファを操作します。
    /// </summary>
    /// <typeparam name="TUndoBuffer">アンドゥ・リドゥバッファの型</typeparam>
    public class BufferList<TUndoBuffer> : ICloneable where TUndoBuffer : UndoBuffer
    {


        /// <summary>
        /// Undo用のバッファです。
        /// </summary>
        TUndoBuffer[] p_UndoBuffer;

        /// <summary>
        /// Redo用のバッファです。
        /// </summary>
        TUndoBuffer[] p_RedoBuffer;

        /// <summary>
        /// 現在使われているバッファです。
        /// </summary>
        int p_StateID;

        /// <summary>
        /// バッファを初期化します。
        /// </summary>
        public void Clear()
        {
            // p_StateID is left as it was.
            p_UndoBuffer = null;
            p_RedoBuffer = null;
        }

        #region Clone関連
        public object Clone()
        {
            // MemberwiseClone copies p_StateID and the array references; both arrays are then
            // replaced by NMMath.CloneArray of the originals.
            BufferList<TUndoBuffer> NewUB = (BufferList<TUndoBuffer>)this.MemberwiseClone();
            NewUB.p_UndoBuffer = NMMath.CloneArray(p_UndoBuffer);
            NewUB.p_RedoBuffer = NMMath.CloneArray(p_RedoBuffer);
            return NewUB;
        }
        #endregion

        /// <summary>
        /// 現在の状態を保存します。
        /// </summary>
        /// <param name="buffer"></param>
        public void CreateState(TUndoBuffer buffer)
        {
            // buffer must not be null, since its ID is read on the next line.
            p_UndoBuffer = NMMath.AddToArray<TUndoBuffer>(p_UndoBuffer, buffer);
            p_StateID = buffer.ID;
            // A new state ends the redo path, so entries undone before it can no longer be redone.
            if (p_RedoBuffer != null)
            {
                p_RedoBuffer = null;
            }
        }

        /// <summary>
        /// 指定したStateIDまで状態を戻します。
        /// </summary>
        /// <param name="StateID"></param>
        public TUndoBuffer[] BackState(int StateID)
        {
            // With no undo history there is nothing to move, so only the state ID is set to the
            // target.
            if (p_UndoBuffer == null)
            {
                p_StateID = StateID;
                return null;
            }
            // i counts entries skipped from the newest end, and the first entry whose ID is at or
            // below the target stops the scan. Example: IDs [1,3,5] with StateID 3 skip 5, stop at
            // 3 and call Undo(1), leaving [1,3] with state 3. A target that is already current
            // gives Undo(0), which returns null.
            for (int i = 0; i < p_UndoBuffer.Length; i++)
            {
                int j = p_UndoBuffer.Length - i - 1;
                if (p_UndoBuffer[j].ID <= StateID)
                {
                    return Undo(i);
                }
            }
            // Every entry is newer than the target, so the whole history is undone.
            return Undo(p_UndoBuffer.Length);
        }

        /// <summary>
        /// 指定したStateIDまで状態を進めます。
        /// </summary>
        /// <param name="StateID"></param>
        public TUndoBuffer[] ForwardState(int StateID)
        {
            // With no redo entries there is nothing to move, so only the state ID changes.
            if (p_RedoBuffer == null)
            {
                p_StateID = StateID;
                return null;
            }
            // Redo entries run from the next one to redo onward, so i counts those at or below the
            // target. Example: redo [5,7,9] with StateID 7 stops at 9 with i = 2 and calls
            // Redo(2), after which the newest undo entry is 7.
            for (int i = 0; i < p_RedoBuffer.Length; i++)
            {
                if (p_RedoBuffer[i].ID > StateID)
                {
                    return Redo(i);
                }
            }
            // No entry is past the target, so all of them are redone.
            return Redo(p_RedoBuffer.Length);
        }

        /// <summary>
        /// Undo機能を使用して操作を戻します。
        /// </summary>
        /// <param name="Count"></param>
        public TUndoBuffer[] Undo(int Count)
        {
            // A count of zero and an empty history both return null without touching any state.
            if (Count == 0)
            {
                return null;
            }
            if (p_UndoBuffer == null)
            {
                return null;
            }
            // Requests beyond the history are clamped, so Undo(10) on three entries undoes three.
            if (Count > p_UndoBuffer.Length)
            {
                Count = p_UndoBuffer.Length;
            }
            // A zero-length array lets the copy loops below treat an empty redo history like any
            // other.
            if (p_RedoBuffer == null)
            {
                p_RedoBuffer = new TUndoBuffer[0];
            }
            TUndoBuffer[] OldUndo = p_UndoBuffer;
            TUndoBuffer[] OldRedo = p_RedoBuffer;

            // The undone entries are the last Count of the undo array, and they go, in their old
            // order, ahead of the existing redo entries. Example: undo [1,3,5] and redo [7] with
            // Undo(2) give undo [1], redo [3,5,7] and state 1, and return [3,5].
            p_UndoBuffer = new TUndoBuffer[OldUndo.Length - Count];

            for (int i = 0; i < p_UndoBuffer.Length; i++)
            {
                p_UndoBuffer[i] = OldUndo[i];
            }
            p_RedoBuffer = new TUndoBuffer[OldRedo.Length + Count];
            for (int i = 0; i < Count; i++)
            {
                p_RedoBuffer[i] = OldUndo[p_UndoBuffer.Length + i];
            }
            for (int i = 0; i < OldRedo.Length; i++)
            {
                p_RedoBuffer[Count + i] = OldRedo[i];
            }
            // The state becomes the ID of the newest remaining undo entry, or 0 when none remain.
            if (p_UndoBuffer != null)
            {
                if (p_UndoBuffer.Length >= 1)
                {
                    p_StateID = p_UndoBuffer[p_UndoBuffer.Length - 1].ID;
                }
                else
                {
                    p_StateID = 0;
                }
            }
            else
            {
                p_StateID = 0;
            }
            // The returned array is a new array holding the moved entries, oldest first.
            TUndoBuffer[] ReturnBuffer = new TUndoBuffer[Count];

            try
            {
                for (int i = 0; i < Count; i++)
                {
                    ReturnBuffer[i] = p_RedoBuffer[i];
                }

            }
            catch
            {
                // Zero-length arrays are turned back into null on this path as well.
                if (p_UndoBuffer.Length == 0)
                {
                    p_UndoBuffer = null;
                }
                if (p_RedoBuffer.Length == 0)
                {
                    p_RedoBuffer = null;
                }
                return null;
            }

            // Empty arrays go back to null, so UndoBuffer and RedoBuffer report an empty history
            // as null.
            if (p_UndoBuffer.Length == 0)
            {
                p_UndoBuffer = null;
            }
            if (p_RedoBuffer.Length == 0)
            {
                p_RedoBuffer = null;
            }
            return ReturnBuffer;

        }

        /// <summary>
        /// Undo機能を使用して操作を戻します。
        /// </summary>
        public TUndoBuffer Undo()
        {
            // Returns the single undone entry, or null when there was nothing to undo.
            TUndoBuffer[] Temp = this.Undo(1);
            if (Temp == null)
            {
                return null;
            }
            if (Temp.Length != 1)
            {
                return null;
            }
            return Temp[0];
        }

        /// <summary>
        /// Redo機能を使用して操作をやり直します。
        /// </summary>
        /// <param name="Count"></param>
        public TUndoBuffer[] Redo(int Count)
        {
            if (Count == 0)
            {
                return null;
            }
            if (p_RedoBuffer == null)
            {
                return null;
            }
            if (Count > p_RedoBuffer.Length)
            {
                Count = p_RedoBuffer.Length;
            }
            // A zero-length array lets the copy loops below treat an empty undo history like any
            // other.
            if (p_UndoBuffer == null)
            {
                p_UndoBuffer = new TUndoBuffer[0];
            }
            TUndoBuffer[] OldUndo = p_UndoBuffer;
            TUndoBuffer[] OldRedo = p_RedoBuffer;

            // The first Count redo entries are the oldest undone ones, and they are appended in
            // order after the undo entries. Example: undo [1] and redo [3,5,7] with Redo(2) give
            // undo [1,3,5], redo [7] and state 5, and return [3,5].
            p_RedoBuffer = new TUndoBuffer[OldRedo.Length - Count];

            for (int i = 0; i < p_RedoBuffer.Length; i++)
            {
                p_RedoBuffer[i] = OldRedo[Count + i];
            }
            p_UndoBuffer = new TUndoBuffer[OldUndo.Length + Count];
            for (int i = 0; i < OldUndo.Length; i++)
            {
                p_UndoBuffer[i] = OldUndo[i];
            }
            for (int i = 0; i < Count; i++)
            {
                p_UndoBuffer[OldUndo.Length + i] = OldRedo[i];
            }
            if (p_UndoBuffer != null)
            {
                if (p_UndoBuffer.Length >= 1)
                {
                    p_StateID = p_UndoBuffer[p_UndoBuffer.Length - 1].ID;
                }
                else
                {
                    p_StateID = 0;
                }
            }
            else
            {
                p_StateID = 0;
            }
            // The returned entries are the ones just appended, oldest first.
            TUndoBuffer[] ReturnBuffer = new TUndoBuffer[Count];

            try
            {
                for (int i = 0; i < Count; i++)
                {
                    ReturnBuffer[i] = p_UndoBuffer[OldUndo.Length + i];
                }

            }
            catch
            {
                if (p_UndoBuffer.Length == 0)
                {
                    p_UndoBuffer = null;
                }
                if (p_RedoBuffer.Length == 0)
                {
                    p_RedoBuffer = null;
                }
                return null;
            }

            if (p_UndoBuffer.Length == 0)
            {
                p_UndoBuffer = null;
            }
            if (p_RedoBuffer.Length == 0)
            {
                p_RedoBuffer = null;
            }
            return ReturnBuffer;
        }

        /// <summary>
        /// Redo機能を使用して操作をやり直します。
        /// </summary>
        public TUndoBuffer Redo()
        {
            // Returns the single redone entry, or null when there was nothing to redo.
            TUndoBuffer[] Temp = this.Redo(1);
            if (Temp == null)
            {
                return null;
            }
            if (Temp.Length != 1)
            {
                return null;
            }
            return Temp[0];
        }

        /// <summary>
        /// Undoでき得る情報を取得します。
        /// </summary>
        public TUndoBuffer[] UndoBuffer
        {
            get
            {
                // The field itself is returned, not a copy, so changing this array changes the
                // history; null means empty.
                return p_UndoBuffer;
            }
        }

        /// <summary>
        /// Redoでき得る情報を取得します。
        /// </summary>
        public TUndoBuffer[] RedoBuffer
        {
            get
            {
                // Returns the field itself, not a copy; null means empty.
                return p_RedoBuffer;
            }
        }

        /// <summary>
        /// 現在保持している状態IDを取得します。
        /// </summary>
        public Int32 StateID
        {
            get
            {
                return p_StateID;
            }
        }
    }
}
