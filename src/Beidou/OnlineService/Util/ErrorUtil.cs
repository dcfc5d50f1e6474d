/*
 * Turns API response headers into per-object error text and exceptions for upload and download
 * batches. Each failure's position string is parsed for a bracketed index that selects the object
 * in the caller's list (or group) that the failure belongs to, and positions starting with the
 * system or user prefix apply to every object. OutputFailure builds the text of each failure
 * through the upload error engine and logs it. The Collect methods fill caller-owned dictionaries
 * and builders and then call CollectErrorMessageForFailure, which gives a generic entry to objects
 * not yet marked. The Check methods throw SEMObjectOnlineServiceException instead.
 */
using console = com.phoenix.v2;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using GarveRel.SEMObjects;
using GarveRel.Shared;
using GarveRel.Beidou.OnlineService.Proxy;
using GarveRel.Beidou.OnlineService.UploadError;

namespace GarveRel.Beidou.OnlineService.Util
{
    /// <summary>
    /// API错误信息处理类
    /// </summary>
    /// 
    //从PhoenixManagementObjects.OnlineService.ErrorUtil移动而来
    public class ErrorUtil
    {
        /// <summary>
        /// Prefixes matched with StartsWith against Failure.position; because "_params" also starts
        /// with "_param", both forms take the parameter branch of GetFirstPositionIndex.
        /// </summary>
        private const string SYS_ERROR = "_sys";
        private const string USER_ERROR = "_user";
        private const string PARAMS_ERROR = "_params";
        private const string PARAM_ERROR = "_param";

        /// <summary>
        /// Values of ResHeader.desc, compared case-insensitively, that
        /// CollectErrorMessageForFailure treats as a failure of the whole request.
        /// </summary>
        private const string Fail_All = "failure";
        private const string Fail_System = "system failure";
        // error message format: errorcode_content： error content
        public const string ERROR_CODE = "_code";  //错误代码后面的分隔符
        public const string ERROR_CONTENT = "_content";    //错误内容前面的分隔符

        /// <summary>
        /// Login-related codes; OutputFailure invokes PasswordErrorHandler for each of them.
        /// </summary>
        private const int PASSWORD_NULL = 8201;                 //如果密码为空
        private const int PASSWORD_INVALID = 8202;              //密码不在这个集合中, 账号密码错误
        private const int FUTHER_QUESTION = 8203;               //再次登录需要输入验证码	即8204
        private const int IP_BLOCKED = 8204;                    //IP被封禁,必须只是连续登录失败
        private const int Account_BLOCKED = 8205;               // 账户被锁定，必须只是连续登录失败
        private const int SESSIONID_INVALID = 8206;             //客户端手工修改SESSION即非系统登录设置的SID
        private const int Need_SMS_Verify = 8207;

        /// <summary>
        /// The Check methods report this code once per call; later failures with the same code are
        /// skipped after the first has been recorded.
        /// </summary>
        private const int QUOTA_ERROR_CODE = 8501;
        /// <summary>
        /// The only failure code that CheckGroupIPExcludeError treats as a result rather than as an
        /// error.
        /// </summary>
        private const int ACCOUNT_IPEXCLUDE_ERROR_CODE = 901135;      // 账户级IP排除错误
        private const int CAMPAIGN_IPEXCLUDE_ERROR_CODE = 901275;     // 推广组级IP排除错误
        /// <summary>
        /// For this code OutputFailure drops the failure content, so the engine lookup key has
        /// nothing after the tab.
        /// </summary>
        private const int ADGROUP_PRICE_ERROR_CODE = 9022015;

        /// <summary>
        /// Delimit the numeric index inside a position string, e.g. "keywords[7]" yields 7 in
        /// GetPositionIndex.
        /// </summary>
        private const string Prefix = "[";
        private const string Postfix = "]";

        /// <summary>
        /// Must be assigned before any login-related code reaches OutputFailure, because it is
        /// invoked directly, and the Collect paths pass a null account to it.
        /// </summary>
        public static Action<SEMAccountBase> PasswordErrorHandler;

        internal static bool HasResponseError(console.ResHeader resHeader)
        {
            // A null header, a null failures array or an empty one all count as no error.
            return resHeader != null && resHeader.failures != null && resHeader.failures.Length > 0;
        }

