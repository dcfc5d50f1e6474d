using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using GarveRel.PhoenixManagementObjects.Estimate;
using GarveRel.SEMObjects;
using GarveRel.Shared;
using com.phoenix.v2;

namespace GarveRel.PhoenixManagementObjects.OnlineService
{
    /// <summary>
    /// Reads the failures of a Phoenix service answer (ResHeader): turns them into display
    /// texts, maps each failure to the object it names through its position ("_param[i]...",
    /// or "_sys"/"_user" for the whole request), and raises them as SEMObjectOnlineServiceException.
    /// A login failure is handed to PasswordErrorHandler (or, for the keyword tool, to
    /// KTPasswordErrorHandler) so the user is asked to sign in again.
    /// </summary>
    public class ErrorUtil
    {
        private const string SYS_ERROR = "_sys";
        private const string USER_ERROR = "_user";
        private const string PARAM_ERROR = "_param";

        /// <summary>
        /// Header desc values that mean the whole request failed.
        /// </summary>
        private const string Fail_All = "failure";
        private const string Fail_System = "system failure";

        /// <summary>
        /// Separator after the error code in a collected message, and the prefix of a failure's
        /// content.
        /// </summary>
        public const string ERROR_CODE = "_code";
        public const string ERROR_CONTENT = "_content";

        private const int PASSWORD_NULL = 8201;
        private const int PASSWORD_INVALID = 8202;
        private const int FUTHER_QUESTION = 8203;
        private const int IP_BLOCKED = 8204;
        private const int Account_BLOCKED = 8205;
        private const int SESSIONID_INVALID = 8206;
        private const int Need_SMS_Verify = 8207;

        /// <summary>
        /// A quota failure is raised once per answer.
        /// </summary>
        private const int QUOTA_ERROR_CODE = 8501;
        private const int ACCOUNT_IPEXCLUDE_ERROR_CODE = 901135;
        private const int CAMPAIGN_IPEXCLUDE_ERROR_CODE = 901275;

        /// <summary>
        /// Code of the general error, the text of an object the service did not create.
        /// </summary>
        private const int GENERAL_ERROR_CODE = 1;

        private const string Prefix = "[";
        private const string Postfix = "]";

        /// <summary>
        /// Called with the account whose login the service refused.
        /// </summary>
        public static Action<PhoenixAccount> PasswordErrorHandler;

        /// <summary>
        /// Called with the user whose login the service refused while the keyword tool runs.
        /// </summary>
        public static Action<PhoenixUser> KTPasswordErrorHandler;

        public static bool HasResponseError(ResHeader resHeader)
        {
            return resHeader != null && resHeader.failures != null && resHeader.failures.Length > 0;
        }

        /// <summary>
        /// The display text of an error code and its content: the local error list's text, else
        /// the content.
        /// </summary>
        public static string GetErrorMessage(int code, string content)
        {
            return PhoenixUploadErrorEngine.Instance.GetErrorMessage(code + "\t" + content);
        }

        /// <summary>
        /// The display text of an error code that comes without content.
        /// </summary>
        public static string GetErrorMessage(int code)
        {
            return GetErrorMessage(code, string.Empty);
        }

        /// <summary>
        /// Whether a failure is a refused login; if so the handlers are told.
        /// </summary>
        public static bool IsPasswordInvalid(SEMObjectBase account, Failure[] failures)
        {
            if (failures == null || !failures.Any(f => IsLoginFailure(f.code)))
            {
                return false;
            }

            PhoenixAccount phoenixAccount = account as PhoenixAccount;
            if (phoenixAccount != null && PasswordErrorHandler != null)
            {
                PasswordErrorHandler(phoenixAccount);
            }

            PhoenixUser user = account as PhoenixUser;
            if (user == null && account != null)
            {
                user = account.Parent as PhoenixUser;
            }
            if (user != null && KTPasswordErrorHandler != null)
            {
                KTPasswordErrorHandler(user);
            }
            return true;
        }

        private static bool IsLoginFailure(int code)
        {
            return code == PASSWORD_INVALID || code == IP_BLOCKED ||
                code == Account_BLOCKED || code == FUTHER_QUESTION ||
                code == SESSIONID_INVALID || code == PASSWORD_NULL ||
                code == Need_SMS_Verify;
        }

