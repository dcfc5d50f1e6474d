/*
 * Edits one or more ads: seven text editors are each bound to an ad property, a combo box sets the
 * pause state, and a preview control mirrors the text being typed. The constructor builds the
 * controls, gives each editor its property name, and creates the PC URL state controller and the
 * preview tool. The base class then calls one of the Set*ModeControlValue overrides, chosen by
 * selection mode. Each of them raises ignoreEvent, pushes the selection into every editor and the
 * preview, and then sets the status label, pause text, stored online URLs and whether controls are
 * enabled. Text edits and property changes both go through UpdateInputTextCount, which refreshes
 * the byte counters and, in single mode, the live preview.
 */
using System;
using System.Windows.Forms;
using GarveRel.SEMObjects;
using GarveRel.SEMObjects.Design;
using GarveRel.Shared.CultureChanger;
using GarveRel.Shared;
using GarveRel.PhoenixManagementObjects.MaterialStatus;
using System.Collections.Generic;
using System.Linq;
using GarveRel.Shared.TraceManage;

namespace GarveRel.PhoenixManagementObjects.Design
{
    /// <summary>
    /// Panel for editing the advertisement.
    /// </summary>
    public partial class PhoenixUnionAdEditor : SEMObjectGenericNoControlEditorBase
    {
        /// <summary>
        /// These two hosts are compared with the first domain parsed from a mobile link URL, and
        /// each one picks a different part of that URL for the mobile show URL.
        /// </summary>
        private const string UNSUPPORTED_DOMAIN_SITEAPP = "siteapp.baidu.com";
        private const string UNSUPPORTED_DOMAIN_PAGE = "page.baidu.com";

        private SEMObjectInputTypePropertyEditor[] _normalEdits;
        private SEMObjectInputTypePropertyEditor[] _urlEdits;

        /// <summary>
        /// Wraps only the PC URL table row; its Visible value decides whether the PC online buttons
        /// can show and whether ResizePanelSize adds that row's height.
        /// </summary>
        private UIControlStateControler _pcUrlStateControler;

        /// <summary>
        /// Online URL values of the single active ad; multi and none modes reset them to empty,
        /// which hides the matching online buttons.
        /// </summary>
        private string _oldLinkUrl = string.Empty;
        private string _oldMLinkUrl = string.Empty;
        private string _oldShowUrl = string.Empty;
        private string _oldMShowUrl = string.Empty;

        /// <summary>
        /// Null when selectObject is not a SelectedObject, and the handlers below use it without a
        /// null check.
        /// </summary>
        private SelectedObject SelectedObject { get { return this.selectObject as SelectedObject; } }
        /// <summary>
        /// Construction of PhoenixUnionAdEditor.
        /// </summary>
        /// <param name="sourceSEMObjs">current source selected.</param>
        /// <param name="parentSource">parent of current source selected.</param>
        public PhoenixUnionAdEditor(SelectedObject sourceSEMObjs, QuickEditorSourceObject parentSource) : base(sourceSEMObjs, parentSource)
        {
            // InitializeComponent must run first so the editor fields exist before InitControls
            // assigns their property names.
            InitializeComponent();
            InitControls();
            BindControlData();

            this.SEMObjectPropertyUpdate = new PhoenixAdPropertyUpdate();
        }

        private void InitControls()
        {
            // AllEdits is the list SetAllControlValue walks to push the current selection into
            // each editor, so a new editor must be added here to be refreshed.
            this.AllEdits = new SEMObjectInputTypePropertyEditor[]
                            {
                                this.txtTitle,
                                this.txtDescription1,
                                this.txtDescription2,
                                this.txtLinkUrl,
                                this.txtShowUrl,
                                this.txtMLinkUrl,
                                this.txtMShowUrl
                            };
            this._normalEdits = new SEMObjectInputTypePropertyEditor[]
                            {
                                this.txtTitle,
                                this.txtDescription1,
                                this.txtDescription2,
                                this.txtShowUrl,
                                this.txtMShowUrl
                            };
            this._urlEdits = new SEMObjectInputTypePropertyEditor[]
            {
                this.txtLinkUrl,
                this.txtMLinkUrl,
            };

            // Each box shows and stores the ad property it edits.
            this.txtTitle.PropertyName = PhoenixAdProperty.Title.ToString();
            this.txtDescription1.PropertyName = PhoenixAdProperty.Description1.ToString();
            this.txtDescription2.PropertyName = PhoenixAdProperty.Description2.ToString();
            this.txtLinkUrl.PropertyName = PhoenixAdProperty.PCLinkUrl.ToString();
            this.txtShowUrl.PropertyName = PhoenixAdProperty.PCShowUrl.ToString();
            this.txtMLinkUrl.PropertyName = PhoenixAdProperty.MobileLinkUrl.ToString();
            this.txtMShowUrl.PropertyName = PhoenixAdProperty.MobileShowUrl.ToString();
            // Sets the placeholder texts; CultureChangedHandler calls it again so the placeholders
            // follow the active culture.
            this.SetEditText();

            InitUrlControls();
            InitAdPreview();
        }

