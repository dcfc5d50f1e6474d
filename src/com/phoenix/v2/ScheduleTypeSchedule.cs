/*
 * Holds one schedule entry, a weekday plus integer start and end times, as a plain data holder
 * whose three properties XmlSerializer maps to child elements.
 */
namespace com.phoenix.v2 {
    using System.Web.Services;
    using System.Web.Services.Protocols;
    using System;
    using System.Xml.Serialization;


    [System.SerializableAttribute()]
    public class ScheduleTypeSchedule {
        
        private ScheduleTypeScheduleWeekDay weekDayField;
        
        private int startTimeField;
        
        private int endTimeField;
        
        /// <summary>
        /// Unqualified form writes the weekDay element with no namespace, as with startTime and
        /// endTime below.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ScheduleTypeScheduleWeekDay weekDay {
            get {
                return this.weekDayField;
            }
            set {
                this.weekDayField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int startTime {
            get {
                return this.startTimeField;
            }
            // The setters store any integer as given, and nothing checks that endTime is later
            // than startTime.
            set {
                this.startTimeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int endTime {
            get {
                return this.endTimeField;
            }
            set {
                this.endTimeField = value;
            }
        }
    }
}
