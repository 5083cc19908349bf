/*
 * Declares the contract that report code calls to build each report's data model, with one method
 * per model type. Nearly every method takes a ReportRequest alone. GetFeatureStringModel takes a
 * plain string instead, and GetFanReportModel adds a fanType string. Four methods also accept an
 * optional existing model that defaults to null, so callers may leave it out. The interface holds
 * no state and sets no call order; any such rule belongs to the implementing class.
 */
using QUANOTO.Engine.Report.DataService.Model;

namespace QUANOTO.Engine.Report.DataService
{
    public interface IEcatDataService
    {
        /// <summary>
        /// The optional model argument may be omitted, in which case it is null. The order summary,
        /// feature string and customer quote methods follow the same pattern.
        /// </summary>
        OrderFormModel GetOrderFormModel(ReportRequest request, OrderFormModel? model = null);
        OrderSummaryModel GetOrderSummaryModel(ReportRequest request, OrderSummaryModel? model = null);
        FeatureStringModel GetFeatureStringModel(string str, FeatureStringModel? model = null);
        UnitRatingModel GetUnitRatingModel(ReportRequest request);
        BuildingPumpModel GetBuildingPumpModel(ReportRequest request);
        CoilRatingModel GetCoilRatingModel(ReportRequest request);
        ControlMCSModel GetControlMSCModel(ReportRequest request);
        ControlTerminalModel GetControlTerminalModel(ReportRequest request);
        ControlVCXModel GetControlVCXModel(ReportRequest request);
        CustomerQuoteModel GetCustomerQuoteModel(ReportRequest request, CustomerQuoteModel? model = null);
        UnitWorksheetModel GetUnitWorksheetModel(ReportRequest request);
        RecoverRatingModel GetRecoveryRatingModel(ReportRequest request);
        LineSizingModel GetLineSizingModel(ReportRequest request);
        UnitSubmittalModel GetUnitSubmittalModel(ReportRequest request);
        BLUnitRatingModel GetBLUnitRatingModel(ReportRequest request);
        RefrigerationAccessoriesModel GetRefrigerationAccessoriesModel(ReportRequest request);
        HeatPumpRatingModel GetHeatPumpRatingModel(ReportRequest request);
        RecirculatingPumpModel GetRecirculatingPumpModel(ReportRequest request);
        BuildingHotWaterPumpModel GetBuildingHotWaterPumpModel(ReportRequest request);
        FanAndPumpModel GetFanAndPumpModel(ReportRequest request);
        M2_SubmittalModel GetM2SubmittalModel(ReportRequest request);
        M2_WorksheetModel GetM2WorksheetModel(ReportRequest request);
        M3_ModuleWorksheetModel GetM3WorksheetModel(ReportRequest request);
        M3_ModuleSubmittalModel GetM3SubmittalModel(ReportRequest request);
        ThermostatTerminalModel GetThermostatTerminalModel(ReportRequest request);
        /// <summary>
        /// Unlike the other request-based builders, the fan report needs a second argument naming
        /// the fan type.
        /// </summary>
        FanReportModel GetFanReportModel(ReportRequest request, string fanType);
        ChillerUnitRatingModel GetChillerUnitRatingModel(ReportRequest request);
        M2UnitRatingModel GetM2UnitRatingModel(ReportRequest request);
        VCCXSpaModel GetVCCXSpaModel(ReportRequest request);
    }
}
