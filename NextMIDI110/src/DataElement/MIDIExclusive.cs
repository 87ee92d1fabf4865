/*
 * Holds a system exclusive message as a raw byte array that is sent unchanged, and lets it be
 * edited as a line of hex byte pairs.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using NextMIDI110.DataElement;

namespace NextMIDI110.DataElement
{
    public class MIDIExclusive : CHIgnoreData
    {


        byte[] p_Data=null;
        private Regex rInput = new Regex(@"\s*(([0-9A-F]{2})\s*)+", RegexOptions.Compiled | RegexOptions.IgnoreCase);
        private Regex rSplit = new Regex(@"\s*(?<data>([0-9A-F]{2}))(?<after>.*)", RegexOptions.Compiled | RegexOptions.IgnoreCase);
        #region overrides
        public override int DType { get { return DataType.MIDIExclusive; } }

        public override string ReadFormat { get { return "F0([0-9A-F]{2})*F7"; } }
        public override bool BuildFromMIDI(byte[] data)
        {
            // Stores the caller's array as is, without OnChanging/OnChanged and without checking
            // F0/F7 framing.
            p_Data = data;
            return false;
        }
        public override byte[] ToMIDIData()
        {
            // Returns the stored array itself, whereas Data hands out a copy.
            return p_Data;
        }
        public override bool RequireMIDISend { get { return true; } }
        public override string SingleField {
            get 
            {
                if (this.Data == null) { return ""; }
                string lTemp = "";
                for (int i = 0; i < p_Data.Length; i++)
                {
                    lTemp += NMMath.ByteToHexStr(this.Data[i],false);
                    if (i != this.Data.Length - 1) { lTemp += " "; }
                }
                return lTemp;
            }
            // Neither regex is anchored: rInput only needs one hex pair somewhere, and rSplit
            // takes the first pair it finds and then repeats on the rest, so other characters are
            // skipped. E.g. "F0 41 zz 10F7" yields F0 41 10 F7. Any exception leaves Data
            // unchanged.
            set
            {
                //正規表現で分割
                try
                {
                    string lInput = value;
                    if (this.rInput.IsMatch(lInput))
                    {
                        List<byte> lList = new List<byte>();
                        while (this.rSplit.IsMatch(lInput))
                        {
                            Match lM = this.rSplit.Match(lInput);
                            lList.Add(Convert.ToByte(lM.Groups["data"].Value, 16));
                            lInput = lM.Groups["after"].Value;
                        }
                        this.Data = lList.ToArray();
                    }
                }
                catch { }
            }
        }

        public override bool SingleInput { get { return true; } }
        public override bool SingleField_Editable { get { return true; } }
        #endregion
        #region public members
        public byte[] Data{
            // Returns a copy, so callers can't alter the stored bytes; returns null when unset.
            get { if (p_Data == null) { return null; } return (byte[])p_Data.Clone(); }
            set { OnChanging();p_Data = value;OnChanged(); }
        }
        #endregion

    }
}
