/*
 * Module output for a water-cooled condensing unit: its design result, a list of off-design
 * results, and the piping package.
 */
using System.Collections.Generic;

namespace QUANOTO.Platform.Domain.Objects
{
    public class ModuleCondensingUnitWaterCooledOutput: ModuleOutput
    {
        public CondensingUnitWaterCooledOutput CondensingUnit { get; set; }
        public List<CondensingUnitWaterCooledOutput> CondensingUnitOffDesign { get; set; }
        
        public PipingPackageOutput PipingPackage { get; set; }
    }
}
