/*
 * Turns the string dictionaries of an AOFlashData into numbers for an AOStarKWChartView: a
 * three-value star summary and a per-day series of the same three counts. SetFlashData hands the
 * summary and the details to two independent parsers, so one part can succeed while the other
 * falls back. Both parsers read values through two static helpers that report a missing key and an
 * unparsable value alike as failure. Valid day records are wrapped in OneDayData, sorted by date,
 * then split into parallel lists for the view.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace GarveRel.PhoenixManagementObjects.Design.AO
{
    public class AOStarKWChartModel
    {
        public AOStarKWChartModel(AOStarKWChartView charView)
        {
            ChartView = charView;
        }

        public AOStarKWChartView ChartView { get; private set; }

        public void SetFlashData(AOFlashData aoFlashData)
        {
            // A null flash object still pushes null into both parsers, so the view is reset rather
            // than left showing older data.
            if (aoFlashData != null)
            {
                this.SetSummaryRawData(aoFlashData.Summary);
                this.SetDetailRawData(aoFlashData.Details);
            }
            else
            {
                this.SetSummaryRawData(null);
                this.SetDetailRawData(null);
            }
        }

        public void SetSummaryRawData(Dictionary<string, string> summary)
        {
            if(summary != null)
            {
                // The order of these keys fixes the order of the list sent to the view: star1,
                // then star2, then star3.
                var keys = new List<string>()
                {
                    "star1num", "star2num", "star3num"
                };
                var tempList = new List<int>();
                foreach(var key in keys)
                {
                    int value;
                    if(TryGetIntValue(summary, key, out value))
                    {
                        tempList.Add(value);
                    }
                    else
                    {
                        // Stopping at the first failure leaves the list short, so the count check
                        // below rejects a partial summary. For example, if "star2num" is "x", the
                        // list holds one value, and 1 != 3 sends null.
                        break;
                    }
                }
                if (tempList.Count == keys.Count)
                {
                    this.ChartView.SetQualityChangeData(tempList);
                    return;
                }
            }
            this.ChartView.SetQualityChangeData(null);
        }

        public void SetDetailRawData(List<Dictionary<string, string>> detail)
        {
            // A single bad record spoils the whole series, not just that day.
            bool succeed = true;
            List<OneDayData> detailData = new List<OneDayData>();
            if (detail != null)
            {
                foreach (var rawData in detail)
                {
                    int quality1;
                    int quality2;
                    int quality3;
                    DateTime date;
                    if (TryGetDateTime(rawData, "date", out date) &&
                        TryGetIntValue(rawData, "star1num", out quality1) &&
                        TryGetIntValue(rawData, "star2num", out quality2) &&
                        TryGetIntValue(rawData, "star3num", out quality3))
                    {
                        detailData.Add(new OneDayData(date, quality1, quality2, quality3));
                    }
                    else
                    {
                        succeed = false;
                    }
                }
                // At least two valid days are needed. One valid day gives a count of 1, which
                // takes the fallback path.
                if (succeed && detailData.Count > 1)
                {
                    // Sorting uses OneDayData.CompareTo, which compares dates only.
                    detailData.Sort();

                    var dates = detailData.Select(x => x.Date).ToList();
                    var quality1 = detailData.Select(x => x.Quality1).ToList();
                    var quality2 = detailData.Select(x => x.Quality2).ToList();
                    var quality3 = detailData.Select(x => x.Quality3).ToList();
                    // The series are passed in reverse: star3 first, then star2, then star1.
                    this.ChartView.SetLineChartData(dates, quality3, quality2, quality1);
                    return;
                }
            }
            // This fallback is reached when the detail is null, when any record fails to parse, or
            // when fewer than two records are valid.
            this.ChartView.InitGenerateLineChartData();
            this.ChartView.ShowLastDayValues();
        }

        /// <summary>
        /// When the key is present, int.TryParse still sets value to 0 on a parse failure.
        /// </summary>
        private static bool TryGetIntValue(Dictionary<string, string> rawData, string key, out int value)
        {
            string strValue;
            if (rawData.TryGetValue(key, out strValue))
            {
                return int.TryParse(strValue, out value);
            }
            else
            {
                value = 0;
                return false;
            }
        }

        private static bool TryGetDateTime(Dictionary<string, string> rawData, string key, out DateTime dateTime)
        {
            string strValue;
            if (rawData.TryGetValue(key, out strValue))
            {
                // DateTime.TryParse reads the string with the current culture's formats.
                return DateTime.TryParse(strValue, out dateTime);
            }
            else
            {
                dateTime = DateTime.MinValue;
                return false;
            }
        }

        /// <summary>
        /// Counts are stored as double, and the int arguments widen implicitly when passed in.
        /// </summary>
        private class OneDayData : IComparable
        {
            public OneDayData(DateTime date, double quality1, double quality2, double quality3)
            {
                this.Date = date;
                this.Quality1 = quality1;
                this.Quality2 = quality2;
                this.Quality3 = quality3;
            }

            public DateTime Date { get; set; }

            public double Quality1 { get; set; }

            public double Quality2 { get; set; }

            public double Quality3 { get; set; }

            public int CompareTo(object obj)
            {
                OneDayData temp = obj as OneDayData;
                return this.Date.CompareTo(temp.Date);
            }
        }
    }
}
