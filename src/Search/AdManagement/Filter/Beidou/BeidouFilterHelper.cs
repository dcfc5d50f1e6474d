/*
 * Keeps the Beidou keyword filter templates in one process-wide FilterStorage and persists all of
 * it with BinaryFormatter to BeidouUserFilter.dat in the general user folder. SaveFilter
 * overwrites the whole file. LoadFilter replaces the in-memory storage. A missing file, an
 * unreadable file or a version mismatch gives empty storage with the Beidou keyword duplicate
 * settings. A mismatched file is also deleted, and the user is told later through the idle
 * manager.
 */
namespace GarveRel.Search.AdManagement.Filter.Beidou
{
    using System;
    using System.IO;
    using System.Reflection;
    using System.Runtime.Serialization.Formatters.Binary;
    using System.Windows.Forms;
    using GarveRel.LocationManagement;
    using GarveRel.Search.AdManagement.Startup.Idle;
    using GarveRel.Search.Presentation.Controls;
    using GarveRel.Shared;

    public sealed class BeidouFilterHelper
    {
        /// <summary>
        /// Each new FilterStorage is stamped with this value, and LoadFilter accepts only files
        /// whose stored Version equals it.
        /// </summary>
        public static int NewFilterVersion = 1;

        private static FilterStorage customFilter;

        private static FilterObjects filterObjects;

        /// <summary>
        /// The path is computed once, when the type is first used.
        /// </summary>
        private static string savePath = Path.Combine(LocationUtils.GetGenaralUserFolder(string.Empty), "BeidouUserFilter.dat");

        /// <summary>
        /// Created on first use with duplicate keywords matched by match type on Beidou keyword
        /// objects, the same defaults LoadFilter uses for every fallback.
        /// </summary>
        public static FilterStorage CustomFilter
        {
            get
            {
                if (customFilter == null)
                {
                    customFilter = new FilterStorage();
                    customFilter.DuplicateCondition.IsMatchType = true;
                    customFilter.DuplicateCondition.ObjectType = GarveRel.SEMObjects.SEMObjectType.BeidouKeyword;
                }

                return customFilter;
            }
            set
            {
                customFilter = value;
            }
        }

        public static FilterObjects FilterObjects
        {
            get
            {
                if (filterObjects == null)
                {
                    filterObjects = new FilterObjects();
                }
                return filterObjects;
            }
        }

        public static void SaveFilter()
        {
            // FileMode.Create truncates an existing file, so the file always holds exactly the
            // current storage.
            using (FileStream stream = new FileStream(savePath, FileMode.Create))
            {
                BinaryFormatter bf = new BinaryFormatter();
                bf.Serialize(stream, CustomFilter);
            }
        }

        /// <summary>
        /// Replaces CustomFilter and returns it; any unsaved in-memory changes are lost.
        /// </summary>
        public static FilterStorage LoadFilter()
        {
            if (File.Exists(savePath))
            {
                try
                {
                    FilterStorage storageFilter = null;

                    using (FileStream stream = new FileStream(savePath, FileMode.Open, FileAccess.Read, FileShare.Read))
                    {
                        BinaryFormatter bf = new BinaryFormatter();
                        bf.Binder = new VeldaBexToGarveRelDeserializationBinder();
                        // If the stream holds something other than a FilterStorage, this yields
                        // null. The Version read below then throws, and the outer catch resets the
                        // storage while leaving the file on disk.
                        storageFilter = bf.Deserialize(stream) as FilterStorage;
                    }

                    if (storageFilter.Version == NewFilterVersion)
                    {
                        CustomFilter = storageFilter;
                    }
                    else
                    {
                        try
                        {
                            // The file is deleted and the notice is posted to the idle manager so
                            // it is shown later rather than during loading.
                            if (File.Exists(savePath))
                            {
                                File.Delete(savePath);
                                IdleManager.PostEventHandler(GiveTipForDelete);
                            }
                        }
                        catch
                        {
                            LogUtil.Warn("beidou delete filter failed.");
                        }
                        finally
                        {
                            // Runs whether or not the deletion worked, so an old-version file
                            // never becomes the current storage.
                            CustomFilter = new FilterStorage();
                            CustomFilter.DuplicateCondition.IsMatchType = true;
                            CustomFilter.DuplicateCondition.ObjectType = GarveRel.SEMObjects.SEMObjectType.BeidouKeyword;
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Any failure to open or deserialize the file is logged; the file is kept and
                    // the storage starts empty.
                    ExceptionHandler.LogError(ex);
                    CustomFilter = new FilterStorage();
                    CustomFilter.DuplicateCondition.IsMatchType = true;
                    CustomFilter.DuplicateCondition.ObjectType = GarveRel.SEMObjects.SEMObjectType.BeidouKeyword;
                }
            }
            else
            {
                LogUtil.Info("UserFilter.dat is not existed.");
                CustomFilter = new FilterStorage();
                CustomFilter.DuplicateCondition.IsMatchType = true;
                CustomFilter.DuplicateCondition.ObjectType = GarveRel.SEMObjects.SEMObjectType.BeidouKeyword;
            }

            return CustomFilter;
        }

        /// <summary>
        /// Idle handler that shows an information box telling the user the old templates cannot be
        /// used.
        /// </summary>
        private static void GiveTipForDelete(object sender, EventArgs e)
        {
            SageMessageBox.Show("对高级搜索进行升级后，新版本不支持原搜索模板的使用，由此给您带来不便，请谅解！", AdManagement.SR.MessageBox_Caption_Information, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
    }
}
