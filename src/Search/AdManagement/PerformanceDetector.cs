/*
 * Measures elapsed wall-clock time between named marks. The constructor starts the clock, and each
 * Mark stores the time since the previous mark or Start under its description. ShowRecords lists
 * all entries in a message box.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace GarveRel.Search.AdManagement
{
    //Desc:使用PerformanceDetector方法对某段代码的执行时间进行检测
    class PerformanceDetector
    {
        private DateTime s_current;

        private Dictionary<string, TimeSpan> s_records;

        public PerformanceDetector()
        {
            Start();
            s_records = new Dictionary<string, TimeSpan>();
        }

        public void Start()
        {
            s_current = DateTime.Now;
        }

        /// <summary>
        /// A repeated description is ignored and does not reset the clock. For example, Mark("a")
        /// after 1s, Mark("a") again 2s later, then Mark("b") 1s after that records a=1s and b=3s.
        /// </summary>
        public void Mark(string description)
        {
            if (!s_records.ContainsKey(description))
            {
                s_records.Add(description, DateTime.Now.Subtract(s_current));
                s_current = DateTime.Now;
            }
        }

        public void ShowRecords()
        {
            StringBuilder report = new StringBuilder();
            foreach (KeyValuePair<string, TimeSpan> record in s_records)
            {
                // Each line holds "]", the description, a tab, the seconds, then "(s)".
                report.Append("]" + record.Key + "\t" + record.Value.TotalSeconds.ToString() + "(s)\n");
            }
            MessageBox.Show(report.ToString());
        }
    }
}
