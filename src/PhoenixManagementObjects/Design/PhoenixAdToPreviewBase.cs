/*
 * Renders an ad's title, two descriptions, display URL and link URL into HTML by filling a
 * template cut into four sections: header, current-ad table, old-ad table and default-view script.
 * EnsureTemplateSection splits the template text on "<!--Section-->" into templateSections. The
 * constructor seeds valueSections with the header and empty strings for the other three. The Build
 * methods then overwrite the current, old and default-view entries, and ValueSectionToString
 * concatenates all four. Subclasses supply FinalTrim, which shortens the raw fields, and
 * GetAdPreviewCore, which formats the already entity-escaped fields into a section template.
 * Because the section values persist on the instance, a call that rebuilds only some sections
 * keeps whatever earlier calls left in the others.
 */
using System;
using System.Collections.Generic;
using GarveRel.SEMObjects;
using GarveRel.SEMObjects.Design;
using System.Linq;

namespace GarveRel.PhoenixManagementObjects.Design
{
    public abstract class PhoenixAdToPreviewBase : SEMObjectToHTMLBase
    {
        #region Common Constant

        /// <summary>
        /// Initial capacity of both section dictionaries; it matches the four section keys below.
        /// </summary>
        protected const int SecCount = 4;
        protected const string SecHeader = "SecHeader";
        protected const string SecCurTable = "SecCurTable";
        protected const string SecOldTable = "SecOldTable";
        protected const string SecDefView = "SecDefView";
        #endregion

        #region Common InternalMembers

        /// <summary>
        /// Static, so one lock object is shared by every subclass for its lazy singleton creation.
        /// </summary>
        protected static readonly Object singletonLock = new Object();
        /// <summary>
        /// Rebuilt by EnsurePropertyValues on each GetSEMObjectHTML call; it always holds exactly
        /// PropertyValueCount non-null strings.
        /// </summary>
        protected string[] allowabledPropertyValues;
        /// <summary>
        /// Rendered HTML per section key; ValueSectionToString joins these values into the final
        /// page.
        /// </summary>
        protected Dictionary<string, string> valueSections;

        #endregion

        #region Common internal share Method
        /// <summary>
        /// Callers pass values that have already gone through FinalTrim and
        /// HTMLTranslation.TranslationNamedEntity; the result is the filled section template.
        /// </summary>
        protected abstract string GetAdPreviewCore(string template, string title, string des1, string des2, string showURL, string linkURL);
        /// <summary>
        /// Shortens or cleans the five raw fields in place before they are escaped and formatted.
        /// </summary>
        protected abstract void FinalTrim(ref string title, ref string des1, ref string des2, ref string showURL, ref string linkURL);
        #endregion
        
        #region Constructor
        protected PhoenixAdToPreviewBase()
        {
            // Reads templateSections[SecHeader], so templateSections must already be filled when
            // this constructor runs.
            EnsureValueSections();
        }
        #endregion

        #region Common Method

        #region PhoenixObject
        /// <summary>
        /// A null ad yields blank current and old tables and a default view with the old tab
        /// disabled.
        /// </summary>
        public string GetPhoenixObjectHTML(PhoenixAd semObj)
        {
            UpdatePhoenixObjectHTML(semObj);
            return ValueSectionToString();
        }

        /// <summary>
        /// Rebuilds only the current table; the old table and default view keep the values from the
        /// previous call on this instance, or empty strings on a new one.
        /// </summary>
        public string GetPhoenixObjectHTML(string title, string des1, string des2, string showURL, string linkURL)
        {
            UpdatePhoenixObjectHTML(title, des1, des2, showURL, linkURL);
            return ValueSectionToString();
        }
        #endregion

        #region SEMObject

        /// <summary>
        /// Values map in order to title, des1, des2, showURL and linkURL. For example,
        /// GetSEMObjectHTML("T", "D") renders ("T", "D", "", "", ""), and any values past the fifth
        /// are ignored.
        /// </summary>
        public string GetSEMObjectHTML(params string[] values)
        {
            EnsurePropertyValues(values);

            int ctlIndex = 0;
            return GetPhoenixObjectHTML(
                allowabledPropertyValues[ctlIndex++],
                allowabledPropertyValues[ctlIndex++],
                allowabledPropertyValues[ctlIndex++],
                allowabledPropertyValues[ctlIndex++],
                allowabledPropertyValues[ctlIndex++]);
        }

