/*
 * A note held as one event with a start Tick and a length, standing for a note-on and its
 * note-off. BuildFromMIDI returns true to ask for a partner. CombineFormat then matches the
 * note-off for the same channel and note, CombineFromMIDI takes its release velocity, and
 * CombineTick turns the note-off's tick into TickLen. ToElement, GetNoteOn and GetNoteOff split it
 * back into two messages carrying the note's ID. Field1 to Field3 expose height, length and
 * velocity as strings, and the property setters raise Changing and Changed.
 */
using System;

namespace NextMIDI110.DataElement
{
	/// <summary>
	/// NextMIDIでのノート
	/// TickLenは、1/分解能=4音符で表記されます。
	/// 分解能を変えた場合は、TickLenの数値も変更してください。
	/// </summary>
	public class NextMIDINote : NextMIDIData, ICombineData
	{
		private byte p_NoteOnVel = 96;//ベロシティ:0...127
		private byte p_NoteOffVel = 64;//残響値:0...127

		private byte p_NoteHeight = 60;//音階:0...127

		private int p_TickLen = 480;//長さ:0...480*4

		/// <summary>
		/// Orders notes by pitch; 64 against 60 gives 4. A comparison with any other type returns
		/// 0.
		/// </summary>
		public override int TypeCompare(NextMIDIData other)
		{
			if (other is NextMIDINote) {
				return (int)this.p_NoteHeight - ((NextMIDINote)other).NoteHeight;
			}
			return 0;
		}

		#region Properties
		public override int DType
		{
			get
			{
				return DataType.NextMIDINote;
			}
		}
		public override string Field1
		{
			get
			{
				return NHeightToNName(p_NoteHeight);
			}
			set
			{
				// Text that does not convert to a byte is ignored, and the height stays as it was.
				try {
					byte b = Convert.ToByte(value);
					this.NoteHeight = b;
				} catch {
				}
			}
		}
		public override string Field2
		{
			get
			{
				return p_TickLen.ToString();
			}
			set
			{
				// Text is parsed as a double and rounded to an int, so "479.6" becomes 480. Text
				// that cannot be parsed is ignored.
				try {
					double d = Convert.ToDouble(value);
					int i = Convert.ToInt32(d);
					this.TickLen = i;
				} catch {
                }
            }
        }
        public override string Field3 {
            get {
                return p_NoteOnVel.ToString();
            }
            set {
                try {
                    double d = Convert.ToDouble(value);
                    // Out-of-range input is clamped before conversion, so -5 becomes 1 and 300
                    // becomes 127.
                    if (d < 0) {
                        d = 1;
                    } else if (d > 127) {
                        d = 127;
                    }
                    byte b = Convert.ToByte(d);
                    this.NoteOnVel = b;
                } catch {
				}
			}
		}

		public override bool Field1_Editable
		{
			get
			{
				return true;
			}
		}
        public override bool Field2_Editable {
            get {
                return true;
            }
        }
        public override bool Field3_Editable {
            get {
                return true;
            }
        }

        public override bool Field1_NeedCalc {
            get {
                return true;
            }
        }
        public override bool Field2_NeedCalc {
            get {
                return true;
            }
        }
        public override bool Field3_NeedCalc {
            get {
                return true;
            }
        }
        public override string ReadFormat {
            get {
                // Hex pattern for a note-on: 9, any channel digit, then two data bytes each below
                // 0x80.
                return "9[0-9A-F]([0-7][0-9A-F]){2}";
            }
        }
        /// <summary>
        /// Returns true, unlike MIDINoteOn, to mark the note as waiting for its note-off.
        /// </summary>
        public override bool BuildFromMIDI(byte[] data) {
            if (data.Length != 3) {
                return false;
            }
            CH = (byte)(data[0] & 0xF);
            NoteHeight = data[1];
            NoteOnVel = data[2];
            return true;
        }

        public string CombineFormat
        {
            get
            {
                // Built from this note's channel and height. It matches only a note-off with
                // status 8 on the same channel and note, followed by one data byte below 0x80.
                return "8" + NMMath.ByteToHexStr(CH, true) + NMMath.ByteToHexStr(NoteHeight, false) + @"([0-7][0-9A-F])";
            }
        }

