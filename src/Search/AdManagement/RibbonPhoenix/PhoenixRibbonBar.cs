/*
 * Base ribbon that subscribes to the shared CultureChanger when constructed and unsubscribes when
 * disposed. Each culture change is forwarded to the virtual OnCultureChanged, which is empty here.
 */
using System;
using System.Windows.Forms;
using GarveRel.Search.Presentation.Ribbon;
using GarveRel.Shared.CultureChanger;

namespace GarveRel.Search.AdManagement.RibbonPhoenix
{
    /// <summary>
    /// Ribbon
    /// </summary>
    public class PhoenixRibbonBar : RibbonBar
    {
        #region Constructors

        /// <summary>
        /// constructor
        /// </summary>
        public PhoenixRibbonBar()
        {
            AddCultureChangerEvent();
        }

        #endregion

        #region IDisposable Members

        /// <summary>
        /// Unsubscribes from culture changes when disposing.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // The singleton's event holds a reference to this instance until the handler is
                // removed here.
                RemoveCultureChangerEvent();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region instance methodCultureChanger

        private void AddCultureChangerEvent()
        {
            CultureChanger.Instance.cultureChanged += new CultureChangedEventHandler(CultureChangedHandler);
        }

        private void RemoveCultureChangerEvent()
        {
            // Removal works with a new delegate because delegates for the same method on the same
            // instance compare equal.
            CultureChanger.Instance.cultureChanged -= new CultureChangedEventHandler(CultureChangedHandler);
        }

        private void CultureChangedHandler(object sender, CultureChangeEvent e)
        {
            this.OnCultureChanged(e);
        }


        /// <summary>
        /// Empty hook that subclasses override to react to a culture change.
        /// </summary>
        protected virtual void OnCultureChanged(CultureChangeEvent e)
        {

        }

        #endregion
    }
}
