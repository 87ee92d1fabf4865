namespace NextMIDI110
{
	/// <summary>
	/// プラグインに供給するインスタンスをまとめた構造体
	/// </summary>
	public interface INextMIDI {
		/// <summary>
		/// DataElementの情報を扱うインスタンス
		/// </summary>
		IDataManager DataManager { get; }
		/// <summary>
		/// The data, timing and conversion services that the host gives to add-ins.
		/// </summary>
		Data.IDataSelect DataSelect { get; }
		Instrument.IInstMapList InstMapList { get; }
		Data.IMIDIData MIDIData { get; }
		Data.ITempoMap TempoMap { get; }
		Data.ITickManager TickManager { get; }
		Data.ITimeSig TimeSig { get; }
		/// <summary>
		/// テンポ基準のマスタータイム
		/// </summary>
		IMasterTime MasterTime { get; }
		/// <summary>
		/// MIDIデータを取り扱う
		/// </summary>
		IMIDIDataManager MIDIDataManager { get; }
		/// <summary>
		/// しくみでーを演奏する機能
		/// </summary>
		IMIDIPlay MIDIPlay { get; }
		/// <summary>
		/// MIDI output ports, sent to by track and bus number.
		/// </summary>
		MIDIOutPort.IMIDIOut MIDIOut { get; }
		/// <summary>
		/// MIDIThru 機能を取り扱う
		/// </summary>
		IMIDIThru MIDIThru { get; }
		/// <summary>
		/// MIDI input ports and keyboard input.
		/// </summary>
		MIDIInPort.IMIDIIn MIDIIn { get; }
		/// <summary>
		/// パーセンテイジーカウンター
		/// </summary>
		IPCC PCC { get; }
		/// <summary>
		/// 元に戻す、やり直す
		/// </summary>
		IUndoManager UndoManager { get; }
		/// <summary>
		/// Holds the list of effects that add-ins contribute.
		/// </summary>
		IEffectorManager EffectorManager { get; }
		IMainWindow MainWindow { get; }
	}
}
