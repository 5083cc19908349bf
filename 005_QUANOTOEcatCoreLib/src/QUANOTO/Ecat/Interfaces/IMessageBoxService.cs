using QUANOTO.Ecat.Types;

namespace QUANOTO.Ecat.Interfaces;

/// <summary>
/// Message boxes shown for the view models; the WPF app implements it.
/// </summary>
public interface IMessageBoxService
{
    MessageBoxResult ShowMessageBox(string message, string title = "", MessageBoxButton button = MessageBoxButton.OK);
    MessageBoxResult ShowErrorMessage(string title, string message, string innerHtml = null, bool showSupportBtn = false);
    MessageBoxResult ShowWarningMessage(string title, string message);
    MessageBoxResult ShowInfoMessage(string title, string message);
}
