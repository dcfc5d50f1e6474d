/*
 * Lays out a ribbon group's buttons in columns from left to right and then places them on screen.
 * Buttons registered through the AddRibbonBtn overloads are walked in insertion order by
 * AdjustSize. A large button fills a column of its own, and small buttons stack vertically, up to
 * three per column. The walk records each button's offset and the group's total size.
 * AdjustPosition then turns those offsets into control locations relative to a given rectangle, so
 * AdjustSize must run first. The travel fields are scratch state that InitTravel resets at the
 * start of each AdjustSize.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using GarveRel.Search.Presentation.EditorControl;

namespace GarveRel.Search.Presentation.Ribbon
{
    /// <summary>
    /// One entry per registered button. Control and Layout hold the same object, and the offsets
    /// are written by AdjustSize and read by AdjustPosition.
    /// </summary>
    internal class RibbonButtonLayoutData
    {
        public Control Control{ get ; set; }
        public ILayout Layout { get; set; }
        public RibbonContorlType Type { get; set; }
        public int LocOffsetX { get; set; }
        public int LocOffsetY { get; set; }
    }

    public class RibbonGroupLayout: ILayout
    {
        #region Const

        /// <summary>
        /// The loose and normal margins hold identical values, so switching modes changes only
        /// Spacing.
        /// </summary>
        private static readonly Padding LOOSE_MARGIN = new Padding(6, 5, 9, 5);
        private static readonly Padding NORMAL_MARGIN = new Padding(6, 5, 9, 5);
        private const int LOOSE_SPACING = 5;
        private const int NORMAL_SPACING = 2;

        #endregion

        #region Fields

        List<RibbonButtonLayoutData> _ribbonBtns = new List<RibbonButtonLayoutData>();

        /// <summary>
        /// The group's hint height is this fixed value, whatever the button heights are.
        /// </summary>
        private readonly int TotalHeight = 100;
        private Padding Margin = NORMAL_MARGIN;
        private int Spacing = NORMAL_SPACING;
        private readonly int SmallBtnGap = 2;
        private RibbonGroup _ribbonGroup = null;
        private bool _isLooseSpacing = false;
        private Size _size;

        // Travel Setting
        private int _layoutWidth;
        /// <summary>
        /// This counts the small buttons in the current column, and 0 means no column is open.
        /// _smallOverlapMaxWidth and _smallY track that column's widest button and next free y.
        /// </summary>
        private int _smallOverlap;
        private int _smallOverlapMaxWidth;
        private int _smallY;

        #endregion

        #region Method

        /// <summary>
        /// Setter 是否松散排列图形
        /// </summary>
        /// <param name="isLooseSpacing">松散排列</param>
        public void SetLooseSpacing(bool isLooseSpacing)
        {
            // Nothing is recomputed here, so AdjustSize must be called again before the new
            // Spacing shows in offsets or size.
            if (_isLooseSpacing == isLooseSpacing)
            {
                return;
            }
            _isLooseSpacing = isLooseSpacing;
            if (_isLooseSpacing)
            {
                Margin = LOOSE_MARGIN;
                Spacing = LOOSE_SPACING;
            }
            else
            {
                Margin = NORMAL_MARGIN;
                Spacing = NORMAL_SPACING;
            }
        }

        /// <summary>
        /// Getter GroupLayout提示尺寸，
        /// 此尺寸是自动计算出来的
        /// </summary>
        /// <returns>组尺寸</returns>
        public Size GetHintSize()
        {
            // Returns what the last AdjustSize computed, or a zero size if it has never run.
            return _size;
        }


        public void SetRibbonGroup(RibbonGroup ribbonGroup)
        {
            _ribbonGroup = ribbonGroup;
        }

        public RibbonGroup RibbonGroup
        {
            get { return _ribbonGroup; }
        }

        #region Add Ribbon Btn

        public void AddRibbonBtn(RibbonButtonLarge btn)
        {
            AddRibbonButtonLayoutData(btn, RibbonContorlType.LargeButton);
        }
        public void AddRibbonBtn(RibbonMenuButtonLarge btn)
        {
            AddRibbonButtonLayoutData(btn, RibbonContorlType.LargeButton);
        }
        public void AddRibbonBtn(RibbonSplitButtonLarge btn)
        {
            AddRibbonButtonLayoutData(btn, RibbonContorlType.LargeButton);
        }
        public void AddRibbonBtn(RibbonButtonSmall btn)
        {
            AddRibbonButtonLayoutData(btn, RibbonContorlType.SmallButton);
        }
        public void AddRibbonBtn(RibbonMenuButtonSmall btn)
        {
            AddRibbonButtonLayoutData(btn, RibbonContorlType.SmallButton);
		}
        public void AddRibbonBtn(RibbonSplitButtonSmall btn)
        {
            AddRibbonButtonLayoutData(btn, RibbonContorlType.SmallButton);
        }
        private void AddRibbonButtonLayoutData(RibbonButtonBaseControl control, RibbonContorlType type)
        {
            // The button itself is stored as Layout, so its own GetHintSize supplies the width and
            // height used by the walk.
            _ribbonBtns.Add(new RibbonButtonLayoutData() { Control = control, Layout = control, Type = type });
        }

        #endregion

        #region Travel

        private void InitTravel()
        {
            _layoutWidth = Margin.Left;
            _smallOverlap = 0;
            _smallOverlapMaxWidth = 0;
            _smallY = Margin.Top;
        }
        private void TravelLargeBtn(RibbonButtonLayoutData layoutData)
        {
            ILayout layout = layoutData.Layout;
            // Closes any open small-button column first, so the large button starts to the right
            // of it rather than overlapping it.
            EndTravelSmallBtn();
            // record loc
            layoutData.LocOffsetX = _layoutWidth;
            // Large buttons are always top-aligned at the top margin.
            layoutData.LocOffsetY = Margin.Top;
            // 将占用空间计算入_w
            _layoutWidth += layout.GetHintSize().Width;
            _layoutWidth += Spacing;
        }

        /// <summary>
        /// 处理小型按钮
        /// </summary>
        private void TravelSmallBtn(RibbonButtonLayoutData layoutData)
        {
            ILayout layout = layoutData.Layout;
            _smallOverlap++;
            // record loc
            layoutData.LocOffsetX = _layoutWidth;
            // Each small button goes below the previous one. With Margin.Top 5, heights of 20 and
            // a gap of 2, the y values are 5, 27 and 49.
            layoutData.LocOffsetY = _smallY;
            _smallY += layout.GetHintSize().Height;
            _smallY += SmallBtnGap;
            // The column width is the widest button in the stack. For example, widths 40, 60 and
            // 50 advance _layoutWidth by 60 plus Spacing.
            _smallOverlapMaxWidth = Math.Max(_smallOverlapMaxWidth, layout.GetHintSize().Width);
            // A column holds at most three small buttons, and the fourth starts a new column.
            if (_smallOverlap == 3)
            {
                EndTravelSmallBtn();
            }
        }

        /// <summary>
        /// 终结小按钮的处理，一般用于以下情况：
        /// 1. 按钮计数已经达到3个
        /// 2. 因需要操作大按钮而结束小按钮集的处理
        /// </summary>
        private void EndTravelSmallBtn()
        {
            // With no open column this does nothing, which lets TravelLargeBtn and AdjustSize call
            // it unconditionally.
            if (_smallOverlap > 0)
            {
                _layoutWidth += _smallOverlapMaxWidth;
                _layoutWidth += Spacing;
                _smallOverlap = 0;
                _smallOverlapMaxWidth = 0;
                _smallY = Margin.Top;
            }
        }

        /// <summary>
        /// 判断控件是否应该被参与位置计算
        /// </summary>
        private bool CheckControlVisible(Control control)
        {
            // 检测按钮的可见性
            return control.Visible;
        }

        public void AdjustSize()
        {
            InitTravel();

            // Invisible controls are skipped, so they add no width and keep whatever offsets an
            // earlier pass gave them.
            foreach (RibbonButtonLayoutData layoutData in _ribbonBtns)
            {
                // 不可见的按钮不参与计算
                if (false == CheckControlVisible(layoutData.Control)) { continue; }
                switch (layoutData.Type)
                {
                    case RibbonContorlType.LargeButton:
                        TravelLargeBtn(layoutData);
                        break;
                    case RibbonContorlType.SmallButton:
                        TravelSmallBtn(layoutData);
                        break;
                }
            }
            // 结束最后一个小按钮的处理
            EndTravelSmallBtn();

            // 不加入最后一个空白，添加上Padding的右Margin
            if (_ribbonBtns.Count > 0)
            {
                // Removes the spacing added after the last column. With margins of 6 and 9,
                // Spacing 2 and one large button 50 wide, the width goes 6, 58, 56 and ends at 65.
                _layoutWidth -= Spacing;
            }
            _layoutWidth += Margin.Right;

            _size.Width = _layoutWidth;
            _size.Height = TotalHeight;
        }

        #endregion

        #region Position

        public void AdjustPosition(Rectangle rectArea)
        {
            int marginLeft = rectArea.Left;
            int marginTop = rectArea.Top;
            // 调整控件的位置
            foreach (RibbonButtonLayoutData layoutData in _ribbonBtns)
            {
                // Offsets are relative to the group's left and top, so moving the rectangle moves
                // every button without another AdjustSize.
                layoutData.Control.Location = new Point(marginLeft + layoutData.LocOffsetX, marginTop + layoutData.LocOffsetY);
                // Each control is resized to its hint size, which matches the size used when its
                // offset was computed.
                layoutData.Control.Size = layoutData.Layout.GetHintSize();
            }
            // 调整RibbonGroup的Size
            if (_ribbonGroup != null)
            {
                // The group control fills the whole given rectangle, which may differ from
                // GetHintSize.
                _ribbonGroup.Location = new Point(marginLeft, marginTop);
                _ribbonGroup.Size = new Size(rectArea.Width, rectArea.Height);
            }
        }

        #endregion

        #endregion

    }
}
