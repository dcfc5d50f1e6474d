/*
 * Shows a popup list of five report target levels in a one-column grid and lets the user pick one.
 * Clicking a row logs a trace code and then acts on the shared STSetting. The account row is
 * written to the setting directly, while the other rows open STReportTargetSelectDialog.
 * SelectComplete is raised after either path. SetCurrentTargetSetting must supply the setting
 * first, and it also preselects the row matching the setting's current target type. Until a
 * setting is supplied, a click only hands the control to PopupMenuTool.RemovePopup.
 */
namespace GarveRel.Search.AdManagement.SearchTermReport
{
    using GarveRel.Search.AdManagement.Properties;
    using GarveRel.Search.Presentation.EditorControl;
    using GarveRel.SEMObjectManagement;
    using GarveRel.SEMObjects;
    using GarveRel.SEMObjects.Design.EditorGridView;
    using GarveRel.SEMObjects.Design.EditorGridView.EditorGridViewColumn;
    using GarveRel.Shared.TraceManage;
    using SR = GarveRel.Search.AdManagement.SR;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.Drawing.Imaging;
    using System.Windows.Forms;

    /// <summary>
    /// Every row index in this class (0 to 4) must stay in step with the order BuildRows uses. This
    /// applies to both the click handler and SetCurrentTargetSetting.
    /// </summary>
    public class SelectLevelCtrl : UserControl
    {
        private System.ComponentModel.IContainer components;
        private Label label1;
        private PictureBox pbClose;
        private Panel panel1;
        private Panel panel2;
        private STSelectedLevelGridView targetOptionGridView;
        public event Action SelectComplete;
        /// <summary>
        /// Held by reference and not copied, so the click handler and the dialog change the
        /// caller's own STSetting object.
        /// </summary>
        private STSetting reportSetting;

        public SelectLevelCtrl()
        {
            InitializeComponent();
            InitControl();
        }

        private void InitControl()
        {
            this.targetOptionGridView.StyleName = "EditorGridView";
            this.targetOptionGridView.OffSetWidth = false;

            InitEvents();
            // BuildColumns has to run before BuildRows, because a DataGridView throws when rows
            // are added while it has no columns.
            BuildColumns();
            BuildRows();
        }

        private void InitEvents()
        {
            this.targetOptionGridView.CellMouseEnter += new DataGridViewCellEventHandler(sageGridView_CellMouseEnter);
            this.targetOptionGridView.CellMouseDown += new DataGridViewCellMouseEventHandler(sageGridView_CellMouseDown);
        }

        private void BuildColumns()
        {
            EditorGridViewTextBoxColumn column = new EditorGridViewTextBoxColumn();
            column.Resizable = DataGridViewTriState.False;
            // The single column is fixed, not resizable, and 3 pixels narrower than the grid it
            // sits in.
            column.Width = this.targetOptionGridView.Width - 3;
            this.targetOptionGridView.Columns.Clear();
            this.targetOptionGridView.Columns.Add(column);
        }

        private void BuildRows()
        {
            this.targetOptionGridView.Rows.Clear();
            // Exactly five rows are created. Each row's Tag holds the SEMObjectDetailType that the
            // click handler casts back, and its cell holds the text label prefixed with a space.
            this.targetOptionGridView.Rows.Add(5);

            this.targetOptionGridView.Rows[0].Tag = SEMObjectDetailType.PhoenixAd;
            this.targetOptionGridView.Rows[0].Cells[0].Value = " " + SEMObjectUtils.GetObjectTypeText(SEMObjectType.AdGroup);

            this.targetOptionGridView.Rows[1].Tag = SEMObjectDetailType.PhoenixCampaign;
            this.targetOptionGridView.Rows[1].Cells[0].Value = " " + SEMObjectUtils.GetObjectTypeText(SEMObjectType.Campaign);

            this.targetOptionGridView.Rows[2].Tag = SEMObjectDetailType.PhoenixKeyword;
            this.targetOptionGridView.Rows[2].Cells[0].Value = " " + SEMObjectUtils.GetObjectTypeText(SEMObjectType.OrderItem);

            this.targetOptionGridView.Rows[3].Tag = SEMObjectDetailType.offlineMobileAd;
            this.targetOptionGridView.Rows[3].Cells[0].Value = " " + SEMObjectUtils.GetObjectTypeText(SEMObjectType.offlineMobileAd);

            this.targetOptionGridView.Rows[4].Tag = SEMObjectDetailType.PhoenixAccount;
            // The account row shows the current account's name through the SR.ST_Target_Account
            // format string. This reads SEMObjectManagementManager.Manager.CurrentAccount while
            // the control is being constructed.
            this.targetOptionGridView.Rows[4].Cells[0].Value = " " + string.Format(SR.ST_Target_Account, SEMObjectManagementManager.Manager.CurrentAccount.Name);
        }

