/*
 * Keeps the instrument maps that loaded successfully, in load order, and finds them by title.
 * InstLoad parses a file through InstMap.Load and appends the map only when that call returns
 * true. MapCount, GetInstMap and GetInstMapList all read the same array, which stays null until
 * the first successful load.
 */
using System.Collections.Generic;
using NextMIDI_110.Data;
using NextMIDI110.DataElement;

namespace NextMIDI_110.Instrument
{
    public class InstMapList
    {
        /// <summary>
        /// マップの数を取得します。
        /// </summary>
        public int MapCount
        {
            get
            {
                if (this.p_Map == null)
                {
                    return 0;
                }
                else
                {
                    return this.p_Map.Length;
                }
            }
        }

        /// <summary>
        /// インスタンスを初期化します。
        /// </summary>
        public InstMapList()
        {
        }

        /// <summary>
        /// 指定したマップファイルを読み込みます。
        /// </summary>
        /// <param name="FilePath"></param>
        public void InstLoad(string FilePath)
        {
            bool Loaded = false;
            InstMap TInstMap = new InstMap();
            // When Load returns false, the new map is dropped and the list stays as it was.
            Loaded = TInstMap.Load(FilePath);

            if(Loaded == true)
            {
                if (this.p_Map == null)
                {
                    this.p_Map = new InstMap[1];
                    this.p_Map[0] = TInstMap;
                    return;
                }

                // The array grows by one on each load. Existing maps are copied out through a
                // queue, a larger array is allocated, and the maps are copied back in the same
                // order. For example, with 2 maps the new array has length 3 and the new map goes
                // at index 2.
                Queue<InstMap> TSt = new Queue<InstMap>();
                int MapCount = this.p_Map.Length;

                for (int i = 0; i < MapCount; i = i + 1)
                {
                    TSt.Enqueue(this.p_Map[i]);
                }

                this.p_Map = new InstMap[MapCount + 1];

                for (int i = 0; i < MapCount; i = i + 1)
                {
                    this.p_Map[i] = TSt.Dequeue();
                }

                this.p_Map[MapCount] = TInstMap;
            }
        }

        public InstMap GetInstMap(string MapName)
        {
            if (this.p_Map == null) { return null; }

            // When several maps share a title, the first one loaded wins; if no title matches, the
            // result is null.
            for (int i = 0; i < this.p_Map.Length; i = i + 1)
            {
                if (this.p_Map[i] != null)
                {
                    if (this.p_Map[i].Title == MapName)
                    {
                        return this.p_Map[i];
                    }
                }
            }

            return null;
        }

        public InstMap[] GetInstMapList()
        {
            // Returns the array itself, not a copy, so callers see every stored entry and can
            // change it; the result is null before any load.
            return this.p_Map;
        }

        private InstMap[] p_Map;
    }
}
