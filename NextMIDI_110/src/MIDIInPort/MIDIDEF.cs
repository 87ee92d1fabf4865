namespace NextMIDI_110.MIDIInPort {
    /// <summary>
    /// MIDI入力で使う定数 (winmm のウィンドウメッセージとステータスバイト).
    /// </summary>
    public static class MIDIDEF {
        /// <summary>
        /// Window messages that midiInOpen with CALLBACK_WINDOW posts to the receiver.
        /// </summary>
        public const int MIM_OPEN = 0x3C1;
        public const int MIM_CLOSE = 0x3C2;
        public const int MIM_DATA = 0x3C3;
        public const int MIM_LONGDATA = 0x3C4;
        public const int MIM_ERROR = 0x3C5;
        public const int MIM_LONGERROR = 0x3C6;
        public const int MIM_MOREDATA = 0x3CC;

        /// <summary>
        /// Status bytes with the channel nibble cleared.
        /// </summary>
        public const int NOTEOFF = 0x80;
        public const int NOTEON = 0x90;
        public const int POLYKEYPESSURE = 0xA0;
        public const int CONTROLCHANGE = 0xB0;
        public const int PROGRAMCHANGE = 0xC0;
        public const int MONOKEYPESSURE = 0xD0;
        public const int PICHEBEND = 0xE0;
    }
}
