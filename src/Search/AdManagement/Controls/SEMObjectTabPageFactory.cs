/*
 * Builds the tab pages the quick editor shows for a source object, choosing them by the object's
 * current view mode. GetTabPages is the entry point: Beidou mode gets the Beidou page list,
 * Unified mode gets the account-tree pages, and any other mode gets folder and monitor pages. Two
 * further public methods build Beidou sub-tabs for one object type and the Beidou exclusion pages,
 * and neither looks at the view mode. Each call creates a new array and new page objects bound to
 * the given source object, so no page from these methods is shared between calls.
 */
using GarveRel.SEMObjects;
using GarveRel.SEMObjects.Design;
using GarveRel.Search.AdManagement.Controls.Beidou;


namespace GarveRel.Search.AdManagement.Controls {
    /// <summary>
    /// Holds no state besides the one static page below; every method assembles its result from
    /// scratch on each call.
    /// </summary>
    public static class SEMObjectTabPageFactory {
        #region Members

        /// <summary>
        /// Created once, when the class is first used, through the parameterless constructor, so it
        /// has no source object or object type and only its caption from the resources.
        /// </summary>
        static SEMObjectGenericTabPage InvalidTabPage = new SEMObjectGenericTabPage()
                                                            {
                                                                Text = SR.QuickEdit_EditorPane_InvalidPage,
                                                            };

        #endregion

        /// <summary>
        /// Only Beidou is tested here; every other mode, Unified included, goes to the Phoenix
        /// builder, which makes its own Unified check. A null sourceObj throws
        /// NullReferenceException on the CurrentViewMode read.
        /// </summary>
        public static SEMObjectTabPageBase[] GetTabPages (QuickEditorSourceObject sourceObj)
        {
            // Beidou must be tested before the Phoenix builder, because that builder treats every
            // non-Unified mode as the monitor tree and would give Beidou folder and monitor pages.
            if (sourceObj.CurrentViewMode == SEMViewMode.Beidou)
                return GetBediouTabPages (sourceObj);

            // Reached for Unified and for every mode that is not Beidou.
            return GetPhoenixTabPages (sourceObj);
        }

        /// <summary>
        /// Returns five top-level pages for Unified and two for any other mode; the ad tab is a
        /// single multi page wrapping two generic pages.
        /// </summary>
        private static SEMObjectTabPageBase[] GetPhoenixTabPages (QuickEditorSourceObject sourceObj)
        {
            // The Unified view (the account tree) gets keywords, a combined ad tab, units, campaigns
            // and a dashboard; the monitor tree gets its folders and monitors.
            if (sourceObj.CurrentViewMode == SEMViewMode.Unified)    // 统一视图
                return new SEMObjectTabPageBase[] {
                           new SEMObjectGenericTabPage (sourceObj, 
                                                        SEMObjectType.OrderItem,
                                                        SEMObjectDetailType.PhoenixKeyword),
                           new SEMObjectGenericMultiTabPage (new SEMObjectTabPageBase[] {
                                                                 new SEMObjectGenericTabPage (sourceObj,
                                                                                              SEMObjectType.LINK,
                                                                                              SEMObjectDetailType.LINK) {
                                                                     // The two pages nested in the multi page are the
                                                                     // only pages in this method that set HasTopLine to
                                                                     // false; the top-level pages keep their default. The
                                                                     // multi page's caption is passed as a delegate
                                                                     // returning the resource string, not as a string.
                                                                     HasTopLine = false
                                                                 },

                                                                 new SEMObjectGenericTabPage(sourceObj, 
                                                                                             SEMObjectType.URL_LINK,
                                                                                             SEMObjectDetailType.URL_LINK) {
                                                                     HasTopLine = false
                                                                 }
                                                             },                                                        
                                                        () => SR.ObjMultiTab_Ad),                        
                           new SEMObjectGenericTabPage (sourceObj,
                                                        SEMObjectType.AdGroup,
                                                        SEMObjectDetailType.PhoenixAdGroup),
                           new SEMObjectGenericTabPage (sourceObj,
                                                        SEMObjectType.Campaign,
                                                        SEMObjectDetailType.PhoenixCampaign),
                           new DashboardTabPage (sourceObj),
                       };

            // This is the fallback for every mode except Unified and Beidou: the monitor tree.
            return new SEMObjectTabPageBase[] {
                       new SEMObjectGenericTabPage (sourceObj, 
                                                    SEMObjectType.Folder,
                                                    SEMObjectDetailType.SITE),
                       new SEMObjectGenericTabPage (sourceObj,
                                                    SEMObjectType.Monitor,
                                                    SEMObjectDetailType.PhoenixMonitor),
                   };
        }

