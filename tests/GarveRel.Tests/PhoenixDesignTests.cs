/*
 * Checks three pieces of the Phoenix design layer: a FormatBase subclass filling a preview
 * template, the KRG tab control switching, refusing and removing tabs, and the server status
 * colours, which are read by reflection. Each test builds its own objects and shares no state with
 * the others.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using GarveRel.PhoenixManagementObjects.Design.KR.KRG;
using GarveRel.Search.Presentation.EditorControl;
using GarveRel.SEMObjects.Design;
using Xunit;

namespace GarveRel.Tests
{
    public class PhoenixDesignTests
    {
        /// <summary>
        /// Supplies only the "title" and "hasOldAd" arguments; PrepareValues and TrimValues do
        /// nothing, so Format works on the values exactly as given.
        /// </summary>
        private sealed class TitleFormat : FormatBase
        {
            private readonly string title;

            public TitleFormat(string template, string title) : base(template)
            {
                this.title = title;
            }

            protected override void PrepareValues()
            {
            }

            protected override void TrimValues()
            {
            }

            protected override void FillFormatArgs(Dictionary<string, string> args)
            {
                // The title is HTML-escaped before it goes in, so "A<{des1}>" becomes
                // "A&lt;{des1}&gt;".
                AddElement(args, "title", HTMLTranslate(this.title));
                AddElement(args, "hasOldAd", "false");
            }
        }

        [Fact]
        public void PreviewTemplateFillsNamedPlaceholdersOnly()
        {
            // The template mixes the two named placeholders with script braces and an unknown
            // "{unknown}". The expected text shows that only named arguments are replaced, the
            // other braces stay as written, and the "{des1}" inside the inserted title is not
            // filled a second time.
            var format = new TitleFormat("<b>{title}</b><script>if (x) { var old = {hasOldAd}; } {unknown}</script>", "A<{des1}>");

            Assert.Equal("<b>A&lt;{des1}&gt;</b><script>if (x) { var old = false; } {unknown}</script>", format.Format());
        }

        [Fact]
        public void KRGTabsSwitchPagesUnlessTheSelectedTabRefusesAndRemovalSelectsTheTabBefore()
        {
            using (var control = new KRGTabControl())
            {
                var first = new EditorTab("first");
                var second = new EditorTab("second");
                var firstPage = new Panel();
                var secondPage = new Panel();
                control.Add(first, firstPage);
                control.Add(second, secondPage);

                // Selection starts on the first tab, so PerformSelect on the second must move the
                // selection, swap the style flags and hide the first page.
                control.SelectedTab = first;
                second.PerformSelect();
                Assert.Same(second, control.SelectedTab);
                Assert.True(second.IsSelectedStyle && !first.IsSelectedStyle);
                Assert.False(firstPage.Visible);

                // While the selected second tab cancels BeforeCancelSelected, selecting the first
                // tab is refused. The handler is detached afterwards so it plays no part in the
                // removal step.
                CancelEventHandler refuse = (s, e) => e.Cancel = true;
                second.BeforeCancelSelected += refuse;
                control.SelectedTab = first;
                Assert.Same(second, control.SelectedTab);
                second.BeforeCancelSelected -= refuse;

                // The removed tab was the selected one, so the selection falls back to the tab
                // before it.
                control.Remove(second);
                Assert.False(control.ContainsTab(second));
                Assert.Same(first, control.SelectedTab);
            }
        }

        // The server status colour: unpublished and failed (conflicting) entities do not look published.
        [Theory]
        [InlineData(GarveRel.SEMObjects.SEMObjectServerStatus.Nothing, "Publish")]
        [InlineData(GarveRel.SEMObjects.SEMObjectServerStatus.Unpublish, "Unpublish")]
        [InlineData(GarveRel.SEMObjects.SEMObjectServerStatus.Failed, "Conflict")]
        public void TheServerStatusColourTellsUnpublishedAndConflictingEntitiesApart(GarveRel.SEMObjects.SEMObjectServerStatus status, string colour)
        {
            // The colour type is looked up by its full name in the assembly that holds
            // KRGTabControl. Its static GetColor result must equal the static field named by the
            // colour argument.
            System.Type colours = typeof(KRGTabControl).Assembly.GetType("GarveRel.PhoenixManagementObjects.Design.ServerStatusColorDefinition");
            Assert.Equal(colours.GetField(colour).GetValue(null), colours.GetMethod("GetColor").Invoke(null, new object[] { status }));
        }
    }
}
