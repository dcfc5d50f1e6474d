/*
 * Displays one excluded interest in a property panel: its own name, and a comma-joined list of the
 * names of its sub-interests found in the owning ad group. Each of the four Set…ModeControlValue
 * overrides handles one selection case (single, multiple, all or none). Each one fills the two
 * value labels, then chooses enabled and read-only states from the lock state of the selection.
 * Each also wraps its control updates in the base ignoreEvent flag. Single mode also caches the
 * interest's ad group in parent.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using GarveRel.Beidou.Entity;
using GarveRel.SEMObjectManagement;
using GarveRel.SEMObjects;
using GarveRel.SEMObjects.Design;

namespace GarveRel.Beidou.Design.TabPages.InterestTabPages
{
    /// <summary>
    /// 排除兴趣编辑器
    /// </summary>
    public class InterestDelEditor : GarveRel.SEMObjects.Design.SEMObjectGenericNoControlEditorBase
    {
        private const int MaxHeight = 325;
        /// <summary>
        /// MinHeight is the height that RefreshControlLayout always applies.
        /// </summary>
        private const int MinHeight = 300;

        /// <summary>
        /// Set only by single mode, and only when the interest's parent is a BeidouAdGroup; the
        /// multiple, all and none modes leave it unchanged.
        /// </summary>
        private BeidouAdGroup parent;

        private IContainer components;
        private Label LBSite;
        private Label LBPrice;


        /// <summary>
        /// Shows the selected interest's own name, or the multi-select placeholder.
        /// </summary>
        private Label lblParentInterestValue;
        /// <summary>
        /// Shows the comma-joined sub-interest names, or the multi-select placeholder.
        /// </summary>
        private Label lblInterestValue;


        #region constructors
        /// <summary>
        /// 排除兴趣编辑器构造方法
        /// </summary>
        public InterestDelEditor()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 排除兴趣编辑器构造方法
        /// </summary>
        /// <param name="sourceSEMObjs"></param>
        /// <param name="parentSource"></param>
        public InterestDelEditor(SelectedObject sourceSEMObjs, QuickEditorSourceObject parentSource)
            : base(sourceSEMObjs, parentSource)
        {
            InitializeComponent();
            // Runs after InitializeComponent so that the labels exist before any binding touches
            // them.
            BindControlData();
        }

        #endregion constructors
  
        public override void BindControlData()
        {
             
        }


        protected override void OnSEMObjectPropertyChanged()
        {
            base.OnSEMObjectPropertyChanged();
        }

        #region user select is SEMObjects is SIGLE
        protected override void SetSingleModeControlValue()
        {
            // Set before the labels change and cleared after the status calls, the same pattern
            // every mode method follows; an exception in between would leave it set.
            base.ignoreEvent = true;
            //获取属性值
            SelectedObject sltObj = selectObject as SelectedObject;

            // Expects the active object to be a BeidouExcludeInterest; any other type makes
            // tmpInterest null, and the next line throws.
            BeidouExcludeInterest tmpInterest = (sltObj.ActiveObject as Beidou.Entity.BeidouExcludeInterest);

            //名称
            lblParentInterestValue.Text = tmpInterest.Name;
            // Receives null when no live sub-interest matches, which leaves the label blank.
            lblInterestValue.Text = GetSubInterestsStr(tmpInterest);
            //检查是否锁定
            if (GarveRel.SEMObjects.Design.SEMObjectDesignUtils.IsLocked(tmpInterest))
            {
                //已经锁定
                SetControlStatus(false, false);
                // A locked interest gets everything disabled, with the name not read-only.
                SetLinkButtonStatus(false);
            }
            else
            {
                //非锁定
                SetControlStatus(true, tmpInterest.LocalStatus != SEMObjectStatus.New);
                SetLinkButtonStatus(true);
            }

            base.ignoreEvent = false;

            // Runs after ignoreEvent is cleared; a parent that is not an ad group leaves the
            // previous cached value in place.
            if (tmpInterest.Parent is BeidouAdGroup)
            {
                this.parent = tmpInterest.Parent as BeidouAdGroup;
            }
        }

        #endregion

        #region user select is SEMObjects is MULTIPLE
        protected override void SetMultipleModeControlValue()
        {
            base.ignoreEvent = true;

            //获取属性值
            SelectedObject sltObj = selectObject as SelectedObject;

            this.lblInterestValue.Text = SR.Beidou_MultiSelected_Value;
            // If any one selected object is locked, all controls are disabled; otherwise they are
            // enabled and the name stays editable, because no single interest decides it.
            this.lblParentInterestValue.Text = SR.Beidou_MultiSelected_Value;
            //检查是否锁定
            if (sltObj.SEMObjects.Find(SEMObjectDesignUtils.IsLocked) != null)
            {
                //已经锁定
                SetControlStatus(false, false);
                SetLinkButtonStatus(false);
            }
            else
            {
                //非锁定
                SetControlStatus(true, false);
                SetLinkButtonStatus(true);
            }


            base.ignoreEvent = false;
        }

        #endregion user select is SEMObjects is MULTIPLE

        #region user select nothing
        /// <summary>
        /// 未选中任何对象
        /// </summary>
        protected override void SetNoneModeControlValue()
        {
            base.ignoreEvent = true;
            SelectedObject sltObj = selectObject as SelectedObject;

            this.lblInterestValue.Text = null;
            this.lblParentInterestValue.Text = null;

            // With nothing selected, controls are disabled and the name is marked read-only.
            SetControlStatus(false, true);
            SetLinkButtonStatus(false);


            base.ignoreEvent = false;
        }
        #endregion user select nothing

        #region user select is SEMObjects is ALL
         protected override void SetAllModeControlValue()
        {
             base.ignoreEvent = true;

            //获取属性值
            SelectedObject sltObj = selectObject as SelectedObject;

            this.lblInterestValue.Text = SR.Beidou_MultiSelected_Value;
            // Handles the all-selected case exactly like multiple selection: placeholder text,
            // with locking decided by any locked object.
            this.lblParentInterestValue.Text = SR.Beidou_MultiSelected_Value;
            //检查是否锁定
            if (sltObj.SEMObjects.Find(SEMObjectDesignUtils.IsLocked) != null)
            {
                //已经锁定
                SetControlStatus(false, false);
                SetLinkButtonStatus(false);
            }
            else
            {
                //非锁定
                SetControlStatus(true, false);
                SetLinkButtonStatus(true);
            }


            base.ignoreEvent = false;

         }
        #endregion user select is SEMObjects is ALL


        #region 辅助
        /// <summary>
        /// Callers pass commonStatus false when something is locked or nothing is selected, and
        /// pass nameReadOnly true only for a saved single interest or for no selection.
        /// </summary>
        private void SetControlStatus(bool commonStatus, bool nameReadOnly)
        {
       

        }

        private void SetLinkButtonStatus(bool status)
        {

        }


        private void RefreshControlLayout()
        {
            // Uses the minimum height whatever the content.
            Height = MinHeight;
        }

        #endregion


        public override void SelectedEditorControl(string propertyName)
        {
            
        }

        #region 高级链接
        /// <summary>
        /// 文字替换链接
        /// </summary>
        /// <param name="sender">发送者</param>
        /// <param name="e">事件参数</param>
        private void lblReplaceText_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            
        }

        /// <summary>
        /// 点击“访问URL”链接
        /// </summary>
        /// <param name="sender">发送者</param>
        /// <param name="e">事件参数</param>
        private void lblAdvancedUrl_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            
        }


        /// <summary>
        /// 文字后缀链接
        /// </summary>
        /// <param name="sender">发送者</param>
        /// <param name="e">事件参数</param>
        private void lblAppendText_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
        }
        #endregion

        #region 高级编辑
        /// <summary>
        /// 显示高级文字替换
        /// </summary>
        public override void ShowAdvancedReplaceText()
        {
            // Each ShowAdvanced call routes to its link handler with null sender and event args,
            // so those handlers must not dereference either argument.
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

        private void llbInsKeyTitle_Click(object sender, EventArgs e)
        {
           
        }

        private void llbInsEntTitle_Click(object sender, EventArgs e)
        {
            
        }

        /// <summary>
        /// Collects the ad group's excluded interests whose ParentInterestID equals this interest's
        /// InterestID, skipping Deleted ones, and joins their names with commas. For example,
        /// children named A and B give "A,B"; no children give null, not an empty string.
        /// </summary>
        private string GetSubInterestsStr(BeidouExcludeInterest interest)
        {
            if (interest == null)
            {
                return null;
            }
            //获取此兴趣点下的所有子兴趣点
            string subInterestNames = null;
            // Returns null further down when the parent is not a BeidouAdGroup, since adgroup then
            // stays null.
            SEMObjectBase interestParent = interest.Parent is BeidouAdGroup ? interest.Parent : null;

            BeidouAdGroup adgroup = interestParent is BeidouAdGroup ? (BeidouAdGroup)interestParent : null;

            bool first = true;

            if (adgroup != null)
            {
                // The ParentInterestID != null test matters when InterestID is null: without it,
                // every top-level entry, whose parent id is null, would count as a child.
                foreach (var subInterest in adgroup.AdgroupExcludeInterest.Where(i => i.ParentInterestID == interest.InterestID && i.ParentInterestID != null && i.LocalStatus != SEMObjectStatus.Deleted))
                {
                    // The first flag keeps the list from starting with a comma.
                    if (first)
                    {
                        subInterestNames = subInterest.Name;
                        first = false;
                    }
                    else
                    {
                        subInterestNames += "," + subInterest.Name;
                    }

                }
            }
            return subInterestNames;
        }


        #region Component Designer generated code

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            // Detaches the culture-changed handler before the base class disposes the control.
            base.UnsubscribeCultureChangedEvent();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(InterestDelEditor));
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
            // 
            // lblParentInterestValue
            // 
            resources.ApplyResources(this.lblParentInterestValue, "lblParentInterestValue");
            this.lblParentInterestValue.ForeColor = System.Drawing.Color.Black;
            this.lblParentInterestValue.Name = "lblParentInterestValue";
            // 
            // lblInterestValue
            // 
            resources.ApplyResources(this.lblInterestValue, "lblInterestValue");
            this.lblInterestValue.ForeColor = System.Drawing.Color.Black;
            this.lblInterestValue.Name = "lblInterestValue";
            // 
            // InterestDelEditor
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.LBPrice);
            this.Controls.Add(this.lblInterestValue);
            this.Controls.Add(this.lblParentInterestValue);
            this.Controls.Add(this.LBSite);
            this.Name = "InterestDelEditor";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion




    }
}
