using System;
using System.Text;
using System.IO;
using System.Runtime.InteropServices;
using System.Runtime.ConstrainedExecution;
using System.Security;

namespace Galmenix
{
	#region Library-wide exception

	/// <summary>
	/// Raised by CheckExceptions when the native side reports PK_ERROR_NON_CONVERGENCE, so callers
	/// can catch a failed iteration apart from other errors.
	/// </summary>
	public class NonConvergenceException : Exception
	{
		public NonConvergenceException(string msg)
		: base(msg) { }
	}

	#endregion

	/// <summary>
	/// Exposes methods, constants and properties from the Galmenix library native code to managed code.
	/// </summary>
	public static class LibGalmenix
	{
		#region Native interface calls

			// The delegates below are assigned in their field initializers ///////////////////////////

		// Galmenix.dll/so.
		internal const string GALMENIX_32 = "Galmenix32.dll";
		internal const string GALMENIX_64 = "Galmenix64.dll";

		// Calling convention "Winapi" is equivalent to "StdCall" on Windows, and to "Cdecl" on *nix. 
		internal const CallingConvention PK_CALL = CallingConvention.Winapi;

		#region Methods

		/// <summary>
		/// Each native entry point is imported twice, once per library file; only the pair matching
		/// the process bitness is ever bound through the delegates below, so the other DLL never
		/// has to be present.
		/// </summary>
		[DllImport(GALMENIX_32, EntryPoint = "pkLastMessage", CallingConvention = PK_CALL)]
		[SuppressUnmanagedCodeSecurity]
		unsafe static extern UIntPtr pkLastMessage_32(sbyte* str, UIntPtr max);
		[DllImport(GALMENIX_64, EntryPoint = "pkLastMessage", CallingConvention = PK_CALL)]
		[SuppressUnmanagedCodeSecurity]
		unsafe static extern UIntPtr pkLastMessage_64(sbyte* str, UIntPtr max);

		[DllImport(GALMENIX_32, EntryPoint = "pkLastError", CallingConvention = PK_CALL)]
		[SuppressUnmanagedCodeSecurity]
		static extern int pkLastError_32();
		[DllImport(GALMENIX_64, EntryPoint = "pkLastError", CallingConvention = PK_CALL)]
		[SuppressUnmanagedCodeSecurity]
		static extern int pkLastError_64();

		[DllImport(GALMENIX_32, EntryPoint = "pkClearError", CallingConvention = PK_CALL)]
		[SuppressUnmanagedCodeSecurity]
		static extern int pkClearError_32();
		[DllImport(GALMENIX_64, EntryPoint = "pkClearError", CallingConvention = PK_CALL)]
		[SuppressUnmanagedCodeSecurity]
		static extern int pkClearError_64();

		[DllImport(GALMENIX_32, EntryPoint = "pkCopyright", CallingConvention = PK_CALL)]
		[SuppressUnmanagedCodeSecurity]
		unsafe static extern UIntPtr pkCopyright_32(sbyte* str, UIntPtr max);
		[DllImport(GALMENIX_64, EntryPoint = "pkCopyright", CallingConvention = PK_CALL)]
		[SuppressUnmanagedCodeSecurity]
		unsafe static extern UIntPtr pkCopyright_64(sbyte* str, UIntPtr max);

		[DllImport(GALMENIX_32, EntryPoint = "pkVersionString", CallingConvention = PK_CALL)]
		[SuppressUnmanagedCodeSecurity]
		unsafe static extern UIntPtr pkVersionString_32(sbyte* str, UIntPtr max);
		[DllImport(GALMENIX_64, EntryPoint = "pkVersionString", CallingConvention = PK_CALL)]
		[SuppressUnmanagedCodeSecurity]
		unsafe static extern UIntPtr pkVersionString_64(sbyte* str, UIntPtr max);

		[DllImport(GALMENIX_32, EntryPoint = "pkVersion", CallingConvention = PK_CALL)]
		[SuppressUnmanagedCodeSecurity]
		unsafe static extern void pkVersion_32(int* major, int* minor, int* build, int* rev);
		[DllImport(GALMENIX_64, EntryPoint = "pkVersion", CallingConvention = PK_CALL)]
		[SuppressUnmanagedCodeSecurity]
		unsafe static extern void pkVersion_64(int* major, int* minor, int* build, int* rev);

