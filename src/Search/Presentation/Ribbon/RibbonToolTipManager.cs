using System.Windows.Forms;

namespace GarveRel.Search.Presentation.Ribbon
{
    /// <summary>
    /// Shows the tooltips of the ribbon buttons. The texts come from the provider that the
    /// ribbon bar registers; at most one tooltip is open at a time.
    /// </summary>
    public class RibbonToolTipManager
    {
        private static readonly RibbonToolTipManager _manager = new RibbonToolTipManager();

        public static RibbonToolTipManager Manager
        {
            get { return _manager; }
        }

        private IRibbonToolTipProvider _provider;
        private ToolTip _toolTip;
        private Control _currentControl;

        private RibbonToolTipManager()
        {
        }

        /// <summary>
        /// Replaces the provider; null removes it, and then no tooltip is shown.
        /// </summary>
        public void SetRibbonToolTipProvider(IRibbonToolTipProvider provider)
        {
            RemoveToolTip();
            _provider = provider;
        }

        /// <summary>
        /// Shows the tooltip of the key under the control. Nothing is shown when no provider is
        /// set or the provider has no tooltip for the key.
        /// </summary>
        public void ShowToolTip(int iKey, Control control)
        {
            RemoveToolTip();
            RibbonToolTipInfo info;
            if (_provider == null || control == null || !_provider.TryGetToolTipInfo(iKey, out info) || info == null)
            {
                return;
            }

            if (_toolTip == null)
            {
                _toolTip = new ToolTip();
            }
            string text;
            if (info.ToolTipType != RibbonToolTipType.NormalToolTip)
            {
                // A ribbon tooltip (of any ribbon) shows the title as a heading above the
                // description.
                _toolTip.ToolTipTitle = info.Title ?? string.Empty;
                text = info.Description ?? string.Empty;
            }
            else
            {
                _toolTip.ToolTipTitle = string.Empty;
                text = string.IsNullOrEmpty(info.Description) ? info.Title : info.Title + "\n" + info.Description;
            }
            if (string.IsNullOrEmpty(text))
            {
                return;
            }
            _currentControl = control;
            _toolTip.Show(text, control, 0, control.Height + 2);
        }

        public void RemoveToolTip()
        {
            if (_toolTip != null && _currentControl != null)
            {
                if (!_currentControl.IsDisposed)
                {
                    _toolTip.Hide(_currentControl);
                }
            }
            _currentControl = null;
        }
    }
}
