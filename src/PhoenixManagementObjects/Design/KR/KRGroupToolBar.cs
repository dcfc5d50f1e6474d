/*
 * Builds a row of clickable group filters and turns each click into a predicate over KRUserResult
 * that it hands to ResultFilterHandler. SetGroups lays out the title, an "all" link, one
 * ColorLabel per group name, an optional "other" label and a custom-text label, left to right in
 * pnlGroup. The custom label opens an inline text box with confirm and cancel buttons, which are
 * built on first use, and an edit icon that reopens the box. Bool Tags on llUserFilter and
 * cancleButton record whether a custom text is confirmed and whether the editor was opened for
 * editing. UpdateLinkLabelEnable then enables or disables the labels around the one clicked.
 */
namespace GarveRel.PhoenixManagementObjects.Design.KR
{
    using GarveRel.SEMObjects.Design;
    using GarveRel.PhoenixManagementObjects.KR;
    using GarveRel.Search.Presentation.Controls;
    using GarveRel.Shared;
    using GarveRel.Shared.Util.Text;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Linq.Expressions;
    using System.Windows.Forms;
    using SR = GarveRel.PhoenixManagementObjects.Design.SR;

    public class KRGroupToolBar : UserControl
    {
        /// <summary>
        /// Receives every filter the toolbar builds; when it is null, clicks still update the label
        /// states but no filter is sent.
        /// </summary>
        public Action<Expression<Func<KRUserResult, bool>>> ResultFilterHandler;
        private IContainer components;
        /// <summary>
        /// Horizontal gap in pixels added after each label when GenerateGroups places the next one.
        /// </summary>
        private const int Seperate = 8;
        private const int Y = 10;
        /// <summary>
        /// Limit on a group name's GB2312 length; longer names are shortened and get a tooltip with
        /// the full text.
        /// </summary>
        private const int GROUP_TEXT_MAX_LENGTH_IN_BYTE = 8;
        private LinkLabel llAll;
        private ColorLabel llUserFilter;
        private ColorLabel llOther;
        private Panel pnlGroup;
        private TextBox tBox;
        private SageButton confirmButton;
        private SageButton cancleButton;
        private PictureBox pBox;
        /// <summary>
        /// Title width taken when the groups are generated; TitleLabel_SizeChanged compares against
        /// it once and then sets it to zero.
        /// </summary>
        private int titleLabel_width;
        private string[] groupStr;
        private Label lTitle;

        public KRGroupToolBar()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Cancel either just closes the editor or, when the editor was opened from the edit icon
        /// (Tag true), drops the custom filter and shows all results.
        /// </summary>
        private void CancleButton_Click(object sender, EventArgs e)
        {
            // The Tag is set to false by llUserFilter_Click and to true by pBox_Click, so it is
            // set before this button can be clicked.
            if (!((bool) this.cancleButton.Tag))
            {
                // A new entry was abandoned, so any filter confirmed earlier stays in effect.
                this.ResetllUserFilter();
            }
            else
            {
                this.tBox.Text = "";
                this.llUserFilter.Text = SR.KR_RESULT_Custom_GROUP_TEXT;
                this.llUserFilter.Tag = false;
                // Passing llAll as sender makes UpdateLinkLabelEnable take its LinkLabel branch;
                // because llUserFilter is hidden there, it calls ResetllUserFilter, which now
                // hides pBox since the Tag was just set to false.
                this.llAll_Click(this.llAll, e);
            }
        }