        internal static string OutputFailure(console.Failure fl, SEMAccountBase account)
        {
            string content = "";
            // The branch is chosen by the decimal text of the code, so 8202 and QUOTA_ERROR_CODE
            // 8501 both take it; content is then left empty and the message comes from the code
            // alone.
            if (fl.code.ToString().StartsWith("8"))
            {
                // These codes notify the handler but still fall through to the logging and message
                // lookup below.
                if (fl.code == PASSWORD_INVALID || fl.code == IP_BLOCKED ||
                    fl.code == Account_BLOCKED || fl.code == FUTHER_QUESTION ||
                    fl.code == SESSIONID_INVALID || fl.code == PASSWORD_NULL ||
                    fl.code == Need_SMS_Verify)
                {
                    PasswordErrorHandler(account);
                }

                LogUtil.Error("上传/下载时API返回系统错误：" + fl.code + ", " + fl.message + ", " + fl.content);
            }
            else
            {
                LogUtil.Info("上传/下载时API返回错误：" + fl.code + ", " + fl.content);
                // Any other code keeps its content, which callers have usually already prefixed
                // with ERROR_CONTENT.
                if (fl.code != ADGROUP_PRICE_ERROR_CODE)  //阿拉丁暂时不要错误详情
                {
                    content = fl.content;
                }
            }

            // If the engine has no text for the key, the API's own message is returned, so the
            // result is empty only when both are empty.
            string message = GetErrorMessage(fl.code, content);
            if (string.IsNullOrEmpty(message))
                message = fl.message;

            return message;
        }

        internal static string GetErrorMessage(int code, string content)
        {
            // The lookup key is the code, a tab and the content, e.g. code 123 with content
            // "_contentabc" gives "123\t_contentabc".
            return BeidouUploadErrorEngine.Instance.GetErrorMessage(code + "\t" + content);
        }

        internal static bool CollectErrorMessage(console.ResHeader header, Dictionary<GarveRel.SEMObjects.SEMObjectBase, string> failedObjects, StringBuilder errorMessage, List<GarveRel.SEMObjects.SEMObjectBase> operatedObject, int startIdx, int inputCount)
        {
            if (!HasResponseError(header))
            {
                return false;
            }
            console.Failure[] failures = header.failures;

            // Sorting by first position index puts system or user failures without an index (-2)
            // first. The array is the header's own, so the new order persists and
            // CollectErrorMessageForFailure later reads the sorted failures[0].
            if (failures.Count() > 1)
            {
                Array.Sort(failures, PositionCompare.Instance);
            }

            foreach (console.Failure fl in failures)
            {
                // The prefix is written back into the failure object, so later readers of the same
                // header see the prefixed content.
                if (!string.IsNullOrEmpty(fl.content))
                {
                    fl.content = ERROR_CONTENT + fl.content;
                }
                // Output is code, "_code", then message, e.g. 901 with message "bad" becomes
                // "901_codebad".
                string output = fl.code + ERROR_CODE + OutputFailure(fl, null);
                // A system or user failure with no index is charged to every operated object, not
                // only to the current batch window.
                if (IsNotParamError(fl.position))
                {
                    // Objects in Unknown status are skipped unless they are image ads of the
                    // BeidouImageAd detail type.
                    foreach (SEMObjectBase obj in operatedObject)
                        if (obj.LocalStatus !=  GarveRel.SEMObjects.SEMObjectStatus.Unknown || obj.ObjectDetailType == SEMObjectDetailType.BeidouImageAd)
                        {
                            // An object that already failed gets the new text appended after a
                            // CRLF instead of a second dictionary entry.
                            if (failedObjects.ContainsKey(obj))
                            {
                                failedObjects[obj] += "\r\n" + output;
                                errorMessage.Append("\r\n").Append(output);
                            }
                            else 
                                if (obj.LocalStatus != GarveRel.SEMObjects.SEMObjectStatus.Unknown || obj.ObjectDetailType == SEMObjectDetailType.BeidouImageAd)
                                {
                                    failedObjects.Add(obj, output);
                                    errorMessage.Append("\r\n").Append(output);
                                }
                        }
                }
                else
                {
                    int posFirstIndex = -1,
                        posSecondIndex = -1;
                    // Positions with fewer than two dot-separated parts leave posFirstIndex at -1,
                    // so the failure is not attached to any object here.
                    ParsePositionIndex(fl.position, ref posFirstIndex, ref posSecondIndex);
                    // The parsed index is relative to the batch, e.g. startIdx 100 and index 3
                    // select operatedObject[103].
                    if (posFirstIndex != -1 && startIdx + posFirstIndex <= operatedObject.Count)
                    {
                        GarveRel.SEMObjects.SEMObjectBase obj = operatedObject[startIdx + posFirstIndex];
                        if (failedObjects.ContainsKey(obj))
                        {
                            failedObjects[obj] += "\r\n" + output;
                            errorMessage.Append("\r\n").Append(output);
                        }
                        else if (obj.LocalStatus != GarveRel.SEMObjects.SEMObjectStatus.Unknown || obj.ObjectDetailType == SEMObjectDetailType.BeidouImageAd)
                        {
                            failedObjects.Add(obj, output);
                            errorMessage.Append("\r\n").Append(output);
                        }
                    }
                }
            }

            // Objects in the window startIdx to startIdx+inputCount that got no specific error
            // receive the whole-request error, if the header's desc marks one.
            CollectErrorMessageForFailure(header, failedObjects, errorMessage, operatedObject, null, null, startIdx, inputCount);
            return true;
        }

