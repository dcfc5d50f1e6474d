/*
 * Draws a horizontal row of arrow-shaped step boxes, one per instruction string, and highlights
 * the box whose index equals CurrentStepIndex. SetInstructions and the CurrentStepIndex setter
 * only store state and invalidate, so all drawing happens in the Paint handler. That handler
 * computes one shared step width from the padded client width, then for each step fills a chevron
 * and centers its text at the same x offset, moving right by width plus spacing. Text uses a bold
 * 11-point font rebuilt from the control's font family whenever Font changes.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace GarveRel.Search.Presentation.EditorControl
{
    public class StepInstructionLabel : UserControl
    {
        private readonly static Color STEP_DEFAULT_BACK_COLOR = Color.FromArgb(220, 223, 228);
        private readonly static Color STEP_CURRENT_BACK_COLOR = Color.FromArgb(123, 185, 221);
        private readonly static Color STEP_CURRENT_FORE_COLOR = Color.White;
        private readonly static Color STEP_DEFAULT_FORE_COLOR = Color.FromArgb(85, 85, 85);

        /// <summary>
        /// How far each chevron's tip juts past its body, and also how deep the notch cut into its
        /// left edge is.
        /// </summary>
        private const int ARROW_HEAD_WIDTH = 15;
        private const int STEP_SPACING = 4;

        private List<string> _stepInstructions = new List<string>();
        private System.ComponentModel.IContainer components;
        private Font _textFont;

        #region life cycle

        public StepInstructionLabel()
        {
            InitializeComponent();

            InitTextFont();
        }

        public StepInstructionLabel(IEnumerable<string> instructions)
            : this()
        {
            // The chained parameterless constructor runs first, so the text font already exists
            // before the first paint.
            SetInstructions(instructions);
        }

        #endregion

        #region public members

        /// <summary>
        /// 设置当前所有的指示文字列表
        /// </summary>
        /// <param name="instructions"></param>
        public void SetInstructions(IEnumerable<string> instructions)
        {
            _stepInstructions.Clear();
            // The list is replaced, not appended to; CurrentStepIndex is left as it was.
            _stepInstructions.AddRange(instructions);

            this.Invalidate();
        }

        /// <summary>
        /// 当前步骤序号，从0开始
        /// </summary>
        public int CurrentStepIndex
        {
            get { return _currentStepIndex; }
            set
            {
                _currentStepIndex = value;
                this.Invalidate();
            }
        }
        private int _currentStepIndex;

        #endregion

        #region component initialization, disposing

        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // StepPromptLabel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "StepPromptLabel";
            this.Size = new System.Drawing.Size(464, 49);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.StepPromptLabel_Paint);
            this.ResumeLayout(false);
        }

        #endregion

        #endregion

        #region private members

        private void InitTextFont()
        {
            UpdateTextFont();

            // Subscribed after the first build so that later Font changes rebuild the text font.
            this.FontChanged += new EventHandler(StepInstructionLabel_FontChanged);
        }

        private void StepInstructionLabel_FontChanged(object sender, EventArgs e)
        {
            UpdateTextFont();
        }

        private void UpdateTextFont()
        {
            // Only the family follows the control's Font; size and style stay fixed at 11 point
            // bold.
            _textFont = new Font(this.Font.FontFamily, 11, FontStyle.Bold);
        }


        /// <summary>
        /// 步骤总数量
        /// </summary>
        private int StepCount
        {
            get
            {
                return _stepInstructions.Count;
            }
        }

        /// <summary>
        /// 步骤控件高度
        /// </summary>
        private int StepHeight
        {
            // Used both as the polygon height and as the box in which text is centered vertically.
            get { return this.Height - this.Padding.Vertical; }
        }

        /// <summary>
        /// 单个步骤的宽度
        /// </summary>
        /// <returns></returns>
        private int GetStepWidth()
        {
            // The steps fill the padded width as n bodies, n-1 gaps and one trailing arrow tip.
            // For example, Width 464, no padding and 3 steps give (464+4-15)/3-4 = 147, and
            // 3*147+2*4+15 = 464.
            return (this.Width - this.Padding.Horizontal + STEP_SPACING - ARROW_HEAD_WIDTH) / StepCount - STEP_SPACING;
        }


        /// <summary>
        /// 获取控件的内容矩形范围(减去边框外边距)
        /// </summary>
        /// <returns></returns>
        private Rectangle GetContentRectangle()
        {
            return new Rectangle(this.Left + this.Padding.Left,
                                                this.Top + this.Padding.Top,
                                                this.Width - this.Padding.Horizontal,
                                                this.Height - this.Padding.Vertical);
        }

        private void StepPromptLabel_Paint(object sender, PaintEventArgs e)
        {
            // Returning here also keeps GetStepWidth from dividing by a zero StepCount.
            if (StepCount <= 0) return;

            Graphics g = e.Graphics;
            // Saving the state lets the antialiasing change below be undone by the Restore at the
            // end.
            GraphicsState gState = g.Save();  //保存画图状态
            g.SmoothingMode = SmoothingMode.AntiAlias;

            Color backColor;
            Color foreColor;
            int posX = this.Padding.Left;
            int stepWidth = this.GetStepWidth();
            int idx;
            for (idx = 0; idx < this.StepCount; idx++)
            {
                // CurrentStepIndex is not range-checked, so a value outside 0..StepCount-1 leaves
                // every step in the default colors.
                if (idx == this.CurrentStepIndex)
                {
                    backColor = STEP_CURRENT_BACK_COLOR;
                    foreColor = STEP_CURRENT_FORE_COLOR;
                }
                else
                {
                    backColor = STEP_DEFAULT_BACK_COLOR;
                    foreColor = STEP_DEFAULT_FORE_COLOR;
                }
                FillStep(g,
                                    backColor,
                                    posX,
                                    stepWidth);

                DrawStepText(g, foreColor, this._stepInstructions[idx], posX, stepWidth);

                // Each step's notch is ARROW_HEAD_WIDTH deep, which matches how far the previous
                // step's tip juts out. The tip therefore sits inside the next notch with a
                // STEP_SPACING gap between them.
                posX += stepWidth + STEP_SPACING;
            }

            g.Restore(gState);
        }

        /// <summary>
        /// 填充单个步骤的指示区域
        /// </summary>
        /// <param name="g"></param>
        /// <param name="color"></param>
        /// <param name="posX"></param>
        /// <param name="stepWidth"></param>
        private void FillStep(Graphics g, Color color, int posX, int stepWidth)
        {
            int posY = this.Padding.Top;

            using (Brush stepBrush = new SolidBrush(color))
            {
                // The points in order are the top-left, the top-right, the tip at mid-height, the
                // bottom-right, the bottom-left, and the notch vertex indented at mid-height.
                g.FillPolygon(stepBrush, new Point[]{
                        new Point(posX, posY),
                        new Point(posX + stepWidth, posY),
                        new Point(posX + stepWidth + ARROW_HEAD_WIDTH, posY + StepHeight / 2),
                        new Point(posX + stepWidth, posY + StepHeight),
                        new Point(posX, posY + StepHeight),
                        new Point(posX + ARROW_HEAD_WIDTH, posY + StepHeight / 2)
                    });

            }
        }

        private void DrawStepText(Graphics g, Color color, string text, int posX, int stepWidth)
        {
            int posY = this.Padding.Top;

            // Text is centered on the body width, not counting the tip. For example, a body 147
            // wide with text 60 wide starts the text 43 pixels in. Text wider than the body gets a
            // negative offset and spills past both edges.
            Size stepTextsize = TextRenderer.MeasureText(text, this._textFont);
            using (Brush textBrush = new SolidBrush(color))
            {
                g.DrawString(text, this._textFont, textBrush,
                                    posX + (stepWidth - stepTextsize.Width) / 2,
                                    posY + (StepHeight - stepTextsize.Height) / 2);
            }
        }


        #endregion
    }
}
