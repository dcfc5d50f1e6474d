namespace GarveRel.Search.Presentation.Ribbon
{
	// toolTip类型
	public enum RibbonToolTipType
	{
		NormalToolTip,
		RibbonToolTip,
		/// <summary>
		/// Ribbon tooltips of the search editor's commands (Phoenix ribbon).
		/// </summary>
		Action,
		/// <summary>
		/// Ribbon tooltips of the Beidou ribbon's commands.
		/// </summary>
		Money,
	}
}
