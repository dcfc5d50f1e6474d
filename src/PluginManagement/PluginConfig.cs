/*
 * Keeps one shared list of plugin records loaded from an encrypted XML file named plugin.config in
 * the plugin directory. The first read of Instance runs the constructor. The constructor fixes the
 * file path, sets up the DES key and IV, works out the name of the embedded default config and
 * then loads. When the file is missing, the embedded default is encrypted and written out first,
 * so loading always reads through the same decrypt path. Save rebuilds the Plugins element from
 * PluginInfos, encrypts it back to disk and reloads; load and save both log failures instead of
 * throwing.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using System.Xml;
using System.Xml.Linq;
using GarveRel.Shared;
using GarveRel.LocationManagement;
using GarveRel.PluginInterface;

namespace GarveRel.PluginManagement
{
    /// <summary>
    /// 插件配置类
    /// </summary>
    /// <remarks>
    /// 操作插件配置文件，获取其中的信息
    /// </remarks>
    public class PluginConfig : PluginRemoteObjectBase
    {
        /// <summary>
        /// Lock object that lets only one thread construct the instance when several threads read
        /// Instance at the same moment.
        /// </summary>
        private static object syncObj = new object();
        private static PluginConfig instance = null;
        public const string PluginConfigFileName = "plugin.config";
        /// <summary>
        /// Its ASCII bytes serve as both DES key and IV, and DES needs exactly eight bytes for
        /// each, so this must stay eight ASCII characters or the constructor throws. Changing it
        /// also makes files written with the old value unreadable.
        /// </summary>
        private const string encryptKey = "CHANGEME";
        private readonly string embeddedCfgFileName;
        private readonly string configFilePath;

        #region 属性

        /// <summary>
        /// 获取类的唯一实例，该类是单件类
        /// </summary>
        /// <returns>PluginConfig实例</returns>
        public static PluginConfig Instance
        {
            get
            {
                if (instance == null)
                {
                    lock (syncObj)
                    {
                        // Checked again inside the lock so that a thread which waited on the lock
                        // does not build a second instance.
                        if (instance == null)
                        {
                            instance = new PluginConfig();
                        }
                    }
                }
                return instance;
            }
        }

        /// <summary>
        /// 插件信息
        /// </summary>
        public List<PluginInfo> PluginInfos = new List<PluginInfo>();

        /// <summary>
        /// 插件配置文件的DES加密解密算法
        /// </summary>
        public DESCryptoServiceProvider des = new DESCryptoServiceProvider();

        #endregion

        /// <summary>
        /// 插件配置类构造方法
        /// </summary>
        private PluginConfig()
        {
            PluginInfos = new List<PluginInfo>();

            //插件配置文件路径
            configFilePath = Path.Combine(LocationInstance.PathPlugin, PluginConfigFileName);

            //获取插件配置文件的DES加密解密算法
            des = new DESCryptoServiceProvider();
            // Encryption and decryption both use this one des object, so a file written by Save
            // can be read back only with these same key bytes.
            des.Key = System.Text.Encoding.ASCII.GetBytes(encryptKey);
            des.IV = System.Text.Encoding.ASCII.GetBytes(encryptKey);

            //从嵌入的资源文件获取插件配置文件的名称
            Assembly asmCurrent = Assembly.GetExecutingAssembly();
            string applicationName = asmCurrent.FullName;
            // The text before the first comma of the assembly full name is its simple name; for a
            // full name starting "Foo, Version=..." the resource looked up is
            // "Foo.Config.plugin.config".
            embeddedCfgFileName = applicationName.Substring(0, applicationName.IndexOf(',')) + ".Config.plugin.config";

            // Loading runs inside the constructor, so Instance already carries the parsed plugins
            // when it is first returned.
            LoadFromFile();
        }

        /// <summary>
        /// 从文件加载插件信息
        /// </summary>
        private void LoadFromFile()
        {
            try
            {
                // On first run, or after the file was deleted, the default config embedded in the
                // assembly is copied out in encrypted form before the normal read below.
                if (!File.Exists(configFilePath))
                {
                    Assembly asmCurrent = Assembly.GetExecutingAssembly();
                    using (Stream srmCfgFile = asmCurrent.GetManifestResourceStream(embeddedCfgFileName))
                    {
                        XmlDocument xmlDoc = new XmlDocument();
                        xmlDoc.Load(srmCfgFile);
                        EncryptSaveXmlFile(xmlDoc, configFilePath);
                    }
                }

                // Whether the file was just created or already existed, it is read back through
                // decryption, so both cases yield the same content.
                XElement xmlRoot = DecryptXmlFile(configFilePath);

                // The list is replaced only after decryption has succeeded; if parsing then fails,
                // the list holds only the entries added before the failure.
                this.PluginInfos = new List<PluginInfo>();

                // Only the first Plugins element is used, and every Plugin element beneath it is
                // parsed. Entries that CreateFromXml cannot parse come back null and are skipped.
                var plugins = xmlRoot.Descendants("Plugins");
                if (plugins != null && plugins.Count() > 0)
                {
                    var plugins_node = plugins.ElementAt(0).Descendants("Plugin");
                    foreach (var pluginNode in plugins_node)
                    {
                        PluginInfo info = PluginInfo.CreateFromXml(pluginNode.ToString());
                        if (info != null)
                        {
                            this.PluginInfos.Add(info);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                ExceptionHandler.LogError(ex);
            }
        }

        /// <summary>
        /// 保存插件信息
        /// </summary>
        public void Save()
        {
            try
            {
                // The file is read again rather than rebuilt from scratch so that elements outside
                // Plugins survive the save.
                XElement xmlRoot = DecryptXmlFile(configFilePath);
                var plugins = xmlRoot.Descendants("Plugins");
                if (plugins != null && plugins.Count() > 0)
                {
                    for (int i = 0; i < plugins.Count(); i++)
                    {
                        plugins.ElementAt(i).Remove();
                    }
                }

                string nodeXml = string.Empty;
                // A Plugins element is always appended, empty when PluginInfos is null or empty,
                // so a later load finds zero plugins rather than failing.
                XElement pluginsRoot = new XElement("Plugins");
                if (this.PluginInfos != null && this.PluginInfos.Count > 0)
                {
                    // Entries are written in ascending Id order. A plugin whose XML cannot be
                    // produced or parsed is logged and left out, while the rest are still saved.
                    var infos = from item in PluginInfos orderby item.Id select item;
                    foreach (PluginInfo info in infos)
                    {
                        if (info != null)
                        {
                            try
                            {
                                nodeXml = info.ConvertToXml();
                                XElement node = XElement.Parse(nodeXml);
                                pluginsRoot.Add(node);
                            }
                            catch (Exception ex)
                            {
                                ExceptionHandler.LogError(ex);
                            }
                        }
                    }
                }
                xmlRoot.Add(pluginsRoot);

                XmlDocument savedXmlDoc = new XmlDocument();
                // EncryptSaveXmlFile takes an XmlDocument, so the XElement tree is converted into
                // one through its text.
                savedXmlDoc.LoadXml(xmlRoot.ToString());

                EncryptSaveXmlFile(savedXmlDoc, configFilePath);
                // Reloading replaces PluginInfos with objects parsed from what was just written,
                // so an entry dropped while saving also disappears from memory.
                this.LoadFromFile();
            }
            catch (Exception ex)
            {
                ExceptionHandler.LogError(ex);
            }
        }

        /// <summary>
        /// 加密存储XML格式的文件
        /// </summary>
        /// <param name="doc">Xml</param>
        /// <param name="filePath">加密后的XML文件路径</param>
        private void EncryptSaveXmlFile(XmlDocument doc, string filePath)
        {
            byte[] encrypted;
            using (MemoryStream msmXml = new MemoryStream())
            {
                // The writer is disposed before ToArray so its buffered text is flushed into the
                // memory stream; ToArray still works on the closed MemoryStream.
                using (StreamWriter srmXml = new StreamWriter(msmXml))
                {
                    doc.Save(srmXml);
                }
                byte[] byteXml = msmXml.ToArray();
                string strXml = System.Text.Encoding.UTF8.GetString(byteXml);
                encrypted = EncryptUtils.Encrypt(strXml, des);
            }
            using (StreamWriter srmCfgFile = new StreamWriter(filePath))
            {
                // Each encrypted byte becomes one char of the same value, and DecryptXmlFile casts
                // the chars back to bytes. Byte 200 is stored as char 200 and read back as 200.
                // The writer here and the reader there must keep the same text encoding for this
                // round trip to hold.
                srmCfgFile.Write(Array.ConvertAll<byte, char>(encrypted, item => (char)item));
            }
        }

        /// <summary>
        /// 解密XML格式的文件
        /// </summary>
        /// <param name="filePath">加密后的XML文件路径</param>
        /// <returns>解密后的XML</returns>
        private XElement DecryptXmlFile(string filePath)
        {
            XElement xmlRoot = null;
            using (StreamReader srmCfgFile = new StreamReader(filePath))
            {
                List<char> cfgContent = new List<char>();
                int readed = 0;
                int start = 0;
                char[] buffer = new char[100];
                // start is always 0, so each read refills the buffer from its beginning, and a
                // short read copies only the chars actually read. A 250-char file gives reads of
                // 100, 100 and 50.
                while ((readed = srmCfgFile.Read(buffer, start, 100)) != 0)
                {
                    if (readed != 100)
                    {
                        for (int i = 0; i < readed; i++)
                        {
                            cfgContent.Add(buffer[i]);
                        }
                    }
                    else
                    {
                        cfgContent.AddRange(buffer);
                    }
                }
                // Chars are narrowed back to the bytes written by EncryptSaveXmlFile, decrypted to
                // XML text, and re-encoded as UTF-8 so XElement can load the root element.
                string xmlContent = EncryptUtils.Decrypt(Array.ConvertAll<char, byte>(cfgContent.ToArray(), item => (byte)item), des);
                byte[] xmlByte = Encoding.UTF8.GetBytes(xmlContent);
                MemoryStream xmlStream = new MemoryStream(xmlByte);
                StreamReader xmlReader = new StreamReader(xmlStream);
                xmlRoot = XElement.Load(xmlReader);
            }
            return xmlRoot;
        }
    }
}
