using System;

namespace GarveRel.Shared.TraceManage
{
    /// <summary>
    /// Singleton that hands the last exception, or the last API error code, to the trace thread
    /// through TraceEvent.
    /// </summary>
    public class ExceptionDump
    {
        public event TraceEventHandler TraceEvent = null;
        public delegate void TraceEventHandler(object obj);

        public enum ErrorType
        {
            Exception = 0,
            APIError = 1,
        }

        private static ExceptionDump instance;
        private static readonly object syncObj = new object();

        private Exception exceptionInfo;

        private ExceptionDump()
        {
        }

        public static ExceptionDump CreateInstance()
        {
            if (instance == null)
            {
                lock (syncObj)
                {
                    if (instance == null)
                        instance = new ExceptionDump();
                }
            }
            return instance;
        }

        public ErrorType ExceptionType { get; private set; }

        public int CurrentErrorCode { get; private set; }

        public string ExUserName { get; private set; }

        /// <summary>
        /// Setting an exception reports it.
        /// </summary>
        public Exception ExceptionInfo
        {
            get { return exceptionInfo; }
            set
            {
                exceptionInfo = value;
                ExceptionType = ErrorType.Exception;
                Notify();
            }
        }

        /// <summary>
        /// Reports an API call that answered with errorCode, for the user userName.
        /// </summary>
        public void ThrowAPIError(int errorCode, string userName)
        {
            CurrentErrorCode = errorCode;
            ExUserName = userName;
            ExceptionType = ErrorType.APIError;
            Notify();
        }

        private void Notify()
        {
            TraceEventHandler handler = this.TraceEvent;
            if (handler != null)
                handler(this);
        }
    }
}
