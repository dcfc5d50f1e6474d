using System.Drawing;
using System.Windows.Forms;
using GarveRel.Search.AdManagement.AO.EOS;

namespace GarveRel.Search.AdManagement.AO
{
    /// <summary>
    /// Shown in the industry panel when the day's quota of industry queries is used up.
    /// </summary>
    public class BusinessEmptyCtrl : UserControl
    {
        private readonly Label labelMessage = new Label();

        public BusinessEmptyCtrl()
        {
            this.labelMessage.Dock = DockStyle.Fill;
            this.labelMessage.TextAlign = ContentAlignment.MiddleCenter;
            this.labelMessage.Font = EOSInterfaceStyle.contentFont;
            this.labelMessage.Text = SR.EOS_Business_Empty;
            this.Controls.Add(this.labelMessage);
            this.BackColor = EOSInterfaceStyle.whiteColor;
        }
    }
}
