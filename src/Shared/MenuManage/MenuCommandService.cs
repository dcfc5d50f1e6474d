using System;
using System.Collections.Generic;
using System.ComponentModel.Design;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using GarveRel.Search.Presentation.Ribbon;

namespace GarveRel.Shared.MenuManage
{
    /// <summary>
    /// Binds tool strip items to commands: a click runs the item's command through the command
    /// handler (the owner given, else the form the item is on), and while the application is idle
    /// each item's Enabled and Checked follow what the handler's UpdateCommand says.
    /// </summary>
    public class MenuCommandService : IDisposable
    {
        private readonly Control owner;
        private readonly Dictionary<ToolStripItem, MenuCommand> itemCommands = new Dictionary<ToolStripItem, MenuCommand>();
        private readonly Dictionary<RibbonButtonBaseControl, MenuCommand> buttonCommands = new Dictionary<RibbonButtonBaseControl, MenuCommand>();
        private ToolStripDropDown shownMenu;
        private bool disposed;
        // Mono raises Application.Idle for every thread's message loop; the commands are updated
        // only on the thread that made this service.
        private readonly Thread uiThread = Thread.CurrentThread;

        /// <summary>
        /// owner: the control that handles the commands (an ICommandHandler); null lets each item
        /// find the handler through its own form.
        /// </summary>
        public MenuCommandService(Control owner)
        {
            this.owner = owner;
            Application.Idle += new EventHandler(Application_Idle);
        }

        /// <summary>
        /// Binds the item to the command; adding an item again rebinds it.
        /// </summary>
        public void AddUICommand(ToolStripItem item, CommandID commandID)
        {
            if (this.itemCommands.ContainsKey(item))
            {
                this.itemCommands[item] = new MenuCommand(null, commandID);
                return;
            }
            this.itemCommands.Add(item, new MenuCommand(null, commandID));
            item.Click += new EventHandler(Item_Click);
            item.Disposed += new EventHandler(Item_Disposed);
        }

        /// <summary>
        /// Binds a ribbon button to the command the same way: its ButtonClick runs the command,
        /// and while the application is idle its Enabled follows each change of the handler's
        /// UpdateCommand.
        /// </summary>
        public void AddUICommand(RibbonButtonBaseControl button, CommandID commandID)
        {
            if (this.buttonCommands.ContainsKey(button))
            {
                this.buttonCommands[button] = new MenuCommand(null, commandID);
                return;
            }
            this.buttonCommands.Add(button, new MenuCommand(null, commandID));
            button.ButtonClick += new EventHandler(Button_Click);
            button.Disposed += new EventHandler(Button_Disposed);
        }

        private void Button_Click(object sender, EventArgs e)
        {
            RibbonButtonBaseControl button = sender as RibbonButtonBaseControl;
            MenuCommand command;
            if (button == null || !this.buttonCommands.TryGetValue(button, out command))
            {
                return;
            }
            ICommandHandler handler = (this.owner as ICommandHandler) ?? (button.FindForm() as ICommandHandler);
            if (handler != null)
            {
                handler.Invoke(command);
            }
        }

        private void Button_Disposed(object sender, EventArgs e)
        {
            RibbonButtonBaseControl button = sender as RibbonButtonBaseControl;
            if (button != null)
            {
                button.ButtonClick -= new EventHandler(Button_Click);
                button.Disposed -= new EventHandler(Button_Disposed);
                this.buttonCommands.Remove(button);
            }
        }

        /// <summary>
        /// Shows the drop-down of the item bound to menuID at the screen point (x, y).
        /// </summary>
        public void ShowToolStripContextMenu(CommandID menuID, int x, int y)
        {
            this.ShowToolStripContextMenu(menuID, x, y, false);
        }

        /// <summary>
        /// Shows the drop-down of the item bound to menuID at the screen point (x, y); with
        /// updateItems the state of its items is brought up to date first.
        /// </summary>
        public void ShowToolStripContextMenu(CommandID menuID, int x, int y, bool updateItems)
        {
            foreach (KeyValuePair<ToolStripItem, MenuCommand> pair in this.itemCommands)
            {
                ToolStripDropDownItem menuItem = pair.Key as ToolStripDropDownItem;
                if (menuItem != null && pair.Value.CommandID.Equals(menuID))
                {
                    if (updateItems)
                    {
                        foreach (ToolStripItem child in menuItem.DropDownItems)
                        {
                            this.UpdateItem(child);
                        }
                    }
                    this.CloseContextMenu();
                    if (menuItem.Owner == null)
                    {
                        // An item on no strip (the trees' context menu): its drop-down shows as a
                        // menu of its own (Mono places a drop-down by its owner item's strip).
                        menuItem.DropDown.OwnerItem = null;
                    }
                    this.shownMenu = menuItem.DropDown;
                    this.shownMenu.Show(new Point(x, y));
                    return;
                }
            }
        }

        /// <summary>
        /// Hides the drop-down shown by ShowToolStripContextMenu.
        /// </summary>
        public void CloseContextMenu()
        {
            if (this.shownMenu != null)
            {
                if (!this.shownMenu.IsDisposed && this.shownMenu.Visible)
                {
                    this.shownMenu.Close();
                }
                this.shownMenu = null;
            }
        }

