/*
 * Shows a list of PhoenixNews items in one NewsLabel, with a hidden drop-down button for listing
 * them all. A WinForms timer steps currentIndex forward with wrap-around, but only when there are
 * at least two items and the pointer is not over the strip. Hover is tracked in isMouseOver: the
 * label and the button forward their own enter and leave events to the strip, and leaving counts
 * only when the pointer is really outside it. The background switches between PrimaryBackColor and
 * MouseEnterColor. Each button click builds a new drop-down panel with a label per item. Dispose
 * releases the timer and the drop-down, since neither is a child control.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using GarveRel.PhoenixManagementObjects;

namespace GarveRel.Search.AdManagement
{
    /// <summary>
    /// The news strip at the top right of the main window: one NewsLabel shows the current item
    /// and the items take turns every few seconds (not while the pointer is over the strip); the
    /// button at its right drops down a panel listing every item.
    /// </summary>
    public class NewsControl : UserControl
    {
        /// <summary>
        /// The timer interval is in milliseconds, so the items change every 5 seconds.
        /// </summary>
        private const int RotateInterval = 5000;
        /// <summary>
        /// The width of the drop-down button, which is docked to the strip's right edge.
        /// </summary>
        private const int ButtonWidth = 16;

        private readonly NewsLabel currentLabel;
        private readonly NewsButton listButton;
        private readonly Timer rotateTimer;
        /// <summary>
        /// A new drop-down replaces this one on each button click, so at most one exists at a time.
        /// </summary>
        private ToolStripDropDown minorDropDown;

        private List<PhoenixNews> newsList = new List<PhoenixNews>();
        private int currentIndex;
        private bool isMouseOver;
        private bool hasBorder = true;
        private Color primaryBackColor = SystemColors.Control;
        private Color mouseEnterColor = SystemColors.ControlLight;
        private Color minorPanelBackColor = SystemColors.Window;

        public NewsControl()
            : this(26, 250)
        {
        }

        public NewsControl(int height, int width)
        {
            this.SuspendLayout();
            this.Size = new Size(width, height);
            // The 1-pixel padding keeps the docked children off the edge where OnPaint draws the
            // border.
            this.Padding = new Padding(1);

            this.currentLabel = new NewsLabel();
            this.currentLabel.Dock = DockStyle.Fill;
            this.currentLabel.BackColor = Color.Transparent;
            this.currentLabel.MouseEnter += new EventHandler(this.Child_MouseEnter);
            this.currentLabel.MouseLeave += new EventHandler(this.Child_MouseLeave);

            this.listButton = new NewsButton();
            this.listButton.Dock = DockStyle.Right;
            this.listButton.Width = ButtonWidth;
            this.listButton.FlatStyle = FlatStyle.Flat;
            this.listButton.FlatAppearance.BorderSize = 0;
            this.listButton.Text = "▼";
            this.listButton.Font = new Font("Tahoma", 6F);
            this.listButton.Padding = new Padding(0);
            this.listButton.Margin = new Padding(0);
            this.listButton.BackColor = Color.Transparent;
            // The button stays hidden until NewsList holds more than one item.
            this.listButton.Visible = false;
            this.listButton.Click += new EventHandler(this.ListButton_Click);
            this.listButton.MouseEnter += new EventHandler(this.Child_MouseEnter);
            this.listButton.MouseLeave += new EventHandler(this.Child_MouseLeave);

            // The Fill label is added before the right-docked button, so it is docked last and
            // gets only the width the button leaves.
            this.Controls.Add(this.currentLabel);
            this.Controls.Add(this.listButton);

            this.rotateTimer = new Timer();
            this.rotateTimer.Interval = RotateInterval;
            this.rotateTimer.Tick += new EventHandler(this.RotateTimer_Tick);

            // The strip starts in the not-hovered colour.
            this.BackColor = this.primaryBackColor;
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Background while the pointer is elsewhere.
        /// </summary>
        public Color PrimaryBackColor
        {
            get { return this.primaryBackColor; }
            set
            {
                this.primaryBackColor = value;
                // A new colour is shown at once only when it matches the current hover state;
                // otherwise it is stored for the next enter or leave.
                if (!this.isMouseOver)
                {
                    this.BackColor = value;
                }
            }
        }

        /// <summary>
        /// Background while the pointer is over the strip.
        /// </summary>
        public Color MouseEnterColor
        {
            get { return this.mouseEnterColor; }
            set
            {
                this.mouseEnterColor = value;
                // Same rule as PrimaryBackColor: the colour shows now only while the pointer is
                // over the strip.
                if (this.isMouseOver)
                {
                    this.BackColor = value;
                }
            }
        }

        /// <summary>
        /// Background of the drop-down panel that lists every item.
        /// </summary>
        public Color MinorPanelBackColor
        {
            get { return this.minorPanelBackColor; }
            // Read only when a drop-down is built, so a change shows from the next button click
            // on.
            set { this.minorPanelBackColor = value; }
        }

        public bool HasBorder
        {
            get { return this.hasBorder; }
            set
            {
                this.hasBorder = value;
                // Repaints so OnPaint draws the border, or leaves it out.
                this.Invalidate();
            }
        }

        /// <summary>
        /// The items to show, in display order; the strip starts again at the first one.
        /// </summary>
        public List<PhoenixNews> NewsList
        {
            get { return this.newsList; }
            set
            {
                // A null value becomes an empty list. The index goes back to 0 so a position left
                // over from a longer list cannot point past the end; an old index of 3 with a new
                // list of 2 items would otherwise be out of range.
                this.newsList = value ?? new List<PhoenixNews>();
                this.currentIndex = 0;
                this.ShowCurrent();
                // With zero or one item there is nothing to rotate or list, so the button is
                // hidden and the timer stopped.
                this.listButton.Visible = this.newsList.Count > 1;
                if (this.newsList.Count > 1)
                {
                    this.rotateTimer.Start();
                }
                else
                {
                    this.rotateTimer.Stop();
                }
            }
        }

        /// <summary>
        /// The size given to the constructor: the strip that hosts it (AutoSize) asks for this, and
        /// Mono would measure only the padding and the drop-down button (the label fills the rest).
        /// </summary>
        public override Size GetPreferredSize(Size proposedSize)
        {
            return this.Size;
        }

        private void ShowCurrent()
        {
            // An empty list gives the label a null item.
            this.currentLabel.News = this.newsList.Count > 0 ? this.newsList[this.currentIndex] : null;
        }

        private void RotateTimer_Tick(object sender, EventArgs e)
        {
            // Ticks are skipped while the pointer is over the strip, so an item being read does
            // not change under it.
            if (this.isMouseOver || this.newsList.Count < 2)
            {
                return;
            }
            // The index wraps around: with 3 items, index 2 moves on to 0.
            this.currentIndex = (this.currentIndex + 1) % this.newsList.Count;
            this.ShowCurrent();
        }

        private void ListButton_Click(object sender, EventArgs e)
        {
            // The previous drop-down is closed and disposed before a new one is built.
            if (this.minorDropDown != null)
            {
                this.minorDropDown.Close();
                this.minorDropDown.Dispose();
            }

            FlowLayoutPanel panel = new FlowLayoutPanel();
            panel.FlowDirection = FlowDirection.TopDown;
            panel.WrapContents = false;
            panel.AutoSize = true;
            panel.BackColor = this.minorPanelBackColor;
            panel.Margin = new Padding(0);
            foreach (PhoenixNews news in this.newsList)
            {
                NewsLabel label = new NewsLabel(news);
                // Each label in the list is as wide as the strip.
                label.Width = this.Width;
                panel.Controls.Add(label);
            }

            this.minorDropDown = new ToolStripDropDown();
            this.minorDropDown.Padding = new Padding(0);
            this.minorDropDown.BackColor = this.minorPanelBackColor;
            ToolStripControlHost host = new ToolStripControlHost(panel);
            host.Margin = new Padding(0);
            host.Padding = new Padding(0);
            this.minorDropDown.Items.Add(host);
            // The drop-down opens right under the strip, at its left edge, at a y equal to the
            // strip's height.
            this.minorDropDown.Show(this, new Point(0, this.Height));
        }

        private void Child_MouseEnter(object sender, EventArgs e)
        {
            // Forwarding keeps the strip marked as hovered while the pointer is over the label or
            // the button.
            this.OnMouseEnter(e);
        }

        private void Child_MouseLeave(object sender, EventArgs e)
        {
            this.OnMouseLeave(e);
        }

        protected override void OnMouseEnter(EventArgs e)
        {
            this.isMouseOver = true;
            this.BackColor = this.mouseEnterColor;
            // Calling the base raises the strip's own MouseEnter event after the hover state and
            // colour are set.
            base.OnMouseEnter(e);
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            // Leaving a child for another child (or the strip itself) keeps the hover state.
            if (!this.ClientRectangle.Contains(this.PointToClient(Control.MousePosition)))
            {
                this.isMouseOver = false;
                this.BackColor = this.primaryBackColor;
            }
            base.OnMouseLeave(e);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (this.hasBorder)
            {
                // The border is drawn after the base paint so it sits on top, and only when
                // HasBorder is set.
                ControlPaint.DrawBorder(e.Graphics, this.ClientRectangle, SystemColors.ControlDark, ButtonBorderStyle.Solid);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // The timer and the drop-down are not in Controls, so base.Dispose would not
                // release them.
                this.rotateTimer.Dispose();
                if (this.minorDropDown != null)
                {
                    this.minorDropDown.Dispose();
                }
            }
            base.Dispose(disposing);
        }
    }
}
