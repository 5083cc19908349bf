using QUANOTO.Ecat.CoreLib.Messages;
using QUANOTO.Ecat.CoreLib.ViewModels.Dialogs;
using QUANOTO.Ecat.Types;
using QUANOTO.Platform.FanChart;
using CommunityToolkit.Mvvm.Messaging;
using Serilog;
using System.Windows;
using System.Windows.Controls;

namespace QUANOTO.Ecat.WPFApp.Views.Dialogs
{
    /// <summary>
    /// Interaction logic for FanChartPreviewDialog.xaml
    /// </summary>
    public partial class FanChartPreviewDialog : Window
    {
        public DialogResult Result { get; set; }
        public FanChartPreviewViewModel ViewModel { get; set; }


        /// <summary>
        /// Cosntructor
        /// </summary>
        public FanChartPreviewDialog()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Constructor with parameters to pass in the data
        /// </summary>
        /// <param name="fanChartPreviewViewModel"></param>
        public FanChartPreviewDialog(object fanChartPreviewViewModel) : this()
        {
            // The cast yields null for any other type; ConfigureFanChart then does nothing, but
            // the cancel button would throw on a null ViewModel.
            ViewModel = fanChartPreviewViewModel as FanChartPreviewViewModel;
            DataContext = ViewModel;
            Owner = Application.Current.MainWindow;
        }

        /// <summary>
        /// Configures the Unit Fan Chart for easier use in the FanChartService
        /// </summary>
        public void ConfigureFanChart()
        {
            // Without a view model or fan model the chart is left unconfigured rather than
            // throwing.
            if (ViewModel != null && ViewModel.FanModel != null)
            {
                // All axes and series below are filled from this one service instance, so they
                // share the same graph data.
                FanChartService fc = new(ViewModel.FanModel.GetFanOperatingGraphData(), false);
                ViewModel.TitleText = fc.CreateTitle();
                // The high-altitude legend is shown only when the service reports a high-altitude
                // case; otherwise it takes no layout space.
                ViewModel.HighAltitudeLegendVisibility = (fc.IsHighAltitude) ? System.Windows.Visibility.Visible : System.Windows.Visibility.Collapsed;
                fc.ConfigureAxis(FanChartAxisName.Airflow, AirflowAxis);
                fc.ConfigureAxis(FanChartAxisName.StaticPressure, StaticPressureAxis);
                fc.ConfigureAxis(FanChartAxisName.Efficiency, EfficiencyAxis);
                fc.ConfigureAxis(FanChartAxisName.Power, PowerAxis);
                fc.ConfigureSeries(FanChartSeriesName.PowerStandardAirDensityCurve, PowerStandardAirDensityCurveSeries);
                fc.ConfigureSeries(FanChartSeriesName.StaticPressureStandardAirDensityCurve, StaticPressureStandardAirDensityCurveSeries);
                fc.ConfigureSeries(FanChartSeriesName.PowerCurve, PowerCurveSeries);
                fc.ConfigureSeries(FanChartSeriesName.EfficiencyCurve, EfficiencyCurveSeries);
                fc.ConfigureSeries(FanChartSeriesName.StaticPressureCurve, StaticPressureCurveSeries);
                fc.ConfigureSeries(FanChartSeriesName.StallCurve, StallCurveSeries);
                fc.ConfigureSeries(FanChartSeriesName.SystemCurve, SystemCurveSeries);
                fc.ConfigureSeries(FanChartSeriesName.OperatingPointVerticalLine, OperatingPointVerticalLineSeries);
                fc.ConfigureSeries(FanChartSeriesName.OperatingPointHorizontalLine, OperatingPointHorizontalLineSeries);
                fc.ConfigureSeries(FanChartSeriesName.OperatingPoint, OperatingPointSeries);
                fc.ConfigureSeries(FanChartSeriesName.MinimumAirflowPoint, MinimumAirflowPointSeries);
                // Redraw once after every axis and series has been configured, so the chart never
                // renders a partial setup.
                UnitFanChart.Update(true, true);
            }
        }

        #region Event Handlers
        /// <summary>
        /// Handles the Loaded event for the window
        /// </summary>
        /// <param name="sender">The <see cref="System.Windows.Window"/> that raised the event.</param>
        /// <param name="e">Passes system event or action.</param>
        private void FanChart_Loaded(object sender, RoutedEventArgs e)
        {
            try
            {
                // Runs on Loaded because the named chart controls must exist before they can be
                // configured.
                ConfigureFanChart();
            }
            catch (Exception ex)
            {
                // Errors are logged and swallowed so a bad chart leaves the dialog open instead of
                // crashing the app.
                Log.Error(ex, "[FanChartPreviewDlg]");
            }
        }

        /// <summary>
        /// Handles the Click event for the CancelBtn.
        /// </summary>
        /// <param name="sender">The <see cref="System.Windows.Controls.Button"/> control that raised the event.</param>
        /// <param name="e">Passes system event or action.</param>
        private void CancelBtn_Click(object sender, RoutedEventArgs e)
        {
            // The command is optional; the window closes whether or not one is bound.
            ViewModel.CancelCmd?.Execute(null);
            Close();
        }
        #endregion
    }
}