        internal static bool CollectErrorMessage2DArray(console.ResHeader header, Dictionary<GarveRel.SEMObjects.SEMObjectBase, string> failedObjects, StringBuilder errorMessage, List<KeyValuePair<long, List<GarveRel.SEMObjects.SEMObjectBase>>> operatedObject)
        {
            if (!HasResponseError(header))
            {
                return false;
            }
            console.Failure[] failures = header.failures;

            if (failures.Count() > 1)
            {
                Array.Sort(failures, PositionCompare.Instance);
            }

            foreach (console.Failure fl in failures)
            {
                if (!string.IsNullOrEmpty(fl.content))
                {
                    fl.content = ERROR_CONTENT + fl.content;
                }
                string output = fl.code + ERROR_CODE + OutputFailure(fl,null);
                // Same routing as CollectErrorMessage, but over groups; no exception is made for
                // image ads and there is no start offset.
                if (IsNotParamError(fl.position))
                {
                    foreach (KeyValuePair<long, List<GarveRel.SEMObjects.SEMObjectBase>> kp in operatedObject)
                        foreach(GarveRel.SEMObjects.SEMObjectBase obj in kp.Value)
                        {
                            if (obj.LocalStatus != GarveRel.SEMObjects.SEMObjectStatus.Unknown)
                            {
                                if (failedObjects.ContainsKey(obj))
                                {
                                    failedObjects[obj] += "\r\n" + output;
                                    errorMessage.Append("\r\n").Append(output);
                                }
                                else if (obj.LocalStatus != GarveRel.SEMObjects.SEMObjectStatus.Unknown)
                                {
                                    failedObjects.Add(obj, output);
                                    errorMessage.Append("\r\n").Append(output);
                                }
                            }
                        }
                }
                else
                {
                    int posFirstIndex = -1,
                        posSecondIndex = -1;
                    ParsePositionIndex(fl.position, ref posFirstIndex, ref posSecondIndex);
                    // The first index picks the group and the optional second index picks one
                    // object inside it.
                    if (posFirstIndex != -1 && posFirstIndex <= operatedObject.Count)
                    {
                        // With no second index, every non-Unknown object of the selected group
                        // receives the failure.
                        if (posSecondIndex == -1)
                        {
                            KeyValuePair<long, List<GarveRel.SEMObjects.SEMObjectBase>> gList = operatedObject[posFirstIndex];
                            foreach (GarveRel.SEMObjects.SEMObjectBase obj in gList.Value)
                            {
                                if (obj.LocalStatus != GarveRel.SEMObjects.SEMObjectStatus.Unknown)
                                {
                                    if (failedObjects.ContainsKey(obj))
                                    {
                                        failedObjects[obj] += "\r\n" + output;
                                        errorMessage.Append("\r\n").Append(output);
                                    }
                                    else if (obj.LocalStatus != GarveRel.SEMObjects.SEMObjectStatus.Unknown)
                                    {
                                        failedObjects.Add(obj, output);
                                        errorMessage.Append("\r\n").Append(output);
                                    }
                                }
                            }
                        }
                        else
                        {
                            // A second index of -2 or larger than the group comes straight from
                            // the position string and is used without a range check.
                            GarveRel.SEMObjects.SEMObjectBase obj = operatedObject[posFirstIndex].Value[posSecondIndex];
                            if (failedObjects.ContainsKey(obj))
                            {
                                failedObjects[obj] += "\r\n" + output;
                                errorMessage.Append("\r\n").Append(output);
                            }
                            else if (obj.LocalStatus != GarveRel.SEMObjects.SEMObjectStatus.Unknown)
                            {
                                failedObjects.Add(obj, output);
                                errorMessage.Append("\r\n").Append(output);
                            }
                        }
                    }
                }
            }

            // Grouped objects use the path of CollectErrorMessageForFailure that covers every
            // object; no index window applies.
            CollectErrorMessageForFailure(header, failedObjects, errorMessage, null, null, operatedObject, -1, -1);
            return true;
        }

