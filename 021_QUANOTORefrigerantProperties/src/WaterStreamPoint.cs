/*
 * Holds one state point of a liquid stream as plain settable values: fluid type, concentration,
 * flow rate, temperature and pressure. Fluid properties are not stored; FluidProperties builds
 * them on each read by passing pressure and temperature to FluidPoint.Create. Two points with the
 * same type and concentration can be added to mix them, which gives the summed flow and a
 * flow-weighted temperature. Clone returns a memberwise copy.
 */
using QUANOTO.Calculations.Domain.Objects.Fluids;
using System;

namespace QUANOTO.RefrigerantProperties
{
    public class WaterStreamPoint : ICloneable
    {
        #region Constructor
        /// <summary>
        /// Unset temperature, flow and concentration start as NaN, so they carry NaN through later
        /// arithmetic; pressure starts at 14.7.
        /// </summary>
        public WaterStreamPoint()
        {
            this.FluidTemperature = double.NaN;
            this.FluidFlowRate = double.NaN;
            this.FluidPressure = 14.7d;
            this.FluidType = QUANOTO.Calculations.Domain.Objects.Fluids.WaterType.Unassigned;
            this.FluidConcentration = double.NaN;
        }
        /// <summary>
        /// Applies the same defaults first, then overwrites all but pressure, which keeps 14.7.
        /// </summary>
        public WaterStreamPoint(WaterType myFluid, double myFluidConcentration, double myFlowRate, double myTemperature)
        {
            this.FluidTemperature = double.NaN;
            this.FluidFlowRate = double.NaN;
            this.FluidPressure = 14.7;
            this.FluidType = QUANOTO.Calculations.Domain.Objects.Fluids.WaterType.Unassigned;
            this.FluidConcentration = double.NaN;

            this.FluidType = myFluid;
            this.FluidTemperature = myTemperature;
            this.FluidFlowRate = myFlowRate;
            this.FluidConcentration = myFluidConcentration;
        }
        #endregion
        #region Public Properties
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private double _FluidTemperature;
        public double FluidTemperature
        {
            get { return this._FluidTemperature; }
            set { this._FluidTemperature = value; }
        }
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private double _FluidFlowRate;
        public double FluidFlowRate
        {
            get { return this._FluidFlowRate; }
            set { this._FluidFlowRate = value; }
        }
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private double _FluidPressure;
        public double FluidPressure
        {
            get { return this._FluidPressure; }
            set { this._FluidPressure = value; }
        }
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private WaterType _FluidType;
        public WaterType FluidType
        {
            get { return this._FluidType; }
            set { this._FluidType = value; }
        }
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private double _FluidConcentration;
        public double FluidConcentration
        {
            get { return this._FluidConcentration; }
            set { this._FluidConcentration = value; }
        }
        /// <summary>
        /// Rebuilt from the current fields on every read, so later changes to temperature or
        /// pressure show up in the next result.
        /// </summary>
        public FluidPoint FluidProperties
        {
            get
            {
                return FluidPoint.Create(this.FluidType, this.FluidConcentration, FluidPointInputOption.PressureAndTemperature, this.FluidPressure, this.FluidTemperature);
                
            }
        }
        #endregion
        #region Operators
        /// <summary>
        /// Pressure is not taken from either input; the sum keeps the default 14.7.
        /// </summary>
        public static WaterStreamPoint operator +(WaterStreamPoint x1, WaterStreamPoint x2)
        {
            if (x1.FluidType != x2.FluidType) throw new ArgumentException("Two fluids are not of the same type");
            // Concentrations are compared exactly, so if both are NaN they never match and this
            // throws.
            if (x1.FluidConcentration != x2.FluidConcentration) throw new ArgumentException("Two fluids are not of the same concentration");
            // The zero flow and temperature are overwritten on the next two lines.
            WaterStreamPoint ls = new WaterStreamPoint(x1.FluidType, x1.FluidConcentration, 0, 0);
            ls.FluidFlowRate = x1.FluidFlowRate + x2.FluidFlowRate;
            // Example: flow 2 at 40 plus flow 3 at 60 gives (80 + 180) / 5 = 52. If the flows sum
            // to zero, the division gives NaN or infinity rather than throwing.
            ls.FluidTemperature = ((x1.FluidTemperature * x1.FluidFlowRate) + (x2.FluidTemperature * x2.FluidFlowRate)) / (x1.FluidFlowRate + x2.FluidFlowRate);
            return ls;
        }
        #endregion
        /// <summary>
        /// Each field of the copy can then be set without changing the original.
        /// </summary>
        public object Clone()
        {
            return this.MemberwiseClone();
        }
    }
}
