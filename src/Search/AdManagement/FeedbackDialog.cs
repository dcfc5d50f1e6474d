/*
 * Shows a modal progress dialog that packages a screenshot, the user's feedback text and, when one
 * exists, the current account's database into zip files. The constructor stores these inputs and
 * attaches UpdateProgressBarValue to ProgressValueChanged. Each assignment to ProgressPercentage
 * then moves the bar. When the form is shown, Feedback_Activated runs GenerateFeedbackFile once
 * and sets DialogResult to close the dialog. A database over the size limit is left out of the
 * main package and zipped on its own.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using GarveRel.Shared;
using GarveRel.LocationManagement;
using GarveRel.Search.Presentation.Controls;
using GarveRel.SEMObjectManagement;

namespace GarveRel.Search.AdManagement
{
    /// <summary>
    /// 反馈对话框.
    /// </summary> 
    public partial class FeedbackDialog : SageForm
    {
        #region 初始化

        /// <summary>
        /// 20971520 bytes is 20 × 1024 × 1024, i.e. 20 MiB; only a file strictly larger than this
        /// goes into its own zip.
        /// </summary>
        private const int MaxDBLength = 20971520;

        /// <summary>
        /// 构造函数.
        /// </summary>
        /// <param name="image">截图</param>
        /// <param name="userInputInfo">反馈内容</param>
        /// <param name="outputZipFileName">压缩文件名</param> 
        public FeedbackDialog(
            Image image,
            string userInputInfo,
            string outputZipFileName)
        {
            InitializeComponent();
            // Assigned before the handler is attached below, so this reset raises nothing and
            // leaves the bar untouched.
            this.ProgressPercentage = 0;
            this.image = image;
            this.userInputInfo = userInputInfo;
            this.outputZipFileName = outputZipFileName;

            ProgressValueChanged += UpdateProgressBarValue;
            //不许在任务未结束是关闭窗口
            ExternUtils.DisableCloseButton(this);
        }

        #endregion

        #region 属性

        private double progressPercentage;
        /// <summary>
        /// 进度条的进度.
        /// </summary>
        /// <value>进度条进度</value>
        public double ProgressPercentage
        {
            get
            {
                return progressPercentage;
            }
            set
            {
                // The backing field is written before the event is raised, because
                // UpdateProgressBarValue reads the field rather than the property.
                progressPercentage = value;
                if (ProgressValueChanged != null)
                {
                    ProgressValueChanged(this, null);
                }
            }
        }

        #endregion

        #region 事件

        private EventHandler ProgressValueChanged;



        #endregion

        #region 字段

        private Image image;
        private string userInputInfo;
        private string outputZipFileName;
        private bool hasGeneratedFeedbackFile = false;

        #endregion

        #region 方法

        /// <summary>
        /// 窗体加载.
        /// </summary>
        /// <param name="e">事件参数</param> 
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
        }

        /// <summary>
        /// 绘制窗体
        /// </summary>
        /// <param name="e"></param>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
        }

        /// <summary>
        /// 窗口显示事件
        /// </summary>
        protected void Feedback_Activated(object sender, EventArgs e)
        {
            // Attached to Shown: a form is not activated where no window manager runs. The flag
            // keeps generation to a single run. Setting DialogResult afterwards closes the modal
            // dialog once the work is done.
            if (!hasGeneratedFeedbackFile)
            {
                this.GenerateFeedbackFile();
                hasGeneratedFeedbackFile = true;
                DialogResult = DialogResult.OK;
            }
        }

        private void GenerateFeedbackFile()
        {
            ProgressPercentage = 0.25;
            string dbFullName = string.Empty;
            // For an outputZipFileName of "report", the main package is written to "report.zip".
            string detailsZipFileName = outputZipFileName + ".zip";
            bool hasSizeOverLength = false;
            // With no current account, dbFullName stays empty and the package is built without a
            // database.
            if (SEMObjectManagementManager.Manager.CurrentAccount != null)
            {
                dbFullName = SEMObjectManagementManager.Manager.GetDBFullName(SEMObjectManagementManager.Manager.CurrentAccount);
            }

            if (!string.IsNullOrEmpty(dbFullName) && File.Exists(dbFullName))
            {
                FileInfo fileInfo = new FileInfo(dbFullName);
                // For example, a 25,000,000-byte file exceeds 20,971,520 and takes the
                // separate-zip branch; a file of exactly 20,971,520 bytes does not.
                hasSizeOverLength = (fileInfo.Length > MaxDBLength);
            }
            else
            {
                // A name pointing at no existing file is cleared, so the package call gets an
                // empty name rather than a missing path.
                dbFullName = string.Empty;
            }

            if (!hasSizeOverLength)
            {
                FeedbackManagement.Instance.GenerateFeedbackPackage(image, userInputInfo, dbFullName, detailsZipFileName);
            }
            else 
            {
                // The main package gets a null database name; the database is then copied into the
                // temp folder and deflated into a second archive.
                FeedbackManagement.Instance.GenerateFeedbackPackage(image, userInputInfo, null, detailsZipFileName);
                ProgressPercentage =0.5;
                string outputDatabaseZipFileName = outputZipFileName + "_[db].zip";
                ZipStorer dbZipStorer = ZipStorer.Create(outputZipFileName, string.Empty);
                string tempDbFile = System.IO.Path.Combine(LocationInstance.PathTemp, outputDatabaseZipFileName);
                // A leftover copy is removed first, because File.Copy without the overwrite flag
                // throws when the target already exists.
                if (File.Exists(tempDbFile))
                {
                    File.Delete(tempDbFile);
                }

                File.Copy(dbFullName, tempDbFile);
                dbZipStorer.AddFile(ZipStorer.Compression.Deflate, tempDbFile, System.IO.Path.GetFileName(tempDbFile), string.Empty);
                dbZipStorer.Close();
                // The temporary copy is deleted only after the archive is closed.
                File.Delete(tempDbFile);
            }
            // A value of 1 fills the bar to Maximum before Feedback_Activated closes the dialog.
            ProgressPercentage = 1;
        }

        private void UpdateProgressBarValue(object sender, EventArgs e)
        {
            // The fraction is scaled to the bar's range: with Maximum 100, 0.25 gives 25 and 0.5
            // gives 50, and the cast truncates toward zero.
            progressBar.Value = (int)(progressBar.Maximum * progressPercentage);
        }

        #endregion
    }
}