        /// <summary>
        /// True only for system or user positions with no parsable bracketed index, e.g. "_user" is
        /// true, "_sys[2]" and "_params[2]" are false, and null is false.
        /// </summary>
        internal static bool IsNotParamError(string position)
        {
            if (string.IsNullOrEmpty(position))
            {
                return false;
            }

            bool isNotParamError = false;
            if (position.StartsWith(SYS_ERROR) || position.StartsWith(USER_ERROR))
            {
                if (GetPositionIndex(position) < 0)
                {
                    isNotParamError = true;
                }
            }

            return isNotParamError;
        }

        /// <summary>
        /// Collect failure for quota and user error
        /// </summary>
        /// <param name="header"></param>
        /// <param name="failedObjects"></param>
        /// <param name="errorMessage"></param>
        /// <returns></returns>
        internal static bool CollectErrorMessageForFailure(console.ResHeader header, Dictionary<GarveRel.SEMObjects.SEMObjectBase, string> failedObjects, StringBuilder errorMessage, 
            List<GarveRel.SEMObjects.SEMObjectBase> operatedObjects, List<GarveRel.SEMObjects.SEMObjectBase> otherObjects, List<KeyValuePair<long, List<GarveRel.SEMObjects.SEMObjectBase>>> groupedObjects, int startIndex, int uploadCount)
        {
            // header.desc must be non-null here, since Equals is called on it before the failures
            // check.
            if (!((header.desc.Equals(Fail_All, StringComparison.CurrentCultureIgnoreCase) ||
                header.desc.Equals(Fail_System, StringComparison.CurrentCultureIgnoreCase))
                && (header.failures != null && header.failures.Count() > 0)))
            {
                return false;
            }

            // Only the first failure is used; the Collect callers have already sorted failures by
            // position.
            console.Failure failure = header.failures[0];
            string output;
            int paramErrorIdx = GetPositionIndex(failure.position);

            // When the first failure names a parameter index, objects filled in here get only
            // "-1_code" with no text, because the indexed object already carries the real message.
            if (paramErrorIdx == -1)
            {
                output = failure.code + ERROR_CODE + OutputFailure(failure, null);
            }
            else
            {
                output = "-1" + ERROR_CODE;
            }

            if (operatedObjects != null)
            {
                // A startIndex of -1 covers the whole list; otherwise the window is clamped to the
                // list, e.g. startIndex 200, uploadCount 100 and 250 objects give indexes 200 to
                // 249.
                if (startIndex == -1)
                {
                    foreach (GarveRel.SEMObjects.SEMObjectBase obj in operatedObjects)
                    {
                        if (obj.LocalStatus != GarveRel.SEMObjects.SEMObjectStatus.Unknown)
                        {
                            // Objects that already have a specific error keep it; only unmarked
                            // ones get the generic output.
                            if (!failedObjects.ContainsKey(obj))
                            {
                                failedObjects.Add(obj, output);
                                errorMessage.Append("\r\n").Append(output);
                            }
                        }
                    }
                }
                else
                {
                    for (int i = startIndex; i < Math.Min(startIndex + uploadCount, operatedObjects.Count); i++)
                    {
                        GarveRel.SEMObjects.SEMObjectBase obj = operatedObjects[i];
                        if (obj.LocalStatus != GarveRel.SEMObjects.SEMObjectStatus.Unknown)
                        {
                            if (!failedObjects.ContainsKey(obj))
                            {
                                failedObjects.Add(obj, output);
                                errorMessage.Append("\r\n").Append(output);
                            }
                        }
                    }
                }
            }

            // The callers in this file pass null for this list.
            if (otherObjects != null)
            {
                foreach (GarveRel.SEMObjects.SEMObjectBase obj in otherObjects)
                {
                    if (obj.LocalStatus != GarveRel.SEMObjects.SEMObjectStatus.Unknown)
                    {
                        if (!failedObjects.ContainsKey(obj))
                        {
                            failedObjects.Add(obj, output);
                            errorMessage.Append("\r\n").Append(output);
                        }
                    }
                }
            }

            // Every object in every group is covered, again skipping Unknown ones and those
            // already marked.
            if (groupedObjects != null)
            {
                foreach (KeyValuePair<long, List<GarveRel.SEMObjects.SEMObjectBase>> gList in groupedObjects)
                    foreach (GarveRel.SEMObjects.SEMObjectBase obj in gList.Value)
                    {
                        if (obj.LocalStatus != GarveRel.SEMObjects.SEMObjectStatus.Unknown)
                        {
                            if (!failedObjects.ContainsKey(obj))
                            {
                                failedObjects.Add(obj, output);
                                errorMessage.Append("\r\n").Append(output);
                            }
                        }
                    }
            }

            return true;
        }

