/*
 * Sends exceptions to one place: the two short HandleError overloads pass to the three-argument
 * one with logging on. That overload first lets a font handler take the exception and exit.
 * Otherwise it logs the exception, traces it, and shows a workaround dialog whose text comes from
 * the trace utility. Answering Yes can open the feedback delegate, guarded by a shared lock and
 * flag. Any exception thrown during this handling is logged, shown as a fatal error, and then the
 * application exits.
 */
using System;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Threading;
using System.Diagnostics;
using GarveRel.Search.Presentation.Controls;

namespace GarveRel.Shared
{
    /// <summary>
    /// 全局错误异常处理类
    /// </summary>
    public static class ExceptionHandler
    {

        public const string USER_PASSWORD_ERR_CN = "用户名或者密码有误";
        public const string USER_PASSWORD_ERR_EN = "wrong password";

        /// <summary>
        /// 用户反馈的委托
        /// </summary>
        public static ShowFeedbackHandler ShowFeedback;

        /// <summary>
        /// Lock and flag shared by every HandleError call so that only one feedback prompt runs at
        /// a time.
        /// </summary>
        private static object feedbackSyncObj = new object();
        /// <summary>
        /// Monitor locks are reentrant on the same thread, so this flag stops a nested HandleError
        /// raised while ShowFeedback runs from opening a second prompt.
        /// </summary>
        private static bool hasFeedbackShown = false;

        #region 异常统一处理方法

        /// <summary>
        /// 统一的错误处理方法
        /// </summary>
        /// <param name="e">不可辨别类型的错误</param>
        public static void HandleError(Exception e)
        {
            // Uses the default error title and turns local logging on.
            HandleError(SR.Error_Title, e, true);
        }

        /// <summary>
        /// 统一的错误处理方法
        /// </summary>
        /// <param name="e">不可辨别类型的错误</param>
        public static void HandleError(string title, Exception e)
        {
            HandleError(title, e, true);
        }

        /// <summary>
        /// 统一的错误处理方法
        /// </summary>
        /// <param name="e">不可辨别类型的错误</param>
        public static void HandleError(string title, Exception e, bool isLogError)
        {
            try
            {
                //判断是否为字体异常
                if (FontExceptionHandler.TryHandleException(e))
                {
                    // A font exception handled here ends the application at once, with no logging,
                    // tracing or dialog.
                    Application.Exit();
                    return;
                }

                //生成详细的错误信息
                StringBuilder sb = new StringBuilder();

                //记录异常到本地日志
                if (isLogError)
                {
                    // Callers that pass false skip the local log, but tracing and the dialog still
                    // happen.
                    LogError(e);
                }

                TraceManage.TraceUtils traceUtil = TraceManage.TraceUtils.GetInstance();

                Action<TraceManage.TraceUtils, Exception> action = (trace, exception) =>
                {
                    trace.TraceException(exception);
                };

                action(traceUtil, e);

                string strTitle = SR.Workaround_Title;
                string strOk = SR.Workaround_btnYesText;
                string strCancel = SR.Workaround_btnNoText;
                string strPreMessage = SR.Workaround_Pre_Message;
                string strPostMessage = SR.Workaround_Post_Message;
                // The dialog body comes from the same trace instance that has just recorded the
                // exception.
                string showMessage = traceUtil.WaitExceptionWorkaround();
                DialogResult result = ExWorkAroundBox.Show(strTitle, showMessage, strPreMessage, strPostMessage, strOk, strCancel);
                // Feedback is offered only when the user answers Yes and a delegate is set; any
                // other answer ends the handling.
                if (result == DialogResult.Yes && ShowFeedback != null)
                {
                    // TryEnter does not block, so if another thread holds the lock, this call
                    // skips feedback instead of waiting.
                    if (Monitor.TryEnter(feedbackSyncObj))
                    {
                        if (!hasFeedbackShown)
                        {
                            hasFeedbackShown = true;
                            //显示反馈意见
                            ShowFeedback();
                            // The flag is cleared after the delegate returns, so later errors can
                            // prompt for feedback again.
                            hasFeedbackShown = false;
                            GarveRel.Shared.TraceManage.TraceUtils.GetInstance().TraceClickActionMain(2098);
                        }
                        Monitor.Exit(feedbackSyncObj);
                    }
                }
            }
            catch (Exception ex)
            {
                #region 致命错误的处理

                //记录异常到本地日志
                LogError(ex);

                // The finally block makes sure the GUI closes even if the message box itself
                // throws.
                try
                {
                    //显示错误信息
                    SageMessageBox.Show(SR.Fatal_Error(ex.Message), SR.Fatal_Error_Title, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                finally
                {
                    //关闭GUI
                    Application.Exit();
                }

                #endregion
            }
        }

        #endregion

        #region 异常信息生成方法

        /// <summary>
        /// 生成错误的异常信息
        /// </summary>
        /// <param name="builder">两个都生成</param>
        /// <param name="ex"></param>
        private static void BuildErrorMessage(StringBuilder builder, Exception ex)
        {
            builder.Append(SR.Error_ExceptionHandleService_Message(Environment.NewLine));
            builder.Append(ex.Message);
        }

        /// <summary>
        /// 生成错误的堆栈信息
        /// </summary>
        /// <param name="builder">两个都生成</param>
        /// <param name="ex"></param>
        [Conditional("DEBUG")]
        private static void BuildErrorStackTrace(StringBuilder builder, Exception ex)
        {
            // Conditional("DEBUG") removes every call to this method from non-debug builds. When
            // there is an inner exception, its message and stack trace are used instead of the
            // outer ones.
            builder.Append("\n\nStack Trace:\n");
            if (ex.InnerException != null)
            {
                builder.Append(ex.InnerException.Message + "\n" + ex.InnerException.StackTrace);
            }
            else
            {
                builder.Append(ex.Message + "\n" + ex.StackTrace);
            }
        }

        #endregion

        #region 异常记录方法

        /// <summary>
        /// 记录错误到本地日志
        /// </summary>
        /// <param name="ex"></param>
        public static void LogError(Exception ex)
        {
            // The type check is an exact match: only NullReferenceException itself is logged as
            // Fatal, and every other type, including derived ones, is logged as Error.
            if (ex.GetType() == typeof(System.NullReferenceException))
            {
                LogUtil.Fatal("", ex);
            }
            else
            {
                LogUtil.Error("", ex);
            }
        }


        #endregion
    }
}
