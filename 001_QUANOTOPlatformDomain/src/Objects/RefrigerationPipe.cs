using System;

namespace QUANOTO.Platform.Domain.Objects
{
    /// <summary>
    /// Represents the outputs of a individual refrigeration pipe size
    /// </summary>
    public class RefrigerationPipe
    {
        /// <summary>
        ///  Gets or sets unique GUID of the pipe to ensure for object reference safety
        /// </summary>
        public Guid Guid { get; set; } = Guid.NewGuid();

        /// <summary>
        /// The input pipe size
        /// </summary>
        [Newtonsoft.Json.JsonIgnore]
        internal RefrigerationPipeSize Size;

        /// <summary>
        /// Heating version of this pipe, only used when lines can be reversed
        /// </summary>
        public RefrigerationPipe Heating { get; internal set; } = null;

        /// <summary>
        /// The public constructor leaves Size null and gets a fresh Guid from the initializer.
        /// </summary>
        public RefrigerationPipe() { }
        /// <summary>
        /// This copy constructor needs other.Size to be non-null, since it builds a new
        /// RefrigerationPipeSize from it.
        /// </summary>
        internal RefrigerationPipe(RefrigerationPipe other)
        {
            // Size and Heating are copied into new objects, so rounding or editing the copy does
            // not touch the source.
            Size = new RefrigerationPipeSize(other.Size);
            // The heating pipe is copied recursively, and a null Heating stays null.
            Heating = other.Heating == null ? null : new RefrigerationPipe(other.Heating);
            // The copy gets a new Guid from the property initializer rather than the source's
            // Guid, so the two stay distinct references.
            PipeOutsideDiameter = other.PipeOutsideDiameter;
            PipeInsideDiameter = other.PipeInsideDiameter;
            DesignCapacity = other.DesignCapacity;
            SaturatedEvaporatorTemperature = other.SaturatedEvaporatorTemperature;
            SaturatedCondenserTemperature = other.SaturatedCondenserTemperature;
            Superheat = other.Superheat;
            Subcool = other.Subcool;
            PipeLength = other.PipeLength;
            ElbowQuantity = other.ElbowQuantity;
            EquivalentLength = other.EquivalentLength;
            RefrigerantVelocity_fpm = other.RefrigerantVelocity_fpm;
            TemperatureLoss = other.TemperatureLoss;
            PressureLoss_psi = other.PressureLoss_psi;
            MinimumPdForOilReturn = other.MinimumPdForOilReturn;
            MinimumSubcoolingForVerticalLift = other.MinimumSubcoolingForVerticalLift;
            MinimumSubcoolingPerFoot = other.MinimumSubcoolingPerFoot;
            MinimumCapcityForOilReturn = other.MinimumCapcityForOilReturn;
            MinimumVelocity_fpm = other.MinimumVelocity_fpm;
            SuctionLineTrapQuantity = other.SuctionLineTrapQuantity;
            IsValid = other.IsValid;
        }

        /// <summary>
        /// Get or sets the Outside Diameter of the tube in inches
        /// </summary>
        public double PipeOutsideDiameter { get; set; }

        /// <summary>
        /// Get or sets the Inside Diameter of the tube in inches
        /// </summary>
        public double PipeInsideDiameter { get; set; }

        /// <summary>
        /// Get or sets the Input capacity of the loop
        /// </summary>
        public double DesignCapacity { get; set; }

        /// <summary>
        /// Get or sets the Input Saturated Evaporator Temperature
        /// </summary>
        public double SaturatedEvaporatorTemperature { get; set; }

        /// <summary>
        /// Get or sets the Input Saturated Condenser Temperature
        /// </summary>
        public double SaturatedCondenserTemperature { get; set; }

        /// <summary>
        /// Get or sets the input Superheat
        /// </summary>
        public double Superheat { get; set; }

        /// <summary>
        /// Get or sets the input Subcool
        /// </summary>
        public double Subcool { get; set; }

        /// <summary>
        /// Get or sets the input Pipe Length
        /// </summary>
        public double PipeLength { get; set; }

        /// <summary>
        /// Get or sets the input Elbow Quantity
        /// </summary>
        public double ElbowQuantity { get; set; }

        /// <summary>
        /// Get or sets the input Elbow Equivalent Length
        /// </summary>
        public double EquivalentLength { get; set; }

