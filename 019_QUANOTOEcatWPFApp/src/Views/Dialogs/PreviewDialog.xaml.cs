/*
 * Owned preview window that, once loaded, asks its view model for rating-report HTML and shows it
 * in a WebView2 control, or closes itself when there is nothing to show. The view model is set
 * before the markup loads, and Result stays None because nothing here changes it.
 */
using QUANOTO.Ecat.Types;
using QUANOTO.Ecat.CoreLib.ViewModels.Dialogs;
using Microsoft.Web.WebView2.Core;
using System;
using System.Windows;

namespace QUANOTO.Ecat.WPFApp.Views.Dialogs
{
    /// <summary>
    /// Interaction logic for PreviewDialog.xaml
    /// </summary>
    public partial class PreviewDialog : Window
    {
        public DialogResult Result { get; set; }

        public PreviewDialog(object viewModel)
        {
            // The as cast yields null for any other type, which later makes Window_Loaded close
            // the window.
            DataContext = viewModel as PreviewViewModel;
            Result = QUANOTO.Ecat.Types.DialogResult.None;

            // Set the owner to the main window
            Owner = System.Windows.Application.Current.MainWindow;

            InitializeComponent();
        }

        #region Window buttons

        private void OkBtn_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

        #endregion
        #region Window events

        private void Window_Closed(object? sender, EventArgs e) { }

        #endregion
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            var viewmodel = DataContext as PreviewViewModel;

            var html = viewmodel?.GenerateRatingReports();

            if (html == null)
            {
                // No documents to preview — close on next render cycle
                Dispatcher.BeginInvoke(new Action(Close));
                return;
            }

            PreviewWebView.SetSource(html);
        }
    }
}
