/*
 * Receives the INextMIDI instance and its FullPath through setters only, and exposes descriptive
 * strings.
 */
using System;

namespace NextMIDI110
{
	public interface IPluginMaster
	{
		void InitSetting();
		INextMIDI Master { set; }
		String ViewName { get; }
		String Comment { get; }
		String ShowRight { get; }
		String HPAddress { get; }
		String FullPath { set; }
	}
}
