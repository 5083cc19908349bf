/*
 * Builds Telerik report sources for Ecat report kinds. A report type and order identifiers go to
 * MakeReportModel, which asks a lazily created EcatDataService for the matching model, and
 * MakeReport then wraps that model in the report class for the same kind. Data contexts, user
 * names, price version and order header live in static fields set by Create, which also replaces
 * the singleton, so Create has to run before any model is built. Fan and pump image paths are
 * cached per instance in fanInfo: building a FanAndPump model fills them, and later SupplyFan,
 * ReturnFan, ExhaustFan and pump models read them. Units and Ecat version are passed through
 * static SettingHelper properties rather than through the request.
 */
using QUANOTO.DataAccess.Repository.Interfaces;
using QUANOTO.Ecat.Domain.Enums;
using QUANOTO.Engine.Report.DataService;
using QUANOTO.Engine.Report.DataService.Model;
using QUANOTO.Engine.Report.Ecat;
using QUANOTO.Engine.Report.Shared;

namespace QUANOTO.Engine.Report;

public sealed class ReportEngine
{
    /// <summary>
    /// Never reassigned after its initializer; it is only passed as EcatVersion in the OrderForm
    /// request.
    /// </summary>
    private readonly string _ecatVersion = "";
    /// <summary>
    /// Set by the MakeReport overload that takes vccxSpaNumber and copied into every ReportRequest
    /// except OrderForm's; it stays set on this instance for later calls.
    /// </summary>
    private string _vccxSpaControlNumber = "";
    /// <summary>
    /// These statics are shared by all instances. Create overwrites them, and an instance's data
    /// service reads them only when it is first built.
    /// </summary>
    private static IServiceProvider _serviceProvider = null;
    private static IDataContext _dataContextEcat = null;
    private static IDataContext _dataContextOrders = null;
    private static string _ecatPriceVersion = "";
    private static Guid _orderHeaderGuid = Guid.Empty;

    /// <summary>
    /// Per-instance cache of image paths; every path is null until a FanAndPump model has been
    /// built on this instance.
    /// </summary>
    private readonly FanImgPath fanInfo = new FanImgPath();

    #region Singleton

    /// <summary>
    /// At type initialization _instance is still null, so this just creates a Lazy. Reading
    /// Instance before Create gives an engine whose data service would receive the default null and
    /// empty static values.
    /// </summary>
    private static Lazy<ReportEngine> _instance = _instance ?? (_instance = new Lazy<ReportEngine>(() => new ReportEngine()));

    /// <summary>
    /// Each read returns the same engine until Create swaps the Lazy.
    /// </summary>
    public static ReportEngine Instance => _instance.Value;
    #endregion

    /// <summary>
    /// Public, so engines can also be made outside the singleton. They share the static settings,
    /// but each gets its own data service and fanInfo.
    /// </summary>
    public ReportEngine()
    {
    }

    /// <summary>
    /// Stores the dependencies in static fields, then replaces the Lazy so the next Instance read
    /// constructs a fresh engine. That engine has no cached data service or fan paths, so its data
    /// service is built from these new values. Engines obtained earlier keep any data service they
    /// had already created.
    /// </summary>
    public static ReportEngine Create(IServiceProvider serviceProvider, IDataContext dataContextOrders, IDataContext dataContextEcat,
        string lastModifiedByOrder, string lastModifiedByRest, string ecatPriceVersion, Guid orderHeaderGuid)
    {
        _serviceProvider = serviceProvider;
        _dataContextEcat = dataContextEcat;
        _dataContextOrders = dataContextOrders;
        _lastModifiedByOrder = lastModifiedByOrder;
        _lastModifiedByRest = lastModifiedByRest;
        _ecatPriceVersion = ecatPriceVersion;
        _orderHeaderGuid = orderHeaderGuid;

        _instance = new Lazy<ReportEngine>(() => new ReportEngine());

        return ReportEngine.Instance;
    }

    /// <summary>
    /// Set only by Create and handed to EcatDataService when it is built.
    /// </summary>
    private static string _lastModifiedByOrder;
    private static string _lastModifiedByRest;

