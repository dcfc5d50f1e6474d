using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using GarveRel.PhoenixManagementObjects;
using GarveRel.PluginInterface;
using GarveRel.SEMObjectManagement;
using GarveRel.SEMObjects;

namespace GarveRel.PluginManagement
{
    /// <summary>
    /// Turns editor objects into the plugin entities handed to plugins and back, and holds the
    /// file work of installing a plugin.
    /// </summary>
    public static class PluginUtil
    {
        /// <summary>
        /// Names of the properties a plugin entity carries, by editor object type.
        /// </summary>
        private static readonly Dictionary<SEMObjectDetailType, string[]> EntityPropertyNames = new Dictionary<SEMObjectDetailType, string[]>
        {
            { SEMObjectDetailType.PhoenixUser, new string[] { "Name", "UserName", "Target" } },
            { SEMObjectDetailType.PhoenixAccount, Enum.GetNames(typeof(PhoenixAccountProperty)) },
            { SEMObjectDetailType.PhoenixCampaign, Enum.GetNames(typeof(PhoenixCampaignProperty)) },
            { SEMObjectDetailType.PhoenixAdGroup, Enum.GetNames(typeof(PhoenixAdGroupProperty)) },
            { SEMObjectDetailType.PhoenixKeyword, Enum.GetNames(typeof(PhoenixKeywordProperty)) },
            { SEMObjectDetailType.PhoenixAd, Enum.GetNames(typeof(PhoenixAdProperty)) },
        };

        /// <summary>
        /// Performance figures, added when a request asks for performance data.
        /// </summary>
        private static readonly string[] PerformancePropertyNames = new string[]
        {
            "Clicks", "Cost", "Impressions", "AvgCPC", "CTR", "AvgCPM", "AvgPosition", "Conversion"
        };

        public static PluginMaterialBase ConvertToPluginEntity(PhoenixUser user)
        {
            return ConvertToPluginEntity(user, SEMObjectDetailType.PhoenixUser, false);
        }

        public static PluginMaterialBase ConvertToPluginEntity(PhoenixAccount account, bool includePerf)
        {
            return ConvertToPluginEntity(account, SEMObjectDetailType.PhoenixAccount, includePerf);
        }

        public static List<PluginMaterialBase> ConvertToPluginEntities<T>(List<T> objects, bool includePerf) where T : SEMObjectBase
        {
            if (objects == null)
            {
                return null;
            }
            List<PluginMaterialBase> entities = new List<PluginMaterialBase>();
            foreach (T obj in objects)
            {
                if (obj != null)
                {
                    PluginMaterialBase entity = ConvertToPluginEntity(obj, obj.ObjectDetailType, includePerf);
                    if (entity != null)
                    {
                        entities.Add(entity);
                    }
                }
            }
            return entities;
        }

        /// <summary>
        /// Converts the selected objects, all of the given type; objects of a type that has no
        /// plugin entity are left out.
        /// </summary>
        public static List<PluginMaterialBase> ConvertToPluginEntities(List<SEMObjectBase> objects, SEMObjectDetailType type)
        {
            if (objects == null)
            {
                return null;
            }
            List<PluginMaterialBase> entities = new List<PluginMaterialBase>();
            foreach (SEMObjectBase obj in objects)
            {
                if (obj != null)
                {
                    PluginMaterialBase entity = ConvertToPluginEntity(obj, type, false);
                    if (entity != null)
                    {
                        entities.Add(entity);
                    }
                }
            }
            return entities;
        }

        /// <summary>
        /// Editor object type that a set, create or delete message is about; Unknown for the
        /// other messages.
        /// </summary>
        public static SEMObjectDetailType ConvertToEditorObjType(PluginMessageCode messageCode)
        {
            switch (messageCode)
            {
                case PluginMessageCode.Response_SetCampaignData:
                case PluginMessageCode.Request_CreateCampaign:
                case PluginMessageCode.Request_DeleteCampaign:
                    return SEMObjectDetailType.PhoenixCampaign;
                case PluginMessageCode.Response_SetAdgroupData:
                case PluginMessageCode.Request_CreateAdgroup:
                case PluginMessageCode.Request_DeleteAdgroup:
                    return SEMObjectDetailType.PhoenixAdGroup;
                case PluginMessageCode.Response_SetKeywordData:
                case PluginMessageCode.Request_CreateKeyword:
                case PluginMessageCode.Request_DeleteKeyword:
                    return SEMObjectDetailType.PhoenixKeyword;
                case PluginMessageCode.Response_SetAddata:
                case PluginMessageCode.Request_CreateAd:
                case PluginMessageCode.Request_DeleteAd:
                    return SEMObjectDetailType.PhoenixAd;
                default:
                    return SEMObjectDetailType.Unknown;
            }
        }

