using QUANOTO.DataAccess.Models.Domain;
using QUANOTO.Ecat.CoreLib.Helpers;
using QUANOTO.Ecat.CoreLib.Messages;
using QUANOTO.Ecat.CoreLib.Models.Presentation;
using CommunityToolkit.Mvvm.Input;
using CommunityToolkit.Mvvm.Messaging;
using Serilog;

namespace QUANOTO.Ecat.CoreLib.ViewModels.Dialogs
{
    /// <summary>
    /// Shows an order's comments (the customer part of its special notes) with a field for new
    /// text; OK stores them on the order and does not run a save check.
    /// </summary>
    public class OrderCommentsViewModel : DialogViewModelBase
    {
        #region Fields
        private string _comments;
        private string _newComments;
        private OrderHeader _order;
        #endregion
        #region Properties
        public string Comments 
        {
            get => _comments;
            set => SetProperty(ref _comments, value);
        }
        public string NewComments
        {
            get => _newComments;
            set => SetProperty(ref _newComments, value);
        }
        public IRelayCommand AddCommentCmd { get; set; }
        #endregion
        public OrderCommentsViewModel() : base()
        {
            IsBusy = true;
            try
            {
                AddCommentCmd = new RelayCommand(AddComment);
                CancelCmd = new RelayCommand(Cancel);
                OkCmd = new RelayCommand(OK);
            }
            finally
            {
                IsBusy = false;
            }
        }
        ~OrderCommentsViewModel()
        {
            Log.Debug("[OrderCommentsViewModel destructor]");
        }
        #region Methods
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
                AddCommentCmd = null;
            }

            // Make sure to call the base
            base.Dispose(disposing);
        }
        /// <summary>
        /// Adds NewComments as a new line of Comments and clears it; blank text adds nothing.
        /// </summary>
        private void AddComment()
        {
            if (!string.IsNullOrWhiteSpace(NewComments))
            {
                Comments = string.IsNullOrEmpty(Comments) ? NewComments.Trim() : Comments + Environment.NewLine + NewComments.Trim();
                NewComments = string.Empty;
            }
        }
        /// <summary>
        /// Loads the comments of the order that the given line belongs to.
        /// </summary>
        public override void SetData(object data)
        {
            base.SetData(data);
            if (data is UnitModel line
                && OrderRepo.GetOrderLine(line.Id).Result is OrderDetail detail
                && OrderRepo.GetJobScenario(detail.JobScenarioId, false).Result is DataAccess.Repository.Models.Domain.JobScenario scenario)
            {
                _order = OrderRepo.GetOrderHeader(scenario.JobId, null).Result as OrderHeader;
                Comments = SpecialNotesHelper.GetCustomerNotes(_order?.SpecialNotes);
            }
        }
        /// <summary>
        /// Stores the comments beside the order's disclaimer and reloads the order.
        /// </summary>
        public override void Save()
        {
            if (_order != null)
            {
                _order.SpecialNotes = SpecialNotesHelper.Combine(SpecialNotesHelper.GetDisclaimer(_order.SpecialNotes), Comments);
                OrderRepo.UpdateOrderHeader(_order);
                Messenger.Send(new OrderLoadMessage(_order.Id));
            }
        }
        public override bool CanSave()
        {
            // Always allows saving, whether or not anything was entered.
            return true;
        }
        #endregion
    }
}
