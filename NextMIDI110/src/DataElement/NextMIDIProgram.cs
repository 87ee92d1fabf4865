/*
 * Represents a program change together with its optional bank-select MSB (controller 0) and LSB
 * (controller 32). These are read from separate MIDI messages and split back into them by
 * ToElement. MSB and LSB both default to 128, which means absent. Reading works in steps:
 * ReadMIDIData returns true after a bank-select message, so the file reader keeps the element
 * pending, and false after the program change, which completes it. Static slots shared by all
 * instances supply the song data and the instrument map list, used for the displayed name and the
 * DoubleClick dialog.
 */
using System.Runtime;
using System.Runtime.CompilerServices;
using NextMIDI110.Instrument;
using NextMIDI110.Data;

namespace NextMIDI110.DataElement
{
	public class NextMIDIProgram : NextMIDIData, ICombineData
	{
		private byte p_Program;

		private byte p_MSB = 128;

		private byte p_LSB = 128;

		private static bool p_CombineMLSB = true;

		private static IInstMapList p_InstMapList;

		private static IMIDIData p_MIDIData;

		public override int DType
		{
			get
			{
				return DataType.NextMIDIProgram;
			}
		}

		public override string ReadFormat
		{
			get
			{
				string format;
				// With CombineMLSB on, bank-select controllers 00 or 20 (hex) on any channel are
				// also matched; otherwise only program change messages match.
				if (NextMIDIProgram.p_CombineMLSB)
				{
					format = "B[0-9A-F](00|20)[0-7][0-9A-F]|C[0-9A-F][0-7][0-9A-F]";
				}
				else
				{
					format = "C[0-9A-F][0-7][0-9A-F]";
				}
				return format;
			}
		}

		public override void DoubleClick()
		{
			if (NextMIDIProgram.p_MIDIData == null)
			{
				return;
			}
			if (NextMIDIProgram.p_MIDIData.GetTrackInfo(base.BaseTrackID) == null)
			{
				return;
			}
			// Opens a modal instrument dialog preloaded with the current values, then copies
			// whatever SendData holds afterward back into the element.
			frmInstrument instrumentForm = new frmInstrument();
			instrumentForm.InstMapListSlot = NextMIDIProgram.p_InstMapList;
			instrumentForm.MapName = NextMIDIProgram.p_MIDIData.GetTrackInfo(base.BaseTrackID).TrackInst;
			InstData sendData = default(InstData);
			sendData.Program = this.Program;
			sendData.MSB = this.MSB;
			sendData.LSB = this.LSB;
			instrumentForm.SendData = sendData;
			instrumentForm.ShowDialog();
			this.Program = instrumentForm.SendData.Program;
			this.MSB = instrumentForm.SendData.MSB;
			this.LSB = instrumentForm.SendData.LSB;
		}

		public override bool SingleInput
		{
			get
			{
				return true;
			}
		}

		public override string SingleField
		{
			get
			{
				string instName;
				if (NextMIDIProgram.p_MIDIData == null)
				{
					instName = "No Inst Assign";
				}
				else if (NextMIDIProgram.p_InstMapList == null)
				{
					instName = "No Inst Assign";
				}
				else
				{
					ITrackInfo trackInfo = NextMIDIProgram.p_MIDIData.GetTrackInfo(base.BaseTrackID);
					if (trackInfo == null)
					{
						instName = "No Inst Assign";
					}
					else
					{
						string trackInst = trackInfo.TrackInst;
						if (NextMIDIProgram.p_InstMapList.GetInstMap(trackInst) == null)
						{
							instName = "No Inst Assign";
						}
						else
						{
							// Name lookup is delegated to the track's instrument map; each missing
							// link yields the placeholder text.
							instName = NextMIDIProgram.p_InstMapList.GetInstMap(trackInfo.TrackInst).GetInstName(this);
						}
					}
				}
				return instName;
			}
			set
			{
			}
		}

		public override bool BuildFromMIDI(byte[] data)
		{
			return this.ReadMIDIData(data);
		}

