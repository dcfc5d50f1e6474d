/*
 * A plain data holder for a QT keyword exchanged as XML, with each property written as an
 * unqualified element; BeidouQTWord wraps one instance and reads word and qtKeywordId from it.
 */
namespace GarveRel.Beidou.Entity
{
    using System.Xml.Serialization;
    public class QtKeywordType
    {
        private long qtKeywordIdField;

        private string wordField;

        private int qualificationField;

        /// <summary>
        /// BeidouQTWord.ID treats a value of 0 or below as not yet assigned and falls back to its
        /// local id.
        /// </summary>
        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public long qtKeywordId
        {
            get { return this.qtKeywordIdField; }
            set { this.qtKeywordIdField = value; }
        }

        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string word
        {
            get { return this.wordField; }
            set { this.wordField = value; }
        }

        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int qualification
        {
            get { return this.qualificationField; }
            set { this.qualificationField = value; }
        }
    }
}
