/*
 * Holds energy recovery report data. The capacity, effectiveness and ratio tables are read through
 * the performance table object.
 */
using QUANOTO.Ecat.Domain.Objects;
using QUANOTO.FeatureStrings;
using QUANOTO.Platform.Domain;
using QUANOTO.Platform.Domain.Enum;
using QUANOTO.Platform.Domain.Objects;
using QUANOTO.Platform.Services;
using Microsoft.Extensions.Configuration;
using System;
using System.Collections.Generic;
using System.Linq.Expressions;

namespace QUANOTO.Platform.Reporting;

#region Reporting Models
public class EnergyRecoveryRatingModel
{
    /// <summary>
    /// Starts empty rather than null.
    /// </summary>
    public string AhriNotice { get; set; } = String.Empty;
    public List<ReportGenericDetail2> Information { get; set; }
    public EnergyRecoveryRatingModeDetails Summer { get; set; }
    public EnergyRecoveryRatingModeDetails Winter { get; set; }
    public EnergyRecoveryPerformanceTableDetails PerformanceTable { get; set; }
    /// <summary>
    /// These three getters return null while PerformanceTable is unset, instead of throwing.
    /// </summary>
    public List<EnergyRecoveryPerformanceTableDetail> Capacity { get { return PerformanceTable?.Capacity; } }
    public List<EnergyRecoveryPerformanceTableDetail> Effectiveness { get { return PerformanceTable?.Effectiveness; } }
    public List<EnergyRecoveryPerformanceTableDetail> Ratio { get { return PerformanceTable?.Ratio; } }
    public string WarningNote { get; set; }
}
#endregion
