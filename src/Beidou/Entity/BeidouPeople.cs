/*
 * Holds one people target attached to a Beidou ad group and converts it to the service proxy's
 * PeopleType. Type, status and parent properties are fixed overrides, so the entity always reports
 * Original status and is never treated as a duplicate. It lives in the parent group's
 * AdGroupPeople collection, which both RemoveFromParent and GetOwningCollection use.
 */
namespace GarveRel.Beidou.Entity
{
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Linq;
    using System.Xml.Serialization;

    using GarveRel.Beidou.Manager;
    using GarveRel.Beidou.OnlineService.Proxy;
    using GarveRel.SEMObjects;

    using PeopleType = GarveRel.Beidou.OnlineService.Proxy.PeopleType;

    public class BeidouPeople : BeidouGroupTargetBase
    {
        public BeidouPeople()
        {
        }

        /// <summary>
        /// Sets only the local ID. PeopleID, the value ToAPIObject sends, stays 0 until it is
        /// assigned.
        /// </summary>
        public BeidouPeople(long id)
        {
            this.ID = id;
        }

        public long PeopleID
        {
            get;
            set;
        }

        #region Overrides of SEMObjectBase

        public override SEMObjectDetailType ObjectDetailType
        {
            get { return SEMObjectDetailType.BeidouGroupPeople; }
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
            get { return SEMObjectType.People; }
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
            get;
            set;
        }


        /// <summary>
        /// Builds the proxy object from PeopleID and Name. A missing AliveDays is sent as 120 and a
        /// missing CookieNum as 0.
        /// </summary>
        public PeopleType ToAPIObject()
        {
            var returnPeopleType = new PeopleType();
            returnPeopleType.pid = this.PeopleID;
            returnPeopleType.name = this.Name;

            if (this.AliveDays != null)
            {
                returnPeopleType.aliveDays = this.AliveDays.Value;
            }
            else
            {
                returnPeopleType.aliveDays = 120;
            }

            returnPeopleType.cookieNum = this.CookieNum != null ? this.CookieNum.Value : 0;
            return returnPeopleType;
        }
        public int? AliveDays { get; set; }

        public long? CookieNum { get; set; }

        #endregion

        public override bool IsDuplicateWithObject(SEMObjectBase semObject)
        {
            return false;
        }

        public override void RemoveFromParent()
        {
            BeidouAdGroup group = this.ParentAdGroup;
            if (group != null && group.AdGroupPeople != null)
            {
                group.AdGroupPeople.Remove(this);
            }
        }

        /// <summary>
        /// Returns null rather than an empty sequence when there is no parent group or the group
        /// has no people collection, so callers must check for null.
        /// </summary>
        public override IEnumerable<SEMObjectBase> GetOwningCollection()
        {
            BeidouAdGroup group = this.ParentAdGroup;
            if (group != null && group.AdGroupPeople != null)
            {
                return group.AdGroupPeople.Cast<SEMObjectBase>();
            }

            return null;
        }
    }
}