        /// <summary>
        /// Shared with the normalAdPreview control in InitAdPreview, so values set on this tool are
        /// what UpdatePreview draws.
        /// </summary>
        private NormalAdPreviewTool NormalAdPreviewTool
        {
            get;
            set;
        }
        private void InitAdPreview()
        {
            this.NormalAdPreviewTool = new NormalAdPreviewTool();
            this.normalAdPreview.NormalAdPreviewTool = this.NormalAdPreviewTool;
        }
        protected override void CultureChangedHandler(object sender, GarveRel.Shared.CultureChanger.CultureChangeEvent e)
        {
            // The base handler runs only while the panel is visible, but the strings, placeholders
            // and combo items below are reloaded in every case.
            if (this.Visible)
            {
                base.CultureChangedHandler(sender, e);
            }

            GarveRel.Shared.CultureChanger.CultureChanger.Instance.ApplyCultureToForm(this);
            PhoenixObjectUtils.ReLoadStringValues();
            this.SetEditText();
            // Items are cleared before PAUSED is re-added, otherwise the reloaded culture strings
            // would be appended after the old ones.
            this.cbPaused.Items.Clear();
            this.cbPaused.Items.AddRange(PhoenixObjectUtils.PAUSED);
            this.UpdateControlValue();
        }

        private void SetEditText()
        {
            this.txtTitle.DefaultSingleDisplayText = SR.Ad_Editor_Public_Default;
            this.txtTitle.DefaultMultiDisplayText = SR.Editor_MultiSelected_Value;

            this.txtDescription1.DefaultSingleDisplayText = SR.Ad_Editor_Public_Default;
            this.txtDescription1.DefaultMultiDisplayText = SR.Editor_MultiSelected_Value;

            this.txtDescription2.DefaultSingleDisplayText = SR.Ad_Editor_Public_Default;
            this.txtDescription2.DefaultMultiDisplayText = SR.Editor_MultiSelected_Value;

            this.txtShowUrl.DefaultSingleDisplayText = SR.Ad_Editor_ShowUrl_Default;
            this.txtShowUrl.DefaultMultiDisplayText = SR.Editor_MultiSelected_Value;

            this.txtLinkUrl.DefaultSingleDisplayText = SR.Ad_Editor_LinkUrl_Default;
            this.txtLinkUrl.DefaultMultiDisplayText = SR.Editor_MultiSelected_Value;

            this.txtMShowUrl.DefaultSingleDisplayText = SR.Ad_Editor_ShowUrl_Default;
            this.txtMShowUrl.DefaultMultiDisplayText = SR.Editor_MultiSelected_Value;

            this.txtMLinkUrl.DefaultSingleDisplayText = SR.Ad_Editor_LinkUrl_Default;
            this.txtMLinkUrl.DefaultMultiDisplayText = SR.Editor_MultiSelected_Value;
        }

