using System;
using QUANOTO.Platform.Domain.Enum;
using QUANOTO.Platform.Fluid;

namespace QUANOTO.Platform.Domain.Objects {
    /// <summary>
    /// Energy recovery wheel or exchanger selection. Capacities are in Btu/hr. Side 1 and side 2
    /// each carry entering and leaving air, plus leaving air during defrost.
    /// </summary>
    public class EnergyRecoveryOutput {
        #region Fields
        #region Internal Fields

        /// <remarks>Enum no longer exists in 1060, but keeping a field since the original ModuleEnergyRecovery class holds this information.</remarks>
        internal EnergyRecoveryVentilatorType ExchangerType;

        /// <summary>
        /// The CertificationNotes used in a 1060 Certification Report.
        /// </summary>
        internal string CertificationNote_AHRI1060;

        /// <summary>
        /// Additional Notes which may be relevant for energy recovery selections.
        /// </summary>
        internal string DesignConsiderationText;
        #endregion
        #endregion
        #region Properties
        /// <summary>
        /// The selected energy recovery model.
        /// </summary>
        public string Model { get; set; }

        /// <summary>
        /// Software Version Written to compare base outputs to R2K.
        /// </summary>
        public string SoftwareVersion { get; set; }

        /// <summary>
        /// Total heat transfer capacity for energy recovery.. Btu/hr
        /// </summary>
        public double CapacityTotal { get; set; }
        /// <summary>
        /// Sensible heat transfer capacity for energy recovery.. Btu/hr
        /// </summary>
        public double CapacitySensible { get; set; }
        /// <summary>
        /// Latent capacity.. Btu/hr
        /// </summary>
        public double CapacityLatent { get; set; }
        /// <summary>
        /// Total Heat capacity when the unit needs to be defrosted.   Btu/hr
        /// </summary>
        public double CapacityTotalDefrost { get; set; }
        /// <summary>
        /// Sensible Heat capacity when the unit needs to be defrosted.   Btu/hr
        /// </summary>
        public double CapacitySensibleDefrost { get; set; }
        /// <summary>
        /// Latent Heat capacity when the unit needs to be defrosted.   Btu/hr
        /// </summary>
        public double CapacityLatentDefrost { get; set; }

        /// <summary>
        /// Quantity of Heat Recovery units required for selection.
        /// </summary>
        public int Quantity { get; set; }

        /// <summary>
        /// Wheel Total Efficiency at the selection 
        /// </summary>
        public double EffectivenessTotal { get; set; }
        /// <summary>
        /// Wheel Sensible Efficiency at the selection 
        /// </summary>
        public double EffectivenessSensible { get; set; }
        /// <summary>
        /// Wheel Latent Efficiency at the selection 
        /// </summary>
        public double EffectivenessLatent { get; set; }
        /// <summary>
        /// Energy Apportionment Temperature Ratio
        /// </summary>
        public double EATR { get; set; }
        /// <summary>
        /// OACF is reported alongside EATR. It has no summary here.
        /// </summary>
        public double OACF { get; set; }
        /// <summary>
        /// Wheel Rotation degrees left over when the coil sequence starts... Typically 22 degrees.
        /// </summary> 
        public double PurgeAngle { get; set; }
        /// <summary>
        /// Rated CFM at the indicated SYSTEM VALUES (default 70DB /50 DP / 29.921 pressure) CFM
        /// </summary>
        public double RatedCFM { get; set; }

        /// <summary>
        /// Net airflows for internal use only, in standard and actual cfm. They stay 0 until they
        /// are set.
        /// </summary>
        internal double NetSupplyAirflow_scfm { get; set; }
        internal double NetSupplyAirflow_acfm { get; set; }
        internal double NetExhaustAirflow_scfm { get; set; }
        internal double NetExhaustAirflow_acfm { get; set; }

        /// <summary>
        /// Air entering side 1.
        /// </summary>
        public AirStreamOutput AirStream1Entering { get; set; }
        /// <summary>
        /// Air Leaving side 1
        /// </summary>
        public AirStreamOutput AirStream1Leaving { get; set; }
        /// <summary>
        /// Air Leaving Side 1 During Defrost
        /// </summary>        
        public AirStreamOutput AirStream1LeavingDefrost { get; set; }

        /// <summary>
        /// Air Entering side 2.
        /// </summary>
        public AirStreamOutput AirStream2Entering { get; set; }

        /// <summary>
        /// Air Leaving Side 2
        /// </summary>
        public AirStreamOutput AirStream2Leaving { get; set; }
        /// <summary>
        /// Air Leaving Side 2 during defrost
        /// </summary>
        public AirStreamOutput AirStream2LeavingDefrost { get; set; }
        
        /// <summary>
        /// Pressure drop on Side 1.
        /// </summary>
        public double PressureDropAirSide1 { get; set; }
        /// <summary>
        /// Pressure drop on Side 2.
        /// </summary>
        public double PressureDropAirSide2 { get; set; }

        /// <summary>
        /// Value gleaned from the AHRI value.
        /// </summary>
        public string HeatTransferType { get; set; }

        /// <summary>
        /// Efficiency between side 1 and side 2 of the outdoor air operating and the exhaust air operating
        /// </summary>
        internal double EnthalpyRecoveryRatio = double.NaN;
        
        /// <summary>
        /// Efficiency between side 1 and side 2 of the outdoor air temperature and the exhaust air temperature
        /// </summary>
        internal double SensibleEnergyRecoveryRatio = double.NaN;
        #endregion
    }
}
