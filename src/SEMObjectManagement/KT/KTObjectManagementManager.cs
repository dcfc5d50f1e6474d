/*
 * Holds one shared manager that keeps a keyword category tree for each user, keyed by user ID, and
 * tracks which user is current. Assigning a user with a different ID to CurrentUser first tears
 * down the previous user's tree through ReleaseResourceForUser, then hands the new user to
 * KTDataService.CheckKTDB. Trees are created empty on first request and dropped only on release.
 * Every access to the table locks the type object, which is also the lock that guards creation of
 * the single instance.
 */
#region

using System;
using System.Collections.Generic;
using GarveRel.PhoenixManagementObjects.KT;
using GarveRel.SEMObjectManagement.KT.Service;
using GarveRel.Shared;
using GarveRel.SEMObjects;

#endregion

namespace GarveRel.SEMObjectManagement.KT
{
    public class KTObjectManagementManager : SEMManagementManagerBase
    {
        // 发生此事件，有必要的释放写在这里面，如果UI有相关的显示，UI要保证这个事件发生UI更新
        public event Action LoadDataCompleted;

        /// <summary>
        /// Null until Manager is first read, and then never replaced.
        /// </summary>
        private static KTObjectManagementManager manager;
        
        //用户没有加载过时，保存本地词库
        private readonly Dictionary<long, ALLKTCategory> userCategoryTable = new Dictionary<long, ALLKTCategory>();
        

        private SEMUserBase currentUser;
        private bool currentUserLoadCompleted;

        /// <summary>
        /// Private, so Manager is the only way to get an instance.
        /// </summary>
        private KTObjectManagementManager(IServiceProvider serviceProvider)
            : base(serviceProvider)
        {
        }

        public static KTObjectManagementManager Manager
        {
            get
            {
                // The outer check skips the lock once the instance exists, and the inner check
                // stops two threads that both saw null from each building a manager.
                if (manager == null)
                {
                    lock (typeof(KTObjectManagementManager))
                    {
                        if (manager == null)
                        {
                            manager = new KTObjectManagementManager(SEMObjectServicesContainer.PhoenixServiceContainer);
                        }
                    }
                }
                return manager;
            }
        }

        public bool IsCurrentUserLoadCompleted
        {
            get { return currentUserLoadCompleted; }
            set { currentUserLoadCompleted = value; }
        }

        public Exception LoadUserAccountListException { get; set; }

        public SEMUserBase CurrentUser
        {
            get { return currentUser; }
            set
            {
                SEMUserBase newUser = value;

                // Null is ignored, so this setter cannot clear the current user.
                if (newUser == null)
                    return;
                // Only a change of ID releases the old tree. Assigning another object with the
                // same ID keeps the cached tree but still replaces currentUser.
                if (currentUser != null && currentUser.ID != newUser.ID)
                {
                    ReleaseResourceForUser(currentUser);
                }

                currentUser = newUser;
                // Runs on every non-null assignment, including when the same user is set again.
                KTDataService.CheckKTDB(currentUser);
            }
        }

        /// <summary>
        /// Returns the cached tree for the user's ID, creating and storing an empty one on first
        /// request, so repeated calls for one ID yield the same instance. The lookup and the Add
        /// run under the table's lock.
        /// </summary>
        public ALLKTCategory GetCategoriesForUser(SEMUserBase user)
        {
            ALLKTCategory cats;
            lock (typeof (KTObjectManagementManager))
            {
                if (!userCategoryTable.TryGetValue(user.ID, out cats))
                {
                    cats = new ALLKTCategory();
                    cats.ID = user.ID;
                    userCategoryTable.Add(user.ID, cats);
                }
            }

            return cats;
        }

        public ALLKTCategory GetCategoriesForCurrentUser()
        {
            return GetCategoriesForUser(CurrentUser);
        }

        public void ReleaseResourceForUser(SEMUserBase user)
        {
            lock (typeof(KTObjectManagementManager))
            {
                // Called with no user argument, so the whole category cache is emptied whichever
                // user is released.
                KTCategoryCache.Instance.Clear();

                #region 释放任务词相关资源

                #region 一级任务

                // Monitor locks are reentrant, so this nested lock on the same object does not
                // deadlock. If the user has no tree, an empty one is created here and removed
                // again below.
                ALLKTCategory cats = GetCategoriesForUser(user);
                foreach (KTCategory campaign in cats.Children)
                {
                    // Parent links are cut at every level before each children list is cleared, so
                    // no node keeps a reference back into the tree.
                    campaign.Parent = null;
                    #region 二级任务

                    foreach (KTSecondCategory adgroup in campaign.Children)
                    {
                        adgroup.Parent = null;
                        #region 三级任务

                        foreach (KTLocalKeyword keyword in adgroup.Children)
                        {
                            keyword.Parent = null;
                        }
                        adgroup.Children.Clear(); //释放本地词

                        #endregion
                    }
                    campaign.Children.Clear(); //释放二级任务

                    #endregion
                }
                cats.Children.Clear(); //释放一级任务

                #endregion

                #endregion

                LogUtil.Info("release resource that the local lexicon takes up! ");
                // Once this entry is removed, a later request for this ID starts from a fresh
                // empty tree.
                userCategoryTable.Remove(user.ID);
            }

            // Runs outside the lock, after the whole tree has been detached.
            GC.Collect();
        }

        public IServiceProvider ServiceProvider
        {
            get { return serviceProvider; }
        }

        public void OnDataLoadCompleted()
        {
            //通知当前用户数据加载成功
            if (LoadDataCompleted != null)
                LoadDataCompleted();
        }

        public ISEMOnlineService OnlineService
        {
            // Resolved through the base class's GetService on every read.
            get { return GetService<ISEMOnlineService>(); }
        }
    }
}
