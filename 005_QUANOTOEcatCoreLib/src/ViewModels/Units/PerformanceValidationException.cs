/*
 * Declares an exception type with empty, message and message-plus-inner constructors, each
 * forwarding to System.Exception.
 */
using System;

namespace QUANOTO.Ecat.CoreLib.ViewModels.Units
{
	public class PerformanceValidationException : Exception
	{
		public PerformanceValidationException() { }
		public PerformanceValidationException(string message) : base(message) { }
		public PerformanceValidationException(string message, Exception inner)
			: base(message, inner) { }
	}
}
