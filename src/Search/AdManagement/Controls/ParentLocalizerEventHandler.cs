namespace GarveRel.Search.AdManagement.Controls
{
    /// <summary>
    /// Handles a change of the target parent picked in a parent selector.
    /// </summary>
    public delegate void ParentLocalizerEventHandler(object sender, ParentLocalizerEventArgs e);
}
