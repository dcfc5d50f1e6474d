/*
 * A drop-down-list combo box that uses owner drawing while the mouse is over it and normal drawing
 * once the mouse leaves or the selection changes. In owner-draw mode, items whose text starts with
 * "--" are drawn as a gray horizontal rule instead of text. If the list closes on an item starting
 * with "-", the selection falls back to the first item.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;

namespace GarveRel.Search.AdManagement.SearchTermReport
{
   public class IComboBox : ComboBox
    {
       /// <summary>
       /// Gray 1-pixel pen shared by every separator line for the control's lifetime.
       /// </summary>
       private Pen SeparateLine = new Pen(Color.FromArgb(187, 187, 187), 1);
        public IComboBox()
        {
            DrawMode = DrawMode.Normal;
            DropDownStyle = ComboBoxStyle.DropDownList;
            this.MouseMove += new MouseEventHandler(IComboBox_MouseMove);
        }


        /// <summary>
        /// Turns owner drawing back on after a selection change has set normal mode while the
        /// pointer is still over the control.
        /// </summary>
        private void IComboBox_MouseMove(object sender, MouseEventArgs e)
        {
            DrawMode = DrawMode.OwnerDrawVariable;
        }

        protected override void OnMeasureItem(MeasureItemEventArgs e)
        {
            base.OnMeasureItem(e);
        }

        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            // Index -1 means there is no item to paint, so nothing is drawn.
            if (-1 == e.Index)
            {
                return;
            }
            
             this.SuspendLayout();
            if (e.Index == 1)
            {
                this.SuspendLayout();
            }
            Brush brush = new SolidBrush(Color.Black);
            Font itemFont = this.Font;
          
            if (Items[e.Index].ToString().StartsWith("--"))
            {
                // The rule sits at the item's vertical middle and runs from x 5 to
                // DropDownWidth-20; with a width of 200 that is 5 to 180.
                Point p1 = new Point(5, e.Bounds.Y + ItemHeight / 2);
                Point p2 = new Point(DropDownWidth-20, e.Bounds.Y + ItemHeight / 2);
                e.Graphics.DrawLine(SeparateLine, p1, p2);
            }
            else
            {
           
                e.DrawBackground();

                e.Graphics.DrawString(Items[e.Index].ToString(), itemFont, brush,
                          new RectangleF(e.Bounds.X, e.Bounds.Y, e.Bounds.Width, e.Bounds.Height));
            }
             this.ResumeLayout();
            base.OnDrawItem(e);
        }


        protected override void OnMouseEnter(EventArgs e)
        {
            DrawMode = DrawMode.OwnerDrawVariable;
            base.OnMouseEnter(e);
        }
        protected override void OnMouseLeave(EventArgs e)
        {
            DrawMode = DrawMode.Normal;
            base.OnMouseLeave(e);
        }

        protected override void OnDropDownClosed(EventArgs e)
        {
            if (SelectedItem == null)
                return;
            // Any item starting with "-" cannot stay selected; because SelectedItem is non-null
            // here, Items is non-empty and index 0 exists.
            if (SelectedItem.ToString().StartsWith("-"))
            {
                this.SelectedIndex = 0;
                SelectedItem = Items[0];
                DrawMode = DrawMode.Normal;
            }
            base.OnDropDownClosed(e);
        }

         protected override void OnSelectedIndexChanged(EventArgs e)
        {
            DrawMode = DrawMode.Normal;
            base.OnSelectedIndexChanged(e);        
        }
        }
}
