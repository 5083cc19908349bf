/*
 * Declares an exception type with the usual three constructors, each passing its arguments to
 * System.Exception.
 */
using System;

namespace QUANOTO.Ecat.CoreLib.ViewModels.Units
{
	public class MissingFanException : Exception
	{
		public MissingFanException() { }
		public MissingFanException(string message) : base(message) { }
		public MissingFanException(string message, Exception innerException)
			: base(message, innerException) { }
	}
}
