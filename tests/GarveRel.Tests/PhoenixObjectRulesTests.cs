/*
 * Each test calls one rule with inline cases and checks only whether it passes, or the number it
 * returns. Messages and their wording are not compared, so they can change without breaking these
 * tests. The keyword library test builds a tree by hand to see that validation both marks and
 * clears keywords.
 */
using GarveRel.PhoenixManagementObjects;
using GarveRel.PhoenixManagementObjects.Design;
using GarveRel.PhoenixManagementObjects.Design.Dashboard;
using GarveRel.PhoenixManagementObjects.KT;
using GarveRel.SEMObjectManagement.KT;
using GarveRel.SEMObjects;
using GarveRel.SEMObjects.Design;
using Xunit;

namespace GarveRel.Tests
{
    /// <summary>
    /// Rules of the Phoenix objects: negative keyword length, the parent a new object needs, the
    /// account budget range and the keyword library check.
    /// </summary>
    public class PhoenixObjectRulesTests
    {
        /// <summary>
        /// Cases: a CRLF-separated pair of short lines is accepted, and empty text is accepted. A
        /// line of 70 digits is flagged, and so is a long run of one repeated Chinese character.
        /// </summary>
        [Theory]
        [InlineData("shoes\r\ncheap shoes", false, false)]
        [InlineData("", true, false)]
        [InlineData("ok\n0123456789012345678901234567890123456789012345678901234567890123456789", true, true)]
        [InlineData("鞋鞋鞋鞋鞋鞋鞋鞋鞋鞋鞋鞋鞋鞋鞋鞋鞋鞋鞋鞋鞋鞋鞋鞋鞋鞋鞋鞋鞋鞋鞋鞋鞋", false, true)]
        public void NegativeKeywordOver64BytesIsRejected(string text, bool exact, bool hasError)
        {
            // Any non-empty message counts as an error; null or an empty string means the text was
            // accepted.
            Assert.Equal(hasError, !string.IsNullOrEmpty(PhoenixObjectUtils.TryGetPhoenixNegativeKeywordError(text, exact)));
        }

        [Theory]
        [InlineData(SEMObjectType.Account, SEMObjectType.OrderItem, 2)]
        [InlineData(SEMObjectType.AdGroup, SEMObjectType.OrderItem, 0)]
        [InlineData(SEMObjectType.AdGroup, SEMObjectType.Campaign, -2)]
        [InlineData(SEMObjectType.Campaign, SEMObjectType.AdGroup, 0)]
        public void NewObjectsParentLevelIsMeasuredFromTheCurrentParent(SEMObjectType parentType, SEMObjectType childType, int delta)
        {
            // Builds a default parent of the named type; any type other than Account or Campaign
            // becomes an ad group.
            SEMObjectBase parent = parentType == SEMObjectType.Account ? (SEMObjectBase)new PhoenixAccount()
                : parentType == SEMObjectType.Campaign ? (SEMObjectBase)new PhoenixCampaign() : new PhoenixAdGroup();
            // The signed result is compared as given. Account to OrderItem gives 2, AdGroup to
            // Campaign gives -2, and the two pairs where the parent holds that child directly give
            // 0.
            Assert.Equal(delta, SEMObjectDesignUtils.NeedSelectParent(parent, childType));
        }

        [Theory]
        [InlineData(1, "49.99", false)]
        [InlineData(1, "50", true)]
        [InlineData(2, "300", false)]
        [InlineData(2, "2100000", true)]
        [InlineData(0, "", true)]
        public void AccountBudgetMustLieInItsTypesRange(int budgetType, string text, bool valid)
        {
            double? budget;
            // Only whether an error comes back is checked. Type 1 starts at 50, type 2 rejects 300
            // and accepts 2100000, and type 0 accepts empty text.
            Assert.Equal(valid, AccountBudget.GetBudgetError(budgetType, text, out budget) == null);
        }

        [Fact]
        public void LibraryCheckMarksOverlongKeywordsAndClearsFixedOnes()
        {
            ALLKTCategory library = new ALLKTCategory();
            KTCategory category = new KTCategory();
            KTSecondCategory second = new KTSecondCategory { LoadStatus = LoadStatus.Completed };
            KTLocalKeyword good = new KTLocalKeyword { Keyword = "shoes" };
            // Two hundred characters, so this keyword fails the length check while "shoes" passes.
            KTLocalKeyword bad = new KTLocalKeyword { Keyword = new string('x', 200) };
            second.Children.Add(good);
            second.Children.Add(bad);
            category.Children.Add(second);
            library.Children.Add(category);

            // Validate returns how many keywords in the whole tree failed, here 1, and marks that
            // keyword.
            Assert.Equal(1, KTObjectValidation.Validate(library));
            Assert.True(bad.ObjectHasValidationError());
            Assert.False(good.ObjectHasValidationError());

            // After the keyword is fixed, a second Validate must return 0 and clear the mark, so
            // each run resets earlier results rather than only adding to them.
            bad.Keyword = "boots";
            Assert.Equal(0, KTObjectValidation.Validate(library));
            Assert.False(bad.ObjectHasValidationError());
        }
    }
}