        /// <summary>
        /// 获取位置索引
        /// </summary>
        /// <param name="position"></param>
        /// <param name="posFirstIndex"></param>
        internal static void ParsePositionIndex(string position, ref int posFirstIndex, ref int posSecondIndex)
        {
            if (string.IsNullOrEmpty(position))
            {
                return;
            } 

            string[] items = position.Split(new char[] { '.' });
            // The first dot-separated part is ignored; e.g. "_params.groups[2].keywords[5]" gives
            // first 2 and second 5.
            if (items == null || items.Length <= 1)
            {
                return;
            }

            // A second part without a readable index becomes 0, so "_params.planId" maps to the
            // first object.
            posFirstIndex = GetPositionIndex(items[1]);
            if(posFirstIndex < 0)
                posFirstIndex = 0;

            if (2 < items.Length)
            {
                // The second index can stay -1 when the third part has no bracketed number.
                posSecondIndex = GetPositionIndex(items[2]);
            }
        }

        /// <summary>
        /// 获取参数的位置
        /// </summary>
        /// <param name="position"></param>
        /// <returns></returns>
        internal static int GetPositionIndex(string position)
        {
            if (string.IsNullOrEmpty(position))
            {
                return -1;
            }

            int posIdx = -1;

            // Only the first '[' and the next ']' after it are read, e.g. "a[3].b[9]" gives 3; a
            // missing bracket or non-numeric text gives -1.
            int indexBegin = position.IndexOf(Prefix);
            if (indexBegin != -1)
            {

                string pos = position.Substring(indexBegin + Prefix.Length);
                int indexEnd = pos.IndexOf(Postfix);
                if (indexEnd != -1)
                {
                    pos = pos.Substring(0, indexEnd);
                    if (!int.TryParse(pos, out posIdx))
                        posIdx = -1;
                }
            }

            return posIdx;
        }

        class PositionCompare : IComparer<console.Failure>
        {
            #region IComparer<Failure> Members

            /// <summary>
            /// Orders failures by GetFirstPositionIndex, so -2 (system or user without index) sorts
            /// before -1 and before parameter indexes 0 and up.
            /// </summary>
            public int Compare(console.Failure x, console.Failure y)
            {
                return GetFirstPositionIndex(x.position).CompareTo(GetFirstPositionIndex(y.position));
            }

            #endregion

            /// <summary>
            /// Single shared comparer created once in the static constructor and passed to
            /// Array.Sort.
            /// </summary>
            public static PositionCompare Instance {get; private set;}

            static PositionCompare()
            {
                Instance = new PositionCompare();
            }
        }

