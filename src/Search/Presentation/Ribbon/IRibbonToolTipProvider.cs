/*
 * Try-pattern lookup of a RibbonToolTipInfo by an integer key.
 */
using System.Windows.Forms;

namespace GarveRel.Search.Presentation.Ribbon
{
	public interface IRibbonToolTipProvider
	{
		bool TryGetToolTipInfo(int iKey, out RibbonToolTipInfo info);
	}
}
