/*
 * Keeps one text editor for the address of the selected excluded IPs and sets its source and its
 * enabled and read-only state for each selection mode. Every mode override brackets its updates
 * with ignoreEvent and passes the whole selection to txtIpAddress.SetSource before choosing the
 * flags. SelectedEditorControl maps a property name to this editor so the base class can pick it.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using GarveRel.SEMObjects;
using GarveRel.Beidou.Entity;
using GarveRel.SEMObjects.Design;

namespace GarveRel.Beidou.Design.TabPages.ExcludeWordTabPage
{
    /// <summary>
    /// Editor panel for the address of excluded IPs, handling none, single and multiple selection.
    /// </summary>
    public class ExcludeIpEditorControl : SEMObjectGenericNoControlEditorBase
    {
        private IContainer components;
        private Label labIpAddressTitle;
        /// <summary>
        /// The only input control; InitializeComponent ties it to the Name property through
        /// PropertyName.
        /// </summary>
        private BeidouExcludeTextInputEditor txtIpAddress;
        #region 构造函数
        /// <summary>
        /// The arguments are not read here. The edited objects arrive through selectObject.
        /// </summary>
        public ExcludeIpEditorControl(SelectedObject sourceSEMObjs, QuickEditorSourceObject parentSource)
        {
            // Runs first so the label and editor exist before BindControlData runs.
            this.InitializeComponent();
            this.BindControlData();
        }
        public ExcludeIpEditorControl()
            : this(null, null)
        {
         
        }       
        #endregion

        /// <summary>
        /// Clears the text only while it equals the editor's default text, so typing replaces the
        /// placeholder instead of appending to it.
        /// </summary>
        private void txtQTWordName_GotFocus(object sender, EventArgs e)
        {
            if (this.txtIpAddress.Text == this.txtIpAddress.GetDefaultText())
            {
                this.txtIpAddress.Text = string.Empty;
            }
        }

        protected override void SetAllModeControlValue()
        {
            // ignoreEvent brackets the updates so that setting the source and the enabled state is
            // not treated as a user edit.
            ignoreEvent = true;
            var campaignName = string.Empty;
            // selectObject must be a SelectedObject, because selected is dereferenced with no null
            // check.
            SelectedObject selected = selectObject as SelectedObject;
            var sem = selected.ActiveObject as BeidouExcludeIp;
            txtIpAddress.SetSource(selected);

            var materialStatusText = BeidouObjectUtils.GetMaterialStatusText(selected);


            // With several objects selected, the address box is always disabled. The lock check
            // only decides the remaining flags.
            if (selected.SEMObjects.Find(p => SEMObjectDesignUtils.IsLocked(p)) != null)
            {
                // Locked: the editor is disabled and not read-only.
                SetControlStatus(false, false, false);

                SetLabelStatus(false);
            }
            else
            {
                // Unlocked: still disabled, because a mixed selection has no single address to
                // edit.
                SetControlStatus(false, false, true);

                SetLabelStatus(true);
            }
            ignoreEvent = false;

        }

        protected override    void SetNoneModeControlValue()
        {
            ignoreEvent = true;
            var campaignName = string.Empty;
            SelectedObject selected = selectObject as SelectedObject;
            var sem = selected.ActiveObject as BeidouExcludeIp;

            
            txtIpAddress.SetSource(selected);
            // With nothing selected, the editor is disabled whatever the lock state.
            SetControlStatus(false, false, false);

            SetLabelStatus(false);
            ignoreEvent = false;
        }

        protected override void SetMultipleModeControlValue()
        {            
            // Several selected IPs get the same handling as a full selection, so the editor stays
            // disabled.
            SetAllModeControlValue();            
        }

        protected override void SetSingleModeControlValue()
        {            
            ignoreEvent = true;
            SelectedObject selected = selectObject as SelectedObject;
            // If the active object is not a BeidouExcludeIp, sem is null, and the unlocked branch
            // would throw when it reads LocalStatus.
            BeidouExcludeIp sem = selected.ActiveObject as BeidouExcludeIp;
            
            txtIpAddress.SetSource(selected);

            // A locked IP is disabled even when it is New.
            if (SEMObjectDesignUtils.IsLocked(sem))
            {
                SetControlStatus(false, false, false);
                SetLabelStatus(false);

            }
            else
            {
                // Only New objects may change their address. A saved IP stays enabled but
                // read-only.
                SetControlStatus(true, sem.LocalStatus != SEMObjectStatus.New, true);
                // For example, a New IP gives Enabled true and ReadOnly false, so it is editable;
                // a saved IP gives Enabled true and ReadOnly true.
                SetLabelStatus(true);
            }
            ignoreEvent = false;
        }
        
        /// <summary>
        /// name maps to Enabled and nameReadOnly to ReadOnly. Nothing is touched once the control
        /// is disposed.
        /// </summary>
        private void SetControlStatus(bool name, bool nameReadOnly, bool commonStatus)
        {

            if (!IsDisposed)
            {               
                txtIpAddress.ReadOnly = nameReadOnly;
                txtIpAddress.Enabled = name;
            }
        }

        private void SetLabelStatus(bool enable)
        {
        }

        public override  void SelectedEditorControl(string propertyName)
        {
            // Enum.Parse throws if propertyName is not a BeidouExcludeIpProperty member. Members
            // other than Name select no control.
            var property = (BeidouExcludeIpProperty)Enum.Parse(typeof(BeidouExcludeIpProperty), propertyName);
            Control control;
            switch (property)
            {
                // The editor's PropertyName is this member's name, so the two stay paired.
                case BeidouExcludeIpProperty.Name:
                    control = txtIpAddress;
                    break;                
                default:
                    control = null;
                    break;
            }
            // For any member other than Name, null goes to the base, so no control is selected.
            base.SelectedEditorControl(control);
        }

        //UserControl overrides dispose to clean up the component list.
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the label and the editor. The editor is anchored left and right so it widens with
        /// the panel, its input is capped at 256 characters, and its PropertyName is Name.
        /// </summary>
        private void InitializeComponent()
        {
            labIpAddressTitle=new Label();
            txtIpAddress=new BeidouExcludeTextInputEditor();
            SuspendLayout();
            //
            //labIpAddressTitle
            //
            this.labIpAddressTitle.AccessibleDescription = "labIpAddressTitle";
            this.labIpAddressTitle.AccessibleName = "labIpAddressTitle";
            this.labIpAddressTitle.AutoSize = true;
            this.labIpAddressTitle.ForeColor = System.Drawing.Color.DimGray;
            this.labIpAddressTitle.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.labIpAddressTitle.Location = new System.Drawing.Point(11, 12);
            this.labIpAddressTitle.Name = "labIpAddressTitle";
            this.labIpAddressTitle.Size = new System.Drawing.Size(53, 12);
            this.labIpAddressTitle.TabIndex = 277;
            this.labIpAddressTitle.Text = "IP地址：";
            // 
            // txtIpAddress
            // 
            this.txtIpAddress.AccessibleName = "txtIpAddress";
            this.txtIpAddress.PropertyName = BeidouExcludeIpProperty.Name.ToString();
            this.txtIpAddress.AllowNullValue = false;
            this.txtIpAddress.Anchor = (System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right));
            this.txtIpAddress.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtIpAddress.DefaultMultiDisplayText = null;
            this.txtIpAddress.DefaultSingleDisplayText = null;
            this.txtIpAddress.GetMultiDefaultValueFunc = null;
            this.txtIpAddress.GetMultiDefaultValueLeaveFunc = null;
            this.txtIpAddress.GetSignDefaultValueFunc = null;
            this.txtIpAddress.IsTypeError = false;
            this.txtIpAddress.Location = new System.Drawing.Point(61, 7);
            this.txtIpAddress.MaxByteLength = 0;
            this.txtIpAddress.MaxDouble = null;
            this.txtIpAddress.MaxLength = 256;
            this.txtIpAddress.MinDouble = null;
            this.txtIpAddress.Name = "txtIpAddress";
            this.txtIpAddress.Size = new System.Drawing.Size(467, 21);
            this.txtIpAddress.TabIndex = 281;
            //
            //ExcludeIpEditorControl
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.txtIpAddress);
            this.Controls.Add(this.labIpAddressTitle);
            this.Name = "ExcludeIpEditorControl";
            this.Size = new System.Drawing.Size(800, 68);
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
