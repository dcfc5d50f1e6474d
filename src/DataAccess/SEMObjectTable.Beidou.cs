using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;

using GarveRel.Beidou.Entity;
using GarveRel.Beidou.Manager;
using GarveRel.SEMObjects;

namespace GarveRel.DataAccess
{
    /// <summary>
    /// The tables of the Beidou objects in an account store (Schema/Account.sql). The Beidou
    /// entities have no mappings of their own: a row is read back into the properties that its
    /// columns were written from (SEMObjectStore).
    /// </summary>
    public sealed partial class SEMObjectTable
    {
        static partial void RegisterBeidouTables()
        {
            Register(Beidou<BeidouUser>(SEMObjectDetailType.BeidouUser, SEMObjectDetailType.Unknown));
            Register(Beidou<BeidouAccount>(SEMObjectDetailType.BeidouAccount, SEMObjectDetailType.BeidouUser));
            Register(Beidou<BeidouCampaign>(SEMObjectDetailType.BeidouCampaign, SEMObjectDetailType.BeidouAccount));
            Register(Beidou<BeidouAdGroup>(SEMObjectDetailType.BeidouAdGroup, SEMObjectDetailType.BeidouCampaign));
            Register(Beidou<BeidouWordCreative>(SEMObjectDetailType.BeidouWordAd, SEMObjectDetailType.BeidouAdGroup));
            Register(Beidou<BeidouImageCreative>(SEMObjectDetailType.BeidouImageAd, SEMObjectDetailType.BeidouAdGroup));
            Register(Beidou<BeidouQTWord>(SEMObjectDetailType.BeidouQTWord, SEMObjectDetailType.BeidouAdGroup));
            Register(Beidou<BeidouInterest>(SEMObjectDetailType.BeidouInterest, SEMObjectDetailType.BeidouAdGroup));
            Register(Beidou<BeidouTrade>(SEMObjectDetailType.BeidouTrade, SEMObjectDetailType.BeidouAdGroup));
            Register(Beidou<BeidouSite>(SEMObjectDetailType.BeidouSiteAdd, SEMObjectDetailType.BeidouAdGroup));
            Register(Beidou<BeidouExcludeIp>(SEMObjectDetailType.BeidouExcludeIp, SEMObjectDetailType.BeidouAdGroup));
            Register(Beidou<BeidouPeople>(SEMObjectDetailType.BeidouGroupPeople, SEMObjectDetailType.BeidouAdGroup));
            Register(Beidou<BeidouExcludeWord>(SEMObjectDetailType.BeidouExcludeWord, SEMObjectDetailType.BeidouAdGroup));
            Register(Beidou<BeidouExcludeSite>(SEMObjectDetailType.BeidouExcludeSite, SEMObjectDetailType.BeidouAdGroup));
            Register(Beidou<BeidouExcludeInterest>(SEMObjectDetailType.BeidouExcludeInterest, SEMObjectDetailType.BeidouAdGroup));
            Register(Beidou<BeidouExcludePeople>(SEMObjectDetailType.BeidouExcludePeople, SEMObjectDetailType.BeidouAdGroup));
            Register(Beidou<BeidouRTRelation>(SEMObjectDetailType.BeidouRTRelation, SEMObjectDetailType.BeidouAdGroup));
        }

        /// <summary>
        /// The table named as the class, whose rows are read into new objects of the class.
        /// </summary>
        private static SEMObjectTable Beidou<T>(SEMObjectDetailType detailType, SEMObjectDetailType parentType) where T : SEMObjectBase, new()
        {
            return new SEMObjectTable(detailType, typeof(T).Name, parentType, ReadObjects<T>);
        }

        /// <summary>
        /// Each row as a new object, each column set to the property of its name in the order of
        /// the columns (the table puts the states after the values); a property without a public
        /// setter is left as it is.
        /// </summary>
        private static List<SEMObjectBase> ReadObjects<T>(IDataReader reader) where T : SEMObjectBase, new()
        {
            var objects = new List<SEMObjectBase>();
            using (new ChangedMapDisabler())
            {
                while (reader.Read())
                {
                    var semObject = new T();
                    for (int i = 0; i < reader.FieldCount; i++)
                    {
                        string name = GetPropertyName(reader.GetName(i));
                        PropertyInfo property = typeof(T).GetProperties(BindingFlags.Public | BindingFlags.Instance).FirstOrDefault(
                            p => string.Equals(p.Name, name, StringComparison.OrdinalIgnoreCase) && p.GetSetMethod() != null && p.GetIndexParameters().Length == 0);
                        if (property != null)
                        {
                            property.SetValue(semObject, FromColumnValue(reader.GetValue(i), property.PropertyType), null);
                        }
                    }
                    // A trade's row holds its catalog id only; its name and parent come from the
                    // catalog trade, which the download links and the store does not keep.
                    var trade = semObject as BeidouTrade;
                    BeidouStaticTrade catalogTrade;
                    if (trade != null && BeidouTradeEngine.Instance.StaticTradeDict.TryGetValue(trade.TradeID, out catalogTrade))
                    {
                        trade.Trade = catalogTrade;
                    }
                    objects.Add(semObject);
                }
            }
            return objects;
        }

        /// <summary>
        /// The value of a column as SEMObjectStore.ToColumnValue wrote it, of the property's type.
        /// </summary>
        private static object FromColumnValue(object value, Type type)
        {
            if (value == null || value is DBNull)
            {
                return null;
            }
            Type plain = Nullable.GetUnderlyingType(type) ?? type;
            if (plain == typeof(string[]))
            {
                return XmlEncodingUtility.GetStringArray((string)value);
            }
            if (plain.IsEnum)
            {
                return Enum.ToObject(plain, Convert.ToInt64(value));
            }
            if (value is string && plain != typeof(string))
            {
                using (var text = new StringReader((string)value))
                {
                    return XmlEncodingUtility.GetXmlSerializer(plain).Deserialize(text);
                }
            }
            return Convert.ChangeType(value, plain);
        }
    }
}
