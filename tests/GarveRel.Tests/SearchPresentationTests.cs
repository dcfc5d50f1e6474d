/*
 * Exercises the ribbon layouts, buttons, style colours, theme, tool strip renderer, grayscale
 * drawing and tree node measuring by checking their results against fixed numbers. Small nested
 * subclasses expose protected members such as OnClick, the mouse handlers, OnPaint and
 * GetStyleColor so the tests can call them directly. The bar tests share GroupOfTwoLargeButtons,
 * whose groups are each 97 pixels wide. They also turn animation off so that each click moves the
 * offset before the asserts run.
 */
using System;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using GarveRel.Search.Presentation;
using GarveRel.Search.Presentation.Controls;
using GarveRel.Search.Presentation.Ribbon;
using GarveRel.Search.Presentation.Styles;
using Xunit;

namespace GarveRel.Tests
{
    public class SearchPresentationTests
    {
        // With no text, a large button hints 40x75 and a small one 25x6 (its margins only).
        [Fact]
        public void GroupLayoutStacksThreeSmallButtonsPerColumnAndLargeButtonsCloseTheColumn()
        {
            // The buttons are added in column order: one large, four smalls, then a large, so the
            // fourth small has to open a second column.
            var large1 = new RibbonButtonLarge();
            var smalls = new RibbonButtonSmall[4];
            var layout = new RibbonGroupLayout();
            layout.AddRibbonBtn(large1);
            for (int i = 0; i < smalls.Length; i++)
            {
                smalls[i] = new RibbonButtonSmall();
                layout.AddRibbonBtn(smalls[i]);
            }
            var large2 = new RibbonButtonLarge();
            layout.AddRibbonBtn(large2);

            // AdjustSize runs before AdjustPosition, and the expected width is 6 left padding + 40
            // + 2 + 25 + 2 + 25 + 2 + 40 + 9 right padding = 151, with 2 between columns.
            layout.AdjustSize();
            layout.AdjustPosition(new Rectangle(10, 0, 200, 100));

            Assert.Equal(new Size(151, 100), layout.GetHintSize());
            // In a rectangle starting at x 10, the first button sits at 10 + 6 = 16, y 5, and the
            // small column starts at 16 + 40 + 2 = 58.
            Assert.Equal(new Point(16, 5), large1.Location);
            Assert.Equal(new Point(58, 5), smalls[0].Location);
            // Smalls in one column step down by 8, which is their height of 6 plus 2 spacing.
            Assert.Equal(new Point(58, 13), smalls[1].Location);
            Assert.Equal(new Point(58, 21), smalls[2].Location);
            // The fourth small opens a column at 58 + 25 + 2 = 85, and the closing large button
            // follows at 85 + 25 + 2 = 112.
            Assert.Equal(new Point(85, 5), smalls[3].Location);
            Assert.Equal(new Point(112, 5), large2.Location);
            Assert.Equal(new Size(40, 75), large2.Size);
        }

        [Fact]
        public void GroupLayoutLeavesHiddenButtonsOutAndLooseSpacingWidensTheGroup()
        {
            var a = new RibbonButtonLarge();
            var hidden = new RibbonButtonLarge { Visible = false };
            var b = new RibbonButtonLarge();
            var layout = new RibbonGroupLayout();
            layout.AddRibbonBtn(a);
            layout.AddRibbonBtn(hidden);
            layout.AddRibbonBtn(b);

            layout.AdjustSize();
            // The hidden button adds neither width nor a gap, so only one 2-pixel space separates
            // the two visible buttons.
            Assert.Equal(6 + 40 + 2 + 40 + 9, layout.GetHintSize().Width);

            // Loose spacing raises the gap between buttons from 2 to 5, which widens the hint by
            // 3.
            layout.SetLooseSpacing(true);
            layout.AdjustSize();
            Assert.Equal(6 + 40 + 5 + 40 + 9, layout.GetHintSize().Width);
        }

        /// <summary>
        /// Serves as the bar's left or right move button: it is 15 wide, and Click raises OnClick
        /// so a test can scroll without a mouse.
        /// </summary>
        private class ClickablePanel : Panel
        {
            public ClickablePanel() { Width = 15; }
            public new void Click() { OnClick(EventArgs.Empty); }
        }

        /// <summary>
        /// Builds a group of two default large buttons, 97 wide, and hands back the first button so
        /// a test can read where the group landed.
        /// </summary>
        private static RibbonGroupLayout GroupOfTwoLargeButtons(out RibbonButtonLarge first)
        {
            var layout = new RibbonGroupLayout();
            first = new RibbonButtonLarge();
            layout.AddRibbonBtn(first);
            layout.AddRibbonBtn(new RibbonButtonLarge());
            return layout; // 6 + 40 + 2 + 40 + 9 = 97 wide
        }

