/*
 * Loaders hold the loaded plugins, each wrapped in a PluginDecorator, and route messages between
 * the plugins, the editor and a PluginManagerBase. EditorLoaderBase keeps the manager, the allowed
 * message codes and the PluginConfig; these arrive through setters that must run before the calls
 * that read them. The base class also looks up plugins by name for CallPlugin. LocalLoader leaves
 * its list empty on Load and passes every editor call straight to the manager. RemoteLoader builds
 * decorators for the enabled entries in the PluginConfig, checks each editor call against the
 * allowed codes, handles the two plugin-directed codes itself and sends the rest to the manager.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace GarveRel.PluginManagement
{
    using GarveRel.Shared;
    using GarveRel.PluginInterface;

    /// <summary>
    /// 插件加载器基类
    /// </summary>
    public abstract class EditorLoaderBase : PluginLoaderBase
    {
        #region 字段

        /// <summary>
        /// 提供插入预加载插件的集合
        /// </summary>
        protected List<PluginDecorator> plugins;
        /// <summary>
        /// 管理器
        /// </summary>
        protected PluginManagerBase manager;
        /// <summary>
        /// 对插件可用的消息集合
        /// </summary>
        protected List<PluginMessageCode> validMessageCodes;
        /// <summary>
        /// 插件配置信息
        /// </summary>
        protected PluginConfig pluginConfig;

        #endregion

        /// <summary>
        /// 加载器类型
        /// </summary>
        public abstract LoaderType LoaderType
        {
            get;
        }

        /// <summary>
        /// 查询已加载插件信息
        /// </summary>
        public virtual List<PluginDecorator> Plugins
        {
            // Null until Load is called. Load replaces the list on every call, so a reference read
            // earlier no longer reflects the loaded plugins.
            get { return plugins; }
        }

        /// <summary>
        /// 加载插件
        /// </summary>
        public abstract void Load();

        /// <summary>
        /// 通知插件
        /// </summary>
        /// <param name="notification">通知</param>
        public abstract void NotifyPlugin(PluginNotification notification);

        #region 方法

        /// <summary>
        /// 重写插件加载器构造方法
        /// </summary>
        protected EditorLoaderBase()
        {
        }

        /// <summary>
        /// 设置管理器
        /// </summary>
        /// <param name="manager">管理器</param>
        public virtual void SetManager(PluginManagerBase manager)
        {
            // Must be set before any CallEditor that reaches the manager, because the loaders use
            // it without a null check.
            this.manager = manager;
        }

        /// <summary>
        /// 设置可用的消息集合
        /// </summary>
        /// <param name="messageCodes">可用的消息集合</param>
        public virtual void SetValidMessageCodes(List<PluginMessageCode> messageCodes)
        {
            // RemoteLoader rejects every message while this is null. The list is stored by
            // reference, so later changes the caller makes to it take effect here.
            this.validMessageCodes = messageCodes;
        }

        /// <summary>
        /// 设置插件配置信息
        /// </summary>
        /// <param name="pluginConfig">插件配置信息</param>
        public virtual void SetPluginConfig(PluginConfig pluginConfig)
        {
            // RemoteLoader.Load reads PluginInfos from this object, so this must be called before
            // Load.
            this.pluginConfig = pluginConfig;
        }

        /// <summary>
        /// 调用插件
        /// </summary>
        /// <param name="pluginName">插件名称</param>
        /// <param name="message">消息</param>
        /// <returns>结果</returns>
        public virtual PluginResult CallPlugin(string pluginName, PluginMessage message)
        {
            // Linear search by exact, case-sensitive name; the first match handles the message,
            // and later plugins with the same name are never reached. An unknown name, or a call
            // before Load, gives a failed result carrying an ArgumentException.
            if (plugins != null)
            {
                foreach (PluginDecorator item in plugins)
                {
                    if (item.Name == pluginName)
                    {
                        return item.MessageProc(message);
                    }
                }
            }
            return new PluginResult(null, false, new ArgumentException(
                string.Format("Plugin \"{0}\" is not found.", pluginName)));
        }

        #endregion
    }

    /// <summary>
    /// 本地加载器
    /// </summary>
    public class LocalLoader : EditorLoaderBase
    {
        /// <summary>
        /// 加载器类型
        /// </summary>
        public override LoaderType LoaderType
        {
            get { return LoaderType.Local; }
        }

        /// <summary>
        /// 本地加载器构造方法
        /// </summary>
        public LocalLoader()
        {
        }

        /// <summary>
        /// 加载插件
        /// </summary>
        public override void Load()
        {
            // Creates an empty list and loads nothing, so NotifyPlugin and CallPlugin find no
            // plugins unless something adds entries afterwards.
            plugins = new List<PluginDecorator>();
        }

        /// <summary>
        /// 通知插件
        /// </summary>
        /// <param name="notification">通知</param>
        public override void NotifyPlugin(PluginNotification notification)
        {
            if (plugins != null)
            {
                foreach (var item in plugins)
                {
                    // Plugins are notified in list order on the calling thread; an exception from
                    // one stops the rest and reaches the caller.
                    item.NotificationProc(notification);
                }
            }
        }

        /// <summary>
        /// 编辑器输出指定消息成功后会得到响应
        /// </summary>
        /// <param name="message">消息</param>
        /// <returns>响应</returns>
        public override PluginResult CallEditor(PluginMessage message)
        {
            // No null or code check happens here; every message goes to the manager unchanged.
            return this.manager.MessageProc(message);
        }
    }

    /// <summary>
    /// 远程加载器
    /// </summary>
    /// <remarks>
    /// 用于通过插件编号下载插件<br/>
    /// </remarks>
    public class RemoteLoader : EditorLoaderBase
    {
        /// <summary>
        /// 查询已加载插件信息
        /// </summary>
        public override List<PluginDecorator> Plugins
        {
            get
            {
                // Returns the same list as the base property does.
                return plugins;
            }
        }

        /// <summary>
        /// 加载器类型
        /// </summary>
        public override LoaderType LoaderType
        {
            get { return LoaderType.Remote; }
        }

        /// <summary>
        /// 远程加载器构造方法
        /// </summary>
        public RemoteLoader()
            : base()
        {
        }

        /// <summary>
        /// 加载
        /// </summary>
        public override void Load()
        {
            // A fresh list on each call discards the decorators from any earlier Load.
            plugins = new List<PluginDecorator>();

            //遍历已下载的插件列表
            foreach (PluginInfo item in pluginConfig.PluginInfos)
            {
                // Only entries in the Enabled state are loaded; null entries and every other state
                // are skipped.
                if (item != null && item.State == PluginState.Enabled)
                {
                    PluginDecorator decorator = new RemotePluginDecorator(null, item);
                    try
                    {
                        // The decorator is handed this loader. If Initialize throws, the plugin is
                        // silently left out and loading continues with the next entry.
                        decorator.Initialize(this);
                        plugins.Add(decorator);
                    }
                    catch (Exception) { }
                }
            }
        }

        /// <summary>
        /// 通知插件
        /// </summary>
        /// <param name="notification">通知</param>
        public override void NotifyPlugin(PluginNotification notification)
        {
            if (plugins != null)
            {
                foreach (var item in plugins)
                {
                    item.NotificationProc(notification);
                }
            }
        }

        /// <summary>
        /// 编辑器输出指定消息成功后会得到响应
        /// </summary>
        /// <param name="message">消息</param>
        /// <returns>响应</returns>
        public override PluginResult CallEditor(PluginMessage message)
        {
            // Two checks run before the switch: a null message, then the code must be in the
            // allowed list. Both failures return without touching any plugin or the manager.
            if (message == null)
            {
                return new PluginResult(null, false, new ArgumentNullException("Message should not be null."));
            }
            if (!IsValidMessageCode(message.MessageCode))
            {
                return new PluginResult(null, false, new ArgumentException(
                    string.Format("Message code \"{0}\" is not valid for this loader.", message.MessageCode.ToString())));
            }

            PluginResult result = null;
            try
            {
                switch (message.MessageCode)
                {
                    case PluginMessageCode.PluginOperationParamMsg:
                        {
                            // The parameter must be a PluginOperationParameter naming a loaded
                            // plugin and one of its operations by exact name.
                            PluginOperationParameter poParam = message.Parameter as PluginOperationParameter;
                            if (poParam != null)
                            {
                                PluginDecorator plugin = this.GetPluginByName(poParam.PluginName);
                                if (plugin != null)
                                {
                                    var pluginOptions = plugin.GetOperations();
                                    Operation opt = null;
                                    if (pluginOptions != null)
                                    {
                                        opt = (from op in pluginOptions where op.Name == poParam.OperationName select op).First();
                                    }
                                    if (opt != null)
                                    {
                                        // The operation runs synchronously, and the success result
                                        // carries no value.
                                        opt.Operate();
                                        result = new PluginResult(null, true);
                                    }
                                    else
                                    {
                                        result = new PluginResult(null, false, new ArgumentException(
                                            string.Format("There is no such operation in plugin {0}", poParam.PluginName)));
                                    }
                                }
                                else
                                {
                                    result = new PluginResult(null, false, new ArgumentException(
                                        "Parameter convertion is failed."));
                                }
                            }
                            else
                            {
                                result = new PluginResult(null, false, new ArgumentException(
                                    "Parameter can not be converted to PluginOptParam."));
                            }
                        }
                        break;
                    case PluginMessageCode.PluginMessageParamMsg:
                        {
                            PluginMessageParameter pmParam = message.Parameter as PluginMessageParameter;
                            if (pmParam != null)
                            {
                                PluginDecorator plugin = this.GetPluginByName(pmParam.PluginName);
                                if (plugin != null)
                                {
                                    // The inner Parameter is cast to PluginMessage; if it is
                                    // anything else, the plugin's MessageProc receives null.
                                    result = plugin.MessageProc(pmParam.Parameter as PluginMessage);
                                }
                                else
                                {
                                    result = new PluginResult(null, false, new ArgumentException(
                                        "Parameter convertion is failed."));
                                }
                            }
                            else
                            {
                                result = new PluginResult(null, false, new ArgumentException(
                                    "Parameter can not be converted to PluginMsgParam."));
                            }
                        }
                        break;
                    default:
                        {
                            // Any allowed code other than the two above goes to the manager, which
                            // must already be set.
                            result = this.manager.MessageProc(message);
                        }
                        break;
                }
            }
            catch (Exception ex)
            {
                // Any exception from an operation, a plugin or the manager is returned as a failed
                // result carrying that exception.
                result = new PluginResult(null, false, ex);
            }
            return result;
        }

        /// <summary>
        /// 消息是否有效
        /// </summary>
        /// <param name="msgCode">消息码</param>
        /// <returns>true-有效、false-无效</returns>
        private bool IsValidMessageCode(PluginMessageCode msgCode)
        {
            // A null list makes every code invalid, so all messages are rejected until
            // SetValidMessageCodes is called.
            return validMessageCodes != null && validMessageCodes.Contains(msgCode);
        }

        /// <summary>
        /// 依据插件名称从已加载的插件集合中找出相依插件
        /// </summary>
        /// <param name="pluginName">插件名称</param>
        /// <returns>插件</returns>
        private PluginDecorator GetPluginByName(string pluginName)
        {
            // A null or empty name, or a loader that has not loaded yet, gives null, which
            // CallEditor turns into a failed result.
            if (string.IsNullOrEmpty(pluginName) || plugins == null)
            {
                return null;
            }
            PluginDecorator plugin = null;
            foreach (PluginDecorator item in plugins)
            {
                if (item.Name == pluginName)
                {
                    plugin = item;
                    break;
                }
            }
            return plugin;
        }
    }
}
