using System.Drawing;
using System.Windows.Forms;
using GarveRel.Search.AdManagement.AO.EOS;

namespace GarveRel.Search.AdManagement.AO
{
    /// <summary>
    /// Shown in the industry panel when the industries could not be fetched for want of a network.
    /// </summary>
    public class BusinessNetworkErrorCtrl : UserControl
    {
        private readonly Label labelMessage = new Label();

        public BusinessNetworkErrorCtrl()
        {
            this.labelMessage.Dock = DockStyle.Fill;
            this.labelMessage.TextAlign = ContentAlignment.MiddleCenter;
            this.labelMessage.Font = EOSInterfaceStyle.contentFont;
            this.labelMessage.Text = SR.EOS_Business_NetworkError;
            this.Controls.Add(this.labelMessage);
            this.BackColor = EOSInterfaceStyle.whiteColor;
        }
    }
}
