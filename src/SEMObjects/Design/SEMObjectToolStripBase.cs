using System.Windows.Forms;
using GarveRel.Search.Presentation.Controls;
using GarveRel.Shared.MenuManage;

namespace GarveRel.SEMObjects.Design
{
    /// <summary>
    /// Tool bar above an object grid: a tool strip whose buttons are bound to commands through the
    /// command service, and a label on the right with the selected and total counts. Derived bars
    /// add their buttons in BuildMenuItems after calling the base.
    /// </summary>
    public class SEMObjectToolStripBase : SageUserControl
    {
        /// <summary>
        /// Binds the buttons to their commands.
        /// </summary>
        protected MenuCommandService commandService;

        private readonly SageToolStrip toolStrip;
        private readonly ToolStripLabel countLabel;

        public SEMObjectToolStripBase()
        {
            this.toolStrip = new SageToolStrip();
            this.toolStrip.Dock = DockStyle.Fill;
            this.toolStrip.GripStyle = ToolStripGripStyle.Hidden;
            this.toolStrip.CanOverflow = true;

            this.countLabel = new ToolStripLabel();
            this.countLabel.Alignment = ToolStripItemAlignment.Right;
            this.countLabel.Margin = new Padding(4, 4, 8, 4);

            // The count label is always the strip's first item; bars that rebuild their items keep
            // it. The control is not parented yet: the service finds the command handler through
            // the items' form when a command runs.
            this.toolStrip.Items.Add(this.countLabel);
            this.commandService = new MenuCommandService(this.TopLevelControl);
            this.Controls.Add(this.toolStrip);
            // Derived bars' fields are initialised before this runs, so they can add their
            // buttons here.
            this.BuildMenuItems();
        }

        /// <summary>
        /// The strip holding the buttons.
        /// </summary>
        public SageToolStrip ToolStrip
        {
            get { return this.toolStrip; }
        }

        /// <summary>
        /// Derived bars create their buttons here and bind them to commands with commandService.
        /// The base bar has only the count label, made in the constructor.
        /// </summary>
        protected virtual void BuildMenuItems()
        {
        }

        /// <summary>
        /// Lets a bar show or hide the buttons of features open to few accounts.
        /// </summary>
        public virtual void RefreshForSmallFlow()
        {
        }

        /// <summary>
        /// Shows "selected/total" at the right end of the strip.
        /// </summary>
        public void UpdateCountLabel(int selectedCount, int totalCount)
        {
            this.UpdateCountLabel(string.Format("{0}/{1}", selectedCount, totalCount));
        }

        /// <summary>
        /// Shows the text at the right end of the strip (empty: nothing).
        /// </summary>
        public void UpdateCountLabel(string text)
        {
            this.countLabel.Text = text;
            this.countLabel.Visible = !string.IsNullOrEmpty(text);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && this.commandService != null)
            {
                this.commandService.Dispose();
                this.commandService = null;
            }
            base.Dispose(disposing);
        }
    }
}
