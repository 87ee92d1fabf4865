using System;

namespace NextMIDI110
{
	/// <summary>
	/// パーセンテイジーカウンター
	/// </summary>
	public interface IPCC {
	}
}
