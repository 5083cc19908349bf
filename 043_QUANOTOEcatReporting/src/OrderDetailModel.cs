/*
 * Turns one stored order line into the row model that the order reports bind to. The constructor
 * copies identifiers, quantity and prices from the OrderDetail, then sorts the line by its type
 * text. Custom, adder, RALRITO, accessory and curb lines stop there, while any other line gets a
 * FeatureString parsed from its product description. Lines that also carry performance values are
 * then flagged from the feature options, given a Kind label, linked to a split partner by GUID,
 * and given fan details plus a formatted supply fan summary. The sub-report properties build a new
 * report source on every read.
 */
using Telerik.Reporting;
using QUANOTO.DataAccess.Models;
using QUANOTO.Ecat.Domain.Enums;
using QUANOTO.Ecat.Domain.Objects;
using FanOutputData = QUANOTO.Ecat.SystemPerformance.FanOutputData;
using QUANOTO.FeatureStrings;
using QUANOTO.Platform.Domain.Enum;
using QUANOTO.Platform.Domain.Objects;
using QUANOTO.UnitControls;
using QUANOTO.DataAccess.Models.Domain;
using System.Diagnostics.CodeAnalysis;
using System.Diagnostics;

using Static = QUANOTO.Ecat.Reporting.ReportingService;
using System.Linq;
using QUANOTO.Ecat.Reporting;
using QUANOTO.Unit.Services;

namespace QUANOTO.Ecat.Reporting
{
  /// <summary>
  /// Built either empty, for binding, or from an OrderDetail by the internal constructor. All the
  /// readonly flags, fans and performance values can only be set during that constructor.
  /// </summary>
  public class OrderDetailModel
  {
    internal readonly OrderDetail OrderDetail;
    /// <summary>
    /// Null for every line that returns before the CreateFs call, so code reading it must check
    /// IsUnit first, as ToString does.
    /// </summary>
    internal readonly FeatureString FeatureString;

    internal FeatureString FeatureString2;

    internal OrderDetailModel SplitParent;
    internal OrderDetailModel SplitChild;

    internal readonly bool IsDxAirHandler;
    internal readonly bool IsCondensingUnit;

    internal readonly bool HasReturnAirFan;
    internal readonly bool HasExhaustAirFan;

    internal readonly bool HasAirSourceHeatPump;
    internal readonly bool HasChilledWaterCoil;
    internal readonly bool HasDxCoil;
    internal readonly bool HasElectricPreheat;
    internal readonly bool HasEnergyRecovery;
    internal readonly bool HasNoCooling;
    internal readonly bool HasReheat;
    internal readonly bool HasSupplyFanVfd;
    internal readonly bool HasWaterCooledCondenser;
    internal readonly bool HasWatersideEconomizer;
    internal readonly bool HasWaterSourceHeatPump;

    internal readonly PerformanceValues PerformanceValues;

    internal UnitControlsDetails Controls;
    internal UnitDetails UnitDetails;

    internal readonly UnitFanDetail SupplyFan;
    internal readonly UnitFanDetail ReturnFan;
    internal readonly UnitFanDetail ExhaustFan;


    internal Exception ExceptionFeatureOptions;
    internal Exception ExceptionFeatureOptionPricing;
    internal Exception ExceptionSplitLookup;
    internal UnitModel UnitModel;

    /// <summary>
    /// Stays Guid.Empty unless the split lookup in the constructor pairs this line with a partner
    /// line.
    /// </summary>
    internal readonly Guid GuidSplitAirHandler;
    internal readonly Guid GuidSplitCondensingUnit;
    
    public OrderHeaderModel Parent { get; set; }

    public bool IsUnit { get; private set; }

    public bool IsAccessory { get; private set; }

    public bool IsCurb { get; private set; }

    /// <summary>
    /// IsSplit and IsSplitParent both report only the air handler side, so a split condensing unit
    /// reads false for both.
    /// </summary>
    public bool IsSplit => this.IsSplitAirHandler;

    public bool IsSplitParent => this.IsSplitAirHandler;
    public bool IsSplitChild => this.IsSplitCondensingUnit;

    public bool IsSplitAirHandler { get; private set; }

    public bool IsSplitCondensingUnit { get; private set; }
    
    public string Kind { get; set; }

    public string Kind2 { get; set; }
    
