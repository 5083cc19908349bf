/*
 * Code-behind for a dialog that builds its own DrawingViewModel from an order detail and job name
 * and shows the drawing's PDF in an embedded web view. If the view model has no PDF path, the
 * dialog shows a missing-drawing pop-up and closes at once. Every close ends in Window_Closed,
 * which disposes the view model.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;

using QUANOTO.Ecat.CoreLib.ViewModels.Dialogs;
using QUANOTO.Ecat.Types;


namespace QUANOTO.Ecat.WPFApp.Views.Dialogs;


/// <summary>
/// Interaction logic for DrawingDialog.xaml
/// </summary>
public partial class DrawingDialog : Window
{
    public DrawingDialog(object orderDetail, string jobName)
    {
        // The data is set before InitializeComponent, so bindings see a filled view model from the
        // start.
        ViewModel = new DrawingViewModel { JobName = jobName };
        ViewModel.SetData(orderDetail);

        DataContext = ViewModel;
        Result = QUANOTO.Ecat.Types.DialogResult.None;

        Owner = Application.Current.MainWindow;
        InitializeComponent();
    }


    #region Properties

    public DialogResult Result { get; set; }

    public DrawingViewModel ViewModel { get; set; }

    #endregion Properties


    #region Event methods

    private void OkBtn_Click(object sender, RoutedEventArgs e)
    {
        ViewModel.OK();
        Close();
    }

    private void Window_Loaded(object sender, RoutedEventArgs e)
    {
        if (DataContext is DrawingViewModel drawingVM)
        {
            if (String.IsNullOrEmpty(drawingVM.PdfPath))
            {
                drawingVM.ShowMissingDrawingPopUp();
                ViewModel.OK();
                Close();
            }
            else
            {
                DrawingWebView.SetSource(drawingVM.PdfPath);
            }
        }
    }

    private void Window_SizeChanged(object sender, SizeChangedEventArgs e)
    {
        // Keeps the web view's layout and position in step with the resized window.
        DrawingWebView.UpdateLayout();
        DrawingWebView.UpdateWindowPos();
    }

    private void Window_Closed(object sender, EventArgs e)
    {
        ViewModel.OK();
        ViewModel.Dispose();
    }

    #endregion Event methods
}
