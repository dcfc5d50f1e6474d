/*
 * Renders an ad creative into HTML by splitting a template at each "<!--Section-->" marker into a
 * header, a current-ad section and a trailing part. The header and trailing part are copied into
 * valueSections unchanged. Each update re-renders only the middle section through the subclass's
 * GetAdPreviewCore, and ValueSectionToString joins the three values back together. Public entry
 * points accept a creative, six separate strings, or a params array that is first padded or cut to
 * six values.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GarveRel.Beidou.Entity;

namespace GarveRel.Beidou.Design.BaseControl.BeidouObjectToPreview
{
    public abstract class BeidouAdToPreviewBase : GarveRel.SEMObjects.Design.SEMObjectToHTMLBase
    {
        /// <summary>
        /// Capacity for the three section dictionaries; the keys below name the header, the
        /// trailing part and the ad section between them.
        /// </summary>
        protected const int SecCount = 3;
        protected const string SecHeader = "SecHeader";
        protected const string SecRest = "SecRest";
        protected const string SecCurTable = "SecCurTable";

        /// <summary>
        /// Static lock for subclass singletons, one object for this base class and every subclass.
        /// </summary>
        protected static readonly object singletonLock = new object();

        protected abstract string GetAdPreviewCore(string template, string title, string imgPath, string des1, string des2, string showURL, string linkURL);

        /// <summary>
        /// Holds the last normalised input of GetSEMObjectHTML; after EnsurePropertyValues it is
        /// PropertyValueCount long and contains no nulls.
        /// </summary>
        protected string[] allowabledPropertyValues;
        protected Dictionary<string, string> valueSections;

        protected virtual int PropertyValueCount { get { return 6; } }
        protected BeidouAdToPreviewBase()
        {
            // Reads templateSections, so that dictionary must already be filled when this
            // constructor body runs.
            EnsureValueSections();
        }
        public string GetBeidouObjectHTML(BeidouWordCreative semObj)
        {
            this.UpdateBeidouObjectHTML(semObj);
            return ValueSectionToString();
        }
        public string GetBeidouObjectHTML(string title, string imgPath, string des1, string des2, string showURL, string linkURL)
        {
            this.UpdateBeidouObjectHTML(title, imgPath, des1, des2, showURL, linkURL);
            return this.ValueSectionToString();
        }

        public string GetSEMObjectHTML(params string[] values)
        {
            EnsurePropertyValues(values);

            // Arguments map by position to title, image path, description 1, description 2, show
            // URL and link URL; with the values ("T", "img") the remaining four become empty
            // strings.
            int index = 0;
            return GetBeidouObjectHTML(
                                    allowabledPropertyValues[index++],
                                    allowabledPropertyValues[index++],
                                    allowabledPropertyValues[index++],
                                    allowabledPropertyValues[index++],
                                    allowabledPropertyValues[index++],
                                    allowabledPropertyValues[index++]
                                    );
        }

        public string GetCurrentAdPreview(BeidouWordCreative semObj)
        {
            if (semObj == null)
            {
                throw new ArgumentNullException();
            }
            // Renders straight from the section template without touching valueSections, and uses
            // the creative's ImageURI as the image path.
            return GetAdPreviewCore(this.templateSections[SecCurTable],
                                    GarveRel.SEMObjects.Design.HTMLTranslation.TranslationNamedEntity(semObj.Title),
                                    semObj.ImageURI,
                                    GarveRel.SEMObjects.Design.HTMLTranslation.TranslationNamedEntity(semObj.Description1),
                                    GarveRel.SEMObjects.Design.HTMLTranslation.TranslationNamedEntity(semObj.Description2),
                                    GarveRel.SEMObjects.Design.HTMLTranslation.TranslationNamedEntity(semObj.ShowUrl),
                                    GarveRel.SEMObjects.Design.HTMLTranslation.TranslationNamedEntity(semObj.LinkUrl));
        }

        protected void UpdateBeidouObjectHTML(BeidouWordCreative semObj)
        {
            // A null creative leaves the middle section rendered from empty values, so the output
            // is the header, an empty ad and the rest.
            if (semObj == null)
            {
                BuildBlankAdPreview(false);
                BuildBlankAdPreview(true);
                BuildDefView(false, false);
                return;
            }
            BuildAdPreview(false, semObj.Title, semObj.ImageFullName, semObj.Description1, semObj.Description2, semObj.ShowUrl, semObj.LinkUrl);
        }


        protected void UpdateBeidouObjectHTML(string title, string imgPath, string des1, string des2, string showURL, string linkURL)
        {
            BuildAdPreview(false, title, imgPath, des1, des2, showURL, linkURL);
        }

        protected void BuildBlankAdPreview(bool isOldTab)
        {
            BuildAdPreview(isOldTab, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty);
        }

        protected void BuildAdPreview(bool isOldTab, string title, string imgPath, string des1, string des2, string showURL, string linkURL)
        {
            string sectionName = SecCurTable;
            // Every text value except the image path goes through
            // HTMLTranslation.TranslationNamedEntity before insertion, and the result replaces
            // only the SecCurTable value.
            valueSections[sectionName] = GetAdPreviewCore(this.templateSections[sectionName],
                                                          GarveRel.SEMObjects.Design.HTMLTranslation.TranslationNamedEntity(title),
                                                          imgPath,
                                                          GarveRel.SEMObjects.Design.HTMLTranslation.TranslationNamedEntity(des1),
                                                          GarveRel.SEMObjects.Design.HTMLTranslation.TranslationNamedEntity(des2),
                                                          GarveRel.SEMObjects.Design.HTMLTranslation.TranslationNamedEntity(showURL),
                                                          GarveRel.SEMObjects.Design.HTMLTranslation.TranslationNamedEntity(linkURL));
        }

        protected string GetBlankAdPreview(string template)
        {
            return GetAdPreviewCore(template, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty);
        }

        protected virtual void EnsureValueSections()
        {
            // The middle value stays empty until the first build. ValueSectionToString relies on
            // these entries being enumerated in the order they were added: header, current ad,
            // rest.
            this.valueSections = new Dictionary<string, string>(BeidouAdToPreviewBase.SecCount);
            valueSections.Add(SecHeader, this.templateSections[SecHeader]);
            valueSections.Add(SecCurTable, string.Empty);
            // The rest section is the template's trailing part, output as it is.
            valueSections.Add(SecRest, this.templateSections[SecRest]);
        }

        protected virtual void EnsurePropertyValues(string[] propertyValues)
        {
            // Builds a new array on each call. Values beyond PropertyValueCount are ignored, and
            // missing values and nulls become empty strings; for eight inputs, only the first six
            // are copied.
            this.allowabledPropertyValues = new string[PropertyValueCount];
            if (propertyValues != null && propertyValues.Length != 0)
            {
                if (propertyValues.Length <= PropertyValueCount)
                {
                    propertyValues.CopyTo(this.allowabledPropertyValues, 0);
                }
                else
                {
                    Array.Copy(propertyValues, this.allowabledPropertyValues, PropertyValueCount);
                }
            }
            for (int i = 0; i < PropertyValueCount; i++)
            {
                if (this.allowabledPropertyValues[i] == null)
                {
                    this.allowabledPropertyValues[i] = string.Empty;
                }
            }
        }
        protected string ValueSectionToString()
        {
            return string.Join(string.Empty, this.valueSections.Values.ToArray());
        }

        private void BuildDefView(bool includeOld, bool defaultShowOld)
        {
            
        }

        protected override void EnsureTemplateSection()
        {
            this.templateSections = new System.Collections.Generic.Dictionary<string, string>(BeidouAdToPreviewBase.SecCount);
            // The template needs at least two markers; with fewer, sections has under three items
            // and the indexing throws. Pieces after a third marker are dropped. For
            // "A<!--Section-->B<!--Section-->C" the header is A, the ad section B and the rest C.
            string[] sections = template.Split(new string[]{"<!--Section-->"}, StringSplitOptions.None);
            int i = 0;
            this.templateSections.Add(SecHeader, sections[i++]);
            this.templateSections.Add(SecCurTable, sections[i++]);
            this.templateSections.Add(SecRest, sections[i++]);
        }

        protected static string GetIncludeWildcardHTMLPath(string value)
        {
            // Delegates to BeidouSyntaxUtility.ReplaceWildcard with underline tags as the
            // wrappers.
            return BeidouSyntaxUtility.ReplaceWildcard(value, "<u>", "</u>", true);
        }

        /// <summary>
        /// 将2个值的字符串连进行分割，其中sectionmark是分隔符。例如：hello*word，*为分割符，hello为firstValue，word为secondlValue
        /// </summary>
        /// <param name="value"></param>
        /// <param name="sectionMark"></param>
        /// <param name="maxSectionLength"></param>
        /// <returns></returns>
        protected static string[] PhrasingString(string value, string sectionMark, int maxSectionLength)
        {
            if (string.IsNullOrEmpty(value))
            {
                return new string[0];
            }
            // Splitting into at most three pieces discards any text after a second mark. For
            // "ab*cdefg*h" with "*" and a limit of 4, the pieces are "ab", "cdefg" and "h", and
            // the result is "ab" and "cdef".
            string[] segments = value.Split(new string[] { sectionMark }, 3, StringSplitOptions.None);
            string segment = segments[0];
            if (segment.Length > maxSectionLength)
            {
                return new string[]
                {
                    segment.Substring(0, maxSectionLength),
                    segment.Substring(maxSectionLength + 1)
                };
            }
            // Without a mark, the single piece is returned unchanged when it fits the limit.
            if (segments.Length == 1)
            {
                return segments;
            }
            segment = segments[1];
            segment = ((segment.Length > maxSectionLength) ? segment.Substring(0, maxSectionLength) : segment);
            return new string[]
            {
                segments[0],
                segment
            };
        }
    }
}
