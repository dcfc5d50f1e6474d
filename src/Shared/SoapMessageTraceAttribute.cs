using System;
using System.Web.Services.Protocols;

namespace GarveRel.Shared
{
    /// <summary>
    /// Marks a web-service proxy method whose SOAP request and response are written to the log.
    /// </summary>
    [AttributeUsage(AttributeTargets.Method)]
    public class SoapMessageTraceAttribute : SoapExtensionAttribute
    {
        private int priority;

        public override Type ExtensionType
        {
            get { return typeof(SoapMessageTraceExtension); }
        }

        public override int Priority
        {
            get { return priority; }
            set { priority = value; }
        }
    }
}
