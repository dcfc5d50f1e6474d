namespace GarveRel.Shared.CultureChanger
{
    public delegate void CultureChangedEventHandler(object sender, CultureChangeEvent e);
}
