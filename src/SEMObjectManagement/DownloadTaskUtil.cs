/*
 * Static helpers for the download tasks. Most converters turn text fields from downloaded files
 * into typed values, treating an empty field or "-" as missing. Arrays are split on "||" (or "|"
 * for the Beidou variants) and the properties inside an item on "**". Other helpers split lines
 * into fields, with or without honouring quotes, check a file's MD5, extract zip archives, create
 * output files, add up remote file sizes and retry a download call. File creation is serialized
 * through SingletonLock. The Dashboard Configeration class at the end holds process-wide static
 * settings with no locking.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using System.Xml.Serialization;
using System.Net;
using System.IO;
using System.Security.Cryptography;
using System.Threading;

using GarveRel.SEMObjects;
using GarveRel.Shared;
using GarveRel.LocationManagement;

namespace GarveRel.SEMObjectManagement
{
    public class DownloadTaskUtil
    {
        #region Constants

        /// <summary>
        /// An empty field or "-" counts as missing in most converters below; ConvertString2String
        /// and the Beidou string converters do not treat "-" that way.
        /// </summary>
        private const string INVALIABLE = "-";
        /// <summary>
        /// "||" separates array items and "**" separates the properties within one item, as in
        /// "1**8**18||2**9**17".
        /// </summary>
        private const string ARRAY_SEPERATOR = "||";
        private const string BEIDOU_ARRAY_SEPERATOR = "|";
        private const string PROPERTY_SEPERATOR = "**";

        /// <summary>
        /// DoDownloadCall makes at most TimeoutRetryTimes + 1 = 6 attempts, sleeping
        /// WaitMSecOnTimeoutException ms before each retry.
        /// </summary>
        private const int WaitMSecOnTimeoutException = 100;
        private const int TimeoutRetryTimes = 5;

        /// <summary>
        /// Held while a file name is chosen and the file is created, so two threads creating files
        /// at once cannot pick the same name.
        /// </summary>
        private static readonly object SingletonLock = new object();

        #endregion

        # region 解析账户级临时数据
        public static Dictionary<long, Int32> lastAccountDownloadMilliSecond;
        public static Dictionary<long, Int32> lastAccountDownloadMilliSecondForBeidou;
        #endregion

        #region ParseColumn

        //转换方法
        private static Converter<string, double> DoubleConvert = new Converter<string, double>(delegate(string v)
        { double r; return double.TryParse(v, out r) ? r : -1; });

        /// <summary>
        /// Like DoubleConvert above, intConvert and LongConvert map an item that won't parse to -1
        /// instead of throwing, so an array keeps its length and positions.
        /// </summary>
        private static Converter<string, int> intConvert = new Converter<string, int>(delegate(string v)
        { int r; return int.TryParse(v, out r) ? r : -1; });

        private static Converter<string, long> LongConvert = new Converter<string, long>(delegate(string v)
        { long r; return long.TryParse(v, out r) ? r : -1; });

        /// <summary>
        /// 账户级别数据返回数组时，每个数据之间的分割符是"||"
        /// 但是数据编辑内部的数据存储采用"\a"(7)
        /// </summary>
        public static string ParseArrayInFile(string input)
        {
            return input.Replace(ARRAY_SEPERATOR, "\a");
        }

        /// <summary>
        /// Each "||" item is split on "**" into weekDay, startHour and endHour:
        /// "1**8**18||2**9**17" gives (1,8,18) and (2,9,17). An item without exactly three parts
        /// still adds a ScheduleType with default values, and a part that won't parse leaves its
        /// field unset. Hours are parsed as long and cast to int.
        /// </summary>
        public static com.phoenix.v2.ScheduleType[] GetSchedule(string scheduleString)
        {
            if (string.IsNullOrEmpty(scheduleString) || scheduleString.Equals(INVALIABLE)) { return null; }
            List<com.phoenix.v2.ScheduleType> scheduleList = new List<com.phoenix.v2.ScheduleType>();
            string[] scheduleData = scheduleString.Split(new string[] { ARRAY_SEPERATOR }, StringSplitOptions.RemoveEmptyEntries);
            foreach (string item in scheduleData)
            {
                com.phoenix.v2.ScheduleType scheduleType
                   = new com.phoenix.v2.ScheduleType();
                string[] dataArray = item.Split(new string[] { PROPERTY_SEPERATOR }, StringSplitOptions.RemoveEmptyEntries);
                if (dataArray.Count() == 3)
                {
                    int wday;
                    if (int.TryParse(dataArray[0], out wday))
                    { scheduleType.weekDay = wday; }
                    long stime;
                    if (long.TryParse(dataArray[1], out stime))
                    { scheduleType.startHour = (int)stime; }
                    long etime;
                    if (long.TryParse(dataArray[2], out etime))
                    { scheduleType.endHour = (int)etime; }
                }
                scheduleList.Add(scheduleType);
            }
            return scheduleList.ToArray();
        }

        /// <summary>
        /// Each item has the form "time**flag". The time part is split on spaces and colons, and
        /// its tokens are expected in this order: weekday, month, day, hour, minute, second, one
        /// unused token, year. Fewer than eight tokens throws IndexOutOfRangeException. An item
        /// without exactly two parts still adds an OfflineTimeType with default values.
        /// </summary>
        public static com.phoenix.v2.OfflineTimeType[] GetBudgetOfflineTime(string budgetOfflineTimeString)
        {
            if (string.IsNullOrEmpty(budgetOfflineTimeString) || budgetOfflineTimeString.Equals(INVALIABLE)) { return null; }
            List<com.phoenix.v2.OfflineTimeType> offlineTimeList = new List<com.phoenix.v2.OfflineTimeType>();
            string[] offlineTimeArray
                = budgetOfflineTimeString.Split(new string[] { ARRAY_SEPERATOR }, StringSplitOptions.RemoveEmptyEntries);
            foreach (string item in offlineTimeArray)
            {
                com.phoenix.v2.OfflineTimeType offlineTimeType
                    = new com.phoenix.v2.OfflineTimeType();
                string[] dataArray = item.Split(new string[] { PROPERTY_SEPERATOR }, StringSplitOptions.RemoveEmptyEntries);
                if (dataArray.Count() == 2)
                {
                    int flag;
                    if (int.TryParse(dataArray[1], out flag))
                    {
                        offlineTimeType.flag = flag;
                    }
                    //Sat, 25 Oct 2008 15:38:15 GMT
                    string[] timeArr = dataArray[0].Split(new char[] { ' ', ':' }, StringSplitOptions.RemoveEmptyEntries);
                    // Reorders the tokens into the "weekday, day month year hh:mm:ss GMT" form.
                    // Convert.ToDateTime reads the GMT suffix and returns local time, and
                    // ConvertTimeToUtc then turns it back into UTC for the time field.
                    string timeStr = string.Format("{0}, {1} {2} {3} {4}:{5}:{6} GMT",
                        timeArr[0], timeArr[2], timeArr[1], timeArr[7], timeArr[3], timeArr[4], timeArr[5]);
                    DateTime dtime = Convert.ToDateTime(timeStr);
                    offlineTimeType.time = TimeZoneInfo.ConvertTimeToUtc(dtime);
                }
                offlineTimeList.Add(offlineTimeType);
            }
            return offlineTimeList.ToArray();
        }

        /// <summary>
        /// 解析csv文件
        /// </summary>
        public static string[] ParseCSV(string input, char seperator)
        {
            // Splits a line on seperator and honours double quotes; it returns null for null or
            // empty input. "\"x\ty\"\tz" gives ["x\ty", "z"], because the tab inside the quotes
            // stays part of the field.
            string[] tokens = null;
            if (string.IsNullOrEmpty(input)) { return tokens; }
            bool isLastQuote = false;
            string sb = "";
            List<string> arrayList = new List<string>();
            for (int i = 0; i < input.Length; i++)
            {
                if (input[i] == '\"')
                {
                    // Inside quotes, a quote looks at the next character. Another quote adds one
                    // literal quote. A separator or the end of input closes the field. Any other
                    // character is skipped, and the field stays in quoted mode.
                    if (isLastQuote)
                    {
                        i++;
                        if (i >= input.Length)
                        {
                            arrayList.Add(sb);
                            sb = "";
                            isLastQuote = false;
                            break;
                        }
                        if (input[i] == '\"')
                        {
                            sb += input[i];
                            continue;
                        }
                        if (input[i] == seperator)//子栏位结束
                        {
                            arrayList.Add(sb);
                            sb = "";
                            isLastQuote = false;
                            continue;
                        }
                        continue;
                    }
                    else { isLastQuote = true; }
                }
                else
                {
                    if (input[i] == seperator)
                    {
                        if (isLastQuote)//引用中的逗号
                        {
                            sb += input[i];
                        }
                        else
                        {
                            // Only unquoted fields have "-" turned into an empty string, so
                            // "a\t-\tb" gives ["a", "", "b"] while a quoted "-" stays as it is.
                            if (sb == "-") { sb = string.Empty; }
                            arrayList.Add(sb);
                            sb = "";
                            isLastQuote = false;
                            continue;
                        }
                    }
                    else { sb += input[i]; }
                }
                // Adds the last field when the final character is read. Because a separator step
                // continues before reaching this check, "a\t" gives ["a"] with no trailing empty
                // field.
                if (i >= input.Length - 1)
                {
                    if (sb == "-") { sb = string.Empty; }
                    arrayList.Add(sb);
                }
            }
            return arrayList.ToArray();
        }

        /// <summary>
        /// A plain split with no quote handling, so empty fields are kept; returns null for null or
        /// empty input.
        /// </summary>
        public static string[] ParseBeidouCSV(string input, string seperator)
        {
            string[] tokens = null;
            if (string.IsNullOrEmpty(input)) { return tokens; }

            return input.Split(new string[] { seperator }, StringSplitOptions.None);
        }

        /// <summary>
        /// Returns null, not a sentinel, for an empty field, "-" or text that won't parse, and it
        /// logs nothing.
        /// </summary>
        public static long? ConvertString2Long(string value)
        {
            long returnValue = 0;
            return string.IsNullOrEmpty(value) || value.Equals(INVALIABLE) ? new long?() :
                (long.TryParse(value, out returnValue) ? new long?(returnValue) : new long?());
        }

        /// <summary>
        /// Missing or unparsable input gives 0, so a real 0 can't be told apart from a missing
        /// value; ConvertString2Double below works the same way.
        /// </summary>
        public static float ConvertString2Float(string value)
        {
            float returnValue = 0;
            return (!string.IsNullOrEmpty(value) && !value.Equals(INVALIABLE) && float.TryParse(value, out returnValue)) ? returnValue : 0;
        }

        public static double ConvertString2Double(string value)
        {
            double returnValue = 0;
            return (!string.IsNullOrEmpty(value) && !value.Equals(INVALIABLE) && double.TryParse(value, out returnValue)) ? returnValue : 0;
        }

        /// <summary>
        /// Empty items are dropped, so "a||||b" gives ["a", "b"]; a missing field gives null, not
        /// an empty array.
        /// </summary>
        public static string[] ConvertString2StrArray(string value)
        {
            if (string.IsNullOrEmpty(value) || value.Equals(INVALIABLE)) { return null; }
            string[] array = value.Split(new string[] { ARRAY_SEPERATOR }, StringSplitOptions.RemoveEmptyEntries);
            return array;
        }

        public static string[] ConvertString2StrArray_Beidou(string value)
        {
            if (string.IsNullOrEmpty(value) || value.Equals(INVALIABLE)) { return null; }
            string[] array = value.Split(new string[] { BEIDOU_ARRAY_SEPERATOR }, StringSplitOptions.RemoveEmptyEntries);
            return array;
        }

        /// <summary>
        /// DateTime.TryParse uses the current thread's culture, so the same text can give different
        /// results on threads set to different cultures.
        /// </summary>
        public static DateTime? ConvertString2DateTime(string value)
        {
            if (string.IsNullOrEmpty(value) || value.Equals(INVALIABLE)) { return null; }
            DateTime dtime;
            return DateTime.TryParse(value, out dtime) ? dtime : new DateTime?();
        }

        /// <summary>
        /// Accepts exactly eight digits in the form yyyyMMdd. Digits that form an impossible date,
        /// such as month 13, make the DateTime constructor throw instead of returning null.
        /// </summary>
        public static DateTime? Beidou_ConvertString2DateTime(string value)
        {
            if (string.IsNullOrEmpty(value) || value.Equals(INVALIABLE)) { return null; }
            int year = 0;
            int month = 0;
            int day = 0;
            // 解析北斗日期
            if (value.Length == 8
                && int.TryParse(value.Substring(0, 4), out year)
                && int.TryParse(value.Substring(4, 2), out month)
                && int.TryParse(value.Substring(6, 2), out day))
            {
                DateTime dtime = new DateTime(year, month, day);
                return dtime;
            }
            else
            {
                LogUtil.Error("时间解析错误！！");
            }
            return null;
        }

        /// <summary>
        /// Unlike empty items, items that won't parse are kept as -1: "1||x||3" gives [1, -1, 3].
        /// ConvertString2IntArray below works the same way.
        /// </summary>
        public static double[] ConvertString2DoubleArray(string value)
        {
            if (string.IsNullOrEmpty(value) || value.Equals(INVALIABLE)) { return null; }
            string[] array = value.Split(new string[] { ARRAY_SEPERATOR }, StringSplitOptions.RemoveEmptyEntries);
            //宽转换方法
            return Array.ConvertAll<string, double>(array, DoubleConvert);
        }

        public static int[] ConvertString2IntArray(string value)
        {
            if (string.IsNullOrEmpty(value) || value.Equals(INVALIABLE)) { return null; }
            string[] array = value.Split(new string[] { ARRAY_SEPERATOR }, StringSplitOptions.RemoveEmptyEntries);
            //宽转换方法
            return Array.ConvertAll<string, int>(array, intConvert);
        }

        public static int[] ConvertString2IntArray_Beidou(string value)
        {
            // The Beidou variants split on "|" and also treat the text "null", in any letter case,
            // as missing.
            if (string.IsNullOrEmpty(value) || value.Equals(INVALIABLE) || value.ToLower().Equals("null")) { return null; }
            string[] array = value.Split(new string[] { BEIDOU_ARRAY_SEPERATOR }, StringSplitOptions.RemoveEmptyEntries);
            //宽转换方法
            return Array.ConvertAll<string, int>(array, intConvert);
        }

        public static long[] ConvertString2LongArray_Beidou(string value)
        {
            if (string.IsNullOrEmpty(value) || value.Equals(INVALIABLE) || value.ToLower().Equals("null")) { return null; }
            string[] array = value.Split(new string[] { BEIDOU_ARRAY_SEPERATOR }, StringSplitOptions.RemoveEmptyEntries);
            //宽转换方法
            return Array.ConvertAll<string, long>(array, LongConvert);
        }

        /// <summary>
        /// Unlike ConvertString2Long, an unparsable value is logged as an error before null is
        /// returned.
        /// </summary>
        public static int? ConvertString2Int(string value)
        {
            if (string.IsNullOrEmpty(value) || value.Equals(INVALIABLE)) { return null; }
            int returnValue;
            if (int.TryParse(value, out returnValue)) { return returnValue; }
            LogUtil.Error("ConvertString2Int：转化出错:" + value);
            return null;
        }

        /// <summary>
        /// bool.TryParse accepts only "true" or "false" in any case, with optional surrounding
        /// whitespace, so "1" or "0" is logged and returns null.
        /// </summary>
        public static bool? ConvertString2Bool(string value)
        {
            if (string.IsNullOrEmpty(value) || value.Equals(INVALIABLE)) { return null; }
            bool returnValue;
            if (bool.TryParse(value, out returnValue)) { return returnValue; }
            LogUtil.Error("ConvertString2Bool：转化出错:" + value);
            return null;
        }

        /// <summary>
        /// Only null or empty becomes string.Empty; "-" is returned unchanged.
        /// </summary>
        public static string ConvertString2String(string value)
        {
            if (string.IsNullOrEmpty(value)) { return string.Empty; }
            return value;
        }

        /// <summary>
        /// Turns "null" in any case into an empty string, and unwraps a value that starts and ends
        /// with a quote through RevertString.
        /// </summary>
        public static string ConvertString2String_Beidou(string value)
        {
            if (string.IsNullOrEmpty(value) || value.ToLower().Equals("null"))
            { return string.Empty; }
            if ('"' == value[0] && '"' == value[value.Length - 1])
            {
                value = DownloadTaskUtil.RevertString(value);
            }
            return value;
        }

        /// <summary>
        /// Same as ConvertString2String_Beidou, except that the text "null" is returned as it is.
        /// </summary>
        public static string ConvertString2String_Beidou_Null(string value)
        {
            if (string.IsNullOrEmpty(value)) { return string.Empty; }
            if ('"' == value[0] && '"' == value[value.Length - 1])
            {
                value = DownloadTaskUtil.RevertString(value);
            }
            return value;
        }

        private static string RevertString(string value)
        {
            // Strips the outer quotes, then turns each doubled quote into one: "\"a\"\"b\""
            // becomes a"b.
            string ori = value.Substring(1, value.Length - 2);
            ori = ori.Replace("\"\"", "\"");

            return ori;
        }

        /// <summary>
        /// 检查文件MD5
        /// </summary>
        public static bool CheckFileMD5(string md5, string filePath)
        {
            // Hashes the whole file and writes the hash as hexadecimal with the dashes removed.
            // The comparison ignores case, so the expected value may be upper or lower case. md5
            // must not be null, because ToUpper is called on it.
            using (FileStream file = new FileStream(filePath, FileMode.Open, FileAccess.Read))
            {
                MD5 md5Provider = new MD5CryptoServiceProvider();

                // Compute the hash of the file
                byte[] hash = md5Provider.ComputeHash(file);

                string hashCode = BitConverter.ToString(hash).Replace("-", "");
                LogUtil.Debug(hashCode + "=" + md5);
                return md5.ToUpper().Equals(hashCode.ToUpper());
            }
        }

        #endregion

        # region Common
        /// <summary>
        /// 获取文件总大小
        /// </summary>
        public static long ComputeFileTotalLength(string[] fileUrls)
        {
            long totalLength = 0;

            HttpWebRequest downlaodFileRequest = null;
            HttpWebResponse downlaodFileResponse = null;
            try
            {
                // Sends a request to each URL in turn and adds its Content-Length. A response
                // without a known length reports -1, which is added as it is.
                foreach (string downloadUrl in fileUrls)
                {
                    downlaodFileRequest = (HttpWebRequest)HttpWebRequest.Create(downloadUrl);
                    downlaodFileResponse = (HttpWebResponse)downlaodFileRequest.GetResponse();
                    totalLength += downlaodFileResponse.ContentLength;
                    downlaodFileResponse.Close();
                    LogUtil.Debug("DownloadFile():totalLength=" + totalLength);
                }
            }
            finally
            {
                // On an exception inside the loop, this closes the response that was open at the
                // time.
                if (downlaodFileResponse != null)
                    downlaodFileResponse.Close();
            }


            return totalLength;
        }

        internal static void DoDownloadCall(Action procedure, Action<int, string> beginRetry)
        {
            // Only a SystemException is retried; any other exception leaves at once. Retrying also
            // stops once StepObjectBase.IsCancel is set, and then the exception is rethrown. If
            // every attempt fails, beginRetry is called with 0 to 4 and the sixth failure is
            // thrown.
            for (int retryTimes = 0; retryTimes <= TimeoutRetryTimes; retryTimes++)
            {
                try
                {
                    procedure();
                }
                catch (SystemException ex)
                {
                    ExceptionHandler.LogError(ex);
                    if (!StepObjectBase.IsCancel
                        && retryTimes < TimeoutRetryTimes)
                    {
                        if (beginRetry != null)
                        {
                            beginRetry(retryTimes, ex.Message);
                        }
                        Thread.Sleep(WaitMSecOnTimeoutException);
                        continue;
                    }
                    throw;
                }
                break;
            }
        }


        /// <summary>
        /// 创建文件,文件名规则
        /// </summary>
        internal static BinaryWriter CreateFileWriter(string pathFile, SEMObjectDetailType detailType, string fileExtension, out string fullNameFile)
        {
            // Uses the enum member's name, so the file is named like "PhoenixSublinkAd_" followed
            // by the timestamp, with fileExtension.
            return CreateFileWriter(pathFile, Enum.GetName(typeof(SEMObjectDetailType), detailType), fileExtension, out fullNameFile);
        }

        /// <summary>
        /// As above, with the file named after the given name (the report jobs name theirs) and
        /// the timestamp.
        /// </summary>
        internal static BinaryWriter CreateFileWriter(string pathFile, string name, string fileExtension, out string fullNameFile)
        {
            BinaryWriter fileWriter = null;
            lock (SingletonLock)
            {
                // The timestamp only goes to the second, so names can repeat;
                // LocationUtils.GetUniqueFullName is called inside the lock before the file is
                // created. FileMode.Create truncates a file that already exists at that path.
                fullNameFile = LocationUtils.GetUniqueFullName(pathFile, Path.ChangeExtension(CreateFileName(name), fileExtension));

                fileWriter = new BinaryWriter(new FileStream(fullNameFile, FileMode.Create));
            }
            return fileWriter;
        }

        /// <summary>
        /// 创建给定文件名称的文件
        /// </summary>
        /// <param name="fullNameFile">创建的文件的绝对路径以及名称（name.exp）</param>
        internal static BinaryWriter CreateFileWriter(string fullNameFile)
        {
            BinaryWriter fileWriter = null;
            lock (SingletonLock)
            {
                // File.OpenWrite writes from the start of an existing file without truncating it,
                // so bytes past the end of the new data stay in the file.
                if (File.Exists(fullNameFile))
                {
                    FileStream fs = File.OpenWrite(fullNameFile);
                    fileWriter = new BinaryWriter(fs);
                }
                else
                {
                    fileWriter = new BinaryWriter(new FileStream(fullNameFile, FileMode.Create));
                }
            }
            return fileWriter;
        }

        internal static string CreateFileName(SEMObjectDetailType detailType)
        {
            return CreateFileName(Enum.GetName(typeof(SEMObjectDetailType), detailType));
        }

        internal static string CreateFileName(string name)
        {
            string fileName = name;
            // Appends the local time as yyyyMMddHHmmss to the given name.
            fileName = fileName + "_" + DateTime.Now.ToString("yyyyMMddHHmmss");
            return fileName;
        }

        internal static string UncompressFile(string path, bool isDeleteSource, string backupFilePath)
        {
            // Every entry is extracted to the same path, backupFilePath, which is returned. The
            // archive is deleted only when isDeleteSource is true.
            ZipStorer zip = ZipStorer.Open(path, FileAccess.Read);
            List<ZipStorer.ZipFileEntry> entries = zip.ReadCentralDir();

            foreach (ZipStorer.ZipFileEntry entry in entries)
            {
                zip.ExtractFile(entry, backupFilePath);
            }
            zip.Close();

            if (isDeleteSource)
                File.Delete(path);

            return backupFilePath;
        }

        internal static string UncompressFile(string path, string backupFilePath, out DateTime downloadTime)
        {
            // downloadTime defaults to now. For each entry, parts 1 and 2 of its name split on '-'
            // are joined and must match yyyyMMddHHmmss exactly, or the value falls back to now.
            // The last entry sets the final value.
            downloadTime = DateTime.Now;
            ZipStorer zip = ZipStorer.Open(path, FileAccess.Read);
            List<ZipStorer.ZipFileEntry> entries = zip.ReadCentralDir();

            foreach (ZipStorer.ZipFileEntry entry in entries)
            {
                try
                {
                    string filename = entry.FilenameInZip;
                    string[] fileinfo = filename.Split(new char[] { '-' });
                    string datetime = fileinfo[1] + fileinfo[2];
                    downloadTime = DateTime.ParseExact(datetime, "yyyyMMddHHmmss", null);
                }
                catch (Exception)
                { downloadTime = DateTime.Now; }

                zip.ExtractFile(entry, backupFilePath);
            }
            zip.Close();

            return backupFilePath;
        }

        /// <summary>
        /// 解压北斗返回的zip文件
        /// </summary>
        internal static List<string> UncompressBeidouFile(string path, string backupFilePath, out DateTime downloadTime)
        {
            try
            {
                // Here the timestamp comes from parts 0 and 1 of the archive's own file name; if
                // they don't parse, downloadTime is now.
                string[] fileinfo = Path.GetFileName(path).Split(new char[] { '-' });
                string datetime = fileinfo[0] + fileinfo[1];
                downloadTime = DateTime.ParseExact(datetime, "yyyyMMddHHmmss", null);
            }
            catch (Exception)
            { downloadTime = DateTime.Now; }

            ZipStorer zip = ZipStorer.Open(path, FileAccess.Read);
            List<ZipStorer.ZipFileEntry> entries = zip.ReadCentralDir();

            List<string> outputFiles = new List<string>();
            foreach (ZipStorer.ZipFileEntry entry in entries)
            {
                // Each entry is extracted to its own path under backupFilePath. Entries whose path
                // is just a separator, or that resolve outside the folder, are skipped and left
                // out of the returned list.
                string outputFile = Path.Combine(backupFilePath, entry.FilenameInZip);
                if (!outputFile.Trim().Equals("\\") && !outputFile.Trim().Equals("/")
                    && IsInsideFolder(backupFilePath, outputFile))
                {
                    zip.ExtractFile(entry, outputFile);
                    outputFiles.Add(outputFile);
                }
            }
            zip.Close();

            return outputFiles;
        }

        private static bool IsInsideFolder(string folder, string file)
        {
            // An empty folder means the current directory. A trailing separator is added so that a
            // folder named "out" does not match paths under "output"; the prefix test ignores
            // case.
            string root = Path.GetFullPath(string.IsNullOrEmpty(folder) ? "." : folder);
            if (!root.EndsWith(Path.DirectorySeparatorChar.ToString()))
                root += Path.DirectorySeparatorChar;
            string full = Path.GetFullPath(file);
            return full.StartsWith(root, StringComparison.OrdinalIgnoreCase);
        }
        #endregion

        /// <summary>
        /// Splits a report line at each separator and keeps the empty fields, so the fields stay at
        /// the header's positions: "a\t\tb" gives ["a", "", "b"].
        /// </summary>
        public static string[] ParseCSVNoRemoveEmpty(string input, string seperator)
        {
            return input.Split(new string[] { seperator }, StringSplitOptions.None);
        }
    }
}

namespace GarveRel.SEMObjectManagement.Dashboard
{
    /// <summary>
    /// Process-wide static settings with no locking, so every reader sees the last value written.
    /// </summary>
    public class Configeration
    {
        public static DateTime RankDate;
        public static int[] RankColoumn;
        public static string RankOrderBy = "xx asc";
        public static SEMObjectDetailType RankType;
        public static int RankTopNum;
        public static DateTime ChartDate;
        public static int[] ChartIndex;
    }
}
