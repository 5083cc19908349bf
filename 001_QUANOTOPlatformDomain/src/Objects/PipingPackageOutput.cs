/*
 * Groups piping component results into series and parallel lists, alongside the connection size
 * and the package's total pressure drop in feet and psi.
 */
using System.Collections.Generic;

namespace QUANOTO.Platform.Domain.Objects
{
    public class PipingPackageOutput
    {
        /// <summary>
        /// Both lists start empty, so callers can add components without a null check.
        /// </summary>
        public List<PipingComponentOutput> pipingComponents_Series { get; set; } = new List<PipingComponentOutput>();
        public List<PipingComponentOutput> pipingComponents_Parallel { get; set; } = new List<PipingComponentOutput>();
        public double ConnectionSize_in { get; set; }
        public double PackagePressureDrop_ft { get; set; }
        public double PackagePressureDrop_psi { get; set; }
    }
}