        /// <summary>
        /// Copies a domain into the PC show URL only when no target ad has one. Because &amp;&amp;
        /// binds tighter than ||, the test reads as (single mode and the active ad's PCShowUrl is
        /// empty) or (a multi mode and zero selected ads have a PCShowUrl); in Empty mode nothing
        /// happens.
        /// </summary>
        private void txtLinkUrl_Leave(object sender, EventArgs e)
        {
            SelectedObject so = this.SelectedObject;
            if (SelectedObject.SelectMode == SourceMode.SingleSelected 
                && string.IsNullOrEmpty((SelectedObject.ActiveObject as PhoenixAd).PCShowUrl)
                || ((SelectedObject.SelectMode == SourceMode.MultiSelected || SelectedObject.SelectMode == SourceMode.MultiSelectedAll)
                && so.SEMObjects.Count(
                item => !string.IsNullOrEmpty((item as PhoenixAd).PCShowUrl)) == 0))
            {
                UpdatePCShowUrlByLinkUrl(this.txtLinkUrl, this.txtShowUrl);
            }
        }

        /// <summary>
        /// Same rule as txtLinkUrl_Leave, applied to MobileShowUrl and the mobile editors.
        /// </summary>
        private void txtMLinkUrl_Leave(object sender, EventArgs e)
        {
            SelectedObject so = this.SelectedObject;
            if (SelectedObject.SelectMode == SourceMode.SingleSelected
                && string.IsNullOrEmpty((SelectedObject.ActiveObject as PhoenixAd).MobileShowUrl)
                || ((SelectedObject.SelectMode == SourceMode.MultiSelected || SelectedObject.SelectMode == SourceMode.MultiSelectedAll)
                && so.SEMObjects.Count(
                item => !string.IsNullOrEmpty((item as PhoenixAd).MobileShowUrl)) == 0))
            {
                UpdateMShowUrlByMLinkUrl(this.txtMLinkUrl, this.txtMShowUrl);
            }
        }

        /// <summary>
        /// update pc showurl
        /// </summary>
        private void UpdatePCShowUrlByLinkUrl(SEMObjectInputTypePropertyEditor editlinkUrl, SEMObjectInputTypePropertyEditor editShowUrl)
        {
            // The link text is trimmed and given an http prefix before parsing, so a bare host can
            // still yield a domain; a null or empty domain leaves the show URL unchanged.
            string domain = PhoenixObjectUtils.GetUrlDomain(editlinkUrl.CurrentString.Trim().AutoHttpPrefix());
            if (!string.IsNullOrEmpty(domain))
            {
                editShowUrl.Text = domain.AutoRemoveHttpPrefix();
                // Setting Text alone only changes the box; ReportCurrentValue is called so the
                // editor reports the new value as its current one.
                editShowUrl.ReportCurrentValue();
            }
        }

        /// <summary>
        /// update mobile showurl
        /// </summary>
        private void UpdateMShowUrlByMLinkUrl(SEMObjectInputTypePropertyEditor editlinkUrl, SEMObjectInputTypePropertyEditor editShowUrl)
        {
            string url = editlinkUrl.CurrentString.Trim().AutoHttpPrefix();
            string firstDomain;
            string secondDomain;
            string trimmedUrl;
            // When parsing fails, the mobile show URL stays as it was.
            if (PhoenixObjectUtils.TryGetUrlFirstAndSecondDomain(url, out firstDomain, out secondDomain, out trimmedUrl))
            {
                string result;
                // The first domain picks the result: siteapp.baidu.com keeps the whole trimmed
                // URL, page.baidu.com uses the second domain, and any other host uses the first
                // domain, each with its http prefix removed.
                if (firstDomain == UNSUPPORTED_DOMAIN_SITEAPP)
                {
                    result = trimmedUrl.AutoRemoveHttpPrefix();
                }
                else if (firstDomain == UNSUPPORTED_DOMAIN_PAGE)
                {
                    result = secondDomain.AutoRemoveHttpPrefix();
                }
                else
                {
                    result = firstDomain.AutoRemoveHttpPrefix();
                }
                editShowUrl.Text = result;
                editShowUrl.ReportCurrentValue();
            }
        }

        private void TextBox_TextChanged(object sender, EventArgs e)
        {
            UpdateInputTextCount();
        }

