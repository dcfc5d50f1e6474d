/*
 * Shows the filters active for one object type as a row of closable labels: one for the advanced
 * filter, one for the quick filter and one per column filter, followed by a close-all image.
 * BuildFilterItems asks BeidouFilterServiceContainer which services hold a filter and sizes the
 * labels from the item count. It then lays the labels out left to right by advancing the shared
 * location_X. Closing a label removes it from the strip and removes the matching filter through
 * its service. OnSizeChanged rebuilds the whole row when the layout no longer fits.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using System.Windows.Forms;
using GarveRel.SEMObjects;
using GarveRel.SEMObjects.Design;
using GarveRel.Search.Presentation.Controls;
using GarveRel.Search.AdManagement.Filter.Beidou;
namespace GarveRel.Search.AdManagement.Filter
{
    /// <summary>
    /// 多层级过滤器工具条
    /// </summary>
    public class BeidouFilterItemTooStrip : FilterItemTooStrip
    {

        public BeidouFilterItemTooStrip(SEMObjectType type)
            : base(type)
        { 
        }


        public override void BuildFilterItems()
        {
            ClearAllItems();
            // The width is computed before any label is built, because every label is created at
            // limitWidth.
            ComputerLimitWidth();
            // The order of these checks fixes the left-to-right order: advanced, then quick, then
            // column filters.
            if (BeidouFilterServiceContainer.GetContainer(type).GetService(FilterType.AdvancedFilter).HasFilter(type))
            {
                BuildAdvanceFilterItem();
            }
            if (BeidouFilterServiceContainer.GetContainer(type).GetService(FilterType.QuickFilter).HasFilter(type))
            {
                BuildQuickFilterItem();
            }
            if (BeidouFilterServiceContainer.GetContainer(type).GetService(FilterType.ColumnFilter).HasFilter(type))
            {
                BuildColumnFilterItem();
            }
            BuildImageClose();
        }
        protected override void ComputerLimitWidth()
        {
            limitWidth = GetWidth();
        }
        private float GetWidth()
        {
            int itemNumber = BeidouFilterServiceContainer.GetContainer(type).CollectFilterItemNumber();
            // The space left after fixed margins of 10, 16 and 14 and one separator per item is
            // shared evenly. For example, Width 500, 2 items and seperate 5 give
            // (500-10-10-16-14)/2 = 225.
            float width = (float)(Width - 10 - itemNumber * seperate - 16 - 14) / (float)itemNumber;
            return width;
        }
        protected override void OnSizeChanged(EventArgs e)
        {
            int itemNumber = BeidouFilterServiceContainer.GetContainer(type).CollectFilterItemNumber();
            if (itemNumber > 0)
            {
                // Rebuilds when the next label position comes within 40 of the right edge, or when
                // the strip is wider than the labels need. This means limitWidth is recomputed
                // both when the strip shrinks and when it grows.
                if (this.location_X + 40 > this.Width || this.Width >itemNumber*limitWidth+20+ itemNumber * seperate)      //布局出界、重新初始化布局
                {
                    BuildFilterItems();
                }
            }
            base.OnSizeChanged(e);
        }
 
        protected override void BuildAdvanceFilterItem()
        {
            FilterAffectStatus filterstatus = FilterAffectStatus.Effective;
            var filterAdvanceagencydepart = BeidouFilterServiceContainer.GetContainer(type).
                GetService(FilterType.AdvancedFilter).GetFilterName(type);
            // Only the first name is shown. Its value must be an AdvancedFilter so the code can
            // read how far the filter takes effect.
            var filterAdvance = filterAdvanceagencydepart.Keys.FirstOrDefault();
            filterstatus = (filterAdvanceagencydepart[filterAdvance] as AdvancedFilter).AffectStatus;
            // Filters that are only partly effective, or not effective, get a label with a marker
            // image and warning or failure text.
            switch (filterstatus)
            {
                case FilterAffectStatus.Effective:
                    this.advanceLabel = new EditorLabel(filterAdvance, limitWidth);
                    break;
                case FilterAffectStatus.PartEffect:
                    this.advanceLabel = new EditorLabel(SEMObjectDesignUtils.DicContextMenuImages[ContextMenuImage.SectionSign], SR.FilterItem_AdvanceTemplate_Warning, filterAdvance, limitWidth);
                    break;
                case FilterAffectStatus.NotEffect:
                    this.advanceLabel = new EditorLabel(SEMObjectDesignUtils.DicContextMenuImages[ContextMenuImage.FilterObjectSign], SR.FilterItem_AdvanceTemplate_Fail, filterAdvance, limitWidth);
                    break;
            }
            this.advanceLabel.Name = this.advanceLabel.AccessibleName = "advanceLabel";
            this.advanceLabel.Location = new Point(location_X, location_Y);
            this.advanceLabel.closeImage_Click += new EventHandler(ClearAdvanceFilter);
            this.Controls.Add(this.advanceLabel);
            // Moving location_X past the label and one separator places the next label to its
            // right.
            location_X = location_X + this.advanceLabel.Width + seperate;

        }
        protected override void ClearAdvanceFilter(object sender, EventArgs e)
        {
            this.Controls.Remove((EditorLabel)sender);
            BeidouFilterServiceContainer.GetContainer(type).GetService(FilterType.AdvancedFilter).RemoveFilter(type, true);
        }

        protected override void BuildQuickFilterItem()
        {
            var filterQuickdepart = BeidouFilterServiceContainer.GetContainer(type).
                GetService(FilterType.QuickFilter).GetFilterName(type);
            var filterQuick = filterQuickdepart.Keys.FirstOrDefault();
            this.quickLabel = new EditorLabel(filterQuick, limitWidth);
            this.quickLabel.Name = this.quickLabel.AccessibleName = "quickLabel";
            this.quickLabel.Location = new Point(location_X, location_Y);
            this.quickLabel.closeImage_Click += new EventHandler(ClearQuickFilter);
            this.Controls.Add(this.quickLabel);
            location_X = location_X + this.quickLabel.Width + seperate;

        }
        protected override void ClearQuickFilter(object sender, EventArgs e)
        {
            this.Controls.Remove((EditorLabel)sender);
            BeidouFilterServiceContainer.GetContainer(type).GetService(FilterType.QuickFilter).RemoveFilter(type, true);
        }

        protected override void BuildColumnFilterItem()
        {
            EditorLabel columnLabel;
            var fiterColumndepart = BeidouFilterServiceContainer.GetContainer(type).
                GetService(FilterType.ColumnFilter).GetFilterName(type);
            foreach (var item in fiterColumndepart)
            {
                columnLabel = new EditorLabel(item.Key, limitWidth);
                columnLabel.AccessibleName = item.Key.ToString();
                // The column filter's ID is carried in Tag, so ClearColumnFilter can remove just
                // that filter.
                columnLabel.Tag = item.Value.ID;
                columnLabel.Location = new Point(location_X, location_Y);
                columnLabel.closeImage_Click += new EventHandler(ClearColumnFilter);
                this.Controls.Add(columnLabel);
                location_X = location_X + columnLabel.Width + seperate;
            }
        }

        protected override void ClearColumnFilter(object sender, EventArgs e)
        {
            this.Controls.Remove((EditorLabel)sender);
            // Tag must hold the int ID set in BuildColumnFilterItem, and the column service must
            // be a ColumnFilterService for this targeted clear to work.
            var ID = (int)((EditorLabel)sender).Tag;
            (BeidouFilterServiceContainer.GetContainer(type).GetService(FilterType.ColumnFilter)
                as ColumnFilterService)
                .ClearSpecialColumnFilter(ID, true);
        }
        protected override void imageCloseAll_Click(object sender, EventArgs e)
        {
            // Clearing all swaps the close image, empties the strip and removes every filter of
            // this type from the container.
            imageCloseAll.Image = SEMObjectDesignUtils.DicContextMenuImages[ContextMenuImage.MinQuickFolderSign];
            ClearAllItems();
            BeidouFilterServiceContainer.GetContainer(type).ClearSEMObjectTypeFilter(true);
        }
    }
}
