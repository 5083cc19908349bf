/*
 * Builds the order list screen's view model and its add, archive, status and clipboard actions.
 * The constructor first wires every command to a handler, then resolves the current user, caches
 * spec types, sets up a one-shot filter timer, builds the status picklist and restores saved grid
 * sort orders. Dispose writes those sort orders back to settings when persistence is on, then
 * drops the commands and the timer. Most add actions build a dialog or navigation view model from
 * SelectedOrder or SelectedScenario and reload the order afterwards. The Ralrito unit path runs on
 * a worker thread and sends every UI change back through the dispatcher.
 */
using QUANOTO.DataAccess.Models.Domain;
using QUANOTO.DataAccess.Repository.Models.Domain;
using QUANOTO.DataAccess.Repository.Models.IO;
using QUANOTO.Domain.Extension;
using QUANOTO.Domain.Types;
using QUANOTO.Ecat.CoreLib.AppServices;
using QUANOTO.Ecat.CoreLib.Interfaces;
using QUANOTO.Ecat.CoreLib.Messages;
using QUANOTO.Ecat.CoreLib.Messages.Types;
using QUANOTO.Ecat.CoreLib.Models.Presentation;
using QUANOTO.Ecat.CoreLib.ViewModels.Dialogs;
using QUANOTO.Ecat.Integration;
using QUANOTO.Ecat.Interfaces;
using QUANOTO.Ecat.CoreLib.ViewModels.Misc;
using QUANOTO.Ecat.Types;
using QUANOTO.EcatCloud.Application.Models;
using QUANOTO.Platform.Performance;
using CommunityToolkit.Mvvm.Input;
using CommunityToolkit.Mvvm.Messaging;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Serilog;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Reflection.Metadata.Ecma335;
using System.Runtime.Serialization.Json;
using System.Text;
using System.Text.Json;
using System.Threading.Tasks;
using System.Timers;
using System.Windows;
using System.Windows.Threading;
using System.Xml.Serialization;
using NationalAccount = QUANOTO.EcatCloud.Application.Models.NationalAccount;

namespace QUANOTO.Ecat.CoreLib.ViewModels.Orders
{
	public partial class OrderListViewModel : ViewModelBase, INavigableViewModel
	{
		/// <summary>
		/// Last selected order and unit row ids; -1 is the starting value before any row has been
		/// recorded.
		/// </summary>
		private long _prevSelctedOrderRowId = -1;
		private long _prevSelectedUnitRowId = -1;

		/// <summary>
		/// A plain list, so changes to it raise no collection notifications; Orders, being
		/// observable, notifies bound controls when items are added or removed.
		/// </summary>
		public List<JobModel> AllOrders { get; private set; } = new List<JobModel>();
		public ObservableCollection<JobModel> Orders { get; private set; } = new ObservableCollection<JobModel>();
		/// <summary>
		/// The order grid's and detail grid's sort descriptions. The constructor fills them from
		/// settings and Dispose serializes them back, so both ends must use the same JSON shape.
		/// </summary>
		public ObservableCollection<SortDescription> OrderSortDescriptions { get; } = new ObservableCollection<SortDescription>();
		public ObservableCollection<SortDescription> DetailSortDescriptions { get; } = new ObservableCollection<SortDescription>();

		private ObservableCollection<JobScenario> _scenarios = new ObservableCollection<JobScenario>();

		private ObservableCollection<NationalAccount> _nationalAccountList = new ObservableCollection<NationalAccount>();


		public ObservableCollection<UnitModel> Lines { get; private set; } = new ObservableCollection<UnitModel>();

		/// <summary>
		/// CopyGuidsToClipboard calls ForEach on this list directly, so it must not be set to null
		/// while that command can run.
		/// </summary>
		public List<UnitModel> UnitsSelected { get; set; } = new List<UnitModel>();
		public CopyUnitInput UnitsCopied { get; private set; } = new CopyUnitInput();

		private bool _canAddUnits = true;
		private bool _canShowArchiveOrder = true;
		private bool _canEditData = true;
		private bool _isShowAll = true;
		private string _jobNameFilter = string.Empty;
		private string _jobNumberFilter = string.Empty;
		private string _descriptionFilter = string.Empty;
		private string _customerNameFilter = string.Empty;

