/*
 * Draws a black, rounded tooltip bubble with white text for one dot: a title line plus two
 * "indicator: value" lines. The write-only setters mark the layout dirty only when a value
 * actually changes. Draw re-measures the text only when it is dirty and sizes the inherited Buble
 * from the measured lines. It then chooses the bubble's side within the area, fills its path and
 * writes each line at its cached vertical offset. SetPoint must be called with the dot's screen
 * position before Draw, and nothing appears while Visible is false, which is the initial state.
 */
using System.Collections.Generic;
using System.Drawing.Drawing2D;
using System.Drawing;
using GarveRel.Search.AdManagement.EditorChart.ChartUtils;

namespace GarveRel.Search.AdManagement.DataAnalysis.TwoDimension
{
    class DotItemInfoBuble : Buble
    {
        public DotItemInfoBuble()
        {
            Visible = false;
        }
        public bool Visible { get; set; }

        private string _title;
        public string Title { set 
        { 
            if(_title != value)
            {
                _title = value;
                SetNeedReloacation();
            }
        } }
        private string _firstIndicator;
        public string FirstIndicator { set 
        { 
            if(_firstIndicator != value)
            {
                _firstIndicator = value;
                SetNeedReloacation();
            }
        } }
        private string _secondIndicator;
        public string SecondIndicator { set 
        { 
            if(_secondIndicator != value)
            {
                _secondIndicator = value;
                SetNeedReloacation();
            }
        } }
        private double _firstValue;
        public double FirstValue { set 
        { 
            if(_firstValue != value)
            {
                _firstValue = value;
                SetNeedReloacation();
            }
        } }
        private double _secondValue;
        public double SecondValue { set 
        { 
            if(_secondValue != value)
            {
                _secondValue = value;
                SetNeedReloacation();
            }
        } }

        /// <summary>
        /// Set by any setter that changes a value and cleared by Draw just before it re-measures.
        /// It starts false, so until a setter changes something no measuring happens and no text is
        /// drawn.
        /// </summary>
        private bool _needRelocation;
        private void SetNeedReloacation()
        {
            _needRelocation = true;
        }

        #region Bubble界面

        /// <summary>
        /// Top offset of each text line relative to the inner area, in the same order as
        /// GetAllText; null until the first measurement.
        /// </summary>
        private List<float> _textYPositions;
        private string[] GetAllText()
        {
            return(new string[] { _title, _firstIndicator + ": " + _firstValue.ToString(), _secondIndicator + ": " + _secondValue.ToString() });
        }
        /// <summary>
        /// 计算内部尺寸大小
        /// </summary>
        /// <param name="g"></param>
        /// <param name="font"></param>
        public void CalcInnerSize(Graphics g, Font font)
        {
            string[] allText = GetAllText();

            float maxWidth = 0;//字符串最大宽度
            float heightSum = 0;//总高度

            _textYPositions = new List<float>();
            foreach (var text in allText)
            {

                SizeF size = g.MeasureString(text, font);
                if (size.Width > maxWidth)
                    maxWidth = size.Width;

                _textYPositions.Add(heightSum);
                heightSum += size.Height;
            }

            this.InnerWidth = maxWidth;
            this.InnerHeight = heightSum;

            this.TailWidth = maxWidth / 12;
            this.TailHeight = heightSum/3;
        }
        /// <summary>
        /// 当前圆点坐标计算完成之后可以设置当前气泡的位置了
        /// </summary>
        /// <param name="point"></param>
        public void SetPoint(Point point)
        {
            this.X = point.X;
            this.Y = point.Y;
        }
        public void Draw(Graphics g, Font font, Rectangle area)
        {
            if (Visible == true)
            {
                if (_needRelocation)
                {
                    _needRelocation = false;
                    CalcInnerSize(g, font);
                }


                // Width and Height depend on the inner size, so the side is chosen after any
                // re-measure, and both the path and the text origin read the chosen Location.
                DetermineLocation(area);//确定Location
                //绘制气泡部分
                using (GraphicsPath drawPath = CreatePath())
                {
                    g.FillPath(Brushes.Black, drawPath);
                }
                //绘制文字内容
                string[] allText = GetAllText();
                if (_textYPositions != null)
                {
                    PointF leftTopLoc = GetInnerAreaLoc();

                    int i = 0;
                    foreach (var y in _textYPositions)
                    {
                        g.DrawString(allText[i++], font, Brushes.White, new PointF(leftTopLoc.X, leftTopLoc.Y + y));
                    }
                }
            }
        }
        #endregion
    }
}
