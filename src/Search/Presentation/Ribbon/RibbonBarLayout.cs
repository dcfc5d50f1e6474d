/*
 * Places ribbon groups side by side in an area and, when they overflow, scrolls them horizontally,
 * either by a pixel offset or by whole groups, while showing or hiding two move controls to match.
 * AdjustPosition caches the area and resizes every group, then ActualAdjustPosition clamps the
 * scroll state, sets button visibility and lays the groups out from the shifted start x. The move
 * controls relayout against the cached area. When animation is off, each click moves one step.
 * When it is on, holding the left mouse button runs a 30 ms timer that shifts 10 px per tick.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using GarveRel.Search.Presentation.EditorControl;

namespace GarveRel.Search.Presentation.Ribbon
{
	public class RibbonBarLayout
	{
		/// <summary>
		/// Both move controls are dereferenced at once by InitMoveControls, so neither may be null
		/// here.
		/// </summary>
		public RibbonBarLayout(Control controlMoveLeft, Control controlMoveRight)
		{
			_controlMoveLeft = controlMoveLeft;
			_controlMoveRight = controlMoveRight;
			InitMoveControls();
		}

		/// <summary>
		/// List order is the left-to-right screen order, and the group index and pixel offset both
		/// refer to it.
		/// </summary>
		private List<RibbonGroupLayout> _layoutDataList = new List<RibbonGroupLayout>();

		/// <summary>
		/// Returns the live list, so changes made through it take effect on the next layout pass.
		/// </summary>
		public List<RibbonGroupLayout> GroupLayoutList
		{
			get { return _layoutDataList; }
		}

		public void AddGroupLayout(RibbonGroupLayout layout)
		{
			_layoutDataList.Add(layout);
		}

		private void AdjustSize()
		{
			foreach (RibbonGroupLayout layout in _layoutDataList)
			{
				layout.AdjustSize();
			}
		}

		/// <summary>
		/// The order of steps matters: the offset or index is clamped first, NeedMoveRight is
		/// computed from the clamped value, visibility follows from both, and only then is the
		/// start x shifted. Each group keeps its hint size, and the next group starts at the
		/// previous group's right edge.
		/// </summary>
		private void ActualAdjustPosition( Rectangle rectArea )
		{
			if (_layoutDataList.Count == 0)
			{
				return;
			}

			int posX = rectArea.Left;
			int posY = rectArea.Top;

			if( MoveByPixcel )
			{
				AdjustPixcelOffset(rectArea.Width);
				AdjustPixcelNeedMoveRight( rectArea.Width );
				AdjustPixcelMoveControls();
				AdjustPixcelLocationX(ref posX);
			}
			else
			{
				AdjustGroupMoveIndex(rectArea.Width);
				AdjustGroupNeedMoveRight( rectArea.Width );
				AdjustGroupMoveControls();
				AdjustGroupLocationX(ref posX);
			}

			Rectangle rectLayout;
			foreach (RibbonGroupLayout layout in _layoutDataList)
			{
				rectLayout = new Rectangle( new Point(posX, posY), layout.GetHintSize() );
				layout.AdjustPosition(rectLayout);
				posX += layout.GetHintSize().Width;
			}
		}

		/// <summary>
		/// True scrolls by pixel offset and false by whole groups; this selects which state
		/// ActualAdjustPosition clamps and applies.
		/// </summary>
		private bool _moveByPixcel = true;
		public bool MoveByPixcel
		{
			get { return _moveByPixcel; }
			set { _moveByPixcel = value; }
		}

		/// <summary>
		/// While true, the controls scroll only while held down and their Click handlers do
		/// nothing. While false, each click moves one step.
		/// </summary>
		private bool _useAnimatedMoving = true;
		public bool UseAnimatedMoving
		{
			get { return _useAnimatedMoving; }
			set { _useAnimatedMoving = value; }
		}

		/// <summary>
		/// Caching rectArea lets timer ticks and clicks relayout later without an area argument.
		/// </summary>
		public void AdjustPosition(Rectangle rectArea)
		{
			_cachedAreaRectangle = rectArea;

			AdjustSize();
			ActualAdjustPosition(_cachedAreaRectangle);
		}

		bool _isLooseGroupSpacing = false;
		public void SetLooseGroupSpacing(bool isLoose)
		{
			// Does nothing when the value is unchanged. It updates each group but does not
			// relayout, so the positions change on the next AdjustPosition.
			if (_isLooseGroupSpacing == isLoose)
				return;

			_isLooseGroupSpacing = isLoose;

			foreach (RibbonGroupLayout layout in _layoutDataList)
			{
				layout.SetLooseSpacing(isLoose);
			}
		}

		/// <summary>
		/// That is 10 px per 30 ms tick while a control is held, and 70 px per click in pixel mode
		/// without animation.
		/// </summary>
		const int STEP_AUTO_MOVING_DISTANCE = 10;
		const int STEP_MOVE_DISTANCE = 70;

		#region Moving

		private int LeftControlWidth
		{
			get
			{
				// A missing control counts as width 0 in all offset math.
				if (_controlMoveLeft == null)
					return 0;

				return _controlMoveLeft.Width;
			}
		}

		private int RightControlWidth
		{
			get
			{
				if (_controlMoveRight == null)
					return 0;

				return _controlMoveRight.Width;
			}
		}

		// 左右移动elements的按钮
		private Control _controlMoveLeft;
		private Control _controlMoveRight;

		// 计算过的action区域大小，用于自动移动
		Rectangle _cachedAreaRectangle = Rectangle.Empty;

		/// <summary> 
		/// 初始化事件绑定 
		/// </summary>
		private void InitMoveControls()
		{
			// The controls start hidden, and the first layout pass shows them as needed.
			_controlMoveLeft.Visible = _controlMoveRight.Visible = false;

			_controlMoveLeft.Click += new System.EventHandler(ControlMoveLeft_Click);
			_controlMoveRight.Click += new System.EventHandler(ControlMoveRight_Click);

			_controlMoveLeft.MouseDown += new MouseEventHandler(ControlMoveLeft_MouseDown);
			_controlMoveLeft.MouseUp += new MouseEventHandler(ControlMoveLeft_MouseUp);
			_controlMoveLeft.VisibleChanged += new System.EventHandler(ControlMoveLeft_VisibleChanged);

			_controlMoveRight.MouseDown += new MouseEventHandler(ControlMoveRight_MouseDown);
			_controlMoveRight.MouseUp += new MouseEventHandler(ControlMoveRight_MouseUp);
			_controlMoveRight.VisibleChanged += new System.EventHandler(ControlMoveRight_VisibleChanged);

			_timerMoving = new Timer();
			_timerMoving.Interval = 30;
			_timerMoving.Tick += new System.EventHandler(TimerMoving_Tick);
		}

		bool _IsMovingLeft = false;
		bool _IsMovingRight = false;
		private Timer _timerMoving;

		private void TimerMoving_Tick(object sender, System.EventArgs e)
		{
			// Clears both flags and stops when animation is off or both controls are held at once.
			if (!UseAnimatedMoving || (_IsMovingLeft && _IsMovingRight))
			{
				_IsMovingLeft = false;
				_IsMovingRight = false;
				_timerMoving.Stop();
				return;
			}

			if (_IsMovingLeft)
			{
				// Each tick shifts 10 px and relays out with the cached area, so a 300 ms hold
				// moves about 100 px.
				PixcelMoveLeft(STEP_AUTO_MOVING_DISTANCE);
				ActualAdjustPosition(_cachedAreaRectangle);
			}
			else if (_IsMovingRight)
			{
				PixcelMoveRight(STEP_AUTO_MOVING_DISTANCE);
				ActualAdjustPosition(_cachedAreaRectangle);
			}
		}

		private void ControlMoveLeft_MouseDown(object sender, MouseEventArgs e)
		{
			// Only the left mouse button starts a held scroll, and MouseUp stops it.
			if (e.Button == MouseButtons.Left && UseAnimatedMoving)
			{
				_IsMovingLeft = true;
				_timerMoving.Start();
			}
		}

		private void ControlMoveLeft_MouseUp(object sender, MouseEventArgs e)
		{
			if (e.Button == MouseButtons.Left && UseAnimatedMoving)
			{
				_IsMovingLeft = false;
				_timerMoving.Stop();
			}
		}

		private void ControlMoveLeft_VisibleChanged(object sender, System.EventArgs e)
		{
			// Layout hides a control once no further move in its direction is possible, which ends
			// a held scroll at the edge.
			if (UseAnimatedMoving && !_controlMoveLeft.Visible)
			{
				_IsMovingLeft = false;
				_timerMoving.Stop();
			}
		}

		private void ControlMoveRight_MouseDown(object sender, MouseEventArgs e)
		{
			if (e.Button == MouseButtons.Left && UseAnimatedMoving)
			{
				_IsMovingRight = true;
				_timerMoving.Start();
			}
		}

		private void ControlMoveRight_MouseUp(object sender, MouseEventArgs e)
		{
			if (e.Button == MouseButtons.Left && UseAnimatedMoving)
			{
				_IsMovingRight = false;
				_timerMoving.Stop();
			}
		}

		private void ControlMoveRight_VisibleChanged(object sender, System.EventArgs e)
		{
			if (UseAnimatedMoving && !_controlMoveRight.Visible)
			{
				_IsMovingRight = false;
				_timerMoving.Stop();
			}
		}

		private void ControlMoveLeft_Click(object sender, System.EventArgs e)
		{
			// In group mode the step is one group; otherwise it is 70 px.
			if( !UseAnimatedMoving )
			{
				if( MoveByPixcel )
				{
					PixcelMoveLeft();
				}
				else
				{
					GroupMoveLeft();
				}
				ActualAdjustPosition(_cachedAreaRectangle);
			}
		}

		private void ControlMoveRight_Click(object sender, System.EventArgs e)
		{
			if( !UseAnimatedMoving )
			{
				if( MoveByPixcel )
				{
					PixcelMoveRight();
				}
				else
				{
					GroupMoveRight();
				}
				ActualAdjustPosition(_cachedAreaRectangle);
			}
		}
		#endregion

		#region Group Moveing
		/// <summary>
		/// Index of the first group shown in group mode. GroupMoveRight leaves it unbounded, and
		/// AdjustGroupMoveIndex clamps it on the next layout.
		/// </summary>
		private int _currentMoveGroupIndex = 0;

		private bool NeedGroupMoveLeft
		{
			get { return _currentMoveGroupIndex > 0; }
		}

		private bool NeedGroupMoveRight
		{
			get;
			set;
		}

		private void GroupMoveLeft()
		{
			_currentMoveGroupIndex = System.Math.Max(0, _currentMoveGroupIndex - 1);
		}

		private void GroupMoveRight()
		{
			_currentMoveGroupIndex++;
		}

		private void AdjustGroupLocationX(ref int x)
		{
			// The start x moves left by the widths of the hidden groups and right by the left
			// control's width, so the first shown group sits just after that control. For example,
			// widths [100,150], index 1 and control 20 give x = Left-100+20.
			if (_currentMoveGroupIndex > 0)
			{
				int moveX = SumRangeGroupsWidth(0, _currentMoveGroupIndex);
				x -= moveX;
				x += LeftControlWidth;
			}
		}

		private void AdjustGroupMoveIndex(int clientAreaWidth)
		{
			// Clamps the index to [0, Count-1], then steps it back while the groups from one
			// earlier would still fit, so no blank space is left at the right. For example, widths
			// [100,150,200], index 2, client 500 and left control 20: 480 > 350 gives index 1,
			// then 480 > 450 gives index 0.
			_currentMoveGroupIndex = System.Math.Min(_currentMoveGroupIndex, System.Math.Max(0, _layoutDataList.Count - 1));
			while (_currentMoveGroupIndex > 0)
			{
				int groupsWidth = SumRangeGroupsWidth(_currentMoveGroupIndex - 1, _layoutDataList.Count);
				int controlWidth = ((RightControlWidth + (_currentMoveGroupIndex - 1)) > 0) ? LeftControlWidth : 0;
				if (clientAreaWidth - controlWidth <= groupsWidth)
				{
					break;
				}
				_currentMoveGroupIndex--;
			}
		}

		private void AdjustGroupNeedMoveRight(int clientAreaWidth)
		{
			// The left control's width counts only when it is shown, and the right control's width
			// is never counted.
			int controlWidth = 0;
			if (NeedGroupMoveLeft == true)
			{
				controlWidth += LeftControlWidth;
			}

			NeedGroupMoveRight = SumRangeGroupsWidth(_currentMoveGroupIndex, _layoutDataList.Count) + controlWidth > clientAreaWidth;
		}

		private void AdjustGroupMoveControls()
		{
			if (_controlMoveLeft != null)
			{
				_controlMoveLeft.Visible = NeedGroupMoveLeft;
			}
			if (_controlMoveRight != null)
			{
				_controlMoveRight.Visible = NeedGroupMoveRight;
			}
		}

		/// <summary>
		/// Half-open range [begin, end); it returns 0 when begin &gt;= end.
		/// </summary>
		private int SumRangeGroupsWidth(int begin, int end)
		{
			int width = 0;
			for (int i = begin; i < end; ++i)
			{
				width += _layoutDataList[i].GetHintSize().Width;
			}
			return width;
		}
		#endregion

		#region Pixcel Moveing
		/// <summary>
		/// Pixels the content is shifted left. PixcelMoveLeft floors it at 0, and
		/// AdjustPixcelOffset keeps it at least sum-client+left width.
		/// </summary>
		private int _currentPixcelOffsetX = 0;

		private bool NeedPixcelMoveLeft
		{
			get { return _currentPixcelOffsetX > 0; }
		}

		private bool NeedPixcelMoveRight
		{
			get;
			set;
		}

		private void PixcelMoveLeft()
		{
			PixcelMoveLeft(STEP_MOVE_DISTANCE);
		}

		private void PixcelMoveLeft( int distance )
		{
			_currentPixcelOffsetX = System.Math.Max(0, _currentPixcelOffsetX - distance);
		}

		private void PixcelMoveRight()
		{
			PixcelMoveRight(STEP_MOVE_DISTANCE);
		}

		private void PixcelMoveRight( int distance )
		{
			// Unbounded here; AdjustPixcelOffset pulls it back on the next layout.
			_currentPixcelOffsetX += distance;
		}

		private void AdjustPixcelLocationX(ref int x)
		{
			// At offset 0 the groups start at rect.Left with no room reserved for the left
			// control.
			if (_currentPixcelOffsetX > 0)
			{
				x -= _currentPixcelOffsetX;
				x += LeftControlWidth;
			}
		}

		private void AdjustPixcelOffset(int clientAreaWidth)
		{
			// If every group fits, the offset resets to 0. Otherwise, when space is left past the
			// last group, the offset shrinks so that group ends at the right edge. For example,
			// client 500, left control 20, sum 800 and offset 400 give rest 400 and delta 80, so
			// the offset becomes 320.
			if( _currentPixcelOffsetX > 0 )
			{
				int sumWidth = SumRangeGroupsWidth(0, _layoutDataList.Count);

				// 版面全部能做的下的，不需要挪动了
				if( clientAreaWidth > sumWidth )
				{
					_currentPixcelOffsetX = 0;
					return;
				}
				
				// 如果不是全都显示，则剩余显示的元素宽度是多少
				int restWidth = sumWidth - _currentPixcelOffsetX;
				if( clientAreaWidth - LeftControlWidth > restWidth )
				{
					int delta = clientAreaWidth - LeftControlWidth - restWidth;
					_currentPixcelOffsetX -= delta;
				}
			}
		}

		private void AdjustPixcelNeedMoveRight(int clientAreaWidth)
		{
			int controlWidth = 0;
			if (NeedPixcelMoveLeft == true)
			{
				controlWidth += LeftControlWidth;
			}

			int currentWidth = SumRangeGroupsWidth(0, _layoutDataList.Count);
			// For example, sum 800, offset 0 and client 500 give 800 > 500, so the right control
			// is shown.
			NeedPixcelMoveRight = (currentWidth - _currentPixcelOffsetX) > (clientAreaWidth - controlWidth);
		}

		private void AdjustPixcelMoveControls()
		{
			if (_controlMoveLeft != null)
			{
				_controlMoveLeft.Visible = NeedPixcelMoveLeft;
			}
			if (_controlMoveRight != null)
			{
				_controlMoveRight.Visible = NeedPixcelMoveRight;
			}
		}
		#endregion
	}
}
