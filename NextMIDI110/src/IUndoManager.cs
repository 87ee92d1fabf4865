/*
 * Keeps undo and redo buffers of ManageBuffer entries. CreateState takes a title, and Undo and
 * Redo step once or by a count. BackState and ForwardState take a state ID, and each kind of move
 * has its own event.
 */
using System;

namespace NextMIDI110
{
	public interface IUndoManager {
		event EventHandler StateCreated;
		event EventHandler StateBack;
		event EventHandler StateForward;
		ManageBuffer[] UndoBuffer{get;}
		ManageBuffer[] RedoBuffer{get;}
		void CreateState(String Title);
		void BackState(Int32 StateID);
		void ForwardState(Int32 StateID);
		void Undo(Int32 Count);
		void Undo();
		void Redo(Int32 Count);
		void Redo();
		Int32 StateID{get;}
	}
}
