/*
 * Turns Windows MIDI-input window messages for one port into MIDIReceived events that carry the
 * raw bytes and the port name. WndProc unpacks short messages from LParam into two or three bytes,
 * according to the status nibble. Long messages are read through four delegates supplied from
 * outside: a port check, a header query, a data fetch and a header reset. All four must be set
 * before long data arrives. The handling thread's priority is raised while a message is processed
 * and then set back to Normal.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Threading;
using System.Runtime.CompilerServices;

namespace NextMIDI_110.MIDIInPort {
    /// <summary>
    /// MIDIを受信し、外部へ送出.
    /// </summary>
    public class MIDIReceiver : UserControl {

        /// <summary>
        /// Passed in every MIDIReceived event, and used as the key for every injected delegate
        /// call.
        /// </summary>
        private string p_PortName;//このコンポーネントが担当するポート名
        

        ///<summary>Receive data.</summary>
        public event EventHandler<MIDIInAPIEventArgs> MIDIReceived;

        /// <summary>
        /// MIDIを受信した.
        /// </summary>
        /// <param name="data">受信したデータ</param>
        protected void OnMIDIReceived(byte[] data) {
            // A null buffer raises no event, so handlers never receive a null data array.
            if (data == null) {
                return;
            }
            if (this.MIDIReceived != null) {
                this.MIDIReceived(this, new MIDIInAPIEventArgs(data, this.p_PortName));
            }
        }

        /// <summary>
        /// constructor.
        /// </summary>
        public MIDIReceiver() {
            InitializeComponent();
        }

        /// <summary>
        /// Wprk Window Process.
        /// </summary>
        /// <param name="m">Message feature</param>
        protected override void WndProc(ref Message m) {
            switch (m.Msg) {

                // Open and close notifications are consumed here and not passed to base.WndProc.
                case MIDIDEF.MIM_CLOSE:
                case MIDIDEF.MIM_OPEN:
                    break;

                //ショートメッセージが入ってきた.
                case MIDIDEF.MIM_DATA:

                    // The packed short message keeps the status in the low byte, data 1 in the
                    // next byte and data 2 in the byte above that. For example, 0x00403C90 unpacks
                    // to 0x90, 0x3C, 0x40.
                    int midiMessage = m.LParam.ToInt32();
                    // The priority is set back to Normal afterwards, not to whatever it was before
                    // this message.
                    System.Threading.Thread.CurrentThread.Priority = ThreadPriority.AboveNormal;

                    // Masking with 0xF0 drops the channel, so each case covers all 16 channels. A
                    // status not listed here raises no event.
                    switch (midiMessage&0xF0) {
                        case MIDIDEF.NOTEON:
                        case MIDIDEF.NOTEOFF:
                        case MIDIDEF.CONTROLCHANGE:
                        case MIDIDEF.POLYKEYPESSURE:
                        case MIDIDEF.PICHEBEND:
                            this.OnMIDIReceived(new byte[] { 
                                                   System.Convert.ToByte(midiMessage & 0xFF),
                                                   System.Convert.ToByte((midiMessage & 0xFFFF) >> 8), 
                                                   System.Convert.ToByte((midiMessage & 0x1FFFFFF) >> 16) 
                                               });
                            break;
                        // These two message types carry a single data byte, so only two bytes are
                        // sent.
                        case MIDIDEF.PROGRAMCHANGE:
                        case MIDIDEF.MONOKEYPESSURE:
                            this.OnMIDIReceived(new byte[] { 
                                                   System.Convert.ToByte(midiMessage & 0xFF), 
                                                   System.Convert.ToByte((midiMessage & 0xFFFF) >> 8) 
                                               });
                            break;
                    }
                    System.Threading.Thread.CurrentThread.Priority = ThreadPriority.Normal;
                    break;

                case MIDIDEF.MIM_LONGDATA://長いメッセージ

                    System.Threading.Thread.CurrentThread.Priority = ThreadPriority.AboveNormal;

                    // Runs only when the port is reported valid and the header's buffer length is
                    // at least the bytes recorded. Both delegates are called without a null check,
                    // so they must be assigned before long messages arrive.
                    if (this.p_IsValidPort(this.p_PortName) && this.p_GetMIDIHDR(this.p_PortName).dwBufferLength >= this.p_GetMIDIHDR(this.p_PortName).dwBytesRecorded) {
                        byte[] data = this.p_GetMIDI(this.p_PortName);
                        // Restores the priority here, because the break skips the reset further
                        // down. The header is not reset on this path.
                        if (data == null) {
                            System.Threading.Thread.CurrentThread.Priority = ThreadPriority.Normal;
                            break;
                        }
                        this.OnMIDIReceived(data);
                        // The header is reset only after the event handlers have returned, so the
                        // buffer is not reused while handlers run.
                        this.p_ResetHeader(this.p_PortName);
                    }

                    System.Threading.Thread.CurrentThread.Priority = ThreadPriority.Normal;
                    break;

                case MIDIDEF.MIM_ERROR: //エラー
                    break;

                case MIDIDEF.MIM_LONGERROR:	//長いメッセージのエラー
                    break;
                case MIDIDEF.MIM_MOREDATA:
                    break;

                // Every message not handled above goes to the base control, so ordinary window
                // behaviour is kept.
                default:
                    base.WndProc(ref m);
                    break;
            }

        }

        ///<summary>PortName.</summary>
        public string PortName {
            get {
                return this.p_PortName;
            }
            set {
                this.p_PortName = value;
            }
        }

        /// <summary>
        /// This and the next three delegate fields are write-only from outside and are called only
        /// in the long-message branch of WndProc.
        /// </summary>
        private GetMIDIHDR p_GetMIDIHDR;
        ///<summary>メソッド渡し.</summary>
        public GetMIDIHDR GetLDataSize {
            set {
                this.p_GetMIDIHDR = value;
            }
        }

        private ValidPort p_IsValidPort;
        ///<summary>ポートの有効性を問う.</summary>
        public ValidPort IsValidPort {
            set {
                this.p_IsValidPort = value;
            }
        }

        private GetMIDIData p_GetMIDI;
        ///<summary>MIDIを取得する.</summary>
        public GetMIDIData GetMIDI {
            set {
                this.p_GetMIDI = value;
            }
        }

        private ResetMIDIInHeader p_ResetHeader;
        ///<summary>受信バッファをリセット.</summary>
        public ResetMIDIInHeader ResetHeader {
            set {
                this.p_ResetHeader = value;
            }
        }


        /// <summary>
        /// Created in InitializeComponent and disposed in Dispose when disposing is true.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Dispose.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Build View.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = AutoScaleMode.Font;
        }
    }
}
