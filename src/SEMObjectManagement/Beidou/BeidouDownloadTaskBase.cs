/*
 * Downloads one account file over HTTP into the folder named by the static _path, retrying through
 * DownloadTaskUtil.DoDownloadCall. Before each retry, the condition's Offset is set to the size of
 * the partial file, and the next attempt asks for the bytes from that point and writes them at
 * that position. The total length comes from the first response and is used both to detect a
 * finished file and to report sizes in KB. Progress goes to the shared BeidouDownloadTaskManager
 * under its completion lock. HasException stops the transfer at its next check, and
 * CheckThrowCanceledException is invoked after every block, so it must be set before Start.
 */
using System;
using System.IO;
using System.Net;

using GarveRel.SEMObjects;

namespace GarveRel.SEMObjectManagement.Beidou
{
    /// <summary>
    /// Base of a Beidou account download: fetches the account file, resuming from the length
    /// already on disk, and reports progress through BeidouDownloadTaskManager; subclasses
    /// import the downloaded file.
    /// </summary>
    public abstract class BeidouDownloadTaskBase
    {
        protected const string UnitTextKB = "KB";
        protected const float UnitKB = 1024;
        /// <summary>
        /// Each read asks for 10240 bytes; a shorter read is taken as the end of the stream.
        /// </summary>
        protected const int bufSize = 1024 * 10; //10K

        /// <summary>
        /// The whole of the download's progress: the completed length is reported out of 100.
        /// </summary>
        protected const int HUNDRED = 100;

        /// <summary>
        /// The folder the downloaded files go to.
        /// </summary>
        public static string _path;

        protected BeidouDownloadAllCondition Condition { get; set; }
        protected BeidouDownloadAllResult Result { get; set; }
        public bool IsDownloadCompleted { get; set; }

        protected SEMAccountBase account;
        protected SEMUserBase user;
        protected string filePath;
        protected string fullNameFile;
        protected long _length;
        protected string totalFileSize;
        protected long _downloadedLength;
        public Action CheckThrowCanceledException;
        protected bool hasException;

        protected BeidouDownloadTaskBase(BeidouDownloadAllCondition condition)
        {
            Condition = condition;
            if (Condition != null)
            {
                account = condition.Account;
                user = condition.User;
            }
            Result = new BeidouDownloadAllResult();
            IsDownloadCompleted = false;
            // filePath copies _path at construction, so changing _path later does not move the
            // file of an existing task.
            filePath = _path;
            _length = 0;
            _downloadedLength = 0;
        }

        public void HasException()
        {
            this.hasException = true;
        }

        /// <summary>
        /// Downloads the account file; subclasses import it afterwards.
        /// </summary>
        public virtual void Start()
        {
            // The base class only downloads. ImportFile is never called here, so a subclass that
            // imports must call it itself.
            DownloadFile();
        }

        protected virtual void DownloadFile()
        {
            DownloadTaskUtil.DoDownloadCall(this.ActualDownload, (retrials, exceptionMessage) =>
            {
                // The next attempt resumes after the bytes already written.
                if (!string.IsNullOrEmpty(this.fullNameFile) && File.Exists(this.fullNameFile))
                {
                    using (FileStream fs = File.Open(this.fullNameFile, FileMode.Open))
                    {
                        Condition.Offset = fs.Length;
                    }
                }
                if (this.hasException)
                {
                    return;
                }
                // The retry report shows the manager's overall completed length out of 100 with
                // the resume message. Nothing is reported once an exception has been flagged.
                BeidouDownloadTaskManager.Instance.OnProcessChanged(new ProgressChangedArgs((int)BeidouDownloadTaskManager.Instance.CompletedLength, 100, SR.ResumeDownload_All));
            });
        }

        protected void ActualDownload()
        {
            if (Condition == null || string.IsNullOrEmpty(Condition.FileUrl))
                return;
            HttpWebRequest httpWebRequest = null;
            HttpWebResponse httpWebResponse = null;
            Stream stream = null;
            BinaryReader binaryReader = null;
            BinaryWriter binaryWriter = null;
            try
            {
                httpWebRequest = (HttpWebRequest)WebRequest.Create(Condition.FileUrl);
                // The whole file is already on disk.
                if (0 != _length && Condition.Offset == _length) return;
                // Only a positive offset asks the server for a byte range starting at that offset.
                if (Condition.Offset > 0)
                    httpWebRequest.AddRange((int)Condition.Offset);
                if (this.hasException) return;
                httpWebResponse = (HttpWebResponse)httpWebRequest.GetResponse();
                // The total length comes from the first response; later ranged responses give
                // only the remaining bytes.
                if (0 == _length)
                {
                    // A response with zero content length is treated as a failure rather than as
                    // an empty file.
                    if (0 == httpWebResponse.ContentLength) throw new WebException("Content length is zero");
                    _length = httpWebResponse.ContentLength;
                    totalFileSize = GetKB(this._length);
                }
                Result.ContentLength = httpWebResponse.ContentLength;
                if (this.hasException) return;
                stream = httpWebResponse.GetResponseStream();
                binaryReader = new BinaryReader(stream);
                // A resumed attempt reopens the file that the first attempt recorded in
                // Result.FullNamePath. Only an attempt at offset zero creates a new zip file name
                // and records it.
                if (Condition.Offset > 0)
                    binaryWriter = DownloadTaskUtil.CreateFileWriter(Result.FullNamePath);
                else
                {
                    binaryWriter = DownloadTaskUtil.CreateFileWriter(filePath, Condition.DownloadTypeName, "zip", out fullNameFile);
                    Result.FullNamePath = fullNameFile;
                }
                // Seeking to the offset places new bytes after the ones kept on disk; for example,
                // with 20480 bytes already written, the next block is written at position 20480.
                binaryWriter.Seek((int)Condition.Offset, SeekOrigin.Begin);
                byte[] data;
                do
                {
                    data = binaryReader.ReadBytes(bufSize);
                    if (this.hasException) return;
                    binaryWriter.Write(data);
                    lock (BeidouDownloadTaskManager.Instance.CompletedObjectLock)
                    {
                        // Math.Min with data.Length counts the bytes actually read, so a final
                        // short block of 300 bytes adds 300, not 10240.
                        this._downloadedLength += Math.Min(bufSize, data.Length);
                        if (this.hasException) return;
                        BeidouDownloadTaskManager.Instance.OnProcessChanged(new ProgressChangedArgs((int)BeidouDownloadTaskManager.Instance.CompletedLength, 100, SR.Downloading_All(GetKB(this._downloadedLength), totalFileSize)));
                    }
                    this.CheckThrowCanceledException();
                } while (data.Length == bufSize);
                // This line is reached only when the loop ends normally. An early return on
                // hasException, or a thrown exception, leaves IsDownloadCompleted false.
                IsDownloadCompleted = true;
            }
            finally
            {
                // The finally block closes whatever was opened, including after the early returns
                // inside the try.
                if (httpWebResponse != null)
                    httpWebResponse.Close();
                if (stream != null)
                    stream.Close();
                if (binaryReader != null)
                    binaryReader.Close();
                if (binaryWriter != null)
                    binaryWriter.Close();
            }
        }

        protected abstract void ImportFile();

        protected static string GetKB(long bytes)
        {
            // Divides by 1024 and rounds to two places; for example, 15360 bytes gives 15KB and
            // 1536 bytes gives 1.5KB.
            return Math.Round(bytes / UnitKB, 2) + UnitTextKB;
        }
    }
}
