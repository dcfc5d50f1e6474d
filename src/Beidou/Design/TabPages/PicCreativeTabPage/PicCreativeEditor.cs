/*
 * Edits image creatives, for one creative or many: the PC and mobile click and display URLs, the
 * pause state and the image. Each Set*ModeControlValue override fills the controls with
 * ignoreEvent raised. It then refreshes the byte counters, the enabled state, the upload text and
 * which URL rows apply. User edits reach the creatives through the SetProperty override. That
 * override narrows the selection to creatives allowed to change, resets their Status for non-pause
 * edits, and reloads the controls. The advanced dialogs and the image upload end the same way, and
 * ResizePanelSize lays out the URL table from the two row controllers.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using GarveRel.Beidou.Design.EditTool;
using GarveRel.Beidou.Entity;
using GarveRel.Beidou.MaterialStatus;
using GarveRel.PhoenixManagementObjects.Design;
using GarveRel.SEMObjectManagement;
using GarveRel.SEMObjects;
using GarveRel.Search.Presentation.Controls;
using GarveRel.SEMObjects.Design;
using GarveRel.Shared;
using System.Collections.Generic;
using GarveRel.Shared.TraceManage;

namespace GarveRel.Beidou.Design.TabPages.PicCreativeTabPage
{
    /// <summary>
    /// The selection lives in the base field selectObject, which every method here casts to
    /// SelectedObject. The base flag ignoreEvent keeps handlers quiet while code fills the
    /// controls.
    /// </summary>
    public class PicCreativeEditor : SEMObjectGenericNoControlEditorBase
    {
        private const int MaxHeight = 325;  
		private const int MinHeight = 300;

        /// <summary>
        /// Created only in the constructor that takes a selection. UpdateUrlControlsState switches
        /// them, and ResizePanelSize reads their Visible flags to place and size the URL table.
        /// </summary>
        private UIControlStateControler _pcUrlStateControler;
        private UIControlStateControler _mUrlStateControler;

        //备份
        private string cbPauseText;

        private System.ComponentModel.IContainer components;

        Bitmap blankImg = new Bitmap(1, 1);
        /// <summary>
        /// Builds the controls only. No selection, URL row controllers, AllEdits list or property
        /// updater is set up on this path.
        /// </summary>
        public PicCreativeEditor()
        {
            InitializeComponent();
        }
        /// <summary>
        /// InitializeComponent has to run before the lines below, because they reference the table
        /// panels and URL editors it creates; before it those fields are still null.
        /// </summary>
        public PicCreativeEditor(SelectedObject sourceSEMObjs, QuickEditorSourceObject parentSource)
            : base(sourceSEMObjs, parentSource)
        {
            blankImg = new Bitmap(1, 1);
            InitializeComponent(); 
            BindControlData();
            BackColor = Color.White;
            // Each state controller groups one URL table, so the PC and mobile rows can be shown
            // or enabled independently.
            _pcUrlStateControler = new UIControlStateControler(new Control[] {
                this.tableLayoutPanelPC
            });
            _mUrlStateControler = new UIControlStateControler(new Control[] {
                this.tableLayoutPanelMobile
            });

            // The four URL editors that the base class treats as this editor's inputs.
            AllEdits = new SEMObjectInputTypePropertyEditor[]{
                txtLinkUrl, txtShowUrl, txtMLinkUrl, txtMShowUrl };
            // Each editor is tied to its creative property by the enum name. These are the same
            // strings that SelectedEditorControl parses back with Enum.Parse.
            txtLinkUrl.PropertyName = BeidouImageCreativeProperty.LinkUrl.ToString();
            txtShowUrl.PropertyName = BeidouImageCreativeProperty.ShowUrl.ToString();
            txtMLinkUrl.PropertyName = BeidouImageCreativeProperty.MobileLinkUrl.ToString();
            txtMShowUrl.PropertyName = BeidouImageCreativeProperty.MobileShowUrl.ToString();

            SEMObjectPropertyUpdate = new BeidouAdPropertyUpdate();
        }

        /// <summary>
        /// Fills the display link from the click link's domain, without the http prefix, but only
        /// when a new creative is being created and its display link is still empty. Edited
        /// creatives never have their display link changed here.
        /// </summary>
        private void txtLinkUrl_Leave(object sender, EventArgs e)
        {
            // The domain is read from the trimmed text after BeidouAutoHttpPrefix. If GetUrlDomain
            // gives null or an empty string, the handler changes nothing.
            var linkUrl = txtLinkUrl.CurrentString.Trim().BeidouAutoHttpPrefix();
            var linkUrlDomain = BeidouObjectUtils.GetUrlDomain(linkUrl);
            if (!string.IsNullOrEmpty(linkUrlDomain))
            {
                SelectedObject obj = selectObject as SelectedObject;
                // The selection and its active object are cast with as and used directly, so this
                // handler expects a selection whose active object is a BeidouImageCreative.
                if (obj.SelectMode == SourceMode.Create && string.IsNullOrEmpty(
                  (obj.ActiveObject as BeidouImageCreative).ShowUrl))
                {
                    // 如果显示链接为空，则改变显示链接的值
					this.txtShowUrl.Text = linkUrlDomain.AutoRemoveHttpPrefix();
                    // Pushes the filled-in text into the creative, as if the user had typed it.
                    txtShowUrl.ReportCurrentValue();
                }
            }
        }

        /// <summary>
        /// Mobile counterpart of txtLinkUrl_Leave. It fills txtMShowUrl from the mobile click
        /// link's domain, only in create mode and only while the creative's MobileShowUrl is empty.
        /// </summary>
        private void txtMLinkUrl_Leave(object sender, EventArgs e)
        {
            var mLinkUrl = txtMLinkUrl.CurrentString.Trim().BeidouAutoHttpPrefix();
            var mLinkUrlDomain = BeidouObjectUtils.GetUrlDomain(mLinkUrl);
            if (!string.IsNullOrEmpty(mLinkUrlDomain))
            {
                SelectedObject obj = selectObject as SelectedObject;
                if (obj.SelectMode == SourceMode.Create && string.IsNullOrEmpty(
                  (obj.ActiveObject as BeidouImageCreative).MobileShowUrl))
                {
                    // 如果移动显示链接为空，则改变显示链接的值
					this.txtMShowUrl.Text = mLinkUrlDomain.AutoRemoveHttpPrefix();
                    // Once the value is reported, MobileShowUrl is no longer empty, so leaving the
                    // mobile click link again does not overwrite the display link.
                    this.txtMShowUrl.ReportCurrentValue();
                }
            }
        }

        /// <summary>
        /// Shared by all four URL editors, so a change in any one of them refreshes all four byte
        /// counters.
        /// </summary>
        private void TextBox_TextChanged(object sender, EventArgs e)
        {
            UpdateInputTextCount();
        }

        /// <summary>
        /// Keeps the last value loaded into cbPaused, so a refused pause can restore it. Call it
        /// only after ignoreEvent is lowered, when the combo box shows its final value.
        /// </summary>
        private void updateCbPauseText()
        {
            cbPauseText = cbPaused.Text;
        }

        #region 批量修改


        /// <summary>
        /// ignoreEvent is set while the controls are filled in code, so that reloading the combo
        /// box does not write Pause back to the creatives.
        /// </summary>
        private void cbPaused_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (ignoreEvent)
            {
                return;
            }

            SelectedObject baiduSEMObjectSelected = selectObject as SelectedObject;
            BeidouImageCreative BeidouCreative = baiduSEMObjectSelected.ActiveObject as BeidouImageCreative;
            // Choosing pause is refused for the whole selection if any creative in it cannot be
            // stopped. The combo box is then put back to cbPauseText, with ignoreEvent raised so
            // the reset does not run this handler again.
            if (cbPaused.Text == "暂停" && !BeidouUtility.CanStopCreative(baiduSEMObjectSelected.SEMObjects))
            {
                SageMessageBox.Show("您选择的创意中包含状态为“—”、“审核中”、“审核拒绝”的创意，此部分创意不能被暂停。");               
                ignoreEvent = true;
                cbPaused.Text = cbPauseText;
                ignoreEvent = false;
                return;
            }

            // In edit mode, picking the value the active creative already has changes nothing. In
            // create mode the value is always written.
            if (baiduSEMObjectSelected.SelectMode == SourceMode.Edit)
            {
                // GetPaused works in both directions in this file. Here it turns the combo text
                // into a Pause value; the Set*ModeControlValue methods turn a Pause value or a
                // whole selection back into text.
                if (BeidouCreative.Pause == BeidouObjectUtils.GetPaused(cbPaused.Text))
                {
                    return;
                }
            }

            // The usage trace is written only after the value is set, so refused picks and picks
            // that change nothing are not counted.
            SetProperty(BeidouImageCreativeProperty.Pause, BeidouObjectUtils.GetPaused(cbPaused.Text));
            
            // 跟踪批量暂停创意的使用频率。
            TraceUtils.GetInstance().TraceCommand(GetType().Name, BeidouImageCreativeProperty.Pause.ToString());
        }
        #endregion


        /// <summary>
        /// Every property change goes through here so that it reaches only the creatives allowed to
        /// take it. An empty or missing selection changes nothing.
        /// </summary>
        protected override void SetProperty(object obj, string propertyName, object currentValue)
        {
            SelectedObject selectObject = this.selectObject as SelectedObject;
            if (selectObject == null || selectObject.SEMObjects == null || selectObject.SEMObjects.Count <= 0)
            {
                return;
            }

            // A new SelectedObject carries only the filtered creatives to base.SetProperty. Only
            // its SEMObjects list is set here, not the mode or active object of the current
            // selection.
            var objs = new SelectedObject();

            // For any property other than Pause, updatable creatives with a non-zero Status are
            // first reset to Status 0. The new value is then applied only to creatives that pass
            // CanUpdateCreative, so one editable creative is enough to move the set back to the
            // paused state.
            if (!propertyName.Equals(BeidouImageCreativeProperty.Pause.ToString()))
            {
                // 基本信息
                // 只要有一个可以更新的创意，状态就从审核拒绝到系统暂停
                var denyObjs =
                    selectObject.SEMObjects.Where(
                        j => j.LocalStatus != SEMObjectStatus.Deleted && (j as BeidouCreative).Status != 0
                             && BeidouUtility.CanUpdateCreative(j as BeidouCreative));
                // The Status reset runs before the new value is applied, and Deleted creatives are
                // left as they are. Example: three updatable creatives with Status 2, 0 and 2; the
                // first and third go to 0, and all three then get the new value.
                SEMObjectManagementManager.Manager.UpdateObjects(denyObjs, "Status", 0);
                objs.SEMObjects =
                    selectObject.SEMObjects.Where(j => BeidouUtility.CanUpdateCreative(j as BeidouCreative)).ToList();
            }
            else
            {
                // A Pause change is filtered per creative with CanStopCreative, so creatives that
                // cannot be stopped keep their current value.
                objs.SEMObjects =
                    selectObject.SEMObjects.Where(j => BeidouUtility.CanStopCreative(new List<SEMObjectBase>{j})).ToList();
            }


            // base.SetProperty gets the filtered set, which is empty when no creative passes the
            // check above.
            base.SetProperty(objs, propertyName, currentValue);
            // Reloads the controls so they show the values after filtering and the Status reset.
            this.SetControlValue();
        }

        /// <summary>
        /// Clears the placeholder text on focus, so the user does not edit it as a real value.
        /// </summary>
        private void txtShowUrl_GotFocus(object sender, EventArgs e)
        {
            if (txtShowUrl.Text == txtShowUrl.GetDefaultText())
            {
                txtShowUrl.Text = string.Empty;
            }
        }

        /// <summary>
        /// Same placeholder clearing for the click link. The check compares Text with
        /// GetDefaultText, so a typed value equal to the placeholder text is cleared as well.
        /// </summary>
        private void txtLinkUrl_GotFocus(object sender, EventArgs e)
        {
            if (txtLinkUrl.Text == txtLinkUrl.GetDefaultText())
            {
                txtLinkUrl.Text = string.Empty;
            }
        }


        /// <summary>
        /// Mobile display link placeholder, cleared on focus like the PC fields.
        /// </summary>
        private void txtMShowUrl_GotFocus(object sender, EventArgs e)
        {
            if (this.txtMShowUrl.Text == this.txtMShowUrl.GetDefaultText())
            {
                this.txtMShowUrl.Text = string.Empty;
            }
        }

        private void txtMLinkUrl_GotFocus(object sender, EventArgs e)
        {
            if (this.txtMLinkUrl.Text == this.txtMLinkUrl.GetDefaultText())
            {
                this.txtMLinkUrl.Text = string.Empty;
            }
        }

        /// <summary>
        /// The order matters. ignoreEvent stays true while every control is filled and is lowered
        /// before cbPauseText is saved and the upload text and URL panels are updated.
        /// UpdateUploadIconText reads imgBox.Image, so the image must be set before it runs.
        /// </summary>
        protected override void SetSingleModeControlValue()
        {
            ignoreEvent = true;

            var selectInfo = selectObject as SelectedObject;

            // Cast with as and dereferenced below without a check, so single mode expects the
            // active object to be a BeidouImageCreative.
            var activeObject = selectInfo.ActiveObject as BeidouImageCreative;

            this.txtShowUrl.SetSource(selectInfo);
            this.txtLinkUrl.SetSource(selectInfo);
            this.txtMShowUrl.SetSource(selectInfo);
            this.txtMLinkUrl.SetSource(selectInfo);

            this.lblCreativeStatusValue.Text = MaterialStatusEngine.GetAdStatusText(activeObject.Status.ToString());

            // ImageTool.SetImage runs first, before SetImageBox reads activeObject.Image to build
            // the thumbnail.
            ImageTool.SetImage(activeObject, -1);

            SetImageBox(activeObject);

            this.cbPaused.Text = BeidouObjectUtils.GetPaused(activeObject.Pause);
            // Runs while ignoreEvent is still raised. It refreshes the byte counters and the
            // enabled state for the selection just loaded.
            SetControlStatus();
            ignoreEvent = false;
            updateCbPauseText();
            UpdateUploadIconText();
            UpdateUrlControlsState();
        }

        /// <summary>
        /// With several creatives selected, a field whose values differ shows the multi-selected
        /// text, or an empty pause box. No image is shown, so the upload text reads as "select".
        /// </summary>
        protected override void SetMultipleModeControlValue()
        {
            ignoreEvent = true;

            var selectInfo = selectObject as SelectedObject;

            var activeObject = selectInfo.ActiveObject as BeidouImageCreative;

            this.txtShowUrl.SetSource(selectInfo);
            this.txtLinkUrl.SetSource(selectInfo);
            this.txtMShowUrl.SetSource(selectInfo);
            this.txtMLinkUrl.SetSource(selectInfo);

            var statusText = BeidouObjectUtils.GetMaterialStatusText(selectInfo);
            this.lblCreativeStatusValue.Text = string.IsNullOrEmpty(statusText) ? SR.Beidou_MultiSelected_Value : statusText;

            statusText = BeidouObjectUtils.GetPaused(selectInfo);
            // When the creatives disagree, GetPaused gives an empty text, and null leaves the
            // drop-down list with no item chosen.
            this.cbPaused.Text = string.IsNullOrEmpty(statusText) ? null : statusText;
           
            // The shared image is disposed, not just detached, so its resources are freed.
            // UpdateUploadIconText then finds no image.
            if (imgBox.Image != null)
            {
                imgBox.Image.Dispose();
                imgBox.Image = null;
            }
            statusText = BeidouObjectUtils.GetImageSizeText(selectInfo);

            this.sizeValueLabel.Text = string.IsNullOrEmpty(statusText) ? SR.Beidou_MultiSelected_Value : statusText;

            SetControlStatus();
            ignoreEvent = false;
            updateCbPauseText();
            UpdateUploadIconText();
            UpdateUrlControlsState();
        }

        /// <summary>
        /// With nothing selected, every field is cleared and the old image is disposed.
        /// SetEditorStatus then disables the whole editor.
        /// </summary>
        protected override void SetNoneModeControlValue()
        {
            ignoreEvent = true;

            var selectInfo = selectObject as SelectedObject;

            this.txtShowUrl.SetSource(selectInfo);
            this.txtLinkUrl.SetSource(selectInfo);
            this.txtMShowUrl.SetSource(selectInfo);
            this.txtMLinkUrl.SetSource(selectInfo);

            this.lblCreativeStatusValue.Text = string.Empty;

            // A null text leaves the drop-down list with no item chosen, so no pause value appears
            // with nothing selected.
            this.cbPaused.Text = null;

            if (imgBox.Image != null)
            {
                imgBox.Image.Dispose();
                imgBox.Image = null;
            }

            // Cleared to an empty string, unlike the "0×0" that SetImageBox shows for a creative
            // without an image.
            this.sizeValueLabel.Text = "";
           
            SetControlStatus();
            ignoreEvent = false;
            updateCbPauseText();
            UpdateUploadIconText();
            UpdateUrlControlsState();
        }

        /// <summary>
        /// Filled the same way as multiple mode. The active creative is not used for display here.
        /// </summary>
        protected override void SetAllModeControlValue()
        {
            ignoreEvent = true;

            var selectInfo = selectObject as SelectedObject;
            var activeObject = selectInfo.ActiveObject as BeidouImageCreative;

            this.txtShowUrl.SetSource(selectInfo);
            this.txtLinkUrl.SetSource(selectInfo);
            this.txtMShowUrl.SetSource(selectInfo);
            this.txtMLinkUrl.SetSource(selectInfo);

            var statusText = BeidouObjectUtils.GetMaterialStatusText(selectInfo);
            this.lblCreativeStatusValue.Text = string.IsNullOrEmpty(statusText) ? SR.Beidou_MultiSelected_Value : statusText;

            statusText = BeidouObjectUtils.GetPaused(selectInfo);
            this.cbPaused.Text = string.IsNullOrEmpty(statusText) ? null : statusText;

            if (imgBox.Image != null)
            {
                imgBox.Image.Dispose();
                imgBox.Image = null;
            }
            statusText = BeidouObjectUtils.GetImageSizeText(selectInfo);

            this.sizeValueLabel.Text = string.IsNullOrEmpty(statusText) ? SR.Beidou_MultiSelected_Value : statusText;

            SetControlStatus();
            ignoreEvent = false;
            updateCbPauseText();
            UpdateUploadIconText();
            UpdateUrlControlsState();
        }

        /// <summary>
        /// The previous thumbnail is disposed before it is replaced, to release its GDI handle. A
        /// null creative or a creative with no image shows "0×0".
        /// </summary>
        private void SetImageBox(BeidouCreative activeObject)
        {
            if (this.imgBox.Image != null)
            {
                this.imgBox.Image.Dispose();
                this.imgBox.Image = null;
            }
            if (activeObject == null)
            {
                this.sizeValueLabel.Text = "0×0";
                return;
            }
            // The size label uses the creative's own Width and Height fields, not the pixel size
            // of the image object.
            if (activeObject.Image != null )
            {
                // GetThumbNail returns null for an image it cannot read. The box then stays empty
                // while the label still shows the stored size.
                this.imgBox.Image = this.GetThumbNail(activeObject.Image, this.imgBox.Width,
                                                      this.imgBox.Height);
                this.sizeValueLabel.Text = activeObject.Width + "×" + activeObject.Height;
            }
            else
            {
                this.sizeValueLabel.Text = "0×0";
            }

        }

        /// <summary>
        /// It can be called from a non-UI thread, so it re-posts itself to the control's thread.
        /// The counters show bytes, not characters.
        /// </summary>
        private void UpdateInputTextCount()
        {
            if (InvokeRequired)
            {
                this.BeginInvoke(new Action(UpdateInputTextCount));
                return;
            }

            // 显示URL上限为35字节，点击URL上限为1024字节
            this.lblShowUrlCount.Text = string.Format("{0}/{1}", SEMObjectDesignUtils.GetByteCount(txtShowUrl.CurrentString), 35);
            this.lblLinkUrlCount.Text = string.Format("{0}/{1}", SEMObjectDesignUtils.GetByteCount(txtLinkUrl.CurrentString), 1024);

            this.lblMShowUrlCount.Text = string.Format("{0}/{1}", SEMObjectDesignUtils.GetByteCount(txtMShowUrl.CurrentString), 35);
            this.lblMLinkUrlCount.Text = string.Format("{0}/{1}", SEMObjectDesignUtils.GetByteCount(txtMLinkUrl.CurrentString), 1024);
        }

        /// <summary>
        /// Called by every Set*ModeControlValue. The counters are refreshed first, then the enabled
        /// state from the current selection.
        /// </summary>
        private void SetControlStatus()
        {
            UpdateInputTextCount();
            SetEditorStatus();
        }

        #region IEditorControl 成员

        /// <summary>
        /// Enum.Parse throws for a name that is not a BeidouImageCreativeProperty. A known property
        /// with no editor here passes null to the base class.
        /// </summary>
        public override void SelectedEditorControl(string propertyName)
        {
            var property = (BeidouImageCreativeProperty)System.Enum.Parse(
                typeof(BeidouImageCreativeProperty), propertyName);
            Control selectedEditor;
            switch (property)
            {
                case BeidouImageCreativeProperty.ShowUrl:
                    selectedEditor = txtShowUrl;
                    break;
                case BeidouImageCreativeProperty.LinkUrl:
                    selectedEditor = txtLinkUrl;
                    break;
                case BeidouImageCreativeProperty.Pause:
                    selectedEditor = cbPaused;
                    break;
                case BeidouImageCreativeProperty.MobileLinkUrl:
                    selectedEditor = txtMLinkUrl;
                    break;
                case BeidouImageCreativeProperty.MobileShowUrl:
                    selectedEditor = txtMShowUrl;
                    break;
                default:
                    selectedEditor = null;
                    break;
            }
            base.SelectedEditorControl(selectedEditor);
        }
        #endregion

        #region 高级操作 链接

        /// <summary>
        /// Creatives changed by the dialog get their non-zero Status reset to 0, the same as a
        /// direct edit. The controls are reloaded after the dialog is disposed.
        /// </summary>
        private void lblReplaceText_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // 替换物料文本
            LogUtil.Info("Replacing Text for advertisement(s) begins");
            // The dialog works on the current selection. ChangedList and IsAddSEMObject are read
            // after ShowDialog returns and before the using block disposes the dialog.
            using (var dialog = new BeidouAdvancedReplaceTextDialog(selectObject as SelectedObject))
            {
                dialog.ShowDialog();
                UpdateSelectStatus(dialog.ChangedList);
                if (dialog.IsAddSEMObject)
                {
                    // Raised only when the dialog reports that it added creatives, so listeners
                    // can pick up the new objects.
                    OnSEMObjectAdded();
                }
            }

            SetControlValue();
            LogUtil.Info("Replacing Text for advertisement(s) completes");
        }

        private void lblAdvancedUrl_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // 更新物料的链接，根据物料的显示Url进行更新
            LogUtil.Info("Advanced URL replacing for advertisement(s) begins.");
            // Unlike the two text dialogs, this one has no added-creative check; only the changed
            // creatives get the Status reset.
            using (var dialog = new BeidouAdvancedReplaceUrlDialog(selectObject as SelectedObject))
            {
                dialog.ShowDialog();
                UpdateSelectStatus(dialog.ChangedList);
            }
            // Reloaded after the dialog is disposed, so the URL fields show what the dialog wrote.
            SetControlValue();
            LogUtil.Info("Advanced URL replacing for advertisement(s) completes.");
        }

        private void lblAppendText_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            LogUtil.Info("Appending Text for advertisement(s) begins.");
            // Follows the same steps as replacing text: show the dialog, reset Status on changed
            // creatives, raise OnSEMObjectAdded if the dialog added some, then reload.
            using (var dialog = new BeidouAdvancedAppendTextDialog(selectObject as SelectedObject))
            {
                dialog.ShowDialog();
                UpdateSelectStatus(dialog.ChangedList);
                if (dialog.IsAddSEMObject)
                {
                    OnSEMObjectAdded();
                }
            }

            SetControlValue();
            LogUtil.Info("Appending Text for advertisement(s) completes.");
        }

        /// <summary>
        /// The handlers ignore their arguments, so they can be called with null.
        /// </summary>
        public override void ShowAdvancedReplaceText()
        {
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

        /// <summary>
        /// Runs only when ImageTool.UploadImage reports success for the active creative. The
        /// thumbnail and size label are refreshed from the new image before the properties are
        /// written.
        /// </summary>
        private void uploadIconLabel_Click(object sender, EventArgs e)
        {
            // Cast with as and used directly. The creative null check below covers an active
            // object of another type, but not a missing selection.
            SelectedObject baiduSEMObjectSelected = selectObject as SelectedObject;
            var creative = baiduSEMObjectSelected.ActiveObject as BeidouImageCreative;
            string imageUploadTitle = null;
            // ImageTool.UpdateImageURI and ImageTool.UpdateAdType are read below only after
            // UploadImage returned true for this creative.
            if (creative != null && ImageTool.UploadImage(creative, out imageUploadTitle))
            {
                this.imgBox.Image = this.GetThumbNail(creative.Image, this.imgBox.Width,
                    this.imgBox.Height);
                this.sizeValueLabel.Text = creative.Width + "×" + creative.Height;
                // The earlier local file is deleted only when the creative had a URI and it
                // differs from the newly uploaded one. This check must come before ImageURI is
                // overwritten at the end.
                if (!string.IsNullOrEmpty(creative.ImageURI) && !creative.ImageURI.Equals(ImageTool.UpdateImageURI))
                {
                    ImageTool.DelLocalImg(creative);
                }

                // A creative whose image status was Original must now commit the new image, and the
                // earlier download failure no longer applies.
                if (creative.ImageStatus == BeidouCreativeImageStatus.Original)
                {
                    SetProperty("ImageStatus", BeidouCreativeImageStatus.New);
                    creative.DownloadImgFailed = false;
                }
                // Like the calls around it, this goes through the SetProperty override. Each write
                // filters by CanUpdateCreative, resets Status and reloads the controls.
                if (ImageTool.UpdateAdType != creative.AdType)
                {
                    SetProperty("AdType", ImageTool.UpdateAdType);
                }
                // A title is written only when the upload gave a non-empty one, so an existing
                // title is otherwise kept.
                if (!string.IsNullOrEmpty(imageUploadTitle))
                {
                    SetProperty("Title", imageUploadTitle);
                }

                // 本地文件替换在线文件
                if (!string.IsNullOrEmpty(creative.ImageOnlineURL))
                {
                    SetProperty("ImageOnlineURL", string.Empty);
                }

                // 自动替换在线图片文件的情况下，也需要清理掉referUrl
                if (!string.IsNullOrEmpty(creative.UrlParameter))
                {
                    SetProperty("UrlParameter", string.Empty);
                }

                // ImageURI is written last, after the online URL and UrlParameter are cleared, so
                // the uploaded local file becomes the only image source.
                SetProperty("ImageURI", ImageTool.UpdateImageURI);

            }
        }


        /// <summary>
        /// 生成缩略图
        /// </summary>
        /// <param name="img"></param>
        /// <param name="width"></param>
        /// <param name="height"></param>
        /// <returns></returns>
        private Image GetThumbNail(Image img, int width, int height)
        {
            if(img == null)
            {
                return null;
            }
            // Reading Width throws if the image can no longer be used, for example after it was
            // disposed, so such an image gives no thumbnail.
            try
            {
                int i = img.Width;
                
            }
            catch 
            {
                return null;
            }
          
            // Fits the image inside width×height while keeping its aspect ratio. For a 120×90 box,
            // a 200×100 image (ratio 2) gives 120×45 and a 100×200 image (ratio 0.5) gives 60×90.
            double aspectRatio = (double)img.Width / (double)img.Height;
            // A ratio of exactly 1 takes the else branch. For example, a 100×100 image in a 120×90
            // box gives a 120×90 thumbnail.
            if (aspectRatio > 1)
            {
                return img.GetThumbnailImage(width, (int)(height / aspectRatio), null, IntPtr.Zero);
            }
            else
            {
                return img.GetThumbnailImage((int)(width * aspectRatio), height, null, IntPtr.Zero);
            }
        }

        private void UpdateUploadIconText()
        {
            // Reads imgBox.Image at the moment of the call, so the label matches the box only if
            // the image was set or cleared beforehand.
            if (this.imgBox.Image == null)
            {
                this.uploadIconLabel.Text = "选择图片";
            }
            else
            {
                this.uploadIconLabel.Text = "重新选择";
            }
        }

        /// <summary>
        /// 依据选择的设备与状态更新相应的控件是否可以被编辑
        /// </summary>
        private void SetEditorStatus()
        {
            var selectObject = this.selectObject as SelectedObject;
            if (selectObject == null || selectObject.SEMObjects == null
                || selectObject.SEMObjects.Count <= 0)
            {
                // Nothing is selected, so the whole control is disabled and the per-field settings
                // below are skipped.
                this.Enabled = false;
                return;
            }
            this.Enabled = true;
            BeidouCreative baiduCreative = null;
            // One updatable creative is enough to enable editing for the whole selection. Entries
            // that are not BeidouCreative are skipped.
            foreach (SEMObjectBase semObj in selectObject.SEMObjects)
            {
                baiduCreative = semObj as BeidouCreative;
                if (baiduCreative != null && BeidouUtility.CanUpdateCreative(baiduCreative))
                {
                    SetEditorEnable(true);
                    return;
                }
            }
            SetEditorEnable(false);
        }

        /// <summary>
        /// 控制控件使能
        /// </summary>
        /// <param name="enable"></param>
        private void SetEditorEnable(bool enable)
        {
            var selectObject = this.selectObject as SelectedObject;
            // Counts the selected creatives rather than reading SelectMode, so any selection
            // holding exactly one creative counts as single.
            var singleSelect = selectObject != null && selectObject.SEMObjects != null && selectObject.SEMObjects.Count == 1;
				
			// An image can be uploaded only when exactly one creative is selected, because the
			// upload acts on the active creative alone.
			this.uploadIconLabel.Enabled = this.uploadIconLabel.Visible = enable && singleSelect;
            this.imgBox.Enabled = enable;

            // cbPaused is not set here, so the pause choice stays usable whenever the editor as a
            // whole is enabled, even if no creative can be updated.
            this.txtLinkUrl.Enabled = enable;
            this.txtShowUrl.Enabled = enable;

            this.txtMLinkUrl.Enabled = enable;
            this.txtMShowUrl.Enabled = enable;

            this.lblAdvancedUrl.Enabled = enable;
            this.lblReplaceText.Enabled = enable;
            this.lblAppendText.Enabled = enable;

            this.sizeValueLabel.Enabled = enable;
            this.lblCreativeStatusValue.Enabled = enable;
        }

        #region 刷新所选创意组的状态
        /// <summary>
        /// 更新创意组中被拒绝创意的状态为撤回到系统暂停
        /// 更新界面中的选择状态
        /// </summary>
        private void UpdateSelectStatus()
        {
            SelectedObject selectObject = this.selectObject as SelectedObject;

            if (selectObject == null || selectObject.SEMObjects == null || selectObject.SEMObjects.Count <= 0)
            {
                return;
            }

            var denyObjs =
               selectObject.SEMObjects.Where(
                   j => j.LocalStatus != SEMObjectStatus.Deleted && (j as BeidouCreative).Status != 0
                        && BeidouUtility.CanUpdateCreative(j as BeidouCreative));
            // Unlike the overload that takes a list, this one covers the whole current selection
            // and reloads the controls afterwards.
            SEMObjectManagementManager.Manager.UpdateObjects(denyObjs, "Status", 0);
            this.SetControlValue();
        }

        /// <summary>
        /// The same Status reset as in SetProperty, limited to the creatives a dialog reported as
        /// changed. An empty or null list does nothing, and the controls are not reloaded.
        /// </summary>
        private void UpdateSelectStatus(List<SEMObjectBase> objs)
        {
            if (objs == null || objs.Count <= 0)
            {
                return;
            }

            var denyObjs =
               objs.Where(
                   j => j.LocalStatus != SEMObjectStatus.Deleted && (j as BeidouCreative).Status != 0
                        && BeidouUtility.CanUpdateCreative(j as BeidouCreative));
            SEMObjectManagementManager.Manager.UpdateObjects(denyObjs, "Status", 0);
        }
        #endregion

        private void PicCreativeEditor_Load(object sender, EventArgs e)
        {
        }
        /// <summary>
        /// Accounts on the mobile white list always get mobile URL fields. Their PC fields are
        /// enabled only when nothing is selected or some selected creative has CampDevice All.
        /// Other accounts get only the PC fields.
        /// </summary>
        private void UpdateUrlControlsState()
        {
            var selectInfo = selectObject as SelectedObject;

            // The white-list check does not depend on the selection, only on the account.
            bool isWhiteAcc = BeidouMobileUtil.IsMobileWhiteList();
            if (isWhiteAcc)
            {
                // 白名单帐户
                if (selectInfo == null || selectInfo.SelectMode == SourceMode.None)
                {
                    _pcUrlStateControler.SetControlsState(true);
                }
                else
                {
                    // Distinct reduces the selection to its set of devices. A selection that mixes
                    // All with any other device still gets the PC row; one without All does not.
                    var campDeviceGroup = selectInfo.SEMObjects.Select(obj => (obj as BeidouImageCreative).CampDevice).Distinct();
                    var isSupportPC = campDeviceGroup != null
                        && campDeviceGroup.Any(d => d == DeviceType.All);

                    _pcUrlStateControler.SetControlsState(isSupportPC);
                }

                _mUrlStateControler.SetControlsState(true);
            }
            else
            {
                // Accounts that are not on the white list always keep the PC row and never get the
                // mobile row, whatever is selected.
                _pcUrlStateControler.SetControlsState(true);
                _mUrlStateControler.SetControlsState(false);
            }
        }

        /// <summary>
        /// The table sits at y=114 when the PC row is shown and at y=84 otherwise. The height is
        /// 155, or 185 when both rows are shown, which adds one 30-pixel row.
        /// </summary>
        protected override void ResizePanelSize()
        {
            // 两个都为false的情况目前不可能出现
            // 每行的高度
            var rowHeight = 30;
            var minHeight = 155;
            var panelTop = 8;
            var mobileUrlTop = 114;
            var pcUrlOnlyTop = 84;
            tableLayoutPanel1.Location = _pcUrlStateControler.Visible ?
                 new System.Drawing.Point(panelTop, mobileUrlTop) :
                 new System.Drawing.Point(panelTop, pcUrlOnlyTop);
            // Example: with both rows on, the height is 155 + 30 = 185. With only one row on, it
            // stays at 155.
            this.Height = _pcUrlStateControler.Visible && _mUrlStateControler.Visible ? minHeight + rowHeight : minHeight;
        }

        /// <summary>
        /// 是否是白名单账号
        /// </summary>
        /// <param name="isWhiteAcc"></param>
        public void ChangeTextForPC(bool isWhiteAcc)
        {
            // The mobile placeholder texts are set only in the white-list branch. The other branch
            // changes the PC labels and placeholders and leaves the mobile ones as they were.
            if (isWhiteAcc)
            {
                // 白名单账号
                LBLinkUrl.Text = "默认点击链接：";
                LBShowUrl.Text = "默认显示链接：";

                txtLinkUrl.DefaultSingleDisplayText = "<请输入默认点击链接>";
                txtShowUrl.DefaultSingleDisplayText = "<请输入默认显示链接>";
                txtMLinkUrl.DefaultSingleDisplayText = "<请输入移动点击链接>";
                txtMShowUrl.DefaultSingleDisplayText = "<请输入移动显示链接>";
            }
            else
            {
                LBLinkUrl.Text = "点击链接：";
                LBShowUrl.Text = "显示链接：";

                txtLinkUrl.DefaultSingleDisplayText = "<请输入点击链接>";
                txtShowUrl.DefaultSingleDisplayText = "<请输入显示链接>";
            }
        }

        #region Component Designer generated code


        /// <summary>
        /// Also unsubscribes from the culture-changed event, so a disposed editor is not called
        /// when the language changes.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            this.UnsubscribeCultureChangedEvent();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Positions and texts come from the resource file. Besides the layout, this wires the
        /// handlers above: TextChanged and GotFocus on all four URL editors, and Leave only on the
        /// two click links. It also wires SelectedIndexChanged on cbPaused, LinkClicked on the
        /// three advanced links, and Click on uploadIconLabel.
        /// </summary>
        private void InitializeComponent()
        {
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(PicCreativeEditor));
            this.LBLinkUrl = new System.Windows.Forms.Label();
            this.lblShowUrlCount = new System.Windows.Forms.Label();
            this.LBStatus = new System.Windows.Forms.Label();
            this.LBShowUrl = new System.Windows.Forms.Label();
            this.lblLinkUrlCount = new System.Windows.Forms.Label();
            this.LBAction = new System.Windows.Forms.Label();
            this.cbPaused = new System.Windows.Forms.ComboBox();
            this.lblAdvancedUrl = new System.Windows.Forms.LinkLabel();
            this.lblCreativeStatusValue = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.txtLinkUrl = new PhoenixTextInputEditor();
            this.txtShowUrl = new PhoenixTextInputEditor();
            this.imgLabel = new System.Windows.Forms.Label();
            this.imgBox = new System.Windows.Forms.PictureBox();
            this.uploadIconLabel = new System.Windows.Forms.LinkLabel();
            this.sizeLabel = new System.Windows.Forms.Label();
            this.sizeValueLabel = new System.Windows.Forms.Label();
            this.lblReplaceText = new System.Windows.Forms.LinkLabel();
            this.lblAppendText = new System.Windows.Forms.LinkLabel();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanelPC = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanelMobile = new System.Windows.Forms.TableLayoutPanel();
            this.lblMLinkUrlCount = new System.Windows.Forms.Label();
            this.txtMLinkUrl = new PhoenixTextInputEditor();
            this.LBMLinkUrl = new System.Windows.Forms.Label();
            this.LBMShowUrl = new System.Windows.Forms.Label();
            this.txtMShowUrl = new PhoenixTextInputEditor();
            this.lblMShowUrlCount = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.imgBox)).BeginInit();
            this.tableLayoutPanel1.SuspendLayout();
            this.tableLayoutPanelPC.SuspendLayout();
            this.tableLayoutPanelMobile.SuspendLayout();
            this.SuspendLayout();
            // 
            // LBLinkUrl
            // 
            resources.ApplyResources(this.LBLinkUrl, "LBLinkUrl");
            this.LBLinkUrl.AutoEllipsis = true;
            this.LBLinkUrl.ForeColor = System.Drawing.Color.DimGray;
            this.LBLinkUrl.MinimumSize = new System.Drawing.Size(0, 26);
            this.LBLinkUrl.Name = "LBLinkUrl";
            // 
            // lblShowUrlCount
            // 
            resources.ApplyResources(this.lblShowUrlCount, "lblShowUrlCount");
            this.lblShowUrlCount.ForeColor = System.Drawing.Color.DimGray;
            this.lblShowUrlCount.MinimumSize = new System.Drawing.Size(0, 27);
            this.lblShowUrlCount.Name = "lblShowUrlCount";
            this.lblShowUrlCount.Tag = "";
            // 
            // LBStatus
            // 
            resources.ApplyResources(this.LBStatus, "LBStatus");
            this.LBStatus.AutoEllipsis = true;
            this.LBStatus.BackColor = System.Drawing.Color.Transparent;
            this.LBStatus.ForeColor = System.Drawing.Color.DimGray;
            this.LBStatus.Name = "LBStatus";
            // 
            // LBShowUrl
            // 
            resources.ApplyResources(this.LBShowUrl, "LBShowUrl");
            this.LBShowUrl.ForeColor = System.Drawing.Color.DimGray;
            this.LBShowUrl.Name = "LBShowUrl";
            // 
            // lblLinkUrlCount
            // 
            resources.ApplyResources(this.lblLinkUrlCount, "lblLinkUrlCount");
            this.lblLinkUrlCount.ForeColor = System.Drawing.Color.DimGray;
            this.lblLinkUrlCount.MinimumSize = new System.Drawing.Size(0, 27);
            this.lblLinkUrlCount.Name = "lblLinkUrlCount";
            // 
            // LBAction
            // 
            resources.ApplyResources(this.LBAction, "LBAction");
            this.LBAction.AutoEllipsis = true;
            this.LBAction.ForeColor = System.Drawing.Color.DimGray;
            this.LBAction.Name = "LBAction";
            // 
            // cbPaused
            // 
            resources.ApplyResources(this.cbPaused, "cbPaused");
            this.cbPaused.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbPaused.FormattingEnabled = true;
            this.cbPaused.Name = "cbPaused";
            this.cbPaused.Items.AddRange(BeidouObjectUtils.PAUSED);
            this.cbPaused.SelectedIndexChanged += new System.EventHandler(this.cbPaused_SelectedIndexChanged);
            // 
            // lblAdvancedUrl
            // 
            resources.ApplyResources(this.lblAdvancedUrl, "lblAdvancedUrl");
            this.lblAdvancedUrl.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.lblAdvancedUrl.Name = "lblAdvancedUrl";
            this.lblAdvancedUrl.TabStop = true;
            this.lblAdvancedUrl.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lblAdvancedUrl_LinkClicked);
            // 
            // lblCreativeStatusValue
            // 
            resources.ApplyResources(this.lblCreativeStatusValue, "lblCreativeStatusValue");
            this.lblCreativeStatusValue.AutoEllipsis = true;
            this.lblCreativeStatusValue.BackColor = System.Drawing.Color.Transparent;
            this.lblCreativeStatusValue.Name = "lblCreativeStatusValue";
            // 
            // panel1
            // 
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(221)))), ((int)(((byte)(221)))), ((int)(((byte)(221)))));
            this.panel1.ForeColor = System.Drawing.Color.WhiteSmoke;
            this.panel1.Name = "panel1";
            // 
            // txtLinkUrl
            // 
            resources.ApplyResources(this.txtLinkUrl, "txtLinkUrl");
            this.txtLinkUrl.AllowNullValue = false;
            this.txtLinkUrl.DefaultMultiDisplayText = null;
            this.txtLinkUrl.DefaultSingleDisplayText = null;
            this.txtLinkUrl.GetMultiDefaultValueFunc = null;
            this.txtLinkUrl.GetMultiDefaultValueLeaveFunc = null;
            this.txtLinkUrl.GetSignDefaultValueFunc = null;
            this.txtLinkUrl.IsTypeError = false;
            this.txtLinkUrl.MaxByteLength = 0;
            this.txtLinkUrl.MaxDouble = null;
            this.txtLinkUrl.MinDouble = null;
            this.txtLinkUrl.Name = "txtLinkUrl";
            this.txtLinkUrl.TextChanged += new System.EventHandler(this.TextBox_TextChanged);
            this.txtLinkUrl.GotFocus += new System.EventHandler(this.txtLinkUrl_GotFocus);
            this.txtLinkUrl.Leave += new System.EventHandler(this.txtLinkUrl_Leave);
            // 
            // txtShowUrl
            // 
            resources.ApplyResources(this.txtShowUrl, "txtShowUrl");
            this.txtShowUrl.AllowNullValue = false;
            this.txtShowUrl.DefaultMultiDisplayText = null;
            this.txtShowUrl.DefaultSingleDisplayText = null;
            this.txtShowUrl.GetMultiDefaultValueFunc = null;
            this.txtShowUrl.GetMultiDefaultValueLeaveFunc = null;
            this.txtShowUrl.GetSignDefaultValueFunc = null;
            this.txtShowUrl.IsTypeError = false;
            this.txtShowUrl.MaxByteLength = 0;
            this.txtShowUrl.MaxDouble = null;
            this.txtShowUrl.MinDouble = null;
            this.txtShowUrl.Name = "txtShowUrl";
            this.txtShowUrl.TextChanged += new System.EventHandler(this.TextBox_TextChanged);
            this.txtShowUrl.GotFocus += new System.EventHandler(this.txtShowUrl_GotFocus);
            // 
            // imgLabel
            // 
            resources.ApplyResources(this.imgLabel, "imgLabel");
            this.imgLabel.AutoEllipsis = true;
            this.imgLabel.ForeColor = System.Drawing.Color.DimGray;
            this.imgLabel.Name = "imgLabel";
            // 
            // imgBox
            // 
            resources.ApplyResources(this.imgBox, "imgBox");
            this.imgBox.Name = "imgBox";
            this.imgBox.TabStop = false;
            // 
            // uploadIconLabel
            // 
            resources.ApplyResources(this.uploadIconLabel, "uploadIconLabel");
            this.uploadIconLabel.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.uploadIconLabel.Name = "uploadIconLabel";
            this.uploadIconLabel.TabStop = true;
            this.uploadIconLabel.Click += new System.EventHandler(this.uploadIconLabel_Click);
            // 
            // sizeLabel
            // 
            resources.ApplyResources(this.sizeLabel, "sizeLabel");
            this.sizeLabel.AutoEllipsis = true;
            this.sizeLabel.ForeColor = System.Drawing.Color.DimGray;
            this.sizeLabel.Name = "sizeLabel";
            // 
            // sizeValueLabel
            // 
            resources.ApplyResources(this.sizeValueLabel, "sizeValueLabel");
            this.sizeValueLabel.AutoEllipsis = true;
            this.sizeValueLabel.ForeColor = System.Drawing.Color.DimGray;
            this.sizeValueLabel.Name = "sizeValueLabel";
            // 
            // lblReplaceText
            // 
            resources.ApplyResources(this.lblReplaceText, "lblReplaceText");
            this.lblReplaceText.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.lblReplaceText.Name = "lblReplaceText";
            this.lblReplaceText.TabStop = true;
            this.lblReplaceText.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lblReplaceText_LinkClicked);
            // 
            // lblAppendText
            // 
            resources.ApplyResources(this.lblAppendText, "lblAppendText");
            this.lblAppendText.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.lblAppendText.Name = "lblAppendText";
            this.lblAppendText.TabStop = true;
            this.lblAppendText.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lblAppendText_LinkClicked);
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.BackColor = System.Drawing.Color.Transparent;
            this.tableLayoutPanel1.Controls.Add(this.tableLayoutPanelPC, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.tableLayoutPanelMobile, 0, 1);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // tableLayoutPanelPC
            // 
            resources.ApplyResources(this.tableLayoutPanelPC, "tableLayoutPanelPC");
            this.tableLayoutPanelPC.Controls.Add(this.LBLinkUrl, 0, 0);
            this.tableLayoutPanelPC.Controls.Add(this.LBShowUrl, 4, 0);
            this.tableLayoutPanelPC.Controls.Add(this.txtLinkUrl, 1, 0);
            this.tableLayoutPanelPC.Controls.Add(this.txtShowUrl, 5, 0);
            this.tableLayoutPanelPC.Controls.Add(this.lblLinkUrlCount, 2, 0);
            this.tableLayoutPanelPC.Controls.Add(this.lblShowUrlCount, 6, 0);
            this.tableLayoutPanelPC.Name = "tableLayoutPanelPC";
            // 
            // tableLayoutPanelMobile
            // 
            resources.ApplyResources(this.tableLayoutPanelMobile, "tableLayoutPanelMobile");
            this.tableLayoutPanelMobile.Controls.Add(this.lblMLinkUrlCount, 2, 0);
            this.tableLayoutPanelMobile.Controls.Add(this.txtMLinkUrl, 1, 0);
            this.tableLayoutPanelMobile.Controls.Add(this.LBMLinkUrl, 0, 0);
            this.tableLayoutPanelMobile.Controls.Add(this.LBMShowUrl, 4, 0);
            this.tableLayoutPanelMobile.Controls.Add(this.txtMShowUrl, 5, 0);
            this.tableLayoutPanelMobile.Controls.Add(this.lblMShowUrlCount, 6, 0);
            this.tableLayoutPanelMobile.ForeColor = System.Drawing.Color.DimGray;
            this.tableLayoutPanelMobile.Name = "tableLayoutPanelMobile";
            // 
            // lblMLinkUrlCount
            // 
            resources.ApplyResources(this.lblMLinkUrlCount, "lblMLinkUrlCount");
            this.lblMLinkUrlCount.ForeColor = System.Drawing.Color.DimGray;
            this.lblMLinkUrlCount.MinimumSize = new System.Drawing.Size(0, 27);
            this.lblMLinkUrlCount.Name = "lblMLinkUrlCount";
            // 
            // txtMLinkUrl
            // 
            resources.ApplyResources(this.txtMLinkUrl, "txtMLinkUrl");
            this.txtMLinkUrl.AllowNullValue = false;
            this.txtMLinkUrl.DefaultMultiDisplayText = null;
            this.txtMLinkUrl.DefaultSingleDisplayText = null;
            this.txtMLinkUrl.GetMultiDefaultValueFunc = null;
            this.txtMLinkUrl.GetMultiDefaultValueLeaveFunc = null;
            this.txtMLinkUrl.GetSignDefaultValueFunc = null;
            this.txtMLinkUrl.IsTypeError = false;
            this.txtMLinkUrl.MaxByteLength = 0;
            this.txtMLinkUrl.MaxDouble = null;
            this.txtMLinkUrl.MinDouble = null;
            this.txtMLinkUrl.Name = "txtMLinkUrl";
            this.txtMLinkUrl.TextChanged += new System.EventHandler(this.TextBox_TextChanged);
            this.txtMLinkUrl.GotFocus += new System.EventHandler(this.txtMLinkUrl_GotFocus);
            this.txtMLinkUrl.Leave += new System.EventHandler(this.txtMLinkUrl_Leave);
            // 
            // LBMLinkUrl
            // 
            resources.ApplyResources(this.LBMLinkUrl, "LBMLinkUrl");
            this.LBMLinkUrl.AutoEllipsis = true;
            this.LBMLinkUrl.ForeColor = System.Drawing.Color.DimGray;
            this.LBMLinkUrl.MinimumSize = new System.Drawing.Size(0, 26);
            this.LBMLinkUrl.Name = "LBMLinkUrl";
            // 
            // LBMShowUrl
            // 
            resources.ApplyResources(this.LBMShowUrl, "LBMShowUrl");
            this.LBMShowUrl.ForeColor = System.Drawing.Color.DimGray;
            this.LBMShowUrl.Name = "LBMShowUrl";
            // 
            // txtMShowUrl
            // 
            resources.ApplyResources(this.txtMShowUrl, "txtMShowUrl");
            this.txtMShowUrl.AllowNullValue = false;
            this.txtMShowUrl.DefaultMultiDisplayText = null;
            this.txtMShowUrl.DefaultSingleDisplayText = null;
            this.txtMShowUrl.ForeColor = System.Drawing.SystemColors.WindowText;
            this.txtMShowUrl.GetMultiDefaultValueFunc = null;
            this.txtMShowUrl.GetMultiDefaultValueLeaveFunc = null;
            this.txtMShowUrl.GetSignDefaultValueFunc = null;
            this.txtMShowUrl.IsTypeError = false;
            this.txtMShowUrl.MaxByteLength = 0;
            this.txtMShowUrl.MaxDouble = null;
            this.txtMShowUrl.MinDouble = null;
            this.txtMShowUrl.Name = "txtMShowUrl";
            this.txtMShowUrl.TextChanged += new System.EventHandler(this.TextBox_TextChanged);
            this.txtMShowUrl.GotFocus += new System.EventHandler(this.txtMShowUrl_GotFocus);
            // 
            // lblMShowUrlCount
            // 
            resources.ApplyResources(this.lblMShowUrlCount, "lblMShowUrlCount");
            this.lblMShowUrlCount.Name = "lblMShowUrlCount";
            // 
            // $this
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Controls.Add(this.lblAppendText);
            this.Controls.Add(this.lblReplaceText);
            this.Controls.Add(this.sizeValueLabel);
            this.Controls.Add(this.sizeLabel);
            this.Controls.Add(this.imgBox);
            this.Controls.Add(this.imgLabel);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.lblCreativeStatusValue);
            this.Controls.Add(this.LBStatus);
            this.Controls.Add(this.lblAdvancedUrl);
            this.Controls.Add(this.uploadIconLabel);
            this.Controls.Add(this.cbPaused);
            this.Controls.Add(this.LBAction);
            this.Name = "PicCreativeEditor";
            this.Load += new System.EventHandler(this.PicCreativeEditor_Load);
            ((System.ComponentModel.ISupportInitialize)(this.imgBox)).EndInit();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanelPC.ResumeLayout(false);
            this.tableLayoutPanelPC.PerformLayout();
            this.tableLayoutPanelMobile.ResumeLayout(false);
            this.tableLayoutPanelMobile.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private Label LBLinkUrl;
        private Label lblShowUrlCount;
        private Label LBStatus;
        private Label LBShowUrl;
        private Label lblLinkUrlCount;
        private Label LBAction;
        /// <summary>
        /// Filled from BeidouObjectUtils.PAUSED in InitializeComponent. The drop-down list style
        /// means its text is one of those items or empty.
        /// </summary>
        private ComboBox cbPaused;
        private LinkLabel lblAdvancedUrl;
        private Label lblCreativeStatusValue;
        private Panel panel1;
        private Label imgLabel;
        /// <summary>
        /// Holds a thumbnail made by GetThumbNail. SetImageBox and the multiple, none and all modes
        /// dispose it before replacing or clearing it.
        /// </summary>
        private PictureBox imgBox;
        private LinkLabel uploadIconLabel;
        private Label sizeLabel;
        private Label sizeValueLabel;
        private LinkLabel lblReplaceText;
        private LinkLabel lblAppendText;
        private PhoenixTextInputEditor txtShowUrl;
        private PhoenixTextInputEditor txtLinkUrl;
        private TableLayoutPanel tableLayoutPanel1;
        /// <summary>
        /// Rows 0 and 1 of tableLayoutPanel1. The PC row sits above the mobile row, and each is
        /// switched as a unit by its state controller.
        /// </summary>
        private TableLayoutPanel tableLayoutPanelPC;
        private TableLayoutPanel tableLayoutPanelMobile;
        private Label lblMLinkUrlCount;
        private PhoenixTextInputEditor txtMLinkUrl;
        private Label LBMLinkUrl;
        private Label LBMShowUrl;
        private PhoenixTextInputEditor txtMShowUrl;
        private Label lblMShowUrlCount;
    }
}
