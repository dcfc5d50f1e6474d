using System;
using System.ComponentModel;
using System.Globalization;
using System.Resources;
using System.Threading;
using System.Windows.Forms;

namespace GarveRel.Shared.CultureChanger
{
    /// <summary>
    /// Holds the culture the editor runs in. Worker threads copy CurrentCultureInfo onto
    /// themselves; ApplyCulture switches it and tells every subscriber of cultureChanged, which
    /// then re-reads its texts (ApplyCultureToForm reloads a form's localized resources).
    /// </summary>
    public class CultureChanger
    {
        private static readonly object syncObj = new object();
        private static CultureChanger instance;
        private static CultureInfo currentCultureInfo;

        private CultureChanger()
        {
        }

        public static CultureChanger Instance
        {
            get
            {
                if (instance == null)
                {
                    lock (syncObj)
                    {
                        if (instance == null)
                            instance = new CultureChanger();
                    }
                }
                return instance;
            }
        }

        /// <summary>
        /// Until ApplyCulture is called this is the UI culture the process started with.
        /// </summary>
        public static CultureInfo CurrentCultureInfo
        {
            get
            {
                if (currentCultureInfo == null)
                {
                    currentCultureInfo = Thread.CurrentThread.CurrentUICulture;
                }
                return currentCultureInfo;
            }
        }

        public event CultureChangedEventHandler cultureChanged;

        /// <summary>
        /// Makes cultureInfo the editor's culture, on the calling thread and for the threads that
        /// start from now on, then raises cultureChanged.
        /// </summary>
        public void ApplyCulture(CultureInfo cultureInfo)
        {
            currentCultureInfo = cultureInfo;
            Thread.CurrentThread.CurrentCulture = cultureInfo;
            Thread.CurrentThread.CurrentUICulture = cultureInfo;
            Application.CurrentCulture = cultureInfo;

            CultureChangedEventHandler handler = this.cultureChanged;
            if (handler != null)
            {
                handler(this, new CultureChangeEvent(cultureInfo));
            }
        }

        /// <summary>
        /// Drops every subscriber of cultureChanged.
        /// </summary>
        public void ClearCultureEvent()
        {
            this.cultureChanged = null;
        }

        /// <summary>
        /// Reloads the localized resources of control (a form or user control with its own
        /// resources) and of its child controls and tool strip items for the current culture.
        /// A control without resources of its own is left as it is.
        /// </summary>
        public void ApplyCultureToForm(Control control)
        {
            ComponentResourceManager resources = new ComponentResourceManager(control.GetType());
            try
            {
                resources.ApplyResources(control, "$this", CurrentCultureInfo);
            }
            catch (MissingManifestResourceException)
            {
                return;
            }
            control.SuspendLayout();
            try
            {
                ApplyToChildren(resources, control);
            }
            finally
            {
                control.ResumeLayout(true);
            }
        }

        private static void ApplyToChildren(ComponentResourceManager resources, Control parent)
        {
            foreach (Control child in parent.Controls)
            {
                if (!string.IsNullOrEmpty(child.Name))
                {
                    resources.ApplyResources(child, child.Name, CurrentCultureInfo);
                }
                ToolStrip toolStrip = child as ToolStrip;
                if (toolStrip != null)
                {
                    ApplyToItems(resources, toolStrip.Items);
                }
                ApplyToChildren(resources, child);
            }
        }

        private static void ApplyToItems(ComponentResourceManager resources, ToolStripItemCollection items)
        {
            foreach (ToolStripItem item in items)
            {
                if (!string.IsNullOrEmpty(item.Name))
                {
                    resources.ApplyResources(item, item.Name, CurrentCultureInfo);
                }
                ToolStripDropDownItem dropDownItem = item as ToolStripDropDownItem;
                if (dropDownItem != null && dropDownItem.HasDropDownItems)
                {
                    ApplyToItems(resources, dropDownItem.DropDownItems);
                }
            }
        }
    }
}
