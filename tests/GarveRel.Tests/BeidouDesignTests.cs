using System;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using GarveRel.Beidou.Design.EditTool.KR;
using Xunit;

namespace GarveRel.Tests
{
    public class BeidouDesignTests
    {
        private static void Click(Control control)
        {
            typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(control, new object[] { EventArgs.Empty });
        }

        // The gold-rush images come from GarveRel.Beidou.Design.Properties.Resources (.resx
        // embedded with preserialized bitmaps); picking the category greys its image and disables its link.
        [Fact]
        public void KeywordCategoryFilterReportsTheClickedCategoryAndMarksItCurrent()
        {
            var category = new BeidouKRCategory();
            KRCategory? reported = null;
            category.CategoryFilter = c => reported = c;
            category.Cate = 1;

            Click(FormReading.Field<Label>(category, "lblGoldRush"));

            Assert.Equal(KRCategory.GoldRush, reported);
            Assert.Equal(KRCategory.GoldRush, category.CurrentCategory);
            Assert.Same(FormReading.Field<Image>(category, "GoldRush_Disable"), FormReading.Field<PictureBox>(category, "picBoxGoldRush").Image);
            Assert.NotNull(FormReading.Field<Image>(category, "GoldRush_Disable"));
            Assert.False(FormReading.Field<Label>(category, "lblGoldRush").Enabled);
        }

        // The interest window's interest list (兴趣点) lists the program's interests, each with its sub-interests.
        [Fact]
        public void InterestSelectorListsTheInterestsToChoose()
        {
            using (var selector = new GarveRel.Beidou.Design.EditTool.InterestEditor.BeidouInterestSelector())
            {
                TreeView interests = FormReading.Field<TreeView>(selector, "interestTree");
                Assert.NotEmpty(interests.Nodes);
                Assert.Contains(interests.Nodes.Cast<TreeNode>(), node => node.Nodes.Count > 0);
            }
        }

        // Cate 1 offers only gold-rush and all; any value other than 0 or 1 hides the control.
        [Theory]
        [InlineData(0, true, true)]
        [InlineData(1, true, false)]
        [InlineData(2, false, false)]
        public void KeywordCategoryStateShowsTheOffersOfTheCate(int cate, bool visible, bool othersShown)
        {
            var form = new Form();
            var category = new BeidouKRCategory();
            form.Controls.Add(category);
            form.Show();
            try
            {
                category.Cate = cate;

                Assert.Equal(visible, category.Visible);
                if (visible)
                {
                    Assert.Equal(othersShown, FormReading.Field<Label>(category, "lblOthers").Visible);
                    Assert.Equal(KRCategory.All, category.CurrentCategory);
                }
            }
            finally
            {
                form.Close();
            }
        }

        [Theory]
        [InlineData("{Keyword:shoes} sale", false, "<u>shoes</u> sale")]
        [InlineData("{keyword:shoes} and {Keyword:bags}", true, "<u>shoes</u> and <u>bags</u>")]
        [InlineData("{keyword:shoes}", false, "{keyword:shoes}")]
        public void KeywordWildcardIsReplacedByItsDefaultText(string text, bool ignoreCase, string expected)
        {
            Assert.Equal(expected, GarveRel.Beidou.Design.BeidouSyntaxUtility.ReplaceWildcard(text, "<u>", "</u>", ignoreCase));
        }

        // The display-type text of an ad group names every flag it has, the newer ones too, in
        // the grid and the filter lists; bits no flag names show as the number.
        [Theory]
        [InlineData(GarveRel.Beidou.Entity.AdgroupDisplayTypes.None, "无")]
        [InlineData(GarveRel.Beidou.Entity.AdgroupDisplayTypes.Fix | GarveRel.Beidou.Entity.AdgroupDisplayTypes.Float, "固定+悬浮")]
        [InlineData(GarveRel.Beidou.Entity.AdgroupDisplayTypes.Patch | GarveRel.Beidou.Entity.AdgroupDisplayTypes.Mobile, "贴片+移动")]
        [InlineData((GarveRel.Beidou.Entity.AdgroupDisplayTypes)0x100, "256")]
        public void DisplayTypeTextNamesEveryFlag(GarveRel.Beidou.Entity.AdgroupDisplayTypes type, string expected)
        {
            Assert.Equal(expected, GarveRel.Beidou.Design.BeidouObjectUtils.GetDisplayType(type));
        }
    }
}
