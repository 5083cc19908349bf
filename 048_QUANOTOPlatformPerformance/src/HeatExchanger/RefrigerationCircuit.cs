using QUANOTO.Platform.Domain;
using QUANOTO.Platform.Performance.Refrigeration;

namespace QUANOTO.Platform.Performance.HeatExchanger
{
    /// <summary>
    /// Holds one refrigerant circuit's entering and leaving states and its capacity results; the
    /// heat exchanger models overwrite the capacities on every calculation.
    /// </summary>
    internal class RefrigerationCircuit : IComponentRefrigeration
    {
        /// <summary>
        /// The enthalpy of a single tube of this circuit's Capacity in Btu per hour.
        /// </summary>
        internal double CapacityTotalSingleTube_btuHOUR;

        /// <summary>
        /// The enthalpy of a single tube of this circuit's Sensible Capacity in Btu per hour.
        /// </summary>
        internal double CapacitySensibleSingleTube_btuHOUR;

        /// <summary>
        /// The enthalpy of a single tube of this circuit's Latent Capacity in Btu per hour.
        /// </summary>
        internal double CapacityLatentSingleTube_btuHOUR;

        #region Properties

        /// <summary>
        /// Whether or not this circuit is enabled or disabled.
        /// </summary>
        internal bool IsSystemOn { get; set; } = true;

        /// <summary>
        /// Name of the refrigeration stream
        /// </summary>
        internal string Name { get; set; }

        internal double CapacityTotal { get; set; }

        internal double CapacitySensible { get; set; }

        internal double CapacityLatent { get; set; }

        public RefrigerationConnection RefrigerantEnteringConnection { get; set; }
        public RefrigerationConnection RefrigerantLeavingConnection { get; set; }

        internal double Airflow { get; set; }

        /// <summary>
        /// RefrigerationSystemID, either System A1 or System A2.
        /// </summary>
        internal RefrigerationSystemID SystemID { get; set; }
        internal FinAndTubeCoilCircuitSolverResult SolverResult;

        #endregion

        /// <summary>
        /// Both connections are created up front so callers can set their stream points without
        /// null checks on the connection itself.
        /// </summary>
        internal RefrigerationCircuit()
        {
            RefrigerantEnteringConnection = new RefrigerationConnection();
            RefrigerantLeavingConnection = new RefrigerationConnection();
        }

        internal RefrigerationCircuit(string name) : this()
        {
            Name = name;
        }
        internal RefrigerationCircuit(string name, RefrigerationSystemID id) : this()
        {
            Name = name;
            SystemID = id;
        }

        /// <summary>
        /// Falls back to just the system ID when the name is blank or whitespace.
        /// </summary>
        public override string ToString()
        {
            if (!string.IsNullOrWhiteSpace(Name))
            {
                return $"Name: {Name}, {SystemID}";
            }
            else
            {
                return $"{SystemID}";
            }
        }
    }
}
