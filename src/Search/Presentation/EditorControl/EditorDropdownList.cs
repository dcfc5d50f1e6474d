/*
 * Owner drawing in fixed rows lets OnDrawItem paint each item itself, greyed when disabled and
 * highlighted only when enabled and selected. OnSelectedIndexChanged checks each new selection:
 * one that lands on a disabled index is turned back to lastEnabledIndex, or -1, which re-enters
 * the handler. Only enabled selections reach base and so reach SelectedIndexChanged listeners.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace GarveRel.Search.Presentation.EditorControl
{
    /// <summary>
    /// Drop-down list of the editor panels. Items are drawn in ItemFont; the items whose indexes
    /// are in DisableItemIndexs are drawn grey and cannot be selected: picking one keeps the
    /// previous selection.
    /// </summary>
    public class EditorDropdownList : ComboBox
    {
        private int[] disableItemIndexs;
        private Font itemFont;
        /// <summary>
        /// Stays -1 until an enabled item is chosen, and is the index a disabled pick falls back
        /// to.
        /// </summary>
        private int lastEnabledIndex = -1;

        public EditorDropdownList()
        {
            this.DrawMode = DrawMode.OwnerDrawFixed;
            this.DropDownStyle = ComboBoxStyle.DropDownList;
        }

        [DefaultValue(null)]
        public int[] DisableItemIndexs
        {
            get { return disableItemIndexs; }
            set { disableItemIndexs = value; Invalidate(); }
        }

        public Font ItemFont
        {
            get { return itemFont ?? Font; }
            set { itemFont = value; }
        }

        private bool IsDisabled(int index)
        {
            // A null array disables nothing.
            return disableItemIndexs != null && disableItemIndexs.Contains(index);
        }

        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            if (e.Index < 0)
            {
                base.OnDrawItem(e);
                return;
            }
            bool disabled = IsDisabled(e.Index);
            // A disabled item never shows the highlight, even while it is the selected row.
            bool selected = !disabled && (e.State & DrawItemState.Selected) == DrawItemState.Selected;
            using (Brush back = new SolidBrush(selected ? SystemColors.Highlight : BackColor))
            {
                e.Graphics.FillRectangle(back, e.Bounds);
            }
            Color fore = disabled ? SystemColors.GrayText : (selected ? SystemColors.HighlightText : ForeColor);
            TextRenderer.DrawText(e.Graphics, GetItemText(Items[e.Index]), ItemFont, e.Bounds, fore,
                TextFormatFlags.VerticalCenter | TextFormatFlags.Left | TextFormatFlags.EndEllipsis);
            base.OnDrawItem(e);
        }

        protected override void OnSelectedIndexChanged(EventArgs e)
        {
            // Example: lastEnabledIndex 2, user picks disabled 3, so SelectedIndex goes back to 2.
            // If item 2 has since been disabled or removed, the selection is cleared to -1
            // instead.
            if (SelectedIndex >= 0 && IsDisabled(SelectedIndex))
            {
                // Back to the item chosen before; this raises the event again for that item.
                SelectedIndex = lastEnabledIndex >= 0 && !IsDisabled(lastEnabledIndex) && lastEnabledIndex < Items.Count ? lastEnabledIndex : -1;
                return;
            }
            // Also records -1 when the selection is cleared.
            lastEnabledIndex = SelectedIndex;
            base.OnSelectedIndexChanged(e);
        }
    }
}
