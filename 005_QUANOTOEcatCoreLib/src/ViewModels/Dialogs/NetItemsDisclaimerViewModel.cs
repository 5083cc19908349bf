using QUANOTO.DataAccess.Models.Domain;
using QUANOTO.Ecat.CoreLib.Helpers;
using QUANOTO.Ecat.CoreLib.Interfaces;
using QUANOTO.Ecat.CoreLib.Messages;
using CommunityToolkit.Mvvm.Input;
using CommunityToolkit.Mvvm.Messaging;
using Serilog;

namespace QUANOTO.Ecat.CoreLib.ViewModels.Dialogs
{
    /// <summary>
    /// The user either signs the outside net-items disclaimer by typing a name, or cancels, which
    /// removes the net items from the order.
    /// </summary>
    public class NetItemsDisclaimerViewModel : DialogViewModelBase, INavigableViewModel
    {
        #region Fields
        private OrderHeader _order;
        private OrderHeader _selectedOrder;
        private string _disclaimerNameText = "";
        #endregion
        public NetItemsDisclaimerViewModel()
        {
            IsBusy = true;
            try
            {
                CancelCmd = new RelayCommand(Cancel);
                // OK stays disabled until a name is typed; see OkEnabled.
                OkCmd = new RelayCommand(OK, OkEnabled);
            }
            finally
            {
                IsBusy = false;
            }
        }
        ~NetItemsDisclaimerViewModel()
        {
            Log.Debug("[NetItemsDisclaimerViewModel destructor]");
        }
        #region Dispose
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Invoke any optional logic to close the view window
                IsActive = false; // To allow binding to the property and send the close command for the main window

                // Unregister all or just single registered token
                // Unregister all registered callbacks for this class
                Messenger.UnregisterAll(this);

                // free managed resources (e.g. Set large fields to null)
                _order = null;
                _selectedOrder = null;
            }

            // Make sure to call the base
            base.Dispose(disposing);
        }
        #endregion
        #region Properties
        public OrderHeader SelectedOrder
        {
            get => _selectedOrder;
            set => SetProperty(ref _selectedOrder, value);
        }
        public string DisclaimerNameText
        {
            get => _disclaimerNameText;
            set
            {
                SetProperty(ref _disclaimerNameText, value);
                // Notify we want to update the Ok Button's CanExecute state.
                OkCmd?.NotifyCanExecuteChanged();
            }
        }
        #endregion
        #region Methods
        private bool OkEnabled()
        {
            if (String.IsNullOrEmpty(DisclaimerNameText))
            {
                return false;
            }
            // Evaluating CanExecute has a side effect here: any non-empty name marks the dialog
            // modified, even if it is never confirmed.
            IsModified = true;
            return true;
        }
        public override void Save()
        {
            // The typed name replaces the blank line in the disclaimer template. Trimming the
            // result drops any blank lines at the end of the template.
            var _disclaimer = StaticData.OutsideNetItemsDisclaimer.Replace("_________", DisclaimerNameText?.Trim()).Trim(); // Blank lines can be added at the end
            // The customer's own notes are pulled out first so that the disclaimer is combined
            // with them rather than appended to an earlier disclaimer.
            var notes = SpecialNotesHelper.GetCustomerNotes(_order.SpecialNotes);
            _order.SpecialNotes = SpecialNotesHelper.Combine(_disclaimer, notes);
        }
        public override void Cancel()
        {
            // Declining the disclaimer clears all four net items, both descriptions and prices, on
            // the order passed to SetData.
            _order.NetItem1_Desc = null;
            _order.NetItem2_Desc = null;
            _order.NetItem3_Desc = null;
            _order.NetItem4_Desc = null;
            _order.NetItem1_Price = 0.00M;
            _order.NetItem2_Price = 0.00M;
            _order.NetItem3_Price = 0.00M;
            _order.NetItem4_Price = 0.00M;
            base.Cancel();
        }
        public override void SetData(object data)
        {
            // A non-OrderHeader value gives null here, and Save and Cancel would then throw.
            _order = data as OrderHeader;
        }
        #endregion
    }
}
