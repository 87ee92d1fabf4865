/*
 * Forwards raw MIDI byte conversion and the internal regex list to the MIDIDataManager in its
 * write-only slot. Unlike the input and selection wrappers it attaches to no events, so assigning
 * the slot only changes the target.
 */
namespace NextMIDI_110.Wrapper
{
    using NextMIDI110;
    using NextMIDI110.DataElement;

    /// <summary>
    /// MIDIDataManagerのラッパークラスです。Until a manager is set, conversions give an empty
    /// result and the regex list is null.
    /// </summary>
    public class MIDIDataManagerWrapper : IMIDIDataManager
    {
        private MIDIDataManager p_MIDIDataManager;

        public MIDIDataManager MIDIDataManagerSlot
        {
            set
            {
                this.p_MIDIDataManager = value;
            }
        }

        public ConvertResult ConvertFromMIDI(byte[] data)
        {
            if (this.p_MIDIDataManager == null)
            {
                // Each call made without a manager gets its own new ConvertResult.
                return new ConvertResult();
            }
            return this.p_MIDIDataManager.ConvertFromMIDI(data);
        }

        public NextMIDIData ConvertToInternalData(byte[] data)
        {
            if (this.p_MIDIDataManager == null)
            {
                // Without a manager the result is null rather than a converted element.
                return null;
            }
            return this.p_MIDIDataManager.ConvertToInternalData(data);
        }

        public RegexList InternalRegexList
        {
            get
            {
                if (this.p_MIDIDataManager == null)
                {
                    return null;
                }
                return this.p_MIDIDataManager.InternalRegexList;
            }
        }
    }
}
