/*
 * Holds one fan model for a fan performance chart preview dialog, along with a title string and
 * the visibility of the high-altitude legend. The list constructor picks the fan flagged as
 * selected and otherwise falls back to the first fan. Dispose deactivates the view model and
 * removes its messenger registrations before the base class runs its own cleanup.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using QUANOTO.Unit.Services.Models.FanMotor;
using CommunityToolkit.Mvvm.Input;

namespace QUANOTO.Ecat.CoreLib.ViewModels.Dialogs
{
    public class FanChartPreviewViewModel
        : DialogViewModelBase
    {
        // User Controls Placeholders
        public FanModel FanModel { get; set; }
        /// <summary>
        /// The default title spans two lines, split by the platform newline.
        /// </summary>
        private string _titleText = $"Placeholder{System.Environment.NewLine}Fan Title";
        public string TitleText { get => _titleText; set => SetProperty(ref _titleText, value); }

        public FanChartPreviewViewModel()
        {
            CancelCmd = new RelayCommand(Cancel);
        }
        public FanChartPreviewViewModel(List<FanModel> fanModels) : this()
        {
            // If no fan is flagged as selected, this yields null and the next line falls back. An
            // empty list makes First() throw.
            FanModel = fanModels.FirstOrDefault(f => f.IsSelectedFan);

            FanModel ??= fanModels.First();
        }
        public FanChartPreviewViewModel(FanModel fanModel) : this()
        {
            FanModel = fanModel;
        }

        /// <summary>
        /// Backing field for <see cref="HighAltitudeLegendVisibility"/>
        /// </summary>
        private Visibility _highAltitudeLegendVisibility;
        /// <summary>
        /// Visibility of the High Altitude fan legend on the Fan Performance Chart                    
        /// </summary>
        public Visibility HighAltitudeLegendVisibility
        {
            get => _highAltitudeLegendVisibility;
            set => SetProperty(ref _highAltitudeLegendVisibility, value);
        }

        // Class Destructor
        ~FanChartPreviewViewModel()
        {
        }
        /// <summary>
        /// Only the disposing path touches IsActive and the messenger, so a finalizer-driven call
        /// leaves both alone.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                IsActive = false;
                // Dropping every registration for this instance stops messages from reaching it
                // after disposal.
                Messenger.UnregisterAll(this);
            }
            base.Dispose(disposing);
        }

        #region Data Methods
        // Store Data on the ViewModel
        public override void SetData(object data)
        {
            base.SetData(data);
        }
        #endregion
    }
}
