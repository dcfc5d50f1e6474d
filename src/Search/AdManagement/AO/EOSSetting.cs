using System.Drawing;
using System.Windows.Forms;
using GarveRel.Search.AdManagement.AO.EOS;

namespace GarveRel.Search.AdManagement.AO
{
    /// <summary>
    /// Settings of the account build wizard's first page: the regions to promote in above the
    /// daily budget range (budgets in yuan; MaxBudget -1 for no upper limit).
    /// </summary>
    public class EOSSetting : UserControl
    {
        private readonly PromoteRegionPanel regionPanel = new PromoteRegionPanel();
        private readonly BudgetPanel budgetPanel = new BudgetPanel();

        public EOSSetting()
        {
            this.regionPanel.Location = new Point(0, 0);
            this.regionPanel.BackColor = EOSInterfaceStyle.whiteColor;
            this.budgetPanel.Location = new Point(0, this.regionPanel.Bottom);
            this.budgetPanel.BackColor = EOSInterfaceStyle.whiteColor;
            this.Controls.Add(this.regionPanel);
            this.Controls.Add(this.budgetPanel);
            this.BackColor = EOSInterfaceStyle.whiteColor;
            this.Size = new Size(this.regionPanel.Width, this.budgetPanel.Bottom);
        }

        /// <summary>
        /// True when the budget range is valid.
        /// </summary>
        public bool Ready
        {
            get { return this.budgetPanel.Ready; }
        }

        public int MinBudget
        {
            get { return this.budgetPanel.MinBudget; }
        }

        public int MaxBudget
        {
            get { return this.budgetPanel.MaxBudget; }
        }

        /// <summary>
        /// Shows why the budget range is not valid.
        /// </summary>
        public void SetBudgetErrorInfoVisible()
        {
            this.budgetPanel.SetBudgetErrorInfoVisible();
        }

        /// <summary>
        /// The codes of the checked regions.
        /// </summary>
        public int[] GetRegionCode()
        {
            return this.regionPanel.GetRegionCode();
        }
    }
}
