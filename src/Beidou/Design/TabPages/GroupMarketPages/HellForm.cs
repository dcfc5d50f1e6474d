/*
 * Modal confirmation listing names in a read-only list box. Both constructors end in the
 * string-list constructor, which writes the tip and fills the list. The caller decides what OK
 * means from the DialogResult.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using GarveRel.SEMObjects;
using GarveRel.Search.Presentation.Controls;

namespace GarveRel.Beidou.Design.TabPages.GroupMarketPages
{
    /// <summary>
    /// Confirmation listing the sites (or keywords) that the action would take off the ad group's
    /// excluded list: OK goes on and removes them from it, Cancel leaves them excluded.
    /// </summary>
    public class HellForm : SageForm
    {
        private Label lblTip;
        private ListBox lstItems;
        private Button btnOK;
        private Button btnCancel;

        /// <summary>
        /// The excluded objects in conflict, listed by name.
        /// </summary>
        public HellForm(List<SEMObjectBase> objects)
            : this(objects == null ? new List<string>() : objects.Select(x => x.Name).ToList(), false)
        {
        }

        /// <param name="items">the sites (or keywords) in conflict</param>
        /// <param name="isWord">true for keywords, false for sites</param>
        public HellForm(List<string> items, bool isWord = false)
        {
            InitializeComponent();
            // The word picked here fills all three {0} slots in the tip, so one flag switches the
            // whole message between keywords and sites.
            string kind = isWord ? "关键词" : "网站";
            this.lblTip.Text = string.Format("以下{0}已在\"已排除{0}\"列表中，继续将从\"已排除{0}\"列表中删除，是否继续？", kind);
            // A null list shows an empty box. The object-list constructor already turns a null
            // list into an empty one before it gets here.
            if (items != null)
            {
                // Distinct drops repeats with case-sensitive ordinal comparison. For example,
                // "a.com", "a.com", "A.com" gives two rows: "a.com" and "A.com". The first-seen
                // order is kept.
                foreach (string item in items.Distinct())
                {
                    this.lstItems.Items.Add(item);
                }
            }
        }

        private void InitializeComponent()
        {
            this.lblTip = new Label();
            this.lstItems = new ListBox();
            this.btnOK = new Button();
            this.btnCancel = new Button();
            this.SuspendLayout();
            // 
            // lblTip
            // 
            this.lblTip.Location = new Point(12, 12);
            this.lblTip.Name = "lblTip";
            this.lblTip.Size = new Size(356, 36);
            // 
            // lstItems
            // 
            this.lstItems.HorizontalScrollbar = true;
            this.lstItems.IntegralHeight = false;
            this.lstItems.Location = new Point(12, 52);
            this.lstItems.Name = "lstItems";
            this.lstItems.SelectionMode = SelectionMode.None;
            this.lstItems.Size = new Size(356, 150);
            this.lstItems.TabIndex = 2;
            // 
            // btnOK
            // 
            this.btnOK.DialogResult = DialogResult.OK;
            this.btnOK.Location = new Point(212, 214);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new Size(75, 25);
            this.btnOK.TabIndex = 0;
            this.btnOK.Text = "确定";
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Location = new Point(293, 214);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(75, 25);
            this.btnCancel.TabIndex = 1;
            this.btnCancel.Text = "取消";
            // 
            // HellForm
            // 
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new Size(380, 251);
            this.Controls.Add(this.lblTip);
            this.Controls.Add(this.lstItems);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "HellForm";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "提示";
            this.ResumeLayout(false);
        }
    }
}
