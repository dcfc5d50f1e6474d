/*
 * Sets up the panel's menus and toolbar by writing captions, icons and layout values onto its
 * existing item fields, plus a few items the method creates itself. The steps run in a fixed
 * order. First each top-level submenu and its actions get a caption and an icon. Then each item
 * gets its name and empty accessibility values, and each drop-down is filled. After that, nine
 * submenus are attached under ToolStripMenuItemOperation and the tool menu is rebuilt. Last, the
 * buttons go onto sageToolStrip1, followed by a right-aligned separator and a hosted NewsControl.
 * Every icon is read from the shared SEMObjectDesignUtils.DicContextMenuImages table by a
 * ContextMenuImage key, and several keys are reused so that two items show one picture.
 */
namespace GarveRel.Search.AdManagement
{
    public partial class BeidouEditorPanel : MainEditorPanel
    {
        /// <summary>
        /// Builds every network-specific menu, the tool menu and the toolbar in one pass. Each
        /// image comes from an indexer lookup on DicContextMenuImages, so a key missing from that
        /// table stops the method at that line and leaves the remaining items unbuilt.
        /// </summary>
        private void Beidou_LoadMenuItem()
        {
            // Each top-level item sets its caption and then its icon. Both values are read at
            // display time, so the order of these two lines does not matter.
            this.toolStripMenuItemBeidouCampaign.Text = "推广计划";
            // The table is reached through SEMObjectDesignUtils rather than through this panel, so
            // it has to be filled before this method runs. This is the first lookup, so a table
            // that is not ready stops the method with only the campaign caption set.
            this.toolStripMenuItemBeidouCampaign.Image = SEMObjects.Design.SEMObjectDesignUtils.DicContextMenuImages[SEMObjects.Design.ContextMenuImage.campaign];
            
            // Captions are literal Chinese strings with no resource lookup, so the menu text does
            // not follow any culture setting. Changing a caption means editing the string here.
            this.toolStripMenuItemBeidouAdgroup.Text = "推广组";
            this.toolStripMenuItemBeidouAdgroup.Image = SEMObjects.Design.SEMObjectDesignUtils.DicContextMenuImages[SEMObjects.Design.ContextMenuImage.adgroup];

            this.toolStripMenuItemBeidouImageCreative.Text = "图片创意";
            // Image creatives use the AdCreativeBeidouBaidu key, which differs from the
            // WordCreativeBeidou key used two lines down. The two creative submenus can therefore
            // be told apart by icon as well as by caption.
            this.toolStripMenuItemBeidouImageCreative.Image = SEMObjects.Design.SEMObjectDesignUtils.DicContextMenuImages[SEMObjects.Design.ContextMenuImage.AdCreativeBeidouBaidu];
            
            this.toolStripMenuItemBeidouWordCreative.Image = SEMObjects.Design.SEMObjectDesignUtils.DicContextMenuImages[SEMObjects.Design.ContextMenuImage.WordCreativeBeidou];
            this.toolStripMenuItemBeidouWordCreative.Text = "文字创意";

            // The keyword submenu and its action items use the QTWord naming in their fields,
            // while their icon keys use BeidouWord. Anyone searching for these items has to look
            // under both spellings.
            this.toolStripMenuItemBeidouQTWord.Image = SEMObjects.Design.SEMObjectDesignUtils.DicContextMenuImages[SEMObjects.Design.ContextMenuImage.BeidouWord];
            this.toolStripMenuItemBeidouQTWord.Text = "关键词";

            // Two site submenus follow: excluded sites here and chosen sites next. At the top
            // level they differ only in caption, since both read the ExcludeSite key, but their
            // action sets differ further down.
            this.toolStripMenuItemBeidouExcludeSite.Text = "过滤网站";
            this.toolStripMenuItemBeidouExcludeSite.Image = SEMObjects.Design.SEMObjectDesignUtils.DicContextMenuImages[SEMObjects.Design.ContextMenuImage.ExcludeSite];

            this.toolStripMenuItemBeidouSite.Text = "自选网站";
            // The chosen-sites menu uses the same icon key as the excluded-sites menu. Changing
            // the ExcludeSite image changes both menus.
            this.toolStripMenuItemBeidouSite.Image = SEMObjects.Design.SEMObjectDesignUtils.DicContextMenuImages[SEMObjects.Design.ContextMenuImage.ExcludeSite];

            // Industries keep their own icon family: this top-level key and the Add, Delete and
            // Revert GroupMarket keys used by their actions below. Chosen sites instead borrow
            // every key from the excluded-site set.
            this.toolStripMenuItemBeidouGroupMarket.Text = "自选行业";
            this.toolStripMenuItemBeidouGroupMarket.Image = SEMObjects.Design.SEMObjectDesignUtils.DicContextMenuImages[SEMObjects.Design.ContextMenuImage.BeidouGroupMarket];

            // The excluded-keyword menu shares the BeidouWord icon with the keyword menu. Only the
            // caption tells the two menus apart.
            this.toolStripMenuItemBeidouExcludeWord.Image = SEMObjects.Design.SEMObjectDesignUtils.DicContextMenuImages[SEMObjects.Design.ContextMenuImage.BeidouWord];
            // After this line each of the nine top-level submenus has both a caption and an icon.
            // None of them is attached to a parent yet, which happens near the end of the method.
            this.toolStripMenuItemBeidouExcludeWord.Text = "排除关键词";

            //Beidou Campaign
            this.menuItemBeidouAddCampaign.Text = "添加推广计划...";
            // A caption that ends in "..." marks a command that opens a dialog before anything
            // changes. Delete and revert captions have no ellipsis.
            this.menuItemBeidouAddCampaign.Image = SEMObjects.Design.SEMObjectDesignUtils.DicContextMenuImages[SEMObjects.Design.ContextMenuImage.AddCampaign];
            // Campaign items set caption and icon pair by pair, while each later group sets all
            // its captions first and then all its icons. The end state is the same, because every
            // action item gets exactly one caption and one icon in this method.
            this.menuItemBeidouDeleteCampaign.Text = "删除推广计划";
            this.menuItemBeidouDeleteCampaign.Image = SEMObjects.Design.SEMObjectDesignUtils.DicContextMenuImages[SEMObjects.Design.ContextMenuImage.DeleteCampaign];
            // Revert appears in every group and takes the last slot of each of the nine drop-downs
            // built below.
            this.menuItemBeidouRevertCampaign.Text = "还原推广计划";
            this.menuItemBeidouRevertCampaign.Image = SEMObjects.Design.SEMObjectDesignUtils.DicContextMenuImages[SEMObjects.Design.ContextMenuImage.RevertCampaign];

            //Beidou Adgroup
            this.menuItemBeidouAddAdgroup.Text = "添加推广组...";
            this.menuItemBeidouDeleteAdgroup.Text = "删除推广组";
            this.menuItemBeidouRevertAdgroup.Text = "还原推广组";
            // The batch entry covers both adding and updating many ad groups at once. Campaigns
            // have no batch entry in this method.
            this.menuItemBeidouBatchAdgroup.Text = "添加/更新多个推广组...";
            // Icons are assigned in the order add, batch, delete, revert, which is the order the
            // ad group drop-down uses further down. The captions above put batch last instead, and
            // that order has no effect on what is shown.
            this.menuItemBeidouAddAdgroup.Image = SEMObjects.Design.SEMObjectDesignUtils.DicContextMenuImages[SEMObjects.Design.ContextMenuImage.AddAdgroup];
            this.menuItemBeidouBatchAdgroup.Image = SEMObjects.Design.SEMObjectDesignUtils.DicContextMenuImages[SEMObjects.Design.ContextMenuImage.BatchAdgroup];
            this.menuItemBeidouDeleteAdgroup.Image = SEMObjects.Design.SEMObjectDesignUtils.DicContextMenuImages[SEMObjects.Design.ContextMenuImage.DeleteAdgroup];
            this.menuItemBeidouRevertAdgroup.Image = SEMObjects.Design.SEMObjectDesignUtils.DicContextMenuImages[SEMObjects.Design.ContextMenuImage.RevertAdgroup];

			//Beidou  ImageCreative
			this.menuItemBeidouAddImageCreative.Text = "添加图片创意...";
			this.menuItemBeidouDeleteImageCreative.Text = "删除图片创意";
			this.menuItemBeidouRevertImageCreative.Text = "还原图片创意";
			this.menuItemBeidouBatchImageCreative.Text = "添加/更新多个图片创意...";
			// The four image-creative action keys all end in BeidouBaidu, and each is used only in
			// this group. Changing one of them therefore affects only the image-creative menu.
			this.menuItemBeidouAddImageCreative.Image = SEMObjects.Design.SEMObjectDesignUtils.DicContextMenuImages[SEMObjects.Design.ContextMenuImage.AdCreativeAddBeidouBaidu];
			this.menuItemBeidouDeleteImageCreative.Image = SEMObjects.Design.SEMObjectDesignUtils.DicContextMenuImages[SEMObjects.Design.ContextMenuImage.AdCreativeDeleteBeidouBaidu];
			this.menuItemBeidouRevertImageCreative.Image = SEMObjects.Design.SEMObjectDesignUtils.DicContextMenuImages[SEMObjects.Design.ContextMenuImage.AdCreativeRevertBeidouBaidu];
			this.menuItemBeidouBatchImageCreative.Image = SEMObjects.Design.SEMObjectDesignUtils.DicContextMenuImages[SEMObjects.Design.ContextMenuImage.AdCreativeBatchBeidouBaidu];

			//Beidou WordCreative	
			this.menuItemBeidouAddWordCreative.Text = "添加文字创意...";
			// Word creatives use the same four captions as image creatives, differing only in the
			// noun, so the two submenus read as parallel lists.
			this.menuItemBeidouDeleteWordCreative.Text = "删除文字创意";
			this.menuItemBeidouRevertWordCreative.Text = "还原文字创意";
			this.menuItemBeidouBatchWordCreative.Text = "添加/更新多个文字创意...";
			// Each word-creative key is looked up only once in this method, so this submenu has
			// four icons of its own that no other menu shares.
			this.menuItemBeidouAddWordCreative.Image = SEMObjects.Design.SEMObjectDesignUtils.DicContextMenuImages[SEMObjects.Design.ContextMenuImage.AddWordCreativeBeidou];
			this.menuItemBeidouDeleteWordCreative.Image = SEMObjects.Design.SEMObjectDesignUtils.DicContextMenuImages[SEMObjects.Design.ContextMenuImage.DeleteWordCreativeBeidou];
			this.menuItemBeidouRevertWordCreative.Image = SEMObjects.Design.SEMObjectDesignUtils.DicContextMenuImages[SEMObjects.Design.ContextMenuImage.RevertWordCreativeBeidou];
			this.menuItemBeidouBatchWordCreative.Image = SEMObjects.Design.SEMObjectDesignUtils.DicContextMenuImages[SEMObjects.Design.ContextMenuImage.BatchWordCreativeBeidou];

			//Beidou BeidouWord
			this.menuItemBeidouAddBeidouQTWord.Text = "添加关键词...";
			this.menuItemBeidouDeleteBeidouQTWord.Text = "删除关键词";
			this.menuItemBeidouRevertBeidouQTWord.Text = "还原关键词";
			this.menuItemBeidouBatchBeidouQTWord.Text = "添加/更新多个关键词...";
			// Three of these four keyword keys are looked up again for the excluded-keyword
			// actions. The batch key is the exception, because excluded keywords have no batch
			// entry.
			this.menuItemBeidouAddBeidouQTWord.Image = SEMObjects.Design.SEMObjectDesignUtils.DicContextMenuImages[SEMObjects.Design.ContextMenuImage.AddBeidouWord];
			this.menuItemBeidouDeleteBeidouQTWord.Image = SEMObjects.Design.SEMObjectDesignUtils.DicContextMenuImages[SEMObjects.Design.ContextMenuImage.DeleteBeidouWord];
			this.menuItemBeidouRevertBeidouQTWord.Image = SEMObjects.Design.SEMObjectDesignUtils.DicContextMenuImages[SEMObjects.Design.ContextMenuImage.RevertBeidouWord];
			this.menuItemBeidouBatchBeidouQTWord.Image = SEMObjects.Design.SEMObjectDesignUtils.DicContextMenuImages[SEMObjects.Design.ContextMenuImage.BatchBeidouWord];

            //Beidou Beidou ExcludeSite
            this.menuItemBeidouAddBeidouExcludeSite.Text = "添加过滤网站...";
            this.menuItemBeidouDeleteBeidouExcludeSite.Text = "删除过滤网站";
            this.menuItemBeidouRevertBeidouExcludeSite.Text = "还原过滤网站";
            // Every batch caption uses the pattern add/update several, then the noun, ending in an
            // ellipsis. Each caption is its own literal, so editing one group's wording does not
            // carry over to the others.
            this.menuItemBeidouBatchBeidouExcludeSite.Text = "添加/更新多个过滤网站...";
            this.menuItemBeidouAddBeidouExcludeSite.Image = SEMObjects.Design.SEMObjectDesignUtils.DicContextMenuImages[SEMObjects.Design.ContextMenuImage.AddBeidouExcludeSite];
            this.menuItemBeidouDeleteBeidouExcludeSite.Image = SEMObjects.Design.SEMObjectDesignUtils.DicContextMenuImages[SEMObjects.Design.ContextMenuImage.DeleteBeidouExcludeSite];
            this.menuItemBeidouRevertBeidouExcludeSite.Image = SEMObjects.Design.SEMObjectDesignUtils.DicContextMenuImages[SEMObjects.Design.ContextMenuImage.RevertBeidouExcludeSite];
            this.menuItemBeidouBatchBeidouExcludeSite.Image = SEMObjects.Design.SEMObjectDesignUtils.DicContextMenuImages[SEMObjects.Design.ContextMenuImage.BatchBeidouExcludeSite];

            //Beidou Site
            this.menuItemBeidouAddBeidouSite.Text = "添加网站...";
            // Chosen sites and industries offer a stop action instead of a delete, and their icons
            // come from the Delete image keys.
            this.menuItemBeidouStopBeidouSite.Text = "停止投放网站";
            // The revert and batch captions here say site without the chosen qualifier from the
            // top-level caption. Only the parent submenu tells the user which site list they act
            // on.
            this.menuItemBeidouRevertBeidouSite.Text = "还原网站";
            this.menuItemBeidouBatchBeidouSite.Text = "添加/更新多个网站...";
            // Every site action reuses the add, delete, revert and batch icons of the
            // excluded-site set. Those four keys serve both menus.
            this.menuItemBeidouAddBeidouSite.Image = SEMObjects.Design.SEMObjectDesignUtils.DicContextMenuImages[SEMObjects.Design.ContextMenuImage.AddBeidouExcludeSite];
            this.menuItemBeidouStopBeidouSite.Image = SEMObjects.Design.SEMObjectDesignUtils.DicContextMenuImages[SEMObjects.Design.ContextMenuImage.DeleteBeidouExcludeSite];
            this.menuItemBeidouRevertBeidouSite.Image = SEMObjects.Design.SEMObjectDesignUtils.DicContextMenuImages[SEMObjects.Design.ContextMenuImage.RevertBeidouExcludeSite];
            this.menuItemBeidouBatchBeidouSite.Image = SEMObjects.Design.SEMObjectDesignUtils.DicContextMenuImages[SEMObjects.Design.ContextMenuImage.BatchBeidouExcludeSite];

            //Beidou BeidouGroupMarket
            this.menuItemBeidouAddBeidouGroupMarket.Text = "添加行业...";
            // Industries get add, stop and revert but no batch entry, so their drop-down below
            // holds three items, not four.
            this.menuItemBeidouStopBeidouGroupMarket.Text = "停止投放行业";
            this.menuItemBeidouRevertBeidouGroupMarket.Text = "还原行业";
            this.menuItemBeidouAddBeidouGroupMarket.Image = SEMObjects.Design.SEMObjectDesignUtils.DicContextMenuImages[SEMObjects.Design.ContextMenuImage.AddBeidouGroupMarket];
            this.menuItemBeidouStopBeidouGroupMarket.Image = SEMObjects.Design.SEMObjectDesignUtils.DicContextMenuImages[SEMObjects.Design.ContextMenuImage.DeleteBeidouGroupMarket];
            this.menuItemBeidouRevertBeidouGroupMarket.Image = SEMObjects.Design.SEMObjectDesignUtils.DicContextMenuImages[SEMObjects.Design.ContextMenuImage.RevertBeidouGroupMarket];

			//Beidou ExcludeWord
			this.menuItemBeidouAddBeidouExcludeWord.Text = "添加排除关键词...";
			// Excluded keywords, like campaigns and industries, have three actions and no batch
			// entry.
			this.menuItemBeidouDeleteBeidouExcludeWord.Text = "删除排除关键词";
			this.menuItemBeidouRevertBeidouExcludeWord.Text = "还原排除关键词";
			// These three lookups use the same keys as the keyword menu actions, so the two menus
			// show matching icons.
			this.menuItemBeidouAddBeidouExcludeWord.Image = SEMObjects.Design.SEMObjectDesignUtils.DicContextMenuImages[SEMObjects.Design.ContextMenuImage.AddBeidouWord];
			this.menuItemBeidouDeleteBeidouExcludeWord.Image = SEMObjects.Design.SEMObjectDesignUtils.DicContextMenuImages[SEMObjects.Design.ContextMenuImage.DeleteBeidouWord];
			this.menuItemBeidouRevertBeidouExcludeWord.Image = SEMObjects.Design.SEMObjectDesignUtils.DicContextMenuImages[SEMObjects.Design.ContextMenuImage.RevertBeidouWord];

            // 
            // menuItemBeidouAddCampaign
            // 
            this.menuItemBeidouAddCampaign.AccessibleDescription = null;
            this.menuItemBeidouAddCampaign.AccessibleName = null;
            // A null BackgroundImage means nothing is drawn behind the item's icon and caption.
            this.menuItemBeidouAddCampaign.BackgroundImage = null;
            // Name is the key used by the string indexer and Find of a ToolStripItemCollection, so
            // any lookup by key has to use exactly this string. In every block here, the Name
            // matches the field name.
            this.menuItemBeidouAddCampaign.Name = "menuItemBeidouAddCampaign";
            // With ShortcutKeyDisplayString null, the shortcut column shows the text derived from
            // ShortcutKeys, and that text is empty when no shortcut key is set.
            this.menuItemBeidouAddCampaign.ShortcutKeyDisplayString = null;
            
            // 
            // menuItemBeidouDeleteCampaign
            // 
            this.menuItemBeidouDeleteCampaign.AccessibleDescription = null;
            this.menuItemBeidouDeleteCampaign.AccessibleName = null;
            this.menuItemBeidouDeleteCampaign.BackgroundImage = null;
            this.menuItemBeidouDeleteCampaign.Name = "menuItemBeidouDeleteCampaign";
            this.menuItemBeidouDeleteCampaign.ShortcutKeyDisplayString = null;

            // 
            // menuItemBeidouRevertCampaign
            // 
            this.menuItemBeidouRevertCampaign.AccessibleDescription = null;
            this.menuItemBeidouRevertCampaign.AccessibleName = null;
            this.menuItemBeidouRevertCampaign.BackgroundImage = null;
            this.menuItemBeidouRevertCampaign.Name = "menuItemBeidouRevertCampaign";
            this.menuItemBeidouRevertCampaign.ShortcutKeyDisplayString = null;
            
            // 
            // toolStripMenuItemBeidouCampaign
            // 
            this.toolStripMenuItemBeidouCampaign.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuItemBeidouAddCampaign,
            this.menuItemBeidouDeleteCampaign,
            this.menuItemBeidouRevertCampaign});
            // The drop-down is filled before this submenu is attached to the operation menu at the
            // end of the method, so the submenu brings these children with it when it is attached.
            this.toolStripMenuItemBeidouCampaign.AccessibleDescription = null;
            this.toolStripMenuItemBeidouCampaign.AccessibleName = null;
            this.toolStripMenuItemBeidouCampaign.BackgroundImage = null;
            this.toolStripMenuItemBeidouCampaign.Name = "toolStripMenuItemBeidouCampaign";
            this.toolStripMenuItemBeidouCampaign.ShortcutKeyDisplayString = null;
     
           
            // 
            // menuItemBeidouAddAdgroup
            // 
            this.menuItemBeidouAddAdgroup.AccessibleDescription = null;
            this.menuItemBeidouAddAdgroup.AccessibleName = null;
            this.menuItemBeidouAddAdgroup.BackgroundImage = null;
            this.menuItemBeidouAddAdgroup.Name = "menuItemBeidouAddAdgroup";
            this.menuItemBeidouAddAdgroup.ShortcutKeyDisplayString = null;
            
