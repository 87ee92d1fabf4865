/*
 * Returns a master time as an integer through two getters, GetTime and GetTimeLE.
 */
using System;

namespace NextMIDI110
{
	public interface IMasterTime {
		Int32 GetTimeLE();
		Int32 GetTime();
	}
}
