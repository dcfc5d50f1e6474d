/*
 * Hosts the slider panel that picks which contiguous run of a two-dimension model's items is
 * shown. ChangeSubItems notifications from the model show or hide the panel. When the panel is
 * shown, the item count, the current window and its allowed size limits are pushed into the
 * slider. Dragging the slider feeds the new index and count back through SetSubItems. The movable
 * bar is painted by tiling a generated striped image and centering a bump image from the
 * resources.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using GarveRel.Search.AdManagement.EditorChart.ModelView;
using GarveRel.Search.AdManagement.EditorChart.Controls;

namespace GarveRel.Search.AdManagement.DataAnalysis.TwoDimension
{
    /// <summary>
    /// 数据分析框中指定坐标范围显示区域的的滑动条
    /// </summary>
    public class ItemsSelectBarView : ViewBase
    {
        /// <summary>
        /// The same model cast to its concrete type; the handlers below assume the model passed in
        /// is a TwoDimensionModel.
        /// </summary>
        private TwoDimensionModel _twoDimensionModel;
        public ItemsSelectBarView(IModel model)
            : base(model)
        {
            _twoDimensionModel = model as TwoDimensionModel;
            Slider.LocationMarkChanged += Slider_LocationMarkChanged;

            SetBarMovableBarPaint();
        }

        private void Slider_LocationMarkChanged(int index, int count)
        {
            _twoDimensionModel.SetSubItems(index, count);
        }
        
        public override void Update()
        {
        }

        public override void Update(object sender, EventArgs e)
        {
            // e is expected to carry a TwoDimensionEventArgs; message IDs other than
            // ChangeSubItems are ignored.
            TwoDimensionEventArgs eventArg = e as TwoDimensionEventArgs;
            switch (eventArg.ID)
            {
                #region Model动作为转换子项数据情况时

                case TwoDimensionMessageID.ChangeSubItems:
                    {
                        bool needShow = _twoDimensionModel.NeedShowSubItemsChooseBar;
                        this.SliderPanel.Visible = needShow;
                        //取得是否需要显示Slider面板，如果需要显示就更新数据
                        if (needShow == true)
                        {
                            Slider.SetPanelSize(_sliderPanel.Size);
                            // The range spans every item, and the mark is the shown window
                            // starting at SubItemIndex and SubItemCount items long.
                            Slider.SetValueRange(0, _twoDimensionModel.TotalItemCount);
                            Slider.SetLocationMark(_twoDimensionModel.SubItemIndex, _twoDimensionModel.SubItemCount);
                            Slider.MinMarkDiff = _twoDimensionModel.MinMarkDiff;
                            Slider.MaxMarkDiff = _twoDimensionModel.MaxMarkDiff;

                            //更新显示
                            Slider.UpdateAll();
                            Slider.Invalidate();
                        }
                        break;
                    }
                #endregion
            }
        }

        public SliderPanel SliderPanel { get { return _sliderPanel; } }
        /// <summary>
        /// Created by the field initializer, which runs before the base constructor, so the panel
        /// already exists when the constructor subscribes to its slider.
        /// </summary>
        private SliderPanel _sliderPanel = new SliderPanel();
        private ScaleSlider Slider { get { return _sliderPanel.Slider; } }
        #region Slider控件属性-可移动块图片
        private Image _barImage = null;
        private Rectangle _barImageRectangle = Rectangle.Empty;
        private void InitMovableBarImage()
        {
            int width = 20, height = 10;
            int middleLength = 10;

            Bitmap image = new Bitmap(width, height);
            using (Graphics graphics = Graphics.FromImage(image))
            {
                using (Brush brush = new SolidBrush(Color.FromArgb(85, 117, 157)))
                {
                    graphics.FillRectangle(brush, new Rectangle(0, 0, width, height));
                }
                using (Brush brush = new SolidBrush(Color.FromArgb(68, 105, 149)))
                {
                    // The darker parallelogram running from the top-left to the bottom-right,
                    // drawn over the flat base fill, gives one diagonal stripe per tile.
                    graphics.FillPolygon(brush, new Point[] { new Point(0, 0), new Point(middleLength, 0), new Point(width, height), new Point(middleLength, height), new Point(0, 0) });
                }
            }
            _barImage = image;
            _barImageRectangle = new Rectangle(0, 0, width, height);
        }
        private void SetBarMovableBarPaint()
        {
            InitMovableBarImage();
            Slider.PaintMovableBar = OnMovablebarPaint;
        }

        //绘制各种操作块
        public void OnMovablebarPaint(Graphics g, Rectangle area)
        {
            /*使用图片拼接实现*/
            int width = _barImageRectangle.Width, height = _barImageRectangle.Height;

            // Ceiling division gives the tile count: a 45 px wide bar needs (20 + 44) / 20 = 3
            // tiles, and the clip trims the 15 px overflow of the last one.
            int imageWidth = (width + area.Width - 1) / width;

            g.SetClip(area);

            //横向拼接

            if (_barImage != null)
            {
                for (int i = 0; i < imageWidth; i++)
                {
                    g.DrawImage(_barImage, new Rectangle(area.Left + i * width, area.Top, width, height));
                }
            }
            //绘制凸起部分
            Image _movableBarUpCapImage = global::GarveRel.Search.AdManagement.Properties.Resources.Slider_Bump;
            if (_movableBarUpCapImage != null)
            {
                // Centered horizontally over the bar, one pixel above its top edge.
                g.DrawImage(_movableBarUpCapImage, area.Left + (area.Width - _movableBarUpCapImage.Width) / 2, area.Top - 1);
            }
            g.ResetClip();
        }
        #endregion
    }
}
