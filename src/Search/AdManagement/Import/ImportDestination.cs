/*
 * A WinForms control for choosing where imported objects go: either under a parent picked in the
 * parent selector, or under the account with the parent included. It holds a TemplateParameter,
 * and radio toggles, parent picks and account changes all funnel into SetTemplateParameter, which
 * fills IncludeParent, DestParent and SourceParent and raises TemplateParaChanged. Initialize must
 * run before the other members, because it creates or adopts the TemplateParameter and seeds the
 * selector from the first account.
 */
using System;
using System.Windows.Forms;

using GarveRel.SEMObjects;
using GarveRel.Search.AdManagement.Controls;
using GarveRel.SEMObjects.Design;
using GarveRel.Search.Presentation.Properties;
using GarveRel.OptionConfig;

namespace GarveRel.Search.AdManagement.Import
{
    public partial class ImportDestination : UserControl
    {
        public event Action<TemplateParameter> TemplateParaChanged;
        public TemplateParameter TemplateParameter { get; set; }

        private SEMObjectBase destParent;
        private bool includeParent;
        private SEMObjectBase account;

        /// <summary>
        /// The setter republishes only in include mode, because in that mode DestParent is the
        /// account itself.
        /// </summary>
        public SEMObjectBase Account
        {
            get{
                return account;
            }

            set
            {
                account = value;
                if (includeParent)
                {
                    SetTemplateParameter();
                }
            }
        }

        private DestinationType destinationType;
        /// <summary>
        /// True only until the first InitializeParentSelect call, so a saved destination is
        /// honoured once and later seedings fall back to the account.
        /// </summary>
        private bool isInitial = true;

        public ImportDestination()
        {
            InitializeComponent();
            parentSelect.TargetParentChanged += new ParentLocalizerEventHandler(parentSelect_TargetParentChanged);
        }

        /// <summary>
        /// A null templateParameter is replaced by defaults taken from titleObject: its account's
        /// engine, negatives off, keyword-level broad match. accounts must hold at least one
        /// element, and only the first is used.
        /// </summary>
        internal void Initialize(TemplateParameter templateParameter, TitleObject titleObject, DestinationType destinationType, params SEMObjectBase[] accounts)
        {
            if (templateParameter == null)
            {
                TemplateParameter = new TemplateParameter();
                TemplateParameter.EngineType = titleObject.Account.SearchEngineID;
                TemplateParameter.Expara.Negative = false;
                TemplateParameter.Expara.NegativeLevel = NegativeLevel.KeywordLevel;
                TemplateParameter.Expara.NegativeType = NegativeType.BroadMatch;
                TemplateParameter.Expara.CampaignLevel = false;
                TemplateParameter.DetailType = titleObject.DetailType;
                TemplateParameter.ObjectType = titleObject.ObjectType;
            }
            else
            {
                TemplateParameter = templateParameter;
            }

            destParent = null;
            account = null;
            includeParent = false;
            // Ad groups get the campaign-only wording; every other object type gets the
            // campaign-and-ad-group wording.
            includeRadioButton.Text = TemplateParameter.ObjectType == SEMObjectType.AdGroup ? SR.Import_Info_Include_Campaign : SR.Import_Info_Include_Campaign_AdGroup;
            this.destinationType = destinationType;

            InitAccountControl(accounts[0]);
        }

        public void SetTemplateParameter()
        {
            TemplateParameter.IncludeParent = includeRadioButton.Checked;
            // Campaigns always land directly under the account. Other types use the account only
            // in include mode, and otherwise take the selector's current parent, which may be
            // null.
            if (TemplateParameter.IncludeParent || TemplateParameter.ObjectType == SEMObjectType.Campaign)
            {
                TemplateParameter.DestParent = account;
            }
            else
            {
                TemplateParameter.DestParent = parentSelect.SelectedParent;
            }
            // SourceParent is set to the account in every case.
            TemplateParameter.SourceParent = Account;
            OnTemplateChanged(TemplateParameter);
        }

        private void parentSelect_TargetParentChanged(object sender, ParentLocalizerEventArgs e)
        {
            destParent = e.ParentObject;
            // While include mode is on, DestParent is fixed to the account, so picks in the
            // selector are not published.
            if (!includeParent)
            {
                SetTemplateParameter();
            }
        }

        /// <summary>
        /// Wired to includeRadioButton's CheckedChanged, which fires both when it becomes checked
        /// and when it becomes unchecked, so it runs whichever radio button the user picks.
        /// </summary>
        private void selectRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            includeParent = includeRadioButton.Checked;
            SetTemplateParameter();
            parentSelect.Enabled = !includeRadioButton.Checked;
        }

        private void OnTemplateChanged(TemplateParameter para)
        {
            if (TemplateParaChanged != null)
            {
                TemplateParaChanged(para);
            }
        }

        private void InitializeParentSelect(SEMObjectBase account, SEMObjectType objectType)
        {
            // The ?? binds tighter than ?:. On the first call with a saved DestParent X, the
            // selector is seeded with X; with no saved DestParent, it is seeded with the account.
            // Every later call uses the account.
            parentSelect.InitialParents(isInitial ? TemplateParameter.DestParent ?? account : account, objectType, destinationType);
            isInitial = false;
            // With nothing to pick, publish so that DestParent reflects the empty selection.
            if (!parentSelect.HaveObject())
            {
                SetTemplateParameter();
            }
        }

        private void InitAccountControl(SEMObjectBase account)
        {
            this.account = account;

            // The parent select is seeded from the template's saved destination first, so the
            // settings are published only after it, with the account and the selected parent.
            InitializeParentSelect(this.account, TemplateParameter.ObjectType);
            SetTemplateParameter();

            if (includeParent)
            {
                SetTemplateParameter();
            }
        }

        /// <summary>
        /// Only campaign and adGroup are passed on to the selector to preselect.
        /// </summary>
        public void SetSelectedNode(SEMObjectBase account, SEMObjectBase campaign, SEMObjectBase adGroup)
        {
            parentSelect.SetSelectedNode(campaign, adGroup);
        }

        public bool HasSelectedNode()
        {
            return parentSelect.HasSelectedNode();
        }
    }
}
