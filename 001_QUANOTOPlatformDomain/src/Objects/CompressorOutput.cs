using QUANOTO.Platform.Domain.Enum;
using QUANOTO.Platform.Fluid;

namespace QUANOTO.Platform.Domain.Objects {
    /// <summary>
    /// Compressor selection for one refrigeration system, identified by SystemID. The tandem model
    /// fields stay null unless a tandem pair was selected.
    /// </summary>
    public class CompressorOutput {
        #region Fields
        #region Internal Fields
        /// <summary>
        /// Defines the results of calculation when searching a compressor capacity to have been found on a floodback check
        /// </summary>
        internal ModulationValueUnits ModulationUnits;
        #endregion
        #endregion
        #region Properties
        /// <summary>
        /// Selected Compressor Model
        /// </summary>
        public string CompressorModel { get; set; }
        /// <summary>
        /// Selected Tandem Compressor Model One If Applicable
        /// </summary>
        public string TandemModel1 { get; set; }
        /// <summary>
        /// Slected Tandem Compressor Model Two If Applicable
        /// </summary>
        public string TandemModel2 { get; set; }
        /// <summary>
        /// Enthalpy and Tempurature of Submarginal Temp Point
        /// </summary>
        public FluidStreamOutput EnteringRefrigerant { get; set; }
        /// <summary>
        /// Enthalpy and Tempurature of Superheat Temp Point
        /// </summary>
        public FluidStreamOutput LeavingRefrigerant { get; set; }
        /// <summary>
        /// Superheat of Refrigeration Loop
        /// </summary>
        public double Superheat { get; set; }
        /// <summary>
        /// Total Capacity of Compressor
        /// </summary>
        public double CapacityTotal { get; set; }
        /// <summary>
        /// Mass Flow of Fluid through Compressor
        /// </summary>
        public double MassFlow { get; set; }
        /// <summary>
        /// Power Input In kW
        /// </summary>
        public double PowerInput { get; set; }
        /// <summary>
        /// Maximum Running Amps
        /// </summary>
        public double Current { get; set; }
        /// <summary>
        /// Percentage Of Maximum Compressor Power For The Running Set Conditions
        /// </summary>
        public double ModulationFractionOperating { get; set; }
        /// <summary>
        /// Percentage Of Minimum Compressor Power For The Running Set Conditions
        /// </summary>
        public double ModulationFractionMinimum { get; set; }
        /// <summary>
        /// Percentage Of Maximum Compressor Power At Full Capacity
        /// </summary>
        public double ModulationFractionMaximum { get; set; }
        /// <summary>
        /// Percentage Of Maximum Compressor Capacity For The Running Set Conditions
        /// </summary>
        public double ModulationValueOperating { get; set; }
        /// <summary>
        /// Percentage Of Minimum Compressor Capacity For The Running Set Conditions
        /// </summary>
        public double ModulationValueMinimum { get; set; }
        /// <summary>
        /// Percentage Of Maximum Compressor Capacity At Full Capacity
        /// </summary>
        public double ModulationValueMaximum { get; set; }
        /// <summary>
        /// Percentage Of Maximum Step Stage Capacity For The Running Set Conditions
        /// </summary>
        public int StageNumberOperating { get; set; }
        /// <summary>
        /// Percentage Of Maximum Step Stage Capacity At Full Capacity 
        /// </summary>
        public int StageNumberMaximum { get; set; }
        /// <summary>
        /// Which RefrigerationSystem was the compressor selected for
        /// </summary>
        public RefrigerationSystemId SystemID { get; set; }
        #endregion
    }
}