        [Fact]
        public void BarLayoutShowsTheMoveButtonsOnlyWhenTheGroupsOverflow()
        {
            var left = new ClickablePanel();
            var right = new ClickablePanel();
            var bar = new RibbonBarLayout(left, right) { UseAnimatedMoving = false };
            RibbonButtonLarge first;
            bar.AddGroupLayout(GroupOfTwoLargeButtons(out first));
            bar.AddGroupLayout(GroupOfTwoLargeButtons(out first));

            // Two groups need 194 pixels, so in 300 neither move button shows. In 150 they
            // overflow, but at offset 0 only the right button appears.
            bar.AdjustPosition(new Rectangle(0, 0, 300, 100));
            Assert.False(left.Visible);
            Assert.False(right.Visible);

            bar.AdjustPosition(new Rectangle(0, 0, 150, 100));
            Assert.False(left.Visible);
            Assert.True(right.Visible);
        }

        [Fact]
        public void BarLayoutScrollsByPixelsAndStopsWithTheLastGroupAtTheRightEdge()
        {
            var left = new ClickablePanel();
            var right = new ClickablePanel();
            var bar = new RibbonBarLayout(left, right) { UseAnimatedMoving = false };
            RibbonButtonLarge first, second, third;
            bar.AddGroupLayout(GroupOfTwoLargeButtons(out first));
            bar.AddGroupLayout(GroupOfTwoLargeButtons(out second));
            bar.AddGroupLayout(GroupOfTwoLargeButtons(out third));
            bar.AdjustPosition(new Rectangle(0, 0, 150, 100));

            right.Click(); // offset 70; the groups start after the 15-wide left button
            // The first group sits at -70 + 15 + 6 = -49, partly scrolled out, so both directions
            // can now move.
            Assert.Equal(-70 + 15 + 6, first.Left);
            Assert.True(left.Visible);
            Assert.True(right.Visible);

            right.Click(); right.Click(); // 210 would leave room on the right: pulled back to 291 - (150 - 15) = 156
            // At offset 156 the third group starts at -156 + 15 + 194 + 6 = 59, and with nothing
            // beyond it the right button hides.
            Assert.Equal(-156 + 15 + 2 * 97 + 6, third.Left);
            Assert.False(right.Visible);

            // Going back from 156 in steps of 70 gives 86, then 16, then a step that stops at 0,
            // which puts the first group back at its padding of 6.
            left.Click(); left.Click(); left.Click();
            Assert.Equal(6, first.Left);
            Assert.False(left.Visible);
        }

        [Fact]
        public void BarLayoutScrollsByWholeGroups()
        {
            var left = new ClickablePanel();
            var right = new ClickablePanel();
            // With MoveByPixcel false, each click moves by one whole group instead of 70 pixels.
            var bar = new RibbonBarLayout(left, right) { UseAnimatedMoving = false, MoveByPixcel = false };
            RibbonButtonLarge a, b, c;
            bar.AddGroupLayout(GroupOfTwoLargeButtons(out a));
            bar.AddGroupLayout(GroupOfTwoLargeButtons(out b));
            bar.AddGroupLayout(GroupOfTwoLargeButtons(out c));
            bar.AdjustPosition(new Rectangle(0, 0, 150, 100));

            right.Click();
            // The second group now starts where the first did at rest, at 15 + 6, so the offset is
            // one group width, 97.
            Assert.Equal(15 + 6, b.Left);
            Assert.True(left.Visible);
            Assert.True(right.Visible);

            right.Click();
            Assert.Equal(15 + 6, c.Left);
            // At offset 194 the last 97-wide group fits in the 135 pixels left after the left
            // button, so the right button hides.
            Assert.False(right.Visible);
        }

        private class TestButton : RibbonButtonLarge
        {
            /// <summary>
            /// Press raises mouse enter before mouse down, as a pointer would, and Release passes
            /// the up position that decides whether a click fires.
            /// </summary>
            public void Press(int x, int y) { OnMouseEnter(EventArgs.Empty); OnMouseDown(new MouseEventArgs(MouseButtons.Left, 1, x, y, 0)); }
            public void Release(int x, int y) { OnMouseUp(new MouseEventArgs(MouseButtons.Left, 1, x, y, 0)); }
        }

        [Fact]
        public void RibbonButtonClicksOnlyWhenReleasedOverItself()
        {
            var button = new TestButton();
            int clicks = 0;
            button.ButtonClick += (s, e) => clicks++;

            button.Press(5, 5);
            button.Release(5, 5);
            Assert.Equal(1, clicks);

            button.Press(5, 5);
            // Releasing at x 500, far outside the 40-wide button, counts no click even though the
            // press began on it.
            button.Release(500, 5);
            Assert.Equal(1, clicks);
        }

