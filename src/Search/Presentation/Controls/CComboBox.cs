using System.Drawing;
using System.Windows.Forms;

namespace GarveRel.Search.Presentation.Controls
{
    /// <summary>
    /// A drop-down list that draws its own items (its users set DrawMode.OwnerDrawFixed): each
    /// item's display text (DisplayMember honoured), the selected one highlighted, a disabled box
    /// in grey.
    /// </summary>
    public class CComboBox : ComboBox
    {
        public CComboBox()
        {
            DrawMode = DrawMode.OwnerDrawFixed;
        }

        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            e.DrawBackground();
            if (e.Index >= 0 && e.Index < Items.Count)
            {
                Color color = !Enabled ? SystemColors.GrayText
                    : (e.State & DrawItemState.Selected) == DrawItemState.Selected ? SystemColors.HighlightText
                    : ForeColor;
                TextRenderer.DrawText(e.Graphics, GetItemText(Items[e.Index]), e.Font ?? Font, e.Bounds, color,
                    TextFormatFlags.Left | TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
            }
            e.DrawFocusRectangle();
            base.OnDrawItem(e);
        }
    }
}
