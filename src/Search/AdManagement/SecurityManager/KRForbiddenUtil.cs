/*
 * Limits how often KR requests may be made, measured in server time. Each allowed call records a
 * timestamp, and records one minute old or older are dropped. When 120 records remain, requests
 * are blocked for ten minutes. The record list and the block start time are kept in
 * CustomerSettingHelper.QuickEditorSettings rather than in this class. CheckKRRequestForbiddened
 * is the only public entry point: it signals a block by showing an error box and then throwing.
 * Callers therefore call it before each request and treat any exception as a refusal.
 */
using static GarveRel.PhoenixManagementObjects.PhoenixOnlineService;
using GarveRel.Search.Presentation.Controls;
using GarveRel.SEMObjects.Design;
using GarveRel.Shared.CultureChanger;
using System;
using System.Collections.Generic;
using System.Threading;

namespace GarveRel.Search.AdManagement.SecurityManager
{
    internal class KRForbiddenUtil
    {
        //每XXX分钟最多可执行XXX次
        const int MaxRequestTimes = 120;

        /// <summary>
        /// The ten minutes are counted from the server time at which the limit was reached.
        /// </summary>
        const long ForbiddenMinutes = 10;

        /// <summary>
        /// This is the counting window: a record whose age is at least one minute no longer counts.
        /// </summary>
        const long IntervalMinutes = 1;

        static List<DateTime> KRRequestRecord
        {
            get
            {
                return CustomerSettingHelper.QuickEditorSettings.KRRequestRecord;
            }
            set
            {
                CustomerSettingHelper.QuickEditorSettings.KRRequestRecord = value;
            }
        }

        static DateTime? KRForbiddenedTime
        {
            get
            {
                return CustomerSettingHelper.QuickEditorSettings.KRForbiddenedTime;
            }
            set
            {
                CustomerSettingHelper.QuickEditorSettings.KRForbiddenedTime = value;
            }
        }

        static void Init()
        {
            if (KRRequestRecord == null)
            {
                KRRequestRecord = new List<DateTime>();
            }
        }

        static void RemoveRecord(DateTime serverDate)
        {
            if (KRRequestRecord != null && KRRequestRecord.Count > 0)
            {
                List<DateTime> removeList = new List<DateTime>();
                foreach (var d in KRRequestRecord)
                {
                    var span = serverDate - d;
                    // The comparison is >=, so a record exactly one minute old is dropped.
                    if (span.TotalMinutes >= IntervalMinutes)
                    {
                        removeList.Add(d);
                    }
                }
                // Removal happens in a second loop because a List cannot be modified while a
                // foreach is running over it.
                foreach (var d in removeList)
                {
                    KRRequestRecord.Remove(d);
                }
            }

            // Lifts the block once ten minutes of server time have passed since it was set.
            if (KRForbiddenedTime != null && (serverDate - KRForbiddenedTime.Value).TotalMinutes >= ForbiddenMinutes)
            {
                KRForbiddenedTime = null;
            }
        }

        static void IsKRRequestForbiddened()
        {
            if (KRForbiddenedTime != null)
            {
                // Sets the UI culture before the SR texts are read, so the message follows
                // CultureChanger's current culture.
                Thread.CurrentThread.CurrentUICulture = CultureChanger.CurrentCultureInfo;
                SageMessageBox.Show(SR.Security_KR_Limit, SR.MessageBox_Caption_Error, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                // The exception carries no message; it only stops the caller after the box has
                // been shown.
                throw new Exception();
            }
        }

        public static void CheckKRRequestForbiddened()
        {
            var serverDate = DateTime.MinValue;
            try
            {
                Init();
                serverDate = OnlineService.GetServerTime();
                // If the server time is MinValue, every check is skipped, so the request goes
                // ahead without being recorded.
                if (serverDate == DateTime.MinValue)
                {
                    return;
                }
                RemoveRecord(serverDate);
            }
            catch (Exception ex)
            {
                //一个能用的方法不行就把这个功能置为不可用
                KRRequestRecord = null;
                // Both values are cleared. The next call's Init then starts a fresh empty list,
                // and any block in progress is dropped.
                KRForbiddenedTime = null;
                return;
            }

            // This check runs before recording, so a blocked request is never added to the list.
            IsKRRequestForbiddened();

            KRRequestRecord.Add(serverDate);
            // For example, with 119 records less than a minute old, this call adds the 120th. The
            // list is then cleared and the block starts at this server time, so the second check
            // throws for this very request.
            if (KRRequestRecord.Count >= MaxRequestTimes)
            {
                KRRequestRecord.Clear();
                KRForbiddenedTime = serverDate;
            }
            IsKRRequestForbiddened();
        }
    }
}
