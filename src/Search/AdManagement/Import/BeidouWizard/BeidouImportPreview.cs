/*
 * Previews the results of a Beidou spreadsheet import in a grid, one control per object kind and
 * import outcome. Most constructors take the parsed objects plus a template that maps spreadsheet
 * titles to entity column names. They build one read-only text column per template entry and set
 * the row count, and from then on the grid runs in virtual mode and requests each visible cell
 * through CellValueNeeded. FillCellValue picks a per-kind fill method, which resolves the column
 * name to a property enum and reads the object at that row, falling back to the import manager's
 * invalid-reason and ignored-parent tables keyed by the same row index. Unrecognized data arrives
 * as a DataTable and is either bound directly or, for a pre-scan, shown under an editable
 * column-mapping row. SetTabTitle labels a host tab with the kind, outcome and row count.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using GarveRel.Search.Presentation.Controls;
using GarveRel.SEMObjects.Design;
using GarveRel.SEMObjects;
using GarveRel.Beidou;
using GarveRel.Beidou.Design;
using System.Collections;
using Entity = GarveRel.Beidou.Entity;

namespace GarveRel.Search.AdManagement.Import.BeidouWizard
{
    public partial class BeidouImportPreview : UserControl
    {
        public delegate void PreviewTypeHandle(object sender,PreviewEvent e);

        /// <summary>
        /// Import outcome shown by this control; it decides whether cells are filled from
        /// previewObjects at all, which count goes into the tab title, and how the
        /// unrecognized-data constructor lays out its grid.
        /// </summary>
        private ImportPreviewType previewType;
        /// <summary>
        /// Row source for virtual mode: grid row N always shows ElementAt(N) of this sequence, so
        /// its order must not change after RowCount has been set, or cells would show other objects
        /// than the import manager's row-indexed reasons and parents.
        /// </summary>
        private IEnumerable<SEMObjectBase> previewObjects;
        /// <summary>
        /// Object kind of the rows; FillCellValue and GetTabTitle both switch on it, and each row
        /// object is cast to the entity type that matches it.
        /// </summary>
        private SEMObjectDetailType previewDetailType;
        private bool negative;
        private DataGridViewCellStyle newParentStyle;
        private DataGridViewCellStyle defaultStyle; 
        /// <summary>
        /// Each value becomes a grid column Name, and the fill methods parse that Name as a
        /// property enum member or compare it with ReadExcelEngine.IgnoreReasons, so values must
        /// match those names exactly, with the same case.
        /// </summary>
        private Dictionary<string, string> templateColumns;//<exceltitle,entity col name>

        public Action<string, bool> OnRowCheckChanged;
        public Action<bool> OnColumnHeaderCheckChanged;

        /// <summary>
        /// Row count of the bound DataTable, used for the tab title only when previewType is
        /// Unrecoganized; it is set only by the non-pre-scan branch of PreviewUnrecognizedData and
        /// stays 0 otherwise.
        /// </summary>
        private int UnrecoganizedCount; 
         
        /// <summary>
        /// Base setup that every other constructor chains to before running its own body, so each
        /// instance starts with virtual mode on and the CellValueNeeded handler attached; only the
        /// DataTable path turns virtual mode off afterwards.
        /// </summary>
        public BeidouImportPreview(ImportPreviewType importType, SEMObjectDetailType detailType)
        {
            // Must run first: it creates dataGridView, which every following line configures.
            InitializeComponent();

            previewType = importType;
            previewDetailType = detailType;
            #region initial grid view
            // Fill mode stretches the template columns to share the control's width instead of
            // sizing each to its content.
            dataGridView.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            dataGridView.AllowUserToAddRows = false;
            dataGridView.AllowUserToResizeRows = false;

            newParentStyle = new DataGridViewCellStyle();
            newParentStyle.ForeColor = System.Drawing.Color.Black;

            defaultStyle = new DataGridViewCellStyle();
            defaultStyle.ForeColor = System.Drawing.Color.Black; 
            #endregion

            // Subscribes the cell handler once per instance; because the base constructor is
            // always chained, no other constructor needs to attach it again.
            InitialDataVirtualGridView();
        }

        /// <summary>
        /// Previews a flat sequence of objects. previewObjects and the columns are in place before
        /// RowCount is set, because setting RowCount in virtual mode lets the grid start requesting
        /// cell values, and those requests need both the column names and the row objects.
        /// </summary>
        public BeidouImportPreview(IEnumerable<SEMObjectBase> previewData, SEMObjectDetailType detailType, ImportPreviewType importType, bool negative, Dictionary<string, string> template, bool showConfirm)
            : this(importType, detailType)
        {
            templateColumns = template;
            this.negative = negative;
            previewObjects = previewData;

            BuildColumns(detailType, templateColumns);
            // Count() walks the whole sequence once; the resulting row count is what bounds the
            // rowIndex values later passed to ElementAt.
            dataGridView.RowCount = previewData.Count();
        }

        /// <summary>
        /// Previews children grouped under their parents. Only the child lists become rows; the
        /// parent keys themselves are never shown. Rows follow the dictionary's key order and then
        /// each list's order, e.g. {A: [a1, a2], B: [b1]} gives rows a1, a2, b1 with row indexes 0,
        /// 1, 2.
        /// </summary>
        public BeidouImportPreview(Dictionary<SEMObjectBase, List<SEMObjectBase>> previewData, SEMObjectDetailType detailType, ImportPreviewType importType, bool negative, Dictionary<string, string> template, bool showConfirm)
            : this(importType, detailType)
        {
            templateColumns = template;
            this.negative = negative;

            List<SEMObjectBase> allObjs = new List<SEMObjectBase>();
            foreach (var parent in previewData.Keys)
            {
                allObjs.AddRange(previewData[parent]);
            }
            previewObjects = allObjs;

            BuildColumns(detailType, templateColumns);
            // Row count is set last, after the flattened list has been stored, for the same reason
            // as in the flat-sequence constructor.
            dataGridView.SetRowCount(previewObjects.Count());
        }

        /// <summary>
        /// Previews updated objects: each UpdateObject contributes only its NewObject, so the grid
        /// shows the values after the update, one row per entry in the same list order.
        /// </summary>
        public BeidouImportPreview(List<UpdateObject> previewData, SEMObjectDetailType detailType, ImportPreviewType importType, bool negative, Dictionary<string, string> template, bool showConfirm)
            : this(importType, detailType)
        {
            this.negative = negative;
            templateColumns = template;

            BuildColumns(detailType, templateColumns);
            var objs = previewData.ConvertAll<SEMObjectBase>(u => u.NewObject);
            previewObjects = objs;

            // Uses the source list's count, which equals the converted list's count because
            // ConvertAll maps one to one.
            dataGridView.RowCount = previewData.Count;
        }

        /// <summary>
        /// Unrecognized-data constructor: rows come from a DataTable rather than entity objects, so
        /// no template or previewObjects is set and the virtual-mode fill path is bypassed.
        /// </summary>
        public BeidouImportPreview(System.Data.DataTable unRecoganize, SEMObjectDetailType detailType, int validDataCount, ImportPreviewType type)
            : this(type, detailType)
        {
            this.negative = false;
            PreviewUnrecognizedData(unRecoganize, validDataCount); 
        }

        #region unrecognized data preview
        /// <summary>
        /// Chooses between two layouts. A pre-scan gets an editable mapping grid built by
        /// BuildPreviewColumns; any other outcome binds the table as the grid's DataSource and
        /// records its row count for the tab title.
        /// </summary>
        private void PreviewUnrecognizedData(System.Data.DataTable db, int validDataCount)
        { 
            // Turning virtual mode off stops the grid from raising CellValueNeeded, so cell values
            // come from the added rows or the bound table instead of FillCellValue.
            dataGridView.VirtualMode = false;
            if (this.previewType == ImportPreviewType.PreScanData)
            {
                // EditOnEnter opens a cell's editor as soon as it gets focus, so the mapping row's
                // combo boxes open for editing without an extra click.
                dataGridView.EditMode = DataGridViewEditMode.EditOnEnter;
                BuildPreviewColumns(db, validDataCount);
            }
            else
            {
                dataGridView.DataSource = db;
                UnrecoganizedCount = db.Rows.Count;
            }
        }  
        #endregion

        #region virtual mode grid display
        private void InitialDataVirtualGridView()
        {
            dataGridView.VirtualMode = true; 
            dataGridView.CellValueNeeded += new DataGridViewCellValueEventHandler(dataGridView_CellValueNeeded);
        }

        /// <summary>
        /// Raised by the grid in virtual mode for every cell it needs to paint; the value is
        /// computed on demand and never stored in the grid.
        /// </summary>
        private void dataGridView_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        { 
             FillCellValue(e);
        }

        /// <summary>
        /// For Unrecoganized, and for any detail type not listed in the switch, e.Value is left
        /// untouched, so those cells show nothing. Each fill method receives the grid's row and
        /// column index and returns a display string or null.
        /// </summary>
        private void FillCellValue(DataGridViewCellValueEventArgs e)
        {
            if (previewType != ImportPreviewType.Unrecoganized)
            {
                switch (this.previewDetailType)
                {
                    case SEMObjectDetailType.BeidouAdGroup:
                        e.Value = FillBeidouAdGroupCell(e.RowIndex, e.ColumnIndex);
                        break;
                    case SEMObjectDetailType.BeidouWordAd:
                        e.Value = FillBeidouWordAdCell(e.RowIndex, e.ColumnIndex);
                        break;
                    case SEMObjectDetailType.BeidouImageAd:
                        e.Value = FillBeidouImageAdCell(e.RowIndex, e.ColumnIndex);
                        break;
                    case SEMObjectDetailType.BeidouQTWord:
                        e.Value = FillBeidouQTWordCell(e.RowIndex, e.ColumnIndex);
                        break;
                    case SEMObjectDetailType.BeidouExcludeSite:
                        e.Value = FillBeidouExcludeSiteCell(e.RowIndex, e.ColumnIndex);
                        break;
                    case SEMObjectDetailType.BeidouSiteAdd:
                        e.Value = FillBeidouSiteAddCell(e.RowIndex, e.ColumnIndex);
                        break;
                    case SEMObjectDetailType.BeidouExcludeIp:
                        e.Value = FillBeidouExcludeIPCell(e.RowIndex, e.ColumnIndex);
                        break;
                }
            } 
        }

        #region fill beidou grid view cell
        /// <summary>
        /// Pattern shared by all fill methods: the column Name either equals
        /// ReadExcelEngine.IgnoreReasons, which shows the import manager's reason for this row, or
        /// is parsed as a property enum name and switched on. A Name matching no enum member, or a
        /// member without a case, yields an empty string. Campaign and ad group names come from the
        /// object's Parent chain, or else from the ignored-parents table for this row.
        /// </summary>
        private string FillBeidouExcludeIPCell(int rowIndex, int columnIndex)
        {
            string col = dataGridView.Columns[columnIndex].Name;
            // Reasons are looked up by grid row index, so they line up only while previewObjects
            // keeps the order the import manager used; a row without a reason shows null.
            if (col == ReadExcelEngine.IgnoreReasons)
            {
                if (ReadExcelEngine.ImportManager.InvalidReasons.ContainsKey(rowIndex))
                {
                    return ReadExcelEngine.ImportManager.InvalidReasons[rowIndex];
                }
                return null;
            }

            Entity.BeidouExcludeIpProperty? selCol = null;
            // GetNames plus Contains is an exact, case-sensitive name check, done first so that
            // Enum.Parse is never called with a name that would make it throw.
            if (Enum.GetNames(typeof(Entity.BeidouExcludeIpProperty)).Contains(col))
            {
                selCol = (Entity.BeidouExcludeIpProperty)Enum.Parse(typeof(Entity.BeidouExcludeIpProperty), col);
            }

            // Every element of previewObjects must be this entity type, or the cast throws while
            // the grid is painting.
            Entity.BeidouExcludeIp curAdMaker = (Entity.BeidouExcludeIp)this.previewObjects.ElementAt(rowIndex);
            
            if (selCol.HasValue)
            {
                switch (selCol.Value)
                {
                    case Entity.BeidouExcludeIpProperty.CampaignName:
                        // An exclude-IP entry's Parent is an ad group, so the campaign name is two
                        // levels up.
                        if (curAdMaker.Parent != null)
                        {
                            return curAdMaker.Parent.Parent.Name;
                        }
                        // Objects without a Parent fall back to the ignored-parents table for this
                        // row, which holds the ad group; its Parent gives the campaign. With
                        // neither, the cell shows null.
                        if (ReadExcelEngine.ImportManager.ReadObject.BeidouIgnoreParents.Keys.Contains(rowIndex))
                        {
                            return ReadExcelEngine.ImportManager.ReadObject.BeidouIgnoreParents[rowIndex].Parent.Name;
                        }
                        return null;
                    case Entity.BeidouExcludeIpProperty.AdgroupName:
                        if (curAdMaker.Parent != null)
                        {
                            return curAdMaker.Parent.Name;
                        }
                        if (ReadExcelEngine.ImportManager.ReadObject.BeidouIgnoreParents.Keys.Contains(rowIndex))
                        {
                            return ReadExcelEngine.ImportManager.ReadObject.BeidouIgnoreParents[rowIndex].Name;
                        }
                        return null;
                    case Entity.BeidouExcludeIpProperty.IpAddress:
                        return curAdMaker.Name;
                    default: return string.Empty;
                }
            }

            return string.Empty;
        }

        /// <summary>
        /// Same lookup pattern for image creatives, with extra columns for the image path, URLs and
        /// the pause state.
        /// </summary>
        private string FillBeidouImageAdCell(int rowIndex, int columnIndex)
        {
            string col = dataGridView.Columns[columnIndex].Name;
            if (col == ReadExcelEngine.IgnoreReasons)
            {
                if (ReadExcelEngine.ImportManager.InvalidReasons.ContainsKey(rowIndex))
                {
                    return ReadExcelEngine.ImportManager.InvalidReasons[rowIndex];
                }
                return null;
            }

            Entity.BeidouImageCreativeProperty? selCol = null;

            if (Enum.GetNames(typeof(Entity.BeidouImageCreativeProperty)).Contains(col))
            {
                selCol = (Entity.BeidouImageCreativeProperty)Enum.Parse(typeof(Entity.BeidouImageCreativeProperty), col);
            }

            Entity.BeidouImageCreative curAdMaker = (Entity.BeidouImageCreative)this.previewObjects.ElementAt(rowIndex);

            if (selCol.HasValue)
            {
                switch (selCol.Value)
                {
                    // An image creative's Parent is an ad group, so the campaign is Parent.Parent,
                    // the same as for the other ad-group children.
                    case Entity.BeidouImageCreativeProperty.CampaignName:
                        if (curAdMaker.Parent != null)
                        {
                            return curAdMaker.Parent.Parent.Name;
                        }
                        if (ReadExcelEngine.ImportManager.ReadObject.BeidouIgnoreParents.Keys.Contains(rowIndex))
                        {
                            return ReadExcelEngine.ImportManager.ReadObject.BeidouIgnoreParents[rowIndex].Parent.Name;
                        }
                        return null;
                    case Entity.BeidouImageCreativeProperty.AdGroupName:
                        if (curAdMaker.Parent != null)
                        {
                            return curAdMaker.Parent.Name;
                        }
                        if (ReadExcelEngine.ImportManager.ReadObject.BeidouIgnoreParents.Keys.Contains(rowIndex))
                        {
                            return ReadExcelEngine.ImportManager.ReadObject.BeidouIgnoreParents[rowIndex].Name;
                        }
                        return null;
                    case Entity.BeidouImageCreativeProperty.LocalUri:
                        // A path inside the local media cache folder is shown with that folder
                        // part replaced by the fixed media-library prefix; for example, if
                        // BeidouAdMakerPath were C:\cache\, the file C:\cache\a.png would show as
                        // 媒体库:\a.png. Other paths, and empty or null paths, are returned
                        // unchanged.
                        if (!string.IsNullOrEmpty(curAdMaker.UploadImgPath) && curAdMaker.UploadImgPath.Contains(Shared.FileCacheLocation.BeidouAdMakerPath))
                        {
                            string replaceStr = curAdMaker.UploadImgPath.Replace(Shared.FileCacheLocation.BeidouAdMakerPath, "媒体库:\\");
                            return replaceStr;
                        }
                        return curAdMaker.UploadImgPath;                       
                    case Entity.BeidouImageCreativeProperty.ShowUrl:
                        return curAdMaker.ShowUrl;
                    case Entity.BeidouImageCreativeProperty.LinkUrl:
                        return curAdMaker.LinkUrl;
                    case Entity.BeidouImageCreativeProperty.MobileShowUrl:
                        return curAdMaker.MobileShowUrl;
                    case Entity.BeidouImageCreativeProperty.MobileLinkUrl:
                        return curAdMaker.MobileLinkUrl;
                    case Entity.BeidouImageCreativeProperty.Pause:
                        // The pause flag is turned into display text by BeidouObjectUtils rather
                        // than shown raw.
                        return BeidouObjectUtils.GetPaused(curAdMaker.Pause);
                    default: return string.Empty;
                }
            }

            return string.Empty;
        }

        /// <summary>
        /// Same lookup pattern for word creatives; the Image column shows UploadImgPath unchanged,
        /// without the media-library prefix replacement used for image creatives.
        /// </summary>
        private string FillBeidouWordAdCell(int rowIndex, int columnIndex)
        {
            string col = dataGridView.Columns[columnIndex].Name;
            if (col == ReadExcelEngine.IgnoreReasons)
            {
                if (ReadExcelEngine.ImportManager.InvalidReasons.ContainsKey(rowIndex))
                {
                    return ReadExcelEngine.ImportManager.InvalidReasons[rowIndex];
                }
                return null;
            }

            Entity.BeidouWordCreativeProperty? selCol = null;

            if (Enum.GetNames(typeof(Entity.BeidouWordCreativeProperty)).Contains(col))
            {
                selCol = (Entity.BeidouWordCreativeProperty)Enum.Parse(typeof(Entity.BeidouWordCreativeProperty), col);
            }

            Entity.BeidouWordCreative curAdMaker = (Entity.BeidouWordCreative)this.previewObjects.ElementAt(rowIndex);

            if (selCol.HasValue)
            {
                switch (selCol.Value)
                {
                    // Campaign and ad group resolution matches the other ad-group children:
                    // Parent.Parent for the campaign, Parent for the ad group, then the
                    // ignored-parents table.
                    case Entity.BeidouWordCreativeProperty.CampaignName:
                        if (curAdMaker.Parent != null)
                        {
                            return curAdMaker.Parent.Parent.Name;
                        }
                        if (ReadExcelEngine.ImportManager.ReadObject.BeidouIgnoreParents.Keys.Contains(rowIndex))
                        {
                            return ReadExcelEngine.ImportManager.ReadObject.BeidouIgnoreParents[rowIndex].Parent.Name;
                        }
                        return null;
                    case Entity.BeidouWordCreativeProperty.AdGroupName:
                        if (curAdMaker.Parent != null)
                        {
                            return curAdMaker.Parent.Name;
                        }
                        if (ReadExcelEngine.ImportManager.ReadObject.BeidouIgnoreParents.Keys.Contains(rowIndex))
                        {
                            return ReadExcelEngine.ImportManager.ReadObject.BeidouIgnoreParents[rowIndex].Name;
                        }
                        return null;
                    case Entity.BeidouWordCreativeProperty.Title:
                        return curAdMaker.Title;
                    case Entity.BeidouWordCreativeProperty.Image:
                        return curAdMaker.UploadImgPath;
                    case Entity.BeidouWordCreativeProperty.Description1:
                        return curAdMaker.Description1;
                    case Entity.BeidouWordCreativeProperty.Description2:
                        return curAdMaker.Description2;
                    case Entity.BeidouWordCreativeProperty.LinkUrl:
                        return curAdMaker.LinkUrl;
                    case Entity.BeidouWordCreativeProperty.ShowUrl:
                        return curAdMaker.ShowUrl;
                    case Entity.BeidouWordCreativeProperty.MobileShowUrl:
                        return curAdMaker.MobileShowUrl;
                    case Entity.BeidouWordCreativeProperty.MobileLinkUrl:
                        return curAdMaker.MobileLinkUrl;
                    case Entity.BeidouWordCreativeProperty.Pause:
                        return BeidouObjectUtils.GetPaused(curAdMaker.Pause);
                    default: return string.Empty;
                }
            }

            return string.Empty;
        }

        /// <summary>
        /// Same lookup pattern for QT words; the only object-specific column is the word itself,
        /// taken from the entity's Name.
        /// </summary>
        private string FillBeidouQTWordCell(int rowIndex, int columnIndex)
        {
            string col = dataGridView.Columns[columnIndex].Name;
            if (col == ReadExcelEngine.IgnoreReasons)
            {
                if (ReadExcelEngine.ImportManager.InvalidReasons.ContainsKey(rowIndex))
                {
                    return ReadExcelEngine.ImportManager.InvalidReasons[rowIndex];
                }
                return null;
            }

            Entity.BeidouQTWordProperty? selCol = null;
            if (Enum.GetNames(typeof(Entity.BeidouQTWordProperty)).Contains(col))
            {
                selCol = (Entity.BeidouQTWordProperty)Enum.Parse(typeof(Entity.BeidouQTWordProperty), col);
            }

            Entity.BeidouQTWord curAdMaker = (Entity.BeidouQTWord)this.previewObjects.ElementAt(rowIndex);

            if (selCol.HasValue)
            {
                switch (selCol.Value)
                {
                    case Entity.BeidouQTWordProperty.CampaignName:
                        if (curAdMaker.Parent != null)
                        {
                            return curAdMaker.Parent.Parent.Name;
                        }
                        if (ReadExcelEngine.ImportManager.ReadObject.BeidouIgnoreParents.Keys.Contains(rowIndex))
                        {
                            return ReadExcelEngine.ImportManager.ReadObject.BeidouIgnoreParents[rowIndex].Parent.Name;
                        }
                        return null;
                    case Entity.BeidouQTWordProperty.AdgroupName:
                        if (curAdMaker.Parent != null)
                        {
                            return curAdMaker.Parent.Name;
                        }
                        if (ReadExcelEngine.ImportManager.ReadObject.BeidouIgnoreParents.Keys.Contains(rowIndex))
                        {
                            return ReadExcelEngine.ImportManager.ReadObject.BeidouIgnoreParents[rowIndex].Name;
                        }
                        return null;
                    case Entity.BeidouQTWordProperty.QTWordName:
                        return curAdMaker.Name;
                    default: return string.Empty;
                }
            }

            return string.Empty;
        }

        /// <summary>
        /// Same lookup pattern for excluded sites. Unlike the other kinds, its property enum is
        /// referenced without the Entity alias, so the column names must match that type's members.
        /// </summary>
        private string FillBeidouExcludeSiteCell(int rowIndex, int columnIndex)
        {
            string col = dataGridView.Columns[columnIndex].Name;
            if (col == ReadExcelEngine.IgnoreReasons)
            {
                if (ReadExcelEngine.ImportManager.InvalidReasons.ContainsKey(rowIndex))
                {
                    return ReadExcelEngine.ImportManager.InvalidReasons[rowIndex];
                }
                return null;
            }

            BeidouExcludeSiteProperty? selCol = null;
            if (Enum.GetNames(typeof(BeidouExcludeSiteProperty)).Contains(col))
            {
                selCol = (BeidouExcludeSiteProperty)Enum.Parse(typeof(BeidouExcludeSiteProperty), col);
            }

            Entity.BeidouExcludeSite curAdMaker = (Entity.BeidouExcludeSite)this.previewObjects.ElementAt(rowIndex);

            if (selCol.HasValue)
            {
                switch (selCol.Value)
                {
                    case BeidouExcludeSiteProperty.CampaignName:
                        if (curAdMaker.Parent != null)
                        {
                            return curAdMaker.Parent.Parent.Name;
                        }
                        if (ReadExcelEngine.ImportManager.ReadObject.BeidouIgnoreParents.Keys.Contains(rowIndex))
                        {
                            return ReadExcelEngine.ImportManager.ReadObject.BeidouIgnoreParents[rowIndex].Parent.Name;
                        }
                        return null;
                    case BeidouExcludeSiteProperty.AdGroupName:
                        if (curAdMaker.Parent != null)
                        {
                            return curAdMaker.Parent.Name;
                        }
                        if (ReadExcelEngine.ImportManager.ReadObject.BeidouIgnoreParents.Keys.Contains(rowIndex))
                        {
                            return ReadExcelEngine.ImportManager.ReadObject.BeidouIgnoreParents[rowIndex].Name;
                        }
                        return null;
                    case BeidouExcludeSiteProperty.ExcludeSiteURL:
                        return curAdMaker.URL;
                    default: return string.Empty;
                }
            }

            return string.Empty;
        }

        /// <summary>
        /// Same lookup pattern for site additions; the price column is formatted from the whole
        /// site object by BeidouObjectUtils rather than from a single property.
        /// </summary>
        private string FillBeidouSiteAddCell(int rowIndex, int columnIndex)
        {
            string col = dataGridView.Columns[columnIndex].Name;
            if (col == ReadExcelEngine.IgnoreReasons)
            {
                if (ReadExcelEngine.ImportManager.InvalidReasons.ContainsKey(rowIndex))
                {
                    return ReadExcelEngine.ImportManager.InvalidReasons[rowIndex];
                }
                return null;
            }

            Entity.BeidouSiteProperty? selCol = null;
            if (Enum.GetNames(typeof(Entity.BeidouSiteProperty)).Contains(col))
            {
                selCol = (Entity.BeidouSiteProperty)Enum.Parse(typeof(Entity.BeidouSiteProperty), col);
            }

            Entity.BeidouSite curAdMaker = (Entity.BeidouSite)this.previewObjects.ElementAt(rowIndex);

            if (selCol.HasValue)
            {
                switch (selCol.Value)
                {
                    case Entity.BeidouSiteProperty.CampaignName:
                        if (curAdMaker.Parent != null)
                        {
                            return curAdMaker.Parent.Parent.Name;
                        }
                        if (ReadExcelEngine.ImportManager.ReadObject.BeidouIgnoreParents.Keys.Contains(rowIndex))
                        {
                            return ReadExcelEngine.ImportManager.ReadObject.BeidouIgnoreParents[rowIndex].Parent.Name;
                        }
                        return null;
                    case Entity.BeidouSiteProperty.AdGroupName:
                        if (curAdMaker.Parent != null)
                        {
                            return curAdMaker.Parent.Name;
                        }
                        if (ReadExcelEngine.ImportManager.ReadObject.BeidouIgnoreParents.Keys.Contains(rowIndex))
                        {
                            return ReadExcelEngine.ImportManager.ReadObject.BeidouIgnoreParents[rowIndex].Name;
                        }
                        return null;
                    case Entity.BeidouSiteProperty.SiteURL:
                        return curAdMaker.URL;
                    case Entity.BeidouSiteProperty.Price:
                        return BeidouObjectUtils.GetSiteAddPrice(curAdMaker);
                    default: return string.Empty;
                }
            }

            return string.Empty;
        }

        /// <summary>
        /// Same lookup pattern for ad groups, with one level less in the parent chain: an ad
        /// group's Parent is the campaign itself, so CampaignName reads Parent.Name, and the
        /// ignored-parents entry for this row is the campaign rather than an ad group.
        /// </summary>
        private string FillBeidouAdGroupCell(int rowIndex, int columnIndex)
        {
            string col = dataGridView.Columns[columnIndex].Name;
            if (col == ReadExcelEngine.IgnoreReasons)
            {
                if (ReadExcelEngine.ImportManager.InvalidReasons.ContainsKey(rowIndex))
                {
                    return ReadExcelEngine.ImportManager.InvalidReasons[rowIndex];
                }
                return null;
            }

            Entity.BeidouAdGroupProperty? selCol = null;
            if (Enum.GetNames(typeof(Entity.BeidouAdGroupProperty)).Contains(col))
            {
                selCol = (Entity.BeidouAdGroupProperty)Enum.Parse(typeof(Entity.BeidouAdGroupProperty), col);
            }

            Entity.BeidouAdGroup curAdMaker = (Entity.BeidouAdGroup)this.previewObjects.ElementAt(rowIndex);

            if (selCol.HasValue)
            {
                switch (selCol.Value)
                {
                    case Entity.BeidouAdGroupProperty.CampaignName:
                        if (curAdMaker.Parent != null)
                        {
                            return curAdMaker.Parent.Name;
                        }
                        if (ReadExcelEngine.ImportManager.ReadObject.BeidouIgnoreParents.Keys.Contains(rowIndex))
                        {
                            return ReadExcelEngine.ImportManager.ReadObject.BeidouIgnoreParents[rowIndex].Name;
                        }
                        return null;
                    case Entity.BeidouAdGroupProperty.Name:
                        return curAdMaker.Name;
                    case Entity.BeidouAdGroupProperty.Pause:
                        return BeidouObjectUtils.GetPaused(curAdMaker.Pause);
                    case Entity.BeidouAdGroupProperty.DisplayType:
                        // TrueDisplayType is the value formatted here, not a property named
                        // DisplayType; the column key is DisplayType while the value comes from
                        // TrueDisplayType.
                        return BeidouObjectUtils.GetDisplayType(curAdMaker.TrueDisplayType);
                    case Entity.BeidouAdGroupProperty.TargetRangeType:
                        return BeidouObjectUtils.GetRangeType(curAdMaker.TargetRangeType);
                    case Entity.BeidouAdGroupProperty.AdGroupTargetType:
                        return BeidouObjectUtils.GetTargetInfoType(curAdMaker.AdGroupTargetType);
                    case Entity.BeidouAdGroupProperty.Price:
                        return BeidouObjectUtils.GetAdGroupPrice(curAdMaker.Price);
                    default: return string.Empty;
                }
            }

            return string.Empty;
        }
        #endregion
        #endregion

        #region Build columns
        /// <summary>
        /// Rebuilds all grid columns from the template in the dictionary's key enumeration order:
        /// the spreadsheet title becomes the header text in title case, and the entity column name
        /// becomes the column Name. For example, {"campaign name": "CampaignName"} gives the header
        /// "Campaign Name" and cells resolved through the CampaignName property.
        /// </summary>
        private void BuildColumns(SEMObjectDetailType detailType, Dictionary<string, string> template)
        {
            // Title casing follows the current thread's culture; TextInfo.ToTitleCase leaves words
            // that are entirely upper case, such as "URL", as they are.
            var ci = System.Threading.Thread.CurrentThread.CurrentCulture;
            var ti = ci.TextInfo;
            // Clearing first makes a repeated call replace the columns rather than append to them.
            dataGridView.Columns.Clear();
            List<DataGridViewColumn> columns = new List<DataGridViewColumn>();
            var columnTemplate = template;
            foreach (var col in columnTemplate.Keys)
            {
                DataGridViewTextBoxColumn column = new DataGridViewTextBoxColumn();
                column.HeaderText = ti.ToTitleCase(col);
                column.Name = columnTemplate[col]; 
                // Columns are read-only because virtual-mode values are recomputed on each
                // request; no handler in this control stores edits back into the objects.
                column.ReadOnly = true;
                columns.Add(column);
            }
            dataGridView.Columns.AddRange(columns.ToArray());
        }

        /// <summary>
        /// Builds the pre-scan mapping layout: one combo box column per DataTable column with
        /// headers hidden, then row 0 as an editable mapping row, then every DataTable row as a
        /// read-only text row below it. For three columns "name", "url", "x" and validDataCount 2,
        /// each combo lists "Name", "Url", "X" and an empty item, and row 0 preselects "Name",
        /// "Url" and the empty item.
        /// </summary>
        private void BuildPreviewColumns(System.Data.DataTable db, int validDataCount)
        {
            var ci = System.Threading.Thread.CurrentThread.CurrentCulture;
            var ti = ci.TextInfo;
            dataGridView.Columns.Clear();
            dataGridView.ReadOnly = false;
            #region build columns
            List<DataGridViewColumn> columns = new List<DataGridViewColumn>();
            List<string> values = new List<string>();
            foreach (System.Data.DataColumn col in db.Columns)
            {
                DataGridViewComboBoxColumn column = new DataGridViewComboBoxColumn();
                column.HeaderText = ti.ToTitleCase(col.ColumnName);
                // Collects every title-cased header so that every column's combo can offer every
                // column name, not just its own.
                values.Add(column.HeaderText);
                column.Name = col.ColumnName;
                columns.Add(column);
            }
            dataGridView.Columns.AddRange(columns.ToArray());
            // Headers are hidden because row 0 takes their place as the editable column mapping.
            dataGridView.ColumnHeadersVisible = false;
            #endregion

            #region add items
            dataGridView.Rows.Add();
            // The empty item is added before the lists are filled so that setting a cell's Value
            // to string.Empty below matches a listed item; a combo cell whose value is not in its
            // Items raises the grid's DataError.
            values.Add(string.Empty);
            for (int j = 0; j < columns.Count; j++)
            {
                DataGridViewComboBoxCell cell = dataGridView.Rows[0].Cells[j] as DataGridViewComboBoxCell;
                cell.Items.AddRange(values.ToArray());
                cell.ValueType = typeof(string);
                // The first validDataCount columns start mapped to their own header; the remaining
                // ones start on the empty item.
                if (j < validDataCount)
                {
                    cell.Value = dataGridView.Columns[j].HeaderText;
                }
                else
                {
                    cell.Value = string.Empty;
                }
            }
            #endregion

            #region new rows
            for (int i = 0; i < db.Rows.Count; i++)
            {
                // Data rows are made read-only so that only the mapping row in row 0 stays
                // editable.
                var index = dataGridView.Rows.Add();
                dataGridView.Rows[index].ReadOnly = true;
                for (int j = 0; j < db.Columns.Count; j++)
                {
                    // Data rows are written at i + 1 because the mapping row holds index 0. Each
                    // combo cell is swapped for a text box cell so plain values show instead of
                    // drop-downs.
                    dataGridView.Rows[i + 1].Cells[j] = new DataGridViewTextBoxCell();
                    // A DataRow indexer returns DBNull rather than null for an empty field, and
                    // DBNull.ToString() gives an empty string, so both cases display blank.
                    dataGridView.Rows[i + 1].Cells[j].Value = db.Rows[i][j] == null ? string.Empty : db.Rows[i][j].ToString();
                }
            }
            #endregion
        }
        #endregion

        #region change UI
        /// <summary>
        /// Writes the computed title onto the host's tab page; the caller passes in the tab that
        /// holds this control.
        /// </summary>
        public void SetTabTitle(TabPage tab)
        {
            tab.Text = GetTabTitle();
        }

        /// <summary>
        /// Builds the title from a fixed label per object kind and outcome, followed by the row
        /// count in parentheses; for example, 12 new ad groups give "新增的推广组(12)". Outcomes without
        /// a label, such as PreScanData, and unlisted kinds produce an empty title.
        /// </summary>
        private string GetTabTitle()
        {
            // Unrecognized tabs use the count stored from the bound DataTable; every other outcome
            // counts previewObjects, which enumerates the sequence once.
            var count = ((this.previewType == ImportPreviewType.Unrecoganized) ? UnrecoganizedCount : this.previewObjects.Count());
            var countStr = string.Format("({0})", count);
            switch (previewDetailType)
            {
                case SEMObjectDetailType.BeidouAdGroup:
                    switch (previewType)
                    {
                        case ImportPreviewType.New:
                            return "新增的推广组" + countStr;
                        case ImportPreviewType.Updated:
                            return "更新的推广组" + countStr;
                        case ImportPreviewType.Deleted:
                            return "删除的推广组" + countStr;
                        case ImportPreviewType.Ignored:
                            return "忽略的推广组" + countStr;
                        case ImportPreviewType.Unrecoganized:
                            return "未识别的推广组" + countStr;
                        default: return string.Empty;
                    }   
                case SEMObjectDetailType.BeidouExcludeSite:
                    switch (previewType)
                    {
                        case ImportPreviewType.New:
                            return "新增的过滤网站" + countStr;
                        case ImportPreviewType.Updated:
                            return "更新的过滤网站" + countStr;
                        case ImportPreviewType.Deleted:
                            return "删除的过滤网站" + countStr;
                        case ImportPreviewType.Ignored:
                            return "忽略的过滤网站" + countStr;
                        case ImportPreviewType.Unrecoganized:
                            return "未识别的过滤网站" + countStr;
                        default: return string.Empty;
                    } 
                case SEMObjectDetailType.BeidouExcludeIp:
                    switch (previewType)
                    {
                        case ImportPreviewType.New:
                            return "新增的IP地址" + countStr;
                        case ImportPreviewType.Updated:
                            return "更新的IP地址" + countStr;
                        case ImportPreviewType.Deleted:
                            return "删除的IP地址" + countStr;
                        case ImportPreviewType.Ignored:
                            return "忽略的IP地址" + countStr;
                        case ImportPreviewType.Unrecoganized:
                            return "未识别的IP地址" + countStr;
                        default: return string.Empty;
                    } 
                case SEMObjectDetailType.BeidouImageAd:
                    switch (previewType)
                    {
                        case ImportPreviewType.New:
                            return "新增的图片创意" + countStr;
                        case ImportPreviewType.Updated:
                            return "更新的图片创意" + countStr;
                        case ImportPreviewType.Deleted:
                            return "删除的图片创意" + countStr;
                        case ImportPreviewType.Ignored:
                            return "忽略的图片创意" + countStr;
                        case ImportPreviewType.Unrecoganized:
                            return "未识别的图片创意" + countStr;
                        default: return string.Empty;
                    } 
                case SEMObjectDetailType.BeidouWordAd:
                    switch (previewType)
                    {
                        case ImportPreviewType.New:
                            return "新增的文字创意" + countStr;
                        case ImportPreviewType.Updated:
                            return "更新的文字创意" + countStr;
                        case ImportPreviewType.Deleted:
                            return "删除的文字创意" + countStr;
                        case ImportPreviewType.Ignored:
                            return "忽略的文字创意" + countStr;
                        case ImportPreviewType.Unrecoganized:
                            return "未识别的文字创意" + countStr;
                        default: return string.Empty;
                    } 
                case SEMObjectDetailType.BeidouQTWord:
                    switch (previewType)
                    {
                        case ImportPreviewType.New:
                            return "新增的关键词" + countStr;
                        case ImportPreviewType.Updated:
                            return "更新的关键词" + countStr;
                        case ImportPreviewType.Deleted:
                            return "删除的关键词" + countStr;
                        case ImportPreviewType.Ignored:
                            return "忽略的关键词" + countStr;
                        case ImportPreviewType.Unrecoganized:
                            return "未识别的关键词" + countStr;
                        default: return string.Empty;
                    } 
                case SEMObjectDetailType.BeidouSiteAdd:
                    switch (previewType)
                    {
                        case ImportPreviewType.New:
                            return "新增的网站" + countStr;
                        case ImportPreviewType.Updated:
                            return "更新的网站" + countStr;
                        case ImportPreviewType.Deleted:
                            return "删除的网站" + countStr;
                        case ImportPreviewType.Ignored:
                            return "忽略的网站" + countStr;
                        case ImportPreviewType.Unrecoganized:
                            return "未识别的网站" + countStr;
                        default: return string.Empty;
                    }
            }

            return string.Empty;
        }
        #endregion

        /// <summary>
        /// Sizes the grid to fit every row without scrolling: header height plus RowHeight times
        /// RowCount. With a header 25 pixels high, the designer's RowHeight of 22 and 5 rows, the
        /// height becomes 25 + 110 = 135.
        /// </summary>
        private void dataGridView_RowsAdded(object sender, DataGridViewRowsAddedEventArgs e)
        {
            int height = dataGridView.ColumnHeadersHeight + dataGridView.RowHeight * dataGridView.RowCount;
            dataGridView.Height = height;
        }
    }
}
