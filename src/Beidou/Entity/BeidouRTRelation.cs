/*
 * Holds an RT relation of a Beidou ad group, made up of a relation type, plan and unit identifiers
 * and names. Most properties pass straight through to the wrapped RtRelationType, so reads and
 * writes act on that proxy object; ID and Name are stored on this entity only. Status is always
 * Original and duplicates are never reported. The relation lives in the parent group's AdGroupRT
 * collection.
 */
namespace GarveRel.Beidou.Entity
{
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Xml.Serialization;
    using System.Linq;
    using GarveRel.Beidou.OnlineService.Proxy;
    using GarveRel.SEMObjects;

    public class BeidouRTRelation : BeidouGroupTargetBase
    {
        public BeidouRTRelation()
        {
            this.NativeRtRelation = new RtRelationType();
        }

        /// <summary>
        /// Unlike BeidouQTWord, the id stays on this entity and is not written into the native
        /// relation.
        /// </summary>
        public BeidouRTRelation(long id)
        {
            this.NativeRtRelation = new RtRelationType();
            this.ID = id;
        }

        public BeidouRTRelation(RtRelationType orderItem)
        {
            this.NativeRtRelation = orderItem;
        }

        public BeidouRTRelation(RtRelationType orderItem, BeidouAdGroup adGroup)
        {
            this.NativeRtRelation = orderItem;
            this.ParentAdGroup = adGroup;
        }

        public RtRelationType NativeRtRelation { get; set; }

        #region Overrides of SEMObjectBase

        public override SEMObjectDetailType ObjectDetailType
        {
            get { return SEMObjectDetailType.BeidouRTRelation; }
        }

        public override SEMObjectDetailType ChildObjectDetailType
        {
            get { return SEMObjectDetailType.Unknown; }
        }

        public override SEMObjectDetailType ParentObjectDetailType
        {
            get { return SEMObjectDetailType.BeidouAdGroup; }
        }

        public override SEMObjectType ObjectType
        {
            get { return SEMObjectType.RT; }
        }

        public override SEMObjectStatus LocalStatus
        {
            get { return SEMObjectStatus.Original; }
        }

        [XmlIgnore]
        [Browsable(false)]
        public override long ID
        {
            get;
            set;
        }

        public override string Name
        {
            get ; set;
        }

        public int RelationType
        {
            get { return NativeRtRelation.relationType;}
            set { NativeRtRelation.relationType = value;}
        }

        public long FcPlanID
        {
            get { return NativeRtRelation.fcPlanId; }
            set { NativeRtRelation.fcPlanId = value; }
        }

        public long? FcUnitID
        {
            // A unit id is reported only when the native flag says it is specified and the value
            // is positive. For example, a specified fcUnitId of 0 reads as null.
            get { return NativeRtRelation.fcUnitIdSpecified && NativeRtRelation.fcUnitId > 0 ? NativeRtRelation.fcUnitId : (long?)null; }
            set
            {
                if (value != null)
                {
                    NativeRtRelation.fcUnitId = value.Value;
                    NativeRtRelation.fcUnitIdSpecified = true;
                }
                else
                {
                    // Clearing the value resets only the specified flag. The old fcUnitId stays in
                    // the native object but is no longer read back.
                    NativeRtRelation.fcUnitIdSpecified = false;
                }
            }
        }

        public string FcPlanName
        {
            get { return NativeRtRelation.fcPlanName; }
            set { NativeRtRelation.fcPlanName = value; }
        }

        public string FcUnitName
        {
            get { return NativeRtRelation.fcUnitName; }
            set { NativeRtRelation.fcUnitName = value; }
        }

        public override bool IsDuplicateWithObject(SEMObjectBase semObject)
        {
            //同一广告组内强关联的其他物料去重检查：（产品已无强关联去重检查，因为原有强关联可以再次绑定）
            return false;
        }

        #endregion

        public override void RemoveFromParent()
        {
            BeidouAdGroup group = this.ParentAdGroup;
            if (group != null && group.AdGroupRT != null)
            {
                group.AdGroupRT.Remove(this);
            }
        }

        /// <summary>
        /// Returns null, not an empty sequence, when there is no parent group or no RT collection.
        /// </summary>
        public override IEnumerable<SEMObjectBase> GetOwningCollection()
        {
            BeidouAdGroup group = this.ParentAdGroup;
            if (group != null && group.AdGroupRT != null)
            {
                return group.AdGroupRT.Cast<SEMObjectBase>();
            }

            return null;
        }
    }
}