        private class HoveredSplitButton : RibbonSplitButtonLarge
        {
            /// <summary>
            /// Sets the protected hover index and paints onto a black bitmap, so any lit pixel
            /// shows as a nonzero red channel.
            /// </summary>
            public Bitmap PaintHovering(int index)
            {
                MouseHoverIndex = index;
                var bitmap = new Bitmap(Width, Height);
                using (Graphics g = Graphics.FromImage(bitmap))
                {
                    g.Clear(Color.Black);
                    OnPaint(new PaintEventArgs(g, ClientRectangle));
                }
                return bitmap;
            }
        }

        // The large split button's button is its icon band (top, index 1) and its menu the label and
        // triangle band (below, index 2): the band hovered is the one lit.
        [Fact]
        public void LargeSplitButtonLightsTheBandHovered()
        {
            using (var button = new HoveredSplitButton())
            using (Bitmap overButton = button.PaintHovering(1))
            using (Bitmap overMenu = button.PaintHovering(2))
            {
                // Row 18 falls in the icon band and row 60 in the label band of the 75-high
                // button.
                Assert.True(overButton.GetPixel(10, 18).R > 0);
                Assert.Equal(0, overButton.GetPixel(10, 60).R);
                Assert.True(overMenu.GetPixel(10, 60).R > 0);
                Assert.Equal(0, overMenu.GetPixel(10, 18).R);
            }
        }

        [Fact]
        public void ColorSuiteWritesOnlySetColoursAndReadsThemBack()
        {
            var suite = new StyleColorSuite
            {
                NormalColor = new StyleColor { BackgroundColor1 = Color.FromArgb(255, 1, 2, 3), TextColor = Color.Red },
                PressedCheckedColor = new StyleColor { BorderColor = Color.FromArgb(128, 10, 20, 30) },
            };
            var text = new StringBuilder();
            using (XmlWriter writer = XmlWriter.Create(text, new XmlWriterSettings { OmitXmlDeclaration = true }))
            {
                suite.WriteToXml(writer);
            }
            // HoveringColor was never set, so no element of that name may appear.
            Assert.DoesNotContain("HoveringColor", text.ToString());

            StyleColorSuite loaded;
            using (XmlReader reader = XmlReader.Create(new StringReader(text.ToString())))
            {
                // MoveToContent moves the reader onto the suite's root element before LoadFromXml
                // reads it.
                reader.MoveToContent();
                loaded = new StyleColorSuite().LoadFromXml(reader);
            }
            // The colours are compared by ToArgb because Color equality also weighs whether a
            // colour is named, so a colour rebuilt from ARGB values need not equal Color.Red
            // itself.
            Assert.Equal(Color.FromArgb(255, 1, 2, 3).ToArgb(), loaded.NormalColor.BackgroundColor1.ToArgb());
            Assert.Equal(Color.Red.ToArgb(), loaded.NormalColor.TextColor.ToArgb());
            Assert.Equal(Color.FromArgb(128, 10, 20, 30).ToArgb(), loaded.PressedCheckedColor.BorderColor.ToArgb());
            // An unset state loads as empty, yet one set state is enough to make the whole suite
            // non-empty.
            Assert.True(loaded.HoveringColor.IsEmpty);
            Assert.False(loaded.IsEmpty);
            Assert.True(StyleColorSuite.Empty.IsEmpty);
        }

        [Fact]
        public void ThemeServiceLoadsTheEmbeddedThemeOnce()
        {
            var service = new ThemeService();
            Theme theme = service.RuntimeTheme;
            // Repeated reads of RuntimeTheme return the same instance, so the embedded theme is
            // loaded once.
            Assert.Same(theme, service.RuntimeTheme);

            ToolStripStyle style = theme.GetStyle<ToolStripStyle>("EditorToolStrip");
            Assert.Equal("EditorToolStrip", style.Name);
            Assert.False(style.ButtonStyle.ColorSuite.HoveringColor.IsEmpty);
            Assert.False(style.MenuStyle.SeparatorColor.IsEmpty);
            // An unknown name, or a name held by a style of another type, gives an empty style
            // rather than null.
            Assert.True(theme.GetStyle<ToolStripStyle>("NoSuchStyle").IsEmpty);
            Assert.True(theme.GetStyle<ButtonStyle>("EditorToolStrip").IsEmpty);

            Assert.Equal(new Size(16, 16), theme.GetPixel16Image("Folder_16.png").Size);
            // Image names match regardless of case, and an unknown name gives index -1 and a null
            // image.
            Assert.True(theme.GetPixel16ImageIndex("folder_16.PNG") >= 0);
            Assert.Equal(-1, theme.GetPixel16ImageIndex("NoSuchImage.png"));
            Assert.Null(theme.GetPixel16Image("NoSuchImage.png"));
            Assert.Equal(new Size(32, 32), theme.GetPixel32Image("effect_analysis.png").Size);
            Assert.Equal(new Size(15, 14), theme.GetNonstandardImage("Validation_Error_15_14.png").Size);

            var other = new Theme("other");
            // SetTheme replaces the theme, and later reads return the new one.
            service.SetTheme(other);
            Assert.Same(other, service.RuntimeTheme);
        }

