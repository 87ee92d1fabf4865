/*
 * Holds one undo step as an array of cloneable commands. Add appends by copying the old entries
 * into a new array one element longer. Clone gives the copy its own array, taken from
 * NMMath.CloneArray.
 */
using System;

namespace NextMIDI110
{
    /// <summary>
    /// UNDO/REDOを行うコマンドクラス
    /// </summary>
    public class CommandBuffer<TCommand> : UndoBuffer
        where TCommand : ICloneable
    {
        /// <summary>
        /// Stays null until the first Add, so CommandList returns null for a buffer with no
        /// commands.
        /// </summary>
        private TCommand[] p_CommandList = null;

        public override object Clone()
        {
            CommandBuffer<TCommand> tmpCommandBuffer = (CommandBuffer<TCommand>)this.MemberwiseClone();
            // MemberwiseClone alone would leave both buffers pointing at one command array, so the
            // copy's list is replaced with a separately cloned array.
            tmpCommandBuffer.p_CommandList = NMMath.CloneArray<TCommand>(this.p_CommandList);
            return tmpCommandBuffer;
        }

        public void Add(TCommand command)
        {
            if (p_CommandList == null) {
                p_CommandList = new TCommand[] { command };
                return;
            }

            TCommand[] tmp = p_CommandList;
            p_CommandList = new TCommand[tmp.Length + 1];

            for (int i = 0; i < tmp.Length; i++) {
                p_CommandList[i] = tmp[i];
            }
            p_CommandList[tmp.Length] = command;
        }

        public TCommand[] CommandList
        {
            get
            {
                return this.p_CommandList;
            }
        }
    }
}
