using System;
using System.Windows.Forms;

using GarveRel.Shared.CultureChanger;

namespace GarveRel.PhoenixManagementObjects.Design.AO
{
    public partial class ReturnLink : UserControl
    {
        /// <summary>
        /// Called on label clicks; while it is null, clicking does nothing.
        /// </summary>
        public System.Action onReturn;

        public ReturnLink()
        {
            InitializeComponent();
            SubscribeCultureChangedEvent();

            // Reads the field at click time, so assigning onReturn later still takes effect.
            lblReturn.Click += (sender, e) => { if (this.onReturn != null) this.onReturn(); };
        }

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
            // Only the label text follows the new culture.
            this.lblReturn.Text = SR.AO_Operaton_Back;            
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            // The culture unsubscribe runs only when disposing is true.
            if (disposing)
            {
                // Reached whenever disposing, with or without a components container.
                UnsubscribeCultureChangedEvent();
            }
            base.Dispose(disposing);
        }
    }
}