        /// <summary>
        /// Logs a failure and returns its display text; the service's message stands in when the
        /// local list has no text for it.
        /// </summary>
        private static string OutputFailure(Failure fl)
        {
            string content = "";
            // Codes 8xxx (login, session, quota) are system errors; their content is not shown.
            if (fl.code.ToString().StartsWith("8"))
            {
                LogUtil.Error("上传/下载时API返回系统错误：" + fl.code + ", " + fl.message + ", " + fl.content);
            }
            else
            {
                LogUtil.Info("上传/下载时API返回错误：" + fl.code + ", " + fl.content);
                content = fl.content;
            }

            string message = GetErrorMessage(fl.code, content);
            if (string.IsNullOrEmpty(message))
                message = fl.message;
            return message;
        }

        private static string FormatFailure(Failure fl)
        {
            if (!string.IsNullOrEmpty(fl.content) && !fl.content.StartsWith(ERROR_CONTENT))
            {
                fl.content = ERROR_CONTENT + fl.content;
            }
            return fl.code + ERROR_CODE + OutputFailure(fl);
        }

        /// <summary>
        /// Records the failures of one batch against the objects they name: operatedObject holds
        /// every object of the operation, and the batch starts at startIdx. Returns whether there
        /// was any failure.
        /// </summary>
        public static bool CollectErrorMessage(ResHeader header, Dictionary<SEMObjectBase, string> failedObjects, StringBuilder errorMessage, List<SEMObjectBase> operatedObject, int startIdx)
        {
            if (!HasResponseError(header))
            {
                return false;
            }
            Failure[] failures = header.failures;
            if (failures.Length > 1)
            {
                Array.Sort(failures, PositionCompare.Instance);
            }

            foreach (Failure fl in failures)
            {
                string output = FormatFailure(fl);
                if (IsNotParamError(fl.position))
                {
                    // A failure of the whole request stands against every object of the batch.
                    for (int i = Math.Max(startIdx, 0); i < operatedObject.Count; i++)
                    {
                        AddFailure(failedObjects, errorMessage, operatedObject[i], output);
                    }
                }
                else
                {
                    int posFirstIndex = -1, posSecondIndex = -1;
                    ParsePositionIndex(fl.position, ref posFirstIndex, ref posSecondIndex);
                    if (posFirstIndex != -1 && startIdx + posFirstIndex < operatedObject.Count)
                    {
                        AddFailure(failedObjects, errorMessage, operatedObject[startIdx + posFirstIndex], output);
                    }
                }
            }

            if (header.desc != null && (header.desc.Equals(Fail_All, StringComparison.CurrentCultureIgnoreCase) ||
                header.desc.Equals(Fail_System, StringComparison.CurrentCultureIgnoreCase)))
            {
                // The request failed as a whole: objects without an error of their own fail too.
                Failure failure = failures[0];
                string output = GetPositionIndex(failure.position) == -1 ? FormatFailure(failure) : "-1" + ERROR_CODE;
                for (int i = Math.Max(startIdx, 0); i < operatedObject.Count; i++)
                {
                    SEMObjectBase obj = operatedObject[i];
                    if (obj.LocalStatus != SEMObjectStatus.Unknown && !failedObjects.ContainsKey(obj))
                    {
                        failedObjects.Add(obj, output);
                        errorMessage.Append("\r\n").Append(output);
                    }
                }
            }
            return true;
        }

        private static void AddFailure(Dictionary<SEMObjectBase, string> failedObjects, StringBuilder errorMessage, SEMObjectBase obj, string output)
        {
            if (failedObjects.ContainsKey(obj))
            {
                failedObjects[obj] += "\r\n" + output;
                errorMessage.Append("\r\n").Append(output);
            }
            else if (obj.LocalStatus != SEMObjectStatus.Unknown)
            {
                failedObjects.Add(obj, output);
                errorMessage.Append("\r\n").Append(output);
            }
        }

