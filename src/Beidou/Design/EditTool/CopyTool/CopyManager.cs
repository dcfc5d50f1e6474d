using System;
using System.Collections.Generic;
using System.Linq;
using GarveRel.SEMObjectManagement;
using GarveRel.SEMObjects;
using GarveRel.SEMObjects.Design;
using GarveRel.Shared;

namespace GarveRel.Beidou.Design.EditTool.CopyTool
{
    /// <summary>
    /// Copies for the Beidou copy tool. IsCopy tells that Beidou objects were copied to the
    /// program's clipboard, so the copy tool opens with them as its source (it follows
    /// ClipboardChanged; the tool's "cancel copy" and a change of account clear it). PastObjects
    /// copies the chosen objects under each target. One manager lives per editor panel:
    /// SetManagerNull drops it when the panel closes.
    /// </summary>
    public class CopyManager
    {
        private static CopyManager manager;

        private CopyManager()
        {
        }

        public static CopyManager Manager
        {
            get
            {
                if (manager == null)
                {
                    manager = new CopyManager();
                }
                return manager;
            }
        }

        /// <summary>
        /// Drops the manager, and its handler from the clipboard.
        /// </summary>
        public static void SetManagerNull()
        {
            if (manager != null)
            {
                ClipboardObject.SingletonInstance.ClipboardChanged -= manager.SingletonInstance_ClipboardChanged;
            }
            manager = null;
        }

        /// <summary>
        /// True while the clipboard holds copied Beidou objects for the copy tool.
        /// </summary>
        public bool IsCopy { get; set; }

        /// <summary>
        /// Handler of ClipboardObject.ClipboardChanged: a copy (not a cut) of Beidou objects puts
        /// the manager in copy mode, anything else ends it.
        /// </summary>
        public void SingletonInstance_ClipboardChanged(object sender, EventArgs e)
        {
            ClipboardObject clipboard = ClipboardObject.SingletonInstance;
            SelectedObject copied = clipboard.CopiedObjects;
            this.IsCopy = copied != null
                && copied.SEMObjects != null
                && copied.SEMObjects.Count > 0
                && clipboard.ClipboardType == ClipboardType.Copy
                && copied.SEMObjects[0].SearchEngineID == SearchEngineType.Beidou;
        }

        /// <summary>
        /// Copies semObjects (deep copies, of type objectType) under each target parent; with
        /// isReplace the target's own objects of that type are deleted first. sourceParent is the
        /// parent the objects come from, null when they come from several. Returns false when
        /// the copy failed (the error is logged).
        /// </summary>
        public bool PastObjects(SEMObjectBase[] targetParents, SEMObjectBase sourceParent, SEMObjectDetailType objectType,
            List<SEMObjectBase> semObjects, bool isReplace)
        {
            if (targetParents == null || semObjects == null)
            {
                return false;
            }
            try
            {
                foreach (SEMObjectBase target in targetParents.Where(x => x != null))
                {
                    if (isReplace)
                    {
                        SEMObjectManagementManager.Manager.DeleteObjects(target, string.Empty, objectType);
                    }
                    SEMObjectManagementManager.Manager.CopyObjects(target, sourceParent, objectType, semObjects, false, true);
                }
                return true;
            }
            catch (Exception ex)
            {
                LogUtil.Error("Copy tool: pasting the objects failed.", ex);
                return false;
            }
        }
    }
}
