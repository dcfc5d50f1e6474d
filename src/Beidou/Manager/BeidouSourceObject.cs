/*
 * Keeps one shared performance-mode filter: a parent object, a detail type, a date range and a
 * flag saying whether the filter is active. OpenBeidouPerfMode records the filter and switches it
 * on, and CloseBeidouPerfMode resets every part of it. NeedBeidouPerfMode recomputes the flag for
 * each new selection, and CheckPerfModeChanged runs that check and then tells its subscriber which
 * dates to use. BackUpPerfMode and RevertPerfMode are meant to be called as a pair around loading
 * a report that must ignore the filter.
 */
using System;
using GarveRel.SEMObjects;
namespace GarveRel.Beidou.Manager
{
    public class BeidouSourceObject
    {
        /// <summary>
        /// Created on the first read of Instance and then shared by every caller, so all state
        /// below is global to the process.
        /// </summary>
        private static BeidouSourceObject instance;
        public static BeidouSourceObject Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new BeidouSourceObject();
                }
                return instance;
            }
        }
        private SEMObjectBase perfParent;

        public SEMObjectBase PerfParent
        {
            get { return perfParent; }
            set { perfParent = value; }
        }
        private SEMObjectDetailType perfType;

        public SEMObjectDetailType PerfType
        {
            get { return perfType; }
            set { perfType = value; }
        }
        /// <summary>
        /// DateTime.MinValue stands for no date; the same pair is what CheckPerfModeChanged sends
        /// when the mode is off.
        /// </summary>
        private DateTime perfStartDate = DateTime.MinValue;

        public DateTime PerfStartDate
        {
            get { return perfStartDate; }
            set { perfStartDate = value; }
        }
        private DateTime perfEndDate = DateTime.MinValue;

        public DateTime PerfEndDate
        {
            get { return perfEndDate; }
            set { perfEndDate = value; }
        }

        /// <summary>
        /// NeedBeidouPerfMode rewrites this flag on every check, so a value set through
        /// ShowPerformance lasts only until the next check.
        /// </summary>
        bool isBeidouPerfMode = false;

        public bool ShowPerformance
        {
            get { return isBeidouPerfMode; }
            set { isBeidouPerfMode = value; }
        }
        public void OpenBeidouPerfMode(SEMObjectBase currentParent, SEMObjectDetailType currentType, DateTime dstart, DateTime dend)
        {
            perfParent = currentParent;
            perfType = currentType;
            perfStartDate = dstart;
            perfEndDate = dend;
            isBeidouPerfMode = true;
        }
        /// <summary>
        /// 关闭北斗模式，返回时间取默认
        /// </summary>
        public void CloseBeidouPerfMode()
        {
            perfParent = null;
            perfStartDate = DateTime.MinValue;
            perfEndDate = DateTime.MinValue;
            perfType = SEMObjectDetailType.Unknown;
            isBeidouPerfMode = false;
        }
        /// <summary>
        /// Holds a single saved value: a second BackUpPerfMode call before RevertPerfMode saves
        /// false, because the first call already cleared the flag.
        /// </summary>
        bool backPerfMode = false;
        /// <summary>
        /// 打开右侧报告一定要先备份当前状态，以防止Count选中mcc1时，加载右侧报告，会使得报告受到北斗添加条件的影响，通过此方法补救
        /// </summary>
        public void BackUpPerfMode()
        {
            backPerfMode = isBeidouPerfMode;
            isBeidouPerfMode = false;
        }
        /// <summary>
        /// 回退北斗性能查询其他场景，启动Count时，回退条件，以避免之后所有需要加载的报告都不正常
        /// </summary>
        public void RevertPerfMode()
        {
            isBeidouPerfMode = backPerfMode;
        }
        #region 判断是否需要北斗模式
        /// <summary>
        /// 判断当前选中的类型对象，是否需要北斗模式，加载该报告
        /// </summary>
        public bool NeedBeidouPerfMode(SEMObjectBase currentParent, SEMObjectDetailType currentType)
        {

            // With no selected parent, the mode is switched off.
            if (currentParent != null)
            {
                //选择类型级别信息小于当前选择类型的情况认为北斗模式失败
                // (a lower level is a larger detail type: an ad group, 50400, selected while its campaign, 50300, is listed)
                if (currentType != perfType || currentParent.ObjectDetailType > currentType)
                {
                    isBeidouPerfMode = false;
                }
                else
                {
                    // The mode stays on only when the selection is the recorded parent itself or
                    // lies under it; any other object, or no recorded parent, turns it off.
                    if (perfParent != null && (currentParent.IsDescendantOf(perfParent) || currentParent.ID == perfParent.ID))
                    {
                        perfType = currentType;
                        isBeidouPerfMode = true;
                    }
                    else
                    {
                        isBeidouPerfMode = false;
                    }
                }
            }
            else
            {
                isBeidouPerfMode = false;
            }
            return isBeidouPerfMode;
        }
        #endregion

        #region 北斗模式下修改时间的委托
        public Action<DateTime, DateTime> BeidouPerfModeChanged;

        public void CheckPerfModeChanged(SEMObjectBase currentParent, SEMObjectDetailType currentType)
        {
            bool need = NeedBeidouPerfMode(currentParent, currentType);

            // With no subscriber, the flag is still updated by the check above, but no dates are
            // sent.
            if (BeidouPerfModeChanged != null)
            {
                if (need)
                {
                    isBeidouPerfMode = true;
                    BeidouPerfModeChanged(perfStartDate, perfEndDate);
                }
                else
                {
                    isBeidouPerfMode = false;
                    // The MinValue pair tells the subscriber to fall back to its default dates.
                    BeidouPerfModeChanged(DateTime.MinValue, DateTime.MinValue);
                }
            }
        }
        #endregion
    }
}
