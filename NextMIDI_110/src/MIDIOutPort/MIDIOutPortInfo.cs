/*
 * Copies the name, full path, ID and use flag of an IMIDIOutBUS when the object is built. Only
 * UsePort can change later, and each set raises UsePortChanged. ToString returns the name, so the
 * object can be shown directly in a list.
 */
using System;
using NextMIDI110.MIDIOutPort;

namespace NextMIDI_110.MIDIOutPort
{
    /// <summary>
    /// MIDI Out ポートの情報を保持します。
    /// </summary>
    public class MIDIOutPortInfo
    {
        /// <summary>
        /// ポートのフルパスを保持します。
        /// </summary>
        private string p_FullPath;
        /// <summary>
        /// ポートを使用するかどうかを保持します。
        /// </summary>
        private bool p_UsePort;
        /// <summary>
        /// ポートの ID を保持します。
        /// </summary>
        private int p_ID;
        /// <summary>
        /// ポートの名前を保持します。
        /// </summary>
        private string p_Name = "";
        public MIDIOutPortInfo(IMIDIOutBUS bus)
        {
            if (bus == null)
            {
                // With a null bus the defaults stay: empty name, null path, ID 0, UsePort false.
                return;
            }
            p_Name = bus.Name;
            p_FullPath = bus.FullPath;
            p_ID = bus.ID;
            p_UsePort = bus.UsePort;
        }
        /// <summary>
        /// UsePort プロパティの変更時に発生します。
        /// </summary>
        public event EventHandler UsePortChanged;
        /// <summary>
        /// UsePort プロパティの変更時に発生するイベントを発生させます。
        /// </summary>
        protected void OnUsePortChanged()
        {
            if (UsePortChanged != null)
            {
                UsePortChanged(this, new EventArgs());
            }
        }
        public string FullPath
        {
            get
            {
                return p_FullPath;
            }
        }
        public string Name
        {
            get
            {
                return p_Name;
            }
        }
        public bool UsePort
        {
            get
            {
                return p_UsePort;
            }
            set
            {
                // The event fires on every set, even when the value is unchanged. The setter
                // itself does not touch the bus.
                p_UsePort = value;
                OnUsePortChanged();
            }
        }
        public int ID
        {
            get
            {
                return p_ID;
            }
        }
        public override string ToString()
        {
            return Name;
        }
    }
}
