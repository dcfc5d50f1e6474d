/*
 * Holds one keyword research row: the word, page view counts for exact, phrase and broad matching,
 * competition, a peak month with its page views, a group and two flags. Serialization works on two
 * levels. DataContractSerializer reads and writes the private fields marked DataMember. The public
 * properties and their bool XxxSpecified partners follow the XmlSerializer convention: an
 * XxxSpecified set to false leaves the matching value out when writing, and it is set to true when
 * the value was present on reading.
 */
using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace GarveRel.PhoenixManagementObjects.KR
{
    [DataContract()]
    [Serializable()]
    public class KRUserResult
    {
        [DataMember()]
        private string word;

        [DataMember()]
        private long exactPV;
        /// <summary>
        /// The Specified flags have no DataMember attribute, so a data contract round trip drops
        /// them and they come back false.
        /// </summary>
        private bool exactPVSpecified;

        [DataMember()]
        private long phrasePV;
        private bool phrasePVSpecified;

        [DataMember()]
        private long broadPV;
        private bool broadPVSpecified;

        /// <summary>
        /// Competition has no Specified partner, so XmlSerializer always writes it, even when it is
        /// 0.
        /// </summary>
        [DataMember()]
        private int competition;

        [DataMember()]
        private int hotMonth;
        private bool hotMonthSpecified;

        [DataMember()]
        private long hotMonthPV;
        private bool hotMonthPVSpecified;

        [DataMember()]
        private string group;

        [DataMember()]
        private int flag1;
        private bool flag1Specified;

        [DataMember()]
        private int flag2;
        private bool flag2Specified;

        #region  属性 
        public string Word
        {
            get { return word; }
            set { word = value; }
        }

        public long ExactPV
        {
            get { return exactPV; }
            set { exactPV = value; }
        }

        /// <summary>
        /// Set this to true after assigning ExactPV, or XmlSerializer will not write the value.
        /// </summary>
        public bool ExactPVSpecified
        {
            get { return exactPVSpecified; }
            set { exactPVSpecified = value; }
        }

        public long PhrasePV
        {
            get { return phrasePV; }
            set { phrasePV = value; }
        }

        public bool PhrasePVSpecified
        {
            get { return phrasePVSpecified; }
            set { phrasePVSpecified = value; }
        }

        public long BroadPV
        {
            get { return broadPV; }
            set { broadPV = value; }
        }

        public bool BroadPVSpecified
        {
            get { return broadPVSpecified; }
            set { broadPVSpecified = value; }
        }

        public int Competition
        {
            get { return competition; }
            set { competition = value; }
        }

        public int HotMonth
        {
            get { return hotMonth; }
            set { hotMonth = value; }
        }

        public bool HotMonthSpecified
        {
            get { return hotMonthSpecified; }
            set { hotMonthSpecified = value; }
        }

        public long HotMonthPV
        {
            get { return hotMonthPV; }
            set { hotMonthPV = value; }
        }

        public bool HotMonthPVSpecified
        {
            get { return hotMonthPVSpecified; }
            set { hotMonthPVSpecified = value; }
        }

        public string Group
        {
            get { return group; }
            set { group = value; }
        }

        public int Flag1
        {
            get { return flag1; }
            set { flag1 = value; }
        }

        public bool Flag1Specified
        {
            get { return flag1Specified; }
            set { flag1Specified = value; }
        }

        public int Flag2
        {
            get { return flag2; }
            set { flag2 = value; }
        }

        public bool Flag2Specified
        {
            get { return flag2Specified; }
            set { flag2Specified = value; }
        }
        #endregion
    }
}
