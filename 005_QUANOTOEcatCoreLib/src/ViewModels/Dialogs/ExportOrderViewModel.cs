/*
 * Runs a dialog that exports one order to an encrypted file, with a chain of checks that must pass
 * first. SetData loads the full order from the repository. If any unit altitude differs from the
 * site altitude, the user must confirm, and only then is CanContinue set. SelectFile works only
 * once CanContinue is set, and it picks the target path; assigning that path runs Validate.
 * Validate runs again whenever the file name, the order, the place-now flag or an editable order
 * value changes, and each time it rebuilds CanExport, MsgTitle and Message from the first check
 * that fails. ExportOrder trims the order in place, saves it when placing now, serializes it to
 * JSON, encrypts it, writes it, then closes the dialog and sends a snackbar message with the
 * outcome.
 */
using QUANOTO.DataAccess.Models.Domain;
using QUANOTO.DataAccess.Repository.Models.Domain;
using QUANOTO.Ecat.CoreLib.AppServices;
using QUANOTO.Ecat.CoreLib.Interfaces;
using QUANOTO.Ecat.CoreLib.Messages;
using QUANOTO.Ecat.CoreLib.Messages.Types;
using QUANOTO.Ecat.CoreLib.Models;
using QUANOTO.Ecat.Interfaces;
using QUANOTO.Ecat.Types;
using QUANOTO.Platform.Domain.Method;
using CommunityToolkit.Mvvm.Messaging;
using CommunityToolkit.Mvvm.Input;
using Newtonsoft.Json;
using Serilog;
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.IO;
using System.Linq;
using System.Text;
using static PelneVan.Crypto;
using static QUANOTO.Ecat.CoreLib.StaticData;

namespace QUANOTO.Ecat.CoreLib.ViewModels.Dialogs
{
    public class ExportOrderViewModel : DialogViewModelBase
    {
        /// <summary>
        /// Directory part of the chosen file; ExportOrder stores it as the app settings' AEF
        /// location after a successful write.
        /// </summary>
        private string _path;
        private string _ext;
        /// <summary>
        /// Snackbar payload that ExportOrder sends when it ends; its text starts as the success
        /// message and is replaced on failure.
        /// </summary>
        private SnackbarUpdate _status;
        /// <summary>
        /// Set by SetData once the order has loaded and its altitudes match or the user accepted
        /// the mismatch; SelectFile does nothing while it is false.
        /// </summary>
        private bool _canContinue;
        private bool _canExport;
        private int _currentProgress;
        private string _fileName;
        private bool _isOrderPlacedNow;
        private bool _isMarketingCodeValid;
        private bool _isPrepaidValid;
        private bool _isCreditInfoValid;
        private string _message;
        private string _msgTitle;
        private OrderHeader _order;
        private bool _showProgress;
        /// <summary>
        /// Backing fields for the editable order values. The Order setter fills them straight from
        /// the loaded order, and their property setters write changes back into it.
        /// </summary>
        private int _isPrepay;
        private string _marketingCode;
        private int _newConstruction;
        public int _renovation;

        /// <summary>
        /// CanExport starts false, so export stays off until a Validate call sets it. The user is
        /// fetched from the service provider only when the base has none.
        /// </summary>
        public ExportOrderViewModel()
        {
            CancelCmd = new RelayCommand(Cancel);
            ExportCmd = new RelayCommand(ExportOrder);
            FileCmd = new RelayCommand(SelectFile);
            CanExport = false;
            _status = new SnackbarUpdate() { Content = "Order Export successful" };

            if (User is null) User = (IQuanotoUser)AppService.GetInstance().GetServiceProvider().GetService(typeof(IQuanotoUser))!;
        }

        public bool CanContinue
        {
            get => _canContinue;
            set => SetProperty(ref _canContinue, value);
        }

        public bool CanExport
        {
            get => _canExport;
            set => SetProperty(ref _canExport, value);
        }

        public int CurrentProgress
        {
            get => _currentProgress;
            private set => SetProperty(ref _currentProgress, value);
        }

        public IRelayCommand ExportCmd { get; set; }

        public IRelayCommand FileCmd { get; set; }

