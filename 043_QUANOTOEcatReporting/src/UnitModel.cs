/*
 * Report model for one order detail line. It exposes the parent header, the line itself, optional
 * option, terminal and component lists, and equipment flags that read straight from the detail.
 */
using System.Collections.Generic;

namespace QUANOTO.Ecat.Reporting;

public class UnitModel : BaseReportModel
{
    /// <summary>
    /// Reads Parent on every access, so it follows any later change to OrderDetail.
    /// </summary>
    public OrderHeaderModel OrderHeader => OrderDetail.Parent;
    public OrderDetailModel OrderDetail { get; set; }

    /// <summary>
    /// These lists are nullable and start null; they get content only when callers assign them.
    /// </summary>
    public List<UnitFeatureOptionDetail>? BaseOptions { get; set; }
    public List<UnitFeatureOptionDetail>? FeatureOptions { get; set; }

    public List<ControlTerminalDetail>? UnitControlTerminals { get; set; }
    public List<ControlTerminalDetail>? VfdControlTerminals { get; set; }

    public List<ControllerComponentDetail>? ControllerComponents { get; set; }

    /// <summary>
    /// Each flag reads OrderDetail at access time instead of storing a copy.
    /// </summary>
    public bool HasAirSourceHeatPump => OrderDetail.HasAirSourceHeatPump;
    public bool HasEnergyRecovery => OrderDetail.HasEnergyRecovery;
    public bool HasElectricPreheat => OrderDetail.HasElectricPreheat;
    public bool HasWaterCooledCondenser => OrderDetail.HasWaterCooledCondenser;
    public bool HasChilledWaterCoil => OrderDetail.HasChilledWaterCoil;
    public bool HasWatersideEconomizer => OrderDetail.HasWatersideEconomizer;
    public bool HasDxCoil => OrderDetail.HasDxCoil;
    public bool HasReheat => OrderDetail.HasReheat;
    public bool HasNoCooling => OrderDetail.HasNoCooling;
    public bool HasSpa => OrderDetail.HasSpa;
    public bool IsCondensingUnit => OrderDetail.IsCondensingUnit;

    public UnitModel() : base()
    {
        OrderDetail = new();
    }

    /// <summary>
    /// Builds the base model from the line's parent header, the same header that OrderHeader
    /// returns later.
    /// </summary>
    public UnitModel(OrderDetailModel od) : base(od.Parent)
    {
        OrderDetail = od;
    }
}
