/*
 * Maps each CommandID to an execute handler, an update handler and an optional display name, all
 * kept in separate Hashtables. Invoke and UpdateCommand look up the MenuCommand's ID and call the
 * stored handler, returning false when none is found. Invoke also writes begin and complete log
 * lines when a name was registered with AddCommandNames.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel.Design;
using System.Collections;

namespace GarveRel.Shared.MenuManage
{
    /// <summary>
    /// 命令管理中使用到的数据结构
    /// </summary>
    public struct CommandHandlerInfo
    {
        public CommandID commandID;
        public CommandHandler handler;
        public CommandHandler updateHandler;

        public CommandHandlerInfo(CommandID commandID, CommandHandler handler, CommandHandler updateHandler)
        {
            this.commandID = commandID;
            this.handler = handler;
            this.updateHandler = updateHandler;
        }
    }

    /// <summary>
    /// 命令管理中使用到的数据结构
    /// </summary>
    public struct CommandNameInfo
    {
        public CommandID commandID;
        public string name;

        public CommandNameInfo(CommandID commandID, string name)
        {
            this.commandID = commandID;
            this.name = name;
        }
    }

    public sealed class CommandHandlerMap
    {
        /// <summary>
        /// Keyed by CommandID, which compares by GUID and numeric ID, so separate CommandID
        /// instances with equal values find the same entry.
        /// </summary>
        private Hashtable handlerMap = new Hashtable();
        private Hashtable updateHandlerMap = new Hashtable();
        private Hashtable cmdNameMap = new Hashtable();

        public CommandHandlerMap()
        {
        }

        public CommandHandlerMap(params CommandHandlerInfo[] handlers)
        {
            this.AddHandlers(handlers);
        }

        #region 用数组添加命令处理方法

        public void AddHandlers(params CommandHandlerInfo[] handlers)
        {
            foreach (CommandHandlerInfo handler in handlers)
            {
                this.AddHandler(handler);
            }
        }
        #endregion

        #region 添加一条命令处理方法
        public void AddHandler(CommandHandlerInfo handler)
        {
            // A second registration for the same ID replaces both handlers. A null update handler
            // is stored too, which makes UpdateCommand return false. A null commandID makes the
            // Hashtable throw.
            this.handlerMap[handler.commandID] = handler.handler;
            this.updateHandlerMap[handler.commandID] = handler.updateHandler;
        }
        #endregion

        #region 移除命令处理方法
        public void RemoveHandler(CommandHandlerInfo handler)
        {
            // Removes by ID only, ignoring which delegates were passed. Any registered name stays
            // in cmdNameMap.
            this.handlerMap.Remove(handler.commandID);
            this.updateHandlerMap.Remove(handler.commandID);
        }
        #endregion

        #region 执行命令处理方法
        /// <summary>
        /// 执行命令
        /// </summary>
        /// <param name="command"></param>
        /// <returns>返回是否执行成功</returns>
        public bool Invoke(MenuCommand command)
        {
            // Returns false without logging when no handler exists or the stored one is null.
            if (this.handlerMap.Contains(command.CommandID))
            {
                CommandHandler handler = this.handlerMap[command.CommandID] as CommandHandler;
                if (handler != null)
                {
                    string cmdName = string.Empty;
                    //Log菜单项开始处理
                    if (this.cmdNameMap.Contains(command.CommandID))
                    {
                        cmdName = this.cmdNameMap[command.CommandID] as string;
                    }
                    if (!string.IsNullOrEmpty(cmdName))
                    {
                        LogUtil.Info(cmdName + " begins.");
                    }

                    // If the handler throws, the "completes" line is not written and the exception
                    // reaches the caller.
                    bool isSucceed = handler(command);

                    if (!string.IsNullOrEmpty(cmdName)) 
                    {
                        LogUtil.Info(cmdName + " completes.");
                    }

                    return isSucceed;
                }
            }

            return false;
        }
        #endregion

        #region 执行更新命令
        /// <summary>
        /// 执行更新命令
        /// </summary>
        /// <param name="command"></param>
        /// <returns>返回更新是否成功</returns>
        public bool UpdateCommand(MenuCommand command)
        {
            // Works like Invoke but with the update table and no logging.
            if (this.updateHandlerMap.Contains(command.CommandID))
            {
                CommandHandler handler = this.updateHandlerMap[command.CommandID] as CommandHandler;
                if (handler != null)
                {
                    return handler(command);
                }
            }

            return false;
        }
        #endregion

        /// <summary>
        /// 添加命令名称
        /// </summary>
        /// <param name="cmdNames"></param>
        public void AddCommandNames(params CommandNameInfo[] cmdNames)
        {
            // When an ID appears more than once, the last name wins. Names may be added before or
            // after the handlers.
            foreach (CommandNameInfo info in cmdNames)
            {
                this.cmdNameMap[info.commandID] = info.name;
            }
        }
    }
}
