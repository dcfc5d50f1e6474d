/*
 * Turns the server's budget offline records into at most seven per-day DayEntity hour masks,
 * newest day first. Records are grouped by date, and each group becomes one mask in
 * ToOneDayEntity. Days on which every hour is marked online are dropped.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using GarveRel.PhoenixManagementObjects.OnlineService;
using GarveRel.SEMObjects.Design.CommonEditorTool.Schedule;

namespace GarveRel.PhoenixManagementObjects.Design.BudgetOfflineTime
{
    public static class PhoenixBudgetOfflineTimeConvertUtility
    {
        /// <summary>
        /// 暂时线上只会返回最多7天的预算下线信息,哪怕没有下线的时间，也会返回点数据，所以这里先处理下，那些flag为0和time的hour为0的过滤掉
        /// 适用特殊情况：预算 设置下线的时间选择范围为2013-06-14至2013-06-20  7天全天都下线时
        /// 返回一条数据：{
        // date: "2013-06-20 00:00:00.0",
        // hour: 0,
        // min: 0,
        // flag: 0}
        // 前端页面表格预算值呈现形式：周四	周五	周六	周日	周一	周二	周三	出价下线时段
        //                             0	0	700.00	700.00	700.00	700.00	700.00/周日：0:00-24:00
        // 这些不该呈现
        // 如果没有下线，只会返回7条，下线越多，返回就越多
        /// </summary>
        /// <param name="budgetOfflineTimeArray"></param>
        /// <returns></returns>
        public static List<DayEntity> BudgetOfflineTimeArrayToDayEntityList(PhoenixBudgetOfflineTime[] budgetOfflineTimeArray)
        {
            var result = new List<DayEntity>();
            if (budgetOfflineTimeArray != null)
            {
                // Such a record would otherwise mark every hour from midnight with flag 0.
                var enumerableTime = budgetOfflineTimeArray.Where(x => !(x.flag == 0 && x.time.Hour == 0));//把那些设置0-0下线的时间过滤掉

                var budgetOfflineTimeGroupList = enumerableTime.GroupBy(x => x.time.Date)
                                                              .OrderByDescending(g => g.Key);//管他是一条（下线范围为当天中的一段）还是多条（大于等于一天），总之都按照日期group一下，全部在一起之后OrderByDesscending，确保最后一天在前面
                
                foreach (var group in budgetOfflineTimeGroupList)
                {
                    var oneDayEntity = ToOneDayEntity(group);
                    // A day with all 24 hours online carries no offline time, so it is skipped and
                    // does not count toward the limit.
                    if (!oneDayEntity.IsAllHoursSelected())//判断下全天24小时是不是全选着的，如果不是，那么才是有效的信息
                    {
                        oneDayEntity.DateTime = group.Key;
                        result.Add(oneDayEntity);
                        // Stops after seven kept days, however many more dates remain.
                        if (result.Count >= 7) break;
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// 将同一天的budgetOfflineTimes，转化为一条DayEntity
        /// </summary>
        /// <param name="budgetOfflineTimes"></param>
        /// <returns></returns>
        private static DayEntity ToOneDayEntity(IEnumerable<PhoenixBudgetOfflineTime> budgetOfflineTimes)
        {
            var result = new DayEntity();
            // Holds the lowest start hour handled so far; hours from it up to 23 are already set.
            int theFirstStartIndex = 24;
            // Walks from the latest start hour down. Example: records at 18:00 flag 1 and 9:00
            // flag 0 give hours 18–23 online, 9–17 offline and then 0–8 online.
            foreach (var budgetOfflineTime in budgetOfflineTimes.OrderByDescending(x => x.time.Hour))
            {
                var isOnLine = IsOnline(budgetOfflineTime.flag);
                var startHour = budgetOfflineTime.time.Hour;
                // A record at or after the current boundary is ignored, so among equal hours only
                // the first in order counts.
                if (startHour < theFirstStartIndex)
                {
                    for (int i = startHour; i < theFirstStartIndex; i++)
                    {
                        result.SetHourSelected(i, isOnLine);
                    }
                    theFirstStartIndex = startHour;
                    if (theFirstStartIndex == 0)
                    {
                        break;
                    }
                }
            }

            if (theFirstStartIndex != 0)
            {
                // Hours before the earliest record are treated as online.
                for (int i = 0; i < theFirstStartIndex; i++)
                {
                    result.SetHourSelected(i, true);
                }
            }
            return result;
        }

        private static bool IsOnline(int flag)
        {
            return flag == 1;
        }
    }
}
