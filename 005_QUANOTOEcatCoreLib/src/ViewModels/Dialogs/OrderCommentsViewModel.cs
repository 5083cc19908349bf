using CommunityToolkit.Mvvm.Input;
using CommunityToolkit.Mvvm.Messaging;
using Serilog;

namespace QUANOTO.Ecat.CoreLib.ViewModels.Dialogs
{
    /// <summary>
    /// Shows an order's comments with a field for new text. OK just closes the dialog and does not
    /// run a save check.
    /// </summary>
    public class OrderCommentsViewModel : DialogViewModelBase
    {
        #region Fields
        private string _comments;
        private string _newComments;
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
        /// The command is bound, but the body is empty, so NewComments is never added to Comments.
        /// </summary>
        private void AddComment()
        {
        }
        public override bool CanSave()
        {
            // Always allows saving, whether or not anything was entered.
            return true;
        }
        #endregion
    }
}
