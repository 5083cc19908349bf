/*
 * Computes the pressure drop across one piping item loaded from a database record, and the fluid
 * point that leaves it. When the record gives a positive Cv, the drop follows the flow-coefficient
 * rule. Otherwise it uses a friction form based on the item's equivalent length and actual
 * diameter. Either way, the leaving point is a copy of the entering point at lower pressure and
 * the same temperature.
 */
using QUANOTO.FeatureStrings;
using QUANOTO.Platform.Calculation.Fluid;
using QUANOTO.Platform.Calculation.Math;
using QUANOTO.Platform.DataAccess;
using QUANOTO.Platform.Domain;
using QUANOTO.Platform.Domain.Enum;
using QUANOTO.Platform.Domain.Objects;
using System;
using System.Collections.Generic;
using System.Linq;

namespace QUANOTO.Platform.Performance.Piping
{
    internal class PipingComponent : ComponentOneFluidStream
    {

        public double DiameterNominal { get; private set; } = 0;

        public double DiameterActual { get; private set; } = 0;

        public double Weight { get; private set; } = 0;

        public double WeightWater { get; private set; } = 0;

        public string Description { get; internal set; }

        public double Cv_psi { get; internal set; } = 0;

        public double Le_in { get; internal set; } = 0;

        public string ComponentType { get; private set; }

        public long PipingComponentID { get; private set; } = 0;

        public PipingComponent()
        {
        }

        public PipingComponent(Entity.PipingComponent data, double quantity)
        {
            Load(data, quantity);
        }

        /// <summary>
        /// FluidStreamEntering must be set first, because both branches read its flow rate. With
        /// Cv_psi at zero or below, the else branch runs: gallons per minute times cubic feet per
        /// gallon over 60 gives cubic feet per second, and dividing by the cross-sectional area
        /// gives velocity in ft/s. Friction factor times (Le/D) times v² over 2g then gives head in
        /// feet, which is converted to psi.
        /// </summary>
        public override void CalculatePerformance(UnitOperationMode operatingMode)
        {
            //Calculate velocity.
            //Determine C for specific component - data comes from Db.
            //C = volume / time
            //     V | Gallons per minute
            // Velocity = ------------------ * Specific Volume
            //             Area | Square inches
            //Calculret Re
            //Calculate friction factor
            //Calculate delta p equivalent pipe length

            //Get CV
            if (Cv_psi > 0)
            {
                // Flow-coefficient rule in psi, then converted to feet with the same psi-to-feet
                // factor used elsewhere in this code. For example, 20 gpm with Cv 10 gives
                // (20/10)^2 = 4 psi, about 9.23 ft.
                PressureDropFluidSide_psi = Math.Pow(FluidStreamEntering.VolumetricFlowRateGallonsPerMinute / Cv_psi, 2);
                PressureDropFluidSide_ft = PressureDropFluidSide_psi * 2.3066588184540944;
            }
            else //Calc when not CV is not given
            {
                //diameter to foot
                var diameter_ft = DiameterActual * 0.08333333333333333;

                //cross sectional area in square feet
                var crossSectionalArea_ft = Math.PI * Math.Pow(diameter_ft, 2) / 4;

                //volume flow rate gallons per min to feet per second
                var volumeFlowRate = FluidStreamEntering.VolumetricFlowRateGallonsPerMinute * 0.13368055555555555 / 60;

                //reynolds number
                var reynoldsNumber = HeatTransfer.ReynoldsNumber(FluidStreamEntering.MassFlowRatePoundsPerHour, DiameterActual * 0.08333333333333333, crossSectionalArea_ft, FluidStreamEntering.Viscosity);

                //friction factor
                var frictionFactor = HeatTransfer.FrictionFactor(reynoldsNumber, DiameterActual * 0.08333333333333333);

                //g constant 
                var gConstant = 32.174;

                //pressure drop in foot
                PressureDropFluidSide_ft = frictionFactor * (Le_in * 0.08333333333333333 / diameter_ft) * (Math.Pow(volumeFlowRate / crossSectionalArea_ft, 2) / (2 * gConstant));

                //pressure in psi
                PressureDropFluidSide_psi = PressureDropFluidSide_ft * 0.4335274865964758;
            }
            FluidStreamLeaving = FluidStreamEntering.CopyOf();
            // Only the pressure changes; the temperature is passed back unchanged, and working on
            // a copy leaves the entering point untouched for whoever supplied it.
            FluidStreamLeaving.UpdateConditions(FluidPointInputOption.PressureAndTemperature, FluidStreamLeaving.Pressure - PressureDropFluidSide_psi, FluidStreamLeaving.Temperature);

        }
        public override List<ValidationResult> RunPostComponentPerformanceValidation(FeatureString fs, PerformanceDAO dao)
        {
            return new List<ValidationResult>();
        }
        public override List<ValidationResult> RunPrePerformanceValidation(FeatureString fs, PerformanceDAO dao)
        {
            return new List<ValidationResult>();
        }



        /// <summary>
        /// Nullable numeric columns fall back to zero, so a record with no CV takes the friction
        /// branch of CalculatePerformance.
        /// </summary>
        private void Load(Entity.PipingComponent data, double quantity)
        {
            Name = data.ComponentName;
            DiameterNominal = data.DiameterNominal.GetValueOrDefault(0);
            DiameterActual = data.DiameterActual.GetValueOrDefault(0);
            Weight = data.Weight.GetValueOrDefault(0);
            WeightWater = data.WeightWater.GetValueOrDefault(0);
            Cv_psi = data.CV.GetValueOrDefault(0);
            Le_in = data.LE.GetValueOrDefault(0);
            ComponentType = data.ComponentType;
            PipingComponentID = data.Id;
        }
    }
}
