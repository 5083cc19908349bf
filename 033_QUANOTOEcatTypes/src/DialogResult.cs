namespace QUANOTO.Ecat.Types
{    
    /// <summary>
    /// The numbers follow the usual message-box result codes, so do not renumber them.
    /// </summary>
    public enum DialogResult
    {
        None = 0,
        OK = 1,
        Cancel = 2,
        Abort = 3,
        Retry = 4,
        Ignore = 5,
        Yes = 6,
        No = 7,
        Close,
        Unknown,
        // The same results under the spellings some callers use.
        Ok = OK,
        ok = OK,
        cancel = Cancel,
        CANCEL = Cancel
    }
}