		/// <summary>
		/// Commands are created before anything can fail, so the bindings exist even if a later
		/// step throws. Only a few commands take a CanExecute predicate; the rest are always
		/// enabled.
		/// </summary>
		public OrderListViewModel()
		{
			AddAccessoryCmd = new RelayCommand(AddAccessory);
			// RelayCommand asks CanAddScenario again only when NotifyCanExecuteChanged is raised,
			// so a change to IsShowScenarioRecycled must raise it for the button state to follow.
			AddScenarioCmd = new RelayCommand(AddScenario, CanAddScenario);
			AddScenarioQuickCmd = new RelayCommand(AddScenarioQuick);
			AddOrderCmd = new RelayCommand(AddOrder);
			AddUnitCmd = new RelayCommand(AddUnit);
			CopyFSCmd = new RelayCommand(CopyFSToClipboard);
			CopyGuidsCmd = new RelayCommand(CopyGuidsToClipboard);
			CopyOrderCmd = new RelayCommand(CopyOrder);
			CopyScenarioCmd = new RelayCommand(CopyScenario);
			CopyUnitsCmd = new RelayCommand(CopyUnits);
			ChangeOrdStatusCmd = new RelayCommand(ChangeOrderStatus);
			ChangeRecycledViewCmd = new RelayCommand(ChangeRecycledView);
			// Async commands because their handlers return Task; by default an AsyncRelayCommand
			// can't be started again while its previous run is still pending.
			DeleteOrderCmd = new AsyncRelayCommand(DeleteOrder);
			DeleteScenarioCmd = new RelayCommand(DeleteScenario);
			DeleteUnitsCmd = new RelayCommand(DeleteUnits);
			EditScenarioCmd = new RelayCommand(EditScenario);
			EditLineMultiplierCmd = new RelayCommand(EditLineMultiplier);
			EditOrderCmd = new RelayCommand(EditOrder);
			EditUnitCmd = new RelayCommand(EditUnit);
			EditUnitTagsCmd = new RelayCommand(EditUnitTags);
			PasteScenarioCmd = new RelayCommand(PasteScenario, CanPasteScenario);
			PasteUnitsCmd = new RelayCommand(PasteUnits);
			RecycleUnitCmd = new RelayCommand(RecycleUnit);
			RecycleScenarioCmd = new RelayCommand(RecycleScenario);
			RestoreScenarioCmd = new RelayCommand(RestoreScenario);
			ShowRecycledScenariosCmd = new RelayCommand(ShowRecycledScenarios);
			ShowAllUnitsCmd = new RelayCommand(ShowAllUnits);
			ShowRecycledUnitsCmd = new RelayCommand(ShowRecycledUnits);
			ShowLongviewProductsCmd = new RelayCommand(ShowLongviewProducts);
			ShowPriceDetailCmd = new RelayCommand(ShowPriceDetail);
			ShowTulsaProductsCmd = new RelayCommand(ShowTulsaProducts);
			MoveBottomCmd = new RelayCommand(MoveBottom);
			MoveDownCmd = new RelayCommand(MoveDown);
			MoveTopCmd = new RelayCommand(MoveTop);
			MoveUpCmd = new RelayCommand(MoveUp);
			ShowMoveDlgCmd = new RelayCommand(ShowMoveDlg);
			MoveScenarioFirstCmd = new RelayCommand(MoveScenarioFirst, CanMoveScenarioLeft);
			MoveScenarioLastCmd = new RelayCommand(MoveScenarioLast, CanMoveScenarioRight);
			MoveScenarioLeftCmd = new RelayCommand(MoveScenarioLeft, CanMoveScenarioLeft);
			MoveScenarioRightCmd = new RelayCommand(MoveScenarioRight, CanMoveScenarioRight);
			ExportOrderCmd = new RelayCommand(ExportOrder);
			ImportOrderCmd = new RelayCommand(ImportOrder);
			ClearShowFindFilterCmd = new RelayCommand(ClearShowFindFilter);
			UpdatePricingCmd = new RelayCommand(UpdatePricing);
			UpdatePrimaryScenarioCmd = new RelayCommand(UpdatePrimaryScenario);
			UpdateScenarioRecycledCmd = new RelayCommand(UpdateScenarioRecycled);
			UpdateLeadTimeCmd = new RelayCommand(UpdateLeadTimeForJob);
			ArchiveOrderCmd = new AsyncRelayCommand(ArchiveOrder);
			ViewArchivedJobsCmd = new RelayCommand(ViewArchivedJobs);

			// Set true here and cleared in Dispose.
			IsActive = true;
			// The user is resolved before IsEngineer is computed, because that check reads
			// User.AccountType. A missing IQuanotoUser registration would make the next line
			// throw.
			User = (IQuanotoUser)AppService.GetInstance().GetServiceProvider().GetService(typeof(IQuanotoUser))!;
			_serviceProvider = AppService.GetInstance().GetServiceProvider();
			// Case-insensitive, so "engineering" also matches; a null AccountType would throw
			// here.
			IsEngineer = User.AccountType.Equals("Engineering", StringComparison.OrdinalIgnoreCase);
			// Caches the repository's spec types in _specTypes once per view model instance.
			GetSpecTypes();

			//init order search timer
			_filterTimer = new System.Timers.Timer(1000);
			// With AutoReset off, each start of the timer raises Elapsed once, one second later.
			// It stays disabled until something starts it.
			_filterTimer.Elapsed += OnOrderFilterTimerElapsed;
			_filterTimer.AutoReset = false;
			_filterTimer.Enabled = false;

			//init status picklist
			List<Status> statuses = OrderRepo.GetEntities<Status>();
			// Takes the first six statuses in the order the repository returns them and puts a
			// made-up "Active" entry with Id 0 in front. For example, nine stored statuses give a
			// seven-item list. Fewer than six stored statuses make GetRange throw.
			StatusFilterList = statuses.GetRange(0, 6).Prepend(new Status { Id = 0L, StatusName = "Active" }).ToList();
			// The made-up "Active" entry is the default filter.
			SelectedStatusFilter = StatusFilterList.First()!;

			//Get user sort orders
			try
			{
				if(AppSettings.SortSettings.PersistentSortOrder)
				{
					// A failure here is logged and leaves the collections as they are. If the unit
					// sort JSON fails, the job sort already added stays.
					OrderSortDescriptions.Add(JsonConvert.DeserializeObject<List<SortDescription>>(AppSettings.SortSettings.JobSortOrder));
					DetailSortDescriptions.Add(JsonConvert.DeserializeObject<List<SortDescription>>(AppSettings.SortSettings.UnitSortOrder));
				}
			}
			catch (Exception ex)
			{
				Log.Error(ex, "[OrderListViewModel]");

			}
		}

