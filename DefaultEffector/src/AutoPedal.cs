/*
 * Inserts a sustain-pedal release and re-press on the active track just after the sync cursor,
 * using the host set through Master; without a host, Execute does nothing.
 */
using NextMIDI110;
using NextMIDI110.Data;
using NextMIDI110.DataElement;

namespace DefaultEffector
{
    public class AutoPedal : IEffector
    {
        INextMIDI nextmidi;

        #region IEffector メンバ

        public string Title
        {
            get { return "ペダル踏み直し"; }
        }

        public void Execute()
        {
            if (nextmidi == null) { return; }

            IDataSelect currentselect = nextmidi.DataSelect;
            int currenttick = currentselect.GetCursorTick(currentselect.ActiveSyncID);
            int basetrackid = currentselect.ActiveTrackID;

            MIDICC off = new MIDICC();
            MIDICC on = new MIDICC();
            off.BaseTrackID = basetrackid;
            on.BaseTrackID = basetrackid;
            // CC 64 is the MIDI sustain pedal, where 0 lifts it and 127 presses it; with the
            // cursor at tick 480, the release lands at 490 and the press at 500.
            off.Tick = currenttick + 10;
            on.Tick = currenttick + 20;
            off.CCNum = 64;
            on.CCNum = 64;
            off.CCValue = 0;
            on.CCValue = 127;

            nextmidi.MIDIData.Insert(off);
            nextmidi.MIDIData.Insert(on);
        }

        public INextMIDI Master
        {
            set { nextmidi = value; }
        }


        #endregion
    }
}
