/*
 * Relays tree-reload requests through one shared manager: a caller passes objects and a reload-all
 * flag to OnReloadTreeNodes, and each subscribed ReloadTreeChanged handler receives them wrapped
 * in TreeNodeEventArgs. Instance creates that manager lazily under a lock. DragArgs and LoadArgs
 * carry a drag's source and target objects and a load's engine and leaf types.
 */
using System;
using System.Collections.Generic;
using GarveRel.SEMObjects;

namespace GarveRel.Search.AdManagement.Controls.ObjectTree
{
    /// <summary>
    /// 处理树形结构发生改变消息的管理类
    /// </summary>
    internal sealed class ReloadTreeManager
    {
        private static ReloadTreeManager instance =null;
        private static object lockObj = new object();
        EventHandler<TreeNodeEventArgs> reloadTreeChanged;
        /// <summary>
        /// 初始化消息队列
        /// </summary>
        /// <returns>消息队列本身</returns>
        /// <remarks>这里使用线程安全的方式初始化对象</remarks>
        public static ReloadTreeManager Instance()
        { 
            if (instance == null)    // Double-Checked Locking
            {
                lock (lockObj)
                {
                    // A thread that waited on the lock re-checks here, so a manager created
                    // meanwhile is not replaced.
                    if (instance == null)
                    {
                        instance = new ReloadTreeManager();
                    }
                }
            }
            return instance;
        }

        /// <summary>
        /// Private, so Instance is the only way to obtain a manager.
        /// </summary>
        private ReloadTreeManager()
        { 
        }

      
        public event EventHandler<TreeNodeEventArgs> ReloadTreeChanged
        {
            // Accessors forward to the private field, so only this class can raise the event.
            add { reloadTreeChanged += value; }
            remove { reloadTreeChanged -= value; }
        }


        public void OnReloadTreeNodes(IEnumerable<SEMObjectBase> semObjects, bool isReloadAll)
        {
            // With no subscribers the field is null and nothing is created or raised.
            if (reloadTreeChanged != null)
            {
                reloadTreeChanged(this, new TreeNodeEventArgs(semObjects, isReloadAll));
            }
        }
       
    }
    public class TreeNodeEventArgs:EventArgs
    {
        /// <summary>
        /// Leaves IsReloadAll false and ReloadObjects null.
        /// </summary>
        public TreeNodeEventArgs()
        {
        }
        public TreeNodeEventArgs(IEnumerable<SEMObjectBase> semObjects, bool isReloadAll)
        {
            ReloadObjects = semObjects;
            IsReloadAll = isReloadAll;
        }


        public bool IsReloadAll { get; private set; }
        public IEnumerable<SEMObjectBase> ReloadObjects { get; private set; }        
    }

    public class DragArgs : EventArgs
    {
        /// <summary>
        /// Unlike the other argument classes, its setters are public, so endpoints can be filled
        /// after construction.
        /// </summary>
        public DragArgs()
        { 
        }
        public DragArgs(SEMObjectBase fromSemObj, SEMObjectBase toSemObj)
        {
            FromObject = fromSemObj;
            ToObject = toSemObj;
        }

        public SEMObjectBase FromObject { get; set; }
        public SEMObjectBase ToObject{ get; set; }

      
        
    }

    public class LoadArgs
    {
        public LoadArgs()
        { 
        }
        public LoadArgs(SearchEngineType? searchType,SEMObjectType loadLeafType)
        {
            SearchType = searchType;
            LoadLeafType = loadLeafType;
        }
        public SearchEngineType? SearchType { get; private set; }
        public SEMObjectType LoadLeafType { get; private set; }
    }
}
