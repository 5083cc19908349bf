using QUANOTO.FeatureStrings;
using QUANOTO.Platform.Calculation.Fluid;
using QUANOTO.Platform.DataAccess;
using QUANOTO.Platform.Domain;
using QUANOTO.Platform.Domain.Enum;
using QUANOTO.Platform.Domain.Objects;
using QUANOTO.Platform.Entity;
using Microsoft.Extensions.Logging;
using Serilog;
using System.Collections.Generic;
using static System.Net.Mime.MediaTypeNames;

namespace QUANOTO.Platform.Performance.Pump
{
    /// <summary>
    /// Represents a pump assembly in its entirety.
    /// </summary>
    internal partial class PumpAssembly 
    {
        #region Properties

        public UnitOperationMode ActiveModesOfOperation { get; set; }

        public UnitOperationMode OperatingMode { get; set; }

        public bool IsComponentActive
        {
            get
            {
             // HasFlag is true when every bit of OperatingMode is set in ActiveModesOfOperation; a
             // zero OperatingMode always counts as active.
             return ActiveModesOfOperation.HasFlag(OperatingMode);
            }
        }

        public FluidStreamPoint FluidStreamEntering { get; set; }
        public FluidStreamPoint FluidStreamLeaving { get; set; }


        /// <summary>
        /// The pressure drop on the fluid side in PSI.
        /// </summary>
        public double PressureDropFluidSide_psi { get; private set; }

        /// <summary>
        /// The pressure drop on the fluid side in feet.
        /// </summary>
        public double PressureDropFluidSide_ft { get; private set; }

        /// <summary>
        /// The human reable text name for the pump
        /// </summary>
        public string Name { get; private set; }



        public Pump Pump { get; set; }

        public double PumpHeat { get; set; }
        public double PumpPowerInput { get; set; }

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes minimum defaults.
        /// </summary>
        internal PumpAssembly()
        {

        
            FluidStreamEntering =  new FluidStreamPoint();
            FluidStreamLeaving  =  new FluidStreamPoint();
            // Both the active modes and the current mode default to Design, so a new assembly
            // reports itself as active.
            ActiveModesOfOperation = UnitOperationMode.Design;
            OperatingMode = UnitOperationMode.Design;
        }

        /// <summary>
        /// Creates instance from the assembly definition and its data.
        /// </summary>
        /// <param name="fanDefinition"></param>
        /// <param name="fanCurveData">The data for individual fans in a list or pairs</param>
        /// <param name="fanSoundData">Lists of sound information split by fan and
        /// sound scenario</param>
        /// <param name="motorData"></param>
        /// <param name="minimumOperatingFanEfficiency"></param>
        public PumpAssembly(FanAssemblyData fanDefinition, List<FanDataDefinition> fanCurveData, List<FanSoundDefinition> fanSoundData, MotorDefinition motorData, double minimumOperatingFanEfficiency):this()
        {
            
            // The fan-typed arguments are passed through to Load unchanged; this constructor does
            // nothing with them itself.
            Load( fanDefinition, fanCurveData, fanSoundData, motorData, minimumOperatingFanEfficiency);
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Runs all validation logic relevant to the pump assembly before performance is calculated.
        /// </summary>
        /// <param name="fs">Feature string with unit options.</param>
        /// <param name="dao">Data access object for retrieving data from the database.</param>
        /// <returns>List of validation results. Contains reference designators, their plain messages, and their exception ids.</returns>
        public List<ValidationResult> RunPrePerformanceValidation(FeatureString fs, PerformanceDAO dao)
        {
            // The result is always an empty list, so the pre-performance validation never reports
            // anything.
            var results = new List<ValidationResult>();

            return results;
        }

        /// <summary>
        /// Runs all validation logic relevant to the pump assembly after performance is calculated.
        /// </summary>
        /// <returns>List of validation results. Contains reference designators, their plain messages, and their exception ids.</returns>
        public List<ValidationResult> RunPostComponentPerformanceValidation(FeatureString fs, PerformanceDAO dao)
        {

            // The fs and dao arguments are not passed on to this call.
            return ValidationService.PostComponentPerformanceValidateFanAssembly();
        }

        /// <summary>
        /// Converts the pump assembly to an output model that data services can use.
        /// </summary>
        /// <returns>Output data transfer object for pump assembly properties.</returns>
        public PumpAssemblyOutput ConvertToOutput()
        {
            // The output is a fresh default object; no assembly values are copied into it.
            return new PumpAssemblyOutput();
        }

        #endregion
        #region Private Properties
        internal PerformanceConfiguration PConfig { get; set; }
        #endregion
    }
}
