namespace QUANOTO.Ecat.CoreLib.Messages.Types {
    /// <summary>
    /// A POCO class for reporting updates to MaterialDesignThemes SnackBar component.  SnackbarViewModel uses
    /// an enqueue method to queue the Content property.  This could be a WPF control that can then be used
    /// to give the appearance of a stacked message.  Useful for displaying popup error or validation messages.  Will
    /// NOT display programmatic messages or prompts, as that is considered a breach of the single responsibility
    /// principle. Typically used to display messages that do not require any response from the user, such as errors or
    /// save warnings but you can add buttons to the control, or button could be placed in the content control to request
    /// instruction confirmation from the user.
    /// </summary>
    public class SnackbarUpdate {
        public object? Content { get; set; }
        public object? ActionContent { get; set; }
        public Action<object>? ActionHandler { get; set; }
        public object? ActionArgument { get; set; }
        public bool Promote { get; set; }
        /// <summary>
        /// Promote, NeverConsiderToBeDuplicate and DurationOverride map to options of the
        /// MaterialDesignThemes snackbar message queue.
        /// </summary>
        public bool NeverConsiderToBeDuplicate { get; set; }
        public TimeSpan? DurationOverride { get; set; }

        /// <summary>
        /// Clears all the properties of this instance of SnackbarUpdate
        /// </summary>
        public SnackbarUpdate() {
            Content = null;
            ActionContent = null;
            ActionHandler = null;
            ActionArgument = null;
            Promote = false;
            NeverConsiderToBeDuplicate = false;
            DurationOverride = null;
        }

        /// <summary>
        /// Simplest form to display the message using the SnackBar
        /// </summary>
        /// <param name="content">Content display, can be a control according to the facilities given by MaterialDesignThemes</param>
        public SnackbarUpdate(object content) {
            // Example: new SnackbarUpdate("Saved") shows plain text for 5 seconds with no action
            // button.
            Content = content;
            ActionContent = null;
            ActionHandler = null;
            ActionArgument = null;
            Promote = false;
            NeverConsiderToBeDuplicate = false;
            DurationOverride = new TimeSpan(0, 0, 5);
        }

        /// <summary>
        /// Simple form to display the message using the SnackBar, and specify duration to display message
        /// </summary>
        /// <param name="content">Content display, can be a control according to the facilities given by MaterialDesignThemes</param>
        /// <param name="durationOverride">How long to display the message, 5 seconds by default.</param>
        public SnackbarUpdate(object content, TimeSpan durationOverride) {
            // Example: TimeSpan.FromSeconds(10) keeps the message up for 10 seconds.
            Content = content;
            ActionContent = null;
            ActionHandler = null;
            ActionArgument = null;
            Promote = false;
            NeverConsiderToBeDuplicate = false;
            DurationOverride = durationOverride;
            DurationOverride ??= new TimeSpan(0, 0, 5);
        }

        /// <summary>
        /// Full spec constructor for display with all options
        /// </summary>
        /// <param name="content">Content display, can be a control according to the facilities given by MaterialDesignThemes</param>
        /// <param name="actionContent">Action content display, can be a control according to the facilities given by MaterialDesignThemes</param>
        /// <param name="actionHandler">Action handler delegate to handle the action click event</param>
        /// <param name="actionArgument">Action handler argument</param>
        /// <param name="promote">Promote the message</param>
        /// <param name="neverConsiderToBeDuplicate">Prevent end users from sending the same message twice, they must close the only message.</param>
        /// <param name="durationOverride">Duration override, which of course defaults to 5 seconds</param>
        public SnackbarUpdate(object content, object actionContent, Action<object>? actionHandler, object? actionArgument, bool promote, bool neverConsiderToBeDuplicate, TimeSpan durationOverride) {
            // actionHandler and actionArgument may be null; content and actionContent are expected
            // non-null.
            Content = content;
            ActionContent = actionContent;
            ActionHandler = actionHandler;
            ActionArgument = actionArgument;
            Promote = promote;
            NeverConsiderToBeDuplicate = neverConsiderToBeDuplicate;
            DurationOverride = durationOverride;
            DurationOverride ??= new TimeSpan(0, 0, 5);
        }

        /// <summary>
        /// Clear all properties of this instance of SnackbarUpdate.
        /// </summary>
        public void Clear() {
            Content = null;
            ActionContent = null;
            ActionHandler = null;
            ActionArgument = null;
            Promote = false;
            NeverConsiderToBeDuplicate = false;
            DurationOverride = new TimeSpan(0, 0, 5);
        }
    }
}
