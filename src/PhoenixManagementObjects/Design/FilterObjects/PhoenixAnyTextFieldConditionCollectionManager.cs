/*
 * Builds the list of PhoenixConditionObject values that an any-text-field filter checks, filled
 * once in the constructor and handed out through Collection. The property cannot be reassigned
 * from outside, but callers receive the same mutable List and can add or remove entries.
 */
using System.Collections.Generic;

namespace GarveRel.PhoenixManagementObjects.Design.FilterObjects
{
    public class PhoenixAnyTextFieldConditionCollectionManager
    {
        /// <summary>
        /// Gets the list of conditions that are checked by an any-text-field filter.
        /// </summary>
        public List<PhoenixConditionObject> Collection
        {
            get;
            private set;
        }

        /// <summary>
        /// Initializes a new instance of the PhoenixAnyTextFieldConditionCollectionManager class.
        /// </summary>
        public PhoenixAnyTextFieldConditionCollectionManager()
        {
            // Entries keep the order they are added in. Each manager builds its own new list, so
            // edits to one instance's Collection do not reach another instance.
            Collection = new List<PhoenixConditionObject>();
            Collection.Add(PhoenixConditionObject.CampaignName);
            Collection.Add(PhoenixConditionObject.AdGroupName);
            Collection.Add(PhoenixConditionObject.FolderName);
            Collection.Add(PhoenixConditionObject.AdTitle);
            Collection.Add(PhoenixConditionObject.AdDescription1);
            Collection.Add(PhoenixConditionObject.AdDescription2);
            Collection.Add(PhoenixConditionObject.AdShowUrl);
            Collection.Add(PhoenixConditionObject.AdLinkUrl);
            Collection.Add(PhoenixConditionObject.AdMobileShowUrl);
            Collection.Add(PhoenixConditionObject.AdMobileLinkUrl);
            Collection.Add(PhoenixConditionObject.KeywordName);
            Collection.Add(PhoenixConditionObject.KeywordLinkUrl);
            Collection.Add(PhoenixConditionObject.KeywordMobileLinkUrl);
            Collection.Add(PhoenixConditionObject.FolderName);
        }
    }
}
