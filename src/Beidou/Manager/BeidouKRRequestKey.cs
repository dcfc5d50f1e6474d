/*
 * Describes a keyword recommendation request made of a seed keyword, a region list, a target type
 * and a number of alive days. It has value equality and a hash code consistent with that equality.
 */
using System;
using OAPObjects = GarveRel.Beidou.OnlineService.Proxy;
using GarveRel.SEMObjects;
using GarveRel.Beidou.Entity;
using GarveRel.Beidou.OnlineService.Manager;
using GarveRel.Beidou.CampaignManagement;
using GarveRel.Shared;

namespace GarveRel.Beidou.Manager
{
    public class BeidouKRRequestKey
    {
        public string keyword;
        public int[] regionList;
        /// <summary>
        /// These defaults never survive, because the only constructor assigns every field.
        /// </summary>
        public int targetType = (int)TargetType.WIRELESS;
        public int aliveDays = 30;

        public BeidouKRRequestKey(string keyword, int[] regionList, int targetType, int aliveDays)
        {
            this.keyword = keyword;
            this.regionList = regionList;
            this.targetType = targetType;
            this.aliveDays = aliveDays;
        }

        public override bool Equals(object obj)
        {
            BeidouKRRequestKey other = obj as BeidouKRRequestKey;
            if (other == null) { return false; }

            // Keywords are compared ignoring case under the current culture, and two null keywords
            // are equal.
            if (!String.Equals(this.keyword, other.keyword, StringComparison.CurrentCultureIgnoreCase))
            {
                return false;
            }

            // Region lists are compared through ObjectListUtility.CompareArrayWithOutOrder.
            if (!ObjectListUtility.CompareArrayWithOutOrder<int>(regionList,
                                other.regionList))
            {
                return false;
            }

            if (this.targetType != other.targetType
                || this.aliveDays != other.aliveDays)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Hashes one joined string with the same case-insensitive comparer that Equals uses. For
        /// an int[], ToString returns the type name, so region contents and order never change the
        /// hash. Keyword "abc", target 1 and 30 days give "abc_System.Int32[]_1_30", or
        /// "abc_-1_1_30" with no region list.
        /// </summary>
        public override int GetHashCode()
        {
            if (regionList == null)
            {
                return StringComparer.CurrentCultureIgnoreCase.GetHashCode(keyword + "_-1_" + this.targetType.ToString()
                    + "_" + aliveDays.ToString());
            }
            else
            {
                return StringComparer.CurrentCultureIgnoreCase.GetHashCode(keyword + "_" + regionList.ToString()
                    + "_" + this.targetType.ToString()
                    + "_" + aliveDays.ToString());
            }
        }
    }
}
