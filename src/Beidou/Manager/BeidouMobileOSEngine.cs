/*
 * Loads a tab-separated list of mobile operating systems from an embedded resource into one shared
 * instance. Each line gives an id, a name and an OS type number. Every parsed entry goes into the
 * full list and the id dictionary, and also into the Android dictionary or, for any other type,
 * the iOS one. Loading happens once, in the private constructor, reached through the lazily
 * created Instance.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using GarveRel.Shared;


namespace GarveRel.Beidou.Manager
{
    /// <summary>
    /// One mobile OS entry parsed from a line of the resource.
    /// </summary>
    public class BeidouStaticMobileOS
    {
        public Int64 ID { get; set; }

        public String Name { get; set; }

        public MobileOSType OSType { get; set; }
    }
    public class BeidouMobileOSEngine
    {
        private static BeidouMobileOSEngine instance;
        /// <summary>
        /// Manifest resource name of the embedded list that LoadMobileOSList reads.
        /// </summary>
        private static string mobileOSListPath = "GarveRel.Beidou.Manager.MobileOSList.zhCN.txt";
        public Dictionary<Int64, BeidouStaticMobileOS> StaticMobileOSDict { get; private set; }
        public Dictionary<Int64, BeidouStaticMobileOS> StaticiOSDict { get; private set; }
        public Dictionary<Int64, BeidouStaticMobileOS> StaticAndroidDict { get; private set; }
        public List<BeidouStaticMobileOS> MobileOSList { get; private set; }
        private static object syncRoot = new Object();
        /// <summary>
        /// Cell separator used to split each resource line.
        /// </summary>
        private char defaultDelimiter = '\t';

        private BeidouMobileOSEngine()
        {
            MobileOSList = new List<BeidouStaticMobileOS>();
            StaticMobileOSDict = new Dictionary<long, BeidouStaticMobileOS>();
            StaticiOSDict = new Dictionary<long, BeidouStaticMobileOS>();
            StaticAndroidDict = new Dictionary<long, BeidouStaticMobileOS>();
            LoadMobileOSList();
        }

        /// <summary>
        /// 加载定向列表信息
        /// </summary>
        public void LoadMobileOSList()
        {
            // Any failure is logged and ends loading, such as a missing resource, a non-numeric
            // cell or a duplicate id. The lines read before it stay in the collections.
            try
            {
                const int MIN_CELL_COUNT = 2;

                var assembly = Assembly.GetExecutingAssembly();
                using (var reader = new StreamReader(assembly.GetManifestResourceStream(mobileOSListPath)))
                {
                    // Cleared first, so calling LoadMobileOSList again rebuilds the collections
                    // rather than adding duplicate ids.
                    MobileOSList.Clear();
                    StaticMobileOSDict.Clear();
                    StaticiOSDict.Clear();
                    StaticAndroidDict.Clear();

                    string line = null;
                    while ((line =reader.ReadLine()) != null)
                    {
                        if (string.IsNullOrEmpty(line))
                        {
                            continue;
                        }

                        var cells = line.Split(defaultDelimiter);
                        // Lines with fewer than two cells are skipped.
                        if (cells != null && cells.Length >= MIN_CELL_COUNT)
                        {
                            BeidouStaticMobileOS mobileOS = new BeidouStaticMobileOS()
                            {
                                ID = Int32.Parse(cells[0]),
                                Name = cells[1],
                                OSType = (MobileOSType)Int32.Parse(cells[2])
                            };

                            StaticMobileOSDict.Add(mobileOS.ID, mobileOS);
                            MobileOSList.Add(mobileOS);

                            // Only the Android type goes to StaticAndroidDict; every other type
                            // value lands in StaticiOSDict.
                            if (mobileOS.OSType == MobileOSType.Android)
                            {
                                StaticAndroidDict.Add(mobileOS.ID, mobileOS);
                            }
                            else
                            {
                                StaticiOSDict.Add(mobileOS.ID, mobileOS);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                ExceptionHandler.LogError(ex);
            }
        }

        /// <summary>
        /// Double-checked locking on syncRoot, so the resource is parsed by a single constructor
        /// call even when threads race on first access.
        /// </summary>
        public static BeidouMobileOSEngine Instance
        {
            get
            {
                if (instance == null)
                {
                    lock (syncRoot)
                    {
                        if (instance == null)
                            instance = new BeidouMobileOSEngine();
                    }
                }

                return instance;
            }
        }
    }
}
