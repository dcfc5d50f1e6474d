/*
 * Tree node with text, a path and child nodes. HasChild is false for both a null and an empty
 * child array.
 */
using System;

namespace GarveRel.PhoenixManagementObjects.KR
{
    [Serializable]
    public class KRUserNode
    {
        public string Text { get; set; }
        public string Path { get; set; }
        public KRUserNode[] Child { get; set; }
        public bool HasChild { get { return Child != null && Child.Length > 0; } }
    }
}
