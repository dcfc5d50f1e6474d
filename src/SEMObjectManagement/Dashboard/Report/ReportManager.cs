/*
 * Builds ReportRequestType objects describing which report the service should produce: report
 * type, date range, platform, level of detail, an optional unit of time, the id-only flag and the
 * performance fields. Each report kind has a three-argument overload that calls the four-argument
 * one with idOnly false. The account, ad group, campaign and union idea builders remove every
 * "position" field before assigning the list. The keyword, idea and placement builders pass the
 * fields through unchanged. ReportRequest's constructor takes the resulting object.
 */
using System;
using System.Linq;
using GarveRel.SEMObjects;
using com.phoenix.v2;
using GarveRel.PhoenixManagementObjects.OnlineService;
namespace GarveRel.SEMObjectManagement.Dashboard.Report
{
    public class ReportManager
    {
        /// <summary>
        /// //百通PlaceMent的下载 (12，联盟广告位的报告)
        /// </summary>
        /// <param name="startDate"></param>
        /// <param name="endDate"></param>
        /// <param name="performanceFields"></param>
        /// <returns></returns>
        public static ReportRequestType GetIdeaPlacementReport(DateTime startDate, DateTime endDate, string[] performanceFields)
        {
            // Uses the same type, platform and detail values as GetIdeaUnioReport. It differs in
            // leaving idOnly unset and keeping any "position" field.
            return new ReportRequestType
            {
                reportType = 12,
                startDate = startDate,
                endDate = endDate,
                platformSpecified = true,
                platform = 2,
                levelOfDetailsSpecified = true,
                levelOfDetails = 7,
                performanceData = performanceFields
            };
        }
        
        /// <summary>
        /// //百通账户层面的下载
        /// </summary>
        /// <param name="startDate"></param>
        /// <param name="endDate"></param>
        /// <param name="performanceFields"></param>
        /// <returns></returns>
        public static ReportRequestType GetAccountReport(DateTime startDate, DateTime endDate, string[] performanceFields)
        {
            return GetAccountReport(startDate, endDate, performanceFields, false);
        }

        public static ReportRequestType GetAccountReport(DateTime startDate, DateTime endDate, string[] performanceFields, bool idOnly)
        {
            // Every value that has a Specified flag gets that flag set to true alongside it.
            // idOnly and its flag are set only when idOnly is true; when it is false, both keep
            // their defaults.
            ReportRequestType pc = new ReportRequestType();
            
            pc.platformSpecified = true;
            pc.levelOfDetailsSpecified = true;
            pc.reportType = 2;
            pc.startDate = startDate;
            pc.endDate = endDate;
            pc.platform = 1;                //PC端 对应Phoenix V2 FAQ 5.3
            pc.levelOfDetails = 2;
            if(idOnly)
            {
                pc.idOnlySpecified = idOnly;
                pc.idOnly = idOnly;
            }
            //固有数据去掉排名
            string[] requestedFields = performanceFields;
            // Removes every matching entry, so {"cost","position","click"} becomes
            // {"cost","click"}. When nothing matches, the caller's own array is assigned without
            // copying. A null array makes Contains throw ArgumentNullException.
            if (performanceFields.Contains("position"))
            {
                requestedFields = performanceFields.Where(x => !x.Equals("position")).ToArray();
            }

            pc.performanceData = requestedFields;       //指定的报表属性

            return pc;
        }

        /// <summary>
        /// 百通推广单元下载
        /// </summary>
        /// <param name="startDate"></param>
        /// <param name="endDate"></param>
        /// <param name="performanceFields"></param>
        /// <returns></returns>
        public static ReportRequestType GetAdgroupReport(DateTime startDate, DateTime endDate, string[] performanceFields)
        {
            return GetAdgroupReport(startDate, endDate, performanceFields, false);
        }

        public static ReportRequestType GetAdgroupReport(DateTime startDate, DateTime endDate, string[] performanceFields, bool idOnly)
        {
            ReportRequestType pc = new ReportRequestType();
            
            pc.platformSpecified = true;
            pc.levelOfDetailsSpecified = true;
            // Unlike the account report, ad group and campaign requests also set a unit of time,
            // together with its flag.
            pc.unitOfTimeSpecified = true;
            pc.reportType = 11;
            pc.startDate = startDate;
            pc.endDate = endDate;
            pc.platform = 1;                //PC端 对应Phoenix V2 FAQ 5.3
            pc.levelOfDetails = 5;
            pc.unitOfTime = 5;
            if (idOnly)
            {
                pc.idOnlySpecified = idOnly;
                pc.idOnly = idOnly;
            }
            //固有数据去掉排名
            string[] requestedFields = performanceFields;
            if (performanceFields.Contains("position"))
            {
                requestedFields = performanceFields.Where(x => !x.Equals("position")).ToArray();
            }
            pc.performanceData = requestedFields;       //指定的报表属性

            return pc;
        }

