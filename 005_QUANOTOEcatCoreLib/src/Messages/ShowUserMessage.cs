/*
 * Wraps a Result as Value, together with a severity and a support-button flag. The one-argument
 * constructor fixes Severity to Error and turns the button on by default. The severity constructor
 * defaults the button to off and keeps it only when the severity is Error.
 */
using QUANOTO.Domain.Types;
using QUANOTO.Ecat.CoreLib.Messages.Types;
using CommunityToolkit.Mvvm.Messaging.Messages;

namespace QUANOTO.Ecat.CoreLib.Messages
{
    public class ShowUserMessage : ValueChangedMessage<Result>
    {
        public bool ShowSupportBtn { get; set; }
        public UserMessageSeverity Severity { get; set; }

        public ShowUserMessage(Result value, bool showSupportBtn = true) : base(value)
        {
            ShowSupportBtn = showSupportBtn;
            Severity = UserMessageSeverity.Error;
        }

        public ShowUserMessage(Result value, UserMessageSeverity severity, bool showSupportBtn = false) : base(value)
        {
            Severity = severity;
            ShowSupportBtn = severity == UserMessageSeverity.Error && showSupportBtn;
        }
    }
}
