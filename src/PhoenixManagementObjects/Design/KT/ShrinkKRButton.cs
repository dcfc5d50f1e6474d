/*
 * A small user control that shows a blue clickable label over a custom-painted, arrow-edged
 * background and toggles a hidden/shown state for a keywords tool. The state lives in
 * isHideKRTool. The constructor and the IsHideKRTool setter both go through ResetShrinkLinkText,
 * which picks the label text and resizes the control, and OnPaintBackground reads the same flag to
 * choose the outline. A click on the label checks the state, flips the flag and reports the new
 * value through OnShrinkKRButton.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using GarveRel.SEMObjectManagement.KT;
using GarveRel.Search.Presentation.Controls;
using GarveRel.Shared.TraceManage;

namespace GarveRel.PhoenixManagementObjects.Design.KT
{
    public class ShrinkKRButton : UserControl
    {
        #region =====Fields=====

        /// <summary>
        /// Setting this always refreshes the label text and width, even when the value is
        /// unchanged.
        /// </summary>
        public bool IsHideKRTool
        {
            get { return isHideKRTool; }
            set
            {
                isHideKRTool = value;
                ResetShrinkLinkText();
            }
        }

        /// <summary>
        /// Starts true, so a new control shows the open text and the left-pointing outline.
        /// </summary>
        private bool isHideKRTool = true;

        /// <summary>
        /// Called after a click with the new flag value; true means the tool is now hidden.
        /// </summary>
        public Action<bool> OnShrinkKRButton;

        #endregion

        #region =====Constructors=====

        public ShrinkKRButton()
        {
            InitializeComponent();
            ResetShrinkLinkText();
        }

        #endregion

        #region =====Private Implementations=====

        /// <summary>
        /// The control's width is the measured text width plus 20, which leaves 10 pixels on each
        /// side of the label at x = 10, so text 101 pixels wide makes the control 121 wide. The
        /// label is centred vertically: with Height 40 and a text height of 12 it sits at y = 14.
        /// </summary>
        private void ResetShrinkLinkText()
        {
            SuspendLayout();

            if (isHideKRTool)
            {
                shrinkKRLink.Text = SR.KT_KR_Open_KeywordsTool;
            }
            else
            {
                shrinkKRLink.Text = SR.KT_KR_Shrink_KeywordsTool;
            }

            Size textSize = TextRenderer.MeasureText(shrinkKRLink.Text, shrinkKRLink.Font);
            Width = textSize.Width + 20;
            shrinkKRLink.Location = new Point(10, (Height - textSize.Height) / 2);

            ResumeLayout();
            PerformLayout();
            // Repaints the control so the background outline follows the new flag.
            Invalidate();
        }

        /// <summary>
        /// 重绘背景
        /// </summary>
        /// <param name="e"></param>
        protected override void OnPaintBackground(PaintEventArgs e)
        {
            base.OnPaintBackground(e);
            Graphics g = e.Graphics;
            g.SmoothingMode = SmoothingMode.AntiAlias;
            Color backColor = Color.WhiteSmoke;
            Color frameColor = Color.Gray;

            Point[] points = null;
            Brush brush = new SolidBrush(backColor);
            Pen pen = new Pen(new SolidBrush(frameColor));

            // When hidden, the left edge is a point at (0, Height/2) and the body starts 5 pixels
            // in, so the tip is at (0, 20) when Height is 40. When shown, the left edge is instead
            // notched inward to (5, Height/2).
            if (isHideKRTool)
            {
                points = new[]
                            {
                                new Point(0 + 5, 0),
                                new Point(this.Width, 0),
                                new Point(this.Width,this.Height),
                                new Point(0 + 5, this.Height),
                                new Point(0, this.Height/2)
                            };
                g.DrawLine(pen, new Point(0 + 5, 0), new Point(0, this.Height / 2));
                g.DrawLine(pen, new Point(0, this.Height / 2), new Point(0 + 5, this.Height));
            }
            else
            {
                points = new[]
                             {
                                 new Point(0, 0),
                                 new Point(this.Width, 0),
                                 new Point(this.Width, this.Height),
                                 new Point(0, this.Height),
                                 new Point(0 + 5, this.Height/2)
                             };
                g.DrawLine(pen, new Point(0, 0), new Point(0 + 5, this.Height / 2));
                g.DrawLine(pen, new Point(0 + 5, this.Height / 2), new Point(0, this.Height));
            }
            g.FillPolygon(new SolidBrush(backColor), points);
        }

        /// <summary>
        /// 隐藏或者显示关键词工具
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void shrinkKRLink_Click(object sender, EventArgs e)
        {
            // Only opening is guarded. If the current user has no categories, a message is shown
            // and the method returns with the flag unchanged and no callback. Closing always
            // toggles.
            if (isHideKRTool)
            {
                TraceUtils.GetInstance().TraceClickActionMain((int)BaiduTraceAction.PhoenixKrBtn);
                var categories = KTObjectManagementManager.Manager.GetCategoriesForCurrentUser();
                if (categories.Children.Count == 0)
                {
                    SageMessageBox.Show(SR.KT_Should_Add_Category, SR.MessageBox_Caption_Information,
                                        MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
            }

            // Writes the field rather than the property, so ResetShrinkLinkText is not run here.
            isHideKRTool = !isHideKRTool;

            if (OnShrinkKRButton != null)
            {
                OnShrinkKRButton(isHideKRTool);
            }

        }

        /// <summary>
        /// Wired to the label's MouseEnter and MouseLeave events; the cursor is set on the whole
        /// control.
        /// </summary>
        private void shrinkKRLink_Enter(object sender, EventArgs e)
        {
            Cursor = Cursors.Hand;
        }

        private void shrinkKRLink_Leave(object sender, EventArgs e)
        {
            Cursor = Cursors.Arrow;
        }

        #endregion

        #region =====Private Code Generated By Designer=====

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.shrinkKRLink = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // shrinkKRLink
            // 
            this.shrinkKRLink.AutoSize = true;
            this.shrinkKRLink.BackColor = System.Drawing.Color.WhiteSmoke;
            this.shrinkKRLink.Font = new System.Drawing.Font("SimSun", 9F);
            this.shrinkKRLink.ForeColor = System.Drawing.Color.Blue;
            this.shrinkKRLink.Location = new System.Drawing.Point(10, 13);
            this.shrinkKRLink.Name = "shrinkKRLink";
            this.shrinkKRLink.Size = new System.Drawing.Size(101, 12);
            this.shrinkKRLink.TabIndex = 0;
            this.shrinkKRLink.Text = "用关键词优化词库";
            this.shrinkKRLink.Click += new System.EventHandler(this.shrinkKRLink_Click);
            this.shrinkKRLink.MouseEnter += new System.EventHandler(this.shrinkKRLink_Enter);
            this.shrinkKRLink.MouseLeave += new System.EventHandler(this.shrinkKRLink_Leave);
            // 
            // ShrinkKRButton
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            this.Controls.Add(this.shrinkKRLink);
            this.Name = "ShrinkKRButton";
            this.Size = new System.Drawing.Size(162, 40);
            this.DoubleBuffered = true;
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private IContainer components;

        private Label shrinkKRLink;

        #endregion

    }
}
