/*
 * Represents a MIDI control change event: a channel, a controller number and a value, with the
 * number and value held to 7 bits, encoded as a three-byte 0xB0 message. Display text comes from
 * static slots shared by all instances: the MIDI data and the instrument-map list give the
 * controller name and a display shift for the event's track. Setting CCRoot builds a 128-entry
 * picker tree of template events. Setting DataSelectSlot hooks selection events, so the tree is
 * relabelled when the viewed track's instrument map changes.
 */
using System;
using NextMIDI110.DataElement;
using NextMIDI110.Data;
using NextMIDI110.Instrument;

namespace NextMIDI110.DataElement
{
    public class MIDICC : NextMIDIData, IControllable, IMultiData
    {
        private byte p_CCNum = 0;
        private byte p_CCValue = 0;
        
        #region static members
        static IInstMapList p_InstMapList;
        static IMIDIData p_MIDIData;
        static IDataSelect p_DataSelect;
        static string p_CurrentMap;
        #endregion

        #region override methods and members
        public override int DType { get { return DataType.MIDICC; } }
        /// <summary>
        /// Convert.ToByte throws for values outside 0–255, and the error is swallowed, leaving
        /// CCNum unchanged; values from 128 to 255 are clamped by CCNum, so 200 becomes 127.
        /// </summary>
        public int MultiID{
            get{ return this.CCNum;}
            set{
                try
                {
                    this.CCNum = Convert.ToByte(value);
                }catch{}
            }
        }
        public byte ControlValue
        {
            get{ return this.CCValue;}
            set{ this.CCValue = value;}
        }
        /// <summary>
        /// Status nibble B, any channel digit, then two data bytes whose high hex digit is 0–7, so
        /// each byte is 7-bit.
        /// </summary>
        public override string ReadFormat { get { return @"B[0-9A-F]([0-7][0-9A-F]){2}"; } }
        public override byte[] ToMIDIData()
        {
            //B + cc番号(7bit) + cc(7bit)
            return new byte[]{Convert.ToByte(0xB0 + this.CH), this.CCNum, this.CCValue};
        }
        public override bool RequireMIDISend { get { return true; } }
        /// <summary>
        /// Uses the controller name from the instrument map of the event's own track (BaseTrackID).
        /// It falls back to "Control n" when any step of the lookup is missing or the name is
        /// empty.
        /// </summary>
        public override string Field1
        {
            get
            {
                if(p_MIDIData==null){return "Control " + p_CCNum.ToString();}
                if(p_InstMapList == null){return "Control " + p_CCNum.ToString();}
                ITrackInfo lTI=p_MIDIData.GetTrackInfo(this.BaseTrackID);
                if(lTI==null){return "Control " + p_CCNum.ToString();}
                string lMap=lTI.TrackInst;
                if(p_InstMapList.GetInstMap(lMap)==null){return "Control " + p_CCNum.ToString();}
                string lCCName = p_InstMapList.GetInstMap(lTI.TrackInst).GetMIDIController(p_CCNum).Name;
                if(lCCName=="" || lCCName==null){return "Control " + p_CCNum.ToString();}
                return lCCName;
            }
            set{}
        }
        public override string Field3
        {
            // Shows the value minus the map's shift as an int, so the text can be negative;
            // setting adds the shift back and rounds through Convert.ToByte(double). E.g. with
            // shift 64, value 64 shows "0", and entering "-10" stores 54. Text that doesn't parse,
            // or lands outside 0–255 after the shift, is ignored.
            get{return (CCValue - this.GetShift()).ToString();}
            set{
                try
                {
                    CCValue = Convert.ToByte(Convert.ToDouble(value) + this.GetShift());
                }catch{}
            }
        }
        /// <summary>
        /// Returns this controller's shift in the track's instrument map, or 0 when the MIDI data,
        /// map list, track info or map is absent.
        /// </summary>
        protected byte GetShift()
        {
            if(p_MIDIData==null){return 0;}
            if(p_InstMapList == null){return 0;}
            ITrackInfo lTI=p_MIDIData.GetTrackInfo(this.BaseTrackID);
            if(lTI==null){return 0;}
            IInstMap lInstMap=p_InstMapList.GetInstMap(lTI.TrackInst);
            if(lInstMap==null){return 0;}
            return lInstMap.GetMIDIController(p_CCNum).Shift;
        }
        public override bool Field3_Editable{get{return true;}}
        public override bool Field3_NeedCalc { get{return true;} }
        public override bool BuildFromMIDI(byte[] data)
        {
            if (data == null) { return false; }
            // Only the length is checked: the channel comes from the low nibble of the first byte,
            // and the status nibble isn't examined. The result is false on every path.
            if (data.Length != 3) { return false; }
            this.CH = (byte)(data[0] & 0x0F);
            this.CCNum = data[1];
            this.CCValue = data[2];
            return false;
        }
        #endregion

