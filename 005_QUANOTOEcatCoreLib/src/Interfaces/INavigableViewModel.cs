using QUANOTO.Ecat.CoreLib.AppServices;
using QUANOTO.Ecat.CoreLib.Configuration;
using QUANOTO.Ecat.Interfaces;
using Microsoft.Extensions.Logging;
using System.Linq;
using System.Net.Http;

namespace QUANOTO.Ecat.CoreLib.Interfaces
{
    /// <summary>
    /// A view model that the navigation service can show. It is told when it is being navigated to,
    /// navigated from or returned to, and its view state can be saved and restored.
    /// </summary>
    public interface INavigableViewModel
    {
        /// <summary>
        /// Gets or sets the application settings.
        /// </summary>
        /// <value>The <see cref="QUANOTO.Ecat.CoreLib.Configuration.AppSettings"/>.</value>
        AppSettings AppSettings { get; set; }

        /// <summary>
        /// Gets or sets the navigation service.
        /// </summary>
        /// <value>The navigation service.</value>
        INavigationService NavigationService { get; set; }

        /// <summary>
        /// Gets or sets the user.
        /// </summary>
        /// <value>The user.</value>
        IQuanotoUser User { get; set; }

        /// <summary>
        /// Gets the view state.
        /// </summary>
        /// <returns>The view state.</returns>
        object GetViewState();

        /// <summary>
        /// Navigateds the back.
        /// </summary>
        /// <param name="parameter">Parameter.</param>
        void OnNavigatedBack(object parameter = null);

        /// <summary>
        /// Navigateds to.
        /// </summary>
        /// <param name="parameter">Parameter.</param>
        void OnNavigatedTo(object parameter = null);

        /// <summary>
        /// Navigates from.
        /// </summary>
        /// <param name="parameter">Parameter.</param>
        void OnNavigatingFrom(object parameter= null);

        /// <summary>
        /// Navigates to.
        /// </summary>
        /// <param name="parameter">Parameter.</param>
        void OnNavigatingTo(object parameter= null);

        /// <summary>
        /// Saves this current data and navigates back.
        /// </summary>
        void SaveAndNavigateBack();

        /// <summary>
        /// Sets the data.
        /// </summary>
        /// <param name="data">Data.</param>
        void SetData(object data);

        /// <summary>
        /// Sets the view state.
        /// </summary>
        /// <param name="viewState">View state.</param>
        void SetViewState(object viewState);
    }
}
