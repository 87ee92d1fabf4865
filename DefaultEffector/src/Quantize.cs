/*
 * Declares an empty Quantize class with no members or behaviour.
 */
using NextMIDI110.Data;
using NextMIDI110.DataElement;

namespace DefaultEffector
{
    public class Quantize
    {
    }
}
