/*
 * Represents the end-of-track meta event (FF 2F 00) and keeps its tick from falling before the
 * owning track's TickLength. Track lookup goes through a static IMIDIData slot, and notifications
 * come through a static IUndoManager slot; both are shared by every instance and set from outside.
 * InitSetting raises the tick and subscribes to StateBack, StateCreated and StateForward, so the
 * tick is raised again after each of those events. EndSetting, which NextMIDIData.OnDeleted calls,
 * removes those subscriptions.
 */
using System;
using System.Runtime;
using System.Runtime.CompilerServices;
using NextMIDI110.Data;

namespace NextMIDI110.DataElement
{
	public class MIDIEndOfTrack : CHIgnoreData
	{
		private EventHandler check;

		private static IMIDIData p_MIDIData;

		private static IUndoManager p_UndoManager;

		public override int DType
		{
			get
			{
				return DataType.MIDIEndOfTrack;
			}
		}

		public override void InitSetting()
		{
			// The handler is kept in a field so EndSetting can unsubscribe the same delegate.
			this.check = new EventHandler(this.UndoManager_StateChanged);
			if (MIDIEndOfTrack.p_MIDIData == null)
			{
				return;
			}
			ITrackInfo trackInfo = MIDIEndOfTrack.p_MIDIData.GetTrackInfo(base.BaseTrackID);
			if (trackInfo == null)
			{
				return;
			}
			if (base.Tick < trackInfo.TickLength)
			{
				// Assigns base.Tick directly, bypassing this class's Tick setter.
				base.Tick = trackInfo.TickLength;
			}
			if (MIDIEndOfTrack.p_UndoManager != null)
			{
                MIDIEndOfTrack.p_UndoManager.StateBack += this.check;
				MIDIEndOfTrack.p_UndoManager.StateCreated += this.check;
				MIDIEndOfTrack.p_UndoManager.StateForward += this.check;
			}
		}

		private void UndoManager_StateChanged(object sender, EventArgs e)
		{
			if (MIDIEndOfTrack.p_MIDIData == null)
			{
				return;
			}
			ITrackInfo trackInfo = MIDIEndOfTrack.p_MIDIData.GetTrackInfo(base.BaseTrackID);
			if (trackInfo == null)
			{
				return;
			}
			if (base.Tick < trackInfo.TickLength)
			{
				base.Tick = trackInfo.TickLength;
			}
		}

		public override void EndSetting()
		{
			if (MIDIEndOfTrack.p_UndoManager != null)
			{
				MIDIEndOfTrack.p_UndoManager.StateBack -= this.check;
				MIDIEndOfTrack.p_UndoManager.StateCreated -= this.check;
				MIDIEndOfTrack.p_UndoManager.StateForward -= this.check;
			}
		}

		public override int Tick
		{
			get
			{
				return base.Tick;
			}
			set
			{
				if (MIDIEndOfTrack.p_MIDIData == null)
				{
					base.Tick = value;
				}
				else
				{
					ITrackInfo trackInfo = MIDIEndOfTrack.p_MIDIData.GetTrackInfo(base.BaseTrackID);
					if (trackInfo == null)
					{
						base.Tick = value;
					}
					else if (value > trackInfo.TickLength)
					{
						base.Tick = value;
					}
					else
					{
						// For a requested tick at or before TickLength, this looks up the data
						// from the next tick through TickLength. With more than one result, the
						// tick is taken from the element before the last one in that array instead
						// of from value.
						NextMIDIData[] allData = MIDIEndOfTrack.p_MIDIData.GetAllData(trackInfo.ID, checked(value + 1), trackInfo.TickLength);
						if (allData.Length <= 1)
						{
							base.Tick = value;
						}
						else
						{
							base.Tick = allData[checked(allData.Length - 2)].Tick;
						}
					}
				}
			}
		}

		public override string ReadFormat
		{
			get
			{
				return "FF2F00";
			}
		}

		public override bool BuildFromMIDI(byte[] data)
		{
			// Nothing is read, since the event has no payload.
			return false;
		}

		public override byte[] ToMIDIData()
		{
			return new byte[]
			{
				255,
				47,
				0
			};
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
				return "End Of Track";
			}
			set
			{
			}
		}

		public static IMIDIData MIDIDataSlot
		{
			get
			{
				return MIDIEndOfTrack.p_MIDIData;
			}
			set
			{
				MIDIEndOfTrack.p_MIDIData = value;
			}
		}

		public static IUndoManager UndoManagerSlot
		{
			get
			{
				return MIDIEndOfTrack.p_UndoManager;
			}
			set
			{
				MIDIEndOfTrack.p_UndoManager = value;
			}
		}
	}
}
