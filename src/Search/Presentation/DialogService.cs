/*
 * Shows WinForms forms as dialogs owned by a window handle given at construction. The handle is
 * wrapped in a NativeWindow only while each show call runs. Both show methods attach the handle,
 * center the form, hide it from the taskbar and restore its normal state before showing it. A
 * finally block then releases the handle, even if showing throws. Dispose destroys the wrapper.
 */
using System;
using System.Windows.Forms;

namespace GarveRel.Search.Presentation
{
    /// <summary>
    /// 对话框服务
    /// </summary>
    public class DialogService : IPresentationService, IDisposable
    {
        /// <summary>
        /// 保存父窗体句柄的对象
        /// </summary>
        private NativeWindow dialogOwner;
        /// <summary>
        /// 父窗体句柄
        /// </summary>
        private IntPtr ownerHandle;
        /// <summary>
        /// 标识父窗体是否已经设置
        /// </summary>
        private bool isAssigned;

        /// <summary>
        /// 构造函数，创建一个DialogService实例
        /// </summary>
        public DialogService()
            : this(IntPtr.Zero)
        {

        }
        /// <summary>
        /// 构造函数，创建一个DialogService实例
        /// </summary>
        /// <param name="hwnd">父窗体句柄</param>
        public DialogService(IntPtr hwnd)
        {
            // The handle is only stored here and is not attached to the wrapper until a form is
            // shown.
            ownerHandle = hwnd;
            dialogOwner = new NativeWindow();
        }
        /// <summary>
        /// 以模式窗口方式显示指定的窗体
        /// </summary>
        /// <param name="form">要显示的窗体</param>
        /// <returns>对话框的会话结果</returns>
        public DialogResult ShowModalDialog(Form form)
        {
            try
            {

                // The finally block resets isAssigned after every call, so on entry it is normally
                // false and the handle is attached again each time.
                if (!this.isAssigned)
                {
                    dialogOwner.AssignHandle(ownerHandle);
                    this.isAssigned = true;
                }
                form.StartPosition = FormStartPosition.CenterScreen;
                form.ShowInTaskbar = false;
                form.WindowState = FormWindowState.Normal;

                // ShowDialog blocks until the form closes, so the handle stays attached for the
                // whole modal session and is released only after the result is returned.
                return form.ShowDialog(dialogOwner);
            }
            finally
            {
                dialogOwner.ReleaseHandle();
                this.isAssigned = false;
            }

        }
        /// <summary>
        /// 根据父窗体显示指定窗体
        /// </summary>
        /// <param name="form">要显示的窗体</param>
        public void ShowModelessDialog(Form form)
        {
            try
            {
                if (!this.isAssigned)
                {
                    dialogOwner.AssignHandle(ownerHandle);
                    this.isAssigned = true;
                }
                form.StartPosition = FormStartPosition.CenterScreen;
                form.ShowInTaskbar = false;
                form.WindowState = FormWindowState.Normal;
                // Show returns at once, so the finally block releases the handle while the
                // modeless form may still be open.
                form.Show(dialogOwner);
            }
            finally
            {
                dialogOwner.ReleaseHandle();
                this.isAssigned = false;
            }

        }

        /// <summary>
        /// 释放资源
        /// </summary>
        /// <param name="disposing">标识是否释放托管资源</param>
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                // The field is set to null next, so neither show method may be called after
                // disposal.
                dialogOwner.DestroyHandle();
                dialogOwner = null;
            }
        }

        #region IDisposable 成员

        /// <summary>
        /// 释放资源
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        #endregion
    }
}
