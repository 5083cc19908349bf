using QUANOTO.Ecat.CoreLib.ViewModels;
using QUANOTO.Ecat.CoreLib.ViewModels.Units;

namespace QUANOTO.Ecat.CoreLib.Interfaces
{
    /// <summary>
    /// Holds the view model that is shown now.
    /// </summary>
    public interface INavigationController
    {
        /// <summary>
        /// Gets or sets the selected view model.
        /// </summary>
        /// <value>The selected view model.</value>
        INavigableViewModel SelectedViewModel { get; set; }
    }
}