        private void cbPaused_SelectedIndexChanged(object sender, EventArgs e)
        {
            // ignoreEvent is raised while controls are filled from code, so setting cbPaused.Text
            // there does not write a pause value back to the ads.
            if (this.ignoreEvent)
            {
                return;
            }

            SelectedObject selectedObject = this.selectObject as SelectedObject;
            PhoenixAd ad = selectedObject.ActiveObject as PhoenixAd;

            // Outside the two multi-select modes, a pause value equal to the active ad's value is
            // skipped; in multi modes SetProperty is always called, since the combo text need not
            // match every ad.
            if ((selectedObject.SelectMode != SourceMode.MultiSelected && selectedObject.SelectMode != SourceMode.MultiSelectedAll) 
                && ad.Pause == PhoenixObjectUtils.GetPaused(this.cbPaused.Text))
            {
                return;
            }
            this.SetProperty(PhoenixAdProperty.Pause, PhoenixObjectUtils.GetPaused(this.cbPaused.Text));
            // Records the change under this editor's type name and the Pause property name.
            TraceUtils.GetInstance().TraceCommand(this.GetType().Name, PhoenixAdProperty.Pause.ToString());
        }

        protected override void OnSEMObjectPropertyChanged()
        {
            // Counters are refreshed before the base notification runs.
            UpdateInputTextCount();

            base.OnSEMObjectPropertyChanged();
        }

        private void edit_GotFocus(object sender, EventArgs e)
        {
            SEMObjectInputTypePropertyEditor edit = sender as SEMObjectInputTypePropertyEditor;
            // Clears the placeholder on focus, so typing does not start after the default text;
            // text that differs from GetDefaultText is kept.
            if (edit.Text == edit.GetDefaultText())
            {
                edit.Text = string.Empty;
            }
        }

        /// <summary>
        /// 初始化Pc url状态控件
        /// </summary>
        private void InitUrlControls()
        {
            // Only the PC URL row is put under state control; the mobile URL row is not part of
            // it.
            _pcUrlStateControler = new UIControlStateControler(new Control[] 
            { 
                this.tableLayoutPanelPCUrl 
            });
        }

        /// <summary>
        /// 根据投放设备，检查Ur是否需要，更新Url状态控件
        /// </summary>
        private void UpdateUrlControlsState()
        {
            // With nothing selected, the PC URL row is switched on.
            if (SelectedObject.SelectMode == SourceMode.Empty)
            {
                _pcUrlStateControler.SetControlsState(true);
                return;
            }

            // Collects the distinct campaign devices of the selected ads, and
            // DeviceUtils.CheckPCUrlNeeded turns that set into the on or off state of the PC URL
            // row.
            var deviceStatusCol = (from obj in SelectedObject.SEMObjects
                                   select (obj as PhoenixAd).CampaignDevice).Distinct();
            if (deviceStatusCol != null)
            {
                _pcUrlStateControler.SetControlsState(DeviceUtils.CheckPCUrlNeeded(deviceStatusCol));
            }
        }

        private void AdjustOnlineBtnsVisibility()
        {
            // PC buttons need both a visible PC URL row and a stored online value; mobile buttons
            // need only the value.
            btOnline.Visible = _pcUrlStateControler.Visible && !string.IsNullOrEmpty(_oldLinkUrl);
            btMLinkUrlOnline.Visible = !string.IsNullOrEmpty(_oldMLinkUrl);
            btShowUrlOnline.Visible = _pcUrlStateControler.Visible && !string.IsNullOrEmpty(_oldShowUrl);
            btMShowUrlOnline.Visible = !string.IsNullOrEmpty(_oldMShowUrl);
        }

        private void UpdateNormalAdPreview()
        {
            this.NormalAdPreviewTool.SetSelectedObject(this.SelectedObject);

            bool isNoPc = false;
            // isNoPc stays false for an empty selection; otherwise it is true when no selected ad
            // has CampaignDevice equal to DeviceStatus.All, and the preview then shows only the
            // mobile view.
            if (SelectedObject.SelectMode != SourceMode.Empty 
                && SelectedObject.SEMObjects != null 
                && SelectedObject.SEMObjects.Count > 0)
            {
                isNoPc = !this.SelectedObject.SEMObjects.Any(o => (o as PhoenixAd).CampaignDevice == DeviceStatus.All);
            }

            normalAdPreview.ShowOnlyMobilePriview(isNoPc);
            normalAdPreview.UpdatePreview();
        }

        /// <summary>
        /// 根据选择模式更新控件的值。
        /// </summary>
        private void SetAllControlValue()
        {
            // Each editor reads its own property from the selection, so this also covers
            // multi-select display text.
            foreach (var ctrl in this.AllEdits)
            {
                ctrl.SetSource(this.SelectedObject);
            }

            UpdateNormalAdPreview();
        }