        /// <summary>
        /// Maps failures to campaigns of the account and throws when any mapping was made. With
        /// campaign IDs, an index selects campaignIds[index] and the campaign is looked up among
        /// account.Children by ID. Without them, only the first failure is attached to the account,
        /// though all failures go into the message text.
        /// </summary>
        internal static void CheckResHeaderAndThrowDetail(SEMObjectBase account, long[] campaignIds, console.ResHeader rh)
        {
            if (HasResponseError(rh))
            {
                StringBuilder sb = new StringBuilder(1024);
                Dictionary<SEMObjectBase, string> detailErrors = new Dictionary<SEMObjectBase, string>(rh.failures.Length);

                bool isQuotaErrorThrown = false;

                SEMObjectBase camp = null;

                for (int i = 0; i < rh.failures.Length; i++)
                {
                    // The quota flag is set only at the end of the loop body, so a quota failure
                    // that leaves through an earlier continue does not suppress later ones.
                    if (rh.failures[i].code == QUOTA_ERROR_CODE && isQuotaErrorThrown == true)
                    {
                        continue;
                    }
                    string tmpErrMsg = OutputFailure(rh.failures[i], null);

                    if (!string.IsNullOrEmpty(rh.failures[i].content))
                    {
                        rh.failures[i].content = ERROR_CONTENT + rh.failures[i].content;
                    }

                    string output = rh.failures[i].code + ERROR_CODE + OutputFailure(rh.failures[i], null);
                    
                    // This branch needs account.Children to be non-null whenever a campaign has to
                    // be looked up.
                    if (campaignIds != null && campaignIds.Count() > 0)
                    {
                        int firstPositionIndex = GetFirstPositionIndex(rh.failures[i].position);
                        // A system or user failure with no index is charged to every listed
                        // campaign; IDs not found among the children add one account entry
                        // instead.
                        if (firstPositionIndex == -2)
                        {
                            SEMObjectBase campObj;
                            foreach (long id in campaignIds)
                            {
                                campObj = null;
                                foreach (SEMObjectBase obj in account.Children)
                                {
                                    if (obj.ID == id)
                                    {
                                        campObj = obj;
                                        break;
                                    }
                                }
                                if (campObj != null && detailErrors.ContainsKey(campObj))
                                {
                                    detailErrors[campObj] += (output);
                                }
                                else if (campObj != null)
                                {
                                    detailErrors.Add(campObj, (output));
                                }
                                else if (false == detailErrors.ContainsKey(account)) //用户级错误处理 20110322
                                {
                                    detailErrors.Add(account, output);
                                }
                            }
                            // The failure text is added to the message once, not once per
                            // campaign.
                            sb.Append("\r\n").Append(output);
                            continue;
                        }
                        else if (firstPositionIndex != -1 && firstPositionIndex < campaignIds.Count())
                        {
                            long id = campaignIds[firstPositionIndex];
                            camp = null;
                            foreach (SEMObjectBase obj in account.Children)
                            {
                                camp = null;
                                if (obj.ID == id)
                                {
                                    camp = obj;
                                    break;
                                }
                            }

                            if (camp != null && detailErrors.ContainsKey(camp))
                            {
                                // Repeated errors for one key are joined without a separator here,
                                // unlike the CRLF used in the Collect methods.
                                detailErrors[camp] += (output);
                            }
                            else if (camp != null)
                            {
                                detailErrors.Add(camp, output);
                            }
                            else if (detailErrors.ContainsKey(account))
                            {
                                detailErrors[account] += (output);
                            }
                            else
                            {
                                detailErrors.Add(account, output);
                            }
                        }
                        else
                        {
                            // Failures with index -1 or an index beyond campaignIds are dropped,
                            // from both the map and the message text.
                            continue;
                        }
                    }
                    else if (i < 1)
                    {
                        detailErrors.Add(account, output);
                    }
                    sb.Append("\r\n").Append(output);
                    if (rh.failures[i].code == QUOTA_ERROR_CODE)
                    {
                        isQuotaErrorThrown = true;
                    }
                }

                
                if (detailErrors.Count > 0)
                {
                    // The leading CRLF appended before the first output is removed so the message
                    // starts with text.
                    sb.Remove(0, 2);
                    throw new SEMObjectOnlineServiceException(detailErrors, sb.ToString(), null);
                }
            }
        }

        /// <summary>
        /// Pairs failure i with object i by order alone, ignoring the position string. It throws
        /// only when at least one pair was made, so failures with no matching object, such as an
        /// empty object list, are silently dropped.
        /// </summary>
        internal static void CheckAccountResHeaderAndThrow(IEnumerable<SEMObjectBase> processObjs,console.ResHeader rh)
        {
            StringBuilder sb = new StringBuilder(1024);
            List<SEMObjectBase> objs = processObjs.ToList();
            Dictionary<SEMObjectBase, string> detailErrors = new Dictionary<SEMObjectBase, string>(1);
            bool isQuotaErrorThrown = false;

            if (HasResponseError(rh))
            {
                for (int i = 0; i < rh.failures.Length; i++)
                {
                    if (rh.failures[i].code == QUOTA_ERROR_CODE && isQuotaErrorThrown == true)
                    {
                        continue;
                    }
                    // Built before the prefix is added, so this lookup uses the raw content while
                    // output below uses the prefixed content.
                    string tmpErrMsg = OutputFailure(rh.failures[i], null);
                    if (!string.IsNullOrEmpty(rh.failures[i].content))
                    {
                        rh.failures[i].content = ERROR_CONTENT + rh.failures[i].content;
                    }
                    string output = rh.failures[i].code + ERROR_CODE + OutputFailure(rh.failures[i], null);
                    
                    // e.g. three objects and five failures: failures 0 to 2 are mapped and 3 and 4
                    // appear only in the text. The same object listed twice makes Add throw.
                    if (objs.Count - i > 0 && objs[i] != null)
                    {
                        detailErrors.Add(objs[i], tmpErrMsg);
                    }

                    sb.Append("\r\n").Append(output);
                    if (rh.failures[i].code == QUOTA_ERROR_CODE)
                    {
                        isQuotaErrorThrown = true;
                    }
                }
            }

            // The exception carries the per-object messages and the CRLF-joined text of every
            // failure that was not skipped.
            if(detailErrors.Count > 0)
            {
                sb.Remove(0, 2);
                throw new SEMObjectOnlineServiceException(detailErrors, sb.ToString(), null);
            }
        }