        #endregion

        /// <summary>
        /// Returns only the current-table HTML and leaves valueSections untouched.
        /// </summary>
        public string GetCurrentAdPreview(PhoenixAd semObj)
        {
            if (semObj == null)
                throw new System.ArgumentNullException();

            string title = semObj.Title;
            string des1 = semObj.Description1;
            string des2 = semObj.Description2;
            string showURL = semObj.ShowUrl;
            string linkURL = semObj.LinkUrl;

            FinalTrim(ref title, ref des1, ref des2, ref showURL, ref linkURL);

            return GetAdPreviewCore(templateSections[SecCurTable],
                    HTMLTranslation.TranslationNamedEntity(title),
                    HTMLTranslation.TranslationNamedEntity(des1),
                    HTMLTranslation.TranslationNamedEntity(des2),
                    HTMLTranslation.TranslationNamedEntity(showURL),
                    HTMLTranslation.TranslationNamedEntity(linkURL));
        }

        /// <summary>
        /// Unlike GetCurrentAdPreview, the old values are escaped but not passed through FinalTrim.
        /// </summary>
        public string GetOldAdPreview(PhoenixAd semObj)
        {
            if (semObj == null)
                throw new System.ArgumentNullException();

            if (PhoenixObjectUtils.IncludeOldProperty(semObj))
            {
                return GetAdPreviewCore(templateSections[SecOldTable],
                        HTMLTranslation.TranslationNamedEntity(semObj.OldTitle),
                        HTMLTranslation.TranslationNamedEntity(semObj.OldDescription1),
                        HTMLTranslation.TranslationNamedEntity(semObj.OldDescription2),
                        HTMLTranslation.TranslationNamedEntity(semObj.OldShowUrl),
                        HTMLTranslation.TranslationNamedEntity(semObj.OldLinkUrl));
            }
            else
            {
                return GetBlankAdPreview(templateSections[SecOldTable]);
            }
        }

        #endregion

        #region Private internal SubMethod
        #region PhoenixObject
        /// <summary>
        /// Both tables and the default view are rewritten on every path, so no stale section
        /// survives a call with an ad.
        /// </summary>
        protected void UpdatePhoenixObjectHTML(PhoenixAd semObj)
        {
            if (semObj == null)
            {
                BuildBlankAdPreview(false);
                BuildBlankAdPreview(true);
                BuildDefView(false, false);
            }
            else
            {
                BuildAdPreview(false, semObj.Title, semObj.Description1, semObj.Description2, semObj.ShowUrl, semObj.LinkUrl);
                if (PhoenixObjectUtils.IncludeOldProperty(semObj))
                {
                    BuildAdPreview(true, semObj.OldTitle, semObj.OldDescription1, semObj.OldDescription2, semObj.OldShowUrl, semObj.OldLinkUrl);
                    // Turns the old tab on without making it the default view.
                    BuildDefView(true, false);
                }
                else
                {
                    BuildBlankAdPreview(true);
                    BuildDefView(false, false);
                }
            }
        }

        protected void UpdatePhoenixObjectHTML(string title, string des1, string des2, string showURL, string linkURL)
        {
            BuildAdPreview(false, title, des1, des2, showURL, linkURL);
        }

        #endregion



        protected void BuildBlankAdPreview(bool isOldTab)
        {
            BuildAdPreview(isOldTab, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty);
        }

        protected void BuildAdPreview(bool isOldTab, string title, string des1, string des2, string showURL, string linkURL)
        {
            FinalTrim(ref title, ref des1, ref des2, ref showURL, ref linkURL);

            // isOldTab only picks which template section is filled and which value entry is
            // overwritten.
            string section = isOldTab ? SecOldTable : SecCurTable;
            valueSections[section] = GetAdPreviewCore(templateSections[section],
                    HTMLTranslation.TranslationNamedEntity(title),
                    HTMLTranslation.TranslationNamedEntity(des1),
                    HTMLTranslation.TranslationNamedEntity(des2),
                    HTMLTranslation.TranslationNamedEntity(showURL),
                    HTMLTranslation.TranslationNamedEntity(linkURL));
        }

        protected string GetBlankAdPreview(string template)
        {
            return GetAdPreviewCore(template, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty);
        }
        #endregion

