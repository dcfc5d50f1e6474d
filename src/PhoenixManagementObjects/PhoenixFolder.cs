/*
 * Wraps an API Folder so that it fits the local object tree as a folder whose children are
 * monitors. The name and a positive id are read and written straight through to the native folder,
 * while the two monitor counts live only on the wrapper. Folders are built empty, from an id,
 * around an existing native folder, or one per row from a data reader over the stored Folder
 * table. Access by property name tries the base class first and handles only the two counts
 * itself. CopyTo gives the target its own native folder before copying the name and counts, then
 * lets the base class copy the rest.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Xml.Serialization;
using GarveRel.SEMObjects;
using GarveRel.Shared;
using com.phoenix.v2;

namespace GarveRel.PhoenixManagementObjects
{
    /// <summary>
    /// A monitor folder of a Phoenix account, wrapped around the API's Folder. Its children are
    /// its monitors (PhoenixMonitor). MonitorCount counts its monitors that watch a keyword and
    /// are not deleted (the store's Query sets it as it reads the folder); LocalMonitorCount is
    /// the stored count of its monitors on this machine.
    /// </summary>
    public class PhoenixFolder : SEMFolderBase
    {
        public PhoenixFolder()
        {
            // Every constructor sets a native folder, because ID and Name dereference it directly.
            NativeFolder = new Folder();
        }

        public PhoenixFolder(long id)
            : base(id)
        {
            NativeFolder = new Folder();
            // Setting ID after the base constructor copies a positive id into the native folder
            // and marks it specified; an id of zero or less stays only in the local field.
            this.ID = id;
        }

        /// <summary>
        /// The native folder is used as it is, without copying.
        /// </summary>
        public PhoenixFolder(Folder folder)
        {
            NativeFolder = folder;
        }

        [System.ComponentModel.Browsable(false)]
        public Folder NativeFolder
        {
            get { return (Folder)this.NativeObject; }
            set { this.NativeObject = value; }
        }

        [XmlIgnore]
        [System.ComponentModel.Browsable(false)]
        public override long ID
        {
            // The native id wins once positive; the local field covers folders not yet online.
            get { return NativeFolder.folderId > 0 ? NativeFolder.folderId : id; }
            set
            {
                using (this.GetPropertyChanger("ID", id, value))
                {
                    id = value;
                    // Only a positive id reaches the native folder. For example, setting -5 on a
                    // new folder leaves folderId untouched, and the getter returns -5 for as long
                    // as folderId is not positive.
                    if (id > 0)
                    {
                        NativeFolder.folderId = value;
                        NativeFolder.folderIdSpecified = true;
                    }
                }
            }
        }

        public override string Name
        {
            get { return NativeFolder.folderName; }
            set
            {
                // The name has no local copy and exists only in the native folder, so replacing
                // NativeFolder also replaces the name.
                using (this.GetPropertyChanger("Name", NativeFolder.folderName, value))
                {
                    NativeFolder.folderName = value;
                }
            }
        }

        public int MonitorCount { get; set; }

        public int LocalMonitorCount { get; set; }

        /// <summary>
        /// The folders of the rows of the account store's Folder table.
        /// </summary>
        public static List<SEMObjectBase> ConvertReaderToPhoenixFolders(IDataReader reader)
        {
            var folders = new List<SEMObjectBase>();
            while (reader.Read())
            {
                // The id constructor is used so that a positive id also reaches the native folder.
                var folder = new PhoenixFolder((long)reader["Id"]);
                folder.ParentID = (long)reader["ParentId"];
                // The as cast turns a DBNull name into null.
                folder.Name = reader["Name"] as string;
                // Only the two count columns accept DBNull, which is read as 0; the other columns
                // are cast directly and must hold values of those exact types.
                folder.MonitorCount = reader["MonitorCount"] == DBNull.Value ? 0 : Convert.ToInt32(reader["MonitorCount"]);
                folder.LocalMonitorCount = reader["LocalMonitorCount"] == DBNull.Value ? 0 : Convert.ToInt32(reader["LocalMonitorCount"]);
                folder.LocalStatus = (SEMObjectStatus)reader["LocalStatus"];
                folder.LocalState = (SEMObjectStates)reader["LocalState"];
                folder.ServerStatus = (SEMObjectServerStatus)reader["ServerStatus"];
                folder.HasChangedChild = (bool)reader["HasChangedChild"];
                folder.LastUpdateTime = (DateTime)reader["LastUpdateTime"];
                folders.Add(folder);
            }
            return folders;
        }

        public override SEMObjectType ObjectType
        {
            get { return SEMObjectType.Folder; }
        }

        public override SearchEngineType SearchEngineID
        {
            get { return SearchEngineType.Phoenix; }
        }

        public override SEMObjectDetailType ObjectDetailType
        {
            get { return SEMObjectDetailType.PhoenixFolder; }
        }

        public override SEMObjectDetailType ChildObjectDetailType
        {
            get { return SEMObjectDetailType.PhoenixMonitor; }
        }

        public override SEMObjectDetailType ParentObjectDetailType
        {
            get { return SEMObjectDetailType.PhoenixAccount; }
        }

        /// <summary>
        /// Two folders are duplicates when their names match, ignoring case.
        /// </summary>
        public override bool IsDuplicateWithObject(SEMObjectBase semObject)
        {
            PhoenixFolder folder = semObject as PhoenixFolder;
            // A null or non-folder argument is never a duplicate. Two folders whose names are both
            // null count as duplicates.
            return folder != null && string.Equals(folder.Name, this.Name, StringComparison.OrdinalIgnoreCase);
        }

        public override SEMObjectBase CopyTo(SEMObjectBase toObject, bool deepCopy)
        {
            // Copying onto itself returns at once; otherwise the native folder would be replaced
            // before its name was read back, and the name would be lost.
            if (object.ReferenceEquals(this, toObject))
            {
                return this;
            }

            PhoenixFolder folder = toObject as PhoenixFolder;
            if (folder != null)
            {
                // The copy gets a native folder of its own, so the two never share one.
                folder.NativeFolder = new Folder();
                // The name is set after the new native folder is assigned, because Name writes
                // into whichever native folder is current.
                folder.Name = this.Name;
                folder.MonitorCount = this.MonitorCount;
                folder.LocalMonitorCount = this.LocalMonitorCount;
            }
            // The base copy runs for any target, including one that is not a folder, and its
            // result is returned.
            return base.CopyTo(toObject, deepCopy);
        }

        public override bool GetValue(string propertyName, out object value)
        {
            try
            {
                if (base.GetValue(propertyName, out value))
                {
                    return true;
                }
                // Enum.Parse throws on a name missing from PhoenixFolderProperty; the catch logs
                // the exception and reports false with a null value.
                switch ((PhoenixFolderProperty)Enum.Parse(typeof(PhoenixFolderProperty), propertyName))
                {
                    case PhoenixFolderProperty.MonitorCount:
                        value = this.MonitorCount;
                        return true;
                    case PhoenixFolderProperty.LocalMonitorCount:
                        value = this.LocalMonitorCount;
                        return true;
                    default:
                        value = null;
                        return false;
                }
            }
            catch (Exception ex)
            {
                ExceptionHandler.LogError(ex);
                value = null;
                return false;
            }
        }

        public override bool SetValue(string propertyName, object value)
        {
            try
            {
                if (base.SetValue(propertyName, value))
                {
                    return true;
                }
                switch ((PhoenixFolderProperty)Enum.Parse(typeof(PhoenixFolderProperty), propertyName))
                {
                    case PhoenixFolderProperty.MonitorCount:
                        // The value must be a boxed int. Any other type throws in the cast, and
                        // the catch returns false without logging.
                        this.MonitorCount = (int)value;
                        return true;
                    case PhoenixFolderProperty.LocalMonitorCount:
                        this.LocalMonitorCount = (int)value;
                        return true;
                    default:
                        return false;
                }
            }
            catch
            {
                return false;
            }
        }

        public override SEMObjectBase CreateNew()
        {
            return new PhoenixFolder();
        }

        public override string ToString()
        {
            return $"Folder ID ={this.ID}";
        }
    }
}