        /// <summary>
        /// Marks as failed each object whose new id came back as 0 or less.
        /// </summary>
        public static void AnalyzeCreateObjectsResults(long[] results, Dictionary<SEMObjectBase, string> failedObjects, StringBuilder errorMessage, List<SEMObjectBase> operatedObject, int startIdx)
        {
            for (int i = 0; i < results.Length; i++)
            {
                if (results[i] <= 0)
                {
                    SEMObjectBase obj = operatedObject[startIdx + i];
                    if (!failedObjects.ContainsKey(obj))
                    {
                        string errMsg = PhoenixUploadErrorEngine.Instance.GetErrorMessage(GENERAL_ERROR_CODE, string.Empty);
                        failedObjects.Add(obj, errMsg);
                        errorMessage.Append("\r\n").Append(errMsg);
                    }
                }
            }
        }

        /// <summary>
        /// Raises the failures of an answer about one object (account, user or parent object).
        /// </summary>
        public static void CheckResHeaderAndThrow(SEMObjectBase processObj, ResHeader rh)
        {
            CheckResHeaderAndThrow(new SEMObjectBase[] { processObj }, rh);
        }

        /// <summary>
        /// Raises the failures of an answer: the i-th failure stands against the i-th object.
        /// </summary>
        public static void CheckResHeaderAndThrow(IEnumerable<SEMObjectBase> processObjs, ResHeader rh)
        {
            if (!HasResponseError(rh))
            {
                return;
            }

            List<SEMObjectBase> objs = processObjs == null ? new List<SEMObjectBase>() : processObjs.ToList();
            IsPasswordInvalid(FindAccountOrUser(objs), rh.failures);

            StringBuilder sb = new StringBuilder(1024);
            Dictionary<SEMObjectBase, string> detailErrors = new Dictionary<SEMObjectBase, string>();
            bool isQuotaErrorThrown = false;
            for (int i = 0; i < rh.failures.Length; i++)
            {
                if (rh.failures[i].code == QUOTA_ERROR_CODE && isQuotaErrorThrown)
                {
                    continue;
                }
                string message = OutputFailure(rh.failures[i]);
                string output = FormatFailure(rh.failures[i]);
                if (i < objs.Count && objs[i] != null && !detailErrors.ContainsKey(objs[i]))
                {
                    detailErrors.Add(objs[i], message);
                }
                sb.Append("\r\n").Append(output);
                if (rh.failures[i].code == QUOTA_ERROR_CODE)
                {
                    isQuotaErrorThrown = true;
                }
            }

            if (detailErrors.Count > 0)
            {
                sb.Remove(0, 2);
                throw new SEMObjectOnlineServiceException(detailErrors, sb.ToString(), null);
            }
        }

        private static SEMObjectBase FindAccountOrUser(IEnumerable<SEMObjectBase> objs)
        {
            foreach (SEMObjectBase obj in objs)
            {
                if (obj is PhoenixAccount || obj is PhoenixUser)
                    return obj;
                if (obj != null)
                {
                    PhoenixAccount account = obj.GetParentByParentType<PhoenixAccount>();
                    if (account != null)
                        return account;
                }
            }
            return null;
        }

        /// <summary>
        /// Raises the failures of an answer about the campaigns campaignIds of account: a failure
        /// naming a campaign stands against it, one of the whole request against every campaign
        /// (or the account when it has none of them).
        /// </summary>
        public static void CheckResHeaderAndThrowDetail(SEMObjectBase account, long[] campaignIds, ResHeader rh)
        {
            if (!HasResponseError(rh))
            {
                return;
            }
            IsPasswordInvalid(account, rh.failures);

            StringBuilder sb = new StringBuilder(1024);
            Dictionary<SEMObjectBase, string> detailErrors = new Dictionary<SEMObjectBase, string>(rh.failures.Length);
            bool isQuotaErrorThrown = false;

            for (int i = 0; i < rh.failures.Length; i++)
            {
                if (rh.failures[i].code == QUOTA_ERROR_CODE && isQuotaErrorThrown)
                {
                    continue;
                }
                string output = FormatFailure(rh.failures[i]);

                if (campaignIds != null && campaignIds.Length > 0)
                {
                    int firstPositionIndex = GetFirstPositionIndex(rh.failures[i].position);
                    if (firstPositionIndex == -2)
                    {
                        foreach (long id in campaignIds)
                        {
                            SEMObjectBase campObj = account.Children.FirstOrDefault(c => c.ID == id);
                            AppendDetail(detailErrors, campObj ?? account, output);
                        }
                    }
                    else if (firstPositionIndex != -1 && firstPositionIndex < campaignIds.Length)
                    {
                        long id = campaignIds[firstPositionIndex];
                        SEMObjectBase campaign = account.Children.FirstOrDefault(c => c.ID == id);
                        AppendDetail(detailErrors, campaign ?? account, output);
                    }
                    else
                    {
                        continue;
                    }
                }
                else
                {
                    AppendDetail(detailErrors, account, output);
                }

                sb.Append("\r\n").Append(output);
                if (rh.failures[i].code == QUOTA_ERROR_CODE)
                {
                    isQuotaErrorThrown = true;
                }
            }

            if (detailErrors.Count > 0)
            {
                sb.Remove(0, 2);
                throw new SEMObjectOnlineServiceException(detailErrors, sb.ToString(), null);
            }
        }

