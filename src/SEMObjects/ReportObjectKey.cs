using System;

namespace GarveRel.SEMObjects
{
    /// <summary>
    /// Key of one report row: the object's id and its parent's id. Two keys with the same id and
    /// parent id are equal, so rows can be looked up in a dictionary by a newly made key.
    /// </summary>
    public class ReportObjectKey
    {
        protected long _id;
        protected long _parentID;

        public ReportObjectKey(long id, long parentId)
        {
            this._id = id;
            this._parentID = parentId;
        }

        public long ID
        {
            get { return this._id; }
        }

        public long ParentID
        {
            get { return this._parentID; }
        }

        public override bool Equals(object obj)
        {
            if (Object.ReferenceEquals(this, obj))
            {
                return true;
            }
            ReportObjectKey key = obj as ReportObjectKey;
            if (key == null)
            {
                return false;
            }
            return this._id == key._id && this._parentID == key._parentID;
        }

        public override int GetHashCode()
        {
            return (int)(this._id ^ this._parentID);
        }

        public override string ToString()
        {
            return string.Concat(this._id, "|", this._parentID);
        }
    }
}
