/*
 * Lets the mouse wheel over an inner data grid scroll the whole forecasting view instead of the
 * grid.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace QUANOTO.Ecat.WPFApp.Views.Forecasting
{
    public partial class ForecastingView : UserControl
    {
        #region Constructors

        public ForecastingView()
        {
            InitializeComponent();
        }

        #endregion

        #region Methods
        private void SubDataGrid_PreviewMouseWheel(object sender, MouseWheelEventArgs e)
        {
            // The grid's own scrolling is suppressed, and a copy of the wheel event, with the same
            // device, timestamp and delta, is raised on MainForecastScrollViewer.
            e.Handled = true;

            var eventArg = new MouseWheelEventArgs(e.MouseDevice, e.Timestamp, e.Delta)
            {
                RoutedEvent = UIElement.MouseWheelEvent,
                Source = sender
            };

            ((UIElement)MainForecastScrollViewer).RaiseEvent(eventArg);
        }
        #endregion

    }
}
