// Stands in for MaterialDesignThemes.Wpf.SnackbarMessageQueue (UI kit, not served): it keeps the
// queued messages in order for a snackbar to show; it shows nothing itself.
using System;
using System.Collections.Generic;

namespace MaterialDesignThemes.Wpf
{
    public class SnackbarMessageQueue
    {
        private readonly Queue<object[]> _messages = new();

        public bool Enqueue(object content) =>
            Enqueue(content, null, null, null, false, false, null);

        /// <summary>Queues a message; one equal to the last queued message is dropped (false)
        /// unless neverConsiderToBeDuplicate is set.</summary>
        public bool Enqueue(object content, object? actionContent, Action<object>? actionHandler, object? actionArgument,
            bool promote, bool neverConsiderToBeDuplicate, TimeSpan? durationOverride = null)
        {
            if (!neverConsiderToBeDuplicate && Equals(LastContent, content)) return false;
            _messages.Enqueue(new[] { content, actionContent, actionHandler, actionArgument, promote, durationOverride });
            LastContent = content;
            return true;
        }

        private object? LastContent { get; set; }
    }
}