        /// <summary>
        /// Check ResHeader and throw with SEMObject
        /// </summary>
        /// <param name="processObjs"></param>
        /// <param name="rh"></param>
        /// <param name="account"></param>
        internal static void CheckResHeaderAndThrow(IEnumerable<SEMObjectBase> processObjs,console.ResHeader rh, SEMAccountBase account)
        {
            // Same pairing as CheckAccountResHeaderAndThrow, but the account is passed to
            // OutputFailure, so login-related codes notify PasswordErrorHandler for it, once for
            // each of the two calls per failure.
            StringBuilder sb = new StringBuilder(1024);
            List<SEMObjectBase> objs = processObjs.ToList();
            Dictionary<SEMObjectBase, string> detailErrors = new Dictionary<SEMObjectBase, string>(1);
            bool isQuotaErrorThrown = false;

            if (HasResponseError(rh))
            {
                for (int i = 0; i < rh.failures.Length; i++)
                {
                    if (rh.failures[i].code == QUOTA_ERROR_CODE && isQuotaErrorThrown == true)
                    {
                        continue;
                    }
                    string tmpErrMsg = OutputFailure(rh.failures[i], account);
                    if (!string.IsNullOrEmpty(rh.failures[i].content))
                    {
                        rh.failures[i].content = ERROR_CONTENT + rh.failures[i].content;
                    }
                    string output = rh.failures[i].code + ERROR_CODE + OutputFailure(rh.failures[i], account);
                    
                    if (objs.Count - i > 0 && objs[i] != null)
                    {
                        detailErrors.Add(objs[i], tmpErrMsg);
                    }

                    sb.Append("\r\n").Append(output);

                    if (rh.failures[i].code == QUOTA_ERROR_CODE)
                    {
                        isQuotaErrorThrown = true;
                    }
                }
            }

            if (detailErrors.Count > 0)
            {
                sb.Remove(0, 2);
                throw new SEMObjectOnlineServiceException(detailErrors, sb.ToString(), null);
            }
        }

        /// <summary>
        /// 检查账户级IP排除错误
        /// </summary>
        /// <param name="resHeader">resHeader</param>
        /// <param name="gType">返回的账户级IPRange</param>
        /// <param name="hasOtherError">是否存在其它错误</param>
        internal static void CheckGroupIPExcludeError(console.ResHeader resHeader, ref ExcludeIpType gType, out bool hasOtherError)
        {
            // resHeader must be non-null; with no failures gType is left unchanged.
            if (resHeader.failures == null || (resHeader.failures != null && resHeader.failures.Length == 0))
            {
                hasOtherError = false;
                return;
            }
            else
            {
                hasOtherError = true;
            }
            // Exactly one failure carrying the account IP exclusion code is read as data, and any
            // other failure set leaves hasOtherError true without touching gType.
            if (resHeader.failures.Length == 1 && resHeader.failures[0].code == ACCOUNT_IPEXCLUDE_ERROR_CODE)
            {
                hasOtherError = false;

                // Braces are stripped and the rest split on commas, e.g. content "{a,b}" gives
                // excludeIp {"a","b"}.
                string ips = resHeader.failures[0].content.Replace("{", "").Replace("}", "");
                gType.excludeIp = ips.Split(',');
            }
        }

        /// <summary>
        /// 添加上传失败的关键词/物料/AD
        /// </summary>
        /// <param name="childObjectType"></param>
        /// <param name="startIndex"></param>
        /// <param name="idsList"></param>
        /// <param name="failedObjs"></param>
        /// <param name="resHeader"></param>
        /// <param name="children"></param>
        internal static void AppendFailedObjects(GarveRel.SEMObjects.SEMObjectDetailType childObjectType, int startIndex, List<long> idsList, List<SEMObjectBase> failedObjs, console.ResHeader resHeader, List<SEMObjectBase> children)
        {
            // resHeader.failures must be non-null, since it is read without a check.
            for (int i = 0; i < resHeader.failures.Length;i++ )
            {
                int errPos = GetFirstPositionIndex(resHeader.failures[i].position);
                // Any non-negative first index is used, including 0 for positions with no known
                // prefix, and startIndex is added, e.g. startIndex 50 and "_params[2]" read
                // idsList[52].
                if (errPos >= 0)
                {
                    // A null children list stops processing all remaining failures, not just this
                    // one.
                    if (children == null)
                    {
                        LogUtil.Error("children is null @GarveRel.PhoenixManagementObjects.OnlineService.ErrorUtil！");
                        return;
                    }
                    // If no child has the ID, FirstOrDefault adds a null entry to failedObjs.
                    failedObjs.Add(children.Where(x => x.ID == idsList[startIndex + errPos]).FirstOrDefault());
                }
            }
        }


