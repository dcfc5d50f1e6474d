/*
 * Runs a two-stage upload dialog. First a background worker finds and checks the changed objects
 * of the upload task's account; the check callbacks add per-type success and error counts to the
 * shared upload info and show them in two grids. When the user publishes, the passed objects go to
 * the upload manager, whose events drive the finished and failed counts, labels and the virtual
 * publish grid. OnVisibleChanged picks the stage: if the upload manager already has a current
 * account the dialog resumes the publish view, otherwise it starts the check. The isCanceled flag
 * spans both stages: once set, publish events are ignored and a check that finishes closes the
 * form.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.IO;
using System.Threading;

using GarveRel.SEMObjects;
using GarveRel.SEMObjectManagement;
using GarveRel.SEMObjectManagement.Beidou;
using GarveRel.Search.Presentation;
using GarveRel.Search.Presentation.Controls;
using GarveRel.SEMObjects.Design.Performance;
using GarveRel.Shared.CultureChanger;
using System.Runtime.InteropServices;
using GarveRel.Shared;
using GarveRel.Search.AdManagement.SecurityManager;
using System.Text.RegularExpressions;
using GarveRel.Search.AdManagement.AccountManagement;
using System.Linq;

namespace GarveRel.Search.AdManagement
{
    public partial class BeidouUploadDialog : SageForm
    {
        #region API
        //禁用关闭按钮
        [DllImport("user32.dll")]
        static extern IntPtr GetSystemMenu(IntPtr hWnd, int bRevert);
        //禁用关闭按钮
        [DllImport("User32.dll")]
        static extern bool EnableMenuItem(IntPtr hMenu, int uIDEnableItem, int uEnable);


        #endregion

        /// <summary>
        /// Win32 system-menu command for Close and the item-state flags for EnableMenuItem;
        /// DisableCloseButton passes MF_GRAYED | MF_DISABLED (0x3), which greys and disables the
        /// title-bar Close item, so the user has to leave through the dialog's own buttons.
        /// </summary>
        private const int SC_CLOSE = 0xF060;
        private const int MF_ENABLED = 0x0;
        private const int MF_GRAYED = 0x1;
        private const int MF_DISABLED = 0x2;

        #region 变量
        /// <summary>
        /// Image placed in the icon column of every error row, both in the check error grid and in
        /// the error rows of the virtual publish grid.
        /// </summary>
        Image imgError;
        /// <summary>
        /// Runs the check off the UI thread; it is created in InitValidationView, so it exists only
        /// when the dialog opens in the check stage.
        /// </summary>
        BackgroundWorker validateUploadObjectsBackgroundWorker;

        /// <summary>
        /// Set only by InitOnlineManager, when publishing starts or the dialog resumes a publish;
        /// it stays null through the check stage, which is why FormClosing tests it before touching
        /// its events.
        /// </summary>
        private BeidouSEMOnlineManager onlineManager;

        /// <summary>
        /// Supplies the account and campaigns to check, and the account whose type and name go into
        /// the title text.
        /// </summary>
        private OnlineTaskObject uploadTask;
        private Theme theme;
        /// <summary>
        /// Finds and checks changed objects and raises the count, success and error callbacks; it
        /// stays null when the dialog resumes straight into the publish view, hence the null checks
        /// in the status handler.
        /// </summary>
        private BeidouUploadObjectUtils uploadUtils;

        /// <summary>
        /// Static, so the lock in the publish handlers is shared by every instance of this dialog,
        /// not only this one.
        /// </summary>
        private static readonly object syncObj = new object();

        /// <summary>
        /// Counters shared with the upload manager: the check callbacks raise the ValidateSuccess
        /// and ValidateError fields, while the publish view reads the Finished and Failed fields
        /// and the AllErrorMessages list.
        /// </summary>
        BeidouUploadInfo uploadInfo;

        /// <summary>
        /// Objects checked so far, passed or failed together, raised on the worker thread; with
        /// uploadInfo.TotalCount it sets the check progress bar and the refresh throttle.
        /// </summary>
        private int validationCompleteCount;

        /// <summary>
        /// Set when the user confirms cancelling the check and when the form is closing; the
        /// publish handlers return at once when it is set, and a check that completes after it
        /// closes the form.
        /// </summary>
        private bool isCanceled;

        /// <summary>
        /// Set only in the worker's completion handler; until then the Cancel button asks for
        /// confirmation instead of closing.
        /// </summary>
        private bool isValidateComplete;

        /// <summary>
        /// Text of the summary rows at the top of the virtual publish grid; rows past its count
        /// show entries of uploadInfo.AllErrorMessages.
        /// </summary>
        private List<string> defaultPublishRowsText;

        #endregion

        #region 属性

        /// <summary>
        /// Becomes true when the upload manager reports WorkCompleted or Canceled; from then on the
        /// Close button shuts the dialog without asking.
        /// </summary>
        public bool IsPublishComplete { get; private set; }

        #endregion

        #region 构造函数

        /// <summary>
        /// InitializeComponent has to run first, since InitData reads this.Handle, which makes the
        /// window, and sets the icon of the built form.
        /// </summary>
        public BeidouUploadDialog()
        {
            InitializeComponent();

            InitData();
        }        

        #endregion

        #region 方法

        #region 初始化

        /// <summary>
        /// Greys the system Close item, loads the dialog icon and the error image from the runtime
        /// theme, and keeps the current upload task and shared upload info; it runs once from the
        /// constructor, before either stage is chosen.
        /// </summary>
        private void InitData()
        {
            DisableCloseButton();
            theme = (Theme)PresentationServiceContainer.GetService<ThemeService>().RuntimeTheme;
            this.Icon = theme.GetPixel16Icon("Upload_16.png");
            imgError = theme.GetPixel16Image("Error_16.png");

            uploadTask = OnlineTaskObject.UploadTask;
            uploadInfo = BeidouUploadManager.Manager.UploadInfo;
        }

        /// <summary>
        /// Sets up the check stage in an order that matters: the finder's callbacks are subscribed
        /// and both grids get their zero-count rows before the worker starts, so no count or result
        /// arrives before a handler or a row exists for it.
        /// </summary>
        private void InitValidationView()
        {
            uploadUtils = new BeidouUploadObjectUtils();
            uploadUtils.FindChanges += uploadUtils_FindChanges;
            uploadUtils.ValidateError += uploadUtils_ValidateError;
            uploadUtils.ValidateSuccess += uploadUtils_ValidateSuccess;

            validateUploadObjectsBackgroundWorker = new BackgroundWorker();
            validateUploadObjectsBackgroundWorker.DoWork += new DoWorkEventHandler(ValidateUploadObjects);
            validateUploadObjectsBackgroundWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(ValidateUploadObjectsCompleted);
            RefreshTitleMessage(SR.Upload_CheckMessage(SEMObjectUtils.GetObjectTypeText(uploadTask.WorkAccount.ObjectType), uploadTask.WorkAccount.Name));
            InitValidationGridView();
            // Starting range only; the first refresh replaces Maximum with the real total from
            // uploadInfo.TotalCount.
            validateProgress.Maximum = 100;
            // Switching to the error tab and back shows both tab pages once before the check
            // starts and leaves the changes tab selected.
            this.tcAds.SelectedIndex = 1;
            this.tcAds.SelectedIndex = 0;
            //进入验证页面前先开始后台任务，可能出错
            validateUploadObjectsBackgroundWorker.RunWorkerAsync();
        }        
        #endregion

        #region 验证

        /// <summary>
        /// Adds each batch of found changes to TotalCount, which is both the total of the check
        /// progress bar and the base of the refresh throttle; if it is raised more than once, the
        /// bar's maximum moves with it.
        /// </summary>
        void uploadUtils_FindChanges(int count)
        {
            uploadInfo.TotalCount += count;
        }

        /// <summary>
        /// Called on the worker thread for each object that passes: raises the counter for its type
        /// and the count to publish, then updates the grid and bar on the UI thread, throttled once
        /// there are more than 100 objects.
        /// </summary>
        void uploadUtils_ValidateSuccess(SEMObjectBase semObject)
        {
            switch (semObject.ObjectType)
            {
                case SEMObjectType.Campaign:
                    uploadInfo.ValidateSuccessCampaigns++;
                    break;
                case SEMObjectType.AdGroup:
                    uploadInfo.ValidateSuccessAdGroups++;
                    break;
                case SEMObjectType.ImageAd:
                    uploadInfo.ValidateSuccessImageAds++;
                    break;
                case SEMObjectType.WordAd:
                    uploadInfo.ValidateSuccessWordAds++;
                    break;
                case SEMObjectType.QTWord:
                    uploadInfo.ValidateSuccessQTs++;
                    break;
                case SEMObjectType.SiteAdd:
                    uploadInfo.ValidateSuccessSites++;
                    break;
                // Keyword objects raise no per-type counter here, but they still add to
                // TotalPublishCount and to validationCompleteCount below.
                case SEMObjectType.BeidouKeyword:
                    //CT不再需要分计划更新提示与错误信息，按QT进行处理
                    break;
                case SEMObjectType.Trade:
                    uploadInfo.ValidateSuccessTrades++;
                    break;
                case SEMObjectType.SiteDel:
                    uploadInfo.ValidateSuccessExcludeSites++;
                    break;
                case SEMObjectType.Interest:
                    uploadInfo.ValidateSuccessInterests++;
                    break;
                case SEMObjectType.ExcludeInterest:
                    uploadInfo.ValidateSuccessExcludeInterests++;
                    break;
                case SEMObjectType.QtWordDel:
                    uploadInfo.ValidateSuccessExcludeWords++;
                    break;
                case SEMObjectType.ExcludeIp:
                    uploadInfo.ValidateSuccessExcludeIPs++;
                    break;
                case SEMObjectType.ExcludePeople:
                    uploadInfo.ValidateSuccessExcludePeople++;
                    break;
            }

            // Each passed object adds one, keyword ones included; this becomes the total of the
            // publish progress bar.
            uploadInfo.TotalPublishCount++;

            validationCompleteCount++;
            // As on error, the view update is sent to the UI thread, since these callbacks come
            // from validation running on the background worker.
            Action refreshSuccessView = new Action(() =>
            {
                RefreshValidateProgressStatus(validationCompleteCount, uploadInfo.TotalCount);
                RefreshValidateSuccessView();
            });
            // Throttle for large checks: with 250 objects the interval is 250 / 100 + 1 = 3, so
            // only results 3, 6, 9 and so on refresh the view; with 100 or fewer every result
            // refreshes. The completion handler does a last full refresh, so skipped counts still
            // show at the end.
            if (uploadInfo.TotalCount > 100)
            {
                var interval = uploadInfo.TotalCount / 100 + 1;
                if (validationCompleteCount % interval == 0)
                {
                    // Invoke waits until the UI thread has run the refresh, so the worker does not
                    // go on checking while the grid is being updated.
                    if (base.InvokeRequired)
                    {
                        base.Invoke(refreshSuccessView);
                    }
                    else
                    {
                        refreshSuccessView();
                    }
                }
            }
            else
            {
                if (base.InvokeRequired)
                {
                    base.Invoke(refreshSuccessView);
                }
                else
                {
                    refreshSuccessView();
                }
            }
        }

        /// <summary>
        /// Counterpart of the success callback for objects that fail: raises the error counter for
        /// the type and the completed count, but not TotalPublishCount, so failed objects never
        /// count toward the publish total.
        /// </summary>
        void uploadUtils_ValidateError(SEMObjectBase semObject, string errorMessage)
        {
            switch (semObject.ObjectType)
            {
                case SEMObjectType.Campaign:
                    uploadInfo.ValidateErrorCampaigns++;
                    break;
                case SEMObjectType.AdGroup:
                    uploadInfo.ValidateErrorAdGroups++;
                    break;
                case SEMObjectType.ImageAd:
                    uploadInfo.ValidateErrorImageAds++;
                    break;
                case SEMObjectType.WordAd:
                    uploadInfo.ValidateErrorWordAds++;
                    break;
                case SEMObjectType.QTWord:
                    uploadInfo.ValidateErrorQTs++;
                    break;
                case SEMObjectType.SiteAdd:
                    uploadInfo.ValidateErrorSites++;
                    break;
                case SEMObjectType.BeidouKeyword:
                    //CT不再需要分计划更新提示与错误信息，按QT进行处理
                    break;
                case SEMObjectType.Trade:
                    uploadInfo.ValidateErrorTrades++;
                    break;
                case SEMObjectType.SiteDel:
                    uploadInfo.ValidateErrorExcludeSites++;
                    break;
                case SEMObjectType.Interest:
                    uploadInfo.ValidateErrorInterests++;
                    break;
                case SEMObjectType.ExcludeInterest:
                    uploadInfo.ValidateErrorExcludeInterests++;
                    break;
                case SEMObjectType.QtWordDel:
                    uploadInfo.ValidateErrorExcludeWords++;
                    break;
                case SEMObjectType.ExcludeIp:
                    uploadInfo.ValidateErrorExcludeIPs++;
                    break;
                case SEMObjectType.ExcludePeople:
                    uploadInfo.ValidateErrorExcludePeople++;
                    break;

            }

            validationCompleteCount++;
            // Besides the counts and the bar, this appends a row with the error message below the
            // thirteen count rows of the error grid.
            Action refreshErrorView = new Action(() =>
            {
                RefreshValidateProgressStatus(validationCompleteCount, uploadInfo.TotalCount);
                RefreshValidateErrorView();
                AddValidateErrorMessage(semObject, errorMessage);
            });
            if (uploadInfo.TotalCount > 100)
            {
                // Same throttle as on success, e.g. 1000 items give 11, so only every 11th result
                // updates the counts and the bar. Every error still adds its message to the grid,
                // and results in between are still counted in the totals.
                var interval = uploadInfo.TotalCount / 100 + 1;
                if (validationCompleteCount % interval == 0)
                {
                    if (base.InvokeRequired)
                    {
                        base.Invoke(refreshErrorView);
                    }
                    else
                    {
                        refreshErrorView();
                    }
                }
                else if (base.InvokeRequired)
                {
                    base.Invoke(new Action(() => AddValidateErrorMessage(semObject, errorMessage)));
                }
                else
                {
                    AddValidateErrorMessage(semObject, errorMessage);
                }
            }
            else
            {
                // With 100 or fewer objects every error updates the counts, the bar and the
                // message list at once.
                if (base.InvokeRequired)
                {
                    base.Invoke(refreshErrorView);
                }
                else
                {
                    refreshErrorView();
                }
            }
        }

        /// <summary>
        /// Adds thirteen summary rows to each grid, one per object type, with no icon. The refresh
        /// methods rewrite these rows by index in exactly this order, so a type added or moved here
        /// must be changed the same way there; error messages are appended below these rows.
        /// </summary>
        private void InitValidationGridView()
        {
            this.dgvChanges.Rows.Add(new object[]{
                                null,                                
                                SR.Upload_Beidou_CampaignValidateInfo(uploadInfo.ValidateSuccessCampaigns.ToString())
                            });
            this.dgvChanges.Rows.Add(new object[]{
                                null,                                
                                SR.Upload_Beidou_AdGroupValidateInfo(uploadInfo.ValidateSuccessAdGroups.ToString())
                            });
            this.dgvChanges.Rows.Add(new object[]{                                
                                null,
                                SR.Upload_Beidou_ImageAdValidateInfo(this.uploadInfo.ValidateSuccessImageAds.ToString())
                            });
            this.dgvChanges.Rows.Add(new object[]{                                
                                null,
                                SR.Upload_Beidou_WordAdValidateInfo(this.uploadInfo.ValidateSuccessWordAds.ToString())
                            });
            this.dgvChanges.Rows.Add(new object[]{                                
                                null,
                                SR.Upload_Beidou_QTValidateInfo(this.uploadInfo.ValidateSuccessQTs.ToString())
                            });
            this.dgvChanges.Rows.Add(new object[]{                                
                                null,
                                SR.Upload_Beidou_ExcludeQTValidateInfo(this.uploadInfo.ValidateSuccessExcludeWords.ToString())
                            });
            this.dgvChanges.Rows.Add(new object[]{                                
                                null,
                                SR.Upload_Beidou_SiteValidateInfo(this.uploadInfo.ValidateSuccessSites.ToString())
                            });
            this.dgvChanges.Rows.Add(new object[]{                                
                                null,
                                SR.Upload_Beidou_TradeValidateInfo(this.uploadInfo.ValidateSuccessTrades.ToString())
                            });
            this.dgvChanges.Rows.Add(new object[]{                                
                                null,
                                SR.Upload_Beidou_ExcludeSiteValidateInfo(this.uploadInfo.ValidateSuccessExcludeSites.ToString())
                            });
            this.dgvChanges.Rows.Add(new object[]{                                
                                null,                               
                                SR.Upload_Beidou_InterestValidateInfo(uploadInfo.ValidateSuccessInterests.ToString())
                            });
            this.dgvChanges.Rows.Add(new object[]{                                
                                null,                                
                                SR.Upload_Beidou_ExcludeInterestValidateInfo(uploadInfo.ValidateSuccessExcludeInterests.ToString())
                            });
            this.dgvChanges.Rows.Add(new object[]{                                
                                null,                                
                                SR.Upload_Beidou_ExcludeIpValidateInfo(uploadInfo.ValidateSuccessExcludeIPs.ToString())
                            });
            this.dgvChanges.Rows.Add(new object[]{                                
                                null,                               
                                SR.Upload_Beidou_ExcludePeopleValidateInfo(uploadInfo.ValidateSuccessExcludePeople.ToString())
                            });
            this.dgvValidationError.Rows.Add(new object[]{                                
                                null,
                                SR.Upload_Beidou_CampaignValidateInfo(this.uploadInfo.ValidateErrorCampaigns.ToString())
                            });
            this.dgvValidationError.Rows.Add(new object[]{                                
                                null,
                                SR.Upload_Beidou_AdGroupValidateInfo(this.uploadInfo.ValidateErrorAdGroups.ToString())
                            });
            this.dgvValidationError.Rows.Add(new object[]{                                
                                null,
                                SR.Upload_Beidou_ImageAdValidateInfo(this.uploadInfo.ValidateErrorImageAds.ToString())
                            });
            this.dgvValidationError.Rows.Add(new object[]{                                
                                null,
                                SR.Upload_Beidou_WordAdValidateInfo(this.uploadInfo.ValidateErrorWordAds.ToString())
                            });
            this.dgvValidationError.Rows.Add(new object[]{                                
                                null,
                                SR.Upload_Beidou_QTValidateInfo(this.uploadInfo.ValidateErrorQTs.ToString())
                            });
            this.dgvValidationError.Rows.Add(new object[]{                                
                                null,
                                SR.Upload_Beidou_ExcludeQTValidateInfo(this.uploadInfo.ValidateErrorExcludeWords.ToString())
                            });
            this.dgvValidationError.Rows.Add(new object[]{                                
                                null,
                                SR.Upload_Beidou_SiteValidateInfo(this.uploadInfo.ValidateErrorSites.ToString())
                            });
            this.dgvValidationError.Rows.Add(new object[]{                                
                                null,
                                SR.Upload_Beidou_TradeValidateInfo(this.uploadInfo.ValidateErrorTrades.ToString())
                            });
            this.dgvValidationError.Rows.Add(new object[]{                                
                                null,
                                SR.Upload_Beidou_ExcludeSiteValidateInfo(this.uploadInfo.ValidateErrorExcludeSites.ToString())
                            });
            this.dgvValidationError.Rows.Add(new object[]{                                
                                null,
                                SR.Upload_Beidou_InterestValidateInfo(this.uploadInfo.ValidateErrorInterests.ToString())
                            });
            this.dgvValidationError.Rows.Add(new object[]{                                
                                null,
                                SR.Upload_Beidou_ExcludeInterestValidateInfo(this.uploadInfo.ValidateErrorExcludeInterests.ToString())
                            });
            this.dgvValidationError.Rows.Add(new object[]{                                
                                null,
                                SR.Upload_Beidou_ExcludeIpValidateInfo(this.uploadInfo.ValidateErrorExcludeIPs.ToString())
                            });
            this.dgvValidationError.Rows.Add(new object[]{                                
                                null,
                                SR.Upload_Beidou_ExcludePeopleValidateInfo(this.uploadInfo.ValidateErrorExcludePeople.ToString())
                            });
        }

        /// <summary>
        /// Rewrites column 1 of the first thirteen rows of the changes grid with the current
        /// success counts, in the order InitValidationGridView added them. The thread culture is
        /// set to CultureChanger's first, so the text is built with that culture on whatever thread
        /// runs it.
        /// </summary>
        private void RefreshValidateSuccessView()
        {
            System.Threading.Thread.CurrentThread.CurrentCulture = System.Threading.Thread.CurrentThread.CurrentUICulture = CultureChanger.CurrentCultureInfo;

            int indexRow = 0;
            this.dgvChanges.Rows[indexRow++].Cells[1].Value = SR.Upload_Beidou_CampaignValidateInfo(uploadInfo.ValidateSuccessCampaigns.ToString());
            this.dgvChanges.Rows[indexRow++].Cells[1].Value = SR.Upload_Beidou_AdGroupValidateInfo(uploadInfo.ValidateSuccessAdGroups.ToString());
            this.dgvChanges.Rows[indexRow++].Cells[1].Value = SR.Upload_Beidou_ImageAdValidateInfo(uploadInfo.ValidateSuccessImageAds.ToString());
            this.dgvChanges.Rows[indexRow++].Cells[1].Value = SR.Upload_Beidou_WordAdValidateInfo(uploadInfo.ValidateSuccessWordAds.ToString());
            this.dgvChanges.Rows[indexRow++].Cells[1].Value = SR.Upload_Beidou_QTValidateInfo(uploadInfo.ValidateSuccessQTs.ToString());
            this.dgvChanges.Rows[indexRow++].Cells[1].Value = SR.Upload_Beidou_ExcludeQTValidateInfo(uploadInfo.ValidateSuccessExcludeWords.ToString());
            this.dgvChanges.Rows[indexRow++].Cells[1].Value = SR.Upload_Beidou_SiteValidateInfo(uploadInfo.ValidateSuccessSites.ToString());
            this.dgvChanges.Rows[indexRow++].Cells[1].Value = SR.Upload_Beidou_TradeValidateInfo(uploadInfo.ValidateSuccessTrades.ToString());
            this.dgvChanges.Rows[indexRow++].Cells[1].Value = SR.Upload_Beidou_ExcludeSiteValidateInfo(uploadInfo.ValidateSuccessExcludeSites.ToString());
            this.dgvChanges.Rows[indexRow++].Cells[1].Value = SR.Upload_Beidou_InterestValidateInfo(uploadInfo.ValidateSuccessInterests.ToString());
            this.dgvChanges.Rows[indexRow++].Cells[1].Value = SR.Upload_Beidou_ExcludeInterestValidateInfo(uploadInfo.ValidateSuccessExcludeInterests.ToString());
            this.dgvChanges.Rows[indexRow++].Cells[1].Value = SR.Upload_Beidou_ExcludeIpValidateInfo(uploadInfo.ValidateSuccessExcludeIPs.ToString());
            this.dgvChanges.Rows[indexRow++].Cells[1].Value = SR.Upload_Beidou_ExcludePeopleValidateInfo(uploadInfo.ValidateSuccessExcludePeople.ToString());
        }

        /// <summary>
        /// Same as the success refresh for the error grid; it touches only the first thirteen rows,
        /// so the error message rows added below them stay as they are.
        /// </summary>
        private void RefreshValidateErrorView()
        {
            System.Threading.Thread.CurrentThread.CurrentCulture = System.Threading.Thread.CurrentThread.CurrentUICulture = CultureChanger.CurrentCultureInfo;

            int indexRow = 0;
            this.dgvValidationError.Rows[indexRow++].Cells[1].Value = SR.Upload_Beidou_CampaignValidateInfo(uploadInfo.ValidateErrorCampaigns.ToString());
            this.dgvValidationError.Rows[indexRow++].Cells[1].Value = SR.Upload_Beidou_AdGroupValidateInfo(uploadInfo.ValidateErrorAdGroups.ToString());
            this.dgvValidationError.Rows[indexRow++].Cells[1].Value = SR.Upload_Beidou_ImageAdValidateInfo(uploadInfo.ValidateErrorImageAds.ToString());
            this.dgvValidationError.Rows[indexRow++].Cells[1].Value = SR.Upload_Beidou_WordAdValidateInfo(uploadInfo.ValidateErrorWordAds.ToString());
            this.dgvValidationError.Rows[indexRow++].Cells[1].Value = SR.Upload_Beidou_QTValidateInfo(uploadInfo.ValidateErrorQTs.ToString());
            this.dgvValidationError.Rows[indexRow++].Cells[1].Value = SR.Upload_Beidou_ExcludeQTValidateInfo(uploadInfo.ValidateErrorExcludeWords.ToString());
            this.dgvValidationError.Rows[indexRow++].Cells[1].Value = SR.Upload_Beidou_SiteValidateInfo(uploadInfo.ValidateErrorSites.ToString());
            this.dgvValidationError.Rows[indexRow++].Cells[1].Value = SR.Upload_Beidou_TradeValidateInfo(uploadInfo.ValidateErrorTrades.ToString());
            this.dgvValidationError.Rows[indexRow++].Cells[1].Value = SR.Upload_Beidou_ExcludeSiteValidateInfo(uploadInfo.ValidateErrorExcludeSites.ToString());
            this.dgvValidationError.Rows[indexRow++].Cells[1].Value = SR.Upload_Beidou_InterestValidateInfo(uploadInfo.ValidateErrorInterests.ToString());
            this.dgvValidationError.Rows[indexRow++].Cells[1].Value = SR.Upload_Beidou_ExcludeInterestValidateInfo(uploadInfo.ValidateErrorExcludeInterests.ToString());
            this.dgvValidationError.Rows[indexRow++].Cells[1].Value = SR.Upload_Beidou_ExcludeIpValidateInfo(uploadInfo.ValidateErrorExcludeIPs.ToString());
            this.dgvValidationError.Rows[indexRow++].Cells[1].Value = SR.Upload_Beidou_ExcludePeopleValidateInfo(uploadInfo.ValidateErrorExcludePeople.ToString());
        }


        /// <summary>
        /// Appends one row with the error image and text built from the object's type name, its
        /// name and the message.
        /// </summary>
        private void AddValidateErrorMessage(SEMObjectBase semObject, string message)
        {
            this.dgvValidationError.Rows.Add(new object[]{imgError, SR.Upload_ValidateFailedInfo(semObject.SEMObjectTypeName, semObject.Name, message)});
        }

        /// <summary>
        /// Sets Maximum before Value, so a count up to the new total fits in the bar's range.
        /// </summary>
        private void RefreshValidateProgressStatus(int count, int total)
        {
            validateProgress.Maximum = total;
            validateProgress.Value = count;
        }

        private void RefreshTitleMessage(string text)
        {
            lblCurrentInfo.Text = text;
        }

        /// <summary>
        /// Called when the check ends; from then on this button closes the dialog without asking,
        /// as btnCancel_Click shows.
        /// </summary>
        private void RefreshCancelButtonText()
        {
            this.btnCancel.Text = SR.Upload_CancelButtonText;
        }

        /// <summary>
        /// Publish is enabled when at least one object of any listed type passed the check, e.g. no
        /// campaigns but two sites is enough; with all these counters at zero it stays disabled.
        /// </summary>
        private void SetValidateButtonStatus()
        {
            if (uploadInfo.ValidateSuccessCampaigns > 0 ||
                uploadInfo.ValidateSuccessAdGroups > 0 ||
                uploadInfo.ValidateSuccessImageAds > 0 ||
                uploadInfo.ValidateSuccessWordAds > 0 ||
                uploadInfo.ValidateSuccessCTs > 0 ||
                uploadInfo.ValidateSuccessQTs > 0 ||
                uploadInfo.ValidateSuccessSites > 0 ||
                uploadInfo.ValidateSuccessTrades > 0 ||
                uploadInfo.ValidateSuccessExcludeSites > 0 ||
                uploadInfo.ValidateSuccessInterests > 0 ||
                uploadInfo.ValidateSuccessExcludeInterests > 0 ||
                uploadInfo.ValidateSuccessExcludeWords > 0 ||
                uploadInfo.ValidateSuccessExcludeIPs > 0 ||
                uploadInfo.ValidateSuccessExcludePeople > 0)
            {
                this.btnPublish.Enabled = true;
            }
            else
            {
                this.btnPublish.Enabled = false;
            }
        }  
      
        /// <summary>
        /// Worker body: gives the worker thread CultureChanger's culture, so text built on this
        /// thread, including the callbacks', matches the UI, then finds and checks the changes of
        /// the task's account and campaigns. Results arrive only through the callbacks; an
        /// exception thrown here reaches the completion handler as e.Error.
        /// </summary>
        private void ValidateUploadObjects(object sender, DoWorkEventArgs e)
        {
            System.Threading.Thread.CurrentThread.CurrentCulture = System.Threading.Thread.CurrentThread.CurrentUICulture = CultureChanger.CurrentCultureInfo;

            uploadUtils.FindChangedObjectsAndValidate(uploadTask.WorkAccount, uploadTask.WorkCampaings);            
        }

        /// <summary>
        /// Runs on the UI thread once the worker ends, whether the check finished, threw or stopped
        /// after a cancel request. It does a last unthrottled refresh of the bar and both grids, so
        /// counts skipped by the throttle show now.
        /// </summary>
        private void ValidateUploadObjectsCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            System.Threading.Thread.CurrentThread.CurrentCulture = System.Threading.Thread.CurrentThread.CurrentUICulture = CultureChanger.CurrentCultureInfo;

            // Nothing was found and nothing was checked: 1 of 1 shows a full bar instead of a
            // 0-of-0 range.
            if (validationCompleteCount == 0 && uploadInfo.TotalCount==0)
            {
                RefreshValidateProgressStatus(1, 1);
            }
            else
            {
                RefreshValidateProgressStatus(validationCompleteCount, uploadInfo.TotalCount);
            }
            RefreshValidateSuccessView();
            RefreshValidateErrorView();
            // A check that threw did not complete: its error takes the title, the bar stays where
            // the check stopped and nothing is offered for publishing.
            RefreshTitleMessage(e.Error == null ? SR.Upload_CheckComplete : e.Error.Message);
            RefreshCancelButtonText();
            if (e.Error == null)
            {
                SetValidateButtonStatus();
                // On success the bar is filled to its current maximum, e.g. 250 of 250.
                RefreshValidateProgressStatus(validateProgress.Maximum, validateProgress.Maximum);
            }
            else
            {
                this.btnPublish.Enabled = false;
            }
            isValidateComplete = true;

            // When the user cancelled while the worker was still running, the form closes only
            // here, after the worker is done.
            if (isCanceled)
            {
                CloseForm();
            }
        }

        /// <summary>
        /// Before the check ends, asks for confirmation, then asks the finder to stop and sets
        /// isCanceled; the form itself closes in the completion handler once the worker has
        /// stopped. After the check, the button closes the dialog at once.
        /// </summary>
        private void btnCancel_Click(object sender, System.EventArgs e)
        {
            if (!isValidateComplete)//没有验证完成
            {
                if (SageMessageBox.Show(SR.Upload_CancelMessage, SR.MessageBox_Caption_Question, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    if (isValidateComplete)//验证完成
                    {
                        CloseForm();
                    }
                    RefreshTitleMessage(SR.Upload_CheckCanceled);
                    // This only asks the finder to stop; the worker still completes, and its
                    // completion handler sees isCanceled and closes the form.
                    uploadUtils.Cancel();
                    isCanceled = true;
                }
            }
            else//验证完成则不提示，直接关闭
            {
                CloseForm();
            }
        } 

        #endregion

        #region 推广

        /// <summary>
        /// Starts the publish stage. If the check on the user's last API use fails, the account
        /// must be confirmed again first; otherwise the dialog subscribes to the upload manager,
        /// builds the publish view, passes the objects that passed the check and the working
        /// campaigns and ad groups to the upload manager, and calls UploadCampaigns.
        /// </summary>
        private void btnPublish_Click(object sender, System.EventArgs e)
        {
            if (!SecurityManager.SecurityManager.CheckLastUseAPITime(SEMObjectManagementManager.Manager.CurrentUser))
            {
                SageMessageBox.Show(
                                SR.MessageBox_Password_Timeout, 
                                SR.MessageBox_Caption_Information, 
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Information);
                // If the user does not confirm the account, the dialog closes with Cancel and
                // nothing is handed to the upload manager.
                if (!AccountConfirmManagement.ConfirmAccount())
                {
                    this.DialogResult = DialogResult.Cancel;
                    Close();
                    return;
                }
            }

            // The events are subscribed and the view is built before UploadCampaigns is called, so
            // the first progress or error event finds the rows, labels and bar ready.
            InitOnlineManager();
            InitPublishView();

            // ToList passes the manager a list of the objects that passed the check, taken at this
            // moment.
            BeidouUploadManager.Manager.UploadObjects = uploadUtils.ValidateSuccessObjects.ToList();
            BeidouUploadManager.Manager.SetTaskPara(uploadUtils.WorkingCampaigns, uploadUtils.WorkingAdgroups);
            RefreshFormStatus();

            // Only the ad groups among the passed objects go into the completion record, whose
            // values RefreshPublishView counts as finished (0) or failed (-1).
            BeidouSEMOnlineManager.UploadManager.BuildUploadAdGroupCompletedRecord(uploadUtils.ValidateSuccessObjects.ToList().Where(x => x.ObjectDetailType == SEMObjectDetailType.BeidouAdGroup).ToList());

            BeidouUploadManager.Manager.UploadCampaigns();
        }

        /// <summary>
        /// Hides the check panel, shows the publish panel and retitles the dialog; used both when
        /// publishing starts and when the dialog reopens into the publish view.
        /// </summary>
        private void RefreshFormStatus()
        {
            panelValidation.Visible = false;
            panelPublish.Visible = true;
            btnOpenOtherAccount.Focus();
            this.Text = SR.Upload_DialogPublishText;
            RefreshTitleMessage(SR.Upload_PublishMessage(SEMObjectUtils.GetBeidouObjectTypeText(uploadTask.WorkAccount.ObjectType), uploadTask.WorkAccount.Name));
        }

        /// <summary>
        /// Takes uploadInfo from the manager again, fills the summary rows, draws the first counts,
        /// labels and bar, and sets the virtual grid's row count.
        /// </summary>
        private void InitPublishView()
        {
            uploadInfo = BeidouUploadManager.Manager.UploadInfo;           
            // Starting rows only: RefreshPublishView below clears this list and fills it with the
            // thirteen live rows before RowCount is computed from it.
            defaultPublishRowsText = new List<string>{
                                    SR.Upload_Beidou_CampaignPublishInfo("0","0"),
                                    SR.Upload_Beidou_AdGroupPublishInfo("0","0"),
                                    SR.Upload_Beidou_ImageAdPublishInfo("0","0"),
                                    SR.Upload_Beidou_WordAdPublishInfo("0","0"),
                                    SR.Upload_Beidou_CTPublishInfo("0","0"),
                                    SR.Upload_Beidou_QTPublishInfo("0","0"),
                                    SR.Upload_Beidou_SitePublishInfo("0","0"),
                                    SR.Upload_Beidou_TradePublishInfo("0","0"),
                                    SR.Upload_Beidou_ExcludeSitePublishInfo("0","0"),
                                };
            publishProgress.Maximum = 100;
            RefreshPublishView();
            RefreshPublishStatus();
            RefreshPublishProgressStatus(uploadInfo.PublishCompleteCount, uploadInfo.TotalPublishCount);
            // In virtual mode the row count is all there is: 13 summary rows and 2 error messages
            // give 15 rows, and the last two are filled from AllErrorMessages by CellValueNeeded.
            dgvPublish.RowCount = defaultPublishRowsText.Count + BeidouUploadManager.Manager.UploadInfo.AllErrorMessages.Count;
        }

        /// <summary>
        /// Called once per publish session, from btnPublish_Click or from OnVisibleChanged when
        /// resuming; each handler goes to the manager wrapped in an EventHandlerForControl bound to
        /// this form.
        /// </summary>
        private void InitOnlineManager()
        {
            onlineManager = BeidouSEMOnlineManager.UploadManager;
            onlineManager.ProgressChanged += new EventHandler<SEMManagementProgressEventArgs>(new EventHandlerForControl<SEMManagementProgressEventArgs>(this, uploadManager_ProgressChanged).EventHandler);
            onlineManager.ErrorOccurred += new EventHandler<SEMManagementErrorEventArgs>(new EventHandlerForControl<SEMManagementErrorEventArgs>(this, uploadManager_ErrorOccurred).EventHandler);
            onlineManager.StatusChanged += new EventHandler(new EventHandlerForControl<EventArgs>(this, uploadManager_StatusChanged).EventHandler);
        }

        /// <summary>
        /// Besides refreshing rows, labels and bar, this also sets the virtual grid's RowCount
        /// again, since the error list may have grown and its new entries appear as rows below the
        /// summary rows.
        /// </summary>
        void uploadManager_ErrorOccurred(object sender, SEMManagementErrorEventArgs e)
        {
            if (isCanceled)
            {
                return;
            }
            // The shared lock keeps one event's refresh from running alongside another's rebuild
            // of defaultPublishRowsText and the labels.
            lock (syncObj)
            {
                RefreshPublishView();
                RefreshPublishStatus();
                RefreshPublishProgressStatus(uploadInfo.PublishCompleteCount, uploadInfo.TotalPublishCount);
                dgvPublish.RowCount = defaultPublishRowsText.Count + BeidouUploadManager.Manager.UploadInfo.AllErrorMessages.Count;
            }
        }

        /// <summary>
        /// Same refresh as on error, under the same lock, but RowCount is left unchanged.
        /// </summary>
        void uploadManager_ProgressChanged(object sender, SEMManagementProgressEventArgs e)
        {
            if (isCanceled)
            {
                return;
            }
            lock (syncObj)
            {
                RefreshPublishView();
                RefreshPublishStatus();
                RefreshPublishProgressStatus(uploadInfo.PublishCompleteCount, uploadInfo.TotalPublishCount);
            }
        }

        /// <summary>
        /// Reacts only to the manager's two end states; any other status is ignored.
        /// </summary>
        void uploadManager_StatusChanged(object sender, System.EventArgs e)
        {
            if (isCanceled)
            {
                return;
            }
            switch (onlineManager.Status)
            {
                // Completed: final bar, title and Close caption; export is enabled only when error
                // messages exist, and the publish is marked complete so Close no longer asks.
                case OnlineManagerStatus.WorkCompleted:
                    RefreshPublishProgressStatus(uploadInfo.PublishCompleteCount, uploadInfo.TotalPublishCount);
                    RefreshTitleMessage(SR.Upload_PublishComplete);
                    RefreshCloseButtonText();

                    if (uploadInfo.AllErrorMessages != null && uploadInfo.AllErrorMessages.Count > 0)
                    {
                        SetExportButtonStatus(true);
                    }

                    IsPublishComplete = true;
                    // uploadUtils is null when the dialog resumed straight into the publish view,
                    // since only InitValidationView creates it.
                    if (uploadUtils != null)
                    {
                        uploadUtils.Clear();
                    }
                    break;
                // Canceled: marks the publish complete and closes the form through CloseForm,
                // which moves to the UI thread if needed.
                case OnlineManagerStatus.Canceled:
                    IsPublishComplete = true;
                    CloseForm();
                    if (uploadUtils != null)
                    {
                        uploadUtils.Clear();
                    }
                    break;
            }
        }

        /// <summary>
        /// Closes this dialog only after OK, and only when the upload manager has no current
        /// account or the chosen current account differs from it. &amp;&amp; binds tighter than ||,
        /// so a null upload account alone is enough; with both accounts set and the same ID the
        /// dialog stays open.
        /// </summary>
        private void btnOpenOtherAccount_Click(object sender, EventArgs e)
        {
            using (AccountManagementDialog dlg = new AccountManagementDialog())
            {
                dlg.AccountDeleted += new EventHandler<GarveRel.SEMObjectManagement.CurrentAccountEventArg>(PerformanceBase.DeletedAccount);
                DialogResult result = dlg.ShowDialog();
                if (result == DialogResult.OK)
                {
                    if (SEMObjectManagementManager.Manager.CurrentAccount != null &&
                        BeidouUploadManager.Manager.CurrentAccount != null &&
                        SEMObjectManagementManager.Manager.CurrentAccount.ID != BeidouUploadManager.Manager.CurrentAccount.ID
                        || BeidouUploadManager.Manager.CurrentAccount == null)
                    {
                        this.Close();
                    }
                }
            }
        }

        /// <summary>
        /// While publishing, asks for confirmation and then asks the manager to cancel; the form
        /// closes from the status handler on Canceled. Once the publish is complete, the button
        /// closes at once.
        /// </summary>
        private void btnClose_Click(object sender, EventArgs e)
        {
            if (!this.IsPublishComplete)//没有推广完成
            {
                if (SageMessageBox.Show(SR.Upload_CancelMessage, SR.MessageBox_Caption_Question, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    // The upload may have finished while the message box was open; then there is
                    // nothing left to cancel and the form just closes.
                    if (this.IsPublishComplete)//推广完成
                    {
                        CloseForm();
                        return;
                    }
                    RefreshTitleMessage(SR.Upload_PublishCanceled);
                    onlineManager.Cancel();
                }
            }
            else//推广完成则不提示提，直接关闭
            {
                CloseForm();
            }
        }

        /// <summary>
        /// Re-enters itself on the UI thread when called from another thread, since Close has to
        /// run on the thread that owns the form.
        /// </summary>
        private void CloseForm()
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new Action(this.CloseForm));
                return;
            }
            this.Close();
        }

        /// <summary>
        /// Rebuilds the thirteen summary texts from the finished and failed counters and repaints
        /// the grid. Ad group counts come from the completion record: values {0, 0, -1, 5} give 2
        /// finished and 1 failed, and any value other than 0 or -1 counts as neither.
        /// </summary>
        private void RefreshPublishView()
        {
            defaultPublishRowsText.Clear();
            uploadInfo.FinishedAdGroups = BeidouSEMOnlineManager.UploadManager.uploadAdGroupCompletedRecord.Values.ToList().Where(x => x == 0).Count();
            uploadInfo.FailedAdGroups = BeidouSEMOnlineManager.UploadManager.uploadAdGroupCompletedRecord.Values.ToList().Where(x => x == -1).Count();
            defaultPublishRowsText.AddRange(new string[]{
                                    SR.Upload_Beidou_CampaignPublishInfo(uploadInfo.FinishedCampaigns.ToString(),uploadInfo.FailedCampaigns.ToString()),
                                    SR.Upload_Beidou_AdGroupPublishInfo(uploadInfo.FinishedAdGroups.ToString(),uploadInfo.FailedAdGroups.ToString()),
                                    SR.Upload_Beidou_ImageAdPublishInfo(uploadInfo.FinishedImageAds.ToString(),uploadInfo.FailedImageAds.ToString()),
                                    SR.Upload_Beidou_WordAdPublishInfo(uploadInfo.FinishedWordAds.ToString(),uploadInfo.FailedWordAds.ToString()),
                                    SR.Upload_Beidou_QTPublishInfo(uploadInfo.FinishedQTs.ToString(),uploadInfo.FailedQTs.ToString()),
                                    SR.Upload_Beidou_ExcludeQTPublishInfo(uploadInfo.FinishedExcludeWords.ToString(), uploadInfo.FailedExcludeWords.ToString()),
                                    SR.Upload_Beidou_SitePublishInfo(uploadInfo.FinishedSites.ToString(),uploadInfo.FailedSites.ToString()),
                                    SR.Upload_Beidou_TradePublishInfo(uploadInfo.FinishedTrades.ToString(),uploadInfo.FailedTrades.ToString()),
                                    SR.Upload_Beidou_ExcludeSitePublishInfo(uploadInfo.FinishedExcludeSites.ToString(),uploadInfo.FailedExcludeSites.ToString()),
                                    SR.Upload_Beidou_InterestPublishInfo(uploadInfo.FinishedInterests.ToString(),uploadInfo.FailedInterests.ToString()),
                                    SR.Upload_Beidou_ExcludeInterestPublishInfo(uploadInfo.FinishedExcludeInterests.ToString(),uploadInfo.FailedExcludeInterests.ToString()),
                                    SR.Upload_Beidou_ExcludeIpPublishInfo(uploadInfo.FinishedExcludeIPs.ToString(),uploadInfo.FailedExcludeIPs.ToString()),
                                    SR.Upload_Beidou_ExcludePeoplePublishInfo(uploadInfo.FinishedExcludePeople.ToString(),uploadInfo.FailedExcludePeople.ToString()),
                                });

            // In virtual mode a repaint asks CellValueNeeded for the visible cells again, so the
            // new texts appear without touching rows.
            this.dgvPublish.Refresh();
        }

        /// <summary>
        /// Each label shows objects processed, finished plus failed, against the number that passed
        /// the check: 3 finished and 1 failed of 5 passed campaigns give 4 and 5. Ad group counts
        /// are taken from the completion record again here, so the labels do not depend on
        /// RefreshPublishView running first.
        /// </summary>
        private void RefreshPublishStatus()
        {
            uploadInfo.FinishedAdGroups = BeidouSEMOnlineManager.UploadManager.uploadAdGroupCompletedRecord.Values.ToList().Where(x => x == 0).Count();
            uploadInfo.FailedAdGroups = BeidouSEMOnlineManager.UploadManager.uploadAdGroupCompletedRecord.Values.ToList().Where(x => x == -1).Count();
            lblPublishCampaign.Text = SR.Upload_TotalPublishInfo((uploadInfo.FinishedCampaigns + uploadInfo.FailedCampaigns).ToString(), uploadInfo.ValidateSuccessCampaigns.ToString());
            lblPublishAdGroup.Text = SR.Upload_TotalPublishInfo((uploadInfo.FinishedAdGroups + uploadInfo.FailedAdGroups).ToString(), uploadInfo.ValidateSuccessAdGroups.ToString());
            lblPublishImageAd.Text = SR.Upload_TotalPublishInfo((uploadInfo.FinishedImageAds + uploadInfo.FailedImageAds).ToString(), this.uploadInfo.ValidateSuccessImageAds.ToString());
            lblPublishWordAd.Text = SR.Upload_TotalPublishInfo((uploadInfo.FinishedWordAds + uploadInfo.FailedWordAds).ToString(), this.uploadInfo.ValidateSuccessWordAds.ToString());
            lblPublishQT.Text = SR.Upload_TotalPublishInfo((uploadInfo.FinishedQTs + uploadInfo.FailedQTs).ToString(), this.uploadInfo.ValidateSuccessQTs.ToString());
            lblPublishExcludeWord.Text = SR.Upload_TotalPublishInfo((this.uploadInfo.FinishedExcludeWords + this.uploadInfo.FailedExcludeWords).ToString(), this.uploadInfo.ValidateSuccessExcludeWords.ToString());
            lblPublishSite.Text = SR.Upload_TotalPublishInfo((uploadInfo.FinishedSites + uploadInfo.FailedSites).ToString(), uploadInfo.ValidateSuccessSites.ToString());
            lblPublishTrade.Text = SR.Upload_TotalPublishInfo((uploadInfo.FinishedTrades + uploadInfo.FailedTrades).ToString(), uploadInfo.ValidateSuccessTrades.ToString());
            lblPublishExcludeSite.Text = SR.Upload_TotalPublishInfo((uploadInfo.FinishedExcludeSites + uploadInfo.FailedExcludeSites).ToString(),uploadInfo.ValidateSuccessExcludeSites.ToString());
            lblPublishInterest.Text = SR.Upload_TotalPublishInfo((uploadInfo.FinishedInterests + uploadInfo.FailedInterests).ToString(), uploadInfo.ValidateSuccessInterests.ToString());
            lblPublishExcludeInterest.Text = SR.Upload_TotalPublishInfo((uploadInfo.FinishedExcludeInterests + uploadInfo.FailedExcludeInterests).ToString(), uploadInfo.ValidateSuccessExcludeInterests.ToString());
            lblPublishExcludeIp.Text = SR.Upload_TotalPublishInfo((uploadInfo.FinishedExcludeIPs + uploadInfo.FailedExcludeIPs).ToString(), uploadInfo.ValidateSuccessExcludeIPs.ToString());
            lblPublishExcludePeople.Text = SR.Upload_TotalPublishInfo((uploadInfo.FinishedExcludePeople + uploadInfo.FailedExcludePeople).ToString(), uploadInfo.ValidateSuccessExcludePeople.ToString());
        }

        /// <summary>
        /// Sets Maximum before Value, as for the check bar, so a count up to the new total fits in
        /// the range.
        /// </summary>
        private void RefreshPublishProgressStatus(int count, int total)
        {
            publishProgress.Maximum = total;
            publishProgress.Value = count;            

        }

        /// <summary>
        /// Called once publishing completes; from then on IsPublishComplete makes a click close the
        /// dialog without asking.
        /// </summary>
        private void RefreshCloseButtonText()
        {
            this.btnClose.Text = SR.Upload_CancelButtonText;
        }

        private void SetExportButtonStatus(bool status)
        {
            this.btnExportError.Enabled = status;
        }

        #endregion

        #region 其它

        /// <summary>
        /// Chooses the stage when the form becomes visible: with a current account in the upload
        /// manager it shows the publish view and subscribes to the manager, otherwise it starts the
        /// check.
        /// </summary>
        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);

            if (Visible)
            {
                Action action = () =>
                {
                    if (BeidouUploadManager.Manager.CurrentAccount != null)
                    {
                        RefreshFormStatus();
                        InitOnlineManager();
                        InitPublishView();
                    }
                    else
                    {
                        InitValidationView();
                    }

                };
                // The stage setup touches controls, so it runs through Invoke when the change
                // comes from another thread.
                if (InvokeRequired)
                {
                    Invoke(action);
                }
                else
                {
                    action();
                }
            }
        }

        //禁用关闭按钮
        private void DisableCloseButton()
        {
            // A bRevert of 0 returns the handle of the form's own system menu for editing; reading
            // this.Handle creates the window if it does not exist yet.
            IntPtr hMenu = GetSystemMenu(this.Handle, 0);
            EnableMenuItem(hMenu, SC_CLOSE, MF_GRAYED | MF_DISABLED);
        }

        /// <summary>
        /// Writes every entry of AllErrorMessages, untruncated, one per line in UTF-8 to the chosen
        /// .txt file; the button is enabled only when the upload completed with error messages.
        /// </summary>
        private void btnExportError_Click(object sender, EventArgs e)
        {
            using (SaveFileDialog saveFileDialog = new SaveFileDialog { Filter = SR.Text_Document + "(*.txt)|*.txt", FileName = string.Empty })
            {
                if (saveFileDialog.ShowDialog() == DialogResult.OK)
                {
                    File.WriteAllLines(saveFileDialog.FileName, uploadInfo.AllErrorMessages.ToArray(), Encoding.UTF8);
                    SageMessageBox.Show(SR.Upload_ErrorInfoExportSuccess, SR.MessageBox_Caption_Information, MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
        }

        /// <summary>
        /// Runs -= with wrappers built the same way as in InitOnlineManager, then sets isCanceled,
        /// which every publish handler tests first, so events that still arrive leave the closing
        /// form alone.
        /// </summary>
        private void UploadDialog_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (onlineManager != null)
            {
                onlineManager.ProgressChanged -= new EventHandler<SEMManagementProgressEventArgs>(new EventHandlerForControl<SEMManagementProgressEventArgs>(this, uploadManager_ProgressChanged).EventHandler);
                onlineManager.ErrorOccurred -= new EventHandler<SEMManagementErrorEventArgs>(new EventHandlerForControl<SEMManagementErrorEventArgs>(this, uploadManager_ErrorOccurred).EventHandler);
                onlineManager.StatusChanged -= new EventHandler(new EventHandlerForControl<EventArgs>(this, uploadManager_StatusChanged).EventHandler);
            }
            isCanceled = true;
        }        

        /// <summary>
        /// Fills the cells of the virtual publish grid. Rows below defaultPublishRowsText.Count are
        /// summary rows with text in column 1 only. Later rows map to AllErrorMessages at RowIndex
        /// minus that count, so with 13 summary rows, row 14 shows message 1.
        /// </summary>
        private void dgvPublish_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            if (e.RowIndex < defaultPublishRowsText.Count)
            {
                if (e.ColumnIndex == 1)
                {
                    e.Value = defaultPublishRowsText[e.RowIndex];
                }
            }
            else
            {
                if (e.ColumnIndex == 0)
                {
                    e.Value = imgError;
                }
                else
                {
                    // If the message holds an http URL and more than 34 characters follow its
                    // start, every occurrence of the URL is replaced by its first 34 characters
                    // plus "..."; e.g. a 60-character URL at index 10 of a 100-character message
                    // shrinks to 37 characters.
                    string errorMessage = uploadInfo.AllErrorMessages[e.RowIndex - defaultPublishRowsText.Count];
                    Regex regx = new Regex(@"http://([\w-]+\.)+[\w-]+(/[\w- ./?%&=]*)?");
                    Match match = regx.Match(errorMessage);
                    if (match.Success == true)
                    {
                        if (errorMessage.Length > 34 + match.Index)
                        {
                            string urlContent = errorMessage.Substring(match.Index, 34) + "...";
                            errorMessage = errorMessage.Replace(match.Value, urlContent);
                        }
                    }
                    e.Value = errorMessage;
                    
                    // The tooltip keeps the untruncated message, so the full URL can still be read
                    // on hover.
                    this.dgvPublish.Rows[e.RowIndex].Cells[1].ToolTipText = uploadInfo.AllErrorMessages[e.RowIndex - defaultPublishRowsText.Count];
                }
            }
        }
        #endregion

        #endregion

        private void BeidouUploadDialog_Load(object sender, EventArgs e)
        {

        }

        private void label12_Click(object sender, EventArgs e)
        {

        }

    }
}
