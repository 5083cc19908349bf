/*
 * Drives a dialog where the user moves schedule field names from an available list into an ordered
 * selected list, saves that choice, and exports it as a CSV for an order. The constructor loads
 * every schedule row from the repository, fills AvailList with distinct names, and then restores
 * SelList from the semicolon-separated indexes held in AppSettings.ScheduleGen. SetData must
 * supply the order before ExportToExcel runs, because the export reads _order. The export builds
 * one row of quoted values per qualifying unit, writes a temp CSV headed by the SelList names, and
 * opens it with the shell. The move commands reshape SelList and re-query Save, which is enabled
 * only while SelList is non-empty.
 */
using QUANOTO.DataAccess.Models.Domain;
using QUANOTO.Domain.Extension;
using QUANOTO.Domain.Types;
using QUANOTO.Ecat.CoreLib.AppServices;
using QUANOTO.Ecat.CoreLib.Interfaces;
using QUANOTO.Ecat.Interfaces;
using QUANOTO.FeatureStrings;
using QUANOTO.Models.Ecat32Db;
using QUANOTO.Platform.Domain.Objects;
using CommunityToolkit.Mvvm.Input;
using Microsoft.Extensions.DependencyInjection;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.IO;
using System.Linq;

namespace QUANOTO.Ecat.CoreLib.ViewModels.Dialogs
{
    public class ScheduleGenViewModel : DialogViewModelBase
    {
        #region class variables

        public IRelayCommand GenSchedCmd { get; set; }
        public IRelayCommand MoveDownCmd { get; set; }
        public IRelayCommand MoveUpCmd { get; set; }
        public IRelayCommand ToAvailableCmd { get; set; }
        public IRelayCommand ToAvailableAllCmd { get; set; }
        public IRelayCommand ToSelectCmd { get; set; }
        public IRelayCommand ToSelectAllCmd { get; set; }

        /// <summary>
        /// Holds each distinct FieldFullName once, in the Index order of its first row; entries
        /// starting with "---" are never copied into SelList.
        /// </summary>
        public ObservableCollection<string> AvailList { get; set; } = new ObservableCollection<string>();
        /// <summary>
        /// Keeps every repository row, including several rows sharing one name; export picks among
        /// them by condition, and Save stores the Index of the first one.
        /// </summary>
        public List<ScheduleGen> AllScheduleGen { get; set; } = new List<ScheduleGen>();
        /// <summary>
        /// The move commands read these two lists of highlighted items; nothing in this class fills
        /// them.
        /// </summary>
        public List<string> AvailableSelectedItems { get; set; } = new List<string>();
        public List<string> SelectedSelectedItems { get; set; } = new List<string>();
        public ObservableCollection<string> SelList { get; set; } = new ObservableCollection<string>();

        private readonly System.IServiceProvider _serviceProvider;

        private OrderHeader _order;
        /// <summary>
        /// True only while MoveToAvailable is removing items from SelList.
        /// </summary>
        public bool removingSelected;
        #endregion

        #region constructor

        public ScheduleGenViewModel()
        {
            // The try/finally clears IsBusy even when loading the schedule data throws.
            IsBusy = true;
            try
            {
                CancelCmd = new RelayCommand(Cancel);
                SaveCmd = new RelayCommand(Save, CanSave);
                GenSchedCmd = new RelayCommand(ExportToExcel);
                ToAvailableCmd = new RelayCommand(MoveToAvailable);
                ToAvailableAllCmd = new RelayCommand(MoveToAllAvailable);
                MoveDownCmd = new RelayCommand(MoveDownSelected);
                MoveUpCmd = new RelayCommand(MoveUpSelected);
                ToSelectCmd = new RelayCommand(MoveToSelected);
                ToSelectAllCmd = new RelayCommand(MoveAllToSelected);

                // Must run before SetupSelectedList, which resolves saved indexes against
                // AllScheduleGen; in the other order SelList would always come back empty.
                GetScheduleGenData();
                SetupSelectedList();
                // User falls back to the service provider; its email is sent with every telemetry
                // error below.
                if (User == null)
                    User = User = (IQuanotoUser)AppService.GetInstance().ServiceProvider.GetService(typeof(IQuanotoUser));
                _serviceProvider = AppService.GetInstance().ServiceProvider;
            }
            finally { IsBusy = false; }
        }
        #endregion

        #region dispose

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                IsActive = false;
                Messenger.UnregisterAll(this);

                GenSchedCmd = null;
                ToAvailableCmd = null;
                ToAvailableAllCmd = null;
                MoveDownCmd = null;
                MoveUpCmd = null;
                ToSelectCmd = null;
                ToSelectAllCmd = null;

