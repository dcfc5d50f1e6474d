/*
 * A WinForms strip of link-style labels lets the user pick a keyword category filter: 全部, 淘金词 or
 * 其他. The owner sets Cate to choose which links appear and to reset the selection to All. A click
 * calls RefreshUI to gray out the chosen link and re-enable the others, stores the choice in
 * currentCate, and passes it to the CategoryFilter callback. The gold-rush icon swaps between its
 * normal and gray images in step with its label.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using GarveRel.Beidou.Design.Properties;


namespace GarveRel.Beidou.Design.EditTool.KR
{
    public class BeidouKRCategory : UserControl
    {
        #region Field

        /// <summary>
        /// The gray image replaces the normal one while 淘金词 is the current filter.
        /// </summary>
        private Image GoldRush = Resources.GoldRush;
        private Image GoldRush_Disable = Resources.GoldRush_Gray;

        private ToolTip toolTip = new ToolTip();
        private int category = -1;

        private KRCategory currentCate = KRCategory.All;

        /// <summary>
        /// Callers subscribe by assignment; null means no listener and clicks only update the UI.
        /// </summary>
        public Action<KRCategory> CategoryFilter;

        private IContainer components;
        private Label lblCateory;
        private Label lblGoldRush;
        private Label lblOthers;
        private Label lblAll;
        private PictureBox picBoxGoldRush;

        #endregion

        #region Constructor

        public BeidouKRCategory()
        {
            // The labels are created here, so the Click handlers below can only be attached after
            // this call.
            InitializeComponent();

            lblGoldRush.Click += new EventHandler(lblGoldRush_Click);
            lblOthers.Click += new EventHandler(lblOthers_Click);
            lblAll.Click += new EventHandler(lblAll_Click);
            toolTip.SetToolTip(picBoxGoldRush, "具有一定展现量、竞争尚不激烈、物美价廉的词");
        }
        #endregion

        #region Property

        /// <summary>
        /// 设置状态，0：淘金词and其他；1：淘金词；2：无
        /// </summary>
        public int Cate
        {
            // The setter shows the control and resets the current category to All without raising
            // CategoryFilter, so the caller must apply the unfiltered view itself.
            set
            {
                // Visible is set to true first so that a control hidden by an earlier out-of-range
                // value shows again. The else branch sets it back to false for those values.
                Visible = true;
                category = value;

                // With 1, the 其他 link is hidden; 全部 is shown disabled because All is current.
                if (value == 1)
                {
                    // The normal icon is restored because an earlier click on 淘金词 may have left it
                    // gray.
                    SetStatus(lblGoldRush, true);
                    picBoxGoldRush.Image = GoldRush;
                    SetStatus(lblOthers, false);
                    SetStatus(lblAll, false);

                    lblGoldRush.Visible = true;
                    lblOthers.Visible = false;
                    lblAll.Visible = true;
                }
                else if (value == 0)
                {
                    SetStatus(lblGoldRush, true);
                    picBoxGoldRush.Image = GoldRush;
                    SetStatus(lblOthers, true);
                    SetStatus(lblAll, false);

                    lblGoldRush.Visible = true;
                    lblOthers.Visible = true;
                    lblAll.Visible = true;
                }
                else
                {
                    // Any value other than 0 or 1 hides the whole control.
                    Visible = false;
                }

                currentCate = KRCategory.All;
            }
        }

        #endregion

        #region Click methods

        private void lblAll_Click(object sender, EventArgs e)
        {
            // Clicking sets the UI first, then currentCate, then raises the callback, so a handler
            // reading CurrentCategory sees the new value.
            RefreshUI(2);
            currentCate = KRCategory.All;

            if (CategoryFilter != null)
                CategoryFilter(KRCategory.All);
        }

        private void lblOthers_Click(object sender, EventArgs e)
        {
            // The RefreshUI codes differ from the Cate codes. Here 1 means 其他, while Cate 1 means
            // "淘金词 only".
            RefreshUI(1);
            currentCate = KRCategory.Others;

            if (CategoryFilter != null)
                CategoryFilter(KRCategory.Others);
        }

        private void lblGoldRush_Click(object sender, EventArgs e)
        {
            RefreshUI(0);
            currentCate = KRCategory.GoldRush;

            if (CategoryFilter != null)
                CategoryFilter(KRCategory.GoldRush);
        }

        #endregion

        #region Private methods
        /// <summary>
        /// 单击事件时刷新UI
        /// </summary>
        /// <param name="cate">0：淘金词；1：其他；2：全部</param>
        private void RefreshUI(int cate)
        {
            // The clicked category's link is disabled and grayed to mark it as current, and the
            // other two become clickable again.
            if (cate == 0)
            {
                // The icon goes gray together with its label so both read as the current choice.
                // Only the label has a Click handler, so clicking the icon does nothing.
                SetStatus(lblGoldRush, false);
                picBoxGoldRush.Image = GoldRush_Disable;

                SetStatus(lblOthers, true);
                SetStatus(lblAll, true);
            }
            else if (cate == 1)
            {
                SetStatus(lblGoldRush, true);
                picBoxGoldRush.Image = GoldRush;

                SetStatus(lblOthers, false);
                SetStatus(lblAll, true);
            }
            else
            {
                // This branch takes 2 and any other value, so an unexpected code is shown as All.
                SetStatus(lblGoldRush, true);
                picBoxGoldRush.Image = GoldRush;

                SetStatus(lblOthers, true);
                SetStatus(lblAll, false);
            }
        }

        private void SetStatus(Label label, bool enable)
        {
            if (enable)
            {
                // Blue with a hand cursor marks a clickable link. Gray with the default cursor
                // marks the current or unavailable one.
                label.ForeColor = Color.Blue;
                label.Cursor = Cursors.Hand;
            }
            else
            {
                label.ForeColor = Color.Gray;
                label.Cursor = Cursors.Default;
            }

            // A disabled label takes no clicks, so clicking the current category again raises
            // nothing.
            label.Enabled = enable;
        }
        #endregion

        #region Public methods

        /// <summary>
        /// Returns the last clicked category, or All after construction or after any Cate
        /// assignment.
        /// </summary>
        public KRCategory CurrentCategory { get { return currentCate; } }

        #endregion

        #region Component Designer generated code

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            // The base call runs even when components is null, so the child controls added in
            // InitializeComponent are still disposed.
            base.Dispose(disposing);
        }

        /// <summary>
        /// The layout runs left to right: 类别 at x 5, 全部 at 43, 淘金词 at 78, its icon at 120 and 其他 at
        /// 148. Every link starts blue and enabled until Cate or a click changes it.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblCateory = new Label();
            this.lblGoldRush = new Label();
            this.lblOthers = new Label();
            this.lblAll = new Label();
            this.picBoxGoldRush = new PictureBox();
            ((ISupportInitialize)(this.picBoxGoldRush)).BeginInit();
            this.SuspendLayout();
            // 
            // lblCateory
            // 
            this.lblCateory.AutoSize = true;
            this.lblCateory.Location = new Point(5, 8);
            this.lblCateory.Name = "lblCateory";
            this.lblCateory.Size = new Size(41, 12);
            this.lblCateory.TabIndex = 0;
            this.lblCateory.Text = "类别：";
            // 
            // lblGoldRush
            // 
            this.lblGoldRush.AutoSize = true;
            this.lblGoldRush.Cursor = Cursors.Hand;
            this.lblGoldRush.ForeColor = Color.Blue;
            this.lblGoldRush.Location = new Point(78, 8);
            this.lblGoldRush.Name = "lblGoldRush";
            this.lblGoldRush.Size = new Size(41, 12);
            this.lblGoldRush.TabIndex = 0;
            this.lblGoldRush.Text = "淘金词";
            // 
            // lblOthers
            // 
            this.lblOthers.AutoSize = true;
            this.lblOthers.Cursor = Cursors.Hand;
            this.lblOthers.ForeColor = Color.Blue;
            this.lblOthers.Location = new Point(148, 8);
            this.lblOthers.Name = "lblOthers";
            this.lblOthers.Size = new Size(29, 12);
            this.lblOthers.TabIndex = 0;
            this.lblOthers.Text = "其他";
            // 
            // lblAll
            // 
            this.lblAll.AutoSize = true;
            this.lblAll.Cursor = Cursors.Hand;
            this.lblAll.ForeColor = Color.Blue;
            this.lblAll.Location = new Point(43, 8);
            this.lblAll.Name = "lblAll";
            this.lblAll.Size = new Size(29, 12);
            this.lblAll.TabIndex = 0;
            this.lblAll.Text = "全部";
            // 
            // picBoxGoldRush
            // 
            this.picBoxGoldRush.BackgroundImageLayout = ImageLayout.Zoom;
            this.picBoxGoldRush.Image = Resources.GoldRush;
            this.picBoxGoldRush.Location = new Point(120, 7);
            this.picBoxGoldRush.Name = "picBoxGoldRush";
            this.picBoxGoldRush.Size = new Size(16, 16);
            this.picBoxGoldRush.TabIndex = 1;
            this.picBoxGoldRush.TabStop = false;
            // 
            // BeidouKRCategory
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.picBoxGoldRush);
            this.Controls.Add(this.lblAll);
            this.Controls.Add(this.lblOthers);
            this.Controls.Add(this.lblGoldRush);
            this.Controls.Add(this.lblCateory);
            this.Name = "BeidouKRCategory";
            this.Size = new Size(390, 30);
            ((ISupportInitialize)(this.picBoxGoldRush)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
