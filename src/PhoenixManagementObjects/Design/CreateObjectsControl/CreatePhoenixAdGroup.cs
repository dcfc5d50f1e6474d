/*
 * Form that builds a new PhoenixAdGroup under a campaign from a name editor, a price box and a
 * pause list. On Load the base fills the list and sets up the name editor, then hooks the price
 * box events. TryCreateSEMObject builds the ad group from the current inputs and validates its
 * name against the campaign. On success it returns the ad group; otherwise it focuses the name box
 * and returns the joined messages. The price box remembers its last non-empty text, so leaving it
 * blank restores that value.
 */
namespace GarveRel.PhoenixManagementObjects.Design.CreateObjectsControl
{
    using System;
    using System.Collections.Generic;
    using System.Windows.Forms;

    using GarveRel.PhoenixManagementObjects.MaterialStatus;
    using GarveRel.SEMObjects;
    using GarveRel.SEMObjects.Design;
    using SR = GarveRel.PhoenixManagementObjects.Design.SR;

    public partial class CreatePhoenixAdGroup : CreateObjectBase
    {
        /// <summary>
        /// Shared by every instance; it gives the name editor a single-select source holding a
        /// fresh PhoenixAdGroup.
        /// </summary>
        private static readonly SelectedObject template = new SelectedObject() { ActiveObject = new PhoenixAdGroup(), SelectMode = SourceMode.Single };
        /// <summary>
        /// Last non-empty price text; if the box is emptied before any edit, it is refilled with
        /// 0.01.
        /// </summary>
        private string currenttxbPrice = "0.01";


        public CreatePhoenixAdGroup()
        {
            InitializeComponent();
        }

        protected override void InitInnerControls()
        {
            comboxStatus.Items.AddRange(PhoenixObjectUtils.PAUSED);
            // Index 1 makes the second entry of PhoenixObjectUtils.PAUSED the default.
            comboxStatus.SelectedIndex = 1;
            txbName.SetControlBaseValue(SR.AdGroup_Editor_UnitName_Default, SR.Editor_MultiSelected_Value,
                PhoenixAdGroupProperty.Name.ToString(), 30);
            txbName.SetSource(template);

        }

        protected override void InitEvents()
        {
            this.txbPrice.TextChanged += new System.EventHandler(this.txbPrice_ValueChanged);
            this.txbPrice.LostFocus += new EventHandler(txbPrice_LostFocus);
        }

        protected void txbPrice_LostFocus(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(this.txbPrice.Text))
            { this.txbPrice.Text = currenttxbPrice; }
        }

        protected void txbPrice_ValueChanged(object sender, EventArgs e)
        {
            // Empty text keeps the old value: type 1.5, then clear the box, and currenttxbPrice
            // stays 1.5.
            currenttxbPrice = string.IsNullOrEmpty(this.txbPrice.Text) ? currenttxbPrice : this.txbPrice.Text;
        }

        public override bool TryCreateSEMObject(SEMObjectBase parent, out string message, out SEMObjectBase createdObject)
        {
            // A parent that is not a PhoenixCampaign arrives as null through the as cast.
            return TryCreateSEMObject(parent as PhoenixCampaign, out message, out createdObject);
        }

        private bool TryCreateSEMObject(PhoenixCampaign campaign, out string message, out SEMObjectBase createdObject)
        {
            IEnumerable<SEMObjectValidationResult> result;
            var adgroup = CreateSEMObject();
            if (!PhoenixAdGroupSyntaxValidator.TryValidate(adgroup, "Name", adgroup.Name, campaign, out result))
            {
                FocusTextBox(txbName);
            }
            else
            {
                message = null;
                createdObject = adgroup;
                return true;
            }
            createdObject = null;
            message = JoinValidationResult(result);
            return false;
        }

        private PhoenixAdGroup CreateSEMObject()
        {
            var adgroup = new PhoenixAdGroup()
            {
                AdGroupName = this.txbName.CurrentString,
                Pause = PhoenixObjectUtils.GetPaused(this.comboxStatus.Text),
                MaxPrice = (double)this.txbPrice.Value,
                Status = MaterialStatusEngine.GetAdGroupStatusCode(SR.AdGroup_Status_Local_Added)
            };
            return adgroup;
        }
    }
}
