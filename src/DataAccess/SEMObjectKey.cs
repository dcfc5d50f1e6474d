using System;

using GarveRel.SEMObjects;

namespace GarveRel.DataAccess
{
    /// <summary>
    /// Names an object of an account's store: its detail type and id. Two keys of the same type
    /// and id are equal.
    /// </summary>
    public struct SEMObjectKey : IEquatable<SEMObjectKey>
    {
        public SEMObjectKey(SEMObjectBase semObject)
            : this(semObject.ObjectDetailType, semObject.ID)
        {
        }

        public SEMObjectKey(SEMObjectDetailType detailType, long id)
            : this()
        {
            this.DetailType = detailType;
            this.ID = id;
        }

        public SEMObjectDetailType DetailType { get; private set; }

        public long ID { get; private set; }

        public bool Equals(SEMObjectKey other)
        {
            return this.DetailType == other.DetailType && this.ID == other.ID;
        }

        public override bool Equals(object obj)
        {
            return obj is SEMObjectKey && Equals((SEMObjectKey)obj);
        }

        public override int GetHashCode()
        {
            return SEMObjectBase.GetSEMObjectHashCode(this.ID, this.DetailType);
        }
    }
}