                AvailList = null;
                AllScheduleGen = null;
                AvailableSelectedItems = null;
                SelectedSelectedItems = null;
                SelList = null;

                _order = null;
            }
            base.Dispose(disposing);
        }
        #endregion

        #region public methods

        /// <summary>
        /// Chains to the parameterless constructor, so the lists are loaded and the saved selection
        /// restored before the order is stored.
        /// </summary>
        public ScheduleGenViewModel(OrderHeader order) : this() => SetData(order);

        /// <summary>
        /// Re-evaluated whenever a move command calls NotifyCanExecuteChanged on SaveCmd.
        /// </summary>
        public override bool CanSave() => SelList.Any();

        public void ExportToExcel()
        {
            var excelDataObj = new List<ScheduleGenExcelEntity>();
            var param = new ScheduleValueMappingParam();

            var nonUnits = new[] { "Accessory", "Adder", "Curb", "Custom Line Item" };
            // Only the first job scenario is read, and deleted, recycled and non-unit line items
            // are dropped.
            var orderDetails = _order.JobScenarios.First().OrderDetails.Where(od => od.IsDeleted == 0 && od.IsRecycled == 0 && !nonUnits.Contains(od.Unit_Type)).ToList();

            try
            {
                foreach (var orderDetail in orderDetails)
                {
                    // Units from other input sources add no row; if none qualify, the empty list
                    // makes CreateCsvScheduleGen show its warning instead of writing a file.
                    if (orderDetail.UnitInputSourceId == (int)Types.UnitInputSource.QUANOTO)
                    {
                        // Any exception thrown here, or further down for one unit, aborts the
                        // whole export before a file is written; the outer catch reports it.
                        if (orderDetail.UnitPerformanceValues.Count == 0)
                            throw new Exception("Performance for unit '" + orderDetail.Tag + "' is unavailable, please re-run performance.");

                        var featureString = FeatureString.CreateInstance(orderDetail.ProductDesc);
                        // One param object is reused for every unit and field; each member is
                        // reassigned before use, so nothing carries over between units.
                        param.OrderDetail = orderDetail;
                        param.FeatureString = featureString;

                        try
                        {
                            param.ReportDictionary = PerformanceValues.CreateInstance(orderDetail.UnitPerformanceValues[0].PerformanceValues);
                        }
                        catch
                        {
                            throw new Exception("Unable to generate schedule values for unit '" + orderDetail.Tag + "', please re-run performance.");
                        }

                        // A field name can have several rows with different conditions; keeping
                        // only rows whose ConditionString this unit's feature string meets leaves
                        // the variant for this unit.
                        var filteredSchedule = AllScheduleGen.Where(sg => featureString.MeetsCondition(sg.ConditionString)).ToList();

                        var excelObj = new ScheduleGenExcelEntity();

                        foreach (string sel in SelList)
                        {
                            // First throws if no row named sel meets the unit's conditions, and
                            // that aborts the export through the outer catch. Values are added in
                            // SelList order, matching the header columns.
                            param.ScheduleGen = filteredSchedule.First(o => o.FieldFullName == sel);
                            excelObj.Values.Add(GetScheduleValue(param));
                        }

                        // Values is empty only when SelList is, so every unit then adds no row.
                        if (excelObj.Values.Count > 0)
                            excelDataObj.Add(excelObj);
                    }
                }

                CreateCsvScheduleGen(excelDataObj);
            }
            catch (Exception ex)
            {
                var scheduleGenErrorResult = new Result { IsError = true, Error = ex, Message = ex.Message, Title = "Schedule Generator Error" };
                ShowErrorMessage(scheduleGenErrorResult, true);
                // The telemetry call is not awaited, so the error dialog and the log do not wait
                // for it.
                TelemetryService.SendErrorTelemetryAsync(ex, User.AuthedInfo.Email, "ScheduleGenViewModel.ExportToExcel", AppSettings, _serviceProvider);
                Serilog.Log.Error(ex, "[ScheduleGenerator]");
            }
        }

        public override void Save()
        {
            // Example: SelList ["A","B"] whose first rows have Index 3 and 7 gives "3;7", which
            // SetupSelectedList turns back into the same names.
            string retVal = string.Empty;

            foreach (var selItem in SelList)
            {
                var foundScheduleItems = AllScheduleGen.Where(o => o.FieldFullName == selItem);
                retVal += (retVal != string.Empty ? ";" : string.Empty) + foundScheduleItems.FirstOrDefault().Index;
            }
            AppSettings.ScheduleGen = retVal;
            AppService.GetInstance().ServiceProvider.GetService<IMessageBoxService>().ShowMessageBox("Selected items were saved!", "Notice");
        }

        public override void SetData(object data)
        {
            // Data of any other type is ignored and leaves _order unchanged.
            if (data is OrderHeader header)
            {
                _order = header;
            }
        }
        #endregion

        #region private methods

        private void CreateCsvScheduleGen(IEnumerable<ScheduleGenExcelEntity> schedList)
        {
            if (schedList != null && schedList.Any())
            {
                // The fixed name means every export overwrites the last one; if that file is
                // locked, StreamWriter throws the IOException handled below.
                string csvPath = Path.Combine(Path.GetTempPath(), "eschedule.csv");

                try
                {
                    using (StreamWriter writer = new StreamWriter(csvPath))
                    {
                        // Header names are written unquoted, while each data value arrives already
                        // wrapped in quotes from GetScheduleValue.
                        string colHeaders = String.Join(",", SelList);
                        writer.WriteLine(colHeaders);

                        foreach (var schedGen in schedList)
                        {
                            writer.WriteLine(string.Join(",", schedGen.Values));
                        }
                        // Closing first flushes the data and releases the file before the shell
                        // opens it.
                        writer.Close();
                        StartProcess(csvPath);
                    }
                }
                catch (IOException ioex)
                {
                    var msgService = (IMessageBoxService)AppService.GetInstance().ServiceProvider.GetService(typeof(IMessageBoxService));
                    TelemetryService.SendErrorTelemetryAsync(ioex, User.AuthedInfo.Email, "ScheduleGenViewModel.CreateCsvScheduleGen", AppSettings, _serviceProvider);
                    msgService.ShowMessageBox("Error opening schedule spreadsheet" + "\r\n\n" + ioex.Message, "Notice");
                }
                catch (Exception ex)
                {
                    // Errors other than IO are only sent to telemetry; the user sees no message.
                    TelemetryService.SendErrorTelemetryAsync(ex, User.AuthedInfo.Email, "ScheduleGenViewModel.CreateCsvScheduleGen", AppSettings, _serviceProvider);
                }
            }
            else
            {
                AppService.GetInstance().ServiceProvider.GetService<IMessageBoxService>().ShowWarningMessage("E6 Schedule Generator", $@"No data to export; please check your selection.{Environment.NewLine}Only QUANOTO sourced units are supported.");
            }
        }

        private void GetScheduleGenData()
        {
            // Example: rows (A,1), (B,2), (A,5) give AvailList [A,B], while AllScheduleGen keeps
            // all three rows.
            var data = EcatRepo.GetScheduleGen().OrderBy(sg => sg.Index).ToList();
            var fieldFullNames = new List<string>(data.Count);

            foreach (var row in data)
            {
                if (!fieldFullNames.Contains(row.FieldFullName))
                {
                    AvailList.Add(row.FieldFullName);
                    fieldFullNames.Add(row.FieldFullName);
                }
                AllScheduleGen.Add(row);
            }
        }

        private static string GetScheduleValue(ScheduleValueMappingParam param)
        {
            string retVal = string.Empty;

            // A row with a parsable report key reads its value from the unit's performance values;
            // otherwise the field name selects a value, and an unlisted name yields an empty
            // value.
            if (PerformanceValues.TryParseReportDictionaryKey(param.ScheduleGen.ReportDictionaryKey, out Enum ce))
            {
                retVal = param.ReportDictionary.GetValue(ce);
            }
            else
            {
                switch (param.ScheduleGen.FieldFullName)
                {
                    case "Feature String":
                        retVal = param.FeatureString.FullFeatureString;
                        break;
                    case "Model String":
                        var s = param.FeatureString.FullFeatureString;
                        // Keeps the text before the first colon, so "ABC:123" gives "ABC"; without
                        // a colon IndexOf returns -1, Substring throws, and the export's catch
                        // reports it.
                        retVal = s.Substring(0, s.IndexOf(':'));
                        break;
                    case "Generation":
                        retVal = param.FeatureString.Gen;
                        break;
                    case "Nominal Size":
                        retVal = param.FeatureString.FeatureByName("SIZE", false);
                        break;
                    case "Unit Tag":
                        retVal = param.OrderDetail.Tag;
                        break;
                    case "Unit Quantity":
                        retVal = param.OrderDetail.OrdQty.ToString();
                        break;
                }
            }
            // Example: tag X-1 becomes "X-1" with its quotes, so a comma inside a value stays
            // within one CSV column.
            return "\"" + retVal + "\"";
        }

        private void MoveToAllAvailable()
        {
            // AvailList is never changed by moves, so cleared items stay available for
            // reselection.
            SelList.Clear();
            SaveCmd?.NotifyCanExecuteChanged();
        }

        private void MoveToAvailable()
        {
            if (SelectedSelectedItems != null)
            {
                removingSelected = true;
                // Removing a name that is not in SelList does nothing.
                SelectedSelectedItems.ForEach(i => SelList.Remove(i));
                removingSelected = false;
            }
            SaveCmd?.NotifyCanExecuteChanged();
        }

        /// <summary>
        /// Replaces the selection with every non-"---" available name, in AvailList order.
        /// </summary>
        private void MoveAllToSelected()
        {
            SelList.Clear();
            foreach (var item in AvailList)
            {
                if (!item.StartsWith("---"))
                    SelList.Add(item);
            }
            SaveCmd?.NotifyCanExecuteChanged();
        }

        /// <summary>
        /// Names already selected are skipped, and new ones are appended at the end in highlight
        /// order.
        /// </summary>
        private void MoveToSelected()
        {
            if (AvailableSelectedItems != null)
            {
                foreach (var item in AvailableSelectedItems)
                {
                    if (!SelList.Contains(item) && !item.StartsWith("---"))
                        SelList.Add(item);
                }
            }
            SaveCmd?.NotifyCanExecuteChanged();
        }

        /// <summary>
        /// Each highlighted item moves up one step, in highlight order. Example: [A,B,C] with B
        /// highlighted gives [B,A,C]; an item already at index 0 stays put.
        /// </summary>
        private void MoveUpSelected()
        {
            if (SelectedSelectedItems != null)
            {
                foreach (var item in SelectedSelectedItems)
                {
                    var itemIndex = SelList.IndexOf(item);
                    if (itemIndex > 0)
                        SelList.Move(itemIndex, itemIndex - 1);
                }
            }
        }

        /// <summary>
        /// Example: [A,B,C] with A highlighted gives [B,A,C]; the last item, or a name not in
        /// SelList (index -1), is left where it is.
        /// </summary>
        private void MoveDownSelected()
        {
            if (SelectedSelectedItems != null)
            {
                foreach (var item in SelectedSelectedItems)
                {
                    var itemIndex = SelList.IndexOf(item);
                    if (itemIndex >= 0 && itemIndex < SelList.Count - 1)
                        SelList.Move(itemIndex, itemIndex + 1);
                }
            }
        }

        private void SetupSelectedList()
        {
            SelList.Clear();

            // Reverses Save: each non-empty index is looked up and the name of its first row is
            // added. An index with no matching row is skipped.
            string[] toSelectionList = AppSettings.ScheduleGen.Split(';');
            foreach (var indexStr in toSelectionList.ToList())
            {
                if (indexStr != null && indexStr != "")
                {
                    // Several rows can share an Index value; only the first match's name is added.
                    var selectedScheduleGenItems = AllScheduleGen.Where(o => o.Index == indexStr.To<long>());
                    var selectedName = selectedScheduleGenItems == null ? null : selectedScheduleGenItems.FirstOrDefault()?.FieldFullName;
                    if (selectedName != null)
                        SelList.Add(selectedName);
                }
            }
        }

        /// <summary>
        /// Opens the CSV with whatever the shell associates with the file type; failures, including
        /// a missing file, are only logged.
        /// </summary>
        private static void StartProcess(string csvPath)
        {
            if (File.Exists(csvPath))
            {
                try
                {
                    var processStartInfo = new ProcessStartInfo
                    {
                        FileName = csvPath,
                        UseShellExecute = true,
                        Verb = "open"
                    };

                    Process.Start(processStartInfo);
                }
                catch (Exception ex)
                {
                    Serilog.Log.Error(ex, "[ScheduleGen]");
                }
            }
            else
            {
                Serilog.Log.Error("[ScheduleGen] Unable to open file: " + csvPath + "\n\nFile does not exist.");
            }
        }
        #endregion
    }

    #region schedule generator classes

    /// <summary>
    /// Carries the current unit, its feature string, its performance values and the schedule row
    /// being resolved into GetScheduleValue.
    /// </summary>
    class ScheduleValueMappingParam
    {
        public string FieldName { get; set; }
        public OrderDetail OrderDetail { get; set; }
        public ScheduleGen ScheduleGen { get; set; }
        public FeatureString FeatureString { get; set; }
        public PerformanceValues ReportDictionary { get; set; }
    }
    #endregion
}
