/*
 * Shows the installed plugins as a list of row controls, one per plugin, and lets the user enable,
 * disable or install plugins. On load, reloadList copies the plugin manager's list into this
 * form's own list, sorts enabled plugins above disabled ones and then by name, and builds one
 * PluginElementCtrl per entry; initControl then lays out the list and buttons. A row's click
 * toggles that plugin through PluginManager and rebuilds the whole list. The RowId of each row is
 * its index in the sorted local list, so that list must not change between building the rows and
 * handling a click.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using GarveRel.PluginManagement;
using GarveRel.PluginInterface;
using GarveRel.Search.AdManagement.Plugin.controls;
using GarveRel.Search.Presentation.Controls;
using GarveRel.Shared;

namespace GarveRel.Search.AdManagement.Plugin
{
    public class PluginManagementForm : SageForm
    {
        /// <summary>
        /// Local snapshot of the manager's plugins, sorted for display; row controls address it by
        /// index.
        /// </summary>
        private List<PluginInfo> pluginInfos;
        private IContainer components;
        /// <summary>
        /// Created on first read, so callers never see null; setPluginInfos relies on this to fill
        /// it the first time.
        /// </summary>
        public List<PluginInfo> PluginInfos
        {
            get {
                if (pluginInfos == null)
                {
                    pluginInfos = new List<PluginInfo>();
                }
                return pluginInfos;
            }
        }
        /// <summary>
        /// 插件列表
        /// </summary>
        private PluginListCtrl pluginListCtrl = new PluginListCtrl();
        #region 构造函数
        /// <summary>
        /// 构造函数主要实现window窗体相关布局
        /// </summary>
        public PluginManagementForm()
        {
            InitializeComponent();
        }
        /// <summary>
        /// 初始化window中的控件
        /// </summary>
        private void initControl()
        {
            // Replaces the fixed caption set in InitializeComponent with the localized one.
            this.Text = SR.PluginManagement;
            this.Width = 700;
            this.Height = 460;
            this.CenterToParent();

            //插件列表
            this.pluginListCtrl.Left = 11;
            this.pluginListCtrl.Top = 11;
            this.pluginListCtrl.Width = 671;
            this.pluginListCtrl.Height = 353;
            this.Controls.Add(this.pluginListCtrl);


            //关闭
            SageButton shutdownBtn = new SageButton();
            shutdownBtn.ExtraTextSize = new Size(4, 0);
            shutdownBtn.Text = SR.ShutDownWindow;
            shutdownBtn.Width = 100;
            // The close button sits 15 pixels below the list and is right-aligned with it: at the
            // unscaled sizes the list ends at 11 + 353 = 364 and 11 + 671 = 682, giving top 379
            // and left 582.
            shutdownBtn.Top = this.pluginListCtrl.Bottom + 15;
            shutdownBtn.Left = this.pluginListCtrl.Right - 100;
            shutdownBtn.AutoSize = false;
            shutdownBtn.Click += new System.EventHandler(this.shutdownBtn_Click);
            this.Controls.Add(shutdownBtn);

            // Install: PluginSupervisor installs a plugin from its folder; the list is reloaded when it closes.
            SageButton installBtn = new SageButton();
            installBtn.ExtraTextSize = new Size(4, 0);
            installBtn.Text = SR.InstallPlugin;
            installBtn.Width = 100;
            installBtn.Top = shutdownBtn.Top;
            // The install button is 110 to the left of the close button (its width 100 plus a
            // 10-pixel gap), so at unscaled sizes its left is 472.
            installBtn.Left = shutdownBtn.Left - 110;
            installBtn.AutoSize = false;
            installBtn.Click += (sender, e) => { new PluginSupervisor().ShowDialog(this); reloadList(); };
            this.Controls.Add(installBtn);

            // The list scales itself to the form's font when added (under Mono, where 宋体 is another font, it grows), so
            // the window is sized to hold it and the buttons below it.
            this.ClientSize = new Size(this.pluginListCtrl.Right + this.pluginListCtrl.Left, shutdownBtn.Bottom + 15);
            
        }
        #endregion


        /// <summary>
        /// window窗体装在时，创建列表
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void PluginManagementForm_Load(object sender, EventArgs e)
        {
            // Rows are built before the layout is set; this works because pluginListCtrl is
            // created as a field, before initControl adds it to the form.
            reloadList();
            initControl();
        }
        /// <summary>
        /// Rebuilds the list from the manager's current plugins; called on load, after install and
        /// after each toggle.
        /// </summary>
        private void reloadList()
        {
            setPluginInfos();

            // When no plugins are reported, nothing is sorted or generated and the list control is
            // left as it was.
            if (PluginInfos.Count > 0)
            {
                // Sorting the local copy leaves the manager's own list in its original order.
                pluginInfos.Sort(comparerPluginInfo);

                Action doAction = () => generatePluginList(pluginInfos);

                // The rebuild creates controls, so it is marshalled to the UI thread when
                // reloadList is reached from another thread, such as the TaskRunner action after a
                // toggle.
                if (this.InvokeRequired)
                {
                    this.Invoke(doAction);
                }
                else
                {
                    doAction();
                }
            }
        }
        /// <summary>
        /// Clears the existing snapshot, or creates it through PluginInfos on first use, then
        /// copies each of the manager's entries in order.
        /// </summary>
        private void setPluginInfos()
        {
            if (pluginInfos != null)
            {
                this.pluginInfos.Clear();
            }
            for (int i = 0; i < PluginManager.Instance.PluginInfos.Count; i++)
            {
                PluginInfos.Add(PluginManager.Instance.PluginInfos[i]);
            }
        }


        /// <summary>
        /// 插件控件代理程序，及时调用插件使之可用或禁用
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void pec_PluginClickHandler(object sender, OpEventArgs e)
        {
            // e.RowId is the row's index in the sorted list at the time it was built; a plugin in
            // any state other than Enabled or Disabled is left unchanged, but the list is still
            // reloaded.
            switch (pluginInfos[e.RowId].State)
            {
                case PluginState.Enabled:
                    {
                        PluginManager.Instance.DisablePlugin(pluginInfos[e.RowId].Id);
                        break;
                    }
                case PluginState.Disabled:
                    {
                        PluginManager.Instance.EnablePlugin(pluginInfos[e.RowId].Id);
                        break;
                    }
            }
            // The reload goes through TaskRunner, reporting 100 percent progress first; reloadList
            // itself handles running off the UI thread.
            TaskRunner.TaskRunnerInstance.RunAction(() => 
            {
                TaskRunner.TaskRunnerInstance.ReportProgress(null, 100);
                reloadList();
            }, false, true, true);
        }
        /// <summary>
        /// “关闭”按钮响应程序，点击关闭窗口
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void shutdownBtn_Click(object sender, EventArgs e)
        {
            this.Close();
        }
        /// <summary>
        /// 生成插件元素
        /// </summary>
        private void generatePluginList(List<PluginInfo> pInfos)
        {
            List<PluginElementCtrl> plugins = new List<PluginElementCtrl>();

            int count = pInfos.Count;
            int top = 1;
            // With more than five plugins the rows are 16 pixels narrower; six rows would start at
            // 1, 71, 141, 211, 281 and 351, reaching the bottom of the 353-pixel list.
            int width = count > 5 ? 650 : 666;
            for (int i = 0; i < count; i++)
            {
                // Reads this.PluginInfos rather than pInfos; reloadList passes that same list, so
                // the two match.
                PluginInfo info = this.PluginInfos[i];

                PluginElementCtrl element = new PluginElementCtrl();

                element.Left = 1;
                element.Top = top;
                element.Width = width;
                element.pName = info.Name;
                element.Version = info.Version;
                element.Desc = info.Description;
                element.RowId = i; //为载入插件列表控件准备，根据RowId调用不同插件
                element.PlgState = info.State;
                if (info.Icon != null)
                {
                    // The icon is redrawn at 32×32 whatever its original size.
                    element.Image = new Bitmap(info.Icon, 32, 32);
                }
                // Every row reports clicks to the same handler, which tells rows apart by RowId.
                element.PluginClickHandler += new EventHandler<OpEventArgs>(pec_PluginClickHandler);
                plugins.Add(element);
                top += 70;
            }
            this.pluginListCtrl.PluginList = plugins;
        }
        /// <summary>
        /// 对插件列表重排序，把启用的置于禁用的上方
        /// </summary>
        /// <param name="p1"></param>
        /// <param name="p2"></param>
        private int comparerPluginInfo(PluginInfo p1, PluginInfo p2)
        {
            if (p1.State == PluginState.Enabled && p2.State == PluginState.Disabled)
            {
                return -1;
            }
            else if (p1.State == PluginState.Disabled && p2.State == PluginState.Enabled)
            {
                return 1;
            }
            else
            {
                string p1Name = p1.Name;
                string p2Name = p2.Name;
                return string.Compare(p1Name, p2Name);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Sets the fixed window style, the 宋体 9-point font used for autoscaling and the Load
        /// handler that drives the reload and layout.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(PluginManagementForm));
            this.SuspendLayout();
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(674, 428);
            this.Font = new Font("宋体", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "PluginManagementForm";
            this.ShowInTaskbar = false;
            this.Text = "管理插件";
            this.Load += new System.EventHandler(this.PluginManagementForm_Load);
            this.ResumeLayout(false);
        }

    }
    /// <summary>
    /// 事件关联参数：EventArgs条件以及相应插件在插件列表的ID【不唯一】
    /// </summary>
    public class OpEventArgs : EventArgs
    {
        /// <summary>
        /// The wrapped event arguments from the control that raised the click.
        /// </summary>
        public EventArgs e;
        /// <summary>
        /// Index into the form's sorted plugin list; it is only meaningful until the list is
        /// rebuilt.
        /// </summary>
        private int rowId;
        public OpEventArgs(EventArgs ea, int row)
        {
            this.e = ea;
            this.rowId = row;
        }
        //generate Get/Set things.
        public int RowId
        {       
            set
            {
                rowId = value;
            }
            get
            {
                return rowId;
            }
        }
    }
}