        /// <summary>
        /// 取出第一个参数位置的索引
        /// </summary>
        /// <param name="position"></param>
        /// <returns></returns>
        internal static int GetFirstPositionIndex(string position)
        {
            // Returns a parameter index, -2 for system or user failures with no index, -1 for null
            // or unreadable parameter indexes, and 0 for any other prefix.
            if (string.IsNullOrEmpty(position))
            {
                return -1;
            }

            int posIdx = -1;

            // A parameter position without brackets counts as index 0, e.g. "_params" gives 0,
            // "_params[4]" gives 4, "_params[x]" gives -1.
            if (position.StartsWith(PARAM_ERROR))
            {
                posIdx = 0;

                int indexBegin = position.IndexOf(Prefix);
                int indexEnd = -1;
                if (indexBegin != -1)
                {

                    string pos = position.Substring(indexBegin + Prefix.Length);
                    indexEnd = pos.IndexOf(Postfix);
                    if (indexEnd != -1)
                    {
                        pos = pos.Substring(0, indexEnd);
                        if (!int.TryParse(pos, out posIdx))
                            posIdx = -1;
                    }
                }
            }
            else if (position.StartsWith(SYS_ERROR) || position.StartsWith(USER_ERROR))
            {
                // A system or user position with a bracketed number returns that number, e.g.
                // "_sys[1]" gives 1, so IsNotParamError treats it as a parameter error.
                posIdx = -2;

                int indexBegin = position.IndexOf(Prefix);
                int indexEnd = -1;
                if (indexBegin != -1)
                {

                    string pos = position.Substring(indexBegin + Prefix.Length);
                    indexEnd = pos.IndexOf(Postfix);
                    if (indexEnd != -1)
                    {
                        pos = pos.Substring(0, indexEnd);
                        if (!int.TryParse(pos, out posIdx))
                            posIdx = -2;
                    }
                }
                
            }
            else
            {
                // Positions with no known prefix map to the first object.
                return 0;
            }

            return posIdx;
        }

        private bool HasTwoPositionIndex(string position)
        {
            bool hasTwo = false;
            if (string.IsNullOrEmpty(position))
            {
            }

            //param->params[1].negative[10]  2 index
            //params->params[1].planId       1 index

            return hasTwo;
        }

        internal static string[] ParsePosition(string position)
        {
            if (string.IsNullOrEmpty(position))
            {
                return null;
            }

            string[] positions = null;
            try
            {
                // Empty parts are dropped, e.g. "_params..x[1]" gives {"_params", "x[1]"}; a null
                // or empty position returns null.
                positions = position.Split(new char[] { '.' }, StringSplitOptions.RemoveEmptyEntries);
            }
            catch (Exception e)
            {
                LogUtil.Error("API返回失败信息解析错误！", e);
            }

            return positions;
        }

        /// <summary>
        /// results[i] is the create result for operatedObject[startIdx + i], and zero or negative
        /// means failure. For example, results {501, 0, -3} with startIdx 10 mark objects 11 and
        /// 12.
        /// </summary>
        public static void AnalyzeCreateObjectsResults(long[] results, Dictionary<SEMObjectBase, string> failedObjects, StringBuilder errorMessage, List<SEMObjectBase> operatedObject, int startIdx)
        {
            for (int i = 0; i < results.Length; i++)
            {
                if (results[i] <= 0)    //上传创建失败的计划
                {
                    SEMObjectBase campaign = operatedObject[startIdx + i];
                    // An object already in failedObjects keeps its earlier message, and no message
                    // text is added for it.
                    if (!failedObjects.ContainsKey(campaign))
                    {
                        // Every failed create gets the same engine text for code 1 with empty
                        // content, not a per-object reason.
                        string errMsg = BeidouUploadErrorEngine.Instance.GetErrorMessage(1, string.Empty);      //获取错误信息
                        failedObjects.Add(campaign, errMsg);  //记录错误
                        errorMessage.Append("\r\n").Append(errMsg);   //上传失败原因
                    }
                }


            }
        }
    }
}
