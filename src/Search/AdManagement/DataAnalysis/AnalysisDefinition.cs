/*
 * Static tables map each analysis type to the indicator lists or indicator pairs it offers and to
 * a default pair. Lookups on the arrays hand back new List instances, so callers can add or remove
 * items without touching the static arrays. Display names for analysis types and indicators live
 * in two dictionaries that are refilled from the SR resource strings whenever CultureChanger
 * reports a different culture object from the one last seen. Because of this, every name lookup
 * first calls EnsureCultureInfoReady. Unknown types give false with null outputs, a null pair, or
 * an empty string.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace GarveRel.Search.AdManagement.DataAnalysis
{
    /// <summary>
    /// 换分析和指标的定义类
    /// </summary>
    public static class AnalysisDefinition
    {
        #region 指标定义
        /// <summary>
        /// 曝光信息分析中的指标1
        /// </summary>
        private static readonly IndicatorType[] ExposureIndicator1 = new IndicatorType[]
        {
            IndicatorType.Expression,
            IndicatorType.Click,
            IndicatorType.CTR
        };

        /// <summary>
        /// 曝光效果分析中的指标2
        /// </summary>
        private static readonly IndicatorType[] ExposureIndicator2 = new IndicatorType[]
        {
            IndicatorType.CPM,
            IndicatorType.CPC,
            IndicatorType.Consumption
        };

        /// <summary>
        /// 曝光效果分析的默认维度组合
        /// </summary>
        private static readonly IndicatorPair ExposureDefaultPair =
            new IndicatorPair(IndicatorType.Click, IndicatorType.CPC);

        /// <summary>
        /// 转化效果分析中的指标1
        /// </summary>
        private static readonly IndicatorType[] ConversionIndicator1 = new IndicatorType[]
        {
            IndicatorType.Conversion,
            IndicatorType.CVR
        };

        /// <summary>
        /// 转化效果分析中的指标2
        /// </summary>
        private static readonly IndicatorType[] ConversionIndicator2 = new IndicatorType[]
        {
            IndicatorType.CPM,
            IndicatorType.CPC,
            IndicatorType.Consumption,
            IndicatorType.CPA
        };

        /// <summary>
        /// 转化效果分析的默认维度组合
        /// </summary>
        private static readonly IndicatorPair ConversionDefaultPair =
            new IndicatorPair(IndicatorType.Conversion, IndicatorType.CPA);

        /// <summary>
        /// 展现-消费
        /// </summary>
        public static readonly IndicatorPair ExpressionConsumptionPair =
            new IndicatorPair(IndicatorType.Expression, IndicatorType.Consumption);

        /// <summary>
        /// 点击-展现
        /// </summary>
        public static readonly IndicatorPair ClickExpressionPair =
            new IndicatorPair(IndicatorType.Click, IndicatorType.Expression);

        /// <summary>
        /// 点击-消费
        /// </summary>
        public static readonly IndicatorPair ClickConsumptionPair =
            new IndicatorPair(IndicatorType.Click, IndicatorType.Consumption);

        /// <summary>
        /// 转化-消费
        /// </summary>
        public static readonly IndicatorPair ConversionConsumptionPair =
            new IndicatorPair(IndicatorType.Conversion, IndicatorType.Consumption);

        /// <summary>
        /// 转化-点击
        /// </summary>
        public static readonly IndicatorPair ConversionClickPair =
            new IndicatorPair(IndicatorType.Conversion, IndicatorType.Click);

        /// <summary>
        /// 综合效果分析支持的维度组合
        /// </summary>
        private static readonly IndicatorPair[] GeneralIndicatorPairs = new IndicatorPair[]
        {
            ExpressionConsumptionPair,
            ClickExpressionPair,
            ClickConsumptionPair,
            ConversionConsumptionPair,
            ConversionClickPair
        };
        #endregion

        #region 可用指标查询

        /// <summary>
        /// 分析类型和指标对应的名称
        /// </summary>
        private static Dictionary<AnalysisType, String> _dictAnalysisTypeName =
            new Dictionary<AnalysisType, string>();

        /// <summary>
        /// 指标类型和指标名称对应字典
        /// </summary>
        private static Dictionary<IndicatorType, String> _dictIndicatorTypeName =
            new Dictionary<IndicatorType, string>();

        /// <summary>
        /// 获取用于两种不同指标来源于分析的指标
        /// </summary>
        /// <param name="analysisType">分析类型</param>
        /// <param name="indicator1">组合1</param>
        /// <param name="indicator2">组合2</param>
        /// <returns>是否存在该类型的分析</returns>
        public static bool GetSeparatedIndicator(
            AnalysisType analysisType,
            out List<IndicatorType> indicator1,
            out List<IndicatorType> indicator2)
        {
            // Only Exposure and Conversion have separated indicator lists; General is served by
            // GetPairedIndicator instead. Each output is a fresh list built from the readonly
            // array, so changing it leaves the definitions intact.
            if (analysisType == AnalysisType.Exposure)
            {
                indicator1 = new List<IndicatorType>(ExposureIndicator1);
                indicator2 = new List<IndicatorType>(ExposureIndicator2);
            }
            else if (analysisType == AnalysisType.Conversion)
            {
                indicator1 = new List<IndicatorType>(ConversionIndicator1);
                indicator2 = new List<IndicatorType>(ConversionIndicator2);
            }
            else
            {
                // Any other type, General included, yields null for both outputs and false, so
                // callers must test the return value before using either list.
                indicator1 = null;
                indicator2 = null;
                return false;
            }
            return true;
        }

        /// <summary>
        /// 获取可用的由两个指标组成的数据
        /// </summary>
        /// <param name="analysisType">分析类型</param>
        /// <param name="indicatorPairList">可用列表</param>
        /// <returns>是否存在该类型的分析</returns>
        public static bool GetPairedIndicator(
            AnalysisType analysisType,
            out List<IndicatorPair> indicatorPairList)
        {
            // Only General offers pairs; for example, Exposure returns false with a null list. The
            // list is new, but its items are the same IndicatorPair objects held in the public
            // static fields.
            if (analysisType == AnalysisType.General)
            {
                indicatorPairList = new List<IndicatorPair>(GeneralIndicatorPairs);
                return true;
            }
            indicatorPairList = null;
            return false;
        }

        /// <summary>
        /// 获取对应分析类型的默认指标组合
        /// </summary>
        /// <param name="analysisType">分析类型</param>
        /// <returns>默认指标组合</returns>
        public static IndicatorPair GetDefaultIndicatorPair(
            AnalysisType analysisType)
        {
            // Exposure maps to Click/CPC, Conversion to Conversion/CPA and General to
            // Click/Consumption. The shared static instance itself is returned, and
            // DataAnalysisManager stores a new IndicatorPair built from it rather than the
            // instance.
            switch (analysisType)
            {
                case AnalysisType.Exposure:
                    return ExposureDefaultPair;
                case AnalysisType.Conversion:
                    return ConversionDefaultPair;
                case AnalysisType.General:
                    return ClickConsumptionPair;
            }
            // Any analysis type not listed above yields null.
            return null;
        }
        #endregion

        #region 分析/指标类型名

        /// <summary>
        /// 当前的区域信息
        /// </summary>
        private static CultureInfo s_cultureInfo;

        /// <summary>
        /// 初始化区域信息
        /// </summary>
        private static void InitCultureInfo()
        {
            // Clearing first is required because the method also runs on every culture change, and
            // Dictionary.Add throws on a key that is already present.
            _dictAnalysisTypeName.Clear();
            // SR values are read at this moment, so the stored names stay in the culture that was
            // current when the rebuild ran.
            _dictAnalysisTypeName.Add(AnalysisType.Exposure, SR.DA_Exposure_Effect_Analysis);
            _dictAnalysisTypeName.Add(AnalysisType.Conversion, SR.DA_Conversion_Effect_Analysis);
            _dictAnalysisTypeName.Add(AnalysisType.General, SR.DA_General_Effect_Analysis);

            _dictIndicatorTypeName.Clear();
            _dictIndicatorTypeName.Add(IndicatorType.Expression, SR.DA_Indicator_Expression);
            _dictIndicatorTypeName.Add(IndicatorType.Click, SR.DA_Indicator_Click);
            _dictIndicatorTypeName.Add(IndicatorType.CTR, SR.DA_Indicator_CTR);
            _dictIndicatorTypeName.Add(IndicatorType.CPM, SR.DA_Indicator_CPM);
            _dictIndicatorTypeName.Add(IndicatorType.CPC, SR.DA_Indicator_CPC);
            _dictIndicatorTypeName.Add(IndicatorType.Consumption, SR.DA_Indicator_Consumption);
            _dictIndicatorTypeName.Add(IndicatorType.Conversion, SR.DA_Indicator_Conversion);
            _dictIndicatorTypeName.Add(IndicatorType.CVR, SR.DA_Indicator_CVR);
            _dictIndicatorTypeName.Add(IndicatorType.CPA, SR.DA_Indicator_CPA);
        }

        /// <summary>
        /// 确保区域信息是最新的
        /// </summary>
        private static void EnsureCultureInfoReady()
        {
            // CultureInfo has no equality operator, so this compares references: the null initial
            // value forces a fill on first use, and any different CultureInfo instance triggers a
            // rebuild.
            if (s_cultureInfo != Shared.CultureChanger.CultureChanger.CurrentCultureInfo)
            {
                // The new culture is recorded before the rebuild, so the next call with the same
                // object skips the refill.
                s_cultureInfo = Shared.CultureChanger.CultureChanger.CurrentCultureInfo;
                InitCultureInfo();
            }
        }

        /// <summary>
        /// Returns the localized name of the analysis type, or an empty string for a type with no
        /// entry.
        /// </summary>
        public static String GetAnalysisTypeName(AnalysisType analysisType)
        {
            EnsureCultureInfoReady();
            if (_dictAnalysisTypeName.Keys.Contains(analysisType))
            {
                return _dictAnalysisTypeName[analysisType];
            }
            return String.Empty;
        }

        /// <summary>
        /// Returns the localized indicator name, or an empty string for an indicator with no entry;
        /// both DataAnalysisManager's indicator-name properties and its filter label use this.
        /// </summary>
        public static String GetIndicatorTypeName(IndicatorType indicatorType)
        {
            EnsureCultureInfoReady();
            if (_dictIndicatorTypeName.Keys.Contains(indicatorType))
            {
                return _dictIndicatorTypeName[indicatorType];
            }
            return String.Empty;
        }
        #endregion
    }
}
