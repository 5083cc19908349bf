/*
 * Declares a callback type that passes one untyped object along as unit data.
 */
namespace QUANOTO.Ecat.CoreLib.ViewModels.Dialogs
{
    internal delegate void UpdateUnitDataDelegate(object data);
}
