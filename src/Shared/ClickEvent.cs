/*
 * Traces menu and ribbon button clicks by intercepting calls to objects created under
 * ClickEventAttribute, using .NET Remoting contexts. The attribute puts a ClickEventProperty into
 * the object's context, the property adds a ClickEventSink in front of the object's message chain,
 * and the sink inspects each synchronous call before forwarding it. For calls named
 * OnToolStripButtonClick or OnRibbonButtonClick, the sink reads private fields of the target
 * object by reflection and maps the clicked sender to its MenuCommand. It then builds a numeric
 * menu key with GetMenuKey and reports the command and key to TraceUtils.
 */
using System;
using System.Runtime.Remoting.Contexts;
using System.Runtime.Remoting.Activation;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting;
using System.Windows.Forms;
using System.Reflection;
using System.Collections;
using System.ComponentModel.Design;
using GarveRel.Shared.TraceManage;
using GarveRel.Search.Presentation.EditorControl;
using GarveRel.Shared.TraceControl;
using GarveRel.Search.Presentation.Controls;
using GarveRel.Search.Presentation.Ribbon;



namespace GarveRel.Shared
{
    /// <summary>
    /// Makes the remoting runtime place a new object in a context that holds a ClickEventProperty.
    /// When the creating context lacks one, IsContextOK returns false, so a new context is made and
    /// GetPropertiesForNewContext adds the property to it.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Method)]
    public class ClickEventAttribute : ContextAttribute
    {
        public ClickEventAttribute()
            : base("ClickEvent")
        {
        }

        public override void Freeze(Context newContext)
        {
            base.Freeze(newContext);
        }

        public override void GetPropertiesForNewContext(IConstructionCallMessage ctorMsg)
        {
            ctorMsg.ContextProperties.Add(new ClickEventProperty());
        }

        public override bool IsContextOK(Context ctx, IConstructionCallMessage ctorMsg)
        {
            ClickEventProperty prop = ctx.GetProperty("ClickEvent") as ClickEventProperty;

            if (prop == null)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Confirms that the new context really received the property under the "ClickEvent" name
        /// before the object is placed in it.
        /// </summary>
        public override bool IsNewContextOK(Context newCtx)
        {
            ClickEventProperty prop = newCtx.GetProperty("ClickEvent") as ClickEventProperty;

            if (prop == null)
            {
                return false;
            }

            return true;
        }
    }

    /// <summary>
    /// The Name returned here must equal the "ClickEvent" key passed to GetProperty by the
    /// attribute, or those lookups return null and every context is rejected.
    /// </summary>
    public class ClickEventProperty : IContextProperty, IContributeObjectSink
    {
        #region IContextProperty 成员

        public void Freeze(Context newContext)
        {
        }

        public bool IsNewContextOK(Context newCtx)
        {
            ClickEventProperty prop = newCtx.GetProperty("ClickEvent") as ClickEventProperty;

            if (prop == null)
            {
                return false;
            }

            return true;
        }

        public string Name
        {
            get { return "ClickEvent"; }
        }

        #endregion IContextProperty 成员

        #region IContributeObjectSink 成员

        /// <summary>
        /// Allows this context property object to insert its sink.
        /// Before constructing an object in a context, the .NET Remoting framework
        /// calls this method on all the IContributeObjectSink context properties.
        /// This method returns an IMessageSink object representing the previous message 
        /// sink in the chain. This IMessageSink object is then stored internally by .NET, 
        /// which then further chains message sinks by calling Object_Sink's constructor 
        /// passing in the IMessageSink.
        /// </summary>
        /// <param name="obj">
        /// The new server context object.
        /// </param>
        /// <param name="nextSink">
        /// The subsequent message sink of the server context.
        /// </param>
        /// <returns>
        /// A message sink for the object currently being marshaled into its server context.
        /// </returns>
        public IMessageSink GetObjectSink(MarshalByRefObject obj, IMessageSink nextSink)
        {
            // One sink is made for each object, wrapping that object's next sink, so the only
            // state a sink holds is its link in the chain.
            return new ClickEventSink(nextSink);
        }

        #endregion
    }

    public class ClickEventSink : IMessageSink
    {
        private IMessageSink nextSink;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="nextSink"></param>
        public ClickEventSink(IMessageSink nextSink)
        {
            this.nextSink = nextSink;
        }

        #region IMessageSink 成员

        /// <summary>
        /// Implements the IMessageSink interface. 
        /// </summary>
        /// <param name="msg">
        /// The IMessage passed to the sink. 
        /// </param>
        /// <param name="replySink">
        /// The reply sink for the reply message.
        /// </param>
        /// <returns>
        /// An IMessageCtrl interface that can be used to control asynchronous messages that are being processed.
        /// </returns>
        public IMessageCtrl AsyncProcessMessage(IMessage msg, IMessageSink replySink)
        {
            // Asynchronous calls are passed straight on, so only synchronous calls are traced.
            IMessageCtrl ctrlSink = nextSink.AsyncProcessMessage(msg, replySink);

            return ctrlSink;
        }