        private void SingleModeSetContorlValue()
        {
            PhoenixAd ad = this.SelectedObject.ActiveObject as PhoenixAd;

            // The status label text comes from MaterialStatusEngine using the ad's Status.
            string text = MaterialStatusEngine.GetAdStatusText(ad.Status);
            this.SetStatusValue(text);

            this.cbPaused.Text = PhoenixObjectUtils.GetPaused(ad.Pause);

            _oldLinkUrl = ad.OldLinkUrl;
            _oldMLinkUrl = ad.OldMLinkUrl;
            _oldShowUrl = ad.OldShowUrl;
            _oldMShowUrl = ad.OldMShowUrl;

            //Locked
            if (ad.IsLocked())
            {
                this.SetControlStatus(false);
                return;
            }

            this.SetControlStatus(true);
            UpdateUrlControlsState();
            AdjustOnlineBtnsVisibility();
        }

        private void MultiModeSetControlValue()
        {
            SelectedObject selectedObject = this.SelectedObject;
            string statusText = PhoenixObjectUtils.GetMaterialStatusText(selectedObject);
            // An empty combined status falls back to the multi-selected placeholder text.
            string text = string.IsNullOrEmpty(statusText) ? SR.Editor_MultiSelected_Value : statusText;
            this.SetStatusValue(text);

            statusText = PhoenixObjectUtils.GetPaused(selectedObject);
            // An empty combined pause value becomes null, which leaves the combo without a
            // selection.
            this.cbPaused.Text = (string.IsNullOrEmpty(statusText) ? null : statusText);

            // Online values are per ad, so any multi selection clears them and hides all four
            // online buttons.
            _oldLinkUrl = _oldShowUrl = string.Empty;
            _oldMLinkUrl = _oldMShowUrl = string.Empty;
            this.UpdateUrlControlsState();
            AdjustOnlineBtnsVisibility();

            // If any selected ad is locked, the whole selection becomes read-only.
            if (selectedObject.SEMObjects.Find(SEMObjectDesignUtils.IsLocked) != null)
            {
                this.SetControlStatus(false);
                return;
            }

            this.SetControlStatus(true);
        }

        private void NoneModeSetControlValue()
        {
            this.SetStatusValue(string.Empty);
            this.cbPaused.Text = null;

            _oldLinkUrl = _oldShowUrl = string.Empty;
            _oldMLinkUrl = _oldMShowUrl = string.Empty;
            this.UpdateUrlControlsState();
            AdjustOnlineBtnsVisibility();

            // With nothing selected, the inputs are always disabled.
            this.SetControlStatus(false);
        }

        protected override void SetSingleModeControlValue()
        {
            // ignoreEvent brackets the refresh, so TextChanged and SelectedIndexChanged fired by
            // the code that fills controls neither write values back nor feed the preview.
            this.ignoreEvent = true;

            SetAllControlValue();
            SingleModeSetContorlValue();

            this.ignoreEvent = false;
        }

        protected override void SetMultipleModeControlValue()
        {
            this.ignoreEvent = true;

            SetAllControlValue();
            MultiModeSetControlValue();

            this.ignoreEvent = false;
        }

        protected override void SetNoneModeControlValue()
        {
            this.ignoreEvent = true;

            this.SetAllControlValue();
            this.NoneModeSetControlValue();

            this.ignoreEvent = false;
        }

        protected override void SetAllModeControlValue()
        {
            this.ignoreEvent = true;

            this.SetAllControlValue();
            // All-selected mode reuses the multiple-mode refresh after pushing the selection into
            // the editors.
            this.SetMultipleModeControlValue();

            this.ignoreEvent = false;
        }

        protected override void ResizePanelSize()
        {
            // Base height of 220 plus 28 for the PC URL row when it is visible, for example 248
            // when shown and 220 when hidden.
            int newHeight = 220 + (_pcUrlStateControler.Visible ? 28 : 0);
            this.Height = newHeight;
        }