		[DllImport(GALMENIX_32, EntryPoint = "pkRunDiagnosticTests", CallingConvention = PK_CALL)]
		[SuppressUnmanagedCodeSecurity]
		unsafe static extern int pkRunDiagnosticTests_32([In] byte* logFilePath);
		[DllImport(GALMENIX_64, EntryPoint = "pkRunDiagnosticTests", CallingConvention = PK_CALL)]
		[SuppressUnmanagedCodeSecurity]
		unsafe static extern int pkRunDiagnosticTests_64([In] byte* logFilePath);

		[DllImport(GALMENIX_32, EntryPoint = "pkLicVerify", CallingConvention = PK_CALL)]
		[SuppressUnmanagedCodeSecurity]
		unsafe static extern int pkLicVerify_32(byte* lpath);
		[DllImport(GALMENIX_64, EntryPoint = "pkLicVerify", CallingConvention = PK_CALL)]
		[SuppressUnmanagedCodeSecurity]
		unsafe static extern int pkLicVerify_64(byte* lpath);

		#endregion

		#region Defines

		/// <summary>
		/// Delegates let every call site stay bitness-neutral; the 32 or 64 bit import is picked
		/// once, when the static fields initialise.
		/// </summary>
		[UnmanagedFunctionPointer(PK_CALL)]
		[SuppressUnmanagedCodeSecurity]
		unsafe delegate UIntPtr PkLastMessage(sbyte* str, UIntPtr max);
		/// <summary>
		/// Environment.Is64BitProcess is fixed for the life of the process, so choosing here once
		/// is enough.
		/// </summary>
		static unsafe PkLastMessage pkLastMessage = 
			Environment.Is64BitProcess ? new PkLastMessage(pkLastMessage_64) : new PkLastMessage(pkLastMessage_32);

		[UnmanagedFunctionPointer(PK_CALL)]
		[SuppressUnmanagedCodeSecurity]
		delegate int PkLastError();
		static PkLastError pkLastError = 
			Environment.Is64BitProcess ? new PkLastError(pkLastError_64) : new PkLastError(pkLastError_32);

		[UnmanagedFunctionPointer(PK_CALL)]
		[SuppressUnmanagedCodeSecurity]
		delegate int PkClearError();
		static PkClearError pkClearError = 
			Environment.Is64BitProcess ? new PkClearError(pkClearError_64) : new PkClearError(pkClearError_32);

		[UnmanagedFunctionPointer(PK_CALL)]
		[SuppressUnmanagedCodeSecurity]
		unsafe delegate UIntPtr PkCopyright(sbyte* str, UIntPtr max);
		static unsafe PkCopyright pkCopyright = 
			Environment.Is64BitProcess ? new PkCopyright(pkCopyright_64) : new PkCopyright(pkCopyright_32);

		[UnmanagedFunctionPointer(PK_CALL)]
		[SuppressUnmanagedCodeSecurity]
		unsafe delegate UIntPtr PkVersionString(sbyte* str, UIntPtr max);
		static unsafe PkVersionString pkVersionString =
			Environment.Is64BitProcess ? new PkVersionString(pkVersionString_64) : new PkVersionString(pkVersionString_32);

		[UnmanagedFunctionPointer(PK_CALL)]
		[SuppressUnmanagedCodeSecurity]
		unsafe delegate void PkVersion(int* major, int* minor, int* build, int* rev);
		static unsafe PkVersion pkVersion = 
			Environment.Is64BitProcess ? new PkVersion(pkVersion_64) : new PkVersion(pkVersion_32);

		[UnmanagedFunctionPointer(PK_CALL)]
		[SuppressUnmanagedCodeSecurity]
		unsafe delegate int PkRunDiagnosticTests([In] byte* logFilePath);
		static unsafe PkRunDiagnosticTests pkRunDiagnosticTests = 
			Environment.Is64BitProcess ? new PkRunDiagnosticTests(pkRunDiagnosticTests_64) : new PkRunDiagnosticTests(pkRunDiagnosticTests_32);

		[UnmanagedFunctionPointer(PK_CALL)]
		[SuppressUnmanagedCodeSecurity]
		unsafe delegate int PkLicVerify(byte* lpath);
		static unsafe PkLicVerify pkLicVerify = 
			Environment.Is64BitProcess ? new PkLicVerify(pkLicVerify_64) : new PkLicVerify(pkLicVerify_32);

		#endregion

			// End native interface calls //////////////////////////////////////////////////////////////

		#endregion

