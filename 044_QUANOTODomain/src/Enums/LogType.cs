namespace QUANOTO.Domain.Enums
{
    /// <summary>
    /// Kind of a logged entry (Log.LogType).
    /// </summary>
    public enum LogType
    {
        Information,
        Warning,
        Error
    }
}
