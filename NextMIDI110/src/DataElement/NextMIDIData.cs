/*
 * Base class for the song's data elements. It holds the owning track ID, element ID, tick and
 * channel, and defines virtual members for wire conversion (ReadFormat, BuildFromMIDI, ToMIDIData)
 * and for display in three fields or one single field. Setters raise Changing before a change and
 * Changed after it, unless Lock has been called; UnLock resumes notification but does not replay
 * missed events. Elements sort by tick, then TypeCompare, then ID. Delete runs EndSetting before
 * raising Deleted, and Clone drops the three event subscriptions from the copy.
 */
using System;
using System.Collections.Generic;
using System.Runtime;
using System.Runtime.CompilerServices;
using NextMIDI110.Instrument;
using NextMIDI110.Data;
using System.Threading;
using System.Windows.Forms;
namespace NextMIDI110.DataElement
{
	public abstract class NextMIDIData : ICloneable, IComparable<NextMIDIData>
	{
		private int p_BaseTrackID;

		private int p_ID;

		private int p_Tick;

		private byte p_CH;

		private bool p_Locked;

		private EventHandler deletedHandler;

		private EventHandler changingHandler;

		private EventHandler changedHandler;

		[Obsolete("このプロパティは廃止されます。typeof演算子を使用して下さい。")]
		public abstract int DType
		{
			get;
		}

		/// <summary>
		/// Two elements at tick 480 with equal TypeCompare order by ID, so ID 3 precedes ID 7; a
		/// nonzero TypeCompare decides before ID is checked.
		/// </summary>
		public virtual int CompareTo(NextMIDIData other)
		{
			int result;
			if (this.p_Tick < other.Tick)
			{
				result = -1;
			}
			else if (this.p_Tick > other.Tick)
			{
				result = 1;
			}
			else
			{
				int tPCompare = this.TypeCompare(other);
				int idCompare;
				if (tPCompare != 0)
				{
					idCompare = tPCompare;
				}
				else if (this.p_ID < other.ID)
				{
					idCompare = -1;
				}
				else if (this.p_ID > other.ID)
				{
					idCompare = 1;
				}
				else
				{
					idCompare = 0;
				}
				result = idCompare;
			}
			return result;
		}

		/// <summary>
		/// Returning 0 leaves same-tick ordering to ID; subclasses can override this to order
		/// types.
		/// </summary>
		public virtual int TypeCompare(NextMIDIData other)
		{
			return 0;
		}

		public virtual int Tick
		{
			get
			{
				return this.p_Tick;
			}
			set
			{
				this.OnChanging();
				// Negative ticks clamp to 0.
				if (value < 0)
				{
					this.p_Tick = 0;
				}
				else
				{
					this.p_Tick = value;
				}
				this.OnChanged();
			}
		}

		public virtual void InitSetting()
		{
		}

		public virtual void EndSetting()
		{
		}

		public int ID
		{
			get
			{
				return this.p_ID;
			}
			// Setting ID raises no Changing or Changed event, and neither does setting
			// BaseTrackID.
			set
			{
				this.p_ID = value;
			}
		}

		public virtual byte CH
		{
			get
			{
				return this.p_CH;
			}
			set
			{
				this.OnChanging();
				// Channels above 15 clamp to 15 rather than wrapping.
				if (value < 16)
				{
					this.p_CH = value;
				}
				else
				{
					this.p_CH = 15;
				}
				this.OnChanged();
			}
		}

		public int BaseTrackID
		{
			get
			{
				return this.p_BaseTrackID;
			}
			set
			{
				this.p_BaseTrackID = value;
			}
		}

		public virtual bool SingleInput
		{
			get
			{
				return false;
			}
		}

		public virtual string Field1
		{
			get
			{
				return "";
			}
			set
			{
			}
		}

		public virtual string Field2
		{
			get
			{
				return "";
			}
			set
			{
			}
		}