		private void GetSpecTypes()
		{
			// Loaded once in the constructor; later repository changes are not picked up by this
			// instance.
			_specTypes = OrderRepo.GetEntities<SpecType>();
		}

		/// <summary>
		/// Guarded by _disposed, so the settings save and cleanup run only on the first call. The
		/// save comes first, and any error from it is swallowed so the rest of the teardown still
		/// runs.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (!_disposed)
			{
				try
				{
					if(AppSettings.SortSettings.PersistentSortOrder)
					{
						// Indented JSON, read back by the constructor's DeserializeObject calls on
						// the next start.
						AppSettings.SortSettings.JobSortOrder = JsonConvert.SerializeObject(this.OrderSortDescriptions, Formatting.Indented);
						AppSettings.SortSettings.UnitSortOrder = JsonConvert.SerializeObject(this.DetailSortDescriptions, Formatting.Indented);
						AppSettings.SaveAppSettings();
					}
				}
				catch { }

				base.Dispose(disposing);

				// Commands are released only on an explicit dispose, while IsActive and the timer
				// are handled in both paths.
				if (disposing)
				{
					AddAccessoryCmd = null;
					AddScenarioCmd = null;
					AddOrderCmd = null;
					AddUnitCmd = null;
					CopyFSCmd = null;
					CopyGuidsCmd = null;
					CopyOrderCmd = null;
					CopyScenarioCmd = null;
					CopyUnitsCmd = null;
					ChangeOrdStatusCmd = null;
					ChangeRecycledViewCmd = null;
					DeleteOrderCmd = null;
					DeleteScenarioCmd = null;
					DeleteUnitsCmd = null;
					EditScenarioCmd = null;
					EditLineMultiplierCmd = null;
					EditOrderCmd = null;
					EditUnitCmd = null;
					EditUnitTagsCmd = null;
					ShowRecycledScenariosCmd = null;
					PasteUnitsCmd = null;
					RecycleUnitCmd = null;
					RecycleScenarioCmd = null;
					RestoreScenarioCmd = null;
					ShowAllUnitsCmd = null;
					ShowLongviewProductsCmd = null;
					ShowPriceDetailCmd = null;
					ShowRecycledUnitsCmd = null;
					ShowTulsaProductsCmd = null;
					MoveBottomCmd = null;
					MoveDownCmd = null;
					MoveTopCmd = null;
					MoveUpCmd = null;
					ShowMoveDlgCmd = null;
					ExportOrderCmd = null;
					ImportOrderCmd = null;
					ClearShowFindFilterCmd = null;
					UpdatePricingCmd = null;
					UpdatePrimaryScenarioCmd = null;
					ArchiveOrderCmd = null;
					ViewArchivedJobsCmd = null;
				}

				IsActive = false;
				// The null-conditional covers a timer that was never created.
				_filterTimer?.Dispose();
			}
			_disposed = true;
		}
		/// <summary>
		/// System.Timers.Timer raises Elapsed on a thread-pool thread, so the refresh is sent to
		/// the UI dispatcher. Invoke blocks this timer thread until the refresh finishes.
		/// </summary>
		private void OnOrderFilterTimerElapsed(object source, ElapsedEventArgs e)
		{
			// Dispatcher added for thread safety when updating ObservableCollections
			Application.Current.Dispatcher.Invoke(() =>
			{
				RefreshOrdersAfterFilter(false);
			});
		}
		/// <summary>
		/// A selected regular unit (neither Accessory nor Curb) opens the accessory screen for that
		/// unit's matching OrderDetail; First throws if the scenario has no detail with that Id.
		/// Every other case goes to the overload with no view model.
		/// </summary>
		private void AddAccessory()
		{
			if (SelectedDtlRow != null && SelectedDtlRow.UnitType != null && !SelectedDtlRow.UnitType.Equals("Accessory")
				&& !SelectedDtlRow.UnitType.Equals("Curb"))
			{
				NavigationService.NavigateTo("CurbsAccViewModel", this.SelectedScenario.OrderDetails.First(d => d.Id == this.SelectedDtlRow.Id));
				return;
			}
			this.AddAccessory(null);

		}
		/// <summary>
		/// Creates an accessory view model when none is given. The navigation argument depends on
		/// the scenario: if it already has Accessory or Curb details, only those are passed (for
		/// example, two units plus one curb passes a one-item list); otherwise the whole scenario
		/// is passed.
		/// </summary>
		public void AddAccessory(CurbsAccViewModel vm)
		{
			if(vm == null)
			{
				vm = UnitViewModelFactory.CreateAccessoryViewModel();
			}
			List<OrderDetail> details = SelectedScenario.OrderDetails
				.Where(dtl => dtl.Unit_Type != null && (dtl.Unit_Type.Equals("Accessory") || dtl.Unit_Type.Equals("Curb"))).ToList();
			if (details != null && details.Count > 0)
			{
				NavigationService.NavigateTo(vm, (object)details);
			}
			else
			{
				NavigationService.NavigateTo(vm, (object)SelectedScenario);
			}
		}
		/// <summary>
		/// Runs on a worker thread started by AddUnit. Exceptions are logged and not rethrown,
		/// because an async void method has no caller to catch them.
		/// </summary>
		private async void AddRalritoUnit(RalritoUnitAddInfo addInfo)
		{
			if (QUANOTO.Ecat.Integration.Ralrito.IsValid)
			{
				try
				{
					// Falls back to 0 when no order or scenario is selected.
					addInfo.JobId = SelectedOrder?.Id ?? 0;
					addInfo.ScenarioId = SelectedScenario?.Id ?? 0;
					// The using block disposes the process view model after Close, even if
					// processing throws.
					using (RalritoProcessViewModel vm = new RalritoProcessViewModel(addInfo))
					{
						vm.JobScenario = SelectedScenario;
						Application.Current.Dispatcher.Invoke(() =>
						{
							// main win thread
							((QUANOTO.Ecat.CoreLib.ViewModels.MainViewModel)Application.Current.MainWindow.DataContext).CenterMsg = "Launching RALRITO...";
							((QUANOTO.Ecat.CoreLib.ViewModels.MainViewModel)Application.Current.MainWindow.DataContext).IsDialogOpen = true;
							this.IsBusy = true;
							this.CanEditData = false;
						});
						// If StartWinTads returns false, nothing is processed, and the dispatcher
						// block at the end still clears the overlay.
						if(vm.StartWinTads())
						{
							vm.ProcessRalritoInfo(null);
							vm.Close();
							// The scenario is reloaded only when the result data is a DBResult
							// with a positive ResultCode. Any other result leaves the grid
							// unchanged.
							if (vm.Result.Data is DBResult result && result.ResultCode > 0)
							{
								Application.Current.Dispatcher.Invoke(() =>
								{
									// order detail win thread
									ReloadScenario(SelectedScenario.Id);
								});
							}
						}
					}
				}
				catch (Exception ex)
				{
					Log.Error(ex, "[OrderListViewModel]");
				}
				finally
				{
					// main win thread
					IsBusy = false;
					// Tells listeners that IsBusy changed from true to false.
					Messenger.Send(new IsBusyPropertyChangedMessage(this, "IsBusy", true, false));
				}
			}
			else
			{
				// Shown instead of launching when the integration reports it is not valid.
				Result errRslt = new Result { IsError = true, Title = "RALRITO Not Available", Message = "RALRITO is not available.  Please ensure RALRITO is installed and configured properly." };
				ShowErrorMessage(errRslt, true);
			}
			// Runs whether or not RALRITO was available. It always clears the launch overlay and
			// gives editing back to the user.
			Application.Current.Dispatcher.Invoke(() =>
			{
				// main win thread
				((QUANOTO.Ecat.CoreLib.ViewModels.MainViewModel)Application.Current.MainWindow.DataContext).CenterMsg = "";
				((QUANOTO.Ecat.CoreLib.ViewModels.MainViewModel)Application.Current.MainWindow.DataContext).IsDialogOpen = false; this.IsBusy = false;
				this.CanEditData = true;
			});
		}

