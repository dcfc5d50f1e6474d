/*
 * Holds the keyword list that data analysis works on, reachable through one static instance. The
 * public Prepare methods fill it in one of three ways: from keywords passed in directly, from the
 * keyword children of a parent object, or from monitors. For monitors, the monitored objects are
 * collected with duplicates removed. Each call replaces the previous source, and KeywordSource is
 * null until one of them runs.
 */
using GarveRel.OptionConfig;
using GarveRel.PhoenixManagementObjects;
using GarveRel.SEMObjectManagement;
using GarveRel.SEMObjects;
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel.Design;
using System.Linq.Expressions;

namespace GarveRel.Search.AdManagement.DataAnalysis
{
    public class KeywordSourceManager
    {
        private static KeywordSourceManager _manager = new KeywordSourceManager();

        private IEnumerable<SEMObjectBase> _keywordSource;



        #region 属性
        /// <summary>
        /// 当前Manager对象
        /// </summary>
        public static KeywordSourceManager Manager
        {
            get
            {
                return _manager;
            }
        }

        public KeywordSourceManager()
        {

        }

        /// <summary>
        /// 关键词列表
        /// </summary>
        public IEnumerable<SEMObjectBase> KeywordSource
        {
            get
            {
                return _keywordSource;
            }
        }

        #endregion  

        #region 方法

        /// <summary>
        /// 初始化关键词数据
        /// </summary>
        /// <param name="semObjs"></param>
        private void PrepareFromKeywords(IEnumerable<SEMObjectBase> semObjs)
        {
            // Stores the sequence as given without copying it, so a lazy sequence is enumerated
            // again on each read of KeywordSource.
            _keywordSource = semObjs;
        }

        /// <summary>
        /// 初始化关键词数据
        /// </summary>
        /// <param name="semObjs"></param>
        private void PrepareFromMonitors(IEnumerable<SEMObjectBase> semObjs)
        {
            // Cast throws InvalidCastException during enumeration if any element is not a
            // PhoenixMonitor.
            IEnumerable<PhoenixMonitor> monitors = semObjs.Cast<PhoenixMonitor>();
            List<SEMObjectBase> keywordList = new List<SEMObjectBase>();

            foreach (PhoenixMonitor monitor in monitors)
            {
                // Contains uses default equality and keeps first-seen order: monitors on k1, k2
                // and k1 yield [k1, k2].
                if (!keywordList.Contains(monitor.MonitorObject))
                {
                    keywordList.Add(monitor.MonitorObject);
                }
            }

            PrepareFromKeywords(keywordList);
        }

        /// <summary>
        /// 根据grid当前的位置关键词数据
        /// </summary>
        public void PrepareFromMaterialLevel(SEMObjectBase parent)
        {
            // The management service is looked up from the shared service container on every call
            // and used through ISEMObjectManagementExt.
            var management =
                ((ServiceContainer)SEMObjectServicesContainer.GeneralServiceContainer).GetService
                    (typeof(ISEMObjectManagementExt)) as ISEMObjectManagementExt;

            SEMObjectFilter filter = new SEMObjectFilter("DataAnalysis load keyword source", null, SEMObjectDetailType.PhoenixKeyword, null);

            // Only objects of keyword detail type under parent pass the filter, and the Result
            // sequence becomes the source unchanged.
            var results = management.GetObjects(parent, 1, -1, filter);

            PrepareFromKeywords(results.Result);
        }

        /// <summary>
        /// 初始化已选关键词数据
        /// </summary>
        public void PrepareFromSelectedKeywords(IEnumerable<SEMObjectBase> keywords)
        {
            PrepareFromKeywords(keywords);
        }

        /// <summary>
        /// 初始化关键词数据
        /// </summary>
        public void PrepareFromMonitorLevel(SEMObjectBase parent)
        {
            var management =
                ((ServiceContainer)SEMObjectServicesContainer.GeneralServiceContainer).GetService
                    (typeof(ISEMObjectManagementExt)) as ISEMObjectManagementExt;

            SEMObjectFilter filter = new SEMObjectFilter("DataAnalysis load monitor source", null, SEMObjectDetailType.PhoenixMonitor, null);

            // Same lookup as PrepareFromMaterialLevel but filtered to monitors, which are then
            // reduced to their distinct monitored objects.
            var results = management.GetObjects(parent, 1, -1, filter);

            PrepareFromMonitors(results.Result);
        }



        /// <summary>
        /// 初始化已选监测点数据
        /// </summary>
        public void PrepareFromSelectedMonitors(IEnumerable<SEMObjectBase> semObjs)
        {
            PrepareFromMonitors(semObjs);
        }

        #endregion
    }
}
