/*
 * Hosts a WinForms CheckBox in a ToolStripControlHost so it can sit on a ToolStrip or StatusStrip,
 * exposing the hosted box, its checked state as 0 or 1, and its text color.
 */
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.ComponentModel;

namespace GarveRel.PhoenixManagementObjects.Design.Dashboard
{
    /// <summary>
    /// Offers this item in the Windows Forms designer for tool strips and status strips.
    /// </summary>
    [ToolStripItemDesignerAvailability(ToolStripItemDesignerAvailability.ToolStrip | ToolStripItemDesignerAvailability.StatusStrip)]
    public class ToolStripCheckBox : ToolStripControlHost
    {
        public ToolStripCheckBox() : base(new CheckBox()) { }

        /// <summary>
        /// Content serialization lets the designer save the hosted box's own property settings.
        /// </summary>
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Content)]
        public CheckBox CheckBox
        {
            get
            {
                return Control as CheckBox;
            }
        }

        public int Value
        {
            get
            {
                // Gives 1 when checked and 0 otherwise; a three-state box in the indeterminate
                // state counts as checked, since Checked is true then.
                if (CheckBox.Checked)
                    return 1;
                else
                    return 0;
            }
        }

        /// <summary>
        /// Forwards the color to the hosted CheckBox, so its text is drawn in it.
        /// </summary>
        public override Color ForeColor
        {
            get
            {
                return Control.ForeColor;
            }
            set
            {
                Control.ForeColor = value;
            }
        }
    }
}
