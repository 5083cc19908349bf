/*
 * Pairs an integer error code with its message in public fields that callers may change.
 */
namespace QUANOTO.Ecat.Types
{
    public class ErrorCodeMsg
    {
        public int ErrorCode;
        public string Message;
        public ErrorCodeMsg() { }
        public ErrorCodeMsg(int errorCode, string message)
        {
            ErrorCode = errorCode;
            Message = message;
        }
    }
}
