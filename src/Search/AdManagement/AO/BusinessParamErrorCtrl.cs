using System.Drawing;
using System.Windows.Forms;
using GarveRel.Search.AdManagement.AO.EOS;

namespace GarveRel.Search.AdManagement.AO
{
    /// <summary>
    /// Shown in the industry panel when the server found no industry for the description.
    /// </summary>
    public class BusinessParamErrorCtrl : UserControl
    {
        private readonly Label labelMessage = new Label();

        public BusinessParamErrorCtrl()
        {
            this.labelMessage.Dock = DockStyle.Fill;
            this.labelMessage.TextAlign = ContentAlignment.MiddleCenter;
            this.labelMessage.Font = EOSInterfaceStyle.contentFont;
            this.labelMessage.Text = SR.EOS_Business_ParamError;
            this.Controls.Add(this.labelMessage);
            this.BackColor = EOSInterfaceStyle.whiteColor;
        }
    }
}
