/*
 * Loads a format-1 standard MIDI file into an array of MIDITrack objects plus a song title. Each
 * event goes first to title handling, then to elements still waiting to absorb messages, then to
 * the manager's converter. Elements that ask for combining are parked in the combine list until a
 * later message completes them. The combine list and title are instance fields, so they carry
 * across the tracks of a file.
 */
using System;
using System.Collections.Generic;
using System.Runtime;
using System.Runtime.CompilerServices;
using System.Text;
using System.IO;
using System.Windows.Forms;
using NextMIDI110.DataElement;
using System.Text.RegularExpressions;
using System.Collections;
using NextMIDI110.Data;

namespace NextMIDI110.File
{
	public class MIDIAutoReader
	{
		private ArrayList combine = new ArrayList();

		private string title = "";

		private bool MIDITitleRead;

		public MIDIFileData Read(string FilePath, IMIDIDataManager Manager)
		{
			MIDIFileData result;
			result = default(MIDIFileData);
			FileStream input = new FileStream(FilePath, FileMode.Open, FileAccess.Read);
			MIDIReader reader = new MIDIReader(input);
			if (!reader.ReadMThdHeader())
			{
				reader.Close();
				return result;
			}
			if (reader.ReadMThdHeaderLength() != 6u)
			{
				reader.Close();
				return result;
			}
			// Only format 1 is accepted; any header failure returns the default result with no
			// tracks.
			if (reader.ReadMIDIFormat() != 1)
			{
				reader.Close();
				return result;
			}
			int trackCount = reader.ReadTrackCount();
			result.AnPerQN = (short)reader.ReadAnPerQN();
			// A negative division, meaning the top bit is set, is replaced by 480.
			if (result.AnPerQN < 0)
			{
				result.AnPerQN = 480;
			}
			this.MIDITitleRead = false;
			MIDITrack[] tracks = new MIDITrack[trackCount];
			for (int trackIndex = 0; trackIndex < trackCount; trackIndex++)
			{
				if (!reader.ReadMTrkHeader())
				{
					reader.Close();
					return result;
				}
				// The declared length is read but not used; the track ends when the reader reports
				// ReachEndOfTrack.
				reader.ReadTrackLength();
				tracks[trackIndex] = new MIDITrack();
				tracks[trackIndex].EnableUndo = false;
				this.ReadTrack(reader, tracks[trackIndex], Manager);
			}
			reader.Close();
			result.Title = this.title;
			result.Data = tracks;
			return result;
		}

		private void ReadTrack(MIDIReader mr, MIDITrack target, IMIDIDataManager manager)
		{
			while (!mr.ReachEndOfTrack)
			{
				MIDIFileElement element = mr.ReadData();
				if (element.Data != null)
				{
					// Channel messages (status 0x80 to 0xEF) set SendCH, so it ends as the channel
					// of the track's last channel message.
					if (element.Data.Length >= 1 && element.Data[0] >= 128 && element.Data[0] <= 239)
					{
						target.SendCH = (byte)(element.Data[0] & 15);
					}
					this.SetData(element, target, manager);
				}
			}
		}

		private void SetData(MIDIFileElement rd, MIDITrack target, IMIDIDataManager manager)
		{
			if (this.LoadSpecialData(target, rd))
			{
				return;
			}
			if (this.combine.Count != 0)
			{
				foreach (NextMIDIData nextMIDIData in this.combine.ToArray())
				{
					// Regex objects are cached in the manager's InternalRegexList and looked up by
					// pattern text.
					Regex regex = manager.InternalRegexList.Search(((ICombineData)nextMIDIData).CombineFormat);
					if (regex == null)
					{
						regex = new Regex(((ICombineData)nextMIDIData).CombineFormat);
						manager.InternalRegexList.Add(regex);
					}
					Match match = regex.Match(NMMath.BytesToHexStr(rd.Data));
					// The pattern must match at the start of the hex string, and the first pending
					// element that matches consumes the event.
					if (match != Match.Empty && match.Index == 0)
					{
						bool RequireCombine = ((ICombineData)nextMIDIData).CombineFromMIDI(rd.Data);
						((ICombineData)nextMIDIData).CombineTick = rd.Tick;
						if (!RequireCombine)
						{
							this.combine.Remove(nextMIDIData);
							nextMIDIData.BaseTrackID = target.ID;
							target.Insert(nextMIDIData);
						}
						return;
					}
				}
			}
			ConvertResult convertResult = manager.ConvertFromMIDI(rd.Data);
			if (convertResult.ResultData != null)
			{
				convertResult.ResultData.Tick = rd.Tick;
				if (convertResult.RequireCombine)
				{
					this.combine.Add(convertResult.ResultData);
				}
				else
				{
					convertResult.ResultData.BaseTrackID = target.ID;
					target.Insert(convertResult.ResultData);
				}
			}
		}

		private bool LoadSpecialData(MIDITrack target, MIDIFileElement rd)
		{
			bool result;
			// Only name events with at least one text byte are handled here; the text starts at
			// index 3, after a single length byte.
			if (rd.Data.Length > 3 && rd.Data[0] == 255 && rd.Data[1] == 3)
			{
				byte[] titleBytes = new byte[checked(rd.Data.Length - 3)];
				int i = 0;
				while (i < titleBytes.Length)
				{
					titleBytes[i] = rd.Data[checked(i + 3)];
					i = checked(i + 1);
				}
				// The first name event in the file becomes the song title, and each later one sets
				// the current track's title.
				string text = Encoding.GetEncoding("shift_jis").GetString(titleBytes);
				if (this.MIDITitleRead)
				{
					target.Title = text;
				}
				else
				{
					this.title = text;
					this.MIDITitleRead = true;
				}
				result = true;
			}
			else
			{
				result = false;
			}
			return result;
		}
	}
}
