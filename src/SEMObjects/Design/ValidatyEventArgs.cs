using System;

namespace GarveRel.SEMObjects.Design
{
    /// <summary>
    /// Tells whether the read object still has anything selected for import.
    /// </summary>
    public class ValidatyEventArgs : EventArgs
    {
        public ValidatyEventArgs(bool enabled)
        {
            this.Enabled = enabled;
        }

        public bool Enabled { get; private set; }
    }
}
