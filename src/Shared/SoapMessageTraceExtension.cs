/*
 * Logs SOAP traffic by putting a memory buffer between the protocol and the real stream. For a
 * request, the serializer writes into the buffer; after serializing, the text is logged and copied
 * on to the real stream. For a response, the real stream is copied into the buffer before
 * deserializing, logged, and rewound so the deserializer reads it from the start. The initializer
 * values are computed but Initialize ignores them.
 */
using System;
using System.IO;
using System.Web.Services.Protocols;

namespace GarveRel.Shared
{
    /// <summary>
    /// The SOAP extension behind SoapMessageTraceAttribute: it copies each outgoing request and
    /// each incoming response through a buffer and writes the message text to the debug log.
    /// </summary>
    public class SoapMessageTraceExtension : SoapExtension
    {
        private Stream oldStream;
        private Stream newStream;

        public override object GetInitializer(LogicalMethodInfo methodInfo, SoapExtensionAttribute attribute)
        {
            return methodInfo.Name;
        }

        public override object GetInitializer(Type serviceType)
        {
            return serviceType.Name;
        }

        public override void Initialize(object initializer)
        {
        }

        public override Stream ChainStream(Stream stream)
        {
            // The stream passed in is the real one. Each message gets a fresh buffer, which the
            // protocol uses from here on.
            oldStream = stream;
            newStream = new MemoryStream();
            return newStream;
        }

        public override void ProcessMessage(SoapMessage message)
        {
            switch (message.Stage)
            {
                case SoapMessageStage.AfterSerialize:
                    WriteOutput(message);
                    break;
                case SoapMessageStage.BeforeDeserialize:
                    WriteInput(message);
                    break;
            }
        }

        private void WriteOutput(SoapMessage message)
        {
            newStream.Position = 0;
            Trace("Request", message, newStream);
            // Tracing reads the buffer to its end, so it is rewound again or nothing would be
            // copied to the real stream.
            newStream.Position = 0;
            newStream.CopyTo(oldStream);
        }

        private void WriteInput(SoapMessage message)
        {
            oldStream.CopyTo(newStream);
            newStream.Position = 0;
            Trace("Response", message, newStream);
            // Rewound so the deserializer reads the response from the start.
            newStream.Position = 0;
        }

        private static void Trace(string direction, SoapMessage message, Stream stream)
        {
            // The StreamReader is not disposed, because disposing it would close the buffer that
            // is still needed.
            string text = new StreamReader(stream).ReadToEnd();
            LogUtil.Debug("SOAP {0} {1}: {2}", direction, message.Action, text);
        }
    }
}
