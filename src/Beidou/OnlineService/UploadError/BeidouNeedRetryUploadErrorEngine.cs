/*
 * Loads a tab-separated table of upload error codes from an embedded resource into a lazily
 * created singleton and answers lookups against it. The constructor reads every well-formed line
 * into a list of errors, each with a code, type, message and content. GetErrorMessage parses
 * "code<tab>detail" strings and joins the listed content with the detail, and NeedRetry treats any
 * listed code as retryable. ChangeLanguage rereads the resource and overwrites only the Content of
 * entries already loaded, matching them by code.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Reflection;
using GarveRel.Beidou.Entity;
using GarveRel.PhoenixManagementObjects.OnlineService;

using GarveRel.SEMObjects;

namespace GarveRel.Beidou.OnlineService.UploadError
{    
    public sealed class BeidouNeedRetryUploadErrorEngine
    {
        /// <summary>
        /// Shared lock for creating the singleton and for ChangeLanguage, so a reload cannot run
        /// while the instance is being built.
        /// </summary>
        private static object syncRoot = new object();
        static readonly char DefaultDelimiter = '\t';
        static string UPLOAD_ERROR_LIST_PATH_ZH_CN = "GarveRel.Beidou.OnlineService.UploadError.NeedRetryUploadErrorList.zhCN.txt";
        private static BeidouNeedRetryUploadErrorEngine instance;
        /// <summary>
        /// Built once by LoadErrors; ReloadErrors changes its entries in place rather than
        /// replacing the list.
        /// </summary>
        private List<BeidouUploadError> list;

        private BeidouNeedRetryUploadErrorEngine()
        {
            if (list == null)
            {
                lock (this)
                {
                    if (list == null)
                    {
                        // On first construction the list is always null, so the resource is read
                        // exactly once here.
                        LoadErrors(GetUploadErrorPath());
                    }
                }
            }
        }

        public static BeidouNeedRetryUploadErrorEngine Instance
        {
            get
            {
                if (instance == null)
                {
                    lock (syncRoot)
                    {
                        // Second check inside the lock so that two threads racing past the outer
                        // check still create only one instance.
                        if (instance == null)
                        {
                            instance = new BeidouNeedRetryUploadErrorEngine();
                        }
                    }
                }
                return instance;
            }
        }

        public static void ChangeLanguage()
        {
            lock (syncRoot)
            {
                // Instance takes syncRoot again inside this lock; Monitor locks are reentrant, so
                // this cannot deadlock.
                Instance.ReloadErrors(GetUploadErrorPath());
            }
        }

        public BeidouUploadError GetUploadErrorByCode(int code)
        {

            // Returns null for an unlisted code; if a code appears twice, the first loaded entry
            // wins.
            BeidouUploadError uploadError = list.FirstOrDefault(err => err.Code == code);

            return uploadError;
        }

        public string GetErrorMessage(string error)
        {
            // For example, "1001<tab>bad name" becomes GetErrorMessage(1001, "bad name"). Fields
            // after the second are ignored, and text with no tab or a non-numeric code is returned
            // unchanged.
            string[] strs = error.Split('\t');
            if (strs.Length >= 2)
            {
                int code;
                if (int.TryParse(strs[0], out code))
                {
                    return GetErrorMessage(code, strs[1]);
                }
            }
            return error;
        }


        public string GetErrorMessage(int code, string content)
        {
            // Code -1 skips the lookup and returns the detail as is.
            if (code == -1)
            {
                return content;
            }
            BeidouUploadError err = GetUploadErrorByCode(code);
            if (err != null)
            {
                string cont = err.Content;
                if (!string.IsNullOrEmpty(content))
                {
                    // For example, a listed code with detail "x" gives Content + splitter + "x",
                    // and an empty detail gives Content alone. An unlisted code falls through and
                    // returns only the detail.
                    cont = cont + SR.Upload_Error_Splitter() + content;
                }
                return cont;
            }
            return content;
        }

        private static string GetUploadErrorPath()
        {
            return UPLOAD_ERROR_LIST_PATH_ZH_CN;
        }

        private void LoadErrors(string uploadErrorListPath)
        {
            list = new List<BeidouUploadError>();
            Assembly assembly = Assembly.GetExecutingAssembly();
            // The name must match the embedded resource's full manifest name; disposing the reader
            // also closes this stream.
            Stream errorListStream = assembly.GetManifestResourceStream(uploadErrorListPath);
            using (StreamReader reader = new StreamReader(errorListStream))
            {
                string text = reader.ReadLine();
                while (text != null)
                {
                    if (!string.IsNullOrEmpty(text))
                    {
                        // Each line holds code, type, message and content in that order. Lines
                        // with fewer than four fields are skipped, and a non-numeric code makes
                        // int.Parse throw, leaving the list partly filled.
                        string[] values = text.Split(DefaultDelimiter);
                        if (values.Length >= 4)
                        {
                            BeidouUploadError error = new BeidouUploadError();
                            error.Code = int.Parse(values[0].Trim());
                            // Any type text not matched in GetUploadErrorTypeByString becomes
                            // System.
                            error.UploadErrorType = GetUploadErrorTypeByString(values[1].Trim());
                            error.Message = values[2].Trim();
                            error.Content = values[3].Trim();
                            list.Add(error);
                        }
                    }
                    text = reader.ReadLine();
                }
            }
        }

        private void ReloadErrors(string uploadErrorListPath)
        {
            // Ensures there are entries to match before the content is updated.
            if (list == null)
            {
                LoadErrors(uploadErrorListPath);
            }
            Assembly assembly = Assembly.GetExecutingAssembly();
            using (StreamReader reader = new StreamReader(assembly.GetManifestResourceStream(uploadErrorListPath)))
            {
                string text = reader.ReadLine();
                while (text != null)
                {
                    if (!string.IsNullOrEmpty(text))
                    {
                        string[] values = text.Split(DefaultDelimiter);
                        if (values.Length >= 4)
                        {
                            int code = int.Parse(values[0].Trim());
                            // First throws when no loaded entry has the code, so every code in the
                            // reloaded resource must already be in the list.
                            BeidouUploadError error = list.First(err => err.Code == code);
                            if (error != null)
                            {
                                // Only Content changes; Code, type and Message keep their
                                // first-load values.
                                error.Content = values[3].Trim();
                            }
                        }
                    }
                    text = reader.ReadLine();
                }
            }
        }

        private BeidouUploadErrorType GetUploadErrorTypeByString(string value)
        {
            // Matching is exact and case-sensitive, so "system" falls to the default.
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

        public bool NeedRetry(int errorCode)
        {
            // Being in the list is the only test; the entry's type and message play no part.
            BeidouUploadError uploadError = GetUploadErrorByCode(errorCode);
            if (uploadError != null)
            {
                return true;
            }
            return false;
        }
        


    }
}
