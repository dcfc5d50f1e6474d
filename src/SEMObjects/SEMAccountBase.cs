using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Xml.Serialization;

namespace GarveRel.SEMObjects
{
    /// <summary>
    /// Base of the accounts of both platforms: its children are the campaigns; it also holds the
    /// monitor folders and the date of the last download.
    /// </summary>
    [Serializable]
    public abstract class SEMAccountBase : SEMObjectBase
    {
        private DateTime? lastDownloadDate;

        [NonSerialized]
        private SEMObjectCollection<SEMObjectBase> folders;

        protected SEMAccountBase()
            : base()
        {
        }

        /// <summary>
        /// An account's AccountId is its own id.
        /// </summary>
        protected SEMAccountBase(long id)
            : base(id)
        {
            AccountId = id;
        }

        public override SEMObjectType ObjectType
        {
            get { return SEMObjectType.Account; }
        }

        /// <summary>
        /// The user the account belongs to: its parent.
        /// </summary>
        [XmlIgnore]
        [Browsable(false)]
        public SEMUserBase ParentUser
        {
            get { return Parent as SEMUserBase; }
            set { Parent = value; }
        }

        /// <summary>
        /// When the account was last downloaded; null if never.
        /// </summary>
        public DateTime? LastDownloadDate
        {
            get { return lastDownloadDate; }
            set
            {
                using (GetPropertyChanger("LastDownloadDate", lastDownloadDate, value))
                {
                    lastDownloadDate = value;
                }
            }
        }

        /// <summary>
        /// The campaigns of the account, which are its children.
        /// </summary>
        [Browsable(false)]
        [XmlIgnore]
        public SEMObjectCollection<SEMObjectBase> Campaigns
        {
            get { return Children; }
        }

        /// <summary>
        /// The monitor folders of the account, loaded on first read like the children; changes to
        /// them reach the services as the children's do.
        /// </summary>
        [Browsable(false)]
        [XmlIgnore]
        public SEMObjectCollection<SEMObjectBase> Folders
        {
            get
            {
                EnsureFolders();
                return folders;
            }
            set
            {
                if (folders != null)
                {
                    folders.CollectionChanging -= OnFoldersCollectionChanging;
                    folders.CollectionChanged -= OnFoldersCollectionChanged;
                    folders.CollectionBatchChanging -= OnFoldersCollectionBatchChanging;
                    folders.CollectionBatchChanged -= OnFoldersCollectionBatchChanged;
                }
                folders = value;
                OnNewFoldersCollection();
            }
        }

        /// <summary>
        /// Number of monitor folders.
        /// </summary>
        [Browsable(false)]
        public int FoldersCount
        {
            get { return Folders.Count; }
        }

        /// <summary>
        /// Monitor folders are added to the folders (once they are read), the other objects to the
        /// children.
        /// </summary>
        public override void AddChildren(IEnumerable<SEMObjectBase> children)
        {
            List<SEMObjectBase> list = children.ToList();
            if (folders != null)
            {
                folders.AddRange(list.Where(c => c.ObjectType == SEMObjectType.Folder));
            }
            base.AddChildren(list.Where(c => c.ObjectType != SEMObjectType.Folder));
        }

        protected virtual void EnsureFolders()
        {
            if (folders == null)
            {
                lock (this)
                {
                    if (folders == null)
                    {
                        folders = new SEMObjectCollection<SEMObjectBase>(this);
                        OnNewFoldersCollection();
                    }
                }
            }
        }

        protected virtual void OnNewFoldersCollection()
        {
            if (folders != null)
            {
                folders.ElementType = SEMObjectDetailType.PhoenixFolder;
                folders.CollectionChanging += OnFoldersCollectionChanging;
                folders.CollectionChanged += OnFoldersCollectionChanged;
                folders.CollectionBatchChanging += OnFoldersCollectionBatchChanging;
                folders.CollectionBatchChanged += OnFoldersCollectionBatchChanged;
            }
        }

        private void OnFoldersCollectionChanging(object sender, CollectionChangeEventArgs e)
        {
            OnSEMObjectCollectionChanging<SEMObjectBase>(folders, e);
        }

        private void OnFoldersCollectionChanged(object sender, CollectionChangeEventArgs e)
        {
            OnSEMObjectCollectionChanged<SEMObjectBase>(folders, e);
        }

        private void OnFoldersCollectionBatchChanging(object sender, CollectionBatchChangeEventArgs e)
        {
            OnSEMObjectCollectionBatchChanging<SEMObjectBase>(folders, e);
        }

        private void OnFoldersCollectionBatchChanged(object sender, CollectionBatchChangeEventArgs e)
        {
            OnSEMObjectCollectionBatchChanged<SEMObjectBase>(folders, e);
        }
    }
}
