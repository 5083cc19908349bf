using QUANOTO.Ecat.CoreLib.ViewModels;
using System;

namespace QUANOTO.Ecat.CoreLib.Interfaces
{
    /// <summary>
    /// Moves between view models by instance or by a registered key, and keeps a back history.
    /// </summary>
    public interface INavigationService
    {
        /// <summary>
        /// Can close the selected view model
        /// </summary>
        /// <returns> Returns true if eligible to close.</returns>
        bool CanClose();

        /// <summary>
        /// Checks the model selected item to determine if back button press is allowed.
        /// </summary>
        /// <returns></returns>
        bool CanGoBack();

        /// <summary>
        /// Gets the current view model.
        /// </summary>
        /// <value>The current view model.</value>
        INavigableViewModel CurrentViewModel { get; }

        /// <summary>
        /// Gets or sets the navigation controller.
        /// </summary>
        /// <value>The navigation controller.</value>
        INavigationController NavigationController { get; set; }

        /// <summary>
        /// Registers a view model type under a key, for use by NavigateTo(string).
        /// </summary>
        void Configure(string key, Type viewModelType);

        /// <summary>
        /// Navigates back to previous view model.
        /// </summary>
        INavigableViewModel NavigateBack(Object parameter = null, bool canDispose = false);

        /// <summary>
        /// Navigates to the given view model.
        /// </summary>
        INavigableViewModel NavigateTo(INavigableViewModel viewModel, Object parameter = null);

        /// <summary>
        /// Navigates to specific view model.
        /// </summary>
        /// <param name="key">Key.</param>
        /// <param name="parameter">Parameter.</param>
        INavigableViewModel NavigateTo(string key, object parameter = null);
    }
}
