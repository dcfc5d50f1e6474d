using System;
using System.IO;
using System.IO.Compression;
using System.Runtime.Serialization.Json;
using Newtonsoft.Json;

namespace GarveRel.PhoenixManagementObjects.OnlineService
{
    /// <summary>
    /// JSON for the online services: plain text for the JSON APIs, and for the login service a
    /// GZip-compressed body (a prefix, then the request in data-contract JSON) and its
    /// compressed answer.
    /// </summary>
    public static class JSONUtil
    {
        public static string Serialize(object value)
        {
            return JsonConvert.SerializeObject(value);
        }

        public static object DeSerialize(string json, Type type)
        {
            return JsonConvert.DeserializeObject(json, type);
        }

        /// <summary>
        /// prefix followed by request as data-contract JSON (UTF-8), compressed with GZip.
        /// </summary>
        public static byte[] CompressJSON<T>(T request, byte[] prefix)
        {
            using (MemoryStream output = new MemoryStream())
            {
                using (GZipStream zip = new GZipStream(output, CompressionMode.Compress))
                {
                    if (prefix != null)
                    {
                        zip.Write(prefix, 0, prefix.Length);
                    }
                    new DataContractJsonSerializer(typeof(T)).WriteObject(zip, request);
                }
                return output.ToArray();
            }
        }

        /// <summary>
        /// The GZip-compressed data unpacked.
        /// </summary>
        public static byte[] DeCompress(byte[] data)
        {
            using (GZipStream zip = new GZipStream(new MemoryStream(data), CompressionMode.Decompress))
            using (MemoryStream output = new MemoryStream())
            {
                zip.CopyTo(output);
                return output.ToArray();
            }
        }

        /// <summary>
        /// Reads data-contract JSON (UTF-8).
        /// </summary>
        public static K DeJSONSerialize<K>(byte[] json)
        {
            using (MemoryStream input = new MemoryStream(json))
            {
                return (K)new DataContractJsonSerializer(typeof(K)).ReadObject(input);
            }
        }
    }
}
