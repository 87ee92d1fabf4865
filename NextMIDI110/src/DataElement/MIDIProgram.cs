/*
 * Program change message written as two bytes: 0xC0 plus the channel, then the program number. The
 * setter clamps the value and raises Changing and Changed around the update.
 */
using System;
using NextMIDI110.DataElement;

namespace NextMIDI110.DataElement
{
	/// <summary>
	/// MIDIプログラムチェンジイベント
	/// </summary>
    public class MIDIProgram : NextMIDIData
    {
        private byte p_Program;

        #region Properties
        public override int DType
        {
            get
            {
                return DataType.MIDIProgram;
            }
        }
        #endregion

        #region Method
        public override byte[] ToMIDIData()
        {
            return new byte[] {Convert.ToByte(0xC0 + this.CH),
                               this.Program};
        }
        #endregion

        #region Property
        public override bool RequireMIDISend {
            get {
                return true;
            }
        }
        public byte Program {
            get {
                return this.p_Program;
            }
            set {
                this.OnChanging();
                // Setting 200, for example, stores 127, the top of the 7-bit data range.
                if (value >= 128) {
                    this.p_Program = 127;
                } else {
                    this.p_Program = value;
                }
                this.OnChanged();
            }
        }
        #endregion
    }
}
