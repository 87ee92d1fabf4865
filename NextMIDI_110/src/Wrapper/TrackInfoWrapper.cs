/*
 * Presents a TrackInfo through the ITrackInfo interface once one is given to the write-only
 * TrackInfoSlot. Each property forwards to that object. While none is set, getters return neutral
 * values and setters drop the value without error, so the wrapper can be used before a track is
 * attached. TickLength and ID can only be read.
 */
using NextMIDI_110.Data;
using NextMIDI110.Data;

namespace NextMIDI_110.Wrapper
{
    /// <summary>
    /// トラック情報を取得するためのラッパークラスです
    /// </summary>
    public class TrackInfoWrapper : ITrackInfo
    {
        /// <summary>
        /// Track being wrapped; null until TrackInfoSlot is set, and it can be set back to null.
        /// </summary>
        private TrackInfo p_TrackInfo;

        #region ITrackInfo メンバ

        public string TrackInst
        {
            get
            {
                // Text properties give empty text, not null, when no track is set.
                if (p_TrackInfo == null)
                {
                    return "";
                }
                return p_TrackInfo.TrackInst;
            }
            set
            {
                if (p_TrackInfo == null)
                {
                    return;
                }
                // Values pass through without any checks in this class.
                p_TrackInfo.TrackInst = value;
            }
        }

        public int TickLength
        {
            get
            {
                if (p_TrackInfo == null)
                {
                    // With no track, the length reads as 0.
                    return 0;
                }
                return p_TrackInfo.TickLength;
            }
        }

        public byte SendCH
        {
            get
            {
                if (p_TrackInfo == null)
                {
                    return 0;
                }
                // With no track, the channel reads as 0, the same as a real channel 0, so a 0
                // alone does not show whether a track is set.
                return p_TrackInfo.SendCH;
            }
            set
            {
                if (p_TrackInfo == null)
                {
                    return;
                }
                p_TrackInfo.SendCH = value;
            }
        }

        public bool IsDrumTrack
        {
            get
            {
                if (p_TrackInfo == null)
                {
                    return false;
                }
                // Flags, here and in the two recording properties, read as false with no track.
                return p_TrackInfo.IsDrumTrack;
            }
            set
            {
                if (p_TrackInfo == null)
                {
                    return;
                }
                p_TrackInfo.IsDrumTrack = value;
            }
        }

        public bool RecNormal
        {
            get
            {
                if (p_TrackInfo == null)
                {
                    return false;
                }
                return p_TrackInfo.RecNormal;
            }
            set
            {
                if (p_TrackInfo == null)
                {
                    return;
                }
                p_TrackInfo.RecNormal = value;
            }
        }

        public bool RecExclusive
        {
            get
            {
                if (p_TrackInfo == null)
                {
                    return false;
                }
                return p_TrackInfo.RecExclusive;
            }
            set
            {
                if (p_TrackInfo == null)
                {
                    return;
                }
                p_TrackInfo.RecExclusive = value;
            }
        }

        public int SendBUSNum
        {
            get
            {
                if (p_TrackInfo == null)
                {
                    // With no track, BUS numbers read as 0.
                    return 0;
                }
                return p_TrackInfo.SendBUSNum;
            }
            set
            {
                if (p_TrackInfo == null)
                {
                    return;
                }
                p_TrackInfo.SendBUSNum = value;
            }
        }

        public int RecBUSNum
        {
            get
            {
                if (p_TrackInfo == null)
                {
                    return 0;
                }
                return p_TrackInfo.RecBUSNum;
            }
            set
            {
                if (p_TrackInfo == null)
                {
                    return;
                }
                p_TrackInfo.RecBUSNum = value;
            }
        }

        public string Title
        {
            get
            {
                if (p_TrackInfo == null)
                {
                    return "";
                }
                return p_TrackInfo.Title;
            }
            set
            {
                if (p_TrackInfo == null)
                {
                    return;
                }
                p_TrackInfo.Title = value;
            }
        }

        public int ID
        {
            get
            {
                if (p_TrackInfo == null)
                {
                    // ID alone gives -1 instead of 0 when no track is set.
                    return -1;
                }
                return p_TrackInfo.ID;
            }
        }

        /// <summary>
        /// Write-only: the wrapped track can be replaced but not read back through the wrapper.
        /// </summary>
        public TrackInfo TrackInfoSlot
        {
            set
            {
                p_TrackInfo = value;
            }
        }
        #endregion

        /// <summary>
        /// Gives the track title, or empty text with no track, so code that turns the wrapper into
        /// text shows the title.
        /// </summary>
        public override string ToString()
        {
            if (p_TrackInfo == null)
            {
                return "";
            }
            return p_TrackInfo.Title;
        }
    }
}
