/*
 * Ranks user messages as information, warning or error, in that order.
 */
using CommunityToolkit.Mvvm.Messaging.Messages;

namespace QUANOTO.Ecat.CoreLib.Messages.Types;

public enum UserMessageSeverity
{
    Information,
    Warning,
    Error
}
