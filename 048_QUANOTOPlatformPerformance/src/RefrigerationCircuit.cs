/*
 * Describes one lettered circuit (A to D) of a heat exchanger. It holds its entering and leaving
 * refrigerant connections, which always share the circuit's system id, together with the
 * capacities, airflow and solver result stored for that circuit.
 */
using QUANOTO.Platform.Domain;
using QUANOTO.Platform.Domain.Enum;
using QUANOTO.Platform.Fluid;
using QUANOTO.Platform.Psychrometric;
using System;

namespace QUANOTO.Platform.Performance
{
    /// <summary>
    /// Represents a RefrigerationCircuit on a DxRefrigerationCoil.
    /// </summary>
    internal sealed class RefrigerationCircuit : IComponentRefrigeration
    {
        #region constructors

        /// <summary>
        /// Creates an instance of a DxRefrigerationCircuit with the provided values for
        /// CircuitId, SystemId, and Entering.
        /// </summary>
        /// <param name="circuitId">The circuit identifier.</param>
        /// <param name="systemId">The system identifier.</param>
        /// <param name="entering">The entering.</param>
        internal RefrigerationCircuit(HeatExchangerCircuitId circuitId, RefrigerationSystemId systemId = RefrigerationSystemId.NotSet, FluidStreamPoint entering = null)
        {
            // Only the four letters A to D are accepted; any other id throws before any connection
            // is created.
            switch (circuitId)
            {
                case HeatExchangerCircuitId.A:
                    Name = "A"; break;
                case HeatExchangerCircuitId.B:
                    Name = "B"; break;
                case HeatExchangerCircuitId.C:
                    Name = "C"; break;
                case HeatExchangerCircuitId.D:
                    Name = "D"; break;
                default:
                    throw new NotImplementedException("Received unhandled/invalid " + nameof(HeatExchangerCircuitId) + " (" + circuitId.ToString() + ").");
            }
            // The leaving connection starts with no fluid state, while the entering one takes the
            // supplied point, which may be null.
            Entering = new RefrigerationConnection(ConnectionCharacteristicEnum.EnteringHeatExchanger, systemId, entering);
            Leaving = new RefrigerationConnection(ConnectionCharacteristicEnum.LeavingHeatExchanger, systemId, null);
            CircuitId = circuitId;
            // The connections must exist before this line, because the SystemId setter writes the
            // id through to both of them.
            SystemId = systemId;
        }

        #endregion constructors




        #region properties

        internal readonly string Name;
        internal readonly HeatExchangerCircuitId CircuitId;
        private RefrigerationSystemId m_system_id;
        internal RefrigerationSystemId SystemId
        {
            get => m_system_id;
            // Reassigning the system id keeps both connections tagged with the same system as the
            // circuit.
            set { m_system_id = value; Entering.SystemId = value; Leaving.SystemId = value; }
        }
        public RefrigerationConnection Entering { get; set; }
        public RefrigerationConnection Leaving { get; set; }
        #endregion properties


        #region fields

        internal bool IsSystemOn = true;
        internal double CapacityTotal_btuHOUR;
        internal double CapacitySensible_btuHOUR;
        internal double CapacityLatent_btuHOUR;
        /// <summary>
        /// The single-tube capacities are kept beside the circuit totals as separate values.
        /// </summary>
        internal double CapacityTotalSingleTube_btuHOUR;
        internal double CapacitySensibleSingleTube_btuHOUR;
        internal double CapacityLatentSingleTube_btuHOUR;
        internal FinAndTubeCoilCircuitSolverResult SolverResult;
        internal double Airflow_acfm;
        #endregion fields

        #region methods

        public override string ToString()
        {
            return $"Circuit: {CircuitId}, System: {SystemId}";
        }

        #endregion methods
    }
}
