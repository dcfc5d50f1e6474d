/*
 * Layout contract: report a preferred size, resize itself, then place itself inside a given
 * rectangle.
 */
using System.Drawing;
using System.Windows.Forms;

namespace GarveRel.Search.Presentation.EditorControl
{
    public interface ILayout
    {
        Size GetHintSize();
        void AdjustSize();
        void AdjustPosition( Rectangle rectArea );
    }
}
