/*
 * Maps a connection status to a display color: gray when not connected, blue when connected, green
 * for completed transfers or SignalR success, and red for failures.
 */
using System.Drawing;
using QUANOTO.Ecat.Domain.Enums;

namespace QUANOTO.Ecat.Domain.Objects
{
    public static class DomainExtensions
    {
        public static Color ToColor(this ConnectionStatusEnum value)
        {
            switch (value)
            {
                case ConnectionStatusEnum.NotConnected:
                    return Color.Gray;
                case ConnectionStatusEnum.Connected:
                    return Color.Blue;
                case ConnectionStatusEnum.UploadingComplete:
                case ConnectionStatusEnum.DownloadingComplete:
                case ConnectionStatusEnum.SignalrSucced:
                    return Color.Green;
                case ConnectionStatusEnum.UploadingFailed:
                case ConnectionStatusEnum.SyncFailed:
                case ConnectionStatusEnum.SignalrFailed:
                    return Color.Red;
                // Any other status, including values outside the named cases, falls back to dark
                // khaki.
                default:
                    return Color.DarkKhaki;
            }
        }
    }
}
