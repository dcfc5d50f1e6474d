/*
 * The constructor fills the grid with trades that have no ParentID. It fills the group combo
 * either with the one given ad group, locked, or with the campaign's ad groups not marked deleted.
 * Selecting a group re-ticks the grid from that group's trades. btnOK_Click validates the ticked
 * rows' bids into a map from trade ID to bid. It then compares the group's existing trades and the
 * listed trades against that map to fill the four result lists, and only then sets AdGroup and
 * closes with OK.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using GarveRel.Beidou.Design;
using GarveRel.Beidou.Entity;
using GarveRel.Beidou.Manager;
using GarveRel.Search.Presentation.Controls;
using GarveRel.SEMObjects;

namespace GarveRel.Search.AdManagement
{
    /// <summary>
    /// Chooses the industries an ad group targets, each with an optional bid. It lists the
    /// industries the trade engine knows, ticking those the group already has. When opened on a
    /// campaign the user first picks one of its ad groups; that group is AdGroup. On OK it sorts
    /// the group's trade objects into the lists the caller applies: ToAddTrade (new, not yet in
    /// the group), ToDelTrade (in the group, no longer ticked), ToUpdateTrade (kept, bid changed;
    /// they carry the new bid), ToRevertTrade (deleted locally, ticked again; they carry the bid
    /// chosen).
    /// </summary>
    public class AddTradeForm : SageForm
    {
        /// <summary>
        /// Column indexes follow the order in which InitializeComponent adds the columns: check,
        /// name, bid.
        /// </summary>
        private const int ColumnCheck = 0;
        private const int ColumnName = 1;
        private const int ColumnPrice = 2;

        /// <summary>
        /// GroupTrades filters a group's trades down to these IDs.
        /// </summary>
        private readonly List<BeidouStaticTrade> trades;
        private Label lblGroup;
        private ComboBox cmbGroup;
        private DataGridView grid;
        private Button btnOK;
        private Button btnCancel;

        public AddTradeForm(SEMObjectBase parent)
        {
            InitializeComponent();
            this.ToAddTrade = new List<SEMObjectBase>();
            this.ToDelTrade = new List<SEMObjectBase>();
            this.ToUpdateTrade = new List<SEMObjectBase>();
            this.ToRevertTrade = new List<SEMObjectBase>();
            this.Text = "添加行业";

            // Industries only: sub-industries are chosen per industry in AddSubTradeForm.
            this.trades = BeidouTradeEngine.Instance.StaticTradeList.Where(x => !x.ParentID.HasValue).ToList();
            foreach (BeidouStaticTrade trade in this.trades)
            {
                // Rows start unticked with an empty bid; cmbGroup_SelectedIndexChanged fills them
                // in for the chosen group.
                int row = this.grid.Rows.Add(false, trade.Name, string.Empty);
                this.grid.Rows[row].Tag = trade;
            }

            BeidouAdGroup group = parent as BeidouAdGroup;
            BeidouCampaign campaign = parent as BeidouCampaign;
            if (group != null)
            {
                this.cmbGroup.Items.Add(group);
                // A given group is fixed; with a campaign the user picks one. Any other parent
                // leaves the combo empty, and OK then shows an error.
                this.cmbGroup.Enabled = false;
            }
            else if (campaign != null)
            {
                foreach (BeidouAdGroup item in campaign.AdGroups.OfType<BeidouAdGroup>()
                    .Where(x => (x.LocalStatus & SEMObjectStatus.Deleted) != SEMObjectStatus.Deleted))
                {
                    this.cmbGroup.Items.Add(item);
                }
            }
            this.cmbGroup.DisplayMember = "Name";
            // Wired before SelectedIndex is set, so selecting the first group ticks its trades at
            // once.
            this.cmbGroup.SelectedIndexChanged += new EventHandler(this.cmbGroup_SelectedIndexChanged);
            if (this.cmbGroup.Items.Count > 0)
            {
                this.cmbGroup.SelectedIndex = 0;
            }
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
        }

        /// <summary>
        /// The ad group the trades go to.
        /// </summary>
        public BeidouAdGroup AdGroup { get; private set; }

        public List<SEMObjectBase> ToAddTrade { get; private set; }

        public List<SEMObjectBase> ToDelTrade { get; private set; }

        public List<SEMObjectBase> ToUpdateTrade { get; private set; }

        public List<SEMObjectBase> ToRevertTrade { get; private set; }

        /// <summary>
        /// The chosen group's trade objects that stand for listed industries.
        /// </summary>
        private List<BeidouTrade> GroupTrades(BeidouAdGroup group)
        {
            if (group == null || group.AdgroupTrade == null)
            {
                return new List<BeidouTrade>();
            }
            HashSet<long> ids = new HashSet<long>(this.trades.Select(x => x.ID));
            // A group trade whose TradeID is not a listed trade is left out of every result list,
            // so OK never deletes it.
            return group.AdgroupTrade.Where(x => ids.Contains(x.TradeID)).ToList();
        }

        private static bool IsDeleted(BeidouTrade trade)
        {
            return (trade.LocalStatus & SEMObjectStatus.Deleted) == SEMObjectStatus.Deleted;
        }

        /// <summary>
        /// Ticks the industries the chosen group has (not deleted locally) and shows their bids.
        /// </summary>
        private void cmbGroup_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Locally deleted trades are shown unticked; ticking one again makes OK revert it.
            List<BeidouTrade> live = GroupTrades(this.cmbGroup.SelectedItem as BeidouAdGroup).Where(x => !IsDeleted(x)).ToList();
            foreach (DataGridViewRow row in this.grid.Rows)
            {
                BeidouTrade existing = live.FirstOrDefault(x => x.TradeID == ((BeidouStaticTrade)row.Tag).ID);
                row.Cells[ColumnCheck].Value = existing != null;
                // Bids are shown with InvariantCulture to match the parse in btnOK_Click, so 1.5
                // appears as "1.5".
                row.Cells[ColumnPrice].Value = existing != null && existing.Price.HasValue
                    ? existing.Price.Value.ToString(CultureInfo.InvariantCulture) : string.Empty;
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // Commits a pending cell edit so that the last typed bid or tick is read.
            this.grid.EndEdit();
            BeidouAdGroup group = this.cmbGroup.SelectedItem as BeidouAdGroup;
            if (group == null)
            {
                SageMessageBox.Show(this, "请选择推广组", "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            Dictionary<long, double?> chosen = new Dictionary<long, double?>();
            foreach (DataGridViewRow row in this.grid.Rows)
            {
                // true.Equals also treats null or non-bool cell values as unticked.
                if (!true.Equals(row.Cells[ColumnCheck].Value))
                {
                    continue;
                }
                string text = Convert.ToString(row.Cells[ColumnPrice].Value).Trim();
                double price;
                if (text.Length == 0)
                {
                    // An empty bid is kept as null and compared as null below.
                    chosen.Add(((BeidouStaticTrade)row.Tag).ID, null);
                }
                else if (double.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out price) && price > 0)
                {
                    // Bids are rounded to 2 decimals, so 1.234 becomes 1.23. Zero, negatives and
                    // unparsable text stop OK with an error before the result lists are touched.
                    chosen.Add(((BeidouStaticTrade)row.Tag).ID, Math.Round(price, 2));
                }
                else
                {
                    SageMessageBox.Show(this, "出价必须是大于0的数字：" + row.Cells[ColumnName].Value, "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
            }

            this.ToAddTrade.Clear();
            this.ToDelTrade.Clear();
            this.ToUpdateTrade.Clear();
            this.ToRevertTrade.Clear();
            // Locally deleted trades are included, so a ticked one is reverted rather than added a
            // second time.
            List<BeidouTrade> existing = GroupTrades(group);
            foreach (BeidouTrade item in existing)
            {
                bool deleted = IsDeleted(item);
                double? price;
                // Unticked: a live trade goes to ToDelTrade, while a deleted one stays deleted and
                // joins no list.
                if (!chosen.TryGetValue(item.TradeID, out price))
                {
                    if (!deleted)
                    {
                        this.ToDelTrade.Add(item);
                    }
                    continue;
                }
                // Ticked and deleted goes to ToRevertTrade whatever the bid. Ticked and live goes
                // to ToUpdateTrade only when the bid differs: 2.5 to 3 updates, while 2.5 kept or
                // null kept joins no list. The bid is set on the group's own trade object at once.
                if (deleted)
                {
                    item.Price = price;
                    this.ToRevertTrade.Add(item);
                }
                else if (item.Price != price)
                {
                    item.Price = price;
                    this.ToUpdateTrade.Add(item);
                }
            }
            foreach (BeidouStaticTrade trade in this.trades)
            {
                // A ticked trade with no group trade at all, deleted or live, gets a new trade
                // object from BeidouObjectUtils.CreateTrade.
                if (chosen.ContainsKey(trade.ID) && !existing.Any(x => x.TradeID == trade.ID))
                {
                    BeidouTrade newTrade = BeidouObjectUtils.CreateTrade(trade);
                    newTrade.Price = chosen[trade.ID];
                    this.ToAddTrade.Add(newTrade);
                }
            }
            // AdGroup is set only by a successful OK, so after Cancel it stays null.
            this.AdGroup = group;
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        /// <summary>
        /// Cancel closes through CancelButton and its own DialogResult; OK has no DialogResult, so
        /// btnOK_Click decides whether the form closes.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblGroup = new Label();
            this.cmbGroup = new ComboBox();
            this.grid = new DataGridView();
            this.btnOK = new Button();
            this.btnCancel = new Button();
            ((System.ComponentModel.ISupportInitialize)(this.grid)).BeginInit();
            this.SuspendLayout();
            // 
            // lblGroup
            // 
            this.lblGroup.AutoSize = true;
            this.lblGroup.Location = new Point(12, 15);
            this.lblGroup.Name = "lblGroup";
            this.lblGroup.Text = "推广组：";
            // 
            // cmbGroup
            // 
            this.cmbGroup.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbGroup.Location = new Point(72, 12);
            this.cmbGroup.Name = "cmbGroup";
            this.cmbGroup.Size = new Size(316, 21);
            this.cmbGroup.TabIndex = 0;
            // 
            // grid
            // 
            this.grid.AllowUserToAddRows = false;
            this.grid.AllowUserToDeleteRows = false;
            this.grid.Columns.Add(new DataGridViewCheckBoxColumn { HeaderText = "选择", Width = 50 });
            this.grid.Columns.Add(new DataGridViewTextBoxColumn { HeaderText = "行业", Width = 200, ReadOnly = true });
            this.grid.Columns.Add(new DataGridViewTextBoxColumn { HeaderText = "出价", Width = 80 });
            this.grid.Location = new Point(12, 42);
            this.grid.Name = "grid";
            this.grid.RowHeadersVisible = false;
            this.grid.Size = new Size(376, 300);
            this.grid.TabIndex = 1;
            // 
            // btnOK
            // 
            this.btnOK.Location = new Point(232, 354);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new Size(75, 25);
            this.btnOK.TabIndex = 2;
            this.btnOK.Text = "确定";
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Location = new Point(313, 354);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(75, 25);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "取消";
            // 
            // AddTradeForm
            // 
            this.CancelButton = this.btnCancel;
            this.ClientSize = new Size(400, 391);
            this.Controls.Add(this.lblGroup);
            this.Controls.Add(this.cmbGroup);
            this.Controls.Add(this.grid);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AddTradeForm";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            ((System.ComponentModel.ISupportInitialize)(this.grid)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
