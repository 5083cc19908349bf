/*
 * Message box answers; Yes and No are 6 and 7, not 3 and 4.
 */
namespace QUANOTO.Ecat.Types
{
    public enum MessageBoxResult
    {
        None = 0,
        OK = 1,
        Cancel = 2,
        Yes = 6,        
        No = 7
    }
}
