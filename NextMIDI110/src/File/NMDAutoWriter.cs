/*
 * Saves an NMDFileData as an NMD file. It writes the header, the version, and the file info with
 * the track count. Then, for each track, it writes the track settings, its events as type 0
 * records holding raw MIDI bytes and a tick, and a type 2 record that ends the track. Events are
 * first copied into a temporary MIDITrack, and CombineToElement is run on that copy rather than on
 * the source track.
 */
using NextMIDI110.Data;
using NextMIDI110.DataElement;

namespace NextMIDI110.File
{
    /// <summary>
    /// NMDによるファイル管理の際の簡略化書込み実装を行います。
    /// </summary>
    public class NMDAutoWriter
    {
        public void Write(string FilePath, NMDFileData FileData)
        {
            try
            {
                MIDITrack[] SourceData = FileData.Data;
                // With no track array, no file is created or overwritten.
                if (SourceData == null)
                {
                    return;
                }

                // FileMode.Create replaces any existing file at this path.
                System.IO.FileStream f1 = new System.IO.FileStream(FilePath, System.IO.FileMode.Create);
                NMDWriter nw = new NMDWriter(f1);
                nw.WriteNMDHeader();
                nw.WriteNMDVersion();

                NMDFileInfo fileinfo = new NMDFileInfo();
                fileinfo.AnPerQN = FileData.AnPerQN;
                fileinfo.Title = FileData.Title;
                fileinfo.TrackCount = SourceData.Length;
                nw.WriteNMDInfo(fileinfo);

                for (int i = 0; i < SourceData.Length; i++)
                {

                    NMDTrackInfo trackinfo = new NMDTrackInfo();
                    trackinfo.Title = SourceData[i].Title;
                    trackinfo.TrackInst = SourceData[i].TrackInst;
                    trackinfo.IsDrumTrack = SourceData[i].IsDrumTrack;
                    trackinfo.SendBUSNum = SourceData[i].SendBUSNum;
                    trackinfo.SendCH = SourceData[i].SendCH;
                    trackinfo.RecBUSNum = SourceData[i].RecBUSNum;
                    trackinfo.RecNormal = SourceData[i].RecNormal;
                    trackinfo.RecExclusive = SourceData[i].RecExclusive;

                    nw.WriteTrackInfo(trackinfo);


                    // All events from tick 0 through the track's TickLength are taken.
                    NextMIDIData[] TrackData = SourceData[i].GetAllData(0, SourceData[i].TickLength);
                    MIDITrack EventBell = new MIDITrack();
                    if (TrackData != null)
                    {
                        for (int j = 0; j < TrackData.Length; j++)
                        {
                            EventBell.Insert(TrackData[j]);
                        }
                    }
                    EventBell.CombineToElement();

                    TrackData = EventBell.GetAllData(0, EventBell.TickLength);

                    if (TrackData != null)
                    {
                        for (int j = 0; j < TrackData.Length; j++)
                        {
                            // Events that have no MIDI form are left out of the file.
                            if (TrackData[j].ToMIDIData() != null)
                            {
                                NMDFileElement file = new NMDFileElement();
                                file.NMDDataType = 0;
                                file.Data = TrackData[j].ToMIDIData();
                                file.Tick = TrackData[j].Tick;
                                nw.WriteData(file);
                            }
                        }
                    }

                    // A type 2 record carries no data and marks the end of the track's records,
                    // which is where the reader stops reading events.
                    NMDFileElement trackend = new NMDFileElement();
                    trackend.NMDDataType = 2;
                    nw.WriteData(trackend);
                }

                nw.Close();

            }
            catch (System.Exception ex)
            {
                throw ex;
            }

        }
    }
}