        public IMessageSink NextSink
        {
            get { return this.nextSink; }
        }

        /// <summary>
        /// Implements the IMessageSink interface. 
        /// </summary>
        /// <param name="msg">
        /// The IMessage passed to the sink.
        /// </param>
        /// <returns>
        /// An IMessage interface that is stored in the reply message.
        /// </returns>
        public IMessage SyncProcessMessage(IMessage msg)
        {
            try
            {
                // For a message that is not a method call this gives null, and IsMatch(null)
                // returns false, so the message is only forwarded.
                IMethodCallMessage methodCallMessage = msg as IMethodCallMessage;
                if (IsMatch(methodCallMessage))
                {
                    // Walks private runtime fields by name: the next sink's _stackBuilderSink,
                    // then that object's _server, which is the intercepted instance. Any missing
                    // field gives a null FieldInfo, and the exception that follows is caught
                    // below.
                    Type type = nextSink.GetType();
                    FieldInfo info = type.GetField("_stackBuilderSink", BindingFlags.NonPublic | BindingFlags.Instance);
                    object stackBuilderSink = info.GetValue(nextSink);
                    Type typeStackBuilderSink = stackBuilderSink.GetType();

                    FieldInfo infoServer = typeStackBuilderSink.GetField("_server", BindingFlags.NonPublic | BindingFlags.Instance);
                    object objectServer = infoServer.GetValue(stackBuilderSink);
                    Type typeServer = objectServer.GetType();

                    // GetField with NonPublic and Instance finds these fields only when they are
                    // declared on the intercepted object's own type. The two tables map clicked
                    // items to their MenuCommand.
                    FieldInfo service = typeServer.GetField("mainForm", BindingFlags.NonPublic | BindingFlags.Instance);
                    object mainForm = service.GetValue(objectServer);

                    FieldInfo infoToolStripDictionary = typeServer.GetField("_toolStripItem_To_MenuCommand", BindingFlags.NonPublic | BindingFlags.Instance);
                    object toolStripDictionary = infoToolStripDictionary.GetValue(objectServer);

                    FieldInfo infoRibbonDictionary = typeServer.GetField("_ribbonButton_To_MenuCommand", BindingFlags.NonPublic | BindingFlags.Instance);
                    object ribbonDictionary = infoRibbonDictionary.GetValue(objectServer);

                    //处理ToolStributButton点击
                    if (methodCallMessage.InArgCount == 2
                        && toolStripDictionary is Hashtable)
                    {
                        // Only two-argument calls are handled, with the sender taken as the first
                        // argument. A sender missing from the table gives null, fails the
                        // MenuCommand test and is not traced.
                        object sender = methodCallMessage.Args[0];
                        object argMenuCommand = (toolStripDictionary as Hashtable)[sender];
                        if (argMenuCommand is MenuCommand)
                        {
                            int commandID = (argMenuCommand as MenuCommand).CommandID.ID;
                            // The key depends on the main form, the sender's kind and owner, and
                            // the command ID. See GetMenuKey.
                            int menuKey = GetMenuKey(mainForm, sender, commandID);

                            if (menuKey != INVALID_KEY)
                            {
                                // Nothing is traced when GetMenuKey returns INVALID_KEY, for
                                // example for a command ID below 2000 that is neither Copy nor
                                // Paste.
                                TraceUtils.GetInstance().TraceCommand(commandID);
                                TraceUtils.GetInstance().TraceClickActionMain(menuKey);

                                if (commandID == 2145)//替换菜单项
                                {
                                    TraceUtils.GetInstance().TraceAODetail(401);
                                }
                            }
                        }
                    }

                    //处理RibbonButton点击
                    if (methodCallMessage.InArgCount == 2
                        && ribbonDictionary is Hashtable)
                    {
                        object sender = methodCallMessage.Args[0];
                        // Same lookup against the ribbon table. Both blocks run independently, so
                        // a sender found in both tables is traced twice.
                        object argMenuCommand = (ribbonDictionary as Hashtable)[sender];
                        if (argMenuCommand is MenuCommand)
                        {
                            int commandID = (argMenuCommand as MenuCommand).CommandID.ID;
                            int menuKey = GetMenuKey(mainForm, sender, commandID);

                            if (menuKey != INVALID_KEY)
                            {
                                TraceUtils.GetInstance().TraceCommand(commandID);
                                TraceUtils.GetInstance().TraceClickActionMain(menuKey);

                                // The replace key is built from the same form and sender, so the
                                // two keys differ only in the command byte. Command 2145 gives low
                                // byte 145 in both keys and matches.
                                int replaceKey = GetMenuKey(mainForm, sender, 2145);
                                if (menuKey == replaceKey)//右键或者替换菜单项
                                {
                                    TraceUtils.GetInstance().TraceAODetail(401);
                                }

                                // Same comparison for command 2162, whose low byte is 162.
                                int deleteKey = GetMenuKey(mainForm, sender, 2162);
                                if (menuKey == deleteKey)
                                {
                                    TraceUtils.GetInstance().TraceAODetail(501);
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Tracing failures are logged and swallowed, so the call below is always forwarded
                // and the click still runs.
                ExceptionHandler.LogError(ex);
            }

            // A reply that is not an IMethodReturnMessage becomes null here.
            IMessage returnMessage = nextSink.SyncProcessMessage(msg);
            IMethodReturnMessage methodReturnMessage = returnMessage as IMethodReturnMessage;

            return methodReturnMessage;
        }

        /// <summary>
        /// Matches by method name only, with an ordinal case-sensitive comparison, so a method with
        /// either name on any intercepted class qualifies.
        /// </summary>
        public static bool IsMatch(IMessage msg)
        {
            if (msg is IMethodMessage)
            {
                IMethodMessage methodMessage = (IMethodMessage)msg;
                if ("OnToolStripButtonClick" == methodMessage.MethodName
                || methodMessage.MethodName.Equals("OnRibbonButtonClick"))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Encodes a click as bit flags: one bit for the window, one for the owner, plus the low 8
        /// bits of commandID minus 2000. Copy and Paste use fixed codes instead.
        /// </summary>
        public static int GetMenuKey(object control, object sender, int commandID)
        {
            int menuKey = 0;
            int key = 0;

            // Example: Copy with a null control returns 2700, and with any control returns 2701.
            if (commandID < 2000)//处理标准默认菜单项
            {
                if (commandID == StandardCommands.Copy.ID)//复制菜单
                {
                    if (control == null)
                        return 2700;

                    return 2701;//右键菜单复制操作
                }
                else if (commandID == StandardCommands.Paste.ID)//粘贴菜单
                {
                    if (control == null)
                        return 2702;

                    return 2703;//右键菜单粘贴操作
                }

                return INVALID_KEY;
            }

            // Only three control names set a window bit. A null or non-Control argument takes the
            // 2048 branch.
            if (control is Control)//窗口级别判断
            {
                switch ((control as Control).Name)
                {
                    case "BaiduQuickEditor":
                        menuKey |= 256;
                        break;
                    case "QuickEditorTaskPanel":
                        menuKey |= 512;
                        break;
                    case "SEMObjectGridViewBase":
                        menuKey |= 1024;
                        break;
                    default:
                        break;
                }
            }
            else//主界面
            {
                menuKey |= 2048;
            }

            // A positive TraceName lookup is returned as-is, with no window or owner bits.
            // Otherwise checking continues below.
            if (sender is TraceToolStripButton)//菜单项母菜单类型
            {
                string name = (sender as TraceToolStripButton).TraceName;
                key = TraceCommandDict.lookupCommandName(name);
                if (key > 0) { return key; }
            }

            // An item whose Owner is null throws here. SyncProcessMessage catches and logs that.
            if (sender is ToolStripItem)//菜单项母菜单类型
            {
                Type type = (sender as ToolStripItem).Owner.GetType();
                switch (type.FullName)
                {
                    case "System.Windows.Forms.ToolStripDropDownMenu":
                    case "GarveRel.Search.Presentation.EditorControl.RightButtonIgnorContextMenuStrip":
                        menuKey |= 4096;
                        break;
                    case "GarveRel.Search.Presentation.Controls.SageToolStrip":
                        menuKey |= 8192;
                        break;
                    case "GarveRel.Search.Presentation.Controls.SageContextMenuStrip":
                        menuKey |= 16384;
                        break;
                    default:
                        break;
                }

                // Example: a control named QuickEditorTaskPanel (512), an owner of type
                // SageToolStrip (8192) and command 2145 (145) give 8849. Only the low byte is
                // kept, so IDs 256 apart share it.
                menuKey |= (commandID - 2000) & 0x000000FF;
                return menuKey;
            }

            if (sender is RibbonButtonBaseControl)//菜单项母菜单类型
            {
                // Ribbon buttons always get bit 4096, with no per-owner distinction.
                menuKey |= 4096;
                menuKey |= (commandID - 2000) & 0x000000FF;
                return menuKey;
            }

            // Any other sender type is not traced.
            return INVALID_KEY;
        }

        /// <summary>
        /// Sentinel meaning "do not trace". It is compared by value in SyncProcessMessage.
        /// </summary>
        public static int INVALID_KEY = int.MaxValue;
        #endregion
    }
}
