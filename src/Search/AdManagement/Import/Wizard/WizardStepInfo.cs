/*
 * Draws the wizard's step progress bar as a row of arrow-shaped segments, one per instruction
 * string, with only the segment at CurrentSetpIndex highlighted. The instruction texts are loaded
 * in the constructor and reloaded whenever the shared CultureChanger raises a culture change.
 * Setting the index invalidates the control so that OnPaint redraws every segment. The control
 * subscribes to the culture event on construction and unsubscribes in Dispose, so the shared
 * changer stops holding a reference to a disposed control.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using GarveRel.Shared.CultureChanger;

namespace GarveRel.Search.AdManagement.Import.Wizard
{
    /// <summary>
    /// 向导步骤进度指示
    /// </summary>
    public partial class WizardStepInfo : UserControl
    {
        /// <summary>
        /// Colours for the segment fill; the current step gets the blue fill and every other step
        /// gets the grey one.
        /// </summary>
        private static Color STEPINFO_BACKGROUND_DEFAULT_COLOR = Color.FromArgb(220, 223, 228);
        private static Color STEPINFO_BACKGROUND_CURRENT_STEP_COLOR = Color.FromArgb(123, 185, 221);  
        /// <summary>
        /// Colours for the step text: white on the current step and dark grey on the others.
        /// </summary>
        private static Color STEPINFO_CURRENT_STEP_COLOR = Color.White;
        private static Color STEPINFO_DEFAULT_STEP_COLOR = Color.FromArgb(85, 85, 85);

        private List<string> stepInstructions;
        /// <summary>
        /// Starts at 0, which highlights the first instruction.
        /// </summary>
        private int currentSetpIndex;

        /// <summary>
        /// 当前步骤索引
        /// </summary>
        public int CurrentSetpIndex
        {
            get
            {
                return currentSetpIndex;
            }
            set
            {
                // The guard tests the stored index, not the incoming value. A negative value can
                // still be stored once, and after that every later assignment is ignored.
                if (currentSetpIndex != value && currentSetpIndex >= 0)
                {
                    currentSetpIndex = value;
                    // Requests a repaint so the highlight moves to the new step.
                    this.Invalidate();
                }
            }
        }

        public WizardStepInfo()
        {
            InitializeComponent();
            currentSetpIndex = 0;
            // The list must exist before InitializeInstructions runs, because that method does
            // nothing when the list is null.
            this.stepInstructions = new List<string>();
            InitializeInstructions();
            SubscribeCultureChangedEvent();
        }


        private void UnsubscribeCultureChangedEvent()
        {
            CultureChanger.Instance.cultureChanged -= new CultureChangedEventHandler(CultureChangedHandler);
        }

        private void SubscribeCultureChangedEvent()
        {
            CultureChanger.Instance.cultureChanged += new CultureChangedEventHandler(CultureChangedHandler);
        }

        /// <summary>
        /// Reapplies the culture to the control and rebuilds the step texts from the resource
        /// strings of the new culture.
        /// </summary>
        private void CultureChangedHandler(object sender, CultureChangeEvent e)
        {
            CultureChanger.Instance.ApplyCultureToForm(this);
            InitializeInstructions();
        }

        private void InitializeInstructions()
        {
            if (stepInstructions != null)
            {
                // Clearing first keeps a reload from appending duplicates, so there are always
                // exactly two steps.
                stepInstructions.Clear();
                stepInstructions.Add(SR.Wizard_Instruction_1);
                stepInstructions.Add(SR.Wizard_Instruction_2);
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);            
            if (stepInstructions.Count <= 0)
            {
                return;
            }

            int nSetps = stepInstructions.Count;
            Graphics g = e.Graphics;
            Point startPoint = new Point(0, 0);
            // Leaves room for one 15 px arrow tip plus a 4 px gap per step. For example, at width
            // 450 with 2 steps, (450 - 15 - 8) / 2 = 213, so the segments start at x = 0 and x =
            // 217, and the last tip ends at x = 445.
            int setpInstructionWidth = (this.Width - 15 - nSetps * 4) / (nSetps ); //箭头 15， 宽度的连接 4
            int setpInstructionHeight = this.Height;
            Color setpInstructionBackground = STEPINFO_BACKGROUND_CURRENT_STEP_COLOR;
            Color setpInstructionForeground = STEPINFO_CURRENT_STEP_COLOR;
            Font font = new Font(Font.FontFamily, 11, FontStyle.Bold);
            g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
            for (int i = 0; i < nSetps; i++)
            {
                // An index outside 0..nSetps-1 matches no segment, so every step is drawn in the
                // default colours.
                if (i == CurrentSetpIndex)
                {
                    setpInstructionBackground = STEPINFO_BACKGROUND_CURRENT_STEP_COLOR;
                    setpInstructionForeground = STEPINFO_CURRENT_STEP_COLOR;
                }
                else
                {
                    setpInstructionBackground = STEPINFO_BACKGROUND_DEFAULT_COLOR;
                    setpInstructionForeground = STEPINFO_DEFAULT_STEP_COLOR;
                }
                // The six points trace a chevron: across the top, out to a tip 15 px right at
                // mid-height, back along the bottom, then in to a notch 15 px right of the left
                // edge.
                g.FillPolygon(new SolidBrush(setpInstructionBackground), new Point[] { startPoint,
                                                                                       new Point(startPoint.X + setpInstructionWidth, 0),
                                                                                       new Point(startPoint.X + setpInstructionWidth + 15, setpInstructionHeight/2),
                                                                                       new Point(startPoint.X + setpInstructionWidth, setpInstructionHeight), 
                                                                                       new Point(startPoint.X ,setpInstructionHeight),
                                                                                       new Point(startPoint.X + 15, setpInstructionHeight / 2)
                                                                                     });
                //绘文字
                Size txtSize = TextRenderer.MeasureText(stepInstructions[i], font);
                // Centres the text on the segment's rectangular width, leaving out the arrow tip.
                // The integer division can shift it by one pixel, and text wider than the segment
                // gets a negative offset.
                g.DrawString(stepInstructions[i], font, new SolidBrush(setpInstructionForeground), startPoint.X + (setpInstructionWidth - txtSize.Width) / 2, (setpInstructionHeight - txtSize.Height) / 2);
                // Moves to the next segment 4 px past this one's rectangle, so the next notch sits
                // inside this tip's 15 px span.
                startPoint = new Point(startPoint.X + setpInstructionWidth + 4, 0);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null) components.Dispose();
                // Detaches from the singleton CultureChanger, which would otherwise keep this
                // control reachable and keep calling its handler.
                UnsubscribeCultureChangedEvent();
            }
            base.Dispose(disposing);
        }
    }
}
