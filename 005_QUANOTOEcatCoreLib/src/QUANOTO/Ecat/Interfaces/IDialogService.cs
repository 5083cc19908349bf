using QUANOTO.Domain.Types;
using QUANOTO.Ecat.Types;

namespace QUANOTO.Ecat.Interfaces;

/// <summary>
/// Opens the dialog windows for the view models; the WPF app implements it.
/// </summary>
public interface IDialogService
{
    Result ShowRalritoPrintDialog(object viewModel);
    DialogResult ShowChangeOrderStatusDialog(object viewModel);
    DialogResult ShowChangeOrderStatusFourteenDaysDialog(object viewModel);
    DialogResult ShowControlSPADialog(object viewModel);
    DialogResult ShowCustomSPADialog(object editSpaViewModel);
    DialogResult ShowDrawingDialog(object orderDetails, string jobName);
    DialogResult ShowEditJobScenarioDialog(object jobScenarioViewModel);
    DialogResult ShowEditMultiplierDialog(object viewModel);
    Result ShowEditUnitTagsDialog(object data);
    DialogResult ShowFanChartDialog(object viewModel);
    Result ShowImportOrderDialog(object viewModel);
    DialogResult ShowPreviewDialog(object viewModel);
    DialogResult ShowSpecDocDialog(object data);
    DialogResult ShowPrintDialog(object viewModel);
    Result ShowProcessUpdatesDialog(object viewModel);
    Result ShowRepriceDialog(object viewModel);
    Result ShowSelectUnitDialog(object viewModel);
    DialogResult ShowMoveDtlRowDialog(object viewModel);
    Task<DialogResult> ShowJobStatusBulkUpdateAsync(object viewModel);
    DialogResult ShowExportOrderDialog(object viewModel);
    DialogResult ShowOfflineSessionExpiredDialog(object viewModel);
}
