/*
 * Connects the native job manager library to managed code. Init runs the native setup first. When
 * a callback object is given, it then wraps each native event in a delegate that turns raw
 * pointers and sizes into managed strings, byte arrays and item records, and forwards them to that
 * callback. The delegates are registered with the native side and kept in a static array.
 * CreateJobManagerClient returns the wrapper that sends commands through the same NativeMethods
 * entry points.
 */
using System;
using System.Linq;
using System.Runtime.InteropServices;
using ValbeTra.Interface;

namespace ValbeTra.JobManagerClientWrapper
{
	public static class Factory
	{
		private static IJobManagerClient _jmclient;
		/// <summary>
		/// Each handler reads this static field when its event fires, not when the handler is
		/// created, so a later Init call changes where already registered events go.
		/// </summary>
		private static IJobManagerClientCallback _callback;
		// The native library keeps the registered delegates; holding them here keeps the collector
		// from freeing them while it can still call back.
		private static Delegate[] _nativeHandlers;

		/// <summary>
		/// Handlers are registered only when callback is not null; passing null runs the native
		/// setup and registers no handlers.
		/// </summary>
		public static void Init(IJobManagerClient jmclient, IJobManagerClientCallback callback)
		{
			_jmclient = jmclient;
			_callback = callback;

			try
			{
				// Native setup runs before any handler is registered; if it throws, no handlers
				// are set and the exception is passed to the caller.
				NativeMethods.Factory_Init();
				
				if (_callback is not null)
				{
					// A save event is dropped unless both the unit tag and version pointers are
					// non-null. The two data buffers may still be null, in which case
					// GetBytesFromIntPtr yields an empty array.
					NativeMethods.SaveItemEvent contractsSaveItemEventHandler = (unitTag, unitQuantity, unitListPrice, winTADSVersion, wintadsData, wintadsDataSize, unitSelected, performanceData, performanceDataSize, electricalSelected, hasFan) =>
					{
						if ((unitTag != IntPtr.Zero) &&
						    (winTADSVersion != IntPtr.Zero))
						{
							// Both pointers are read as null-terminated ANSI strings, so the
							// native side has to pass text in that form.
							string? unitTagStr = Marshal.PtrToStringAnsi(unitTag);
							string? winTADSVersionStr = Marshal.PtrToStringAnsi(winTADSVersion);
							// Passing the size by ref lets GetBytesFromIntPtr clamp a negative
							// count in this lambda's own parameter before the copy.
							byte[]? wintadsGuid = GetBytesFromIntPtr(wintadsData, ref wintadsDataSize);
							byte[]? performanceGuid = GetBytesFromIntPtr(performanceData, ref performanceDataSize);
							_callback.ItemSaved(new SaveItem(unitTagStr ?? "", unitQuantity, unitListPrice, winTADSVersionStr ?? "", wintadsGuid.ToArray() ?? Array.Empty<byte>(), unitSelected, performanceGuid.ToArray() ?? Array.Empty<byte>(), electricalSelected, hasFan));	
						}
					};
					NativeMethods.SetItemSavedCallback(contractsSaveItemEventHandler);
					
					NativeMethods.CloseItemEvent contractsCloseItemEventHandler = () =>
					{
						_callback.ItemClosed();
					};
					NativeMethods.SetItemClosedCallback(contractsCloseItemEventHandler);
					
					// Uses the same marshalling as the save handler and differs only in the
					// callback method it calls, as does the auto-save handler below.
					NativeMethods.SaveAndCloseItemEvent contractsSaveAndCloseItemEventHandler = (unitTag, unitQuantity, unitListPrice, winTADSVersion, wintadsData, wintadsDataSize, unitSelected, performanceData, performanceDataSize, electricalSelected, hasFan) =>
					{
						if ((unitTag != IntPtr.Zero) &&
						    (winTADSVersion != IntPtr.Zero))
						{
							string? unitTagStr = Marshal.PtrToStringAnsi(unitTag);
							string? winTADSVersionStr = Marshal.PtrToStringAnsi(winTADSVersion);
							byte[]? wintadsGuid = GetBytesFromIntPtr(wintadsData, ref wintadsDataSize);
							byte[]? performanceGuid = GetBytesFromIntPtr(performanceData, ref performanceDataSize);
							_callback.ItemSavedAndClosed(new SaveItem(unitTagStr ?? "", unitQuantity, unitListPrice, winTADSVersionStr ?? "", wintadsGuid.ToArray() ?? Array.Empty<byte>(), unitSelected, performanceGuid.ToArray() ?? Array.Empty<byte>(), electricalSelected, hasFan));	
						}
					};
					NativeMethods.SetItemSavedAndClosedCallback(contractsSaveAndCloseItemEventHandler);
					
					NativeMethods.AutoSaveItemEvent contractsAutoSaveItemEventHandler = (unitTag, unitQuantity, unitListPrice, winTADSVersion, wintadsData, wintadsDataSize, unitSelected, performanceData, performanceDataSize, electricalSelected, hasFan) =>
					{
						if ((unitTag != IntPtr.Zero) &&
						    (winTADSVersion != IntPtr.Zero))
						{
							string? unitTagStr = Marshal.PtrToStringAnsi(unitTag);
							string? winTADSVersionStr = Marshal.PtrToStringAnsi(winTADSVersion);
							byte[]? wintadsGuid = GetBytesFromIntPtr(wintadsData, ref wintadsDataSize);
							byte[]? performanceGuid = GetBytesFromIntPtr(performanceData, ref performanceDataSize);
							_callback.ItemAutoSaved(new SaveItem(unitTagStr ?? "", unitQuantity, unitListPrice, winTADSVersionStr ?? "", wintadsGuid.ToArray() ?? Array.Empty<byte>(), unitSelected, performanceGuid.ToArray() ?? Array.Empty<byte>(), electricalSelected, hasFan));	
						}
					};
					NativeMethods.SetItemAutoSavedCallback(contractsAutoSaveItemEventHandler);
					
					NativeMethods.ClosedWintadsEvent contractClosedWintadsHandler = () =>
					{
						_callback.WintadsClosed();
					};
					NativeMethods.SetWintadsClosedCallback(contractClosedWintadsHandler);
					
					NativeMethods.OpenedWintadsEvent contractOpenedWintadsHandler = () =>
					{
						_callback.WintadsOpened();
					};
					NativeMethods.SetWintadsOpenedCallback(contractOpenedWintadsHandler);
					
					// A null buffer pointer drops the event. Otherwise the copied bytes are
					// wrapped unparsed and decoded only when the receiver asks for the completed
					// printouts.
					NativeMethods.PrintItemsCompletedEvent contractPrintItemsCompletedHandler = (printoutData, printoutDataSize) =>
					{
						if (printoutData != IntPtr.Zero)
						{
							byte[]? completedPrintouts = GetBytesFromIntPtr(printoutData, ref printoutDataSize);
							_callback.PrintItemsCompleted(new PrintItemsCompletedItem(completedPrintouts.ToArray() ?? Array.Empty<byte>()));
						}
					};
					NativeMethods.SetPrintItemsCompletedCallback(contractPrintItemsCompletedHandler);
					
					NativeMethods.AvailablePrintoutsEvent contractAvailablePrintoutsHandler = (printoutData, printoutDataSize) =>
					{
						if (printoutData != IntPtr.Zero)
						{
							byte[]? availablePrintouts = GetBytesFromIntPtr(printoutData, ref printoutDataSize);
							_callback.AvailablePrintouts(new AvailablePrintoutsItem(availablePrintouts.ToArray() ?? Array.Empty<byte>()));
						}
					};
					NativeMethods.SetAvailablePrintoutsCallback(contractAvailablePrintoutsHandler);
					
					// A null pointer for either the id or the printout drops the notification.
					// Otherwise both are read as ANSI strings.
					NativeMethods.PrintoutStartedEvent contractPrintoutStartedHandler = (id, printout) =>
					{
						if ((id != IntPtr.Zero) &&
						    (printout != IntPtr.Zero))
						{
							string? idStr = Marshal.PtrToStringAnsi(id);
							string? printoutStr = Marshal.PtrToStringAnsi(printout);
							_callback.PrintoutStarted(new PrintoutItem(idStr ?? "", printoutStr ?? ""));
						}
					};
					NativeMethods.SetPrintoutStartedCallback(contractPrintoutStartedHandler);
					
					NativeMethods.PrintoutFinishedEvent contractPrintoutFinishedHandler = (id, printout) =>
					{
						if ((id != IntPtr.Zero) &&
						    (printout != IntPtr.Zero))
						{
							string? idStr = Marshal.PtrToStringAnsi(id);
							string? printoutStr = Marshal.PtrToStringAnsi(printout);
							_callback.PrintoutFinished(new PrintoutItem(idStr ?? "", printoutStr ?? ""));
						}
					};
					NativeMethods.SetPrintoutFinishedCallback(contractPrintoutFinishedHandler);
					_nativeHandlers = new Delegate[] { contractsSaveItemEventHandler, contractsCloseItemEventHandler, contractsSaveAndCloseItemEventHandler, contractsAutoSaveItemEventHandler, contractClosedWintadsHandler, contractOpenedWintadsHandler, contractPrintItemsCompletedHandler, contractAvailablePrintoutsHandler, contractPrintoutStartedHandler, contractPrintoutFinishedHandler };
				}
			}
			catch (System.Exception e)
			{
				throw;
			}
		}

		/// <summary>
		/// Copies dataSize bytes from unmanaged memory into a new array. A null pointer gives an
		/// empty array. A negative size is clamped to zero and written back through the ref
		/// parameter, so -4 becomes 0 and yields an empty array. Any exception during the copy also
		/// yields an empty array instead of propagating.
		/// </summary>
		private static byte[] GetBytesFromIntPtr(IntPtr data, ref int dataSize)
		{
			byte[] array = Array.Empty<byte>();
			if (data != IntPtr.Zero)
			{
				try
				{
					dataSize = Math.Max(0, dataSize);
					array = new byte[dataSize];
					Marshal.Copy(data, array, 0, dataSize);
				}
				catch (System.Exception e)
				{
					array = Array.Empty<byte>();
				}
			}
			return array;
		}

		/// <summary>
		/// Returns a new wrapper on each call. Wrappers hold no state of their own, so every
		/// instance drives the same static NativeMethods entry points.
		/// </summary>
		public static IJobManagerClient CreateJobManagerClient()
		{
			return new JobManagerClientWrapper();
		}
	}
}