        private class ProbeRenderer : SageToolStripRenderer
        {
            /// <summary>
            /// Exposes the protected GetStyleColor so a test can see which state colour the
            /// renderer picks for an item.
            /// </summary>
            public StyleColor ColorOf(ToolStripItem item) { return GetStyleColor(item); }
        }

        [Fact]
        public void ToolStripRendererPicksTheColoursOfTheItemState()
        {
            ToolStripStyle style = new ThemeService().RuntimeTheme.GetStyle<ToolStripStyle>("EditorToolStrip");
            var renderer = new ProbeRenderer { ToolStripStyle = style };

            var disabledMenu = new ToolStripMenuItem("m") { Enabled = false };
            // A disabled menu item takes the menu's disabled text colour, a checked button the
            // checked colour, and a plain button the normal colour.
            Assert.Equal(style.MenuStyle.DisabledMenuItemStyle.TextColor, renderer.ColorOf(disabledMenu).TextColor);
            var checkedButton = new ToolStripButton("b") { Checked = true };
            Assert.Equal(style.ButtonStyle.ColorSuite.CheckedColor.BackgroundColor1, renderer.ColorOf(checkedButton).BackgroundColor1);
            Assert.Equal(style.ButtonStyle.ColorSuite.NormalColor.TextColor, renderer.ColorOf(new ToolStripButton("n")).TextColor);

            // Red count labels change the renderer's copy only, not the theme's style.
            renderer.setCountRed(true);
            Assert.Equal(Color.Red, renderer.ColorOf(new ToolStripLabel("l")).TextColor);
            Assert.NotEqual(Color.Red, style.BackgroundStyleColor.TextColor);
            Assert.NotEqual(Color.Red, renderer.ColorOf(new SameStyleToolStripLabel()).TextColor);
        }

        [Fact]
        public void GrayscaleKeepsLuminanceAndAlpha()
        {
            // A 2x2 source filled with one opaque colour makes every target pixel alike, so
            // checking one pixel is enough.
            using (var source = new Bitmap(2, 2))
            using (var target = new Bitmap(2, 2))
            {
                using (Graphics g = Graphics.FromImage(source))
                {
                    g.Clear(Color.FromArgb(255, 200, 100, 50));
                }
                using (Graphics g = Graphics.FromImage(target))
                {
                    GrayscaleImagesUtil.DrawImage(g, source, new Rectangle(0, 0, 2, 2));
                }
                Color c = target.GetPixel(1, 1);
                // The luma weights give 59.8 + 58.7 + 5.7 = 124.2, which truncates to 124, and the
                // ±2 range absorbs rounding in the drawing.
                int expected = (int)(200 * 0.299 + 100 * 0.587 + 50 * 0.114);
                Assert.Equal(255, c.A);
                Assert.InRange(c.R, expected - 2, expected + 2);
                Assert.Equal(c.R, c.G);
                Assert.Equal(c.G, c.B);
            }
        }

        // The template trees get and name their nodes before they are in the main window, whose
        // font is larger: a node measured then was drawn wrapped over the next ones.
        [Fact]
        public void ATreeNodeNamedBeforeTheTreeTookItsFormsFontIsMeasuredInThatFont()
        {
            var tree = new SageTreeView { Dock = DockStyle.Fill };
            TreeNode early = tree.Nodes.Add(string.Empty);
            early.Text = "GPS Recommend Template";
            using (var form = new SageForm())
            {
                form.Controls.Add(tree);
                // Show gives the tree a handle and the form's font, and TreeNode.Bounds is
                // measured only once the tree has a handle.
                form.Show();
                TreeNode late = tree.Nodes.Add("GPS Recommend Template");
                // Equal widths mean the early node was measured again in the form's font rather
                // than keeping its first size.
                Assert.Equal(late.Bounds.Width, early.Bounds.Width);
            }
        }
    }
}
