using QUANOTO.Platform.Domain.Enum;

namespace QUANOTO.Platform.Domain.Objects {
    /// <summary>
    /// Energy recovery module. It exposes the air streams on each side, including bypass,
    /// temperature-corrected, defrost and mixed-defrost streams, together with filter banks.
    /// </summary>
    public class ModuleEnergyRecoveryOutput : ModuleOutput {
        #region Properties

        /// <summary>
        /// The air stream that output's all of the bypass totals for side 1
        /// </summary>
        public AirStreamOutput BypassAirStreamSide1 {
            get;
            set;
        }
        /// <summary>
        /// The air stream that output's all of the bypass totals for side 2
        /// </summary>
        public AirStreamOutput BypassAirStreamSide2 {
            get;
            set;
        }
        /// <summary>
        /// Detailed exchanger result. The stream properties here duplicate some of its fields.
        /// </summary>
        public EnergyRecoveryOutput EnergyRecovery { get; set; }

        /// <summary>
        /// Air entering over Side 1.
        /// Outside Air Ventilation
        /// </summary>
        public AirStreamOutput AirStream1Entering {
            get;
            set;
        }

        /// <summary>
        /// Air entering over Side 1, but adjusted by temperature first.
        /// </summary>
        public AirStreamOutput AirStream1EnteringCorrected {
            get;
            set;
        }

        /// <summary>
        /// Air Leaving Side 1
        /// </summary>
        public AirStreamOutput AirStream1Leaving {
            get;
            set;
        }

        /// <summary>
        /// Leaving Air of Side 2
        /// </summary>
        public AirStreamOutput AirStream2Leaving {
            get;
            set;
        }

        /// <summary>
        /// Air Entering over side 2
        /// Exhaust air that gets the hot side temperature.
        /// </summary>
        public AirStreamOutput AirStream2Entering {
            get;
            set;
        }

        /// <summary>
        /// Air leaving side 1 during a defrost
        /// </summary>
        public AirStreamOutput AirStream1LeavingDefrost {
            get;
            set;
        }

        /// <summary>
        /// Air leaving side 2 during a defrost
        /// </summary>
        public AirStreamOutput AirStream2LeavingDefrost {
            get;
            set;
        }
        /// <summary>
        /// Pre-Filters appended to the end of the datalog.
        /// </summary>
        public FilterBankOutput OutsideAirFilterBank {
            get;
            set;
        }

        /// <summary>
        /// Exhaust-side filter bank, the counterpart of OutsideAirFilterBank.
        /// </summary>
        public FilterBankOutput ExhaustAirFilterBank {
            get;
            set;
        }

        /// <summary>
        /// Air entering the device when defrosting
        /// </summary>
        public AirStreamOutput AirStreamMixedAirDefrost { get; set; }

        /// <summary>
        /// Free-text message about the energy recovery selection, for reports.
        /// </summary>
        public string EnergyRecoveryMessage { get; set; }

        /// <summary>
        /// Certification of an AHRI 1060 program.
        /// </summary>
        public bool AHRI1060Certified { get; set; }
        #endregion
    }
}