    /// <summary>
    /// A Kind of "AHU" gives "AHU Tag", while a null or blank Kind gives plain "Tag".
    /// </summary>
    public string TagTitle => string.IsNullOrWhiteSpace(this.Kind) ? 
        "Tag" : this.Kind + " Tag";

    public string TagTitle2 => string.IsNullOrWhiteSpace(this.Kind2) ? 
        "Tag" : this.Kind2 + " Tag";

    public bool CanGetUnitRating { get; private set; }

    public bool HasSupplyAirFan { get; private set; }

    public bool HasSpa { get; set; }
    
    internal bool HasExceptionFeatureOptions => null != this.ExceptionFeatureOptions;
    internal bool HasExceptionFeatureOptionPricing => null != this.ExceptionFeatureOptionPricing;
    internal bool HasExceptionSplitLookup => null != this.ExceptionSplitLookup;
    
    /// <summary>
    /// True when any one of the three exception fields holds a value.
    /// </summary>
    internal bool HasException => this.HasExceptionFeatureOptions || this.HasExceptionFeatureOptionPricing || this.HasExceptionSplitLookup;
    
    
    
    internal int? AccessoryId { get; set; }

    public long Id { get; set; }
    public string GuidStr { get; set; }
    public Guid Guid { get; set; }

    string tag;
    /// <summary>
    /// The setter stores the FormatTag result, so the getter never returns more than 50 characters
    /// plus "...".
    /// </summary>
    public string Tag { get => this.tag; set => this.tag = FormatTag(value); }
    
    string tag2;
    public string Tag2 { get => this.tag2; set => this.tag2 = FormatTag(value); }
    public string Type { get; set; }
    public string PartNumber { get; set; }
    public string ProductDescription { get; set; }
    public string ProductDescription2 { get; set; }
    public int Altitude_ft { get; set; }
    public string SupplyFanData { get; set; }
    public string SupplyFanInformation { get; set; } = " ";
    public string ReturnFanData { get; set; }
    public string ExhaustFanData { get; set; }


    public string UnitSupplyFanAirflow { get; set; } = string.Empty;

    public string UnitSupplyFanExternalStaticPressure { get; set; } = string.Empty;

    public string UnitSupplyFanBand { get; set; } = string.Empty;

    public string UnitSupplyFanVfdHz { get; set; } = string.Empty;

    public DateTime? RequestedShipDateTime { get; set; }
    
    /// <summary>
    /// Yields an empty list when UnitDetails or its Spas is null, so report bindings never see
    /// null.
    /// </summary>
    public List<SpaDetail> SpecialPriceDetails => this.UnitDetails?.Spas ?? [];
    /// <summary>
    /// Puts each SPA's order form description on its own line, and gives a single space when there
    /// is no Spas list.
    /// </summary>
    public string SpecialPriceDetailsOrderForm => this.UnitDetails?.Spas is { } spas 
        ? string.Join(Static.NewLine, spas.Select(s => s.OrderFormDescription)) 
        : " ";
    public int Quantity { get; set; }
    public decimal Multiplier_fraction { get; set; } = decimal.One;
    public decimal Multiplier => this.Multiplier_fraction;
    /// <summary>
    /// For example, ListPrice 1000, Multiplier_fraction 0.45 and Quantity 2 give NetPrice 450 and
    /// ExtendedPrice 900.
    /// </summary>
    public decimal ExtendedPrice => this.NetPrice * this.Quantity;
    public decimal CustomerPrice { get; set; }
    public decimal ListPrice { get; set; }
    public decimal RepPrice { get; set; }
    public decimal SurchargePrice { get; set; }
    /// <summary>
    /// A zero quantity forces the net price to zero, whatever the list price.
    /// </summary>
    public decimal NetPrice => this.Quantity == 0 ? decimal.Zero : this.ListPrice * this.Multiplier_fraction;
    