        private void SetStatusValue(string text)
        {
            this.lblCreativeStatusValue.Text = text;
            // The tooltip repeats the full text, since the label can cut long text with an
            // ellipsis.
            this.toolTipStatus.SetToolTip(this.lblCreativeStatusValue, text);

            // Keeps the status value aligned with the left edge of the pause combo.
            this.lblCreativeStatusValue.Left = cbPaused.Left;
        }

        private void UpdateInputTextCount()
        {
            // Calls from another thread are queued to the UI thread with BeginInvoke, and this
            // call returns before the labels change.
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new Action(this.UpdateInputTextCount));
                return;
            }

            // Counters show bytes against fixed limits: title 50, descriptions 80, show URLs 36,
            // link URLs 1024. Title and description 1 drop wildcards and enter characters before
            // counting, and description 2 drops only wildcards.
            this.lblTitleCount.Text = SR.Ad_Editor_Count_Text(PhoenixSyntaxUtility.TrimWildcardAndEnter(this.txtTitle.CurrentString).GetByteCount().ToString(), 50.ToString());
            this.lblDesc1Count.Text = SR.Ad_Editor_Count_Text(PhoenixSyntaxUtility.TrimWildcardAndEnter(this.txtDescription1.CurrentString).GetByteCount().ToString(), 80.ToString());
            this.lblDesc2Count.Text = SR.Ad_Editor_Count_Text(PhoenixSyntaxUtility.TrimWildcard(this.txtDescription2.CurrentString).GetByteCount().ToString(), 80.ToString());
            this.lblShowUrlCount.Text = GetEditTextCount(this.txtShowUrl.CurrentString, 36);

            this.lblLinkUrlCount.Text = GetEditTextCount(this.txtLinkUrl.CurrentString, 1024);

            this.lblMShowUrlCount.Text = GetEditTextCount(this.txtMShowUrl.CurrentString, 36);
            this.lblMLinkUrlCount.Text = GetEditTextCount(this.txtMLinkUrl.CurrentString, 1024);

