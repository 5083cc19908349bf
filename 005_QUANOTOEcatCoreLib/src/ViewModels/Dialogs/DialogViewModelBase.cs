/*
 * Serves as the base for dialog view models that are shown through navigation and report their
 * outcome both as a task and as messenger messages. ShowModalAsync creates the
 * TaskCompletionSource. OK and SaveAndNavigateBack complete its task with ok once CanSave passes
 * and Save has run, and Cancel completes it with cancel. Because each of these uses _tcs?., a
 * caller must call ShowModalAsync first for its task to be completed. The navigation hooks
 * broadcast the IsDialogOpen change, and leaving also sends a DialogCloseMessage carrying
 * DialogResult and the payload from SetData, which NavigateBack receives as well.
 */
using QUANOTO.DataAccess.Models.Domain;
using QUANOTO.Ecat.CoreLib.AppServices;
using QUANOTO.Ecat.CoreLib.Interfaces;
using QUANOTO.Ecat.CoreLib.Messages;
using QUANOTO.Ecat.Types;
using QUANOTO.FeatureStrings;
using CommunityToolkit.Mvvm.Messaging;
using PdfSharp.Pdf;
using PdfSharp.Pdf.IO;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Automation.Peers;
using System.Windows.Navigation;

namespace QUANOTO.Ecat.CoreLib.ViewModels.Dialogs
{
    public class DialogViewModelBase : ViewModelBase, INavigableViewModel
    {
        public INavigationService NavigationService { get; set; }
        #region Fields

        protected long _nationalAcctId;

        /// <summary>
        /// Created anew by each ShowModalAsync call and null before the first one, so a result set
        /// before that call is dropped.
        /// </summary>
        protected TaskCompletionSource<DialogResult> _tcs;

        /// <summary>
        /// Payload handed to NavigateBack and to every DialogCloseMessage; SetData replaces it.
        /// </summary>
        protected object _data = null;
        #endregion

        protected object _viewState;

        /// <summary>
        /// Gets the result of the dialog.
        /// </summary>
        public DialogResult DialogResult { get; protected set; }

        #region Properties
        /// <summary>
        /// Gets the order repo.
        /// </summary>
        /// <value>
        /// The order repo.
        /// </value>
        protected static DataAccess.Repository.Interfaces.IOrderRepository OrderRepo => DataService.OrderRepo;

        /// <summary>
        /// Gets the ecat repo.
        /// </summary>
        /// <value>
        /// The ECAT repo.
        /// </value>
        protected static DataAccess.Repository.Interfaces.IAAONEcatRepository EcatRepo => DataService.EcatRepo;

        public CommunityToolkit.Mvvm.Input.IRelayCommand OkCmd { get; set; }
        #endregion

        #region Constructor
        /// <summary>
        /// Initializes a new instance of the <see cref="DialogViewModelBase"/> class.
        /// </summary>
        public DialogViewModelBase()
        {
            // Set the user.
            User ??= (IQuanotoUser)AppService.GetInstance().GetServiceProvider().GetService(typeof(IQuanotoUser));
        }
        #endregion

        #region Methods
        /// <summary>
        /// Pur all the garbage in the dumpster.
        /// </summary>
        /// <param name="disposing">if set to <c>true</c> [disposing].</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                IsActive = false;

                // Clear messenger.
                Messenger.UnregisterAll(this);
            }

            base.Dispose(disposing);
        }

        public override void Cancel()
        {
            base.Cancel();
            // The result is recorded before the task is completed and before navigating back, so
            // anything reading DialogResult during navigation sees cancel.
            DialogResult = DialogResult.cancel;
            // TrySetResult leaves an already completed task as it is, so Cancel after OK still
            // navigates back.
            _tcs?.TrySetResult(DialogResult.cancel);
            // Runs whether or not a task is pending, passing back the same payload that SetData
            // stored.
            NavigationService?.NavigateBack(_data);
        }

        public virtual void Close()
        {
            // Only broadcasts the close; it neither completes the task nor navigates.
            Messenger.Send(new DialogCloseMessage(DialogResult, this, _data));
        }

        public virtual void OK()
        {
            // When CanSave is false nothing happens: no save, the result is unchanged and the task
            // stays pending; unlike SaveAndNavigateBack, OK never navigates.
            if (CanSave())
            {
                Save();
                DialogResult = DialogResult.ok;
                _tcs?.TrySetResult(DialogResult.ok);
            }
        }

        public void SetNationalAcctId(long nationalAcctId)
        {
            _nationalAcctId = nationalAcctId;
        }

        public Task<DialogResult> ShowModalAsync()
        {
            // Each call replaces the previous source, so a task returned by an earlier call is no
            // longer completed by OK or Cancel.
            _tcs = new TaskCompletionSource<DialogResult>();
            return _tcs.Task;
        }
        #endregion

        public virtual object GetViewState()
        {
            return null;
        }

        public void OnNavigatedBack(object parameter = null)
        {

        }

        public virtual void OnNavigatedTo(object parameter = null)
        {
            // Old value false, new value true: the dialog is now open.
            Messenger.Send(new IsDialogPropertyChangedMessage(this, nameof(MainViewModel.IsDialogOpen), false, true));
        }

        public virtual void OnNavigatingFrom(object parameter = null)
        {
            Messenger.Send(new IsDialogPropertyChangedMessage(this, nameof(MainViewModel.IsDialogOpen), true, false));
            // Sends whatever OK or Cancel last recorded, or the default DialogResult if neither
            // ran.
            Messenger.Send(new DialogCloseMessage(DialogResult, this, _data));
        }

        public virtual void OnNavigatingTo(object parameter = null)
        {

        }

        public virtual void SaveAndNavigateBack()
        {
            if (CanSave())
            {
                // Order matters here: save, record ok, complete the task, then navigate back with
                // _data.
                Save();
                DialogResult = DialogResult.ok;
                _tcs?.TrySetResult(DialogResult.ok);
                NavigationService?.NavigateBack(_data);
            }
        }

        public virtual void SetData(object data)
        {
            _data = data;
        }

        public virtual void SetViewState(object viewState)
        {
            _viewState = viewState;
        }
    }
}