    #region ReportDataService
    private IEcatDataService? _ecatDataService;
    /// <summary>
    /// Created on first use with the static values current at that moment. Later Create calls do
    /// not affect an instance that has already built it.
    /// </summary>
    private IEcatDataService DataService => _ecatDataService ??= new EcatDataService(_dataContextEcat, _dataContextOrders, _serviceProvider, _lastModifiedByOrder, _lastModifiedByRest, _ecatPriceVersion, _orderHeaderGuid);
    #endregion

    /// <summary>
    /// Returns a blank Telerik report for the listed Ecat kinds and for any non-Ecat report type;
    /// no model or data service is involved.
    /// </summary>
    public Telerik.Reporting.Report GetReport(QuanotoReportType reportType)
    {
        var ecatReportType = reportType as EcatReportType;
        if (ecatReportType != null)
        {
            switch (ecatReportType.ReportType)
            {
                case EcatReport.BuildingPump:
                case EcatReport.ChillerUnitRating:
                case EcatReport.CoilRating:
                case EcatReport.ControlTerminal:
                case EcatReport.ControlVCXComp:
                case EcatReport.CustomerQuote:
                case EcatReport.OrderForm:
                case EcatReport.OrderSummary:
                case EcatReport.StarPlenum:
                case EcatReport.UnitRating:
                case EcatReport.UnitWorksheet:
                case EcatReport.EnergyRecoveryRating:
                case EcatReport.FeatureString:
                case EcatReport.LineSizing:
                case EcatReport.BLUnitRating:
                case EcatReport.SupplyFan:
                case EcatReport.ReturnFan:
                case EcatReport.FanAndPump:
                case EcatReport.M2_Worksheet:
                case EcatReport.M2_Submittal:
                case EcatReport.M2_UnitRating:
                case EcatReport.ExhaustFan:
                case EcatReport.ThermostatTerminal:
                case EcatReport.VCCXSpa:
                    {
                        return new Telerik.Reporting.Report();
                    }
                // Ecat kinds missing from the list above, such as UnitSubmittal,
                // RefrigerationAccessories, HeatPumpRating, BuildingHotWaterPump and
                // RecirculatingPump, land here and throw, although MakeReport handles them.
                default:
                    throw new ArgumentOutOfRangeException($"Ecat report type, {ecatReportType.ReportType} is not supported!");
            }
        }
        // A QuanotoReportType that is not an EcatReportType gets a blank report here, whereas
        // MakeReport rejects it.
        return new Telerik.Reporting.Report();

    }