        public string FileName
        {
            get => _fileName;
            set
            {
                // The split into extension and directory, and the new Validate run, happen only
                // when the value actually changed and is non-empty; clearing the name leaves _ext
                // and _path as they were.
                if (SetProperty(ref _fileName, value))
                {
                    if (!string.IsNullOrEmpty(_fileName))
                    {
                        // With no '.' in the name, LastIndexOf returns -1 and the extension
                        // becomes the whole name.
                        _ext = _fileName.Substring(_fileName.LastIndexOf('.') + 1);
                        // For example, "C:\Jobs\a.aefx" gives the directory "C:\Jobs".
                        _path = Path.GetDirectoryName(_fileName);
                        // Validate reads the order's status, so Order must already be set before a
                        // file name is assigned.
                        Validate();
                    }
                }
            }
        }

        /// <summary>
        /// Computed from IsCreditInfoValid with no backing field, so
        /// ValidatePrepaidOrCreditInfoFilledOut raises its change notification by hand.
        /// </summary>
        public bool IsCredit => IsCreditInfoValid;

        public bool IsOrderPlacedNow
        {
            get => _isOrderPlacedNow;
            set
            {
                // The place-now flag decides which scenarios are examined and whether the order
                // checks run at all, so validation is repeated.
                if (SetProperty(ref _isOrderPlacedNow, value))
                {
                    Validate();
                }
            }
        }

        public bool IsMarketingCodeValid
        {
            get => _isMarketingCodeValid;
            set => SetProperty(ref _isMarketingCodeValid, value);
        }

        /// <summary>
        /// True when the order is prepaid or the credit-info check passed; like IsCredit, its
        /// notification is raised by hand.
        /// </summary>
        public bool IsPrepaidAndCreditValid => IsPrepaidValid || IsCreditInfoValid;

        public bool IsPrepaidValid
        {
            get => _isPrepaidValid;
            set => SetProperty(ref _isPrepaidValid, value);
        }

        public bool IsCreditInfoValid
        {
            get => _isCreditInfoValid;
            set => SetProperty(ref _isCreditInfoValid, value);
        }

        public string Message
        {
            get => _message;
            set => SetProperty(ref _message, value);
        }

        public string MsgTitle
        {
            get => _msgTitle;
            set => SetProperty(ref _msgTitle, value);
        }

        public OrderHeader Order
        {
            get => _order;
            set
            {
                if (SetProperty(ref _order, value))
                {
                    // The four values are copied into their backing fields directly, not through
                    // their setters, so loading an order neither writes back into it nor sets
                    // CanExport; Validate then runs once. A null order, as set by Dispose, skips
                    // all of this.
                    if (_order is not null)
                    {
                        _marketingCode = _order.MarketingCode;
                        _isPrepay = _order.IsPrePay;
                        _renovation = _order.Renovation;
                        _newConstruction = _order.NewConstruction;
                        Validate();
                    }
                }
            }
        }

        public bool ShowProgress
        {
            get => _showProgress;
            set => SetProperty(ref _showProgress, value);
        }

        public int IsPrepay
        {
            get => _isPrepay;

            set
            {
                // The new value is written into the order, which must be non-null here. CanExport
                // is set to true only to be recomputed straight away by Validate.
                if (SetProperty(ref _isPrepay, value))
                {
                    _order.IsPrePay = value;
                    CanExport = true;
                    Validate();
                }
            }
        }

        public string MarketingCode
        {
            get => _marketingCode;
            set
            {
                // Same write-through pattern as IsPrepay; the marketing code feeds
                // ValidateNewOrderMarketingCode.
                if (SetProperty(ref _marketingCode, value))
                {
                    _order.MarketingCode = value;
                    CanExport = true;
                    Validate();
                }
            }
        }

        public int NewConstruction
        {
            get => _newConstruction;
            set
            {
                // NewConstruction and Renovation are the two flags, at least one of which must be
                // 1 for the marketing-code check to pass.
                if (SetProperty(ref _newConstruction, value))
                {
                    _order.NewConstruction = value;
                    CanExport = true;
                    Validate();
                }
            }
        }

