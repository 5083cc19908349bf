/*
 * Carries a national account's identifier, name, rep number, active flag and creation time, with
 * no behavior of its own.
 */
using System;

namespace QUANOTO.Ecat.Orders.Data
{
    /// <summary>
    /// Defins a national account dto.
    /// </summary>
    public class NationalAccountDto
    {
        public string NationalId { get; set; }
        public string AccountName { get; set; }
        public string RepNumber { get; set; }
        public bool IsActive { get; set; }
        public DateTime CreatedDate { get; set; }
    }
}
