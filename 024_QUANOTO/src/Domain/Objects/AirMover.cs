/*
 * Pairs a collection of FanMotorAssembly entries with one AirMoverDuty value.
 */
using QUANOTO.Domain.Enums;
using System.Collections.Generic;

namespace QUANOTO.Domain.Objects
{
    public class AirMover
    {
        public ICollection<FanMotorAssembly> FanMotorAssembly { get; set; }
        public AirMoverDuty AirMoverDuty { get; set; }
    }
}
