/*
 * Version record: a date kept as a long, a double version number and an update id.
 */
using System;

namespace QUANOTO.DataAccess.Models.Domain
{
    public class Version : DomainObject
    {
        public long Date { get; set; }
        public double VersionNo { get; set; }
        public int CurrentUpdateId { get; set; }

        public Version()
        { }
    }
}