        #region public members
        public byte CCNum
        {
            get { return this.p_CCNum; }
            set
            {
                this.OnChanging();
                // Values from 128 to 255 are clamped to 127, not masked.
                if (value >= 0x80) { this.p_CCNum = 127; }
                else { this.p_CCNum = value; }
                this.OnChanged();
            }
        }
        public byte CCValue
        {
            get { return this.p_CCValue; }
            set
            {
                this.OnChanging();
                if (value >= 0x80) { this.p_CCValue = 127; }
                else { this.p_CCValue = value; }
                this.OnChanged();
            }
        }
        #endregion

        #region static member methods
        public static IInstMapList InstMapListSlot
        {
            get { return p_InstMapList;}
            set{p_InstMapList=value;}
        }
        public static IMIDIData MIDIDataSlot
        {
            get{return p_MIDIData;}
            set{p_MIDIData=value;}
        }
        public static IDataSelect DataSelectSlot
        {
            get{return p_DataSelect;}
            set{
                p_DataSelect=value;
                // Each assignment adds both handlers to the newly assigned selector.
                if(p_DataSelect!=null)
                {
                    p_DataSelect.ActiveSyncIDChanged += new EventHandler(DataSelect_ActiveSyncIDChanged);
                    p_DataSelect.ViewTrackIDChanged += new EventHandler<IDEventArgs>(DataSelect_ViewTrackIDChanged);
                }
            }
        }

        static void DataSelect_ViewTrackIDChanged(object sender, IDEventArgs e)
        {
            CheckCCTitle();
        }

        static void DataSelect_ActiveSyncIDChanged(object sender, EventArgs e)
        {
            CheckCCTitle();
        }
        /// <summary>
        /// Relabels only when the active view track's instrument map name differs from the cached
        /// p_CurrentMap, so selection changes within the same map rebuild nothing.
        /// </summary>
        private static void CheckCCTitle()
        {
            if(p_DataSelect==null){return;}
            if(p_MIDIData==null){return;}
            ITrackInfo lTI=p_MIDIData.GetTrackInfo(p_DataSelect.GetViewTrackID(p_DataSelect.ActiveSyncID));
            if(lTI==null){return;}
            if(p_CurrentMap!=lTI.TrackInst)
            {
                p_CurrentMap=lTI.TrackInst;
                ResetCCTitle();
            }
        }
        /// <summary>
        /// Rebuilds the tree under the root's Lock, and does nothing until CCRoot is set. Four
        /// groups of 32 cover controllers 0–127, e.g. i=2, j=5 is CC 69 under "CC 64 - 95". Each
        /// leaf gets the map's controller name, or "Control n", and a template MIDICC with that
        /// number.
        /// </summary>
        public static void ResetCCTitle()
        {
            if(p_CCRoot==null){return;}
            p_CCRoot.Lock();
            p_CCRoot.Clear();
            for(int i=0;i<4;i++)
            {
                DataNode lDN1=new DataNode();
                lDN1.ViewName="CC " + (i*32).ToString() + " - " + (i*32+31).ToString();
                p_CCRoot.Add(lDN1);
                for(int j=0;j<32;j++)
                {
                    DataNode lDN2=new DataNode();
                    if(p_InstMapList!=null)
                    {
                        if(p_InstMapList.GetInstMap(p_CurrentMap)!=null)
                        {
                            lDN2.ViewName=p_InstMapList.GetInstMap(p_CurrentMap).GetMIDIController((byte)(j+(i*32))).Name;
                            if(lDN2.ViewName==null || lDN2.ViewName==""){lDN2.ViewName="Control " + (j+(i*32)).ToString();}
                        }
                        else
                        {
                            lDN2.ViewName="Control " + (j+(i*32)).ToString();
                        }
                    }
                    else
                    {
                        lDN2.ViewName="Control " + (j+(i*32)).ToString();
                    }
                    MIDICC lCC=new MIDICC();
                    lCC.CCNum = (byte)(j+(i*32));
                    lDN2.SetData(lCC);
                    lDN1.Add(lDN2);
                }
            }
            p_CCRoot.UnLock();
            
        }
        private static DataNode p_CCRoot;
        public static DataNode CCRoot
        {
            get{return p_CCRoot;}
            set{
                // Assigning the root populates it immediately.
                p_CCRoot=value;
                ResetCCTitle();
            }
        }
        #endregion
    }
}
