/*
 * Lets the user choose whether keywords go to a local file or into an account, and for an account,
 * which campaign and ad group receive them. Construction builds the account list from the current
 * user's children, fills the combo box with a placeholder entry followed by those accounts, and
 * selects the first account, which loads its campaigns into an embedded selection control. Every
 * change of mode or account, and every change reported by the selection control, calls RefreshUI
 * so the host can re-read ReadyForExport. Combo box index n always maps to accounts[n - 1],
 * because index 0 is the placeholder.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using GarveRel.PhoenixManagementObjects.Design.KT.Import;
using GarveRel.PhoenixManagementObjects.KT;
using GarveRel.SEMObjectManagement;
using GarveRel.SEMObjectManagement.KT;
using GarveRel.SEMObjectManagement.KT.Service;
using GarveRel.SEMObjects;
using System.Threading;
using GarveRel.Shared.CultureChanger;
using static GarveRel.Shared.TaskRunner;
using TaskRunner = GarveRel.Shared.TaskRunner;

namespace GarveRel.PhoenixManagementObjects.Design.KT.Export
{
    public partial class ExportKeywordsOption : UserControl
    {
        #region Constructors
        public ExportKeywordsOption()
        {
            InitializeComponent();
            // Runs after InitializeComponent because it uses the designer-created radio buttons,
            // combo box and label.
            InitControl();
        }
        #endregion

        #region Method

        private void InitControl()
        {
            exportInfoLbl.Text = String.Format(exportInfo, 0);
            // The selection control must exist before InitAccountComboBox, which enables it and
            // reloads its campaigns.
            InitCampaignAndAdgroupSelCtrl();
            InitAccountComboBox();
            // File export is the starting mode, so the account widgets are disabled here,
            // overriding the enabled state InitAccountComboBox may have set.
            exportToFileRatioBtn.Checked = true;
            accountComboBox.Enabled = false;
            campAdSelCtrl.Enabled = false;
            exportToAccountRadioBtn.Click += (a, c) =>
            {
                accountComboBox.Enabled = true;
                // The campaign selector is usable only when a real account is chosen, not the
                // placeholder at index 0.
                campAdSelCtrl.Enabled = accountComboBox.SelectedIndex > 0;
                OnRefreshUI();
            };
            
            exportToFileRatioBtn.Click += (a, c) =>
                {
                    accountComboBox.Enabled = false;
                    campAdSelCtrl.Enabled = false;
                    OnRefreshUI();
                };
            // This handler is attached after InitAccountComboBox has set the initial selection, so
            // that first selection does not load campaigns a second time.
            accountComboBox.SelectedIndexChanged += (a, c) =>
                                                    	{
                                                    		// Index 0 is the placeholder, so passing nulls
                                                    		// clears the campaign selector instead of loading.
                                                    		if (accountComboBox.SelectedIndex > 0)
                                                    		{
                                                    			campAdSelCtrl.Enabled = true;
                                                    			DoReloadCampaigns();
                                                    		}
                                                    		else
                                                    		{
                                                    			campAdSelCtrl.Enabled = false;
                                                    			campAdSelCtrl.ReLoadCampaigns(null, null);
                                                    		}
                                                    		OnRefreshUI();
                                                    	};
        }
        private void InitAccountComboBox()
        {
            // GetAllAccounts appends to the accounts list, and this runs once from the
            // constructor.
            GetAllAccounts();
            accountComboBox.Items.Clear();
            // The placeholder takes index 0, so each account sits one index after its position in
            // accounts.
            accountComboBox.Items.Add(SR.KT_Selected_Account);
            foreach (var account in accounts)
                accountComboBox.Items.Add(account.Name);
            if (accounts.Count > 0)
            {
                // With two accounts A and B the items are [placeholder, A, B], and index 1 selects
                // A, which is accounts[0].
                accountComboBox.SelectedIndex = 1;
                campAdSelCtrl.Enabled = true;
                DoReloadCampaigns();
            }
            else
            {
                campAdSelCtrl.Enabled = false;
                accountComboBox.SelectedIndex = 0;
            }
        }
        private void InitCampaignAndAdgroupSelCtrl()
        {
            // Placed at fixed coordinates, and its NeedRefreshUI callback forwards its own changes
            // to RefreshUI.
            campAdSelCtrl = new CampaignAdGroupSelectionCtrl(null, true);
            campAdSelCtrl.Location = new Point(40, 105);
            campAdSelCtrl.NeedRefreshUI = OnRefreshUI;
            Controls.Add(campAdSelCtrl);
        }

        public void SetExportInfo(int keywordsCount)
        {
            // keywordsCount fills the {0} slot of the resource format string, and the constructor
            // first shows it with 0.
            exportInfoLbl.Text = String.Format(exportInfo, keywordsCount);
        }
        #endregion

        #region Inherit

        protected override void OnPaint(PaintEventArgs e)
        {
            var graphics = e.Graphics;
            var r = Bounds;
            // One pixel is taken off the width and height so the right and bottom edges of the
            // border are drawn inside the control.
            Rectangle rectangle = new Rectangle(r.Location, new Size(Bounds.Width - 1, Bounds.Height - 1));
            Pen pen = new Pen(new SolidBrush(Color.FromArgb(168, 204, 237)));
            Pen dottedPen = new Pen(Color.FromArgb(204, 204, 204), 1.0f)
            {
                DashStyle = DashStyle.Dot
            };
            graphics.DrawRectangle(pen, rectangle);
            // A solid line spans the width at y = 30, and the dotted line at y = 70 is inset 10
            // pixels on each side.
            graphics.DrawLine(pen, new Point(0, 30), new Point(Width, 30));
            graphics.DrawLine(dottedPen, new Point(10, 70), new Point(Width - 10, 70));
            base.OnPaint(e);
        }

        #endregion

        #region Field
        private CampaignAdGroupSelectionCtrl campAdSelCtrl;
        private List<SEMObjectBase> accounts = new List<SEMObjectBase>();
        private string exportInfo = SR.KT_Export_Keywords_Info;

        #endregion

        #region Property
        //是否导出到本地
        public bool IsExportToFile
        {
            get
            {
                return exportToFileRatioBtn.Checked;
            }
        }
        public SEMObjectBase SelectedAccount
        {
            get
            {
                // The placeholder means no account, so null is returned.
                if (accountComboBox.SelectedIndex == 0)
                    return null;
                // For example, index 2 returns accounts[1].
                return accounts[accountComboBox.SelectedIndex - 1];
            }
        }

        public bool ReadyForExport
        {
            get
            {
                // File export needs no account or campaign, so it is always ready.
                if (IsExportToFile)
                    return true;
                // Account export needs both a real account and readiness reported by the campaign
                // selector.
                return SelectedAccount != null && campAdSelCtrl.ReadyForExport;
            }
        }

        #endregion

        #region Method

        private void GetAllAccounts()
        {
            var users = SEMObjectManagementManager.Manager.GetAllUsers();
            if (users != null)
            {
                foreach (var user in users)
                {
                    // Only the children of users whose ID matches the current user are added, and
                    // if several users match, all of their children are appended.
                    if (user.ID == KTObjectManagementManager.Manager.CurrentUser.ID)
                    {
                        accounts.AddRange(user.Children);
                    }
                }
            }
        }

        public void GetSelectedCampAdGroup(out SEMObjectBase camp,out SEMObjectBase adgroup)
        {
            campAdSelCtrl.GetSelectedCampAdGroup(out camp, out adgroup);
        }

        private void OnRefreshUI()
        {
            if (RefreshUI != null)
            {
                RefreshUI();
            }
        }

        /// <summary>
        /// The host assigns this delegate, and it may stay null, which is why OnRefreshUI checks it
        /// first.
        /// </summary>
        public Action RefreshUI;

        

        private void DoReloadCampaigns()
        {
            // The caller blocks on this event until the action's finally block sets it, so the
            // method returns only after the reload has finished or thrown.
            var autoLoadEvent = new AutoResetEvent(false);
            Action action = () =>
            {
                try
                {
                    // The thread running the action takes the application's chosen culture, so
                    // localized text it produces matches the UI.
                    Thread.CurrentThread.CurrentUICulture =Thread.CurrentThread.CurrentCulture= CultureChanger.CurrentCultureInfo;
                    TaskRunner.TaskRunnerInstance.BeginAllProgressTasks();
                    TaskRunner.TaskRunnerInstance.BeginNewLevelProgressTask();
                    // The 0.3 share of progress is completed at once, and the 0.7 share closes
                    // after the campaigns are loaded.
                    TaskRunner.TaskRunnerInstance.EndProgressTask(TaskRunner.TaskRunnerInstance.AddProgressTask(0.3));
                    var task = TaskRunner.TaskRunnerInstance.AddProgressTask(0.7);
                    var dataService = new EditorDataService(SelectedAccount as SEMAccountBase);
                    // The flag is set before GetAllCampaigns(false) is called on the selected
                    // account.
                    dataService.NeverFetchFromServer = true;
                    campAdSelCtrl.ReLoadCampaigns(SelectedAccount, dataService.GetAllCampaigns(false));
                    TaskRunner.TaskRunnerInstance.EndProgressTask(task);
                    TaskRunner.TaskRunnerInstance.EndNewLevelProgressTask();
                    TaskRunner.TaskRunnerInstance.EndAllProgressTasks();
                }
                catch
                {
                }
                finally
                {
                    autoLoadEvent.Set();
                }
            };
            TaskRunner.TaskRunnerInstance.RunAction2(action, false, true, SR.KT_Getting_Account_Details, 0,true);
            autoLoadEvent.WaitOne();
        }

        #endregion
    }
}