        public void Dispose()
        {
            if (this.disposed)
            {
                return;
            }
            this.disposed = true;
            Application.Idle -= new EventHandler(Application_Idle);
            foreach (ToolStripItem item in this.itemCommands.Keys)
            {
                item.Click -= new EventHandler(Item_Click);
                item.Disposed -= new EventHandler(Item_Disposed);
            }
            this.itemCommands.Clear();
            foreach (RibbonButtonBaseControl button in this.buttonCommands.Keys)
            {
                button.ButtonClick -= new EventHandler(Button_Click);
                button.Disposed -= new EventHandler(Button_Disposed);
            }
            this.buttonCommands.Clear();
            this.shownMenu = null;
        }

        #region 命令处理
        private ICommandHandler FindHandler(ToolStripItem item)
        {
            ICommandHandler handler = this.owner as ICommandHandler;
            if (handler != null)
            {
                return handler;
            }
            // The item's own strip, or for a drop-down item the strip of the item that owns the
            // drop-down, leads to the form.
            ToolStrip strip = item.Owner;
            while (strip is ToolStripDropDown && ((ToolStripDropDown)strip).OwnerItem != null)
            {
                strip = ((ToolStripDropDown)strip).OwnerItem.Owner;
            }
            // A drop-down shown on its own (the trees' context menu) leads through the control that
            // made this service.
            Control control = (Control)strip ?? this.owner;
            if (control is ContextMenuStrip && ((ContextMenuStrip)control).SourceControl != null)
            {
                control = ((ContextMenuStrip)control).SourceControl;
            }
            if (control == null)
            {
                return null;
            }
            Control top = control.TopLevelControl ?? control.FindForm();
            return (top as ICommandHandler) ?? (this.owner != null ? this.owner.TopLevelControl as ICommandHandler : null);
        }

        private void Item_Click(object sender, EventArgs e)
        {
            ToolStripItem item = sender as ToolStripItem;
            MenuCommand command;
            if (item == null || !this.itemCommands.TryGetValue(item, out command))
            {
                return;
            }
            // A root item that only carries a drop-down runs no command of its own.
            ToolStripDropDownItem dropDownItem = item as ToolStripDropDownItem;
            if (dropDownItem != null && dropDownItem.HasDropDownItems && !(item is ToolStripSplitButton))
            {
                return;
            }
            ICommandHandler handler = this.FindHandler(item);
            if (handler != null)
            {
                handler.Invoke(command);
            }
        }

        private void Item_Disposed(object sender, EventArgs e)
        {
            ToolStripItem item = sender as ToolStripItem;
            if (item != null)
            {
                item.Click -= new EventHandler(Item_Click);
                item.Disposed -= new EventHandler(Item_Disposed);
                this.itemCommands.Remove(item);
            }
        }

        private void Application_Idle(object sender, EventArgs e)
        {
            if (this.disposed || Thread.CurrentThread != this.uiThread)
            {
                return;
            }
            foreach (ToolStripItem item in new List<ToolStripItem>(this.itemCommands.Keys))
            {
                // Only items that are on screen need their state now.
                if (item.Owner != null && item.Owner.Visible)
                {
                    this.UpdateItem(item);
                }
            }
            foreach (KeyValuePair<RibbonButtonBaseControl, MenuCommand> pair in new List<KeyValuePair<RibbonButtonBaseControl, MenuCommand>>(this.buttonCommands))
            {
                if (!pair.Key.Visible)
                {
                    continue;
                }
                ICommandHandler handler = (this.owner as ICommandHandler) ?? (pair.Key.FindForm() as ICommandHandler);
                // Only a change of the command's state is shown: the ribbon sets its menu buttons
                // from their menus inside UpdateCommand, and undoing that on every idle made the
                // two turn the button over without end (under Mono no window then painted).
                bool wasEnabled = pair.Value.Enabled;
                if (handler != null && handler.UpdateCommand(pair.Value) && pair.Value.Enabled != wasEnabled)
                {
                    pair.Key.Enabled = pair.Value.Enabled;
                }
            }
        }

        /// <summary>
        /// Asks the handler for the command's state and shows it on the item; an item whose
        /// command nobody updates keeps its state.
        /// </summary>
        private void UpdateItem(ToolStripItem item)
        {
            MenuCommand command;
            if (!this.itemCommands.TryGetValue(item, out command))
            {
                return;
            }
            ICommandHandler handler = this.FindHandler(item);
            if (handler == null || !handler.UpdateCommand(command))
            {
                return;
            }
            if (item.Enabled != command.Enabled)
            {
                item.Enabled = command.Enabled;
            }
            ToolStripButton button = item as ToolStripButton;
            if (button != null && button.Checked != command.Checked)
            {
                button.Checked = command.Checked;
            }
            ToolStripMenuItem menuItem = item as ToolStripMenuItem;
            if (menuItem != null && menuItem.Checked != command.Checked)
            {
                menuItem.Checked = command.Checked;
            }
        }
        #endregion
    }
}
