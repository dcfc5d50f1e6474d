/*
 * Shows a grey text label with a collapse button docked on the right, and passes the button's
 * toggle on to listeners. The button is created in code after the designer layout. Its callback
 * goes to OnShrinkKR, which raises OnHideKRTool. IsHideKRTool reads and writes the state kept on
 * the button.
 */
using System;
using System.Windows.Forms;
using GarveRel.Search.Presentation.Controls;
using GarveRel.Shared.TraceControl;

namespace GarveRel.PhoenixManagementObjects.Design.KT
{
    /// <summary>
    /// category导航面板
    /// </summary>
    public partial class NavigateLinkBar : UserControl
    {
        /// <summary>
        /// 缩放关键字控件的事件
        /// </summary>
        public event Action<Boolean> OnHideKRTool;
        
        /// <summary>
        /// 是否隐藏关键字
        /// </summary>
        public Boolean IsHideKRTool
        {
            get
            {
                return this.shrinkKRBtn.IsHideKRTool;
            }
            set
            {
                this.shrinkKRBtn.IsHideKRTool = value;
            }
        }

        public void SetNavigateLink(String link)
        {
            this.categoryNavLabel.Text = link;
        }

        public NavigateLinkBar()
        {
            InitializeComponent();

            InitControl();
        }

        private void InitControl()
        {
            this.shrinkKRBtn = new ShrinkKRButton();
            this.shrinkKRBtn.Dock = DockStyle.Right;
            this.Controls.Add(this.shrinkKRBtn);

            // Assigning instead of adding replaces any callback already set on the button.
            this.shrinkKRBtn.OnShrinkKRButton = OnShrinkKR;
        }

        private void OnShrinkKR(Boolean hideKR)
        {
            // Raised only when a listener is attached; otherwise the toggle is dropped.
            if (OnHideKRTool != null)
            {
                OnHideKRTool(hideKR);
            }
        }

        #region private field

        private ShrinkKRButton shrinkKRBtn;

        #endregion
    }
}
