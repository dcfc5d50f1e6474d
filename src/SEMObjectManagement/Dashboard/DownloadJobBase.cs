/*
 * Downloads the file at Condition.FileUrl over HTTP into a local file in 10 KB chunks, and can
 * resume from Condition.Offset. Start runs DownloadFile, which by default calls ActualDownload,
 * and then runs the cancel callback once more. The constructor takes that cancel callback from a
 * StrategyAction in the container when one is present. A fresh download (offset 0) creates the
 * file and stores its full path in fullNamePath. A resume (offset > 0) writes into that stored
 * path, so it needs an earlier fresh download on the same instance. _length is taken from the
 * first response that reports it and is kept for later calls.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.IO;

namespace GarveRel.SEMObjectManagement.Dashboard
{
    public class DownloadJobBase
    {
        #region 数据
        protected string filePath;
        protected string fullNameFile;
        protected int maxThreadCount = 20;
        protected const string UnitTextKB = "KB";
        /// <summary>
        /// Divisor for the byte-to-KB conversions in GetKB and GetKB2.
        /// </summary>
        protected const float UnitKB = 1024f;
        /// <summary>
        /// Set only by a fresh download, and used as the target file when resuming at a non-zero
        /// offset.
        /// </summary>
        private string fullNamePath = "";
        /// <summary>
        /// Total file size in bytes, where 0 means not known yet. A non-zero value equal to
        /// Condition.Offset makes ActualDownload return at once as already complete.
        /// </summary>
        protected long _length;
        protected string totalFileSize;
        protected long _downloadedLength;
        /// <summary>
        /// Bytes requested per read. A read that returns fewer bytes than this ends the copy loop.
        /// </summary>
        protected const int bufSize = 1024 * 10; //10k          
        protected static long completedLength;
        private object completedLengthLock = new object();

        internal DownloadPreProcess PreProcess
        {
            get;
            set;
        }


        /// <summary>
        /// Static, so it is shared by all jobs. The constructor copies it into filePath, but
        /// ActualDownload replaces filePath with Condition.RequestPara.Path.
        /// </summary>
        public static string DirectoryPath
        {
            get;
            set;
        }




        internal string FullNamePath
        {
            get
            {
                return fullNamePath;
            }
        }

        public DownloadParameter Condition
        {
            get;
            set;
        }

        public bool IsDownloadCompleted
        {
            get;
            set;
        }

        public bool IsCompleted
        {
            get;
            set;
        }

        protected bool IsOverWrite
        {
            get;
            set;
        }

        protected bool RemoveNonexistentObjects
        {
            get;
            set;
        }

        public string Name
        {
            get;
            set;
        }

        /// <summary>
        /// Expected to throw when the job is cancelled. It is called before each chunk and after
        /// DownloadFile in Start, and when null no cancel check is made.
        /// </summary>
        public System.Action CheckThrowCanceledException;

        private ActionContainer downloadAction;

        protected DateTime downloadTime;
        #endregion
        public DownloadJobBase(ActionContainer action)
        {

            downloadAction = action;

            if (action.GetAction<StrategyAction>() != null)
            {
                CheckThrowCanceledException = action.GetAction<StrategyAction>().CheckCanceledException;
            }


            IsDownloadCompleted = false;
            IsOverWrite = true;
            RemoveNonexistentObjects = true;
            filePath = DirectoryPath;
            IsCompleted = false;
            _length = 0;
            _downloadedLength = 0;
            Name = "CommonReport";
        }


        public virtual void ProcessFile()
        {
            IsCompleted = true;
        }


        protected virtual void DownloadFile()
        {


            ActualDownload();

        }

        /// <summary>
        /// Creates the request, optionally asks for a byte range, records the total length, then
        /// copies the response into the file chunk by chunk. Only a loop that finishes without an
        /// exception sets IsDownloadCompleted.
        /// </summary>
        protected void ActualDownload()
        {
            // With no condition or URL it returns silently, and IsDownloadCompleted stays false.
            if (Condition == null || string.IsNullOrEmpty(Condition.FileUrl))
            {
                return;
            }

            HttpWebRequest httpWebRequest = null;
            HttpWebResponse httpWebResponse = null;
            Stream httpReqStream = null;
            BinaryReader binaryReader = null;
            BinaryWriter binaryWriter = null;
            filePath = Condition.RequestPara.Path;
            try
            {
                httpWebRequest = (HttpWebRequest)WebRequest.Create(Condition.FileUrl);
                // This check comes before GetResponse, so nothing is sent when every byte is
                // already on disk.
                if (0 != _length && Condition.Offset == _length)
                {
                    return;
                }
                if (Condition.Offset > 0)
                {
                    // Asks the server for bytes from Offset to the end, e.g. Offset 5000 gives the
                    // range "bytes=5000-".
                    httpWebRequest.AddRange((int)Condition.Offset);
                }
                httpWebResponse = (HttpWebResponse)httpWebRequest.GetResponse();
                // Only the first response sets the length. A ContentLength of 0 returns before any
                // file is created.
                if (0 == _length)
                {
                    if (0 == httpWebResponse.ContentLength)
                    {
                        return;
                    }
                    _length = httpWebResponse.ContentLength;
                    totalFileSize = GetKB(_length);
                }
                httpReqStream = httpWebResponse.GetResponseStream();
                binaryReader = new BinaryReader(httpReqStream);
                // A resume reopens the earlier file. A fresh run creates a file named
                // DownloadTypeName_Name with FileExtension under filePath, and returns its full
                // name.
                if (Condition.Offset > 0)
                {
                    binaryWriter = DownloadTaskUtil.CreateFileWriter(fullNamePath);
                }
                else
                {
                    binaryWriter = DownloadTaskUtil.CreateFileWriter(filePath, Condition.DownloadTypeName + "_" + Name, Condition.FileExtension, out fullNameFile);
                    fullNamePath = fullNameFile;
                }

                // Places the incoming bytes at their own position. On a fresh download this is
                // position 0.
                binaryWriter.Seek((int)Condition.Offset, SeekOrigin.Begin);
                byte[] data;
                // ReadBytes returns a short block only at the end of the stream. For example,
                // 25,000 bytes are read as 10240, 10240 and 4520, and the short third block ends
                // the loop. An exact multiple such as 20480 ends with an empty read, which writes
                // nothing.
                do
                {
                    // A throw here skips the completed flag and goes straight to the finally
                    // block.
                    if (CheckThrowCanceledException != null) //检查取消
                    {
                        CheckThrowCanceledException();

                    }
                    data = null;
                    data = binaryReader.ReadBytes(bufSize);
                    binaryWriter.Write(data);
                    downloadAction.GetAction<DownloadProcessAction>();
                } while (data.Length == bufSize);
                IsDownloadCompleted = true;

                downloadTime = DateTime.Now;
            }
            finally
            {
                // Runs on success and on exceptions alike. Any object still null because an
                // earlier step returned or failed is skipped.
                if (httpWebResponse != null)
                {
                    httpWebResponse.Close();
                }
                if (httpReqStream != null)
                {
                    httpReqStream.Close();
                }
                if (binaryReader != null)
                {
                    binaryReader.Close();
                }
                if (binaryWriter != null)
                {
                    binaryWriter.Close();
                }
            }
        }


        /// <summary>
        /// Rounds to two decimals, e.g. 1536 gives "1.5KB" and 1500 gives "1.46KB".
        /// </summary>
        protected static string GetKB(long bytes)
        {
            return Math.Round((float)(bytes / UnitKB), 2) + UnitTextKB;
        }

        /// <summary>
        /// Truncates instead of rounding, e.g. 1536 gives 1 and 2047 gives 1.
        /// </summary>
        protected static int GetKB2(long bytes)
        {
            return (int)(bytes / UnitKB);
        }



        /// <summary>
        /// The cancel check runs after the download, so a cancellation is still raised when the
        /// download itself ended without one.
        /// </summary>
        public virtual void Start()
        {
            DownloadFile();
            if (CheckThrowCanceledException != null)
            {
                CheckThrowCanceledException();
            }
        }
    }
}
