using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace GarveRel.PhoenixManagementObjects
{
    /// <summary>
    /// Singleton holding the Phoenix error definitions, read from an embedded tab-separated list
    /// (code, level, message, text per line), that turns service error codes into display texts.
    /// Without the list every lookup falls back to the text it is given.
    /// </summary>
    public sealed class PhoenixUploadErrorEngine
    {
        private static object syncRoot = new object();

        private static PhoenixUploadErrorEngine instance;

        /// <summary>
        /// Manifest resource name of the error list.
        /// </summary>
        private const string UPLOAD_ERROR_LIST_PATH = "GarveRel.PhoenixManagementObjects.UploadErrorList.txt";

        private const char DefaultDelimiter = '\t';

        /// <summary>
        /// Code of the general error, used for codes the list does not name.
        /// </summary>
        private const int GeneralErrorCode = 1;

        private List<PhoenixUploadError> uploadErrors;

        private PhoenixUploadErrorEngine()
        {
            uploadErrors = LoadErrors(UPLOAD_ERROR_LIST_PATH);
        }

        public static PhoenixUploadErrorEngine Instance
        {
            get
            {
                if (instance == null)
                {
                    lock (syncRoot)
                    {
                        if (instance == null)
                            instance = new PhoenixUploadErrorEngine();
                    }
                }
                return instance;
            }
        }

        /// <summary>
        /// Reads the error list again, for the texts of the new language.
        /// </summary>
        public static void ChangeLanguage()
        {
            lock (syncRoot)
            {
                Instance.uploadErrors = LoadErrors(UPLOAD_ERROR_LIST_PATH);
            }
        }

        /// <summary>
        /// The definition of code, else that of the general error; null when neither is listed.
        /// </summary>
        public PhoenixUploadError GetUploadErrorByCode(int code)
        {
            PhoenixUploadError err = uploadErrors.FirstOrDefault(e => e.Code == code);
            if (err == null)
                err = uploadErrors.FirstOrDefault(e => e.Code == GeneralErrorCode);
            return err;
        }

        /// <summary>
        /// error is "code\tcontent"; anything else is returned as it is.
        /// </summary>
        public string GetErrorMessage(string error)
        {
            string[] codeMsg = error.Split(DefaultDelimiter);
            if (codeMsg.Length < 2)
                return error;

            int errorCode;
            if (int.TryParse(codeMsg[0], out errorCode))
                return GetErrorMessage(errorCode, codeMsg[1]);
            return error;
        }

        /// <summary>
        /// The text of code followed by content; code -1 stands for content alone.
        /// </summary>
        public string GetErrorMessage(int code, string content)
        {
            if (code == -1)
                return content;

            PhoenixUploadError err = GetUploadErrorByCode(code);
            if (err != null)
            {
                if (String.IsNullOrEmpty(content))
                    return err.Content;
                return err.Content + " " + content;
            }
            return content;
        }

        private static List<PhoenixUploadError> LoadErrors(string uploadErrorListPath)
        {
            List<PhoenixUploadError> errors = new List<PhoenixUploadError>();
            Stream stream = Assembly.GetExecutingAssembly().GetManifestResourceStream(uploadErrorListPath);
            if (stream == null)
                return errors;

            using (var reader = new StreamReader(stream))
            {
                string line;
                while ((line = reader.ReadLine()) != null)
                {
                    string[] strs = line.Split(DefaultDelimiter);
                    int code;
                    if (strs.Length >= 4 && int.TryParse(strs[0].Trim(), out code))
                    {
                        PhoenixUploadErrorType type;
                        if (!Enum.TryParse(strs[1].Trim(), out type))
                            type = PhoenixUploadErrorType.System;
                        errors.Add(new PhoenixUploadError
                        {
                            Code = code,
                            UploadErrorType = type,
                            Message = strs[2].Trim(),
                            Content = strs[3].Trim()
                        });
                    }
                }
            }
            return errors;
        }
    }
}
