/*
 * Builds its controls in code at fixed pixel positions but leaves their texts empty until Init,
 * which reads the type names, indicator names and current settings from the PartitionManager and
 * DataAnalysisManager instances. Because of this, Init has to run before the panel is shown. The
 * three radio buttons share one container, so checking one unchecks the others, and the two text
 * boxes are enabled only while the custom radio is checked. Apply parses both boxes in the current
 * culture, stores them only when both parse, then switches the partition type through
 * TwoDimensionAnalysisManager and hands this panel to PopupMenuTool.RemovePopup.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using GarveRel.Search.AdManagement.DataAnalysis.TwoDimension.Partition;
using GarveRel.Search.Presentation.EditorControl;

namespace GarveRel.Search.AdManagement.DataAnalysis.TwoDimension
{
    /// <summary>
    /// The pop-up of the header's partition button: split the chart by the indicators' average,
    /// their median, or custom values typed for the first (horizontal) and second (vertical)
    /// indicator. Apply stores the custom values, switches the partition type and closes the
    /// pop-up; Init shows the current choice.
    /// </summary>
    public class IndicatorPartitionPanel : UserControl
    {
        private readonly RadioButton radioAverage;
        private readonly RadioButton radioMedian;
        private readonly RadioButton radioCustom;
        private readonly Label labelHor;
        private readonly Label labelVer;
        private readonly TextBox textBoxHor;
        private readonly TextBox textBoxVer;
        private readonly Label labelError;
        private readonly Button buttonApply;

        public IndicatorPartitionPanel()
        {
            radioAverage = new RadioButton();
            radioMedian = new RadioButton();
            radioCustom = new RadioButton();
            labelHor = new Label();
            labelVer = new Label();
            textBoxHor = new TextBox();
            textBoxVer = new TextBox();
            labelError = new Label();
            buttonApply = new Button();
            SuspendLayout();

            radioAverage.AutoSize = true;
            radioAverage.Location = new Point(10, 10);
            radioMedian.AutoSize = true;
            radioMedian.Location = new Point(10, 34);
            radioCustom.AutoSize = true;
            radioCustom.Location = new Point(10, 58);
            // Every change of the custom radio's check, including one made by Init, refreshes
            // whether the text boxes are enabled.
            radioCustom.CheckedChanged += new EventHandler(radioCustom_CheckedChanged);

            // AutoSize is off and the width is fixed at 90, so a long indicator name is cut rather
            // than growing over the text box at x 120.
            labelHor.AutoSize = false;
            labelHor.Location = new Point(28, 84);
            labelHor.Size = new Size(90, 20);
            labelHor.TextAlign = ContentAlignment.MiddleLeft;
            textBoxHor.Location = new Point(120, 84);
            textBoxHor.Size = new Size(90, 21);
            labelVer.AutoSize = false;
            labelVer.Location = new Point(28, 110);
            labelVer.Size = new Size(90, 20);
            labelVer.TextAlign = ContentAlignment.MiddleLeft;
            textBoxVer.Location = new Point(120, 110);
            textBoxVer.Size = new Size(90, 21);

            // Stays empty until a failed Apply, and Init clears it again.
            labelError.AutoSize = false;
            labelError.Location = new Point(10, 136);
            labelError.Size = new Size(200, 18);
            labelError.ForeColor = Color.Red;

            buttonApply.Location = new Point(135, 158);
            buttonApply.Size = new Size(75, 23);
            buttonApply.Click += new EventHandler(buttonApply_Click);

            Controls.AddRange(new Control[] { radioAverage, radioMedian, radioCustom, labelHor, textBoxHor,
                labelVer, textBoxVer, labelError, buttonApply });
            BackColor = Color.White;
            Size = new Size(222, 192);
            ResumeLayout(false);
        }

        /// <summary>
        /// Shows the current partition type, the indicator names and the custom values in force.
        /// </summary>
        public void Init()
        {
            // Apply's caption comes from this class's resources, while the radio texts come from
            // PartitionUtils.
            ComponentResourceManager resources = new ComponentResourceManager(typeof(IndicatorPartitionPanel));
            radioAverage.Text = PartitionUtils.GetPartitionTypeName(PartitionType.Average);
            radioMedian.Text = PartitionUtils.GetPartitionTypeName(PartitionType.Median);
            radioCustom.Text = PartitionUtils.GetPartitionTypeName(PartitionType.Custom);
            buttonApply.Text = resources.GetString("buttonApply.Text");
            labelHor.Text = DataAnalysisManager.Manager.FirstIndicatorName;
            labelVer.Text = DataAnalysisManager.Manager.SecondIndicatorName;
            labelError.Text = string.Empty;

            PartitionType type = PartitionManager.Manager.CurrentPartitionType;
            // All three radios are set from the same value, so exactly one ends up checked when
            // type is one of the three; any other value leaves all unchecked, and Apply then falls
            // back to Average.
            radioAverage.Checked = type == PartitionType.Average;
            radioMedian.Checked = type == PartitionType.Median;
            radioCustom.Checked = type == PartitionType.Custom;

            double value;
            // Filled only for a custom partition that has a stored value, otherwise emptied.
            // Current-culture formatting matches the parse in Apply, so under a comma-decimal
            // culture 1.5 appears as "1,5" and reads back as the same number.
            textBoxHor.Text = type == PartitionType.Custom && PartitionManager.Manager.TryGetCurrentHorPartition(out value)
                ? value.ToString(CultureInfo.CurrentCulture) : string.Empty;
            textBoxVer.Text = type == PartitionType.Custom && PartitionManager.Manager.TryGetCurrentVerPartition(out value)
                ? value.ToString(CultureInfo.CurrentCulture) : string.Empty;
            // Called explicitly because setting Checked to the value it already holds raises no
            // CheckedChanged.
            UpdateCustomEnabled();
        }

        private void UpdateCustomEnabled()
        {
            textBoxHor.Enabled = textBoxVer.Enabled = radioCustom.Checked;
        }

        private void radioCustom_CheckedChanged(object sender, EventArgs e)
        {
            UpdateCustomEnabled();
        }

        private void buttonApply_Click(object sender, EventArgs e)
        {
            // Custom wins over median, and if neither is checked the choice is Average.
            PartitionType type = radioCustom.Checked ? PartitionType.Custom
                : radioMedian.Checked ? PartitionType.Median : PartitionType.Average;
            if (type == PartitionType.Custom)
            {
                double horValue, verValue;
                // Both boxes are trimmed and read with NumberStyles.Float, so " 2.5e3 " gives 2500
                // where "." is the decimal sign, while thousands separators and empty boxes fail.
                if (!double.TryParse(textBoxHor.Text.Trim(), NumberStyles.Float, CultureInfo.CurrentCulture, out horValue)
                    || !double.TryParse(textBoxVer.Text.Trim(), NumberStyles.Float, CultureInfo.CurrentCulture, out verValue))
                {
                    // If either box fails, nothing is stored, the type is not switched, and the
                    // pop-up stays open showing the resource error text.
                    ComponentResourceManager resources = new ComponentResourceManager(typeof(IndicatorPartitionPanel));
                    labelError.Text = resources.GetString("labelError.Text");
                    return;
                }
                // Stored before SwitchPartitionType is called, so the switch runs with the new
                // values already in place.
                PartitionManager.Manager.SetCustomPartitionValue(horValue, verValue);
            }
            // Reached for every type; for average and median, any custom values stored earlier are
            // left as they were.
            TwoDimensionAnalysisManager.Manager.SwitchPartitionType(type);
            PopupMenuTool.RemovePopup(this);
        }
    }
}
