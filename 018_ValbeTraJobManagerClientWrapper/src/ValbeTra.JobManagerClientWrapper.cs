/*
 * Declares the managed side of the native job manager client. Its functions start the client,
 * create, edit, print and save items, and register callbacks for save, close, auto-save,
 * application open and close, and printout progress events. Requests go out as strings plus byte
 * arrays with explicit sizes. Results come back through the delegates at the bottom, whose nint
 * arguments point into native memory. Each Set*Callback method takes one of these delegates and
 * returns a bool.
 */
using System.Runtime.InteropServices;

namespace ValbeTra.JobManagerClientWrapper;

/// <summary>
/// Every entry point is in ValbeTra.JobManagerClient.dll; strings and bools use the default P/Invoke
/// marshalling, so any signature change has to match the native exports exactly.
/// </summary>
internal static class NativeMethods
{
    [DllImport("ValbeTra.JobManagerClient.dll")]
    internal static extern void Factory_Init();

    [DllImport("ValbeTra.JobManagerClient.dll")]
    internal static extern string Initialise(string strActivationCode);

    [DllImport("ValbeTra.JobManagerClient.dll")]
    internal static extern void CreateItem(string productType, double altitude);

    /// <summary>
    /// A byte[] is passed as a pointer to its first element with no length attached, so
    /// wintadsDataSize must give the number of bytes the native side may read from bytes.
    /// </summary>
    [DllImport("ValbeTra.JobManagerClient.dll")]
    internal static extern void EditItem(string productType, double altitude, byte[] bytes, int wintadsDataSize);

    /// <summary>
    /// The same pairing rule holds for each array and its size: wintadsDataSize goes with bytes and
    /// printoutsSize with printoutsBytes. For example, a 120-byte printouts array needs
    /// printoutsSize 120.
    /// </summary>
    [DllImport("ValbeTra.JobManagerClient.dll")]
    internal static extern void PrintItem(byte[] bytes, string folderPath, string jobName, string jobNumber, string salesContact, string repContact,
        string repOrganisation, string submittalStatus, int wintadsDataSize, string id, byte[] printoutsBytes, int printoutsSize);
    
    [DllImport("ValbeTra.JobManagerClient.dll")]
    internal static extern void PrintItems(byte[] data, string folderPath, string jobName, string jobNumber, string salesContact, string repContact,
        string repOrganisation, string submittalStatus, int wintadsDataSize, byte[] printoutsBytes, int printoutsSize);
    
    [DllImport("ValbeTra.JobManagerClient.dll")]
    internal static extern void SaveUnitsToFile(byte[] data, string folderPath, string jobName, string jobNumber, string salesContact, string repContact,
        string repOrganisation, string submittalStatus, int wintadsDataSize);
    
    [DllImport("ValbeTra.JobManagerClient.dll")]
    internal static extern void GetAvailablePrintouts();

    [DllImport("ValbeTra.JobManagerClient.dll")]
    internal static extern void Quit();

    /// <summary>
    /// The runtime builds a native function pointer for the delegate but does not keep the delegate
    /// alive. The caller must therefore hold a reference for as long as native code may invoke it,
    /// or the delegate can be garbage-collected.
    /// </summary>
    [DllImport("ValbeTra.JobManagerClient.dll")]
    internal static extern bool SetItemSavedCallback(SaveItemEvent cb);

    [DllImport("ValbeTra.JobManagerClient.dll")]
    internal static extern bool SetItemClosedCallback(CloseItemEvent cb);

    [DllImport("ValbeTra.JobManagerClient.dll")]
    internal static extern bool SetItemSavedAndClosedCallback(SaveAndCloseItemEvent cb);
    
    [DllImport("ValbeTra.JobManagerClient.dll")]
    internal static extern bool SetItemAutoSavedCallback(AutoSaveItemEvent cb);
    
    [DllImport("ValbeTra.JobManagerClient.dll")]
    internal static extern bool SetWintadsClosedCallback(ClosedWintadsEvent cb);

    [DllImport("ValbeTra.JobManagerClient.dll")]
    internal static extern bool SetWintadsOpenedCallback(OpenedWintadsEvent cb);

    [DllImport("ValbeTra.JobManagerClient.dll")]
    internal static extern bool SetPrintItemsCompletedCallback(PrintItemsCompletedEvent cb);

    [DllImport("ValbeTra.JobManagerClient.dll")]
    internal static extern bool SetAvailablePrintoutsCallback(AvailablePrintoutsEvent cb);
    
    [DllImport("ValbeTra.JobManagerClient.dll")]
    internal static extern bool SetPrintoutStartedCallback(PrintoutStartedEvent cb);
    
    [DllImport("ValbeTra.JobManagerClient.dll")]
    internal static extern bool SetPrintoutFinishedCallback(PrintoutFinishedEvent cb);

    /// <summary>
    /// Save payloads arrive as raw pointers. unitTag and winTADSVersion are native pointers the
    /// handler must read itself. wintadsData and performanceData are buffers whose lengths follow
    /// them, and Marshal.Copy into a byte[] of that length gives managed data.
    /// </summary>
    internal delegate void SaveItemEvent(nint unitTag, int unitQuantity, double unitListPrice, nint winTADSVersion,
        nint wintadsData, int wintadsDataSize, bool unitSelected, nint performanceData, int performanceDataSize,
        bool electricalSelected, bool hasFan);

    internal delegate void CloseItemEvent();

    internal delegate void SaveAndCloseItemEvent(nint unitTag, int unitQuantity, double unitListPrice, nint winTADSVersion,
        nint wintadsData, int wintadsDataSize, bool unitSelected, nint performanceData, int performanceDataSize,
        bool electricalSelected, bool hasFan);
    
    internal delegate void AutoSaveItemEvent(nint unitTag, int unitQuantity, double unitListPrice, nint winTADSVersion,
        nint wintadsData, int wintadsDataSize, bool unitSelected, nint performanceData, int performanceDataSize,
        bool electricalSelected, bool hasFan);

    internal delegate void ClosedWintadsEvent();
    
    internal delegate void OpenedWintadsEvent();

    /// <summary>
    /// Copying completedPrintoutsSize bytes from completedPrintouts into a byte[] gives the input
    /// that PrintoutsReader.GetCompletedPrintouts parses; a size of 0 gives an empty list there.
    /// </summary>
    internal delegate void PrintItemsCompletedEvent(nint completedPrintouts, int completedPrintoutsSize);

    internal delegate void AvailablePrintoutsEvent(nint availablePrintouts, int availablePrintoutsSize);
    
    internal delegate void PrintoutStartedEvent(nint id, nint printout);
    
    internal delegate void PrintoutFinishedEvent(nint id, nint printout);
}
