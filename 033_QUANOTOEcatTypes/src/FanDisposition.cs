/*
 * States a fan selection can be in; NotSelected is the zero default.
 */
namespace QUANOTO.Ecat.Types
{
    public enum FanDisposition
    {
        NotSelected=0,
        Invalid,  
        Valid,
        Missing,
        Unavailable,
        Error,
        NoChoices,
        Disabled
    }
}
