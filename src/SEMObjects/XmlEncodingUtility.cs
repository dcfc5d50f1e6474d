/*
 * Encodes values as quoted text for database statements and converts between XML and objects
 * through XmlSerializer instances cached per type. Arrays are flattened with the '\a' character:
 * GetDBXml joins string arrays through ObjectListUtility.ConvertListToString, and GetStringArray
 * and GetIntegerArray split such text back. GetDBXml and GetObjectFromXml share the serializer
 * cache, which is guarded by a lock.
 */
namespace GarveRel.SEMObjects
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.IO;
    using System.Linq;
    using System.Runtime.CompilerServices;
    using System.Xml;
    using System.Xml.Serialization;

    public static class XmlEncodingUtility
    {
        public const char defaultSplitter = '\a';
        /// <summary>
        /// Cached serializers are never removed. 100 is only the starting capacity.
        /// </summary>
        private static Dictionary<Type, XmlSerializer> serializerLookup = new Dictionary<Type, XmlSerializer>(100);

        public static XmlSerializer GetXmlSerializer(Type type)
        {
            XmlSerializer serializer;
            // The lookup takes the lock because the dictionary cannot be read during a write, and
            // it stops two threads from both adding the same type.
            lock (serializerLookup)
            {
                if (!serializerLookup.TryGetValue(type, out serializer))
                {
                    serializer = new XmlSerializer(type);
                    serializerLookup.Add(type, serializer);
                }
            }
            return serializer;
        }

        /// <summary>
        /// Null or empty text yields null rather than an empty array. Empty pieces are kept, so
        /// "a\a\ab" gives ["a", "", "b"].
        /// </summary>
        public static string[] GetStringArray(string flatString)
        {
            if (!string.IsNullOrEmpty(flatString))
            {
                return flatString.Split(new char[] { '\a' });
            }
            return null;
        }

        /// <summary>
        /// Every piece must parse as an int in the current culture. An empty piece, such as one
        /// left by a trailing '\a', throws FormatException.
        /// </summary>
        public static int[] GetIntegerArray(string flatString)
        {
            if (!string.IsNullOrEmpty(flatString))
            {
                return flatString.Split(new char[] { '\a' }).Select(int.Parse).ToArray<int>();
            }
            return null;
        }

        public static string GetDBXml(object myObj)
        {
            return GetDBXml(myObj, true);
        }

        /// <summary>
        /// Cuts to the first maxLen characters. Null passes through, and a negative maxLen throws
        /// once the string is longer than it.
        /// </summary>
        public static string TrimString(string original, int maxLen)
        {
            if (original == null)
            {
                return original;
            }
            if (original.Length > maxLen)
            {
                return original.Substring(0, maxLen);
            }
            return original;
        }

        /// <summary>
        /// Null, bool and enum values come back unquoted: null, 0 or 1, and the enum's integer
        /// value. Everything else is converted to text and then wrapped in single quotes.
        /// </summary>
        public static string GetDBXml(object myObj, bool encodingAsAttribute)
        {
            string text = null;
            if (myObj == null)
            {
                return "null";
            }
            if (myObj is bool)
            {
                if (!((bool)myObj))
                {
                    return '0'.ToString();
                }
                return '1'.ToString();
            }
            if (myObj.GetType().IsEnum)
            {
                return Convert.ToInt32(myObj).ToString();
            }
            else if (myObj.GetType() == typeof(DateTime))
            {
                // A fixed pattern, so DateTime values do not take the culture's default date
                // layout.
                text = Convert.ToDateTime(myObj).ToString("yyyy-MM-ddTHH:mm:ss.fff");
            }
            else if (myObj.GetType().IsClass && (myObj is string == false))
            {
                if (myObj.GetType() == typeof(string[]))
                {
                    var strings = myObj as string[];
                    // An empty string array makes the join return null, which ends up as unquoted
                    // null below.
                    text = ObjectListUtility.ConvertListToString<string>(strings, '\a');
                }
                else
                {
                    XmlSerializer serializer = GetXmlSerializer(myObj.GetType());
                    using (StringWriter writer = new StringWriter())
                    {
                        serializer.Serialize(writer, myObj);
                        text = writer.ToString();
                    }
                }
            }
            else
            {
                // Strings and non-enum value types use their own ToString.
                text = myObj.ToString();
            }
            if (text != null)
            {
                // Inside the quotes, each ' and each @ is doubled, so O'Neil@x becomes
                // 'O''Neil@@x'.
                text = "'" + text.Replace("'", "''").Replace("@", "@@") + "'";
            }
            else
            {
                text = "null";
            }
            return text;
        }

        /// <summary>
        /// Null or empty text returns null. Any DOCTYPE in the XML throws, because DTD processing
        /// is prohibited and no resolver is set. A result that is not a T also comes back as null.
        /// </summary>
        public static T GetObjectFromXml<T>(this string xml) where T : class
        {
            if (string.IsNullOrEmpty(xml))
            {
                return default(T);
            }
            XmlSerializer serializer = GetXmlSerializer(typeof(T));
            using (StringReader reader = new StringReader(xml))
            using (XmlReader xmlReader = XmlReader.Create(reader, new XmlReaderSettings { DtdProcessing = DtdProcessing.Prohibit, XmlResolver = null }))
            {
                return (serializer.Deserialize(xmlReader) as T);
            }
        }

        /// <summary>
        /// Uses the same 1/0 encoding as GetDBXml uses for bool, and keeps null as null.
        /// </summary>
        public static int? ConvertNullableBoolean(bool? val)
        {
            if (!val.HasValue)
            {
                return null;
            }
            return new int?(val.Value ? 1 : 0);
        }
    }
}