        /// <summary>
        /// 百通推广计划下载
        /// </summary>
        /// <param name="startData"></param>
        /// <param name="endData"></param>
        /// <param name="performanceFields"></param>
        /// <returns></returns>
        public static ReportRequestType GetCampaignReport(DateTime startData, DateTime endData, string[] performanceFields)
        {
            // The startData and endData parameters are passed on as the start and end dates.
            return GetCampaignReport(startData, endData, performanceFields, false);
        }

        public static ReportRequestType GetCampaignReport(DateTime startDate, DateTime endDate, string[] performanceFields, bool idOnly)
        {
            ReportRequestType pc = new ReportRequestType();
            
            pc.platformSpecified = true;
            pc.levelOfDetailsSpecified = true;
            pc.unitOfTimeSpecified = true;
            pc.reportType = 10;
            pc.startDate = startDate;
            pc.endDate = endDate;
            pc.platform = 1;                //PC端 对应Phoenix V2 FAQ 5.3
            pc.levelOfDetails = 3;
            pc.unitOfTime = 5;
            if (idOnly)
            {
                pc.idOnlySpecified = idOnly;
                pc.idOnly = idOnly;
            }
            //固有数据去掉排名
            string[] requestedFields = performanceFields;
            if (performanceFields.Contains("position"))
            {
                requestedFields = performanceFields.Where(x => !x.Equals("position")).ToArray();
            }
            pc.performanceData = requestedFields;       //指定的报表属性

            return pc;
        }

        /// <summary>
        /// //百通关键词的下载 (14，关键词的报告)
        /// </summary>
        /// <param name="startDate"></param>
        /// <param name="endDate"></param>
        /// <param name="performanceFields"></param>
        /// <returns></returns>
        public static ReportRequestType GetKeywordReport(DateTime startDate, DateTime endDate, string[] performanceFields)
        {
            return GetKeywordReport(startDate, endDate, performanceFields, false);
        }

        public static ReportRequestType GetKeywordReport(DateTime startDate, DateTime endDate, string[] performanceFields, bool idOnly)
        {
            ReportRequestType pc = new ReportRequestType();
            // Keyword requests keep "position" in the field list, unlike the account, ad group and
            // campaign builders. A null field array is passed through unchanged.
            pc.reportType = 14;
            pc.startDate = startDate;
            pc.endDate = endDate;
            pc.platformSpecified = true;
            pc.platform = 1;                //PC端 对应Phoenix V2 FAQ 5.3
            pc.levelOfDetailsSpecified = true;
            pc.levelOfDetails = 11;
            if (idOnly)
            {
                pc.idOnlySpecified = idOnly;
                pc.idOnly = idOnly;
            }
            pc.performanceData = performanceFields;

            return pc;
        }

        /// <summary>
        /// //百通创意下载
        /// </summary>
        /// <param name="startDate"></param>
        /// <param name="endDate"></param>
        /// <param name="performanceFields"></param>
        /// <returns></returns>
        public static ReportRequestType GetIdeaReport(DateTime startDate, DateTime endDate, string[] performanceFields)
        {
            return GetIdeaReport(startDate, endDate, performanceFields, false);
        }

        public static ReportRequestType GetIdeaReport(DateTime startDate, DateTime endDate, string[] performanceFields, bool idOnly)
        {
            ReportRequestType pc = new ReportRequestType();
            pc.reportType = 12;
            pc.startDate = startDate;
            pc.endDate = endDate;
            pc.platformSpecified = true;
            pc.platform = 1;                //PC端 对应Phoenix V2 FAQ 5.3
            pc.levelOfDetailsSpecified = true;
            pc.levelOfDetails = 7;          //创意报告，暂不支持Mobile创意 对应Phoenix V2 FAQ 9.3
            if (idOnly)
            {
                // Sets a literal true instead of copying idOnly. Inside this branch idOnly is
                // already true, so the result matches the other builders.
                pc.idOnlySpecified = true;
                pc.idOnly = true;
            }
            pc.performanceData = performanceFields;       //指定的报表属性

            return pc;
        }

        public static ReportRequestType GetIdeaUnioReport(DateTime startDate, DateTime endDate, string[] performanceFields)
        {
            return GetIdeaUnioReport(startDate, endDate, performanceFields, false);
        }

        public static ReportRequestType GetIdeaUnioReport(DateTime startDate, DateTime endDate, string[] performanceFields, bool idOnly)
        {
            ReportRequestType pc = new ReportRequestType();
            pc.reportType = 12;
            pc.startDate = startDate;
            pc.endDate = endDate;
            pc.platformSpecified = true;
            // Same type and detail level as GetIdeaReport, but it uses platform 2 instead of the
            // PC value and removes "position".
            pc.platform = 2;
            pc.levelOfDetailsSpecified = true;
            pc.levelOfDetails = 7;          //创意报告，暂不支持Mobile创意 对应Phoenix V2 FAQ 9.3
            if (idOnly)
            {
                pc.idOnlySpecified = true;
                pc.idOnly = true;
            }
            //固有数据去掉排名
            string[] requestedFields = performanceFields;
            if (performanceFields.Contains("position"))
            {
                requestedFields = performanceFields.Where(x => !x.Equals("position")).ToArray();
            }
            pc.performanceData = requestedFields;       //指定的报表属性

            return pc;
        }
    }
}