		public virtual string Field3
		{
			get
			{
				return "";
			}
			set
			{
			}
		}

		public virtual string SingleField
		{
			get
			{
				return "";
			}
			set
			{
			}
		}

		public virtual bool Field1_Editable
		{
			get
			{
				return false;
			}
		}

		public virtual bool Field2_Editable
		{
			get
			{
				return false;
			}
		}

		public virtual bool Field3_Editable
		{
			get
			{
				return false;
			}
		}

		public virtual bool SingleField_Editable
		{
			get
			{
				return false;
			}
		}

		public virtual bool Field1_NeedCalc
		{
			get
			{
				return false;
			}
		}

		public virtual bool Field2_NeedCalc
		{
			get
			{
				return false;
			}
		}

		public virtual bool Field3_NeedCalc
		{
			get
			{
				return false;
			}
		}

		public virtual void DoubleClick()
		{
		}

		public virtual string ReadFormat
		{
			get
			{
				return "";
			}
		}

		public virtual bool BuildFromMIDI(byte[] data)
		{
			return false;
		}

		public virtual byte[] ToMIDIData()
		{
			return null;
		}

		public virtual bool IsExclusive
		{
			get
			{
				// Classifies by encoded size: null output, or output longer than three bytes,
				// counts as exclusive. A three-byte pitch bend therefore is not exclusive, but a
				// seven-byte MIDIBeat is.
				byte[] mIDIData = this.ToMIDIData();
				bool result;
				if (mIDIData == null)
				{
					result = true;
				}
				else if (mIDIData.Length <= 3)
				{
					result = false;
				}
				else
				{
					result = true;
				}
				return result;
			}
		}

		public event EventHandler Deleted
		{
			// Synchronized locks on the instance while the delegate chain is swapped.
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				this.deletedHandler = (EventHandler)Delegate.Combine(this.deletedHandler, value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				this.deletedHandler = (EventHandler)Delegate.Remove(this.deletedHandler, value);
			}
		}

		protected void OnDeleted()
		{
			// EndSetting runs first, so subclass subscriptions are removed before Deleted handlers
			// see the element.
			this.EndSetting();
			this.deletedHandler?.Invoke(this, new EventArgs());
		}

		public event EventHandler Changing
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				this.changingHandler = (EventHandler)Delegate.Combine(this.changingHandler, value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				this.changingHandler = (EventHandler)Delegate.Remove(this.changingHandler, value);
			}
		}

		protected void OnChanging()
		{
			// Lock suppresses only the notifications; the value still changes.
			if (this.p_Locked)
			{
				return;
			}
			if (this.changingHandler != null)
			{
				this.changingHandler(this, new EventArgs());
			}
		}

		public event EventHandler Changed
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				this.changedHandler = (EventHandler)Delegate.Combine(this.changedHandler, value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				this.changedHandler = (EventHandler)Delegate.Remove(this.changedHandler, value);
			}
		}
		protected void OnChanged()
		{
			if (this.p_Locked)
			{
				return;
			}
			if (this.changedHandler != null)
			{
				this.changedHandler(this, new EventArgs());
			}
		}
		protected virtual void ReleaseDelegate()
		{
			this.deletedHandler = null;
			this.changingHandler = null;
			this.changedHandler = null;
		}

		public void Delete()
		{
			this.OnDeleted();
		}

		public virtual object Clone()
		{
			// MemberwiseClone copies the ID, tick, channel and lock state. ReleaseDelegate then
			// clears the copy's subscribers, so events on the clone do not reach the original's
			// listeners.
			NextMIDIData nextMIDIData = (NextMIDIData)this.MemberwiseClone();
			nextMIDIData.ReleaseDelegate();
			return nextMIDIData;
		}

		public virtual bool RequireMIDISend
		{
			get
			{
				return false;
			}
		}

		public void Lock()
		{
			this.p_Locked = true;
		}

		public void UnLock()
		{
			this.p_Locked = false;
		}
	}
}
