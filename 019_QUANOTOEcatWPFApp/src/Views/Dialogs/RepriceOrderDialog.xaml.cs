/*
 * A window that drives repricing through a RepriceOrderViewModel. Once loaded, it asks the view
 * model to reprice. On cancel it runs the view model's cancel command, takes over the view model's
 * Result and stores the view model's DialogResult in it, then unregisters and closes. Only the
 * parameterless constructor subscribes to DialogCloseMessage. The view-model constructor sets the
 * owner, data context and Result, but registers nothing.
 */
using QUANOTO.Ecat.CoreLib.Messages;
using QUANOTO.Ecat.CoreLib.ViewModels.Dialogs;
using QUANOTO.Domain.Types;
using MaterialDesignThemes.Wpf;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using CommunityToolkit.Mvvm.Messaging;

namespace QUANOTO.Ecat.WPFApp.Views.Dialogs
{
    /// <summary>
    /// Interaction logic for RepriceOrderDialog.xaml
    /// </summary>
    public partial class RepriceOrderDialog : Window
    {
        protected IMessenger Messenger { get; }

        public Result Result { get; set; }
        public RepriceOrderDialog()
        {
            InitializeComponent();
            Messenger = WeakReferenceMessenger.Default;
            // The handler gets the recipient as r, so it closes the dialog without capturing this.
            Messenger.Register<RepriceOrderDialog, DialogCloseMessage>(this, (r, m) =>
            {
                r.Close();
            });
            Messenger.RegisterAll(this);
        }

        public RepriceOrderDialog(object viewModel)
        {
            DataContext = viewModel;
            // Result is created only in this constructor; after the parameterless one it stays
            // null unless cancel assigns it.
            Result = new Result();
            this.Owner = Application.Current.MainWindow;
            Messenger = WeakReferenceMessenger.Default;
            InitializeComponent();
        }

        private void ExitAnimation_Completed(object sender, EventArgs e)
        {
        }

        private void CancelBtn_Click(object sender, RoutedEventArgs e)
        {
            var vm = DataContext as RepriceOrderViewModel;
            if (vm != null)
            {
                vm.CancelCmd.Execute(this);
                // From here Result is the view model's own object, so setting Data also changes
                // vm.Result.
                Result = vm.Result;
                Result.Data = vm.DialogResult;
            }
            Messenger.UnregisterAll(this);
            Close();
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // RepriceOrder runs only when DataContext is a RepriceOrderViewModel; with any other
            // data context the window just loads.
            var vm = DataContext as RepriceOrderViewModel;
            if (vm != null)
            {
                vm.RepriceOrder();
            }
        }
    }
}
