/*
 * Keeps a snapshot of an input bus's name, ID and use flag, taken once in the constructor, and
 * raises UsePortChanged whenever the use flag is assigned. Nothing is read back from the bus
 * afterwards, and assigning UsePort does not write to the bus, so a listener of the event has to
 * apply the change.
 */
using System;

namespace NextMIDI_110.MIDIInPort
    {
    public class MIDIInPortInfo
        {
        private string p_Name = "";
        private bool p_UsePort;
        private int p_ID;

        public MIDIInPortInfo(IMIDIInBUS bus)
            {
            // With a null bus the object keeps an empty Name, ID 0 and UsePort false.
            if (bus == null) return;

            p_Name = bus.Name;
            p_ID = bus.ID;
            p_UsePort = bus.UsePort;
            }

        public event EventHandler UsePortChanged;

        protected void OnUsePortChanged()
            {
            if (UsePortChanged != null)
                {
                UsePortChanged(this, new EventArgs());
                }
            }

        public string Name
            {
            get
                {
                return p_Name;
                }
            }
        public bool UsePort
            {
            get
                {
                return p_UsePort;
                }
            set
                {
                // The event is raised on every assignment, even when the value is unchanged.
                p_UsePort = value;
                OnUsePortChanged();
                }
            }
        public int ID
            {
            get
                {
                return p_ID;
                }
            }

        /// <summary>
        /// Gives the port name as the object's text.
        /// </summary>
        public override string ToString()
            {
            return Name;
            }
        }
    }