            // The preview is fed live text only for a single ad and only when the change comes
            // from the user, not from a refresh.
            if (!this.ignoreEvent && SelectedObject.SelectMode == SourceMode.SingleSelected)
            {
                this.NormalAdPreviewTool.SetNormalAdValue(this.txtTitle.CurrentString,
                                              this.txtDescription1.CurrentString,
                                              this.txtDescription2.CurrentString,
                                              this.txtShowUrl.CurrentString,
                                              this.txtLinkUrl.CurrentString,
                                              this.txtMShowUrl.CurrentString,
                                              this.txtMLinkUrl.CurrentString
                                              );
                this.normalAdPreview.UpdatePreview();
            }
        }

        private static string GetEditTextCount(string text, int maxLength)
        {
            // The text is counted as given, with nothing trimmed, through GetByteCount.
            return SR.Ad_Editor_Count_Text(text.GetByteCount().ToString(), maxLength.ToString());
        }

        /// <summary>
        /// 根据输入状态设置控件是Enable or Disable
        /// </summary>
        private void SetControlStatus(bool commonStatus)
        {
            // Covers every editor, the pause combo, the preview and the insert buttons; the online
            // buttons are not changed here.
            this.txtTitle.Enabled = commonStatus;
            this.txtDescription1.Enabled = commonStatus;
            this.txtDescription2.Enabled = commonStatus;
            this.txtShowUrl.Enabled = commonStatus;
            this.txtLinkUrl.Enabled = commonStatus;
            this.txtMShowUrl.Enabled = commonStatus;
            this.txtMLinkUrl.Enabled = commonStatus;
            this.cbPaused.Enabled = commonStatus;

            this.normalAdPreview.Enabled = commonStatus;

            this.btInsKeyDes1.Enabled = commonStatus;
            this.btInsKeyDes2.Enabled = commonStatus;
            this.btInsKeyTitle.Enabled = commonStatus;

            // Counters and preview are refreshed after the enabled state changes.
            this.UpdateInputTextCount();
        }

        public override void SelectedEditorControl(string propertyName)
        {
            // Enum.Parse throws for a name that is not in PhoenixAdProperty; members not listed
            // below pass a null control to the base overload.
            PhoenixAdProperty prop = (PhoenixAdProperty)Enum.Parse(typeof(PhoenixAdProperty), propertyName);
            Control ctrl;
            switch (prop)
            {
                case PhoenixAdProperty.Title:
                    ctrl = this.txtTitle;
                    break;
                case PhoenixAdProperty.Description1:
                    ctrl = this.txtDescription1;
                    break;
                case PhoenixAdProperty.Description2:
                    ctrl = this.txtDescription2;
                    break;
                case PhoenixAdProperty.PCLinkUrl:
                    ctrl = this.txtLinkUrl;
                    break;
                case PhoenixAdProperty.PCShowUrl:
                    ctrl = this.txtShowUrl;
                    break;
                case PhoenixAdProperty.MobileLinkUrl:
                    ctrl = this.txtMLinkUrl;
                    break;
                case PhoenixAdProperty.MobileShowUrl:
                    ctrl = this.txtMShowUrl;
                    break;


                case PhoenixAdProperty.Pause:
                    ctrl = this.cbPaused;
                    break;
                default:
                    ctrl = null;
                    break;
            }
            this.SelectedEditorControl(ctrl);
        }

        public override void ShowAdvancedReplaceText()
        {
            // The log lines bracket the replace call, so a missing completion line means that call
            // did not return.
            LogUtil.Info("Replacing Text for advertisement(s) begins");
            PhoenixEditorUtils.ShowAdvancedReplaceText(this, this.selectObject as SelectedObject);
            LogUtil.Info("Replacing Text for advertisement(s) completes");
        }

        public override void ShowAdvancedAppendText()
        {
            LogUtil.Info("Appending Text for advertisement(s) begins.");
            PhoenixEditorUtils.ShowAdvancedAppendText(this, this.selectObject as SelectedObject);
            LogUtil.Info("Appending Text for advertisement(s) completes.");
        }

        public override void ShowAdvancedUrl()
        {
            LogUtil.Info("Advanced URL replacing for advertisement(s) begins.");
            PhoenixEditorUtils.ShowAdvancedReplaceUrl(this, this.selectObject as SelectedObject);
            LogUtil.Info("Advanced URL replacing for advertisement(s) completes.");
        }

        #region InputKeywordButton
        private void llbInsKeyTitle_Click(object sender, EventArgs e)
        {
            // Inserts a keyword marker into the title; the description buttons below do the same
            // for their boxes.
            this.txtTitle.InputKeywordChar();
        }

        private void llbInsEntTitle_Click(object sender, EventArgs e)
        {
            this.txtTitle.InputEnterChar();
        }

        private void llbInsKeyDes1_Click(object sender, EventArgs e)
        {
            this.txtDescription1.InputKeywordChar();
        }

        private void llbInsEntDes1_Click(object sender, EventArgs e)
        {
            this.txtDescription1.InputEnterChar();
        }

        private void llbInsKeyDes2_Click(object sender, EventArgs e)
        {
            this.txtDescription2.InputKeywordChar();
        }

        private void btOnline_Click(object sender, EventArgs e)
        {
            // Shows the stored online link URL in a popup anchored to the button that was clicked.
            OnlineUrlPopupTool.Instance.ShowOnlineUrl(SR.DefaultLinkUrl_Online_Title, _oldLinkUrl, btOnline);
        }

        private void btMLinkUrlOnline_Click(object sender, EventArgs e)
        {
            OnlineUrlPopupTool.Instance.ShowOnlineUrl(SR.MOnline_Title, _oldMLinkUrl, btMLinkUrlOnline);
        }

        private void btShowUrlOnline_Click(object sender, EventArgs e)
        {
            OnlineUrlPopupTool.Instance.ShowOnlineUrl(SR.DefaultShowUrl_Online_Title, _oldShowUrl, btShowUrlOnline);
        }

        private void btMShowUrlOnline_Click(object sender, EventArgs e)
        {
            OnlineUrlPopupTool.Instance.ShowOnlineUrl(SR.MShowUrlOnline_Title, _oldMShowUrl, btMShowUrlOnline);
        }
        #endregion

        protected override void Dispose(bool disposing)
        {
            // The components container is disposed only on the disposing path.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // Culture unsubscription runs on every Dispose call, before base.Dispose.
            this.UnsubscribeCultureChangedEvent();
            base.Dispose(disposing);
        }
    }
}
