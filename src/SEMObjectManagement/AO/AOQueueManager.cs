/*
 * Holds a first-in, first-out queue of AO ideas for the currently selected object detail type.
 * Setting CurrentObjectDetailType to a type other than Unknown rebuilds the queue. Setting
 * ForceRefresh to true while such a type is set also rebuilds it. A rebuild clears the queue,
 * loads all ideas for that type from the current idea manager and enqueues each idea's sub-ideas
 * in place of the idea itself when it has any. Callers then consume the ideas with Peek and
 * Dequeue.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GarveRel.SEMObjects;

namespace GarveRel.SEMObjectManagement.AO
{
    public class AOQueueManager
    {
        private static AOQueueManager _instance;
        private SEMObjectDetailType currentObjDetailType;
        private SEMObjectBase parent;
        private bool forceRefresh;

        /// <summary>
        /// Filled only by Reset and Enqueue, and emptied by Dequeue or by the next rebuild.
        /// </summary>
        private Queue<AOIdeaBase> queue = new Queue<AOIdeaBase>();

        private AOQueueManager()
        {
        }

        public static AOQueueManager Instance
        {
            get
            {
                if (_instance == null)
                {
                    lock (typeof(AOQueueManager))
                    {
                        if (_instance == null)
                        {
                            _instance = new AOQueueManager();
                        }
                    }
                }
                return _instance;
            }
        }

        public void Enqueue(AOIdeaBase idea)
        {
            queue.Enqueue(idea);
        }

        public AOIdeaBase Dequeue()
        {
            // Queue<T>.Dequeue throws InvalidOperationException when the queue is empty. Peek does
            // the same.
            return queue.Dequeue();
        }

        public AOIdeaBase Peek()
        {
            return queue.Peek();
        }

        public int Count
        {
            get
            {
                return queue.Count;
            }
        }

        /// <summary>
        /// Counts queued ideas of one package type. For example, three File ideas in the queue give
        /// 3.
        /// </summary>
        public int GetAOIdeaCount(AOPackageType pkgType)
        {
            return queue.Count(x => x.PackageType == pkgType);
        }

        public SEMObjectDetailType CurrentObjectDetailType
        {
            get
            {
                return currentObjDetailType;
            }
            set
            {
                // Assigning Unknown stores the value without a rebuild, so the old ideas stay
                // queued.
                currentObjDetailType = value;

                if (currentObjDetailType != SEMObjectDetailType.Unknown)
                {
                    // Initialize AO Queue
                    Reset();
                }
            }
        }

        public SEMObjectBase Parent
        {
            get
            {
                return parent;
            }
            set
            {
                if (parent != value)
                {
                    parent = value;
                }
            }
        }

        public bool ForceRefresh
        {
            get
            {
                return forceRefresh;
            }
            set
            {
                // Only true is stored. Assigning false leaves the field unchanged.
                if (value)
                {
                    forceRefresh = value;

                    if (currentObjDetailType != SEMObjectDetailType.Unknown)
                    {
                        // Initialize AO Queue
                        Reset();
                    }
                }
            }
        }

        private void Reset()
        {
            queue.Clear();
            // With no current idea manager, the queue is left empty after the clear.
            if (AOIdeaEngine.Instance.CurrentAOIdeaManager != null)
            {
                //从数据库拿到所有的创意
                List<AOIdeaBase> lstIdeas = GetAllIdeas();
                //Enqueue all ideas
                foreach (AOIdeaBase idea in lstIdeas)
                {
                    // An idea with sub-ideas contributes only its sub-ideas, in list order, and
                    // not itself.
                    if (idea.SubIdeaList != null && idea.SubIdeaList.Count > 0)
                    {
                        idea.SubIdeaList.ForEach(x => Enqueue(x));
                    }
                    else
                    {
                        Enqueue(idea);
                    }
                }
            }
        }

        /// <summary>
        /// Removes every idea whose ID is 501 to 504 and appends at most one of them at the end,
        /// chosen in the order 501, 502, 504, 503. For example, if the list holds 502 and 503, only
        /// 502 comes back, and it comes last. If an ID appears twice, the later entry is the one
        /// kept.
        /// </summary>
        private List<AOIdeaBase> GetAllIdeas()
        {
            //基于过滤条件从数据库取出数据
            List<AOIdeaBase> idealist = AOIdeaEngine.Instance.CurrentAOIdeaManager.GetAllIdeas(GetFilter());

            AOIdeaBase phone = null;
            AOIdeaBase pad = null;
            AOIdeaBase game = null;
            AOIdeaBase tv = null;
            foreach (var i in idealist)
            {
                if (i.ID == 501)
                {
                    phone = i;
                }
                else if (i.ID == 502)
                {
                    pad = i;
                }
                else if (i.ID == 503)
                {
                    tv = i;
                }
                else if (i.ID == 504)
                {
                    game = i;
                }
            }

            idealist.RemoveAll(x => x.ID == 501 || x.ID == 502 || x.ID == 503 || x.ID == 504);

            if (phone != null)
            {
                idealist.Add(phone);
            }
            else if (pad != null)
            {
                idealist.Add(pad);
            }
            else if (game != null)
            {
                idealist.Add(game);
            }
            else if (tv != null)
            {
                idealist.Add(tv);
            }
            return idealist;
        }

        private AOFilter GetFilter()
        {
            // The filter carries only the current detail type, with package type UnKnown and no
            // selected objects.
            AOFilter filter = new AOFilter()
            {
                ObjectDetailType = currentObjDetailType,
                PackageType = AOPackageType.UnKnown,
                SelectedObjects = null,
            };
            return filter;
        }
    }
}
