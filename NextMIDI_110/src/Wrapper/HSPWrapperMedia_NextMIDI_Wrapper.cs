/*
 * Adapters that expose NextMIDI_110 tempo map and MIDI input port objects through the NextMIDI110
 * interfaces. Each forwards calls to an object set through a write-only slot property. When that
 * object is null, each returns a fixed default instead.
 */
using System;
using NextMIDI_110.Data;
using NextMIDI_110;
using NextMIDI_110.Wrapper;
using NextMIDI_110.MIDIInPort;
using System.Windows.Forms;

namespace NextMIDI_110.Wrapper
{
	public class TempoMapWrapper : NextMIDI110.Data.ITempoMap
	{
		NextMIDI_110.Data.TempoMap p_TempoMap;
		public NextMIDI_110.Data.TempoMap TempoMapSlot
		{
			set { p_TempoMap = value; }
		}
		public int GetTick(int MilliSecond)
		{
			// Returns tick 0 when no tempo map has been assigned.
			if (p_TempoMap == null)
				return 0;
			return p_TempoMap.GetTick(MilliSecond);
		}
		public int GetTick(int MilliSecond,int StartTick)
		{
			if (p_TempoMap == null)
				return 0;
			return p_TempoMap.GetTick(MilliSecond,StartTick);
		}
		public int GetMilliSec(int Tick)
		{
			if (p_TempoMap == null)
				return 0;
			return p_TempoMap.GetMilliSec(Tick);
		}
		public int GetTempo(int GetTick)
		{
			// Falls back to a tempo of 120 when no map is set.
			if (p_TempoMap == null)
				return 120;
			return p_TempoMap.GetTempo(GetTick);
		}
	}
	public class MIDIInPortInfoWrapper : NextMIDI110.MIDIInPort.IMIDIInPortInfo
	{
		public override string ToString()
		{
			// Returning Name lets list controls show the port name, or an empty string when no
			// port is set.
			return Name;
		}
		public event EventHandler UsePortChanged;
		protected void OnUsePortChanged()
		{
			// Re-raises the wrapped port's UsePortChanged with the wrapper as sender.
			if (UsePortChanged != null)
				UsePortChanged(this, new EventArgs());
		}
		private void MIDIInPortInfo_UsePortChanged(object sender, EventArgs e)
		{
			OnUsePortChanged();
		}
		NextMIDI_110.MIDIInPort.MIDIInPortInfo p_MIDIInPortInfo;
		public string Name
		{
			get
			{
				if (p_MIDIInPortInfo == null)
					return "";
				return p_MIDIInPortInfo.Name;
			}
		}
		public NextMIDI_110.MIDIInPort.MIDIInPortInfo MIDIInPortInfoSlot
		{
			set
			{
				p_MIDIInPortInfo = value;
				if( p_MIDIInPortInfo != null )
					p_MIDIInPortInfo.UsePortChanged +=
						 new EventHandler(MIDIInPortInfo_UsePortChanged);
			}
		}
		public bool UsePort
		{
			get
			{
				if (p_MIDIInPortInfo == null)
					return false;
				return p_MIDIInPortInfo.UsePort;
			}
			set
			{
				// Assignments are dropped while no port is wrapped.
				if (p_MIDIInPortInfo == null)
					return;
				p_MIDIInPortInfo.UsePort = value;
			}
		}
		public int ID {
			get {
				// -1 stands for "no port" while none is assigned.
				if (p_MIDIInPortInfo == null)
					return -1;
				return p_MIDIInPortInfo.ID;
			}
		}
	}
}
