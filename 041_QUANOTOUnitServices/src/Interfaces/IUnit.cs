using QUANOTO.FeatureStrings;
using QUANOTO.Platform.Domain.Objects;
using QUANOTO.Unit.Services.Enums;
using System.Collections.Generic;

namespace QUANOTO.Unit.Services.Interfaces;

/// <summary>
/// Abstraction of a unit. Pretty thin. Just providers our minimal requirements to allow us to perform common actions (engines)
/// </summary>
public interface IUnit {
    /// <summary>
    /// Minimal members the engines rely on.
    /// </summary>
    public long Id { get; set; }
    /// <summary>
    /// Read-only here; FsValues and OperatingConditions can be replaced through the interface.
    /// </summary>
    public FeatureString FeatureString { get; }
    public FeatureStringInfo FsInfo { get; }
    public FeatureStringValues FsValues { get; set; }
    public FeatureStringType FsType { get; }
    public List<OperatingCondition> OperatingConditions { get; set; }
}
