/*
 * Collects TrackCommand objects in an array that starts as null and grows by one on each Add, with
 * the old entries copied across.
 */
namespace NextMIDI110.Data
{
    public class TrackCommandBuffer : UndoBuffer
    {
        TrackCommand[] p_CommandList;
        #region override methods
        public override object Clone()
        {
            // MemberwiseClone copies the UndoBuffer fields, and then the command array reference
            // is replaced with what NMMath.CloneArray returns.
            TrackCommandBuffer lRet = (TrackCommandBuffer)this.MemberwiseClone();
            lRet.p_CommandList = NMMath.CloneArray<TrackCommand>(this.p_CommandList);
            return lRet;
        }
        #endregion

        #region public members
        public void Add(TrackCommand command)
        {
            if (p_CommandList == null) { p_CommandList = new TrackCommand[] { command }; return; }
            TrackCommand[] TempList = p_CommandList;
            p_CommandList = new TrackCommand[TempList.Length + 1];
            for (int i = 0; i < TempList.Length; i++)
            {
                p_CommandList[i] = TempList[i];
            }
            p_CommandList[TempList.Length] = command;
        }
        public TrackCommand[] CommandList { get { return p_CommandList; } }
        #endregion
    }
}
