/*
 * Presents a MIDIOutPortInfo through the IMIDIOutPortInfo interface. Each property passes through
 * to the wrapped info and falls back to false, an empty string or -1 while none is set. The info's
 * UsePortChanged is re-raised with the wrapper as sender.
 */
using System;
using NextMIDI_110.MIDIOutPort;

namespace NextMIDI_110.Wrapper
{
    public class MIDIOutPortInfoWrapper : NextMIDI110.MIDIOutPort.IMIDIOutPortInfo
    {
        //使用ポート情報
        MIDIOutPortInfo p_Info;

        /// <summary>
        /// 使用ポート情報
        /// </summary>
        public MIDIOutPortInfo MIDIOutPortInfoSlot
        {
            // Write-only; assigning an info subscribes to its UsePortChanged so its changes are
            // re-raised here.
            set
            {
                p_Info = value;
                if (p_Info != null)
                {
                    p_Info.UsePortChanged +=
                        MIDIOutPortInfo_UsePortChanged;
                }
            }
        }

        /// <summary>
        /// 使用ポート情報から「使用ポートの変更」を受信したときに発生します。
        /// </summary>
        /// <param name="sender">使用ポート情報</param>
        private void MIDIOutPortInfo_UsePortChanged(object sender, EventArgs e)
        {
            OnUsePortChanged();
        }

        #region IMIDIOutPortInfo メンバ
        /// <summary>
        /// Backing delegate for the explicit add and remove accessors of UsePortChanged.
        /// </summary>
        private EventHandler UsePortChangedEvent;
        /// <summary>
        /// 「使用ポートの変更」を受信したときに発生します。
        /// </summary>
        public event EventHandler UsePortChanged
        {
            add { UsePortChangedEvent += value; }
            remove { UsePortChangedEvent -= value; }
        }

        /// <summary>
        /// 「使用ポートの変更」を受信したときに発生します。
        /// </summary>
        protected void OnUsePortChanged()
        {
            if (UsePortChangedEvent != null)
            {
                // The sender is the wrapper, not the inner info, so handlers see the interface
                // object they subscribed to.
                UsePortChangedEvent(this, new EventArgs());
            }
        }

        /// <summary>
        /// このポートを使用するかどうか
        /// </summary>
        public bool UsePort
        {
            get
            {
                if (p_Info == null)
                {
                    return false;
                }
                return p_Info.UsePort;
            }
            set
            {
                if (p_Info == null)
                {
                    // Without an info, the assignment is silently ignored.
                    return;
                }
                p_Info.UsePort = value;
            }
        }

        /// <summary>
        /// ポートのフルパス
        /// </summary>
        public string FullPath
        {
            get
            {
                if (p_Info == null)
                {
                    return "";
                }
                return p_Info.FullPath;
            }
        }

        /// <summary>
        /// ポート名
        /// </summary>
        public string Name
        {
            get
            {
                if (p_Info == null)
                {
                    return "";
                }
                return p_Info.Name;
            }
        }

        /// <summary>
        /// ポートの識別ID
        /// </summary>
        public int ID
        {
            get
            {
                if (p_Info == null)
                {
                    // -1 marks an unset wrapper; the port managers number real ports from 1.
                    return -1;
                }
                return p_Info.ID;
            }
        }
        #endregion

        public override string ToString()
        {
            // Returns the port name, or an empty string while no info is set; list controls that
            // show objects display this text.
            return Name;
        }
    }
}
