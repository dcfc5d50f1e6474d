using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace GarveRel.PhoenixManagementObjects.Design
{
    partial class PhoenixAdPreview
    {
        private IContainer components;
        private WebBrowser wbPreview;
        private Label labVerticalLineB;
        private Label labVerticalLineA;
        private LinkLabel llbViewRight;
        private LinkLabel llbViewPPIM;
        private LinkLabel llbViewPP;

        #region Component Designer generated code

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(PhoenixAdPreview));
            this.wbPreview = new WebBrowser();
            this.labVerticalLineB = new Label();
            this.labVerticalLineA = new Label();
            this.llbViewRight = new LinkLabel();
            this.llbViewPPIM = new LinkLabel();
            this.llbViewPP = new LinkLabel();
            this.SuspendLayout();
            // 
            // wbPreview
            // 
            resources.ApplyResources(this.wbPreview, "wbPreview");
            this.wbPreview.AllowWebBrowserDrop = false;
            this.wbPreview.IsWebBrowserContextMenuEnabled = false;
            this.wbPreview.Name = "wbPreview";
            this.wbPreview.ScrollBarsEnabled = false;
            this.wbPreview.WebBrowserShortcutsEnabled = false;
            // 
            // labVerticalLineB
            // 
            resources.ApplyResources(this.labVerticalLineB, "labVerticalLineB");
            this.labVerticalLineB.Name = "labVerticalLineB";
            // 
            // labVerticalLineA
            // 
            resources.ApplyResources(this.labVerticalLineA, "labVerticalLineA");
            this.labVerticalLineA.Name = "labVerticalLineA";
            // 
            // llbViewRight
            // 
            resources.ApplyResources(this.llbViewRight, "llbViewRight");
            this.llbViewRight.LinkBehavior = LinkBehavior.NeverUnderline;
            this.llbViewRight.Name = "llbViewRight";
            this.llbViewRight.TabStop = true;
            this.llbViewRight.MouseEnter += new System.EventHandler(this.llbViewRight_MouseEnter);
            // 
            // llbViewPPIM
            // 
            resources.ApplyResources(this.llbViewPPIM, "llbViewPPIM");
            this.llbViewPPIM.LinkBehavior = LinkBehavior.NeverUnderline;
            this.llbViewPPIM.Name = "llbViewPPIM";
            this.llbViewPPIM.TabStop = true;
            this.llbViewPPIM.MouseEnter += new System.EventHandler(this.llbViewPPIM_MouseEnter);
            // 
            // llbViewPP
            // 
            resources.ApplyResources(this.llbViewPP, "llbViewPP");
            this.llbViewPP.LinkBehavior = LinkBehavior.NeverUnderline;
            this.llbViewPP.Name = "llbViewPP";
            this.llbViewPP.TabStop = true;
            this.llbViewPP.MouseEnter += new System.EventHandler(this.llbViewPP_MouseEnter);
            // 
            // PhoenixAdPreview
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.None;
            this.BackColor = Color.White;
            this.Controls.Add(this.labVerticalLineB);
            this.Controls.Add(this.labVerticalLineA);
            this.Controls.Add(this.llbViewRight);
            this.Controls.Add(this.llbViewPPIM);
            this.Controls.Add(this.llbViewPP);
            this.Controls.Add(this.wbPreview);
            this.Name = "PhoenixAdPreview";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
