using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization;
using System.Text;
using System.Xml;
using GarveRel.LocationManagement;

namespace GarveRel.SEMObjects.Design
{
    /// <summary>
    /// Keeps the user's settings (CustomerSettings) in the file Settings.dat of the user's settings
    /// folder, as XML: first the names of the types of the dashboard sources held under object
    /// properties, then the settings. The file is read on first use; a missing or unreadable file
    /// gives the default settings.
    /// </summary>
    public static class CustomerSettingHelper
    {
        private const string RootElement = "CustomerSettingFile";
        private const string TypeElement = "SourceType";

        private static readonly object syncRoot = new object();
        private static CustomerSettings quickEditorSettings;

        private static string FileName
        {
            get { return Path.Combine(LocationInstance.PathCustomerSetting, LocationInstance.QuickEditSettings); }
        }

        /// <summary>
        /// The settings of this user, loaded from the file the first time.
        /// </summary>
        public static CustomerSettings QuickEditorSettings
        {
            get
            {
                lock (syncRoot)
                {
                    if (quickEditorSettings == null)
                    {
                        quickEditorSettings = Load(FileName);
                    }
                    return quickEditorSettings;
                }
            }
        }

        /// <summary>
        /// Writes the current settings to the file.
        /// </summary>
        public static void SaveSettings()
        {
            Save(QuickEditorSettings);
        }

        /// <summary>
        /// Writes the given settings to the file.
        /// </summary>
        public static void Save(CustomerSettings settings)
        {
            if (settings == null)
            {
                return;
            }
            lock (syncRoot)
            {
                Save(settings, FileName);
            }
        }

        private static void Save(CustomerSettings settings, string fileName)
        {
            List<Type> sourceTypes = new List<Type>();
            foreach (Type type in settings.GetSourceTypes())
            {
                if (!sourceTypes.Contains(type))
                {
                    sourceTypes.Add(type);
                }
            }

            LocationUtils.EnsureDirectory(Path.GetDirectoryName(fileName));
            // Written beside the file first, so a failed write leaves the old settings whole.
            string tempName = fileName + ".tmp";
            XmlWriterSettings writerSettings = new XmlWriterSettings();
            writerSettings.Indent = true;
            writerSettings.Encoding = new UTF8Encoding(false);
            using (XmlWriter writer = XmlWriter.Create(tempName, writerSettings))
            {
                writer.WriteStartElement(RootElement);
                foreach (Type type in sourceTypes)
                {
                    writer.WriteElementString(TypeElement, type.AssemblyQualifiedName);
                }
                new DataContractSerializer(typeof(CustomerSettings), sourceTypes).WriteObject(writer, settings);
                writer.WriteEndElement();
            }
            if (File.Exists(fileName))
            {
                File.Delete(fileName);
            }
            File.Move(tempName, fileName);
        }

        private static CustomerSettings Load(string fileName)
        {
            if (File.Exists(fileName))
            {
                try
                {
                    using (XmlReader reader = XmlReader.Create(fileName))
                    {
                        reader.MoveToContent();
                        reader.ReadStartElement(RootElement);
                        reader.MoveToContent();
                        List<Type> sourceTypes = new List<Type>();
                        while (reader.IsStartElement(TypeElement))
                        {
                            Type type = Type.GetType(reader.ReadElementContentAsString(), false);
                            if (type != null)
                            {
                                sourceTypes.Add(type);
                            }
                            reader.MoveToContent();
                        }
                        CustomerSettings settings = (CustomerSettings)new DataContractSerializer(typeof(CustomerSettings), sourceTypes).ReadObject(reader);
                        if (settings != null)
                        {
                            return settings;
                        }
                    }
                }
                catch (XmlException)
                {
                }
                catch (SerializationException)
                {
                }
                catch (IOException)
                {
                }
                catch (UnauthorizedAccessException)
                {
                }
            }
            return new CustomerSettings();
        }
    }
}