        #region Ensure Method &  Property
        protected virtual int PropertyValueCount
        {
            get
            {
                return 5;
            }
        }

        /// <summary>
        /// This is virtual and called from the base constructor, so an override runs before the
        /// derived class's constructor body.
        /// </summary>
        protected virtual void EnsureValueSections()
        {
            valueSections = new Dictionary<string, string>(SecCount);
            valueSections.Add(SecHeader, templateSections[SecHeader]);
            valueSections.Add(SecCurTable, string.Empty);
            valueSections.Add(SecOldTable, string.Empty);
            valueSections.Add(SecDefView, string.Empty);
        }
        /// <summary>
        /// A null or empty array gives all empty strings. With the default count of 5, seven inputs
        /// keep the first five, and two inputs fill slots 0–1.
        /// </summary>
        protected virtual void EnsurePropertyValues(string[] propertyValues)
        {
            allowabledPropertyValues = new string[PropertyValueCount];

            if (propertyValues != null && propertyValues.Length != 0)
            {
                if (propertyValues.Length <= PropertyValueCount)
                {
                    propertyValues.CopyTo(allowabledPropertyValues, 0);
                }
                else
                {
                    Array.Copy(propertyValues, allowabledPropertyValues, PropertyValueCount);
                }
            }
            // Replaces both the slots that a short input leaves unset and any null elements copied
            // from the input.
            for (int i = 0; i < PropertyValueCount; i++)
            {
                if (allowabledPropertyValues[i] == null)
                    allowabledPropertyValues[i] = string.Empty;
            }
        }

        protected string ValueSectionToString()
        {
            // Concatenates the section values with no separator.
            return string.Join(string.Empty, valueSections.Values.ToArray());
        }

        /// <summary>
        /// Fills {0} with "Old" or nothing and {1} with "true" or "false" in the default-view
        /// template. Every caller shown passes defaultShowOld as false.
        /// </summary>
        private void BuildDefView(bool includeOld, bool defaultShowOld)
        {
            valueSections[SecDefView] = string.Format(
                    templateSections[SecDefView],
                    defaultShowOld ? "Old" : string.Empty,
                    includeOld ? "true" : "false");
        }

        protected override void EnsureTemplateSection()
        {
            templateSections = new Dictionary<string, string>(SecCount);

            // The template needs at least three markers, giving four pieces, or the indexing below
            // throws; text after a fourth marker is ignored.
            string[] sections = template.Split(new string[] { "<!--Section-->" }, StringSplitOptions.None);

            int i = 0;
            templateSections.Add(SecHeader, sections[i++]);
            templateSections.Add(SecCurTable, sections[i++]);
            templateSections.Add(SecOldTable, sections[i++]);
            templateSections.Add(SecDefView, sections[i++]);

        }
        #endregion

        #region Static utilitys

        protected static string GetIncludeWildcardHTMLPath(string value)
        {
            return PhoenixSyntaxUtility.ReplaceWildcard(value, @"<u>", @"</u>", true);
        }

        /// <summary>
        /// Returns at most two pieces. For example, "ab|cdefg|h" with mark "|" and max 3 gives
        /// ["ab", "cde"]. An unsplit "abcdef" with max 3 gives ["abc", "ef"], because the character
        /// at the cut is skipped. Null or empty input gives an empty array.
        /// </summary>
        protected static string[] PhrasingString(string value, string sectionMark, int maxSectionLength)
        {
            if (string.IsNullOrEmpty(value))
                return new string[] { };

            // The limit of 3 keeps everything after the second mark in a third element, which is
            // never returned.
            string[] reuslt = value.Split(new string[] { sectionMark }, 3, StringSplitOptions.None);
            string reusltSec = reuslt[0];

            if (reusltSec.Length > maxSectionLength)
            {
                return new string[] { reusltSec.Substring(0, maxSectionLength), reusltSec.Substring(maxSectionLength + 1) };
            }
            else if (1 == reuslt.Length)
            {
                return reuslt;
            }
            else
            {
                reusltSec = reuslt[1];
                reusltSec = reusltSec.Length > maxSectionLength ? reusltSec.Substring(0, maxSectionLength) : reusltSec;

                return new string[] { reuslt[0], reusltSec };
            }
        }

        #endregion
    }
}
