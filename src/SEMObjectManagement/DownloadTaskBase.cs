/*
 * Base for tasks that fetch a file over HTTP into a local zip file and resume from where an
 * earlier attempt stopped. Start calls DownloadFile, which hands ActualDownload to
 * DownloadTaskUtil.DoDownloadCall along with a callback. Given a retry count, that callback may
 * switch to a newer file URL, and it recomputes the resume offset from the bytes already on disk.
 * ActualDownload stores the total length from the first response, writes the body in 10 KB chunks
 * starting at Condition.Offset, and reports progress through DownloadTaskManager. Calling
 * HasException sets a flag that makes these steps return early without marking the download
 * complete.
 */
using System;

using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Linq;
using GarveRel.SEMObjects;

namespace GarveRel.SEMObjectManagement
{
    public abstract class DownloadTaskBase
    {
        protected const string UnitTextKB = "KB";
        protected const float UnitKB = 1024;
        protected DownloadAllCondition Condition { get; set; }
        protected DownloadAllResult Result { get; set; }
        protected DownloadSignal DownloadTaskSignal { get { return DownloadTaskManager.Instance.DownloadTaskSignal; } }
        public bool IsDownloadCompleted { get; set; }

        protected bool IsOverWrite { get; set; }

        protected bool RemoveNonexistentObjects { get; set; }

        protected const int bufSize = 1024 * 10; //10K
        /// <summary>
        /// Static default folder that each constructor copies into filePath, so changing it later
        /// does not affect tasks that already exist.
        /// </summary>
        public static string _path;
        protected SEMAccountBase account;
        protected SEMUserBase user;
        protected string filePath;
        protected string fullNameFile;
        protected string name;
        protected long _length;//总长度
        protected string totalFileSize;//文件总大小
        protected long _downloadedLength; //已下载的长度
        /// <summary>
        /// Invoked after every chunk and at the end of Start, with no null check, so it must be
        /// assigned before Start runs.
        /// </summary>
        public Action CheckThrowCanceledException;
        protected bool hasException;
        public void HasException()
        {
            this.hasException = true;
        }
        /// <summary>
        /// Copies account and user from the condition when one is given. Starts with an empty
        /// result, overwrite and removal of nonexistent objects switched on, and no bytes counted.
        /// </summary>
        protected DownloadTaskBase(DownloadAllCondition condition)
        {
            Condition = condition;
            if (Condition != null)
            {
                account = condition.Account;
                user = condition.User;
            }
            Result = new DownloadAllResult();
            IsDownloadCompleted = false;
            IsOverWrite = true;
            RemoveNonexistentObjects = true;
            filePath = _path;
            _length = 0;
            _downloadedLength = 0;
        }

        protected virtual void DownloadFile()
        {
            DownloadTaskUtil.DoDownloadCall(this.ActualDownload, (retrials, exceptionMessage) =>
            {
                // On the third retry the URL list is refreshed. When the entry for this download
                // type carries a different MD5 than the one being fetched, the partial file is
                // deleted and the offset and both lengths are reset, so the next attempt downloads
                // the new file from the start.
                if (retrials == 3 && DownloadTaskManager.Instance.TaskPre != null)
                {
                    DownloadTaskManager.Instance.TaskPre.GetAllFilesPath();
                    var md5FileUrl = DownloadTaskManager.Instance.TaskPre.FileUrlDictionary[Condition.DownloadTypeName];
                    // A default pair means no usable entry came back, so the current URL and
                    // partial file are kept.
                    if (!md5FileUrl.Equals(default(KeyValuePair<string, string>)))
                        if (!md5FileUrl.Key.Equals(Condition.Md5))
                        {
                            Condition.FileUrl = md5FileUrl.Value;
                            Condition.Md5 = md5FileUrl.Key;
                            if (!string.IsNullOrEmpty(this.fullNameFile) && File.Exists(this.fullNameFile))
                                File.Delete(this.fullNameFile);
                            this.fullNameFile = null;
                            Condition.Offset = 0;
                            this._length = 0;
                            this._downloadedLength = 0;
                        }
                }
                //计算偏移量
                if (!string.IsNullOrEmpty(this.fullNameFile) && File.Exists(this.fullNameFile))
                {
                    // The resume offset is the file's current size; for example, 20,480 bytes
                    // already written make the next request ask for the range starting at byte
                    // 20,480.
                    FileStream fs = File.Open(this.fullNameFile, FileMode.Open);
                    Condition.Offset = fs.Length;
                    fs.Close();
                }

                if (this.hasException)
                {
                    return;
                }
                // Reports a resume message at the manager's current completed length before the
                // next attempt.
                DownloadTaskManager.Instance.OnProcessChanged(new ProgressChangedArgs((int)DownloadTaskManager.Instance.CompletedLength, 100, SR.ResumeDownload_All));
            });
        }

