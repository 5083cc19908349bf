/*
 * Opens the application's dialog windows for view models. Each Show method builds one dialog
 * window around the object passed in. Most run it modally with ShowDialog and return the outcome
 * the dialog reports after it closes. The drawing, preview and spec-document dialogs are opened
 * with Show instead and report OK at once, without waiting. One shared instance is created lazily
 * by GetInstance, and GetService hands out that same instance when IDialogService is requested.
 * Two methods go through the WPF dispatcher, so their dialog can be requested from a thread other
 * than the UI thread.
 */
using QUANOTO.Domain.Types;
using QUANOTO.Ecat.CoreLib.ViewModels.Dialogs;
using QUANOTO.Ecat.Interfaces;
using QUANOTO.Ecat.Types;
using QUANOTO.Ecat.WPFApp.Views.Dialogs;
using System;
using System.Buffers.Text;
using System.Threading.Tasks;
using System.Windows;


namespace QUANOTO.Ecat.WPFApp.Helpers
{
    public class DialogService : IDialogService, IServiceProvider
    {
        private static DialogService _service;

        /// <summary>
        /// ShowDialog blocks until the window closes, so Result is read only after the user has
        /// finished with the dialog; most methods below follow this pattern.
        /// </summary>
        public Result ShowRalritoPrintDialog(object viewModel)
        {
            var dialog = new RalritoPrintDialog(viewModel);
            dialog.ShowDialog();
            return dialog.Result;
        }

        public Result ShowRalritoProcessDialog(object viewModel)
        {
            var dialog = new RalritoProcessDialog(viewModel);
            dialog.ShowDialog();
            return dialog.Result;
        }

        public DialogResult ShowChangeOrderStatusDialog(object viewModel)
        {
            var dialog = new ChangeOrderStatusDialog(viewModel);
            dialog.ShowDialog();
            return dialog.Result;
        }

        public DialogResult ShowChangeOrderStatusFourteenDaysDialog(object viewModel)
        {
            var dialog = new ProcessOrderStatusDialog(viewModel);
            dialog.ShowDialog();
            return dialog.Result;
        }
        
        public DialogResult ShowControlSPADialog(object viewModel)
        {
            var dialog = new EditControlSpaDialog(viewModel);
            dialog.ShowDialog();
            return dialog.Result;
        }

        public DialogResult ShowCustomSPADialog(object editSpaViewModel)
        {
            var dialog = new EditSpaDialog(editSpaViewModel);
            dialog.ShowDialog();
            return dialog.Result;
        }

        /// <summary>
        /// Opened modelessly, so the call returns before the user does anything and OK is reported
        /// whatever happens in the window.
        /// </summary>
        public DialogResult ShowDrawingDialog(object orderDetails, string jobName)
        {
            var dialog = new DrawingDialog(orderDetails, jobName);
            dialog.Show();
            return DialogResult.OK;
        }

        public DialogResult ShowEditJobScenarioDialog(object jobScenarioViewModel)
        {
            var dialog = new EditJobScenarioDialog(jobScenarioViewModel);
            dialog.ShowDialog();
            return dialog.Result;
        }

        public DialogResult ShowEditMultiplierDialog(object viewModel)
        {
            var dialog = new EditMultiplierDialog(viewModel);
            dialog.ShowDialog();
            // The outcome comes from the dialog's view model rather than from the window, so
            // dialog.ViewModel must be a DialogViewModelBase or the cast throws.
            return ((DialogViewModelBase)dialog.ViewModel).DialogResult;
        }

        public Result ShowEditUnitTagsDialog(object data)
        {
            var dialog = new EditTagsDialog(data);
            dialog.ShowDialog();
            return dialog.Result;
        }

        public DialogResult ShowFanChartDialog(object viewModel)
        {
            var dialog = new FanChartPreviewDialog(viewModel);
            dialog.ShowDialog();
            return dialog.Result;
        }

        public Result ShowImportOrderDialog(object viewModel)
        {
            var dialog = new ImportOrderDialog(viewModel);
            dialog.ShowDialog();
            return dialog.Result;
        }

