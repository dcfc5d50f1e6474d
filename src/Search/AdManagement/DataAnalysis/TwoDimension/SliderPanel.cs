using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using GarveRel.Search.AdManagement.EditorChart.Controls;

namespace GarveRel.Search.AdManagement.DataAnalysis.TwoDimension
{
    /// <summary>
    /// The strip under the two-dimension chart: a description on the left and the ScaleSlider
    /// that chooses which keywords (a window of the sorted list) the chart shows.
    /// UpdateDescription reloads the description in the current UI language.
    /// </summary>
    public class SliderPanel : Panel
    {
        private readonly Label labelDescription;
        private readonly ScaleSlider slider;

        public SliderPanel()
        {
            labelDescription = new Label();
            slider = new ScaleSlider();
            SuspendLayout();
            labelDescription.AutoSize = false;
            labelDescription.Dock = DockStyle.Left;
            labelDescription.Width = 120;
            labelDescription.TextAlign = ContentAlignment.MiddleRight;
            labelDescription.Name = "labelDescription";
            slider.Dock = DockStyle.Fill;
            slider.Name = "slider";
            Controls.Add(slider);
            Controls.Add(labelDescription);
            Height = 60;
            ResumeLayout(false);
            UpdateDescription();
        }

        public ScaleSlider Slider
        {
            get { return slider; }
        }

        public void UpdateDescription()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(SliderPanel));
            labelDescription.Text = resources.GetString("labelDescription.Text") ?? string.Empty;
        }
    }
}