        private static void AppendDetail(Dictionary<SEMObjectBase, string> detailErrors, SEMObjectBase obj, string output)
        {
            if (detailErrors.ContainsKey(obj))
                detailErrors[obj] += "\r\n" + output;
            else
                detailErrors.Add(obj, output);
        }

        /// <summary>
        /// Raises the failures of an answer that names no object.
        /// </summary>
        public static void CheckResponseHeader(ResHeader rh)
        {
            if (!HasResponseError(rh))
            {
                return;
            }
            IsPasswordInvalid(null, rh.failures);
            string message = string.Join("\r\n", rh.failures.Select(f => FormatFailure(f)).ToArray());
            throw new SEMObjectOnlineServiceException(message);
        }

        /// <summary>
        /// Adds to failedObjs the child whose id the failure's position names, counted from
        /// startIndex in idsList.
        /// </summary>
        public static void AppendFailedObjects(SEMObjectDetailType childObjectType, int startIndex, List<long> idsList, List<SEMObjectBase> failedObjs, ResHeader resHeader, List<SEMObjectBase> children)
        {
            if (!HasResponseError(resHeader))
            {
                return;
            }
            foreach (Failure failure in resHeader.failures)
            {
                int errPos = GetFirstPositionIndex(failure.position);
                if (errPos >= 0 && startIndex + errPos < idsList.Count)
                {
                    if (children == null)
                    {
                        LogUtil.Error("children is null @GarveRel.PhoenixManagementObjects.OnlineService.ErrorUtil！");
                        return;
                    }
                    SEMObjectBase child = children.FirstOrDefault(x => x.ID == idsList[startIndex + errPos]);
                    if (child != null)
                    {
                        failedObjs.Add(child);
                    }
                }
            }
        }

        /// <summary>
        /// When the only failure is the account's excluded-IP note, its IPs are put into the
        /// account info and the answer counts as good; any other failure makes needSetFailedResponse
        /// true.
        /// </summary>
        public static void CheckAccountIPExcludeError(ResHeader resHeader, ref AccountInfoType accountInfo, out bool needSetFailedResponse)
        {
            if (!HasResponseError(resHeader))
            {
                needSetFailedResponse = false;
                return;
            }
            needSetFailedResponse = true;
            if (resHeader.failures.Length == 1 && resHeader.failures[0].code == ACCOUNT_IPEXCLUDE_ERROR_CODE && accountInfo != null)
            {
                needSetFailedResponse = false;
                accountInfo.excludeIp = ParseIps(resHeader.failures[0].content);
            }
        }

        /// <summary>
        /// Failures that only carry a campaign's excluded IPs put them into that campaign (named
        /// by the position); any other failure makes hasOtherError true.
        /// </summary>
        public static void CheckCampaignIPExcludeError(ResHeader resHeader, ref CampaignType[] campaigns, out bool hasOtherError)
        {
            hasOtherError = false;
            if (!HasResponseError(resHeader))
            {
                return;
            }
            foreach (Failure failure in resHeader.failures)
            {
                int pos = GetFirstPositionIndex(failure.position);
                if (failure.code == CAMPAIGN_IPEXCLUDE_ERROR_CODE && campaigns != null && pos >= 0 && pos < campaigns.Length)
                {
                    campaigns[pos].excludeIp = ParseIps(failure.content);
                }
                else
                {
                    hasOtherError = true;
                }
            }
        }

