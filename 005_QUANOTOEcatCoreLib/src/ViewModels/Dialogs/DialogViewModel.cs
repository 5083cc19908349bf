/*
 * Declares a single delegate type for callbacks that take no arguments and return nothing.
 */
using QUANOTO.Ecat.Interfaces;
using QUANOTO.UnitControls;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using DocumentFormat.OpenXml.Presentation;
using Microsoft.Extensions.Logging;
using System.Runtime;
using System.Windows.Controls;

namespace QUANOTO.Ecat.CoreLib.ViewModels.Dialogs
{
	/// <summary>
	/// Because it is internal, only code in this assembly can use it.
	/// </summary>
	internal delegate void NotifyPrintCompletedDelegate();
}
