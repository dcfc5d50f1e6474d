/*
 * Downloads one whole-account result file over HTTP into a local zip and gives subclasses helpers
 * for importing it. Start hands ActualDownload to a retry helper when the condition carries a file
 * URL. Each attempt either streams the whole file or resumes from Condition.Offset with an HTTP
 * range request, writing 10 KB blocks and reporting progress text. Between attempts the retry
 * callback measures the partial file to set the resume offset, and may switch to a fresh URL. The
 * hasException flag, set through HasException, is polled between steps so an attempt stops early.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Linq;
using System.Net;
using System.IO;

using GarveRel.SEMObjects;
using GarveRel.Shared;


namespace GarveRel.SEMObjectManagement
{
    /// <summary>
    /// 增量下载类
    /// </summary>
    public abstract class DownloadRecentBase
    {
        protected const string UnitTextKB = "KB"; //单位KB
        protected const float UnitKB = 1024.0f; //单位KB对应的数字
        protected const int bufSize = 1024 * 10;
        /// <summary>
        /// Static and copied into filePath by the constructor, so it must be set before an instance
        /// is created; later changes do not reach existing instances.
        /// </summary>
        public static string DirPath;  //下载保存地址
        public Action<string> RefreshProgress; //刷新进度条
        /// <summary>
        /// Invoked without a null check by ActualDownload and the retry callback, so it must be
        /// assigned before Start.
        /// </summary>
        public Action<string> RefreshProgressText; //刷新进度条文本

        protected SEMAccountBase account;  //整账户对应的账户
        protected SEMUserBase user;

        protected string filePath;  //文件路径
        protected string fullNameFile; //文件路径加名称

        /// <summary>
        /// Taken from the first successful response's Content-Length while it is zero; a resumed
        /// request keeps the earlier value, and the retry callback resets it to zero when the URL
        /// is replaced.
        /// </summary>
        protected long _length;  //文件总长度，注意这个参数在续传时会边
        protected string totalFileSize; //文件总长度的文本描述
        protected long _downloadedLength; //已经下载了二进制的长度
        //续传时，如果覆盖了同名文件，_downloadedLength记录是当前文件的下载长度

        protected Dictionary<SEMObjectDetailType, int> resultLength;  //下载结果文件正确的长度
        protected Dictionary<long, SEMObjectBase> deleteItems;  //需要删除的的对象
        protected Dictionary<long, SEMObjectServerStatus> changedItems;  //需要修改的对象

        protected DownloadAllCondition Condition;
        protected DownloadSignal DownloadTaskSignal
        {
            get { return DownloadRecentManager.Instance.DownloadTaskSignal; }
        }

        protected bool hasException;
        /// <summary>
        /// Sets the flag that ActualDownload and the retry callback test between steps; this class
        /// never clears it, so any later attempt returns at once.
        /// </summary>
        public void HasException()
        {
            hasException = true;
        }
        
        protected DownloadRecentBase(DownloadAllCondition condition)
        {
            resultLength = new Dictionary<SEMObjectDetailType, int>();
            resultLength.Clear();
            resultLength.Add(SEMObjectDetailType.PhoenixKeyword, 13);
            resultLength.Add(SEMObjectDetailType.PhoenixAd, 14);
            resultLength.Add(SEMObjectDetailType.PhoenixCampaign, 15);
            resultLength.Add(SEMObjectDetailType.PhoenixAdGroup, 9);
            resultLength.Add(SEMObjectDetailType.PhoenixSublinkAd, 17);

            Condition = condition;
            if (Condition != null)
            {
                account = condition.Account;
                user = condition.User;
            }
            filePath = DirPath;
            _length = 0;
            _downloadedLength = 0;
            hasException = false;


        }

        /// <summary>
        /// 数据准备工作完成后开始下载
        /// </summary>
        public virtual void Start()
        {
            if (hasDownloadFileTask())
            {
                //下载文件，注意这里默认整账户已经完成，也就是DownloadAllCondition.FileUrl已经回去了
                DownloadFile();
            }
        }

        protected bool hasDownloadFileTask()
        {
            return !string.IsNullOrEmpty(Condition.FileUrl);
        }

        protected int maxThreadCount = 20;
        /// <summary>
        /// Retries ActualDownload. On the third retry, fresh file URLs are fetched and the URL is
        /// replaced when the MD5 has changed, and the partly written file is dropped so the next
        /// attempt starts anew; otherwise the next attempt resumes from the file's size.
        /// </summary>
        protected virtual void DownloadFile()
        {
            DownloadTaskUtil.DoDownloadCall(ActualDownload, (retrials, exceptionMessage) =>
            {
                if (retrials == 3 && DownloadRecentManager.Instance.TaskPre != null) //重试到第3次时,查询新的下载地址
                {
                    DownloadRecentManager.Instance.TaskPre.GetAllFilesPath();
                    var _fileUrlKvp = DownloadRecentManager.Instance.TaskPre.FileUrlDictionary[Condition.DownloadTypeName];

                    // A default pair gives no usable entry, and the URL is switched only when the
                    // MD5 key differs, so an unchanged file keeps resuming.
                    if (!_fileUrlKvp.Equals(default(KeyValuePair<string, string>))
                        && !_fileUrlKvp.Key.Equals(Condition.Md5))
                    {
                        Condition.FileUrl = _fileUrlKvp.Value;
                        Condition.Md5 = _fileUrlKvp.Key;
                        // Zeroing _length makes the next attempt take the total from the new
                        // response, and a null fullNameFile with zero offset sends it down the
                        // new-file path.
                        if (!string.IsNullOrEmpty(fullNameFile) && File.Exists(fullNameFile))
                            File.Delete(fullNameFile);
                        fullNameFile = null;
                        Condition.Offset = 0;
                        _length = 0;
                        _downloadedLength = 0;
                    }

                }

                if (hasException) return;

                // The resume offset is the byte count already on disk, e.g. a 30720-byte file
                // makes the next request ask for bytes from 30720 on and seek the writer there.
                if (!string.IsNullOrEmpty(fullNameFile) && File.Exists(fullNameFile))
                {
                    FileStream fileStream = File.Open(fullNameFile, FileMode.Open);
                    Condition.Offset = fileStream.Length;
                    fileStream.Close();
                }

                if (hasException) return;

                RefreshProgressText(SR.ResumeDownload_All);
            });
        }

        protected void ActualDownload()
        {
            if (null == this.Condition || string.IsNullOrEmpty(this.Condition.FileUrl)) return;
            HttpWebRequest request = null;
            HttpWebResponse response = null;
            Stream stream = null;
            BinaryReader binaryReader = null;
            BinaryWriter fileWriter = null;
            try
            {
                if (hasException) return;
                request = (HttpWebRequest)WebRequest.Create(Condition.FileUrl);
                if (0 != _length && Condition.Offset == _length)
                {
                    //续传,且下载的文件本身是完整，则直接返回
                    return;
                }

                if(Condition.Offset>0)
                    request.AddRange((int)Condition.Offset);

                if (hasException) return;
                response = (HttpWebResponse)request.GetResponse();

                if (0 == _length)
                {
                    // The server sometimes reports a zero length, so this attempt is treated as
                    // failed.
                    if (0 == response.ContentLength)//response.ContentLength != Condition.Length 偶尔会出现0
                    {
                        throw new WebException("Content length is zero");
                    }
                    else
                    {
                        // totalFileSize keeps the text form for progress messages, e.g. 2621440
                        // bytes gives 2560KB.
                        _length = response.ContentLength;
                        totalFileSize = GetKB(_length);
                    }
                }

                if (hasException) return;

                stream = response.GetResponseStream();

                if (hasException) return;
                binaryReader = new BinaryReader(stream);

                // A resume reopens the file named by fullNameFile; a fresh start creates a zip in
                // filePath named after the download type and records its full path in fullNameFile
                // for later resumes.
                if (Condition.Offset > 0)
                {
                    fileWriter = DownloadTaskUtil.CreateFileWriter(fullNameFile);
                }
                else
                {
                    fileWriter = DownloadTaskUtil.CreateFileWriter(filePath, Condition.DownloadTypeName, "zip", out fullNameFile);
                }

                fileWriter.Seek((int)Condition.Offset, SeekOrigin.Begin);

                byte[] buf;
                // BinaryReader.ReadBytes returns fewer bytes than asked only at the end of the
                // stream, so a short block ends the loop; e.g. 25000 bytes arrive as 10240, 10240
                // and 4520, and for an exact multiple a final empty read ends it.
                do
                {
                    buf = null;
                    buf = binaryReader.ReadBytes(bufSize); //读取缓冲块
                    if (hasException) return;
                    fileWriter.Write(buf); //保存数据块 

                    #region 进度条
                    // Runs under the manager's CompletedObjectLock; _downloadedLength grows by
                    // each block's real size, so a 4520-byte last block adds 4520.
                    lock (DownloadRecentManager.Instance.CompletedObjectLock)
                    {
                        long bufLength = Math.Min(bufSize, buf.Length);
                        _downloadedLength += bufLength;

                        var downloadedLength = GetKB(_downloadedLength);
                        if (hasException) return;
                        RefreshProgressText(SR.Downloading_All(downloadedLength, totalFileSize));
                    }
                    #endregion


                    if (hasException) return;

                } while (buf.Length == bufSize);
            }
            finally
            {
                // Closes everything the attempt opened, also on early returns and exceptions, so a
                // retry can reopen the file.
                if (null != response)
                    response.Close();
                if (null != stream)
                    stream.Close();
                if (null != binaryReader)
                    binaryReader.Close();
                if (null != fileWriter)
                    fileWriter.Close();
            }
        }

        protected static string GetKB(long bytes)
        {
            // Divides by 1024 and rounds to two decimals, e.g. 1536 bytes gives 1.5KB and 1000
            // gives 0.98KB.
            return Math.Round(bytes / UnitKB, 2) + UnitTextKB; //除KB, 2位小数
        }

        protected bool ValidResult(string[] result, SEMObjectDetailType type)
        {
            // Fewer columns than the type's minimum fails and logs each value of the row; extra
            // columns are accepted.
            if (null == result || result.Count() < resultLength[type])
            {
                if (null == result)
                {
                    LogUtil.Error("整账户文件格式不正确");
                }
                else
                {
                    LogUtil.Error("整账户文件列数不正确，只有 " + result.Count() + " 列");
                    foreach (var item in result)
                    {
                        LogUtil.Error("分别是： " + item);
                    }
                }
                return false;
            }
            return true;
        }

        protected void TryGetServerStatus(IEnumerable<SEMObjectBase> items)
        {
            SEMObjectServerStatus status = SEMObjectServerStatus.Nothing;
            // Items with no entry in changedItems keep their current ServerStatus.
            foreach (var item in items)
            {
                if (changedItems.TryGetValue(item.ID, out status))
                {
                    item.ServerStatus = status;
                }
            }
        }

        protected bool ValidObject(long itemID)
        {
            // An item counts only when it is not marked for deletion and has a recorded change; a
            // delete entry wins over a change entry.
            if (deleteItems.ContainsKey(itemID))
            {
                return false;
            }
            if (!changedItems.ContainsKey(itemID))
            {
                return false;
            }
            return true;
        }

        protected abstract void ImportFile();
    }
}