        private static string[] ParseIps(string content)
        {
            return (content ?? string.Empty).Replace("{", "").Replace("}", "").Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
        }

        /// <summary>
        /// The keywords of a batch that the failures name (by position), each given its failure
        /// as estimate result.
        /// </summary>
        public static List<PhoenixEstimateKeyword> BuildFailedEstimateKeyword(List<PhoenixEstimateKeyword> batch, Failure[] failures)
        {
            List<PhoenixEstimateKeyword> failed = new List<PhoenixEstimateKeyword>();
            if (failures == null)
            {
                return failed;
            }
            foreach (Failure failure in failures)
            {
                string message = OutputFailure(failure);
                int pos = GetFirstPositionIndex(failure.position);
                IEnumerable<PhoenixEstimateKeyword> named = pos >= 0
                    ? (pos < batch.Count ? new[] { batch[pos] } : new PhoenixEstimateKeyword[0])
                    : batch;
                foreach (PhoenixEstimateKeyword keyword in named)
                {
                    keyword.phoenixEstimateResult = new PhoenixEstimateResult(message);
                    if (!failed.Contains(keyword))
                    {
                        failed.Add(keyword);
                    }
                }
            }
            return failed;
        }

        /// <summary>
        /// The estimate result of a keyword not sent because its bid is out of the allowed range.
        /// </summary>
        public static PhoenixEstimateResult BuildFailedPhoenixEstimateResult()
        {
            return new PhoenixEstimateResult(PhoenixUploadErrorEngine.Instance.GetErrorMessage(GENERAL_ERROR_CODE, string.Empty));
        }

        private static bool IsNotParamError(string position)
        {
            if (string.IsNullOrEmpty(position))
            {
                return false;
            }
            return (position.StartsWith(SYS_ERROR) || position.StartsWith(USER_ERROR)) && GetPositionIndex(position) < 0;
        }

        private static void ParsePositionIndex(string position, ref int posFirstIndex, ref int posSecondIndex)
        {
            if (string.IsNullOrEmpty(position))
            {
                return;
            }
            string[] items = position.Split('.');
            if (items.Length <= 1)
            {
                // "_param[3]": the index stands in the first item.
                posFirstIndex = GetPositionIndex(items[0]);
                return;
            }
            posFirstIndex = GetPositionIndex(items[1]);
            if (posFirstIndex < 0)
                posFirstIndex = 0;
            if (2 < items.Length)
            {
                posSecondIndex = GetPositionIndex(items[2]);
            }
        }

        /// <summary>
        /// The number between "[" and "]", or -1.
        /// </summary>
        private static int GetPositionIndex(string position)
        {
            if (string.IsNullOrEmpty(position))
            {
                return -1;
            }
            int posIdx = -1;
            int indexBegin = position.IndexOf(Prefix);
            if (indexBegin != -1)
            {
                string pos = position.Substring(indexBegin + Prefix.Length);
                int indexEnd = pos.IndexOf(Postfix);
                if (indexEnd == -1 || !int.TryParse(pos.Substring(0, indexEnd), out posIdx))
                    posIdx = -1;
            }
            return posIdx;
        }

        /// <summary>
        /// For a "_param" position its first index (0 without one), -2 for a failure of the whole
        /// request ("_sys"/"_user" without index), and 0 for any other position.
        /// </summary>
        private static int GetFirstPositionIndex(string position)
        {
            if (string.IsNullOrEmpty(position))
            {
                return -1;
            }
            if (position.StartsWith(PARAM_ERROR))
            {
                int index = GetPositionIndex(position);
                return position.IndexOf(Prefix) == -1 ? 0 : index;
            }
            if (position.StartsWith(SYS_ERROR) || position.StartsWith(USER_ERROR))
            {
                int index = GetPositionIndex(position);
                return index < 0 ? -2 : index;
            }
            return 0;
        }

        private class PositionCompare : IComparer<Failure>
        {
            public static readonly PositionCompare Instance = new PositionCompare();

            public int Compare(Failure x, Failure y)
            {
                return GetFirstPositionIndex(x.position).CompareTo(GetFirstPositionIndex(y.position));
            }
        }
    }
}
