/*
 * Shows a print dialog over the application's main window, bound to a RalritoPrintViewModel. OK
 * hands the work to the view model's ProcessPrintouts, and Cancel runs its CancelCmd and then
 * unregisters the window from the default WeakReferenceMessenger. A DialogCloseMessage runs that
 * same cancel path on the UI thread, then plays the ExitAnimation storyboard or closes the window
 * directly. The parameterless constructor only builds the XAML.
 */
using System;
using QUANOTO.Ecat.CoreLib.Messages;
using QUANOTO.Ecat.CoreLib.ViewModels.Dialogs;
using QUANOTO.Domain.Types;
using CommunityToolkit.Mvvm.Messaging;
using System.Windows;
using System.Windows.Input;

namespace QUANOTO.Ecat.WPFApp.Views.Dialogs
{
    public partial class RalritoPrintDialog : Window
    {
        #region Properties
        /// <summary>
        /// Null when the object given to the constructor is not a RalritoPrintViewModel.
        /// </summary>
        public RalritoPrintViewModel? ViewModel { get; set; }
        /// <summary>
        /// Only the view-model constructor assigns this, so it stays null when the parameterless
        /// constructor is used.
        /// </summary>
        protected IMessenger Messenger { get; }
        public Result Result { get; private set; } = new Result();
        #endregion

        #region Constructors

        public RalritoPrintDialog()
        {
            InitializeComponent();
        }

        public RalritoPrintDialog(object? viewModel)
        {
            this.ViewModel = viewModel as RalritoPrintViewModel;
            this.DataContext = this.ViewModel;
            // Owner ties the dialog to the main window, so it stays above that window and is
            // minimised with it.
            this.Owner = Application.Current.MainWindow;
            InitializeComponent();
            Messenger = WeakReferenceMessenger.Default;
            // The handler works through its r argument rather than this, so the lambda captures
            // nothing and the weak messenger does not keep the window alive.
            Messenger.Register<RalritoPrintDialog, DialogCloseMessage>(this, (r, m) =>
            {
                r.CloseFromCancel();
            });
            // Also registers the handler for every IRecipient<TMessage> interface this class
            // implements.
            Messenger.RegisterAll(this);
        }

        #endregion

        #region Methods

        private void CloseFromCancel()
        {
            // Invoke runs the close on the UI thread, because the message may be sent from another
            // thread. The cancel step runs first, so the view model is told and the messenger
            // registration is removed before the window goes away.
            Application.Current.Dispatcher.Invoke(() =>
                                                  {
                                                      this.CancelBtn_Click(this, new RoutedEventArgs());
                                                      var exitAnimation = (System.Windows.Media.Animation.Storyboard)this.FindResource("ExitAnimation");
                                                      if(exitAnimation!=null)
                                                      {
                                                          exitAnimation.Begin();
                                                      }
                                                      else
                                                      { 
                                                          this.Close();
                                                      }
                                                  });
        }

        private void ExitAnimation_Completed(object? sender, EventArgs e)
        {
            this.Close();
        }

        #endregion

        #region Events
        private void CancelBtn_Click(object? sender, RoutedEventArgs e)
        {
            // Throws when ViewModel is null, that is when the view model given was not a
            // RalritoPrintViewModel.
            this.ViewModel!.CancelCmd?.Execute(this);
            Messenger.UnregisterAll(this);
        }

        private void OkBtn_Click(object? sender, RoutedEventArgs e)
        {
            this.ViewModel!.ProcessPrintouts();
        }

        /// <summary>
        /// Whenever keyboard focus leaves, the window reactivates itself and becomes topmost, which
        /// keeps the dialog in front of other windows.
        /// </summary>
        private void Window_PreviewLostKeyboardFocus(object? sender, KeyboardFocusChangedEventArgs e)
        {
            var window = sender as Window;
            if (window != null)
            {
                window.Activate();
                window.Topmost = true;
            }
        }
        #endregion
    }
}    