        /// <summary>
        /// Also reached from tBoxText_KeyDown with null arguments, so it reads llUserFilter and
        /// tBox rather than sender.
        /// </summary>
        private void ConfirmButton_Click(object sender, EventArgs e)
        {
            // Swaps the editor for the label, which now shows the typed text and has Tag true so
            // later clicks reapply the filter instead of opening the editor.
            this.tBox.Visible = false;
            this.confirmButton.Visible = false;
            this.cancleButton.Visible = false;
            this.llUserFilter.Text = this.tBox.Text;
            this.llUserFilter.Tag = true;
            this.llUserFilter.Visible = true;
            // The edit icon is built once and then reused; RemoveGroups sets it to null so that a
            // new layout builds it again.
            if (this.pBox == null)
            {
                this.pBox = new PictureBox();
                this.pBox.Size = new Size(15, 15);
                this.pBox.Click += new EventHandler(this.pBox_Click);
                this.pBox.MouseHover += new EventHandler(this.pBox_MouseHover);
                this.pBox.MouseLeave += new EventHandler(this.pBox_MouseLeave);
                this.pBox.Image = this.GetDefaultEditImage();
                this.pnlGroup.Controls.Add(this.pBox);
            }
            // Keeps the icon 3 px to the right of the label's current end, so it follows the width
            // of the new text.
            this.pBox.Location = new Point((this.llUserFilter.Location.X + this.llUserFilter.Width) + 3, 11);
            this.pBox.Visible = true;
            try
            {
                // False combined by Or with one condition gives just that condition; for blank
                // text the filter stays False and matches nothing.
                Expression<Func<KRUserResult, bool>> expr = PredicateExtensions.False<KRUserResult>();
                string groupStr = string.Empty;
                if (this.llUserFilter != null)
                {
                    groupStr = this.llUserFilter.Text;
                    if ((groupStr != null) && !string.IsNullOrEmpty(groupStr.Trim()))
                    {
                        // Case-insensitive substring match on Word: text "ab" matches a Word of
                        // "xABy".
                        expr = PredicateExtensions.Or<KRUserResult>(expr, item => item.Word.ToLower().Contains(groupStr.ToLower()));
                    }
                }
                if (this.ResultFilterHandler != null)
                {
                    this.ResultFilterHandler(expr);
                }
                // llUserFilter is a ColorLabel, so the other labels are re-enabled and llAll
                // becomes clickable.
                this.UpdateLinkLabelEnable(this.llUserFilter);
            }
            catch (Exception exception)
            {
                LogUtil.Fatal(exception.Message);
            }
        }

