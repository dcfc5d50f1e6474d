/*
 * Distinguishes large and small ribbon buttons.
 */
namespace GarveRel.Search.Presentation.Ribbon
{
	internal enum RibbonContorlType
	{
		LargeButton,
		SmallButton,
	}
}
