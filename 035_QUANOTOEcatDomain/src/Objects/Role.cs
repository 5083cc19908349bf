/*
 * Plain role record with IDs, name, description and audit fields; RoleType fills only RoleId,
 * RoleTypeId, Name and Description.
 */
using System;

namespace QUANOTO.Ecat.Domain.Objects
{
    public class Role
    {
        public int RoleId { get; set; }
        public int RoleTypeId { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        public int EnteredBy { get; set; }
        public DateTime EnteredDate { get; set; }
        public int ModifiedBy { get; set; }
        public DateTime ModifiedDate { get; set; }
    }
}
