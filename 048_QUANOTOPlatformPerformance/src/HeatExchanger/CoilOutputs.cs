using QUANOTO.Platform.Calculation.Fluid;

namespace QUANOTO.Platform.Performance.HeatExchanger
{
    /// <summary>
    /// This object holds the results on the main HX model:
    /// Capacity, Outlet Air, Outlet Refrigerant, Pressure Losses
    /// </summary>
    internal class CoilOutputs
    {
        /// <summary>
        /// Total Heat Exchanger Capacity from the main performance model.
        /// </summary>
        internal double Capacity;
        /// <summary>
        /// This expects CapacityPerCir for the same condition as this
        /// set of outputs will be used for.
        /// This will be used in the calculation to calculate outlet
        /// values per circuit.
        /// </summary>
        internal double[] CapacityPerCircuit = new double[3];
        /// <summary>
        /// Water/Glycol side Leaving Temperture.
        /// </summary>
        internal double LeavingFluidTemp;
        /// <summary>
        /// Individual circuit pressure drop values for refrigerant. 
        /// Total pressure drop can be obtained by finding the minimum value
        /// in this array.
        /// </summary>
        internal double[] PressureLoss_ref = new double[3];
        /// <summary>
        /// Water/Glycol side pressure drop values.
        /// </summary>
        internal double PressureLoss_fluid;
        /// <summary>
        /// Refrigerant Outlet States for all circuits.
        /// </summary>
        internal FluidPoint[] RefrigerantOutlet = new FluidPoint[3];
        /// <summary>
        /// Outlet Mass Flow of Refrigerant Per Circuit.
        /// </summary>
        internal double[] mdot_ref = new double[3];
        /// <summary>
        /// Number of Tubes per row.
        /// </summary>
        internal int N_tubes;
        /// <summary>
        /// Saturation temperature in °F.
        /// </summary>
        internal double SaturationTemp_F;

    }//end class CoilOutputs

}//end namespace
