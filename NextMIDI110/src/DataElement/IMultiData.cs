/*
 * Gives a data element one readable and writable integer, MultiID.
 */
namespace NextMIDI110.DataElement
{
    public interface IMultiData
    {
        int MultiID { get; set; }
    }
}
