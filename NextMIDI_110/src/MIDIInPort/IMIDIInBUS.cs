using System.Windows.Forms;
using System.Timers;
using System;

namespace NextMIDI_110.MIDIInPort {
    /// <summary>
    /// Contract for an input port; the ID can be set, but the Name is read-only.
    /// </summary>
    public interface IMIDIInBUS {
        /// <summary>
        /// ポートの名前。
        /// </summary>
        string Name { get;}
        /// <summary>
        /// ポートのID。
        /// </summary>
        int ID { get;set;}
        /// <summary>
        /// MIDIアプリが使用するかどうか。
        /// </summary>
        bool UsePort { get;set;}
        /// <summary>
        /// MIDIデータを受信する。
        /// </summary>
        event EventHandler<MIDIInBridgeEventArgs> MIDIReceived;
    }
}
