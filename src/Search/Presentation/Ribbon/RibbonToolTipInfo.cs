namespace GarveRel.Search.Presentation.Ribbon
{
    /// <summary>
    /// The text of one ribbon tooltip and how it is shown.
    /// </summary>
    public class RibbonToolTipInfo
    {
        public string Title { get; set; }

        public string Description { get; set; }

        public RibbonToolTipType ToolTipType { get; set; }
    }
}
