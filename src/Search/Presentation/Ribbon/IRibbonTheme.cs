/*
 * Supplies ribbon colors keyed by RibbonColor, plus a flag for gradient-filled buttons.
 */
using System.Drawing;

namespace GarveRel.Search.Presentation.Ribbon
{
	public interface IRibbonTheme
	{
		Color GetColor(RibbonColor ribbonColor);
        bool IsButtonGradualColor { get; set; }
	}
}
