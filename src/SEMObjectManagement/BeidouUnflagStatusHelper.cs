/*
 * Classifies Beidou property names. IsUnflagStatusProperty checks a fixed list of status-related
 * names, and IsPerformance checks a fixed set of performance metric names. The status list comes
 * from a field initializer and the performance set from the static constructor, so both are ready
 * before first use. Matching is exact and case-sensitive.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GarveRel.Beidou.Entity;
using GarveRel.SEMObjects;
using GarveRel.Beidou;

namespace GarveRel.SEMObjectManagement
{
    /// <summary>
    /// 创意未通过， 单元状态， 计划状态， 子状态 为对象的设备状态
    /// </summary>
    class BeidouUnflagStatusHelper
    {
        /// <summary>
        /// Mixes names taken from the property enums with literal strings.
        /// </summary>
        public static IEnumerable<string> statusCollection = 
            new List<string>() { 
            "LocalState",
            BeidouAdGroupProperty.Status.ToString(),
            BeidouAdGroupProperty.AdGroupStatus.ToString(),
            "AdType",
            BeidouCampaignProperty.CampaignStatus.ToString(),
            //在这里不能使用SEMObjectPropertyName.CurrentStatus的原因在于这个解析会把三个状态全部都拿过来解析成业务状态，区分单元与计划状态和创意状态重要。
            //这里要注意下单元状态的解析
        };
        public static HashSet<string> Performance;

        static BeidouUnflagStatusHelper()
        {
            InitPerf();
        }

        static void InitPerf()
        {
            Performance = new HashSet<string>();
            Performance.Add(BeidouPerfProperty.Srchs.ToString());//展现量
            Performance.Add("CPA");//CPA平均转化成本
            Performance.Add( "SrsurForDouble");
            Performance.Add(BeidouPerfProperty.Clicks.ToString());//点击量	
            Performance.Add(BeidouPerfProperty.ACP.ToString());//平均点击价格	
            Performance.Add(BeidouPerfProperty.Cost.ToString());//消费
            Performance.Add(BeidouPerfProperty.CTR.ToString());//点击率
            Performance.Add("Atc");//投资回报率
            Performance.Add("Cpc");//平均点击成本
            Performance.Add("Revenue");//投资回报	
            Performance.Add(BeidouPerfProperty.CPM.ToString());//千次展现成本

            Performance.Add("AverageBid");//目标关键词平均排名

            Performance.Add("sumBid");//目标关键词最高排名
        }
        /// <summary>
        /// 判断该参数是不是与状态未通过相关的状态参数
        /// </summary>
        /// <param name="propertyName"></param>
        /// <returns></returns>
        public static bool IsUnflagStatusProperty(string propertyName)
        {
            if (statusCollection.Contains(propertyName))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// 判断某个参数是否是效果数据
        /// </summary>
        /// <param name="propertyName"></param>
        /// <returns></returns>
        public static bool IsPerformance(string propertyName)
        {
            if (string.IsNullOrEmpty(propertyName))
            {
                return false;
            }
            // Null or empty names return false before the scan. Matching is ordinal, so "cpc" does
            // not match "Cpc".
            return Performance.Any(x => x.Equals(propertyName));
        }
    }
}
