/*
 * Keeps a selection of NextMIDIData entries in one array field, which is null when the list is
 * empty. Add and the Data setter store entries and then call DeleteOverlap, which keeps only the
 * first of any entries sharing track, ID and tick. Delete removes entries by ID alone. IsSelected
 * looks entries up by the same three-field key that DeleteOverlap uses.
 */
using System;
using NextMIDI110.DataElement;

namespace NextMIDI110.Data
{
    /// <summary>   
    /// 音楽データ中の、特定の条件を満たしたデータを配列で返します。
    /// </summary>
    public class DataList
    {
        /// <summary>
        /// 選択したデータを追加します。
        /// </summary>
        public void Add(NextMIDIData[] AddData)
        {
            // A null array changes nothing.
            if (AddData == null) { return; }
            if (p_Data == null)
            {
                // The caller's array is stored without copying, so DeleteOverlap may replace it,
                // but the caller can still change it until then.
                p_Data = AddData;
                DeleteOverlap();
                return;
            }
            // Existing entries come first, then the new ones. For example, 3 held plus 2 added
            // give a 5-slot array, which DeleteOverlap may then shorten.
            NextMIDIData[] Temp = new NextMIDIData[p_Data.Length + AddData.Length];

            for (int i = 0; i < p_Data.Length; i++)
            {
                Temp[i] = p_Data[i];
            }
            for (int i = 0; i < AddData.Length; i++)
            {
                Temp[p_Data.Length + i] = AddData[i];
            }

            p_Data = Temp;
            DeleteOverlap();

        }

        /// <summary>
        /// 選択したデータを追加します。
        /// </summary>
        public void Add(NextMIDIData AddData)
        {
            // A null argument is wrapped into a one-element array, so it gets past the null check
            // in Add and is stored as an entry.
            this.Add(new NextMIDIData[] { AddData });
        }

        /// <summary>
        /// このデータリストからすべてのデータを削除します。
        /// </summary>
        public void Clear()
        {
            // After this, Data returns null and DataCount returns 0.
            p_Data = null;
        }

        /// <summary>
        /// このデータリストから特定のデータを削除します。
        /// </summary>
        public void Delete(int ID)
        {
            if (p_Data == null)
            {
                return;
            }
            NextMIDIData[] Temp = p_Data;
            // Every entry with a matching ID is removed. For example, IDs [5, 7, 5] with Delete(5)
            // drop index 0, recheck the shifted 7, then drop the trailing 5, leaving [7].
            for (int i = 0; i < p_Data.Length; i++)
            {
                // The loop bound is read again after p_Data shrinks, and Temp and the index are
                // reset after each removal.
                if (p_Data[i].ID == ID)
                {
                    p_Data = new NextMIDIData[p_Data.Length - 1];
                    // The match was the last entry, so copying the first Length-1 entries drops
                    // it.
                    if (i == (p_Data.Length))
                    {
                        for (int j = 0; j < p_Data.Length; j++)
                        {
                            p_Data[j] = Temp[j];
                        }
                    }
                    else
                    {
                        for (int j = 0; j < p_Data.Length; j++)
                        {
                            if (j < i)
                            {
                                p_Data[j] = Temp[j];
                            }
                            else
                            {
                                // Entries after the removed one shift down by one slot.
                                p_Data[j] = Temp[j + 1];
                            }
                        }
                    }
                    Temp = p_Data;
                    // The next entry now sits at index i, so i is stepped back to recheck it.
                    i--;
                }
            }
        }
        /// <summary>
        /// 重複しているデータを削除します。
        /// </summary>
        private void DeleteOverlap()
        {
            if (p_Data == null)
            {
                return;
            }
            if (p_Data.Length < 2)
            {
                return;
            }

            // Each call removes at most one duplicate and then restarts by recursion, so the list
            // is duplicate-free only once a full scan finds nothing.
            for (int i = 0; i < p_Data.Length; i++)
            {
                for (int j = i + 1; j < p_Data.Length; j++)
                {
                    // The later copy, at index j, is dropped and the earlier one at i is kept.
                    if (p_Data[i].BaseTrackID == p_Data[j].BaseTrackID && p_Data[i].ID == p_Data[j].ID && p_Data[i].Tick == p_Data[j].Tick)
                    {
                        //重複判定に成功
                        NextMIDIData[] Temp = new NextMIDIData[p_Data.Length - 1];
                        if (j == (p_Data.Length - 1))
                        {
                            for (int k = 0; k < j; k++)
                            {
                                Temp[k] = p_Data[k];
                            }
                            p_Data = Temp;
                        }
                        else
                        {
                            for (int k = 0; k < j; k++)
                            {
                                Temp[k] = p_Data[k];
                            }
                            // This copies the tail past j. For example, with length 5 and j = 1,
                            // Temp[1..3] receives p_Data[2..4].
                            for (int k = j; k <= (p_Data.Length - 2); k++)
                            {
                                Temp[k] = p_Data[k + 1];
                            }
                            p_Data = Temp;
                        }
                        DeleteOverlap();
                        return;

                    }

                }
            }

        }

        /// <summary>
        /// このデータがリスト中に含まれているかを返します。
        /// </summary>
        public bool IsSelected(NextMIDIData SeekData)
        {
            if (p_Data == null)
            {
                return false;
            }
            for (int i = 0; i < p_Data.Length; i++)
            {
                // The same three-field key as DeleteOverlap. A null SeekData throws here once the
                // list is not empty.
                if (p_Data[i].BaseTrackID == SeekData.BaseTrackID && p_Data[i].ID == SeekData.ID && p_Data[i].Tick == SeekData.Tick)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// 保持するデータそのものを取得/設定します。
        /// </summary>
        public NextMIDIData[] Data
        {
            get
            {
                // Returns the held array itself, so changes made by the caller show up in this
                // list.
                return p_Data;
            }
            set
            {
                // The assigned array is held by reference and may have entries removed.
                p_Data = value;
                DeleteOverlap();
            }
        }

        /// <summary>
        /// 選択しているデータの数を取得します。検出しない場合は0を返します。
        /// </summary>
        public Int32 DataCount
        {
            get
            {
                // An empty list is held as null, not as a zero-length array.
                if (p_Data == null) return 0;
                return p_Data.Length;
            }
        }

        /// <summary>
        /// 保持されているデータを返します。
        /// </summary>
        NextMIDIData[] p_Data;


    }
}
