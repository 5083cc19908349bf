/*
 * Holds controller component rows and their total list price; it has no behavior of its own.
 */
using System.Collections.Generic;
using QUANOTO.Ecat.Domain;
using QUANOTO.Ecat.Domain.Enums;
using QUANOTO.UnitControls;
using Serilog;

namespace QUANOTO.Ecat.Reporting
{
    public class UnitControlsPackageDetails
    {
        public List<ControllerComponentDetail> Details { get; set; }
        public decimal TotalListPrice { get; set; }
    }
}
