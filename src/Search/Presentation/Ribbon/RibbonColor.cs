/*
 * Keys for every color IRibbonTheme.GetColor supplies, grouped as button pressed and hover states,
 * menus, bar background, group separators, shrink buttons, group captions and Beidou ribbon parts.
 */
namespace GarveRel.Search.Presentation.Ribbon
{
	public enum RibbonColor
	{
        // button颜色
		ButtonDownFillColor,
		ButtonDownBorderColor,
		ButtonDownLightBorderColor,
		ButtonDownFillGradialColor_1,
		ButtonDownFillGradialColor_2,

		/// <summary>
		/// These hover members mirror the five button-down members in the same order.
		/// </summary>
		ButtonHoverFillColor,
		ButtonHoverBorderColor,
		ButtonHoverLightBorderColor,
		ButtonHoverFillGradialColor_1,
		ButtonHoverFillGradialColor_2,

        // 菜单边框颜色
        MenuBorderColor,
        // 菜单元素选中背景颜色
        MenuItemSelectedFillColor,
        // 菜单元素选中边框颜色
        MenuItemSelectedBorderColor,
        // 菜单元素选中边框高亮线条颜色
        MenuItemSelectedLightBorderColor,

        // bar背景的渐变颜色
        BarBackLinearColor_0,
        /// <summary>
        /// Members take implicit values in declaration order, so inserting or reordering a member
        /// changes the integer value of every member after it.
        /// </summary>
        BarBackLinearColor_1,

        // Group分隔线的颜色
        GroupSeparateLineLinearColor_0,
        GroupSeparateLineLinearColor_1,
        GroupSeparateLineBorderColor,

        // 折叠Group的button边框线颜色
        ShrinkButtonNormalFillColor,
        ShrinkButtonNormalBorderColor,
        ShrinkButtonNormalArrowLineColor,

        // 折叠Group的button背景颜色
        ShrinkButtonHoverFillColor,
        ShrinkButtonHoverBorderColor,
        ShrinkButtonHoverArrowLineColor,

        // 折叠Group的字体颜色
        GroupBottomTextNormalColor,
        GroupBottomTextShrunkenColor,

        // Beidou ribbon: the hint bar border, menu commands and groups, buttons and the quick
        // access bar (set by BeidouRibbonThemeUtility)
        HintBarBkBorder,
        MenuCommandMouseOverFill1,
        MenuCommandMouseOverFill2,
        MenuCommandMouseOverBorder,
        MenuCommandTextNormal,
        MenuGroupFill,
        MenuGroupBorder,
        ButtonMouseOverFill,
        ButtonMouseDownFill,
        ButtonCheckedFill,
        ButtonEditChecked,
        QuickAccessClickFill,
        QuickAccessClickBorder,
        QuickAccessMouseDownFill,
        QuickAccessSplitFill,
        QuickAccessSplitBorder,
	}
}
