using System;
using System.ComponentModel.Design;
using System.Drawing;
using System.Windows.Forms;
using GarveRel.SEMObjects;
using GarveRel.SEMObjects.Design;
using GarveRel.Shared.MenuManage;
using GarveRel.Shared.TraceControl;

namespace GarveRel.Search.AdManagement
{
    /// <summary>
    /// The one notice shown over the editor pane when the page's objects cannot be added because
    /// a parent level (a campaign or an ad group) is missing under the current parent. It offers to
    /// create the missing parent first: its menu item runs the add command of that level through
    /// the form's command handler (while this notice is visible the panels add the least missing
    /// level, see LeastCreateSEMObjectType).
    /// </summary>
    public class ParentCreator : UserControl
    {
        private static ParentCreator instance;

        private readonly Label messageLabel;
        private readonly ToolStrip insertStrip;
        private readonly TraceToolStripMenuItem insertSEMObjectMenuItem;
        private SEMObjectType leastCreateType = SEMObjectType.Account;

        public static ParentCreator Instance
        {
            get
            {
                if (instance == null || instance.IsDisposed)
                {
                    instance = new ParentCreator();
                }
                return instance;
            }
        }

        private ParentCreator()
        {
            this.SuspendLayout();
            this.messageLabel = new Label();
            this.messageLabel.AutoSize = true;
            this.messageLabel.Location = new Point(0, 6);

            this.insertSEMObjectMenuItem = new TraceToolStripMenuItem("ParentCreator->insertSEMObjectMenuItem");
            this.insertSEMObjectMenuItem.ForeColor = Color.Blue;
            this.insertSEMObjectMenuItem.Click += new EventHandler(this.InsertSEMObjectMenuItem_Click);

            this.insertStrip = new ToolStrip();
            this.insertStrip.Dock = DockStyle.None;
            this.insertStrip.GripStyle = ToolStripGripStyle.Hidden;
            this.insertStrip.BackColor = Color.Transparent;
            this.insertStrip.RenderMode = ToolStripRenderMode.System;
            this.insertStrip.Items.Add(this.insertSEMObjectMenuItem);

            this.Controls.Add(this.messageLabel);
            this.Controls.Add(this.insertStrip);
            this.Size = new Size(400, 28);
            this.Visible = false;
            this.ResumeLayout(false);
        }

        /// <summary>
        /// The item that creates the missing parent; a click on it (or PerformClick) runs the add
        /// command of that level.
        /// </summary>
        public ToolStripMenuItem InsertSEMObjectMenuItem
        {
            get { return this.insertSEMObjectMenuItem; }
        }

        /// <summary>
        /// Shows the notice when the page lists objects below the first missing parent level
        /// (leastCreateType is Account when nothing is missing), and hides it otherwise.
        /// </summary>
        public void UpdateControl(SEMObjectType pageType, SEMObjectType leastCreateType)
        {
            this.leastCreateType = leastCreateType;
            bool missingParent = leastCreateType != SEMObjectType.Account && (int)pageType > (int)leastCreateType;
            if (missingParent)
            {
                string typeText = leastCreateType.GetObjectTypeText();
                this.messageLabel.Text = SR.ParentCreator_NoParent(typeText);
                this.insertSEMObjectMenuItem.Text = SR.ParentCreator_CreateParent(typeText);
                this.insertStrip.Location = new Point(this.messageLabel.Right + 4, 2);
                this.Width = this.insertStrip.Right + 4;
                this.BringToFront();
            }
            this.Visible = missingParent;
        }

        private void InsertSEMObjectMenuItem_Click(object sender, EventArgs e)
        {
            CommandID commandID = GetAddCommand(this.leastCreateType);
            ICommandHandler handler = this.FindForm() as ICommandHandler;
            if (commandID != null && handler != null)
            {
                handler.Invoke(new MenuCommand(null, commandID));
            }
        }

        private static CommandID GetAddCommand(SEMObjectType type)
        {
            switch (type)
            {
                case SEMObjectType.Campaign when GarveRel.SEMObjectManagement.SEMObjectServicesContainer.IsPhoenixEditor:
                    return SEMObjectDesignUtils.ADD_CAMPAIGN_ADGROUP_COMMAND;
                case SEMObjectType.AdGroup when GarveRel.SEMObjectManagement.SEMObjectServicesContainer.IsPhoenixEditor:
                    return SEMObjectDesignUtils.ADD_ADGROUP_COMMAND;
                case SEMObjectType.Campaign:
                    return SEMObjectDesignUtils.BEIDOU_ADD_CAMPAIGN_COMMAND;
                case SEMObjectType.AdGroup:
                    return SEMObjectDesignUtils.BEIDOU_ADD_ADGROUP_COMMAND;
                default:
                    return null;
            }
        }
    }
}
