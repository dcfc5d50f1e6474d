namespace GarveRel.Search.Presentation.Ribbon
{
	// toolTip类型
	public enum RibbonToolTipType
	{
		NormalToolTip,
		RibbonToolTip,
	}
}
