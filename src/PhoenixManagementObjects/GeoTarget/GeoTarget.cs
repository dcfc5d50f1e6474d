/*
 * Holds one geographic target node: its code, type, parent code, API value, text and sort order,
 * plus a Children list that can hold nested nodes.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
namespace GarveRel.PhoenixManagementObjects.GeoTarget
{
    public class GeoTarget
    {
        public GeoTarget(string code, GeoType geoType, string parentCode, string apiValue, string text, int order)
        {
            Code = code;
            GeoType = geoType;
            ParentCode = parentCode;
            ApiValue = apiValue;
            Text = text;
            Order = order;
        }

        public string Code { get; set; }
        public GeoType GeoType { get; set; }
        public string ParentCode { get; set; }
        public string ApiValue { get; set; }
        public string Text { get; set; }
        public int Order { get; set; }
        /// <summary>
        /// The constructor does not set this, so it stays null until a caller assigns a list.
        /// </summary>
        public IList<GeoTarget> Children { get; set; }
    }
}
