/*
 * Base for elements without a channel: CH always reads 0 and ignores writes.
 */
using System.Runtime;
using System.Runtime.CompilerServices;
namespace NextMIDI110.DataElement
{
	public abstract class CHIgnoreData : NextMIDIData
	{
		public override byte CH
		{
			get
			{
				return 0;
			}
			set
			{
			}
		}
	}
}
