/*
 * Modal editor for one industry's sub-industries within an ad group. The constructor takes the
 * account's sub-industries whose ParentID is the industry's TradeID. It shows each one as a grid
 * row tagged with its BeidouStaticTrade, ticked and priced from the group's live trade objects. On
 * OK, btnOK_Click checks every ticked bid and builds a map from id to bid. It then sorts the
 * group's existing objects, including locally deleted ones, into the output lists, and creates
 * objects for newly ticked ids. The output lists and flags are filled only on a successful OK, and
 * Price is set on existing objects as they are sorted.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using GarveRel.Beidou.Entity;
using GarveRel.Search.Presentation.Controls;
using GarveRel.SEMObjectManagement;
using GarveRel.SEMObjects;

namespace GarveRel.Beidou.Design.TabPages.GroupMarketPages.TradeTabPage
{
    /// <summary>
    /// Chooses the sub-industries an ad group targets under one of its industries, each with an
    /// optional bid. It lists the account's sub-industries of the industry, ticking those the
    /// group has (all of them when the group has none, as the industry alone stands for all).
    /// On OK it sorts the group's sub-industry objects into the lists the caller applies:
    /// ToAddTrade (new, not yet in the group), ToDelTrade (in the group, no longer ticked),
    /// ToChange (deleted locally, ticked again; they carry the bid chosen), ToUpdateTrade (kept,
    /// bid changed; they carry the new bid). IsNullChoose: nothing ticked; IsNotAllChoose: not
    /// every sub-industry ticked; HasParentUpdate: something changed.
    /// </summary>
    public class AddSubTradeForm : SageForm
    {
        /// <summary>
        /// These indices must match the order in which InitializeComponent adds the columns: check
        /// box, name, bid.
        /// </summary>
        private const int ColumnCheck = 0;
        private const int ColumnName = 1;
        private const int ColumnPrice = 2;

        private readonly BeidouTrade trade;
        /// <summary>
        /// The rows of the grid, and also the set of ids that GroupSubTrades uses to pick the
        /// group's objects.
        /// </summary>
        private readonly List<BeidouStaticTrade> subTrades;
        private DataGridView grid;
        private Label lblTip;
        private Button btnOK;
        private Button btnCancel;

        public AddSubTradeForm(BeidouTrade trade)
        {
            InitializeComponent();
            this.trade = trade;
            this.ToAddTrade = new List<SEMObjectBase>();
            this.ToDelTrade = new List<SEMObjectBase>();
            this.ToChange = new List<SEMObjectBase>();
            this.ToUpdateTrade = new List<SEMObjectBase>();

            // With no BeidouAccount, or no StaticTrades, the grid is empty. OK then sets
            // IsNullChoose true and IsNotAllChoose false (0 < 0 is false), and every list stays
            // empty, because GroupSubTrades matches no ids.
            BeidouAccount account = SEMObjectManagementManager.Manager.CurrentAccount as BeidouAccount;
            this.subTrades = account == null || account.StaticTrades == null
                ? new List<BeidouStaticTrade>()
                : account.StaticTrades.Where(x => x.ParentID == trade.TradeID).ToList();
            this.Text = "选择子行业 - " + trade.TradeName;

            // Locally deleted objects are left out, so their rows show unticked and with no bid,
            // as if absent.
            List<BeidouTrade> live = GroupSubTrades().Where(x => x.LocalStatus != SEMObjectStatus.Deleted).ToList();
            foreach (BeidouStaticTrade sub in this.subTrades)
            {
                BeidouTrade existing = live.FirstOrDefault(x => x.TradeID == sub.ID);
                // With no live object, every row is ticked and the bid cell is blank. Bids are
                // written with the invariant culture, as "1.5" and never "1,5", so that the parse
                // in btnOK_Click reads them back unchanged.
                int row = this.grid.Rows.Add(live.Count == 0 || existing != null, sub.Name,
                    existing != null && existing.Price.HasValue ? existing.Price.Value.ToString(CultureInfo.InvariantCulture) : string.Empty);
                // btnOK_Click takes each row's id from this Tag, not from the displayed name.
                this.grid.Rows[row].Tag = sub;
            }
            // btnOK has no DialogResult, so a failed bid check keeps the form open. The handler
            // sets OK itself only once everything is valid.
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
        }

        public bool IsNullChoose { get; private set; }

        public bool IsNotAllChoose { get; private set; }

        public bool HasParentUpdate { get; private set; }

        public List<SEMObjectBase> ToAddTrade { get; private set; }

        public List<SEMObjectBase> ToDelTrade { get; private set; }

        public List<SEMObjectBase> ToChange { get; private set; }

        public List<SEMObjectBase> ToUpdateTrade { get; private set; }

        /// <summary>
        /// The group's trade objects that stand for sub-industries of this industry.
        /// </summary>
        private IEnumerable<BeidouTrade> GroupSubTrades()
        {
            // A trade whose Parent is not a BeidouAdGroup yields no objects. Every group object is
            // then treated as absent.
            BeidouAdGroup group = this.trade.Parent as BeidouAdGroup;
            if (group == null)
            {
                return new BeidouTrade[0];
            }
            HashSet<long> ids = new HashSet<long>(this.subTrades.Select(x => x.ID));
            // Unlike the constructor's list, this keeps deleted objects, so btnOK_Click can revive
            // them instead of creating duplicates. ToList fixes the result at the time of the
            // call.
            return group.AdgroupTrade.Where(x => ids.Contains(x.TradeID)).ToList();
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // EndEdit commits the cell still being edited, so a bid just typed or a box just
            // ticked is counted.
            this.grid.EndEdit();
            Dictionary<long, double?> chosen = new Dictionary<long, double?>();
            foreach (DataGridViewRow row in this.grid.Rows)
            {
                // Only a boxed true counts. A null or false value (an untouched cell) skips the
                // row.
                if (!true.Equals(row.Cells[ColumnCheck].Value))
                {
                    continue;
                }
                // Convert.ToString gives an empty string for a null cell, so an untouched bid
                // counts as blank. Blank means no bid of its own.
                string text = Convert.ToString(row.Cells[ColumnPrice].Value).Trim();
                double price;
                if (text.Length == 0)
                {
                    chosen.Add(((BeidouStaticTrade)row.Tag).ID, null);
                }
                else if (double.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out price) && price > 0)
                {
                    chosen.Add(((BeidouStaticTrade)row.Tag).ID, Math.Round(price, 2));
                }
                else
                {
                    // The lists are filled only after this loop, so returning here leaves no
                    // half-built result.
                    SageMessageBox.Show(this, "出价必须是大于0的数字：" + row.Cells[ColumnName].Value, "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
            }

            this.IsNullChoose = chosen.Count == 0;
            // Worked example: with five sub-industries and three ticked, IsNotAllChoose is true.
            this.IsNotAllChoose = chosen.Count < this.subTrades.Count;
            // With every sub-industry ticked and none given its own bid, the industry alone
            // stands for them: no sub-industry object is kept.
            bool industryOnly = !this.IsNotAllChoose && chosen.Values.All(x => !x.HasValue);

            // Worked example: four sub-industries, all ticked, none with a bid, so industryOnly is
            // true. If the group had two live objects, both go to ToDelTrade and nothing is added.
            List<BeidouTrade> existing = GroupSubTrades().ToList();
            foreach (BeidouTrade item in existing)
            {
                bool deleted = item.LocalStatus == SEMObjectStatus.Deleted;
                double? price;
                bool keep = !industryOnly && chosen.TryGetValue(item.TradeID, out price);
                if (!keep)
                {
                    // An object already deleted locally is not listed for deletion again.
                    if (!deleted)
                    {
                        this.ToDelTrade.Add(item);
                    }
                    continue;
                }
                // price is read again because, when industryOnly short-circuits, TryGetValue never
                // runs to assign it.
                price = chosen[item.TradeID];
                if (deleted)
                {
                    // A revived object goes to ToChange even when its bid is unchanged. Its
                    // LocalStatus is not touched here.
                    item.Price = price;
                    this.ToChange.Add(item);
                }
                else if (item.Price != price)
                {
                    item.Price = price;
                    this.ToUpdateTrade.Add(item);
                }
            }
            if (!industryOnly)
            {
                foreach (BeidouStaticTrade sub in this.subTrades)
                {
                    // existing also holds deleted objects, so a ticked id that has one was already
                    // revived through ToChange and gets no second object here.
                    if (chosen.ContainsKey(sub.ID) && !existing.Any(x => x.TradeID == sub.ID))
                    {
                        BeidouTrade newTrade = BeidouObjectUtils.CreateTrade(sub);
                        newTrade.Price = chosen[sub.ID];
                        this.ToAddTrade.Add(newTrade);
                    }
                }
            }
            // Worked example: one object deleted and one added gives HasParentUpdate true. Ticking
            // exactly what the group already has, with the same bids, gives false.
            this.HasParentUpdate = this.ToAddTrade.Count + this.ToDelTrade.Count + this.ToChange.Count + this.ToUpdateTrade.Count > 0;
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        /// <summary>
        /// The form has no AcceptButton, so Enter does not reach btnOK_Click's checks. Only a click
        /// does.
        /// </summary>
        private void InitializeComponent()
        {
            this.grid = new DataGridView();
            this.lblTip = new Label();
            this.btnOK = new Button();
            this.btnCancel = new Button();
            ((System.ComponentModel.ISupportInitialize)(this.grid)).BeginInit();
            this.SuspendLayout();
            // 
            // lblTip
            // 
            this.lblTip.AutoSize = true;
            this.lblTip.Location = new Point(12, 10);
            this.lblTip.Name = "lblTip";
            this.lblTip.Text = "勾选要投放的子行业，出价为空时使用推广组出价。";
            // 
            // grid
            // 
            this.grid.AllowUserToAddRows = false;
            this.grid.AllowUserToDeleteRows = false;
            this.grid.Columns.Add(new DataGridViewCheckBoxColumn { HeaderText = "选择", Width = 50 });
            this.grid.Columns.Add(new DataGridViewTextBoxColumn { HeaderText = "子行业", Width = 200, ReadOnly = true });
            this.grid.Columns.Add(new DataGridViewTextBoxColumn { HeaderText = "出价", Width = 80 });
            this.grid.Location = new Point(12, 32);
            this.grid.Name = "grid";
            this.grid.RowHeadersVisible = false;
            this.grid.Size = new Size(376, 260);
            this.grid.TabIndex = 0;
            // 
            // btnOK
            // 
            this.btnOK.Location = new Point(232, 304);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new Size(75, 25);
            this.btnOK.TabIndex = 1;
            this.btnOK.Text = "确定";
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Location = new Point(313, 304);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(75, 25);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "取消";
            // 
            // AddSubTradeForm
            // 
            this.CancelButton = this.btnCancel;
            this.ClientSize = new Size(400, 341);
            this.Controls.Add(this.lblTip);
            this.Controls.Add(this.grid);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AddSubTradeForm";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            ((System.ComponentModel.ISupportInitialize)(this.grid)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
