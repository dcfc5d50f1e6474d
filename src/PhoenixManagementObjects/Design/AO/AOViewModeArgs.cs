using System;

namespace GarveRel.PhoenixManagementObjects.Design.AO
{
    /// <summary>
    /// Raised by AOSourceObject.ViewModeSwitched when the account optimization view changes mode;
    /// ToMode is the mode being entered.
    /// </summary>
    public class AOViewModeArgs : EventArgs
    {
        public AOViewModeArgs(AOViewMode toMode)
        {
            this.ToMode = toMode;
        }

        public AOViewMode ToMode { get; private set; }
    }
}
