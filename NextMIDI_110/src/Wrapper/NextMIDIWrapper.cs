/*
 * Implements INextMIDI as a holder for service references. Each of the 17 services has a
 * write-only "Slot" property that stores a reference, and a read-only property that returns it.
 * Nothing is checked, copied or announced: a service read before its slot is set is null, and
 * reassigning a slot changes only later reads.
 */
using NextMIDI110;
using NextMIDI110.Data;
using NextMIDI110.Instrument;
using NextMIDI110.MIDIOutPort;
using NextMIDI110.MIDIInPort;

namespace NextMIDI_110.Wrapper
{
    public class NextMIDIWrapper : INextMIDI
    {
        // 本体
        private IDataManager p_IDataManager;
        /// <summary>
        /// Like every field in this class, this is set only by its Slot property and read only by
        /// its matching getter.
        /// </summary>
        private IDataSelect p_IDataSelect;
        private IMIDIData p_IMIDIData;
        private ITempoMap p_ITempoMap;
        private ITickManager p_ITickManager;
        private ITimeSig p_ITimeSig;
        private IMIDIDataManager p_IMIDIDataManager;
        private IMIDIPlay p_IMIDIPlay;
        private IMIDIOut p_IMIDIOut;
        private IMIDIThru p_IMIDIThru;
        private IMIDIIn p_IMIDIIn;
        private IUndoManager p_IUndoManager;
        private IInstMapList p_IInstMapList;
        private IPCC p_IPCC;
        private IMainWindow p_IMainWindow;
        private IMasterTime p_IMasterTime;
        private IEffectorManager p_IEffectorManager;
        #region インターフェイス本体プロパティ
        #region EffectorManager
        /// <summary>
        /// EffectorManager を登録するスロットを取得、または設定します。
        /// </summary>
        public IEffectorManager EffectorManagerSlot
        {
            // Write-only despite the summary: there is no getter, so the stored value is read
            // through EffectorManager.
            set
            {
                p_IEffectorManager = value;
            }
        }
        /// <summary>
        /// EffectorManager を取得します。
        /// </summary>
        public IEffectorManager EffectorManager
        {
            get
            {
                return p_IEffectorManager;
            }
        }
        #endregion
        #region MasterTime
        /// <summary>
        /// MasterTime を登録するスロットを取得、または設定します。
        /// </summary>
        public IMasterTime MasterTimeSlot
        {
            set
            {
                p_IMasterTime = value;
            }
        }
        /// <summary>
        /// MasterTime を取得します。
        /// </summary>
        public IMasterTime MasterTime
        {
            get
            {
                return p_IMasterTime;
            }
        }
        #endregion
        #region MainWindow
        /// <summary>
        /// MainWindow を取得します。
        /// </summary>
        public IMainWindow MainWindow
        {
            // Returns null until MainWindowSlot has been assigned.
            get
            {
                return p_IMainWindow;
            }
        }
        /// <summary>
        /// MainWindow を登録するスロットを取得、または設定します。
        /// </summary>
        public IMainWindow MainWindowSlot
        {
            set
            {
                p_IMainWindow = value;
            }
        }
        #endregion
        #region MIDIThru
        /// <summary>
        /// MIDIThru を登録するスロットを取得、または設定します。
        /// </summary>
        public IMIDIThru MIDIThruSlot
        {
            set
            {
                p_IMIDIThru = value;
            }
        }
        /// <summary>
        /// MIDIThru を取得します。
        /// </summary>
        public IMIDIThru MIDIThru
        {
            get
            {
                return p_IMIDIThru;
            }
        }
        #endregion
        #region TempoMap
        /// <summary>
        /// TempoMap を登録するスロットを取得、または設定します。
        /// </summary>
        public ITempoMap TempoMapSlot
        {
            // The getter for this value is the TempoMap property in the later region of the same
            // name.
            set
            {
                p_ITempoMap = value;
            }
        }
        #endregion
        #region TickManager
        /// <summary>
        /// TickManager を登録するスロットを取得、または設定します。
        /// </summary>
        public ITickManager TickManagerSlot
        {
            // Read back through the TickManager property further down.
            set
            {
                p_ITickManager = value;
            }
        }
        #endregion
        #region TimeSig
        /// <summary>
        /// TimerSigを登録するスロットを取得、または設定します。
        /// </summary>
        public ITimeSig TimeSigSlot
        {
            // Read back through the TimeSig property further down.
            set
            {
                p_ITimeSig = value;
            }
        }
        #endregion
        #region PCC
        /// <summary>
        /// PCC を取得します。
        /// </summary>
        public IPCC PCC
        {
            get
            {
                return p_IPCC;
            }
        }
        /// <summary>
        /// PCC を登録するスロットを取得、または設定します。
        /// </summary>
        public IPCC PCCSlot
        {
            // Replacing the PCC here does not affect callers that already read the previous
            // reference.
            set
            {
                p_IPCC = value;
            }
        }
        #endregion
        #region DataManager
        /// <summary>
        /// DataManagerを取得します。
        /// </summary>
        public IDataManager DataManager
        {
            // Set through DataManagerSlot in the slot-property region below.
            get
            {
                return p_IDataManager;
            }
        }
        #endregion
        #region MIDIDataManager
        /// <summary>
        /// MIDIDataManager を取得します。
        /// </summary>
        public IMIDIDataManager MIDIDataManager
        {
            get
            {
                return p_IMIDIDataManager;
            }
        }
        #endregion
        #region InstMapList
        /// <summary>
        /// InstMapList を取得します。
        /// </summary>
        public IInstMapList InstMapList
        {
            get
            {
                return p_IInstMapList;
            }
        }
        #endregion
        #region MIDIPlay
        /// <summary>
        /// MIDIPlay を取得します。
        /// </summary>
        public IMIDIPlay MIDIPlay
        {
            get
            {
                return p_IMIDIPlay;
            }
        }
        #endregion
        #region MIDIData
        /// <summary>
        /// MIDIData を取得します。
        /// </summary>
        public IMIDIData MIDIData
        {
            get
            {
                return p_IMIDIData;
            }
        }
        #endregion
        #region TempoMap
        /// <summary>
        /// TempoMap を取得します。
        /// </summary>
        public ITempoMap TempoMap
        {
            // Returns the reference given to TempoMapSlot, or null before it is set.
            get
            {
                return p_ITempoMap;
            }
        }
        #endregion
        #region TickManager
        /// <summary>
        /// TickManager を取得します。
        /// </summary>
        public ITickManager TickManager
        {
            get
            {
                return p_ITickManager;
            }
        }
        #endregion
        #region TimeSig
        /// <summary>
        /// TimeSig を取得します。
        /// </summary>
        public ITimeSig TimeSig
        {
            get
            {
                return p_ITimeSig;
            }
        }
        #endregion
        #region MIDIOut
        /// <summary>
        /// MIDIOut を取得します。
        /// </summary>
        public IMIDIOut MIDIOut
        {
            get
            {
                return p_IMIDIOut;
            }
        }
        #endregion
        #region UndoManager
        /// <summary>
        /// UndoManager を取得します。
        /// </summary>
        public IUndoManager UndoManager
        {
            get
            {
                return p_IUndoManager;
            }
        }
        #endregion
        #region MIDIIn
        /// <summary>
        /// MIDIIn を取得します。
        /// </summary>
        public IMIDIIn MIDIIn
        {
            get
            {
                return p_IMIDIIn;
            }
        }
        #endregion
        #region DataSelect
        /// <summary>
        /// DataSelect を取得します。
        /// </summary>
        public IDataSelect DataSelect
        {
            get
            {
                return p_IDataSelect;
            }
        }
        #endregion
        #endregion
        #region インターフェイス本体スロットプロパティ
        #region DataManager
        /// <summary>
        /// DataManager を登録するスロットを取得、または設定します。
        /// </summary>
        public IDataManager DataManagerSlot
        {
            // Stores the reference as given; a null value simply clears it.
            set
            {
                p_IDataManager = value;
            }
        }
        #endregion
        #region MIDIDataManager
        /// <summary>
        /// MIDIDataManager を登録するスロットを取得、または設定します。
        /// </summary>
        public IMIDIDataManager MIDIDataManagerSlot
        {
            // Stores the reference read back by the MIDIDataManager property.
            set
            {
                p_IMIDIDataManager = value;
            }
        }
        #endregion
        #region DataSelect
        /// <summary>
        /// DataSelect を登録するスロットを取得、または設定します。
        /// </summary>
        public IDataSelect DataSelectSlot
        {
            set
            {
                p_IDataSelect = value;
            }
        }
        #endregion
        #region MIDIData
        /// <summary>
        /// MIDIData を登録するスロットを取得、または設定します。
        /// </summary>
        public IMIDIData MIDIDataSlot
        {
            // Stores the reference read back by the MIDIData property.
            set
            {
                p_IMIDIData = value;
            }
        }
        #endregion
        #region MIDIPlay
        /// <summary>
        /// MIDIPlay を登録するスロットを取得、または設定します。
        /// </summary>
        public IMIDIPlay MIDIPlaySlot
        {
            set
            {
                p_IMIDIPlay = value;
            }
        }
        #endregion
        #region MIDIOut
        /// <summary>
        /// MIDIOut を登録するスロットを取得、または設定します。
        /// </summary>
        public IMIDIOut MIDIOutSlot
        {
            set
            {
                p_IMIDIOut = value;
            }
        }
        #endregion
        #region InstMapList
        /// <summary>
        /// InstMapList を登録するスロットを取得、または設定します。
        /// </summary>
        public IInstMapList InstMapListSlot
        {
            set
            {
                p_IInstMapList = value;
            }
        }
        #endregion
        #region UndoManager
        /// <summary>
        /// UndoManager を登録するスロットを取得、または設定します。
        /// </summary>
        public IUndoManager UndoManagerSlot
        {
            set
            {
                p_IUndoManager = value;
            }
        }
        #endregion
        #region MIDIIn
        /// <summary>
        /// MIDIIn を登録するスロットを取得、または設定します。
        /// </summary>
        public IMIDIIn MIDIInSlot
        {
            // Stores the reference read back by the MIDIIn property. Like the other slots, it has
            // no getter of its own.
            set
            {
                p_IMIDIIn = value;
            }
        }
        #endregion
        #endregion
    }
}
