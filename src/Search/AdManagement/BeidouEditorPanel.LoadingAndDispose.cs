/*
 * Event handlers and cleanup for the editor panel: cancelling a keyword-rank load, removing the
 * debug menu, reopening performance data for the current page, and disposal. Each handler works on
 * the editor pane's current page and does nothing when there is none.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using GarveRel.Shared.TraceControl;
using GarveRel.Beidou.Manager;
using GarveRel.Beidou.Design;
using GarveRel.OptionConfig;
using GarveRel.Search.AdManagement.Performance;
using GarveRel.LocationManagement;
using GarveRel.Search.Presentation;
using GarveRel.Search.Presentation.Controls;
using GarveRel.Search.Presentation.Properties;
using GarveRel.SEMObjectManagement;
using GarveRel.SEMObjects;
using GarveRel.SEMObjects.Design;
using GarveRel.AutoUpdate;
using GarveRel.PhoenixManagementObjects;
using GarveRel.PhoenixManagementObjects.Design;
using GarveRel.DataAccess;
using GarveRel.Shared;
using GarveRel.PluginInterface;
using GarveRel.PluginManagement;
using System.Security.Cryptography;

namespace GarveRel.Search.AdManagement
{
    #region class:BeidouEditorPanel
    /// <summary>
    /// 编辑器主面板
    /// </summary>
    public partial class BeidouEditorPanel : MainEditorPanel
    {
        /// <summary>
        /// 取消加载
        /// </summary>
        private void SEMObject_CancelLoading(object sender, EventArgs e)
        {
            // Cancelling only applies to a page showing Rank_Keyword details; other page types are
            // left untouched.
            if (this.editorPane.CurrentPage != null && this.editorPane.CurrentPage.PageDetailType == SEMObjectDetailType.Rank_Keyword)
            {
                // The as-cast yields null for grids of another type, which the next check skips.
                SEMObjectGenericGridViewBase grid = this.editorPane.CurrentPage.PageGridView as SEMObjectGenericGridViewBase;
                if (grid != null && grid.SEMObjectCollection != null)
                {
                    // The grid keeps its reference to the collection after it is disposed here.
                    grid.SEMObjectCollection.Dispose();
                }
            }
        }

        /// <summary>
        /// 设置debug相关菜单
        /// </summary>
        private void InitDebugModel()
        {
            // The debug item is removed every time this runs, so the menu never shows it
            // afterwards.
            this.menuStrip1.Items.Remove(this._tSMIDebug);
        }

        private void SEMObject_RefreshPerformance(object sender, EventArgs e)
        {
            if (this.editorPane.CurrentPage != null)
            {
                // Performance mode opens for the current parent and page type using the shared
                // begin and end dates from BeidouPerformanceUtils.
                if (BeidouSourceObject.Instance.ShowPerformance)
                {
                    BeidouSourceObject.Instance.OpenBeidouPerfMode(this.sourceObject.CurrentParent, this.editorPane.CurrentPage.PageDetailType, BeidouPerformanceUtils.BeginDateTime, BeidouPerformanceUtils.EndDateTime);
                }
                // The page is re-activated whether or not performance mode was opened.
                this.editorPane.CurrentPage.ActiveControl();
            }
        }
        #region IDispose Members

        protected override void Dispose(bool disposing)
        {
            // Owned components are released only on explicit disposal; the base call runs in both
            // cases.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion
    }
    #endregion
}
