/*
 * Models one pipe fitting or valve in a fluid stream. When the fitting has a flow coefficient Cv,
 * the pressure drop comes from Cv. Otherwise the drop comes from its equivalent length via
 * Darcy–Weisbach with a Colebrook–White friction factor. The leaving stream is then the entering
 * stream at the same temperature with that drop subtracted from its pressure. FluidStreamEntering
 * must be set before CalculatePerformance.
 */
using QUANOTO.Platform.Domain;
using QUANOTO.Platform.Domain.Enum;
using QUANOTO.Platform.Entity;
using PipingComponentDataRow = System.Object;
namespace QUANOTO.Platform.Performance;


internal class PipingComponent : ComponentOneFluidStream
{
    internal readonly double DiameterNominal_in;

    internal readonly double DiameterActual_in;

    internal readonly double Weight;

    internal readonly double WeightWater;

    internal readonly string Description;

    internal readonly double Cv;

    internal readonly double Le_in;

    internal readonly double Le_ft;

    internal readonly string ComponentType;

    internal readonly int PipingComponentID;

    internal readonly int Quantity;

    internal PipingComponent(PipingComponentDefinition data, double quantity)
    {
        Name = data.Name;

        DiameterNominal_in = data.DiameterNominal_in;
        DiameterActual_in = data.DiameterActual_in;

        Weight = data.Weight;
        WeightWater = data.WeightWater;

        // A missing Cv becomes 0, which sends CalculatePerformance down the equivalent-length
        // branch.
        Cv = data.CV ?? 0;

        Le_in = data.LE ?? 0;
        // Inches to feet, e.g. 24 in gives 2 ft.
        Le_ft = Le_in * (1.0 / 12.0);

        ComponentType = data.Type;

        PipingComponentID = data.Id;

        // Truncated toward zero, e.g. 2.7 becomes 2; here it is only reported in the output and
        // does not multiply the pressure drop.
        Quantity = (int)quantity;
    }

    internal override void CalculatePerformance(UnitOperationMode operatingMode)
    {
        if (Cv > 0)
        {
            // Drop grows with the square of flow, e.g. 20 gpm through Cv 10 gives 4 psi, about
            // 9.23 ft of head after the conversion below.
            PressureDrop_psi = Math.Pow(FluidStreamEntering.VolumetricFlowRateGallonsPerMinute / Cv, 2d);
            PressureDrop_ft = PressureDrop_psi * 2.3066588184540944;
        }
        else
        {
            const double MATERIAL_ROUGHNESS_COEFFICIENT = 0.000005;

            // Inside diameter from inches to feet, e.g. 12 in gives 1 ft.
            var dia = DiameterActual_in * 0.08333333333333333333333333333333;
            // Gallons per minute to cubic feet per second, using 0.13368 ft³ per gallon and 60 s
            // per minute.
            var vol = FluidStreamEntering.VolumetricFlowRateGallonsPerMinute * 0.13368055555555555 / 60;
            // Velocity is the volumetric flow over the flow area.
            var vel = vol / (Math.PI * dia * dia / 4);

            // The viscosity is in lbm/ft·h, so it is divided by 3600 to match the velocity in ft/s.
            var dPressure = FluidDynamics.CalculateDarcyFrictionFactor_ColebrookWhite(
                MATERIAL_ROUGHNESS_COEFFICIENT,
                dia,
                FluidDynamics.CalculateReynoldsNumberSinglePhase(
                    FluidStreamEntering.Density_lbmFT3,
                    vel,
                    dia,
                    FluidStreamEntering.Viscosity / 3600));

            // Darcy head is f·(L/D)·v²/2g with 2g = 64.348.
            var hLE_pipe = dPressure * (Le_ft / dia) * (Math.Pow(vel, 2) / 64.348);
            
            PressureDrop_ft = hLE_pipe;
            // Head in feet converted to psi for the pressure update.
            PressureDrop_psi = hLE_pipe * 0.4335274865964758;
        }

        // Only pressure changes; the copied temperature is passed back unchanged.
        FluidStreamLeaving = FluidStreamEntering.CopyOf();
        FluidStreamLeaving.UpdateConditions(
            FluidPointInputOption.Temperature,
            FluidStreamLeaving.Pressure - PressureDrop_psi,
            FluidStreamLeaving.Temperature);
    }

    /// <summary>
    /// Reports the entering flow and the drop for a single fitting, with Quantity alongside.
    /// </summary>
    internal PipingComponentOutput ConvertToOutput()
    {
        return new PipingComponentOutput
        {
            FlowRate_gpm = FluidStreamEntering.VolumetricFlowRateGallonsPerMinute,
            Name = Name,
            PressureDrop_psi = PressureDrop_psi,
            PressureDrop_ft = PressureDrop_ft,
            Quantity = Quantity
        };
    }
}
