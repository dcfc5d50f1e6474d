/*
 * Builds an in-memory tree of geographic targets from a tab-separated resource embedded in this
 * assembly, along with four lookup tables between codes, display texts and API values. One shared
 * instance is created lazily. Its constructor loads the data and then subscribes to culture
 * changes, and every culture change runs the load again. Each load empties the existing
 * collections in place and refills them, so callers holding GeoTargets or a dictionary see the new
 * content.
 */
using System;
using System.Collections.Generic;
using System.IO;
using GarveRel.Shared;
using System.Resources;
using System.Reflection;
using GarveRel.Shared.CultureChanger;

namespace GarveRel.PhoenixManagementObjects.GeoTarget
{
    public class GeoTargetEngine
    {
        public IDictionary<string, string> DicCode2Text { get; private set; }

        public IDictionary<string, string> DicText2Code { get; private set; }

        public IDictionary<string, string> DictApiValue2Code { get; private set; }

        public IDictionary<string, string> DictCode2ApiValue { get; private set; }

        /// <summary>
        /// Holds only the visible top-level targets. Nested visible targets sit in their parents'
        /// Children lists, sorted by Order.
        /// </summary>
        public IList<GeoTarget> GeoTargets { get; set; }

        static GeoTargetEngine instance;
        static object syncRoot = new object();

        public static GeoTargetEngine Instance
        {
            get
            {
                // Double-checked locking: the lock is taken only while no instance exists. The
                // second check stops two threads that both passed the first from each building an
                // engine.
                if (instance == null)
                {
                    lock (syncRoot)
                    {
                        if (instance == null)
                            instance = new GeoTargetEngine();
                    }
                }
                return instance;
            }
        }

        static private string geoTargetingListPath = "GarveRel.PhoenixManagementObjects.GeoTarget.";

        public void LoadGeoTargetTree()
        {
            try
            {
                char splitor = '\t';
                // A line needs at least seven tab-separated fields: code, type, parent code, API
                // value, text, order and a display flag.
                const int partsLength = 7;

                Assembly currentAssembly = Assembly.GetExecutingAssembly();
                // The resource name is read from SR.GeoTargetingsList on every load. An exception
                // here or while parsing is caught below and logged, not rethrown.
                using (StreamReader sr = new StreamReader(currentAssembly.GetManifestResourceStream(geoTargetingListPath + SR.GeoTargetingsList)))
                {
                    // Clearing happens only after the stream opens. From here on, a line that
                    // throws leaves the collections holding just the lines read before it.
                    GeoTargets.Clear();
                    DicCode2Text.Clear();
                    DicText2Code.Clear();
                    DictApiValue2Code.Clear();
                    DictCode2ApiValue.Clear();


                    string geoTargetLine;
                    // Every parsed line, shown or hidden, is registered here by code so that later
                    // lines can find it as a parent.
                    IDictionary<string, GeoTarget> dictCode2GeoTarget = new Dictionary<string, GeoTarget>();
                    while ((geoTargetLine = sr.ReadLine()) != null)
                    {
                        if (string.IsNullOrEmpty(geoTargetLine)) continue;
                        string[] parts = geoTargetLine.Split(splitor);
                        if (parts == null || parts.Length < partsLength) continue;
                        // int.Parse throws on a non-numeric order field, which ends the whole load
                        // through the catch below.
                        GeoTarget geoTarget = new GeoTarget(parts[0], GetGeoTypeByStr(parts[1]), parts[2], parts[3], parts[4], int.Parse(parts[5]));
                        if (parts[6] == "1")
                        {
                            // A parent code written as the literal text "null" marks a root.
                            if ("null" == geoTarget.ParentCode)
                            {
                                GeoTargets.Add(geoTarget);
                            }
                            else
                            {
                                GeoTarget parentGeoTarge;
                                // A child is attached only if its parent appeared on an earlier
                                // line, and that parent may itself be hidden. Otherwise the child
                                // is left out of the tree but still enters the lookup tables.
                                if (dictCode2GeoTarget.TryGetValue(geoTarget.ParentCode, out parentGeoTarge))
                                {
                                    if (parentGeoTarge.Children == null)
                                        parentGeoTarge.Children = new List<GeoTarget>();
                                    parentGeoTarge.Children.Add(geoTarget);
                                }
                            }
                        }
                        // A repeated code, text or API value makes Add throw and stops the load.
                        // For example, two lines with the same text fail at the second line's
                        // DicText2Code add, after its code has already entered dictCode2GeoTarget
                        // and DicCode2Text.
                        dictCode2GeoTarget.Add(geoTarget.Code, geoTarget);
                        DicCode2Text.Add(geoTarget.Code, geoTarget.Text);
                        DicText2Code.Add(geoTarget.Text, geoTarget.Code);
                        DictApiValue2Code.Add(geoTarget.ApiValue, geoTarget.Code);
                        DictCode2ApiValue.Add(geoTarget.Code, geoTarget.ApiValue);
                    }

                    SortTarget(GeoTargets);

                }
            }
            catch (Exception ex)
            {
                ExceptionHandler.LogError(ex);
            }
        }

        /// <summary>
        /// Sorts the list by Order ascending, then recurses into each node's Children so every
        /// level ends up ordered. List.Sort is not stable, so siblings with equal Order may swap.
        /// </summary>
        private void SortTarget(IList<GeoTarget> geoTargets)
        {
            if (geoTargets == null)
            {
                return;
            }
            (geoTargets as List<GeoTarget>).Sort(
            delegate(GeoTarget a, GeoTarget b)
            {
                return a.Order.CompareTo(b.Order);
            }
            );
            if (geoTargets != null)
            {
                foreach (GeoTarget geoTarget in geoTargets)
                {
                    if (geoTarget.Children != null)
                    {
                        SortTarget(geoTarget.Children);
                    }
                }
            }
        }

        /// <summary>
        /// Any text other than "province" or "area", including an empty field, becomes Country.
        /// </summary>
        private GeoType GetGeoTypeByStr(string typeStr)
        {
            switch (typeStr)
            {
                case "province":
                    {
                        return GeoType.Province;
                    }
                case "area":
                    {
                        return GeoType.Area;
                    }
                default:
                    {
                        return GeoType.Country;
                    }
            }
        }

        private GeoTargetEngine()
        {
            GeoTargets = new List<GeoTarget>();
            DicCode2Text = new Dictionary<string, string>();
            DicText2Code = new Dictionary<string, string>();
            DictApiValue2Code = new Dictionary<string, string>();
            DictCode2ApiValue = new Dictionary<string, string>();
            LoadGeoTargetTree();

            SubscribeCultureChangedEvent();
        }

        private void SubscribeCultureChangedEvent()
        {
            CultureChanger.Instance.cultureChanged += CultureChangedHandler;
        }

        public void CultureChangedHandler(object sender, CultureChangeEvent e)
        {
            LoadGeoTargetTree();
        }


        /// <summary>
        /// Only resets the shared reference. The next Instance call constructs a new engine and
        /// loads it.
        /// </summary>
        public static void ClearInstance()
        {
            instance = null;
        }
    }
}