		// Error codes are positive; zero indicates success.
		//
		// For exceptions and related:
		//
		/// <summary>
		/// Value indicates that execution was successful and no exceptions or errors occurred.
		/// </summary>
		public const int PK_SUCCESS = 0;
		/// <summary>
		/// Value indicates that the requested operation is not supported within this Lib-
		/// Galmenix implementation.
		/// </summary>
		public const int PK_ERROR_UNSUPPORTED = 100;
		/// <summary>
		/// Value indicates that an error occurred due to an invalid argument being passed to a 
		/// Galmenix function.
		/// </summary>
		public const int PK_ERROR_ARG_INVALID = 101;
		/// <summary>
		/// Value indicates that an error occurred due to a null (0) argument being passed
		/// to a Galmenix function or method that requires a valid, non-null argument.
		/// </summary>
		public const int PK_ERROR_ARG_NULL = 102;
		/// <summary>
		/// Value indicates that an error occurred due to an argument being passed to a 
		/// LibGalmenix function such that the argument's value is outside of its legal range.
		/// </summary>
		public const int PK_ERROR_ARG_RANGE = 103;
		/// <summary>
		/// Indicates that the license provided to a component has been determined to be
		/// invalid.
		/// </summary>
		public const int PK_ERROR_INVALID_LICENSE = 104;
		/// <summary>
		/// Indicates that the license provided to a component has been determined to be
		/// valid but expired.
		/// </summary>
		public const int PK_ERROR_LICENSE_EXPIRED = 105;
		/// <summary>
		/// Indicates that a mismatch between version numbers prevents the program from
		/// executing.
		/// </summary>
		public const int PK_ERROR_VERSION_MISMATCH = 106;
		/// <summary>
		/// Indicates that a given argument is an invalid string.
		/// </summary>
		public const int PK_ERROR_ARG_BAD_STRING = 107;
		/// <summary>
		/// Indicates that a given string buffer is too small.
		/// </summary>
		public const int PK_ERROR_BUFFER_LENGTH = 108;
		/// <summary>
		/// Value indicates that an error occurred with file handling within Galmenix.
		/// </summary>
		public const int PK_ERROR_FILE_IO = 902;
		/// <summary>
		/// Value indicates that the requested functionality is not implemented within LibGalmenix.
		/// </summary>
		public const int PK_ERROR_NO_IMPL = 900;
		/// <summary>
		/// Value indicates that an error occurred due to an out of memory condition.
		/// </summary>
		public const int PK_ERROR_OUT_OF_MEMORY = 901;
		/// <summary>
		/// Value indicates that iteration in a library algorithm did not converge on
		/// a solution, and thus exited with error.
		/// </summary>
		public const int PK_ERROR_NON_CONVERGENCE = 903;

		/// <summary>
		/// Retrieves the last error that occurred within Galmenix in this thread, as a string.
		/// If no errors occurred for the thread, or they were cleared, an empty string is returned.
		/// </summary>
		public static unsafe string LastMessage
		{
			// Two-call protocol: a null buffer with length zero returns the size needed, including
			// the terminating NUL, then the second call fills a buffer of that size.
			get {
				// Query size of message
				int bufsiz = (int)pkLastMessage(null, UIntPtr.Zero);

				// Query actual message
				fixed (sbyte *bap = new sbyte[bufsiz]) {
					// The second call's return is taken as the byte count written including the
					// NUL, which is why one is subtracted when building the string.
					bufsiz = (int)pkLastMessage(bap, (UIntPtr)bufsiz);
					// The text is decoded as UTF-8 and the trailing NUL is dropped; this relies on
					// the returned size being at least one.
					return new string(bap, 0, bufsiz-1, Encoding.UTF8);
				}
			}
		}

		/// <summary>
		/// Retrieves the code for the last error (if any) that occurred within Galmenix.
		/// </summary>
		public static int LastError
		{
			get { return pkLastError(); }
		}

		/// <summary>
		/// Retrieves Galmenix's copyright statement, as a string.
		/// </summary>
		public static unsafe string Copyright
		{
			// Same size-then-fill protocol as LastMessage.
			get {
				// Query size of copyright
				int bufsiz = (int)pkCopyright(null, UIntPtr.Zero);

				// Query actual copyright
				fixed (sbyte *bap = new sbyte[bufsiz]) {
					bufsiz = (int)pkCopyright(bap, (UIntPtr)bufsiz);
					return new string(bap, 0, bufsiz-1, Encoding.UTF8);
				}
			}
		}

