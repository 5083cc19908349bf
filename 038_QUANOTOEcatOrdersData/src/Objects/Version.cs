/*
 * Holds a date and a double version number, and instances are created only through Create.
 */
using System;

namespace QUANOTO.Ecat.Orders.Data.Objects
{
    public class Version
    {
        public DateTime Date { get; set; }
        public double VersionNumber { get; set; }

        private Version()
        {
        }

        public static Version Create()
        {
            return new Version();
        }
    }
}
