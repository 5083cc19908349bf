/*
 * Immutable message holding one Reason string, which defaults to "token_expired" when the caller
 * omits it.
 */
namespace QUANOTO.Ecat.CoreLib.Messages
{
    public sealed class SessionExpiredMessage
    {
        public SessionExpiredMessage(string reason = "token_expired")
        {
            Reason = reason;
        }

        public string Reason { get; }
    }
}
