/*
 * Wraps a Result as a messenger message, with a flag for showing a support button.
 */
using QUANOTO.Domain.Types;
using CommunityToolkit.Mvvm.Messaging.Messages;

namespace QUANOTO.Ecat.CoreLib.Messages;

internal class ShowErrorMessage(Result value, bool showSupportBtn = true) : ValueChangedMessage<Result>(value)
{
    /// <summary>
    /// Starts as the constructor argument, true unless the sender passes false.
    /// </summary>
    public bool ShowSupportBtn { get; set; } = showSupportBtn;
}
