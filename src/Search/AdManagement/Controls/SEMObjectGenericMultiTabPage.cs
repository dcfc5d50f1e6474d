/*
 * Wraps several SEMObjectTabPageBase pages in one tab page, showing them in an
 * EditorMaterialSubTabControl below a thin colored strip. The tab control's Selected event points
 * CurrentPage at the chosen sub page and then raises SubTabSelected. The base class's page
 * operations and properties are forwarded to CurrentPage, with fixed fallbacks when it is null, so
 * callers can treat the wrapper as the page it shows. Its Text comes from a callback and is
 * recomputed on every culture change.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using System.Windows.Forms;
using GarveRel.Shared.CultureChanger;
using GarveRel.SEMObjects.Design;
using GarveRel.Search.AdManagement.Filter;
using GarveRel.Search.AdManagement;
using GarveRel.SEMObjects;

namespace GarveRel.Search.AdManagement.Controls
{
    internal class SEMObjectGenericMultiTabPage : SEMObjectTabPageBase
    {
        private  TabControl _tabControl;
        /// <summary>
        /// The sub page that operations and properties are forwarded to. It starts as the first sub
        /// page and becomes null if a selected tab is not a SEMObjectTabPageBase.
        /// </summary>
        public SEMObjectTabPageBase CurrentPage { get; private set; }
        private Func<string> _callbackText;

        #region SubTabPageSelected事件

        public event Action SubTabSelected;

        #endregion

        public SEMObjectGenericMultiTabPage(IEnumerable<SEMObjectTabPageBase> subTabPages, Func<string> callbackText)
        {
            // _subTabPages is declared further down, but its field initializer runs before this
            // body, so AddRange has a list to fill.
            _subTabPages.AddRange(subTabPages);
            _callbackText = callbackText;

            // InitTabControl needs _subTabPages already filled and sets CurrentPage from it; with
            // no sub pages, _subTabPages[0] throws ArgumentOutOfRangeException.
            UpdateText();
            InitTopLine();
            InitTabControl();
            SubscribeCultureChangedEvent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // The CultureChanger singleton holds this page through the handler, so
                // unsubscribing here stops a disposed page from receiving culture changes.
                UnsubscribeCultureChangedEvent();
            }

            base.Dispose(disposing);
        }


        private List<SEMObjectTabPageBase> _subTabPages = new List<SEMObjectTabPageBase>();

        private void InitTabControl()
        {
            _tabControl = new EditorMaterialSubTabControl();
            // Header height is 30 pixels; the sub pages become tabs in the order given.
            _tabControl.ItemSize = new Size(0, 30);
            _tabControl.Dock = DockStyle.Fill;
            _tabControl.Margin = new Padding(0);
            this.Controls.Add(_tabControl);

            _tabControl.Controls.AddRange(_subTabPages.ToArray());
            _tabControl.Selected += new TabControlEventHandler(_tabControl_Selected);
            CurrentPage = _subTabPages[0];
        }

        private void InitTopLine()
        {
            Label topLable = new Label()
            {
                BackColor = Color.FromArgb(255, 57, 88, 127),
                AutoSize = false,
                Height = 2,
                Width = DisplayRectangle.Width,
                Dock = DockStyle.Top
            };

            this.Controls.Add(topLable);
        }

        private void UnsubscribeCultureChangedEvent()
        {
            CultureChanger.Instance.cultureChanged -= new CultureChangedEventHandler(CultureChangedHandler);
        }

        private void SubscribeCultureChangedEvent()
        {
            CultureChanger.Instance.cultureChanged += new CultureChangedEventHandler(CultureChangedHandler);
        }

        private void CultureChangedHandler(object sender, CultureChangeEvent e)
        {
            UpdateText();
        }

        private void UpdateText()
        {
            // With no callback, Text keeps its current value.
            if (_callbackText != null)
            {
                this.Text = _callbackText();
            }
        }

        #region 事件处理

        void _tabControl_Selected(object sender, TabControlEventArgs e)
        {
            // CurrentPage is updated before SubTabSelected fires, so handlers reading CurrentPage
            // or the forwarded properties see the newly selected page.
            CurrentPage = e.TabPage as SEMObjectTabPageBase;
            if (SubTabSelected != null)
            {
                SubTabSelected();
            }
        }
        #endregion

        #region 基类方法实现
        /// <summary>
        /// Forwards to the sub page, whose own ActiveControl runs its one-time initialization. The
        /// base version is never called here, so this wrapper's empty Init methods never run.
        /// </summary>
        public override void ActiveControl()
        {
            
            if (CurrentPage != null)
            {
                CurrentPage.ActiveControl();
            }
        }

        /// <summary>
        /// The wrapper has no data or controls of its own; each sub page initializes itself when it
        /// is activated.
        /// </summary>
        protected override void InitData()
        {
        }

        protected override void InitLayOut()
        {
            //No Code
        }

        protected override void InitEvent()
        {
            //No Code
        }

        protected override void InitCommonControl()
        {
            //No Code
        }

        protected override void InitControl()
        {
            //No Code
        }

        public override void DisabledTabPage()
        {
            if (CurrentPage != null)
            {
                CurrentPage.DisabledTabPage();
            }
        }

        public override void AddSEMObject()
        {
            if (CurrentPage != null)
            {
                CurrentPage.AddSEMObject();
            }
        }

        public override void TabPageLeave()
        {
            if (CurrentPage != null)
            {
                CurrentPage.TabPageLeave();
            }
        }

        /// <summary>
        /// With no current page, the forwarded properties fall back to Unknown, BasicInfo or null.
        /// </summary>
        public override SEMObjectType PageType
        {
            get
            {
                if (CurrentPage != null)
                {
                    return CurrentPage.PageType;
                }
                else
                {
                    return SEMObjectType.Unknown;
                }
            }
        }

        public override SEMObjectDetailType PageDetailType
        {
            get
            {
                if (CurrentPage != null)
                {
                    return CurrentPage.PageDetailType;
                }
                else
                {
                    return SEMObjectDetailType.BasicInfo;
                }
            }
        }

        public override SEMObjectGridViewBase PageGridView
        {
            get
            {
                if (CurrentPage != null)
                {
                    return CurrentPage.PageGridView;
                }
                else
                {
                    return null;
                }
            }
        }

        public override SEMObjectEditorBase PageEditor
        {
            get
            {
                if (CurrentPage != null)
                {
                    return CurrentPage.PageEditor;
                }
                else
                {
                    return null;
                }
            }
        }

        public override SEMObjectToolStripBase PageToolStrip
        {
            get
            {
                if (CurrentPage != null)
                {
                    return CurrentPage.PageToolStrip;
                }
                else
                {
                    return null;
                }
            }
        }

        public override FilterItemTooStrip FilterItemsTooStrip
        {
            get
            {
                if (CurrentPage != null)
                {
                    return CurrentPage.FilterItemsTooStrip;
                }
                else
                {
                    return null;
                }
            }
        }

        public override bool TrySwitchToTabPage(SEMObjectType type)
        {
            // Matches on each sub page's PageType, which for a nested wrapper is the type of its
            // own current sub page; the first match is chosen.
            IEnumerable<SEMObjectTabPageBase> existedPages = _subTabPages.Where(page => page.PageType == type);

            if (existedPages.Count() > 0)
            {
                // Selecting a different tab raises Selected, which updates CurrentPage and fires
                // SubTabSelected.
                _tabControl.SelectTab(existedPages.First());
                return true;
            }

            return false;
        }

        /// <summary>
        /// Returns the sub page being shown rather than this wrapper, unlike the base, which
        /// returns itself.
        /// </summary>
        public override SEMObjectTabPageBase GetCurrentPage()
        {
            return CurrentPage;
        }
        #endregion
    }
}
