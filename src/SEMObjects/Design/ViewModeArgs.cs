using System;

namespace GarveRel.SEMObjects.Design
{
    /// <summary>
    /// Raised when the quick editor switches its view mode; ToMode is the mode being entered.
    /// </summary>
    public class ViewModeArgs : EventArgs
    {
        public ViewModeArgs(SEMViewMode toMode)
        {
            this.ToMode = toMode;
        }

        public SEMViewMode ToMode { get; private set; }
    }
}
