/*
 * Gives an effector a title and an Execute call with no arguments; the manager holds effectors in
 * a mutable Collection.
 */
using System;
using System.Collections.ObjectModel;

namespace NextMIDI110
{
	public interface IEffector {
		String Title { get; }
		void Execute();
	}
	public interface IEffectorManager {
		Collection<IEffector> EffectorList { get; }
	}
}
