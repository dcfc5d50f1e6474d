/*
 * An ILayout that also accepts child layouts through AddLayout.
 */
using System.Windows.Forms;

namespace GarveRel.Search.Presentation.EditorControl
{
	public interface ILayoutContainer : ILayout
	{
		void AddLayout( ILayout layout );
	}
}
