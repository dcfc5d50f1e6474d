/*
 * Shows a read-only summary of a selected Beidou interest: its own name and a comma-joined list of
 * its sub-interests within the same ad group. The base editor picks one of four modes (single,
 * multiple, none, all), and the matching Set…ControlValue override fills the two value labels and
 * sets control and link-button state from the lock status. Each mode holds ignoreEvent true while
 * it writes the controls and resets it afterwards.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using GarveRel.Beidou.Entity;
using GarveRel.Search.Presentation;
using GarveRel.SEMObjectManagement;
using GarveRel.SEMObjects;
using GarveRel.SEMObjects.Design;
using GarveRel.Shared;
using GarveRel.PhoenixManagementObjects.Design;

namespace GarveRel.Beidou.Design.TabPages.InterestTabPages
{
    public class InterestAddEditor : SEMObjectGenericNoControlEditorBase
    {
        private const int MaxHeight = 325;//是1280的情况
        private const int MinHeight = 300;//低于1024的情况
        /// <summary>
        /// Ad group owning the last interest shown in single mode; it is only set when the
        /// interest's parent is a BeidouAdGroup, so otherwise it keeps its previous value.
        /// </summary>
        private BeidouAdGroup parent;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label LBSite;
        private System.Windows.Forms.Label LBPrice;
        private System.Windows.Forms.Label lblParentInterestValue;
        private System.Windows.Forms.Label lblInterestValue;

        public InterestAddEditor()
        {
            InitializeComponent();
        }

        public InterestAddEditor(SelectedObject sourceSEMObjs, QuickEditorSourceObject parentSource)
            : base(sourceSEMObjs, parentSource)
        {
            // Controls must be created before BindControlData runs, which is why it comes after
            // InitializeComponent.
            InitializeComponent();
            BindControlData();
        }

        public override void BindControlData()
        {
        }

        protected override void OnSEMObjectPropertyChanged()
        {
            base.OnSEMObjectPropertyChanged();
        }

        protected override void SetSingleModeControlValue()
        {
            this.ignoreEvent = true;
            SelectedObject sourceSEMObjs = this.selectObject as SelectedObject;
            // Assumes the active object is a BeidouInterest; any other type makes the cast yield
            // null and the next line throws.
            BeidouInterest interest = sourceSEMObjs.ActiveObject as BeidouInterest;

            lblParentInterestValue.Text = interest.Name;
            lblInterestValue.Text = GetSubInterestsStr(interest);

            if (SEMObjectDesignUtils.IsLocked(interest))
            {
                this.SetControlStatus(false, false);
                SetLinkButtonStatus(false);
            }
            else
            {
                // Fields stay enabled, and the second flag (nameReadOnly) is true for any interest
                // already saved, i.e. not in New status.
                this.SetControlStatus(true, interest.LocalStatus != SEMObjectStatus.New);
                SetLinkButtonStatus(true);
            }

            this.ignoreEvent = false;

            // The parent is captured after ignoreEvent is cleared, so it is not part of the
            // guarded update.
            if(interest.Parent is BeidouAdGroup)
            {
                parent = interest.Parent as BeidouAdGroup;
            }
        }

        protected override void SetMultipleModeControlValue()
        {
            this.ignoreEvent = true;
            SelectedObject sourceSEMObjs = this.selectObject as SelectedObject;
            BeidouInterest interest = sourceSEMObjs.ActiveObject as BeidouInterest;

            lblParentInterestValue.Text = SR.Beidou_MultiSelected_Value;
            lblInterestValue.Text = SR.Beidou_MultiSelected_Value;

            // List.Find returns the first locked object or null, so a single locked item disables
            // everything for the whole selection.
            if (sourceSEMObjs.SEMObjects.Find(SEMObjectDesignUtils.IsLocked) != null)
            {
                this.SetControlStatus(false, false);
                SetLinkButtonStatus(false);
            }
            else
            {
                // With several objects selected, the second flag (nameReadOnly) is always false.
                this.SetControlStatus(true, false);
                SetLinkButtonStatus(true);
            }
            this.ignoreEvent = false;
        }

        protected override void SetNoneModeControlValue()
        {
            this.ignoreEvent = true;
            SelectedObject sourceSEMObjs = this.selectObject as SelectedObject;

            //Clear all control
            lblParentInterestValue.Text = null;
            lblInterestValue.Text = null;

            // With nothing selected, fields are disabled and the second flag (nameReadOnly) is
            // passed as true.
            this.SetControlStatus(false, true);
            SetLinkButtonStatus(false);
            this.ignoreEvent = false;
        }

        protected override void SetAllModeControlValue()
        {
            this.ignoreEvent = true;
            SelectedObject sourceSEMObjs = this.selectObject as SelectedObject;
            BeidouInterest interest = sourceSEMObjs.ActiveObject as BeidouInterest;

            lblParentInterestValue.Text = SR.Beidou_MultiSelected_Value;
            lblInterestValue.Text = SR.Beidou_MultiSelected_Value;

            if (sourceSEMObjs.SEMObjects.Find(SEMObjectDesignUtils.IsLocked) != null)
            {
                this.SetControlStatus(false, false);
                SetLinkButtonStatus(false);
            }
            else
            {
                this.SetControlStatus(true, false);
                SetLinkButtonStatus(true);
            }
            this.ignoreEvent = false;
        }

        private void SetControlStatus(bool commonStatus, bool nameReadOnly)
        {
        }

        private void SetLinkButtonStatus(bool status)
        {
        }

        private void RefreshControlLayout()
        {
            // Always sets 300, whatever the screen size.
            this.Height = InterestAddEditor.MinHeight;
        }

        public override void SelectedEditorControl(string propertyName)
        {
           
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

        public override void ShowAdvancedReplaceText()
        {
            // The link handlers are invoked directly with a null sender and null event args.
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

        #region 更多... Click
        private void llbInsKeyTitle_Click(object sender, EventArgs e)
        {
          
        }

        private void llbInsEntTitle_Click(object sender, EventArgs e)
        {

        }
        #endregion

        #region 获得子兴趣点

        /// <summary>
        /// Returns null when the interest is null, when its parent is not a BeidouAdGroup, or when
        /// no sub-interest matches.
        /// </summary>
        private string GetSubInterestsStr(BeidouInterest interest)
        {
            if (interest == null)
            {
                return null;
            }
            string subInterestNames = null;
            BeidouAdGroup adgroup = interest.Parent is BeidouAdGroup ? interest.Parent as BeidouAdGroup : null;
            bool isFirst = true;
            if (adgroup != null)
            {
                // Because & binds tighter than &&, this reads as ParentInterestID == InterestID &&
                // (ParentInterestID != null & status not Deleted); deleted children are skipped.
                foreach (BeidouInterest item in adgroup.AdgroupInterest.Where(j => j.ParentInterestID == interest.InterestID
                    && j.ParentInterestID != null & j.LocalStatus != SEMObjectStatus.Deleted))
                {
                    // Builds the list by concatenation: children named A then B give "A", then
                    // "A,B"; a single child gives just its name with no comma.
                    if (isFirst)
                    {
                        subInterestNames = item.Name;
                        isFirst = false;
                    }
                    else
                    {
                        subInterestNames = subInterestNames + "," + item.Name;
                    }
                }
            }
            return subInterestNames;

        }
        #endregion

        #region Dispose & InitializeComponent
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // Runs whether or not disposing is true, so the culture-change subscription is dropped
            // even on the finalizer path.
            this.UnsubscribeCultureChangedEvent();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Text, position and size for each label come from the resource file keyed by the control
        /// name, and "$this" supplies the editor's own settings; only colors and names are set in
        /// code.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(InterestAddEditor));
            this.LBSite = new System.Windows.Forms.Label();
            this.LBPrice = new System.Windows.Forms.Label();
            this.lblParentInterestValue = new System.Windows.Forms.Label();
            this.lblInterestValue = new System.Windows.Forms.Label();
            this.SuspendLayout();
            //
            // LBSite
            //
            resources.ApplyResources(this.LBSite, "LBSite");
            this.LBSite.ForeColor = System.Drawing.Color.DimGray;
            this.LBSite.Name = "LBSite";
            //
            // LBPrice
            //
            resources.ApplyResources(this.LBPrice, "LBPrice");
            this.LBPrice.ForeColor = System.Drawing.Color.DimGray;
            this.LBPrice.Name = "LBPrice";
            resources.ApplyResources(this.lblParentInterestValue, "lblParentInterestValue");
            this.lblParentInterestValue.ForeColor = System.Drawing.Color.Black;
            this.lblParentInterestValue.Name = "lblParentInterestValue";
            resources.ApplyResources(this.lblInterestValue, "lblInterestValue");
            this.lblInterestValue.ForeColor = System.Drawing.Color.Black;
            this.lblInterestValue.Name = "lblInterestValue";
            // 
            //InterestAddEditor
            //
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.LBPrice);
            this.Controls.Add(this.lblInterestValue);
            this.Controls.Add(this.lblParentInterestValue);
            this.Controls.Add(this.LBSite);
            this.Name = "InterestAddEditor";
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

    }
}