        private void sageGridView_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
        {
            // The check skips header clicks (RowIndex -1) and any index outside the five built
            // rows.
            if (e.ColumnIndex == 0 && e.RowIndex >= 0 && e.RowIndex < 5)
            {
                // The popup removal runs before the null-setting check, so even a click with no
                // setting still reaches RemovePopup.
                PopupMenuTool.RemovePopup(this);

                if (this.reportSetting == null)
                {
                    return;
                }

                SEMObjectDetailType semObjectDetailType = (SEMObjectDetailType)this.targetOptionGridView.Rows[e.RowIndex].Tag;
                // Each of the five target types maps to its own trace code. Any other tag value
                // logs nothing.
                switch (semObjectDetailType)
                {
                    case SEMObjectDetailType.PhoenixAccount:
                        TraceUtils.GetInstance().TraceClickActionMain(3004);
                        break;
                    case SEMObjectDetailType.offlineMobileAd:
                        TraceUtils.GetInstance().TraceClickActionMain(3005);
                        break;
                    case SEMObjectDetailType.PhoenixKeyword:
                        TraceUtils.GetInstance().TraceClickActionMain(3006);
                        break;
                    case SEMObjectDetailType.PhoenixCampaign:
                        TraceUtils.GetInstance().TraceClickActionMain(3007);
                        break;
                    case SEMObjectDetailType.PhoenixAd:
                        TraceUtils.GetInstance().TraceClickActionMain(3008);
                        break;
                }

                // For the account level no dialog is shown. The target type is set, and the
                // selection becomes a new one-item list holding the current account.
                if (semObjectDetailType == SEMObjectDetailType.PhoenixAccount)
                {
                    this.reportSetting.TargetSEMObjectDetailType = semObjectDetailType;
                    this.reportSetting.SelectedSEMObjects = new List<SEMObjectBase>() { SEMObjectManagementManager.Manager.CurrentAccount };
                }
                else
                {
                    // The dialog gets the same reportSetting instance, so whatever it changes is
                    // visible to the caller. Its DialogResult is ignored.
                    using (STReportTargetSelectDialog dialog = new STReportTargetSelectDialog(this.reportSetting, semObjectDetailType))
                    {
                        dialog.ShowDialog();
                    }
                }

                // SelectComplete fires after either path, including when the dialog was closed
                // without a choice.
                if (this.SelectComplete != null)
                {
                    this.SelectComplete();
                }
            }
        }

        private void sageGridView_CellMouseEnter(object sender, DataGridViewCellEventArgs e)
        {
            // Hovering moves the grid selection to the row under the pointer, and MultiSelect is
            // off, so only one row shows as selected at a time.
            this.targetOptionGridView.Rows[e.RowIndex].Selected = true;
        }

        private void pictureBoxClose_Click(object sender, EventArgs e)
        {
            PopupMenuTool.RemovePopup(this);
        }

        private void pictureBoxClose_MouseEnter(object sender, EventArgs e)
        {
            this.pbClose.Image = Resources.pop_mouseover;
        }

