/*
 * Configures the Beidou editor panel's object menus, tool menu items and toolbar buttons, and
 * creates the news panel host. All of these are fields declared elsewhere in this partial class.
 * The work runs in three passes. The first sets captions and bitmaps for the eight top-level
 * object menus and their sub-items. The second applies five property assignments to every sub-item
 * and its parent and places the sub-items in the parent's DropDownItems. The third sets names,
 * captions, tooltips, sizes, margins and images for the tool items and toolbar buttons. Every
 * bitmap comes from SEMObjectDesignUtils.DicContextMenuImages by a ContextMenuImage key, so that
 * table has to hold each key used here. The fields must already exist, since each is used
 * directly.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Management;

using GarveRel;
using GarveRel.Shared;
using GarveRel.PluginInterface;
using GarveRel.SEMObjects;
using GarveRel.SEMObjects.Design;
using GarveRel.SEMObjectManagement;
using GarveRel.Search.Presentation;
using GarveRel.LocationManagement;
using GarveRel.PhoenixManagementObjects;
using GarveRel.PhoenixManagementObjects.Design;
using GarveRel.PluginManagement;
using GarveRel.AutoUpdate;
using GarveRel.DataAccess;

using GarveRel.Beidou;
using GarveRel.Beidou.Design;
namespace GarveRel.Search.AdManagement
{
    /**
          <summary>
          <para>名称:BeidouEditorPanel2</para>
          <para> 描述：搜索客户端的主要操作界面，对于投放账户、推广账户可管理的主要对象类型的
          显示与编辑操作提供支持。</para>
          </summary>
      */
    public partial class BeidouEditorPanel2 : BeidouMaterialPanelBase
    {      
        /**
        <summary>
        <para>功能：加载菜单项及工具栏按钮的方法。 </para>
        <para>算法： 设置菜单项、工具栏按钮的文字、图标等属性，加载到相应容器中。</para>         
        </summary>      
           */
        private void Beidou_LoadMenuItem()
        {          
            //推广计划
            toolStripMenuItemBeidouCampaign.Text = "推广计划";
            // Every menu and toolbar image in this method is looked up in the shared
            // SEMObjectDesignUtils.DicContextMenuImages table by a ContextMenuImage key, so each
            // item shows the same bitmap as the other places that use that key.
            toolStripMenuItemBeidouCampaign.Image = GarveRel.SEMObjects.Design.SEMObjectDesignUtils.DicContextMenuImages[ContextMenuImage.CampaignIcon];
            //推广组
            toolStripMenuItemBeidouAdgroup.Text = "推广组";
            // The ad-group top-level menu has a key of its own, AdgroupIcon, while its four
            // sub-items further down use generic keys. Changing the bitmap stored under
            // AdgroupIcon changes this menu and every other place that reads that key.
            toolStripMenuItemBeidouAdgroup.Image = GarveRel.SEMObjects.Design.SEMObjectDesignUtils.DicContextMenuImages[ContextMenuImage.AdgroupIcon];
            // Text and Image are independent properties, so setting them in either order gives the
            // same menu item.
            toolStripMenuItemBeidouImageCreative.Text = "图片创意";
            // Image creatives use two kinds of key: ImageCreativityIcon for this top-level menu,
            // and ImageCreative-prefixed keys for its sub-items, including ImageCreative_ErollIcon
            // for the batch entry.
            toolStripMenuItemBeidouImageCreative.Image = GarveRel.SEMObjects.Design.SEMObjectDesignUtils.DicContextMenuImages[ContextMenuImage.ImageCreativityIcon];
            // The text-creative top-level menu takes TextualCreativityIcon. Its add sub-item below
            // takes TextualCreativity, a separately named key, so the two can hold different
            // bitmaps in the table.
            toolStripMenuItemBeidouWordCreative.Image = GarveRel.SEMObjects.Design.SEMObjectDesignUtils.DicContextMenuImages[ContextMenuImage.TextualCreativityIcon];
            toolStripMenuItemBeidouWordCreative.Text = "文字创意";
            // The keyword top-level menu uses KeywordIcon. Its own sub-items use KeywordAdd,
            // KeywordDelete, KeywordRevert and KeywordEroll, set in the keyword region below.
            toolStripMenuItemBeidouQTWord.Image = GarveRel.SEMObjects.Design.SEMObjectDesignUtils.DicContextMenuImages[ContextMenuImage.KeywordIcon];
            toolStripMenuItemBeidouQTWord.Text = "关键词";
            // The filtered-site and chosen-site top-level menus use the same OptionConfigIcon key,
            // so they show the same picture.
            toolStripMenuItemBeidouExcludeSite.Text = "过滤网站";
            toolStripMenuItemBeidouExcludeSite.Image = GarveRel.SEMObjects.Design.SEMObjectDesignUtils.DicContextMenuImages[ContextMenuImage.OptionConfigIcon];

            toolStripMenuItemBeidouSite.Text = "自选网站";
            toolStripMenuItemBeidouSite.Image = GarveRel.SEMObjects.Design.SEMObjectDesignUtils.DicContextMenuImages[ContextMenuImage.OptionConfigIcon];
            // The chosen-industry menu is the only one drawn from the Curve keys: CurveIcon here,
            // then CurveAdd, CurveDelete and CurveRevert on its three sub-items.
            toolStripMenuItemBeidouGroupMarket.Text = "自选行业";
            toolStripMenuItemBeidouGroupMarket.Image = GarveRel.SEMObjects.Design.SEMObjectDesignUtils.DicContextMenuImages[ContextMenuImage.CurveIcon];
            // The excluded-keyword menu reuses KeywordIcon, the same key as the keyword menu.
            toolStripMenuItemBeidouExcludeWord.Image = GarveRel.SEMObjects.Design.SEMObjectDesignUtils.DicContextMenuImages[ContextMenuImage.KeywordIcon];
            toolStripMenuItemBeidouExcludeWord.Text = "排除关键词";
            #region 加载菜单项 推广计划

            //添加推广计划
            menuItemBeidouAddCampaign.Text = "添加推广计划...";
            // By the usual Windows convention, a trailing "..." in a label tells the user the
            // command opens a dialog before it acts; delete and revert labels carry none.
            menuItemBeidouAddCampaign.Image = GarveRel.SEMObjects.Design.SEMObjectDesignUtils.DicContextMenuImages[ContextMenuImage.CampaignAddIcon];
            //删除推广计划
            menuItemBeidouDeleteCampaign.Text = "删除推广计划";
            // Campaign sub-items each get a campaign-specific key: CampaignAddIcon,
            // CampaignDeleteIcon and CampaignRevertIcon. The ad-group sub-items below use generic
            // keys instead.
            menuItemBeidouDeleteCampaign.Image = GarveRel.SEMObjects.Design.SEMObjectDesignUtils.DicContextMenuImages[ContextMenuImage.CampaignDeleteIcon];
            //还原推广计划
            menuItemBeidouRevertCampaign.Text = "还原推广计划";
            menuItemBeidouRevertCampaign.Image = GarveRel.SEMObjects.Design.SEMObjectDesignUtils.DicContextMenuImages[ContextMenuImage.CampaignRevertIcon];
            #endregion

            #region 加载菜单项 推广组
            //添加推广组
            menuItemBeidouAddAdgroup.Text = "添加推广组...";

            //删除推广组
            menuItemBeidouDeleteAdgroup.Text = "删除推广组";

            //还原推广组
            menuItemBeidouRevertAdgroup.Text = "还原推广组";

            //批量添加推广组
            menuItemBeidouBatchAdgroup.Text = "添加/更新多个推广组...";
            // Ad-group items use the generic AddIcon, ImportIcon, DeleteIcon and RevertIcon keys
            // rather than ad-group-specific ones.
            menuItemBeidouAddAdgroup.Image = GarveRel.SEMObjects.Design.SEMObjectDesignUtils.DicContextMenuImages[ContextMenuImage.AddIcon];
            // The batch add/update entry is the only ad-group item drawn with ImportIcon. The
            // image-creative, text-creative, keyword and both site menus take their batch bitmaps
            // from Eroll-named keys instead.
            menuItemBeidouBatchAdgroup.Image = GarveRel.SEMObjects.Design.SEMObjectDesignUtils.DicContextMenuImages[ContextMenuImage.ImportIcon];
            menuItemBeidouDeleteAdgroup.Image = GarveRel.SEMObjects.Design.SEMObjectDesignUtils.DicContextMenuImages[ContextMenuImage.DeleteIcon];
            menuItemBeidouRevertAdgroup.Image = GarveRel.SEMObjects.Design.SEMObjectDesignUtils.DicContextMenuImages[ContextMenuImage.RevertIcon];
            #endregion

            #region 加载菜单项 图片创意
            //添加创意
            menuItemBeidouAddImageCreative.Text = "添加图片创意...";

            //删除创意
            menuItemBeidouDeleteImageCreative.Text = "删除图片创意";

            //还原创意
            menuItemBeidouRevertImageCreative.Text = "还原图片创意";
            //批量操作
            menuItemBeidouBatchImageCreative.Text = "添加/更新多个图片创意...";


            // These image-creative bitmaps are set after all four captions, in add, delete,
            // revert, batch order, which differs from the drop-down order. Each line touches a
            // different item, so the order of these assignments has no effect.
            menuItemBeidouAddImageCreative.Image = GarveRel.SEMObjects.Design.SEMObjectDesignUtils.DicContextMenuImages[ContextMenuImage.ImageCreativeAddIcon];
            menuItemBeidouDeleteImageCreative.Image = GarveRel.SEMObjects.Design.SEMObjectDesignUtils.DicContextMenuImages[ContextMenuImage.ImageCreativeDeleteIcon];
            menuItemBeidouRevertImageCreative.Image = GarveRel.SEMObjects.Design.SEMObjectDesignUtils.DicContextMenuImages[ContextMenuImage.ImageCreativeRevertIcon];
            menuItemBeidouBatchImageCreative.Image = GarveRel.SEMObjects.Design.SEMObjectDesignUtils.DicContextMenuImages[ContextMenuImage.ImageCreative_ErollIcon];

            #endregion

            #region 加载菜单项 文字创意
            //添加创意
            menuItemBeidouAddWordCreative.Text = "添加文字创意...";

            //删除创意
            menuItemBeidouDeleteWordCreative.Text = "删除文字创意";

            //还原创意
            menuItemBeidouRevertWordCreative.Text = "还原文字创意";
            //批量操作
            menuItemBeidouBatchWordCreative.Text = "添加/更新多个文字创意...";

            // The text-creative delete item uses the Deleteicon1 key, not the DeleteIcon key of
            // the ad-group delete item. Its revert and batch items use TextualCreativityRevert and
            // TextualCreativityEroll.
            menuItemBeidouAddWordCreative.Image = GarveRel.SEMObjects.Design.SEMObjectDesignUtils.DicContextMenuImages[ContextMenuImage.TextualCreativity];
            menuItemBeidouDeleteWordCreative.Image = GarveRel.SEMObjects.Design.SEMObjectDesignUtils.DicContextMenuImages[ContextMenuImage.Deleteicon1];
            menuItemBeidouRevertWordCreative.Image = GarveRel.SEMObjects.Design.SEMObjectDesignUtils.DicContextMenuImages[ContextMenuImage.TextualCreativityRevert];
            menuItemBeidouBatchWordCreative.Image = GarveRel.SEMObjects.Design.SEMObjectDesignUtils.DicContextMenuImages[ContextMenuImage.TextualCreativityEroll];
            #endregion

            #region 加载菜单项 关键词
            //添加关键词
            menuItemBeidouAddBeidouQTWord.Text = "添加关键词...";
         
            //删除关键词
            menuItemBeidouDeleteBeidouQTWord.Text = "删除关键词";
          
            //还原关键词
            menuItemBeidouRevertBeidouQTWord.Text = "还原关键词";
            //批量操作
            menuItemBeidouBatchBeidouQTWord.Text = "添加/更新多个关键词...";
 
            // Keyword sub-item bitmaps are assigned in add, delete, revert, batch order. The
            // drop-down built later shows them as add, batch, delete, revert.
            menuItemBeidouAddBeidouQTWord.Image = GarveRel.SEMObjects.Design.SEMObjectDesignUtils.DicContextMenuImages[ContextMenuImage.KeywordAdd];
            menuItemBeidouDeleteBeidouQTWord.Image = GarveRel.SEMObjects.Design.SEMObjectDesignUtils.DicContextMenuImages[ContextMenuImage.KeywordDelete];
            menuItemBeidouRevertBeidouQTWord.Image = GarveRel.SEMObjects.Design.SEMObjectDesignUtils.DicContextMenuImages[ContextMenuImage.KeywordRevert];
            menuItemBeidouBatchBeidouQTWord.Image = GarveRel.SEMObjects.Design.SEMObjectDesignUtils.DicContextMenuImages[ContextMenuImage.KeywordEroll];
            #endregion


            #region 加载菜单项 过滤网站
            //添加过滤网站
            menuItemBeidouAddBeidouExcludeSite.Text = "添加过滤网站...";
        
            //删除过滤网站
            menuItemBeidouDeleteBeidouExcludeSite.Text = "删除过滤网站";
       
            //还原过滤网站
            menuItemBeidouRevertBeidouExcludeSite.Text = "还原过滤网站";
            //批量操作
            menuItemBeidouBatchBeidouExcludeSite.Text = "添加/更新多个过滤网站...";

            // The filtered-site sub-items and the chosen-site sub-items below use the same four
            // OptionConfig keys, so the two menus look alike.
            menuItemBeidouAddBeidouExcludeSite.Image = GarveRel.SEMObjects.Design.SEMObjectDesignUtils.DicContextMenuImages[ContextMenuImage.OptionConfigAdd];
            menuItemBeidouDeleteBeidouExcludeSite.Image = GarveRel.SEMObjects.Design.SEMObjectDesignUtils.DicContextMenuImages[ContextMenuImage.OptionConfigDelete];
            menuItemBeidouRevertBeidouExcludeSite.Image = GarveRel.SEMObjects.Design.SEMObjectDesignUtils.DicContextMenuImages[ContextMenuImage.OptionConfigRevert];
            menuItemBeidouBatchBeidouExcludeSite.Image = GarveRel.SEMObjects.Design.SEMObjectDesignUtils.DicContextMenuImages[ContextMenuImage.OptionConfigEroll];

            #endregion

            #region 加载菜单项 自选网站
            //添加网站
            menuItemBeidouAddBeidouSite.Text = "添加网站...";
         
            //停止投放网站
            menuItemBeidouStopBeidouSite.Text = "停止投放网站";
        
            //还原网站
            menuItemBeidouRevertBeidouSite.Text = "还原网站";
            //批量操作
            menuItemBeidouBatchBeidouSite.Text = "添加/更新多个网站...";

            // The chosen-site menu has a stop entry, 停止投放网站, where the filtered-site menu has a
            // delete entry. It is given the same OptionConfigDelete key as that delete item.
            menuItemBeidouAddBeidouSite.Image = GarveRel.SEMObjects.Design.SEMObjectDesignUtils.DicContextMenuImages[ContextMenuImage.OptionConfigAdd];
            menuItemBeidouStopBeidouSite.Image = GarveRel.SEMObjects.Design.SEMObjectDesignUtils.DicContextMenuImages[ContextMenuImage.OptionConfigDelete];
            menuItemBeidouRevertBeidouSite.Image = GarveRel.SEMObjects.Design.SEMObjectDesignUtils.DicContextMenuImages[ContextMenuImage.OptionConfigRevert];
            menuItemBeidouBatchBeidouSite.Image = GarveRel.SEMObjects.Design.SEMObjectDesignUtils.DicContextMenuImages[ContextMenuImage.OptionConfigEroll];

            #endregion

            #region 加载菜单项 自选行业
            //添加行业
            menuItemBeidouAddBeidouGroupMarket.Text = "添加行业...";
          
            // The chosen-industry menu has no batch entry; its drop-down is built from three
            // items.
            menuItemBeidouStopBeidouGroupMarket.Text = "停止投放行业";
      
            menuItemBeidouRevertBeidouGroupMarket.Text = "还原行业";

            // Industry bitmaps follow the three captions above: CurveAdd for add, CurveDelete for
            // the stop entry and CurveRevert for revert.
            menuItemBeidouAddBeidouGroupMarket.Image = GarveRel.SEMObjects.Design.SEMObjectDesignUtils.DicContextMenuImages[ContextMenuImage.CurveAdd];
            menuItemBeidouStopBeidouGroupMarket.Image = GarveRel.SEMObjects.Design.SEMObjectDesignUtils.DicContextMenuImages[ContextMenuImage.CurveDelete];
            menuItemBeidouRevertBeidouGroupMarket.Image = GarveRel.SEMObjects.Design.SEMObjectDesignUtils.DicContextMenuImages[ContextMenuImage.CurveRevert];
            #endregion

            #region 加载菜单项 自选排除关键词
            //添加排除关键词
            menuItemBeidouAddBeidouExcludeWord.Text = "添加排除关键词...";

            //删除排除关键词
            menuItemBeidouDeleteBeidouExcludeWord.Text = "删除排除关键词";

            //还原排除关键词
            menuItemBeidouRevertBeidouExcludeWord.Text = "还原排除关键词";

            // The excluded-keyword sub-items reuse the three keyword image keys; this menu also
            // has no batch entry.
            menuItemBeidouAddBeidouExcludeWord.Image = GarveRel.SEMObjects.Design.SEMObjectDesignUtils.DicContextMenuImages[ContextMenuImage.KeywordAdd];
            menuItemBeidouDeleteBeidouExcludeWord.Image = GarveRel.SEMObjects.Design.SEMObjectDesignUtils.DicContextMenuImages[ContextMenuImage.KeywordDelete];
            menuItemBeidouRevertBeidouExcludeWord.Image = GarveRel.SEMObjects.Design.SEMObjectDesignUtils.DicContextMenuImages[ContextMenuImage.KeywordRevert];
            #endregion

            #region 设置菜单项属性

            //推广计划节点
            menuItemBeidouAddCampaign.AccessibleDescription = null;
            // Null for AccessibleName and AccessibleDescription lets accessibility tools fall back
            // to their defaults, which for a menu item come from its Text.
            menuItemBeidouAddCampaign.AccessibleName = null;
            // Null BackgroundImage means only the item's normal back colour is painted behind it.
            menuItemBeidouAddCampaign.BackgroundImage = null;
            // Name is set to the field's own identifier, so the item can be found by that key in
            // its owning ToolStripItemCollection.
            menuItemBeidouAddCampaign.Name = "menuItemBeidouAddCampaign";
            // With ShortcutKeyDisplayString null, any shortcut text shown is derived from the
            // item's ShortcutKeys.
            menuItemBeidouAddCampaign.ShortcutKeyDisplayString = null;
            
            // The delete and revert campaign items get the same five assignments as the add item.
            // The same block recurs for the items below, each Name matching the field it is set
            // on.
            menuItemBeidouDeleteCampaign.AccessibleDescription = null;
            menuItemBeidouDeleteCampaign.AccessibleName = null;
            menuItemBeidouDeleteCampaign.BackgroundImage = null;
            menuItemBeidouDeleteCampaign.Name = "menuItemBeidouDeleteCampaign";
            menuItemBeidouDeleteCampaign.ShortcutKeyDisplayString = null;
           
            menuItemBeidouRevertCampaign.AccessibleDescription = null;
            menuItemBeidouRevertCampaign.AccessibleName = null;
            menuItemBeidouRevertCampaign.BackgroundImage = null;
            menuItemBeidouRevertCampaign.Name = "menuItemBeidouRevertCampaign";
            menuItemBeidouRevertCampaign.ShortcutKeyDisplayString = null;
            
            // The array order is the order shown in the drop-down, top to bottom: here add,
            // delete, revert.
            toolStripMenuItemBeidouCampaign.DropDownItems.AddRange(new ToolStripItem[] {
            menuItemBeidouAddCampaign,
            menuItemBeidouDeleteCampaign,
            menuItemBeidouRevertCampaign});
            // The parent is reset after AddRange has attached its sub-items. None of the five
            // properties affects the drop-down contents, so this order does not change the result.
            // A ToolStripItem has only one owner at a time, so adding one of these sub-items to
            // another collection would remove it from this menu.
            toolStripMenuItemBeidouCampaign.AccessibleDescription = null;
            toolStripMenuItemBeidouCampaign.AccessibleName = null;
            toolStripMenuItemBeidouCampaign.BackgroundImage = null;
            toolStripMenuItemBeidouCampaign.Name = "toolStripMenuItemBeidouCampaign";
            toolStripMenuItemBeidouCampaign.ShortcutKeyDisplayString = null;
            

            //推广组节点
            menuItemBeidouAddAdgroup.AccessibleDescription = null;
            // Ad-group sub-items are reset in the order add, batch, delete, revert, which is also
            // their order in the drop-down below.
            menuItemBeidouAddAdgroup.AccessibleName = null;
            menuItemBeidouAddAdgroup.BackgroundImage = null;
            menuItemBeidouAddAdgroup.Name = "menuItemBeidouAddAdgroup";
            menuItemBeidouAddAdgroup.ShortcutKeyDisplayString = null;
            
            menuItemBeidouBatchAdgroup.AccessibleDescription = null;
            menuItemBeidouBatchAdgroup.AccessibleName = null;
            menuItemBeidouBatchAdgroup.BackgroundImage = null;
            menuItemBeidouBatchAdgroup.Name = "menuItemBeidouBatchAdgroup";
            menuItemBeidouBatchAdgroup.ShortcutKeyDisplayString = null;
 
            menuItemBeidouDeleteAdgroup.AccessibleDescription = null;
            menuItemBeidouDeleteAdgroup.AccessibleName = null;
            menuItemBeidouDeleteAdgroup.BackgroundImage = null;
            menuItemBeidouDeleteAdgroup.Name = "menuItemBeidouDeleteAdgroup";
            menuItemBeidouDeleteAdgroup.ShortcutKeyDisplayString = null;
    
            menuItemBeidouRevertAdgroup.AccessibleDescription = null;
            menuItemBeidouRevertAdgroup.AccessibleName = null;
            menuItemBeidouRevertAdgroup.BackgroundImage = null;
            menuItemBeidouRevertAdgroup.Name = "menuItemBeidouRevertAdgroup";
            menuItemBeidouRevertAdgroup.ShortcutKeyDisplayString = null;
            
            // Ad-group order puts the batch add/update entry second, between add and delete; the
            // creative, keyword, chosen-site and filtered-site menus below follow the same
            // pattern.
            toolStripMenuItemBeidouAdgroup.DropDownItems.AddRange(new ToolStripItem[] {
            menuItemBeidouAddAdgroup,
            menuItemBeidouBatchAdgroup,
            menuItemBeidouDeleteAdgroup,
            menuItemBeidouRevertAdgroup});
            toolStripMenuItemBeidouAdgroup.AccessibleDescription = null;
            toolStripMenuItemBeidouAdgroup.AccessibleName = null;
            toolStripMenuItemBeidouAdgroup.BackgroundImage = null;
            toolStripMenuItemBeidouAdgroup.Name = "toolStripMenuItemBeidouAdgroup";
            toolStripMenuItemBeidouAdgroup.ShortcutKeyDisplayString = null;
            

            //图片创意节点
            menuItemBeidouAddImageCreative.AccessibleDescription = null;
            // Image-creative resets follow the drop-down order add, batch, delete, revert,
            // although their captions and bitmaps were set in a different order earlier.
            menuItemBeidouAddImageCreative.AccessibleName = null;
            menuItemBeidouAddImageCreative.BackgroundImage = null;
            menuItemBeidouAddImageCreative.Name = "menuItemBeidouAddImageCreative";
            menuItemBeidouAddImageCreative.ShortcutKeyDisplayString = null;

            menuItemBeidouBatchImageCreative.AccessibleDescription = null;
            menuItemBeidouBatchImageCreative.AccessibleName = null;
            menuItemBeidouBatchImageCreative.BackgroundImage = null;
            menuItemBeidouBatchImageCreative.Name = "menuItemBeidouBatchImageCreative";
            menuItemBeidouBatchImageCreative.ShortcutKeyDisplayString = null;

            menuItemBeidouDeleteImageCreative.AccessibleDescription = null;
            menuItemBeidouDeleteImageCreative.AccessibleName = null;
            menuItemBeidouDeleteImageCreative.BackgroundImage = null;
            menuItemBeidouDeleteImageCreative.Name = "menuItemBeidouDeleteImageCreative";
            menuItemBeidouDeleteImageCreative.ShortcutKeyDisplayString = null;

            menuItemBeidouRevertImageCreative.AccessibleDescription = null;
            menuItemBeidouRevertImageCreative.AccessibleName = null;
            menuItemBeidouRevertImageCreative.BackgroundImage = null;
            menuItemBeidouRevertImageCreative.Name = "menuItemBeidouRevertImageCreative";
            menuItemBeidouRevertImageCreative.ShortcutKeyDisplayString = null;

            toolStripMenuItemBeidouImageCreative.DropDownItems.AddRange(new ToolStripItem[] {
            menuItemBeidouAddImageCreative,
            menuItemBeidouBatchImageCreative,
            menuItemBeidouDeleteImageCreative,
            menuItemBeidouRevertImageCreative});
            // From here the image-creative menu owns its four sub-items; its own caption and
            // ImageCreativityIcon bitmap were set in the first pass.
            toolStripMenuItemBeidouImageCreative.AccessibleDescription = null;
            toolStripMenuItemBeidouImageCreative.AccessibleName = null;
            toolStripMenuItemBeidouImageCreative.BackgroundImage = null;
            toolStripMenuItemBeidouImageCreative.Name = "toolStripMenuItemBeidouImageCreative";
            toolStripMenuItemBeidouImageCreative.ShortcutKeyDisplayString = null;

            //文字创意节点
            menuItemBeidouAddWordCreative.AccessibleDescription = null;
            menuItemBeidouAddWordCreative.AccessibleName = null;
            menuItemBeidouAddWordCreative.BackgroundImage = null;
            menuItemBeidouAddWordCreative.Name = "menuItemBeidouAddWordCreative";
            menuItemBeidouAddWordCreative.ShortcutKeyDisplayString = null;

            menuItemBeidouBatchWordCreative.AccessibleDescription = null;
            menuItemBeidouBatchWordCreative.AccessibleName = null;
            menuItemBeidouBatchWordCreative.BackgroundImage = null;
            menuItemBeidouBatchWordCreative.Name = "menuItemBeidouBatchWordCreative";
            menuItemBeidouBatchWordCreative.ShortcutKeyDisplayString = null;

            menuItemBeidouDeleteWordCreative.AccessibleDescription = null;
            menuItemBeidouDeleteWordCreative.AccessibleName = null;
            menuItemBeidouDeleteWordCreative.BackgroundImage = null;
            menuItemBeidouDeleteWordCreative.Name = "menuItemBeidouDeleteWordCreative";
            menuItemBeidouDeleteWordCreative.ShortcutKeyDisplayString = null;

            menuItemBeidouRevertWordCreative.AccessibleDescription = null;
            menuItemBeidouRevertWordCreative.AccessibleName = null;
            menuItemBeidouRevertWordCreative.BackgroundImage = null;
            menuItemBeidouRevertWordCreative.Name = "menuItemBeidouRevertWordCreative";
            menuItemBeidouRevertWordCreative.ShortcutKeyDisplayString = null;

            toolStripMenuItemBeidouWordCreative.DropDownItems.AddRange(new ToolStripItem[] {
            menuItemBeidouAddWordCreative,
            menuItemBeidouBatchWordCreative,
            menuItemBeidouDeleteWordCreative,
            menuItemBeidouRevertWordCreative});
            // The text-creative parent is reset after it owns its four sub-items, as the other
            // top-level menus are.
            toolStripMenuItemBeidouWordCreative.AccessibleDescription = null;
            toolStripMenuItemBeidouWordCreative.AccessibleName = null;
            toolStripMenuItemBeidouWordCreative.BackgroundImage = null;
            toolStripMenuItemBeidouWordCreative.Name = "toolStripMenuItemBeidouWordCreative";
            toolStripMenuItemBeidouWordCreative.ShortcutKeyDisplayString = null;

            //自选行业
            menuItemBeidouAddBeidouGroupMarket.AccessibleDescription = null;
            menuItemBeidouAddBeidouGroupMarket.AccessibleName = null;
            menuItemBeidouAddBeidouGroupMarket.BackgroundImage = null;
            menuItemBeidouAddBeidouGroupMarket.Name = "menuItemBeidouAddBeidouGroupMarket";
            menuItemBeidouAddBeidouGroupMarket.ShortcutKeyDisplayString = null;

            menuItemBeidouAddBeidouGroupMarket.AccessibleDescription = null;
            menuItemBeidouAddBeidouGroupMarket.AccessibleName = null;
            menuItemBeidouAddBeidouGroupMarket.BackgroundImage = null;
            menuItemBeidouAddBeidouGroupMarket.Name = "menuItemBeidouAddBeidouGroupMarket";
            menuItemBeidouAddBeidouGroupMarket.ShortcutKeyDisplayString = null;

            menuItemBeidouRevertBeidouGroupMarket.AccessibleDescription = null;
            menuItemBeidouRevertBeidouGroupMarket.AccessibleName = null;
            menuItemBeidouRevertBeidouGroupMarket.BackgroundImage = null;
            menuItemBeidouRevertBeidouGroupMarket.Name = "menuItemBeidouRevertBeidouGroupMarket";
            menuItemBeidouRevertBeidouGroupMarket.ShortcutKeyDisplayString = null;

            // Industry order is add, stop, revert.
            toolStripMenuItemBeidouGroupMarket.DropDownItems.AddRange(new ToolStripItem[] {
            menuItemBeidouAddBeidouGroupMarket,
            menuItemBeidouStopBeidouGroupMarket,
            menuItemBeidouRevertBeidouGroupMarket});
            // The chosen-industry parent was captioned 自选行业 and given CurveIcon in the first pass;
            // here it gets the usual five resets.
            toolStripMenuItemBeidouGroupMarket.AccessibleDescription = null;
            toolStripMenuItemBeidouGroupMarket.AccessibleName = null;
            toolStripMenuItemBeidouGroupMarket.BackgroundImage = null;
            toolStripMenuItemBeidouGroupMarket.Name = "toolStripMenuItemBeidouGroupMarket";
            toolStripMenuItemBeidouGroupMarket.ShortcutKeyDisplayString = null;

            //自选网站节点
            menuItemBeidouAddBeidouSite.AccessibleDescription = null;
            menuItemBeidouAddBeidouSite.AccessibleName = null;
            menuItemBeidouAddBeidouSite.BackgroundImage = null;
            menuItemBeidouAddBeidouSite.Name = "menuItemBeidouAddBeidouSite";
            menuItemBeidouAddBeidouSite.ShortcutKeyDisplayString = null;

            menuItemBeidouBatchBeidouSite.AccessibleDescription = null;
            menuItemBeidouBatchBeidouSite.AccessibleName = null;
            menuItemBeidouBatchBeidouSite.BackgroundImage = null;
            menuItemBeidouBatchBeidouSite.Name = "menuItemBeidouBatchBeidouSite";
            menuItemBeidouBatchBeidouSite.ShortcutKeyDisplayString = null;

            menuItemBeidouStopBeidouSite.AccessibleDescription = null;
            menuItemBeidouStopBeidouSite.AccessibleName = null;
            menuItemBeidouStopBeidouSite.BackgroundImage = null;
            menuItemBeidouStopBeidouSite.Name = "menuItemBeidouStopBeidouSite";
            menuItemBeidouStopBeidouSite.ShortcutKeyDisplayString = null;

            menuItemBeidouRevertBeidouSite.AccessibleDescription = null;
            menuItemBeidouRevertBeidouSite.AccessibleName = null;
            menuItemBeidouRevertBeidouSite.BackgroundImage = null;
            menuItemBeidouRevertBeidouSite.Name = "menuItemBeidouRevertBeidouSite";
            menuItemBeidouRevertBeidouSite.ShortcutKeyDisplayString = null;

            //自选网站
            toolStripMenuItemBeidouSite.DropDownItems.AddRange(new ToolStripItem[] {
            menuItemBeidouAddBeidouSite,
            menuItemBeidouBatchBeidouSite,
            menuItemBeidouStopBeidouSite,
            menuItemBeidouRevertBeidouSite});
            // The chosen-site parent, captioned 自选网站 with OptionConfigIcon, owns its four
            // sub-items from here on.
            toolStripMenuItemBeidouSite.AccessibleDescription = null;
            toolStripMenuItemBeidouSite.AccessibleName = null;
            toolStripMenuItemBeidouSite.BackgroundImage = null;
            toolStripMenuItemBeidouSite.Name = "toolStripMenuItemBeidouSite";
            toolStripMenuItemBeidouSite.ShortcutKeyDisplayString = null;

            //过滤网站
            menuItemBeidouAddBeidouExcludeSite.AccessibleDescription = null;
            menuItemBeidouAddBeidouExcludeSite.AccessibleName = null;
            menuItemBeidouAddBeidouExcludeSite.BackgroundImage = null;
            menuItemBeidouAddBeidouExcludeSite.Name = "menuItemBeidouAddBeidouExcludeSite";
            menuItemBeidouAddBeidouExcludeSite.ShortcutKeyDisplayString = null;

            menuItemBeidouBatchBeidouExcludeSite.AccessibleDescription = null;
            menuItemBeidouBatchBeidouExcludeSite.AccessibleName = null;
            menuItemBeidouBatchBeidouExcludeSite.BackgroundImage = null;
            menuItemBeidouBatchBeidouExcludeSite.Name = "menuItemBeidouBatchBeidouExcludeSite";
            menuItemBeidouBatchBeidouExcludeSite.ShortcutKeyDisplayString = null;

            menuItemBeidouDeleteBeidouExcludeSite.AccessibleDescription = null;
            menuItemBeidouDeleteBeidouExcludeSite.AccessibleName = null;
            menuItemBeidouDeleteBeidouExcludeSite.BackgroundImage = null;
            menuItemBeidouDeleteBeidouExcludeSite.Name = "menuItemBeidouDeleteBeidouExcludeSite";
            menuItemBeidouDeleteBeidouExcludeSite.ShortcutKeyDisplayString = null;

            menuItemBeidouRevertBeidouExcludeSite.AccessibleDescription = null;
            menuItemBeidouRevertBeidouExcludeSite.AccessibleName = null;
            menuItemBeidouRevertBeidouExcludeSite.BackgroundImage = null;
            menuItemBeidouRevertBeidouExcludeSite.Name = "menuItemBeidouRevertBeidouExcludeSite";
            menuItemBeidouRevertBeidouExcludeSite.ShortcutKeyDisplayString = null;

            // The filtered-site drop-down has the same shape as the chosen-site one, with a delete
            // entry where that menu has its stop entry.
            toolStripMenuItemBeidouExcludeSite.DropDownItems.AddRange(new ToolStripItem[] {
            menuItemBeidouAddBeidouExcludeSite,
            menuItemBeidouBatchBeidouExcludeSite,
            menuItemBeidouDeleteBeidouExcludeSite,
            menuItemBeidouRevertBeidouExcludeSite});
            toolStripMenuItemBeidouExcludeSite.AccessibleDescription = null;
            toolStripMenuItemBeidouExcludeSite.AccessibleName = null;
            toolStripMenuItemBeidouExcludeSite.BackgroundImage = null;
            toolStripMenuItemBeidouExcludeSite.Name = "toolStripMenuItemBeidouExcludeSite";
            toolStripMenuItemBeidouExcludeSite.ShortcutKeyDisplayString = null;

            //关键词节点
            menuItemBeidouAddBeidouQTWord.AccessibleDescription = null;
            menuItemBeidouAddBeidouQTWord.AccessibleName = null;
            menuItemBeidouAddBeidouQTWord.BackgroundImage = null;
            menuItemBeidouAddBeidouQTWord.Name = "menuItemBeidouAddBeidouQTWord";
            menuItemBeidouAddBeidouQTWord.ShortcutKeyDisplayString = null;

            menuItemBeidouBatchBeidouQTWord.AccessibleDescription = null;
            menuItemBeidouBatchBeidouQTWord.AccessibleName = null;
            menuItemBeidouBatchBeidouQTWord.BackgroundImage = null;
            menuItemBeidouBatchBeidouQTWord.Name = "menuItemBeidouBatchBeidouQTWord";
            menuItemBeidouBatchBeidouQTWord.ShortcutKeyDisplayString = null;

            menuItemBeidouDeleteBeidouQTWord.AccessibleDescription = null;
            menuItemBeidouDeleteBeidouQTWord.AccessibleName = null;
            menuItemBeidouDeleteBeidouQTWord.BackgroundImage = null;
            menuItemBeidouDeleteBeidouQTWord.Name = "menuItemBeidouDeleteBeidouQTWord";
            menuItemBeidouDeleteBeidouQTWord.ShortcutKeyDisplayString = null;

            menuItemBeidouRevertBeidouQTWord.AccessibleDescription = null;
            menuItemBeidouRevertBeidouQTWord.AccessibleName = null;
            menuItemBeidouRevertBeidouQTWord.BackgroundImage = null;
            menuItemBeidouRevertBeidouQTWord.Name = "menuItemBeidouRevertBeidouQTWord";
            menuItemBeidouRevertBeidouQTWord.ShortcutKeyDisplayString = null;

            toolStripMenuItemBeidouQTWord.DropDownItems.AddRange(new ToolStripItem[] {
            menuItemBeidouAddBeidouQTWord,
            menuItemBeidouBatchBeidouQTWord,
            menuItemBeidouDeleteBeidouQTWord,
            menuItemBeidouRevertBeidouQTWord});
            toolStripMenuItemBeidouQTWord.AccessibleDescription = null;
            toolStripMenuItemBeidouQTWord.AccessibleName = null;
            toolStripMenuItemBeidouQTWord.BackgroundImage = null;
            toolStripMenuItemBeidouQTWord.Name = "toolStripMenuItemBeidouQTWord";
            toolStripMenuItemBeidouQTWord.ShortcutKeyDisplayString = null;

            //自选排除关键词
            menuItemBeidouAddBeidouExcludeWord.AccessibleDescription = null;
            menuItemBeidouAddBeidouExcludeWord.AccessibleName = null;
            menuItemBeidouAddBeidouExcludeWord.BackgroundImage = null;
            menuItemBeidouAddBeidouExcludeWord.Name = "menuItemBeidouAddBeidouExcludeWord";
            menuItemBeidouAddBeidouExcludeWord.ShortcutKeyDisplayString = null;

            menuItemBeidouDeleteBeidouExcludeWord.AccessibleDescription = null;
            menuItemBeidouDeleteBeidouExcludeWord.AccessibleName = null;
            menuItemBeidouDeleteBeidouExcludeWord.BackgroundImage = null;
            menuItemBeidouDeleteBeidouExcludeWord.Name = "menuItemBeidouDeleteBeidouExcludeWord";
            menuItemBeidouDeleteBeidouExcludeWord.ShortcutKeyDisplayString = null;

            menuItemBeidouRevertBeidouExcludeWord.AccessibleDescription = null;
            menuItemBeidouRevertBeidouExcludeWord.AccessibleName = null;
            menuItemBeidouRevertBeidouExcludeWord.BackgroundImage = null;
            menuItemBeidouRevertBeidouExcludeWord.Name = "menuItemBeidouRevertBeidouExcludeWord";
            menuItemBeidouRevertBeidouExcludeWord.ShortcutKeyDisplayString = null;

            // Excluded-keyword order is add, delete, revert.
            toolStripMenuItemBeidouExcludeWord.DropDownItems.AddRange(new ToolStripItem[] {
            menuItemBeidouAddBeidouExcludeWord,
            menuItemBeidouDeleteBeidouExcludeWord,
            menuItemBeidouRevertBeidouExcludeWord
            });
            // The excluded-keyword parent, captioned 排除关键词 with KeywordIcon, is the last of the
            // eight object menus to be wired.
            toolStripMenuItemBeidouExcludeWord.AccessibleDescription = null;
            toolStripMenuItemBeidouExcludeWord.AccessibleName = null;
            toolStripMenuItemBeidouExcludeWord.BackgroundImage = null;
            toolStripMenuItemBeidouExcludeWord.Name = "toolStripMenuItemBeidouExcludeWord";
            toolStripMenuItemBeidouExcludeWord.ShortcutKeyDisplayString = null;

            //拷贝工具菜单   
            toolStripMenuItemSettingCopyTool.Name = "toolStripMenuItemSettingCopyTool";
            // A fixed 133 by 22 pixel size is given here and on the keyword-tool item below; the
            // other menu items keep the size the ToolStrip lays out for them.
            toolStripMenuItemSettingCopyTool.Size = new System.Drawing.Size(133, 22);
            // The copy-tool menu item and the copy-tool toolbar button below both use
            // CopyToolIcon. The menu caption ends in ..., while the button's caption 复制工具 does
            // not.
            toolStripMenuItemSettingCopyTool.Text = "复制工具...";
            toolStripMenuItemSettingCopyTool.Image = GarveRel.SEMObjects.Design.SEMObjectDesignUtils.DicContextMenuImages[ContextMenuImage.CopyToolIcon];
            // ImageScaling None draws the bitmap at its own pixel size instead of stretching it to
            // the owning strip's ImageScalingSize.
            toolStripMenuItemSettingCopyTool.ImageScaling = ToolStripItemImageScaling.None;


            //关键词工具
            menuItemBeidouKeywordTool.Name = "menuItemBeidouKeywordTool";
            menuItemBeidouKeywordTool.Size = new System.Drawing.Size(133, 22);
            // The keyword-tool menu item shares KeywordToolIcon with toolStripButtonBeidouKR,
            // whose caption 关键词工具 has no trailing ....
            menuItemBeidouKeywordTool.Text = "关键词工具...";
            
            menuItemBeidouKeywordTool.Image = GarveRel.SEMObjects.Design.SEMObjectDesignUtils.DicContextMenuImages[ContextMenuImage.KeywordToolIcon];
            menuItemBeidouKeywordTool.ImageScaling = ToolStripItemImageScaling.None;

            #endregion

            #region 上传、下载

            // The upload button's image is assigned near the end of the method with the other
            // toolbar bitmaps. Each line sets a separate property, so splitting them this way does
            // not change the result.
            toolStripButtonBeidouUpload.Name = "toolStripButtonBeidouUpload";
            // Padding of 4 puts 4 pixels on every side between the button edge and its image and
            // text.
            toolStripButtonBeidouUpload.Padding = new System.Windows.Forms.Padding(4);
            toolStripButtonBeidouUpload.Text = "上传";
            // The hover text 上传账户信息 is longer than the two-character caption. The import and
            // export buttons reuse their caption as the tooltip.
            toolStripButtonBeidouUpload.ToolTipText = "上传账户信息";
            // The 57 by 26 pixel size is set on the upload, download, import and export buttons;
            // the copy-tool, keyword-tool and creative-expert buttons get no explicit size here.
            toolStripButtonBeidouUpload.Size = new System.Drawing.Size(57, 26);


            // The download button repeats the upload button's padding and size, with the tooltip
            // 下载账户信息. Neither of these two buttons is given a margin here.
            toolStripButtonBeidouDownload.Name = "toolStripButtonBeidouDownload";
            toolStripButtonBeidouDownload.Padding = new System.Windows.Forms.Padding(4);
            toolStripButtonBeidouDownload.Text = "下载";
            toolStripButtonBeidouDownload.ToolTipText = "下载账户信息";

            // With 4 pixels of padding on each side, the 57 by 26 button leaves a 49 by 18 pixel
            // area for image and caption (57 - 8 = 49, 26 - 8 = 18).
            toolStripButtonBeidouDownload.Size = new System.Drawing.Size(57, 26);
           
            toolStripButtonBeidouImport.Name = "toolStripButtonBeidouImport";
            toolStripButtonBeidouImport.Padding = new System.Windows.Forms.Padding(4);
            // Margin is left, top, right, bottom, so this puts 10 pixels before the button and 5
            // after it.
            toolStripButtonBeidouImport.Margin = new System.Windows.Forms.Padding(10, 0, 5, 0);
            toolStripButtonBeidouImport.Text = "导入";
            toolStripButtonBeidouImport.ToolTipText = "导入";
            toolStripButtonBeidouImport.Size = new System.Drawing.Size(57, 26);

            // Only the export button has its DisplayStyle set in this method; the other buttons
            // keep whatever DisplayStyle they already have.
            toolStripButtonBeidouExport.DisplayStyle = ToolStripItemDisplayStyle.ImageAndText;
            toolStripButtonBeidouExport.Name = "toolStripButtonBeidouExport";
            toolStripButtonBeidouExport.Padding = new System.Windows.Forms.Padding(4);
            // Export takes the margin set on import a few lines earlier. With its 57-pixel width,
            // its slot on the strip is 10 + 57 + 5 = 72 pixels wide.
            toolStripButtonBeidouExport.Margin = new System.Windows.Forms.Padding(10, 0, 5, 0);
            toolStripButtonBeidouExport.Text = "导出";
            toolStripButtonBeidouExport.ToolTipText = "导出";
            toolStripButtonBeidouExport.Size = new System.Drawing.Size(57, 26);
                        
            //复制工具
            toolStripButtonBeidouCopyTool.Name = "toolStripButtonBeidouCopyTool";
            // The copy-tool button gets the shared padding of 4, and its caption 复制工具 serves as
            // both text and tooltip.
            toolStripButtonBeidouCopyTool.Padding = new System.Windows.Forms.Padding(4);
            toolStripButtonBeidouImport.Margin = new System.Windows.Forms.Padding(10, 0, 0, 0);
            toolStripButtonBeidouCopyTool.Text = "复制工具";
            toolStripButtonBeidouCopyTool.ToolTipText = "复制工具";
            
            //关键词工具
            toolStripButtonBeidouKR.Name = "toolStripButtonBeidouKR";
            // The keyword-tool button also gets the padding of 4, and its caption 关键词工具 serves as
            // both text and tooltip.
            toolStripButtonBeidouKR.Padding = new System.Windows.Forms.Padding(4);
            // A left margin of 10 with no right margin spaces this button 10 pixels from the item
            // before it.
            toolStripButtonBeidouKR.Margin = new System.Windows.Forms.Padding(10, 0, 0, 0);
            toolStripButtonBeidouKR.Text = "关键词工具";
            toolStripButtonBeidouKR.ToolTipText = "关键词工具";
            
            //创意专家
            toolStripButtonBeidouAdMakerSwitch.Name = "toolStripButtonBeidouAdMakerSwitch";
            // The creative-expert button has the same padding of 4 and left margin of 10 as the
            // keyword-tool button.
            toolStripButtonBeidouAdMakerSwitch.Padding = new System.Windows.Forms.Padding(4);
            toolStripButtonBeidouAdMakerSwitch.Margin = new System.Windows.Forms.Padding(10, 0, 0, 0);
            toolStripButtonBeidouAdMakerSwitch.Text = "创意专家";
            toolStripButtonBeidouAdMakerSwitch.ToolTipText = "创意专家";


            // ClientUploadIcon, ClientDownloadIcon, ClientImportIcon and ClientExportIcon are used
            // only by these four toolbar buttons in this method. The copy-tool and keyword-tool
            // buttons reuse their menu items' keys.
            toolStripButtonBeidouUpload.Image = GarveRel.SEMObjects.Design.SEMObjectDesignUtils.DicContextMenuImages[ContextMenuImage.ClientUploadIcon];
            // The toolbar buttons below all turn off image scaling so their bitmaps keep their
            // native size on the strip.
            toolStripButtonBeidouUpload.ImageScaling = ToolStripItemImageScaling.None;

            toolStripButtonBeidouDownload.Image = GarveRel.SEMObjects.Design.SEMObjectDesignUtils.DicContextMenuImages[ContextMenuImage.ClientDownloadIcon];
            toolStripButtonBeidouDownload.ImageScaling = ToolStripItemImageScaling.None;

            toolStripButtonBeidouImport.Image = GarveRel.SEMObjects.Design.SEMObjectDesignUtils.DicContextMenuImages[ContextMenuImage.ClientImportIcon];
            toolStripButtonBeidouImport.ImageScaling = ToolStripItemImageScaling.None;

            toolStripButtonBeidouExport.Image = GarveRel.SEMObjects.Design.SEMObjectDesignUtils.DicContextMenuImages[ContextMenuImage.ClientExportIcon];
            toolStripButtonBeidouExport.ImageScaling = ToolStripItemImageScaling.None;
            toolStripButtonBeidouCopyTool.Image = GarveRel.SEMObjects.Design.SEMObjectDesignUtils.DicContextMenuImages[ContextMenuImage.CopyToolIcon];

            toolStripButtonBeidouCopyTool.ImageScaling = ToolStripItemImageScaling.None;

            toolStripButtonBeidouKR.Image = GarveRel.SEMObjects.Design.SEMObjectDesignUtils.DicContextMenuImages[ContextMenuImage.KeywordToolIcon];

            toolStripButtonBeidouKR.ImageScaling = ToolStripItemImageScaling.None;
            
            //创意专家
            toolStripButtonBeidouAdMakerSwitch.Image = GarveRel.SEMObjects.Design.SEMObjectDesignUtils.DicContextMenuImages[ContextMenuImage.AdCreativeIcon];
            // AdCreativeIcon is used only by the creative-expert button in this method.
            toolStripButtonBeidouAdMakerSwitch.ImageScaling = ToolStripItemImageScaling.None;

            #endregion

            // The separator is created with right alignment, like the news host below.
            ToolStripSeparator separator = new ToolStripSeparator();
            separator.Alignment = ToolStripItemAlignment.Right;
            //news control
            newsControl = new NewsControl();
            // ToolStripControlHost wraps an ordinary Control so it can sit in a ToolStrip;
            // "NewsControlHost" becomes the host's Name.
            newsControlHost = new ToolStripControlHost(newsControl, "NewsControlHost");
            // Right alignment lays the item out from the right end of the strip, once the host is
            // added to a strip that stacks its items with overflow.
            newsControlHost.Alignment = ToolStripItemAlignment.Right;
            // The host is given a fixed 250 by 40 pixel size, so the news control gets that area
            // however much text it holds.
            newsControlHost.Size = new System.Drawing.Size(250, 40);
            // A right margin of 10 keeps the news panel 10 pixels clear of the strip's right edge.
            newsControlHost.Margin = new System.Windows.Forms.Padding(0, 0, 10, 0);
            // Zero padding leaves no space inside the host around the news control.
            newsControlHost.Padding = new System.Windows.Forms.Padding(0);
            // Overflow Never keeps the news panel on the strip itself; it is never moved into the
            // overflow drop-down when space runs short.
            newsControlHost.Overflow = ToolStripItemOverflow.Never;
            
        }
    }
}
