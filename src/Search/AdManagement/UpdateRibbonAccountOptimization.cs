/*
 * Holds one optional callback that DoUpdate runs when it is set. Init clears it, so later DoUpdate
 * calls do nothing until a callback is assigned again.
 */
using System;

namespace GarveRel.Search.AdManagement
{
    internal static class UpdateRibbonAccountOptimization
    {
        public static Action Update;

        /// <summary>
        /// 进入整体优化的各个时机点均出发该入口，更新ribbon中的账户显示控件信息
        /// </summary>
        public static void DoUpdate()
        {
            if (Update != null)
            {
                Update();
            }
        }

        public static void Init()
        {
            Update = null;
        }
    }
}