            // 
            // menuItemBeidouBatchAdgroup
            // 
            this.menuItemBeidouBatchAdgroup.AccessibleDescription = null;
            this.menuItemBeidouBatchAdgroup.AccessibleName = null;
            this.menuItemBeidouBatchAdgroup.BackgroundImage = null;
            // The batch item is set up exactly like the single actions. Only its caption and icon,
            // assigned earlier, set it apart.
            this.menuItemBeidouBatchAdgroup.Name = "menuItemBeidouBatchAdgroup";
            this.menuItemBeidouBatchAdgroup.ShortcutKeyDisplayString = null;
            
            // 
            // menuItemBeidouDeleteAdgroup
            // 
            this.menuItemBeidouDeleteAdgroup.AccessibleDescription = null;
            this.menuItemBeidouDeleteAdgroup.AccessibleName = null;
            this.menuItemBeidouDeleteAdgroup.BackgroundImage = null;
            this.menuItemBeidouDeleteAdgroup.Name = "menuItemBeidouDeleteAdgroup";
            this.menuItemBeidouDeleteAdgroup.ShortcutKeyDisplayString = null;

            // 
            // menuItemBeidouRevertAdgroup
            // 
            this.menuItemBeidouRevertAdgroup.AccessibleDescription = null;
            this.menuItemBeidouRevertAdgroup.AccessibleName = null;
            this.menuItemBeidouRevertAdgroup.BackgroundImage = null;
            this.menuItemBeidouRevertAdgroup.Name = "menuItemBeidouRevertAdgroup";
            this.menuItemBeidouRevertAdgroup.ShortcutKeyDisplayString = null;
            
