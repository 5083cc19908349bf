/*
 * Code-behind for an error dialog. It attaches itself to the application's main window, can show
 * or hide a support button, and can open the default mail client with a prefilled report built
 * from LogMsg before closing.
 */
using System;
using System.Diagnostics;
using System.Windows;

namespace QUANOTO.Ecat.WPFApp.Helpers.Error;

public partial class ErrorMsgBox : Window
{
    private bool _showSupportBtn;

    public string? LogMsg { get; set; }

    public bool ShowSupportBtn
    {
        get => _showSupportBtn;
        set
        {
            _showSupportBtn = value;
            // Collapsed rather than Hidden, so the button takes no layout space when off.
            SupportBtn.Visibility = value ? Visibility.Visible : Visibility.Collapsed;
        }
    }

    public ErrorMsgBox()
    {
        InitializeComponent();
        // When no application or other main window exists, Owner stays null and CenterOwner has nothing
        // to center on.
        var mainWindow = Application.Current?.MainWindow;
        // WPF throws when a window is made its own owner, which would happen if this dialog were
        // the main window.
        if (!ReferenceEquals(mainWindow, this))
        {
            Owner = mainWindow;
        }
    }

    private void OkBtn_Click(object sender, RoutedEventArgs e)
    {
        Close();
    }

    private void SendEmail()
    {
        var messageBuilder = new System.Text.StringBuilder();
        const string subject = "[E6] ECat 6 Error Report";

        // Without LogMsg the body stays empty and only the subject is sent.
        if (!string.IsNullOrEmpty(LogMsg))
        {
            messageBuilder.Append("Version: 372.1").AppendLine().AppendLine().Append(LogMsg).AppendLine().AppendLine();
        }

        try
        {
            const string mailto = "ecatsupport@vendor.example";
            // Escaping keeps spaces, line breaks and '&' in the text from breaking the mailto
            // query.
            var escapedSubject = Uri.EscapeDataString(subject);
            var escapedBody = Uri.EscapeDataString(messageBuilder.ToString());

            var mailUri = $"mailto:{mailto}?subject={escapedSubject}&body={escapedBody}";
            
            // UseShellExecute hands the mailto URI to the system's registered mail handler instead
            // of trying to run it as an executable.
            var psi = new ProcessStartInfo { FileName = mailUri, UseShellExecute = true, Verb = "open" };
            Process.Start(psi);

        }
        catch (Exception ex)
        {
            Serilog.Log.Error(ex, "[SendMail]");
        }
    }

    public void SendEmailBtn_Click(object sender, RoutedEventArgs e)
    {
        SendEmail();
        Close();
    }
}
