using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using GarveRel.Search.AdManagement.Controls;
using GarveRel.Search.Presentation.Controls;
using GarveRel.SEMObjectManagement;
using GarveRel.SEMObjects;

namespace GarveRel.Search.AdManagement.Estimate
{
    /// <summary>
    /// Lets the user pick where new objects of a type go in an account: an existing campaign or
    /// ad group (as deep as the type needs), or, when creating is allowed, a new campaign (and ad
    /// group) made through the ParentCreateMapping and added to the account on OK. FindParent is
    /// the parent chosen.
    /// </summary>
    public class ParentLocalizerForm : SageForm
    {
        private readonly SEMObjectBase account;
        private readonly SEMObjectType childType;
        private readonly ParentCreateMapping createMapping;

        private SEMObjectParentSelect parentSelect;
        private CheckBox chkCreateNew;
        private SageButton btnOK;
        private SageButton btnCancel;

        public ParentLocalizerForm(SEMObjectBase account, SEMObjectType childType, ParentCreateMapping createMapping, bool allowCreate)
        {
            this.account = account;
            this.childType = childType;
            this.createMapping = createMapping;
            InitializeComponent();

            this.chkCreateNew.Visible = allowCreate && createMapping != null;
            this.parentSelect.TargetParentChanged += (sender, e) => UpdateState();
            this.parentSelect.InitialParents(account, childType, DestinationType.Import);
            // An account without a place for the objects can only take new parents.
            if (!this.parentSelect.HaveObject() && this.chkCreateNew.Visible)
            {
                this.chkCreateNew.Checked = true;
            }
            UpdateState();
        }

        /// <summary>
        /// The parent chosen (or made) once the dialog was accepted.
        /// </summary>
        public SEMObjectBase FindParent { get; private set; }

        private void InitializeComponent()
        {
            this.parentSelect = new SEMObjectParentSelect();
            this.chkCreateNew = new CheckBox();
            this.btnOK = new SageButton();
            this.btnCancel = new SageButton();
            this.SuspendLayout();

            this.parentSelect.Location = new Point(12, 12);
            this.parentSelect.Size = new Size(360, 70);

            this.chkCreateNew.AutoSize = true;
            this.chkCreateNew.Location = new Point(12, 90);
            this.chkCreateNew.Text = "New " + SEMObjectUtils.GetObjectTypeText(this.childType > SEMObjectType.Campaign ? SEMObjectType.AdGroup : SEMObjectType.Campaign);
            this.chkCreateNew.CheckedChanged += (sender, e) => UpdateState();

            this.btnOK.Location = new Point(216, 120);
            this.btnOK.Size = new Size(75, 24);
            this.btnOK.Text = "OK";
            this.btnOK.Click += new EventHandler(this.btnOK_Click);

            this.btnCancel.Location = new Point(297, 120);
            this.btnCancel.Size = new Size(75, 24);
            this.btnCancel.Text = "Cancel";
            this.btnCancel.DialogResult = DialogResult.Cancel;

            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new Size(384, 156);
            this.Controls.Add(this.parentSelect);
            this.Controls.Add(this.chkCreateNew);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = this.account == null ? string.Empty : this.account.Name;
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private void UpdateState()
        {
            this.parentSelect.Enabled = !this.chkCreateNew.Checked;
            this.btnOK.Enabled = this.chkCreateNew.Checked || this.parentSelect.SelectedParent != null;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            SEMObjectBase parent = this.chkCreateNew.Checked ? CreateParent() : this.parentSelect.SelectedParent;
            if (parent == null)
            {
                return;
            }
            this.FindParent = parent;
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        /// <summary>
        /// Makes the new parent level by level down to the direct parent of the objects: an
        /// account for campaigns, a new campaign for ad groups, a new campaign with a new ad group
        /// for anything below. Each new object is added to the account.
        /// </summary>
        private SEMObjectBase CreateParent()
        {
            if (this.childType <= SEMObjectType.Campaign)
            {
                return this.account;
            }
            SEMObjectBase campaign = this.createMapping.CreateCampaign(this.account);
            SEMObjectManagementManager.Manager.CreateObjects(this.account, new List<SEMObjectBase>() { campaign }, true);
            if (this.childType <= SEMObjectType.AdGroup)
            {
                return campaign;
            }
            SEMObjectBase adGroup = this.createMapping.CreateAdGroup(campaign);
            SEMObjectManagementManager.Manager.CreateObjects(campaign, new List<SEMObjectBase>() { adGroup }, true);
            return adGroup;
        }
    }
}