            // 
            // toolStripMenuItemBeidouAdgroup
            // 
            this.toolStripMenuItemBeidouAdgroup.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuItemBeidouAddAdgroup,
            this.menuItemBeidouBatchAdgroup,
            this.menuItemBeidouDeleteAdgroup,
            this.menuItemBeidouRevertAdgroup});
            // The array order add, batch, delete, revert is the order the user sees in the ad
            // group drop-down. The order in which captions were assigned earlier plays no part.
            this.toolStripMenuItemBeidouAdgroup.AccessibleDescription = null;
            this.toolStripMenuItemBeidouAdgroup.AccessibleName = null;
            this.toolStripMenuItemBeidouAdgroup.BackgroundImage = null;
            this.toolStripMenuItemBeidouAdgroup.Name = "toolStripMenuItemBeidouAdgroup";
            this.toolStripMenuItemBeidouAdgroup.ShortcutKeyDisplayString = null;
            
			// 
			// menuItemBeidouAddImageCreative
			// 
			this.menuItemBeidouAddImageCreative.AccessibleDescription = null;
			this.menuItemBeidouAddImageCreative.AccessibleName = null;
			this.menuItemBeidouAddImageCreative.BackgroundImage = null;
			this.menuItemBeidouAddImageCreative.Name = "menuItemBeidouAddImageCreative";
			this.menuItemBeidouAddImageCreative.ShortcutKeyDisplayString = null;

			// 
			// menuItemBeidouBatchImageCreative
			// 
			this.menuItemBeidouBatchImageCreative.AccessibleDescription = null;
			this.menuItemBeidouBatchImageCreative.AccessibleName = null;
			this.menuItemBeidouBatchImageCreative.BackgroundImage = null;
			this.menuItemBeidouBatchImageCreative.Name = "menuItemBeidouBatchImageCreative";
			this.menuItemBeidouBatchImageCreative.ShortcutKeyDisplayString = null;

			// 
			// menuItemBeidouDeleteImageCreative
			// 
			this.menuItemBeidouDeleteImageCreative.AccessibleDescription = null;
			this.menuItemBeidouDeleteImageCreative.AccessibleName = null;
			this.menuItemBeidouDeleteImageCreative.BackgroundImage = null;
			this.menuItemBeidouDeleteImageCreative.Name = "menuItemBeidouDeleteImageCreative";
			this.menuItemBeidouDeleteImageCreative.ShortcutKeyDisplayString = null;

			// 
			// menuItemBeidouRevertImageCreative
			// 
			this.menuItemBeidouRevertImageCreative.AccessibleDescription = null;
			this.menuItemBeidouRevertImageCreative.AccessibleName = null;
			this.menuItemBeidouRevertImageCreative.BackgroundImage = null;
			this.menuItemBeidouRevertImageCreative.Name = "menuItemBeidouRevertImageCreative";
			this.menuItemBeidouRevertImageCreative.ShortcutKeyDisplayString = null;
			//
			// toolStripMenuItemBeidouImageCreative
			// 
			this.toolStripMenuItemBeidouImageCreative.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.menuItemBeidouAddImageCreative,
			this.menuItemBeidouBatchImageCreative,
			this.menuItemBeidouDeleteImageCreative,
			this.menuItemBeidouRevertImageCreative});
			// The image-creative drop-down uses the same four-slot order as ad groups: add, batch,
			// delete, revert.
			this.toolStripMenuItemBeidouImageCreative.AccessibleDescription = null;
			this.toolStripMenuItemBeidouImageCreative.AccessibleName = null;
			this.toolStripMenuItemBeidouImageCreative.BackgroundImage = null;
			this.toolStripMenuItemBeidouImageCreative.Name = "toolStripMenuItemBeidouImageCreative";
			this.toolStripMenuItemBeidouImageCreative.ShortcutKeyDisplayString = null;
			// 
			// menuItemBeidouAddWordCreative
			// 
			this.menuItemBeidouAddWordCreative.AccessibleDescription = null;
			this.menuItemBeidouAddWordCreative.AccessibleName = null;
			this.menuItemBeidouAddWordCreative.BackgroundImage = null;
			this.menuItemBeidouAddWordCreative.Name = "menuItemBeidouAddWordCreative";
			this.menuItemBeidouAddWordCreative.ShortcutKeyDisplayString = null;

			// 
			// menuItemBeidouBatchWordCreative
			// 
			this.menuItemBeidouBatchWordCreative.AccessibleDescription = null;
			this.menuItemBeidouBatchWordCreative.AccessibleName = null;
			this.menuItemBeidouBatchWordCreative.BackgroundImage = null;
			this.menuItemBeidouBatchWordCreative.Name = "menuItemBeidouBatchWordCreative";
			this.menuItemBeidouBatchWordCreative.ShortcutKeyDisplayString = null;

			// 
			// menuItemBeidouDeleteWordCreative
			// 
			this.menuItemBeidouDeleteWordCreative.AccessibleDescription = null;
			this.menuItemBeidouDeleteWordCreative.AccessibleName = null;
			this.menuItemBeidouDeleteWordCreative.BackgroundImage = null;
			this.menuItemBeidouDeleteWordCreative.Name = "menuItemBeidouDeleteWordCreative";
			this.menuItemBeidouDeleteWordCreative.ShortcutKeyDisplayString = null;

			// 
			// menuItemBeidouRevertWordCreative
			// 
			this.menuItemBeidouRevertWordCreative.AccessibleDescription = null;
			this.menuItemBeidouRevertWordCreative.AccessibleName = null;
			this.menuItemBeidouRevertWordCreative.BackgroundImage = null;
			this.menuItemBeidouRevertWordCreative.Name = "menuItemBeidouRevertWordCreative";
			this.menuItemBeidouRevertWordCreative.ShortcutKeyDisplayString = null;
			//
			// toolStripMenuItemBeidouWordCreative
			// 
			this.toolStripMenuItemBeidouWordCreative.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.menuItemBeidouAddWordCreative,
			this.menuItemBeidouBatchWordCreative,
			this.menuItemBeidouDeleteWordCreative,
			this.menuItemBeidouRevertWordCreative});
			// Word creatives repeat that four-slot order, so the ad group menu and both creative
			// menus line up item for item.
			this.toolStripMenuItemBeidouWordCreative.AccessibleDescription = null;
			this.toolStripMenuItemBeidouWordCreative.AccessibleName = null;
			this.toolStripMenuItemBeidouWordCreative.BackgroundImage = null;
			this.toolStripMenuItemBeidouWordCreative.Name = "toolStripMenuItemBeidouWordCreative";
			this.toolStripMenuItemBeidouWordCreative.ShortcutKeyDisplayString = null;

            // 
            // menuItemBeidouAddBeidouGroupMarket
            // 
            this.menuItemBeidouAddBeidouGroupMarket.AccessibleDescription = null;
            // From here on, the setup blocks follow the order the submenus take in the operation
            // menu: industries, chosen sites, excluded sites, keywords, then excluded keywords.
            this.menuItemBeidouAddBeidouGroupMarket.AccessibleName = null;
            this.menuItemBeidouAddBeidouGroupMarket.BackgroundImage = null;
            this.menuItemBeidouAddBeidouGroupMarket.Name = "menuItemBeidouAddBeidouGroupMarket";
            this.menuItemBeidouAddBeidouGroupMarket.ShortcutKeyDisplayString = null;

            // 
            // menuItemBeidouStopBaiduGroupMarket
            // 
            this.menuItemBeidouAddBeidouGroupMarket.AccessibleDescription = null;
            this.menuItemBeidouAddBeidouGroupMarket.AccessibleName = null;
            this.menuItemBeidouAddBeidouGroupMarket.BackgroundImage = null;
            this.menuItemBeidouAddBeidouGroupMarket.Name = "menuItemBeidouAddBeidouGroupMarket";
            this.menuItemBeidouAddBeidouGroupMarket.ShortcutKeyDisplayString = null;

            // 
            // menuItemBeidouRevertBeidouGroupMarket
            // 
            this.menuItemBeidouRevertBeidouGroupMarket.AccessibleDescription = null;
            this.menuItemBeidouRevertBeidouGroupMarket.AccessibleName = null;
            this.menuItemBeidouRevertBeidouGroupMarket.BackgroundImage = null;
            this.menuItemBeidouRevertBeidouGroupMarket.Name = "menuItemBeidouRevertBeidouGroupMarket";
            this.menuItemBeidouRevertBeidouGroupMarket.ShortcutKeyDisplayString = null;

            // 
            // toolStripMenuItemBeidouGroupMarket
            // 
            this.toolStripMenuItemBeidouGroupMarket.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuItemBeidouAddBeidouGroupMarket,
            this.menuItemBeidouStopBeidouGroupMarket,
            this.menuItemBeidouRevertBeidouGroupMarket});
            // The industry drop-down holds add, stop and revert. Stop sits in the second slot,
            // where the other groups without a batch entry put delete.
            this.toolStripMenuItemBeidouGroupMarket.AccessibleDescription = null;
            this.toolStripMenuItemBeidouGroupMarket.AccessibleName = null;
            this.toolStripMenuItemBeidouGroupMarket.BackgroundImage = null;
            this.toolStripMenuItemBeidouGroupMarket.Name = "toolStripMenuItemBeidouGroupMarket";
            this.toolStripMenuItemBeidouGroupMarket.ShortcutKeyDisplayString = null;

            // 
            // menuItemBeidouAddBeidouSite
            // 
            this.menuItemBeidouAddBeidouSite.AccessibleDescription = null;
            this.menuItemBeidouAddBeidouSite.AccessibleName = null;
            this.menuItemBeidouAddBeidouSite.BackgroundImage = null;
            this.menuItemBeidouAddBeidouSite.Name = "menuItemBeidouAddBeidouSite";
            this.menuItemBeidouAddBeidouSite.ShortcutKeyDisplayString = null;

            // 
            // menuItemBeidouBatchBeidouSite
            // 
            this.menuItemBeidouBatchBeidouSite.AccessibleDescription = null;
            this.menuItemBeidouBatchBeidouSite.AccessibleName = null;
            this.menuItemBeidouBatchBeidouSite.BackgroundImage = null;
            this.menuItemBeidouBatchBeidouSite.Name = "menuItemBeidouBatchBeidouSite";
            this.menuItemBeidouBatchBeidouSite.ShortcutKeyDisplayString = null;

            // 
            // menuItemBeidouStopBeidouSite
            // 
            this.menuItemBeidouStopBeidouSite.AccessibleDescription = null;
            this.menuItemBeidouStopBeidouSite.AccessibleName = null;
            this.menuItemBeidouStopBeidouSite.BackgroundImage = null;
            this.menuItemBeidouStopBeidouSite.Name = "menuItemBeidouStopBeidouSite";
            this.menuItemBeidouStopBeidouSite.ShortcutKeyDisplayString = null;

            // 
            // menuItemBeidouRevertBeidouSite
            // 
            this.menuItemBeidouRevertBeidouSite.AccessibleDescription = null;
            this.menuItemBeidouRevertBeidouSite.AccessibleName = null;
            this.menuItemBeidouRevertBeidouSite.BackgroundImage = null;
            this.menuItemBeidouRevertBeidouSite.Name = "menuItemBeidouRevertBeidouSite";
            this.menuItemBeidouRevertBeidouSite.ShortcutKeyDisplayString = null;

            // 
            // toolStripMenuItemBeidouSite
            // 
            this.toolStripMenuItemBeidouSite.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuItemBeidouAddBeidouSite,
            this.menuItemBeidouBatchBeidouSite,
            this.menuItemBeidouStopBeidouSite,
            this.menuItemBeidouRevertBeidouSite});
            // Chosen sites use four slots, with stop in place of delete: add, batch, stop, revert.
            this.toolStripMenuItemBeidouSite.AccessibleDescription = null;
            this.toolStripMenuItemBeidouSite.AccessibleName = null;
            this.toolStripMenuItemBeidouSite.BackgroundImage = null;
            this.toolStripMenuItemBeidouSite.Name = "toolStripMenuItemBeidouSite";
            this.toolStripMenuItemBeidouSite.ShortcutKeyDisplayString = null;

            // 
            // menuItemBeidouAddBeidouExcludeSite
            // 
            this.menuItemBeidouAddBeidouExcludeSite.AccessibleDescription = null;
            this.menuItemBeidouAddBeidouExcludeSite.AccessibleName = null;
            this.menuItemBeidouAddBeidouExcludeSite.BackgroundImage = null;
            this.menuItemBeidouAddBeidouExcludeSite.Name = "menuItemBeidouAddBeidouExcludeSite";
            this.menuItemBeidouAddBeidouExcludeSite.ShortcutKeyDisplayString = null;

            // 
            // menuItemBeidouBatchBeidouExcludeSite
            // 
            this.menuItemBeidouBatchBeidouExcludeSite.AccessibleDescription = null;
            this.menuItemBeidouBatchBeidouExcludeSite.AccessibleName = null;
            this.menuItemBeidouBatchBeidouExcludeSite.BackgroundImage = null;
            this.menuItemBeidouBatchBeidouExcludeSite.Name = "menuItemBeidouBatchBeidouExcludeSite";
            this.menuItemBeidouBatchBeidouExcludeSite.ShortcutKeyDisplayString = null;

            // 
            // menuItemBeidouDeleteBeidouExcludeSite
            // 
            this.menuItemBeidouDeleteBeidouExcludeSite.AccessibleDescription = null;
            this.menuItemBeidouDeleteBeidouExcludeSite.AccessibleName = null;
            this.menuItemBeidouDeleteBeidouExcludeSite.BackgroundImage = null;
            this.menuItemBeidouDeleteBeidouExcludeSite.Name = "menuItemBeidouDeleteBeidouExcludeSite";
            this.menuItemBeidouDeleteBeidouExcludeSite.ShortcutKeyDisplayString = null;

            // 
            // menuItemBeidouRevertBeidouExcludeSite
            // 
            this.menuItemBeidouRevertBeidouExcludeSite.AccessibleDescription = null;
            this.menuItemBeidouRevertBeidouExcludeSite.AccessibleName = null;
            this.menuItemBeidouRevertBeidouExcludeSite.BackgroundImage = null;
            this.menuItemBeidouRevertBeidouExcludeSite.Name = "menuItemBeidouRevertBeidouExcludeSite";
            this.menuItemBeidouRevertBeidouExcludeSite.ShortcutKeyDisplayString = null;

            // 
            // toolStripMenuItemBeidouExcludeSite
            // 
            this.toolStripMenuItemBeidouExcludeSite.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuItemBeidouAddBeidouExcludeSite,
            this.menuItemBeidouBatchBeidouExcludeSite,
            this.menuItemBeidouDeleteBeidouExcludeSite,
            this.menuItemBeidouRevertBeidouExcludeSite});
            // Excluded sites mirror chosen sites slot for slot, with delete where chosen sites
            // have stop, and the two menus show the same four action icons.
            this.toolStripMenuItemBeidouExcludeSite.AccessibleDescription = null;
            this.toolStripMenuItemBeidouExcludeSite.AccessibleName = null;
            this.toolStripMenuItemBeidouExcludeSite.BackgroundImage = null;
            this.toolStripMenuItemBeidouExcludeSite.Name = "toolStripMenuItemBeidouExcludeSite";
            this.toolStripMenuItemBeidouExcludeSite.ShortcutKeyDisplayString = null;

			// 
			// menuItemBeidouAddBeidouQTWord
			// 
			this.menuItemBeidouAddBeidouQTWord.AccessibleDescription = null;
			this.menuItemBeidouAddBeidouQTWord.AccessibleName = null;
			this.menuItemBeidouAddBeidouQTWord.BackgroundImage = null;
			this.menuItemBeidouAddBeidouQTWord.Name = "menuItemBeidouAddBeidouQTWord";
			this.menuItemBeidouAddBeidouQTWord.ShortcutKeyDisplayString = null;

			// 
			// menuItemBeidouBatchBeidouQTWord
			// 
			this.menuItemBeidouBatchBeidouQTWord.AccessibleDescription = null;
			this.menuItemBeidouBatchBeidouQTWord.AccessibleName = null;
			this.menuItemBeidouBatchBeidouQTWord.BackgroundImage = null;
			this.menuItemBeidouBatchBeidouQTWord.Name = "menuItemBeidouBatchBeidouQTWord";
			this.menuItemBeidouBatchBeidouQTWord.ShortcutKeyDisplayString = null;

			// 
			// menuItemBeidouDeleteBeidouQTWord
			// 
			this.menuItemBeidouDeleteBeidouQTWord.AccessibleDescription = null;
			this.menuItemBeidouDeleteBeidouQTWord.AccessibleName = null;
			this.menuItemBeidouDeleteBeidouQTWord.BackgroundImage = null;
			this.menuItemBeidouDeleteBeidouQTWord.Name = "menuItemBeidouDeleteBeidouQTWord";
			this.menuItemBeidouDeleteBeidouQTWord.ShortcutKeyDisplayString = null;

			// 
			// menuItemBeidouRevertBeidouQTWord
			// 
			this.menuItemBeidouRevertBeidouQTWord.AccessibleDescription = null;
			this.menuItemBeidouRevertBeidouQTWord.AccessibleName = null;
			this.menuItemBeidouRevertBeidouQTWord.BackgroundImage = null;
			this.menuItemBeidouRevertBeidouQTWord.Name = "menuItemBeidouRevertBeidouQTWord";
			this.menuItemBeidouRevertBeidouQTWord.ShortcutKeyDisplayString = null;
			// 
			// toolStripMenuItemBeidouQTWord
			// 
			this.toolStripMenuItemBeidouQTWord.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.menuItemBeidouAddBeidouQTWord,
			this.menuItemBeidouBatchBeidouQTWord,
			this.menuItemBeidouDeleteBeidouQTWord,
			this.menuItemBeidouRevertBeidouQTWord});
			// The keyword items fill the standard four slots, add, batch, delete, revert, like ad
			// groups and both creative kinds.
			this.toolStripMenuItemBeidouQTWord.AccessibleDescription = null;
			this.toolStripMenuItemBeidouQTWord.AccessibleName = null;
			this.toolStripMenuItemBeidouQTWord.BackgroundImage = null;
			this.toolStripMenuItemBeidouQTWord.Name = "toolStripMenuItemBeidouQTWord";
			this.toolStripMenuItemBeidouQTWord.ShortcutKeyDisplayString = null;

			// 
			// menuItemBeidouAddBeidouExcludeWord
			// 
			this.menuItemBeidouAddBeidouExcludeWord.AccessibleDescription = null;
			this.menuItemBeidouAddBeidouExcludeWord.AccessibleName = null;
			this.menuItemBeidouAddBeidouExcludeWord.BackgroundImage = null;
			this.menuItemBeidouAddBeidouExcludeWord.Name = "menuItemBeidouAddBeidouExcludeWord";
			this.menuItemBeidouAddBeidouExcludeWord.ShortcutKeyDisplayString = null;

            // 
            // menuItemBeidouDeleteBeidouExcludeWord
            // 
            this.menuItemBeidouDeleteBeidouExcludeWord.AccessibleDescription = null;
            this.menuItemBeidouDeleteBeidouExcludeWord.AccessibleName = null;
            this.menuItemBeidouDeleteBeidouExcludeWord.BackgroundImage = null;
            this.menuItemBeidouDeleteBeidouExcludeWord.Name = "menuItemBeidouDeleteBeidouExcludeWord";
            this.menuItemBeidouDeleteBeidouExcludeWord.ShortcutKeyDisplayString = null;

            // 
            // menuItemBeidouRevertBeidouExcludeWord
            // 
            this.menuItemBeidouRevertBeidouExcludeWord.AccessibleDescription = null;
            this.menuItemBeidouRevertBeidouExcludeWord.AccessibleName = null;
            this.menuItemBeidouRevertBeidouExcludeWord.BackgroundImage = null;
            this.menuItemBeidouRevertBeidouExcludeWord.Name = "menuItemBeidouRevertBeidouExcludeWord";
            this.menuItemBeidouRevertBeidouExcludeWord.ShortcutKeyDisplayString = null;

			// The excluded-keyword drop-down is filled with three items only, in the order add,
			// delete, revert.
			this.toolStripMenuItemBeidouExcludeWord.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuItemBeidouAddBeidouExcludeWord,
            this.menuItemBeidouDeleteBeidouExcludeWord,
            this.menuItemBeidouRevertBeidouExcludeWord});

			this.toolStripMenuItemBeidouExcludeWord.AccessibleDescription = null;
			this.toolStripMenuItemBeidouExcludeWord.AccessibleName = null;
			this.toolStripMenuItemBeidouExcludeWord.BackgroundImage = null;
			this.toolStripMenuItemBeidouExcludeWord.Name = "toolStripMenuItemBeidouExcludeWord";
			// After this block each of the nine submenus holds its children, so the operation menu
			// can take all of them in a single AddRange.
			this.toolStripMenuItemBeidouExcludeWord.ShortcutKeyDisplayString = null;

            // These submenus are appended after whatever ToolStripMenuItemOperation already holds.
            // The array order sets the menu order: campaign, ad group, the two creative kinds,
            // industries, chosen sites, excluded sites, keywords, then excluded keywords.
            this.ToolStripMenuItemOperation.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItemBeidouCampaign,
            this.toolStripMenuItemBeidouAdgroup,
			this.toolStripMenuItemBeidouImageCreative,
			this.toolStripMenuItemBeidouWordCreative,
            this.toolStripMenuItemBeidouGroupMarket,
            this.toolStripMenuItemBeidouSite,
            this.toolStripMenuItemBeidouExcludeSite,
			this.toolStripMenuItemBeidouQTWord,
			this.toolStripMenuItemBeidouExcludeWord});
            //
            // toolStripMenuItemSettingCopyTool
            // 
            this.toolStripMenuItemSettingCopyTool.Name = "toolStripMenuItemSettingCopyTool";
            // The Size of 133 x 22 is a starting value. A menu item with AutoSize left on is
            // resized when the menu lays out, based on its text and image.
            this.toolStripMenuItemSettingCopyTool.Size = new System.Drawing.Size(133, 22);
            this.toolStripMenuItemSettingCopyTool.Text = "复制工具...";
            // CopyImage is also the key of the toolbar copy button further down, so the tool menu
            // and the toolbar show one icon for the copy tool.
            this.toolStripMenuItemSettingCopyTool.Image = SEMObjects.Design.SEMObjectDesignUtils.DicContextMenuImages[SEMObjects.Design.ContextMenuImage.CopyImage];
            // With ImageScaling set to None, the image is drawn at its own pixel size instead of
            // being stretched to the strip's ImageScalingSize, so the icon must already be the
            // intended size.
            this.toolStripMenuItemSettingCopyTool.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            // The keyword tool entry in the tool menu uses the same icon key as the toolbar
            // keyword button, so changing that key changes both places.
            this.menuItemBeidouKeywordTool.Name = "menuItemBeidouKeywordTool";
            // The keyword tool entry starts at the same 133 x 22 as the copy tool entry, so both
            // begin at one size before layout measures them.
            this.menuItemBeidouKeywordTool.Size = new System.Drawing.Size(133, 22);
            this.menuItemBeidouKeywordTool.Text = "关键词工具...";
            this.menuItemBeidouKeywordTool.Image = SEMObjects.Design.SEMObjectDesignUtils.DicContextMenuImages[SEMObjects.Design.ContextMenuImage.BeidouKeywordTool];
            // This icon, like the copy tool icon, is drawn unscaled. The tool menu rebuilt next
            // places these two entries between advanced search and settings. This method sets no
            // caption or icon for those two outer entries.
            this.menuItemBeidouKeywordTool.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;

            // The tool menu is emptied first so that it ends up holding exactly these four items
            // in this order. Without the Clear, any items already in the collection would stay in
            // front of them.
            this.ToolStripMenuItemTool.DropDownItems.Clear();
            // A ToolStripItem has only one owner, so adding an item here takes it out of any strip
            // or menu that held it before. The array order is the top-to-bottom order the user
            // sees.
            this.ToolStripMenuItemTool.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItemAdvancedSearch,
            this.toolStripMenuItemSettingCopyTool,
            this.menuItemBeidouKeywordTool,
            this.toolStripMenuItemSetting});

            // Padding of 4 on every side gives the button room around its icon and text. The 57 x
            // 26 size applies only until layout, since an auto-sized button is measured again from
            // its content.
            this.toolStripButtonBeidouUpload.Name = "toolStripButtonBeidouUpload";
            // Padding of 4 on each side adds 4 + 4 = 8 pixels to both the width and the height
            // around the button's content.
            this.toolStripButtonBeidouUpload.Padding = new System.Windows.Forms.Padding(4);
            this.toolStripButtonBeidouUpload.Text = "上传";
            // The caption reads upload, while the tooltip spells out what is uploaded: the account
            // information.
            this.toolStripButtonBeidouUpload.ToolTipText = "上传账户信息";
            this.toolStripButtonBeidouUpload.Size = new System.Drawing.Size(57, 26);

            // Download is set up with the same padding and starting size as upload and differs
            // only in text, tooltip and icon. It is set up after upload, but the toolbar array
            // puts it first, so it appears to the left of upload.
            this.toolStripButtonBeidouDownload.Name = "toolStripButtonBeidouDownload";
            this.toolStripButtonBeidouDownload.Padding = new System.Windows.Forms.Padding(4);
            this.toolStripButtonBeidouDownload.Text = "下载";
            this.toolStripButtonBeidouDownload.ToolTipText = "下载账户信息";
            this.toolStripButtonBeidouDownload.Size = new System.Drawing.Size(57, 26);
          
            // Import uses the same words for caption and tooltip, unlike upload and download,
            // whose tooltips add the words account information.
            this.toolStripButtonBeidouImport.Name = "toolStripButtonBeidouImport";
            this.toolStripButtonBeidouImport.Padding = new System.Windows.Forms.Padding(4);
            // The left margin of 10 opens a gap between the import/export group and the separator
            // before it. The right margin of 5 opens a gap before the next item.
            this.toolStripButtonBeidouImport.Margin = new System.Windows.Forms.Padding(10, 0, 5, 0);
            this.toolStripButtonBeidouImport.Text = "导入";
            this.toolStripButtonBeidouImport.ToolTipText = "导入";
            this.toolStripButtonBeidouImport.Size = new System.Drawing.Size(57, 26);


            // Export is a drop-down button, so clicking it opens these three export entries.
            // Adding them here moves them out of any menu that held them before, because each item
            // can have only one owner.
            this.toolStripButtonBeidouExport.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItemExportAccountInfoForToolStrip,
            this.toolStripMenuItemExportAccountPerformanceForToolStrip,
			this.toolStripMenuItemExportAccountForToolStrip
            });
            // ImageAndText shows the export icon next to its label, which matches the plain
            // buttons beside it.
            this.toolStripButtonBeidouExport.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.ImageAndText;
            // Export shares import's padding, margins and starting size, so the two buttons of
            // this group take matching slots.
            this.toolStripButtonBeidouExport.Name = "toolStripButtonBeidouExport";
            this.toolStripButtonBeidouExport.Padding = new System.Windows.Forms.Padding(4);
            this.toolStripButtonBeidouExport.Margin = new System.Windows.Forms.Padding(10, 0, 5, 0);
            this.toolStripButtonBeidouExport.Text = "导出";
            this.toolStripButtonBeidouExport.ToolTipText = "导出";
            this.toolStripButtonBeidouExport.Size = new System.Drawing.Size(57, 26);
            
            
            // The copy tool button opens the tool group after the second separator and gets the
            // same padding of 4 as the other buttons.
            this.toolStripButtonBeidouCopyTool.Name = "toolStripButtonBeidouCopyTool";
            this.toolStripButtonBeidouCopyTool.Padding = new System.Windows.Forms.Padding(4);
            this.toolStripButtonBeidouImport.Margin = new System.Windows.Forms.Padding(10, 0, 0, 0);
            this.toolStripButtonBeidouCopyTool.Text = "复制工具";
            // The caption and tooltip are the same two words, and the caption has no ellipsis,
            // unlike the copy entry in the tool menu, which ends in one.
            this.toolStripButtonBeidouCopyTool.ToolTipText = "复制工具";


            // The keyword tool button and the menu entry in the tool menu are separate items, so
            // each needs its own click handling.
            this.toolStripButtonBeidouKR.Name = "toolStripButtonBeidouKR";
            this.toolStripButtonBeidouKR.Padding = new System.Windows.Forms.Padding(4);
            // A left margin of 10 with no right margin puts a 10-pixel gap before the keyword tool
            // button and none after it.
            this.toolStripButtonBeidouKR.Margin = new System.Windows.Forms.Padding(10, 0, 0, 0);
            this.toolStripButtonBeidouKR.Text = "关键词工具";
            this.toolStripButtonBeidouKR.ToolTipText = "关键词工具";


            // The left margin of 10 on this button and the keyword tool button spaces the three
            // tool buttons evenly along the strip.
            this.toolStripButtonBeidouAdMakerSwitch.Name = "toolStripButtonBeidouAdMakerSwitch";
            this.toolStripButtonBeidouAdMakerSwitch.Padding = new System.Windows.Forms.Padding(4);
            this.toolStripButtonBeidouAdMakerSwitch.Margin = new System.Windows.Forms.Padding(10, 0, 0, 0);
            // The caption and tooltip are the same words. The icon is assigned further down from
            // the BeidouSwitch key, which only this button uses in this method.
            this.toolStripButtonBeidouAdMakerSwitch.Text = "创意专家";
            this.toolStripButtonBeidouAdMakerSwitch.ToolTipText = "创意专家";
            // 
            // toolStripButtonBeidouUpload
            // 
            this.toolStripButtonBeidouUpload.Image = SEMObjects.Design.SEMObjectDesignUtils.DicContextMenuImages[SEMObjects.Design.ContextMenuImage.UploadImage];
            this.toolStripButtonBeidouUpload.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            // 
            // toolStripButtonBeidouDownload
            // 
            this.toolStripButtonBeidouDownload.Image = SEMObjects.Design.SEMObjectDesignUtils.DicContextMenuImages[SEMObjects.Design.ContextMenuImage.DownLoadImage];
            this.toolStripButtonBeidouDownload.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;

            // 
            // toolStripButtonBeidouImport
            // 
            this.toolStripButtonBeidouImport.Image = SEMObjects.Design.SEMObjectDesignUtils.DicContextMenuImages[SEMObjects.Design.ContextMenuImage.ImportImage];
            // ImportImage and ExportImage are separate keys, so import and export show different
            // icons even though they sit in one group.
            this.toolStripButtonBeidouImport.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;

            // 
            // toolStripButtonBeidouExport
            // 
            this.toolStripButtonBeidouExport.Image = SEMObjects.Design.SEMObjectDesignUtils.DicContextMenuImages[SEMObjects.Design.ContextMenuImage.ExportImage];
            this.toolStripButtonBeidouExport.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;

            // 
            // toolStripButtonBeidouCopyTool
            // 
            this.toolStripButtonBeidouCopyTool.Image = SEMObjects.Design.SEMObjectDesignUtils.DicContextMenuImages[SEMObjects.Design.ContextMenuImage.CopyImage];
            this.toolStripButtonBeidouCopyTool.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;

            // 
            // toolStripButtonBeidouKR
            // 
            this.toolStripButtonBeidouKR.Image = SEMObjects.Design.SEMObjectDesignUtils.DicContextMenuImages[SEMObjects.Design.ContextMenuImage.BeidouKeywordTool];
            this.toolStripButtonBeidouKR.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;

            // 
            // toolStripButtonBeidouAdMakerSwitch
            // 
            this.toolStripButtonBeidouAdMakerSwitch.Image = SEMObjects.Design.SEMObjectDesignUtils.DicContextMenuImages[SEMObjects.Design.ContextMenuImage.BeidouSwitch];
            this.toolStripButtonBeidouAdMakerSwitch.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;

            // Items are laid out left to right in array order: download, upload, import, export,
            // then the three tools. Each separator is a fresh instance because one ToolStripItem
            // cannot appear twice in a strip.
            this.sageToolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripButtonBeidouDownload,
            this.toolStripButtonBeidouUpload,
            new System.Windows.Forms.ToolStripSeparator(),
            this.toolStripButtonBeidouImport,
            this.toolStripButtonBeidouExport,
            new System.Windows.Forms.ToolStripSeparator(),
            this.toolStripButtonBeidouCopyTool,
            this.toolStripButtonBeidouKR,
            this.toolStripButtonBeidouAdMakerSwitch});
           
            // The separator is right-aligned so that it joins the news host at the right edge of
            // the strip. It is added before the host, and right-aligned items are placed from the
            // right edge inward in collection order.
            var extension = new System.Windows.Forms.ToolStripSeparator();
            // Right alignment keeps this separator and the news host at the right edge, however
            // many left-aligned buttons come before them.
            extension.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            // Items.Add appends, so in the collection this separator comes after the seven buttons
            // and the two separators added just above.
            this.sageToolStrip1.Items.Add(extension);
            // The news control is created here, so each call to this method makes a new control
            // and a new host. The earlier ones are replaced in these fields but not removed from
            // the strip.
            this.newsControl = new NewsControl();
            // ToolStripControlHost lets an ordinary Control sit in a ToolStrip. The string is the
            // host's Name, which keyed lookups in the item collection use.
            this.newsControlHost = new System.Windows.Forms.ToolStripControlHost(this.newsControl, "NewsControlHost");
            // The host handles layout for newsControl, so the strip positions and sizes the
            // control through this host rather than directly.
            this.newsControlHost.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            // The fixed 250 x 40 size gives the hosted control a set area. Together with the right
            // margin of 10, the right-hand block takes 260 pixels of width plus the separator.
            this.newsControlHost.Size = new System.Drawing.Size(250, 40);
            // The right margin of 10 keeps the news area 10 pixels from the strip's right edge.
            // The top, left and bottom margins are 0.
            this.newsControlHost.Margin = new System.Windows.Forms.Padding(0, 0, 10, 0);
            // Zero padding lets the hosted control fill the whole 250 x 40 area of the host, with
            // no inner border.
            this.newsControlHost.Padding = new System.Windows.Forms.Padding(0);
            // With Never, the news host is hidden when the strip is too narrow instead of moving
            // into the overflow menu, where a hosted control would not fit the menu layout.
            this.newsControlHost.Overflow = System.Windows.Forms.ToolStripItemOverflow.Never;

            // The host is added last, so it sits to the left of the right-aligned separator added
            // above.
            this.sageToolStrip1.Items.Add(this.newsControlHost);

        }

    }
}
