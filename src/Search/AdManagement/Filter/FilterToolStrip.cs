/*
 * Hosts a tool strip that paints through a FilterToolStripRender and takes its look from a
 * ToolStripStyle, looked up by name in the ThemeService's runtime theme. An optional
 * drawPhoenixStyle callback paints before the base paint, and ShowImageMargin is copied onto the
 * renderer.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using GarveRel.Search.Presentation.Controls;
using GarveRel.Search.Presentation;
using GarveRel.Search.Presentation.Styles;

namespace GarveRel.Search.AdManagement.Filter
{
    public sealed class FilterToolStrip : SageToolStrip
    {
        private string styleName;

        public Action<PaintEventArgs> drawPhoenixStyle;

        public FilterToolStrip()
        {
              // The renderer must exist before ShowImageMargin is set below, because that setter
              // writes through to it.
              this.renderer = new FilterToolStripRender();
              this.Renderer = renderer;
              // Null resolves to the ToolStrip style name, so construction loads that style from
              // the theme.
              this.StyleName = null;
              this.ShowImageMargin = true;
        }

        FilterToolStripRender renderer;

        protected override void OnPaint(PaintEventArgs e)
        {
            if (drawPhoenixStyle != null)
            {
                drawPhoenixStyle(e);
            }
            base.OnPaint(e);
        }

        private bool showImageMargin;

        [DefaultValue("ToolStrip")]
        public string StyleName
        {
            get
            {
                return this.styleName;
            }

            set
            {
                string name = string.IsNullOrEmpty(value) ? "ToolStrip" : value;
                // The theme lookup runs only when the resolved name changes; the first assignment
                // always differs because styleName starts out null.
                if (string.Compare(this.styleName, name) != 0)
                {
                    this.styleName = name;
                    this.ToolStripStyle = PresentationServiceContainer.GetService<ThemeService>().RuntimeTheme.GetStyle<ToolStripStyle>(this.styleName);

                }
            }
        }
         [DefaultValue(true)]
        public bool ShowImageMargin
        {
            get
            {
                return showImageMargin;
            }
            set
            {
                showImageMargin = value;
                ((FilterToolStripRender)renderer).ShowImageMargin = value;
                Invalidate();
            }

        }
    }
}
