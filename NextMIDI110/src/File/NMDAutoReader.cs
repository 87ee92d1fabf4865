/*
 * Loads an NMD file into an NMDFileData. It checks the header and the version, reads the file
 * info, and then for each track reads its settings and its event records, turning raw MIDI bytes
 * into NextMIDIData through the IMIDIDataManager. Elements that need several messages are held in
 * the combine list until their last message arrives. When the header check fails or the version is
 * not 100, an NMDFileData with no track array set is returned.
 */
using System.Collections.Generic;
using System.Text.RegularExpressions;
using NextMIDI110.Data;
using NextMIDI110.DataElement;


namespace NextMIDI110.File
{
    /// <summary>
    /// NMDによるファイル管理の際の簡略化読込み実装を行います。
    /// </summary>
    public class NMDAutoReader
    {
        public NMDFileData Read(string FilePath, IMIDIDataManager Manager)
        {
            NMDFileData R = new NMDFileData();

            // Opening throws if the file cannot be opened; nothing is caught here.
            System.IO.FileStream f1 = new System.IO.FileStream(FilePath, System.IO.FileMode.Open, System.IO.FileAccess.Read);
            NMDReader nr = new NMDReader(f1);

            if (!nr.ReadNMDHeader())
            {
                nr.Close();
                return R;
            }

            int Ver = nr.ReadNMDVersion();

            if (Ver != 100)
            {
                nr.Close();
                return R;
            }

            NMDFileInfo FileInfo = nr.ReadNMDInfo();
            R.Title = FileInfo.Title;
            R.AnPerQN = FileInfo.AnPerQN;
            // One slot per track; tracks are read in file order, each track's info followed by its
            // events.
            R.Data = new MIDITrack[FileInfo.TrackCount];

            for (int i = 0; i < FileInfo.TrackCount; i++)
            {
                MIDITrack NewTrack = new MIDITrack();
                // Undo is switched off before events are inserted, and the returned tracks keep it
                // off.
                NewTrack.EnableUndo = false;
                NMDTrackInfo TrackInfo = nr.ReadTrackInfo();
                NewTrack.Title = TrackInfo.Title;
                NewTrack.TrackInst = TrackInfo.TrackInst;
                NewTrack.IsDrumTrack = TrackInfo.IsDrumTrack;
                NewTrack.SendBUSNum = TrackInfo.SendBUSNum;
                NewTrack.SendCH = TrackInfo.SendCH;
                NewTrack.RecBUSNum = TrackInfo.RecBUSNum;
                NewTrack.RecNormal = TrackInfo.RecNormal;
                NewTrack.RecExclusive = TrackInfo.RecExclusive;
                ReadTrack(nr, NewTrack, Manager);
                R.Data[i] = NewTrack;
            }

            nr.Close();

            return R;

        }

        private void ReadTrack(NMDReader nr, MIDITrack target, IMIDIDataManager manager)
        {
            // Only records of type 0 carry MIDI bytes; records of other types are passed over.
            while (!nr.ReachEndOfTrack)
            {
                NMDFileElement rd = nr.ReadData();

                switch (rd.NMDDataType)
                {
                    case 0:
                        SetData(rd, target, manager);
                        break;
                }
            }
        }
        /// <summary>
        /// Elements waiting for more messages. The list lives on the instance and is not cleared
        /// between tracks or between Read calls.
        /// </summary>
        List<NextMIDIData> combine = new List<NextMIDIData>();

        private void SetData(NMDFileElement rd, MIDITrack target, IMIDIDataManager manager)
        {
            // Incoming bytes are first offered to the waiting elements. A copy of the list is
            // iterated because a finished element is removed inside the loop.
            if (this.combine.Count != 0)
            {
                //その他のデータ
                foreach (var NewData in this.combine.ToArray())
                {
                    // Each CombineFormat regex is built once and then kept in the manager's list
                    // for reuse.
                    Regex Re = manager.InternalRegexList.Search(((ICombineData)NewData).CombineFormat);
                    if (Re == null)
                    {
                        Re = new Regex(((ICombineData)NewData).CombineFormat);
                        manager.InternalRegexList.Add(Re);
                    }

                    Match Match = Re.Match(NMMath.BytesToHexStr((byte[])rd.Data));
                    // The pattern must match at the start of the message's hex string.
                    if (Match != Match.Empty && Match.Index == 0)
                    {
                        // When CombineFromMIDI returns false the element is complete, so it moves
                        // from the waiting list into the track. Either way the message is consumed
                        // and is not converted on its own.
                        bool RequireCombine = ((ICombineData)NewData).CombineFromMIDI((byte[])rd.Data);
                        ((ICombineData)NewData).CombineTick = rd.Tick;
                        if (!RequireCombine)
                        {
                            this.combine.Remove(NewData);
                            NewData.BaseTrackID = target.ID;
                            target.Insert(NewData);
                        }
                        return;

                    }
                }
            }

            // A message that no waiting element claims is converted on its own; a null result is
            // dropped.
            ConvertResult cr = manager.ConvertFromMIDI((byte[])rd.Data);
            if (cr.ResultData != null)
            {
                cr.ResultData.Tick = rd.Tick;
                // Converted elements that need further messages wait in combine and are inserted
                // once they are complete.
                if (cr.RequireCombine)
                {
                    combine.Add(cr.ResultData);
                }
                else
                {
                    cr.ResultData.BaseTrackID = target.ID;
                    target.Insert(cr.ResultData);
                }
            }

        }

    }
}