        protected void ActualDownload()
        {
            // With no condition or no URL there is nothing to fetch, and IsDownloadCompleted stays
            // false.
            if (Condition == null || string.IsNullOrEmpty(Condition.FileUrl))
                return;

            HttpWebRequest httpWebRequest = null;
            HttpWebResponse httpWebResponse = null;
            Stream stream = null;
            BinaryReader binaryReader = null;
            BinaryWriter binaryWriter = null;

            try
            {
                // Creating the request sends nothing yet, so when the offset already equals a
                // known total length the task returns before any network call.
                httpWebRequest = (HttpWebRequest)WebRequest.Create(Condition.FileUrl);
                //下载文件流已经完成，该线程直接退出
                if (0 != _length && Condition.Offset == _length) return;
                //设置下载开始位置
                if (Condition.Offset > 0)
                    httpWebRequest.AddRange((int)Condition.Offset);

                if (this.hasException) return;
                httpWebResponse = (HttpWebResponse)httpWebRequest.GetResponse();
                // Only the first response sets the total length, because a resumed range response
                // reports just the remaining bytes. A zero length throws WebException instead of
                // creating an empty file.
                if (0 == _length)
                {
                    if (0 == httpWebResponse.ContentLength) throw new WebException("Content length is zero");
                    _length = httpWebResponse.ContentLength;
                    totalFileSize = GetKB(this._length);
                }
                // Set from every response, so after a resume it holds only the remaining byte
                // count.
                Result.ContentLength = httpWebResponse.ContentLength;
                if (this.hasException) return;
                stream = httpWebResponse.GetResponseStream();
                if (this.hasException) return;

                binaryReader = new BinaryReader(stream);
                // A resume reopens the file recorded in Result.FullNamePath. A fresh start creates
                // a new zip under filePath, named from the download type, and records its path in
                // both fullNameFile and the result.
                if (Condition.Offset > 0)
                    binaryWriter = DownloadTaskUtil.CreateFileWriter(Result.FullNamePath);//断点续传重复写文件
                else
                {
                    binaryWriter = DownloadTaskUtil.CreateFileWriter(filePath, Condition.DownloadTypeName, "zip", out fullNameFile);
                    Result.FullNamePath = fullNameFile;//full result               
                }
                // Seeking to the offset makes resumed bytes land directly after the ones already
                // on disk.
                binaryWriter.Seek((int)Condition.Offset, SeekOrigin.Begin);
                byte[] data;
                do
                {
                    data = null;
                    // ReadBytes returns fewer than bufSize bytes only at end of stream, which ends
                    // the loop; 25,600 bytes arrive as 10,240, 10,240 and 5,120. When the length
                    // is an exact multiple of bufSize, a final empty read writes nothing and stops
                    // the loop.
                    data = binaryReader.ReadBytes(DownloadTaskBase.bufSize);
                    if (this.hasException) return;
                    binaryWriter.Write(data);
                    // The manager's shared lock keeps progress updates from concurrent tasks
                    // apart. _downloadedLength adds up bytes from every attempt, so the message
                    // shows cumulative KB against the total taken from the first response.
                    lock (DownloadTaskManager.Instance.CompletedObjectLock)
                    {
                        long tempLength = Math.Min(bufSize, data.Length);
                        this._downloadedLength += tempLength;
                        string progressingFileSize = GetKB(this._downloadedLength);
                        if (this.hasException) return;
                        DownloadTaskManager.Instance.OnProcessChanged(new ProgressChangedArgs((int)DownloadTaskManager.Instance.CompletedLength, 100, SR.Downloading_All(progressingFileSize, totalFileSize)));

                    }

                    this.CheckThrowCanceledException();
                } while (data.Length == bufSize);
                // Reached only when the stream ran to its end, so any early return leaves the flag
                // false.
                IsDownloadCompleted = true;
            }
            finally
            {
                // Closing runs on every exit, including early returns and exceptions, so the file
                // is released before a retry reopens it.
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
        /// <summary>
        /// Formats bytes as kilobytes rounded to two places: 1,536 gives "1.5KB".
        /// </summary>
        protected static string GetKB(long bytes)
        {
            return Math.Round(bytes / UnitKB, 2) + UnitTextKB;
        }

        /// <summary>
        /// 返回int类，方便调用ProgressChangedArgs
        /// </summary>
        protected static int GetKB2(long bytes)
        {
            // Truncates to whole kilobytes: 1,536 gives 1.
            return (int)(bytes / UnitKB);
        }
        /// <summary>
        /// The cancel check after the download lets the caller stop the task, and it is skipped
        /// when hasException is set.
        /// </summary>
        public virtual void Start()
        {
            DownloadFile();
            if (this.hasException) return;
            this.CheckThrowCanceledException();
        }

        protected int maxThreadCount = 20;
        private object completedLengthLock = new object();
        protected static long completedLength = 0;
    }
}
