/*
 * Fetches one page of ad suites for an account and turns service failures into a short error
 * message instead of an exception.
 */
using System;
using System.Linq;
using GarveRel.SEMObjects;
using OAPObjects = GarveRel.Beidou.OnlineService.Proxy;
using GarveRel.Beidou.OnlineService.Manager;
using GarveRel.Shared;
using GarveRel.Beidou.OnlineService.Util;

namespace GarveRel.Beidou.Manager
{
    public class BeidouAdMakerOnlineService
    {
        /// <summary>
        /// Returns null with errorMessage set on any failure; on success errorMessage is empty.
        /// pageNum is passed to GetAdList before pageSize.
        /// </summary>
        public static MaterSuiteResultPlus GetAdSuite(SEMAccountBase account, int pageSize, int pageNum, out string errorMessage)
        {
            errorMessage = "";
            try
            {
                // Only suites in the initial, pending or passed approval states are requested.
                int[] statusList = { (int)SuiteApproveStatus.APPROVE_STATUS_INIT, 
                                        (int)SuiteApproveStatus.APPROVE_STATUS_PENDING,
                                        (int)SuiteApproveStatus.APPROVE_STATUS_PASS};
                return BeidouOnlineService.OnlineService.CreateAdMakerService(account)
                    .GetAdList(statusList, pageNum, pageSize);
            }
            catch (SEMObjectOnlineServiceException ex)
            {
                ExceptionHandler.LogError(ex);
                // The first failed-object message is trimmed. Text up to and including "_code"
                // (five characters) is dropped, and every "_content" is removed, so
                // "x_code42_contentBad" becomes "42Bad". If there are no failed-object messages,
                // the exception text is used instead.
                if (ex.FailedObjectMessages.Count > 0)
                {
                    string failureMessage = ex.FailedObjectMessages.ElementAt(0).Value;

                    if (failureMessage.Contains("_code"))
                    {
                        int index = failureMessage.IndexOf("_code");
                        failureMessage = failureMessage.Substring(index + 5);
                    }

                    if (failureMessage.Contains("_content"))
                    {
                        failureMessage = failureMessage.Replace("_content", "");
                    }
                    errorMessage = failureMessage;
                }
                else
                {
                    errorMessage = ex.Message;
                }
                return null;
            }
            catch (Exception ex)
            {
                ExceptionHandler.LogError(ex);
                errorMessage = ex.Message;
                return null;
            }
        }
    }
}