        public int Renovation
        {
            get => _renovation;
            set
            {
                if (SetProperty(ref _renovation, value))
                {
                    _order.Renovation = value;
                    CanExport = true;
                    Validate();
                }
            }
        }

        /// <summary>
        /// Unregisters from the messenger and drops references. Setting Order to null passes
        /// through its setter but skips Validate because the new value is null.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                IsActive = false;
                Messenger.UnregisterAll(this);
                ExportCmd = null!;
                FileCmd = null!;
                Order = null!;
                _status = null!;
            }

            base.Dispose(disposing);
        }

        public override bool CanSave()
        {
            // Needs both a target file and a loaded order; OK uses this to decide whether to set
            // the dialog result.
            return !string.IsNullOrEmpty(_fileName) && _order is not null;
        }

        public void ExportOrder()
        {
            try
            {
                IsBusy = true;

                //clear out items that are not required for the order
                Order.ForecastableOHs.Clear();
                // Trimming changes the loaded order in place. Recycled scenarios are removed, and
                // in the remaining scenarios Adder rows, recycled or deleted rows and per-row
                // forecast lists are dropped. This way the saved and serialized order holds only
                // live detail rows.
                Order.JobScenarios.RemoveAll(js => js.IsRecycled == 1);
                foreach (var js in Order.JobScenarios)
                {
                    js.OrderDetails.RemoveAll(dtl => dtl.Unit_Type == "Adder");
                    js.OrderDetails.RemoveAll(dtl => dtl.IsRecycled == 1 || dtl.IsDeleted == 1);
                    js.OrderDetails.ForEach(dtl => dtl.ForecastableODs.Clear());
                }

                if (IsOrderPlacedNow)
                {
                    // Placing an order keeps only primary scenarios and stamps the current
                    // database price version into VersionCheck. The header is saved before the
                    // file is written, so a failure after this point still leaves the database
                    // updated.
                    Order.JobScenarios.RemoveAll(js => !js.IsPrimary);
                    Order.VersionCheck = EcatRepo.GetDbVersionInfo().PriceVersionNbr;

                    OrderRepo.UpdateOrderHeader(_order);    // Save to database...
                }
                // ReferenceLoopHandling.Ignore skips properties that point back to an object
                // already being serialized, so parent and child links in the order graph don't
                // throw.
                string data = JsonConvert.SerializeObject(_order, Formatting.Indented,
                          new JsonSerializerSettings { ReferenceLoopHandling = ReferenceLoopHandling.Ignore }); // Serialize NOT encrypt yet.
                if (File.Exists(FileName))
                {
                    // The old file is deleted before encryption, so if Encrypt throws, no file is
                    // left at the chosen path.
                    File.Delete(FileName);
                }
                var encIt = Encrypt(data);    // Encrypt now!
                File.WriteAllText(FileName, encIt); // write encyrpt to file...
                // Unlike SelectFile, this comparison is case-sensitive, and the changed setting is
                // not saved here.
                if (!_appSettings.AEFLocation.Equals(_path))
                {
                    _appSettings.AEFLocation = _path;
                }
            }
            catch (Exception ex)
            {
                // A failure is only logged and changes the snackbar text; the dialog still closes
                // below.
                Log.Error(ex, "[Export Order]");
                _status.Content = "Order Export had errors; see log for details";
            }
            finally
            {
                IsBusy = false;
            }

                // Runs after both success and failure, so the user always gets a snackbar with
                // either the success text or the error text.
                Close();
                Messenger.Send(new SnackbarUpdateMessage(_status));
        }

        /// <summary>
        /// Recomputes RL output for each active unit in the scenarios being checked and stores it
        /// on the detail row, so this check also fills data that goes into the export. Returns bare
        /// tags, without brackets unlike the other checks, for units that have no
        /// performance-values string or whose computation threw.
        /// </summary>
        private List<string> ValidateRLOutputData()
        {
            List<string> retVal = [];
            List<JobScenario> scenarios = [];
            // When placing now, only scenario 1 is checked, otherwise every scenario. First throws
            // if there is no scenario 1, and Validate rules that out by calling HasPrimaryScenario
            // before any of these checks. The three methods below choose their scenarios the same
            // way.
            if (IsOrderPlacedNow)
            {
                scenarios.Add(Order.JobScenarios.First(js=>js.ScenarioNbr == 1));
            }
            else
            {
                scenarios.AddRange(Order.JobScenarios);
            }
            foreach (JobScenario js in scenarios)
            {
                foreach (OrderDetail od in js.OrderDetails.Where(od => IsUnit(od.Unit_Type) && od.IsDeleted == 0 && od.IsRecycled == 0))
                {
                    try
                    {
                        // Only the first performance-values record is used; a missing record, a
                        // null string and an empty string all count as missing.
                        var pvmStr = od.UnitPerformanceValues.FirstOrDefault()?.PerformanceValues;
                        if (!string.IsNullOrEmpty(pvmStr))
                        {
                            var rlOutput = PerformanceValuesManager.GetRlOutput(QUANOTO.Platform.Domain.Objects.PerformanceValues.CreateInstance(pvmStr));
                            // For example, an output of ["a", "b"] is stored as "a~b"; a null
                            // output is stored as an empty string.
                            od.RLOutputData = rlOutput != null ? string.Join("~", rlOutput) : "";
                        }
                        else
                        {
                            retVal.Add(od.Tag);
                        }
                    }
                    catch (Exception _er)
                    {
                        // An error on one unit is logged and sent to telemetry without waiting,
                        // and the loop goes on with the next unit.
                        Log.Error(_er, "[Export Order]");
                        retVal.Add(od.Tag);
                        var sP = AppService.GetInstance().ServiceProvider;
                        TelemetryService.SendErrorTelemetryAsync(_er, User.AuthedInfo.Email, nameof(ExportOrderViewModel) + "." + nameof(ValidateRLOutputData), AppSettings, sP);
                    }
                }
            }
            return retVal;
        }

        /// <summary>
        /// Returns bracketed tags such as "[A]", which Validate joins into its message.
        /// </summary>
        private List<string> HasIncompleteUnits()
        {
            List<string> retVal = [];
            List<JobScenario> scenarios = [];
            if (IsOrderPlacedNow)
            {
                scenarios.Add(Order.JobScenarios.First(js => js.ScenarioNbr == 1));
            }
            else
            {
                scenarios.AddRange(Order.JobScenarios);
            }
            foreach (JobScenario js in scenarios)
            {
                foreach (OrderDetail od in js.OrderDetails.Where(od => IsRalritoUnit(od.Unit_Type) && od.IsDeleted == 0
                                && od.IsRecycled == 0))
                {
                    // A Ralrito unit counts as incomplete if it has no detail record or its unit is
                    // not selected.
                    if (od.RalritoUnitDetail == null || !od.RalritoUnitDetail.UnitSelected) retVal.Add($"[{od.Tag}]");
                }
            }
            return retVal;
        }

        private List<string> HasMissingDocuments()
        {
            List<string> retVal = [];
            List<JobScenario> scenarios = [];
            if (IsOrderPlacedNow)
            {
                scenarios.Add(Order.JobScenarios.First(js => js.ScenarioNbr == 1));
            }
            else
            {
                scenarios.AddRange(Order.JobScenarios);
            }
            foreach (JobScenario js in scenarios)
            {
                foreach (OrderDetail od in js.OrderDetails.Where(od => IsRalritoUnit(od.Unit_Type) && od.IsDeleted == 0
                        && od.IsRecycled == 0))
                {
                    // A null UnitDocument list gives null, which does not equal 0, so only an
                    // existing empty list marks the unit.
                    if (od.UnitDocument?.Count == 0) retVal.Add($"[{od.Tag}]");
                }
            }
            return retVal;
        }

        /// <summary>
        /// Makes two passes per scenario, first unit rows and then Ralrito rows. A tag is added
        /// when the first performance-values record is absent or its string is null. An empty
        /// string passes here, while ValidateRLOutputData treats it as missing.
        /// </summary>
        private List<string> HasMissingPerformanceData()
        {
            List<string> retVal = [];
            List<JobScenario> scenarios = [];
            if (IsOrderPlacedNow)
            {
                scenarios.Add(Order.JobScenarios.First(js => js.ScenarioNbr == 1));
            }
            else
            {
                scenarios.AddRange(Order.JobScenarios);
            }
            foreach (JobScenario js in scenarios)
            {
                foreach (OrderDetail od in js.OrderDetails.Where(od => IsUnit(od.Unit_Type) && od.IsDeleted == 0 && od.IsRecycled == 0))
                {
                    // A unit of this kind is only expected to have performance data when its
                    // ProductDesc parses as a feature string. Ralrito units below always need it.
                    if (FeatureStrings.FeatureString.CreateInstance(od.ProductDesc) != null 
                        && !(od.UnitPerformanceValues.Count > 0 && od.UnitPerformanceValues.First().PerformanceValues != null))
                    {
                        retVal.Add($"[{od.Tag}]");
                    }
                }
                foreach (OrderDetail od in js.OrderDetails.Where(od => IsRalritoUnit(od.Unit_Type) && od.IsDeleted == 0 && od.IsRecycled == 0))
                {
                    if (!(od.UnitPerformanceValues.Count > 0 && od.UnitPerformanceValues.First().PerformanceValues != null))
                    {
                        retVal.Add($"[{od.Tag}]");
                    }
                }
            }
            return retVal;
        }

        /// <summary>
        /// Has at least one primary scenario.
        /// </summary>
        /// <returns><c>true</c> a scenario, else false.</returns>
        public bool HasPrimaryScenario()
        {
            // Primary here means a scenario numbered 1, the same test as the IsPrimary flag that
            // ExportOrder filters on.
            return Order.JobScenarios.Any(js => js.ScenarioNbr == 1);
        }
        
        public bool PriceNeedsUpdate()
        {
            // The price version string needs at least three dot-separated parts; only parts 1 and
            // 2 are used, so "x.5.12" becomes 5.12 for comparison. Fewer parts throw, and
            // decimal.Parse uses the invariant culture.
            string[] version = DataService.GetEcatRepository().GetDbVersionInfo().PriceVersionNbr.Split('.');
            var major = version[1];
            var minor = version[2];
            decimal currentPricingVersion = decimal.Parse($"{major}.{minor}", System.Globalization.CultureInfo.InvariantCulture);
            
            bool retVal = false;
            List<JobScenario> scenarios = [];
            if (IsOrderPlacedNow)
            {
                scenarios.Add(Order.JobScenarios.First(js => js.ScenarioNbr == 1));
            }
            else
            {
                scenarios.AddRange(Order.JobScenarios);
            }
            foreach (JobScenario js in scenarios)
            {
                foreach (OrderDetail od in js.OrderDetails.Where(od => od.IsDeleted == 0 && od.IsRecycled == 0))
                {
                    // Only QUANOTO units are compared; Ralrito rows and rows of any other type do
                    // not touch retVal.
                    if (IsQUANOTOUnit(od.Unit_Type))
                    {
                        // Only the first config record's price version is read, and First throws
                        // if there is none. A version whose integer part is 6 is scaled to the
                        // database form, for example 6.00512 becomes 0.00512 × 1000 = 5.12.
                        decimal orderPricingVersion = od.UserOrdDtlConfig.First().PriceVersion;
                        if ((int)orderPricingVersion == 6)
                        {
                            orderPricingVersion = (orderPricingVersion - 6) * 1000;
                        }
                        retVal = orderPricingVersion < currentPricingVersion;
                        if (retVal)
                        {
                            break;
                        }
                    }
                    else if (IsRalritoUnit(od.Unit_Type))
                    {
                        continue;
                    }
                }
            }

            return retVal;
        }

        public override void OK()
        {
            // When CanSave fails, nothing happens and the dialog result is left unset.
            if (CanSave())
            {
                DialogResult = DialogResult.OK;
            }
        }

        public override void SetData(object? parameter = null)
        {
            base.SetData(parameter);
            if (parameter is OrderHeader orderHeader)
            {
                try
                {
                    // Only the Id of the passed header is used; the full order is reloaded and the
                    // repository task is waited on with Result.
                    Order = OrderRepo.GetOrderHeader(orderHeader.Id, StaticData.UserUnitInputSources).Result as OrderHeader;

                    //verify altitude
                    StringBuilder sb = new();
                    sb.AppendLine($"There is a difference between the site altitude and the unit's altitude.");
                    sb.AppendLine($"Units:");

                    // The altitude check covers every scenario but only active unit rows. A
                    // mismatch needs the user's Yes before CanContinue is set; a No leaves it
                    // false, so SelectFile does nothing.
                    if (Order.JobScenarios.Any(js => js.OrderDetails.Any(d => IsUnit(d.Unit_Type) &&
                        d.IsDeleted == 0 && d.IsRecycled == 0 && d.Altitude != Order.SiteAltitude)))
                    {
                        foreach (JobScenario js in Order.JobScenarios)
                        {
                             js.OrderDetails
                                .Where(dtl => dtl.IsDeleted == 0 && dtl.IsRecycled == 0 && IsUnit(dtl.Unit_Type) && dtl.Altitude != Order.SiteAltitude).ToList()
                                .ForEach(d =>
                                {
                                    // The label is the ProductDesc text before the first ':'. A
                                    // description without ':' makes Substring throw, and the catch
                                    // below logs it before CanContinue is set.
                                    sb.AppendLine($"{d.ProductDesc.Substring(0, d.ProductDesc.IndexOf(':'))} - {d.Tag}");
                                });
                        }

                        sb.AppendLine();
                        sb.AppendLine("Continue?");
                        if (_msgBoxSvc.ShowMessageBox(sb.ToString(), "Export Warning - Altitude Mismatch", MessageBoxButton.YesNo) == MessageBoxResult.Yes)
                        {
                            CanContinue = true;
                            Validate();
                        }
                    }
                    else
                    {
                        CanContinue = true;
                        Validate();
                    }
                }
                catch (Exception _er)
                {
                    // Failures here are only logged; no message is shown to the user.
                    Log.Error(_er, "[Export Oorder]");
                }
            }
        }

        private void ProgressChanged(object? sender, System.ComponentModel.ProgressChangedEventArgs e)
        {
            // CurrentProgress has a private setter, and within this class only this handler sets
            // it.
            CurrentProgress = e.ProgressPercentage;
        }

        /// <summary>
        /// Rebuilds CanExport on every call. Each check after the first runs only while CanExport
        /// is still true, so the title and message always describe the first check that failed.
        /// </summary>
        public void Validate()
        {
            MsgTitle = string.Empty;
            Message = string.Empty;
            CanExport = true;
            // A file name is required only once CanContinue is set.
            if (_canContinue && CanExport)
            {
                CanExport = !string.IsNullOrEmpty(FileName);
            }

            if (CanExport)  // validate the order is not built on pricing that is too old...
            {
                // Uses the first status entry, which must exist and have a value. An order whose
                // status is Archive or Order cannot be exported in either mode.
                var orderStatusId = _order.OrderStatus.First().StatusID.Value;
                if (orderStatusId == (long)StatusType.Archive
                || orderStatusId == (long)StatusType.Order)
                {
                    CanExport = false;
                    MsgTitle = "Archived job with out of date pricing";
                    Message = "The pricing is out of date; to update it move the job to New Work.";
                }
            }
            if (CanExport && IsOrderPlacedNow)
            {
                // Placing an order requires scenario 1; without it only the title is set and
                // Message stays empty.
                CanExport = HasPrimaryScenario();
                if (CanExport)
                {
                    ValidateNewOrderMarketingCode();
                    ValidatePrepaidOrCreditInfoFilledOut();

                    // Both helpers run before this line, so their flags and notifications are
                    // current. The order needs a valid marketing code and either prepayment or
                    // complete credit info.
                    CanExport = IsMarketingCodeValid && IsPrepaidAndCreditValid;
                    if (CanExport)
                    {
                        // check for any unit errors
                        // Are there any errors in units
                        var odWithErrors = _order.JobScenarios.First().OrderDetails.Any(d => d.OrderDetailError.Count > 0);
                        if (CanExport && odWithErrors)
                        {
                            StringBuilder errMsg = new();
                            _order.JobScenarios.First().OrderDetails.Where(d => d.OrderDetailError.Count > 0).ToList()
                                .ForEach(d => d.OrderDetailError.ForEach(e => errMsg.AppendLine($"Tag: [{d.Tag}] Error: {e.ErrorMessage}")));
                            CanExport = false;
                            MsgTitle = "Unit Errors" + Environment.NewLine;
                            MsgTitle += "There are units with errors that need to be re-run and saved before ordering.";
                            Message = "";
                            if (errMsg.Length > 0)
                            {
                                Message += errMsg.ToString();
                            }
                        }
                        //check for price version
                        if (CanExport && PriceNeedsUpdate())
                        {
                            CanExport = false;
                            MsgTitle = "Order pricing is out of date";
                            Message = "This order has not been updated to the current pricing Version.  Any errors must be corrected before this can be submitted as an order.";
                        }
                        // check for missing RLOutputData...
                        if (CanExport)
                        {
                            var missingData = ValidateRLOutputData();
                            if (missingData.Count > 0)
                            {
                                CanExport = false;
                                StringBuilder errA = new();
                                errA.AppendLine("The following units need to be resaved to populate missing RLOutput data before the order can be submitted.");
                                // Tags follow the header line, separated by ", "; for example,
                                // tags A and B end the message with "A, B".
                                for (int i = 0; i < missingData.Count; i++)
                                {
                                    if (i == 0)
                                    {
                                        errA.Append(missingData[i]);
                                    }
                                    else
                                    {
                                        errA.Append($", {missingData[i]}");
                                    }
                                }
                                MsgTitle = "Missing unit RLOutput data";
                                Message = errA.ToString();
                            }
                        }
                        // check for missing Performance data...
                        if (CanExport)
                        {
                            var missingData = HasMissingPerformanceData();
                            if (missingData.Count > 0)
                            {
                                CanExport = false;
                                StringBuilder errA = new();
                                errA.AppendLine("The following units need to be resaved to populate missing performance data before the order can be submitted.");
                                for (int i = 0; i < missingData.Count; i++)
                                {
                                    if (i == 0)
                                    {
                                        errA.Append(missingData[i]);
                                    }
                                    else
                                    {
                                        errA.Append($", {missingData[i]}");
                                    }
                                }
                                MsgTitle = "Missing unit performance data";
                                Message = errA.ToString();
                            }
                        }
                        // Check for Ralrito units are complete
                        if (CanExport)
                        {
                            var incompleteUnits = HasIncompleteUnits();
                            if (incompleteUnits.Count > 0)
                            {
                                CanExport = false;
                                StringBuilder errA = new();
                                errA.AppendLine("The following units have not been fully selected");
                                for (int i = 0; i < incompleteUnits.Count; i++)
                                {
                                    if (i == 0)
                                    {
                                        errA.Append(incompleteUnits[i]);
                                    }
                                    else
                                    {
                                        errA.Append($", {incompleteUnits[i]}");
                                    }
                                }
                                MsgTitle = "Incomplete unit selection";
                                Message = errA.ToString();
                            }
                        }
                        // Only allow export when all units have been printed and drawings created
                        if (CanExport)
                        {
                            var missingUnits = HasMissingDocuments();
                            if (missingUnits.Count > 0)
                            {
                                CanExport = false;
                                StringBuilder errA = new();
                                errA.AppendLine("The following units have not been printed and/or drawings created");
                                for (int i = 0; i < missingUnits.Count; i++)
                                {
                                    if (i == 0)
                                    {
                                        errA.Append(missingUnits[i]);
                                    }
                                    else
                                    {
                                        errA.Append($", {missingUnits[i]}");
                                    }
                                }
                                MsgTitle = "Missing documents for units";
                                Message = errA.ToString();
                            }
                        }
                    }
                    else
                    {
                        // Adds one line for each failed part, so both lines appear when neither
                        // the marketing code nor the payment information is valid.
                        StringBuilder sb = new();
                        if (!IsMarketingCodeValid)
                            sb.AppendLine("Marketing Code is missing");
                        if (!IsPrepaidValid && !IsCreditInfoValid)
                            sb.AppendLine("The order must be prepaid or the credit information filled out");

                        MsgTitle = "Missing Order Information";
                        Message = sb.ToString();
                    }
                }
                else // No scenarios

                {
                    MsgTitle = "Missing Primary Scenario" + Environment.NewLine;
                    MsgTitle += "A primary scenario is required to export for placing an order.";
                }
            }

            if (CanExport)
            {
                // A message is set only on a failed check, so success leaves both title and
                // message empty.
                MsgTitle = string.Empty;
                Message = string.Empty;
            }

            // Notifies even when CanExport ends at the value it had before the call, which
            // SetProperty alone would not do.
            OnPropertyChanged(nameof(CanExport));
        }

        public void SelectFile()
        {
            if (_canContinue)
            {
                // The file system service and the user are fetched from the service provider each
                // time a file is chosen.
                IFileSystemService fileSystemService = (IFileSystemService)AppService.GetInstance().ServiceProvider.GetService(typeof(IFileSystemService));

                User = (IQuanotoUser)AppService.GetInstance().GetServiceProvider().GetService(typeof(IQuanotoUser));
                // A relative AEFLocation is taken under LocalDataPath. A missing directory falls
                // back to DefaultAEFLocation, and any change is saved at once.
                string path = Path.IsPathRooted(AppSettings.AEFLocation)
                    ? AppSettings.AEFLocation
                    : Path.Combine(LocalDataPath, AppSettings.AEFLocation!);
                if (!Directory.Exists(path))
                {
                    path = DefaultAEFLocation;
                }

                if (!String.Equals(AppSettings.AEFLocation, path, StringComparison.OrdinalIgnoreCase))
                {
                    AppSettings.AEFLocation = path;
                    AppSettings.SaveAppSettings();
                }

                IFileSaveDialog fileDialog = fileSystemService.CreateFileSaveDlg("Export QUANOTO Order", path);
                // The default name is the job name, or the job number when the name is empty, with
                // each invalid file-name character replaced by '_'; for example "A/B" becomes
                // "A_B".
                string defaultNameOfFile = !string.IsNullOrEmpty(Order.JobName) ? Order.JobName : Order.JobNumber!;
                foreach (var c in Path.GetInvalidFileNameChars())
                {
                    defaultNameOfFile = defaultNameOfFile.Replace(c, '_');
                }
                fileDialog.FileName = $"{defaultNameOfFile}";
                fileDialog.DefaultExt = ".json";
                const string filterStr = "Ecat 6.0 order|*.aefx";
                fileDialog.Filter = filterStr;

                // Value reads the nullable dialog result. When the user confirms, the FileName
                // setter splits the path and runs Validate.
                if (fileDialog.ShowFileSaveDialog().Value)
                {
                    FileName = fileDialog.FileName;
                }
            }
        }

        private bool ValidateNewOrderMarketingCode()
        {
            // For example, code "X" with NewConstruction 0 and Renovation 1 is valid, while an
            // empty code fails whatever the flags are.
            IsMarketingCodeValid = !string.IsNullOrEmpty(Order.MarketingCode) && (Order.NewConstruction == 1 || Order.Renovation == 1);
            return IsMarketingCodeValid;
        }

        private bool ValidatePrepaidOrCreditInfoFilledOut()
        {
            IsPrepaidValid = Order.IsPrePay == 1; // Order.IsPrePay is an int where 0 = false and 1 = true

            // IsCreditInfoValid is recomputed only when the order is not prepaid. A prepaid order
            // keeps whatever credit flag was set before, and the result is true either way.
            if (!IsPrepaidValid)
            {
                if (_order.CreditInfo.Count > 0)
                {
                    // Only the first credit-info entry is checked; the completion date,
                    // customer-job relation id and job type id must all have values.
                    IsCreditInfoValid = _order.CreditInfo[0].EstimatedCompletionDate.HasValue && _order.CreditInfo[0].CustJobRelId.HasValue && _order.CreditInfo[0].JobTypeId.HasValue;
                }
                else
                {
                    IsCreditInfoValid = false;
                }
            }

            // The two computed properties have no setters, so their bindings are refreshed here
            // after the flags they read have changed.
            OnPropertyChanged(nameof(IsCredit));
            OnPropertyChanged(nameof(IsPrepaidAndCreditValid));

            return IsPrepaidValid || IsCreditInfoValid;
        }
    }
}
