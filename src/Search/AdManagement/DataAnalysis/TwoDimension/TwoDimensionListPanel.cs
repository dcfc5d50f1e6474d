using System.Drawing;
using System.Windows.Forms;

namespace GarveRel.Search.AdManagement.DataAnalysis.TwoDimension
{
    /// <summary>
    /// The panel of the two-dimension list view: one read-only grid filling it, whose columns the
    /// view sets (keyword name and the two indicator values).
    /// </summary>
    public class TwoDimensionListPanel : UserControl
    {
        private readonly DataGridView dataGridView;

        public TwoDimensionListPanel()
        {
            dataGridView = new DataGridView();
            SuspendLayout();
            dataGridView.Dock = DockStyle.Fill;
            dataGridView.AllowUserToAddRows = false;
            dataGridView.AllowUserToDeleteRows = false;
            dataGridView.AllowUserToResizeRows = false;
            dataGridView.ReadOnly = true;
            dataGridView.RowHeadersVisible = false;
            dataGridView.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            dataGridView.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            dataGridView.BackgroundColor = Color.White;
            Controls.Add(dataGridView);
            ResumeLayout(false);
        }

        public DataGridView DataGridView
        {
            get { return dataGridView; }
        }
    }
}
