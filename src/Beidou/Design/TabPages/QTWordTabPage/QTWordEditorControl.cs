/*
 * Edits a single keyword, shown in a tab page, for three selection states: none, one, or several
 * selected words. Each Set*ModeControlValue override binds txtQTWordName to the current
 * SelectedObject, fills the status label, and enables or disables the name box and the two link
 * labels according to whether any selected word is locked. The replace and append links open modal
 * dialogs over the same selection and refresh the controls afterwards. A leave callback checks the
 * typed word against each parent ad group's excluded words and, if the user confirms, marks the
 * matches Deleted.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;


using GarveRel.SEMObjects;
using GarveRel.SEMObjects.Design;
using GarveRel.SEMObjectManagement;
using GarveRel.Beidou.Entity;

using GarveRel.Beidou.MaterialStatus;

using GarveRel.Beidou.Design.TabPages.ExcludeWordTabPage;
using GarveRel.Beidou.Design.EditTool;

namespace GarveRel.Beidou.Design.TabPages.QTWordTabPage
{
    public partial class QTWordEditorControl : SEMObjectGenericNoControlEditorBase
    {
        /// <summary>
        /// Prompt shown by txtSite_LeavedCallback when the typed word already exists among an ad
        /// group's excluded words; OK deletes those entries.
        /// </summary>
        private string tipText = "该关键词已存在于\"已排除关键词\"列表中，是否确定从\"已排除关键词\"列表中删除并添加？";

        #region 构造函数

        /// <summary>
        /// Child controls are built before BindControlData runs, and the box's property name is set
        /// last.
        /// </summary>
        public QTWordEditorControl(SelectedObject sourceSEMObjs, QuickEditorSourceObject parentSource)
        {
            InitializeComponent();
            BindControlData();
            // The box stores its entry under the keyword's name.
            txtQTWordName.PropertyName = BeidouQTWordProperty.Name.ToString();
        }
        /// <summary>
        /// The parameterless form passes null for both arguments.
        /// </summary>
        public QTWordEditorControl() :
            this(null, null)
        {
        }



        #endregion

        #region 属性
        /// <summary>
        /// txtSite_LeavedCallback checks whether the mouse is over a child of this control, so it
        /// must be set before that callback runs.
        /// </summary>
        public Control ParentPage { get; set; }
        #endregion

        private void txtQTWordName_GotFocus(object sender, EventArgs e)
        {
            // Clears placeholder text on focus, found by comparing it with GetDefaultText, so
            // typing starts from an empty box.
            if (this.txtQTWordName.Text == this.txtQTWordName.GetDefaultText())
            {
                this.txtQTWordName.Text = string.Empty;
            }
        }

        #region 复数个关键词
        /// <summary>
        /// 复数个关键词
        /// </summary>
        protected override void SetAllModeControlValue()
        {
            // ignoreEvent stays set while the controls are filled and is cleared at the end of
            // each mode method.
            ignoreEvent = true;

            string statusText = string.Empty;
            SelectedObject singleSelected = this.selectObject as SelectedObject;
            BeidouQTWord qtWord = singleSelected.ActiveObject as BeidouQTWord;
            txtQTWordName.SetSource(singleSelected);

            statusText = BeidouObjectUtils.GetMaterialStatusText(singleSelected);
            // When the selected words share no status text, the multi-selection placeholder is
            // shown instead.
            this.lblStatus.Text = string.IsNullOrEmpty(statusText) ? SR.Editor_MultiSelected_Value : statusText;

            // Find returns the first locked object or null, so a single locked word disables the
            // box and both links for the whole selection.
            if (singleSelected.SEMObjects.Find(SEMObjectDesignUtils.IsLocked) != null)
            {
                this.SetControlStatus(false, false, false);
                this.SetLabelStatus(false);
            }
            else
            {
                // With several words the name box is disabled, but the links stay enabled so bulk
                // replace and append remain available.
                this.SetControlStatus(false, false, true);
                this.SetLabelStatus(true);
            }

            ignoreEvent = false;
        }
        #endregion

        #region 未选择
        /// <summary>
        /// 未选择
        /// </summary>
        protected override void SetNoneModeControlValue()
        {
            ignoreEvent = true;

            var singleSelected = this.selectObject as SelectedObject;
            BeidouQTWord qtWord = singleSelected.ActiveObject as BeidouQTWord;
            // The box is still bound to the current selection before every control is disabled.
            this.txtQTWordName.SetSource(singleSelected);
            this.lblStatus.Text = string.Empty;

            // 控件状态
            this.SetControlStatus(false, false, false);
            //联动状态
            this.SetLabelStatus(false);

            ignoreEvent = false;
        }
        #endregion

        /// <summary>
        /// 复数个关键词
        /// </summary>
        protected override void SetMultipleModeControlValue()
        {
            // Several selected words use the same logic as the all-mode method.
            this.SetAllModeControlValue();
        }

        #region 单个关键词
        /// <summary>
        /// 单个关键词
        /// </summary>
        protected override void SetSingleModeControlValue()
        {
            ignoreEvent = true;
            var singleSelected = this.selectObject as SelectedObject;
            BeidouQTWord qtWord = singleSelected.ActiveObject as BeidouQTWord;

            txtQTWordName.SetSource(singleSelected);

            // A single word takes its status from its own DisplayStatus rather than from the
            // aggregate helper used for several words.
            this.lblStatus.Text = MaterialStatusEngine.GetQTWordDisplayStatusText(qtWord.DisplayStatus);
            if (SEMObjectDesignUtils.IsLocked(qtWord))
            {
                this.SetControlStatus(false, false, false);
                this.SetLabelStatus(false);
            }
            else
            {
                // The name box is editable only for a word whose LocalStatus is New. Any
                // other status leaves it read-only.
                this.SetControlStatus(true, qtWord.LocalStatus != SEMObjectStatus.New, true);
                this.SetLabelStatus(true);
            }

            ignoreEvent = false;
        }


        #endregion

        private void SetMatchModelText()
        {
        }

        #region private方法
        #region 控件状态
        /// <summary>
        /// name drives Enabled and nameReadOnly drives ReadOnly; the IsDisposed check keeps a
        /// disposed control from being touched.
        /// </summary>
        private void SetControlStatus(bool name, bool nameReadOnly, bool commonStatus)
        {
            if (!this.IsDisposed)
            {
                this.txtQTWordName.ReadOnly = nameReadOnly;
                this.txtQTWordName.Enabled = name;
            }
        }
        #endregion

        #region 控件状态


        private void SetLabelStatus(bool enable)
        {
            this.lblReplaceText.Enabled = enable;
            this.lblAppendText.Enabled = enable;
        }
        #endregion

        public override void SelectedEditorControl(string propertyName)
        {
            // Enum.Parse throws if propertyName is not a BeidouQTWordProperty name; only
            // QTWordName maps to a control, and every other value passes null to the base.
            BeidouQTWordProperty property = (BeidouQTWordProperty)
                Enum.Parse(typeof(BeidouQTWordProperty), propertyName);
            System.Windows.Forms.Control control;
            switch (property)
            {
                case BeidouQTWordProperty.QTWordName:
                    control = txtQTWordName;
                    break;
                default:
                    control = null;
                    break;
            }
            base.SelectedEditorControl(control);
        }
        #endregion

        private void lblReplaceText_Click(object sender, EventArgs e)
        {
            // The dialog works on the current selection; once it closes, OnSEMObjectAdded is
            // raised whatever its result, and the controls are refreshed after disposal.
            using (BeidouAdvancedReplaceTextDialog dialog = new BeidouAdvancedReplaceTextDialog(selectObject as SelectedObject))
            {
                dialog.ShowDialog();
                this.OnSEMObjectAdded();
            }
            this.SetControlValue();
        }

        private void lblAppendText_Click(object sender, EventArgs e)
        {
            // Follows the same sequence as the replace link, using the append dialog.
            using (BeidouAdvancedAppendTextDialog dialog = new BeidouAdvancedAppendTextDialog(selectObject as SelectedObject))
            {
                dialog.ShowDialog();
                this.OnSEMObjectAdded();
            }
            this.SetControlValue();
        }


        private void txtSite_LeavedCallback(string obj)
        {
            // Returns early when the mouse is not over a child of ParentPage.
            if (this.ParentPage.GetChildAtPoint(this.ParentPage.PointToClient(System.Windows.Forms.Control.MousePosition)) == null)
            {
                return;
            }
            if (this.selectObject == null) return;

            if ((this.selectObject as SelectedObject).SEMObjects == null)
            {
                return;
            }
            BeidouAdGroup adGroup = null;

            string kw = this.txtQTWordName.Text;           

            List<SEMObjectBase> list = new List<SEMObjectBase>();
            //根据单元分组
            var groups = (this.selectObject as SelectedObject).SEMObjects.GroupBy(j => j.Parent);
            foreach (var group in groups)
            {
                adGroup = group.Key as BeidouAdGroup;

                // Only non-deleted excluded words whose name exactly equals the typed text are
                // collected.
                list.AddRange(adGroup.AdGroupExWordTarget.Where(j => j.LocalStatus != SEMObjectStatus.Deleted && j.Name.Equals(kw)).Cast<SEMObjectBase>());
            }
            if (list.Count > 0)
            {
                using (MsgForm msg = new MsgForm(MsgFormMode.QtWord))
                {
                    var ret = msg.Show(this.tipText);
                    if (ret == System.Windows.Forms.DialogResult.OK)
                    {
                        // All matches are marked Deleted in one call, even across different ad
                        // groups; any other dialog result leaves them unchanged.
                        SEMObjectManagementManager.Manager.UpdateObjectsWithDiffParent(list, "LocalStatus", SEMObjectStatus.Deleted);
                    }
                }
            }
        }

        /// <summary>
        /// Public entry point that reuses the click handler with a null sender and null arguments.
        /// </summary>
        public override void ShowAdvancedAppendText()
        {
            this.lblAppendText_Click(null, null);
        }

        /// <summary>
        /// Same as above, for the replace dialog.
        /// </summary>
        public override void ShowAdvancedReplaceText()
        {
            this.lblReplaceText_Click(null, null);
        }
    }
}
