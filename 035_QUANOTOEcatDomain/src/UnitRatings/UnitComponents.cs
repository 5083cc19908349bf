using System.Collections.Generic;
using QUANOTO.Domain.Interfaces;
using QUANOTO.Psychrometrics;
using QUANOTO.RefrigerantProperties;

namespace QUANOTO.UnitRatings
{
    /// <summary>
    /// The components a rating holds for its unit: the DX packages, the water-side economizer, the
    /// coil filters, the piping packages and the pumps. A unit always has a cooling DX package; the
    /// others are set only where the unit has them.
    /// </summary>
    public class UnitComponents
    {
        public DXPackage DXPackage_Cooling { get; set; } = new DXPackage();
        public DXPackage DXPackage_HeatPump { get; set; }
        public WSEPackage WSEPackage { get; set; }
        public CoilFilters CoilFilters { get; set; }
        public PipingPackage PipingPackageRooftop_Cooling { get; set; }
        public PipingPackage PipingPackageRooftop_Heating { get; set; }
        public PipingPackage PipingPackageChiller { get; set; }
        public Pump PrimaryPump { get; set; }
        public Pump SecondaryPump { get; set; }
    }

    /// <summary>
    /// A DX refrigeration package: its indoor and outdoor heat exchangers with their air and fluid
    /// states, the evaporators, the compressors and the staging of its refrigeration systems.
    /// </summary>
    public class DXPackage
    {
        public DXPackage()
        {
            DXSystems = new DXSystems(this);
        }

        public HXList IndoorHXList { get; set; } = new HXList();
        public HXList OutdoorHXList { get; set; } = new HXList();

        /// <summary>
        /// The airflow across the indoor heat exchangers, CFM.
        /// </summary>
        public double IndoorHXCFM { get; set; }

        /// <summary>
        /// The package's evaporators, each at its own saturated refrigerant temperature.
        /// </summary>
        public List<IRefrigerantHX> EvapHXIDList { get; set; } = new List<IRefrigerantHX>();

        public CompressorList CompressorList { get; set; } = new CompressorList();

        public DXSystems DXSystems { get; }
    }

    /// <summary>
    /// The refrigeration systems of a DX package, staged through the package's compressors.
    /// </summary>
    public class DXSystems
    {
        private readonly DXPackage package;

        public DXSystems(DXPackage package)
        {
            this.package = package;
        }

        /// <summary>
        /// Takes the last compressor of the package off line, so that a rating with
        /// RatingOptions.UseCurrentComponents runs on one stage fewer. The last compressor stays:
        /// a package with one compressor or none is left as it is.
        /// </summary>
        public void StageDownCompressor()
        {
            var compressors = package.CompressorList;
            if (compressors.Count > 1)
            {
                compressors.RemoveAt(compressors.Count - 1);
            }
        }
    }

    /// <summary>
    /// The water-side economizer: its coils and the water flow through them, GPM.
    /// </summary>
    public class WSEPackage
    {
        public HXList IndoorHXList { get; set; } = new HXList();
        public double IndoorHXGPM { get; set; }
    }

    /// <summary>
    /// The filters in front of the coil: the face velocity across them, fpm, and the count of each
    /// of the two filter sizes.
    /// </summary>
    public class CoilFilters
    {
        public double FaceVelocity { get; set; }
        public int Filter1Qty { get; set; }
        public int Filter2Qty { get; set; }
    }

    /// <summary>
    /// The heat exchangers on one side of a package, with the states and totals across all of them:
    /// the air and fluid entering and leaving, the face area (ft²), the capacities (Btu/h), the
    /// fluid-side pressure drop in psi (PressureDrop) and in ft of water (Fluid_PD).
    /// </summary>
    public class HXList : List<IRefrigerantHX>
    {
        public AirStreamPoint EnteringAirTemperatures { get; set; } = new AirStreamPoint();
        public AirStreamPoint LeavingAirTemperatures { get; set; } = new AirStreamPoint();
        public WaterStreamPoint EnteringWaterTemperatures { get; set; } = new WaterStreamPoint();
        public WaterStreamPoint LeavingWaterTemperatures { get; set; } = new WaterStreamPoint();

        public double EnteringWaterTemperature => EnteringWaterTemperatures.FluidTemperature;
        public double LeavingWaterTemperature => LeavingWaterTemperatures.FluidTemperature;

        public double FaceArea { get; set; }

        /// <summary>
        /// The air-side face area, the same as FaceArea.
        /// </summary>
        public double Air_FaceArea => FaceArea;

        public double Capacity_Total { get; set; }
        public double Capacity_Sensible { get; set; }
        public double PressureDrop { get; set; }
        public double Fluid_PD { get; set; }
    }

    /// <summary>
    /// A unit's performance at one fan speed, for units rated at each of their fan speeds.
    /// </summary>
    public class UnitPerformanceForStagedFans
    {
        public QUANOTO.Domain.Enums.FanSpeed FanSpeed { get; set; }
        public UnitPerformance UnitPerformanceNumbers { get; set; } = new UnitPerformance();
    }
}
