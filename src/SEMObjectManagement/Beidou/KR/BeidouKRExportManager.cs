/*
 * Exports keyword lists to a UTF-16 text file that the user picks in a save dialog, reporting
 * progress through TaskRunner. The two public overloads turn either plain keyword strings or
 * BeidouKRResult rows into text lines. Those lines go through the dialog step, which picks the
 * title and default file name by mode. ExportToFile then writes a header and the lines on
 * TaskRunner, keeps the text of a caught IO exception and signals an AutoResetEvent. The dialog
 * step waits on that event and then shows an error or success box. One shared instance is reached
 * through Instance.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;

using GarveRel.Shared;
using GarveRel.Search.Presentation.Controls;
using System.IO;
using System.Threading;
using GarveRel.Beidou.OnlineService.Util;

namespace GarveRel.SEMObjectManagement.Beidou.KR
{
    public class BeidouKRExportManager
    {
        #region - Singleton -

        /// <summary>
        /// Created lazily by Instance and then shared by every caller.
        /// </summary>
        private static BeidouKRExportManager controller;
        /// <summary>
        /// Gets the instance of BeidouKRExportManager class.
        /// </summary>
        public static BeidouKRExportManager Instance
        {
            get
            {
                // The outer check skips the lock once the instance exists. The inner check stops
                // two threads that both saw null from each creating one.
                if (controller == null)
                {
                    lock (classLock)
                    {
                        if (controller == null)
                        {
                            controller = new BeidouKRExportManager();
                        }
                    }
                }
                return controller;
            }
        }

        #endregion

        #region - Private Fields -
        private static object classLock = new object();
        #endregion

        #region - Private Methods -

        /// <summary>
        /// Forwards progress only when current is a multiple of 100, so a 250-keyword export
        /// reports at 0, 100 and 200.
        /// </summary>
        private void ReportMessage(int current, int total)
        {
            if (current % 100 == 0)
            {
                TaskRunner.TaskRunnerInstance.ReportProgress(current, total);
            }
        }

        /// <summary>
        /// In the unselected mode the four tab-separated titles line up with the four fields built
        /// by GetExportKRKeywordLine. The selected mode has a single keyword column.
        /// </summary>
        private string GetExportKRKeywordHead(bool isSelected)
        {
            StringBuilder sb = new StringBuilder(1024);
            if (!isSelected)
            {
                sb.Append("关键词" + '\t');
                sb.Append("覆盖人数" + '\t');
                sb.Append("日均展现量" + '\t');
                sb.Append("竞争激烈程度");
            }
            else
            {
                sb.Append("关键词");
            }
            return sb.ToString();
        }

        /// <summary>
        /// Word first, then uv and avgShowCnt bucketed by GetPVDisplayStr (uv 123 becomes "130"),
        /// then cmpDegree unchanged, all separated by tabs.
        /// </summary>
        private string GetExportKRKeywordLine(BeidouKRResult result)
        {
            StringBuilder sb = new StringBuilder(1024);
            sb.Append(result.word + '\t');
            sb.Append(BeidouKRExportUtility.GetPVDisplayStr(result.uv) + '\t');
            sb.Append(BeidouKRExportUtility.GetPVDisplayStr(result.avgShowCnt) + '\t');
            sb.Append(result.cmpDegree.ToString());
            return sb.ToString();
        }

        private void ExportKRKeywords(System.IO.StreamWriter sw, string[] keywords, bool isSelected)
        {
            // The header is written before the null or empty check, so an empty export still
            // yields a one-line file.
            sw.WriteLine(GetExportKRKeywordHead(isSelected));
            if (keywords == null || keywords.Length <= 0)
            {
                return;
            }
            int current = 0;
            int total = keywords.Count();
            foreach (var key in keywords)
            {
                // The post-increment makes the first keyword report 0, which ReportMessage
                // forwards.
                ReportMessage(current++, total);
                sw.WriteLine(key);
            }
        }

        /// <summary>
        /// If the dialog is cancelled, nothing is written and no message box appears.
        /// </summary>
        private void ExportKRKeywords(string[] keywords, bool isSelected)
        {
            using (System.Windows.Forms.SaveFileDialog dialog = new System.Windows.Forms.SaveFileDialog())
            {
                dialog.OverwritePrompt = true;
                dialog.AddExtension = true;
                dialog.Filter = BeidouKRExportUtility.FileFiltersExportRecommendKeywords;
                dialog.DefaultExt = BeidouKRExportUtility.DefaultExtention;
                if (!isSelected)
                {
                    dialog.Title = "导出推荐关键词";
                    dialog.FileName = BeidouKRExportUtility.GetKRExportDefaultFileName();
                }
                else
                {
                    dialog.Title = "导出已选择关键词";
                    dialog.FileName = BeidouKRExportUtility.GetKRExportDefaultFileNameForSelected();
                }
                if (dialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    // Set in ExportToFile's finally block, so WaitOne returns whether the write
                    // succeeded or threw.
                    AutoResetEvent are = new AutoResetEvent(false);
                    string message = string.Empty;
                    // The returned message is set by then: RunAction's progress dialog is modal until the
                    // worker has finished.
                    message = ExportToFile(are, keywords, dialog.FileName, isSelected);
                    are.WaitOne();
                    // An empty message means no exception was caught during the write.
                    if (!string.IsNullOrEmpty(message))
                    {
                        SageMessageBox.Show(message, "导出错误", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                    }
                    else
                    {
                        SageMessageBox.Show("导出成功", "导出成功", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                    }
                }
            }
        }

        private string ExportToFile(AutoResetEvent are, string[] keywords, string path, bool isSelected)
        {
            string errorMessage = string.Empty;
            TaskRunner.TaskRunnerInstance.RunAction(() =>
            {
                TaskRunner.TaskRunnerInstance.ReportMessage(null, "请稍候");
                TaskRunner.TaskRunnerInstance.ReportProgress(null, 100);
                try
                {
                    // FileMode.Create truncates an existing file; the dialog's OverwritePrompt has
                    // already asked the user to confirm replacing it.
                    using (FileStream fileStream = new FileStream(path, FileMode.Create, FileAccess.Write))
                    {
                        if (fileStream.CanWrite)
                        {
                            // Encoding.Unicode is UTF-16 little-endian. Disposing the writer
                            // flushes it before the FileStream is closed.
                            using (StreamWriter sw = new StreamWriter(fileStream, Encoding.Unicode))
                            {
                                ExportKRKeywords(sw, keywords, isSelected);
                            }
                        }
                    }
                }
                catch (System.IO.IOException ioEx)
                {
                    ExceptionHandler.LogError(ioEx);
                    errorMessage = ioEx.Message;
                }
                catch (System.Exception ex)
                {
                    // Other exceptions are logged and recorded, then rethrown to RunAction; the
                    // finally block still sets the event.
                    ExceptionHandler.LogError(ex);
                    errorMessage = ex.Message;
                    throw;
                }
                finally
                {
                    are.Set();
                }
            }, false, true, true);
            return errorMessage;
        }
        #endregion

        #region - Public Methods -
        /// <summary>
        /// Writes one keyword per line under the single-column header.
        /// </summary>
        public void ExportKRKeywords(List<string> keywords)
        {
            ExportKRKeywords(keywords.ToArray(), true);
        }

        public void ExportKRKeywords(BeidouKRResult[] keywords)
        {
            // Each result becomes a tab-separated row before writing, so the writer only ever
            // handles strings.
            ExportKRKeywords(keywords.Select(x => GetExportKRKeywordLine(x)).ToArray(), false);
        }
        #endregion
    }
}
