/*
 * Edits the text fields, pause state and icon of the creatives in the current selection, for a
 * single creative or for a group. The base class calls one of the four Set*ModeControlValue
 * methods for the selection mode. Each one binds the seven input boxes with ignoreEvent raised,
 * then refreshes the byte counters, the preview, the URL panel state and which controls are
 * enabled. Edits flow back through the SetProperty override. That override narrows the selection
 * to creatives that may change and resets their Status before the base class writes the value.
 * Icon changes from the upload dialog or the icon selectors run as TaskRunner jobs, write image
 * files, then batch-update ImageURI, ImageStatus, ImageOnlineURL and AdType.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using GarveRel.Beidou;
using GarveRel.Beidou.Design;
using GarveRel.Beidou.Entity;
using GarveRel.SEMObjectManagement;
using GarveRel.SEMObjects;
using GarveRel.SEMObjects.Design;
using GarveRel.Shared;
using GarveRel.PhoenixManagementObjects.Design;
using System.IO;
using GarveRel.Beidou.Design.EditTool;
using GarveRel.Beidou.Design.EditTool.IconsLib;
using GarveRel.SEMObjectManagement.Beidou;
using static GarveRel.Shared.TaskRunner;
using System.Drawing.Imaging;
using GarveRel.Search.Presentation.Controls;

namespace GarveRel.Beidou.Design.TabPages.TextCreativeTabPage
{
    public partial class TextCreativeEditor : SEMObjectGenericNoControlEditorBase
    {
        private const int MaxHeight = 300 + 25;
        /// <summary>
        /// Height that RefreshControlLayout gives the editor.
        /// </summary>
        private const int MinHeight = 300;
        /// <summary>
        /// Wraps the PC URL table. UpdateUrlControlsState switches it on or off, and
        /// ResizePanelSize reads its Visible flag to decide which row the mobile table takes.
        /// </summary>
        private UIControlStateControler _pcUrlStateControler;
        /// <summary>
        /// Wraps the mobile URL table. It is switched on only for accounts on the mobile whitelist.
        /// </summary>
        private UIControlStateControler _mUrlStateControler;

        /// <summary>
        /// Builds the controls only. The URL state controllers, AllEdits and the property names
        /// stay unset, so only the other constructor prepares the editor for the
        /// Set*ModeControlValue methods.
        /// </summary>
        public TextCreativeEditor()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Main constructor. It binds the selection and parent source through the base class, then
        /// wires each input box to its creative property.
        /// </summary>
        public TextCreativeEditor(SelectedObject sourceSEMObjs
            , QuickEditorSourceObject parentSource)
            : base(sourceSEMObjs, parentSource)
        {
            InitializeComponent();

            BindControlData();

            this.BackColor = Color.White;
            // The controllers can only be made after InitializeComponent, because the two table
            // panels they wrap are created there.
            this._pcUrlStateControler = new UIControlStateControler(new Control[] { this.tableLayoutPanelPC });
            this._mUrlStateControler = new UIControlStateControler(new Control[] { this.tableLayoutPanelMobile });
            // The seven property boxes, handed to the base class as one array. The title and
            // description boxes are the Baidu variant of the input editor, and the four URL boxes
            // are the plain one.
            AllEdits = new SEMObjectInputTypePropertyEditor[] { txtTitle, txtDescription1, txtDescription2, 
                txtLinkUrl, txtShowUrl, txtMLinkUrl, txtMShowUrl};
            // Each box stores its entry under the creative property it edits.
            txtTitle.PropertyName = BeidouWordCreativeProperty.Title.ToString();
            txtDescription1.PropertyName = BeidouWordCreativeProperty.Description1.ToString();
            txtDescription2.PropertyName = BeidouWordCreativeProperty.Description2.ToString();
            txtLinkUrl.PropertyName = BeidouWordCreativeProperty.LinkUrl.ToString();
            txtShowUrl.PropertyName = BeidouWordCreativeProperty.ShowUrl.ToString();
            txtMLinkUrl.PropertyName = BeidouWordCreativeProperty.MobileLinkUrl.ToString();
            txtMShowUrl.PropertyName = BeidouWordCreativeProperty.MobileShowUrl.ToString();
            // Property writes go through the updater from the picture-creative tab.
            SEMObjectPropertyUpdate = new Beidou.Design.TabPages.PicCreativeTabPage.BeidouAdPropertyUpdate();
        }

        /// <summary>
        /// Fills an empty show URL from the link URL. The entered link is trimmed, given an http
        /// prefix if it lacks one, and reduced to its domain. When a domain results and the active
        /// creative has no ShowUrl, the domain goes into the show URL box with the prefix stripped
        /// again. Wired to Validated, so it runs after the link box has stored its own value.
        /// </summary>
        private void txtLinkUrl_Leave(object sender, EventArgs e)
        {
            string urlDomain = BeidouObjectUtils.GetUrlDomain(SEMObjectDesignUtils.BeidouAutoHttpPrefix(txtLinkUrl.CurrentString.Trim()));

            if (!string.IsNullOrEmpty(urlDomain))
            {
                SelectedObject selObject = selectObject as SelectedObject;

                // All and None modes are skipped. In Multiple mode only the active creative's
                // ShowUrl is checked, not every selected creative's.
                if (selObject.SelectMode == SourceMode.Single || selObject.SelectMode == SourceMode.Multiple)
                {
                    if (string.IsNullOrEmpty((selObject.ActiveObject as BeidouWordCreative).ShowUrl))
                    {
                        txtShowUrl.Text = SEMObjectDesignUtils.AutoRemoveHttpPrefix(urlDomain);
                        // Setting Text alone only changes the display. ReportCurrentValue makes
                        // the box report the filled domain as its value, like a typed entry.
                        txtShowUrl.ReportCurrentValue();
                    }
                }
            }
        }

        /// <summary>
        /// Mobile twin of txtLinkUrl_Leave. It fills txtMShowUrl only when the active creative's
        /// MobileShowUrl is empty.
        /// </summary>
        private void txtMLinkUrl_Leave(object sender, EventArgs e)
        {
            string urlDomain = BeidouObjectUtils.GetUrlDomain(SEMObjectDesignUtils.BeidouAutoHttpPrefix(txtMLinkUrl.CurrentString.Trim()));

            if (!string.IsNullOrEmpty(urlDomain))
            {
                SelectedObject selObject = selectObject as SelectedObject;
                if (selObject.SelectMode == SourceMode.Single || selObject.SelectMode == SourceMode.Multiple)
                {
                    if (string.IsNullOrEmpty((selObject.ActiveObject as BeidouWordCreative).MobileShowUrl))
                    {
                        txtMShowUrl.Text = SEMObjectDesignUtils.AutoRemoveHttpPrefix(urlDomain);
                        txtMShowUrl.ReportCurrentValue();
                    }
                }
            }
        }

        /// <summary>
        /// All seven input boxes share this handler, so each keystroke recounts every field and
        /// redraws the preview.
        /// </summary>
        private void TextBox_TextChanged(object sender, EventArgs e)
        {
            UpdateInputTextCount();
        }

        /// <summary>
        /// Last combo text accepted from the objects. It is restored when a pause request is
        /// refused.
        /// </summary>
        private string cbPauseText = null;
        /// <summary>
        /// Called at the end of each Set*ModeControlValue, after the combo has been set from the
        /// creatives.
        /// </summary>
        private void updateCbPauseText()
        {
            cbPauseText = cbPaused.Text;
        }

        /// <summary>
        /// Writes the chosen pause state to the selection, unless the change came from code.
        /// </summary>
        private void cbPaused_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Raised while code writes the combo, so a programmatic change is not written back to
            // the creatives.
            if (ignoreEvent)
                return;

            SelectedObject selObject = selectObject as SelectedObject;
            BeidouWordCreative obj = selObject.ActiveObject as BeidouWordCreative;

            // The pause entry is checked against the whole selection at once. If any creative
            // cannot be stopped, a message is shown and the previous text comes back. ignoreEvent
            // is raised around that restore so it does not re-enter this handler.
            if (cbPaused.Text == "暂停" && !BeidouUtility.CanStopCreative(selObject.SEMObjects))
            {
                SageMessageBox.Show("您选择的创意中包含状态为“—”、“审核中”、“审核拒绝”的创意，此部分创意不能被暂停。");
                this.ignoreEvent = true;
                this.cbPaused.Text = cbPauseText;
                this.ignoreEvent = false;
                return;
            }

            // A single creative is written only when its Pause differs from the combo. Multiple
            // and All modes always write, because one combo stands for many creatives. The write
            // is then traced under this class name and the Pause property.
            if (selObject.SelectMode == SourceMode.Multiple || selObject.SelectMode == SourceMode.All
                    || !(obj.Pause == BeidouObjectUtils.GetPaused(cbPaused.Text)))
            {
                SetProperty(BeidouWordCreativeProperty.Pause, BeidouObjectUtils.GetPaused(cbPaused.Text));
                GarveRel.Shared.TraceManage.TraceUtils.GetInstance().TraceCommand(this.GetType().Name, BeidouWordCreativeProperty.Pause.ToString());
            }
        }

        /// <summary>
        /// Narrows the selection before the base class writes a property. An empty or missing
        /// selection writes nothing. For every property but Pause, creatives that are not New, have
        /// a nonzero Status and pass CanUpdateCreative first get Status set to 0. Then only the
        /// creatives that pass CanUpdateCreative receive the value. For Pause, only the creatives
        /// that pass CanStopCreative one by one receive it. The narrowed set goes into a new
        /// SelectedObject, so selectObject itself stays untouched. Afterwards the controls are
        /// refreshed from the objects.
        /// </summary>
        protected override void SetProperty(object obj, string propertyName, object currentValue)
        {
            var objs = selectObject as SelectedObject;
            if (objs == null || objs.SEMObjects == null || objs.SEMObjects.Count <= 0)
            {
                return;
            }
            SelectedObject selObject = new SelectedObject();

            if (!propertyName.Equals(BeidouWordCreativeProperty.Pause.ToString()))
            {
                //设置选择状态。
                var cannotOprationObjs = objs.SEMObjects
                    .Where(j => (j.LocalStatus != SEMObjectStatus.New
                        && (j as BeidouCreative).Status != 0
                        && BeidouUtility.CanUpdateCreative(j as BeidouCreative)));
                // The Status reset runs before base.SetProperty, and only for non-Pause
                // properties, so pausing leaves Status as it was.
                SEMObjectManagementManager.Manager.UpdateObjects(cannotOprationObjs, "Status", 0);

                selObject.SEMObjects = objs.SEMObjects.Where(j => BeidouUtility.CanUpdateCreative(j as BeidouCreative)).ToList();
            }
            else
            {
                // Each creative goes to CanStopCreative inside its own one-item list. That way a
                // creative that cannot be stopped is just left out here, while
                // cbPaused_SelectedIndexChanged refuses the whole selection.
                selObject.SEMObjects = objs.SEMObjects.Where(j => BeidouUtility.CanStopCreative(new List<SEMObjectBase>() { j })).ToList();
            }

            base.SetProperty(selObject, propertyName, currentValue);
            this.SetControlValue();
        }

        /// <summary>
        /// When a box gets focus while it still shows its default placeholder, the text is cleared
        /// so typing does not add to the placeholder. The six handlers that follow do the same for
        /// the other boxes.
        /// </summary>
        private void txtTitle_GotFocus(object sender, EventArgs e)
        {
            if (txtTitle.Text == txtTitle.GetDefaultText())
            {
                txtTitle.Text = string.Empty;
            }
        }

        private void txtDescription1_GotFocus(object sender, EventArgs e)
        {
            if (txtDescription1.Text == txtDescription1.GetDefaultText())
            {
                txtDescription1.Text = string.Empty;
            }
        }

        private void txtDescription2_GotFocus(object sender, EventArgs e)
        {
            if (txtDescription2.Text == txtDescription2.GetDefaultText())
            {
                txtDescription2.Text = string.Empty;
            }
        }
        private void txtShowUrl_GotFocus(object sender, EventArgs e)
        {
            if (txtShowUrl.Text == txtShowUrl.GetDefaultText())
            {
                txtShowUrl.Text = string.Empty;
            }
        }

        private void txtLinkUrl_GotFocus(object sender, EventArgs e)
        {
            if (txtLinkUrl.Text == txtLinkUrl.GetDefaultText())
            {
                txtLinkUrl.Text = string.Empty;
            }
        }

        private void txtMShowUrl_GotFocus(object sender, EventArgs e)
        {
            if (txtMShowUrl.Text == txtMShowUrl.GetDefaultText())
            {
                txtMShowUrl.Text = string.Empty;
            }
        }
        private void txtMLinkUrl_GotFocus(object sender, EventArgs e)
        {
            if (txtMLinkUrl.Text == txtMLinkUrl.GetDefaultText())
            {
                txtMLinkUrl.Text = string.Empty;
            }
        }

        /// <summary>
        /// Shows one creative. It loads the creative's icon from disk if needed, binds the boxes,
        /// status label and pause combo, then runs the shared refresh steps.
        /// </summary>
        protected override void SetSingleModeControlValue()
        {
            ignoreEvent = true;
            SelectedObject selObject = selectObject as SelectedObject;
            BeidouWordCreative word = selObject.ActiveObject as BeidouWordCreative;

            // The file is read only when no image is held in memory, a file name is set and that
            // file exists.
            if (word.Image == null && word.ImageFullName != null && File.Exists(word.ImageFullName))
            {
                // The bitmap read from the file is disposed once CopyImage has made its copy. A
                // Bitmap built from a path keeps that file open until it is disposed.
                Bitmap bitmap = new Bitmap(word.ImageFullName);
                Bitmap image = Beidou.Design.TabPages.PicCreativeTabPage.ImageTool.CopyImage(bitmap);
                bitmap.Dispose();

                // word.Image takes whatever AddImage_wordAd returns. The copy passed in is
                // disposed right after.
                word.Image = Beidou.Design.TabPages.PicCreativeTabPage.ImageManagement.Instance_wordAd.AddImage_wordAd(word, image);
                image.Dispose();
            }
            // Passing the creative shows its icon choices. The other modes pass null, which hides
            // both icon selectors.
            BindIcons(word);
            txtTitle.SetSource(selObject);
            txtDescription1.SetSource(selObject);
            txtDescription2.SetSource(selObject);
            txtShowUrl.SetSource(selObject);
            txtLinkUrl.SetSource(selObject);
            txtMShowUrl.SetSource(selObject);
            txtMLinkUrl.SetSource(selObject);

            lblCreativeStatusValue.Text = GarveRel.Beidou.MaterialStatus.MaterialStatusEngine.GetAdStatusText(word.Status.ToString());

            cbPaused.Text = BeidouObjectUtils.GetPaused(word.Pause);

            // ignoreEvent is cleared before updateCbPauseText, so cbPauseText holds the combo text
            // just set from the creative.
            ignoreEvent = false;
            updateCbPauseText();
            this.UpdateUploadIconText();
            this.UpdateUrlControlsState();
            SetControlStatus();
        }

        /// <summary>
        /// Shows several creatives. When GetMaterialStatusText returns empty, the status label
        /// shows the multi-selection placeholder, and when GetPaused returns empty the combo is
        /// left blank.
        /// </summary>
        protected override void SetMultipleModeControlValue()
        {
            ignoreEvent = true;
            SelectedObject selObject = selectObject as SelectedObject;
            BeidouWordCreative addObject = selObject.ActiveObject as BeidouWordCreative;
            txtTitle.SetSource(selObject);
            txtDescription1.SetSource(selObject);
            txtDescription2.SetSource(selObject);
            txtShowUrl.SetSource(selObject);
            txtLinkUrl.SetSource(selObject);
            txtMShowUrl.SetSource(selObject);
            txtMLinkUrl.SetSource(selObject);

            string displayText = BeidouObjectUtils.GetMaterialStatusText(selObject);
            this.lblCreativeStatusValue.Text = String.IsNullOrEmpty(displayText) ? SR.Editor_MultiSelected_Value : displayText;
            displayText = BeidouObjectUtils.GetPaused(selObject);
            cbPaused.Text = String.IsNullOrEmpty(displayText) ? null : displayText;
            ignoreEvent = false;
            updateCbPauseText();
            this.UpdateUploadIconText();
            BindIcons(null);
            this.UpdateUrlControlsState();
            SetControlStatus();
        }

        /// <summary>
        /// Nothing selected. The boxes are bound to the empty selection, and the status label and
        /// combo are cleared.
        /// </summary>
        protected override void SetNoneModeControlValue()
        {
            ignoreEvent = true;
            SelectedObject selObject = selectObject as SelectedObject;
            txtTitle.SetSource(selObject);
            txtDescription1.SetSource(selObject);
            txtDescription2.SetSource(selObject);
            txtShowUrl.SetSource(selObject);
            txtLinkUrl.SetSource(selObject);
            txtMShowUrl.SetSource(selObject);
            txtMLinkUrl.SetSource(selObject);

            lblCreativeStatusValue.Text = String.Empty;
            cbPaused.Text = null;
            ignoreEvent = false;
            updateCbPauseText();
            this.UpdateUploadIconText();
            BindIcons(null);
            this.UpdateUrlControlsState();
            SetControlStatus();
        }

        /// <summary>
        /// Same steps as Multiple mode, used when the whole set is selected.
        /// </summary>
        protected override void SetAllModeControlValue()
        {
            ignoreEvent = true;
            SelectedObject selObject = selectObject as SelectedObject;
            BeidouWordCreative addObject = selObject.ActiveObject as BeidouWordCreative;
            txtTitle.SetSource(selObject);
            txtDescription1.SetSource(selObject);
            txtDescription2.SetSource(selObject);
            txtShowUrl.SetSource(selObject);
            txtLinkUrl.SetSource(selObject);
            txtMShowUrl.SetSource(selObject);
            txtMLinkUrl.SetSource(selObject);

            string displayText = BeidouObjectUtils.GetMaterialStatusText(selObject);
            this.lblCreativeStatusValue.Text = String.IsNullOrEmpty(displayText) ? SR.Editor_MultiSelected_Value : displayText;
            displayText = BeidouObjectUtils.GetPaused(selObject);
            cbPaused.Text = String.IsNullOrEmpty(displayText) ? null : displayText;
            ignoreEvent = false;
            updateCbPauseText();
            this.UpdateUploadIconText();
            BindIcons(null);
            this.UpdateUrlControlsState();
            SetControlStatus();
        }

        /// <summary>
        /// Gives the current selection to the shared preview manager, then redraws the preview
        /// control.
        /// </summary>
        private void UpdateNormalAdPreview()
        {
            SelectedObject tmpSelectedObject = selectObject as SelectedObject;
            NormalAdPreviewManager.Manager.SetSelectedObject(tmpSelectedObject);
            this.beidouAdPreview.UpdatePreview();
        }

        /// <summary>
        /// Sets each counter to "used/limit" in bytes. The limits are 28 for the title, 40 for each
        /// description, 35 for each show URL and 1024 for each link URL. For example, a title whose
        /// GetByteCount is 12 shows "12/28". The counts are only displayed here and nothing is
        /// blocked. Every call also redraws the preview.
        /// </summary>
        private void UpdateInputTextCount()
        {
            // A call from another thread is queued to the UI thread with BeginInvoke and returns
            // at once, so the counters change later.
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new Action(UpdateInputTextCount));
                return;
            }

            lblTitleCount.Text = String.Format("{0}/{1}", SEMObjectDesignUtils.GetByteCount(txtTitle.CurrentString), 28.ToString());
            lblDesc1Count.Text = String.Format("{0}/{1}", SEMObjectDesignUtils.GetByteCount(txtDescription1.CurrentString), 40.ToString());
            lblDesc2Count.Text = String.Format("{0}/{1}", SEMObjectDesignUtils.GetByteCount(txtDescription2.CurrentString), 40.ToString());
            lblShowUrlCount.Text = String.Format("{0}/{1}", SEMObjectDesignUtils.GetByteCount(txtShowUrl.CurrentString), 35.ToString());
            lblLinkUrlCount.Text = String.Format("{0}/{1}", SEMObjectDesignUtils.GetByteCount(txtLinkUrl.CurrentString), 1024.ToString());
            lblMLinkUrlCount.Text = String.Format("{0}/{1}", SEMObjectDesignUtils.GetByteCount(txtMLinkUrl.CurrentString), 1024.ToString());
            lblMShowUrlCount.Text = String.Format("{0}/{1}", SEMObjectDesignUtils.GetByteCount(txtMShowUrl.CurrentString), 35.ToString());
            UpdateNormalAdPreview();
        }

        /// <summary>
        /// Refreshes the counters and preview first, then decides which controls are enabled.
        /// </summary>
        private void SetControlStatus()
        {
            UpdateInputTextCount();
            this.SetEditorStatus();
        }

        private void SetOldValueControl(string value)
        {
        }

        private void RefreshControlLayout()
        {
            this.Height = MinHeight;
        }


        /// <summary>
        /// Focuses the box for a property name. Enum.Parse throws on a name that is not a
        /// BeidouWordCreativeProperty member. A known property with no case here, or no box, passes
        /// null to the base class.
        /// </summary>
        public override void SelectedEditorControl(string propertyName)
        {
            BeidouWordCreativeProperty selProperty = (BeidouWordCreativeProperty)Enum.Parse(typeof(BeidouWordCreativeProperty), propertyName);
            Control control;
            switch (selProperty)
            {
                case BeidouWordCreativeProperty.Title:
                    control = txtTitle;
                    break;
                case BeidouWordCreativeProperty.Description1:
                    control = txtDescription1;
                    break;
                case BeidouWordCreativeProperty.Description2:
                    control = txtDescription2;
                    break;
                case BeidouWordCreativeProperty.ShowUrl:
                    control = txtShowUrl;
                    break;
                case BeidouWordCreativeProperty.LinkUrl:
                    control = txtLinkUrl;
                    break;
                case BeidouWordCreativeProperty.Pause:
                    control = cbPaused;
                    break;
                case BeidouWordCreativeProperty.MobileLinkUrl:
                    control = txtMLinkUrl;
                    break;
                case BeidouWordCreativeProperty.MobileShowUrl:
                    control = txtMShowUrl;
                    break;

                default:
                    control = null;
                    break;
            }
            base.SelectedEditorControl(control);
        }

        public void ClearBeidouAdPreview()
        {

        }

        /// <summary>
        /// Opens the replace-text dialog on the selection. Afterwards the creatives it changed get
        /// their Status reset. If the dialog added objects, the added event is raised, and then the
        /// controls are refreshed.
        /// </summary>
        private void lblReplaceText_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            LogUtil.Info("Replacing Text for advertisement(s) begins");
            using (BeidouAdvancedReplaceTextDialog dialog = new BeidouAdvancedReplaceTextDialog(selectObject as SelectedObject))
            {
                dialog.ShowDialog();
                UpdateSelectStatus(dialog.ChangedList);
                if (dialog.IsAddSEMObject)
                    OnSEMObjectAdded();
            }
            SetControlValue();
            LogUtil.Info("Replacing Text for advertisement(s) completes");

        }

        /// <summary>
        /// Same flow for URL replacement, except that this dialog is not checked for added objects.
        /// </summary>
        private void lblAdvancedUrl_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            LogUtil.Info("Advanced URL replacing for advertisement(s) begins.");
            using (BeidouAdvancedReplaceUrlDialog dialog = new BeidouAdvancedReplaceUrlDialog(selectObject as SelectedObject))
            {
                dialog.ShowDialog();
                UpdateSelectStatus(dialog.ChangedList);
            }
            SetControlValue();
            LogUtil.Info("Advanced URL replacing for advertisement(s) completes.");
        }

        /// <summary>
        /// Same flow as text replacement, using the append-text dialog.
        /// </summary>
        private void lblAppendText_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            LogUtil.Info("Appending Text for advertisement(s) begins.");
            using (BeidouAdvancedAppendTextDialog dialog = new BeidouAdvancedAppendTextDialog(selectObject as SelectedObject))
            {
                dialog.ShowDialog();
                UpdateSelectStatus(dialog.ChangedList);
                if (dialog.IsAddSEMObject)
                    OnSEMObjectAdded();
            }
            SetControlValue();
            LogUtil.Info("Appending Text for advertisement(s) completes.");
        }

        /// <summary>
        /// These public entry points reuse the link handlers and pass null sender and args, which
        /// the handlers never read.
        /// </summary>
        public override void ShowAdvancedReplaceText()
        {
            this.lblReplaceText_LinkClicked(null, null);
        }

        public override void ShowAdvancedAppendText()
        {
            this.lblAppendText_LinkClicked(null, null);
        }

        public override void ShowAdvancedUrl()
        {
            this.lblAdvancedUrl_LinkClicked(null, null);
        }

        /// <summary>
        /// Keyword and line-break helpers forward to the title and description boxes, which insert
        /// the character themselves.
        /// </summary>
        private void llbInsKeyTitle_Click(object sender, EventArgs e)
        {
            this.txtTitle.InputKeywordChar();
        }

        private void llbInsEntTitle_Click(object sender, EventArgs e)
        {
            txtTitle.InputEnterChar();
        }

        private void llbInsKeyDes1_Click(object sender, EventArgs e)
        {
            this.txtDescription1.InputKeywordChar();
        }

        private void llbInsEntDes1_Click(object sender, EventArgs e)
        {
            txtDescription1.InputEnterChar();
        }

        private void llbInsKeyDes2_Click(object sender, EventArgs e)
        {
            this.txtDescription2.InputKeywordChar();
        }

        /// <summary>
        /// OK with a new icon applies that icon to every selected creative that passes
        /// CanUpdateCreative, in one TaskRunner job. Ignore removes the icon from every selected
        /// creative that has an ImageURI. Any other result changes nothing. Both paths end with a
        /// Status reset and a control refresh.
        /// </summary>
        private void uploadIconLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            ImgEditorForm imgEditor = new ImgEditorForm();
            BeidouCreative ad = null;
            var dr = imgEditor.ShowDialog();
            if (dr == System.Windows.Forms.DialogResult.OK)
            {
                if (imgEditor.NewIcon != null)
                {
                    List<SEMObjectBase> imageStatusToUpdate = new List<SEMObjectBase>();
                    List<SEMObjectBase> imageOnlineUrlToNull = new List<SEMObjectBase>();
                    List<SEMObjectBase> adTypeToMix = new List<SEMObjectBase>();
                    List<SEMObjectBase> imageUri = new List<SEMObjectBase>();
                    List<string> uris = new List<string>();

                    // NewIcon is disposed right after RunFunction returns, so the SetIcon calls in
                    // this lambda must be done by then.
                    TaskRunnerInstance.RunFunction(param =>
                            {
                                TaskRunnerInstance.BeginAllProgressTasks();
                                TaskRunnerInstance.BeginNewLevelProgressTask();
                                TaskRunnerInstance.EndProgressTask(TaskRunnerInstance.AddProgressTask(0.1));
                                // init progress bar

                                var ads = (selectObject as SelectedObject).SEMObjects.Where(j => BeidouUtility.CanUpdateCreative(j)).ToList();

                                int adCount = ads.Count;
                                // After the opening 0.1 step, 0.8 of the progress bar is split
                                // among the creatives. For example, 4 creatives give 0.2 each.
                                // With none, the step is 0 and the loop does not run.
                                double progressPerCreative = adCount > 0 ? 0.8 / adCount : 0;
                                GarveRel.Shared.ProgressTask.ProgressTask pgEachCreative = null;
                                //  Do job:
                                foreach (var obj in ads)
                                {
                                    pgEachCreative = TaskRunnerInstance.AddProgressTask(progressPerCreative);
                                    ad = obj as BeidouCreative;

                                    // A null URI leaves the creative out of every update list
                                    // below.
                                    string newUri = PicCreativeTabPage.ImageTool.SetIcon(ad, imgEditor.NewIcon, imgEditor.OldFileExtension, imgEditor.OldRawFormat);

                                    if (newUri != null)
                                    {
                                        // The old local file is deleted only when the stored URI
                                        // differs from the new one, so a file reused under the
                                        // same URI is kept.
                                        if (!String.IsNullOrEmpty(ad.ImageURI) && !ad.ImageURI.Equals(newUri))
                                        {
                                            PicCreativeTabPage.ImageTool.DelLocalImg(ad);
                                        }

                                        // A creative still holding its Original image is queued
                                        // for the New status and has its download failure flag
                                        // cleared.
                                        if (ad.ImageStatus == BeidouCreativeImageStatus.Original)
                                        {
                                            imageStatusToUpdate.Add(ad);
                                            ad.DownloadImgFailed = false;
                                        }

                                        // Creatives that have an online URL get it set to empty.
                                        if (!String.IsNullOrEmpty(ad.ImageOnlineURL))
                                        {
                                            imageOnlineUrlToNull.Add(ad);
                                        }

                                        // Every creative that received an icon becomes Mixed.
                                        adTypeToMix.Add(ad);

                                        imageUri.Add(ad);
                                        uris.Add(newUri);

                                        if (ad.Image != null)
                                        {
                                            ad.Dispose();
                                            ad.Image = null;          // Release, avoid memory leak in re-assignments and deletions
                                        }
                                    }
                                    TaskRunnerInstance.EndProgressTask(pgEachCreative);
                                }

                                //  Attribute updates
                                if (imageUri.Count > 0 && uris.Count > 0 && imageUri.Count == uris.Count)
                                {
                                    SEMObjectManagementManager.Manager.UpdateObjects(imageUri, "ImageURI", uris);
                                }

                                if (imageStatusToUpdate.Count > 0)
                                {
                                    SEMObjectManagementManager.Manager.UpdateObjects(imageStatusToUpdate, "ImageStatus", BeidouCreativeImageStatus.New);
                                }

                                if (imageOnlineUrlToNull.Count > 0)
                                {
                                    SEMObjectManagementManager.Manager.UpdateObjects(imageOnlineUrlToNull, "ImageOnlineURL", String.Empty);
                                }

                                if (adTypeToMix.Count > 0)
                                {
                                    SEMObjectManagementManager.Manager.UpdateObjects(adTypeToMix, "AdType", BeidouCreativeType.Mixed);
                                }

                                // Cleanup progress stack
                                TaskRunnerInstance.EndNewLevelProgressTask();
                                TaskRunnerInstance.EndAllProgressTasks();
                                return null;
                            }, null, false, true, true);

                    // Dispose the temp icon image since it is not used anymore
                    imgEditor.NewIcon.Dispose();

                    // Resets the Status of the updatable creatives and refreshes the controls.
                    UpdateSelectStatus();
                }
            }
            else if (dr == System.Windows.Forms.DialogResult.Ignore)
            {
                // The removal lists are built on the calling thread before the job starts. Unlike
                // the upload path, every selected creative is checked, not only those passing
                // CanUpdateCreative.
                List<BeidouCreative> imageToDel = new List<BeidouCreative>();
                List<SEMObjectBase> imageOnlineUrlToNull = new List<SEMObjectBase>();
                List<SEMObjectBase> adTypeToWord = new List<SEMObjectBase>();
                List<SEMObjectBase> imageUriToNull = new List<SEMObjectBase>();
                List<string> uris = new List<string>();

                foreach (var obj in (selectObject as SelectedObject).SEMObjects)
                {
                    ad = obj as BeidouCreative;
                    if (!String.IsNullOrEmpty(ad.ImageURI))
                    {
                        imageToDel.Add(ad);

                        if (!String.IsNullOrEmpty(ad.ImageOnlineURL)) imageOnlineUrlToNull.Add(ad);

                        adTypeToWord.Add(ad);

                        imageUriToNull.Add(ad);
                        // One empty string per creative, so ImageURI is cleared for each creative
                        // in imageUriToNull.
                        uris.Add(String.Empty);

                        ad.Image = null;          // Release, avoid memory leak in re-assignments and deletions
                    }
                }

                // Inside the job, the local files are deleted before ImageOnlineURL, AdType (set
                // to Word) and ImageURI are updated.
                TaskRunnerInstance.RunFunction(obj =>
                    {
                        if (imageToDel.Count > 0)
                            PicCreativeTabPage.ImageTool.DelLocalImg(imageToDel);

                        if (imageOnlineUrlToNull.Count > 0)
                        {
                            SEMObjectManagementManager.Manager.UpdateObjects(imageOnlineUrlToNull, "ImageOnlineURL", String.Empty);
                        }

                        if (adTypeToWord.Count > 0)
                        {
                            SEMObjectManagementManager.Manager.UpdateObjects(adTypeToWord, "AdType", BeidouCreativeType.Word);
                        }

                        if (imageUriToNull.Count > 0)
                        {
                            SEMObjectManagementManager.Manager.UpdateObjects(imageUriToNull, "ImageURI", uris);
                        }
                        return null;
                    }, null, false, true, true);

                UpdateSelectStatus();
            }
        }

        /// <summary>
        /// Always sets the same fixed link text, in every mode.
        /// </summary>
        private void UpdateUploadIconText()
        {
            this.uploadIconLabel.Text = "选择图标";
        }

        /// <summary>
        /// Turns the editor off for an empty selection. Otherwise it turns the input controls on as
        /// soon as one selected creative passes CanUpdateCreative, and off when none does.
        /// </summary>
        private void SetEditorStatus()
        {
            SelectedObject selectedObjects = selectObject as SelectedObject;
            if (selectedObjects == null || selectedObjects.SEMObjects == null || selectedObjects.SEMObjects.Count <= 0)
            {
                this.Enabled = false;
                return;
            }
            this.Enabled = true;
            //非显示非审核状态的创意 均被认定为 不在建创意：审核中╱审核拒绝╱“—”
            //审核中╱审核拒绝┴“—”为创意状态 主要原因：因为用户新建创意完成，服务器端创意审核会有一定时间处理间隔 （类似加词处理）
            //同时客服端能够识别并反馈 服务器端处理过程的结果信息
            BeidouCreative tmpBeidouCreative = null;
            foreach (var obj in selectedObjects.SEMObjects)
            {
                tmpBeidouCreative = obj as BeidouCreative;
                if (tmpBeidouCreative != null && BeidouUtility.CanUpdateCreative(tmpBeidouCreative))
                {
                    this.SetEditorEnable(true);
                    return;
                }
            }
            this.SetEditorEnable(false);
        }

        /// <summary>
        /// Covers the seven boxes, the three advanced links, the upload link and both icon
        /// selectors. cbPaused is not in this list, so pausing stays possible while the text fields
        /// are locked.
        /// </summary>
        private void SetEditorEnable(bool enable)
        {
            txtDescription1.Enabled = enable;
            txtDescription2.Enabled = enable;
            txtLinkUrl.Enabled = enable;
            txtTitle.Enabled = enable;
            txtShowUrl.Enabled = enable;
            txtMLinkUrl.Enabled = enable;
            txtMShowUrl.Enabled = enable;
            lblAdvancedUrl.Enabled = enable;
            lblAppendText.Enabled = enable;
            lblReplaceText.Enabled = enable;
            uploadIconLabel.Enabled = enable;
            islLastImg.Enabled = enable;
            islNotUseImg.Enabled = enable;
        }

        /// <summary>
        /// Resets Status to 0 for selected creatives that are not New, have a nonzero Status and
        /// pass CanUpdateCreative, using the same filter as SetProperty. Then it refreshes the
        /// controls.
        /// </summary>
        private void UpdateSelectStatus()
        {
            var selectedObjects = selectObject as SelectedObject;
            if (selectedObjects == null || selectedObjects.SEMObjects == null || selectedObjects.SEMObjects.Count <= 0)
            {
                return;
            }
            var objs = selectedObjects.SEMObjects
                .Where(j => (j.LocalStatus != SEMObjectStatus.New
                    && (j as BeidouCreative).Status != 0
                    && BeidouUtility.CanUpdateCreative(j as BeidouCreative)));
            SEMObjectManagementManager.Manager.UpdateObjects(objs, "Status", 0);
            this.SetControlValue();
        }

        /// <summary>
        /// Applies the same reset to a dialog's changed list. It does not refresh anything, so the
        /// dialog handlers call SetControlValue afterwards.
        /// </summary>
        private void UpdateSelectStatus(List<SEMObjectBase> objs)
        {
            if (objs == null || objs.Count <= 0)
            {
                return;
            }
            var selectObjs = objs.Where(j => (j.LocalStatus != SEMObjectStatus.New
                    && (j as BeidouCreative).Status != 0
                    && BeidouUtility.CanUpdateCreative(j as BeidouCreative)));
            SEMObjectManagementManager.Manager.UpdateObjects(selectObjs, "Status", 0);
        }

        /// <summary>
        /// Lays out the icon choices. A null creative hides both selectors and moves the upload
        /// link to where the not-use selector sits. With a creative, the not-use choice is always
        /// shown. The second selector shows the creative's own image and selects it. If the
        /// creative has no image, the selector shows the library's last image instead and the
        /// not-use choice is selected; with no last image it is hidden. A shown second selector
        /// puts the upload link 10 px to its right, so an X of 100 and a width of 60 give 170.
        /// </summary>
        private void BindIcons(BeidouCreative ad)
        {
            if (ad == null)
            {
                this.islNotUseImg.Visible = false;
                this.islLastImg.Visible = false;
                this.uploadIconLabel.Location = new Point(islNotUseImg.Location.X, uploadIconLabel.Location.Y);
                return;
            }
            this.islNotUseImg.Visible = true;
            this.islNotUseImg.SetControlState(PicContainerShowMode.Single, new List<Image>() { Beidou.Design.Properties.Resources.NotUseIcon }, true);

            if (ad.Image == null)
            {
                if (BeidouIconsLibManager.Instance.LastImage != null)
                {
                    this.islLastImg.Visible = true;
                    // The selector gets a new Bitmap copied from the library's last image,
                    // together with that image's path.
                    this.islLastImg.SetControlState(PicContainerShowMode.Single, new List<Image>() { new Bitmap(BeidouIconsLibManager.Instance.LastImage) }, false, new List<string>() { BeidouIconsLibManager.Instance.LastPath });
                    this.islLastImg.FriendWith(islNotUseImg);

                    this.uploadIconLabel.Location = new Point(islLastImg.Location.X + islLastImg.Width + 10, uploadIconLabel.Location.Y);
                }
                else
                {
                    this.islLastImg.Visible = false;
                    this.uploadIconLabel.Location = new Point(islLastImg.Location.X, uploadIconLabel.Location.Y);
                }
                this.islNotUseImg.SelectImg();
            }
            else
            {
                this.islLastImg.Visible = true;
                this.islLastImg.SetControlState(PicContainerShowMode.Single, new List<Image>() { new Bitmap(ad.Image) }, false, new List<string>() { ad.ImageFullName });
                this.islLastImg.FriendWith(islNotUseImg);
                this.islLastImg.SelectImg();
                this.uploadIconLabel.Location = new Point(islLastImg.Location.X + islLastImg.Width + 10, uploadIconLabel.Location.Y);
            }
        }

        /// <summary>
        /// 响应图片库图片被选中事件
        /// </summary>
        /// <param name="img">被选中的图片。如果用户选择的是“暂无图标”项，该值为空。</param>
        /// <param name="path">图片路径</param>
        private void selectorChoosed(Image img, string path)
        {
            // Handles a choice from the icon library. A chosen image follows the same steps as an
            // upload, and a null image removes the icon the same way the Ignore result does.
            BeidouCreative ad = null;

            if (img != null)
            {
                List<SEMObjectBase> imageStatusToUpdate = new List<SEMObjectBase>();
                List<SEMObjectBase> imageOnlineUrlToNull = new List<SEMObjectBase>();
                List<SEMObjectBase> adTypeToMix = new List<SEMObjectBase>();
                List<SEMObjectBase> imageUri = new List<SEMObjectBase>();
                List<string> uris = new List<string>();

                TaskRunnerInstance.RunFunction(param =>
                {
                    TaskRunnerInstance.BeginAllProgressTasks();
                    TaskRunnerInstance.BeginNewLevelProgressTask();
                    TaskRunnerInstance.EndProgressTask(TaskRunnerInstance.AddProgressTask(0.1));
                    // init progress bar
                    ImageFormat imageFormat = BeidouIconsLibManager.Instance.GetImageFormat(path);
                    // Only creatives that pass CanUpdateCreative receive the chosen icon.
                    var ads = (selectObject as SelectedObject).SEMObjects.Where(j => BeidouUtility.CanUpdateCreative(j)).ToList();

                    int adCount = ads.Count;
                    double progressPerCreative = adCount > 0 ? 0.8 / adCount : 0;
                    GarveRel.Shared.ProgressTask.ProgressTask pgEachCreative = null;
                    //  Do job:
                    foreach (var obj in ads)
                    {
                        pgEachCreative = TaskRunnerInstance.AddProgressTask(progressPerCreative);
                        ad = obj as BeidouCreative;

                        // The extension is fixed at ".jpg", while the format comes from the chosen
                        // image's library path.
                        string newUri = PicCreativeTabPage.ImageTool.SetIcon(ad, img as Bitmap, ".jpg", imageFormat);

                        if (newUri != null)
                        {
                            if (!String.IsNullOrEmpty(ad.ImageURI) && !ad.ImageURI.Equals(newUri))
                            {
                                PicCreativeTabPage.ImageTool.DelLocalImg(ad);
                            }

                            if (ad.ImageStatus == BeidouCreativeImageStatus.Original)
                            {
                                imageStatusToUpdate.Add(ad);
                                ad.DownloadImgFailed = false;
                            }

                            if (!String.IsNullOrEmpty(ad.ImageOnlineURL))
                            {
                                imageOnlineUrlToNull.Add(ad);
                            }

                            adTypeToMix.Add(ad);

                            imageUri.Add(ad);
                            uris.Add(newUri);

                            if (ad.Image != null)
                            {
                                ad.Dispose();
                                ad.Image = null;          // Release, avoid memory leak in re-assignments and deletions
                            }
                        }
                        TaskRunnerInstance.EndProgressTask(pgEachCreative);
                    }

                    //  Attribute updates
                    if (imageUri.Count > 0 && uris.Count > 0 && imageUri.Count == uris.Count)
                    {
                        SEMObjectManagementManager.Manager.UpdateObjects(imageUri, "ImageURI", uris);
                    }

                    if (imageStatusToUpdate.Count > 0)
                    {
                        SEMObjectManagementManager.Manager.UpdateObjects(imageStatusToUpdate, "ImageStatus", BeidouCreativeImageStatus.New);
                    }

                    if (imageOnlineUrlToNull.Count > 0)
                    {
                        SEMObjectManagementManager.Manager.UpdateObjects(imageOnlineUrlToNull, "ImageOnlineURL", String.Empty);
                    }

                    if (adTypeToMix.Count > 0)
                    {
                        SEMObjectManagementManager.Manager.UpdateObjects(adTypeToMix, "AdType", BeidouCreativeType.Mixed);
                    }

                    TaskRunnerInstance.EndNewLevelProgressTask();
                    TaskRunnerInstance.EndAllProgressTasks();
                    return null;
                }, null, false, true, true);

                // Runs after RunFunction returns, so it resets Status and refreshes the controls.
                UpdateSelectStatus();
            }
            else
            {
                List<BeidouCreative> imageToDel = new List<BeidouCreative>();
                List<SEMObjectBase> imageOnlineUrlToNull = new List<SEMObjectBase>();
                List<SEMObjectBase> adTypeToWord = new List<SEMObjectBase>();
                List<SEMObjectBase> imageUriToNull = new List<SEMObjectBase>();
                List<string> uris = new List<string>();

                // As in the Ignore path, every selected creative with an ImageURI is included,
                // whether or not it passes CanUpdateCreative.
                foreach (var obj in (selectObject as SelectedObject).SEMObjects)
                {
                    ad = obj as BeidouCreative;
                    if (!String.IsNullOrEmpty(ad.ImageURI))
                    {
                        imageToDel.Add(ad);

                        if (!String.IsNullOrEmpty(ad.ImageOnlineURL)) imageOnlineUrlToNull.Add(ad);

                        adTypeToWord.Add(ad);

                        imageUriToNull.Add(ad);
                        uris.Add(String.Empty);

                        ad.Image = null;          // Release, avoid memory leak in re-assignments and deletions
                    }
                }

                TaskRunnerInstance.RunFunction(obj =>
                {
                    if (imageToDel.Count > 0)
                        PicCreativeTabPage.ImageTool.DelLocalImg(imageToDel);

                    if (imageOnlineUrlToNull.Count > 0)
                    {
                        SEMObjectManagementManager.Manager.UpdateObjects(imageOnlineUrlToNull, "ImageOnlineURL", String.Empty);
                    }

                    if (adTypeToWord.Count > 0)
                    {
                        SEMObjectManagementManager.Manager.UpdateObjects(adTypeToWord, "AdType", BeidouCreativeType.Word);
                    }

                    if (imageUriToNull.Count > 0)
                    {
                        SEMObjectManagementManager.Manager.UpdateObjects(imageUriToNull, "ImageURI", uris);
                    }
                    return null;
                }, null, false, true, true);

                UpdateSelectStatus();
            }
        }

        /// <summary>
        /// For an account on the mobile whitelist, the mobile URL controls are on. The PC URL
        /// controls are then on when nothing is selected, when SelectMode is the enum's zero value,
        /// or when any selected creative has CampDevice All. For any other account, the PC controls
        /// are on and the mobile ones are off.
        /// </summary>
        private void UpdateUrlControlsState()
        {
            SelectedObject sel = selectObject as SelectedObject;
            bool isMobileWhite = BeidouMobileUtil.IsMobileWhiteList();

            if (isMobileWhite)
            {
                if (sel == null || sel.SelectMode == 0)
                {
                    this._pcUrlStateControler.SetControlsState(true);
                }
                else
                {
                    // Distinct leaves one entry per device type. For example, two creatives with
                    // one set to All still turn the PC controls on.
                    var devices = sel.SEMObjects.Select(obj => (obj as BeidouWordCreative).CampDevice).Distinct();
                    this._pcUrlStateControler.SetControlsState(devices != null && devices.Any(d => d == DeviceType.All));
                }
                this._mUrlStateControler.SetControlsState(true);

            }
            else
            {
                this._pcUrlStateControler.SetControlsState(true);
                this._mUrlStateControler.SetControlsState(false);
            }
        }

        /// <summary>
        /// When the PC URL table is hidden, the mobile table moves up into row 0 so no empty row is
        /// left above it. Otherwise the mobile table sits in row 1, under the PC table.
        /// </summary>
        protected override void ResizePanelSize()
        {
            if (!this._pcUrlStateControler.Visible)
            {
                this.tableLayoutPanel1.SetRow(this.tableLayoutPanelMobile, 0);
            }
            else
            {
                this.tableLayoutPanel1.SetRow(this.tableLayoutPanelMobile, 1);
            }
        }

        /// <summary>
        /// 给控件的LABEL设置TEXT文字
        /// </summary>
        public void ChangeTextForPC(bool isWhiteAcc)
        {
            // A whitelisted account gets one set of PC label texts and placeholders, and the
            // mobile placeholders are set too. Any other account gets the other PC set, and the
            // mobile placeholders are left as they were. Either way, the preview's labels are
            // reset for the same account type.
            if (isWhiteAcc)
            {
                this.LBLinkUrl.Text = "默认点击链接：";
                this.LBShowUrl.Text = "默认显示链接：";
                this.txtLinkUrl.DefaultSingleDisplayText = "<请输入默认点击链接>";
                this.txtShowUrl.DefaultSingleDisplayText = "<请输入默认显示链接>";
                this.txtMLinkUrl.DefaultSingleDisplayText = "<请输入移动点击链接>";
                this.txtMShowUrl.DefaultSingleDisplayText = "<请输入移动显示链接>";

            }
            else
            {
                this.LBLinkUrl.Text = "点击链接：";
                this.LBShowUrl.Text = "显示链接：";
                this.txtLinkUrl.DefaultSingleDisplayText = "<请输入点击链接>";
                this.txtShowUrl.DefaultSingleDisplayText = "<请输入显示链接>";
            }
            this.beidouAdPreview.ResetLabelStatus(isWhiteAcc);
        }
    }
}
