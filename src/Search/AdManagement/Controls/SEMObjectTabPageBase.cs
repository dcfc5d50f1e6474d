/*
 * Abstract tab page for one kind of SEM object, exposing its type, grid, editor, tool strip and
 * filter strip as virtual properties. ActiveControl is the entry point when the page is shown: the
 * first call builds the page through the Init methods, and later calls only reload data.
 */
namespace GarveRel.Search.AdManagement.Controls
{
    using System.Windows.Forms;
    using GarveRel.Search.AdManagement.Filter;
    using GarveRel.SEMObjects;
    using GarveRel.SEMObjects.Design;
    using System.Linq;

    public abstract class SEMObjectTabPageBase : TabPage
    {
        protected abstract void InitData();

        protected abstract void InitLayOut();

        protected abstract void InitEvent();

        protected abstract void InitCommonControl();

        protected abstract void InitControl();

        public virtual SEMObjectType PageType { get; protected set; }

        public virtual SEMObjectDetailType PageDetailType { get; protected set; }

        public virtual QuickEditorSourceObject SourceObject { get; protected set; }

        public virtual SEMObjectGridViewBase PageGridView { get; protected set; }

        public virtual SEMObjectEditorBase PageEditor { get; protected set; }

        public virtual SEMObjectToolStripBase PageToolStrip { get; protected set; }

        public virtual FilterItemTooStrip FilterItemsTooStrip { get; protected set; }

        public abstract void DisabledTabPage();

        public abstract void AddSEMObject();

        public abstract void TabPageLeave();

        /// <summary>
        /// Set after the first full initialization and never reset, so control setup runs at most
        /// once per instance.
        /// </summary>
        private bool isInited;

        public virtual void ActiveControl()
        {
            using (new Presentation.WaitCursor())
            {
                if (isInited == true)
                {
                    InitData();
                }
                else
                {
                    // On first activation the order is controls, common controls, events, layout,
                    // then data, so the events are hooked up before data is loaded.
                    InitControl();
                    InitCommonControl();
                    InitEvent();
                    InitLayOut();
                    InitData();
                    isInited = true;
                }

                // Gives the grid focus after every activation, when the page has a grid.
                if (PageGridView != null)
                {
                    PageGridView.Select();
                }
            }
        }

        public virtual bool TryGetTabPage(SEMObjectType type, out SEMObjectTabPageBase tabPage)
        {
            // By default nothing is found and tabPage is null.
            tabPage = null;
            return false;
        }

        public virtual bool TrySwitchToTabPage(SEMObjectType type)
        {
            // Only reports whether this page already has the requested type; it switches nothing.
            return this.PageType == type ? true : false;
        }

        public virtual SEMObjectTabPageBase GetCurrentPage()
        {
            return this;
        }
    }
}
