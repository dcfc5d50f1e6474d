/*
 * Shows a query-failure notice whose retry button calls RetryHandle when a caller has assigned
 * one; otherwise a click does nothing.
 */
using System;

namespace GarveRel.Search.AdManagement.SearchTermReport
{
    /// <summary>
    /// 查询搜索词失败，提示用户重试
    /// </summary>
    public partial class CtrSTQueryFailed : System.Windows.Forms.UserControl
    {
        public System.Action RetryHandle;
        public CtrSTQueryFailed()
        {
            InitializeComponent();
        }

        private void button1_Click(object sender, EventArgs e)
        {
            if (this.RetryHandle != null) RetryHandle();
        }
    }
}
