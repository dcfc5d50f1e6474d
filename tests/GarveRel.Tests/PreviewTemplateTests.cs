using System.Resources;
using GarveRel.SEMObjects.Design;
using Xunit;

namespace GarveRel.Tests
{
    public class PreviewTemplateTests
    {
        // Texts put into preview and export pages: markup characters become named entities,
        // everything else (including Chinese text) passes unchanged; null gives an empty string.
        [Theory]
        [InlineData("a<b>&\"c\"", "a&lt;b&gt;&amp;&quot;c&quot;")]
        [InlineData("鲜花 {关键词} 'x'", "鲜花 {关键词} 'x'")]
        [InlineData(null, "")]
        public void TranslationNamedEntity_EncodesMarkupCharacters(string text, string expected)
        {
            Assert.Equal(expected, HTMLTranslation.TranslationNamedEntity(text));
        }

        // A template absent from the resources is reported with its name.
        [Fact]
        public void GetResourceFormatString_AbsentTemplateNamesIt()
        {
            var ex = Assert.Throws<MissingManifestResourceException>(() =>
                TemplateUtils.GetResourceFormatString(typeof(HTMLTranslation).Assembly, "GarveRel.NoSuch_Template_Source.htm"));
            Assert.Contains("GarveRel.NoSuch_Template_Source.htm", ex.Message);
        }
    }
}
