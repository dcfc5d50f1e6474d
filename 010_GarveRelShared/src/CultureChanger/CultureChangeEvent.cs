using System;

namespace GarveRel.Shared.CultureChanger
{
    /// <summary>
    /// The event data of CultureChanger's cultureChanged event: the handlers read the new
    /// culture from CultureChanger.CurrentCultureInfo.
    /// </summary>
    public class CultureChangeEvent : EventArgs
    {
    }
}
