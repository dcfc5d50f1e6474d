using System;

namespace GarveRel.Search.AdManagement.Filter
{
    /// <summary>
    /// The name of a saved Phoenix filter template and when it was saved.
    /// </summary>
    [Serializable]
    public sealed class FilterNameObject
    {
        public FilterNameObject(string filterName, DateTime createTime)
        {
            this.FilterName = filterName;
            this.CreateTime = createTime;
        }

        public string FilterName { get; set; }

        public DateTime CreateTime { get; set; }
    }
}
