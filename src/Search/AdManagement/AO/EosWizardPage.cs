/*
 * Base control for the pages of the EOS wizard. It holds the owning frame form, a title and a link
 * to the following page, so pages can form a chain through Next. Lifecycle hooks are virtual with
 * empty defaults, and subclasses override the ones they need.
 */
using System.ComponentModel;
using System.Windows.Forms;
using GarveRel.Search.AdManagement.AO;
using GarveRel.Search.Presentation.Controls;

namespace GarveRel.Search.AdManagement.AO
{
    public partial class EosWizardPage : UserControl
    {
        private string pageTitle = string.Empty;
        private EosWizardFrameForm wizard;
        private EosWizardPage nextPage;

        /// <summary>
        /// Chains with a null wizard, so Wizard returns null and any member that uses it needs the
        /// other constructor.
        /// </summary>
        public EosWizardPage() : this(null) { }

        public EosWizardPage(EosWizardFrameForm wizard)
        {
            InitializeComponent();
            this.wizard = wizard;
        }

        public string PageTitle
        {
            get { return pageTitle; }
            set { pageTitle = value; }
        }

        public EosWizardFrameForm Wizard
        {
            get { return wizard; }
        }

        public virtual void OnInitializeWizardPage()
        {

        }

        public virtual void OnEnterWizardPage()
        {

        }

        public virtual void OnLeaveWizardPage(CancelEventArgs e, bool isForward)
        {

        }

       
        public  virtual void OnWizardClosing(CancelEventArgs e)
        {

        }

        public virtual bool NextCanBeEnabled()
        {
            return true;
        }

        /// <summary>
        /// By default Finish follows the same rule as Next, so overriding NextCanBeEnabled also
        /// changes Finish.
        /// </summary>
        public virtual bool FinishCanBeEnabled()
        {
            return this.NextCanBeEnabled();
        }

        /// <summary>
        /// When called from a non-UI thread, it re-invokes itself on the control's thread and
        /// returns, so FinishEnabled is only set on the UI thread.
        /// </summary>
        protected void SetFinishButtonEnable(bool enable)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new System.Action<bool>(this.SetFinishButtonEnable), new object[] { enable });
                return;
            }
           this.Wizard.FinishEnabled = enable;
        }

        /// <summary>
        /// Singly linked: each page refers only to the page after it.
        /// </summary>
        public EosWizardPage Next
        {
            get { return nextPage; }
            set { nextPage = value; }
        }
    }
}
