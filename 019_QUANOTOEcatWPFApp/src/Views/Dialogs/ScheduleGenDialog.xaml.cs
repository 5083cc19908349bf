/*
 * Code-behind that copies the selections of two list views into the ScheduleGenViewModel's
 * AvailableSelectedItems and SelectedSelectedItems string lists. On each selection change the
 * matching list is cleared and rebuilt from the control. Selection events are ignored until Loaded
 * sets _isLoaded. When the exit animation completes, the view model's Close is called.
 */
using QUANOTO.Ecat.CoreLib.ViewModels.Dialogs;
using MaterialDesignThemes.Wpf;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;

namespace QUANOTO.Ecat.WPFApp.Views.Dialogs
{
    /// <summary>
    /// Interaction logic for ScheduleGenDialog.xaml
    /// </summary>
    public partial class ScheduleGenDialog : UserControl
    {
        /// <summary>
        /// Stays false until Loaded fires, so selection changes raised before then leave the view
        /// model untouched.
        /// </summary>
        private bool _isLoaded = false;
        public ScheduleGenDialog()
        {
            InitializeComponent();
        }

        private void OnAvailableSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
           if (DataContext != null && _isLoaded)
            {
                // A direct cast, so a DataContext of any other type throws here, unlike the
                // as-cast in ExitAnimation_Completed.
                var vm = (ScheduleGenViewModel)DataContext;
                vm.AvailableSelectedItems.Clear();
                foreach (var item in AvailLsv.SelectedItems)
                {
                    // Each list item is cast to string, so the list must hold strings.
                    vm.AvailableSelectedItems.Add((string)item);
                }
            }
        }

        private void OnSelectedSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (DataContext != null && _isLoaded)
            {
                var vm = (ScheduleGenViewModel)DataContext;
                // While the view model's removingSelected flag is set, selection changes are
                // ignored and SelectedSelectedItems keeps its current contents.
                if (!vm.removingSelected)
                {
                    vm.SelectedSelectedItems.Clear();
                    // With nothing selected, the list stays empty after the Clear.
                    if (SelLsv.SelectedItem != null)
                    {
                        foreach (var item in SelLsv.SelectedItems)
                        {
                            vm.SelectedSelectedItems.Add((string)item);
                        }
                    }
                }
            }
        }

        private void ScheduleGen_Loaded(object sender, RoutedEventArgs e)
        {
            _isLoaded = true;
        }

        private void ExitAnimation_Completed(object sender, EventArgs e)
        {
            // The as-cast yields null for other data contexts, and then nothing is closed.
            var DialogViewModelBase = DataContext as DialogViewModelBase;
            if (DialogViewModelBase != null)
            {
                DialogViewModelBase.Close();
            }
        }
    }
}
