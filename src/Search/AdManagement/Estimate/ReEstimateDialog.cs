/*
 * Shows a modal message box with a fixed title, one OK button and custom button text, built on
 * SageMessageBox. The static ShowDialog overloads create, show and dispose each instance, and the
 * load handler moves the button after the base layout has run.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Windows.Forms;
using GarveRel.Search.Presentation.Controls;

namespace GarveRel.Search.AdManagement.Estimate
{
    /// <summary>
    ///  警告信息弹出框
    /// </summary>
    [SuppressMessage("Microsoft.Design", "CA1501:AvoidExcessiveInheritance", Justification = "继承一层是可以接受的")]
    public sealed class ReEstimateDialog : SageMessageBox
    {
        /// <summary>
        /// Pixels the button is moved left after base layout.
        /// </summary>
        private const int ButtonSpace = 20;
        private const int ButtonHeight = 24;

        /// <summary>
        /// Private, so instances come only from ShowDialog. button1 already exists here because the
        /// base constructor runs first.
        /// </summary>
        private ReEstimateDialog(string message, MessageBoxIcon icon)
            : base(
            message,
            SR.Re_Estimate_Title,
            MessageBoxButtons.OK,
            icon,
            MessageBoxDefaultButton.Button1)
        {
            this.button1.Text = SR.Re_Estimate_Btn;
        }

        protected override void CMessageBox_Load(object sender, EventArgs e)
        {
            // Runs first so the shift starts from the base's position, e.g. X=300 becomes X=280.
            base.CMessageBox_Load(sender, e);
            // button左移到正确位置
            button1.Location = new Point(
                button1.Location.X - ButtonSpace,
                button1.Location.Y);

            button1.Height = ButtonHeight;
        }

        #region ShowDialog overloads
        /// <summary>
        /// 显示对话框
        /// </summary>
        /// <param name="owner">父对话框</param>
        /// <param name="message">文本</param>
        /// <param name="icon">图标</param>
        /// <returns>返回选择的结果</returns>
        public static DialogResult ShowDialog(IWin32Window owner, string message, MessageBoxIcon icon)
        {
            // The using block disposes the form after it closes; the result is returned first.
            using (ReEstimateDialog d = new ReEstimateDialog(message, icon))
            {
                return d.ShowDialog(owner);
            }
        }

        /// <summary>
        /// 显示对话框
        /// </summary>
        /// <param name="message">文本</param>
        /// <param name="icon">图标</param>
        /// <returns>返回选择的结果</returns>
        public static DialogResult ShowDialog(string message, MessageBoxIcon icon)
        {
            // A null owner leaves WinForms to choose the active window as owner.
            return ReEstimateDialog.ShowDialog(null, message, icon);
        }

        #endregion

    }
}
