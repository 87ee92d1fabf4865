namespace NextMIDI_110
{
    /// <summary>
    /// Controller lane menu entry for one PCC curve; CurveID holds the curve's PCCInfo.ID.
    /// </summary>
    public class ControlMenu : NextMIDIMenu
    {
        private int p_CurveID;

        public int CurveID
        {
            get { return p_CurveID; }
            set { p_CurveID = value; }
        }
    }
}
