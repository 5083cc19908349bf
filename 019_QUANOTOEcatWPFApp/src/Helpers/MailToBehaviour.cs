/*
 * Makes a Hyperlink open the system mail handler: on RequestNavigate it starts a mailto: URI built
 * from the link's target through the shell, then marks the navigation handled.
 */
using Microsoft.Xaml.Behaviors;
using System.Diagnostics;
using System.Windows.Documents;

namespace QUANOTO.Ecat.WPFApp.Helpers
{
    public class MailToBehaviour : Behavior<Hyperlink>
    {


        protected override void OnAttached()
        {
            base.OnAttached();
            AssociatedObject.RequestNavigate += (o, e) =>
            {
                Process.Start(new ProcessStartInfo
                {
                    FileName = "mailto:" + e.Uri?.ToString(),
                    UseShellExecute = true,
                    Verb = "open"
                });
                e.Handled = true;
            };
        }


    }
}