    /// <summary>
    /// Wraps a prebuilt model in the report class for the kind. Each case casts the model, so the
    /// model must come from MakeReportModel for the same kind; a model of another type throws
    /// InvalidCastException. FeatureString models come from the MakeReportModel(string) overload.
    /// </summary>
    public Telerik.Reporting.ReportSource MakeReport(QuanotoReportType reportType, QuanotoBaseReportModel model)
    {
        var ecatReportType = reportType as EcatReportType;
        if (ecatReportType != null)
        {
            switch (ecatReportType.ReportType)
            {
                case EcatReport.BLUnitRating:
                    return new Telerik.Reporting.InstanceReportSource() { ReportDocument = new BLUnitRating((BLUnitRatingModel)model) };
                case EcatReport.BuildingPump:
                    return new Telerik.Reporting.InstanceReportSource() { ReportDocument = new BuildingPump((BuildingPumpModel)model) };
                case EcatReport.ChillerUnitRating:
                    return new Telerik.Reporting.InstanceReportSource() { ReportDocument = new ChillerUnitRating((ChillerUnitRatingModel)model) };
                case EcatReport.CoilRating:
                    return new Telerik.Reporting.InstanceReportSource() { ReportDocument = new CoilRating((CoilRatingModel)model) };
                case EcatReport.ControlTerminal:
                    return new Telerik.Reporting.InstanceReportSource() { ReportDocument = new ControlTerminal((ControlTerminalModel)model) };
                case EcatReport.ControlVCXComp:
                    return new Telerik.Reporting.InstanceReportSource() { ReportDocument = new ControlVCXComp((ControlVCXModel)model) };
                case EcatReport.CustomerQuote:
                    return new Telerik.Reporting.InstanceReportSource() { ReportDocument = new CustomerQuote((CustomerQuoteModel)model) };
                case EcatReport.OrderForm:
                    return new Telerik.Reporting.InstanceReportSource() { ReportDocument = new OrderForm((OrderFormModel)model) };
                case EcatReport.OrderSummary:
                    return new Telerik.Reporting.InstanceReportSource() { ReportDocument = new OrderSummary((OrderSummaryModel)model) };
                case EcatReport.UnitRating:
                    return new Telerik.Reporting.InstanceReportSource() { ReportDocument = new UnitRating((UnitRatingModel)model) };
                case EcatReport.UnitSubmittal:
                    return new Telerik.Reporting.InstanceReportSource() { ReportDocument = new UnitSubmittal((UnitSubmittalModel)model) };
                case EcatReport.UnitWorksheet:
                    return new Telerik.Reporting.InstanceReportSource() { ReportDocument = new UnitWorksheet((UnitWorksheetModel)model) };
                case EcatReport.EnergyRecoveryRating:
                    return new Telerik.Reporting.InstanceReportSource() { ReportDocument = new RecoveryRating((RecoverRatingModel)model) };
                case EcatReport.FeatureString:
                    return new Telerik.Reporting.InstanceReportSource() { ReportDocument = new FeatureString((FeatureStringModel)model) };
                case EcatReport.LineSizing:
                    return new Telerik.Reporting.InstanceReportSource() { ReportDocument = new LineSizing((LineSizingModel)model) };
                case EcatReport.RefrigerationAccessories:
                    return new Telerik.Reporting.InstanceReportSource() { ReportDocument = new RefrigerationAccessories((RefrigerationAccessoriesModel)model) };
                case EcatReport.HeatPumpRating:
                    return new Telerik.Reporting.InstanceReportSource() { ReportDocument = new HeatPumpRating((HeatPumpRatingModel)model) };
                // The three single-fan reports share FanReportModel; which fan's data it holds is
                // decided when MakeReportModel passes "Supply", "Return" or "Exhaust" to the data
                // service.
                case EcatReport.SupplyFan:
                    return new Telerik.Reporting.InstanceReportSource() { ReportDocument = new SupplyFan((FanReportModel)model) };
                case EcatReport.ReturnFan:
                    return new Telerik.Reporting.InstanceReportSource() { ReportDocument = new ReturnFan((FanReportModel)model) };
                case EcatReport.BuildingHotWaterPump:
                    return new Telerik.Reporting.InstanceReportSource() { ReportDocument = new BuildingHotWaterPump((BuildingHotWaterPumpModel)model) };
                case EcatReport.RecirculatingPump:
                    return new Telerik.Reporting.InstanceReportSource() { ReportDocument = new RecirculatingPump((RecirculatingPumpModel)model) };
                case EcatReport.FanAndPump:
                    return new Telerik.Reporting.InstanceReportSource() { ReportDocument = new FanAndPumpReport((FanAndPumpModel)model) };
                case EcatReport.M2_UnitRating:
                    return new Telerik.Reporting.InstanceReportSource() { ReportDocument = new M2_UnitRating((M2UnitRatingModel)model) };
                case EcatReport.M2_Submittal:
                    return new Telerik.Reporting.InstanceReportSource() { ReportDocument = new M2_Submittal((M2_SubmittalModel)model) };
                case EcatReport.M2_Worksheet:
                    return new Telerik.Reporting.InstanceReportSource() { ReportDocument = new M2_Worksheet((M2_WorksheetModel)model) };
                case EcatReport.ExhaustFan:
                    return new Telerik.Reporting.InstanceReportSource() { ReportDocument = new ExhaustFan((FanReportModel)model) };
                case EcatReport.ThermostatTerminal:
                    return new Telerik.Reporting.InstanceReportSource() { ReportDocument = new ThermostatTerminal((ThermostatTerminalModel)model) };
                case EcatReport.VCCXSpa:
                    return new Telerik.Reporting.InstanceReportSource() { ReportDocument = new VCCXSpa((VCCXSpaModel)model) };
                default:
                    throw new ArgumentOutOfRangeException($"Ecat report type, {ecatReportType.ReportType} is not supported!");
            }
        }
        // Report types other than EcatReportType are always rejected here.
        throw new ArgumentOutOfRangeException($"Ecat report type, {reportType} is not supported!");
    }