        /// <summary>
        /// Filters on the group name stored in the clicked label's Tag, compared exactly.
        /// </summary>
        private void ColorLabel_Click(object sender, EventArgs e)
        {
            try
            {
                Expression<Func<KRUserResult, bool>> expr = PredicateExtensions.False<KRUserResult>();
                string groupStr = string.Empty;
                ColorLabel label = sender as ColorLabel;
                // The Tag is read with as string, so a label whose Tag is not a string leaves the
                // filter at False.
                if ((label != null) && (label.Tag != null))
                {
                    groupStr = label.Tag as string;
                    if ((groupStr != null) && !string.IsNullOrEmpty(groupStr.Trim()))
                    {
                        // The lambda captures the local groupStr, so each click's filter keeps its
                        // own group name.
                        expr = PredicateExtensions.Or<KRUserResult>(expr, item => item.Group == groupStr);
                    }
                }
                if (this.ResultFilterHandler != null)
                {
                    this.ResultFilterHandler(expr);
                }
                // Re-enables the labels other than the one clicked and makes llAll clickable
                // again.
                this.UpdateLinkLabelEnable(sender);
            }
            catch (Exception exception)
            {
                LogUtil.Fatal(exception.Message);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private Image GetDefaultEditImage()
        {
            return SEMObjectDesignUtils.DicContextMenuImages[ContextMenuImage.EditDefault];
        }

        private Image GetMouseHoverEditImage()
        {
            return SEMObjectDesignUtils.DicContextMenuImages[ContextMenuImage.EditMouseHover];
        }

        /// <summary>
        /// Rebuilds the whole row; each Init_ method and each group label takes the current x and
        /// returns the x for the next control.
        /// </summary>
        private void GenerateGroups(string[] specificGroup, bool showOtherGroup)
        {
            // Clearing the panel also removes lTitle, so it is added back before the layout
            // starts.
            this.RemoveGroups();
            this.pnlGroup.Controls.Add(this.lTitle);
            // Example: a title at X 0 with width 50 puts llAll at 50; if llAll is 30 wide, the
            // first group starts at 50 + 30 + 8 = 88.
            int x = this.lTitle.Location.X + this.lTitle.Width;
            // Records the title width for TitleLabel_SizeChanged.
            this.titleLabel_width = this.lTitle.Width;
            x = this.Init_llAll(x);
            // For a null or empty array only the all, optional other and custom labels are shown.
            if ((specificGroup != null) && (0 < specificGroup.Length))
            {
                foreach (string groupName in specificGroup)
                {
                    string groupText;
                    bool showTooltip;
                    string tooltipText;
                    // Empty names return false and get no label, and they take up no space.
                    if (this.TryGetGroupTextAndTooltip(groupName, out groupText, out showTooltip, out tooltipText))
                    {
                        ColorLabel control = new ColorLabel(groupText);
                        control.Tag = groupName;
                        control.Location = new Point(x, Y);
                        control.Label_Click += new EventHandler(this.ColorLabel_Click);
                        if (showTooltip)
                        {
                            ToolTip tool = new ToolTip();
                            tool.SetToolTip(control, tooltipText);
                            control.SetTooltips(tooltipText);
                        }
                        this.pnlGroup.Controls.Add(control);
                        // The x advances only for labels that were added.
                        x += control.Size.Width + Seperate;
                    }
                }
            }
            if (showOtherGroup)
            {
                x = this.Init_llOther(x);
            }
            // The custom label always comes last.
            this.Init_llUserFilter(x);
        }

        public int GetTitleLocation()
        {
            return this.lTitle.Location.X + this.lTitle.Width;
        }

        /// <summary>
        /// llAll starts disabled, because "all" is the state in effect right after a rebuild.
        /// </summary>
        private int Init_llAll(int x)
        {
            this.llAll = new LinkLabel();
            this.llAll.AutoSize = true;
            this.llAll.Text = SR.KR_RESULT_ALL_GROUP_TEXT;
            this.llAll.Enabled = false;
            this.llAll.LinkBehavior = LinkBehavior.HoverUnderline;
            this.llAll.Location = new Point(x, 11);
            this.llAll.Click += new EventHandler(this.llAll_Click);
            this.pnlGroup.Controls.Add(this.llAll);
            // Returns the start of the next slot: label end plus the Seperate gap.
            return ((x + this.llAll.Size.Width) + Seperate);
        }

        /// <summary>
        /// The other label has no Tag and uses its own handler, which filters on a fixed group
        /// name.
        /// </summary>
        private int Init_llOther(int x)
        {
            this.llOther = new ColorLabel(SR.KR_RESULT_OTHER_GROUP_TEXT);
            this.llOther.Location = new Point(x, Y);
            this.llOther.Label_Click += new EventHandler(this.llOther_Click);
            this.pnlGroup.Controls.Add(this.llOther);
            return ((x + this.llOther.Size.Width) + Seperate);
        }

        /// <summary>
        /// The Tag starts as false, meaning no custom text is confirmed yet.
        /// </summary>
        private int Init_llUserFilter(int x)
        {
            this.llUserFilter = new ColorLabel(SR.KR_RESULT_Custom_GROUP_TEXT);
            this.llUserFilter.Tag = false;
            this.llUserFilter.Location = new Point(x, Y);
            this.llUserFilter.Label_Click += new EventHandler(this.llUserFilter_Click);
            this.pnlGroup.Controls.Add(this.llUserFilter);
            return ((x + this.llUserFilter.Size.Width) + Seperate);
        }

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(KRGroupToolBar));
            this.pnlGroup = new Panel();
            this.lTitle = new Label();
            this.pnlGroup.SuspendLayout();
            base.SuspendLayout();
            this.pnlGroup.BackColor = Color.White;
            this.pnlGroup.Controls.Add(this.lTitle);
            resources.ApplyResources(this.pnlGroup, "pnlGroup");
            this.pnlGroup.Name = "pnlGroup";
            resources.ApplyResources(this.lTitle, "lTitle");
            this.lTitle.ForeColor = Color.Gray;
            this.lTitle.Name = "lTitle";
            this.lTitle.SizeChanged += new EventHandler(this.TitleLabel_SizeChanged);
            base.AutoScaleMode = AutoScaleMode.None;
            this.BackColor = Color.White;
            base.Controls.Add(this.pnlGroup);
            base.Name = "KRGroupToolBar";
            resources.ApplyResources(this, "$this");
            this.pnlGroup.ResumeLayout(false);
            this.pnlGroup.PerformLayout();
            base.ResumeLayout(false);
        }

