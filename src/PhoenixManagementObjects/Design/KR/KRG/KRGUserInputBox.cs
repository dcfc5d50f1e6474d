/*
 * Two text boxes, for campaign and ad group, sit inside a panel that is painted with a one-pixel
 * gray border. Their trimmed texts, a both-filled check and text-change notifications are exposed
 * through public Action fields. The constructor taking a campaign fills that box from its Name and
 * makes it read-only, and only the parameterless constructor forwards campaign edits.
 * InitializeComponent must run first, because every handler attaches to controls it creates.
 */
using GarveRel.SEMObjects;
using EditorControlLib;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace GarveRel.PhoenixManagementObjects.Design.KR.KRG
{
    public class KRGUserInputBox : UserControl
    {
        public Action OntbxCampaign_TextChanged;

        public Action OntbxAdgroup_TextChanged;

        Color panelBorderColor = Color.FromArgb(187, 187, 187);

        #region constructor

        /// <summary>
        /// campaign must not be null. The campaign box's TextChanged is never wired here, so
        /// OntbxCampaign_TextChanged cannot fire.
        /// </summary>
        public KRGUserInputBox(SEMObjectBase campaign)
        {
            InitializeComponent();

            this.tbxCampaign.Text = campaign.Name;
            this.tbxCampaign.ReadOnly = true;

            InitControl();
        }

        public KRGUserInputBox()
        {
            InitializeComponent();

            // Attached only in this constructor, where the campaign box stays editable.
            this.tbxCampaign.TextChanged += tbxCampaign_TextChanged;

            InitControl();
        }

        #endregion constructor 

        /// <summary>
        /// Shared by both constructors, so ad group changes are forwarded in either case.
        /// </summary>
        private void InitControl()
        {
            // 初始化背景色
            InitPanelBorderColor();

            this.tbxAdgroup.TextChanged += tbxAdgroup_TextChanged;
        }

        private void InitPanelBorderColor()
        {
            // 初始化控件边框的事件
            this.pnlParent.Paint += pnlParent_Paint;
        }

        /// <summary>
        /// Runs on every panel repaint and draws all four sides inside the panel's client area.
        /// </summary>
        private void pnlParent_Paint(object sender, PaintEventArgs e)
        {
            ControlPaint.DrawBorder(e.Graphics, pnlParent.ClientRectangle,
                 panelBorderColor, 1, ButtonBorderStyle.Solid, //left 
                 panelBorderColor, 1, ButtonBorderStyle.Solid, //top
                 panelBorderColor, 1, ButtonBorderStyle.Solid, //right
                 panelBorderColor, 1, ButtonBorderStyle.Solid); //bottom
        }

        #region property

        /// <summary>
        /// Whitespace-only text yields an empty string.
        /// </summary>
        public string CampaignName
        {
            get { return this.tbxCampaign.Text.Trim(); }
        }

        public string AdGroupName
        {
            get { return tbxAdgroup.Text.Trim(); }
        }

        #endregion property

        private void tbxCampaign_TextChanged(object sender, EventArgs e)
        {
            if (OntbxCampaign_TextChanged != null)
            {
                OntbxCampaign_TextChanged();
            }
        }

        private void tbxAdgroup_TextChanged(object sender, EventArgs e)
        {
            if (OntbxAdgroup_TextChanged != null)
            {
                OntbxAdgroup_TextChanged();
            }
        }

        /// <summary>
        /// True only when both boxes hold non-whitespace text; for example, a campaign of "  "
        /// gives false.
        /// </summary>
        public bool hasInput()
        {
            return (!string.IsNullOrEmpty(this.tbxCampaign.Text.Trim())) &&
                (!string.IsNullOrEmpty(tbxAdgroup.Text.Trim()));
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(KRGUserInputBox));
            this.pnlParent = new System.Windows.Forms.Panel();
            this.lblAdgroup = new System.Windows.Forms.Label();
            this.tbxCampaign = new System.Windows.Forms.TextBox();
            this.tbxAdgroup = new System.Windows.Forms.TextBox();
            this.lblCampaign = new System.Windows.Forms.Label();
            this.pnlParent.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlParent
            // 
            this.pnlParent.AccessibleDescription = null;
            this.pnlParent.AccessibleName = null;
            resources.ApplyResources(this.pnlParent, "pnlParent");
            this.pnlParent.BackgroundImage = null;
            this.pnlParent.Controls.Add(this.lblAdgroup);
            this.pnlParent.Controls.Add(this.tbxCampaign);
            this.pnlParent.Controls.Add(this.tbxAdgroup);
            this.pnlParent.Controls.Add(this.lblCampaign);
            this.pnlParent.Font = null;
            this.pnlParent.Name = "pnlParent";
            // 
            // lblAdgroup
            // 
            this.lblAdgroup.AccessibleDescription = null;
            this.lblAdgroup.AccessibleName = null;
            resources.ApplyResources(this.lblAdgroup, "lblAdgroup");
            this.lblAdgroup.Name = "lblAdgroup";
            // 
            // tbxCampaign
            // 
            this.tbxCampaign.AccessibleDescription = null;
            this.tbxCampaign.AccessibleName = null;
            resources.ApplyResources(this.tbxCampaign, "tbxCampaign");
            this.tbxCampaign.BackgroundImage = null;
            this.tbxCampaign.Font = null;
            this.tbxCampaign.Name = "tbxCampaign";
            // 
            // tbxAdgroup
            // 
            this.tbxAdgroup.AccessibleDescription = null;
            this.tbxAdgroup.AccessibleName = null;
            resources.ApplyResources(this.tbxAdgroup, "tbxAdgroup");
            this.tbxAdgroup.BackgroundImage = null;
            this.tbxAdgroup.Font = null;
            this.tbxAdgroup.Name = "tbxAdgroup";
            // 
            // lblCampaign
            // 
            this.lblCampaign.AccessibleDescription = null;
            this.lblCampaign.AccessibleName = null;
            resources.ApplyResources(this.lblCampaign, "lblCampaign");
            this.lblCampaign.Name = "lblCampaign";
            // 
            // KRGUserInputBox
            // 
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = null;
            this.Controls.Add(this.pnlParent);
            this.Font = null;
            this.Name = "KRGUserInputBox";
            this.pnlParent.ResumeLayout(false);
            this.pnlParent.PerformLayout();
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Created in InitializeComponent and null before it runs.
        /// </summary>
        private System.Windows.Forms.Panel pnlParent;
        private System.Windows.Forms.Label lblAdgroup;
        private System.Windows.Forms.TextBox tbxCampaign;
        private System.Windows.Forms.TextBox tbxAdgroup;
        private System.Windows.Forms.Label lblCampaign;

        #endregion Component Designer generated code
    }

}
