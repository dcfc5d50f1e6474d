namespace GarveRel.PhoenixManagementObjects.Design.Dashboard
{
    /// <summary>
    /// Raised by the date pickers after their date range changed.
    /// </summary>
    public delegate void DateChanged();
}
