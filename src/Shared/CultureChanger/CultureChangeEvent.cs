using System;
using System.Globalization;

namespace GarveRel.Shared.CultureChanger
{
    /// <summary>
    /// Tells the subscribers of CultureChanger.cultureChanged which culture is now in force.
    /// </summary>
    public class CultureChangeEvent : EventArgs
    {
        private CultureInfo currentCulture;

        public CultureChangeEvent(CultureInfo currentCulture)
        {
            this.currentCulture = currentCulture;
        }

        public CultureInfo CurrentCulture
        {
            get { return currentCulture; }
        }
    }
}