		/// <summary>
		/// On success the new header gets the current owner and site altitude before the order info
		/// screen opens. The long cast drops any fractional part, so 1234.7 becomes 1234. On
		/// failure, an exception returned by the repository is logged and attached to the error
		/// shown.
		/// </summary>
		public void AddOrder()
		{
			DBResult dBResult = OrderRepo.CreateNewOrderHeader();
			if (dBResult.ResultCode > 0)
			{
				OrderHeader? newOrder = dBResult.Result as OrderHeader;
                newOrder.Owner = AppSettings.Owner;
                newOrder.SiteAltitude = (long)AppSettings.Altitude;
				NavigationService.NavigateTo("OrderInfoViewModel", newOrder);
			}
			else
			{
				Result errResult = new Result { IsError=true, Title="E6 Add Order Error", Message="There was an error creating a new order, contact support." };
				if (dBResult.Result is Exception ex)
				{
					Log.Error(ex, "[AddOrder]");
					errResult.Error = ex;
				}
				ShowErrorMessage(errResult, true);
			}
		}
		/// <summary>
		/// Needs both an order and a scenario selected. After OK, the order is reloaded first so
		/// Scenarios holds the new entry, then it is selected by the id the dialog saved; if no id
		/// matches, SelectedScenario becomes null.
		/// </summary>
		public void AddScenario()
		{
			if(SelectedOrder != null && SelectedScenario != null)
            {
				IDialogService dialogService = (IDialogService)AppService.GetInstance().ServiceProvider.GetService(typeof(IDialogService))!;
				EditJobScenarioViewModel editJobScenarioViewModel = new EditJobScenarioViewModel();
				editJobScenarioViewModel.SetData(SelectedOrder);
				if (dialogService.ShowEditJobScenarioDialog(editJobScenarioViewModel) == DialogResult.OK)
				{
					this.LoadSelectedOrder(this.SelectedOrder?.Id ?? 0L, false);
					SelectedScenario = Scenarios?.FirstOrDefault((JobScenario js) => js.Id == editJobScenarioViewModel.GetJobScenario().Id);
				}
			}
		}
		/// <summary>
		/// Adding is blocked while the recycled scenario view is shown.
		/// </summary>
		public bool CanAddScenario()
		{
			return !IsShowScenarioRecycled;
		}
		/// <summary>
		/// Saves a scenario without showing the dialog. It then reloads the order and selects the
		/// last entry of the reloaded Scenarios; Last throws if that list is empty. The message
		/// names the "Name" property of the selected scenario so the UI can update it.
		/// </summary>
		public void AddScenarioQuick()
		{
			var _editJobScnarioVM = new EditJobScenarioViewModel();
			_editJobScnarioVM.SetData(SelectedOrder);
			_editJobScnarioVM.Save();
			LoadSelectedOrder(SelectedOrder?.Id ?? 0, false);
			SelectedScenario = Scenarios.Last();
			Messenger.Send(new UpdateUIMessage(new ViewModelPropertyInfoBase("Name", SelectedScenario)));
		}

