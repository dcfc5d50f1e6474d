namespace GarveRel.Shared.CultureChanger
{
    /// <summary>
    /// Handler of CultureChanger.cultureChanged.
    /// </summary>
    public delegate void CultureChangedEventHandler(object sender, CultureChangeEvent e);
}