    /// <summary>   Makes a report. </summary>
    /// <param name="reportType">   Type of the report. </param>
    /// <param name="orderDetailGuid">      The order detail unique identifier. </param>
    /// <param name="ecatVersionNumber">    Number of ecat version. </param>
    /// <param name="isMetric">             True if metric, false if not. </param>
    /// <param name="imgPaths">             A variable-length parameters list containing path fan images. </param>
    /// <returns>   The made report. </returns>
    public Telerik.Reporting.ReportSource MakeReport(QuanotoReportType reportType, Guid orderDetailGuid, string ecatVersionNumber, bool isMetric, params FanChartInfo[] imgPaths)
    {
        // IsMetric is a static setting, so it stays in effect for later reports until changed. It
        // is set before the model is built so any code reading SettingHelper during this call sees
        // the requested units. This overload uses the order header stored by Create rather than a
        // caller-supplied order, and reuses whatever VCCX SPA number was last set on this
        // instance.
        SettingHelper.IsMetric = isMetric;
        QuanotoBaseReportModel model = MakeReportModel(_orderHeaderGuid, reportType, orderDetailGuid, imgPaths);
        return MakeReport(reportType, model);
    }

    /// <summary>   Makes a report. </summary>
    /// <param name="reportType">           Type of the report. </param>
    /// <param name="orderGuid">            Unique identifier for the order. </param>
    /// <param name="orderDetailGuid">      Unique identifier for the order detail. </param>
    /// <param name="ecatVersionNumber">    Number of ecat version. </param>
    /// <param name="vccxSpaNumber">        The VCCX SPA control number. </param>
    /// <param name="imgPaths">             A variable-length parameters list containing path fan images. </param>
    /// <returns>   The made report. </returns>
    public Telerik.Reporting.ReportSource MakeReport(QuanotoReportType reportType, Guid orderGuid, Guid orderDetailGuid, string ecatVersionNumber, string vccxSpaNumber, params FanChartInfo[] imgPaths)
    {
        // EcatVersion is static and persists across calls. The SPA number is stored on this
        // instance, where MakeReportModel puts it into the request; it also remains for later
        // calls on the same engine.
        SettingHelper.EcatVersion = ecatVersionNumber;
        _vccxSpaControlNumber = vccxSpaNumber;
        QuanotoBaseReportModel model = MakeReportModel(orderGuid, reportType, orderDetailGuid, imgPaths);
        return MakeReport(reportType, model);
    }