        /// <summary>
        /// Only non-recycled scenarios take new units; a recycled one gets a two-second snackbar
        /// instead. SelectedOrder and SelectedNationalAccount are dereferenced without a check.
        /// </summary>
        public async void AddUnit()
        {
			RalritoUnitAddInfo addInfo;
            if (SelectedScenario != null)
            {
                if (SelectedScenario.IsRecycled == 0)
                {

                    SelectUnitViewModel selectUnitViewModel = new SelectUnitViewModel();
                    selectUnitViewModel.SetData(this.SelectedOrder.SiteAltitude);
                    selectUnitViewModel.SetNationalAcctId(this.SelectedNationalAccount.NationalAccountId);
                    // Each unit source flag is true only if the user has that source enabled and
                    // the scenario is empty or already holds a unit of that source. For example, a
                    // scenario holding only Ralrito units turns the other source off.
                    selectUnitViewModel.CanSelectQUANOTOUnits = User.IsQuanotoUnitEnabled && (SelectedScenario.OrderDetails.Count == 0 || SelectedScenario.OrderDetails.Any(od => StaticData.IsQUANOTOUnit(od.Unit_Type)));
                    selectUnitViewModel.CanSelectRALRITOUnits = User.IsRalritoUnitEnabled && (SelectedScenario.OrderDetails.Count == 0 || SelectedScenario.OrderDetails.Any(od => StaticData.IsRalritoUnit(od.Unit_Type)));
					// With details present, both flags can be true only when the scenario already
					// holds units of both sources, so the add is refused.
					if (SelectedScenario.OrderDetails.Count > 0 && selectUnitViewModel.CanSelectQUANOTOUnits && selectUnitViewModel.CanSelectRALRITOUnits)
					{
						Result errRslt = new Result { IsError = true, Title = "E6 Add Unit Error", Message = "Mixed unit sources are not allowed. If this job has mixed units, copy the existing units to a new job that is all one unit source." };
						ShowErrorMessage(errRslt, true);
					}
					else
					{
                        IDialogService _dialogService = (IDialogService)AppService.GetInstance().ServiceProvider.GetService(typeof(IDialogService));
                        _dialogService?.ShowSelectUnitDialog(selectUnitViewModel);
                        // Only a Ralrito selection is handled after the dialog closes; any other
                        // result data is left alone by this method.
                        if (selectUnitViewModel.Result.Data is RalritoUnitAddInfo)
						{
							addInfo = (RalritoUnitAddInfo)selectUnitViewModel.Result.Data;
							// The RALRITO flow is pushed onto a worker thread so the dispatcher stays
							// free to show the launch overlay while the selector runs.
							await Task.Run(() => AddRalritoUnit(addInfo));
						}
					}
				}else{
					SnackbarUpdate upd = new((object)"Recycled scenarios can't be edited", new TimeSpan(0, 0, 0, 2));
                    Messenger.Send(new SnackbarUpdateMessage(upd));
                    return;
				}
            }
        }
        /// <summary>
        /// Needs both the order and its row selected. Forecasting headers are deleted and awaited
        /// before the status changes. The status is set to "Archive" and saved with no dialog, then
        /// the list is refreshed.
        /// </summary>
        private async Task ArchiveOrder()
		{
			if(SelectedOrder == null || SelectedOrderRow == null)
			{ return; } 
			// A null ForecastableOHs makes the comparison false, so the forecasting delete is
			// skipped.
			if (SelectedOrder.ForecastableOHs?.Count >= 1)
			{ 
				await DeleteForecastingOrderHeader(SelectedOrder?.Id??0);
			}
			ChangeOrderStatusViewModel changeOrderStatusViewModel = new ChangeOrderStatusViewModel();
			changeOrderStatusViewModel.SetData(SelectedOrder);
			changeOrderStatusViewModel.SetStatus("Archive");
			changeOrderStatusViewModel.Save();
			RefreshOrdersAfterFilter(true);
		}

