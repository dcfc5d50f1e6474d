using System.Drawing;
using System.Windows.Forms;
using GarveRel.Search.AdManagement.AO.EOS;

namespace GarveRel.Search.AdManagement.AO
{
    /// <summary>
    /// Shown in the industry panel before any industry has been fetched: tells how to fetch them.
    /// </summary>
    public class BusinessInfoCtrl : UserControl
    {
        private readonly Label labelMessage = new Label();

        public BusinessInfoCtrl()
        {
            this.labelMessage.Dock = DockStyle.Fill;
            this.labelMessage.TextAlign = ContentAlignment.MiddleCenter;
            this.labelMessage.Font = EOSInterfaceStyle.contentFont;
            this.labelMessage.Text = SR.EOS_Business_Info;
            this.Controls.Add(this.labelMessage);
            this.BackColor = EOSInterfaceStyle.whiteColor;
        }
    }
}
