/*
 * Shows a list of PluginElementCtrl rows inside a white, auto-scrolling panel framed by a light
 * blue border. Rows come from the list constructor or the PluginList setter, and LoadList copies
 * them into the panel's controls. The constructor's list is added only when Load fires, which also
 * sizes the panel from the client area, while the setter reloads at once.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace GarveRel.Search.AdManagement.Plugin.controls
{
    public class PluginListCtrl : UserControl
    {
        #region fileds
        List<PluginElementCtrl> pluginList = new List<PluginElementCtrl>();
        #endregion attributes

        #region consructor
        public PluginListCtrl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The list is kept by reference, not copied, and is shown only when Load runs.
        /// </summary>
        public PluginListCtrl(List<PluginElementCtrl> list)
        {
            InitializeComponent();
            pluginList = list;
        }
        #endregion consructor

        #region event

        #region PluginListCtrl_Load
        private void PluginListCtrl_Load(object sender, EventArgs e)
        {
            // The panel is inset by 1 pixel on every side so the border drawn in Paint stays
            // visible around it.
            pluginElemContainerPanel.Left = 1;
            pluginElemContainerPanel.Top = 1;
            // With the designer size of 319 by 221, the panel becomes 317 by 219, leaving one
            // pixel uncovered on each side.
            pluginElemContainerPanel.Width = this.ClientRectangle.Width - 2;
            pluginElemContainerPanel.Height = this.ClientRectangle.Height - 2;
            pluginElemContainerPanel.BackColor = Color.White;
            pluginElemContainerPanel.AutoScroll = true;
            LoadList();
        }
        #endregion PluginListCtrl_Load

        #region LoadList
        private void LoadList()
        {
            // The panel is cleared first, so an empty list leaves no controls of an earlier one.
            pluginElemContainerPanel.Controls.Clear();

            // Count is read directly, so a null list passed to the constructor or setter throws
            // here; only the getter replaces null.
            if (pluginList.Count <= 0)
            {
                return;
            }            

            // Rows are added in list order and keep their own Location, since the panel arranges
            // nothing; AutoScroll lets rows placed below the panel be reached.
            for (int i = 0; i < pluginList.Count; i++)
            {
                // Adding a control to the panel removes it from any previous parent.
                pluginElemContainerPanel.Controls.Add(pluginList[i]);
            }
        }
        #endregion LoadList

        #region PluginList
        public List<PluginElementCtrl> PluginList
        {
            get
            {
                // Null is replaced with an empty list so callers can add to it; rows added this
                // way appear only at the next LoadList, run by Load or the setter.
                if (pluginList == null)
                {
                    pluginList = new List<PluginElementCtrl>();
                }
                return pluginList;
            }
            set
            {
                // Assigning a list reloads the panel immediately, unlike the constructor.
                pluginList = value;
                LoadList();
            }
        }
        #endregion PluginList

        #region PluginListCtrl_Paint
        private void PluginListCtrl_Paint(object sender, PaintEventArgs e)
        {
            ControlPaint.DrawBorder(e.Graphics, ClientRectangle, ColorTranslator.FromHtml("#A8CCED"), ButtonBorderStyle.Solid);
        }
        #endregion PluginListCtrl_Paint
        #endregion event

        #region components
        private IContainer components;
        #endregion components

        #region Dispose()
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region ctrls
        private Panel pluginElemContainerPanel;
        #endregion ctrls

        #region InitializeComponent
        /// <summary>
        /// The panel location and size set here are overwritten in Load.
        /// </summary>
        private void InitializeComponent()
        {
            this.pluginElemContainerPanel = new System.Windows.Forms.Panel();
            this.SuspendLayout();
            // 
            // pluginElemContainerPanel
            // 
            this.pluginElemContainerPanel.Location = new System.Drawing.Point(34, 30);
            this.pluginElemContainerPanel.Name = "pluginElemContainerPanel";
            this.pluginElemContainerPanel.Size = new System.Drawing.Size(241, 135);
            this.pluginElemContainerPanel.TabIndex = 0;
            // 
            // PluginListCtrl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pluginElemContainerPanel);
            this.Name = "PluginListCtrl";
            this.Size = new System.Drawing.Size(319, 221);
            this.Load += new System.EventHandler(this.PluginListCtrl_Load);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.PluginListCtrl_Paint);
            this.ResumeLayout(false);

        }
        #endregion InitializeComponent
    }
}
