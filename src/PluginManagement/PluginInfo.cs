/*
 * Holds one plugin's metadata and converts it to and from the Plugin XML element that PluginConfig
 * stores. CreateFromXml reads each child value by element name, turns the numeric Category and
 * State back into enums, and loads an icon from an .ico file beside the plugin assembly. Any
 * failure outside the icon step yields null so the caller can skip the entry. ConvertToXml writes
 * the same element names, but never the icon, which is rebuilt from disk on every parse. Equality
 * compares the descriptive fields but leaves out Id and Icon, and the hash uses a subset of those
 * fields.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using GarveRel.Shared;
using GarveRel.PluginInterface;

namespace GarveRel.PluginManagement
{
    /// <summary>
    /// 插件信息类
    /// </summary>
    public class PluginInfo : PluginRemoteObjectBase
    {
        /// <summary>
        /// 插件Id，在线获取
        /// </summary>
        public string Id { get; set; }

        /// <summary>
        /// 插件名称
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// 插件版本
        /// </summary>
        public string Version { get; set; }

        /// <summary>
        /// 插件描述信息
        /// </summary>
        public string Description { get; set; }

        /// <summary>
        /// 插件ICO图标
        /// </summary>
        public Image Icon { get; set; }

        /// <summary>
        /// 插件分区（类别）
        /// </summary>
        public PluginCategory Category { get; set; }

        /// <summary>
        /// 插件状态
        /// </summary>
        public PluginState State { get; set; }

        /// <summary>
        /// 插件所在目录
        /// </summary>
        public string Directory { get; set; }

        /// <summary>
        /// 插件程序集
        /// </summary>
        public string AssemblyName { get; set; }

        /// <summary>
        /// 插件程序集MD5值
        /// </summary>
        public string Md5 { get; set; }

        /// <summary>
        /// 能够使用插件的编辑器最低版本号
        /// </summary>
        public string MinClientVersion { get; set; }

        /// <summary>
        /// 能够使用插件的编辑器最高版本号
        /// </summary>
        public string MaxClientVersion { get; set; }

        /// <summary>
        /// 带参数的构造方法
        /// </summary>
        /// <param name="name">插件名称</param>
        /// <param name="version">插件版本</param>
        /// <param name="description">插件描述信息</param>
        /// <param name="icon">插件ICO图标</param>
        /// <param name="category">插件分区（类别）</param>
        /// <param name="state">插件状态</param>
        /// <param name="directory">插件所在目录</param>
        /// <param name="assemblyName">插件程序集</param>
        /// <param name="id">插件Id，在线获取</param>
        /// <param name="md5">插件程序集MD5值</param>
        /// <param name="minClientVersion">能够使用插件的编辑器最低版本号</param>
        /// <param name="maxClientVersion">能够使用插件的编辑器最高版本号</param>
        public PluginInfo(string id, string name, string version, string description, Image icon, 
            PluginCategory category, PluginState state, string directory, string assemblyName, 
            string md5, string minClientVersion, string maxClientVersion)
        {
            this.Id = id;
            this.Name = name;
            this.Version = version;
            this.Description = description;
            // Icon may be null; CreateFromXml passes null when no icon file exists or reading it
            // fails.
            this.Icon = icon;
            this.Category = category;
            this.State = state;
            this.Directory = directory;
            this.AssemblyName = assemblyName;
            this.Md5 = md5;
            this.MinClientVersion = minClientVersion;
            this.MaxClientVersion = maxClientVersion;
        }

        #region Xml反序列化

        /// <summary>
        /// 从Xml解析插件信息
        /// </summary>
        /// <param name="xml">Xml</param>
        /// <returns>解析后的PluginInfo对象</returns>
        public static PluginInfo CreateFromXml(string xml)
        {
            // Any exception outside the icon step, such as malformed XML, makes the whole method
            // return null instead of throwing.
            try
            {
                XElement root = XElement.Parse(xml);

                // 解析Id
                string pluginId = GetXmlDesValue(root, "Id");
                // 解析Name
                string pluginName = GetXmlDesValue(root, "Name");
                // 解析Version
                string pluginVersion = GetXmlDesValue(root, "Version");
                // 解析Description
                string pluginDescription = GetXmlDesValue(root, "Description");
                // 解析Directory
                string pluginDirectory = GetXmlDesValue(root, "Directory");
                // 解析Assembly
                string pluginAssemblyName = GetXmlDesValue(root, "Assembly");
                // 解析Md5
                string pluginMd5 = GetXmlDesValue(root, "Md5");
                // 解析MinClientVersion
                string pluginMinClientVersion = GetXmlDesValue(root, "MinClientVersion");
                // 解析MaxClientVersion
                string pluginMaxClientVersion = GetXmlDesValue(root, "MaxClientVersion");

                // These defaults, Material and Unknown, apply when Category or State is missing or
                // is not an integer.
                int categoryIndex = 0;
                int stateIndex = 0;
                PluginCategory pluginCategory = PluginCategory.Material;
                PluginState pluginState = PluginState.Unknown;

                // 解析Category
                if (int.TryParse(GetXmlDesValue(root, "Category"), out categoryIndex))
                {
                    // The int passes through byte, so in the default unchecked context only its
                    // low eight bits count: "258" becomes category 2. No check is made that the
                    // result is a defined enum member.
                    pluginCategory = (PluginCategory)((byte)categoryIndex);
                }
                // 解析State
                if (int.TryParse(GetXmlDesValue(root, "State"), out stateIndex))
                {
                    pluginState = (PluginState)((byte)stateIndex);
                }

                Image icon = null;

                // 解析Icon
                try
                {
                    // A null assembly name throws on EndsWith; the inner catch logs that, and the
                    // entry is still created, without an icon.
                    string icoFileName = pluginAssemblyName;
                    // The suffix test is case-sensitive: "Foo.dll" looks for "Foo.ico" in the
                    // plugin directory, while "Foo.DLL" keeps its suffix and looks for
                    // "Foo.DLL.ico".
                    if (pluginAssemblyName.EndsWith(".dll"))
                    {
                        icoFileName = pluginAssemblyName.Substring(0, pluginAssemblyName.Length - 4);
                    }
                    string iconFilePath = Path.Combine(pluginDirectory, icoFileName + ".ico");
                    if (File.Exists(iconFilePath))
                    {
                        MemoryStream ms = null;
                        using (var fs = new FileStream(iconFilePath, FileMode.Open))
                        {
                            // The whole file is copied into memory in chunks of at most 100 bytes,
                            // so a 250-byte icon takes reads of 100, 100 and 50. Reading
                            // everything first lets the file handle close before the image is
                            // built.
                            var buff = new byte[fs.Length];
                            long progress = 0;
                            while (progress < fs.Length)
                            {
                                var readSize = (fs.Length - progress) > 100 ? 100 : fs.Length - progress;
                                var chunk = new byte[readSize];
                                fs.Read(chunk, 0, (int)readSize);
                                Array.Copy(chunk, 0, buff, progress, readSize);
                                progress += readSize;
                            }
                            ms = new MemoryStream(buff);
                        }
                        // The MemoryStream is not disposed because GDI+ needs the source stream to
                        // stay open for as long as the Image is in use.
                        icon = Image.FromStream(ms);
                    }
                }
                catch (Exception ex)
                {
                    ExceptionHandler.LogError(ex);
                }

                PluginInfo info = new PluginInfo(pluginId, pluginName, pluginVersion, pluginDescription, icon, pluginCategory,
                    pluginState, pluginDirectory, pluginAssemblyName, pluginMd5, pluginMinClientVersion, pluginMaxClientVersion);
                return info;
            }
            catch (Exception)
            {
                // Returning null is the signal PluginConfig uses to leave the entry out of its
                // list.
                return null;
            }
        }
        #endregion

        #region Xml序列化

        /// <summary>
        /// 将当前插件信息对象转换为Xml
        /// </summary>
        /// <returns>Xml</returns>
        public string ConvertToXml()
        {
            // Element names match those read by CreateFromXml. Category and State are written as
            // byte numbers to match the byte cast on read. A null property yields an empty
            // element, which reads back as an empty string rather than null.
            XElement root = new XElement("Plugin"
                    , new XElement("Id", Id)
                    , new XElement("Name", Name)
                    , new XElement("Version", Version)
                    , new XElement("Description", string.IsNullOrEmpty(Description) ? null : new XCData(Description))
                    , new XElement("Category", ((byte)Category).ToString())
                    , new XElement("State", ((byte)State).ToString())
                    , new XElement("Directory", Directory)
                    , new XElement("Assembly", AssemblyName)
                    , new XElement("Md5", Md5)
                    , new XElement("MinClientVersion", MinClientVersion)
                    , new XElement("MaxClientVersion", MaxClientVersion));

            return root.ToString();
        }

        /// <summary>
        /// 根据指定节点名称得到相应的节点值
        /// </summary>
        /// <param name="root">根节点</param>
        /// <param name="name">节点名称</param>
        /// <returns>节点值</returns>
        public static string GetXmlDesValue(XElement root, string name)
        {
            try
            {
                // Descendants searches the whole subtree, not only direct children, and the first
                // match in document order wins.
                var nameelements = root.Descendants(name);
                if (nameelements != null && nameelements.Count() > 0)
                {
                    var nameElement = nameelements.ElementAt(0);
                    if (nameElement != null)
                    {
                        // Value joins all text beneath the element, CDATA included, so a
                        // Description written as CDATA comes back as plain text.
                        return nameElement.Value;
                    }
                }
            }
            catch (Exception ex)
            {
                ExceptionHandler.LogError(ex);
                return null;
            }
            return null;
        }
        #endregion

        #region 重载

        /// <summary>
        /// 重载Equals方法
        /// </summary>
        /// <param name="obj">PluginInfo实例</param>
        /// <returns>bool</returns>
        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }
            PluginInfo objAsPlugin = obj as PluginInfo;
            if (objAsPlugin == null)
            {
                return false;
            }
            // Id and Icon are not compared, so two records that differ only in those count as
            // equal.
            return this.Name == objAsPlugin.Name
                && this.Version == objAsPlugin.Version
                && this.Description == objAsPlugin.Description
                && this.Category == objAsPlugin.Category
                && this.State == objAsPlugin.State
                && this.Directory == objAsPlugin.Directory
                && this.Md5 == objAsPlugin.Md5
                && this.MinClientVersion == objAsPlugin.MinClientVersion
                && this.MaxClientVersion == objAsPlugin.MaxClientVersion
                && this.AssemblyName == objAsPlugin.AssemblyName;
        }

        /// <summary>
        /// 重载GetHashCode
        /// </summary>
        /// <returns>对象哈希值</returns>
        public override int GetHashCode()
        {
            unchecked
            {
                // Combines Name, Version, AssemblyName and Category, all of which Equals also
                // compares, so equal objects get equal hashes. A null string adds 0; with all
                // three null the hash is 15699857 plus the Category hash. unchecked lets the
                // multiplications wrap instead of throwing.
                int hash = 17;
                hash = hash * 31 + (Name == null ? 0 : Name.GetHashCode());
                hash = hash * 31 + (Version == null ? 0 : Version.GetHashCode());
                hash = hash * 31 + (AssemblyName == null ? 0 : AssemblyName.GetHashCode());
                hash = hash * 31 + Category.GetHashCode();
                return hash;
            }
        }

        #endregion
    }
}
