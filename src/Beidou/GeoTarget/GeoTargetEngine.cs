/*
 * Loads a tab-separated list of geographic targets embedded in the assembly into a tree plus
 * code-to-text and text-to-code lookups, and can write a list of targets back out in the same
 * four-column format. A single lazily created instance builds its collections, loads them, then
 * subscribes to CultureChanger so each culture change reloads everything into the same
 * collections.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Xml.Serialization;
using System.IO;
using GarveRel.Shared.CultureChanger;
using GarveRel.Shared;
using GarveRel.SEMObjects;
using System.Reflection;

namespace GarveRel.Beidou.GeoTarget
{
    /// <summary>
    /// One region: Code is its key, ParentCode links it to its parent's Code, and Children stays
    /// null until the loader attaches a first child.
    /// </summary>
    public class GeoTarget
    {
        public GeoTarget(int code, GeoType geoType, int? parentCode, string text)
        {
            this.Code = code;
            this.GeoType = geoType;
            this.ParentCode = parentCode;
            this.Text = text;
        }

        public GeoTarget()
        {
        }


        public int Code { get; set; }

        public GeoType GeoType { get; set; }

        public int? ParentCode { get; set; }

        public string Text { get; set; }

        public int Order { get; set; }

        public IList<GeoTarget> Children { get; set; }
    }

    public class GeoTargetEngine
    {
        private static GeoTargetEngine instance = null;

        private static object syncRoot = new Object();

        private static string geoTargetingListPath = "GarveRel.Beidou.GeoTarget.";

        //添加dic
        public Dictionary<int, GeoTarget> GeoTargetsDic;

        #region Properties
        /// <summary>
        /// GEO Target value to value text dictionary
        /// </summary>
        public IDictionary<int, string> DicCode2Text { get; private set; }

        /// <summary>
        /// GEO Target value text to value dictionary
        /// </summary>
        public IDictionary<string, int> DicText2Code { get; private set; }

        /// <summary>
        /// 数据列表
        /// </summary>
        public IList<GeoTarget> GeoTargets { get; set; }

        /// <summary>
        /// Get instance
        /// </summary>
        public static GeoTargetEngine Instance
        {
            get
            {
                // Double-checked locking: the outer test avoids the lock once the instance exists,
                // and the inner test stops two threads that both passed the first check from
                // building it twice.
                if (instance == null)
                {
                    lock (syncRoot)
                    {
                        if (instance == null)
                        {
                            instance = new GeoTargetEngine();
                        }
                    }
                }

                return instance;
            }
        }
        #endregion

        /// <summary>
        /// Load geotarget tree data
        /// </summary>
        public void LoadGeoTargetTree()
        {
            const char tabSplit = '\t';
            const int recordLength = 4;

            try
            {
                Assembly assembly = System.Reflection.Assembly.GetExecutingAssembly();

                // The resource name is the namespace prefix plus SR.GeoTargetingsList as read at
                // this call. If no such resource exists the StreamReader constructor throws before
                // the clears below, so the previous data stay and the error is only logged.
                using (StreamReader sr = new StreamReader(assembly.GetManifestResourceStream(geoTargetingListPath + SR.GeoTargetingsList)))
                {
                    // Clearing happens in place, so references other code holds to these
                    // collections see the reloaded contents.
                    this.GeoTargets.Clear();

                    this.DicCode2Text.Clear();

                    this.DicText2Code.Clear();


                    String line;
                    Dictionary<int, GeoTarget> initDic = new Dictionary<int,GeoTarget>();
                    
                    // Read lines from the resource file...
                    while ((line = sr.ReadLine()) != null)
                    {
                        if (!string.IsNullOrEmpty(line))
                        {
                            string[] lineArr = line.Split(tabSplit);

                            // Fields are type, code, text, parent code; lines with fewer than four
                            // fields are skipped and extra fields are ignored. For example
                            // "2\t15\tAbc\t3" gives a Province with code 15 under parent 3, and
                            // "1\t3\tXyz\t" gives a root Area.
                            if (lineArr != null && lineArr.Length >= recordLength)
                            {
                                var code = int.Parse(lineArr[1]);
                                var gt = GetGeoTypeByStr(lineArr[0]);
                                // An empty parent field becomes null; a non-numeric code or parent
                                // makes int.Parse throw, which ends the load at that line.
                                int? ppcode = string.IsNullOrEmpty(lineArr[3]) ? (int?)null : int.Parse(lineArr[3]);

                                var newGT = new GeoTarget(code, gt, ppcode, lineArr[2]);

                                //父节点为0或者为null时添加
                                if (newGT.ParentCode == 0 || newGT.ParentCode == null)
                                {
                                    this.GeoTargets.Add(newGT);
                                }
                                else
                                ///父节点存在时
                                {
                                    GeoTarget value;
                                    // Only parents read earlier in the file can receive children;
                                    // a child whose parent comes later, or never appears, is kept
                                    // in the dictionaries but is not in the tree.
                                    if (initDic.TryGetValue(newGT.ParentCode.Value, out value))
                                    {
                                        if (value.Children == null)
                                        {
                                            value.Children = new List<GeoTarget>();
                                        }

                                        value.Children.Add(newGT);
                                    }
                                }

                                //往dic里添加
                                initDic.Add(newGT.Code, newGT);

                                // A code already seen makes initDic.Add above throw, and a
                                // repeated text makes DicText2Code.Add throw; either way the catch
                                // logs the error, the remaining lines are not read and
                                // GeoTargetsDic keeps its value from the previous load.
                                this.DicCode2Text.Add(newGT.Code, newGT.Text);
                                this.DicText2Code.Add(newGT.Text, newGT.Code);
                            }
                        }
                    }

                    // The new code lookup is published only after the whole file is read.
                    GeoTargetsDic = initDic;
                }
            }
            catch (Exception ex)
            {
                // Load failures are logged here and not rethrown, including during construction.
                ExceptionHandler.LogError(ex);
            }
        }

        /// <summary>
        /// Sorts each level by Order in place and then recurses into children; the list passed in
        /// must be a List&lt;GeoTarget&gt;.
        /// </summary>
        private void SortTarget(IList<GeoTarget> geoTargets)
        {
            if (geoTargets != null)
            {
                (geoTargets as List<GeoTarget>).Sort((GeoTarget a, GeoTarget b) => a.Order.CompareTo(b.Order));

                if (geoTargets != null)
                {
                    foreach (var geoTarget in geoTargets)
                    {
                        if (geoTarget.Children != null)
                        {
                            SortTarget(geoTarget.Children);
                        }
                    }
                }
            }
        }

        private string _filePath = @"D:\geotarget.txt";

        /// <summary>
        /// Get geo type by string
        /// </summary>
        /// <param name="typeStr"></param>
        /// <returns></returns>
        private GeoType GetGeoTypeByStr(string typeStr)
        {
            // Only "1", "2" and "3" map to Area, Province and City; any other text, such as "0" or
            // "", becomes Country.
            switch (typeStr)
            {
                case "1": return GeoType.Area;
                case "2": return GeoType.Province;
                case "3": return GeoType.City;
                default: return GeoType.Country;
            }
        }

        #region Constructors
        /// <summary>
        /// Constructors
        /// </summary>
        private GeoTargetEngine()
        {
            // The collections must exist before LoadGeoTargetTree runs, since it clears and fills
            // them.
            this.GeoTargets = new List<GeoTarget>();

            this.DicCode2Text = new Dictionary<int, string>();

            this.DicText2Code = new Dictionary<string, int>();
            //加载树
            this.LoadGeoTargetTree();

            // Subscribing after the first load means each later culture change reloads the data
            // through CultureChangedHandler.
            this.SubscribeCultureChangedEvent();
        }
        #endregion

        #region Private methods
        /// <summary>
        /// Subscribe cutlture changed event 
        /// </summary>
        private void SubscribeCultureChangedEvent()
        {
            CultureChanger.Instance.cultureChanged += new CultureChangedEventHandler(this.CultureChangedHandler);
        }
        #endregion

        #region Public methods
        /// <summary>
        /// Handle culture change event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void CultureChangedHandler(object sender, CultureChangeEvent e)
        {
            this.LoadGeoTargetTree();
        }

        /// <summary>
        /// 保存为文件
        /// </summary>
        /// <param name="interests"></param>
        public void SaveAllGeoTarget(IEnumerable<GeoTarget> interests)
        {
            // An empty sequence throws ArgumentNullException just like null.
            if (interests == null || interests.Count() == 0)
            {
                throw new ArgumentNullException();
            }

            ///确定是否存在，存在则删除
            if (File.Exists(_filePath))
            {
                File.Delete(_filePath);
            }

            try
            {
                // Writes to the fixed path in _filePath, replacing any earlier file, as UTF-16
                // text through Encoding.Unicode.
                using (FileStream stream = new FileStream(_filePath, FileMode.Create, FileAccess.Write))
                {
                    using (StreamWriter sw = new StreamWriter(stream, Encoding.Unicode))
                    {
                        // Targets are grouped by parent code, with null counted as 0, and groups
                        // are written in ascending key order, so root entries precede those with
                        // positive parent codes; within a group the input order is kept.
                        var groupBy = interests.GroupBy(x => { if (x.ParentCode == null) return 0; return (int)x.ParentCode; })
                            .OrderBy(y => y.Key);

                         foreach (var group in groupBy)
                        {
                            foreach(var item in group)
                                sw.WriteLine(GetLine(item));
                        }
                    }

                    stream.Close();
                }
            }
            catch (Exception ex)
            {
                // Write errors are logged rather than rethrown; the earlier file has already been
                // deleted by then.
                GarveRel.Shared.ExceptionHandler.LogError(ex);
            }
        }

        /// <summary>
        /// 返回文件中允许的一行内容
        /// </summary>
        /// <param name="interest"></param>
        /// <returns></returns>
        public string GetLine(GeoTarget interest)
        {
            // Type column is the region's level as its GeoType number, as the loader reads it.
            // A null parent code is written as an empty field, which the loader reads back as
            // top-level.
            return string.Format("{0}\t{1}\t{2}\t{3}", (int)interest.GeoType, interest.Code, interest.Text,interest.ParentCode);
        }
        #endregion
    }
}
