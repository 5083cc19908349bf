using System.Collections.Generic;
using QUANOTO.Platform.Domain;

namespace QUANOTO.Platform.Performance
{
    /// <summary>
    /// Associated with a component that has heat and mass transfer with an air stream.
    /// It is assumed that the heat exchanger is unused for operating modes where the module exists but it's purpose is unused (moduleDX not cooling and not heating). In these cases unused heat exchangers are use-all-dehumidification-none. Also, the pressure drop through the machinery section must be considered.
    /// </summary>
    internal interface IHeatExchangerAir : IHeatExchanger, IComponentOneAirStream
    {
        /// <summary>
        /// Areas are in square feet, face velocity in feet per minute and coil volume in cubic
        /// inches, as the suffixes say.
        /// </summary>
        double FaceAreaCoil_ft2 { get; }
        double VelocityAirSide_ftMIN { get; }
        double FinsPerInchCoil { get; }
        double RowsCoil { get; }
        double Effectiveness { get; }
        double VolumeCoil_in3 { get; }
        /// <summary>
        /// Volume is kept separately for each refrigeration circuit, keyed by system id.
        /// </summary>
        Dictionary<RefrigerationSystemId, RefrigerationCircuitVolume> VolumesPerCircuit_in3 { get; }
    }
}
