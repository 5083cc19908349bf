/*
 * Declares an internal delegate type that takes one IAvailablePrintoutsItem and returns nothing.
 */
using QUANOTO.Ecat.Interfaces;
using CommunityToolkit.Mvvm.Input;
using System.Windows;
using ValbeTra.Interface;
using QUANOTO.Ecat.CoreLib.AppServices;

namespace QUANOTO.Ecat.CoreLib.ViewModels.Dialogs
{
    internal delegate void GetAvaileblePrintoutsDelegate(ValbeTra.Interface.IAvailablePrintoutsItem item);

}