		/// <summary>
		/// Switches between the Archive and Active filters: from "Archive" to "Active", and from
		/// anything else to "Archive". If the target name is not in StatusFilterList, for example
		/// because Archive is not among the six statuses taken, the filter is left unchanged.
		/// </summary>
		private void ViewArchivedJobs()
		{
			string targetStatus = string.Equals(SelectedStatusFilter?.StatusName, "Archive", StringComparison.OrdinalIgnoreCase)
				? "Active"
				: "Archive";

			Status? target = StatusFilterList
				.FirstOrDefault(s => string.Equals(s.StatusName, targetStatus, StringComparison.OrdinalIgnoreCase));

			if (target != null)
			{
				SelectedStatusFilter = target;
			}
		}

		/// <summary>
		/// Opens the status dialog for the selected order; this method does not read the dialog's
		/// result.
		/// </summary>
		public void ChangeOrderStatus()
		{
			IDialogService dialogService = (IDialogService)AppService.GetInstance().ServiceProvider.GetService(typeof(IDialogService))!;
			ChangeOrderStatusViewModel changeOrderStatusViewModel = new ChangeOrderStatusViewModel();
			changeOrderStatusViewModel.SetData(SelectedOrder);
			dialogService.ShowChangeOrderStatusDialog(changeOrderStatusViewModel);
		}
		/// <summary>
		/// Unlike ChangeOrderStatus, the service lookup has no null-forgiving operator, so a
		/// missing IDialogService fails when the dialog call is made.
		/// </summary>
		public void ProcessOrderStatus()
        {
            IDialogService dialogService = (IDialogService)AppService.GetInstance().ServiceProvider.GetService(typeof(IDialogService));
			ProcessOrderStatusViewModel processOrderStatusViewModel = new ProcessOrderStatusViewModel();
			processOrderStatusViewModel.SetData(SelectedOrder);
			dialogService.ShowChangeOrderStatusFourteenDaysDialog(processOrderStatusViewModel);
		}

