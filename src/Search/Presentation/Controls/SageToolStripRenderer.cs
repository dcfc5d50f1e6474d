/*
 * Paints WinForms toolbars, drop-down menus and context menus by overriding ToolStripRenderer
 * hooks, with every color, corner and separator setting read from the ToolStripStyle assigned to
 * the renderer. GetStyleColor picks a StyleColor for an item from its type and state, and the
 * background, text and arrow overrides draw with it through GraphicsUtils. Outside menus, the
 * button, drop-down and image overrides first resize the item to fit its text and image, reserving
 * 17 px for split buttons and 15 px for drop-down buttons, and draw only in a call where no size
 * change happened. GetTextRectangle and the image placement reuse those widths. The style must be
 * assigned before any painting, and setCountRed switches plain labels to stored red or black text
 * colors.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using GarveRel.Search.Presentation.Styles;


namespace GarveRel.Search.Presentation.Controls
{
    /// <summary>
    /// ToolStrip渲染
    /// </summary>
    public class SageToolStripRenderer : ToolStripRenderer
    {
        //定义同步对象
        private static object syncObj = new object();
        /// <summary>
        /// 工具栏样式定义
        /// </summary>
        private ToolStripStyle toolStripStyle;
        /// <summary>
        /// Color set for enabled plain labels, filled by setCountRed from the style's background
        /// StyleColor with TextColor set to red or black; used only while labelColorsStored is
        /// true.
        /// </summary>
        private StyleColor labelBackGroundColor;
        /// <summary>
        /// Color set for disabled plain labels, taken from the menu style's disabled item colors
        /// with the same text color applied.
        /// </summary>
        private StyleColor labelDiasableMenuItemStyle;
        /// <summary>
        /// Switches GetStyleColor's ToolStripLabel branch from the style's colors to the two stored
        /// ones; nothing in this class sets it back to false.
        /// </summary>
        private bool labelColorsStored = false;

        /// <summary>
        /// 工具栏样式
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public ToolStripStyle ToolStripStyle
        {
            // Must be assigned before the renderer paints or setCountRed runs, since every paint
            // path and GetStyleColor read through this field without a null check.
            set
            {
                this.toolStripStyle = value;
            }
            get { return this.toolStripStyle; }
        }

        /// <summary>
        /// 设置字体颜色
        /// </summary>
        public void setCountRed(bool isRed)
        {
            // Both branches read the current style, so calling this again after replacing
            // ToolStripStyle picks up the new style's colors. The flag set at the end makes the
            // stored colors apply to all later label paints until the next call.
            if (isRed)
            {
                this.labelBackGroundColor = this.toolStripStyle.BackgroundStyleColor;
                this.labelDiasableMenuItemStyle = this.toolStripStyle.MenuStyle.DisabledMenuItemStyle;
                this.labelBackGroundColor.TextColor = Color.Red;
                this.labelDiasableMenuItemStyle.TextColor = Color.Red;
            }
            else
            {
                this.labelBackGroundColor = this.toolStripStyle.BackgroundStyleColor;
                this.labelDiasableMenuItemStyle = this.toolStripStyle.MenuStyle.DisabledMenuItemStyle;
                this.labelBackGroundColor.TextColor = Color.Black;
                this.labelDiasableMenuItemStyle.TextColor = Color.Black;
            }
            this.labelColorsStored = true;
        }

        /// <summary>
        /// Tests the item's type in a fixed order: menu items, then SameStyleToolStripLabel, then
        /// other ToolStripLabel items (in WinForms this includes status labels), and finally the
        /// button color suite for everything else, drop-down and split buttons included.
        /// </summary>
        protected StyleColor GetStyleColor(ToolStripItem item)
        {
            //判断下拉菜单
            if (item is ToolStripMenuItem)
            {
                if (item.Enabled)
                {
                    // Enabled menu items use the selection colors while selected or hovered,
                    // otherwise the plain menu item colors.
                    return !item.Selected ? this.toolStripStyle.MenuStyle.MenuItemStyle : this.toolStripStyle.MenuStyle.SelectionStyle.StyleColor;
                }
                else
                {
                    return this.toolStripStyle.MenuStyle.DisabledMenuItemStyle;
                }
            }

            // Tested before the ToolStripLabel branch, so an item matching both always gets the
            // menu style colors and ignores anything stored by setCountRed.
            if (item is SameStyleToolStripLabel)
            {
                if (!item.Enabled)
                {
                    return this.toolStripStyle.MenuStyle.DisabledMenuItemStyle;
                }
                else
                {
                    return this.toolStripStyle.MenuStyle.MenuItemStyle;
                }
            }

            if (item is ToolStripLabel)
            {
                // After setCountRed, labels use the stored red or black variants instead of the
                // style's own colors.
                if (this.labelColorsStored)
                {
                    if (!item.Enabled)
                    {
                        return this.labelDiasableMenuItemStyle;
                    }
                    else
                    {
                        return this.labelBackGroundColor;
                    }
                }
                if (!item.Enabled)
                {
                    return this.toolStripStyle.MenuStyle.DisabledMenuItemStyle;
                }
                else
                {
                    // Enabled labels take the bar's background colors, so they blend with the
                    // strip.
                    return this.toolStripStyle.BackgroundStyleColor;
                }
            }

            //默认按钮
            StyleColorSuite colorSuite = this.toolStripStyle.ButtonStyle.ColorSuite;
            // Only ToolStripButton exposes Checked, so any other item reaching this point never
            // uses the checked colors.
            ToolStripButton button = item as ToolStripButton;


            // Checked state is tested first; inside each branch disabled outranks pressed and
            // pressed outranks hover. Example: an enabled, checked, unpressed button under the
            // mouse gets HoveringCheckedColor, and the same button with the mouse held down gets
            // PressedCheckedColor.
            if (button != null && button.Checked)
            {
                if (!item.Enabled)
                {
                    return colorSuite.DisabledCheckedColor;
                }
                else if (!item.Pressed)
                {
                    return !item.Selected ? colorSuite.CheckedColor : colorSuite.HoveringCheckedColor;
                }
                else
                {
                    return colorSuite.PressedCheckedColor;
                }
            }
            else if (!item.Enabled)
            {
                return colorSuite.DisabledColor;
            }
            else if (!item.Pressed)
            {
                return !item.Selected ? colorSuite.NormalColor : colorSuite.HoveringColor;
            }
            else
            {
                return colorSuite.PressedColor;
            }
        }


        /// <summary>
        /// 绘制箭头
        /// </summary>
        protected override void OnRenderArrow(ToolStripArrowRenderEventArgs e)
        {
            //确保线程同步
            lock (syncObj)
            {
                // syncObj is static, so this lock serializes drawing across every renderer
                // instance. The split-button and overflow paths call OnRenderArrow while already
                // holding it, which works because a C# lock can be re-entered by the thread that
                // owns it.
                ToolStripItem item = e.Item;

                Rectangle bounds = e.ArrowRectangle;

                // Keeps the arrow rectangle's own location and size, moved down 1 px and shortened
                // 1 px when the owning strip's height is even (see GetFixedRectangle).
                Rectangle offset = this.GetFixedRectangle(bounds.Location, item, bounds.Size);

                //下拉菜单按钮箭头
                if (item is ToolStripDropDownButton)
                {
                    // Drop-down button arrows shift 1 px left and menu item arrows 5 px right;
                    // only the drawing rectangle moves, and the size test below still uses the
                    // unshifted bounds.
                    offset.X -= 1;
                }

                //下拉菜单条目箭头
                if (item is ToolStripMenuItem)
                {
                    offset.X += 5;
                }

                if (bounds.Width > 0 && bounds.Height > 0)
                {
                    // The color comes from the item's current StyleColor, so e.ArrowColor is
                    // ignored; internal callers therefore pass Color.Empty. An empty ArrowColor in
                    // the style hides the arrow.
                    ArrowColor arrowColor = this.GetStyleColor(item).ArrowColor;
                    if (!arrowColor.IsEmpty)
                    {
                        // Directions outside these four draw nothing.
                        switch (e.Direction)
                        {
                            case ArrowDirection.Right:
                                GraphicsUtils.RenderRightArrow(e.Graphics, offset, arrowColor);
                                break;
                            case ArrowDirection.Left:
                                GraphicsUtils.RenderLeftArrow(e.Graphics, offset, arrowColor);
                                break;
                            case ArrowDirection.Up:
                                GraphicsUtils.RenderUpArrow(e.Graphics, offset, arrowColor);
                                break;
                            case ArrowDirection.Down:
                                GraphicsUtils.RenderDownArrow(e.Graphics, offset, arrowColor);
                                break;
                        }
                    }
                }
            }
        }


        /// <summary>
        /// Menus fill only the affected area with the menu background color; bars paint their whole
        /// client rectangle with square corners. An empty color leaves the area unpainted, because
        /// the base implementation is never called.
        /// </summary>
        protected override void OnRenderToolStripBackground(
                ToolStripRenderEventArgs e)
        {
            //确保线程同步
            lock (syncObj)
            {
                //右键菜单样式
                if (e.ToolStrip is ContextMenuStrip || e.ToolStrip is ToolStripDropDownMenu)
                {
                    if (!this.toolStripStyle.MenuStyle.BackgroundColor.IsEmpty)
                    {
                        GraphicsUtils.FillBackground(e.Graphics, e.AffectedBounds,
                                this.toolStripStyle.MenuStyle.BackgroundColor);
                    }
                }
                else//工具样式
                {
                    if (!this.toolStripStyle.BackgroundStyleColor.IsEmpty)
                    {
                        GraphicsUtils.RenderStyledRectangle(e.Graphics,
                                e.ToolStrip.ClientRectangle, this.toolStripStyle.BackgroundStyleColor,
                                CornerStyle.Empty);
                    }
                }
            }
        }

        /// <summary>
        /// Menus keep the event's text rectangle and pick the color from enabled and selected
        /// state. Everywhere else both the rectangle and the color are recomputed here, so the
        /// event's rectangle and color are ignored for toolbar items.
        /// </summary>
        protected override void OnRenderItemText(ToolStripItemTextRenderEventArgs e)
        {
            //确保线程同步
            lock (syncObj)
            {
                ToolStripItem item = e.Item;
                // Both branches draw the text after passing it through
                // GraphicsUtils.FilterMenuItemString.
                string text = GraphicsUtils.FilterMenuItemString(e.Text);

                if (e.ToolStrip is ContextMenuStrip || e.ToolStrip is ToolStripDropDownMenu)
                {
                    Color color;
                    if (item.Enabled)
                    {
                        color = !item.Selected ? this.toolStripStyle.MenuStyle.MenuItemStyle.TextColor :
                                this.toolStripStyle.MenuStyle.SelectionStyle.StyleColor.TextColor;
                    }
                    else
                    {
                        color = this.toolStripStyle.MenuStyle.DisabledMenuItemStyle.TextColor;
                    }

                    Rectangle bounds = e.TextRectangle;
                    // Right-aligned menu text moves 15 px right; only X changes, so the width
                    // stays the same.
                    if ((e.TextFormat & TextFormatFlags.Right) == TextFormatFlags.Right)
                    {
                        bounds.X += 15;
                    }
                    GraphicsUtils.DrawString(e.Graphics, text, item.Font, color, bounds, e.TextFormat);
                }
                else
                {
                    // GetTextRectangle returns item-local bounds without the drop-down arrow part,
                    // matching the widths the resize methods reserve.
                    Rectangle bounds = this.GetTextRectangle(item);
                    Color color = this.GetStyleColor(item).TextColor;
                    GraphicsUtils.DrawString(e.Graphics, text, item.Font, color, bounds, e.TextFormat);
                }
            }
        }

        /// <summary>
        /// Draws the margin as one vertical line at x = 29, the same x where menu separators start,
        /// rather than filling the image column. Example: AffectedBounds with Y = 0 and Height =
        /// 120 gives a line from 3 to 116.
        /// </summary>
        protected override void OnRenderImageMargin(ToolStripRenderEventArgs e)
        {
            //确保线程同步
            lock (syncObj)
            {
                if (!this.toolStripStyle.MenuStyle.SeparatorColor.IsEmpty)
                {
                    Rectangle bounds = e.AffectedBounds;

                    int x = 29;
                    int top = bounds.Y + 3;
                    int bottom = bounds.Y + bounds.Height - 4;

                    GraphicsUtils.RenderVerticalSeparator(
                            e.Graphics, x, top, bottom, this.toolStripStyle.MenuStyle.SeparatorColor);
                }
            }
        }


        /// <summary>
        /// Only menus get a border; toolbars get none, since the base implementation is not called.
        /// </summary>
        protected override void OnRenderToolStripBorder(ToolStripRenderEventArgs e)
        {
            //确保线程同步
            lock (syncObj)
            {
                if (e.ToolStrip is ContextMenuStrip || e.ToolStrip is ToolStripDropDownMenu)
                {
                    if (!this.toolStripStyle.MenuStyle.BandColor.IsEmpty)
                    {
                        GraphicsUtils.RenderRectangleBorder(e.Graphics,
                                e.AffectedBounds, this.toolStripStyle.MenuStyle.BandColor);
                    }
                }
            }
        }

        protected override void OnRenderButtonBackground(
                ToolStripItemRenderEventArgs e)
        {
            //确保线程同步
            lock (syncObj)
            {
                ToolStripItem item = e.Item;
                // When the resize step changed the item's size, nothing is painted in this call,
                // and only a call in which the size already matches paints the background. Items
                // on menus are never resized, so they always paint.
                if (!this.ResizeToolStripItem(e.Graphics, e.ToolStrip, item))
                {
                    StyleColor styleColor = this.GetStyleColor(item);
                    if (!styleColor.IsEmpty)
                    {
                        Rectangle offset = this.GetFixedRectangle(item);
                        // Trims 1 px from the right edge of the item-local rectangle.
                        offset.Width -= 1;
                        GraphicsUtils.RenderStyledRectangle(e.Graphics, offset,
                                styleColor, this.toolStripStyle.ButtonStyle.CornerStyle);
                    }
                }
            }
        }

        protected override void OnRenderItemImage(ToolStripItemImageRenderEventArgs e)
        {
            //确保线程同步
            lock (syncObj)
            {
                ToolStripItem item = e.Item;
                // Uses the same resize gate as the backgrounds, so the image is skipped in any
                // call that changed the item's size.
                if (!this.ResizeToolStripItem(e.Graphics, e.ToolStrip, item))
                {
                    Image image = e.Image;
                    Rectangle bounds = e.ImageRectangle;

                    if (e.ToolStrip is ToolStripDropDownMenu || e.ToolStrip is ContextMenuStrip)
                    {
                        // In menus the image sits at x = 6, inside the column left of the margin
                        // line at x = 29; its Y and size come from the event.
                        bounds.X = 6;
                    }
                    else if (item.DisplayStyle == ToolStripItemDisplayStyle.ImageAndText)
                    {
                        // For image-and-text toolbar items the image is re-placed to match the
                        // layout assumed by ResizeAsImageTextItem; Overlay and ImageAboveText keep
                        // the event's rectangle.
                        switch (item.TextImageRelation)
                        {
                            case TextImageRelation.Overlay:
                            case TextImageRelation.ImageAboveText:
                                break;
                            case TextImageRelation.TextAboveImage:
                                // Bottom-aligned image: with Height 50, Padding.Bottom 2 and a 16
                                // px image, Y = 32.
                                bounds.Y = item.Height - item.Padding.Bottom - image.Height;
                                break;
                            case TextImageRelation.ImageBeforeText:
                                bounds.X = item.Padding.Left;
                                break;
                            case TextImageRelation.TextBeforeImage:
                                // Right-aligned image before the arrow area: Width 80,
                                // Padding.Right 3 and a 16 px image give X = 61, or 44 for a split
                                // button once the 17 px arrow area is removed.
                                bounds.X = item.Width - item.Padding.Right - image.Width;
                                if (item is ToolStripSplitButton)
                                {
                                    bounds.X -= 17;
                                }
                                else if (item is ToolStripDropDownButton)
                                {
                                    bounds.X -= 15;
                                }
                                break;
                        }
                    }

                    if (image != null)
                    {
                        if (item.Enabled)
                        {
                            e.Graphics.DrawImage(image, bounds);
                        }
                        else
                        {
                            // Disabled images are drawn at the rectangle's location only, so they
                            // keep their own size instead of being scaled to the rectangle.
                            ControlPaint.DrawImageDisabled(
                                    e.Graphics, image, bounds.X, bounds.Y, Color.Transparent);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Same gate and colors as the button background, without the 1 px trim on the right.
        /// </summary>
        protected override void OnRenderDropDownButtonBackground(
                ToolStripItemRenderEventArgs e)
        {
            //确保线程同步
            lock (syncObj)
            {
                ToolStripItem item = e.Item;
                if (!this.ResizeToolStripItem(e.Graphics, e.ToolStrip, item))
                {
                    StyleColor styleColor = this.GetStyleColor(item);
                    if (!styleColor.IsEmpty)
                    {
                        GraphicsUtils.RenderStyledRectangle(e.Graphics, this.GetFixedRectangle(item),
                                styleColor, this.toolStripStyle.ButtonStyle.CornerStyle);
                    }
                }
            }
        }

        //呈现下拉菜单按钮
        protected override void OnRenderSplitButtonBackground(
                ToolStripItemRenderEventArgs e)
        {
            //确保线程同步
            lock (syncObj)
            {
                ToolStripItem item = e.Item;
                if (this.ResizeToolStripItem(e.Graphics, e.ToolStrip, item))
                {
                    return;
                }

                ToolStripSplitButton splitButton = (ToolStripSplitButton)item;
                // Forces the drop-down part to 15 px, assigning it only when the value differs.
                if (splitButton.DropDownButtonWidth != 15)
                {
                    splitButton.DropDownButtonWidth = 15;
                }

                // The main part is the item-local fixed rectangle with ButtonBounds' size, widened
                // 1 px so it overlaps the drop part, which is pulled 1 px left and given the main
                // part's top and height.
                Rectangle bounds = this.GetFixedRectangle(item, splitButton.ButtonBounds.Size);
                bounds.Width += 1;

                Rectangle dropBounds = splitButton.DropDownButtonBounds;
                dropBounds.X -= 1;
                dropBounds.Y = bounds.Y;
                dropBounds.Height = bounds.Height;

                CornerStyle firstHalf = new CornerStyle();
                firstHalf.CornerRadius = this.toolStripStyle.ButtonStyle.CornerStyle.CornerRadius;
                // XOR toggles the Right corner flags: when the button style's corner set contains
                // them, they are removed here, so the main part keeps only its left-side rounding;
                // lastHalf does the same with Left for the drop part.
                firstHalf.CornerParts = this.toolStripStyle.ButtonStyle.CornerStyle.CornerParts ^ CornerParts.Right;

                CornerStyle lastHalf = new CornerStyle();
                lastHalf.CornerRadius = this.toolStripStyle.ButtonStyle.CornerStyle.CornerRadius;
                lastHalf.CornerParts = this.toolStripStyle.ButtonStyle.CornerStyle.CornerParts ^ CornerParts.Left;

                StyleColor normalColor;
                StyleColor dropNormalColor;
                // Order of tests: disabled paints both halves disabled; a pressed main part pairs
                // with a hovering drop part and the reverse; selection alone hovers both;
                // otherwise both are normal.
                if (!splitButton.Enabled)
                {
                    normalColor = this.toolStripStyle.ButtonStyle.ColorSuite.DisabledColor;
                    dropNormalColor = this.toolStripStyle.ButtonStyle.ColorSuite.DisabledColor;
                }
                else if (splitButton.ButtonPressed)
                {
                    normalColor = this.toolStripStyle.ButtonStyle.ColorSuite.PressedColor;
                    dropNormalColor = this.toolStripStyle.ButtonStyle.ColorSuite.HoveringColor;
                }
                else if (splitButton.DropDownButtonPressed)
                {
                    normalColor = this.toolStripStyle.ButtonStyle.ColorSuite.HoveringColor;
                    dropNormalColor = this.toolStripStyle.ButtonStyle.ColorSuite.PressedColor;
                }
                else if (splitButton.Selected)
                {
                    normalColor = this.toolStripStyle.ButtonStyle.ColorSuite.HoveringColor;
                    dropNormalColor = this.toolStripStyle.ButtonStyle.ColorSuite.HoveringColor;
                }
                else
                {
                    normalColor = this.toolStripStyle.ButtonStyle.ColorSuite.NormalColor;
                    dropNormalColor = this.toolStripStyle.ButtonStyle.ColorSuite.NormalColor;
                }

                // Each half is drawn on its own, and an empty color leaves that half unpainted.
                if (!normalColor.IsEmpty)
                {
                    GraphicsUtils.RenderStyledRectangle(e.Graphics,
                            bounds, normalColor, firstHalf);
                }

                if (!dropNormalColor.IsEmpty)
                {
                    GraphicsUtils.RenderStyledRectangle(e.Graphics,
                            dropBounds, dropNormalColor, lastHalf);
                }

                // Restores the 1 px left shift before drawing the down arrow. OnRenderArrow takes
                // its color from GetStyleColor's button branch, which tests item.Pressed and
                // Selected, not the split button's per-half state.
                dropBounds.X += 1;
                this.OnRenderArrow(new ToolStripArrowRenderEventArgs(
                        e.Graphics, splitButton, dropBounds, Color.Empty, ArrowDirection.Down));
            }
        }


        protected override void OnRenderMenuItemBackground(
                ToolStripItemRenderEventArgs e)
        {
            //确保线程同步
            lock (syncObj)
            {
                ToolStripItem item = e.Item;

                // Disabled items fall through both branches and get no background.
                if (item.Enabled && !item.Selected)
                {
                    System.Drawing.Color codeOne = item.BackColor;
                    // Only unselected items whose BackColor exactly equals one of these two colors
                    // get a fill; any other unselected item shows the strip background behind it.
                    if (codeOne.Equals(Color.FromArgb(174, 209, 244)) || item.BackColor.Equals(Color.FromArgb(206, 227, 250)))
                    {
                        // Starts 2 px in and is 3 px narrower than the item, the same inset used
                        // for the selection below.
                        Rectangle bounds = new Rectangle(2, 0, item.Width - 3, item.Height);
                        GraphicsUtils.FillBackground(e.Graphics, bounds, item.BackColor);
                    }
                }
                else if (item.Enabled && item.Selected)
                {
                    if (!this.toolStripStyle.MenuStyle.SelectionStyle.IsEmpty)
                    {
                        Rectangle offset = new Rectangle(2, 0, item.Width - 3, item.Height);

                        if (item.Owner is ContextMenuStrip)
                        {
                            // Example: item width 150 gives 147, and with Padding.Left and Right
                            // of 2 each the context-menu selection narrows to 143.
                            offset.Width = offset.Width - (item.Padding.Left + item.Padding.Right);
                        }
                        GraphicsUtils.RenderSelectionRectangle(e.Graphics,
                                offset, this.toolStripStyle.MenuStyle.SelectionStyle);

                    }
                }

            }
        }

        protected override void OnRenderSeparator(ToolStripSeparatorRenderEventArgs e)
        {
            //确保线程同步
            lock (syncObj)
            {
                ToolStripItem item = e.Item;
                Rectangle bounds = item.Bounds;
                if (e.ToolStrip is ContextMenuStrip || e.ToolStrip is ToolStripDropDownMenu)
                {
                    if (!this.toolStripStyle.MenuStyle.SeparatorColor.IsEmpty)
                    {
                        // Despite its name, x is the vertical position, half the item's height;
                        // the line runs from 29, under the margin line, to 3 px before
                        // bounds.Right.
                        int x = (bounds.Height / 2);
                        int left = 29;
                        int right = bounds.Right - 3;
                        // EditorToolStripSeparator items pass their own DashStyle; other
                        // separators use GraphicsUtils' default line.
                        if (item is EditorToolStripSeparator)
                        {
                            GraphicsUtils.RenderHorizontalSeparator(e.Graphics,
                                    left, right, x, this.toolStripStyle.MenuStyle.SeparatorColor, (item as EditorToolStripSeparator).DashStyle);
                        }
                        else
                        {
                            GraphicsUtils.RenderHorizontalSeparator(e.Graphics,
                                    left, right, x, this.toolStripStyle.MenuStyle.SeparatorColor);
                        }
                    }
                }
                else if (!this.toolStripStyle.SeparatorColor.IsEmpty)
                {
                    if (e.Vertical)
                    {
                        // Centers the line one pixel left of the midpoint: width 6 gives x = 2,
                        // and very narrow items clamp to 0.
                        int x = System.Math.Max(0, (bounds.Width / 2) - 1);
                        int top = item.Padding.Top + 1;
                        int bottom = bounds.Height - item.Padding.Bottom - 1;
                        if (item is EditorToolStripSeparator)
                        {
                            EditorToolStripSeparator separator = item as EditorToolStripSeparator;
                            // Custom padding replaces only the bottom end; the top still comes
                            // from item.Padding.
                            if (separator.CustomSeparatorPadding)
                            {
                                bottom = bounds.Height - separator.CustomPadding.Bottom - 1;
                            }
                            GraphicsUtils.RenderVerticalSeparator(e.Graphics,
                                 x, top, bottom, this.toolStripStyle.SeparatorColor, separator.DashStyle);
                        }
                        else
                        {
                            GraphicsUtils.RenderVerticalSeparator(e.Graphics,
                             x, top, bottom, this.toolStripStyle.SeparatorColor);
                        }
                    }
                    else
                    {
                        // Same centering for horizontal bars: height 6 puts the line at y = 2,
                        // inset by the item's left and right padding plus 1.
                        int y = System.Math.Max(0, (bounds.Height / 2) - 1);
                        int left = item.Padding.Left + 1;
                        int right = bounds.Width - item.Padding.Right - 1;

                        if (item is EditorToolStripSeparator)
                        {
                            GraphicsUtils.RenderHorizontalSeparator(e.Graphics,
                                left, right, y, this.toolStripStyle.SeparatorColor, (item as EditorToolStripSeparator).DashStyle);
                        }
                        else
                        {
                            GraphicsUtils.RenderHorizontalSeparator(e.Graphics,
                                left, right, y, this.toolStripStyle.SeparatorColor);
                        }
                    }
                }
            }
        }

        protected override void OnRenderOverflowButtonBackground(
                ToolStripItemRenderEventArgs e)
        {
            //确保线程同步
            lock (syncObj)
            {
                ToolStripItem item = e.Item;
                // Draws no background for the overflow button, only a down arrow in a rectangle
                // 1.5 times the item's height; an item 20 px tall gives a 20-wide, 30-tall
                // rectangle.
                this.OnRenderArrow(new ToolStripArrowRenderEventArgs(e.Graphics,
                        item, new Rectangle(0, 0, item.Width, item.Height + (item.Height / 2)),
                        Color.Empty, ArrowDirection.Down));
            }
        }

        protected override void OnRenderToolStripPanelBackground(
                ToolStripPanelRenderEventArgs e)
        {
            //确保线程同步
            lock (syncObj)
            {
                // Marks the event handled only when it painted; with an empty background color the
                // panel's painting is left unhandled.
                if (!this.toolStripStyle.BackgroundStyleColor.IsEmpty)
                {
                    GraphicsUtils.RenderStyledRectangle(e.Graphics, e.ToolStripPanel.ClientRectangle,
                            this.toolStripStyle.BackgroundStyleColor, CornerStyle.Empty);
                    e.Handled = true;
                }
            }
        }


        /*
         * private
         */

        private Rectangle GetFixedRectangle(ToolStripItem item)
        {
            // Item-local rectangle: the overloads chain down to the three-argument form starting
            // at the origin.
            return this.GetFixedRectangle(item, item.Size);
        }

        private Rectangle GetFixedRectangle(ToolStripItem item, Size size)
        {
            Point point = Point.Empty;
            return this.GetFixedRectangle(point, item, size);
        }

        private Rectangle GetFixedRectangle(Point location, ToolStripItem item, Size size)
        {
            // An even owner height moves the rectangle down 1 px and shortens it 1 px. Example:
            // item 60x22 on a 24 px strip gives (0, 1, 60, 21); on a 25 px strip it stays (0, 0,
            // 60, 22). With no owner, nothing changes.
            if (item.Owner != null && item.Owner.Height % 2 == 0)
            {
                location.Y += 1;
                size.Height -= 1;
            }
            return new Rectangle(location, size);
        }

        /// <summary>
        /// Computes the size for an item showing both text and image, writes each dimension that
        /// differs, and reports whether either changed; Overlay matches no case, so it never
        /// resizes and returns false.
        /// </summary>
        private bool ResizeAsImageTextItem(Graphics g, ToolStripItem item)
        {
            bool resized = false;

            // MeasureString gives a fractional size; truncating and adding 1 turns 41.6 into 42.
            SizeF textSize = g.MeasureString(item.Text, item.Font);
            int textWidth = (int)textSize.Width + 1;
            int textHeight = (int)textSize.Height + 1;

            int imageWidth = item.Image.Width;
            int imageHeight = item.Image.Height;

            int newWidth = 0;
            int newHeight = 0;

            // Reserves room for the drop-down part before adding the content size: 17 px for split
            // buttons, 15 px for drop-down buttons.
            if (item is ToolStripSplitButton)
            {
                newWidth += 17;
            }
            else if (item is ToolStripDropDownButton)
            {
                newWidth += 15;
            }

            switch (item.TextImageRelation)
            {
                case TextImageRelation.ImageBeforeText:
                case TextImageRelation.TextBeforeImage:
                    // Side by side: text 42x15, image 16x16 and padding 2 on every side give width
                    // 42 + 16 + 4 + 4 = 66 and height 16 + 4 = 20 for a plain button.
                    newWidth += textWidth + imageWidth + item.Padding.Left + item.Padding.Right + 4;
                    if (item.Width != newWidth)
                    {
                        item.Width = newWidth;
                        resized = true;
                    }
                    newHeight += (textHeight > imageHeight ? textHeight : imageHeight) +
                            item.Padding.Top + item.Padding.Bottom;
                    if (item.Height != newHeight)
                    {
                        item.Height = newHeight;
                        resized = true;
                    }
                    break;

                case TextImageRelation.ImageAboveText:
                case TextImageRelation.TextAboveImage:
                    // Stacked: width uses the wider of text and image, height adds both plus a 2
                    // px gap, matching the gap GetTextRectangleFromImageTextItem leaves.
                    newWidth += (textWidth > imageWidth ? textWidth : imageWidth) +
                            item.Padding.Left + item.Padding.Right;
                    if (item.Width != newWidth)
                    {
                        item.Width = newWidth;
                        resized = true;
                    }
                    newHeight += textHeight + imageHeight +
                            item.Padding.Top + item.Padding.Bottom + 2;
                    if (item.Height != newHeight)
                    {
                        item.Height = newHeight;
                        resized = true;
                    }
                    break;
            }

            return resized;
        }

        /// <summary>
        /// Image-only size: a 16x16 image with padding 2 gives 20x20, or 35 wide on a drop-down
        /// button.
        /// </summary>
        private bool ResizeAsImageItem(ToolStripItem item)
        {
            bool resized = false;

            int imageWidth = item.Image.Width;
            int imageHeight = item.Image.Height;

            int newWidth = imageWidth + item.Padding.Left + item.Padding.Right;
            if (item is ToolStripSplitButton)
            {
                newWidth += 17;
            }
            else if (item is ToolStripDropDownButton)
            {
                newWidth += 15;
            }

            if (item.Width != newWidth)
            {
                item.Width = newWidth;
                resized = true;
            }
            int newHeight = imageHeight + item.Padding.Top + item.Padding.Bottom;
            if (item.Height != newHeight)
            {
                item.Height = newHeight;
                resized = true;
            }
            return resized;
        }

        private bool ResizeAsTextItem(Graphics g, ToolStripItem item)
        {
            // Text that is empty or only whitespace falls back to the blank size, which sets width
            // only and leaves height untouched.
            if (string.IsNullOrEmpty(item.Text.Trim()))
            {
                return this.ResizeAsBlankItem(item);
            }
            bool resized = false;

            SizeF textSize = g.MeasureString(item.Text, item.Font);
            int textWidth = (int)textSize.Width + 1;
            int textHeight = (int)textSize.Height + 1;

            // Example: measured width 42 with padding 2 and 2 gives 46, and 63 on a split button.
            int newWidth = textWidth + item.Padding.Left + item.Padding.Right;
            if (item is ToolStripSplitButton)
            {
                newWidth += 17;
            }
            else if (item is ToolStripDropDownButton)
            {
                newWidth += 15;
            }

            if (item.Width != newWidth)
            {
                item.Width = newWidth;
                resized = true;
            }
            int newHeight = textHeight + item.Padding.Top + item.Padding.Bottom;
            if (item.Height != newHeight)
            {
                item.Height = newHeight;
                resized = true;
            }
            return resized;
        }

        private bool ResizeAsBlankItem(ToolStripItem item)
        {
            bool resized = false;

            // Blank items get a fixed width of 40; height is never adjusted here.
            int newWidth = 40;
            if (item.Width != newWidth)
            {
                item.Width = newWidth;
                resized = true;
            }
            return resized;
        }

        /// <summary>
        /// Applies only outside menus and dispatches on DisplayStyle; an item showing an image
        /// without an image is sized as text or blank. The result tells the paint overrides to skip
        /// drawing in this call.
        /// </summary>
        private bool ResizeToolStripItem(
                Graphics g, ToolStrip toolStrip, ToolStripItem item)
        {
            bool resized = false;

            if (!(toolStrip is ContextMenuStrip) && !(toolStrip is ToolStripDropDownMenu))
            {
                // Turned off on every call so the sizes written below are not replaced by
                // automatic sizing.
                item.AutoSize = false;

                switch (item.DisplayStyle)
                {
                    case ToolStripItemDisplayStyle.ImageAndText:
                        resized = (item.Image == null ?
                                this.ResizeAsTextItem(g, item) : this.ResizeAsImageTextItem(g, item));
                        break;
                    case ToolStripItemDisplayStyle.Image:
                        resized = (item.Image == null ?
                                this.ResizeAsBlankItem(item) : this.ResizeAsImageItem(item));
                        break;
                    case ToolStripItemDisplayStyle.Text:
                        resized = this.ResizeAsTextItem(g, item);
                        break;
                    case ToolStripItemDisplayStyle.None:
                        resized = this.ResizeAsBlankItem(item);
                        break;
                }
            }
            return resized;
        }


        /// <summary>
        /// Text and image-and-text items get item-local bounds; for the Image and None display
        /// styles this returns item.Bounds unchanged, in owner coordinates.
        /// </summary>
        private Rectangle GetTextRectangle(ToolStripItem item)
        {
            Rectangle bounds = item.Bounds;

            switch (item.DisplayStyle)
            {
                case ToolStripItemDisplayStyle.ImageAndText:
                    bounds = (item.Image == null ?
                            this.GetTextRectangleFromTextItem(item) : this.GetTextRectangleFromImageTextItem(item));
                    break;

                case ToolStripItemDisplayStyle.Text:
                    bounds = this.GetTextRectangleFromTextItem(item);
                    break;
            }

            return bounds;
        }

        /// <summary>
        /// Item-local bounds minus the arrow area: a split button 70 px wide leaves 53 px for text,
        /// a drop-down button 55.
        /// </summary>
        protected Rectangle GetTextRectangleFromTextItem(ToolStripItem item)
        {
            Rectangle bounds = item.Bounds;

            bounds.X = 0;
            bounds.Y = 0;
            if (item is ToolStripSplitButton)
            {
                bounds.Width -= 17;
            }
            else if (item is ToolStripDropDownButton)
            {
                bounds.Width -= 15;
            }

            return bounds;
        }

        private Rectangle GetTextRectangleFromImageTextItem(ToolStripItem item)
        {
            Rectangle bounds = item.Bounds;

            bounds.X = 0;
            bounds.Y = 0;
            if (item is ToolStripSplitButton)
            {
                bounds.Width -= 17;
            }
            else if (item is ToolStripDropDownButton)
            {
                bounds.Width -= 15;
            }

            // Cuts the image and a 2 px gap out of the text area. Example for ImageAboveText:
            // Padding.Top 2 and a 16 px image give Y = 20, and with Height 50 and Padding.Bottom 2
            // the text height is 28.
            switch (item.TextImageRelation)
            {
                case TextImageRelation.ImageAboveText:
                    bounds.Y = item.Padding.Top + item.Image.Height + 2;
                    bounds.Height = bounds.Height - (bounds.Y + item.Padding.Bottom);
                    break;
                case TextImageRelation.TextAboveImage:
                    bounds.Y = item.Padding.Top;
                    bounds.Height = bounds.Height - (bounds.Y + item.Padding.Bottom + item.Image.Height + 2);
                    break;
                case TextImageRelation.ImageBeforeText:
                    // Side-by-side layouts work the same on the X axis: Padding.Left 2 and a 16 px
                    // image start the text at 20, and the width is reduced by that start plus
                    // Padding.Right.
                    bounds.X = item.Padding.Left + item.Image.Width + 2;
                    bounds.Width = bounds.Width - (bounds.X + item.Padding.Right);
                    break;
                case TextImageRelation.TextBeforeImage:
                    bounds.X = item.Padding.Left;
                    bounds.Width = bounds.Width - (bounds.X + item.Padding.Right + item.Image.Width + 2);
                    break;
            }

            return bounds;
        }
    }
}