    public decimal ListTotal { get; set; }
    public UnitTotalPricing TotalPricing { get; set; }
    /// <summary>
    /// Each read creates a fresh report source. Hiding it from the debugger keeps debugger views
    /// from building reports just to show the value.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public ReportSource SubReport => OrderFormDetailSubReport.CreateReportSource(this);

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public ReportSource Fs1SubReport => FeatureStringSubReport.CreateReportSource(this.FeatureString == null ? string.Empty : this.FeatureString.FullFeatureString);

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public ReportSource Fs2SubReport => FeatureStringSubReport.CreateReportSource(this.FeatureString2 == null ? string.Empty : this.FeatureString2.FullFeatureString);

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public ReportSource Fs1SubReportOrderForm => FeatureStringSubReport.CreateReportSourceForOrderForm(this.FeatureString == null ? string.Empty : this.FeatureString.FullFeatureString);

    public int RowNumber { get; set; } = -1;

    public OrderDetailModel()
    {
    }

    /// <summary>
    /// The steps run in a fixed order: type checks, feature string, performance values, flags,
    /// Kind, split pairing, fans, UnitDetails, then the supply fan summary. A step that returns
    /// early leaves every later field at its default.
    /// </summary>
    internal OrderDetailModel(OrderHeaderModel oh, OrderDetail od, int row = -1)
    {
      this.Parent = oh;
      this.OrderDetail = od;
      
      this.Id = od.Id;
      this.GuidStr = od.OrderDetailGUID;
      // Guid's string constructor throws on a null or malformed OrderDetailGUID, so a bad GUID
      // stops the whole line.
      this.Guid = new Guid(od.OrderDetailGUID);
      this.Quantity = od.OrdQty;
      this.ProductDescription = od.ProductDesc;
      this.Altitude_ft = (int) od.Altitude;
      this.PartNumber = od.PartNo ?? string.Empty;
      this.Tag = od.Tag;
      this.Multiplier_fraction = (decimal) od.Multiplier;
      this.CustomerPrice = od.CustPrice;
      this.ListPrice = od.ListPrice;
      this.RepPrice = od.RepPrice;
      this.SurchargePrice = od.SurchargePrice;
      this.ListTotal = od.ListTotal;
      this.RowNumber = row;

      this.Type = od.Unit_Type;

      if (od.Unit_ShipDate is { } requestedShipDateUnixTime_sec)
      {
        // The stored value is seconds since the Unix epoch. DateTimeOffset.DateTime returns its
        // UTC clock time with an unspecified Kind.
        this.RequestedShipDateTime = DateTimeOffset.FromUnixTimeSeconds(requestedShipDateUnixTime_sec).DateTime;
      }

      string type = this.Type;
      if (type != null)
      {
        // Custom, adder and RALRITO lines return here with IsUnit, IsAccessory and IsCurb all false,
        // and with no FeatureString.
        if (type.Equals("Custom Line Item", StringComparison.InvariantCultureIgnoreCase)
            || type.Equals("Adder", StringComparison.InvariantCultureIgnoreCase)
            || type.Equals("RALRITO", StringComparison.InvariantCultureIgnoreCase))
        {
          return;
        }

        if (type.Equals("Accessory", StringComparison.InvariantCultureIgnoreCase))
        {
          this.IsAccessory = true;
          return;
        }

        if (type.Equals("Curb", StringComparison.InvariantCultureIgnoreCase))
        {
          this.IsCurb = true;
          return;
        }
      }

      // CreateFs reports success as its return value and hands back the parsed FeatureString
      // through the out field.
      this.IsUnit = Static.CreateFs(od.ProductDesc, out this.FeatureString);
      
      // This check comes before the IsUnit check, so a line that fails to parse but has no
      // performance values returns quietly and does not throw.
      if (!od.UnitPerformanceValues.Any())
      {
        return;
      }
      
      if (!this.IsUnit)
      {
        throw new ReportException($"CreateInstance returned null for '{od.ProductDesc}'");
      }

      // HasDxCoil below reads this same option, so the two flags always agree.
      this.IsDxAirHandler = this.FeatureString.UnitOptions.Has_DXAirHandler;
      this.IsCondensingUnit = this.FeatureString.UnitOptions.Has_CondensingUnitOnly;

      this.HasAirSourceHeatPump = this.FeatureString.UnitOptions.Has_AirSourceHeatPump;
      this.HasChilledWaterCoil = this.FeatureString.UnitOptions.Has_ChilledWaterCoil;
      this.HasDxCoil = this.FeatureString.UnitOptions.Has_DXAirHandler;
      this.HasElectricPreheat = this.FeatureString.UnitOptions.Has_ElectricPreheat;
      this.HasEnergyRecovery = this.FeatureString.UnitOptions.Has_EnergyRecovery;
      this.HasNoCooling = this.FeatureString.UnitOptions.Has_NoCooling;
      this.HasReheat = this.FeatureString.UnitOptions.Has_ModulatingHotGasReheat || this.FeatureString.UnitOptions.Has_HGReheat;
      this.HasSpa = this.FeatureString.UnitOptions.Has_SPA;
      this.HasSupplyFanVfd = this.FeatureString.UnitOptions.Has_SupplyVFD;
      this.HasWaterCooledCondenser = this.FeatureString.UnitOptions.Has_WaterCooledCond;
      this.HasWatersideEconomizer = this.FeatureString.UnitOptions.Has_WatersideEconomizer;
      this.HasWaterSourceHeatPump = this.FeatureString.UnitOptions.Has_WaterSourceHeatPump;

      // The Gen tests are substring matches against each semicolon list; a Gen of "RQ", for
      // example, matches the third list and gives "RTU". If no branch matches, Kind stays null and
      // TagTitle falls back to "Tag".
      if (this.IsCondensingUnit)
      {
        this.Kind = "CU";
      }
      else if ("SA;SB".Contains(this.FeatureString.Gen))
      {
        this.Kind = "SCU";
      }
      else if ("H3;V3".Contains(this.FeatureString.Gen))
      {
        this.Kind = "AHU";
      }
      else if ("RN;RQ;RZ".Contains(this.FeatureString.Gen))
      {
        this.Kind = "RTU";
      }

      // Pairing needs both sides to agree: a DX air handler must have a Condenser entry, and a
      // condensing unit must have an AirHandler entry. Any other mix leaves both split flags
      // false.
      if (null != od.SplitUnitDetail)
      {
        if (this.IsDxAirHandler && null != od.SplitUnitDetail.Condenser)
        {
          this.IsSplitAirHandler = true;
          this.GuidSplitCondensingUnit = new Guid(od.SplitUnitDetail.Condenser.OrderDetailGUID);
        }
        else if (this.IsCondensingUnit && null != od.SplitUnitDetail.AirHandler)
        {
          this.IsSplitCondensingUnit = true;
          this.GuidSplitAirHandler = new Guid(od.SplitUnitDetail.AirHandler.OrderDetailGUID);
        }
      }
        
      // Only a split condensing unit skips this step, so it has no PerformanceValues and
      // CanGetUnitRating stays false. First is safe here because the earlier Any check returned on
      // an empty set.
      if (!this.IsSplitCondensingUnit)
      {
        this.PerformanceValues = PerformanceValues.CreateInstance(
          od.UnitPerformanceValues.First().PerformanceValues);
        this.CanGetUnitRating = true;
      }
      
      // Condensing units skip all fan data, so HasSupplyAirFan stays false and
      // SupplyFanInformation keeps its single space.
      if (!this.IsCondensingUnit)
      {
        this.SupplyFanData = od.SupplyFanSPData;
        this.ReturnFanData = od.ReturnFanSPData;
        this.ExhaustFanData = od.ExhaustFanSPData;

        SpFanData fs = Static.Deserialize<SpFanData>(od.SupplyFanSPData);
        SpFanData fr = Static.Deserialize<SpFanData>(od.ReturnFanSPData);
        SpFanData fe = Static.Deserialize<SpFanData>(od.ExhaustFanSPData);

        // A null deserialization result leaves that fan null and its Has flag false.
        if (null != fs)
        {
          this.SupplyFan = new UnitFanDetail(FanType.Supply, fs);
          this.HasSupplyAirFan = true;
        }

        if (null != fr)
        {
          this.ReturnFan = new UnitFanDetail(FanType.Return, fr);
          this.HasReturnAirFan = true;
        }

        if (null != fe)
        {
          this.ExhaustFan = new UnitFanDetail(FanType.Exhaust, fe);
          this.HasExhaustAirFan = true;
        }
      }
      

      // UnitDetails is built only after the flags, performance values and fans above have been
      // assigned.
      this.UnitDetails = new UnitDetails(this);

      if (this.HasSupplyAirFan)
      {
        FanOutputData o = this.SupplyFan.Data.FanOutputData;

        List<OperatingCondition> operatingConditions = Static.Deserialize<List<OperatingCondition>>(od.OperatingConditions);

        // First throws when no cooling condition exists. It also fails if the operating
        // conditions deserialize to null.
        OperatingCondition occ =
          operatingConditions.First(c => c.OperatingMode == UnitOperationMode.Cooling);

        // The f0 format rounds to whole numbers, so 3999.6 prints as "4000". The 0.0# format
        // prints 1 as "1.0" and 1.25 as "1.25".
        this.UnitSupplyFanAirflow = $"{occ.MixedAirStreamPoint.StandardVolumetricFlowRate:f0}";
        this.UnitSupplyFanExternalStaticPressure = $"{occ.ESPSupply:0.0#} in. w.g.";
        this.UnitSupplyFanBand = $"{o.BandSize:0.###} in";

        if (this.HasSupplyFanVfd && !string.IsNullOrWhiteSpace(o.MtrVolt))
        {
          try
          {
            // For "460/3/60Hz", the last slash is at index 5 and "Hz" at index 8, so Substring(6,
            // 10 - 8) yields "60". The Debug.Assert calls run only in debug builds.
            int i = o.MtrVolt.LastIndexOf('/');
            int j = o.MtrVolt.IndexOf("Hz");
            
            Debug.Assert(i > 0, "i > 0");
            Debug.Assert(j > 0, "j > 0");
            
            string sFrequency = o.MtrVolt.Substring(i + 1, o.MtrVolt.Length - j);

            int motorFrequencyNameplate_Hz = int.Parse(sFrequency);
        
            Debug.Assert(motorFrequencyNameplate_Hz == 50 || motorFrequencyNameplate_Hz == 60, "motorFrequencyNameplate_Hz == 50 || motorFrequencyNameplate_Hz == 60");

            double newRpm = o.NewRPM;
            double origRpm = o.MtrRPM;
            // The nameplate frequency is scaled by the fan's new speed over the motor speed. For
            // example, NewRPM 1440 and MtrRPM 1760 on a 60 Hz motor give 49.09 Hz. A zero motor
            // speed gives "0 Hz" instead of dividing by zero.
            double ratio = origRpm == 0 ? 0 : newRpm / origRpm;
            double motorFrequency_Hz = ratio * motorFrequencyNameplate_Hz;

            this.UnitSupplyFanVfdHz = $"{motorFrequency_Hz:0.##} Hz";
          }
          catch (Exception e)
          {
            // Any parsing failure clears the VFD flag, so the summary below leaves out the VFD
            // part and UnitSupplyFanVfdHz stays empty.
            this.HasSupplyFanVfd = false;
            Static.Logger.Error(
              "Error processing OrderDetail record (failure while parsing motor voltage string '{MotorVoltage}'):\n{Exception}",
              o.MtrVolt,
              e);
          }
        }


        string sFan = "CFM: " + this.UnitSupplyFanAirflow;
        string sPressure = "ESP: " + this.UnitSupplyFanExternalStaticPressure;
        string sVfd = "SA VFD: " + this.UnitSupplyFanVfdHz;
        string sBand = "SA Fan Band: " + this.UnitSupplyFanBand;
        // The fields are separated by twelve spaces, for example "CFM: 4000", then twelve spaces,
        // then "ESP: 1.5 in. w.g.", and so on.
        string tab = new(' ', 3 * 4);

        if (this.HasSupplyFanVfd)
        {
          this.SupplyFanInformation = string.Join(tab, sFan, sPressure, sVfd, sBand);
        }
        else
        {
          this.SupplyFanInformation = string.Join(tab, sFan, sPressure, sBand);
        }

      }
    }

    /// <summary>
    /// Null and whitespace tags pass through unchanged. A 60-character tag keeps its first 50
    /// characters and gains "...", giving 53 characters.
    /// </summary>
    public static string FormatTag(string tag) => !string.IsNullOrWhiteSpace(tag) && tag.Length > 50 ? tag[..50] + "..." : tag;
    
    public override string ToString()
    {
      // Only unit lines print the feature string, because FeatureString may be null on other
      // lines; those print their GUID and Type instead.
      return this.IsUnit ? $"Id: {this.Id}, {this.Tag}: {this.FeatureString.FullFeatureString}" : $"Id: {this.Id}, {this.Tag}: {this.Guid} ({this.Type})";
    }
  }
}
