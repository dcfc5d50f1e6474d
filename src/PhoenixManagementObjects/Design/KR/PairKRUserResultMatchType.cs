/*
 * Pairs a keyword with a match type and compares such pairs, so the same word under different
 * match types stays distinct while case differences are ignored.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;

/* 推词使用的辅助类，用于判断不同匹配方式的相同词 */
namespace GarveRel.PhoenixManagementObjects.Design.KR
{
    public struct PairKRUserResultMatchType : IEqualityComparer<PairKRUserResultMatchType>
    {
        public PairKRUserResultMatchType(string keyword, PhoenixManagementObjects.KR.MatchType matchType)
        {
            Keyword = keyword;
            MatchType = matchType;
        }
        /// <summary>
        /// DefaultValue is component-model metadata only; it does not set the field, so a new
        /// struct still has a null Keyword.
        /// </summary>
        [DefaultValue(PhoenixManagementObjects.KR.MatchType.BroadMatch)]
        public PhoenixManagementObjects.KR.MatchType MatchType;
        [DefaultValue("")]
        public string Keyword;

        public bool Equals(PairKRUserResultMatchType x, PairKRUserResultMatchType y)
        {
            // ToLower uses the current culture; GetHashCode lowercases the same way so equal pairs
            // hash alike.
            return (x.Keyword.ToLower() == y.Keyword.ToLower()
                && object.Equals(x.MatchType, y.MatchType));
        }

        public int GetHashCode(PairKRUserResultMatchType obj)
        {
            return (obj.Keyword.ToLower() + obj.MatchType.ToString()).GetHashCode();
        }
    }
}
