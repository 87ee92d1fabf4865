using NextMIDI110;

namespace NextMIDI_110.Wrapper
    {
    /// <summary>
    /// Exposes the PCC curves through IPCC, which has no members yet.
    /// </summary>
    public class PCCWrapper : IPCC
        {
        }
    }