        /// <summary>
        /// True matches every result, so this clears any group or custom filter.
        /// </summary>
        private void llAll_Click(object sender, EventArgs e)
        {
            try
            {
                Expression<Func<KRUserResult, bool>> expr = PredicateExtensions.True<KRUserResult>();
                if (this.ResultFilterHandler != null)
                {
                    this.ResultFilterHandler(expr);
                }
                this.UpdateLinkLabelEnable(sender);
            }
            catch (Exception exception)
            {
                LogUtil.Fatal(exception.Message);
            }
        }

        /// <summary>
        /// True combined by And with a condition gives just the condition, an exact match on one
        /// literal group name.
        /// </summary>
        private void llOther_Click(object sender, EventArgs e)
        {
            try
            {
                Expression<Func<KRUserResult, bool>> expr = PredicateExtensions.True<KRUserResult>();
                expr = PredicateExtensions.And<KRUserResult>(expr, item => item.Group == "其他");
                if (this.ResultFilterHandler != null)
                {
                    this.ResultFilterHandler(expr);
                }
                this.UpdateLinkLabelEnable(sender);
            }
            catch (Exception exception)
            {
                LogUtil.Fatal(exception.Message);
            }
        }

        /// <summary>
        /// The first click, with Tag false, opens the editor; once a text is confirmed (Tag true),
        /// clicks reapply that text as the filter.
        /// </summary>
        private void llUserFilter_Click(object sender, EventArgs e)
        {
            if (!((bool) this.llUserFilter.Tag))
            {
                ((ColorLabel) sender).Visible = false;
                // The editor controls are built on first use and after each RemoveGroups, and they
                // sit where the label is.
                if (this.tBox == null)
                {
                    this.tBox = new TextBox();
                    this.tBox.Location = new Point(this.llUserFilter.Location.X, 7);
                    this.tBox.Size = new Size(80, 20);
                    // Caps the custom text at 12 characters.
                    this.tBox.MaxLength = 12;
                    this.tBox.TextChanged += new EventHandler(this.tBoxTextChanged);
                    this.tBox.KeyDown += new KeyEventHandler(this.tBoxText_KeyDown);
                    this.confirmButton = new SageButton();
                    this.confirmButton.Text = SR.KR_ConfirmButton;
                    this.confirmButton.Size = new Size(40, 20);
                    this.confirmButton.TextAlign = ContentAlignment.MiddleCenter;
                    this.confirmButton.TextFont = new Font("Tahoma", 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
                    this.confirmButton.UseVisualStyleBackColor = true;
                    this.confirmButton.ExtraTextSize = new Size(2, 0);
                    this.confirmButton.Click += new EventHandler(this.ConfirmButton_Click);
                    // 0x56 is 86: the text box is 80 wide, so the confirm button starts 6 px after
                    // it.
                    this.confirmButton.Location = new Point(this.tBox.Location.X + 0x56, 7);
                    this.cancleButton = new SageButton();
                    this.cancleButton.Size = new Size(30, 20);
                    this.cancleButton.TextAlign = ContentAlignment.MiddleCenter;
                    this.cancleButton.TextFont = new Font("Tahoma", 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
                    this.cancleButton.UseVisualStyleBackColor = true;
                    this.cancleButton.ExtraTextSize = new Size(2, 0);
                    this.cancleButton.Click += new EventHandler(this.CancleButton_Click);
                    // 0x31 is 49: confirm is 40 wide, so cancel starts 9 px after it.
                    this.cancleButton.Location = new Point(this.confirmButton.Location.X + 0x31, 7);
                    this.pnlGroup.Controls.Add(this.tBox);
                    this.pnlGroup.Controls.Add(this.confirmButton);
                    this.pnlGroup.Controls.Add(this.cancleButton);
                }
                this.tBox.Visible = true;
                this.tBox.Focus();
                this.confirmButton.Visible = true;
                // Blank text cannot be confirmed; tBoxTextChanged switches the button on and off
                // after that.
                if (string.IsNullOrEmpty(this.tBox.Text))
                {
                    this.confirmButton.Enabled = false;
                }
                this.cancleButton.Visible = true;
                this.cancleButton.Text = SR.KR_CancleButton;
                // Tag false tells CancleButton_Click that this is a new entry, so cancel only
                // closes the editor.
                this.cancleButton.Tag = false;
            }
            else
            {
                try
                {
                    // Same Word-contains filter as ConfirmButton_Click, built from the label's
                    // confirmed text.
                    Expression<Func<KRUserResult, bool>> expr = PredicateExtensions.False<KRUserResult>();
                    string groupStr = string.Empty;
                    if (this.llUserFilter != null)
                    {
                        groupStr = this.llUserFilter.Text;
                        if ((groupStr != null) && !string.IsNullOrEmpty(groupStr.Trim()))
                        {
                            expr = PredicateExtensions.Or<KRUserResult>(expr, item => item.Word.ToLower().Contains(groupStr.ToLower()));
                        }
                    }
                    if (this.ResultFilterHandler != null)
                    {
                        this.ResultFilterHandler(expr);
                    }
                    this.UpdateLinkLabelEnable(sender);
                }
                catch (Exception exception)
                {
                    LogUtil.Fatal(exception.Message);
                }
            }
        }

        /// <summary>
        /// Reopens the editor with the confirmed text loaded and turns cancel into a reset (Tag
        /// true).
        /// </summary>
        private void pBox_Click(object sender, EventArgs e)
        {
            this.tBox.Visible = true;
            this.confirmButton.Visible = true;
            this.cancleButton.Visible = true;
            this.llUserFilter.Visible = false;
            this.pBox.Visible = false;
            this.tBox.Text = this.llUserFilter.Text;
            this.tBox.Focus();
            this.cancleButton.Tag = true;
            this.cancleButton.Text = SR.KR_ResetButton;
        }

        private void pBox_MouseHover(object sender, EventArgs e)
        {
            this.pBox.Image = this.GetMouseHoverEditImage();
        }

        private void pBox_MouseLeave(object sender, EventArgs e)
        {
            this.pBox.Image = this.GetDefaultEditImage();
        }

        /// <summary>
        /// Besides clearing the panel, sets the lazily built editor controls to null so that the
        /// next use creates them in the new panel.
        /// </summary>
        public void RemoveGroups()
        {
            this.pnlGroup.Controls.Clear();
            this.tBox = null;
            this.confirmButton = null;
            this.cancleButton = null;
            this.pBox = null;
        }

        /// <summary>
        /// Closes the editor and shows the custom label again; the edit icon is shown only when a
        /// custom text is confirmed.
        /// </summary>
        private void ResetllUserFilter()
        {
            if (this.tBox != null)
            {
                this.tBox.Visible = false;
            }
            if (this.confirmButton != null)
            {
                this.confirmButton.Visible = false;
            }
            if (this.cancleButton != null)
            {
                this.cancleButton.Visible = false;
            }
            if (this.pBox != null)
            {
                // The unboxing cast needs llUserFilter.Tag to be a bool, as Init_llUserFilter and
                // ConfirmButton_Click set it.
                if (((bool) this.llUserFilter.Tag) == true)
                {
                    this.pBox.Visible = true;
                }
                else
                {
                    this.pBox.Visible = false;
                }
            }
            this.llUserFilter.Enabled = true;
            this.llUserFilter.Visible = true;
        }

        /// <summary>
        /// Keeps the array and rebuilds the row; earlier labels and editor state are dropped.
        /// </summary>
        public void SetGroups(string[] group, bool showOtherGroup)
        {
            this.groupStr = group;
            this.GenerateGroups(this.groupStr, showOtherGroup);
        }

        /// <summary>
        /// Moves only the inner panel horizontally; its Y stays at 0.
        /// </summary>
        public void SetPanelLocation(int x)
        {
            this.pnlGroup.Location = new Point(x, 0);
        }

        public void SetTitleText(string str)
        {
            this.lTitle.Text = str;
        }

        /// <summary>
        /// When the title grows after layout, shifts it left by the growth so that its right edge
        /// stays in place; for example, width 60 growing to 80 moves it 20 px left.
        /// </summary>
        private void TitleLabel_SizeChanged(object sender, EventArgs e)
        {
            // titleLabel_width is set to zero after the first shift, so later size changes leave
            // the position alone.
            if ((this.titleLabel_width != 0) && ((this.lTitle != null) && (this.titleLabel_width < this.lTitle.Width)))
            {
                this.lTitle.Location = new Point(this.lTitle.Location.X - (this.lTitle.Width - this.titleLabel_width), this.lTitle.Location.Y);
                this.titleLabel_width = 0;
            }
        }

        /// <summary>
        /// Enter confirms, but only for non-blank text, the same rule that enables the button.
        /// </summary>
        private void tBoxText_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                if (!string.IsNullOrEmpty(this.tBox.Text.Trim()))
                {
                    this.ConfirmButton_Click(null, null);
                }
            }
        }

