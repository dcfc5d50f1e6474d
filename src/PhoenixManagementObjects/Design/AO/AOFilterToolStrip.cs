/*
 * Hosts one filter control in a tool strip, chosen by the idea's ID in SetFilter, and passes its
 * filter expression to callers through GetFilterExpression. When the hosted control fires
 * refreshOnFilter, the toolbar raises its own onFilter callback, so the caller can then query
 * GetFilterExpression. A culture change resets the hosted control's inputs, and Dispose removes
 * that handler.
 */
namespace GarveRel.PhoenixManagementObjects.Design.AO
{
    using System;
    using System.Linq.Expressions;
    using System.Windows.Forms;
    using GarveRel.SEMObjects;
    using GarveRel.Search.Presentation.Controls;
    using GarveRel.Shared.CultureChanger;

    public partial class AOFilterToolStrip : SageUserControl
    {
        private FilterCtrlBase filterCtrl = null;
        public Action onFilter;

        public AOFilterToolStrip()
        {
            this.InitializeComponent();
            // InitControl styles sageToolStrip1, which InitializeComponent creates, so this order
            // is required.
            this.InitControl();
            this.SubscribeCultureChangedEvent();
        }

        void InitControl()
        {
            this.sageToolStrip1.StyleName = "EditorToolStrip";
        }

        /// <summary>
        /// Only suggestion IDs 303 and 401 have a filter control; any other ID clears the toolbar
        /// and the current filter control.
        /// </summary>
        public void SetFilter(AOIdeaBase idea)
        {
            // idea must not be null, because its ID is read first.
            if (idea.ID == 303)
            {
                filterCtrl = new StarKWFilterCtrl();
            }
            else if (idea.ID == 401)
            {
                filterCtrl = new CoreWordsFilterCtrl();
            }
            else
            {
                filterCtrl = null;
                sageToolStrip1.Items.Clear();
            }

            if (filterCtrl != null)
            {
                filterCtrl.SetAOIdea(idea);
                // The lambda goes through OnFilter, so onFilter is read when the change happens
                // and may be set after SetFilter.
                filterCtrl.refreshOnFilter = () => OnFilter();
                var host = new ToolStripControlHost(filterCtrl);
                host.Alignment = ToolStripItemAlignment.Left;
                host.Margin = new Padding(2, 5, 0, 6);
                // Clearing first keeps at most one hosted filter control on the strip when
                // SetFilter is called again.
                sageToolStrip1.Items.Clear();
                sageToolStrip1.Items.Add(host);                
            }
        }

        public Expression<Func<AOIdeaItemBase, bool>> GetFilterExpression()
        {
            if (filterCtrl != null)
            {
                return filterCtrl.GetFilterExpression();
            }
            // Null means no filter applies, either because SetFilter hasn't run yet or because the
            // last ID had no filter control.
            return null;
        }

        void OnFilter()
        {
            if (onFilter != null)
            {
                onFilter();
            }            
        }

        void UnsubscribeCultureChangedEvent()
        {
            CultureChanger.Instance.cultureChanged -= CultureChangedHandler;            
        }

        void SubscribeCultureChangedEvent()
        {
            CultureChanger.Instance.cultureChanged += CultureChangedHandler; 
        }

        void CultureChangedHandler(object sender, CultureChangeEvent e)
        {
            if (filterCtrl != null)
            {
                filterCtrl.ResetControls();
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            // This removes the subscription made in the constructor, so the culture event no
            // longer reaches this control.
            this.UnsubscribeCultureChangedEvent();

            base.Dispose(disposing);
        }
    }
}
