/*
 * Shows an ad preview in an embedded browser and lets the user hover over three links to switch
 * between the PP, PPIM and Right preview engines. Callers push content through UpdateControl (a
 * whole ad) or UpdateControl2 (raw input values), and both paths end in DoUpdatePreview. While the
 * browser is still loading, DoUpdatePreview holds back at most one pending HTML string, which the
 * DocumentCompleted handler then shows. previewEngine starts null, so SetPreviewEngine or a link
 * hover must come before either update method.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using GarveRel.Shared.CultureChanger;
using GarveRel.Shared.Util;

namespace GarveRel.PhoenixManagementObjects.Design
{
    public partial class PhoenixAdPreview : UserControl
    {
        /// <summary>
        /// True from the moment DocumentText is assigned until a DocumentCompleted event finds no
        /// pending html.
        /// </summary>
        private bool isBusy;
        /// <summary>
        /// Holds only the newest pending text, so updates that arrive while the browser is loading
        /// overwrite each other and only the last one is shown.
        /// </summary>
        private string html;
        private readonly object syncRoot = new object();
        private PhoenixAd currentAd;
        private string[] currentValues;
        private PhoenixAdToPreviewBase previewEngine;

        [Browsable(false)]
        public bool AllOldPropertyIsNullOrEmpty { get; private set; }

        public PhoenixAdPreview()
        {
            InitializeComponent();
            SubscribeCultureChangedEvent();

            wbPreview.DocumentCompleted += new WebBrowserDocumentCompletedEventHandler(wbPreview_DocumentCompleted);
            // The same arrangement is repeated in CultureChangedHandler after resources are
            // reapplied.
            ControlUtil.ArrangeControlsHorizontalLocation(
                new Control[] { llbViewPP, labVerticalLineA, llbViewPPIM, labVerticalLineB, llbViewRight }, 5);
        }

        private void UnsubscribeCultureChangedEvent()
        {
            CultureChanger.Instance.cultureChanged -= CultureChangedHandler;
        }

        private void SubscribeCultureChangedEvent()
        {
            CultureChanger.Instance.cultureChanged += CultureChangedHandler;
        }

        private void CultureChangedHandler(object sender, CultureChangeEvent e)
        {
            CultureChanger.Instance.ApplyCultureToForm(this);
            // The three engine instances are cleared, and the control then falls back to the PP
            // engine and renders from currentValues.
            PhoenixAdToPPPreview.Instance = null;
            PhoenixAdToPPIMPreview.Instance = null;
            PhoenixAdToRightPreview.Instance = null;
            SwitchPreviewEngine(PhoenixAdToPPPreview.Instance);
            ControlUtil.ArrangeControlsHorizontalLocation(new Control[] { llbViewPP, labVerticalLineA, llbViewPPIM, labVerticalLineB, llbViewRight }, 5);
        }

        /// <summary>
        /// 实时预览生效的广告位置类型
        /// </summary>
        public PhoenixAdToPreviewBase PreviewEngine
        {
            get
            {
                return previewEngine;
            }
        }

        /// <summary>
        /// 当输入框的值发生改变时通过propertyValues更新预览框
        /// </summary>
        /// <param name="propertyValues">输入框的值</param>
        public void UpdateControl2(params string[] propertyValues)
        {
            // Kept so that a later engine switch can render these values again.
            currentValues = propertyValues;
            DoUpdatePreview(previewEngine.GetSEMObjectHTML(currentValues));
        }

        /// <summary>
        /// 当被编辑的广告发生变化时更新预览框
        /// </summary>
        /// <param name="ad">被编辑的广告</param>
        public void UpdateControl(PhoenixAd ad)
        {
            // Kept so that SwitchPreviewEngine can hand the same ad to a newly chosen engine.
            this.currentAd = ad;
            DoUpdatePreview(previewEngine.GetPhoenixObjectHTML(currentAd));
            AllOldPropertyIsNullOrEmpty = currentAd == null || !PhoenixObjectUtils.IncludeOldProperty(currentAd);
        }

        /// <summary>
        /// 根据广告位置特性加载相应的预览方式，当广告发生变化时一定要调用此方法
        /// </summary>
        public void SetPreviewEngine(PhoenixAdToPreviewBase phoenixAdToPreviewBase)
        {
            // Nothing is rendered here; only the engine and the link colours change. The type
            // checks below use exact type equality, so any other type, including a subclass,
            // highlights the PP link.
            previewEngine = phoenixAdToPreviewBase;
            if (previewEngine == null)
            {
                previewEngine = PhoenixAdToPPPreview.Instance;
                NormalizedViewControl(true, false, false);//将其设置为PP预览
                return;
            }
            Type type = previewEngine.GetType();
            if (type == typeof(PhoenixAdToPPIMPreview))
            {
                NormalizedViewControl(false, true, false);
            }
            else if (type == typeof(PhoenixAdToRightPreview))
            {
                NormalizedViewControl(false, false, true);
            }
            else
            {
                NormalizedViewControl(true, false, false);
            }
        }

        private void SwitchPreviewEngine(PhoenixAdToPreviewBase phoenixAdToPreviewBase)
        {
            previewEngine = phoenixAdToPreviewBase;
            // The returned HTML is discarded; only the HTML built from currentValues is displayed.
            previewEngine.GetPhoenixObjectHTML(currentAd);
            DoUpdatePreview(previewEngine.GetSEMObjectHTML(currentValues));
        }

        private void wbPreview_DocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
        {
            // Assigning pending html starts another load, and that load raises this event again.
            // The chain ends when nothing is pending, which clears isBusy. Example: updates A, B
            // and C arrive while A loads; C overwrites B, C is shown after A completes, and C's
            // completion clears isBusy.
            lock (syncRoot)
            {
                if (!string.IsNullOrEmpty(html))
                {
                    wbPreview.DocumentText = html;
                    html = string.Empty;
                }
                else
                {
                    isBusy = false;
                }
            }
        }

        private void DoUpdatePreview(string text)
        {
            lock (syncRoot)
            {
                // A busy browser only records the text, and the next DocumentCompleted picks it
                // up.
                if (isBusy)
                {
                    html = text;
                }
                else
                {
                    wbPreview.DocumentText = text;
                    isBusy = true;
                }
            }
        }

        private void llbViewPP_MouseEnter(object sender, EventArgs e)
        {
            SwitchPreviewEngine(PhoenixAdToPPPreview.Instance);
            NormalizedViewControl(true, false, false);
        }

        private void llbViewPPIM_MouseEnter(object sender, EventArgs e)
        {
            SwitchPreviewEngine(PhoenixAdToPPIMPreview.Instance);
            NormalizedViewControl(false, true, false);
        }

        private void llbViewRight_MouseEnter(object sender, EventArgs e)
        {
            SwitchPreviewEngine(PhoenixAdToRightPreview.Instance);
            NormalizedViewControl(false, false, true);
        }

        private void NormalizedViewControl(bool ppActived, bool ppimActived, bool rightActived)
        {
            // The active engine's link is drawn in Peru and the others in Blue.
            llbViewPP.LinkColor = ppActived ? Color.Peru : Color.Blue;
            llbViewPPIM.LinkColor = ppimActived ? Color.Peru : Color.Blue;
            llbViewRight.LinkColor = rightActived ? Color.Peru : Color.Blue;
        }



        #region Dispose

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            // Runs whether disposing is true or false, so the CultureChanger singleton stops
            // calling into this control.
            UnsubscribeCultureChangedEvent();
            base.Dispose(disposing);
        }

        #endregion
    }
}
