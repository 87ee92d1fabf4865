/*
 * Declares an empty ViolinPitch class with no members or behaviour.
 */
using NextMIDI110;
using NextMIDI110.DataElement;
using NextMIDI110.Data;

namespace DefaultEffector
{
    public class ViolinPitch
    {
        
    }
}
