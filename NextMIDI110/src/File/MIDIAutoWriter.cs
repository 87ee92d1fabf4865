/*
 * Writes a MIDIFileData to a standard MIDI file as a header followed by one MTrk chunk per track.
 * Each chunk starts with name events at tick 0: the song title on the first track only, then the
 * track's own title. Next come the elements' encoded bytes in GetAllData order, with the
 * end-of-track element held back. The track length is reserved before the events and filled in
 * afterward.
 */
using System;
using System.Runtime;
using System.Runtime.CompilerServices;
using System.Text;
using System.IO;
using System.Windows.Forms;
using NextMIDI110.DataElement;
using NextMIDI110.Data;

namespace NextMIDI110.File
{
	public class MIDIAutoWriter
	{
		public void Write(string FilePath, MIDIFileData FileData)
		{
			// CombineToElement and GetAllData are later called on the entries of this array
			// returned by NMMath.CloneArray.
			MIDITrack[] tracks = NMMath.CloneArray<MIDITrack>(FileData.Data);
			try
			{
				if (tracks != null)
				{
					FileStream output = new FileStream(FilePath, FileMode.Create);
					MIDIWriter writer = new MIDIWriter(output);
					writer.WriteMThdHeader();
					writer.WriteMThdHeaderLength();
					writer.WriteMIDIFormat();
					// The checked cast throws OverflowException for more than 32767 tracks.
					writer.WriteTrackCount(checked((short)tracks.Length));
					writer.WriteAnPerQN(FileData.AnPerQN);
					for (int trackIndex = 0; trackIndex < tracks.Length; trackIndex++)
					{
						writer.WriteMTrkHeader();
						// The track's own End Of Track is held back until its other events are written.
						MIDIFileElement endOfTrack = default(MIDIFileElement);
						// Must come before the track's events so that DelayWriteTrackLength can
						// fill in the byte count at the end.
						writer.PreserveTrackLength();
						if (tracks[trackIndex] != null)
						{
							if (trackIndex == 0)
							{
								MIDIFileElement songTitleElement = default(MIDIFileElement);
								byte[] songTitleBytes = Encoding.GetEncoding("shift_jis").GetBytes(FileData.Title);
								byte[] songTitleData = new byte[checked(songTitleBytes.Length + 3)];
								songTitleData[0] = 255;
								songTitleData[1] = 3;
								// Convert.ToByte throws if the Shift_JIS title exceeds 255 bytes,
								// because the length is a single byte.
								songTitleData[2] = Convert.ToByte(songTitleBytes.Length);
								int i = 0;
								while (i < songTitleBytes.Length)
								{
									songTitleData[i + 3] = songTitleBytes[i];
									i = checked(i + 1);
								}
								songTitleElement.Data = songTitleData;
								songTitleElement.Tick = 0;
								writer.WriteData(songTitleElement);
							}
							MIDIFileElement trackTitleElement = default(MIDIFileElement);
							// A null track title makes GetBytes throw ArgumentNullException, which
							// the catch rethrows.
							byte[] trackTitleBytes = Encoding.GetEncoding("shift_jis").GetBytes(tracks[trackIndex].Title);
							byte[] trackTitleData = new byte[checked(trackTitleBytes.Length + 3)];
							trackTitleData[0] = 255;
							trackTitleData[1] = 3;
							trackTitleData[2] = Convert.ToByte(trackTitleBytes.Length);
							int j = 0;
							while (j < trackTitleBytes.Length)
							{
								trackTitleData[j + 3] = trackTitleBytes[j];
								j = checked(j + 1);
							}
							trackTitleElement.Data = trackTitleData;
							trackTitleElement.Tick = 0;
							writer.WriteData(trackTitleElement);
							tracks[trackIndex].CombineToElement();
							NextMIDIData[] allData = tracks[trackIndex].GetAllData();
							if (allData != null)
							{
								for (int dataIndex = 0; dataIndex < allData.Length; dataIndex++)
								{
									if (allData[dataIndex] != null)
									{
										MIDIFileElement data;
										data = default(MIDIFileElement);
										// Elements whose ToMIDIData returns null are skipped.
										data.Data = allData[dataIndex].ToMIDIData();
										data.Tick = allData[dataIndex].Tick;
										if (allData[dataIndex] is MIDIEndOfTrack)
										{
											endOfTrack = data;
										}
										else if (data.Data != null)
										{
											writer.WriteData(data);
										}
									}
								}
							}
						}
						// The held End Of Track stays at its own tick where that is after the last event
						// (WriteData drops it otherwise). The end-of-track is written even for null
						// tracks, so every MTrk chunk stays well formed.
						writer.WriteData(endOfTrack);
						writer.WriteEndOfTrack();
						writer.DelayWriteTrackLength();
					}
					writer.Close();
				}
			}
			catch (Exception ex)
			{
				throw ex;
			}
		}
	}
}
