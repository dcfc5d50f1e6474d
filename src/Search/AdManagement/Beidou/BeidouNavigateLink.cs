/*
 * Shows a breadcrumb of up to two levels for a selected ad object: either a campaign name, or a
 * clickable campaign link followed by an ad group name. SetNavigate wraps InternalSetNavigateLinks
 * in suspended layout. The internal method hides every label, records the object, then shows and
 * fills the labels that suit the object type and places them side by side. Clicking the campaign
 * link passes level1Obj to ChangeScopeHandler. Resize handlers shorten any of the three name
 * labels that grow past 180 pixels, and a culture change re-runs the internal method on the stored
 * object.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using GarveRel.SEMObjects;
using GarveRel.Shared.CultureChanger;

namespace GarveRel.Search.AdManagement.Beidou
{
    public partial class BeidouNavigateLink : UserControl
    {
        #region Const definition
        private const int MAX_TEXT_LENGTH = 15;
        /// <summary>
        /// Gap in pixels left after the campaign link, before the ad group separator.
        /// </summary>
        private const int PADDING_RIGHT = 6;
        /// <summary>
        /// Separator text placed in front of the ad group name.
        /// </summary>
        private const string ADGROUP_TEXT = ">   组：";
        #endregion

        /// <summary>
        /// Object the breadcrumb was last built for; RefreshNavigate compares IDs against it and a
        /// culture change rebuilds from it.
        /// </summary>
        private SEMObjectBase currentObj;
        /// <summary>
        /// Target of the campaign link: the campaign found above the shown object, or the object
        /// itself when no campaign is met on the way up.
        /// </summary>
        private SEMObjectBase level1Obj;
        /// <summary>
        /// One flag per label (linklbl1, lblNavi2, lblNavi1); each is set while
        /// that label is still being trimmed for width.
        /// </summary>
        private bool linklbl1Trimmed = false;
        private bool lblNavi2Trimmed = false;
        private bool lblNavi1Trimmed = false;

        #region Events
        /// <summary>
        /// A public delegate field, invoked with level1Obj when the campaign link is clicked and
        /// skipped while it is null.
        /// </summary>
        public Action<SEMObjectBase> ChangeScopeHandler;
        #endregion

        #region Constructor
        public BeidouNavigateLink()
        {
            InitializeComponent();

            // Transparent backgrounds let the tool strip's own background show behind the labels.
            this.BackColor = Color.Transparent;
            this.linklbl1.BackColor = Color.Transparent;
            this.linklbl1.Resize += new EventHandler(linklbl1_Resize);
            this.lblCampaignArrow.BackColor = Color.Transparent;
            this.lblNavi1.BackColor = Color.Transparent;
            this.lblNavi1.Resize += new EventHandler(lblNavi1_Resize);
            this.lblNavi2.BackColor = Color.Transparent;
            this.lblNavi2.Resize += new EventHandler(lblNavi2_Resize);

            // The grey separator texts set here replace the designer's plain ">" texts.
            this.lblAdgroupArrow.ForeColor = Color.FromArgb(140, 155, 174);
            this.lblAdgroupArrow.Text = ADGROUP_TEXT;

            this.lblCampaignArrow.ForeColor = Color.FromArgb(140, 155, 174);
            this.lblCampaignArrow.Text = SR.NavigateLinkCampaignText;

            this.linklbl1.LinkClicked += linklbl1_LinkClicked;

            // Dispose unsubscribes again, so CultureChanger.Instance stops calling this control
            // once it is disposed.
            SubscribeCultureChangedEvent();
        }
        #endregion

        #region Resize related events
        /// <summary>
        /// The labels are AutoSize, so changing the text raises Resize again. Each pass wider than
        /// 180 px drops the last character and sets the flag. The first pass at or below 180 px
        /// with the flag set replaces the last three characters with "..." and clears the flag.
        /// Example: a name 200 px wide loses one character per pass until it fits, then its final
        /// three characters become "...". If that makes it wider than 180 px again, trimming starts
        /// over.
        /// </summary>
        private void linklbl1_Resize(object sender, EventArgs e)
        {
            if (this.linklbl1.Width > 180)
            {
                linklbl1Trimmed = true;
                linklbl1.Text = linklbl1.Text.Substring(0, linklbl1.Text.Length - 1);
            }
            else
            {
                if (linklbl1Trimmed)
                {
                    linklbl1Trimmed = false;
                    linklbl1.Text = linklbl1.Text.Substring(0, linklbl1.Text.Length - 3) + "...";
                }
            }
        }

        /// <summary>
        /// Same trimming loop as linklbl1_Resize, applied to the ad group name.
        /// </summary>
        private void lblNavi2_Resize(object sender, EventArgs e)
        {
            if (this.lblNavi2.Width > 180)
            {
                lblNavi2Trimmed = true;
                lblNavi2.Text = lblNavi2.Text.Substring(0, lblNavi2.Text.Length - 1);
            }
            else
            {
                if (lblNavi2Trimmed)
                {
                    lblNavi2Trimmed = false;
                    lblNavi2.Text = lblNavi2.Text.Substring(0, lblNavi2.Text.Length - 3) + "...";
                }
            }
        }

        /// <summary>
        /// Same trimming loop as linklbl1_Resize, applied to the single campaign name shown when a
        /// campaign is selected.
        /// </summary>
        private void lblNavi1_Resize(object sender, EventArgs e)
        {
            if (this.lblNavi1.Width > 180)
            {
                lblNavi1Trimmed = true;
                lblNavi1.Text = lblNavi1.Text.Substring(0, lblNavi1.Text.Length - 1);
            }
            else
            {
                if (lblNavi1Trimmed)
                {
                    lblNavi1Trimmed = false;
                    lblNavi1.Text = lblNavi1.Text.Substring(0, lblNavi1.Text.Length - 3) + "...";
                }
            }
        }
        #endregion

        #region Events
        /// <summary>
        /// Leaves only the first arrow and lblNavi1 visible, with "&gt;" and the account text, then
        /// places them with the campaign layout.
        /// </summary>
        private void AccountLinkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            //Show link to account, hide link to campaign and adgroup.
            HideAllNavigateLinks();
            lblCampaignArrow.Visible = true;
            lblNavi1.Visible = true;
            lblCampaignArrow.Text = ">";
            lblNavi1.Text = SR.NavigateLinkAccountText;
            ArrangeNavigateLabelLocationForCampaign();
        }
        #endregion

        #region Public methods
        /// <summary>
        /// The setter stores the value before rebuilding, so assigning null clears the stored
        /// object. SetNavigate(null) only hides the labels and keeps the previous object.
        /// </summary>
        public SEMObjectBase CurrentSEMObject
        {
            set 
            {
                this.currentObj = value;
                SetNavigate(value);
            }
            get
            {
                return this.currentObj;
            }
        }

        private void linklbl1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Nothing is raised until a non-null object has been shown, because level1Obj is only
            // set in InternalSetNavigateLinks.
            if (this.ChangeScopeHandler != null && this.level1Obj != null)
            {
                this.ChangeScopeHandler(this.level1Obj);
            }
        }

        /// <summary>
        /// Refresh navigate links
        /// </summary>
        /// <param name="semObj"></param>
        public void RefreshNavigate(SEMObjectBase semObj)
        {
            // Rebuilds only when semObj matches the stored object by ID; null or any other object
            // leaves the breadcrumb unchanged.
            if (semObj != null && this.currentObj != null && semObj.ID == this.currentObj.ID)
            {
                SetNavigate(semObj);
            }
        }

        /// <summary>
        /// Set navigate links.
        /// </summary>
        /// <param name="semObj"></param>
        /// <returns></returns>
        public int SetNavigate(SEMObjectBase semObj)
        {
            // Layout is suspended while labels are shown, hidden and moved, then performed once at
            // the end, and double buffering cuts flicker while they change.
            this.SuspendLayout();
            this.DoubleBuffered = true;

            int ret = InternalSetNavigateLinks(semObj);

            this.ResumeLayout(false);
            this.PerformLayout();

            return ret;
        }

        /// <summary>
        /// Returns 1 when semObj is null, after every label has been hidden, and 0 for any other
        /// object, including types that show nothing.
        /// </summary>
        private int InternalSetNavigateLinks(SEMObjectBase semObj)
        {
            HideAllNavigateLinks();
            if (semObj == null)
            {
                return 1;
            }

            // Both fields are set before the type checks; for ad groups and the types below them,
            // the walk further down moves level1Obj up to the campaign.
            this.currentObj = semObj;
            this.level1Obj = semObj;
            // An account gets an empty breadcrumb, since every label was hidden above.
            if (SEMObjectType.Account == semObj.ObjectType)
            {
                //Nothing is shown for an account
            }
            else if (SEMObjectType.Campaign == semObj.ObjectType)
            {
                //Set to link campaign
                this.lblNavi1.Visible = true;
                this.lblCampaignArrow.Visible = true;
                this.lblCampaignArrow.Text = SR.NavigateLinkCampaignText;
                this.lblNavi1.Text = semObj.Name;
                ArrangeNavigateLabelLocationForCampaign();
            }
            else if (SEMObjectType.AdGroup == semObj.ObjectType ||
                SEMObjectType.BeidouKeyword == semObj.ObjectType ||
                SEMObjectType.BeidouKeyword == semObj.ObjectType ||
                SEMObjectType.WordAd == semObj.ObjectType ||
                SEMObjectType.ImageAd == semObj.ObjectType ||
                SEMObjectType.ImageAd == semObj.ObjectType ||
                SEMObjectType.LocalKeyword == semObj.ObjectType ||
                SEMObjectType.ImageAd == semObj.ObjectType ||
                SEMObjectType.BeidouKeyword == semObj.ObjectType)
            {
                // Ad groups and the keyword and ad types listed show the campaign as a link and
                // the ad group as plain text.
                linklbl1.Visible = true;
                lblCampaignArrow.Visible = true;
                this.lblCampaignArrow.Text = (SR.NavigateLinkCampaignText);
                lblAdgroupArrow.Visible = true;
                lblAdgroupArrow.Text = (ADGROUP_TEXT);
                this.lblNavi2.Visible = true;

                // Walks up the parents, stopping at the account or the top, and fills the link
                // from the campaign and lblNavi2 from the ad group met on the way. Example:
                // keyword, then ad group "G", then campaign "C", then account gives link "C", text
                // "G" and level1Obj = C. A level that is not found keeps its earlier text.
                SEMObjectBase node = semObj;
                while (node != null && node.ObjectType != SEMObjectType.Account)
                {
                    //display names of campaign and adgroup while walking up to the account.
                    if (SEMObjectType.Campaign == node.ObjectType)
                    {
                        this.linklbl1.Text = node.Name;
                        this.level1Obj = node;
                    }
                    else if (SEMObjectType.AdGroup == node.ObjectType)
                    {
                        this.lblNavi2.Text = node.Name;
                    }
                    node = node.Parent;
                }

                // Positions are computed only after the texts are set, because each label's X
                // depends on the AutoSize width of the label before it.
                ArrangeNavigateLabelLocation();
            }

            return 0;
        }

        private void ArrangeNavigateLabelLocationForFolder()
        {
            linklbl1.Location = new Point(lblCampaignArrow.Location.X + lblCampaignArrow.Width, lblCampaignArrow.Location.Y);
            lblAdgroupArrow.Location = new Point(linklbl1.Location.X + linklbl1.Width + PADDING_RIGHT, linklbl1.Location.Y);
            lblNavi1.Location = new Point(lblAdgroupArrow.Location.X + lblAdgroupArrow.Width, lblAdgroupArrow.Location.Y);
        }

        private void ArrangeNavigateLabelLocationForAllFolder()
        {
            lblNavi1.Location = new Point(lblCampaignArrow.Location.X + lblCampaignArrow.Width, lblCampaignArrow.Location.Y);
        }

        /// <summary>
        /// Puts the campaign name directly after the campaign arrow, with no separator and no
        /// second level.
        /// </summary>
        private void ArrangeNavigateLabelLocationForCampaign()
        {
            lblNavi1.Location = new Point(lblCampaignArrow.Location.X + lblCampaignArrow.Width, lblCampaignArrow.Location.Y);
        }

        /// <summary>
        /// Chains the labels left to right on the arrow's row. Example: an arrow at X 3 and 11 px
        /// wide puts the link at 14; a link 101 px wide then puts the separator at 14 + 101 + 6 =
        /// 121, and the ad group name follows right after the separator.
        /// </summary>
        private void ArrangeNavigateLabelLocation()
        {
            //linklbl1 is navigation level 1 in this instance
            //lblNavi2 is navigation level 2 in this instance
            //lblAdgroupArrow is the separator between level 1 and level 2 in this instance
            linklbl1.Location = new Point(lblCampaignArrow.Location.X + lblCampaignArrow.Width, lblCampaignArrow.Location.Y);
            lblAdgroupArrow.Location = new Point(linklbl1.Location.X + linklbl1.Width + PADDING_RIGHT, linklbl1.Location.Y);
            lblNavi2.Location = new Point(lblAdgroupArrow.Location.X + lblAdgroupArrow.Width, lblAdgroupArrow.Location.Y);
        }

        /// <summary>
        /// Runs first on every rebuild, so no label left over from the previous object stays
        /// visible.
        /// </summary>
        private void HideAllNavigateLinks()
        {
            this.lblNavi1.Visible = false;
            this.linklbl1.Visible = false;
            this.lblCampaignArrow.Visible = false;
            this.lblAdgroupArrow.Visible = false;
            this.lblNavi2.Visible = false;
        }
        #endregion

        #region Culture change event
        private void UnsubscribeCultureChangedEvent()
        {
            CultureChanger.Instance.cultureChanged -= CultureChangedHandler;
        }

        private void SubscribeCultureChangedEvent()
        {
            CultureChanger.Instance.cultureChanged += CultureChangedHandler;
        }

        private void CultureChangedHandler(object sender, CultureChangeEvent e)
        {
            // Rebuilds from the stored object so the SR texts are read again for the new culture;
            // unlike SetNavigate, this call does not suspend layout.
            InternalSetNavigateLinks(this.currentObj);
        }
        #endregion
    }
}
