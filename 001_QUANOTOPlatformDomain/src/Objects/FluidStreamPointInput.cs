/*
 * Pairs a flow rate in gpm and in lbm/hr with a FluidPointInput; the internal temperature,
 * pressure, concentration and type read straight through to FluidPoint. After the parameterless
 * constructor FluidPoint is null, so those reads throw NullReferenceException until it is set.
 */
using System;
using System.ComponentModel.DataAnnotations;
using QUANOTO.Platform.Domain.Enum;

namespace QUANOTO.Platform.Domain.Objects;

public class FluidStreamPointInput
{
    /// <summary>
    /// °F
    /// </summary>
    internal double Temperature => FluidPoint.Temperature;

    /// <summary>
    /// psig
    /// </summary>
    internal double Pressure => FluidPoint.Pressure;
    internal double VolumetricConcentration => FluidPoint.VolumetricConcentration;
    internal FluidType FluidType => FluidPoint.FluidType;

    /// <summary>
    /// gpm
    /// </summary>
    public double VolumetricFlowRate { get; set; }

    /// <summary>
    /// lbm/hr
    /// </summary>
    public double MassFlowRate { get; set; }
    public FluidPointInput FluidPoint { get; set; }

    public FluidStreamPointInput() { }

    public FluidStreamPointInput(double volumetricFlowRate, double temperature, double volumetricConcentration, FluidType fluidType)
    {
        VolumetricFlowRate = volumetricFlowRate;
        // Builds a new point with pressure fixed at 30; MassFlowRate is not set here and stays 0.
        FluidPoint = new FluidPointInput
        {
            Pressure = 30,
            FluidType = fluidType,
            Temperature = temperature,
            VolumetricConcentration = volumetricConcentration,
        };        
    }

    public override string ToString()
    {
        // A null FluidPoint interpolates as empty text, so this does not throw.
        return $"{FluidPoint}, VolumetricFlowRate: {VolumetricFlowRate}, MassFlowRate: {MassFlowRate}";
    }
}