		/// <summary>
		/// Pasting is enabled only after a scenario id greater than zero has been stored in
		/// _copyScenarioId.
		/// </summary>
		private bool CanPasteScenario()
		{
			return _copyScenarioId > 0;
		}
		/// <summary>
		/// With more than one unit selected, the clipboard gets their product descriptions one per
		/// line. With zero or one selected, it gets only the focused detail row's description.
		/// </summary>
		protected virtual void CopyFSToClipboard()
		{
			if (UnitsSelected != null && UnitsSelected.Count > 1)
			{
				StringBuilder fsString = new StringBuilder();
				foreach(UnitModel unit in UnitsSelected)
				{
					fsString.AppendLine(unit.ProductDesc);
					Clipboard.SetText(fsString.ToString());
				}
			}
			else if (SelectedDtlRow != null)
			{
				Clipboard.SetText(SelectedDtlRow.ProductDesc);
			}
		}
		/// <summary>
		/// Writes one "OG: … DG: …" line per selected unit, in selection order. An empty selection
		/// writes an empty string.
		/// </summary>
		public void CopyGuidsToClipboard()
		{
			StringBuilder sb = new StringBuilder();
			UnitsSelected.ForEach(unit =>
			{
				sb.AppendLine($"OG: {unit.OrderGUID} DG: {unit.OrderDetailGUID}");
			});
			Clipboard.SetText(sb.ToString());
		}
	}
}
