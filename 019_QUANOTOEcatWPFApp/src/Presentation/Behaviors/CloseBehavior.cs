/*
 * Delays a window's closing so a storyboard can play first. The first Closing is cancelled, the
 * storyboard starts, and its Completed handler closes the window.
 */
using Microsoft.Xaml.Behaviors;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;

namespace QUANOTO.Ecat.WPFApp.Presentation.Behaviors
{
    public class CloseBehavior : Behavior<Window>
    {
        public static readonly DependencyProperty StoryboardProperty =
            DependencyProperty.Register
            (
                nameof(Storyboard),
                typeof(Storyboard),
                typeof(CloseBehavior),
                new PropertyMetadata(null)
            );

        public Storyboard Storyboard
        {
            get { return (Storyboard)GetValue(StoryboardProperty); }
            set { SetValue(StoryboardProperty, value); }
        }

        protected override void OnAttached()
        {
            base.OnAttached();
            AssociatedObject.Closing += OnWindowClosing;
        }

        private void OnWindowClosing(object? sender, CancelEventArgs e)
        {
            // Without a storyboard the window closes immediately.
            if (Storyboard == null)
                return;

            e.Cancel = true;

            // Unsubscribing first lets the later Close go through instead of being cancelled and
            // starting the animation again.
            AssociatedObject.Closing -= OnWindowClosing;

            Storyboard.Completed += (o, a) => AssociatedObject.Close();

            Storyboard.Begin(AssociatedObject);
        }
    }
}
