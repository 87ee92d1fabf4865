/*
 * Looks up an IInstMap by name, counts the maps and returns them all as an array.
 */
using System;

namespace NextMIDI110.Instrument
{
	public interface IInstMapList
	{
		IInstMap GetInstMap(String MapName);
		Int32 MapCount { get; }
		IInstMap[] GetInstMapList();
	}
}
