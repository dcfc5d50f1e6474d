/*
 * Shows a breadcrumb for one SEMObjectBase. Account, folder and negative order item objects show a
 * single label. Campaigns and the listed types below them show a link to the enclosing folder, an
 * arrow and the campaign name, found by walking the Parent chain up to the account. Clicking the
 * link passes that folder to ChangeScopeHandler. Each SetNavigate call hides all labels and then
 * shows only those the object's type needs. The control subscribes to culture changes in its
 * constructor and unsubscribes in Dispose.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using GarveRel.SEMObjects;
using GarveRel.SEMObjects.Design;
using GarveRel.Shared;
using GarveRel.Shared.CultureChanger;

namespace GarveRel.Search.AdManagement.Controls.ToolStrip
{
    public partial class NavigateLink : UserControl
    {
        public NavigateLink()
        {
            InitializeComponent();

            // Transparent backgrounds let the parent's background show through behind the labels.
            this.BackColor = Color.Transparent;

            this.linklbl1.BackColor = Color.Transparent;
            this.lblArrow.BackColor = Color.Transparent;
            this.lblNavi1.BackColor = Color.Transparent;
            this.lblNavi2.BackColor = Color.Transparent;

            this.linklbl1.LinkClicked += linklbl1_LinkClicked;

            // Removed again in Dispose; until then the CultureChanger singleton's event holds a
            // reference to this control.
            SubscribeCultureChangedEvent();
        }

        private SEMObjectBase currentObj;
        public SEMObjectBase CurrentSEMObject
        {
            get { return currentObj; }
            set 
            {
                // The field is set before SetNavigate so that a null value also clears it, because
                // SetNavigate leaves currentObj unchanged when given null.
                currentObj = value;
                SetNavigate(value);
            }
        }

        private SEMObjectBase level1Obj = null;

        /// <summary>
        /// Passes on the folder found by the last parent walk. level1Obj is cleared before each
        /// walk and set only there.
        /// </summary>
        private void linklbl1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Nothing is raised if no listener is set or if the last walk found no folder.
            if (this.ChangeScopeHandler != null &&
                this.level1Obj != null)
            {
                this.ChangeScopeHandler(level1Obj);
            }
        }

        /// <summary>
        /// Receives the folder behind linklbl1 when the link is clicked.
        /// </summary>
        public Action<SEMObjectBase> ChangeScopeHandler;
       
        public void RefreshNavigate(SEMObjectBase semObj)
        {
            // Redraws only when the given object has the same ID as the one shown. A changed
            // instance of the displayed object updates the breadcrumb, and any other object is
            // ignored.
            if (semObj != null && currentObj != null && semObj.ID == currentObj.ID)
            {
                SetNavigate(semObj);
            }
        }

        /// <summary>
        /// Returns 1 for a null object, with all labels hidden, and 0 otherwise. Object types that
        /// no branch handles also return 0 and leave every label hidden.
        /// </summary>
        public int SetNavigate(SEMObjectBase semObj)
        {
            // Layout is suspended while visibility, text and positions change, then run once at
            // the end.
            this.SuspendLayout();
            this.DoubleBuffered = true;
            int result = InternalSetNavigateLinks(semObj);
            this.ResumeLayout();
            this.PerformLayout();
            return result;
        }

        private int InternalSetNavigateLinks(SEMObjectBase semObj)
        {
            // Starting with every label hidden stops labels from a previous object type from
            // staying visible.
            HideAllNavigateLinks();

            if (semObj == null)
            {
                return 1;
            }

            // Kept current so that RefreshNavigate and the culture handler work on the object now
            // shown.
            currentObj = semObj;

            if (SEMObjectType.Account == semObj.ObjectType)//account 
            {
                this.lblNavi1.Visible = true;
                // In workspace view mode the account label uses different text.
                if (QuickEditorSourceObject.Instance.CurrentViewMode == SEMViewMode.Workspace)
                {
                    this.lblNavi1.Text = SR.NavigateLinkAccountAllFolderText;
                }
                else
                {
                    this.lblNavi1.Text = SR.NavigateLinkAccountText;
                }
            }
            else if (SEMObjectType.Folder == semObj.ObjectType)//folder
            {
                this.lblNavi1.Visible = true;
                this.lblNavi1.Text = semObj.Name;
            }
            else if (SEMObjectType.Campaign == semObj.ObjectType || //campaign/adgroup/keyword
                SEMObjectType.AdGroup == semObj.ObjectType ||
                SEMObjectType.OrderItem == semObj.ObjectType ||
                SEMObjectType.Ad == semObj.ObjectType ||
                SEMObjectType.Ad == semObj.ObjectType ||
                SEMObjectType.Ad == semObj.ObjectType ||
                SEMObjectType.SublinkAd == semObj.ObjectType ||
                SEMObjectType.Phone == semObj.ObjectType ||
                SEMObjectType.Location == semObj.ObjectType)
            {
                this.linklbl1.Visible = true;
                this.lblArrow.Visible = true;
                this.lblNavi2.Visible = true;
                // Cleared before the walk, so a path without a folder leaves an empty link that
                // does nothing when clicked.
                level1Obj = null;
                this.linklbl1.Text = string.Empty;

                SEMObjectBase parent = semObj;
                // Example: a keyword under an ad group, under campaign "C1", under folder "F1",
                // under the account gives lblNavi2 "C1", linklbl1 "F1" and level1Obj F1. The walk
                // stops at the account or at a null parent. If several folders lie on the path,
                // the one nearest the account wins.
                while (parent != null && parent.ObjectType != SEMObjectType.Account)
                {
                    if (parent.ObjectType == SEMObjectType.Folder)
                    {
                        this.linklbl1.Text = parent.Name;
                        level1Obj = parent;
                    }
                    else if (parent.ObjectType == SEMObjectType.Campaign)
                    {
                        this.lblNavi2.Text = parent.Name;
                    }
                    parent = parent.Parent;
                }

                // Positions depend on the link's current width, so they are set after its text.
                this.ArrangeNavigateLabelLocation();
            }
            else if (SEMObjectType.NegativeOrderItem == semObj.ObjectType)//campaignnegative
            {
                this.lblNavi1.Visible = true;
                this.lblNavi1.Text = semObj.Name;
            }

            return 0;
        }

        private void ArrangeNavigateLabelLocation()
        {
            // Each label starts 6 pixels after the previous one ends. Example: a link at X 4 with
            // width 101 puts the arrow at 111, and an arrow width of 11 puts lblNavi2 at 128.
            this.lblArrow.Location = new Point(this.linklbl1.Location.X + this.linklbl1.Width + 6, this.linklbl1.Location.Y);
            this.lblNavi2.Location = new Point(this.lblArrow.Location.X + this.lblArrow.Width + 6, this.lblArrow.Location.Y);
        }

        private void HideAllNavigateLinks()
        {
            this.lblNavi1.Visible = false;
            this.linklbl1.Visible = false;
            this.lblArrow.Visible = false;
            this.lblNavi2.Visible = false;
        }

        #region Unsubscribe

        private void UnsubscribeCultureChangedEvent()
        {
            CultureChanger.Instance.cultureChanged -= CultureChangedHandler;
        }

        #endregion //Unsubscibe

        #region Subscribe

        private void SubscribeCultureChangedEvent()
        {
            CultureChanger.Instance.cultureChanged += CultureChangedHandler;
        }

        private void CultureChangedHandler(object sender, CultureChangeEvent e)
        {
            // Only the account label holds resource text; the other labels show object names and
            // need no update.
            if (this.currentObj != null && this.currentObj.ObjectType == SEMObjectType.Account)
            {
                this.lblNavi1.Text = SR.NavigateLinkAccountText;
            }
        }

        #endregion //Subscribe

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
                // Removes the handler added in the constructor, so the singleton no longer refers
                // to this control.
                this.UnsubscribeCultureChangedEvent();
            }
            base.Dispose(disposing);
        }
    }
}
