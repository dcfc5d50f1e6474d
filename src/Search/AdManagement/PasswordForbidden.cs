/*
 * Locks a user name out after repeated wrong passwords, timing everything by the server's clock.
 * AddRecord first prunes failures older than five minutes and locks older than ten, then records
 * the new failure and moves the name into the lock table once three recent failures remain.
 * GetUserPasswordState checks that table, and ClearRecord drops both entries for a name. Names are
 * lower-cased and trimmed so case and surrounding spaces don't split one user's records, and any
 * exception nulls both tables, which only AddRecord rebuilds through Init.
 */
using System;
using System.Collections.Generic;
using GarveRel.SEMObjects;
using GarveRel.SEMObjects.Design;
using GarveRel.PhoenixManagementObjects.Design;
using System.Security.Cryptography;
using GarveRel.Shared.TraceManage;

namespace GarveRel.Search.AdManagement
{
    /// <summary>
    /// 密码错误超过3次就封用户10分钟
    /// </summary>
    internal sealed class PasswordForbidden
    {
        #region local member
        const int MaxErrorTimes = 3;//密码错误最大次数
        const long ForbiddenMinutes = 10;//封用户的时间
        const long IntervalMinutes = 5;//在指定的5分钟内连续输错密码，则封禁10分钟
        /// <summary>
        /// Maps a normalized name to the server times of its recent failures; pruning can leave a
        /// list empty, and empty lists stay in the table.
        /// </summary>
        private static Dictionary<string, List<DateTime>> ErrorPasswordRecord
        {
            get { return CustomerSettingHelper.QuickEditorSettings.ErrorPasswordRecord; }
            set { CustomerSettingHelper.QuickEditorSettings.ErrorPasswordRecord = value; }
        }
        /// <summary>
        /// Maps a normalized name to the server time its lock began.
        /// </summary>
        private static Dictionary<string, DateTime> UserForbiddend
        {
            get { return CustomerSettingHelper.QuickEditorSettings.UserForbiddend; }
            set { CustomerSettingHelper.QuickEditorSettings.UserForbiddend = value; }
        }


        

        /// <summary>
        /// 获取服务器时间，获取失败时返回DateTime.MinValue
        /// </summary>
        private static DateTime GetServerTime()
        {
            try
            {
                return PhoenixManagementObjects.PhoenixOnlineService.OnlineService.GetServerTime();
            }
            catch (Exception)
            {
                // Callers test for DateTime.MinValue, so any failure of the online service is
                // reported by value instead of thrown.
                return DateTime.MinValue;
            }
        }

        /// <summary>
        /// 初始化字典表
        /// </summary>
        private static void Init()
        {
            if (ErrorPasswordRecord == null)
                ErrorPasswordRecord = new Dictionary<string, List<DateTime>>();
            if (UserForbiddend == null)
                UserForbiddend = new Dictionary<string, DateTime>();
        }


        /// <summary>
        /// 删除5分钟之前输入密码的错误记录
        /// 10分钟之前封禁的用户
        /// </summary>
        private static void RemoveRecord(DateTime serverDate)
        {
            //第一步处理输密码错误的记录
            if (ErrorPasswordRecord != null && ErrorPasswordRecord.Count > 0)
            {
                foreach (var pair in ErrorPasswordRecord)
                {
                    List<DateTime> pwdRecord = pair.Value;
                    //空值情况
                    if (pwdRecord == null || pwdRecord.Count == 0)
                        continue;
                    List<DateTime> singleRecord = new List<DateTime>();
                    //将记录中的看看超时的记录加入到要删除的记录队列中
                    foreach (DateTime errorTime in pwdRecord)
                    {
                        TimeSpan span =  serverDate - errorTime ;
                        // With IntervalMinutes of 5 and a server time of 10:06, a failure at 10:00
                        // is six minutes old and is dropped, while one at 10:02 is kept.
                        if (span.TotalMinutes >= IntervalMinutes)
                            singleRecord.Add(errorTime);
                    }
                    //将所有记录中超时的记录删除掉
                    foreach (DateTime time in singleRecord)
                    {
                        pwdRecord.Remove(time);
                    }
                }
            }

            //第二步处理封禁的用户
            List<string> singleForbiddenUser = new List<string>();
            if (UserForbiddend != null && UserForbiddend.Count > 0)
            {
                foreach (var pair in UserForbiddend)
                {
                    if ((serverDate - pair.Value).TotalMinutes >= ForbiddenMinutes)
                    {
                        // Keys are only collected here, because removing them while enumerating
                        // the dictionary would throw.
                        singleForbiddenUser.Add(pair.Key);
                    }
                }
                //删除已过期的封禁
                foreach (string user in singleForbiddenUser)
                {
                    UserForbiddend.Remove(user);
                }
            }
        }
        #endregion

