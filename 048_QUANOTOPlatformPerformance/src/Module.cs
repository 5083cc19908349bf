using QUANOTO.FeatureStrings;
using QUANOTO.Platform.Domain;
using QUANOTO.Platform.Domain.Enum;
using QUANOTO.Platform.Domain.Objects;
using QUANOTO.Platform.DataAccess;
using QUANOTO.Platform.Entity;

namespace QUANOTO.Platform.Performance;

/// <summary>
/// Superclass of all performance modules.
/// </summary>
internal abstract class Module
{
    internal readonly UnitPerformanceMode Mode;
    internal readonly PerformanceConfiguration Config;
    internal readonly string Name;
    internal readonly ModuleID Id;
    internal readonly ModuleTypeEnum Type;

    internal List<ModuleConnection> Connections = [];
    /// <summary>
    /// A new filtered list is built on every access, so adding to it does not change Connections.
    /// </summary>
    internal List<ModuleConnection> EnteringConnections => Connections.Where(c => c.IsEntering).ToList();
    internal List<ModuleConnection> LeavingConnections => Connections.Where(c => c.IsLeaving).ToList();

    internal UnitOperationMode OperatingMode = UnitOperationMode.None;
    internal string? FeatureString;
    internal ModuleFlag Flags;

    protected Module(UnitPerformanceMode mode, ModuleID id, ModuleTypeEnum type, string name)
    {
        Mode = mode;
        // The configuration is taken once, when the module is built, from the unit performance
        // mode.
        Config = mode.Configuration;
        Id = id;
        Type = type;
        Name = name;
    }

    // --------------------------------------------------------------------
    // Calculation
    // --------------------------------------------------------------------

    // This must be overridden, but has to be overridden individually to pass required parameters.
    internal virtual void CalculatePerformance(UnitOperationMode mode, FeatureString fs, PerformanceDAO dao)
    {
        OperatingMode = mode;
    }

    // --------------------------------------------------------------------
    // Validation
    // --------------------------------------------------------------------

    internal virtual List<ValidationResult> RunPrePerformanceValidation(FeatureString fs, PerformanceDAO dao)
    {
        return [];
    }

    internal virtual List<ValidationResult> RunPostPerformanceValidation(FeatureString fs, PerformanceDAO dao)
    {
        return [];
    }

    // ----------------------------------
    // Output.
    // ----------------------------------

    /// <summary>
    /// This needs to be overridden with the correct return type, and it must be accessible from the UnitOutput class.
    /// </summary>
    /// <returns>ModuleOutput</returns>
    internal abstract ModuleOutput GetOutput();

    /// <summary>
    /// Converts a module for the Platform API.
    /// </summary>
    internal T ConvertToOutput<T>() where T : ModuleOutput, new()
    {
        T output = new T();

        output.FeatureString = FeatureString;
        output.ModuleTypeIdentifier = Type;
        // Connections are written out in list order, so each module's constructor order sets the
        // output order.
        output.ModuleConnections = Connections.Select(c => c.ConvertToOutput()).ToList();
        output.ModuleName = Name;

        return output;
    }

    /// <summary>
    /// Loads the module operating conditions.
    /// </summary>
    internal virtual void LoadOperatingConditions(ModuleOperatingConditions oc)
    {

    }

    /// <summary>
    /// Updates the module from the operating conditions.
    /// </summary>
    internal virtual void UpdateOperatingConditions(OperatingCondition oc)
    {

    }

    public override string ToString()
    {
        return $"{Name}, OperatingMode: {OperatingMode}";
    }
}