        /// <summary>
        /// Get or sets the Refrigerant Velocity of the output
        /// </summary>
        public double RefrigerantVelocity_fpm { get; set; }

        /// <summary>
        /// Get or sets the Temperature Loss of the output loop
        /// </summary>
        public double TemperatureLoss { get; set; }

        /// <summary>
        /// Get or sets the Pressure Loss of the output loop
        /// </summary>
        public double PressureLoss_psi { get; set; }

        /// <summary>
        /// Gets or sets the Minimum Pressure Drop needed for Oil Return
        /// </summary>
        public double MinimumPdForOilReturn { get; set; }

        /// <summary>
        /// Gets or sets the Minimum Subcooling for Vertical Lift.
        /// </summary>
        public double MinimumSubcoolingForVerticalLift { get; set; }

        /// <summary>
        /// Gets or sets the Subcoolling Per Foot for this Pipe.
        /// </summary>
        public double MinimumSubcoolingPerFoot { get; set; }

        /// <summary>
        /// Gets or sets the Minimum Capcity for Oil Return
        /// </summary>
        public double MinimumCapcityForOilReturn { get; set; }

        /// <summary>
        /// Gets or sets the Minimum Velocity of this Pipe.
        /// </summary>
        public double MinimumVelocity_fpm { get; set; }

        /// <summary>
        /// Gets or sets the Suction Line Trap Quantity
        /// </summary>
        public int SuctionLineTrapQuantity { get; set; }

        /// <summary>
        /// Gets a value indicating whether or not the pipes generated are valid
        /// </summary>
        [Newtonsoft.Json.JsonIgnore]
        internal bool IsValid { get; set; }

        /// <summary>
        /// Rounds the output values
        /// </summary>
        internal void RoundValues()
        {
            // Diameters keep 3 decimals and most other values 1 or 2. Velocities round to whole
            // fpm, so 812.6 fpm becomes 813. Math.Round uses banker's rounding, so 2.25 at one
            // decimal becomes 2.2.
            PipeOutsideDiameter = Math.Round(PipeOutsideDiameter, 3);
            PipeInsideDiameter = Math.Round(PipeInsideDiameter, 3);
            DesignCapacity = Math.Round(DesignCapacity, 2);
            SaturatedEvaporatorTemperature = Math.Round(SaturatedEvaporatorTemperature, 2);
            SaturatedCondenserTemperature = Math.Round(SaturatedCondenserTemperature, 2);
            Superheat = Math.Round(Superheat, 1);
            Subcool = Math.Round(Subcool, 1);
            PipeLength = Math.Round(PipeLength, 1);
            EquivalentLength = Math.Round(EquivalentLength, 1);
            RefrigerantVelocity_fpm = Math.Round(RefrigerantVelocity_fpm);
            TemperatureLoss = Math.Round(TemperatureLoss, 1);
            PressureLoss_psi = Math.Round(PressureLoss_psi, 2);
            MinimumPdForOilReturn = Math.Round(MinimumPdForOilReturn, 2);
            MinimumSubcoolingForVerticalLift = Math.Round(MinimumSubcoolingForVerticalLift, 1);
            MinimumSubcoolingPerFoot = Math.Round(MinimumSubcoolingPerFoot, 1);
            MinimumCapcityForOilReturn = Math.Round(MinimumCapcityForOilReturn, 2);
            // ElbowQuantity and SuctionLineTrapQuantity are left unrounded.
            MinimumVelocity_fpm = Math.Round(MinimumVelocity_fpm);
            // A reversible pipe rounds its heating variant too, so both directions report the same
            // precision.
            if (Heating != null) { Heating.RoundValues(); }
        }

        /// <summary>
        /// Returns a String that represents the current object.
        /// Here overridden to generically return the OD, temperature loss (ΔT), and velocity values.
        /// </summary>
        /// <returns>A String that represents the current object.</returns>
        public override string ToString()
        {
            // The format shows up to 3 decimals of OD with no trailing zeros, so 0.875 prints as
            // "0.875" and 1.0 as "1".
            return $"OD: {PipeOutsideDiameter:0.###} in, ΔT: {TemperatureLoss:f1} d°F, Velocity: {RefrigerantVelocity_fpm:f1} fpm";
        }
    }
}
