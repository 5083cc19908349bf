/*
 * Holds heat pump table data for a unit. Header and HasEnergyRecovery forward to the attached
 * UnitModel.
 */
using QUANOTO.Platform.Domain.Objects;
using System.Collections.Generic;

namespace QUANOTO.Platform.Reporting;

#region Reporting Models
public class HeatPumpTableModel
{
    public UnitModel Unit { get; set; }
    /// <summary>
    /// Throws if Unit is set to null.
    /// </summary>
    public ReportHeaderDetail Header { get { return Unit.Header; } }
    public List<HeatPumpTableDetail> Units { get; set; }
    public List<HeatPumpTableDetail> Table { get; set; }
    public List<NoteDetail> FailureNotes { get; set; }
    public bool HasEnergyRecovery { get { return Unit.HasEnergyRecovery; } }

    /// <summary>
    /// Attaches an empty UnitModel so the forwarding getters have an object to read.
    /// </summary>
    public HeatPumpTableModel()
    {
        Unit = new UnitModel();
    }
}
#endregion
