using System;
using System.Windows.Forms;
using GarveRel.Search.Presentation.Controls;
using GarveRel.SEMObjects;

namespace GarveRel.PhoenixManagementObjects.Design.AO
{
    /// <summary>
    /// The bar above the suggestion being edited: the path of the suggestion on the left and a
    /// quick search box on the right, whose queries go to <see cref="OnQuickSearch"/>.
    /// </summary>
    public class AOEditNavigateBar : SageUserControl
    {
        private readonly NavigateLink navigateLink;
        private readonly NavigateSearchControl searchControl;

        /// <summary>
        /// Runs with the query text (empty for none) each time the query changes.
        /// </summary>
        public Action<string> OnQuickSearch;

        public AOEditNavigateBar()
        {
            this.Margin = new Padding(0);
            this.Height = 35;

            this.navigateLink = new NavigateLink();
            this.navigateLink.Dock = DockStyle.Fill;

            this.searchControl = new NavigateSearchControl();
            this.searchControl.Dock = DockStyle.Right;
            this.searchControl.QueryHandler += new EventHandler(this.searchControl_QueryHandler);

            // The Fill link is added first so it takes what the right-docked box leaves.
            this.Controls.Add(this.navigateLink);
            this.Controls.Add(this.searchControl);
        }

        /// <summary>
        /// Shows the path of the given suggestion.
        /// </summary>
        public void SetNavigateLink(AOIdeaBase idea)
        {
            this.navigateLink.SetNavigate(idea);
        }

        /// <summary>
        /// Empties the search box without running a search.
        /// </summary>
        public void ResetQuickSearch()
        {
            this.searchControl.Reset();
        }

        private void searchControl_QueryHandler(object sender, EventArgs e)
        {
            Action<string> handler = this.OnQuickSearch;
            if (handler != null)
            {
                handler(this.searchControl.QueryText);
            }
        }
    }
}
