/*
 * Holds three distinct integer flag constants, 0, 1 and 2, and no other members.
 */
using System.Runtime;
using System.Runtime.CompilerServices;
namespace NextMIDI110.File
{
	public class NMDDataTypeFlag
	{
		public const int IsMIDI = 0;
		public const int IsNextMIDIData = 1;
		public const int IsEndOfTrack = 2;
	}
}
