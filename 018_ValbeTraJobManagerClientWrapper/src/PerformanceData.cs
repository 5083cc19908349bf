/*
 * Defines the records that hold performance data. Several section records add nothing of their own
 * and only bind ComponentSection to a section interface. AHU holds weight, location and a list of
 * component sections, and PerformanceData is the root record with a unit system and one AHU.
 */
using System.Collections.Generic;
using ValbeTra.Interface;

namespace ValbeTra.JobManagerClientWrapper;
// Wrapper for HeatWheelSection
public record HeatWheelSection : ComponentSection, IHeatWheelSection
{
}

// Wrapper for RecuperatorSection
public record RecuperatorSection : ComponentSection, IRecuperatorSection
{
}

// Wrapper for HeatpipeSection
public record HeatpipeSection : ComponentSection, IHeatpipeSection
{
}

// Wrapper for HorseshoeHeatpipeSection
public record HorseshoeHeatpipeSection : ComponentSection, IHorseshoeHeatpipeSection
{
}

// Wrapper for EvaporativeCoolerSection
public record EvaporativeCoolerSection : ComponentSection, IEvaporativeCoolerSection
{
}

// Wrapper for ExtendedBaseFrameSection
public record ExtendedBaseFrameSection : ComponentSection, IExtendedBaseFrameSection
{
}

// Wrapper for HybridSection
public record HybridSection : ComponentSection, IHybridSection
{
}


public record class AHU : IAHU
{
    public double Weight { get; set; }

    public EUnitLocation UnitLocation { get; set; }

    /// <summary>
    /// Starts as an empty list, so sections can be added without first assigning one.
    /// </summary>
    public IList<IComponentSection> ComponentSections { get; set; } = new List<IComponentSection>();
}

public record PerformanceData : IPerformanceData
{
    public PerformanceData()
    {
        // SI stays the unit system unless a caller sets another after construction.
        UnitSystem = EUnitSystem.EUS_Si;

        Ahu = new AHU();
    }

    public EUnitSystem UnitSystem { get; set; }

    public IAHU Ahu { get; set; } = new AHU();

}
