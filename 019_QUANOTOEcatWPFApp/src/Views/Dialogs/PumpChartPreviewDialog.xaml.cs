/*
 * Code-behind for a chart-preview user control whose only logic passes closing to its
 * DialogViewModelBase view model when an exit animation completes.
 */
using QUANOTO.Ecat.CoreLib.ViewModels.Dialogs;
using LiveCharts;
using LiveCharts.Wpf;
using System;
using System.Windows;
using System.Windows.Controls;

namespace QUANOTO.Ecat.WPFApp.Views.Dialogs
{
    /// <summary>
    /// Interaction logic for PumpChartPreviewDialog.xaml
    /// </summary>
    public partial class PumpChartPreviewDialog : UserControl
    {
        public PumpChartPreviewDialog()
        {
            InitializeComponent();
        }

        private void ExitAnimation_Completed(object sender, EventArgs e)
        {
            // With any other DataContext the call is skipped and the control remains.
            if (DataContext is DialogViewModelBase vm)
            {
                vm.Close();
            }
        }

        private void OnLoaded(object sender, RoutedEventArgs e)
        {
        }
    }
}