		private bool ReadMIDIData(byte[] data)
		{
			if (data == null)
			{
				return false;
			}
			if (data.Length == 3)
			{
				// A controller message other than 0 or 32 falls through and returns false without
				// changing anything.
				if ((int)(data[0] & 240) == 176)
				{
					if (data[1] == 0)
					{
						base.CH = (byte)(data[0] & 15);
						this.MSB = data[2];
						return true;
					}
					if (data[1] == 32)
					{
						base.CH = (byte)(data[0] & 15);
						this.LSB = data[2];
						return true;
					}
				}
			}
			else if (data.Length == 2 && (int)(data[0] & 240) == 192)
			{
				base.CH = (byte)(data[0] & 15);
				this.Program = data[1];
				// The program change completes the element, so false ends the pending combine.
				return false;
			}
			return false;
		}

		public string CombineFormat
		{
			get
			{
				// Like ReadFormat, but pinned to this element's own channel, so a pending element
				// only absorbs messages on its channel.
				return "B" + NMMath.ByteToHexStr(base.CH, true) + "(00|20)[0-7][0-9A-F]|C" + NMMath.ByteToHexStr(base.CH, true) + "[0-7][0-9A-F]";
			}
		}

		public bool CombineFromMIDI(byte[] CombineData)
		{
			return this.ReadMIDIData(CombineData);
		}

		public int CombineTick
		{
			set
			{
				// Each absorbed message moves the tick, so the element ends at the tick of the
				// last message read.
				base.Tick = value;
			}
		}

		public NextMIDIData[] ToElement()
		{
			int num = 0;
			MIDICC msbCC = null;
			MIDICC lsbCC = null;
			MIDIProgram program = new MIDIProgram();
			program.BaseTrackID = base.BaseTrackID;
			program.CH = base.CH;
			program.Tick = base.Tick;
			program.Program = this.Program;
			if (this.MSB < 128)
			{
				num = checked(num + 1);
				msbCC = new MIDICC();
				msbCC.BaseTrackID = base.BaseTrackID;
				msbCC.CH = base.CH;
				msbCC.Tick = base.Tick;
				msbCC.CCNum = 0;
				msbCC.CCValue = this.MSB;
			}
			if (this.LSB < 128)
			{
				num = checked(num + 1);
				lsbCC = new MIDICC();
				lsbCC.BaseTrackID = base.BaseTrackID;
				lsbCC.CH = base.CH;
				lsbCC.Tick = base.Tick;
				lsbCC.CCNum = 32;
				lsbCC.CCValue = this.LSB;
			}
			// For example, MSB 0 and LSB 128 give a two-item array: the MSB controller, then the
			// program change.
			NextMIDIData[] array = new NextMIDIData[checked(num + 1)];
			num = 0;
			if (this.MSB < 128)
			{
				array[num] = msbCC;
				num = checked(num + 1);
			}
			if (this.LSB < 128)
			{
				array[num] = lsbCC;
				num = checked(num + 1);
			}
			array[num] = program;
			return array;
		}

		public byte Program
		{
			get
			{
				return this.p_Program;
			}
			set
			{
				this.OnChanging();
				// Values of 128 and above are ignored and the old program is kept, though both
				// events still fire.
				if (value < 128)
				{
					this.p_Program = value;
				}
				this.OnChanged();
			}
		}

		public byte MSB
		{
			get
			{
				return this.p_MSB;
			}
			set
			{
				this.OnChanging();
				// Values above 128 clamp to 128, the absent marker.
				if (value <= 128)
				{
					this.p_MSB = value;
				}
				else
				{
					this.p_MSB = 128;
				}
				this.OnChanged();
			}
		}

		public byte LSB
		{
			get
			{
				return this.p_LSB;
			}
			set
			{
				this.OnChanging();
				if (value <= 128)
				{
					this.p_LSB = value;
				}
				else
				{
					this.p_LSB = 128;
				}
				this.OnChanged();
			}
		}

		public static IInstMapList InstMapListSlot
		{
			get
			{
				return NextMIDIProgram.p_InstMapList;
			}
			set
			{
				NextMIDIProgram.p_InstMapList = value;
			}
		}

		public static IMIDIData MIDIDataSlot
		{
			get
			{
				return NextMIDIProgram.p_MIDIData;
			}
			set
			{
				NextMIDIProgram.p_MIDIData = value;
			}
		}

		public static bool CombineMLSB
		{
			get
			{
				return NextMIDIProgram.p_CombineMLSB;
			}
			set
			{
				NextMIDIProgram.p_CombineMLSB = value;
			}
		}
	}
}
