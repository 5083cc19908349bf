/*
 * Code-behind for the settings panel. Hyperlinks open their local path in Explorer. Each text
 * change in a validated field makes SettingsViewModel's SaveCmd re-check whether it can execute.
 */
using QUANOTO.Ecat.CoreLib.Interfaces;
using QUANOTO.Ecat.CoreLib.ViewModels.Dialogs;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using System.Windows.Navigation;

namespace QUANOTO.Ecat.WPFApp.Views.Dialogs
{
    /// <summary>
    /// Interaction logic for SettingsView.xaml
    /// </summary>
    public partial class SettingsView : UserControl
    {
        public SettingsView()
        {
            InitializeComponent();
        }

        private void Hyperlink_RequestNavigate(object sender, RequestNavigateEventArgs e)
        {
            // For a file URI, LocalPath is the plain file-system path, which becomes Explorer's
            // argument.
            System.Diagnostics.Process.Start("explorer.exe", e.Uri.LocalPath);
            // Marks the navigation as handled, so no other handler acts on it.
            e.Handled = true;
        }
        private void ValidatedText_TextChanged(object sender, System.Windows.Controls.TextChangedEventArgs e)
        {
            var vm = DataContext as SettingsViewModel;
            // The null-conditional call does nothing when DataContext is not a SettingsViewModel.
            vm?.SaveCmd.NotifyCanExecuteChanged();
        }
    }
}
