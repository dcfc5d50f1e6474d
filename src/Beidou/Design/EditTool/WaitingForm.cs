using System.Drawing;
using System.Windows.Forms;

namespace GarveRel.Beidou.Design.EditTool
{
    /// <summary>
    /// Small borderless modal box with a WaitingControl, shown with ShowDialog while a download
    /// runs on another thread; the worker closes it when done.
    /// </summary>
    public class WaitingForm : Form
    {
        private readonly WaitingControl waitControl;

        public WaitingForm()
        {
            this.waitControl = new WaitingControl();
            this.waitControl.Dock = DockStyle.Fill;
            this.waitControl.Text = "正在下载...";
            this.waitControl.BackColor = Color.FromArgb(245, 245, 245);
            this.Controls.Add(this.waitControl);
            this.ClientSize = new Size(220, 48);
            this.FormBorderStyle = FormBorderStyle.None;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Padding = new Padding(1);
            this.BackColor = Color.FromArgb(180, 180, 180);
        }
    }
}
