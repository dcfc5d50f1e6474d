/*
 * Lets the user browse the current account's media-library creatives as a paged 3×3 grid of
 * thumbnails, pick one and import it. LoadPage clears the grid and runs RequestAdThumbnail on a
 * thread-pool thread. OnRequestCompleted then builds SelectControl tiles on the UI thread, and
 * ResizeAdLayout places them. SetDefaultImage fills in images from local files or from a
 * background downloader. Paging, Refresh and Import all go back through LoadPage or a worker
 * thread. The chosen tile's ad is kept in SelectContent, which enables the import button.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using GarveRel.SEMObjects;
using GarveRel.SEMObjectManagement;
using GarveRel.SEMObjectManagement.Beidou;
using GarveRel.Search.Presentation.EditorControl;
using System.IO;
using System.Threading;
using System.ComponentModel;
using GarveRel.Search.Presentation;
using GarveRel.Search.Presentation.Controls;
using GarveRel.Shared;

namespace GarveRel.Beidou.Design.EditTool.Admaker
{
    public partial class AdmakerForm : SageForm
    {
        /// <summary>
        /// Tiles per page; it matches the 3-column, 3-row grid that ResizeAdLayout lays out and is
        /// the divisor for the page count.
        /// </summary>
        private const int PAGESIZE = 9;
        /// <summary>
        /// Created in InitControl and hosted in pnlPage; its CurrentPage decides which page
        /// LoadPage, the refresh fallback and the import request use.
        /// </summary>
        private PageControl pageControl;
        /// <summary>
        /// Created in InitControl but only added to pnlAdContent when a load starts, because
        /// LoadPage clears that panel's controls each time.
        /// </summary>
        private WaitingControl waitControl;
        /// <summary>
        /// Added to pnlAdContent only when a load fails or the library is empty.
        /// </summary>
        private ErrorControl errorControl;

        /// <summary>
        /// Optional gate checked at the start of every LoadPage; when it is set and returns false,
        /// the load is skipped and the grid is left as it was.
        /// </summary>
        public Func<bool> CheckAccount;

        AdThumbnail _selectContent;
        /// <summary>
        /// Last downloader started by SetDefaultImage; LoadPage flags it to cancel when it has not
        /// finished before a new page is loaded.
        /// </summary>
        ImageDownloaderBuilder.ImageDownloader downloader;

        Color _borderColor = Color.FromArgb(198, 210, 223);

        /// <summary>
        /// Tiles of the page on screen, in display order; ResizeAdLayout places them by index and
        /// SetImage finds them by ad ID.
        /// </summary>
        List<SelectControl> thumbnailList = new List<SelectControl>();


        public AdmakerForm()
        {
            InitializeComponent();

            InitControl();
            // Import stays disabled until a tile is selected through SelectContent.
            this.btnSave.Enabled = false;
        }

        public AdThumbnail SelectContent
        {
            get
            {
                return _selectContent;
            }
            // Any assignment, including null, enables the import button, so btnRefresh_Click
            // disables it again after clearing the selection.
            private set
            {
                this.btnSave.Enabled = true;
                _selectContent = value;
            }
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            AdMakerManager.Manager.RemoveCacheImageFile();

            // PageCount is reset to 1 before the first load; OnRequestCompleted sets the real
            // count once the total is known.
            pageControl.PageCount = 1;
            LoadPage(pageControl.CurrentPage, false);
        }

        private void pnlPage_Paint(object sender, PaintEventArgs e)
        {
            // Of the four edges, given in the order left, top, right, bottom, only the bottom is
            // drawn, as a 1-pixel solid line in _borderColor.
            ControlPaint.DrawBorder(e.Graphics
               , this.pnlPage.ClientRectangle
               , _borderColor, 0, ButtonBorderStyle.None
               , _borderColor, 0, ButtonBorderStyle.None
               , _borderColor, 0, ButtonBorderStyle.None
               , _borderColor, 1, ButtonBorderStyle.Solid);
        }

        #region Private Method

        /// <summary>
        /// 初始化控件
        /// </summary>
        private void InitControl()
        {
            waitControl = new WaitingControl();
            waitControl.Name = "WaitingControl";
            waitControl.Visible = false;
            // Centring is computed once from the panel's size at construction; the control keeps
            // this position each time it is re-added.
            waitControl.Location = new Point((pnlAdContent.Width - waitControl.Width) / 2, (pnlAdContent.Height - waitControl.Height) / 2);

            pageControl = new PageControl();
            pageControl.Name = "pageControl";
            // Right-aligned 1 pixel from pnlPage's right edge and centred vertically;
            // RefreshPageLayout later moves it to 2 pixels.
            pageControl.Location = new Point(this.pnlPage.Width - pageControl.Width - 1, (pnlPage.Height - pageControl.Height) / 2);
            pageControl.PageClick = PageNumClick;
            pageControl.Visible = false;

            pnlPage.Controls.Add(pageControl);

            errorControl = new ErrorControl();
            errorControl.Name="errorControl";
            errorControl.Visible = false;
            errorControl.Location = new Point((pnlAdContent.Width - errorControl.Width) / 2, (pnlAdContent.Height - errorControl.Height) / 2);
        }

        void PageNumClick()
        {
            // Loads the page the pager now shows with the refresh flag off.
            LoadPage(pageControl.CurrentPage, false);
            RefreshPageLayout();
        }


        void LoadPage(int pagenum, bool refresh)
        {
            // With a CheckAccount delegate that returns false, nothing below runs and the current
            // grid stays on screen.
            if (this.CheckAccount != null && CheckAccount() == false)
            {
                return;
            }
            // An unfinished downloader from the previous page is flagged to cancel before the
            // tiles it fills are torn down.
            if (this.downloader != null && downloader.HasCompleted == false)
            {
                downloader.Cancel = true;
            }
            // The shared preview instance is disposed here; OnRequestCompleted registers the new
            // tiles with it and enables its hook again.
            MousePreview.Instance.Dispose();
            // Paging and Refresh stay disabled until the worker finishes or fails, so the UI
            // cannot start an overlapping load.
            this.pageControl.Enabled = false;
            // Clearing removes the old tiles and any error or wait control; only the wait control
            // is then put back.
            this.pnlAdContent.Controls.Clear();
            this.pnlAdContent.Controls.Add(this.waitControl);
            this.waitControl.Text = "请稍候...";
            this.waitControl.BackColor = Color.White;
            this.waitControl.Visible = true;
            this.btnRefresh.Enabled = false;

            // Unselected tiles are disposed; the selected tile is not disposed here, but it is
            // still dropped from the list.
            foreach (var item in thumbnailList)
            {
                if (item.Selected == false)
                {
                    item.Dispose();
                }
            }
            thumbnailList.Clear();
            GC.Collect();
            // The request runs on a thread-pool thread; OnRequestCompleted marshals the grid
            // building itself, and this lambda marshals the re-enabling of the buttons.
            ThreadPool.QueueUserWorkItem(_ =>
            {
                Action action;
                try
                {
                    RequestAdThumbnail(pagenum, refresh);

                    action = () =>
                    {
                        this.pageControl.Enabled = true;
                        this.btnRefresh.Enabled = true;
                    };

                    if (this.InvokeRequired)
                    {
                        this.Invoke(action);
                    }
                    else
                    {
                        action.Invoke();
                    }
                }
                catch (Exception exp)
                {
                    LogUtil.Error(exp.Message);
                    action = () =>
                    {
                        this.waitControl.Visible = false;
                        this.errorControl.Visible = true;
                        this.errorControl.Text = exp.Message;
                        this.pnlAdContent.Controls.Add(this.errorControl);

                        this.pageControl.Enabled = true;
                        this.btnRefresh.Enabled = true;
                    };
                    // If the form was closed while the request ran, the error display is skipped;
                    // exceptions thrown by Invoke are caught and ignored.
                    if (this.IsDisposed == false)
                    {
                        if (this.InvokeRequired)
                        {
                            try
                            {
                                this.Invoke(action);
                            }
                            catch { }
                        }
                        else
                        {
                            action.Invoke();
                        }
                    }
                }
            });
        }

        /// <summary>
        /// Fetches one page, hands it to OnRequestCompleted to build the grid, then starts image
        /// loading. With no current account nothing is fetched and the wait control stays up,
        /// though the caller still re-enables paging and Refresh.
        /// </summary>
        void RequestAdThumbnail(int pagenum, bool refresh)
        {
            SEMAccountBase account = SEMObjectManagementManager.Manager.CurrentAccount;
            if (account == null)
            {
                return;
            }
            if (refresh)
            {
                // A refresh always fetches page 1.
                pagenum = 1;
            }
            // The literal 9 equals PAGESIZE.
            var suite = AdMakerManager.Manager.GetAdThumbnailList(account,
                                                          9,
                                                          pagenum,
                                                          refresh);
            // True means the refresh request failed. The current page is then fetched again
            // without the refresh flag, so images are loaded for the tiles OnRequestCompleted
            // built from its own fallback fetch.
            var needReload = OnRequestCompleted(suite, refresh);
            if (needReload)
            {
                suite = AdMakerManager.Manager.GetAdThumbnailList(account,
                                                          PAGESIZE,
                                                          this.pageControl.CurrentPage,
                                                          false);
            }
            SetDefaultImage(suite);
        }

        /// <summary>
        /// Builds the grid for a fetched page on the UI thread and returns true only when a refresh
        /// came back with an error. Invoke blocks until the action has run, so refreshFail is
        /// already set when it is returned.
        /// </summary>
        bool OnRequestCompleted(AdThumbnailSuite suite, bool refresh)
        {
            bool refreshFail = false;
            Action action = () =>
            {
                if (refresh != true)
                {
                    if (string.IsNullOrEmpty(suite.ErrorMessage) == false)
                    {
                        this.waitControl.Visible = false;
                        this.errorControl.Visible = true;
                        this.errorControl.Text = suite.ErrorMessage;
                        this.pnlAdContent.Controls.Add(this.errorControl);
                        // After an error the pager stays visible unless the current page is 1,
                        // leaving other pages reachable.
                        this.pageControl.Visible = !(this.pageControl.CurrentPage == 1);
                    }
                    else if (suite.Total == 0)
                    {
                        this.waitControl.Visible = false;
                        errorControl.Visible = true;
                        errorControl.Text = "媒体库中没有任何创意";
                        this.pnlAdContent.Controls.Add(errorControl);
                        this.pageControl.Visible = false;
                    }
                    else
                    {
                        this.pageControl.Visible = true;
                        // Page count rounds up: a total of 20 gives ceil(20 / 9) = 3 pages, the
                        // last holding 2 tiles.
                        this.pageControl.PageCount = (int)Math.Ceiling((double)suite.Total / PAGESIZE);
                        bool checkDefault = false;
                        bool isDefault = false;
                        foreach (AdThumbnail item in suite.AdThumbnailList)
                        {
                            isDefault = false;
                            // Only the first tile of page 1 is marked as the default; checkDefault
                            // turns the flag off after the first item.
                            if (checkDefault == false && this.pageControl.CurrentPage == 1)//判断是否默认选择
                            {
                                checkDefault = true;
                                isDefault = true;
                            }

                            AdThumbnailControl content = new AdThumbnailControl(item, isDefault);
                            SelectControl sc = new SelectControl();
                            sc.Content = content;
                            // Clicking a tile deselects every other selected tile, selects this
                            // one, and stores its ad in SelectContent, which enables import. It
                            // also shows the ad's name in label1.
                            sc.ClickAction = () =>
                                                 {
                                                     this.thumbnailList.Where(x => x.Selected && x != sc).ToList().ForEach(x => x.Selected = false);
                                                     sc.Selected = true;
                                                     SelectContent = (sc.Content as AdThumbnailControl).Ad;

                                                     label1.Text="已选择："+SelectContent.Name;
                                                     label1.Visible=true;
                                                 };
                            content.MouseHoverAction = sc.DoMouseHover;
                            content.MouseLeaveAction = sc.DoMouseLeave;

                            this.thumbnailList.Add(sc);
                            // Registered with the shared MousePreview instance, whose hook is
                            // enabled at the end of this action.
                            MousePreview.Instance.Add(sc);
                        }
                        this.waitControl.Visible = false;
                        // 15 pixels is the gap between tiles: three tiles and two gaps fill the
                        // panel's width and height.
                        ResizeAdLayout(15);
                    }
                }
                else
                {
                    // On refresh, an error reports a failure and falls back to the current page
                    // without refresh, and an empty library is reported. Otherwise the pager goes
                    // back to page 1.
                    string message = string.Empty;
                    bool hasNext = true;
                    if (string.IsNullOrEmpty(suite.ErrorMessage) == false)
                    {
                        message = "刷新失败，请稍后再试";
                        // On failure the pager's visibility comes from the failed suite's total,
                        // before the fallback fetch replaces the suite.
                        hasNext = suite.Total != 0;
                        refreshFail = true;
                        // This fallback list feeds the tiles below; after true is returned,
                        // RequestAdThumbnail fetches the same page again for image loading.
                        suite = AdMakerManager.Manager.GetAdThumbnailList(SEMObjectManagementManager.Manager.CurrentAccount, PAGESIZE, this.pageControl.CurrentPage, false);
                    }
                    else if (suite.Total == 0)
                    {
                        message = "媒体库中没有任何创意";
                        hasNext = false;
                    }
                    if (string.IsNullOrEmpty(message) == false)
                    {
                        SageMessageBox.Show(this, message, "错误提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    else
                    {
                        pageControl.JumpToFirstPage();
                        // CurrentPage is set to 1 after JumpToFirstPage, so the default-tile check
                        // below sees page 1.
                        pageControl.CurrentPage = 1;
                    }
                    pageControl.Visible = hasNext;
                    // When the refresh failed, this total comes from the fallback suite.
                    this.pageControl.PageCount = (int)Math.Ceiling((double)suite.Total / PAGESIZE);
                    bool checkDefault = false;
                    bool isDefault = false;
                    // Tile construction mirrors the non-refresh branch; keep both in step when
                    // changing either.
                    foreach (AdThumbnail item in suite.AdThumbnailList)
                    {
                        isDefault = false;
                        if (checkDefault == false && this.pageControl.CurrentPage == 1)//判断是否默认选择
                        {
                            checkDefault = true;
                            isDefault = true;
                        }

                        AdThumbnailControl content = new AdThumbnailControl(item, isDefault);
                        SelectControl sc = new SelectControl();
                        sc.Content = content;
                        sc.ClickAction = () =>
                        {
                            this.thumbnailList.Where(x => x.Selected && x != sc).ToList().ForEach(x => x.Selected = false);
                            sc.Selected = true;
                            SelectContent = (sc.Content as AdThumbnailControl).Ad;

                            label1.Text = "已选择：" + SelectContent.Name;
                            label1.Visible = true;
                        };
                        content.MouseHoverAction = sc.DoMouseHover;
                        content.MouseLeaveAction = sc.DoMouseLeave;

                        this.thumbnailList.Add(sc);
                        MousePreview.Instance.Add(sc);
                    }
                    this.waitControl.Visible = false;
                    ResizeAdLayout(15);
                }
                // Runs after either branch, so the pager is realigned and the preview hook is
                // enabled for the new tiles.
                RefreshPageLayout();
                MousePreview.Instance.EnableHook();
            };

            if (this.InvokeRequired)
            {
                this.Invoke(action);
            }
            else
            {
                action.Invoke();
            }
            return refreshFail;
        }

        /// <summary>
        /// Runs on the worker thread. Ads whose DefaultNativeURI file already exists get their
        /// image at once. The rest are batched into one downloader whose completion callback is
        /// DownloadCompleted.
        /// </summary>
        void SetDefaultImage(AdThumbnailSuite suite)
        {
            List<DownloadParameter> parameters = new List<DownloadParameter>();
            foreach (var item in suite.AdThumbnailList)
            {
                if (File.Exists(item.DefaultNativeURI))
                {
                    SetImage(item);
                }
                else
                {
                    parameters.Add(AdMakerManager.Manager.GetDownloadParameter(item));
                }
            }
            if (parameters.Count > 0)
            {
                // Stored so the next LoadPage can cancel it if it has not finished.
                downloader = ImageDownloaderBuilder.GetOne(parameters, DownloadCompleted);
                downloader.Start();
            }
        }

        void DownloadCompleted(AsyncCompletedEventArgs e)
        {
            // UserState carries the AdThumbnail; anything else yields null, which SetImage
            // ignores.
            AdThumbnail ad = e.UserState as AdThumbnail;
            SetImage(ad);
        }

        /// <summary>
        /// Looks up the tile for the ad by ID in the current thumbnailList. An image for an ad no
        /// longer on the page, or for a disposed tile, is dropped.
        /// </summary>
        void SetImage(AdThumbnail ad)
        {
            if (ad == null)
            {
                return;
            }
            if (this.thumbnailList.Count == 0)
            {
                return;
            }

            // The cast relies on each tile's Content being an AdThumbnailControl, as
            // OnRequestCompleted builds them.
            var sc = this.thumbnailList.FirstOrDefault(x => ((AdThumbnailControl)x.Content).ID == ad.ID);
            if (sc == null || sc.IsDisposed == true)
            {
                return;
            }
            var content = (sc.Content as AdThumbnailControl);
            if (content == null)
            {
                LogUtil.Error("媒体库加载出错：AdThumbnailControl控件丢失!!");
                return;
            }
            content.SetImage(ad.DefaultNativeURI, ad.Extension, ad.Width, ad.Height);
        }

        /// <summary>
        /// Places tiles row by row in a 3×3 grid, with margin pixels between tiles. With a 639×379
        /// panel and margin 15, each tile is (639-30)/3 = 203 wide and (379-30)/3 = 116 high.
        /// Columns start at x 0, 218 and 436, and rows at y 0, 131 and 262.
        /// </summary>
        void ResizeAdLayout(int margin)
        {
            int itemWidth = (pnlAdContent.Width - margin * 2) / 3;
            int itemHeight = (pnlAdContent.Height - margin * 2) / 3;
            int x = 0;
            // y starts one row above the panel, so the first count % 3 == 0 step puts the first
            // row at 0.
            int y = -itemHeight - margin;
            int count = 0;
            foreach (var item in thumbnailList)
            {
                item.Width = itemWidth;
                item.Height = itemHeight;
                if (count % 3 == 0)
                {
                    x = 0;
                    y = y + itemHeight + margin;
                }
                else
                {
                    x = x + itemWidth + margin;
                }
                item.Location = new Point(x, y);
                // Re-selects the tile whose ID matches the current selection, for example when
                // paging back to the page it came from. The reassignment stores this page's ad
                // object and keeps import enabled.
                if (SelectContent != null && (item.Content as AdThumbnailControl).ID == SelectContent.ID)
                {
                    item.Selected = true;
                    SelectContent = (item.Content as AdThumbnailControl).Ad;
                }
                pnlAdContent.Controls.Add(item);
                count++;
            }
        }

        /// <summary>
        /// Right-aligns the pager 2 pixels from pnlPage's edge and centres it vertically; called
        /// after each page load and each page click.
        /// </summary>
        void RefreshPageLayout()
        {
            pageControl.Location = new Point(pnlPage.Width - pageControl.Width - 2, (pnlPage.Height - pageControl.Height) / 2);
        }

        #endregion

        private void pnlAdContent_Paint(object sender, PaintEventArgs e)
        {
        }

        /// <summary>
        /// Imports the selected ad: a transparent layer and the wait control cover the form while
        /// FillAdImageList runs on a worker thread. Success closes the form with DialogResult.OK;
        /// failure removes the wait control, closes the layer and reports the error.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            if (SelectContent == null)
            {
                return;
            }
            TransparentLayer.Show(this);
            // Adding the wait control to the form moves it out of pnlAdContent, so here it covers
            // the whole form rather than just the grid.
            this.Controls.Add(this.waitControl);
            this.waitControl.Text = "正在下载图片...";
            this.waitControl.BackColor = Color.FromArgb(245, 245, 245);
            this.waitControl.Visible = true;
            this.waitControl.BringToFront();

            ThreadPool.QueueUserWorkItem(_ =>
            {
                try
                {
                    // Receives the current account, the selected ad and the page the pager
                    // currently shows.
                    AdMakerManager.Manager.FillAdImageList(SEMObjectManagementManager.Manager.CurrentAccount, SelectContent, pageControl.CurrentPage);
                    CloseThis();
                }
                catch (Exception exp)
                {
                    LogUtil.Error(exp.Message);
                    Action action = () =>
                    {
                        this.Controls.Remove(this.waitControl);
                        TransparentLayer.Close();
                        SageMessageBox.Show(this, "下载图片出错：" + exp.Message, "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    };
                    if (this.InvokeRequired)
                    {
                        this.Invoke(action);
                    }
                    else
                    {
                        action.Invoke();
                    }
                }
            });
        }

        /// <summary>
        /// Sets DialogResult.OK and closes the form, marshalling to the UI thread when called from
        /// the worker in btnSave_Click.
        /// </summary>
        private void CloseThis()
        {
            Action action = () =>
                                                   {
                                                       this.DialogResult = DialogResult.OK;
                                                       Close();
                                                   };

            if (this.InvokeRequired)
            {
                this.Invoke(action);
                return;
            }

            action();
        }

        /// <summary>
        /// Left empty: the button's DialogResult is Cancel and it is the form's CancelButton, so
        /// clicking it or pressing Esc closes the form when it is shown as a dialog.
        /// </summary>
        private void btnClose_Click(object sender, EventArgs e)
        {
        }

        private void btnRefresh_Click(object sender, EventArgs e)
        {
            // Clearing the selection goes through the setter, which enables import, so the next
            // line disables it again.
            this.SelectContent = null;
            btnSave.Enabled = false;
            this.label1.Visible = false;
            // Refresh always loads page 1 with the refresh flag set.
            LoadPage(1, true);
        }

        protected override void OnClosing(CancelEventArgs e)
        {
            // The shared MousePreview instance is disposed on closing, just as it is before each
            // page load.
            MousePreview.Instance.Dispose();
            base.OnClosing(e);
        }
    }
}
