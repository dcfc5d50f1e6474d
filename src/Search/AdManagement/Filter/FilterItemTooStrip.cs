/*
 * Shows the active filters for one object type as a row of closable cards in a strip with a bottom
 * border. BuildFilterItems subscribes once to culture changes, removes the old cards, and works
 * out a width limit for each card. It then places the advanced, recent-download, quick and column
 * filter cards from FilterManager left to right, followed by a close-all icon. Each card moves a
 * shared x cursor along by its own width plus a gap. Closing a card removes it and clears the
 * matching filter in FilterManager, while close-all removes every card and clears all filters for
 * the current type. A culture change rebuilds the whole strip, and Dispose drops the subscription.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using GarveRel.SEMObjects;
using GarveRel.Search.Presentation;
using GarveRel.SEMObjects.Design;
using System.Drawing;
using System.ComponentModel;
using GarveRel.Shared.CultureChanger;
using GarveRel.Search.Presentation.Controls;

namespace GarveRel.Search.AdManagement.Filter
{
    public class FilterItemTooStrip : UserControl
    {
        /// <summary>
        /// The object type passed to FilterManager's queries; the quick-filter check takes no type.
        /// </summary>
        protected SEMObjectType type;
        /// <summary>
        /// Maximum width handed to every EditorLabel, recomputed on each build.
        /// </summary>
        protected float limitWidth;
        protected EditorLabel advanceLabel;
        protected EditorLabel quickLabel;
        protected EditorLabel downloadRecentLabel;
        protected PictureBox imageCloseAll;
        /// <summary>
        /// Running x position for the next card; ClearAllItems resets it to 10, and every card then
        /// adds its width plus seperate to it, while location_Y stays at 3.
        /// </summary>
        protected int location_X = 10;
        protected int location_Y = 3;
        protected int seperate = 5;
        protected Color panelBorderColor = Color.FromArgb(183, 193, 208);
        protected Color backGroundColor = Color.FromArgb(242, 244, 247);
        private IContainer components;

        /// <summary>
        /// The Paint handler is attached here, once for the control's lifetime, not in
        /// BuildFilterItems.
        /// </summary>
        public 	FilterItemTooStrip(SEMObjectType type)
        {
            InitializeComponent();
            BackColor = backGroundColor;
            Paint += new PaintEventHandler(FilterItemTooStrip_Paint);
            this.type = type;
        }



        /// <summary>
        /// Every edge has width 0 except the bottom one, so only a one-pixel line along the bottom
        /// is drawn.
        /// </summary>
        private void FilterItemTooStrip_Paint(object sender, PaintEventArgs e)
        {
            ControlPaint.DrawBorder(e.Graphics,
                                    this.ClientRectangle,
                                    panelBorderColor,
                                    0, ButtonBorderStyle.Solid,
                                    panelBorderColor, 0, ButtonBorderStyle.Solid,
                                    panelBorderColor, 0, ButtonBorderStyle.Solid,
                                   panelBorderColor, 1, ButtonBorderStyle.Solid);
        }


        /// <summary>
        /// 根据FilterManager构建过滤条件卡片
        /// </summary>
        public virtual void BuildFilterItems()
        {
            // Clearing comes before the width calculation and placement, because placement starts
            // again from the x value that ClearAllItems resets.
            SubscribeCultureChangedEvent();
            ClearAllItems();
            ComputerLimitWidth();
            // The order of these checks sets the left-to-right order of the cards.
            if (HasAdvanedFilter(type))
            {
                BuildAdvanceFilterItem();
            }
            if (FilterManager.Instance.HasDownloadRecentFilter(type))
            {
                BuildDownloadRecentFilterItem();
            }
            if (FilterManager.Instance.HasQuickFilter())
            {
                BuildQuickFilterItem();
            }
            if (FilterManager.Instance.HasColumnFilter(type))
            {
                BuildColumnFilterItem();
            }
            // The close-all icon is added even when no filter card was built.
            BuildImageClose();
        }
        

        /// <summary>
        /// Stops a second subscription, because BuildFilterItems runs again on every culture change
        /// and would otherwise attach the handler again each time.
        /// </summary>
        protected bool subscribed;
        protected void SubscribeCultureChangedEvent()
        {
            if (!subscribed)
            {
            	CultureChanger.Instance.cultureChanged += new CultureChangedEventHandler(CultureChangedHandler);
            	subscribed = true;
            }
        }

        /// <summary>
        /// Rebuilds every card so its text appears in the new culture.
        /// </summary>
        protected void CultureChangedHandler(object sender, CultureChangeEvent e)
        {
            BuildFilterItems();
        }


        private bool HasAdvanedFilter(SEMObjectType type)
        {
            return FilterManager.Instance.HasAdvanceFilter(type);
        }

        /// <summary>
        /// Only removes controls; the filters stay in FilterManager.
        /// </summary>
        protected void ClearAllItems()
        {
            location_X = 10;
            this.Controls.Clear();
        }
        protected virtual void ComputerLimitWidth()
        {
            int itemNum = FilterManager.Instance.CollectFilterItemNumber();
            // Example: a width of 900 with 3 items gives (900 − 10 − 15 − 16 − 14) / 3 ≈ 281.67.
            // With 0 items the division is in float, so it gives infinity instead of throwing.
            limitWidth = (float)(this.Width - 10 - itemNum * seperate - 16 - 14) / itemNum;
        }

        protected virtual void BuildAdvanceFilterItem()
        {
            // Starts as Effective; GetAdvanceFilterString updates it by ref, and the result
            // decides between a plain card and a card with a warning or error icon and template
            // text.
            FilterAffectStatus currentStatus = FilterAffectStatus.Effective;
            string advanceFilterString = FilterManager.Instance.GetAdvanceFilterString(ref currentStatus);
            if (currentStatus == FilterAffectStatus.Effective)
            {
                advanceLabel = new EditorLabel(advanceFilterString, limitWidth);
            }
            else if (currentStatus == FilterAffectStatus.PartEffect)
            {
                advanceLabel = new EditorLabel(SEMObjectDesignUtils.DicContextMenuImages[ContextMenuImage.Circle_Warn],
                                             SR.FilterItem_AdvanceTemplate_Warning,
                                             advanceFilterString, limitWidth);
            }
            else if (currentStatus == FilterAffectStatus.NotEffect)
            {
                advanceLabel = new EditorLabel(SEMObjectDesignUtils.DicContextMenuImages[ContextMenuImage.Circle_Error],
                                           SR.FilterItem_AdvanceTemplate_Fail,
                                           advanceFilterString, limitWidth);
            }
            advanceLabel.AccessibleName = "advanceLabel";
            advanceLabel.Location = new Point(location_X, location_Y);
            // Clicking the card's close image removes only this card and clears the advanced
            // filter.
            advanceLabel.closeImage_Click += new EventHandler(ClearAdvanceFilter);
            Controls.Add(advanceLabel);
            location_X += advanceLabel.Width + seperate;
        }

        protected virtual void ClearAdvanceFilter(object sender, EventArgs e)
        {
            Controls.Remove(sender as EditorLabel);
            FilterManager.Instance.ClearAdvanceFilter(true);
        }

        protected virtual void BuildQuickFilterItem()
        {
            string quickFilterString = FilterManager.Instance.GetQuickFilterString();
            quickLabel = new EditorLabel(quickFilterString, limitWidth);
            quickLabel.AccessibleName = "quickLabel";
            quickLabel.Location = new Point(location_X, location_Y);
            quickLabel.closeImage_Click += new EventHandler(ClearQuickFilter);
            Controls.Add(quickLabel);
            location_X += quickLabel.Width + seperate;
        }

        protected virtual void ClearQuickFilter(object sender, EventArgs e)
        {
            Controls.Remove(sender as EditorLabel);
            FilterManager.Instance.ClearQuickFilter(true);
        }

        protected virtual void BuildDownloadRecentFilterItem()
        {
            string downloadRecentFilterString = FilterManager.Instance.GetDownloadRecentFilterString();
            downloadRecentLabel = new EditorLabel(downloadRecentFilterString, limitWidth);
            downloadRecentLabel.AccessibleName = "downloadRecentLabel";
            downloadRecentLabel.Location = new Point(location_X, location_Y);
            downloadRecentLabel.closeImage_Click += new EventHandler(ClearDownloadRecentFilter);
            Controls.Add(downloadRecentLabel);
            location_X += downloadRecentLabel.Width + seperate;
        }

        protected virtual void ClearDownloadRecentFilter(object sender, EventArgs e)
        {
            Controls.Remove(sender as EditorLabel);
            FilterManager.Instance.ClearDownloadRecentFilter(true);
        }

        protected virtual void BuildColumnFilterItem()
        {
            // Each key becomes a card's text, and each value, a column ID, goes in the card's Tag
            // for ClearColumnFilter to read back.
            Dictionary<string, int> filters = FilterManager.Instance.GetColumnFilterString();
            foreach (KeyValuePair<string, int> dic in filters)
            {
                EditorLabel label = new EditorLabel(dic.Key, limitWidth);
                label.AccessibleName = dic.Key.ToString();
                label.Tag = dic.Value;
                label.Location = new Point(location_X, location_Y);
                label.closeImage_Click += new EventHandler(ClearColumnFilter);
                Controls.Add(label);
                location_X += label.Width + seperate;
            }
        }

        protected virtual void ClearColumnFilter(object sender, EventArgs e)
        {
            Controls.Remove(sender as EditorLabel);
            // The card's Tag must hold an int column ID, as BuildColumnFilterItem stores it.
            int columnID = (int)(sender as EditorLabel).Tag;
            FilterManager.Instance.ClearSpecialColumnFilter(columnID);
        }

        protected virtual void BuildImageClose()
        {
            // Placed after the last card; its 16-pixel width matches the 16 subtracted in
            // ComputerLimitWidth.
            imageCloseAll = new PictureBox();
            imageCloseAll.AccessibleName = "CloseAllImage";
            imageCloseAll.Size = new Size(16, 16);
            imageCloseAll.Cursor = Cursors.Hand;
            imageCloseAll.Location = new Point(location_X, location_Y);
            imageCloseAll.Image = SEMObjectDesignUtils.DicContextMenuImages[ContextMenuImage.Error];
            imageCloseAll.Click += new EventHandler(imageCloseAll_Click);
            Controls.Add(imageCloseAll);

            // Each rebuild creates a new ToolTip for the new icon.
            ToolTip tooltip = new ToolTip();
            tooltip.SetToolTip(imageCloseAll, SR.FilterItem_ClearAllItems);
        }

        protected virtual void imageCloseAll_Click(object sender, EventArgs e)
        {
            // Swaps in the hover-state image, removes all cards, then clears filters for
            // FilterManager's _currentType rather than this strip's type field.
            imageCloseAll.Image = SEMObjectDesignUtils.DicContextMenuImages[ContextMenuImage.Error_Over];
            ClearAllItems();
            FilterManager.Instance.ClearSEMObjectTypeFilter(FilterManager.Instance._currentType, true);
        }

        protected override void Dispose(bool disposing)
        {
            // Unsubscribing with a new delegate works, because delegates compare equal when their
            // target and method match.
            if (disposing && subscribed)
            {
                CultureChanger.Instance.cultureChanged -= new CultureChangedEventHandler(CultureChangedHandler);
                subscribed = false;
            }
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// AutoSize is on, with the height held at 25 by the minimum and maximum sizes and the
        /// width limited to between 300 and 3000; the constructor then replaces this BackColor with
        /// backGroundColor.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // FilterItemTooStrip
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.AutoSize = true;
            this.BackColor = SystemColors.Control;
            this.MaximumSize = new Size(3000, 25);
            this.MinimumSize = new Size(300, 25);
            this.Name = "FilterItemTooStrip";
            this.Size = new Size(900, 25);
            this.ResumeLayout(false);
        }
    }
}
