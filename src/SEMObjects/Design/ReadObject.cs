using System;
using System.Collections.Generic;
using System.Data;
using GarveRel.PhoenixManagementObjects.KR;

namespace GarveRel.SEMObjects.Design
{
    /// <summary>
    /// What one import read from its sheet and what the comparison with the account made of it:
    /// the converted rows by parent, the new, changed, deleted and ignored objects, the rows that
    /// could not be read, and which of these groups the user still wants imported.
    /// </summary>
    public class ReadObject
    {
        private bool isNew;
        private bool isUpdate;
        private bool isDelete;
        private bool krResults;

        public ReadObject()
        {
            Init();
        }

        /// <summary>
        /// Raised when the user takes a group in or out of the import; tells whether anything is
        /// left to import.
        /// </summary>
        public event EventHandler<ValidatyEventArgs> ValidatyChanged;

        /// <summary>Converted rows, grouped by the parent they go under.</summary>
        public Dictionary<SEMObjectBase, List<SEMObjectBase>> ConvertObjects { get; set; }

        /// <summary>Objects to create, grouped by parent.</summary>
        public Dictionary<SEMObjectBase, List<SEMObjectBase>> NewObjects { get; set; }

        public List<UpdateObject> UpdateObjects { get; set; }

        /// <summary>The updates the previews show as changed.</summary>
        public List<UpdateObject> ChangedObjects { get; set; }

        public List<SEMObjectBase> DeleteObjects { get; set; }

        public List<SEMObjectBase> IgnorObjects { get; set; }

        public List<SEMObjectBase> BeidouIgnoreObjects { get; set; }

        /// <summary>The parent of each ignored Beidou row, by the index of its reason.</summary>
        public Dictionary<int, SEMObjectBase> BeidouIgnoreParents { get; set; }

        /// <summary>Imported rows already in the account unchanged.</summary>
        public List<SEMObjectBase> DuplicateInAccount { get; set; }

        /// <summary>Local sites the user agreed to replace with the imported ones.</summary>
        public List<SEMObjectBase> ToBeDelSite { get; set; }

        public List<SEMObjectBase> UpdateToDBSEMObjects { get; set; }

        public List<SEMObjectBase> UpdateInCacheSEMObjects { get; set; }

        public List<SEMObjectBase> UpdateObjectParents { get; set; }

        /// <summary>The rows that could not be read, as the sheet gave them.</summary>
        public DataTable UnRecognizedTable { get; set; }

        public KRUserResult[] KRQueryResult { get; set; }

        /// <summary>The recommended keywords the user checked for creation.</summary>
        public List<string> CheckedKRResults { get; set; }

        public int FinalNewCount { get; set; }

        public int FinalUpdateCount { get; set; }

        public int FinalDeleteCount { get; set; }

        public int FinalIgnoreCount { get; set; }

        public bool New
        {
            get { return isNew; }
            set { isNew = value; OnValidatyChanged(); }
        }

        public bool Update
        {
            get { return isUpdate; }
            set { isUpdate = value; OnValidatyChanged(); }
        }

        public bool Delete
        {
            get { return isDelete; }
            set { isDelete = value; OnValidatyChanged(); }
        }

        public bool KRResults
        {
            get { return krResults; }
            set { krResults = value; OnValidatyChanged(); }
        }

        /// <summary>
        /// Empties every list and takes every group into the import again, before a new scan or
        /// the validation; the rows the scan could not read stay for the validation page to show.
        /// </summary>
        public void Init()
        {
            ConvertObjects = new Dictionary<SEMObjectBase, List<SEMObjectBase>>();
            NewObjects = new Dictionary<SEMObjectBase, List<SEMObjectBase>>();
            UpdateObjects = new List<UpdateObject>();
            ChangedObjects = new List<UpdateObject>();
            DeleteObjects = new List<SEMObjectBase>();
            IgnorObjects = new List<SEMObjectBase>();
            BeidouIgnoreObjects = new List<SEMObjectBase>();
            BeidouIgnoreParents = new Dictionary<int, SEMObjectBase>();
            DuplicateInAccount = new List<SEMObjectBase>();
            ToBeDelSite = new List<SEMObjectBase>();
            UpdateToDBSEMObjects = new List<SEMObjectBase>();
            UpdateInCacheSEMObjects = new List<SEMObjectBase>();
            UpdateObjectParents = new List<SEMObjectBase>();
            KRQueryResult = null;
            CheckedKRResults = new List<string>();
            FinalNewCount = 0;
            FinalUpdateCount = 0;
            FinalDeleteCount = 0;
            FinalIgnoreCount = 0;
            isNew = true;
            isUpdate = true;
            isDelete = true;
            krResults = true;
        }

        private void OnValidatyChanged()
        {
            EventHandler<ValidatyEventArgs> handler = ValidatyChanged;
            if (handler == null)
                return;
            bool enabled = (isNew && NewObjects.Count > 0)
                || (isUpdate && UpdateObjects.Count > 0)
                || (isDelete && DeleteObjects.Count > 0)
                || (krResults && CheckedKRResults.Count > 0);
            handler(this, new ValidatyEventArgs(enabled));
        }
    }
}
