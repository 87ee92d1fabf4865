/*
 * Event data carrying one integer ID, fixed at construction.
 */
using System;

namespace NextMIDI110 {
	public class IDEventArgs:EventArgs {
		private int p_ID;
		public IDEventArgs(int ID) {
			this.p_ID = ID;
		}
		public int ID {
			get { return p_ID; }
		}
	}
}