        public bool CombineFromMIDI(byte[] CombineData)
        {
            if (CombineData.Length != 3) {
                return false;
            }
            // Only the release velocity is taken from the note-off. Returning false tells
            // CombineData the note is complete.
            NoteOffVel = CombineData[2];
            return false;
        }

        public int CombineTick
        {
            set
            {
                // Closing tick minus the note's start: a note at tick 960 closed at 1440 gets
                // TickLen 480. A negative result is stored as 0 by the TickLen setter.
                this.TickLen = value - Tick;
            }
        }

        public NextMIDIData[] ToElement()
        {
            return new NextMIDIData[] { this.GetNoteOn(), this.GetNoteOff() };
        }

        public int TickLen
		{
			get
			{
				return this.p_TickLen;
			}
            set {
                OnChanging();
                if (value < 0) {
                    this.p_TickLen = 0;
                } else {
                    this.p_TickLen = value;
                }
                OnChanged();
            }
        }
        public byte NoteHeight {
            get {
                return this.p_NoteHeight;
            }
            set {
                OnChanging();
                if (value < 128) {
                    this.p_NoteHeight = value;
                } else {
                    this.p_NoteHeight = 127;
                }
                OnChanged();
            }
        }
        public byte NoteOnVel {
            get {
                return this.p_NoteOnVel;
            }
            set {
                OnChanging();
                if (value == 0) {
                    this.p_NoteOnVel = 1;
                } else if (value >= 128) {
                    this.p_NoteOnVel = 127;
                } else {
                    this.p_NoteOnVel = value;
                }
                OnChanged();
            }
        }
        public byte NoteOffVel {
            get {
                return this.p_NoteOffVel;
            }
            set {
                OnChanging();
                if (value == 0) {
                    this.p_NoteOffVel = 1;
                } else if (value >= 128) {
                    this.p_NoteOffVel = 127;
                } else {
                    this.p_NoteOffVel = value;
                }
                OnChanged();
            }
        }
        #endregion

        #region Method
        //NoteOn部分を返す
        public MIDINoteOn GetNoteOn() {
			MIDINoteOn NoteOnVal = new MIDINoteOn();
			NoteOnVal.BaseTrackID = this.BaseTrackID;
			NoteOnVal.CH = this.CH;
			NoteOnVal.ID = this.ID;
			NoteOnVal.NoteHeight = this.NoteHeight;
			NoteOnVal.NoteOnVel = this.NoteOnVel;
			NoteOnVal.Tick = this.Tick;

			return NoteOnVal;
		}
		//NoteOff部分を返す
        public MIDINoteOff GetNoteOff() {
			MIDINoteOff NoteOffVal = new MIDINoteOff();
			NoteOffVal.BaseTrackID = this.BaseTrackID;
			NoteOffVal.CH = this.CH;
			NoteOffVal.ID = this.ID;
			NoteOffVal.NoteHeight = this.NoteHeight;
			NoteOffVal.NoteOffVel = this.NoteOffVel;
			// The note-off sits at Tick plus TickLen. A note at 960 with length 480 splits into a
			// note-on at 960 and a note-off at 1440.
			NoteOffVal.Tick = this.Tick + this.TickLen;

			return NoteOffVal;
		}

		/// <summary>
		/// Pitch classes 1, 3, 6, 8 and 10 are the sharps C#, D#, F#, G# and A# in the name table
		/// below.
		/// </summary>
		public static bool IsBlackKey(int GetNoteHeight)
		{
			switch(GetNoteHeight % 12)
			{
				case 1:
					return true;
				case 3:
					return true;
				case 6:
					return true;
				case 8:
					return true;
				case 10:
					return true;
				default:
					return false;
			}
		}

		public static string NHeightToNName(int NHeight)
		{
			string[] Name = new string[]{"C", "C#", "D", "D#", "E", "F", "F#", "G", "G#", "A", "A#", "B"};
			int NeoName = NHeight % 12;
			// Octaves are numbered so that note 60 gives "C 4" and note 0 gives "C -1". Heights
			// outside 0 to 127 return "Error" before the name table is indexed.
			int Oct = (NHeight / 12) - 1;


			if ((NHeight < 0)||(NHeight > 127)) {
				return "Error";
			}
			string tmp = Name[NeoName] + " " + Oct.ToString();
			return tmp;
		}
		#endregion
	}
}
