using System.Windows.Forms;

using GarveRel.Shared.CultureChanger;
using GarveRel.Search.Presentation.Ribbon;
using GarveRel.Search.Presentation.EditorControl;

namespace GarveRel.Search.AdManagement.Beidou.BeidouRibbon
{
    /// <summary>
    /// Ribbon bar for beidou.
    /// Has provided client-able methods for culture-changed event.
    /// </summary>
    public class BeidouRibbonBar : RibbonBar
    {
        /// <summary>
        /// The constructor subscribes to the shared CultureChanger instance, so each bar stays
        /// referenced by it until disposed; Dispose must run to release the subscription.
        /// </summary>
        public BeidouRibbonBar()
            : base()
        {
            this.AddCultureChangerEvent();
            this.RibbonTheme = BeidouRibbonThemeUtility.BeidouRibbonTheme;
        }

        /// <summary>
        /// Subscribe culture changed event.
        /// </summary>
        private void AddCultureChangerEvent()
        {
            // subscribe culture-changed event
            CultureChanger.Instance.cultureChanged += new CultureChangedEventHandler(this.CultureChangedHandler);
        }

        /// <summary>
        /// Unsubscribe culture changed event.
        /// </summary>
        private void RemoveCultureChangerEvent()
        {
            // unsubscribe culture-changed event
            CultureChanger.Instance.cultureChanged -= new CultureChangedEventHandler(this.CultureChangedHandler);
        }

        /// <summary>
        /// All event handling for culture-changed event will be handled here.
        /// </summary>
        private void CultureChangedHandler(object sender, CultureChangeEvent e)
        {
            // Forwards every culture change to the virtual hook, so subclasses react without
            // touching the subscription.
            OnCultureChanged(e);
        }

        /// <summary>
        /// Client may override this method and provide specific method while culture changed.
        /// </summary>
        protected virtual void OnCultureChanged(CultureChangeEvent e)
        {
        }

        /// <summary>
        /// Unsubscribe culture changed event
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Unsubscribe only on explicit disposal; finalizer-time disposal skips it, so an
            // undisposed bar keeps receiving culture changes.
            if (disposing)
            {
                // remove event handler
                this.RemoveCultureChangerEvent();
            }

            // The base class must still be disposed after unsubscribing, in both branches.
            base.Dispose(disposing);
        }
    }
}