        public DialogResult ShowPreviewDialog(object viewModel)
        {
            var dialog = new PreviewDialog(viewModel);
            dialog.Show();
            return DialogResult.OK;
        }

        public DialogResult ShowSpecDocDialog(object data)
        {
            var dialog = new SpecDocDialog(data);
            dialog.Show();
            return DialogResult.OK;
        }

        public DialogResult ShowPrintDialog(object viewModel)
        {
            var dialog = new PrintDialog(viewModel);
            dialog.ShowDialog();
            return dialog.Result;
        }

        public Result ShowProcessUpdatesDialog(object viewModel)
        {
            var dialog = new ProcessUpdatesDialog(viewModel);
            dialog.ShowDialog();
            return dialog.Result;
        }

        public Result ShowRepriceDialog(object viewModel)
        {
            var dialog = new RepriceOrderDialog(viewModel);
            dialog.ShowDialog();
            return dialog.Result;
        }

        public Result ShowSelectUnitDialog(object viewModel)
        {
            var dialog = new SelectUnitDialog(viewModel);
            dialog.ShowDialog();
            return dialog.Result;
        }

        public DialogResult ShowJobStatusBulkUpddate(object viewModel)
        {
            var dialog = new JobStatusBulkDialog(viewModel);
            dialog.ShowDialog();
            return dialog.Result;
        }

        public DialogResult ShowMoveDtlRowDialog(object viewModel)
        {
            var dialog = new MoveDtlRowDialog(viewModel);
            dialog.ShowDialog();
            return dialog.Result;
        }

        /// <summary>
        /// Dispatcher.Invoke waits for the lambda, and ShowDialog inside it blocks until the window
        /// closes, so the Closed handler has completed the task before Invoke returns and the
        /// caller receives an already finished task.
        /// </summary>
        public Task<DialogResult> ShowJobStatusBulkUpdateAsync(object viewModel)
        {
            var tcs = new TaskCompletionSource<DialogResult>();

            Application.Current.Dispatcher.Invoke(() =>
            {
                var dialog = new JobStatusBulkDialog(viewModel);

                // Attach to the Closed event or track modal completion
                dialog.Closed += (s, e) =>
                {
                    // TrySetResult ignores any later attempt to complete the task instead of
                    // throwing.
                    tcs.TrySetResult(dialog.Result);
                };
                dialog.ShowDialog();
            });

            return tcs.Task;
        }

 

        public DialogResult ShowExportOrderDialog(object viewModel)
        {
            var dialog = new ExportOrderDialog(viewModel);
            dialog.ShowDialog();
            return dialog.Result;
        }


        public DialogResult ShowOfflineSessionExpiredDialog(object viewModel)
        {
            // With no Application or dispatcher there is no UI thread to marshal to, so the dialog
            // is shown on the calling thread.
            if (Application.Current?.Dispatcher == null)
            {
                var d = new OfflineSessionExpiredDialog(viewModel);
                d.ShowDialog();
                return d.Result;
            }

            // Already on the dispatcher's thread, the dialog is shown directly without Invoke.
            if (Application.Current.Dispatcher.CheckAccess())
            {
                var dialog = new OfflineSessionExpiredDialog(viewModel);
                dialog.ShowDialog();
                return dialog.Result;
            }

            // From any other thread, Invoke runs the dialog on the UI thread, blocks the caller
            // until it closes and passes the result back as its return value.
            return Application.Current.Dispatcher.Invoke(() =>
            {
                var dialog = new OfflineSessionExpiredDialog(viewModel);
                dialog.ShowDialog();
                return dialog.Result;
            });
        }
        
        /// <summary>
        /// Creates the shared instance on the first call and returns that same instance on every
        /// later call.
        /// </summary>
        public static DialogService GetInstance()
        {
            return _service ?? (_service = new DialogService());
        }

        /// <summary>
        /// Serves only IDialogService; any other type yields null, the usual IServiceProvider
        /// answer for an unsupported service.
        /// </summary>
        public object GetService(Type serviceType)
        {
            if (serviceType == typeof(IDialogService))
            {
                return DialogService.GetInstance();
            }

            return null;
        }
    }
}
