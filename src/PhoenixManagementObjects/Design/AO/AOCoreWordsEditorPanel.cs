/*
 * Fills a keyword editor panel from the current selection of PhoenixOrderItem objects: keyword
 * name, bid price, paused state, quality stars and the campaign and ad group names. The base class
 * picks one of four mode methods (single, multiple, none, all), and each loads every control
 * between setting ignoreEvent to true and back to false. While that flag is set, the pause handler
 * returns early, so loading values never writes them back. When edited outside loading, the paused
 * value goes back through SetProperty. SetControlStatus then enables or locks the controls,
 * depending on lock state and whether the keyword is new.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using GarveRel.SEMObjects;
using GarveRel.SEMObjects.Design;
using GarveRel.Shared;
using System.Linq;
using GarveRel.Shared.CultureChanger;
namespace GarveRel.PhoenixManagementObjects.Design.AO
{
    public partial class AOCoreWordsEditorPanel : SEMObjectGenericNoControlEditorBase
    {
        /// <summary>
        /// When set, the idea items it returns supply the quality stars through their "showqstat"
        /// values; when null, each mode uses the active keyword's Quality instead.
        /// </summary>
        public Func<List<AOIdeaItemBase>> GetSelectedIdeaItems;

        public AOCoreWordsEditorPanel()
        {
            InitializeComponent();
            base.HasBorder = false;
            // Runs after InitializeComponent, so the controls it may touch already exist.
            BindControlData();
        }

        protected override void CultureChangedHandler(object sender, CultureChangeEvent e)
        {
            // Only a visible panel forwards the change to the base handler, but the resource
            // reload and string resets below run either way.
            if (Visible)
            {
                base.CultureChangedHandler(sender, e);
            }

            CultureChanger.Instance.ApplyCultureToForm(this);
            PhoenixObjectUtils.ReLoadStringValues();
            txtKeywordName.DefaultSingleDisplayText = SR.Keyword_Editor_KeywordName_Default;
            txtKeywordName.DefaultMultiDisplayText = SR.Editor_MultiSelected_Value;
            txtPrice.DefaultMultiDisplayText = SR.Editor_MultiSelected_Value;
            // Clearing first keeps the list from gaining a second copy of the options on each
            // culture change; it is refilled from the freshly reloaded PAUSED texts.
            cbPaused.Items.Clear();
            cbPaused.Items.AddRange(PhoenixObjectUtils.PAUSED);
        }

        private void cbPaused_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Set while a mode method is loading controls, so text assigned in code is not stored
            // as an edit.
            if (ignoreEvent) return;
            SelectedObject sourceSEMObjects = selectObject as SelectedObject;
            PhoenixOrderItem keyObj = (sourceSEMObjects.ActiveObject as PhoenixOrderItem);
            // In modes other than Single and All, picking the value the active object already has
            // is skipped; Single and All always call SetProperty.
            if (sourceSEMObjects.SelectMode != SourceMode.Single && sourceSEMObjects.SelectMode != SourceMode.All)
            {
                if (keyObj.Pause == PhoenixObjectUtils.GetPaused(cbPaused.Text))
                {
                    return;
                }
            }

            SetProperty(PhoenixKeywordProperty.Pause, PhoenixObjectUtils.GetPaused(cbPaused.Text));
        }

        private void txtKeywordName_GotFocus(object sender, EventArgs e)
        {
            // Clears the default prompt text on focus so typing replaces it rather than appending
            // to it.
            if (txtKeywordName.Text == txtKeywordName.GetDefaultText())
            {
                txtKeywordName.Text = string.Empty;
            }
        }

        private void txtPrice_GotFocus(object sender, EventArgs e)
        {
            if (txtPrice.Text == txtPrice.GetDefaultText())
            {
                txtPrice.Text = string.Empty;
            }
        }

        protected override void SetSingleModeControlValue()
        {
            ignoreEvent = true;
            SelectedObject sourceSEMObjects = selectObject as SelectedObject;
            PhoenixOrderItem keyObj = (sourceSEMObjects.ActiveObject as PhoenixOrderItem);
            txtKeywordName.SetSource(sourceSEMObjects);
            txtPrice.SetSource(sourceSEMObjects);
            // Shows the active object's own Pause value as text.
            cbPaused.Text = PhoenixObjectUtils.GetPaused(keyObj.Pause);
            // Idea-item stars take priority over the keyword's Quality whenever the delegate is
            // provided.
            if (GetSelectedIdeaItems != null)
            {
                this.SetQualityStars(GetSelectedIdeaItems(), imgQuality, qualityTooltips);
            }
            else
            {
                PhoenixObjectUtils.SetQualityStars(keyObj.Quality, imgQuality, qualityTooltips);
            }
            lblCampName.Text = GetCampaignName(sourceSEMObjects);
            lblAdgroupName.Text = GetAdGroupName(sourceSEMObjects);
            // A locked keyword disables everything. Otherwise the name box is enabled but
            // read-only unless LocalStatus is New, so only new keywords can be renamed.
            if (SEMObjectDesignUtils.IsLocked(keyObj))
            {
                SetControlStatus(false, false, false);
            }
            else
            {
                SetControlStatus(
                    true,
                    keyObj.LocalStatus != SEMObjectStatus.New,
                    true);
            }
            ignoreEvent = false;
        }

        protected override void SetMultipleModeControlValue()
        {
            ignoreEvent = true;
            SelectedObject sourceSEMObjects = selectObject as SelectedObject;
            PhoenixOrderItem keyObj = (sourceSEMObjects.ActiveObject as PhoenixOrderItem);
            txtKeywordName.SetSource(sourceSEMObjects);
            // Multiple selection loads the price through SetKeywordPrice, not SetSource as in
            // single mode.
            txtPrice.SetKeywordPrice(sourceSEMObjects);
            string pausedText=PhoenixObjectUtils.GetPaused(sourceSEMObjects);
            // A null or empty result from GetPaused sets the combo text to null, leaving it blank.
            cbPaused.Text = string.IsNullOrEmpty(pausedText)?null:pausedText;
            if (GetSelectedIdeaItems != null)
            {
                this.SetQualityStars(GetSelectedIdeaItems(), imgQuality, qualityTooltips);
            }
            else
            {
                PhoenixObjectUtils.SetQualityStars(keyObj.Quality, imgQuality, qualityTooltips);
            }
            lblCampName.Text = GetCampaignName(sourceSEMObjects);
            lblAdgroupName.Text = GetAdGroupName(sourceSEMObjects);
            // If any selected object is locked, all controls are disabled. Otherwise only pause
            // and bid stay enabled, and the name box is disabled for a multiple selection.
            if (sourceSEMObjects.SEMObjects.Find(SEMObjectDesignUtils.IsLocked) != null)
            {
                SetControlStatus(false, false, false);
            }
            else
            {
                SetControlStatus(
                    false,
                    false,
                    true);
            }

            ignoreEvent = false;
        }

        protected override void UpdateValidationResult()
        {
        }

        protected override void SetNoneModeControlValue()
        {
            ignoreEvent = true;
            SelectedObject sourceSEMObjects = selectObject as SelectedObject;
            var Item = sourceSEMObjects.ActiveObject as PhoenixOrderItem;
            txtKeywordName.SetSource(sourceSEMObjects);
            txtPrice.SetSource(sourceSEMObjects);
            cbPaused.Text = null;
            lblCampName.Text = string.Empty;
            lblAdgroupName.Text = string.Empty;
            // Zero stars clears the quality picture when nothing is selected.
            PhoenixObjectUtils.SetQualityStars(0, imgQuality, qualityTooltips);
            // In none mode every control is disabled.
            SetControlStatus(false, false, false);
            ignoreEvent = false;
        }
        /// <summary>
        /// Loads controls the same way as multiple mode: shared price via SetKeywordPrice, a blank
        /// pause combo when GetPaused is empty, and only pause and bid enabled unless something is
        /// locked.
        /// </summary>
        protected override void SetAllModeControlValue()
        {
            ignoreEvent = true;
            SelectedObject sourceSEMObjects = selectObject as SelectedObject;
            PhoenixOrderItem keyObj = (sourceSEMObjects.ActiveObject as PhoenixOrderItem);
            txtKeywordName.SetSource(sourceSEMObjects);
            txtPrice.SetKeywordPrice(sourceSEMObjects);
            string pausedText = PhoenixObjectUtils.GetPaused(sourceSEMObjects);
            cbPaused.Text = string.IsNullOrEmpty(pausedText) ? null : pausedText;
            if (GetSelectedIdeaItems != null)
            {
                this.SetQualityStars(GetSelectedIdeaItems(), imgQuality, qualityTooltips);
            }
            else
            {
                PhoenixObjectUtils.SetQualityStars(keyObj.Quality, imgQuality, qualityTooltips);
            }
            lblCampName.Text = GetCampaignName(sourceSEMObjects);
            lblAdgroupName.Text = GetAdGroupName(sourceSEMObjects);
            if (sourceSEMObjects.SEMObjects.Find(SEMObjectDesignUtils.IsLocked) != null)
            {
                SetControlStatus(false, false, false);
            }
            else
            {
                SetControlStatus(false, false, true);
            }

            ignoreEvent = false;
        }

        /// <summary>
        /// name enables the keyword name box and nameReadOnly makes it read-only; the pause box and
        /// bid box share one enabled state given by commonStatus.
        /// </summary>
        private void SetControlStatus(bool name, bool nameReadOnly, bool commonStatus)
        {
            // Skips the update once the panel is disposed, so no properties are set on released
            // controls.
            if (!IsDisposed)
            {
                txtKeywordName.ReadOnly = nameReadOnly;
                txtKeywordName.Enabled = name;
                cbPaused.Enabled = txtPrice.Enabled = commonStatus;
            }
        }

        public override void SelectedEditorControl(string propertyName)
        {
            // Enum.Parse throws for a name that is not a PhoenixKeywordProperty member. Valid
            // names without a matching control pass null to the base overload.
            PhoenixKeywordProperty keywordProperty = (PhoenixKeywordProperty)Enum.Parse(typeof(PhoenixKeywordProperty), propertyName);
            Control ctrl;
            switch (keywordProperty)
            {
                case PhoenixKeywordProperty.Keyword:
                    ctrl = this.txtKeywordName;
                    break;
                case PhoenixKeywordProperty.Price:
                    ctrl = this.txtPrice;
                    break;
                case PhoenixKeywordProperty.Pause:
                    ctrl = this.cbPaused;
                    break;
                default:
                    ctrl = null;
                    break;
            }

            SelectedEditorControl(ctrl);
        }

        /// <summary>
        /// 返回关键字默认文字信息（以尖括号包裹）
        /// </summary>
        /// <param name="keyword">关键字</param>
        /// <returns>关键字默认文字信息（以尖括号包裹）</returns>
        private string GetKeywordDefaultPrice(SEMObjectBase keyword)
        {
            // A null keyword yields the resource default text built around "0.00".
            if (keyword == null)
            {
                return SR.Keyword_Editor_MaxPrice_Default("0.00");
            }

            PhoenixAdGroup phoenixAdGroup = keyword.Parent as PhoenixAdGroup;
            if (phoenixAdGroup != null)
            {
                // Uses the parent ad group's MaxPrice formatted by GetAdGroupPrice, wrapped in
                // angle brackets; a keyword with any other parent gets the "0.00" default text.
                return "<" + PhoenixObjectUtils.GetAdGroupPrice(phoenixAdGroup.MaxPrice) + ">";
            }
            return SR.Keyword_Editor_MaxPrice_Default("0.00");
        }

        /// <summary>
        /// 返回多选状态关键字默认文字信息（以尖括号包裹）：如选中对象的出价都相同且不是为空，则返回该出价；否则返回单元出价，或0.00
        /// </summary>
        /// <param name="semObjs">选中对象列表</param>
        /// <returns>关键字默认文字信息（以尖括号包裹）：如选中对象的出价都相同且不是为空，则返回该出价；否则返回单元出价，或0.00</returns>
        private string GetMulKeywordDefaultPrice(IList<SEMObjectBase> semObjs)
        {
            // Every element must be a PhoenixOrderItem, since the foreach casts to it. An empty
            // list leaves result null and returns "<0.00>".
            if (semObjs == null)
            {
                return "0.00";
            }
            int index = 0;
            double? result = null;
            double? keywordPrice = null;
            foreach (PhoenixOrderItem keyword in semObjs)
            {
                // A keyword with no own price inherits its ad group's MaxPrice, and a null
                // MaxPrice counts as 0. Example: prices 1.5 and null, with a group MaxPrice of
                // 1.5, both compare as 1.5 and give "<1.50>".
                if (keyword.Price != null)
                {
                    keywordPrice = keyword.Price;
                }
                else if (keyword.Parent is PhoenixAdGroup)
                {
                    keywordPrice = (keyword.Parent as PhoenixAdGroup).MaxPrice;
                    keywordPrice = keywordPrice == null ? 0 : keywordPrice;
                }
                else
                {
                    return "0.00";
                }

                if (index++ == 0)
                {
                    result = keywordPrice;
                }
                else
                {
                    // Any mismatch returns plain "0.00" without brackets. Example: 1.5 and 2.0
                    // gives "0.00".
                    if (result != keywordPrice)
                        return "0.00";
                }

            }

            return "<" + ((result == null) ? "0.00" : ((double)result).ToString("0.00")) + ">";
        }

        /// <summary>
        /// 返回多选状态关键字离开焦点后默认文字信息（以尖括号包裹）：如选中对象的单元一致返回，否则"多个值"
        /// </summary>
        /// <param name="semObjs">选中对象列表</param>
        /// <returns>关键字默认文字信息（以尖括号包裹）：如选中对象的单元一致返回，否则"多个值"</returns>
        private string GetMulKeywordDefaultLeavePrice(IList<SEMObjectBase> semObjs)
        {
            if (semObjs == null)
            {
                return "0.00";
            }
            PhoenixAdGroup phoenixAdGroup;
            double? adPrice = null;
            double? keywordPrice = null;
            // First() throws on an empty list, so callers must pass at least one object. The first
            // object's group price is the reference, and it is compared with itself in the loop.
            phoenixAdGroup = semObjs.First().Parent as PhoenixAdGroup;
            if (phoenixAdGroup != null)
            {
                adPrice = phoenixAdGroup.MaxPrice;
            }

            foreach (SEMObjectBase selected in semObjs)
            {
                phoenixAdGroup = selected.Parent as PhoenixAdGroup;
                if (phoenixAdGroup != null)
                {
                    keywordPrice = phoenixAdGroup.MaxPrice;
                }
                else
                {
                    return "0.00";
                }

                // Example: group MaxPrices 2 and 2 give "<2.00>"; 2 and 3 give the multi-selected
                // text. A selected object whose parent is not an ad group returns "0.00".
                if (keywordPrice != adPrice)
                {
                    return SR.Editor_MultiSelected_Value;
                }
            }

            return "<" + ((adPrice == null) ? "0.00" : ((double)adPrice).ToString("0.00")) + ">";

        }

        private void txtPrice_TextChanged(object sender, EventArgs e)
        {
        }

        private void SetQualityStars(List<AOIdeaItemBase> items, PictureBox keywordQualityPicbox, ToolTip qualityTips)
        {
            // Compares the stars of every item with the first item's. Example: values 3 and 3 show
            // 3 stars; 3 and null show 0 stars.
            int index = 0;
            int? lastStars = null;
            int? currentStars = null;
            foreach (AOIdeaItemBase itemBase in items)
            {
                // A missing quality value is taken as null, as in the grid's quality column.
                currentStars = itemBase.Properties.ContainsKey("showqstat") ? (int?)itemBase["showqstat"] : null;
                // index is 0 only for the first item, which sets the reference value.
                if (index++ == 0)
                {
                    lastStars = currentStars;
                }
                else if (!lastStars.Equals(currentStars))
                {
                    PhoenixObjectUtils.SetQualityStars(0, keywordQualityPicbox, qualityTips);
                    return;
                }
            }

            // An empty list passes null, as no item set lastStars.
            PhoenixObjectUtils.SetQualityStars(lastStars, keywordQualityPicbox, qualityTips);
        }

        /// <summary>
        /// 获取当前所选的所有单元中推广计划的名称
        /// </summary>
        private string GetCampaignName(SelectedObject sourceSEMObjects)
        {
            // Returns the shared CampaignName when every selected keyword has the same one. If any
            // name differs, it returns the multi-selected text. An empty selection gives an empty
            // string. Example: "A", "A" gives "A"; "A", "B" gives the multi-selected text.
            int index = 0;
            string currName = string.Empty;
            string nextName = string.Empty;
            foreach (PhoenixOrderItem keyword in sourceSEMObjects.SEMObjects)
            {
                nextName = keyword.CampaignName;
                if (index++ == 0)
                {
                    currName = nextName;
                }
                else
                {
                    if (currName != nextName)
                        return SR.Editor_MultiSelected_Value;
                }
            }
            return currName;
            
        }

        /// <summary>
        /// 获取当前所选的所有单元中单元的名称
        /// </summary>
        private string GetAdGroupName(SelectedObject sourceSEMObjects)
        {
            // Same comparison as GetCampaignName, applied to AdGroupName, with the same results
            // for shared, differing and empty selections.
            int index = 0;
            string currName = string.Empty;
            string nextName = string.Empty;
            foreach (PhoenixOrderItem keyword in sourceSEMObjects.SEMObjects)
            {
                nextName = keyword.AdGroupName;
                if (index++ == 0)
                {
                    currName = nextName;
                }
                else
                {
                    if (currName != nextName)
                        return SR.Editor_MultiSelected_Value;
                }
            }

            return currName;

        }
    }
}
