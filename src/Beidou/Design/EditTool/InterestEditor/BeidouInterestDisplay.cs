/*
 * Shows the selected interests and interest groups in two grid views and passes delete requests
 * from those grids up to the owner through two Action fields. The constructor hooks the grids'
 * callbacks to DeleteInterest and DeleteGroup, which call OnDeleteInterest or
 * OnDeleteInterestGroup only when the owner has set them. Callers fill the grids with setInterest
 * and setInterestGroup, then may call setScrollBar to bring the newest rows into view. The height
 * of the interest panel is worked out again on every resize, based on isSelect.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using GarveRel.Beidou.Entity;
using System.Drawing;

namespace GarveRel.Beidou.Design.EditTool.InterestEditor
{
    public partial class BeidouInterestDisplay : GarveRel.Search.Presentation.Controls.SageUserControl
    {
        /// <summary>
        /// Called with the interest to delete, or with null when the remove-all label is clicked.
        /// </summary>
        public Action<BeidouStaticInterest> OnDeleteInterest;


        public Action<string> OnDeleteInterestGroup;



        public BeidouInterestDisplay()
        {
            InitializeComponent();           
            this.selectedInterestGridView1.OnDeleteRelation = new Action<BeidouStaticInterest>(this.DeleteInterest);
            this.selectedInterestGroupGridView1.AfterDeletePeople = new Action<string>(this.DeleteGroup);
            this.Paint += new PaintEventHandler(OnMyPaint);          
        }

        public void setInterest(List<BeidouStaticInterest> inputList)
        {
            selectedInterestGridView1.DataCollection = inputList;

        }
        public void setInterestGroup(List<String> inputList)
        {
            selectedInterestGroupGridView1.DataCollection = inputList;
        }

        public bool isSelect = true;


        private void OnMyPaint(object sender, PaintEventArgs e)
        {
            Rectangle bounds = this.Bounds;
            Pen pen = new Pen(UIHelper.borderColor);
            // Subtracting 1 from width and height keeps the right and bottom edges of the border
            // inside the drawable area.
            e.Graphics.DrawRectangle(pen, 0, 0, bounds.Width - 1, bounds.Height - 1);

        }

        public void DeleteInterest(BeidouStaticInterest input)
        {
            if (this.OnDeleteInterest != null)
            {
                this.OnDeleteInterest(input);
            }
        }

        public void DeleteGroup(String s)
        {
            if (this.OnDeleteInterestGroup != null)
            {
                OnDeleteInterestGroup(s);
            }
        }

        private void linkExcludeAll_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            if (this.OnDeleteInterest != null)
            {
                this.OnDeleteInterest(null);
            }
        }

        public void setInterestExpand(BeidouStaticInterest interest, bool expand)
        {

        }

        public void setLblText(string s, bool isEdit)
        {
            lblSelected.Text = s;
            if (isEdit)
            {
                // This is the same offset that OnResize uses when isSelect is false.
                panelInterest.Height = this.Height - 125;
            }
        }

        public void setScrollBar(bool isInterest, bool isExclude, List<BeidouStaticInterest> toAdd)
        {
            if (isInterest)
            {
                if (toAdd == null || toAdd.Count == 0)
                    return;
                // The scroll target comes from the last interest in toAdd. If the grid holds it at
                // row r, the target is r+1; otherwise it is the grid's row count. Example: 10
                // rows, interest at row 7, isExclude false gives target 8 and first displayed row
                // max(8-6,0)=2, which brings row 7 into view.
                BeidouStaticInterest interest = toAdd[toAdd.Count - 1];
                int ToScrollRow = selectedInterestGridView1.getRowCount();
                int interestRow = selectedInterestGridView1.getRow(interest);
                if (interestRow != -1)
                {
                    ToScrollRow = interestRow + 1;
                }
                int displayrowCount = isExclude? 3:6;                     
                if (selectedInterestGridView1.getRowCount() > displayrowCount)
                    ((DataGridView)selectedInterestGridView1.selectInterest).FirstDisplayedScrollingRowIndex = Math.Max(ToScrollRow - displayrowCount, 0);
            }
            else
            {
                // The group grid always scrolls to its end. Example: 5 rows with isExclude true
                // gives first displayed row 3.
                int rowCount = ((DataGridView)selectedInterestGroupGridView1.selectInterestGroup).RowCount;
                int displayrowCount = isExclude ? 2 : 3;
                if (rowCount > displayrowCount)
                    ((DataGridView)selectedInterestGroupGridView1.selectInterestGroup).FirstDisplayedScrollingRowIndex = Math.Max(rowCount - displayrowCount, 0);
            }
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            if (isSelect)
            {
                panelInterest.Height = this.Height - 148;
            }
            else
            {
                panelInterest.Height = this.Height - 125;
            }
        }

        public void SetHeight(int h)
        {
            this.Height = h;
        }

        private void lblExclude_Click(object sender, EventArgs e)
        {
            if (this.OnDeleteInterest != null)
            {
                // A null argument asks the owner to remove every interest.
                this.OnDeleteInterest(null);
            }
        }




    }
}
