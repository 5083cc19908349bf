/*
 * Sets up a fresh orders context for order-screen tests: copies of the built orders and catalogue
 * databases in a private temp folder, wired into DataService, and a signed-in Rep user. A service
 * provider answers message boxes and dialogs through Answers, which records texts and can act on
 * each dialog's view-model. The constructor runs the repository's update processes and loads the
 * start-up lists into StaticData. Dispose closes the contexts before deleting the folder. NewOrder
 * and Reload give tests saved orders as the repository returns them.
 */
using Microsoft.Extensions.DependencyInjection;
using QUANOTO.DataAccess.Models.Domain;
using QUANOTO.DataAccess.Repository.Enums;
using QUANOTO.DataAccess.Repository.Interfaces;
using QUANOTO.DataAccess.Repository.Models.CRMModels.Models;
using QUANOTO.Ecat.CoreLib;
using QUANOTO.Ecat.CoreLib.AppServices;
using QUANOTO.Ecat.CoreLib.DataContexts;
using QUANOTO.Ecat.CoreLib.Interfaces;
using QUANOTO.Ecat.Interfaces;
using QUANOTO.Ecat.Types;

namespace QUANOTO.Ecat.Tests.CoreLib.Orders;

/// <summary>
/// The app's state for the order screens: the signed-in user and the UI services (answered by
/// the test), and a fresh orders database brought up to date by the repository's
/// own update processes, reached through DataService as the view-models reach it.
/// </summary>
public sealed class OrdersHarness : IDisposable
{
    /// <summary>
    /// Each harness has its own subdirectory, so tests never share database files.
    /// </summary>
    public readonly string Dir = Directory.CreateTempSubdirectory("corelib-orders").FullName;
    public readonly Answers Ui = new();
    /// <summary>
    /// Repo reads DataService on every access, so it follows the contexts set in the constructor.
    /// </summary>
    public IOrderRepository Repo => DataService.OrderRepo;

    public OrdersHarness()
    {
        foreach (var name in new[] { "aaonorders.db", "aaonecat.db" })
            File.Copy(Path.Combine(AppContext.BaseDirectory, "data", name), Path.Combine(Dir, name));
        // Drops any contexts left from an earlier test before the new ones are set.
        DataService.Dispose();
        DataService.OrdersDataContext = new QUANOTODataContext { DataContextType = DataContextTypes.File, URI = Path.Combine(Dir, "aaonorders.db") };
        DataService.EcatDataContext = new QUANOTODataContext { DataContextType = DataContextTypes.File, URI = Path.Combine(Dir, "aaonecat.db") };
        StaticData.UserContactRecord = new ContactRecord { ContactId = "ann", AccessLevel = "User" };
        var user = (QuanotoUser)QuanotoUser.GetInstance();
        user.AccountType = "Rep";
        user.AuthedInfo = new AuthedInfo { Email = "ann@rep.test" };
        var services = new ServiceCollection();
        services.AddSingleton<IQuanotoUser>(user);
        services.AddSingleton<IMessageBoxService>(Ui);
        services.AddSingleton<IDialogService>(Ui);
        // One Answers instance serves both the message box and dialog interfaces, so Shown and
        // Dialog collect everything.
        AppService.GetInstance().ServiceProvider = services.BuildServiceProvider();
        // Every update process runs in order with a null second argument, bringing the copied
        // orders database up to date.
        foreach (var update in Repo.GetUpdateProcesses())
            update(Repo, null);
        // The lists the main window loads at start-up.
        StaticData.States = DataService.EcatRepo.GetStates();
        StaticData.Countries = DataService.EcatRepo.GetCountries().Where(c => c.ShortName is "US" or "CA").ToList();
        StaticData.CustJobRel = (List<CustomerJobRelation>)Repo.GetCustJobRel().Result;
        StaticData.Status = (List<Status>)Repo.GetStatus().Result;
        // Keeps every status except ids 1, 5 and 6.
        StaticData.ValidForcastStatuses = StaticData.Status.Where(s => s.Id is not (1 or 5 or 6)).ToList();
    }

    /// <summary>A saved order with one line in its primary scenario.</summary>
    public OrderHeader NewOrder(string name, string lineType = "Accessory", string? partNo = null)
    {
        var oh = (OrderHeader)Repo.CreateNewOrderHeader().Result;
        oh.JobName = name;
        // A new order takes the catalogue's price version when the order info screen saves it.
        oh.VersionCheck = DataService.EcatRepo.GetDbVersionInfo().PriceVersionNbr;
        Repo.AddOrderHeader(oh);
        var js = oh.JobScenarios[0];
        // A single line: quantity 1 at 1000, so ListTotal is also 1000.
        Repo.AddOrderDetail(new(new OrderDetail(js.Id) { JobScenario = js, JobID = js.JobId, Tag = "RTU-1", OrdQty = 1, ListPrice = 1000m, ListTotal = 1000m, Unit_Type = lineType, PartNo = partNo, PriorityIndex = 1 }));
        return Reload(oh.Id);
    }

