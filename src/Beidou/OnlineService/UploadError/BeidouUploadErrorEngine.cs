/*
 * Loads a tab-separated error list, embedded as an assembly resource, into a lazily created
 * singleton and turns service error codes into display text. Each usable line has at least four
 * fields: code, type, message and content; shorter or empty lines are skipped. GetErrorMessage
 * looks up a code, falls back to the entry with code 1, and appends the service's own content
 * after a splitter. ChangeLanguage re-reads the resource and refreshes only the content of entries
 * already loaded.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace GarveRel.Beidou.OnlineService.UploadError
{
    public sealed class BeidouUploadErrorEngine
    {
        /// <summary>
        /// Shared lock for creating the singleton and for reloading it in ChangeLanguage.
        /// </summary>
        private static object syncRoot = new object();

        #region Static

        /// <summary>
        /// 当前使用的错误定义list，更新错误后会更换。
        /// </summary>
        private List<BeidouUploadError> list;

        private BeidouUploadErrorEngine()
        {
            if (list == null)
            {
                lock (this)
                {
                    if (list == null)
                        LoadErrors(GetUploadErrorPath());
                }
            }
        }

        private static BeidouUploadErrorEngine instance;
        public static BeidouUploadErrorEngine Instance
        {
            get
            {
                // Double-checked creation: only the first caller that gets the lock builds the
                // engine, and the constructor loads the list.
                if (instance == null)
                {
                    lock (syncRoot)
                    {
                        if (instance == null)
                            instance = new BeidouUploadErrorEngine();
                    }
                }
                return instance;
            }
        }

        /// <summary>
        /// Name of the embedded manifest resource read by both LoadErrors and ReloadErrors.
        /// </summary>
        private static string UPLOAD_ERROR_LIST_PATH_ZH_CN = "GarveRel.Beidou.OnlineService.UploadError.UploadErrorList.zhCN.txt";

        private static readonly char DefaultDelimiter = '\t';

        #endregion

        /// <summary>
        /// 当语言变化的时候，重新读取错误信息文件。
        /// </summary>
        public static void ChangeLanguage()
        {
            // Instance takes syncRoot again inside this block. That works because Monitor locks
            // are re-entrant for the same thread.
            lock (syncRoot)
            {
                BeidouUploadErrorEngine.Instance.ReloadErrors(GetUploadErrorPath());
            }
        }

        #region Levels

        /// <summary>
        /// Each of the three lists is created on first read and holds the single code 9025008; the
        /// other two lists are built the same way.
        /// </summary>
        private static List<long> updateITErrorCode;
        public static List<long> UpdateITErrorCode
        {
            get
            {
                if (updateITErrorCode == null)
                {
                    updateITErrorCode = new List<long>();
                    updateITErrorCode.Add(9025008);
                }
                return updateITErrorCode;
            }
        }

        private static List<long> updateRangeErrorCode;
        public static List<long> UpdateRangeErrorCode
        {
            get
            {
                if (updateRangeErrorCode == null)
                {
                    updateRangeErrorCode = new List<long>();
                    updateRangeErrorCode.Add(9025008);
                }
                return updateRangeErrorCode;
            }
        }

        private static List<long> updateBehaviourErrorCode;
        public static List<long> UpdateBehaviourErrorCode
        {
            get
            {
                if (updateBehaviourErrorCode == null)
                {
                    updateBehaviourErrorCode = new List<long>();
                    updateBehaviourErrorCode.Add(9025008);
                }
                return updateBehaviourErrorCode;
            }
        }

        #endregion

        /// <summary>
        /// 依据code找出改错误类型的定义
        /// </summary>
        /// <param name="code"></param>
        /// <returns></returns>
        public BeidouUploadError GetUploadErrorByCode(int code)
        {
            // With duplicate codes, the first loaded entry wins. An unknown code falls back to the
            // entry with code 1, and the result is null if neither exists.
            BeidouUploadError err = list.FirstOrDefault(candidate => candidate.Code == code);

            //找不到此错误号说明没有实现，取code=1，该错误号的message说明没有实现该错误。
            if (err == null)
                err = list.FirstOrDefault(candidate => candidate.Code == 1);

            return err;
        }

        public string GetErrorMessage(string error)
        {
            // Expects text such as "123\tdetail", which becomes GetErrorMessage(123, "detail");
            // fields after the second are ignored. With fewer than two fields, or a first field
            // that is not an integer, the input is returned unchanged.
            string[] codeMsg = error.Split('\t');
            if (codeMsg.Length < 2)
                return error;

            int errorCode;
            if (int.TryParse(codeMsg[0], out errorCode))
            {
                return GetErrorMessage(errorCode, codeMsg[1]);
            }
            else
            {
                return error;
            }
        }

        /// <summary>
        /// 依据错误码以及错误内容（从接口返回出来的错误信息中通常解析得到）来确定具体的提示
        /// </summary>
        /// <param name="code"></param>
        /// <param name="content"></param>
        /// <returns></returns>
        public string GetErrorMessage(int code, string content)
        {
            // Code -1 bypasses the lookup and returns the content as given.
            if (code == -1)
            {
                return content;
            }

            BeidouUploadError err = GetUploadErrorByCode(code);
            if (err != null)
            {
                //可能变异后的信息
                string msg = err.Content;

                 // The result is the definition's content followed by the splitter and the passed
                 // content. When the passed content is empty, only the definition's content is
                 // returned.
                 if (!String.IsNullOrEmpty(content))
                     msg += SR.Upload_Error_Splitter(string.Empty) + content;

                return msg;
            }

            // Reached only when neither the code nor the fallback code 1 is defined.
            return content;
        }

        private static string GetUploadErrorPath()
        {
            return UPLOAD_ERROR_LIST_PATH_ZH_CN;
        }

        #region Load/Re..

        /// <summary>
        /// 加载UploadError
        /// </summary>
        /// <param name="uploadErrorListPath"></param>
        private void LoadErrors(string uploadErrorListPath)
        {
            // Replaces the list with a new one. If the resource is missing,
            // GetManifestResourceStream returns null and the StreamReader constructor throws. A
            // non-numeric code field makes int.Parse throw a FormatException and stops the load.
            list = new List<BeidouUploadError>();

            Assembly asmj = Assembly.GetExecutingAssembly();
            Stream stream = asmj.GetManifestResourceStream(uploadErrorListPath);
            using (var reader = new StreamReader(stream))
            {
                string line;
                while ((line = reader.ReadLine()) != null)
                {
                    if (!String.IsNullOrEmpty(line))
                    {
                        string[] strs = line.Split(DefaultDelimiter);
                        if (strs.Length >= 4)
                        {
                            BeidouUploadError uploadError = new BeidouUploadError();
                            uploadError.Code = int.Parse(strs[0].Trim());
                            // Type names not in the switch map to System.
                            uploadError.UploadErrorType = GetUploadErrorTypeByString(strs[1].Trim());
                            uploadError.Message = strs[2].Trim();
                            uploadError.Content = strs[3].Trim();
                            list.Add(uploadError);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 重新加载UploadError
        /// </summary>
        /// <param name="uploadErrorListPath"></param>
        private void ReloadErrors(string uploadErrorListPath)
        {
            // Loads the list first if there is none, then matches each line to the existing entry
            // with the same code and overwrites only its Content. Message and type keep their
            // loaded values.
            if (list == null)
                LoadErrors(uploadErrorListPath);

            Assembly asmj = Assembly.GetExecutingAssembly();
            using (var reader = new StreamReader(asmj.GetManifestResourceStream(uploadErrorListPath)))
            {
                // Line like as 7(Code)\tLevel(BeidouUploadErrorType)\tMessage\tContent
                string line;
                while ((line = reader.ReadLine()) != null)
                {
                    if (!String.IsNullOrEmpty(line))
                    {
                        string[] strs = line.Split(DefaultDelimiter);

                        if (strs.Length >= 4)
                        {
                            int code = int.Parse(strs[0].Trim());
                            BeidouUploadError uploadError = list.First(err => err.Code == code);
                            
                            if (uploadError != null)
                            {
                                uploadError.Content = strs[3].Trim();
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Parse Level from string value.
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private BeidouUploadErrorType GetUploadErrorTypeByString(string value)
        {
            switch (value)
            {
                case "System":
                    return BeidouUploadErrorType.System;
                case "Account":
                    return BeidouUploadErrorType.Account;
                case "Plan":
                    return BeidouUploadErrorType.Plan;
                case "Unit":
                    return BeidouUploadErrorType.Unit;
                case "Keyword":
                    return BeidouUploadErrorType.Keyword;
                case "Idea":
                    return BeidouUploadErrorType.Idea;
                case "Report":
                    return BeidouUploadErrorType.Report;
                default:
                    return BeidouUploadErrorType.System;
            }
        }

        #endregion
    }
}
