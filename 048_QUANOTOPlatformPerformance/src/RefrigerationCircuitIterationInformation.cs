/*
 * Holds the working state of one balancing run for a refrigeration system: SCT and SET inputs,
 * line losses, convergence errors, capacities, mass flows and convergence flags. The balancer
 * rewrites most of these fields after every model run and reads the two convergence errors to
 * choose its next SCT and SET.
 */
using QUANOTO.Platform.Domain;

namespace QUANOTO.Platform.Performance
{
    internal sealed class RefrigerationCircuitIterationInformation
    {
        #region constructors

        public RefrigerationCircuitIterationInformation(RefrigerationSystemId id)
        {
            SystemID = id;
            // Defaults of 115 F SCT and 45 F SET, with 1.5 F line losses and step multipliers of
            // 1, hold until a run overwrites them.
            SCT_F = 115;
            SET_F = 45;
            SuctionLineLoss_dF = 1.5;
            DischargeLineLoss_dF = 1.5;
            // Convergence fractions start at double.MaxValue; the mass-flow balancer overwrites
            // them with NaN after each run.
            CondenserConvergenceFraction = double.MaxValue;
            EvaporatorConvergenceFraction = double.MaxValue;
            DerivativeStepMultiplier = 1.0;
            SETStepMultiplier = 1.0;
            SCTStepMultiplier = 1.0;
        }

        #endregion constructors




        #region Fields

        internal RefrigerationSystemId SystemID;
        internal bool IsSystemOn;
        internal double SCT_F;
        internal double SET_F;
        internal double SuctionLineLoss_dF;
        internal double DischargeLineLoss_dF;
        internal double CondenserConvergence;
        internal double CondenserConvergenceFraction;
        internal double CondenserCapacity_btuHOUR;
        /// <summary>
        /// Nullable fields can hold no value, unlike the plain doubles, which default to zero.
        /// </summary>
        internal double? CondenserMassFlow_lbmHOUR;
        internal double? CondenserSubcooling_dF;
        internal double EvaporatorConvergence;
        internal double EvaporatorConvergenceFraction;
        internal double EvaporatorCapacity_btuHOUR;
        internal double? EvaporatorMassFlow_lbmHOUR;
        internal double? EvaporatorSuperheat_dF;
        internal double? SubcoolerCapacity_btuHOUR;
        internal double? SubcoolerMassFlow_lbmHOUR;
        internal double? SubcoolerSubcooling_dF;
        internal double? IndoorCapacity_btuHOUR;
        internal bool IsConverged;
        internal bool IsEvapConverged;
        internal bool IsCondConverged;
        internal bool IsCompressorWithinEnvelope;
        internal double DerivativeStepMultiplier;
        internal double SETStepMultiplier;
        internal double SCTStepMultiplier;
        internal double InitialGuessSCT_F;
        internal double InitialGuessSET_F;
        internal double IndoorEnteringDB_F;
        internal double OutdoorEnteringDB_F;

        #endregion Fields
    }
}