    /// <summary>   Makes a report model. </summary>
    /// <param name="orderGuid">            The order unique identifier. </param>
    /// <param name="reportType">           Type of the report. </param>
    /// <param name="orderDetailGuid">      (Optional) The order detail unique identifier. </param>
    /// <param name="imgPaths">             A variable-length parameters list containing path fan images. </param>
    /// <returns>   The made report model. </returns>
    public QuanotoBaseReportModel MakeReportModel(Guid orderGuid, QuanotoReportType reportType, Guid? orderDetailGuid = default, params FanChartInfo[] imgPaths)
    {
        var ecatReportType = reportType as EcatReportType;
        if (ecatReportType != null)
        {
            // Shared request for every case except OrderForm, which builds its own below.
            var ecatRequest = new ReportRequest() { OrderGuid = orderGuid, OrderDetailGuid = orderDetailGuid ?? Guid.Empty, VccxSpaControlNumber = _vccxSpaControlNumber };
            switch (ecatReportType.ReportType)
            {
                case EcatReport.BLUnitRating:
                    return DataService.GetBLUnitRatingModel(ecatRequest);
                case EcatReport.BuildingPump:
                    // The building pump image is the cached supply path, because the FanAndPump
                    // case copies SupplyPath into BuildingPumpPath; before any FanAndPump call it
                    // is null.
                    BuildingPumpModel model = DataService.GetBuildingPumpModel(ecatRequest);
                    // If the assignment throws, the path is set to null and the model is still
                    // returned.
                    try
                    {
                        model.BuildingPumpImgPath = fanInfo.BuildingPumpPath;
                    }
                    catch (Exception e)
                    {
                        //nothing to see here! carry on
                        model.BuildingPumpImgPath = null;
                    }
                    return model;
                case EcatReport.ChillerUnitRating:
                    return DataService.GetChillerUnitRatingModel(ecatRequest);
                case EcatReport.CoilRating:
                    return DataService.GetCoilRatingModel(ecatRequest);
                case EcatReport.ControlTerminal:
                    return DataService.GetControlTerminalModel(ecatRequest);
                case EcatReport.ControlVCXComp:
                    return DataService.GetControlVCXModel(ecatRequest);
                case EcatReport.CustomerQuote:
                    return DataService.GetCustomerQuoteModel(ecatRequest);
                case EcatReport.OrderForm:
                    // OrderForm gets its own request, carrying EcatVersion from _ecatVersion and
                    // no VCCX SPA number.
                    return DataService.GetOrderFormModel(new ReportRequest() { OrderGuid = orderGuid, OrderDetailGuid = orderDetailGuid ?? Guid.Empty, EcatVersion = _ecatVersion });
                case EcatReport.OrderSummary:
                    return DataService.GetOrderSummaryModel(ecatRequest);
                case EcatReport.UnitRating:
                    return DataService.GetUnitRatingModel(ecatRequest);
                case EcatReport.UnitSubmittal:
                    return DataService.GetUnitSubmittalModel(ecatRequest);
                case EcatReport.UnitWorksheet:
                    return DataService.GetUnitWorksheetModel(ecatRequest);
                case EcatReport.EnergyRecoveryRating:
                    return DataService.GetRecoveryRatingModel(ecatRequest);
                case EcatReport.LineSizing:
                    return DataService.GetLineSizingModel(ecatRequest);
                case EcatReport.RefrigerationAccessories:
                    return DataService.GetRefrigerationAccessoriesModel(ecatRequest);
                case EcatReport.HeatPumpRating:
                    return DataService.GetHeatPumpRatingModel(ecatRequest);
                case EcatReport.SupplyFan:
                    // An empty cached path is turned into null, so the report sees either a
                    // non-empty path or null; for example, SupplyPath "" gives FanImgPath null.
                    FanReportModel supplyModel = DataService.GetFanReportModel(ecatRequest, "Supply");
                    supplyModel.FanImgPath = !string.IsNullOrEmpty(fanInfo.SupplyPath) ? fanInfo.SupplyPath : null;
                    return supplyModel;
                case EcatReport.ReturnFan:
                    FanReportModel returnModel = DataService.GetFanReportModel(ecatRequest, "Return");
                    returnModel.FanImgPath = !string.IsNullOrEmpty(fanInfo.ReturnPath) ? fanInfo.ReturnPath : null;
                    return returnModel;
                case EcatReport.RecirculatingPump:
                    // Uses the cached return path, which the FanAndPump case copies into
                    // RecirculatingPumpPath.
                    RecirculatingPumpModel recirCirModel = DataService.GetRecirculatingPumpModel(ecatRequest);
                    try
                    {
                        recirCirModel.RecirculatingPumpImgPath = fanInfo.RecirculatingPumpPath;
                    }
                    catch (Exception e)
                    {
                        //nothing to see here! carry on
                        recirCirModel.RecirculatingPumpImgPath = null;
                    }
                    return recirCirModel;
                case EcatReport.BuildingHotWaterPump:
                    // Uses the cached exhaust path, which the FanAndPump case copies into
                    // HotWaterPumpPath.
                    BuildingHotWaterPumpModel bldgWatModel = DataService.GetBuildingHotWaterPumpModel(ecatRequest);            
                    try
                    {
                        bldgWatModel.BuildingHotWaterPumpImgPath = fanInfo.HotWaterPumpPath;
                    }
                    catch (Exception e)
                    {
                        //nothing to see here! carry on
                        bldgWatModel.BuildingHotWaterPumpImgPath = null;
                    }
                    return bldgWatModel;
                case EcatReport.FanAndPump:
                    // Paths from imgPaths override those the data service put on the model; fans
                    // with no entry keep the service's values.
                    FanAndPumpModel fanPumpModel = DataService.GetFanAndPumpModel(ecatRequest);
                    // Count() throws on a null array, so callers pass no paths rather than an
                    // explicit null; an empty array skips the loop.
                    if (imgPaths.Count() != 0)
                    {
                        // Entries are applied in order, so a later entry for the same FanType
                        // replaces an earlier one; FanType values other than Supply, Return and
                        // Exhaust are ignored.
                        foreach (FanChartInfo imgPath in imgPaths)
                        {
                            switch (imgPath.FanType)
                            {
                                case FanType.Supply:
                                    fanPumpModel.SupplyImgPath = imgPath.ImagePath;
                                    break;
                                case FanType.Return:
                                    fanPumpModel.ReturnImgPath = imgPath.ImagePath;
                                    break;
                                case FanType.Exhaust:
                                    fanPumpModel.ExhaustImgPath = imgPath.ImagePath;
                                    break;
                                default:
                                    break;
                            }
                        }
                    }
                    // Caches the final paths on this instance for later single-fan and pump
                    // reports. Example: entries {Supply, "s.png"} and {Exhaust, "e.png"} give
                    // SupplyPath and BuildingPumpPath "s.png", ExhaustPath and HotWaterPumpPath
                    // "e.png", and ReturnPath and RecirculatingPumpPath set to the return path the
                    // data service supplied.
                    fanInfo.SupplyPath = fanPumpModel.SupplyImgPath;
                    fanInfo.ReturnPath = fanPumpModel.ReturnImgPath;
                    fanInfo.ExhaustPath = fanPumpModel.ExhaustImgPath;
                    // Pump reports reuse the fan charts: the building pump takes supply,
                    // recirculating takes return, and hot water takes exhaust.
                    fanInfo.BuildingPumpPath = fanInfo.SupplyPath;
                    fanInfo.RecirculatingPumpPath = fanInfo.ReturnPath;
                    fanInfo.HotWaterPumpPath = fanInfo.ExhaustPath;
                    return fanPumpModel;
                case EcatReport.M2_UnitRating:
                    return DataService.GetM2UnitRatingModel(ecatRequest);
                case EcatReport.M2_Submittal:
                    return DataService.GetM2SubmittalModel(ecatRequest);
                case EcatReport.M2_Worksheet:
                    return DataService.GetM2WorksheetModel(ecatRequest);
                case EcatReport.ExhaustFan:
                    FanReportModel exhaustModel = DataService.GetFanReportModel(ecatRequest, "Exhaust");
                    exhaustModel.FanImgPath = !string.IsNullOrEmpty(fanInfo.ExhaustPath) ? fanInfo.ExhaustPath : null;
                    return exhaustModel;
                case EcatReport.ThermostatTerminal:
                    return DataService.GetThermostatTerminalModel(ecatRequest);
                // The request carries the SPA number stored by the vccxSpaNumber overload, if that
                // overload ran on this instance.
                case EcatReport.VCCXSpa:
                    return DataService.GetVCCXSpaModel(ecatRequest);
                // FeatureString has no case here and throws; its model comes from the string
                // overload below.
                default:
                    throw new ArgumentOutOfRangeException($"Ecat report type, {ecatReportType.ReportType} is not supported!");
            }
        }
        // Only EcatReportType is supported for building models.
        throw new ArgumentOutOfRangeException($"Ecat report type, {reportType} is not supported!");
    }

    /// <summary>
    /// Builds a feature string model straight from the string, with no report type check. Pass the
    /// result to MakeReport with EcatReport.FeatureString.
    /// </summary>
    public QuanotoBaseReportModel MakeReportModel(string featureString)
    {
        return DataService.GetFeatureStringModel(featureString);
    }
}
