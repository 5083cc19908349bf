/*
 * Wraps an action and an optional predicate as a WPF ICommand whose enabled state WPF re-queries
 * through CommandManager.RequerySuggested.
 */
using System;
using System.Windows.Input;

namespace QUANOTO.Ecat.CoreLib.Commands;

public class ObservableRelayCommand : ICommand
{
    private readonly Action<object> _action;
    private readonly Predicate<object> _canExecute;

    public ObservableRelayCommand(Action<object> action, Predicate<object> canExecute = null)
    {
        _action = action;
        _canExecute = canExecute;
    }

    public event EventHandler CanExecuteChanged
    {
        // Handlers are passed on to CommandManager, so nothing in this class raises the event
        // itself.
        add { CommandManager.RequerySuggested += value; }
        remove { CommandManager.RequerySuggested -= value; }
    }

    /// <summary>
    /// With no predicate the command is always executable; with a null action Execute does nothing.
    /// </summary>
    public bool CanExecute(object parameter) => _canExecute == null || _canExecute(parameter);

    public void Execute(object parameter) => _action?.Invoke(parameter);
}
