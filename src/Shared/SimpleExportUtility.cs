/*
 * Writes sequences of lines to a text stream while a progress form runs on a separate thread, and
 * wraps the creation of a Unicode file around a caller's writing callback. Export drives
 * LoadingTool: it sets the maximum to the line count, then refreshes progress every step lines and
 * again at the last line. ExportToFile opens the file and hands the writer to the callback. It
 * reports IO failures through the out message and logs and rethrows any other exception.
 */
using System.IO;
using System.Collections.Generic;
using System.Linq;
using System;
using GarveRel.Shared;

namespace GarveRel.Shared
{
    public static class SimpleExportUtility
    {
        
        public static void Export(string message, StreamWriter sw, IEnumerable<string> lines)
        {
            Export(message, sw, lines, 100);
        }
        public static void Export(string message, StreamWriter sw, IEnumerable<string> lines, int step)
        {
            // Null or empty input, or a step that is not positive, returns without writing
            // anything; the step check also keeps the modulo below from dividing by zero. Count()
            // enumerates the sequence, here and again on the next line.
            if ((lines == null) || (lines.Count() == 0) || (step <= 0))
            {
                return;
            }
            int count = lines.Count();
            Func<ProgressForm> _funcCreateLoadingForm = (() =>
            {
                ProgressForm form = new ProgressForm(message);
                form.SetCancelButtonVisible(false);
                return form;
            });
            using (LoadingTool<ProgressForm> ltInstance = new LoadingTool<ProgressForm>(_funcCreateLoadingForm))
            {
                ltInstance.LoadingForm.SetMaxProgress(count);
                ltInstance.LoadingForm.RefreshProgress(null, 0);
                int index = 0;
                foreach(var line in lines)
                {
                    sw.WriteLine(line);
                    index ++;
                    // With count 250 and step 100, progress refreshes at 100, 200 and 250; the
                    // second test makes sure the bar ends full.
                    if ((index % step) == 0 || (index == count))
                    {
                        ltInstance.LoadingForm.RefreshProgress(null, index);
                    }
                }
            }
        }

        const string COL_SPLIT_TAB = "\t";
        public static void ExportToFile(string path, Action<StreamWriter> callback, out string errorMessage)
        {
            errorMessage = string.Empty;
            if (callback == null)
            {
                return;
            }
            try
            {
                using (FileStream fs = new FileStream(path, FileMode.Create, FileAccess.Write))
                {
                    if (fs.CanWrite)
                    {
                        using (var sw = new StreamWriter(fs, System.Text.Encoding.Unicode))
                        {
                            callback(sw);
                        }
                    }
                }   
            }
            catch(IOException ie)
            {
                ExceptionHandler.LogError(ie);
                errorMessage = SR.CreateFileError(path);
            }
            catch(Exception e)
            {
                ExceptionHandler.LogError(e);
                errorMessage = e.Message;
                throw;
            }
        }
        public static string ConcatColumnsText(params string[] allText)
        {
            return string.Join(COL_SPLIT_TAB, allText);
        }
    }
}
