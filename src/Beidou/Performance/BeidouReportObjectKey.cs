/*
 * Identifies a report row either by numeric ID or by name, each under a parent ID. Equals,
 * GetHashCode and ToString follow whichever of the two modes the key was built with.
 */
using System;
using System.Linq;
using GarveRel.SEMObjects;

namespace GarveRel.Beidou.Performance
{
    public class BeidouReportObjectKey : ReportObjectKey
    {
        private string _name;
        private ReportKeyType _keyType;

        public ReportKeyType KeyType
        {
            get { return this._keyType; }
        }

        public string Name
        {
            get { return this._name; }
        }

        /// <summary>
        /// Name keys pass 0 to the base as their ID, so they print and hash as name|0|parent.
        /// </summary>
        public BeidouReportObjectKey(string name, long parentId)
            : base(0, parentId)
        {
            this._name = name;
            this._keyType = ReportKeyType.Name;
        }

        public BeidouReportObjectKey(long id, long parentId)
            : base(id, parentId)
        {
            this._keyType = ReportKeyType.ID;
        }

        /// <summary>
        /// The mode comes from this instance alone: a name key compares names and parent IDs, and
        /// an ID key compares IDs and parent IDs.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (Object.ReferenceEquals(this, obj))
            {
                return true;
            }
            if (Object.ReferenceEquals(obj, null))
            {
                return false;
            }
            BeidouReportObjectKey key = obj as BeidouReportObjectKey;
            if (key == null)
            {
                return false;
            }

            if (this._keyType == ReportKeyType.Name)
            {
                return (this._name == key._name && this._parentID == key._parentID);
            }
            else
            {
                return (this._id == key._id && this._parentID == key._parentID);
            }
        }

        public override int GetHashCode()
        {
            if (this._keyType == ReportKeyType.Name)
            {
                return ToString().GetHashCode();
            }
            else
            {
                // XOR of the two longs, cast to int, which in the default unchecked context keeps
                // the low 32 bits: ID 5 under parent 3 hashes to 6.
                return (int)(this._id ^ this._parentID);
            }
        }

        public override string ToString()
        {
            // string.Concat writes a null name as empty, so an ID key prints as |5|3.
            return string.Concat(
                this._name, "|", this._id, "|", this._parentID);
        }
    }
}
