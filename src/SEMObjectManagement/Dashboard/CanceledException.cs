using System;
using System.Runtime.Serialization;


namespace GarveRel.SEMObjectManagement.Dashboard
{
	/// <summary>
	/// Exception that is thrown when an operation
	/// is canceled.
	/// </summary>
	[Serializable]
	public sealed class CanceledException : Exception
	{
		#region Properties

		/// <summary>
		/// Get a boolean that indicates whether is user-canceled.
		/// </summary>
		public bool IsUserCanceled { get; private set; }

		#endregion Properties

		#region Constructors

		/// <summary>
		/// Overloaded constructor.
		/// </summary>
		public CanceledException(string message, Exception innerException)
			: this(message, innerException, false)
		{
		}

		/// <summary>
		/// Overloaded constructor.
		/// </summary>
		public CanceledException(string message, bool isUserCanceled)
			: base(message)
		{
			// The message-only constructor chains here with false, so a cancel counts as
			// user-canceled only when a caller passes true.
			IsUserCanceled = isUserCanceled;
		}

		/// <summary>
		/// Overloaded constructor.
		/// </summary>
		public CanceledException(string message, Exception innerException, bool isUserCanceled)
			: base(message, innerException)
		{
			// The constructor taking only a message and an inner exception also chains here with
			// false.
			IsUserCanceled = isUserCanceled;
		}

		/// <summary>
		/// Overloaded constructor.
		/// </summary>
		public CanceledException(string message)
			: this(message, false)
		{
		}

		#endregion Constructors

		#region Methods

		/// <summary>
		/// Implementation for interface <see cref="System.Runtime.Serialization.ISerializable"/>.
		/// This is default implementation; it is here simply to document
		/// that there is nothing special about serializing this exception.
		/// </summary>
		/// <param name="serInfo">Serializaton information.</param>
		/// <param name="streamContext">Serialization context.</param>
		public override void GetObjectData(SerializationInfo serInfo, StreamingContext streamContext)
		{
			// Only the fields of Exception are written to serInfo here; IsUserCanceled is not
			// added.
			base.GetObjectData(serInfo, streamContext);
		}

		#endregion Methods
	}
}
