/*
 * Declares an effector whose Execute returns without touching any data, whether or not a selection
 * was supplied through DataSelectSlot, which reads back what was stored.
 */
using NextMIDI110;
using NextMIDI110.Data;
using NextMIDI110.DataElement;

namespace DefaultEffector
{
    public class GuitarAdjust : IEffector
    {
        IDataSelect p_DataSelect;
        #region IEffector メンバ

        public void Execute()
        {
            if (p_DataSelect == null) { return; }

        }

        public IDataSelect DataSelectSlot
        {
            get { return p_DataSelect; }
            set { p_DataSelect = value; }
        }

        public string Title
        {
            get { return "ギターストローク"; }
        }

        #endregion
    }
}