        /// <summary>
        /// Whitespace-only text counts as empty.
        /// </summary>
        private void tBoxTextChanged(object sender, EventArgs e)
        {
            string text = this.tBox.Text.Trim();
            if (string.IsNullOrEmpty(text))
            {
                this.confirmButton.Enabled = false;
            }
            else
            {
                this.confirmButton.Enabled = true;
            }
        }

        /// <summary>
        /// Returns false only for a null or empty name; otherwise gives the display text and, for
        /// long names, the full name as the tooltip.
        /// </summary>
        private bool TryGetGroupTextAndTooltip(string groupStr, out string groupText, out bool showTooltip, out string tooltipStr)
        {
            groupText = string.Empty;
            showTooltip = false;
            tooltipStr = string.Empty;
            if (string.IsNullOrEmpty(groupStr))
            {
                return false;
            }
            // A name measuring 9 exceeds the limit of 8 and is shortened with GetString_GB2312 at
            // 6, followed by "...".
            if (StringUtil.GetStringLength_GB2312(groupStr) > GROUP_TEXT_MAX_LENGTH_IN_BYTE)
            {
                groupText = StringUtil.GetString_GB2312(groupStr, 6) + "...";
                showTooltip = true;
                tooltipStr = groupStr;
            }
            else
            {
                groupText = groupStr;
                showTooltip = false;
            }
            return true;
        }

        /// <summary>
        /// The disabled label marks the active filter; every path ends by moving focus to the
        /// title.
        /// </summary>
        private void UpdateLinkLabelEnable(object sender)
        {
            // Only llAll is a LinkLabel; it disables itself and re-enables every ColorLabel.
            if (sender is LinkLabel)
            {
                foreach (Control control in this.pnlGroup.Controls)
                {
                    if (control is ColorLabel)
                    {
                        (control as ColorLabel).Enabled = true;
                    }
                }
                this.llAll.Enabled = false;
                // A hidden custom label means the editor is open, so choosing all closes it.
                if ((this.llUserFilter != null) && (this.llUserFilter.Visible == false))
                {
                    this.ResetllUserFilter();
                }
            }
            else if (sender is ColorLabel)
            {
                // Re-enables every ColorLabel except the sender and leaves the sender's state
                // unchanged.
                foreach (Control groupControl in this.pnlGroup.Controls)
                {
                    if ((groupControl is ColorLabel) && (((ColorLabel) groupControl) != ((ColorLabel) sender)))
                    {
                        (groupControl as ColorLabel).Enabled = true;
                    }
                }
                this.llAll.Enabled = true;
            }
            this.lTitle.Focus();
        }
    }
}
