using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace GarveRel.Search.AdManagement.SearchTermReport
{
    /// <summary>
    /// 搜索词报告中间区域的提示: before the first query (Initial), while the query runs (Querying)
    /// and when it found no search terms (SucceedWithNoData).
    /// </summary>
    public class CtrSTQueryInfo : UserControl
    {
        private readonly Label lblInfo;

        public CtrSTQueryInfo(STQueryResultType type)
        {
            lblInfo = new Label();
            SuspendLayout();
            lblInfo.AutoSize = true;
            lblInfo.Location = new Point(12, 12);
            lblInfo.MaximumSize = new Size(420, 0);
            lblInfo.Name = "lblInfo";
            Controls.Add(lblInfo);
            BackColor = Color.White;
            Name = "CtrSTQueryInfo";
            Size = new Size(450, 60);
            ResumeLayout(false);
            UpdateQueryInfo(type);
        }

        /// <summary>
        /// Shows the text of the given state; other states leave the box empty.
        /// </summary>
        public void UpdateQueryInfo(STQueryResultType type)
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(CtrSTQueryInfo));
            lblInfo.Text = resources.GetString("Info." + type) ?? string.Empty;
        }
    }
}