        /// <summary>
        /// 添加一条错误记录
        /// </summary>
        public static void AddRecord(string user)
        {
            try
            {
                string userName = user.ToLower().Trim();
                Init();
                DateTime serverDate = GetServerTime();
                // Without a server time nothing is recorded, so failures made offline never count
                // toward a lock.
                if (serverDate == DateTime.MinValue)
                    return;

                //首先移除以前的错误记录，然后添加本次错误记录
                RemoveRecord(serverDate);

                //查看用户最近的输入错误密码记录
                List<DateTime> pwdRecord = null;
                // A name holding an empty list left by pruning takes this branch and restarts at
                // one failure; a missing name or a null list goes to the else branch.
                if (ErrorPasswordRecord != null && ErrorPasswordRecord.TryGetValue(userName, out pwdRecord) && pwdRecord != null)
                {
                    // Failures at 10:00, 10:02 and 10:04 leave three entries and lock the name
                    // from 10:04 until 10:14; if the third comes at 10:06 instead, pruning has
                    // already dropped 10:00 and the count is two.
                    pwdRecord.Add(serverDate);
                    //达到3次则封用户10分钟
                    if (pwdRecord.Count >= MaxErrorTimes)
                    {
                        // The failure list is dropped on locking, so after the lock ends the user
                        // starts again from zero.
                        ErrorPasswordRecord.Remove(userName);
                        UserForbiddend[userName] = serverDate;
                        // Tracing errors are swallowed so they cannot reach the outer catch and
                        // wipe the lock just recorded.
                        try
                        {
                            // 监控账户被封禁问题
                            TraceUtils.GetInstance().TraceException(-2, userName);
                        }
                        catch (Exception)
                        {
                        }
                    }
                }
                else
                {
                    ErrorPasswordRecord[userName] = new List<DateTime>() { serverDate };
                }
            }
            catch (Exception)
            {
                // Any failure discards all records and locks; the next AddRecord recreates empty
                // tables through Init.
                ErrorPasswordRecord = null;
                UserForbiddend = null;
            }
        }

        /// <summary>
        /// Removes both the failure history and any lock for the name; missing names and null
        /// tables are ignored.
        /// </summary>
        public static void ClearRecord(string user)
        {
            try
            {
                string userName = user.ToLower().Trim();
                if (ErrorPasswordRecord != null && ErrorPasswordRecord.ContainsKey(userName))
                {
                    ErrorPasswordRecord.Remove(userName);
                }
                if (UserForbiddend != null && UserForbiddend.ContainsKey(userName))
                {
                    UserForbiddend.Remove(userName);
                }
            }
            catch (Exception)
            {
                ErrorPasswordRecord = null;
                UserForbiddend = null;
            }
        }

        /// <summary>
        /// 查询用户是否被封禁10分钟，如果时间到则也可允许
        /// </summary>
        public static UserPasswordState GetUserPasswordState(string user)
        {
            UserPasswordState state = UserPasswordState.Pass;
            try
            {
                string userName = user.ToLower().Trim();
                //查看用户是否在封禁队列里
                DateTime forbiddenTime;
                // Names not in the lock table pass without a server call, and a null table also
                // means pass.
                if (UserForbiddend != null && UserForbiddend.TryGetValue(userName, out forbiddenTime))
                {
                    DateTime serverNow = GetServerTime();
                    // A locked name is refused here even if its lock may already have run out.
                    if (serverNow == DateTime.MinValue)
                    {
                        //获取不到服务器时间，则暂时不允许登陆
                        return UserPasswordState.ForbiddendWithoutNet;
                    }
                    TimeSpan spanforbiddenTime = serverNow - forbiddenTime;
                    if (spanforbiddenTime.TotalMinutes < ForbiddenMinutes)
                    {
                        state = UserPasswordState.Forbiddend;
                    }
                    else
                    {
                        UserForbiddend.Remove(userName);
                    }
                }
            }
            catch (Exception)
            {
                // Errors let the user pass and discard all tracked state.
                state = UserPasswordState.Pass;
                ErrorPasswordRecord = null;
                UserForbiddend = null;
            }
            return state;
        }
    }
}
