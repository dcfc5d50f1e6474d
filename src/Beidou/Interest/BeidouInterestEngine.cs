/*
 * Builds an in-memory tree of static interests from a tab-separated list embedded in the assembly,
 * and writes interest lists back to a text file in the same column layout. The constructor of the
 * single lazily created instance loads the tree. Loading fills StaticInterestDict with every
 * parsed row keyed by ID, and fills RootStaticInterests with the rows that have no parent. GetLine
 * produces the same ID, name and optional parent ID layout that loading parses, and
 * SaveAllInterests writes those lines grouped by parent.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;
using System.Reflection;
using GarveRel.Beidou.Entity;
using GarveRel.Shared;

namespace GarveRel.Beidou.Interest
{
    public class BeidouInterestEngine
    {
        static string interestListPath = "GarveRel.Beidou.Interest.InterestList.zhCN.txt";

        private static BeidouInterestEngine instance;
        private static object syncRoot = new Object();

        string _filePath = @"D:\interest.txt";

        char defaultDelimiter = '\t';

        /// <summary>
        /// The constructor is private, so Instance is the only way to get an engine. Both
        /// collections must exist before LoadInterestTree runs, because it clears and fills them.
        /// </summary>
        private BeidouInterestEngine()
        {
            RootStaticInterests = new List<BeidouStaticInterest>();
            StaticInterestDict = new Dictionary<long, BeidouStaticInterest>();
            LoadInterestTree();
        }

        public Dictionary<long, BeidouStaticInterest> StaticInterestDict { get; private set; }
        public List<BeidouStaticInterest> RootStaticInterests { get; set; }

        public static BeidouInterestEngine Instance
        {
            get
            {
                // This is double-checked locking: once the engine exists, the outer test skips the
                // lock. The inner test stops two threads that both saw null from each building an
                // engine.
                if (instance == null)
                {
                    lock (syncRoot)
                    {
                        if (instance == null)
                            instance = new BeidouInterestEngine();
                    }
                }
                return instance;
            }
        }

        /// <summary>
        /// Any failure, such as a missing resource, a non-numeric ID or parent, or a duplicate ID,
        /// is logged and stops loading, leaving the rows read so far. A missing resource fails in
        /// the StreamReader constructor, before the Clear calls, so earlier contents survive.
        /// </summary>
        public void LoadInterestTree()
        {
            try
            {
                int totalColumnCount = 2;

                Assembly asm = Assembly.GetExecutingAssembly();

                using (StreamReader reader = new StreamReader(asm.GetManifestResourceStream(interestListPath)))
                {
                    RootStaticInterests.Clear();
                    StaticInterestDict.Clear();

                    string line;
                    while ((line = reader.ReadLine()) != null)
                    {
                        if (!string.IsNullOrEmpty(line))
                        {
                            string[] fieldArray = line.Split(defaultDelimiter);
                            if (fieldArray != null)
                            {
                                // Lines with fewer than two columns are skipped. A third column is
                                // the parent ID, and any further columns are ignored.
                                if (fieldArray.Length >= totalColumnCount)
                                {
                                    BeidouStaticInterest interest = new BeidouStaticInterest()
                                    {
                                        ID = int.Parse(fieldArray[0]),
                                        Name = (fieldArray[1]),
                                    };

                                    if (fieldArray.Length > totalColumnCount)
                                    {
                                        interest.ParentID = int.Parse(fieldArray[2]);
                                    }

                                    // A child is linked only if its parent's row came earlier. A
                                    // child read before its parent still enters the dictionary,
                                    // but it is attached to no parent and is not a root.
                                    BeidouStaticInterest parentInterest;
                                    // Both "5\tNews" and "5\tNews\t0" become roots.
                                    if (interest.ParentID == null || interest.ParentID == 0)
                                    {
                                        RootStaticInterests.Add(interest);
                                    }
                                    else if (StaticInterestDict.TryGetValue(interest.ParentID.Value, out parentInterest))
                                    {
                                        if (parentInterest.Children == null)
                                        {
                                            parentInterest.Children = new List<BeidouStaticInterest>();
                                        }

                                        parentInterest.Children.Add(interest);

                                        interest.ParentInterest = parentInterest;
                                    }

                                    // Add throws on a repeated ID, and that ends the whole load
                                    // through the catch below.
                                    StaticInterestDict.Add(interest.ID, interest);
                                }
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

        public void SaveAllInterests(IEnumerable<BeidouStaticInterest> interests)
        {
            // An empty sequence is rejected like null, with ArgumentNullException.
            if (interests == null || interests.Count() == 0)
            {
                throw new ArgumentNullException();
            }

            // The delete sits outside the try, so its failures reach the caller instead of being
            // logged.
            if (File.Exists(_filePath))
            {
                File.Delete(_filePath);
            }

            try
            {
                using (FileStream f = new FileStream(_filePath, FileMode.Create, FileAccess.Write))
                {
                    using (StreamWriter writer = new StreamWriter(f, Encoding.Unicode))
                    {
                        // Rows are grouped by parent, with null counted as 0, and the groups are
                        // written in ascending key order, so roots come first. Input order is kept
                        // within each group.
                        foreach (var group in interests.GroupBy(x => x.ParentID ?? 0).OrderBy(y => y.Key))
                        {
                            foreach (var item in group)
                            {
                                writer.WriteLine(GetLine(item));
                            }
                        }
                    }
                    f.Close();
                }
            }
            catch (Exception ex)
            {
                ExceptionHandler.LogError(ex);
            }
        }

        /// <summary>
        /// ID 12, name Sports and parent 3 give "12\tSports\t3". A null parent gives "12\tSports".
        /// A parent of 0 is written as "0", which loading also treats as a root.
        /// </summary>
        public string GetLine(BeidouStaticInterest interest)
        {
            if (interest.ParentID == null)
            {
                return string.Format("{0}\t{1}", interest.ID, interest.Name);
            }
            else
            {
                return string.Format("{0}\t{1}\t{2}", interest.ID, interest.Name, interest.ParentID.Value);
            }
        }
    }
}
