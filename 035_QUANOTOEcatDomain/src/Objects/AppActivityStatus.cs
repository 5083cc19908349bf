/*
 * Bundles a System.Drawing color, a message and a connection status; Color starts as Color.Empty
 * and Message as null.
 */
using QUANOTO.Ecat.Domain.Enums;
using System.Drawing;

namespace QUANOTO.Ecat.Domain.Objects
{
    public class AppActivityStatus
    {
        public AppActivityStatus() { }
        public Color Color { get; set; }
        public string Message { get; set; }
        public ConnectionStatusEnum ConnectionStatusEnum { get; set; }
    }
}
