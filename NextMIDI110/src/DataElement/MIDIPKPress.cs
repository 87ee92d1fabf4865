/*
 * Represents a MIDI polyphonic key pressure event: a channel, a note number and a pressure value,
 * with note and value held to 7 bits, encoded as a three-byte 0xA0 message. Field2 and Field3 let
 * the note and value be edited as text. Setting the static PKRoot fills a 128-key picker tree of
 * template events.
 */
using System;
using NextMIDI110.DataElement;

namespace NextMIDI110.DataElement
{
    public class MIDIPKPress : NextMIDIData, IControllable, IMultiData
    {
        byte p_NoteHeight;
        byte p_Value;
        /// <summary>
        /// Defaults to note 60 with value 64.
        /// </summary>
        public MIDIPKPress() {
            p_NoteHeight = 60;
            p_Value = 64;
        }

        #region override methods and members
        public override int DType { get { return DataType.MIDIPKPress; } }
        /// <summary>
        /// Convert.ToByte throws for IDs outside 0–255, and they are ignored; NoteHeight clamps
        /// values from 128 to 255 to 127.
        /// </summary>
        public int MultiID
        {
            get { return this.NoteHeight; }
            set
            {
                try { this.NoteHeight = Convert.ToByte(value); }
                catch { }
            }
        }
        public byte ControlValue
        {
            get { return this.Value; }
            set { this.Value = value; }
        }
        public override bool BuildFromMIDI(byte[] data)
        {
            if (data == null) { return false; }
            if (data.Length != 3) { return false; }
            // Rejects messages whose high nibble isn't A; the result is false even when the fields
            // were filled.
            if ((data[0] & 0xF0) != 0xA0) { return false; }
            this.CH = (byte)(data[0] & 0x0F);
            this.NoteHeight = data[1];
            this.Value = data[2];
            return false;
        }
        public override string Field1 { get { return "PKPress"; } set { } }
        public override string Field2
        {
            get { return NoteHeight.ToString(); }
            set
            {
                try
                {
                    // Parses the text as a double and truncates it toward zero before the byte
                    // conversion, so "64.9" stores 64. "300" throws and is ignored, and "200" is
                    // clamped to 127.
                    NoteHeight = Convert.ToByte((int)Convert.ToDouble(value));
                }
                catch { }
            }
        }
        public override bool Field2_Editable { get { return true; } }
        public override bool Field2_NeedCalc { get { return true; } }
        public override string Field3
        {
            get { return this.Value.ToString(); }
            set
            {
                try { this.Value = Convert.ToByte((int)Convert.ToDouble(value)); }
                catch { }
            }
        }
        public override bool Field3_Editable { get { return true; } }
        public override bool Field3_NeedCalc { get { return true; } }

        public override string ReadFormat { get { return "A[0-9A-F]([0-7][0-9A-F]){2}"; } }
        public override bool RequireMIDISend { get { return true; } }
        public override byte[] ToMIDIData()
        {
            //A + キーNo(7bit) + キー強さ(7bit)
            return new byte[] { (byte)(0xA0 + this.CH), this.NoteHeight, this.Value };
        }
        #endregion
        #region public members
        public byte NoteHeight
        {
            get { return this.p_NoteHeight; }
            set
            {
                this.OnChanging();
                // Values from 128 to 255 are clamped to 127.
                if (value < 0x80) { this.p_NoteHeight = value; }
                else { this.p_NoteHeight = 0x7f; }
                this.OnChanged();
            }
        }
        public byte Value
        {
            get { return this.p_Value; }
            set
            {
                this.OnChanging();
                if (value < 0x80) { this.p_Value = value; }
                else { this.p_Value = 0x7f; }
                this.OnChanged();
            }
        }
        #endregion

        #region static member methods
        /// <summary>
        /// Rebuilds the tree under the root's lock: four groups, "Key 0 - 31" through "Key 96 -
        /// 127", each hold 32 leaves named by note number, with a template event for that note.
        /// E.g. i=1, j=3 is key 35.
        /// </summary>
        private static void ResetPKTitle()
        {
            if(p_PKRoot==null){return;}
            p_PKRoot.Lock();
            p_PKRoot.Clear();
            for(int i=0;i<4;i++)
            {
                DataNode lDN1=new DataNode();
                lDN1.ViewName = "Key " + (i*32).ToString() +" - " + (i*32+31).ToString();
                p_PKRoot.Add(lDN1);
                for(int j=0;j<32;j++)
                {
                    DataNode lDN2=new DataNode();
                    lDN2.ViewName = (j+(i*32)).ToString();
                    MIDIPKPress lPK = new MIDIPKPress();
                    lPK.NoteHeight = (byte)(j+(i*32));
                    lDN2.SetData(lPK);
                    lDN1.Add(lDN2);
                }
            }
            p_PKRoot.UnLock();
        }
        private static DataNode p_PKRoot;
        public static DataNode PKRoot
        {
            get{return p_PKRoot;}
            // Assigning the root populates it immediately.
            set{p_PKRoot=value;ResetPKTitle();}
        }
        #endregion
    }
}
