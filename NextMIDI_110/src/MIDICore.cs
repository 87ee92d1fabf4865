/*
 * Holds two small helpers. NoteList reads a Shift_JIS text file of comma-separated lines into an
 * array of NoteInfo. MIDIRecorder, a MIDITrack, stamps data with the current play tick before
 * inserting it. TimelyInsert ignores data until both MasterTimeSlot and MIDIPlaySlot are assigned.
 */
using System;
using System.Text;
using NextMIDI110;
using NextMIDI110.Data;
using NextMIDI110.DataElement;

namespace NextMIDI_110
{
    /// <summary>
    /// 譜面のセットを管理するクラスです。
    /// </summary>
    public class NoteList
    {
		/// <summary>
		/// 管理ポインタを取得します。
		/// </summary>
        public NoteInfo[] NoteInfoList
        {
            get { return this.p_Info; }
        }

		/// <summary>
		/// 管理ポインタです。
		/// </summary>
        private NoteInfo[] p_Info;

		/// <summary>
		/// 指定したファイルのデータをインポートします。
		/// </summary>
		/// <param name="FilePath">インポートするファイルのパスを指定します。</param>
        public void Load(string FilePath)
        {
            try
            {
                // p_Info is not cleared first, so each call adds to the entries from earlier
                // loads.
                System.IO.FileStream fs = new System.IO.FileStream(FilePath, System.IO.FileMode.Open, System.IO.FileAccess.Read);
                System.IO.StreamReader sr = new System.IO.StreamReader(fs, Encoding.GetEncoding("shift_jis"));

                string mes = "";

                // Each line must look like "Title,count/count": "A,3/4" gives Title "A", TSC 3 and
                // TSP 4, and anything after a second comma is not read. An exception, such as from
                // a line without a comma or slash, ends the loop; the entries already added stay
                // in p_Info.
                while (sr.Peek() != -1)
                {
                    mes = sr.ReadLine();
                    NoteInfo info = new NoteInfo();
                    info.Title = mes.Split(',')[0];
                    string mes1 = mes.Split(',')[1];
                    info.TSC = Convert.ToInt32(mes1.Split('/')[0]);
                    string mes2 = mes.Split(',')[1];
                    info.TSP = Convert.ToInt32(mes2.Split('/')[1]);
         
                    // Each parsed entry is passed to NMMath.AddToArray together with the current
                    // array, and the result replaces p_Info.
                    p_Info = NMMath.AddToArray<NoteInfo>(p_Info, info);
                }

                sr.Close();
            }
			catch { }
        }
    }

    public class MIDIRecorder : MIDITrack
    {
        /// <summary>
		/// 管理しているマスタータイムインスタンスへの参照を取得、設定します。
		/// </summary>
        public MasterTime MasterTimeSlot
        {
            set { this.p_MasterTime = value; }
            get { return this.p_MasterTime; }
        }

        /// <summary>
		/// 管理しているMIDIプレイインスタンスへの参照を取得、設定します。
		/// </summary>
        public MIDIPlay MIDIPlaySlot
        {
            set { this.p_MIDIPlay = value; }
            get { return this.p_MIDIPlay; }
        }

		/// <summary>
		/// マスタータイムインスタンスへの参照です。
		/// </summary>
		private MasterTime p_MasterTime;

        /// <summary>
		/// MIDIプレイインスタンスへの参照です。
		/// </summary>
        private MIDIPlay p_MIDIPlay;

        /// <summary>
        /// 指定されたデータをタイムリーに挿入します。
        /// </summary>
        /// <param name="InsertData"></param>
        public void TimelyInsert(NextMIDIData InsertData)
        {
            if (this.p_MasterTime == null) { return; }
            if (this.p_MIDIPlay == null) { return; }

            // Any Tick the caller set is overwritten with the playback position at the moment of
            // the call.
            InsertData.Tick = this.p_MIDIPlay.PlayTick;
            this.Insert(InsertData);
        }
    }
}
