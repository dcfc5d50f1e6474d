/*
 * Drives a spreadsheet import of SEM objects through static state. GetTemplate, reached through
 * PreScan or BeidouPreScan, picks the read, delete and duplicate managers for a template. The
 * pre-scan then turns sheet rows into objects grouped by parent and drops repeats.
 * ValidateForImport or ValidateForDelete compares each group with the parent's stored children and
 * sorts rows into new, update, delete and duplicate lists on ImportManager.ReadObject.
 * ImportObjects writes those lists to the object store in batches of 10,000 and raises change
 * notifications. Every step reads the same static fields, so the steps must run in this order, and
 * progress goes out through ReadProcessChanged.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Design;
using System.Data;
using System.Linq;
using System.Text;
using System.Threading;
using com.phoenix.v2;
using GarveRel.Algorithms;
using GarveRel.Beidou.Design.TabPages;
using GarveRel.Beidou.Entity;
using GarveRel.PhoenixManagementObjects;
using GarveRel.PhoenixManagementObjects.Design;
using GarveRel.PhoenixManagementObjects.KR;
using GarveRel.SEMObjectManagement;
using GarveRel.SEMObjects;
using GarveRel.SEMObjects.Design;
using GarveRel.Search.AdManagement.Controls;
using GarveRel.Shared;
using GarveRel.Shared.CultureChanger;
using GarveRel.Shared.Extension;
using PicCreativeTabPage = GarveRel.Beidou.Design.TabPages.PicCreativeTabPage;

namespace GarveRel.Search.AdManagement.Import
{
    public static class ReadExcelEngine
    {
        #region fields

        private const int DEFAULT_ROWEND = -1;
        public const int DEFAULT_COLEND = 14;

        public static int DEFAULT_ROWSTART = 6;
        public static int DEFAULT_COLSTART = 3;
        /// <summary>
        /// Used here only as the Thread.Sleep interval, in milliseconds, inside the wait loop of
        /// ValidateForImport.
        /// </summary>
        private const int DUPLICATE_CHUNCK = 1000;
        /// <summary>
        /// Batch size for every store write in this class: FetchObjects slices, parent creation and
        /// child creation all flush at this count. For 25,000 items the calls carry 10,000, 10,000
        /// and 5,000.
        /// </summary>
        private const int DB_EXC_NUM_ONCE = 10000;
        /// <summary>
        /// Compared with the work cursor in ValidateForImport; the loop there sleeps only while the
        /// cursor is greater than this value.
        /// </summary>
        private const int MaxThreadCount = 10;

        /// <summary>
        /// Guards every addition that BuildImportObjects makes to the shared ReadObject collections
        /// and to InvalidReasons.
        /// </summary>
        private static readonly object lockme = new object();
        #endregion

        #region events

        /// <summary>
        /// Progress callback taking the phase, the current count and the total. It is raised only
        /// through OnReadProcessChanged, so setting FireEvent to false silences it.
        /// </summary>
        public static event Action<ImportProcess, int, int> ReadProcessChanged;

        #endregion

        #region properties

        /// <summary>
        /// Row bounds of the sheet array. ValidateSheet resets startRow to 0 and sets endRow to the
        /// array's first dimension. Row loops run from startRow up to but not including endRow, so
        /// a 120-row array visits indexes 0 to 119.
        /// </summary>
        private static int startRow;
        private static int endRow;

        /// <summary>
        /// Column offset handed to Convert, BeidouConvert and BuildUnRecognized; ValidateSheet
        /// resets it to 0.
        /// </summary>
        private static int startColumn;
        public static int creatTotal { get; set; }
        /// <summary>
        /// Copied into Expara.isBasicReport by both InitTemplateParameter overloads; the static
        /// constructor sets it to true.
        /// </summary>
        public static bool IsBasicReport { get; set; }
        /// <summary>
        /// Running count of created objects, including checked KR keywords, written by
        /// CreateObjects after each batch.
        /// </summary>
        public static int creatReal { get; set; }

        /// <summary>
        /// Shared helper that chooses the template managers, matches a sheet against the template,
        /// runs syntax validation on Phoenix ad groups and is handed the ReadObject by ref before
        /// validation.
        /// </summary>
        private static GarveRel.Search.AdManagement.Controls.ConvertSheetlUtils convertUtils = new GarveRel.Search.AdManagement.Controls.ConvertSheetlUtils();
        /// <summary>
        /// Refreshed from ImportManager each time ValidateSheet runs.
        /// </summary>
        private static System.Collections.Generic.Dictionary<string, string> templateColumns;
        private static List<GarveRel.SEMObjects.SEMObjectBase> duplicates = new List<GarveRel.SEMObjects.SEMObjectBase>();

        /// <summary>
        /// Set by IsMatchTemplate as an out value during ValidateSheet; it holds 1 until then.
        /// </summary>
        private static int availableColumnLength = 1;

        /// <summary>
        /// Set by GetTemplate together with ImportManager. Its key methods (ComparableString,
        /// UpdatebleString and their ForInput variants) decide what counts as the same object in
        /// every duplicate and match check. GetTemplate must therefore run before any pre-scan loop
        /// or Build method.
        /// </summary>
        private static GarveRel.SEMObjects.Design.DuplicateManagerBase duplicateManager;

        /// <summary>
        /// Gate for ReadProcessChanged; when it is false, no progress event leaves this class.
        /// </summary>
        public static bool FireEvent { get; set; }

        /// <summary>
        /// Cancel flag polled by the row, batch and parent loops. It is set from outside and reset
        /// to false only by ValidateForImport and ValidateForDelete.
        /// </summary>
        public static bool UserCancel { get; set; }

        public static bool Replace { get; set; }

        public static string IgnoreReasons = "IgnoreReasons";

        public static bool isNeedKRQuery = false;

        public static string ValidateMessage { get; set; }

        #region 试点特用

        public static int BeidouShowType { get; set; }

        #endregion

        #endregion

        #region cycle

        /// <summary>
        /// Runs once before the class is first used. Until callers change these values, an import
        /// runs as DestinationType.Import at the Ad negative level, with progress events on and the
        /// basic report flag set.
        /// </summary>
        static ReadExcelEngine()
        {
            ReadExcelEngine.OperateType = GarveRel.Search.AdManagement.Controls.DestinationType.Import;

            ReadExcelEngine.NegativeLevel = GarveRel.SEMObjects.Design.NegativeLevel.Ad;
            ReadExcelEngine.FireEvent = true;
            ReadExcelEngine.IsBasicReport = true;
        }

        /// <summary>
        /// Builds the parameter for a sheet from its title row: detail type, object type and
        /// destination parent come from titleObject. The destination parent must not be null,
        /// because the engine type is read from its SearchEngineID.
        /// </summary>
        public static GarveRel.SEMObjects.Design.TemplateParameter InitTemplateParameter(SheetParameter sheetPara, TitleObject titleObject)
        {
            TemplateParameter templatePara = new TemplateParameter();

            templatePara.DetailType = titleObject.DetailType;
            templatePara.ExactWithAdwords = true;
            templatePara.IncludeObjectStatus = true;
            templatePara.IncludeParent = true;
            templatePara.IncludeParentStatus = true;
            templatePara.IncludePerformance = false;
            templatePara.ObjectType = titleObject.ObjectType;
            templatePara.DestParent = titleObject.DestParent;
            templatePara.Expara = new ExParameter();
            // Negative is set for both negative-keyword object types. Example:
            // AdGroupNegativeKeyword gives Negative true and NegativeType PhoenixNegativeKeyword.
            // CampaignNegativeKeyword gives Negative true and NegativeType Positive. Any other
            // type gives Negative false and NegativeType Positive.
            templatePara.Expara.Negative = templatePara.ObjectType == SEMObjectType.CampaignNegativeKeyword || titleObject.ObjectType == SEMObjectType.AdGroupNegativeKeyword;
            // The negative level comes from the engine-wide NegativeLevel property, which is Ad
            // unless a caller changed it.
            templatePara.Expara.NegativeLevel = ReadExcelEngine.NegativeLevel;
            templatePara.Expara.NegativeType = titleObject.ObjectType == SEMObjectType.AdGroupNegativeKeyword ? NegativeType.PhoenixNegativeKeyword : NegativeType.Positive;
            templatePara.Expara.isBasicReport = IsBasicReport;
            templatePara.EngineType = templatePara.DestParent.SearchEngineID;
            return templatePara;
        }

        /// <summary>
        /// Overload for callers that already hold an ExParameter. The object passed in is stored
        /// and then changed in place: CampaignLevel, Negative and isBasicReport are overwritten, so
        /// the caller sees those values afterwards.
        /// </summary>
        public static GarveRel.SEMObjects.Design.TemplateParameter InitTemplateParameter(GarveRel.SEMObjects.SEMObjectBase sourceParent, GarveRel.SEMObjects.SEMObjectBase destParent, bool includeParent, SEMObjectType objType, SearchEngineType engine, ExParameter exPara)
        {
            TemplateParameter templatePara = new TemplateParameter();
            templatePara.EngineType = engine;
            templatePara.Expara = exPara;
            // CampaignLevel follows the NegativeLevel already set on exPara. For example,
            // NegativeLevel.Campaign gives true and NegativeLevel.Ad gives false.
            templatePara.Expara.CampaignLevel = templatePara.Expara.NegativeLevel == NegativeLevel.Campaign;
            templatePara.ExactWithAdwords = true;
            templatePara.IncludeParent = includeParent;
            templatePara.ObjectType = objType;
            templatePara.DestParent = destParent;
            templatePara.SourceParent = sourceParent;
            templatePara.Expara.Negative = templatePara.ObjectType == SEMObjectType.CampaignNegativeKeyword || templatePara.ObjectType == SEMObjectType.AdGroupNegativeKeyword;
            templatePara.Expara.isBasicReport = IsBasicReport;
            return templatePara;
        }
        #endregion

        #region ReadDataProcessor

        public static Array GetRangeData(SheetParameter sheetPara, int limitedRowCount)
        {
            Array dataArr = null;
            return dataArr;
        }

        public static GarveRel.SEMObjects.Design.ReadExcelManagerBase ImportManager { get; set; }

        /// <summary>
        /// Raises the event only when a handler is attached and FireEvent is true; otherwise the
        /// call does nothing.
        /// </summary>
        private static void OnReadProcessChanged(ImportProcess process, int currentIndex, int total)
        {
            if (ReadProcessChanged != null && FireEvent)
            {
                ReadProcessChanged(process, currentIndex, total);
            }
        }

        public static DestinationType OperateType { get; set; }

        public static NegativeLevel NegativeLevel { get; set; }

        public static int RowStart { get; set; }

        public static int ColStart { get; set; }

        public static GarveRel.SEMObjects.Design.DeleteManagerBase DeleteManager { get; set; }

        public static GarveRel.SEMObjects.SEMObjectBase DestParent { get; set; }

        /// <summary>
        /// Asks convertUtils for the read, delete and duplicate managers that match the parameter.
        /// It stores them in the shared static fields that every later step reads.
        /// CreateNeedColumns runs only for OrderItem and Ad templates and comes before
        /// InitTemplateMapping, which runs for every template.
        /// </summary>
        public static void GetTemplate(TemplateParameter templatePara)
        {
            GarveRel.SEMObjects.Design.ReadExcelManagerBase excelManager;
            GarveRel.SEMObjects.Design.DeleteManagerBase deleteManager;
            convertUtils.GetRightTemplate(templatePara, out excelManager, out deleteManager, out duplicateManager);
            excelManager.TemplateParameter = templatePara;
            ImportManager = excelManager;
            DeleteManager = deleteManager;
            if (templatePara.ObjectType == SEMObjectType.OrderItem || templatePara.ObjectType == SEMObjectType.Ad)
            {
                ImportManager.CreateNeedColumns();
            }
            ImportManager.InitTemplateMapping();
        }
        #endregion

        /// <summary>
        /// Checks that the sheet data exists and matches the current template, and sets startRow,
        /// startColumn, endRow, availableColumnLength and templateColumns for the scan that
        /// follows. It returns false when the data is null or the template does not match. With
        /// isImport set, it first reports InvalidDate as 0 of 1.
        /// </summary>
        private static bool ValidateSheet(GarveRel.SEMObjects.Design.SheetParameter sheetPara, bool isImport)
        {
            templateColumns = ImportManager.GetNeedColumnsByTemplateParameter();
            startRow = 0;
            startColumn = 0;
            Array data = sheetPara.SheetData;//从sheet中把整个sheet数据读到数组中。
            if (data == null)
            {
                if (isImport)
                {
                    OnReadProcessChanged(ImportProcess.InvalidDate, 0, 1);
                    return false;
                }
                return false;
            }
            // endRow is the row count of the array, e.g. 120 for a 120-row sheet, and serves as
            // the exclusive upper bound of the row loops.
            endRow = data.GetLength(0);

            // IsMatchTemplate compares the array with the template mapping using the manager's
            // required column length. It reports the usable column count through
            // availableColumnLength.
            bool match = convertUtils.IsMatchTemplate(data, sheetPara, ImportManager.GetRequiredColumnLength(), out availableColumnLength);  //该方法使用输入的sheet数据与模板映射表进行比对，并返回结果。
            if (!match)
            {
                if (isImport)
                {
                    OnReadProcessChanged(ImportProcess.InvalidDate, 0, 1);
                    return false;
                }
                return false;
            }
            return true;
        }

        /// <summary>
        /// Resets the read state, then converts each row of the sheet into an object. Accepted
        /// objects are grouped by parent, and rows whose duplicate key was already seen in this
        /// sheet are dropped. Rows that fail conversion, lack a parent or repeat an earlier row are
        /// collected by index into the unrecognized table. Accepted groups end in
        /// ReadObject.ConvertObjects for ValidateForImport or ValidateForDelete. A cancel returns
        /// before any group reaches ReadObject.
        /// </summary>
        public static void PreScan(GarveRel.SEMObjects.Design.SheetParameter sheetPara, GarveRel.SEMObjects.Design.TemplateParameter templatePara)
        {
            GetTemplate(templatePara);
            //data base on it both insert and update and delete
            ImportManager.ReadObject.Init();
            // InvalidReasons is keyed by row index in this method, so it is cleared before any row
            // is read. The two new-parent lists are cleared here, and CreateParents later reads
            // their sizes.
            ImportManager.InvalidReasons.Clear();
            ImportManager.NewAdGroups.Clear();
            ImportManager.NewCampaigns.Clear();

            if (UserCancel)
            {
                return;
            }
            OnReadProcessChanged(ImportProcess.PreScanStart, 0, 0);
            // When the sheet fails validation, every row is marked unidentifiable and returned as
            // unrecognised; a sheet without data has no rows.
            if (!ValidateSheet(sheetPara, true))
            {
                // Example: a 40-row sheet that fails matching gives 40 reasons and row indexes 0
                // to 39 in the unrecognized table.
                int rowCount = sheetPara.SheetData == null ? 0 : sheetPara.SheetData.GetLength(0);
                List<int> errors = new List<int>(rowCount);
                string invalidReason = SR.Import_Cannot_Identify;
                for (int currentRowIndex = 0; currentRowIndex < rowCount; currentRowIndex++)
                {
                    ImportManager.InvalidReasons.Add(currentRowIndex, invalidReason);
                    errors.Add(currentRowIndex);
                }
                DataTable unrecognizedTable = ImportManager.BuildUnRecognized(errors, sheetPara.SheetData, 0);
                ImportManager.ReadObject.UnRecognizedTable = unrecognizedTable;
                return;
            }
            List<int> errorRowIndice = new List<int>();
            // Groups by SEMObjectComparer equality, so rows whose converted parents compare equal
            // share one list even when Convert returns separate parent instances.
            Dictionary<SEMObjectBase, List<SEMObjectBase>> convertedObjects = new Dictionary<SEMObjectBase, List<SEMObjectBase>>(new SEMObjectComparer());

            #region BloomFiltrRewrite
            // The filter is sized to the row count and is disposed on leaving the block, including
            // the early return on cancel. Add returns true for a key it has not reported before
            // and false when it reports the key as present.
            using (BloomFilter2 bloomFilter2 = new BloomFilter2(endRow))
            {
                for (int currentRowIndex = startRow; currentRowIndex < endRow; currentRowIndex++)
                {
                    if (UserCancel)
                    {
                        return;
                    }
                    GarveRel.SEMObjects.Design.ValidationResult validationResult;
                    SEMObjectBase convertedObject = ImportManager.Convert(sheetPara.SheetData, currentRowIndex, startColumn, out validationResult);   //调用ReadExcelManagerBase，生成结果对象convertedObject。
                    // A failed validation or a missing parent sends the row to the unrecognized
                    // list; this loop adds no reason text for it.
                    if (!validationResult.Success || convertedObject.Parent == null)
                    {
                        errorRowIndice.Add(currentRowIndex);
                        continue;
                    }
                    SEMObjectBase parent = convertedObject.Parent;
                    // The parent's list is created before the duplicate test. A parent whose every
                    // row repeats an earlier one therefore still appears, with an empty list.
                    if (!convertedObjects.ContainsKey(parent))
                    {
                        convertedObjects.Add(parent, new List<SEMObjectBase>());
                    }
                    // Two rows count as repeats when the manager's ComparableString gives the same
                    // string for both.
                    if (bloomFilter2.Add(duplicateManager.ComparableString(convertedObject)))
                    {
                        convertedObjects[parent].Add(convertedObject);
                    }
                    else
                    {
                        // duplicate inputs, ignore it 
                        errorRowIndice.Add(currentRowIndex);
                        // A repeated row may already have a reason, so an empty entry is created
                        // if needed and the duplicate text is appended as a new line. Example: row
                        // 7 with no earlier reason ends with just the duplicate message and a line
                        // break.
                        if (!ImportManager.InvalidReasons.ContainsKey(currentRowIndex))
                        {
                            ImportManager.InvalidReasons.Add(currentRowIndex, string.Empty);
                        }
                        StringBuilder invalidReason = new StringBuilder(ImportManager.InvalidReasons[currentRowIndex]);
                        ImportManager.InvalidReasons[currentRowIndex] = invalidReason.AppendLine(SR.Import_DuplicateInSheet).ToString();
                    }
                }
            }

            #endregion

            // Groups move to ReadObject only after the whole sheet has been read.
            foreach (KeyValuePair<SEMObjectBase, List<SEMObjectBase>> keyValuePair in convertedObjects)
            {
                ImportManager.ReadObject.ConvertObjects.Add(keyValuePair.Key, keyValuePair.Value);
            }
            // Rows are copied from the sheet array at startColumn for the gathered indexes, in the
            // order they were found.
            DataTable unrecognized = ImportManager.BuildUnRecognized(errorRowIndice, sheetPara.SheetData, startColumn);

            ImportManager.ReadObject.UnRecognizedTable = unrecognized;
            OnReadProcessChanged(ImportProcess.PreScanEnd, endRow - startRow + 1, endRow - startRow + 1);
        }

        /// <summary>
        /// Variant of PreScan for the Beidou object types. It converts with BeidouConvert and keys
        /// image creatives by the input form of the duplicate key. Repeated rows go to
        /// BeidouIgnoreObjects with a reason instead of to an unrecognized table. When the template
        /// includes parents, each row is read once; otherwise the whole sheet is read once per
        /// destination parent, each time with a fresh filter.
        /// </summary>
        public static void BeidouPreScan(GarveRel.SEMObjects.Design.SheetParameter sheetPara, GarveRel.SEMObjects.Design.TemplateParameter templatePara)
        {
            GetTemplate(templatePara);
            //data base on it both insert and update and delete
            ImportManager.ReadObject.Init();
            ImportManager.InvalidReasons.Clear();
            ImportManager.NewAdGroups.Clear();
            ImportManager.NewCampaigns.Clear();

            if (UserCancel)
            {
                return;
            }
            OnReadProcessChanged(ImportProcess.PreScanStart, 0, 0);

            //这个验证 只有导入时执行
            ValidateSheet(sheetPara, true);
            // The rows scanned below run from startRow to endRow as set by the ValidateSheet call
            // above. Its return value is not read, so a sheet that fails template matching is
            // still converted row by row.
            List<int> errorRowIndice = new List<int>();

            int maxrow = Math.Min(availableColumnLength, endRow);
            Dictionary<SEMObjectBase, List<SEMObjectBase>> convertedObjects = new Dictionary<SEMObjectBase, List<SEMObjectBase>>(new SEMObjectComparer());

            #region BloomFiltrRewrite
            // With IncludeParent, BeidouConvert gets null as the parent and each row is read once.
            // Otherwise each row is converted once for every destination parent in the branch
            // below.
            if (templatePara.IncludeParent)
            {
                using (BloomFilter2 bloomFilter2 = new BloomFilter2(endRow))
                {
                    for (int currentRowIndex = startRow; currentRowIndex < endRow; currentRowIndex++)
                    {
                        if (UserCancel)
                        {
                            return;
                        }
                        GarveRel.SEMObjects.Design.ValidationResult validationResult;
                        SEMObjectBase convertedObject = ImportManager.BeidouConvert(null, sheetPara.SheetData, currentRowIndex, startColumn, out validationResult);

                        if (!validationResult.Success || convertedObject.Parent == null)
                        {
                            errorRowIndice.Add(currentRowIndex);
                            continue;
                        }
                        SEMObjectBase parent = convertedObject.Parent;

                        if (!convertedObjects.ContainsKey(parent))
                        {
                            convertedObjects.Add(parent, new List<SEMObjectBase>());
                        }
                        // Image creatives are keyed with ComparableStringForInput, the same input
                        // key that BuildImportObjects uses for them; every other type uses
                        // ComparableString.
                        if (convertedObject is BeidouImageCreative)
                        {
                            if (bloomFilter2.Add(duplicateManager.ComparableStringForInput(convertedObject)))
                            {
                                convertedObjects[parent].Add(convertedObject);
                            }
                            else
                            {
                                // The reason is keyed by the current count of InvalidReasons
                                // rather than by row index. Reasons are therefore numbered 0, 1, 2
                                // in the order repeats are found, counting from the list cleared
                                // at the start.
                                ImportManager.ReadObject.BeidouIgnoreObjects.Add(convertedObject);
                                ImportManager.InvalidReasons.Add(ImportManager.InvalidReasons.Count, @"重复输入");
                            }
                        }
                        else
                        {
                            if (bloomFilter2.Add(duplicateManager.ComparableString(convertedObject)))
                            {
                                convertedObjects[parent].Add(convertedObject);
                            }
                            else
                            {
                                // duplicate inputs, ignore it 
                                ImportManager.ReadObject.BeidouIgnoreObjects.Add(convertedObject);
                                ImportManager.InvalidReasons.Add(ImportManager.InvalidReasons.Count, @"重复输入");
                            }
                        }
                    }
                }
            }
            else
            {
                // The filter is rebuilt for each destination parent, so repeats are found only
                // within one pass. Example: 2 destinations and 50 distinct valid rows mean 50 rows
                // read in each pass, each checked only against the other rows of the same pass.
                foreach (GarveRel.SEMObjects.SEMObjectBase semObject in templatePara.DestParents)
                {
                    using (BloomFilter2 bloomFilter2 = new BloomFilter2(endRow))
                    {
                        for (int currentRowIndex = startRow; currentRowIndex < endRow; currentRowIndex++)
                        {
                            if (UserCancel)
                            {
                                return;
                            }
                            GarveRel.SEMObjects.Design.ValidationResult validationResult;
                            SEMObjectBase convertedObject = ImportManager.BeidouConvert(semObject, sheetPara.SheetData, currentRowIndex, startColumn, out validationResult);

                            if (!validationResult.Success || convertedObject.Parent == null)
                            {
                                errorRowIndice.Add(currentRowIndex);
                                continue;
                            }
                            SEMObjectBase parent = convertedObject.Parent;

                            if (!convertedObjects.ContainsKey(parent))
                            {
                                convertedObjects.Add(parent, new List<SEMObjectBase>());
                            }
                            if (convertedObject is BeidouImageCreative)
                            {
                                if (bloomFilter2.Add(duplicateManager.ComparableStringForInput(convertedObject)))
                                {
                                    convertedObjects[parent].Add(convertedObject);
                                }
                                else
                                {
                                    ImportManager.ReadObject.BeidouIgnoreObjects.Add(convertedObject);
                                    ImportManager.InvalidReasons.Add(ImportManager.InvalidReasons.Count, @"重复输入");
                                }
                            }
                            else
                            {
                                if (bloomFilter2.Add(duplicateManager.ComparableString(convertedObject)))
                                {
                                    convertedObjects[parent].Add(convertedObject);
                                }
                                else
                                {
                                    // duplicate inputs, ignore it 
                                    ImportManager.ReadObject.BeidouIgnoreObjects.Add(convertedObject);
                                    ImportManager.InvalidReasons.Add(ImportManager.InvalidReasons.Count, @"重复输入");
                                }
                            }
                        }
                    }
                }
            }
            #endregion

            foreach (KeyValuePair<SEMObjectBase, List<SEMObjectBase>> keyValuePair in convertedObjects)
            {
                ImportManager.ReadObject.ConvertObjects.Add(keyValuePair.Key, keyValuePair.Value);
            }
            OnReadProcessChanged(ImportProcess.PreScanEnd, endRow - startRow + 1, endRow - startRow + 1);
        }

        /// <summary>
        /// Returns AdGroup when the counts are equal and Campaign otherwise. Example: (3, 3) gives
        /// AdGroup, while (2, 3) and (1, 3) both give Campaign.
        /// </summary>
        private static SEMObjectType GetParentObjectType(int currentCount, int maxCount)
        {
            if (currentCount == maxCount)
            {
                return SEMObjectType.AdGroup;
            }
            if (currentCount == (maxCount - 1))
            {
                return SEMObjectType.Campaign;
            }
            return SEMObjectType.Campaign;
        }

        /// <summary>
        /// Joins the messages with a line break after each one; a null or empty sequence gives an
        /// empty string. Example: messages A and B give A, newline, B, newline.
        /// </summary>
        private static string BuildErrorResult(IEnumerable<SEMObjectValidationResult> errorResult)
        {
            if (errorResult == null || errorResult.Count() <= 0)
            {
                return string.Empty;
            }
            StringBuilder sb = new StringBuilder();
            foreach (SEMObjectValidationResult validationResult in errorResult)
            {
                sb.Append(validationResult.Message).Append(Environment.NewLine);
            }
            return sb.ToString();
        }

        /// <summary>
        /// Falls back to error when the results yield no text; for example, a null sequence returns
        /// error unchanged.
        /// </summary>
        private static string BuildErrorResult(IEnumerable<SEMObjectValidationResult> errorResult, string error)
        {
            var builtError = BuildErrorResult(errorResult);
            if (!string.IsNullOrEmpty(builtError))
            {
                return builtError;
            }
            return error;
        }

        /// <summary>
        /// Counts the children in all groups: {A: 3 items, B: 2 items} gives 5.
        /// </summary>
        private static int GetConvertedTotalCount(Dictionary<SEMObjectBase, List<SEMObjectBase>> convertedObjects)
        {
            return convertedObjects.Values.Sum(list => list.Count);
        }

        /// <summary>
        /// Produces one And-joined condition, LocalStatus not equal to Deleted. Its string form is
        /// what GetChildrenByParent passes to SEMObjectFilter.
        /// </summary>
        private static string GetFilter(SEMObjectDetailType detailType, bool negative)
        {
            FilterExpression filter = new FilterExpression(FilterLogicalOperator.And);
            FilterElement elementObjectType = new FilterElement("LocalStatus", "Deleted", FilterComparer.NotEqual);
            filter.AddFilterElement(elementObjectType);
            return filter.ToString();
        }

        /// <summary>
        /// Loads every stored child of parent whose LocalStatus is not Deleted, restricted to the
        /// template's detail type, and returns them as a new list. A null result or a total of 0
        /// gives an empty list. ImportManager must already be set by GetTemplate, since the detail
        /// type comes from its TemplateParameter. The result chunk is disposed on leaving the using
        /// block.
        /// </summary>
        private static IEnumerable<SEMObjectBase> GetChildrenByParent(SEMObjectBase parent)
        {
            string childrenFilter = GetFilter(ImportManager.TemplateParameter.DetailType, ImportManager.TemplateParameter.Expara.Negative);
            List<SEMObjectBase> children = new List<SEMObjectBase>();
            using (SEMObjectResultChunk<SEMObjectBase> result = SEMObjectManagementManager.Manager.GetObjects(parent, 0, -1, new SEMObjectFilter(childrenFilter, ImportManager.TemplateParameter.DetailType)))//-1的意思是取全部
            {
                if (result != null && result.TotalCount > 0)
                {
                    List<SEMObjectBase> partialResult = result.Result.ToList();
                    children.AddRange(partialResult);
                }
            }
            return children;
        }

        /// <summary>
        /// Sorts each parent's converted rows against its stored children. Parents are handled one
        /// after another on the calling thread. Each group goes to BuildImportObjects together with
        /// GetChildrenByParent for that parent, which fills ReadObject's new, update, delete and
        /// duplicate lists. For DestinationType.Import the delete list is emptied at the end, so
        /// only other operations, such as Both, carry deletions on to ImportObjects.
        /// </summary>
        public static void ValidateForImport()
        {
            //make culture info as the current culture
            Thread.CurrentThread.CurrentCulture = Thread.CurrentThread.CurrentUICulture = CultureChanger.CurrentCultureInfo;

            // The culture line above makes text and formatting on this thread follow
            // CultureChanger's culture. UserCancel is reset so that a cancel from an earlier run
            // does not stop this one.
            UserCancel = false;
            //dictionary里是所有物料行。parent物料和子物料集合
            Dictionary<SEMObjectBase, List<SEMObjectBase>> convertedObjectCopy = ImportManager.ReadObject.ConvertObjects;
            List<SEMObjectBase> errorResult = new List<SEMObjectBase>();
            // convertedObjectCopy above is the same dictionary, not a copy. The helper takes
            // ReadObject through a local, because a property cannot be passed by ref in C#. It may
            // replace the instance, so the result is written back to ImportManager.
            ReadObject pR = ImportManager.ReadObject;
            convertUtils.InitlReadObjectList(ref pR);
            ImportManager.ReadObject = pR;
            // If the helper gave ReadObject a new ConvertObjects, the groups are carried over
            // here; a key already present keeps its existing list.
            foreach (KeyValuePair<SEMObjectBase, List<SEMObjectBase>> pair in convertedObjectCopy)
            {
                if (!ImportManager.ReadObject.ConvertObjects.ContainsKey(pair.Key))//如果不包含key 那么就加上
                {
                    ImportManager.ReadObject.ConvertObjects.Add(pair.Key, pair.Value);
                }
            }

            // Counted from the groups before BuildImportObjects runs; this total is what
            // ValidateEnd reports.
            int convertedTotalCount = GetConvertedTotalCount(convertedObjectCopy); // 物料总和
            #region multithread

            int validatedCount = 0;
            int currentThreadCursor = 0;
            int count = 0;
            System.Collections.Generic.IList<GarveRel.SEMObjects.SEMObjectBase> convertedChildren = null;
            foreach (SEMObjectBase workObject in convertedObjectCopy.Keys)
            {
                #region applyForThread
                while (currentThreadCursor > ReadExcelEngine.MaxThreadCount)
                {
                    Thread.Sleep(ReadExcelEngine.DUPLICATE_CHUNCK);
                }

                ValidateWorkItem validateItem = new ValidateWorkItem();
                validateItem.WorkObject = workObject;
                validateItem.UserCanceled = UserCancel;
                ValidateWorkItem workItem = validateItem;
                #endregion

                // UserCancel is sampled once per parent. When it is set, the method returns at
                // once, so ValidateEnd is not raised and the Import-only clearing of deletes below
                // does not happen.
                if (workItem.UserCanceled)
                {
                    Interlocked.Decrement(ref currentThreadCursor);
                    Interlocked.Increment(ref count);
                    return;
                }

                // BuildImportObjects writes into the shared ReadObject under lockme. It marks rows
                // as new, update or duplicate, and stored children as delete.
                convertedChildren = convertedObjectCopy[workItem.WorkObject];
                BuildImportObjects(convertedChildren, GetChildrenByParent(workItem.WorkObject));
                Interlocked.Add(ref validatedCount, convertedChildren.Count);
                Interlocked.Decrement(ref currentThreadCursor);
                Interlocked.Increment(ref count);
                Interlocked.Increment(ref currentThreadCursor);
            }

            while (count < convertedObjectCopy.Keys.Count)
            {
                Thread.Sleep(100);
            }
            // For a plain import, the deletions gathered above are dropped and Delete is cleared,
            // so DeleteObjects in ImportObjects only sets FinalDeleteCount to 0.
            if (OperateType == DestinationType.Import)
            {
                ImportManager.ReadObject.DeleteObjects.Clear();
                ImportManager.ReadObject.Delete = false;
            }
            OnReadProcessChanged(ImportProcess.ValidateEnd, convertedTotalCount, convertedTotalCount);
            #endregion

        }

        /// <summary>
        /// Pairs one parent with a snapshot of UserCancel taken when the item is built.
        /// </summary>
        private class ValidateWorkItem
        {
            public SEMObjectBase WorkObject { get; set; }

            public bool UserCanceled { get; set; }
        }

        /// <summary>
        /// Prepares a delete run by setting ReadObject.Delete. Then, for each parent, it calls
        /// BuildDeletedObjects on the converted rows against that parent's stored children. Matched
        /// stored objects go into DeleteObjects, and unmatched or repeated rows go into
        /// DuplicateInAccount. Progress is reported after each parent. UserCancel is reset but is
        /// not polled in this loop.
        /// </summary>
        public static void ValidateForDelete()
        {
            UserCancel = false;
            ImportManager.ReadObject.Delete = true;
            OnReadProcessChanged(ImportProcess.ValidateStart, 0, 0);
            Dictionary<SEMObjectBase, List<SEMObjectBase>> convertedObjects = ImportManager.ReadObject.ConvertObjects;
            int validatedCount = 0;
            int convertedTotalCount = GetConvertedTotalCount(convertedObjects);
            foreach (SEMObjectBase parent in convertedObjects.Keys)
            {
                List<SEMObjectBase> importList = convertedObjects[parent];
                BuildDeletedObjects(importList, GetChildrenByParent(parent));
                validatedCount += importList.Count;
                // Example: groups of 3 and 2 rows report 3 of 5, then 5 of 5, and ValidateEnd
                // follows with 5 of 5.
                OnReadProcessChanged(ImportProcess.ValidateProcess, validatedCount, convertedTotalCount);
            }
            OnReadProcessChanged(ImportProcess.ValidateEnd, convertedTotalCount, convertedTotalCount);
        }

        ///如果是新建，需要先建父级
        public static void CreateParents(GarveRel.SEMObjects.Design.ReadExcelManagerBase importManager)
        {
            // Creates the parents that new rows need and that are not yet stored, then re-keys
            // ReadObject.NewObjects to the stored instances so CreateObjects attaches children to
            // them. First, each key whose ParentID is 0 or -1 has its parent created under the
            // destination parent, unless a child of that name exists. Then keys whose own ID is 0
            // or -1 are created themselves. NewCampaigns and NewAdGroups are rebuilt along the way
            // for ChangingServiceTrigger.
            int defaultBatchNum = DB_EXC_NUM_ONCE;
            int count = 0;
            if (UserCancel == true)
                return;

            if (!importManager.ReadObject.New)
            {
                return;
            }

            GarveRel.SEMObjects.Design.ReadObject importObject = importManager.ReadObject;

            // The list sizes are taken before the lists are cleared. Their sum is the total in
            // every CreatingParent progress event; for example, 2 and 30 give a total of 32.
            int originalCampaignNumber = importManager.NewCampaigns.Count;
            int originalAdGroupNumber = importManager.NewAdGroups.Count;

            importManager.NewCampaigns.Clear();
            importManager.NewAdGroups.Clear();

            // A snapshot of the keys, because NewObjects gains and loses keys in the loops below,
            // and changing a Dictionary while enumerating its own Keys throws
            // InvalidOperationException. Both sections filter this same snapshot.
            List<SEMObjectBase> keys = new List<SEMObjectBase>(importObject.NewObjects.Keys);
            //在这个key集合中遍历自己的父亲 如果父亲id为0 那么则需要新建父亲
            if (importManager.TemplateParameter.ObjectType != SEMObjectType.AdGroup)
            {
                // Applied to every template except AdGroup. A ParentID of 0 or -1 means the key's
                // parent has no stored ID.
                List<SEMObjectBase> keysWithNewParent = keys.FindAll(delegate(SEMObjectBase obj) { return obj.ParentID == 0L || obj.ParentID == -1L; }); //筛选parent id为0或-1的行
                #region 创建adGroup

                if (keysWithNewParent != null && keysWithNewParent.Count > 0)
                {
                    // names holds the parent names queued in the current batch and is cleared
                    // after each flush. existedName holds the names already added to NewCampaigns
                    // during re-keying.
                    HashSet<string> names = new HashSet<string>();
                    HashSet<string> existedName = new HashSet<string>();
                    List<SEMObjectBase> createAdGroups = new List<SEMObjectBase>();
                    // Maps each existing child name of the destination parent to its object; when
                    // two children share a name, the first one is kept.
                    Dictionary<string, SEMObjectBase> nameCacheOfAdgroup = new Dictionary<string, SEMObjectBase>();
                    nameCacheOfAdgroup.Clear();
                    foreach (SEMObjectBase child in importManager.TemplateParameter.DestParent.Children)
                    {
                        if (!nameCacheOfAdgroup.ContainsKey(child.Name))
                        {
                            nameCacheOfAdgroup.Add(child.Name, child);
                        }
                    }
                    foreach (SEMObjectBase key in keysWithNewParent)
                    {
                        if (UserCancel == true)
                            return;

                        SEMObjectBase oldParent = key.Parent;//暂存 其父亲
                        List<SEMObjectBase> semobjectList = importObject.NewObjects[key];

                        SEMObjectBase newKey = key.Clone();
                        newKey.Parent = oldParent;
                        // A parent is queued only when its name is neither in the current batch
                        // nor among the existing children. Keys A and B under the same unsaved
                        // parent G1 therefore create G1 once.
                        if (!(names.Contains(key.Parent.Name)))
                        {
                            SEMObjectBase nameI = null;
                            if (nameCacheOfAdgroup.ContainsKey(key.Parent.Name))
                            {
                                nameI = nameCacheOfAdgroup[key.Parent.Name];
                            }

                            if (nameI == null)
                            {
                                createAdGroups.Add(key.Parent);
                                names.Add(key.Parent.Name);
                                // The batch goes to the store when it reaches 10,000, and names is
                                // cleared with it.
                                if (createAdGroups.Count >= defaultBatchNum)
                                {
                                    SEMObjectManagementManager.Manager.CreateObjects(createAdGroups);   //先创建
                                    count += createAdGroups.Count;
                                    createAdGroups.Clear();
                                    names.Clear();
                                    OnReadProcessChanged(ImportProcess.CreatingParent, count, originalCampaignNumber + originalAdGroupNumber);
                                }
                            }
                        }
                    }
                    // Writes the remainder, which is smaller than a full batch.
                    if (createAdGroups.Count > 0 && createAdGroups.Count < defaultBatchNum)
                    {
                        SEMObjectManagementManager.Manager.CreateObjects(createAdGroups);   //先创建
                        count += createAdGroups.Count;
                        createAdGroups.Clear();
                        names.Clear();
                        OnReadProcessChanged(ImportProcess.CreatingParent, count, originalCampaignNumber + originalAdGroupNumber);
                    }
                    //再次重新读取列表
                    nameCacheOfAdgroup.Clear();
                    foreach (SEMObjectBase child in importManager.TemplateParameter.DestParent.Children)
                    {
                        if (!nameCacheOfAdgroup.ContainsKey(child.Name))
                        {
                            nameCacheOfAdgroup.Add(child.Name, child);
                        }
                    }
                    
                    //重构 ConvertObjects--parent--child
                    foreach (SEMObjectBase key in keysWithNewParent)
                    {
                        if (UserCancel == true)
                            return;

                        List<SEMObjectBase> semobjectList = importObject.NewObjects[key];
                        if (!existedName.Contains(key.Parent.Name))
                        {
                            // Each resolved parent is added to NewCampaigns once per name, and the
                            // key itself goes to NewAdGroups.
                            importManager.NewCampaigns.Add(nameCacheOfAdgroup[key.Parent.Name]);
                            existedName.Add(key.Parent.Name);
                        }

                        key.Parent = nameCacheOfAdgroup[key.Parent.Name];
                        // The dictionary compares keys by reference, so the entry is removed
                        // through the key itself and then re-added under the key with its new parent.
                        importObject.NewObjects.Remove(key);
                        importObject.NewObjects.Add(key, semobjectList);
                        importManager.NewAdGroups.Add(key);
                    }
                }
                #endregion
            }
            #region 创建campaign
            // Second pass over the same snapshot: keys whose own ID is 0 or -1 have no stored ID
            // and are created here. A key re-parented above is the same instance, so it is tested
            // again here on its own ID.
            List<SEMObjectBase> campaignKeys = keys.FindAll(delegate(SEMObjectBase obj) { return obj.ID == 0L || obj.ID == -1L; });
            if (campaignKeys != null && campaignKeys.Count > 0)
            {
                // Child lists are kept in an array at the same index as their key. The key is
                // removed from NewObjects now and re-added later under the instance found after
                // creation.
                List<SEMObjectBase>[] semObjectArray = new List<SEMObjectBase>[campaignKeys.Count];
                List<SEMObjectBase> campaignBatch = new List<SEMObjectBase>();


                for (int j = 0; j < campaignKeys.Count; j++)
                {
                    if (UserCancel == true)
                        return;

                    SEMObjectBase objk = campaignKeys[j];
                    semObjectArray[j] = importObject.NewObjects[objk];
                    importObject.NewObjects.Remove(objk);

                    // Null fields get defaults before the key is stored; for example, a
                    // PhoenixAdGroup with no MaxPrice gets 0, and with no Pause gets false.
                    SetNullPropertyDefaultValue(objk);
                    campaignBatch.Add(campaignKeys[j]);

                    if (campaignBatch.Count >= defaultBatchNum)
                    {
                        count += campaignBatch.Count;
                        SEMObjectManagementManager.Manager.CreateObjects(campaignBatch);
                        campaignBatch.Clear();
                        OnReadProcessChanged(ImportProcess.CreatingParent, count, originalCampaignNumber + originalAdGroupNumber);
                    }
                }
                if (campaignBatch.Count > 0 && campaignBatch.Count < defaultBatchNum)
                {
                    count += campaignBatch.Count;
                    SEMObjectManagementManager.Manager.CreateObjects(campaignBatch);
                    campaignBatch.Clear();
                    OnReadProcessChanged(ImportProcess.CreatingParent, count, originalCampaignNumber + originalAdGroupNumber);
                }

                // Maps each key's parent name to a map of that parent's child names, built once
                // per distinct parent name after the batches are written. Parents are told apart
                // here by name only.
                Dictionary<string, Dictionary<string, SEMObjectBase>> nameCacheOfAdgroup = new Dictionary<string, Dictionary<string, SEMObjectBase>>();
                nameCacheOfAdgroup.Clear();
                for (int i = 0; i < campaignKeys.Count; i++)
                {
                    if (!nameCacheOfAdgroup.ContainsKey((campaignKeys[i]).Parent.Name))
                    {
                        nameCacheOfAdgroup.Add((campaignKeys[i]).Parent.Name, new Dictionary<string, SEMObjectBase>());
                        Dictionary<string, SEMObjectBase> nameCacheIn = nameCacheOfAdgroup[(campaignKeys[i]).Parent.Name];
                        foreach (SEMObjectBase child in (campaignKeys[i]).Parent.Children)
                        {
                            if (!nameCacheIn.ContainsKey(child.Name))
                            {
                                nameCacheIn.Add(child.Name, child);
                            }
                        }
                    }
                }

                SEMObjectBase key;
                for (int i = 0; i < campaignKeys.Count; i++)
                {
                    if (UserCancel == true)
                        return;
                    key = campaignKeys[i];
                    // The key is swapped for the object found under its parent by name. Example:
                    // key AG1 under C1 becomes the entry for AG1 in the map for C1. The lookup
                    // throws KeyNotFoundException if that name is missing after creation.
                    key = nameCacheOfAdgroup[key.Parent.Name][key.Name];
                    // The found instance becomes the new key, holding the child list saved at the
                    // same index.
                    importObject.NewObjects.Add(key, semObjectArray[i]);
                    if (key.ObjectType == SEMObjectType.Campaign)
                    {
                        importManager.NewCampaigns.Add(key);
                    }
                    else if (key.ObjectType == SEMObjectType.AdGroup)
                    {
                        // NewAdGroups may already hold this object from the first section, so it
                        // is added only when absent.
                        if (!importManager.NewAdGroups.Contains(key))
                        {
                            importManager.NewAdGroups.Add(key);
                        }
                    }
                }
            }
            #endregion
        }

        /// <summary>
        /// Turns each checked KR result string into a new keyword with exact match and creates them
        /// all in one call under the template's destination parent. A null or empty result list
        /// creates nothing.
        /// </summary>
        public static void CreateKRQueryCheckedKeywords(GarveRel.SEMObjects.Design.ReadExcelManagerBase importManager)
        {
            SEMObjectBase parent = importManager.TemplateParameter.DestParent;

            GarveRel.SEMObjects.Design.ReadObject importObject = importManager.ReadObject;
            if (importObject.CheckedKRResults != null && 0 < importObject.CheckedKRResults.Count)
            {
                List<SEMObjectBase> semObjectList = new List<SEMObjectBase>();
                foreach (string kr in importObject.CheckedKRResults)
                {
                    PhoenixOrderItem item = PhoenixObjectUtils.CreateKeyword();
                    item.Keyword = kr;
                    item.MatchType = KeywordTypeMatchType.ExactMatch;
                    semObjectList.Add(item);
                }
                SEMObjectManagementManager.Manager.CreateObjects(parent, semObjectList);
            }
        }


        /// <summary>
        /// Returns how many checked KR keywords CreateObjects will create, or 0 when KRResults is
        /// false or no words are checked. For the Both operation outside a delete run, words
        /// already present as New keywords of the destination ad group are first removed from
        /// ReadObject.CheckedKRResults, ignoring case. Example: checked Shoes and hat with a New
        /// keyword shoes leaves hat and returns 1. If every word is removed, the list becomes null
        /// and 0 is returned.
        /// </summary>
        public static int PreCreateKRQueryCheckedKeywords(GarveRel.SEMObjects.Design.ReadExcelManagerBase importManager)
        {
            int count = 0;
            SEMObjectBase parent = importManager.TemplateParameter.DestParent;

            GarveRel.SEMObjects.Design.ReadObject importObject = importManager.ReadObject;
            if (true == importObject.KRResults && 0 < importObject.CheckedKRResults.Count)
            {
                List<SEMObjectBase> semObjectList = new List<SEMObjectBase>();
                if (DestinationType.Both == OperateType && false == importObject.Delete)  //只能是这个选项里有关键词质量分的过滤，其他的选项里都不需要在此代码里过滤关键词质量分。
                {
                    // A destination that is not a PhoenixAdGroup leaves newKeywrds null, and the
                    // filter then returns the list unchanged.
                    PhoenixAdGroup g = (parent as PhoenixAdGroup);
                    IEnumerable<SEMObjectBase> newKeywrds = null;
                    if(null != g)
                    {
                        // ToArray takes the New keywords as they are at this moment, so later
                        // changes to the ad group do not affect the filter.
                        newKeywrds = g.Keywords.Where(x=>x.LocalStatus == SEMObjectStatus.New).Cast<SEMObjectBase>().ToArray();
                    }
                    importObject.CheckedKRResults = LocalFilterCheckedKRResults(newKeywrds, importObject.CheckedKRResults);
                }
                if (null != importObject.CheckedKRResults && 0 < importObject.CheckedKRResults.Count)
                {
                    count = importObject.CheckedKRResults.Count;
                }
            }
            return count;
        }

        /// <summary>
        /// 过滤正在插入的关键词
        /// </summary>
        /// <param name="newKeywrds"></param>
        /// <param name="CheckedKRResults"></param>
        /// <returns></returns>
        private static List<string> LocalFilterCheckedKRResults(IEnumerable<SEMObjectBase> newKeywrds, List<string> CheckedKRResults)
        {
            // With no new keywords, the same list instance is returned untouched. Otherwise the
            // result is built from lower-cased dictionary keys, so case variants collapse into one
            // and empty entries are dropped; e.g. A, a and B with a new keyword b give a. When
            // every word is removed, the method returns null, not an empty list.
            if (null == newKeywrds || 0 >= newKeywrds.Count())
            {
                return CheckedKRResults;
            }
            Dictionary<string, bool> dic = new Dictionary<string, bool>();
            foreach (var word in CheckedKRResults)
            {
                if (!string.IsNullOrEmpty(word) && false == dic.ContainsKey(word.ToLower()))
                {
                    dic.Add(word.ToLower(), true);
                }
            }
            foreach (var o in newKeywrds)
            {
                var item = o as PhoenixOrderItem;
                if (null != item)
                {
                    string word = item.Keyword;
                    if (!string.IsNullOrEmpty(word))
                    {
                        word = word.ToLower();
                        if (dic.ContainsKey(word))
                        {
                            dic.Remove(word);
                        }
                    }
                }
            }

            if (null != dic && 0 < dic.Count)
            {
                return dic.Keys.ToList();
            }
            return null;
        }

        /// <summary>
        /// Creates the new objects gathered in ReadObject. For keyword templates under a Phoenix ad
        /// group, outside Sitelink operations, the checked KR keywords are created first. Children
        /// are read per parent in slices of 10,000, given defaults and image URIs, attached to
        /// their dictionary key as parent, and written in batches that may span parents. Example: 3
        /// KR keywords and FinalNewCount 25,000 for one parent give total 25,003 and progress 3,
        /// 10,003, 20,003 and 25,003. FinalNewCount is then set to total; a cancel returns before
        /// that.
        /// </summary>
        public static void CreateObjects(GarveRel.SEMObjects.Design.ReadExcelManagerBase importManager)
        {
            GarveRel.SEMObjects.Design.ReadObject importObject = importManager.ReadObject;
            int total = 0; //总数
            int realcount = 0;
            if (ReadExcelEngine.OperateType != DestinationType.Sitelink)
            {
                if (SEMObjectDetailType.PhoenixKeyword == importManager.TemplateParameter.DetailType && null != ImportManager.TemplateParameter.DestParent)
                {
                    if (SEMObjectDetailType.PhoenixAdGroup == importManager.TemplateParameter.DestParent.ObjectDetailType)
                    {
                        realcount = PreCreateKRQueryCheckedKeywords(importManager);
                        total += realcount;
                    }
                }
            }
            if (importObject.New && importObject.NewObjects.Count > 0)
            {
                total += importObject.FinalNewCount;
            }

            OnReadProcessChanged(ImportProcess.Creating, 0, total);

            if (realcount > 0)
            {
                CreateKRQueryCheckedKeywords(importManager);
                OnReadProcessChanged(ImportProcess.Creating, realcount, total);
            }
            int created = realcount;
            if (importObject.New && importObject.NewObjects.Count > 0)
            {
                int defaultBatchNum = DB_EXC_NUM_ONCE;
                List<SEMObjectBase> oneBatch = new List<SEMObjectBase>();
                foreach (SEMObjectBase parent in importObject.NewObjects.Keys)
                {
                    if (UserCancel == true)
                        return;
                    int indexOff = 0;
                    while (!UserCancel)
                    {
                        // FetchObjects advances indexOff and returns null once the list is used
                        // up, which ends this parent.
                        List<SEMObjectBase> furedchilds = FetchObjects(importObject.NewObjects[parent], ref indexOff, DB_EXC_NUM_ONCE);
                        if (furedchilds == null)
                        {
                            break;
                        }
                        SetNullPropertyDefaultValue(furedchilds);
                        // The first item's detail type decides for the whole slice whether image
                        // URIs are set from each creative's UploadImgPath.
                        if ((SEMObjectDetailType.BeidouImageAd == furedchilds.First().ObjectDetailType) ||
                            (SEMObjectDetailType.BeidouImageAd == furedchilds.First().ObjectDetailType)
                            )
                        {
                            BeidouCreative bd = null;
                            foreach (SEMObjectBase itemd in furedchilds)
                            {
                                bd = itemd as BeidouCreative;
                                if (null != bd)
                                    PicCreativeTabPage.ImageTool.SetImageURI(bd, bd.UploadImgPath);
                            }
                        }
                        // The dictionary key becomes each child's Parent; after CreateParents,
                        // that key is the stored parent instance.
                        foreach (var child in furedchilds)
                        {
                            child.Parent = parent;
                        }
                        oneBatch.AddRange(furedchilds);
                        // oneBatch is not cleared between parents, so a single CreateObjects call
                        // can hold children of several parents.
                        if (oneBatch.Count >= defaultBatchNum)
                        {
                            SEMObjectManagementManager.Manager.CreateObjects(oneBatch);
                            created += oneBatch.Count;
                            OnReadProcessChanged(ImportProcess.Creating, created, total);
                            oneBatch.Clear();
                        }
                        creatReal = created;
                    }
                }
                // Writes the remainder below a full batch.
                if (oneBatch.Count > 0 && oneBatch.Count < defaultBatchNum)
                {
                    SEMObjectManagementManager.Manager.CreateObjects(oneBatch);
                    created += oneBatch.Count;
                    OnReadProcessChanged(ImportProcess.Creating, created, total);
                    oneBatch.Clear();
                    creatReal = created;
                }
            }
            else
            {
                // With nothing to create, the total is just the KR keyword count.
                total = realcount;  //不需要创建对象，total就是需要创建的 关键词个数
            }
            importObject.FinalNewCount = total;
        }

        private static void SetNullPropertyDefaultValue(List<SEMObjectBase> oneBatch)
        {
            foreach (SEMObjectBase semObj in oneBatch)
            {
                SetNullPropertyDefaultValue(semObj);
            }
        }

        /// <summary>
        /// Fills unset values by detail type before objects are written. BeidouAdGroup gets Pause
        /// false; PhoenixKeyword gets MatchType ExactMatch and Pause false; PhoenixAd gets Pause
        /// false; PhoenixAdGroup gets Pause false and MaxPrice 0. Values already set are kept, and
        /// other detail types are left unchanged. Each case casts with as, so the object's class
        /// must match its detail type.
        /// </summary>
        private static void SetNullPropertyDefaultValue(SEMObjectBase semObj)
        {
            switch (semObj.ObjectDetailType)
            {
                case SEMObjectDetailType.BeidouAdGroup:
                    BeidouAdGroup beidouAdGroup = semObj as BeidouAdGroup;
                    if (beidouAdGroup.Pause == null)
                    {
                        beidouAdGroup.Pause = false;
                    }
                    break;
                case SEMObjectDetailType.PhoenixKeyword:
                    PhoenixOrderItem semOrderItem = semObj as PhoenixOrderItem;
                    if (semOrderItem.MatchType == null)
                    {
                        semOrderItem.MatchType = KeywordTypeMatchType.ExactMatch;
                    }
                    if (semOrderItem.Pause == null)
                    {
                        semOrderItem.Pause = false;
                    }
                    break;
                case SEMObjectDetailType.PhoenixAd:
                    PhoenixAd semAd = semObj as PhoenixAd;
                    if (semAd.Pause == null)
                    {
                        semAd.Pause = false;
                    }
                    break;
                case SEMObjectDetailType.PhoenixAdGroup:
                    PhoenixAdGroup semadgroup = semObj as PhoenixAdGroup;
                    if (semadgroup.Pause == null)
                    {
                        semadgroup.Pause = false;
                    }
                    if (semadgroup.MaxPrice == null)
                    {
                        semadgroup.MaxPrice = 0;
                    }
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Returns the next slice of up to batchNum items starting at indexoff and moves indexoff
        /// past it, or returns null when indexoff has reached the end. Example: 25,000 items with
        /// batch 10,000 give indexes 0 to 9,999, then 10,000 to 19,999, then 20,000 to 24,999, then
        /// null. An empty list gives null on the first call. GetRange returns a new list holding
        /// the same objects.
        /// </summary>
        private static List<SEMObjectBase> FetchObjects(List<SEMObjectBase> sourceList, ref int indexoff, int batchNum)
        {
            int currentIndex = indexoff;
            if (sourceList.Count <= (currentIndex))
            {
                return null;
            }

            if (sourceList.Count <= (currentIndex + batchNum - 1))
            {
                batchNum = sourceList.Count - currentIndex;
            }
            indexoff = indexoff + batchNum;
            return sourceList.GetRange(currentIndex, batchNum);
        }

        /// <summary>
        /// When updates are pending, BuildUpdateObjects first turns the update pairs into the list
        /// to write. That list goes to UpdateObjectsToTree in slices of 10,000, with progress
        /// counted against UpdateObjects.Count. BeidouAdGroup slices get null defaults and image
        /// creative slices get their image URIs set before writing. The loop ends when the list is
        /// used up or UserCancel is set. With no pending updates, FinalUpdateCount is set to 0.
        /// </summary>
        public static void UpdateObjects(GarveRel.SEMObjects.Design.ReadExcelManagerBase importManager)
        {
            int count = 0;

            GarveRel.SEMObjects.Design.ReadObject importObject = importManager.ReadObject;
            //如果有更新 且值都>0 执行批量更新
            if (importObject.Update && importObject.UpdateObjects.Count > 0)
            {
                BuildUpdateObjects(importObject);
                int updateCount = 0;
                int indexOff = 0;
                while (!UserCancel)
                {
                    List<SEMObjectBase> oneBatch = FetchObjects(importObject.UpdateToDBSEMObjects, ref indexOff, DB_EXC_NUM_ONCE);
                    if (oneBatch == null)
                    {
                        return;
                    }
                    // FetchObjects never returns an empty list, so the first item exists; it
                    // decides the defaults step for the whole slice.
                    if (oneBatch.FirstOrDefault().ObjectDetailType == SEMObjectDetailType.BeidouAdGroup)
                    {
                        SetNullPropertyDefaultValue(oneBatch);
                    }
                    if (SEMObjectDetailType.BeidouImageAd == oneBatch.First().ObjectDetailType)
                    {
                        BeidouCreative bd = null;
                        foreach (SEMObjectBase itemd in oneBatch)
                        {
                            bd = itemd as BeidouCreative;
                            if (null != bd)
                                PicCreativeTabPage.ImageTool.SetImageURI(bd, bd.UploadImgPath);
                        }
                    }
                    SEMObjectManagementManager.Manager.UpdateObjectsToTree(oneBatch);

                    updateCount += oneBatch.Count;
                    OnReadProcessChanged(ImportProcess.Updating, updateCount, importObject.UpdateObjects.Count);
                }
            }
            else
            {
                importObject.FinalUpdateCount = count;
            }
        }

        /// <summary>
        /// Marks every object in DeleteObjects as Deleted when Delete is set, reporting half the
        /// count first, then progress per slice, then the full count. Example: 9 objects report 4
        /// of 9, then 9 of 9 twice. When Delete is off or the list is empty, FinalDeleteCount is
        /// set to 0.
        /// </summary>
        public static void DeleteObjects(GarveRel.SEMObjects.Design.ReadExcelManagerBase importManager)
        {
            GarveRel.SEMObjects.Design.ReadObject importObject = importManager.ReadObject;
            if (importObject.Delete)
            {
                int len = importObject.DeleteObjects.Count;
                if (len > 0)
                {
                    OnReadProcessChanged(ImportProcess.Deleting, len / 2, len);
                    UpdateBatchs(importObject.DeleteObjects, ImportProcess.Deleting, SEMObjectStatus.Deleted,
                                 0, len);
                    OnReadProcessChanged(ImportProcess.Deleting, len, len);
                    return;
                }
            }
            importObject.FinalDeleteCount = 0;
        }

        /// <summary>
        /// Sets LocalStatus to type on source in slices of 10,000 until the list is used up or
        /// UserCancel is set. After each slice it reports start plus the items done so far against
        /// total.
        /// </summary>
        private static void UpdateBatchs(List<SEMObjectBase> source, ImportProcess pr,
                                         SEMObjectStatus type, int start, int total)
        {
            int startIndex = start, indexOff = 0;
            while (!UserCancel)
            {
                List<SEMObjectBase> oneBatch = FetchObjects(source, ref indexOff, DB_EXC_NUM_ONCE);
                if (oneBatch == null)
                {
                    return;
                }
                var semobjID = oneBatch.Where(x=>x.LocalStatus == SEMObjectStatus.New);
                SEMObjectManagementManager.Manager.UpdateObjects(
                        oneBatch, "LocalStatus", type);
                if (type == SEMObjectStatus.Deleted)
                {
                    SEMObjectManagementManager.Manager.DeleteMonitorsForObjects(semobjID);
                }
                startIndex += oneBatch.Count;
                OnReadProcessChanged(pr, startIndex, total);
            }
        }

        /// <summary>
        /// Returns a new list of the items whose detail type matches; it is empty when none match.
        /// </summary>
        private static List<SEMObjectBase> GetDetailTypeObjects(List<SEMObjectBase> total, SEMObjectDetailType detailType)
        {
            List<SEMObjectBase> results = total.FindAll(delegate(SEMObjectBase obj)
                                                        { return obj.ObjectDetailType == detailType; });
            return results;
        }

        ///抽离从db删除物料的操作 试点定向包不用生成删除待操作物料 故需要剥离
        public static void DeleteFromDB(GarveRel.SEMObjects.Design.ReadExcelManagerBase importManager)
        {
            // Marks every object in DeleteObjects as Deleted between the OperationStart and
            // OperationEnd events, without checking ReadObject.Delete. A cancel set before the
            // writes returns after the first Deleting event, so OperationEnd is not raised.
            OnReadProcessChanged(ImportProcess.OperationStart, 0, 0);
            OnReadProcessChanged(ImportProcess.Deleting, 0, importManager.ReadObject.DeleteObjects.Count);
            if (UserCancel == true)
                return;
            UpdateBatchs(importManager.ReadObject.DeleteObjects, ImportProcess.Deleting, SEMObjectStatus.Deleted, 0,
                         importManager.ReadObject.DeleteObjects.Count);
            OnReadProcessChanged(ImportProcess.Deleting, importManager.ReadObject.DeleteObjects.Count,
                                 importManager.ReadObject.DeleteObjects.Count);
            OnReadProcessChanged(ImportProcess.OperationEnd, 0, 0);
        }

        /// <summary>
        /// Rebuilds the write lists from the update pairs. For each pair, ad group fields are
        /// merged into the cached object. The imported object goes to UpdateToDBSEMObjects and the
        /// cached one to UpdateInCacheSEMObjects at the same index. Each distinct parent of the
        /// imported objects goes to UpdateObjectParents once. For image creatives, the cached
        /// object's Image is set to null and DelLocalImg is called for it.
        /// </summary>
        private static void BuildUpdateObjects(GarveRel.SEMObjects.Design.ReadObject importObject)
        {
            importObject.UpdateObjectParents.Clear();
            importObject.UpdateToDBSEMObjects = new List<SEMObjectBase>();
            importObject.UpdateInCacheSEMObjects = new List<SEMObjectBase>();
            foreach (UpdateObject updateObject in importObject.UpdateObjects)
            {
                MergeCacheAdGroup(updateObject.NewObject, updateObject.OldObject);
                importObject.UpdateToDBSEMObjects.Add(updateObject.NewObject);
                importObject.UpdateInCacheSEMObjects.Add(updateObject.OldObject);
                if (!importObject.UpdateObjectParents.Contains(updateObject.NewObject.Parent))
                {
                    importObject.UpdateObjectParents.Add(updateObject.NewObject.Parent);
                }
                if (updateObject.NewObject.ObjectDetailType == SEMObjectDetailType.BeidouImageAd)
                {
                    //导入 移动图文需清空节点缓存Image
                    var beidouBD = updateObject.OldObject as BeidouCreative;
                    if (null != beidouBD)
                    {
                        //清理内存保存Image
                        beidouBD.Image = null;
                        PicCreativeTabPage.ImageTool.DelLocalImg(beidouBD);
                    }
                }
            }
        }

        ///将缓存物料的id、父级和状态合并到导入物料
        private static void MergeImportObject(SEMObjectBase newObject, SEMObjectBase cacheObject)
        {
            // Besides these identity fields, each detail type decides which fields are always
            // copied from the cache and which only fill gaps the sheet left. Types without a case
            // take only the identity fields.
            newObject.ID = cacheObject.ID;
            newObject.ParentID = cacheObject.ParentID;
            newObject.Parent = cacheObject.Parent;
            newObject.LocalStatus = cacheObject.LocalStatus;
            newObject.LocalState = cacheObject.LocalState;
            switch (newObject.ObjectDetailType)
            {
                // Keywords take Status and Quality from the cache every time. Links, Pause and
                // MatchType are filled from the cache only when the sheet left them empty, and
                // Price only when the native price is 0.
                case SEMObjectDetailType.PhoenixKeyword:
                    {
                        PhoenixOrderItem item = newObject as PhoenixOrderItem;
                        PhoenixOrderItem cacheItem = cacheObject as PhoenixOrderItem;
                        item.Status = cacheItem.Status;
                        item.Quality = cacheItem.Quality;

                        //本地没有的字段 需在这里做补充
                        if (string.IsNullOrEmpty(item.LinkUrl))
                            item.LinkUrl = cacheItem.LinkUrl;
                        if (string.IsNullOrEmpty(item.MobileLinkUrl))
                            item.MobileLinkUrl = cacheItem.MobileLinkUrl;
                        if (item.NativeKeyword.price == 0 && cacheItem.Price != null)  //保存的出价为0 且 线上有值，则应同步线上价格
                            item.Price = cacheItem.Price;
                        if (item.Pause == null && cacheItem.Pause != null)
                            item.Pause = cacheItem.Pause;
                        if (item.MatchType == null && cacheItem.MatchType != null)//保存的匹配形式为空 且 线上有值，则应同步线上匹配形式
                            item.MatchType = cacheItem.MatchType;
                    }
                    break;
                case SEMObjectDetailType.PhoenixAd:
                    {
                        PhoenixAd ad = newObject as PhoenixAd;
                        PhoenixAd cacheAd = cacheObject as PhoenixAd;
                        // Ads keep the cached Status; Pause is filled from the cache only when it
                        // is empty.
                        ad.Status = cacheAd.Status;
                        if (ad.Pause == null && cacheAd.Pause != null)
                            ad.Pause = cacheAd.Pause;
                    }
                    break;
                case SEMObjectDetailType.PhoenixAdGroup:
                    {
                        PhoenixAdGroup adGroup = newObject as PhoenixAdGroup;
                        PhoenixAdGroup cacheAdGroup = cacheObject as PhoenixAdGroup;
                        // Pause and MaxPrice are taken from the cache only when the sheet left
                        // them null, while Status and both negative word fields are overwritten
                        // from the cache.
                        if (adGroup.Pause == null)
                        {
                            if (cacheAdGroup.Pause != null)
                                adGroup.Pause = cacheAdGroup.Pause;
                        }

                        if (adGroup.MaxPrice == null)
                        {
                            if (cacheAdGroup.MaxPrice != null)
                                adGroup.MaxPrice = cacheAdGroup.MaxPrice;
                        }

                        adGroup.Status = cacheAdGroup.Status;
                        adGroup.ExcludeWord = cacheAdGroup.ExcludeWord;
                        adGroup.ExactNegativeWord = cacheAdGroup.ExactNegativeWord;
                    }
                    break;

                case SEMObjectDetailType.BeidouAdGroup:
                    {
                        var newAdgroup = (BeidouAdGroup)newObject;
                        var cacheAdgroup = (BeidouAdGroup)cacheObject;
                        // Each Changed flag becomes true when the imported value differs from the
                        // cached one; otherwise it carries the cached flag, so a change recorded
                        // earlier is kept. The direct casts throw InvalidCastException if either
                        // object is not a BeidouAdGroup.
                        if (newAdgroup.TargetRangeType != cacheAdgroup.TargetRangeType)
                        {
                            newAdgroup.ChangedRange = true;
                        }
                        else
                        {
                            newAdgroup.ChangedRange = cacheAdgroup.ChangedRange;
                        }

                        if (newAdgroup.AdGroupTargetType != cacheAdgroup.AdGroupTargetType)
                        {
                            newAdgroup.ChangedTarget = true;
                        }
                        else
                        {
                            newAdgroup.ChangedTarget = cacheAdgroup.ChangedTarget;
                        }
                    }
                    break;
                case SEMObjectDetailType.BeidouImageAd:  //图片图文
                    {
                        var newBeidouCreative = (BeidouCreative)newObject;
                        var cacheBeidouCreative = (BeidouCreative)cacheObject;

                        // Image creatives keep the cached online URL and URI.
                        newBeidouCreative.ImageOnlineURL = cacheBeidouCreative.ImageOnlineURL;
                        newBeidouCreative.ImageURI = cacheBeidouCreative.ImageURI;
                    }
                    break;

                default:
                    break;
            }
        }
        ///store cache adgroup to also update into db
        ///将excel中的adgorup内容同步到缓存中的adgroup，使得二者一致
        private static void MergeCacheAdGroup(SEMObjectBase newObject, SEMObjectBase cacheObject)
        {
            // For Phoenix ad groups, the imported object is syntax-checked, and its Name, Pause
            // and MaxPrice are copied onto the cached object inside a ChangedMapDisabler scope.
            // For Beidou ad groups, the two change flags are copied. Other types are left as they
            // are. BuildUpdateObjects calls this after MergeImportObject has already filled the
            // imported object from the cache during validation.
            if (newObject.ObjectDetailType == SEMObjectDetailType.PhoenixAdGroup)
            {
                convertUtils.SyntaxValidation(newObject);
                PhoenixAdGroup viewAdGroup = newObject as PhoenixAdGroup;
                PhoenixAdGroup originalAdGroup = cacheObject as PhoenixAdGroup;
                using (new ChangedMapDisabler())
                {
                    originalAdGroup.Name = viewAdGroup.Name;
                    originalAdGroup.Pause = viewAdGroup.Pause;
                    originalAdGroup.MaxPrice = viewAdGroup.MaxPrice;
                }
            }
            else if (newObject.ObjectDetailType == SEMObjectDetailType.BeidouAdGroup)
            {
                BeidouAdGroup viewAdGroup = newObject as BeidouAdGroup;
                BeidouAdGroup originalAdGroup = cacheObject as BeidouAdGroup;
                originalAdGroup.ChangedRange = viewAdGroup.ChangedRange;
                originalAdGroup.ChangedTarget = viewAdGroup.ChangedTarget;
            }
        }

        /// <summary>
        /// Runs the write phase for a validated import and returns null. Inside one scope that
        /// holds back change notifications, it begins updates on the parents' child collections and
        /// then runs the write steps. ToBeDelSite entries are marked Deleted last.
        /// ChangingServiceTrigger then raises the collected notifications. CreateParents has to
        /// come before CreateObjects, since it swaps the NewObjects keys for the stored parents
        /// that CreateObjects assigns to each child. Errors are logged, reported as OperationError
        /// and rethrown.
        /// </summary>
        public static object ImportObjects(object obj)
        {
            GarveRel.SEMObjects.Design.ReadExcelManagerBase importManager = obj as GarveRel.SEMObjects.Design.ReadExcelManagerBase;
            //task begin
            OnReadProcessChanged(ImportProcess.OperationStart, 0, 0);
            try
            {
                ISEMObjectChangeService changeService = (ISEMObjectChangeService)((ServiceContainer)SEMObjectServicesContainer.GeneralServiceContainer).GetService(typeof(ISEMObjectChangeService));
                // Announces the coming change for all converted parents before the scope that
                // holds back per-object notifications.
                changeService.OnComponentsChanging(ImportManager.ReadObject.ConvertObjects.Keys, null);
                using (new ChangeNotificationDisabler(changeService))
                {
                    // BeginUpdate on each parent's Children is paired with EndUpdate over the same
                    // keys in the finally block below, which runs on success and on error.
                    SEMObjectCollectionBeginUpdate(importManager.ReadObject.ConvertObjects.Keys);
                    //如果新建 创建父级对象
                    CreateParents(importManager);
                    //根据参数执行删除 修改物料状态
                    DeleteObjects(importManager);
                    //插入物料
                    CreateObjects(importManager);
                    //根据参数执行更新
                    UpdateObjects(importManager);
                    //update validate
                    ValidateUpdateObject(importManager);
                    if (importManager.ReadObject.ToBeDelSite != null && importManager.ReadObject.ToBeDelSite.Count > 0)
                    {
                        SEMObjectManagementManager.Manager.UpdateObjects(importManager.ReadObject.ToBeDelSite,
                            "LocalStatus", SEMObjectStatus.Deleted);
                    }

                }
                // Runs after ChangeNotificationDisabler has been disposed, outside the suppressed
                // scope.
                ChangingServiceTrigger(importManager);

            }
            catch (Exception ex)
            {
                ExceptionHandler.LogError(ex);
                OnReadProcessChanged(ImportProcess.OperationError, 0, 0);
                // throw without an argument keeps the original stack trace; OperationEnd is not
                // raised on this path.
                throw;
            }
            finally
            {
                SEMObjectCollectionEndUpdate(importManager.ReadObject.ConvertObjects.Keys);
            }
            //结束处理进度计数
            int faTotal = importManager.ReadObject.FinalNewCount + importManager.ReadObject.FinalDeleteCount + importManager.ReadObject.FinalUpdateCount;
            OnReadProcessChanged(ImportProcess.OperationEnd, faTotal, faTotal);
            return null;
        }

        /// <summary>
        /// Flags every ancestor of the updated objects' parents with HasChangedChild, then fully
        /// validates the tree instances of the updated objects with progress tasks disabled.
        /// Progress reports 0, half and all of the count; for example, 7 objects give 0, 3 and 7.
        /// Nothing runs when UpdateToDBSEMObjects is null.
        /// </summary>
        private static void ValidateUpdateObject(GarveRel.SEMObjects.Design.ReadExcelManagerBase importManager)
        {
            List<SEMObjectBase> source = importManager.ReadObject.UpdateToDBSEMObjects;
            if (source != null)
            {
                int uvTotal = source.Count;
                OnReadProcessChanged(ImportProcess.ValidateStart, 0, uvTotal);
                UpdateParentsStatusByChildren(importManager.ReadObject.UpdateObjectParents);
                List<SEMObjectBase> toBeValidated = GetRefreshedUpdatedObjects(source).ToList();
                OnReadProcessChanged(ImportProcess.ValidateProcess, uvTotal / 2, uvTotal);
                using (new ProgressTaskDisabler())
                {
                    SEMObjectDesignUtils.FullValidateBatchObjects(toBeValidated);
                }
                OnReadProcessChanged(ImportProcess.ValidateEnd, uvTotal, uvTotal);
            }
        }

        /// <summary>
        /// Swaps each written object for the instance held under its parent in the tree, matched by
        /// ID. Under a Phoenix ad group, the collection is chosen by detail type and First is used,
        /// so a missing ID throws InvalidOperationException, and other detail types throw
        /// NotImplementedException. Under a Beidou ad group, the collection is chosen by object
        /// type, and an object that is not found, or is of another type, is skipped. Under any
        /// other parent, whatever FirstOrDefault returns is added.
        /// </summary>
        private static IEnumerable<SEMObjectBase> GetRefreshedUpdatedObjects(List<SEMObjectBase> cacheObject)
        {
            List<SEMObjectBase> result = new List<SEMObjectBase>();

            foreach (SEMObjectBase item in cacheObject)
            {
                if (item.Parent.ObjectDetailType == SEMObjectDetailType.PhoenixAdGroup)
                {
                    PhoenixAdGroup adgroup = (PhoenixAdGroup)item.Parent;
                    SEMObjectBase child = null;
                    switch (item.ObjectDetailType)
                    {
                        case SEMObjectDetailType.PhoenixKeyword:
                            child = adgroup.Keywords.First(o => o.ID == item.ID);
                            break;
                        case SEMObjectDetailType.PhoenixAd:
                            child = adgroup.Children.First(o => o.ID == item.ID);
                            break;
                        case SEMObjectDetailType.PhoenixSublinkAd:
                            child = adgroup.SublinkAds.First(o => o.ID == item.ID);
                            break;
                        default:
                            throw new NotImplementedException("GetRefreshedUpdatedObjects方法不支持此物料类型");
                    }
                    result.Add(child);
                }
                else if (item.Parent is BeidouAdGroup)
                {
                    var beidouAdGroup = item.Parent as BeidouAdGroup;
                    SEMObjectBase beidouChild = null;
                    switch (item.ObjectType)
                    {
                        case SEMObjectType.SiteAdd:
                            beidouChild = beidouAdGroup.AdgroupSite.FirstOrDefault(o => o.ID == item.ID);
                            break;
                        case SEMObjectType.ImageAd:
                            beidouChild = beidouAdGroup.ImageCreatives.FirstOrDefault(o => o.ID == item.ID);
                            break;
                        case SEMObjectType.WordAd:
                            beidouChild = beidouAdGroup.WordCreatives.FirstOrDefault(o => o.ID == item.ID);
                            break;
                    }
                    if (beidouChild != null)
                    {
                        result.Add(beidouChild);
                    }
                }
                else
                {
                    result.Add(item.Parent.Children.FirstOrDefault(o => o.ID == item.ID));
                }
            }

            return result;
        }

        /// <summary>
        /// Sets HasChangedChild true on every object in the list in one UpdateObjects call, then
        /// repeats on their distinct parents. It stops when no parent is left or when the first
        /// object is a sublink ad. Example: ad groups G1 and G2 under campaign C flag G1 and G2,
        /// then C, then C's own parent, ending once GetParent returns null for all.
        /// </summary>
        private static void UpdateParentsStatusByChildren(List<SEMObjectBase> children)
        {
            if (children.Count>0 && children.First().ObjectDetailType != SEMObjectDetailType.PhoenixSublinkAd)
            {
                // One true value per object, in the list's order.
                List<bool> hasChangedChildValues = new List<bool>(children.Count);
                for (int j = 0; j < children.Count; j++)
                {
                    hasChangedChildValues.Add(true);
                }

                SEMObjectManagementManager.Manager.UpdateObjects(children, "HasChangedChild", hasChangedChildValues);
                // Contains keeps each parent once, so a parent shared by several children is
                // flagged a single time.
                List<SEMObjectBase> parents = new List<SEMObjectBase>(children.Count());
                foreach (var child in children)
                {
                    var parent = SEMObjectManagementManager.Manager.GetParent(child);
                    if (parent != null && !parents.Contains(parent))
                    {
                        parents.Add(parent);
                    }
                }

                UpdateParentsStatusByChildren(parents);
            }
        }

        /// <summary>
        /// Raises the notifications held back during ImportObjects. New campaigns and ad groups are
        /// reduced to those with a nonzero ID, and the filtered lists replace the manager's lists
        /// before Added is raised. For AdGroup templates, new objects and written updates are
        /// announced too. Finally, every converted parent that has an ID and is not new is
        /// announced as Changed together with its campaign.
        /// </summary>
        private static void ChangingServiceTrigger(GarveRel.SEMObjects.Design.ReadExcelManagerBase importManager)
        {
            var services = (ISEMObjectChangeService)((ServiceContainer)(SEMObjectServicesContainer.GeneralServiceContainer)).GetService(typeof(ISEMObjectChangeService));
            #region campagin
            if (!importManager.NewCampaigns.IsNullOrEmpty())
            {
                var campaignFilter = ImportManager.NewCampaigns.Where(item => item.ID != 0L).ToList();
                importManager.NewCampaigns = campaignFilter;
                if (campaignFilter.Count > 0)
                {
                    services.OnComponentsAdded(importManager.NewCampaigns);
                }
            }
            #endregion
            #region adgroup
            if (!importManager.NewAdGroups.IsNullOrEmpty())
            {
                var adgroupFilter = ImportManager.NewAdGroups.Where(item => item.ID != 0L).ToList();
                importManager.NewAdGroups = adgroupFilter;
                if (adgroupFilter.Count > 0)
                {
                    services.OnComponentsAdded(importManager.NewAdGroups);
                }
            }
            #endregion
            #region beidou
            if (importManager.TemplateParameter.ObjectType == SEMObjectType.AdGroup)
            {
                if (importManager.ReadObject.New && !importManager.ReadObject.NewObjects.IsNullOrEmpty())
                {
                    foreach (List<SEMObjectBase> item in importManager.ReadObject.NewObjects.Values)
                    {
                        // Only objects that received a nonzero ID are announced, one parent list
                        // at a time.
                        var itemFilter = item.Where(o => o.ID != 0L);
                        if (itemFilter.Count() > 0)
                        {
                            services.OnComponentsAdded(itemFilter);
                        }
                    }
                }
                if (importManager.ReadObject.Update && !importManager.ReadObject.UpdateToDBSEMObjects.IsNullOrEmpty())
                {
                    services.OnComponentsChanged(importManager.ReadObject.UpdateToDBSEMObjects, null, null);
                }
            }
            #endregion
            #region 触发账户状态
            // Parents with an ID, minus those just announced as new. The query is lazy and is run
            // again by Count, ToDictionary and the foreach below.
            var parents = ImportManager.ReadObject.ConvertObjects.Keys
                .Where(item => item.ID != 0L).Except(importManager.NewCampaigns).Except(importManager.NewAdGroups);
            Dictionary<long, SEMObjectBase> parentList;
            if (parents.Count() > 0)
            {
                // Keyed by ID, so two parents with the same ID make ToDictionary throw
                // ArgumentException. Example: ad groups 11 and 12 under campaign 5 give entries
                // 11, 12 and 5.
                parentList = parents.ToDictionary(item => item.ID);
                foreach (var parent in parents)
                {
                    if (parent.ParentObjectDetailType == SEMObjectDetailType.PhoenixCampaign || parent.ParentObjectDetailType == SEMObjectDetailType.BeidouCampaign)
                    {
                        if (!parentList.ContainsKey(parent.ParentID))
                        {
                            parentList.Add(parent.ParentID, parent.Parent);
                        }
                    }
                }
                services.OnComponentsChanged(parentList.Values, null, null);
            }
            #endregion
        }

        private static void SEMObjectCollectionBeginUpdate(IEnumerable<SEMObjectBase> parents)
        {
            // BeginUpdate and EndUpdate go through the same helper over the same parents; the
            // helper does nothing for a null sequence.
            SEMObjectCollectionAction(parents, delegate(SEMObjectBase item)
                                              {
                                                  item.Children.BeginUpdate();
                                              });
        }

        private static void SEMObjectCollectionEndUpdate(IEnumerable<SEMObjectBase> parents)
        {
            SEMObjectCollectionAction(parents, delegate(SEMObjectBase item)
                                              {
                                                  item.Children.EndUpdate();
                                              });
        }

        private static void SEMObjectCollectionAction(IEnumerable<SEMObjectBase> parents, Action<SEMObjectBase> action)
        {
            if (parents != null)
            {
                foreach (SEMObjectBase parent in parents)
                {
                    action.Invoke(parent);
                }
            }
        }

        #region dolist

        /// <summary>
        /// Compares one parent's imported rows with its stored children and files each row into
        /// ReadObject. Stored objects marked Deleted locally or on the server are dropped first,
        /// and the rest are indexed by ComparableString. A row whose key is not indexed is new. A
        /// matched row is merged with the stored object and becomes an update when its updatable
        /// key differs, or a repeat in DuplicateInAccount when it does not. Stored objects that no
        /// row matched, and repeated stored copies, are queued for deletion.
        /// </summary>
        public static void BuildImportObjects(IEnumerable<SEMObjectBase> importList, IEnumerable<SEMObjectBase> comparableList)
        {
            #region 文档注释
            // /*
            // * _importObject.New and _importObject.NewObjects will be change with the value of _importObject.Update after compare two sets of data
            // *  
            // *  _importObject.New=false: 
            // *  _importObject.Update=false: conflict set is   comparableList / (   comparableList ^ (comparableList / importList)   )
            // *                              update set is     comparableList ^ importList
            // *                              delete set is     comparableList / (   comparableList ^ (comparableList / importList)   )
            // *                              
            // *  _importObject.New=true:
            // *  _importObject.Update=false: conflict set is   (comparableList ^ importList) / (     comparableList ^ (comparableList / importList)   )
            // *                              new set is        importList / (     comparableList ^ importList    )
            // *                              delete set is     comparableList / (   comparableList ^ (comparableList / importList)   )
            // *  _importObject.Update=true:  conflict set is   comparableList / (comparablelist ^ (comparableList / importList))
            // *                              new set is        importList / (comparablelist ^ importList)
            // *                              update set is     comparableList ^ importList
            // *                              delete set is     comparableList / (comparablelist ^ (comparableList / importList))
            // */
            #endregion

            BloomFilter2 importSet = new BloomFilter2(comparableList.Count());    //updatable set
            // importSet, declared above, holds the stored objects' updatable keys, comparableSet
            // their comparable keys, and importResult the rows' comparable keys. All three are
            // disposed in the finally block, including on the early return for an empty import.
            BloomFilter2 comparableSet = new BloomFilter2(comparableList.Count()); //comparable set
            BloomFilter2 importResult = new BloomFilter2(importList.Count());   //import result
            Dictionary<string, SEMObjectBase> comparableDictionary = new Dictionary<string, SEMObjectBase>();//comparable dictionary
            List<SEMObjectBase> duplicatReomovation = new List<SEMObjectBase>();
            try
            {
                bool IsDetailTypeBDImage = false;
                if (importList == null || importList.Count() == 0)
                {
                    return;
                }
                // The first row decides for all rows whether the input form of the keys is used.
                // For image creatives, a row's ComparableStringForInput has to equal the stored
                // object's ComparableString for the two to match.
                IsDetailTypeBDImage = importList.First().ObjectDetailType == SEMObjectDetailType.BeidouImageAd;
                // remove Deleted comparableList
                comparableList = comparableList.Where(
                        item =>
                        (byte)(item.LocalStatus & SEMObjectStatus.Deleted) != (byte)SEMObjectStatus.Deleted
                        && (item.ServerStatus != SEMObjectServerStatus.Deleted)
                    );
                //create a BoomFilters and old keywords map for convinence
                foreach (SEMObjectBase cached in comparableList)
                {
                    // A repeated stored object is not indexed. It is queued for deletion later, so
                    // only the first copy can be matched. A filter hit whose key is not indexed is
                    // a false positive, not a repeat.
                    if (!comparableSet.Add(duplicateManager.ComparableString(cached)) && comparableDictionary.ContainsKey(duplicateManager.ComparableString(cached)))
                    {
                        duplicatReomovation.Add(cached);
                    }
                    else
                    {
                        // Only the first stored copy adds its updatable key, so the update test
                        // below compares against that copy alone.
                        importSet.Add(duplicateManager.UpdatebleString(cached));
                        comparableDictionary.Add(duplicateManager.ComparableString(cached), cached);
                    }
                }
                BeidouAdGroup beidouAdGroup = null;
                foreach (SEMObjectBase semObj in importList)
                {
                    string currentID = IsDetailTypeBDImage ? duplicateManager.ComparableStringForInput(semObj) : duplicateManager.ComparableString(semObj);
                    // importResult always takes ComparableString, the form the stored objects are
                    // indexed by, so the delete pass below can look stored keys up in it.
                    importResult.Add(duplicateManager.ComparableString(semObj));
                    // A Bloom filter miss is certain, so such rows are new. A hit may be a false
                    // positive, so a row whose key is not indexed is new as well.
                    if (!comparableSet.Existed(currentID) || !comparableDictionary.ContainsKey(currentID))
                    {
                        // New rows go under their Parent in NewObjects, with a list created when
                        // that parent is first seen. A new BeidouAdGroup has both Changed flags
                        // set.
                        lock (lockme)
                        {
                            if (semObj.ObjectDetailType == SEMObjectDetailType.BeidouAdGroup)
                            {
                                beidouAdGroup = semObj as BeidouAdGroup;
                                beidouAdGroup.ChangedRange = true;
                                beidouAdGroup.ChangedTarget = true;
                            }
                            if (!ImportManager.ReadObject.NewObjects.Keys.Contains(semObj.Parent))
                            {
                                ImportManager.ReadObject.NewObjects.Add(semObj.Parent,
                                                                        new List<SEMObjectBase>());
                            }
                            ImportManager.ReadObject.NewObjects[semObj.Parent].Add(semObj);
                        }
                        continue;
                    }
                    // update old map
                    SEMObjectBase cacheSembase = comparableDictionary[currentID];    //缓存物料
                    //合并缓存物料和导入物料
                    MergeImportObject(semObj, cacheSembase);
                    // The merge above happens before the updatable key is computed, so fields
                    // filled from the cache take part in the comparison.
                    UpdateObject update = new UpdateObject();
                    update.OldObject = cacheSembase;
                    update.NewObject = semObj;
                    bool isOldBeidou = (importList.First().ObjectDetailType == SEMObjectDetailType.BeidouImageAd ||
                                        importList.First().ObjectDetailType == SEMObjectDetailType.BeidouImageAd);
                    //check duplicate updatable keywords
                    string updatableKey = isOldBeidou ? duplicateManager.UpdatebleStringForInput(semObj) : duplicateManager.UpdatebleString(semObj);
                    // A filter hit on a key other than the stored object's own is a false positive,
                    // so the row is an update.
                    bool existedString = !importSet.Existed(updatableKey) || updatableKey != duplicateManager.UpdatebleString(cacheSembase);
                    // True means the merged row differs from the stored object in its updatable
                    // key, so it is an update. False means the keys match, and the row only
                    // repeats what the account already holds.
                    if (existedString)
                    {
                        lock (lockme)
                        {
                            // For a BeidouAdGroup, the new display type must keep every bit of the
                            // server display type. Example: server bits 011 and new bits 001 give
                            // 001, not 011, so the row is ignored with a reason keyed by the
                            // current InvalidReasons count. New bits 111 give 011, and the update
                            // is kept.
                            BeidouAdGroup oldAdGroup = update.OldObject as BeidouAdGroup;
                            BeidouAdGroup newAdGroup = update.NewObject as BeidouAdGroup;
                            //判断线上数据
                            if ((semObj.ObjectDetailType == SEMObjectDetailType.BeidouAdGroup) && ((AdgroupDisplayTypes)((short)(newAdGroup.DisplayType & oldAdGroup.ServerDisplayType)) != oldAdGroup.ServerDisplayType))
                            {
                                ImportManager.ReadObject.BeidouIgnoreObjects.Add(semObj);
                                ImportManager.InvalidReasons.Add(ImportManager.InvalidReasons.Count, @"线上已有的展现类型不可更改");
                            }
                            else
                            {
                                ImportManager.ReadObject.UpdateObjects.Add(update);
                                ImportManager.ReadObject.ChangedObjects.Add(update);
                            }
                        }
                    }
                    else
                    {
                        lock (lockme)
                            ImportManager.ReadObject.DuplicateInAccount.Add(semObj);//repeated import
                    }
                }
                // Stored objects whose key importResult does not report are queued for deletion,
                // unless their LocalStatus is exactly Deleted.
                foreach (SEMObjectBase obj in comparableDictionary.Values)
                {
                    lock (lockme)
                    {
                        if (obj.LocalStatus != SEMObjectStatus.Deleted && !importResult.Existed(duplicateManager.ComparableString(obj)))
                        {
                            ImportManager.ReadObject.DeleteObjects.Add(obj);
                        }
                    }
                }

                // Repeated stored copies are queued for deletion after the unmatched ones.
                lock (lockme)
                {
                    ImportManager.ReadObject.DeleteObjects.AddRange(duplicatReomovation);
                }
            }
            finally
            {
                importSet.Dispose();
                comparableSet.Dispose();
                importResult.Dispose();
            }
        }
        #endregion
        #region replacedolist

        /// <summary>
        /// Builds DeleteObjects for a replace. The list is cleared first. Every stored object whose
        /// comparable key the import filter does not report is then queued. Stored objects whose
        /// key the filter already reported while they were being indexed are appended after them.
        /// Filter answers alone decide here. Example: stored a and b with import b queue a.
        /// </summary>
        public static void BuildReplaceDeleteObjects(IEnumerable<SEMObjectBase> importList, IEnumerable<SEMObjectBase> comparableList)
        {
            BloomFilter2 importSet = new BloomFilter2(importList.Count());    //import set
            BloomFilter2 comparableSet = new BloomFilter2(comparableList.Count()); //comparable set
            ImportManager.ReadObject.DeleteObjects.Clear();
            List<SEMObjectBase> duplicatReomovation = new List<SEMObjectBase>();
            bool duplicatborf = true;
            try
            {
                foreach (SEMObjectBase cached in comparableList)
                {
                    duplicatborf = comparableSet.Add(duplicateManager.ComparableString(cached));
                    if (!duplicatborf)
                    {
                        duplicatReomovation.Add(cached);
                    }
                }
                foreach (SEMObjectBase semObj in importList)
                {
                    importSet.Add(duplicateManager.ComparableString(semObj));
                }
                foreach (SEMObjectBase cached in comparableList)
                {
                    if (!importSet.Existed(duplicateManager.ComparableString(cached)))
                    {
                        ImportManager.ReadObject.DeleteObjects.Add(cached);
                    }
                }
                ImportManager.ReadObject.DeleteObjects.AddRange(duplicatReomovation);
            }
            finally
            {
                importSet.Dispose();
            }
        }
        #endregion
        #region deletedDolist

        /// <summary>
        /// Pairs each sheet row of a delete run with the stored children. Rows are indexed by their
        /// input key, and repeats go to DuplicateInAccount. Each stored object that is not already
        /// deleted and whose comparable key matches a row is queued for deletion. Rows that matched
        /// no stored object are added to DuplicateInAccount at the end. Example: rows x, y, x
        /// against stored x and z give DeleteObjects x, and DuplicateInAccount with the second x,
        /// then y.
        /// </summary>
        public static void BuildDeletedObjects(IEnumerable<SEMObjectBase> importList, IEnumerable<SEMObjectBase> comparableList)
        {
            BloomFilter2 importSet = new BloomFilter2(importList.Count());
            bool duplicatborf = true;
            try
            {
                //create a BoomFilters and new import map for convinence
                string currentKey = string.Empty;
                // Sized to the row count. It maps each row key to its first row, and the entry is
                // set to null once a stored object matches that key.
                Dictionary<string, SEMObjectBase> importKeyword2Dictionary = new Dictionary<string, SEMObjectBase>(importList.Count());
                foreach (SEMObjectBase cached in importList)
                {
                    // Sheet rows take the input key, as in BuildImportObjects: an image creative's
                    // row names its image by the local path.
                    currentKey = duplicateManager.ComparableStringForInput(cached);
                    // A filter hit whose key no earlier row has is a false positive, not a repeat.
                    duplicatborf = importSet.Add(currentKey) || !importKeyword2Dictionary.ContainsKey(currentKey);
                    if (duplicatborf)
                    {
                        importKeyword2Dictionary.Add(currentKey, cached);
                    }
                    else
                    {
                        //重复输入的物料
                        ImportManager.ReadObject.DuplicateInAccount.Add(cached);
                    }
                }
                duplicatborf = true;
                //check old list existed in import data and delete it
                foreach (SEMObjectBase cached in comparableList)
                {
                    currentKey = duplicateManager.ComparableString(cached);
                    // Only a key some row has matches; a filter hit may be a false positive.
                    duplicatborf = importSet.Existed(currentKey) && importKeyword2Dictionary.ContainsKey(currentKey);
                    // Stored objects already deleted locally or on the server are not queued.
                    if (cached.LocalStatus != SEMObjectStatus.Deleted && cached.ServerStatus != SEMObjectServerStatus.Deleted)
                    {
                        if (duplicatborf)
                        {
                            ImportManager.ReadObject.DeleteObjects.Add(cached);
                            // The row has found its stored object; its key stays, so that a second
                            // stored copy is deleted as well.
                            importKeyword2Dictionary[currentKey] = null;
                        }
                    }
                }
                //剩下的导入物料在账户中没有对应物料
                ImportManager.ReadObject.DuplicateInAccount.AddRange(importKeyword2Dictionary.Values.Where(row => row != null));
            }
            finally
            {
                importSet.Dispose();
            }
        }
        #endregion
        #region krquery

        /// <summary>
        /// Stores the KR query result on the current ReadObject, replacing any earlier one;
        /// ImportManager must already have been set by GetTemplate.
        /// </summary>
        public static void SetKRQueryResult(KRUserResult[] result)
        {
            ImportManager.ReadObject.KRQueryResult = result;
        }
        #endregion
    }
}
