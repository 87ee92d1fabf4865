/*
 * Keeps a set of NextMIDIData entries in one array, where no two entries share BaseTrackID, ID and
 * Tick. Both Add overloads and the Data setter call DeleteOverlap afterwards, which keeps the
 * first entry of each matching pair and drops the later ones. IsSelected checks membership with
 * the same three-field test, while Delete removes by ID alone. A null array stands for the empty
 * set, and DataCount reports 0 for it.
 */
namespace NextMIDI_110
{
    using NextMIDI110.DataElement;
    using System;

    public class DataList
    {
        /// <summary>
        /// Null until the first Add or Data set; Clear puts it back to null rather than to an empty
        /// array.
        /// </summary>
        private NextMIDIData[] p_Data;

        public void Add(NextMIDIData[] AddData)
        {
            if (AddData == null)
            {
                return;
            }
            if (this.p_Data == null)
            {
                // The first Add takes the caller's array itself as storage; DeleteOverlap builds a
                // new array only if it finds a duplicate.
                this.p_Data = AddData;
                this.DeleteOverlap();
                return;
            }
            // Existing entries are copied first, so on a clash the entry already held survives.
            // Example: holding [A] and adding [A', B], where A' matches A, gives [A, A', B] and
            // then [A, B].
            NextMIDIData[] merged = new NextMIDIData[this.p_Data.Length + AddData.Length];
            Array.Copy(this.p_Data, 0, merged, 0, this.p_Data.Length);
            Array.Copy(AddData, 0, merged, this.p_Data.Length, AddData.Length);
            this.p_Data = merged;
            this.DeleteOverlap();
        }

        public void Add(NextMIDIData AddData)
        {
            this.Add(new NextMIDIData[] { AddData });
        }

        public void Clear()
        {
            this.p_Data = null;
        }

        public void Delete(int ID)
        {
            if (this.p_Data == null)
            {
                return;
            }
            NextMIDIData[] oldData = this.p_Data;
            // Keeps scanning after a removal and rechecks position i, since the next entry has
            // moved into it.
            for (int i = 0; i < this.p_Data.Length; i++)
            {
                // Matches on ID only, unlike IsSame, so entries on any track or tick go. Example:
                // IDs [5, 7, 5] with ID 5 become [7, 5], then [7].
                if (this.p_Data[i].ID == ID)
                {
                    oldData = this.p_Data;
                    this.p_Data = new NextMIDIData[this.p_Data.Length - 1];
                    for (int j = 0; j < this.p_Data.Length; j++)
                    {
                        this.p_Data[j] = (j < i) ? oldData[j] : oldData[j + 1];
                    }
                    i--;
                }
            }
        }

        /// <summary>
        /// Equal BaseTrackID, ID and Tick count as the same entry; all other fields are ignored.
        /// </summary>
        private static bool IsSame(NextMIDIData first, NextMIDIData second)
        {
            return (first.BaseTrackID == second.BaseTrackID) && (first.ID == second.ID) && (first.Tick == second.Tick);
        }

        /// <summary>
        /// Drops the later entry of the first matching pair found, then calls itself on the shorter
        /// array, so it stops once no pair matches. Example: [A, B, A'] becomes [A, B].
        /// </summary>
        private void DeleteOverlap()
        {
            if ((this.p_Data == null) || (this.p_Data.Length < 2))
            {
                return;
            }
            for (int i = 0; i < this.p_Data.Length; i++)
            {
                for (int j = i + 1; j < this.p_Data.Length; j++)
                {
                    if (IsSame(this.p_Data[i], this.p_Data[j]))
                    {
                        NextMIDIData[] trimmed = new NextMIDIData[this.p_Data.Length - 1];
                        Array.Copy(this.p_Data, 0, trimmed, 0, j);
                        Array.Copy(this.p_Data, j + 1, trimmed, j, this.p_Data.Length - 1 - j);
                        this.p_Data = trimmed;
                        this.DeleteOverlap();
                        return;
                    }
                }
            }
        }

        public bool IsSelected(NextMIDIData SeekData)
        {
            if (this.p_Data == null)
            {
                return false;
            }
            for (int i = 0; i < this.p_Data.Length; i++)
            {
                if (IsSame(this.p_Data[i], SeekData))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// The getter returns the stored array itself; the setter accepts null and strips
        /// duplicates.
        /// </summary>
        public NextMIDIData[] Data
        {
            get
            {
                return this.p_Data;
            }
            set
            {
                this.p_Data = value;
                this.DeleteOverlap();
            }
        }

        public int DataCount
        {
            get
            {
                if (this.p_Data == null)
                {
                    return 0;
                }
                return this.p_Data.Length;
            }
        }
    }
}
