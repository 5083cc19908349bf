/*
 * Button layouts for a message box; OkCancel is an alias of OKCancel.
 */
namespace QUANOTO.Ecat.Types
{    
    public enum MessageBoxButton
    {    
        OK,
        OKCancel,
        YesNoCancel = 3,
        YesNo,
        AgreeCancel,
        OkCancel = OKCancel
    }
}
