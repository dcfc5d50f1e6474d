/*
 * A sealed, serializable Hashtable; the private SerializationInfo constructor lets deserialization
 * restore its contents through Hashtable.
 */
using System;
using System.Collections;
using System.Runtime.Serialization;

namespace GarveRel.Shared.WizardFramework
{
	[Serializable()]
	public sealed class WizardInputs : System.Collections.Hashtable
	{
		public WizardInputs()
			: base()
		{
		}

		private WizardInputs(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
		}
	}
}