    /// <summary>
    /// Blocks on the repository task and casts the result to OrderHeader.
    /// </summary>
    public OrderHeader Reload(long id) => (OrderHeader)Repo.GetOrderHeader(id, null).Result;

    public void Dispose()
    {
        // Closing the contexts first releases the files, so Directory.Delete can remove the
        // folder.
        DataService.Dispose();
        AppService.GetInstance().ServiceProvider = null;
        Directory.Delete(Dir, true);
    }

    /// <summary>The user's answers to the app's message boxes and dialogs.</summary>
    public sealed class Answers : IMessageBoxService, IDialogService
    {
        /// <summary>
        /// Tests set Reply to choose the answer that every message box returns.
        /// </summary>
        public MessageBoxResult Reply = MessageBoxResult.Yes;
        public readonly List<string> Shown = [];
        /// <summary>
        /// Every message text is recorded in Shown, whatever the kind of box.
        /// </summary>
        MessageBoxResult Say(string text) { Shown.Add(text); return Reply; }
        public MessageBoxResult ShowMessageBox(string message, string title = "", MessageBoxButton button = MessageBoxButton.OK) => Say(message);
        public MessageBoxResult ShowErrorMessage(string title, string message, string innerHtml = null, bool showSupportBtn = false) => Say(message);
        public MessageBoxResult ShowWarningMessage(string title, string message) => Say(message);
        public MessageBoxResult ShowInfoMessage(string title, string message) => Say(message);
        public object? Dialog;
        /// <summary>What the user does in a dialog before closing it.</summary>
        public Action<object>? Act;
        /// <summary>
        /// Stores the view-model, lets Act change it as a user would, and always returns OK.
        /// </summary>
        DialogResult Open(object vm) { Dialog = vm; Act?.Invoke(vm); return DialogResult.OK; }
        /// <summary>
        /// These Result-returning dialogs are neither recorded nor acted on; they return a new
        /// Result at once.
        /// </summary>
        public QUANOTO.Domain.Types.Result ShowRalritoPrintDialog(object viewModel) => new();
        public DialogResult ShowChangeOrderStatusDialog(object viewModel) => Open(viewModel);
        public DialogResult ShowChangeOrderStatusFourteenDaysDialog(object viewModel) => Open(viewModel);
        public DialogResult ShowControlSPADialog(object viewModel) => Open(viewModel);
        public DialogResult ShowCustomSPADialog(object editSpaViewModel) => Open(editSpaViewModel);
        public DialogResult ShowDrawingDialog(object orderDetails, string jobName) => Open(orderDetails);
        public DialogResult ShowEditJobScenarioDialog(object jobScenarioViewModel) => Open(jobScenarioViewModel);
        public DialogResult ShowEditMultiplierDialog(object viewModel) => Open(viewModel);
        public QUANOTO.Domain.Types.Result ShowEditUnitTagsDialog(object data) => new();
        public DialogResult ShowFanChartDialog(object viewModel) => Open(viewModel);
        /// <summary>
        /// Recorded and acted on like the others, but the returned Result is a new, unset one.
        /// </summary>
        public QUANOTO.Domain.Types.Result ShowImportOrderDialog(object viewModel) { Open(viewModel); return new(); }
        public DialogResult ShowPreviewDialog(object viewModel) => Open(viewModel);
        public DialogResult ShowSpecDocDialog(object data) => Open(data);
        public DialogResult ShowPrintDialog(object viewModel) => Open(viewModel);
        public QUANOTO.Domain.Types.Result ShowProcessUpdatesDialog(object viewModel) { Open(viewModel); return new(); }
        public QUANOTO.Domain.Types.Result ShowRepriceDialog(object viewModel) => new();
        public QUANOTO.Domain.Types.Result ShowSelectUnitDialog(object viewModel) => new();
        public DialogResult ShowMoveDtlRowDialog(object viewModel) => Open(viewModel);
        public Task<DialogResult> ShowJobStatusBulkUpdateAsync(object viewModel) => Task.FromResult(Open(viewModel));
        public DialogResult ShowExportOrderDialog(object viewModel) => Open(viewModel);
        public DialogResult ShowOfflineSessionExpiredDialog(object viewModel) => Open(viewModel);
    }
}