        /// <summary>
        /// Gives the sibling sub-tabs for a creative or network object type. The requested type is
        /// not always at index 0: WordAd gives [ImageAd, WordAd], with WordAd at index 1, and Trade
        /// gives [SiteAdd, Trade, DisplaySite], with Trade at index 1.
        /// </summary>
        public static SEMObjectTabPageBase[] GetBediouSubTabPages (QuickEditorSourceObject sourceObj, 
                                                              SEMObjectType semObjectType)
        {
            // The cases are grouped by family, so the array depends only on the family and not on
            // which member of it was passed.
            switch (semObjectType) {
                // Either creative type brings back both creative sub-tabs, the image ads first.
                case SEMObjectType.ImageAd:
                case SEMObjectType.WordAd:
                    // Both pages share the same source object and set HasTopLine to false, like
                    // every sub-page this method builds.
                    return new SEMObjectTabPageBase[] {
                               new BeidouGenericTabPage(sourceObj, 
                                                        SEMObjectType.ImageAd,
                                                        SEMObjectDetailType.BeidouImageAd) {
                                   HasTopLine = false
                               },
 
                               new BeidouGenericTabPage(sourceObj, 
                                                        SEMObjectType.WordAd,
                                                        SEMObjectDetailType.BeidouWordAd) {
                                   HasTopLine = false
                               },
                       };

                // Any of the three network types yields the same three sub-tabs, always in the
                // order sites, trades, sites shown on.
                case SEMObjectType.Trade:
                case SEMObjectType.SiteAdd:
                case SEMObjectType.DisplaySite:
                    // The array order is fixed by the construction below and not by the case label
                    // that matched.
                    return new SEMObjectTabPageBase[] {
                               new BeidouGenericTabPage(sourceObj, 
                                                        SEMObjectType.SiteAdd,
                                                        SEMObjectDetailType.BeidouSiteAdd) {
                                   HasTopLine = false
                               },

                               new BeidouGenericTabPage(sourceObj, 
                                                        SEMObjectType.Trade,
                                                        SEMObjectDetailType.BeidouTrade) {
                                   HasTopLine = false
                               },

                               new BeidouGenericTabPage(sourceObj, 
                                                        SEMObjectType.DisplaySite,
                                                        SEMObjectDetailType.BeidouDisplaySite) {
                                   HasTopLine = false
                               },
                       };
            }

            // Any type outside the five cases gets null rather than an empty array, so callers
            // must check for it. This covers GroupMarket and Ad too, the types of the two multi
            // pages in the Beidou list.
            return null;
        }

        /// <summary>
        /// Interests, groups, the two multi-sub-tab pages (network at index 2, creatives at
        /// index 3, which the Beidou editor reads by index), keywords, then campaigns.
        /// </summary>
        static SEMObjectTabPageBase[] GetBediouTabPages (QuickEditorSourceObject sourceObj)
        {
            // Six pages in a fixed order. Only the third and fourth are multi-sub-tab pages, built
            // from GroupMarket and Ad; the rest are generic Beidou pages.
            return new SEMObjectTabPageBase[] {
                       new BeidouGenericTabPage(sourceObj, 
                                                SEMObjectType.Interest,
                                                SEMObjectDetailType.BeidouInterest),
                       
                       new BeidouGenericTabPage(sourceObj, 
                                                SEMObjectType.AdGroup,
                                                SEMObjectDetailType.BeidouAdGroup),
                       
                       new BeidouMultiSubTabPage (sourceObj, 
                                                  SEMObjectType.GroupMarket,
                                                  SEMObjectDetailType.BeidouGroupMarket),

                       new BeidouMultiSubTabPage (sourceObj, 
                                                  SEMObjectType.Ad,
                                                  SEMObjectDetailType.BeidouAd),

                       new BeidouGenericTabPage(sourceObj, 
                                                SEMObjectType.QTWord,
                                                SEMObjectDetailType.BeidouQTWord),

                       new BeidouGenericTabPage(sourceObj, 
                                                SEMObjectType.Campaign,
                                                SEMObjectDetailType.BeidouCampaign),
                   };
        }

        /// <summary>
        /// Five exclusion pages: words, interests, sites, IPs and people, in that order. It does
        /// not read CurrentViewMode, so it returns the same set in any mode, and GetTabPages never
        /// reaches it; a caller has to request it directly.
        /// </summary>
        public static SEMObjectTabPageBase[] GetBeidouExcludeTabPages (QuickEditorSourceObject sourceObj)
        {
            // Each page pairs an exclusion object type with its matching Beidou exclusion detail
            // type, for example QtWordDel with BeidouExcludeWord.
            return new SEMObjectTabPageBase[] {
                       new BeidouGenericTabPage(sourceObj, 
                                                SEMObjectType.QtWordDel,
                                                SEMObjectDetailType.BeidouExcludeWord),

                       new BeidouGenericTabPage(sourceObj, 
                                                SEMObjectType.ExcludeInterest,
                                                SEMObjectDetailType.BeidouExcludeInterest),

                        new BeidouGenericTabPage(sourceObj, 
                                                 SEMObjectType.SiteDel,
                                                 SEMObjectDetailType.BeidouExcludeSite),

                        new BeidouGenericTabPage(sourceObj, 
                                                 SEMObjectType.ExcludeIp,
                                                 SEMObjectDetailType.BeidouExcludeIp),

                        new BeidouGenericTabPage(sourceObj, 
                                                 SEMObjectType.ExcludePeople,
                                                 SEMObjectDetailType.BeidouExcludePeople),
                   };
        }     
    }
}
