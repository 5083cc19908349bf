/*
 * Carries a STAR Plenum report: order header and details, detail tables for job, operating
 * conditions, performance, specification, motor and max static pressure, and sound power rows. It
 * also has fan type flags and three image paths.
 */
using System.Collections.Generic;

namespace QUANOTO.Engine.Report.DataService.Model;
public class STARPlenumModel : QuanotoBaseReportModel
{
    public OrderHeaderORGRBB OrderHeader { get; set; }
    public IEnumerable<OrderDetailORGRBB> OrderDetails { get; set; }
    /// <summary>
    /// Every table list is created empty by its initializer, so a renderer can enumerate one that
    /// was never filled without a null check.
    /// </summary>
    public List<STARPlenumDetail> JobInformation { get; set; } = new List<STARPlenumDetail>();
    public List<STARPlenumDetail> OperatingConditions { get; set; } = new List<STARPlenumDetail>();
    public List<STARPlenumDetail> Performance { get; set; } = new List<STARPlenumDetail>();
    public List<STARPlenumDetail> Specification { get; set; } = new List<STARPlenumDetail>();
    public List<STARPlenumDetail> MotorSelection { get; set; } = new List<STARPlenumDetail>();
    public List<FanSoundPower> FanSoundPowers { get; set; } = new List<FanSoundPower>();
    public List<STARPlenumDetail> MaxSPTable { get; set; } = new List<STARPlenumDetail>();
    public bool? isPump { get; set; }
    public string MaxDuctSP { get; set; }
    public string AWeighted { get; set; }
    public string CurrentFan { get; set; }
    public string SupplyImgPath { get; set; }
    public string ReturnImgPath { get; set; }
    public string ExhaustImgPath { get; set; }


    public STARPlenumModel() : base("STAR Plenum")
    {

    }
}
