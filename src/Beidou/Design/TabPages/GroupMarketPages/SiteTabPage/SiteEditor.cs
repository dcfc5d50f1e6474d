/*
 * Edits the URL and price of one or more selected site objects. The base editor picks one of the
 * four Set…ModeControlValue methods for the selection mode; each binds both boxes to the
 * selection, keeps ignoreEvent true while binding, enables the price box according to lock state,
 * and ends with UpdateSiteInputStatus to decide whether the URL is editable. Edits return through
 * SetProperty, which also resets TradeId when the URL changes and refreshes the boxes. When the
 * URL box is left, txtSite_LeavedCallback scans the excluded-site lists of the selected sites'
 * parent ad groups and, after confirmation, marks matching entries deleted.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using GarveRel.PhoenixManagementObjects.Design;
using GarveRel.SEMObjects.Design;
using GarveRel.SEMObjectManagement;
using GarveRel.SEMObjects;
using GarveRel.Beidou.Entity;
using GarveRel.Beidou.Design.TabPages.ExcludeWordTabPage;

namespace GarveRel.Beidou.Design.TabPages.GroupMarketPages.SiteTabPage
{
    public partial class SiteEditor : SEMObjectGenericNoControlEditorBase
    {
        /// <summary>
        /// 最大高度
        /// </summary>
        private const int MaxHeight = 325;

        /// <summary>
        /// 最小高度
        /// </summary>
        private const int MinHeight = 300;

        /// <summary>
        /// Prompt shown by txtSite_LeavedCallback when the typed URL already appears in an
        /// excluded-site list; it asks whether to delete those entries and add the site.
        /// </summary>
        private string tipText = "该网站已存在于\"过滤网站\"列表中，是否确定从\"过滤网站\"列表中删除并添加？";

        /// <summary>
        /// Builds only the controls: BindControlData is not called and neither box gets a
        /// PropertyName.
        /// </summary>
        public SiteEditor()
            : base()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="sourceSEMObjs">源对象</param>
        /// <param name="parentSource">父源对象</param>
        public SiteEditor(SelectedObject sourceSEMObjs, QuickEditorSourceObject parentSource)
            : base(sourceSEMObjs, parentSource)
        {
            // Must run before the two lines below, which touch txtSite and txtPrice; they are null
            // until InitializeComponent creates them.
            InitializeComponent();
            BindControlData();
            // Each box stores its entry under the site property it edits.
            txtSite.PropertyName = BeidouSiteProperty.URL.ToString();
            txtPrice.PropertyName = BeidouSiteProperty.Price.ToString();
        }

        /// <summary>
        /// Must be set before txtSite_LeavedCallback runs, which hit-tests the mouse against this
        /// control's children.
        /// </summary>
        public Control ParentPage { get; set; }

        protected override void SetProperty(object obj, string propertyName, object currentValue)
        {
            // The value is stored before anything else; an empty property name returns without the
            // TradeId reset or the control refresh.
            base.SetProperty(obj, propertyName, currentValue);
            if (string.IsNullOrEmpty(propertyName)) return;

            // Changing the URL makes the earlier trade link invalid, so TradeId is reset to -1
            // ("no trade") with it, as the grid does; the price is left as it is.
            if (propertyName.Equals(BeidouSiteProperty.URL.ToString()))
                base.SetProperty(obj, BeidouSiteProperty.TradeId.ToString(), -1L);
            // Runs after both writes, so a URL change shows the new URL and the reset TradeId
            // together.
            SetControlValue();
        }

        /// <summary>
        /// Wraps an inherited price in angle brackets, e.g. an inherited "0.5" is returned as
        /// "&lt;0.5&gt;"; a price set on the site itself is returned unchanged.
        /// </summary>
        private string GetSiteDefaultPrice(SEMObjectBase site)
        {
            bool isInherited = false;
            string price = null;
            string tipMsg = null;
            price = BeidouObjectUtils.GetBeidouSitePrice(site as BeidouSite, out isInherited, out tipMsg);
            if (isInherited)
            {
                return "<" + price + ">";
            }
            else
                return price;
        }

        /// <summary>
        /// Returns the one price all selected sites share, or SR.Editor_MultiSelected_Value as soon
        /// as one differs: prices "1.0","1.0" give "1.0", while "1.0","2.0" return the multi-value
        /// text at the second item. An empty list returns null; no inheritance brackets are added.
        /// </summary>
        private string GetMulSiteDefaultPrice(IList<SEMObjectBase> semObjs)
        {
            int count = 0;
            string firstPrice = null;
            string price = null;
            foreach (SEMObjectBase sem in semObjs)
            {
                price = BeidouObjectUtils.GetBeidouSitePrice(sem as BeidouSite);
                // Post-increment makes this true only for the first site, which sets the value the
                // others are compared against.
                if (count++ == 0)
                {
                    firstPrice = price;
                    continue;
                }
                else if (firstPrice != price)
                    return SR.Editor_MultiSelected_Value;
            }
            return firstPrice;
        }

        private string GetMulSiteDefaultLeavePrice(IList<SEMObjectBase> semObjs)
        {
            return GetMulSiteDefaultPrice(semObjs);
        }

        private void txtSite_LeavedCallback(string obj)
        {
            // The duplicate check runs only when the cursor is over a child control of ParentPage
            // at the moment the box is left.
            if (this.ParentPage.GetChildAtPoint(this.ParentPage.PointToClient(MousePosition)) == null)
                return;
            if (this.selectObject == null
                || (this.selectObject as SelectedObject ).SEMObjects == null)
                return;

            BeidouAdGroup tempAdGroup = null;

            string url = txtSite.Text;
            List<SEMObjectBase> matchedExcludeSites = new List<SEMObjectBase>();
            // Grouping by parent scans each ad group's excluded list once, even when several
            // selected sites share that group; each parent is cast to BeidouAdGroup.
            var sites = (this.selectObject as SelectedObject ).SEMObjects.
                GroupBy(j => j.Parent);
            foreach (var changesItem in sites)
            {
                tempAdGroup = changesItem.Key as BeidouAdGroup;
                // Entries already marked Delete are skipped, and URLs must match exactly,
                // including case.
                matchedExcludeSites.AddRange(tempAdGroup.AdgroupExcludeSite
                    .Where(j => j.LocalStatus != SEMObjectStatus.Delete && j.URL.Equals(url))
                    .Cast<SEMObjectBase>());
            }

            if (matchedExcludeSites.Count > 0)
            {
                // The dialog is disposed when the using block ends; only OK changes the excluded
                // list, and one call marks matches from every ad group.
                using (MsgForm msgform = new MsgForm(MsgFormMode.SiteAdd))
                {
                    DialogResult dr = msgform.Show(tipText);
                    if (dr == DialogResult.OK)
                        SEMObjectManagementManager.Manager.UpdateObjectsWithDiffParent(matchedExcludeSites, "LocalStatus", SEMObjectStatus.Delete);
                }
            }
             

        }

        private void TextBox_TextChanged(object sender, EventArgs e)
        {
            UpdateInputTextCount();
        }

        protected override void OnSEMObjectPropertyChanged()
        {
            // The count is refreshed before the base class handles the change.
            UpdateInputTextCount();
            base.OnSEMObjectPropertyChanged();
        }

        private void txtSite_GotFocus(object sender, EventArgs e)
        {
            // Clears the box only while it shows its default text, so typing starts from empty; a
            // real value is left as is.
            if (this.txtSite.Text == this.txtSite.GetDefaultText())
            {
                this.txtSite.Text = string.Empty;
            }

        }

        private void txtPrice_GotFocus(object sender, EventArgs e)
        {
            // Same rule as txtSite_GotFocus, applied to the price box.
            if (this.txtPrice.Text == this.txtPrice.GetDefaultText())
            {
                this.txtPrice.Text = string.Empty;
            }
        }

        protected override void SetSingleModeControlValue()
        {
            this.ignoreEvent = true;

            SelectedObject selectObj = this.selectObject as SelectedObject;
            BeidouSite site = selectObj.ActiveObject as BeidouSite;

            this.txtSite.SetSource(selectObj);
            this.txtPrice.SetSource(selectObj);

            // A locked site disables the price box; otherwise it is enabled.
            if (SEMObjectDesignUtils.IsLocked(site))
            {
                SetControlStatus(false, false);
                SetLinkButtonStatus(false);
            }
            else
            {
                SetControlStatus(true, site.LocalStatus != SEMObjectStatus.Original);
                SetLinkButtonStatus(true);
            }
            this.ignoreEvent = false;
            this.UpdateSiteInputStatus();
        }

        /// <summary>
        /// Unlike single mode, the price box is filled through BeidouSetSitePrice, and one locked
        /// site anywhere in the selection disables the price box for all.
        /// </summary>
        protected override void SetMultipleModeControlValue()
        {
            this.ignoreEvent = true;

            SelectedObject selectObj = this.selectObject as SelectedObject;
            BeidouSite site = selectObj.ActiveObject as BeidouSite;
            this.txtPrice.BeidouSetSitePrice(selectObj);
            this.txtSite.SetSource(selectObj);

            // Find returns the first locked object, or null when none is locked.
            if (selectObj.SEMObjects.Find(SEMObjectDesignUtils.IsLocked) == null)
            {
                SetControlStatus(true, false);
                SetLinkButtonStatus(true);
            }
            else
            {
                SetControlStatus(false, false);
                SetLinkButtonStatus(false);
            }

            this.ignoreEvent = false;
            this.UpdateSiteInputStatus();
        }

        /// <summary>
        /// With nothing to edit, the price box is disabled; UpdateSiteInputStatus still decides the
        /// URL box's state.
        /// </summary>
        protected override void SetNoneModeControlValue()
        {
            this.ignoreEvent = true;

            SelectedObject selectObj = this.selectObject as SelectedObject;
            this.txtPrice.SetSource(selectObj);
            this.txtSite.SetSource(selectObj);

            this.SetControlStatus(false, true);

            SetLinkButtonStatus(false);

            this.ignoreEvent = false;
            this.UpdateSiteInputStatus();
        }

        /// <summary>
        /// Binds and enables the controls the same way as multiple mode.
        /// </summary>
        protected override void SetAllModeControlValue()
        {
            this.ignoreEvent = true;

            SelectedObject selectObj = this.selectObject as SelectedObject;
            BeidouSite site = selectObj.ActiveObject as BeidouSite;

            this.txtPrice.BeidouSetSitePrice(selectObj);
            this.txtSite.SetSource(selectObj);

            if (selectObj.SEMObjects.Find(SEMObjectDesignUtils.IsLocked) == null)
            {
                SetControlStatus(true, false);
                SetLinkButtonStatus(true);
            }
            else
            {
                SetControlStatus(false, false);
                SetLinkButtonStatus(false);
            }
            this.ignoreEvent = false;
            this.UpdateSiteInputStatus();
        }

        private void UpdateInputTextCount()
        {
        }

        /// <summary>
        /// Sets only the price box's Enabled state; the URL box's editability is set by
        /// UpdateSiteInputStatus instead.
        /// </summary>
        private void SetControlStatus(bool commonStatus, bool nameReadOnly)
        {
            this.txtPrice.Enabled = commonStatus;

            this.UpdateInputTextCount();
        }

        private void SetLinkButtonStatus(bool status)
        {
        }

        private void SetOldValueControl(string value)
        {
        }

        private void RefreshControlLayout()
        {
            // Resets the height to MinHeight, 300.
            this.Height = MinHeight;
        }

        public override void SelectedEditorControl(string propertyName)
        {
            // Enum.Parse throws for a name that is not a BeidouSiteProperty member; members other
            // than URL and Price reach the base with a null control.
            BeidouSiteProperty property = (BeidouSiteProperty)Enum.Parse(typeof(BeidouSiteProperty), propertyName);
            Control control = null;
            switch (property)
            {
                case BeidouSiteProperty.URL:
                    control = txtSite;
                    break;
                case BeidouSiteProperty.Price:
                    control = txtPrice;
                    break;
                default:
                    break;
            }
            base.SelectedEditorControl(control);
        }

        private void lblReplaceText_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
        }

        private void lblAdvancedUrl_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
        }

        private void lblAppendText_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
        }

        #region IAdvanceEditor 成员

        public override void ShowAdvancedReplaceText()
        {
            // These advanced-action entry points call the link handlers directly, passing null
            // sender and event args.
            lblReplaceText_LinkClicked(null, null);
        }

        public override void ShowAdvancedAppendText()
        {
            lblAppendText_LinkClicked(null, null);
        }

        public override void ShowAdvancedUrl()
        {
            lblAdvancedUrl_LinkClicked(null, null);
        }

        #endregion

        private void llbInsKeyTitle_Click(object sender, EventArgs e)
        {
            // Inserts the keyword character into the URL box at the caret.
            this.txtSite.InputKeywordChar();
        }

        private void llbInsEntTitle_Click(object sender, EventArgs e)
        {
            // Inserts the enter character into the URL box.
            this.txtSite.InputEnterChar();
        }

        /// <summary>
        /// 根据对象状态决定过滤网站是否可编辑：原有对象和修改对象可编辑
        /// </summary>
        private void UpdateSiteInputStatus()
        {
            // No selection, or an empty one, leaves the URL box read-only.
            if (!(this.selectObject is SelectedObject) ||
                (this.selectObject as SelectedObject).SEMObjects == null ||
                (this.selectObject as SelectedObject).SEMObjects.Count == 0)
            {
                this.txtSite.ReadOnly = true;
                return;
            }

            foreach (SEMObjectBase site in (this.selectObject as SelectedObject).SEMObjects)
            {
                // A single selected site that is new or deleted makes the box read-only for the
                // whole selection; the URL can be edited only when every site is unchanged or
                // changed.
                if (site.LocalStatus != SEMObjectStatus.Original && site.LocalStatus != SEMObjectStatus.Changed)
                {
                    this.txtSite.ReadOnly = true;
                    return;
                }
            }

            // Reached only when every selected site is Original or Changed.
            this.txtSite.ReadOnly = false;
        }

        /// <summary>
        /// 释放资源
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Child components are released only on the disposing path; the culture-changed
            // unsubscribe runs on both paths, before the base dispose.
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.UnsubscribeCultureChangedEvent();
            base.Dispose(disposing);
        }
    }
}