        /// <summary>
        /// Makes an editor object from a plugin entity: a copy of the current account's object
        /// with the entity's id, carrying the entity's values of the named properties. Null when
        /// the object is not found or a value does not fit.
        /// </summary>
        public static SEMObjectBase ConvertToPhoenixEntity(PluginMaterialBase entity, SEMObjectDetailType type, List<string> propertyNames)
        {
            SEMObjectBase account = SEMObjectManagementManager.Manager.CurrentAccount as SEMObjectBase;
            if (entity == null || account == null)
            {
                return null;
            }
            SEMObjectBase original = SEMObjectManagementManager.Manager.GetObject(account, entity.ID, type);
            if (original == null)
            {
                return null;
            }
            SEMObjectBase copy = original.CreateNew();
            if (copy == null)
            {
                return null;
            }
            original.CopyTo(copy);

            if (propertyNames != null)
            {
                foreach (string name in propertyNames)
                {
                    if (entity.HasValue(name) && !copy.SetValue(name, entity[name]))
                    {
                        return null;
                    }
                }
            }
            return copy;
        }

        /// <summary>
        /// Values of the named properties of each entity, keyed by entity id, then by property
        /// name; properties an entity has no value for are left out.
        /// </summary>
        public static Dictionary<long, Dictionary<string, object>> GenerateObjectNameValueDic(List<PluginMaterialBase> entities, List<string> propertyNames)
        {
            Dictionary<long, Dictionary<string, object>> result = new Dictionary<long, Dictionary<string, object>>();
            if (entities == null)
            {
                return result;
            }
            foreach (PluginMaterialBase entity in entities)
            {
                Dictionary<string, object> nameValues = new Dictionary<string, object>();
                if (propertyNames != null)
                {
                    foreach (string name in propertyNames)
                    {
                        if (entity.HasValue(name))
                        {
                            nameValues[name] = entity[name];
                        }
                    }
                }
                result[entity.ID] = nameValues;
            }
            return result;
        }

        /// <summary>
        /// Copies a folder with its files and subfolders.
        /// </summary>
        /// <param name="sourcePath">folder to copy</param>
        /// <param name="destinationPath">folder to copy to; created when missing</param>
        /// <param name="overwrite">whether files already there are replaced</param>
        public static void CopyDirectory(string sourcePath, string destinationPath, bool overwrite)
        {
            Directory.CreateDirectory(destinationPath);
            foreach (string file in Directory.GetFiles(sourcePath))
            {
                File.Copy(file, Path.Combine(destinationPath, Path.GetFileName(file)), overwrite);
            }
            foreach (string directory in Directory.GetDirectories(sourcePath))
            {
                CopyDirectory(directory, Path.Combine(destinationPath, Path.GetFileName(directory)), overwrite);
            }
        }

        /// <summary>
        /// MD5 of a file as lower-case hex, as the plugin config stores it.
        /// </summary>
        public static string GetFileMd5Hash(string filePath)
        {
            using (FileStream stream = new FileStream(filePath, FileMode.Open, FileAccess.Read, FileShare.Read))
            using (MD5 md5 = MD5.Create())
            {
                byte[] hash = md5.ComputeHash(stream);
                StringBuilder sb = new StringBuilder(hash.Length * 2);
                foreach (byte b in hash)
                {
                    sb.Append(b.ToString("x2"));
                }
                return sb.ToString();
            }
        }

        /// <summary>
        /// Plugin entity of an editor object: its id and the values of the properties that its
        /// type carries (only values that can be copied to the plugin AppDomain).
        /// </summary>
        private static PluginMaterialBase ConvertToPluginEntity(SEMObjectBase obj, SEMObjectDetailType type, bool includePerf)
        {
            if (obj == null)
            {
                return null;
            }
            PluginMaterialBase entity = CreatePluginEntity(type);
            string[] names;
            if (entity == null || !EntityPropertyNames.TryGetValue(type, out names))
            {
                return null;
            }

            entity.ID = obj.ID;
            Type objType = obj.GetType();
            foreach (string name in names)
            {
                PropertyInfo property = objType.GetProperty(name, BindingFlags.Public | BindingFlags.Instance);
                if (property != null && property.CanRead && property.GetIndexParameters().Length == 0)
                {
                    SetEntityValue(entity, name, property.GetValue(obj, null));
                }
            }

            if (includePerf && obj.Performance != null)
            {
                Type perfType = obj.Performance.GetType();
                foreach (string name in PerformancePropertyNames)
                {
                    PropertyInfo property = perfType.GetProperty(name, BindingFlags.Public | BindingFlags.Instance);
                    if (property != null && property.CanRead)
                    {
                        SetEntityValue(entity, name, property.GetValue(obj.Performance, null));
                    }
                }
            }
            return entity;
        }

        private static void SetEntityValue(PluginMaterialBase entity, string name, object value)
        {
            if (value == null || value.GetType().IsSerializable)
            {
                entity[name] = value;
            }
        }

        private static PluginMaterialBase CreatePluginEntity(SEMObjectDetailType type)
        {
            switch (type)
            {
                case SEMObjectDetailType.PhoenixUser:
                    return new PluginUser();
                case SEMObjectDetailType.PhoenixAccount:
                    return new PluginAccount();
                case SEMObjectDetailType.PhoenixCampaign:
                    return new PluginCampaign();
                case SEMObjectDetailType.PhoenixAdGroup:
                    return new PluginAdGroup();
                case SEMObjectDetailType.PhoenixKeyword:
                    return new PluginKeyword();
                case SEMObjectDetailType.PhoenixAd:
                    return new PluginAd();
                default:
                    return null;
            }
        }
    }
}