		/// <summary>
		/// Gets the version of the current Galmenix implementation as a string.
		/// </summary>
		public static unsafe string VersionString
		{
			// Same size-then-fill protocol as LastMessage.
			get {
				// Query size of version string
				int bufsiz = (int)pkVersionString(null, UIntPtr.Zero);

				// Query actual string
				fixed (sbyte *bap = new sbyte[bufsiz]) {
					bufsiz = (int)pkVersionString(bap, (UIntPtr)bufsiz);
					return new string(bap, 0, bufsiz-1, Encoding.UTF8);
				}
			}
		}

		/// <summary>
		/// Gets the version of the current Galmenix implementation as a System.Version compatible
		/// object.
		/// </summary>
		public static unsafe Version Version
		{
			get {
				// Query parts
				int maj, min, bld, rev;
				// The native call writes the four parts through pointers to these stack locals;
				// Version's constructor throws if any part comes back negative.
				pkVersion(&maj, &min, &bld, &rev);
				return new Version(maj, min, bld, rev);
			}
			
		}
		
		/// <summary>
		/// Clears/resets the last error value in Galmenix for this thread. 
		/// </summary>
		/// <returns>
		/// The last error up to this call.
		/// </returns>
		public static int ClearError()
		{
			// The native side clears only this thread's error state.
			return pkClearError();
		}

		/// <summary>
		/// Runs internal diagnostic tests within Galmenix's native methods.
		/// Will result in an exception if any test fails.
		/// </summary>
		public static void RunDiagnosticTests()
		{
			RunDiagnosticTests(null);
		}

		/// <summary>
		/// Runs internal diagnostic tests within Galmenix's native methods.
		/// Will result in an exception if any test fails. Output, if any, is written
		/// to the given log file.
		/// </summary>
		public static unsafe void RunDiagnosticTests(string logFilePath)
		{
			// A null or empty path passes a null pointer, which is how the native side is told to
			// write no log.
			int ret;
			if (string.IsNullOrEmpty(logFilePath)) {
				ret = pkRunDiagnosticTests(null);
			} else {
				// The path is sent as NUL-terminated UTF-8; fixed pins the array so the pointer
				// stays valid for the call.
				fixed (byte *lp = Encoding.UTF8.GetBytes(logFilePath+"\0")) {
					ret = pkRunDiagnosticTests(lp);
				}
			}
			// A non-zero return only triggers a read of the thread's error state; if that state
			// holds PK_SUCCESS nothing is thrown.
			if (ret != 0) CheckExceptions();
		}

		/// <summary>
		/// Decodes and validates a license from a license file.
		/// </summary>
		public static unsafe void LicVerify(string lpath)
		{
			// A null lpath still works here: concatenation turns it into a lone NUL, so the native
			// side gets an empty string.
			fixed (byte *lp = Encoding.UTF8.GetBytes(lpath + "\0")) {
				if (pkLicVerify(lp) != PK_SUCCESS) CheckExceptions();
			}
		}

		/// <summary>
		/// For internal use. Checks and throws managed exceptions, if relevant statuses exist in
		/// the native side code.
		/// </summary>
		internal static void CheckExceptions()
		{
			// The message is read before ClearError, because clearing also resets the message.
			int err = LastError;
			if (err == PK_SUCCESS)
				return;

			string msg = LastMessage;
			// The error is cleared before throwing so the next call on this thread starts clean,
			// even when the exception is caught.
			ClearError();
			
			// Codes with no case, such as licence, version and buffer errors, fall to the default
			// and become a plain Exception carrying the native message.
			switch (err)
			{
				case PK_ERROR_ARG_INVALID:
					throw new ArgumentException(msg);
				case PK_ERROR_ARG_NULL:
					// The native side gives no parameter name, so an empty name is passed and the
					// message carries the detail.
					throw new ArgumentNullException("", msg);
				case PK_ERROR_ARG_RANGE:
					throw new ArgumentOutOfRangeException("", msg);
				case PK_ERROR_UNSUPPORTED:
					throw new NotSupportedException(msg);
				case PK_ERROR_NO_IMPL:
					throw new NotImplementedException(msg);
				case PK_ERROR_FILE_IO:
					throw new IOException(msg);
				case PK_ERROR_OUT_OF_MEMORY:
					throw new OutOfMemoryException(msg);
				case PK_ERROR_NON_CONVERGENCE:
					throw new NonConvergenceException(msg);
				default:
					throw new Exception(msg);
			}
		}

	}

}
