/*
 * Shows a one-line breadcrumb for the selected advertising object, such as a campaign name, or a
 * campaign link followed by an ad group name, or a folder path. Setting CurrentSEMObject or
 * calling SetNavigate hides every label, walks the object's Parent chain to fill in the visible
 * ones, and then lines them up left to right. Clicking the campaign link hands the campaign, or
 * the current account in ad-group view mode, to delegates the host assigns. Resize handlers
 * shorten long names with an ellipsis. A culture-change subscription rebuilds the labels with
 * fresh localized text until Dispose removes it.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using GarveRel.SEMObjectManagement;
using GarveRel.SEMObjects;
using GarveRel.SEMObjects.Design;
using GarveRel.Shared.CultureChanger;

namespace GarveRel.Search.AdManagement.Controls.ToolStrip
{
    public class PhoenixNavigateLink : UserControl
    {
        #region Fields

        private const int MAX_TEXT_LENGTH = 15;

        private const int PADDING_RIGHT = 6;

        /// <summary>
        /// Assigned by the host and invoked from linklbl1_LinkClicked with level1Obj when the view
        /// mode is not ADGROUP; if it is null, the click does nothing.
        /// </summary>
        public Action<SEMObjectBase> ChangeScopeHandler;

        /// <summary>
        /// Assigned by the host and invoked with the manager's current account instead of level1Obj
        /// when the view mode is ADGROUP.
        /// </summary>
        public Action<SEMObjectBase> ChangeMonitorHandler;

        private SEMObjectBase currentObj;

        /// <summary>
        /// Target of the link click: set to the displayed object, then replaced by the nearest
        /// Campaign ancestor when an ad group, order item or ad is shown.
        /// </summary>
        private SEMObjectBase level1Obj;

        /// <summary>
        /// Set while linklbl1_Resize is cutting characters, so the ellipsis is added once when the
        /// label first fits again.
        /// </summary>
        private bool linklbl1Trimmed = false;

        private bool lblNavi2Trimmed = false;

        private bool lblNavi1Trimmed = false;

        private System.ComponentModel.IContainer components = null;

        private LinkLabel linklbl1;

        private Label lblCampaignArrow;

        private Label lblNavi1;

        private Label lblNavi2;

        private Label lblAdgroupArrow;

        #endregion

        #region Constructors

        public PhoenixNavigateLink()
        {
            InitializeComponent();
            BackColor = Color.Transparent;
            this.linklbl1.BackColor = Color.Transparent;
            // The AutoSize labels resize whenever their text changes, so these handlers run again
            // after each trim they make.
            this.linklbl1.Resize += new EventHandler(this.linklbl1_Resize);
            this.lblCampaignArrow.BackColor = Color.Transparent;
            this.lblNavi1.BackColor = Color.Transparent;
            this.lblNavi1.Resize += new EventHandler(this.lblNavi1_Resize);
            this.lblNavi2.BackColor = Color.Transparent;
            this.lblNavi2.Resize += new EventHandler(this.lblNavi2_Resize);
            this.lblAdgroupArrow.ForeColor = System.Drawing.Color.FromArgb(140, 155, 174);
            this.lblAdgroupArrow.Text = SR.NavigateLinkAdgroupText;
            this.lblCampaignArrow.ForeColor = System.Drawing.Color.FromArgb(140, 155, 174);
            this.lblCampaignArrow.Text = SR.NavigateLinkCampaignText;
            this.linklbl1.LinkClicked += new LinkLabelLinkClickedEventHandler(linklbl1_LinkClicked);
            SubscribeCultureChangedEvent();
        }

        /// <summary>
        /// Trims the link text one character at a time while it is wider than 180 pixels. Each trim
        /// resizes the label and re-enters this handler; once it fits, the last three remaining
        /// characters become "...". For example, a name that fits after losing four characters ends
        /// up four characters shorter, with its last three replaced by dots.
        /// </summary>
        private void linklbl1_Resize(object sender, EventArgs e)
        {
            if (this.linklbl1.Width > 180)
            {
                this.linklbl1Trimmed = true;
                this.linklbl1.Text = this.linklbl1.Text.Substring(0, this.linklbl1.Text.Length - 1);
            }
            else
            {
                if (this.linklbl1Trimmed)
                {
                    // Clearing the flag first means the ellipsis edit, which raises another
                    // resize, does not add a second ellipsis.
                    this.linklbl1Trimmed = false;
                    this.linklbl1.Text = this.linklbl1.Text.Substring(0, this.linklbl1.Text.Length - 3) + "...";
                }
            }


        }


        /// <summary>
        /// Same trim-and-ellipsis loop as linklbl1_Resize, applied to the ad group name label and
        /// tracked by lblNavi2Trimmed.
        /// </summary>
        private void lblNavi2_Resize(object sender, EventArgs e)
        {
            if (this.lblNavi2.Width > 180)
            {
                this.lblNavi2Trimmed = true;
                this.lblNavi2.Text = this.lblNavi2.Text.Substring(0, this.lblNavi2.Text.Length - 1);
            }
            else
            {
                if (this.lblNavi2Trimmed)
                {
                    this.lblNavi2Trimmed = false;
                    this.lblNavi2.Text = this.lblNavi2.Text.Substring(0, this.lblNavi2.Text.Length - 3) + "...";
                }
            }


        }


        /// <summary>
        /// Same trim-and-ellipsis loop, applied to lblNavi1 and tracked by lblNavi1Trimmed.
        /// </summary>
        private void lblNavi1_Resize(object sender, EventArgs e)
        {

            if (this.lblNavi1.Width > 180)
            {
                this.lblNavi1Trimmed = true;
                this.lblNavi1.Text = this.lblNavi1.Text.Substring(0, this.lblNavi1.Text.Length - 1);
            }
            else
            {
                if (this.lblNavi1Trimmed)
                {
                    this.lblNavi1Trimmed = false;
                    this.lblNavi1.Text = this.lblNavi1.Text.Substring(0, this.lblNavi1.Text.Length - 3) + "...";
                }
            }

        }


        private void AccountLinkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            HideAllNavigateLinks();
            lblCampaignArrow.Visible = true;
            lblNavi1.Visible = true;
            lblCampaignArrow.Text = ">";
            lblNavi1.Text = SR.NavigateLinkAccountText;
            ArrangeNavigateLabelLocationForCampaign();
        }

        /// <summary>
        /// The setter redraws the breadcrumb at once; assigning null hides every label.
        /// </summary>
        public SEMObjectBase CurrentSEMObject
        {
            get
            {
                return this.currentObj;
            }
            set
            {
                this.currentObj = value;
                SetNavigate(value);
            }
        }

        private void linklbl1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // In ADGROUP view mode the click returns to the account rather than to the campaign
            // that level1Obj holds.
            bool isPhoenix = QuickEditorSourceObject.Instance.CurrentViewMode == SEMViewMode.ADGROUP;

            if (isPhoenix)
            {
                // level1Obj is still null only if no non-null object has been shown, so a click
                // before the first navigation is ignored.
                if (this.ChangeMonitorHandler != null && this.level1Obj != null)
                {
                    this.ChangeMonitorHandler(SEMObjectManagementManager.Manager.CurrentAccount);
                }
            }
            else if (this.ChangeScopeHandler != null && this.level1Obj != null)
            {
                this.ChangeScopeHandler(this.level1Obj);
            }

        }

        /// <summary>
        /// Redraws only when the given object has the same ID as the one displayed, for example
        /// after that object is renamed. Other objects are ignored, so the breadcrumb does not
        /// switch targets.
        /// </summary>
        public void RefreshNavigate(SEMObjectBase semObj)
        {
            if (semObj != null && this.currentObj != null && semObj.ID == this.currentObj.ID)
            {
                SetNavigate(semObj);
            }
        }



        #endregion

        #region Control Function

        /// <summary>
        /// Wraps the rebuild in SuspendLayout/ResumeLayout and then forces one layout pass. It
        /// returns 1 when semObj is null, leaving all labels hidden, and 0 otherwise.
        /// </summary>
        public int SetNavigate(SEMObjectBase semObj)
        {
            this.SuspendLayout();
            this.DoubleBuffered = true;
            int result = InternalSetNavigateLinks(semObj);
            this.ResumeLayout(false);
            this.PerformLayout();
            return result;
        }

        private int InternalSetNavigateLinks(SEMObjectBase semObj)
        {
            // Each case below makes visible only the labels it needs, so every call starts from an
            // empty breadcrumb.
            HideAllNavigateLinks();


            //检查
            if (semObj == null)
            {
                return 1;
            }
            // Skipped on null input, so the previous currentObj and level1Obj stay in place.
            currentObj = semObj;
            level1Obj = semObj;

            //Account
            if (semObj.ObjectType == SEMObjectType.Account)
            {
                // Outside ADGROUP view mode an account shows nothing, because every label is still
                // hidden.
                if (QuickEditorSourceObject.Instance.CurrentViewMode == SEMViewMode.ADGROUP)
                {
                    lblCampaignArrow.Visible = false;
                    lblCampaignArrow.Text = ">";
                    lblNavi1.Visible = true;
                    lblNavi1.Text = SR.NavigateLinkAccountAllFolderText;
                    ArrangeNavigateLabelLocationForAllFolder();
                }
                return 0;
            }

            //Campaign
            if (semObj.ObjectType == SEMObjectType.Campaign)
            {                
                lblNavi1.Visible = true;
                lblCampaignArrow.Visible = true;
                lblCampaignArrow.Text = SR.NavigateLinkCampaignText;
                lblNavi1.Text = semObj.Name;
                ArrangeNavigateLabelLocationForCampaign();
                return 0;
            }


            //AdGroup
            if (semObj.ObjectType == SEMObjectType.AdGroup
                || semObj.ObjectType == SEMObjectType.OrderItem
                || semObj.ObjectType == SEMObjectType.Ad
                || semObj.ObjectType == SEMObjectType.Ad
                || semObj.ObjectType == SEMObjectType.OrderItem
                || semObj.ObjectType == SEMObjectType.OrderItem
                || semObj.ObjectType == SEMObjectType.OrderItem
                || semObj.ObjectType == SEMObjectType.OrderItem
                || semObj.ObjectType == SEMObjectType.AdGroup)
            {
                linklbl1.Visible = true;
                lblCampaignArrow.Visible = true;
                lblCampaignArrow.Text = SR.NavigateLinkCampaignText;
                lblAdgroupArrow.Visible = true;
                lblAdgroupArrow.Text = SR.NavigateLinkAdgroupText;
                lblNavi2.Visible = true;

                // Walks up the Parent chain until an Account or the root. The first Campaign found
                // fills the link and level1Obj, and an AdGroup fills lblNavi2. For an ad under
                // group G under campaign C, the link reads C and lblNavi2 reads G. With no AdGroup
                // ancestor, lblNavi2 keeps its earlier text.
                SEMObjectBase obj = semObj;
                while (obj != null)
                {

                    if ((obj.ObjectType == SEMObjectType.Account))
                    {
                        break;
                    }
                    if (obj.ObjectType == SEMObjectType.Campaign)
                    {

                        linklbl1.Text = obj.Name;
                        level1Obj = obj;
                    }
                    else if (obj.ObjectType == SEMObjectType.AdGroup)
                    {
                        lblNavi2.Text = obj.Name;

                    }
                    obj = obj.Parent;
                }
                ArrangeNavigateLabelLocation();
                return 0;
            }

            //Folder
            if (semObj.ObjectType == SEMObjectType.Folder)
            {
                lblNavi1.Visible = true;
                lblNavi1.Text = semObj.Name;
                linklbl1.Visible = true;
                linklbl1.Text = SR.NavigateLinkAccountAllFolderText;
                lblAdgroupArrow.Visible = true;
                lblAdgroupArrow.Text = ">";
                // The arrow stays hidden, but ArrangeNavigateLabelLocationForFolder still places
                // the link after the arrow's position and width.
                lblCampaignArrow.Visible = false;
                lblCampaignArrow.Text = ">";
                ArrangeNavigateLabelLocationForFolder();
                return 0;
            }
            // Any other object type leaves every label hidden.
            return 0;
        }

        /// <summary>
        /// Chains the folder layout the same way as ArrangeNavigateLabelLocation, with lblNavi1 at
        /// the end of the row in place of lblNavi2.
        /// </summary>
        private void ArrangeNavigateLabelLocationForFolder()
        {
            linklbl1.Location = new Point(lblCampaignArrow.Location.X + lblCampaignArrow.Width, lblCampaignArrow.Location.Y);
            lblAdgroupArrow.Location = new Point(linklbl1.Location.X + linklbl1.Width + PADDING_RIGHT, linklbl1.Location.Y);
            lblNavi1.Location = new Point(lblAdgroupArrow.Location.X + lblAdgroupArrow.Width, lblAdgroupArrow.Location.Y);
        }

        /// <summary>
        /// Both single-label layouts place lblNavi1 right after the campaign arrow, whether or not
        /// the arrow is visible.
        /// </summary>
        private void ArrangeNavigateLabelLocationForAllFolder()
        {
            lblNavi1.Location = new Point(lblCampaignArrow.Location.X + lblCampaignArrow.Width, lblCampaignArrow.Location.Y);
        }

        private void ArrangeNavigateLabelLocationForCampaign()
        {
            lblNavi1.Location = new Point(lblCampaignArrow.Location.X + lblCampaignArrow.Width, lblCampaignArrow.Location.Y);
        }

        /// <summary>
        /// Each label starts where the previous one ends, with PADDING_RIGHT added after the link.
        /// Using the designer sizes: arrow at x 3 with width 11 puts the link at 14, a 101-wide
        /// link puts the second arrow at 14 + 101 + 6 = 121, and an 11-wide arrow puts lblNavi2 at
        /// 132.
        /// </summary>
        private void ArrangeNavigateLabelLocation()
        {
            linklbl1.Location = new Point(lblCampaignArrow.Location.X + lblCampaignArrow.Width, lblCampaignArrow.Location.Y);
            lblAdgroupArrow.Location = new Point(linklbl1.Location.X + linklbl1.Width + PADDING_RIGHT, linklbl1.Location.Y);
            lblNavi2.Location = new Point(lblAdgroupArrow.Location.X + lblAdgroupArrow.Width, lblAdgroupArrow.Location.Y);
        }

        private void HideAllNavigateLinks()
        {
            lblNavi1.Visible = false;
            linklbl1.Visible = false;
            lblCampaignArrow.Visible = false;
            lblAdgroupArrow.Visible = false;
            lblNavi2.Visible = false;
        }
        #endregion

        #region Implement localization
        private void UnsubscribeCultureChangedEvent()
        {
            CultureChanger.Instance.cultureChanged -= new CultureChangedEventHandler(CultureChangedHandler);
        }

        private void SubscribeCultureChangedEvent()
        {
            CultureChanger.Instance.cultureChanged += new CultureChangedEventHandler(CultureChangedHandler);
        }

        /// <summary>
        /// Rebuilds the labels so they pick up the SR strings for the new culture. It calls the
        /// inner method directly, without the layout suspension that SetNavigate adds.
        /// </summary>
        private void CultureChangedHandler(object sender, CultureChangeEvent e)
        {
            this.InternalSetNavigateLinks(currentObj);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // The singleton's event holds a reference to this control, so without this
                // unsubscribe a disposed control would stay reachable and would still be called on
                // every culture change.
                UnsubscribeCultureChangedEvent();
            }
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Component Designer generated code

        /// <summary>
        /// Designer-set texts and positions are only starting values: the constructor replaces the
        /// arrow texts, and each navigation recomputes locations from the live label widths.
        /// </summary>
        private void InitializeComponent()
        {
            this.linklbl1 = new System.Windows.Forms.LinkLabel();
            this.lblCampaignArrow = new System.Windows.Forms.Label();
            this.lblNavi1 = new System.Windows.Forms.Label();
            this.lblNavi2 = new System.Windows.Forms.Label();
            this.lblAdgroupArrow = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // linklbl1
            // 
            this.linklbl1.AutoSize = true;
            this.linklbl1.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.linklbl1.Location = new System.Drawing.Point(79, 3);
            this.linklbl1.Name = "linklbl1";
            this.linklbl1.Size = new System.Drawing.Size(101, 12);
            this.linklbl1.TabIndex = 0;
            this.linklbl1.TabStop = true;
            this.linklbl1.Text = "navigate level 1";
            // 
            // lblCampaignArrow
            // 
            this.lblCampaignArrow.AutoSize = true;
            this.lblCampaignArrow.Location = new System.Drawing.Point(3, 3);
            this.lblCampaignArrow.Name = "lblCampaignArrow";
            this.lblCampaignArrow.Size = new System.Drawing.Size(11, 12);
            this.lblCampaignArrow.TabIndex = 1;
            this.lblCampaignArrow.Text = ">";
            // 
            // lblNavi1
            // 
            this.lblNavi1.AutoSize = true;
            this.lblNavi1.Location = new System.Drawing.Point(20, 3);
            this.lblNavi1.Name = "lblNavi1";
            this.lblNavi1.Size = new System.Drawing.Size(53, 12);
            this.lblNavi1.TabIndex = 3;
            this.lblNavi1.Text = "lblNavi1";
            // 
            // lblNavi2
            // 
            this.lblNavi2.AutoSize = true;
            this.lblNavi2.Location = new System.Drawing.Point(204, 3);
            this.lblNavi2.Name = "lblNavi2";
            this.lblNavi2.Size = new System.Drawing.Size(53, 12);
            this.lblNavi2.TabIndex = 4;
            this.lblNavi2.Text = "lblNavi2";
            // 
            // lblAdgroupArrow
            // 
            this.lblAdgroupArrow.AutoSize = true;
            this.lblAdgroupArrow.Location = new System.Drawing.Point(186, 3);
            this.lblAdgroupArrow.Name = "lblAdgroupArrow";
            this.lblAdgroupArrow.Size = new System.Drawing.Size(11, 12);
            this.lblAdgroupArrow.TabIndex = 1;
            this.lblAdgroupArrow.Text = ">";
            // 
            // PhoenixNavigateLink
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(12F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.Controls.Add(this.lblNavi2);
            this.Controls.Add(this.lblNavi1);
            this.Controls.Add(this.lblAdgroupArrow);
            this.Controls.Add(this.lblCampaignArrow);
            this.Controls.Add(this.linklbl1);
            this.Name = "PhoenixNavigateLink";
            this.Size = new System.Drawing.Size(284, 25);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
