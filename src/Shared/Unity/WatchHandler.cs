/*
 * A Unity interception handler that times each intercepted call and appends one tab-separated line
 * per call to a daily text file. Invoke starts a stopwatch, calls the rest of the pipeline and
 * turns a thrown exception into an exception return. In finally it builds the line and appends it
 * under a static lock, so concurrent calls in this process don't interleave their writes.
 * WatchHandlerAttribute puts the handler on a class and creates a new handler each time
 * CreateHandler runs.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Text;
using GarveRel.LocationManagement;
using Microsoft.Practices.Unity.InterceptionExtension;

namespace GarveRel.Shared.Unity
{
    public class WatchHandler : ICallHandler
    {
        /// <summary>
        /// Static because the attribute creates a separate handler each time, while all of them
        /// write to the same file.
        /// </summary>
        static object syncObject = new object();
        string CreatePath(string folder, string fileName)
        {
            return Path.Combine(LocationUtils.GetGenaralUserFolder(folder), fileName);
        }
        string BuildFullPath()
        {
            // The file name is today's date in yyyy-MM-dd form, so a new file starts each day.
            return CreatePath("ServiceWatch", DateTime.Today.ToString("yyyy-MM-dd")+".txt");
        }

        private string BuildMessage(Microsoft.Practices.Unity.InterceptionExtension.IMethodInvocation input, System.DateTime startTimer, System.TimeSpan elapsedTimer)
        {
            var message = new StringBuilder();
            // The first two columns are seconds since midnight at the start and at the end of the
            // call; a call that started at 00:01:30 gives 90 in the first column.
            message.Append((startTimer-DateTime.Today).TotalSeconds).Append("\t")
                   .Append((DateTime.Now-DateTime.Today).TotalSeconds).Append('\t')
                   .Append(elapsedTimer.TotalSeconds).Append('\t')
                   .Append(startTimer).Append('\t')
                   .Append(DateTime.Now).Append('\t');

            // Milliseconds/10 gives hundredths, so an elapsed time of 1.234 s prints as
            // 00:00:01.23.
            message.Append("Execution time was ").Append(string.Format("{0:00}:{1:00}:{2:00}.{3:00}", 
                elapsedTimer.Hours, elapsedTimer.Minutes, elapsedTimer.Seconds, elapsedTimer.Milliseconds/10));
            
            message.Append('\t').Append(input.MethodBase.Name).Append('\t');
            if (input.Arguments.Count > 0)
            {
                for (int index = 0; index < input.Arguments.Count; index++)
                {
                    message.Append(input.Arguments.ParameterName(index)).Append('\t')
                           .Append(input.Arguments[index]).Append('\t');
                }
            }
            message.Append(Environment.NewLine);
            return message.ToString();
        }

        #region ICallHandler Members
        public IMethodReturn Invoke(Microsoft.Practices.Unity.InterceptionExtension.IMethodInvocation input, Microsoft.Practices.Unity.InterceptionExtension.GetNextHandlerDelegate getNext)
        {
            var stopwatch = new Stopwatch();
            stopwatch.Start();
            DateTime currentTime = DateTime.Now;

            try
            {
                // getNext() returns the next handler's delegate, which is invoked with the same
                // input and getNext to continue the chain.
                var newInfo = getNext.Invoke().Invoke(input, getNext);

                if (newInfo.Exception != null)
                {
                    return input.CreateExceptionMethodReturn(newInfo.Exception);
                }
                else
                {
                    return newInfo;
                }

            }
            catch (Exception ex)
            {
                ExceptionHandler.LogError(ex);
                return input.CreateExceptionMethodReturn(ex);
            }
            finally
            {
                stopwatch.Stop();
                try
                {
                    lock (syncObject)
                    {
                        File.AppendAllText(BuildFullPath(),
                                       BuildMessage(input, currentTime, stopwatch.Elapsed),
                                       Encoding.UTF8);
                    }
                }
                catch (Exception error)
                {
                    ExceptionHandler.LogError(error);
                }
            }
        }

        public int Order { get; set; }

        #endregion
    }
    [AttributeUsage(AttributeTargets.Class)]
    public class WatchHandlerAttribute : HandlerAttribute
    {
        public override ICallHandler CreateHandler(Microsoft.Practices.Unity.IUnityContainer container)
        {
            return new WatchHandler();
        }
    }
}
