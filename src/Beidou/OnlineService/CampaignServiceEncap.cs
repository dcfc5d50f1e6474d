/*
 * Wraps a campaign SOAP proxy bound to one user and account. It reads campaigns into
 * BeidouCampaign objects, and it creates or updates campaigns in batches of at most
 * _batchMaxNumber. The constructor builds the authenticated proxy once. Each call then uses that
 * proxy and reads its ResHeaderValue for errors. Create and update translate each entity with
 * ToAPIObject and collect per-object error messages across all batches. They throw a single
 * exception only after every batch has run, so a failing batch does not stop later ones. Status
 * codes are mapped between local and API values in both directions.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

using GarveRel.Beidou.OnlineService.Proxy;
using GarveRel.Shared;
using GarveRel.SEMObjects;
using GarveRel.Beidou.OnlineService.Util;
using ErrorUtil = GarveRel.Beidou.OnlineService.Util.ErrorUtil;
using GarveRel.Beidou.Entity;
using GarveRel.Beidou.Manager;
using GarveRel.Beidou.MaterialStatus;
using System.Web.Services.Protocols;
using GarveRel.PhoenixManagementObjects.OnlineService;

namespace GarveRel.Beidou.OnlineService
{
    public class CampaignServiceEncap
    {
        private int _timeout;
        private BeidouUser _user;
        private BeidouAccount _account;
        private CampaignService2 service;

        /// <summary>
        /// Upper bound on how many campaigns go into one addCampaign or updateCampaign call.
        /// </summary>
        private int _batchMaxNumber;

        public CampaignServiceEncap(int timeOut, BeidouUser user, BeidouAccount account, int batchMaxNumber)
        {
            _timeout = timeOut;
            _user = user;
            _account = account;
            _batchMaxNumber = batchMaxNumber;
            // The proxy is built eagerly, so this constructor throws ArgumentException when user
            // is null.
            service = GetService();
        }

        /// <summary>
        /// Leaves every field at its default, so service stays null; the static members
        /// ConvertCampaign and CompareScheduleArrayWithOrder do not use it.
        /// </summary>
        public CampaignServiceEncap()
        {
        }

        /// <summary>
        /// Creates a proxy carrying the auth header built from _user and _account and the
        /// configured timeout; a null user is rejected before any proxy exists.
        /// </summary>
        private CampaignService2 GetService()
        {
            if (_user == null)
            {
                throw new ArgumentException();
            }
            CampaignService2 service = new CampaignService2();
            service.AuthHeaderValue = CommonUtil.GetAuthHeader(_user, _account);
            service.Timeout = _timeout;
            return service;
        }

        #region IOnlineManager ats

        /// <summary>
        /// Fetches every campaign of the account in one call, checks the response header against
        /// parent as the affected object, then converts the result; API entries with status 2 are
        /// left out by ConvertCampaign.
        /// </summary>
        public IEnumerable<SEMObjectBase> GetObjectsByParent(SEMObjectBase parent)
        {
            CampaignType[] types = CommonUtil.DoFunctionCall<CampaignType[]>(delegate()
            {
                return service.getCampaign();
            });

            // ResHeaderValue belongs to the last call made on the shared proxy, so this check must
            // come right after getCampaign.
            ErrorUtil.CheckResHeaderAndThrow(new SEMObjectBase[] { parent }, service.ResHeaderValue, _account);

            return ConvertCampaign(parent, types).Cast<SEMObjectBase>();
        }

        /// <summary>
        /// Returns the IDs of created campaigns in input order. successfulCams receives the local
        /// status code of each of those campaigns in the same order. Every object must be a
        /// BeidouCampaign, or the Cast fails when ToList enumerates it.
        /// </summary>
        public virtual IEnumerable<long> CreateObjects(SEMObjectBase parent, IEnumerable<SEMObjectBase> objects, out List<int> successfulCams)
        {
            List<BeidouCampaign> objectList = objects.Cast<BeidouCampaign>().ToList();
            // Same order as objectList, so a batch start index maps error entries back to the
            // right input objects.
            List<SEMObjectBase> objectListConvert = new List<SEMObjectBase>(objects);
            Dictionary<SEMObjectBase, string> errorDict = new Dictionary<SEMObjectBase, string>(objectListConvert.Count);
            StringBuilder sb = new StringBuilder(1024);

            List<long> successCampaignList = new List<long>(objectListConvert.Count);

            successfulCams = new List<int>(objectListConvert.Count);
            int endIndex;
            for (int index = 0; index < objectList.Count; index = endIndex)
            {
                // Example with 250 objects and a batch size of 100: the ranges are [0,100),
                // [100,200) and [200,250), and the last batch holds 50.
                endIndex = Math.Min(index + _batchMaxNumber, objectList.Count);

                try
                {
                    List<BeidouCampaign> list = objectList.GetRange(index, (endIndex - index));
                    // A null original makes ToAPIObject fill every field, since nothing exists to
                    // compare against.
                    CampaignType[] plan = list.Select(x => ToAPIObject(x, null)).ToArray();

                    // plan is passed by ref, so after the call it holds the proxy's returned
                    // array, whose campaignId values are read below.
                    CommonUtil.DoProcedureCall(delegate() { service.addCampaign(ref plan); });

                    // The batch start index and batch size let the helper attach header errors to
                    // the matching objects in objectListConvert.
                    ErrorUtil.CollectErrorMessage(service.ResHeaderValue, errorDict, sb, objectListConvert, index, _batchMaxNumber);

                    long[] campIds = null;
                    if (plan != null)
                    {
                        campIds = plan.Select(x => x.campaignId).ToArray();

                        ErrorUtil.AnalyzeCreateObjectsResults(campIds, errorDict, sb, objectListConvert, index);
                    }

                    if (campIds != null)
                    {
                        // Only positive IDs count as created; the status codes below are filtered
                        // by the same test so both lists stay aligned.
                        successCampaignList.AddRange(campIds.Where(c => c > 0));
                        // The API status is converted to a local code string by
                        // MaterialStatusEngine and parsed to an int.
                        successfulCams.AddRange(plan.Where(x => x.campaignId > 0).Select(c => int.Parse(MaterialStatusEngine.ConvertCampaignStatusApiValue2Code(c.status.ToString()))));
                    }
                }
                catch (SoapHeaderException ex)
                {
                    // A SOAP header fault carries a numeric code in its name, which is parsed and
                    // turned into a message for every object of the failed batch.
                    ExceptionHandler.LogError(ex);

                    // Each message starts with "\r\n"; the first two characters are removed before
                    // the exception is thrown.
                    sb.Append("\r\n").Append(ErrorUtil.GetErrorMessage(int.Parse(ex.Code.Name), string.Empty));
                    foreach (SEMObjectBase obj in objectListConvert.GetRange(index, endIndex - index))
                    {
                        errorDict.Add(obj, ErrorUtil.GetErrorMessage(int.Parse(ex.Code.Name), string.Empty));
                    }
                }
                catch (Exception ex)
                {
                    ExceptionHandler.LogError(ex);

                    // Any other failure uses code -1 with the exception text, again recorded
                    // against every object in the batch.
                    sb.Append("\r\n").Append(ErrorUtil.GetErrorMessage(-1, ex.Message));
                    foreach (SEMObjectBase obj in objectListConvert.GetRange(index, endIndex - index))
                    {
                        errorDict.Add(obj, ErrorUtil.GetErrorMessage(-1, ex.Message));
                    }
                }
            }

            // Any recorded error throws, and the exception carries the IDs that did succeed so the
            // caller can keep partial results; successfulCams is already filled as an out value.
            if (errorDict.Count > 0)
            {
                sb.Remove(0, 2);
                throw new SEMObjectOnlineServiceCreateException(errorDict, successCampaignList, sb.ToString(), null);
            }

            return successCampaignList;
        }

        /// <summary>
        /// originalObjects, when non-empty, is read by the same index as objects, so both lists
        /// must line up. successfulCams receives pairs of campaign ID and local status code for
        /// each campaign returned by the API.
        /// </summary>
        public virtual void UpdateObjects(IEnumerable<SEMObjectBase> objects, List<SEMObjectBase> originalObjects, out List<KeyValuePair<long, int>> successfulCams)
        {
            List<SEMObjectBase> objectList = new List<SEMObjectBase>(objects);
            List<CampaignType> campList = new List<CampaignType>(objectList.Count);

            Dictionary<SEMObjectBase, string> errorDict = new Dictionary<SEMObjectBase, string>(objectList.Count);
            StringBuilder sb = new StringBuilder(1024);
            successfulCams = new List<KeyValuePair<long, int>>();
            int endIndex;
            for (int index = 0; index < objectList.Count; index = endIndex)
            {
                // campList is reused for every batch, so it is emptied before the next range is
                // added.
                campList.Clear();
                endIndex = Math.Min(index + _batchMaxNumber, objectList.Count);
                for (int i = index; i < endIndex; i++)
                {
                    BeidouCampaign orgCampaign = null;
                    if (originalObjects != null && originalObjects.Count > 0)
                    {
                        // When the original is missing or not a BeidouCampaign, orgCampaign stays
                        // null and ToAPIObject sends every field.
                        orgCampaign = originalObjects[i] as BeidouCampaign;
                    }
                    BeidouCampaign c = objectList[i] as BeidouCampaign;
                    campList.Add(ToAPIObject(c, orgCampaign));
                }
                try
                {
                    CampaignType[] campainArray = campList.ToArray();
                    // updateCampaign replaces campainArray through ref with the API's returned
                    // campaigns.
                    CommonUtil.DoProcedureCall(delegate() { service.updateCampaign(ref campainArray); });

                    ErrorUtil.CollectErrorMessage(service.ResHeaderValue, errorDict, sb, objectList, index, _batchMaxNumber);

                    if (campainArray != null && campainArray.Length > 0)
                    {
                        // Unlike CreateObjects, every returned campaign is recorded, with no check
                        // on its ID.
                        successfulCams.AddRange(Array.ConvertAll(campainArray, camtype =>
                        {
                            KeyValuePair<long, int> kp = new KeyValuePair<long, int>(camtype.campaignId, int.Parse(MaterialStatusEngine.ConvertCampaignStatusApiValue2Code(camtype.status.ToString())));
                            return kp;
                        })
                        );
                    }
                }
                catch (SoapHeaderException ex)
                {
                    ExceptionHandler.LogError(ex);

                    sb.Append("\r\n").Append(ErrorUtil.GetErrorMessage(int.Parse(ex.Code.Name), string.Empty));
                    foreach (SEMObjectBase obj in objectList.GetRange(index, endIndex - index))
                    {
                        errorDict.Add(obj, ErrorUtil.GetErrorMessage(int.Parse(ex.Code.Name), string.Empty));
                    }
                }
                catch (Exception ex)
                {
                    ExceptionHandler.LogError(ex);

                    sb.Append("\r\n").Append(ErrorUtil.GetErrorMessage(-1, ex.Message));
                    foreach (SEMObjectBase obj in objectList.GetRange(index, endIndex - index))
                    {
                        errorDict.Add(obj, ErrorUtil.GetErrorMessage(-1, ex.Message));
                    }
                }
            }

            // Throws when any message text was collected, stripping the leading "\r\n" first.
            if (sb.Length > 0)
            {
                sb.Remove(0, 2);
                throw new SEMObjectOnlineServiceException(errorDict, sb.ToString(), null);
            }
        }

        /// <summary>
        /// Builds the API record for one campaign. ID and status are always set. Other fields are
        /// sent when there is no original, the original has a negative ID, or the value differs
        /// from the original. Local status below 4 maps to API 0; otherwise it becomes 6 minus the
        /// status, so 4→2, 5→1 and 6→0.
        /// </summary>
        private CampaignType ToAPIObject(BeidouCampaign updateObject, BeidouCampaign originalObject)
        {
            CampaignType type = new CampaignType();
            type.campaignId = updateObject.ID;
            type.campaignIdSpecified = true;
            // 0.有效 1.暂停 2 过期 3 推广中 4 暂停推广 5 预算不足
            // 相应和编辑器中的状态码进行 6 - 对方的状态码 [0,4]
            type.status = updateObject.Status < 4 ? 0 : 6 - updateObject.Status;
            type.statusSpecified = true;

            // API status 2 (local 4) returns with only ID and status filled, so no other field is
            // sent.
            if (type.status == 2)
            {
                return type;
            }

            if (originalObject == null || originalObject.ID < 0 || !originalObject.Name.Equals(updateObject.Name))
            {
                type.campaignName = updateObject.Name;
            }

            if (originalObject == null || originalObject.ID < 0 || originalObject.Budget != updateObject.Budget)
            {
                // The budget is truncated to int, so for example 99.9 is sent as 99.
                type.budget = (int)updateObject.Budget.Value;
                type.budgetSpecified = true;
            }
            if (originalObject == null || originalObject.ID < 0 || originalObject.StartTime != updateObject.StartTime)
            {
                if (updateObject.StartTime != null)
                {
                    type.startDate = (DateTime)updateObject.StartTime;
                    type.startDateSpecified = true;
                }
            }
            if (originalObject == null || originalObject.ID < 0 || originalObject.EndTime != updateObject.EndTime)
            {
                if (updateObject.EndTime != null)
                {
                    type.endDate = (DateTime)updateObject.EndTime;
                }
                else
                {
                    // A missing end date is sent as 1970-01-01 rather than left out, because
                    // endDateSpecified is set either way.
                    type.endDate = new DateTime(1970, 1, 1);
                }
                type.endDateSpecified = true;
            }
            // Schedules are compared by entry content, not position, so a reordered but equal
            // schedule is not resent.
            if (originalObject == null || originalObject.ID < 0 || !CompareScheduleArrayWithOrder(updateObject.Schedule, originalObject.Schedule))
            {
                if (updateObject.Schedule != null)
                {
                    type.schedule = BeidouUtility.ExceptScheduleArray(updateObject.Schedule);
                }
                else // updateObject.Schedule == null
                {
                    // A null schedule is sent as seven entries, weekdays 1 to 7, each running from
                    // hour 0 to 24.
                    type.schedule = new ScheduleType[7];
                    for (int i = 0; i < 7; i++)
                    {
                        ScheduleType st = new ScheduleType();
                        st.weekDay = i + 1;
                        st.endTime = 24;
                        st.startTime = 0;
                        type.schedule[i] = st;
                    }
                }
            }
            // For OnlyM the device type is always sent, even when unchanged.
            if (originalObject == null || originalObject.ID < 0 || updateObject.Device == DeviceType.OnlyM)
            {
                type.type = (int)updateObject.Device;
                type.typeSpecified = true;
            }
            // Device All sends the ratio scaled by 100 when changed, e.g. 1.25 becomes 125; the int
            // cast truncates. OnlyM always sends 100.
            if (updateObject.Device == DeviceType.All)
            {
                if (originalObject == null
                    || originalObject.ID < 0
                    || originalObject.RealMobilePriceRatio != updateObject.RealMobilePriceRatio)
                {
                    type.wirelessBidRatio = (int)(updateObject.RealMobilePriceRatio * 100);
                    type.wirelessBidRatioSpecified = true;
                }
            }
            else if (updateObject.Device == DeviceType.OnlyM)
            {
                type.wirelessBidRatio = 100;
                type.wirelessBidRatioSpecified = true;
            }
            // Mobile device and OS targeting are only sent for OnlyM, and only when the device or
            // the OS set (compared ignoring order) has changed.
            if (updateObject.Device == DeviceType.OnlyM)
            {
                if (originalObject == null
                    || originalObject.ID < 0
                    || originalObject.MobileDevice != updateObject.MobileDevice
                    || !ObjectListUtility.CompareArrayWithOutOrder(originalObject.MobileOS, updateObject.MobileOS))
                {
                    // MobileDevices.All means no device filter, so device and os stay unset.
                    type.isDeviceEnabled = (updateObject.MobileDevice != MobileDevices.All) ? true : false;
                    type.isDeviceEnabledSpecified = true;

                    if (type.isDeviceEnabled)
                    {
                        type.device = (short)updateObject.MobileDevice;
                        type.deviceSpecified = true;

                        // OS filtering is enabled only when MobileOS has at least one entry.
                        type.isOsEnabled = (updateObject.MobileOS != null && updateObject.MobileOS.Count() > 0) ? true : false;
                        type.isOsEnabledSpecified = true;

                        if (type.isOsEnabled)
                        {
                            List<long> tmpList = new List<long>();
                            foreach (long os in updateObject.MobileOS)
                            {
                                // Device flag bits 8 or 2 keep iOS entries and bit 4 keeps Android
                                // entries; for example, a device value of 4 keeps only Android OS
                                // IDs.
                                bool filterIOS = ((short)updateObject.MobileDevice & 8) == 8 || ((short)updateObject.MobileDevice & 2) == 2;
                                bool filterAndroid = ((short)updateObject.MobileDevice & 4) == 4;
                                if (
                                    (BeidouMobileOSEngine.Instance.StaticMobileOSDict[os].OSType == MobileOSType.iOS && filterIOS)
                                    || (BeidouMobileOSEngine.Instance.StaticMobileOSDict[os].OSType == MobileOSType.Android && filterAndroid)
                                    )
                                {
                                    tmpList.Add(os);
                                }
                            }

                            // Each kept OS ID becomes a single-bit value, so ID 3 is sent as 8.
                            type.os = Array.ConvertAll(tmpList.ToArray(), delegate(long os) { return 1L << (int)os; });
                        }
                    }
                }
            }
            return type;
        }

        /// <summary>
        /// 比较两个Schedule数组，不考虑顺序
        /// </summary>
        /// <param name="arrA"></param>
        /// <param name="arrB"></param>
        /// <returns>相等数组返回true，否则返回false</returns>
        static bool CompareScheduleArrayWithOrder(ScheduleType[] arrA, ScheduleType[] arrB)
        {
            // Two nulls count as equal, and exactly one null counts as unequal. Lengths must
            // match, and then each entry of arrA needs some entry in arrB with the same start, end
            // and weekday. Matching is not counted, so several equal entries in arrA can all match
            // one entry in arrB.
            if ((arrA == null && arrB != null)
                || (arrA != null && arrB == null))
            {
                return false;
            }
            if (arrA == null && arrB == null)
            {
                return true;
            }
            if (arrA.Length != arrB.Length)
            {
                return false;
            }

            for (int i = 0; i < arrA.Length; i++)
            {
                if (arrB.Where(x =>
                    x.startTime == arrA[i].startTime
                    && x.endTime == arrA[i].endTime
                    && x.weekDay == arrA[i].weekDay
                    ).Count() == 0
                    )
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Null or empty input yields an empty sequence. API entries with status 2 are skipped, and
        /// every other entry becomes an Original-state campaign under parent.
        /// </summary>
        public static IEnumerable<BeidouCampaign> ConvertCampaign(SEMObjectBase parent, CampaignType[] results)
        {
            if (results == null || results.Length == 0)
            {
                return new BeidouCampaign[] { };
            }

            List<BeidouCampaign> report = new List<BeidouCampaign>(results.Length);

            for (int i = 0; i < results.Length; i++)
            {
                if (results[i].status != 2)
                {
                    BeidouCampaign camapaign = new BeidouCampaign(parent as BeidouAccount);
                    camapaign.ID = results[i].campaignId;
                    camapaign.Parent = parent;
                    camapaign.LocalStatus = SEMObjectStatus.Original;
                    camapaign.Name = results[i].campaignName;
                    camapaign.Budget = results[i].budget;

                    // API status 1 becomes paused with local status 6; any other status becomes 6
                    // minus its value, so 0→6 and 3→3.
                    if (results[i].status == 1)
                    {
                        camapaign.Pause = true;
                        camapaign.Status = 6;
                    }
                    else
                    {
                        camapaign.Status = 6 - results[i].status;
                    }

                    camapaign.StartTime = results[i].startDate;
                    camapaign.EndTime = results[i].endDate;
                    camapaign.Schedule = results[i].schedule;
                    camapaign.Device = (DeviceType)results[i].type;
                    // The ratio is divided by 100.0, so 125 becomes 1.25.
                    camapaign.MobilePriceRatio = results[i].wirelessBidRatio / 100.0;
                    // A disabled device filter is read back as MobileDevices.All, and a disabled
                    // OS filter as null MobileOS.
                    if (results[i].isDeviceEnabled == true)
                    {
                        camapaign.MobileDevice = (MobileDevices)results[i].device;
                    }
                    else
                    {
                        camapaign.MobileDevice = MobileDevices.All;
                    }
                    if (results[i].isOsEnabled == true)
                    {
                        // os values are stored as received from the API.
                        camapaign.MobileOS = results[i].os;
                    }
                    else
                    {
                        camapaign.MobileOS = null;
                    }

                    report.Add(camapaign);
                }
            }
            return report;
        }
        #endregion
    }
}
