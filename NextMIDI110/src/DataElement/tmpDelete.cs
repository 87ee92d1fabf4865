/*
 * Data element whose only member reports the tmpDelete data type.
 */
namespace NextMIDI110.DataElement
{
    public class tmpDelete : NextMIDIData
    {
        public override int DType
        {
            get { return DataType.tmpDelete; }
        }
    }
}