        private void pictureBoxClose_MouseLeave(object sender, EventArgs e)
        {
            this.pbClose.Image = Resources.pop_default;
        }

        /// <summary>
        /// A null setting is stored and the method returns. Clicks then do nothing beyond the popup
        /// removal.
        /// </summary>
        public void SetCurrentTargetSetting(STSetting currReportSetting)
        {
            this.reportSetting = currReportSetting;
            if (this.reportSetting == null)
            {
                return;
            }

            // The row picked for each type mirrors the Tag order from BuildRows, for example
            // PhoenixKeyword selects row 2. A type outside the five leaves the selection as it
            // was.
            switch (this.reportSetting.TargetSEMObjectDetailType)
            {
                case SEMObjectDetailType.PhoenixAd:
                    this.targetOptionGridView.Rows[0].Selected = true;
                    break;
                case SEMObjectDetailType.PhoenixCampaign:
                    this.targetOptionGridView.Rows[1].Selected = true;
                    break;
                case SEMObjectDetailType.PhoenixKeyword:
                    this.targetOptionGridView.Rows[2].Selected = true;
                    break;
                case SEMObjectDetailType.offlineMobileAd:
                    this.targetOptionGridView.Rows[3].Selected = true;
                    break;
                case SEMObjectDetailType.PhoenixAccount:
                    this.targetOptionGridView.Rows[4].Selected = true;
                    break;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out a header panel with the label and close image, and below it a panel holding the
        /// grid. The grid has hidden column headers, single-row selection and a row height of 0x16,
        /// which is 22 pixels.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(SelectLevelCtrl));
            this.label1 = new Label();
            this.pbClose = new PictureBox();
            this.panel1 = new Panel();
            this.panel2 = new Panel();
            this.targetOptionGridView = new STSelectedLevelGridView();
            ((ISupportInitialize)(this.pbClose)).BeginInit();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            ((ISupportInitialize)(this.targetOptionGridView)).BeginInit();
            base.SuspendLayout();
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            this.pbClose.Image = Resources.pop_default;
            resources.ApplyResources(this.pbClose, "pbClose");
            this.pbClose.Name = "pbClose";
            this.pbClose.TabStop = false;
            this.pbClose.MouseLeave += new EventHandler(this.pictureBoxClose_MouseLeave);
            this.pbClose.Click += new EventHandler(this.pictureBoxClose_Click);
            this.pbClose.MouseEnter += new EventHandler(this.pictureBoxClose_MouseEnter);
            this.panel1.BackColor = Color.White;
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.pbClose);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            this.panel2.Controls.Add(this.targetOptionGridView);
            resources.ApplyResources(this.panel2, "panel2");
            this.panel2.Name = "panel2";
            this.targetOptionGridView.AllowUserToAddRows = false;
            this.targetOptionGridView.AllowUserToDeleteRows = false;
            this.targetOptionGridView.AllowUserToOrderColumns = true;
            this.targetOptionGridView.AllowUserToResizeRows = false;
            this.targetOptionGridView.ColumnHeadersVisible = false;
            resources.ApplyResources(this.targetOptionGridView, "targetOptionGridView");
            this.targetOptionGridView.FirstSelectRowIndex = -1;
            this.targetOptionGridView.MultiSelect = false;
            this.targetOptionGridView.Name = "targetOptionGridView";
            this.targetOptionGridView.PreviousSelectedRow = null;
            this.targetOptionGridView.RowHeight = 0x16;
            resources.ApplyResources(this, "$this");
            base.AutoScaleMode = AutoScaleMode.Font;
            base.Controls.Add(this.panel2);
            base.Controls.Add(this.panel1);
            base.Name = "SelectLevelCtrl";
            ((ISupportInitialize)(this.pbClose)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.panel2.ResumeLayout(false);
            ((ISupportInitialize)(this.targetOptionGridView)).EndInit();
            base.ResumeLayout(false);
        }
    }
}
