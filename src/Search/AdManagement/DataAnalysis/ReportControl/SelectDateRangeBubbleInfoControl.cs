/*
 * Hosts a single label whose text and layout come from the designer resources.
 */
using System.Windows.Forms;

namespace GarveRel.Search.AdManagement.DataAnalysis.ReportControl
{
    public partial class SelectDateRangeBubbleInfoControl : UserControl
    {
        public SelectDateRangeBubbleInfoControl()
        {
            InitializeComponent();
        }
    }
}
