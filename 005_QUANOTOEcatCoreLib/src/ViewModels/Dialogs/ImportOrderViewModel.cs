/*
 * Imports exported order files into the local order database from a dialog. GetImportFileNames
 * lets the user pick one or more order files and lists each one as a pending ImportDataItem.
 * StartImport runs ImportOrders on a BackgroundWorker, which walks that list and calls ImportOrder
 * to decrypt, parse and renumber each order. It then saves each order inside a repository
 * transaction, together with its adders, split systems and per-detail error records. FileName,
 * SelectedItem, CurrentProgress and ProcessLog are state the worker updates as it goes, and
 * ImportOrdersCompleted reports failures or announces the saved orders through the messenger.
 */
using System.Collections.ObjectModel;
using System.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using System.IO;
using System.Collections.Generic;
using QUANOTO.Ecat.Interfaces;
using QUANOTO.DataAccess.Models.Domain;
using Newtonsoft.Json;
using QUANOTO.Domain.Types;
using System.Threading;
using QUANOTO.Ecat.CoreLib.AppServices;
using QUANOTO.Ecat.CoreLib.Interfaces;
using QUANOTO.DataAccess.Models;
using Newtonsoft.Json.Linq;
using System.Linq;
using QUANOTO.DataAccess.Repository.Models.Domain;
using QUANOTO.Domain.Extension;
using System;
using System.Text;
using QUANOTO.FeatureStrings;
using QUANOTO.Unit.Services.Interfaces;
using QUANOTO.Unit.Services.Factories;
using QUANOTO.Ecat.CoreLib.Messages;
using QUANOTO.Models.Ecat32Db;
using CommunityToolkit.Mvvm.Messaging;
using System.IO.Compression;
using System.Windows;
using System.Windows.Threading;
using QUANOTO.Ecat.CoreLib.Helpers.Extensions;
using QUANOTO.Ecat.Types;
using QUANOTO.Extensions;
using Serilog;

namespace QUANOTO.Ecat.CoreLib.ViewModels.Dialogs
{
    public class ImportOrderViewModel : DialogViewModelBase
    {
        /// <summary>
        /// Folder of the file being imported. The FileName setter keeps it in step, ImportOrder
        /// copies it into AppSettings.AEFLocation, and a failed save writes importerr.json into it.
        /// </summary>
        private string _path;
        private string _ext;
        private ObservableCollection<string> _processlog = new ObservableCollection<string>();

        /// <summary>
        /// A new worker is created on each StartImport call and is dropped on dispose.
        /// </summary>
        private BackgroundWorker _worker;
        protected IUnitRepository _unitRepo;
        /// <summary>
        /// Created on first use and reused afterwards. ImportOrders uses it to look up the adders
        /// for each saved detail.
        /// </summary>
        protected IUnitRepository UnitRepo { get => _unitRepo ??= RepositoryFactory.GetInstance().GetUnitRepository(AppService.GetInstance().ServiceProvider, DataService.EcatRepo); }
        private int _currentProgress;

        /// <summary>
        /// Only the import code sets this. GetImportFileNames resets it to 0, and ImportOrders
        /// always ends it at 100 in its finally block.
        /// </summary>
        public int CurrentProgress
        {
            get => _currentProgress;
            private set => SetProperty(ref _currentProgress, value);
        }

        private string _fileName;
        public string FileName 
        { 
            get => _fileName;
            set
            {
                // The extension and folder are only recomputed when the value actually changes.
                // ImportOrders sets this for every file, so _path always names the folder of the
                // file currently being processed.
                if(SetProperty(ref _fileName, value))
                {
                    if(!string.IsNullOrEmpty(_fileName))
                    {
                        // The extension is taken after the last '.', and the folder is the file's
                        // directory. For example, "C:\Orders\a.aefx" gives ext "aefx" and path
                        // "C:\Orders".
                        _ext = _fileName[(_fileName.LastIndexOf('.') + 1)..];
                        _path = Path.GetDirectoryName(_fileName);
                    }
                    else
                    {
                        _ext = string.Empty;
                        _path = string.Empty;
                    }
                }
            }
        }
        /// <summary>
        /// Progress and warning text shown to the user. Background code adds to it only through
        /// AddProcessLogMsg.
        /// </summary>
        public ObservableCollection<string> ProcessLog
        {
            get => _processlog;
            set => SetProperty(ref _processlog, value);
        }

        private ObservableCollection<ImportDataItem> _importData = new ObservableCollection<ImportDataItem>();
        private ImportDataItem _selectedItem;
        private bool _fileOpenEnabled;

        /// <summary>
        /// During an import this points at the row being processed. ImportOrders writes each file's
        /// Status, StatusColor and Errors through this property.
        /// </summary>
        public ImportDataItem SelectedItem
        {
            get => _selectedItem;
            set => SetProperty(ref _selectedItem, value);
        }
        private bool _importEnabled;

        /// <summary>
        /// One row per chosen file, created with status "Pending". CanSave and StartImport require
        /// at least one row before an import can start.
        /// </summary>
        public ObservableCollection<ImportDataItem> ImportData
        {
            get => _importData;
            set => SetProperty(ref _importData, value);
        }

        public bool FileOpenEnabled
        {
            get => _fileOpenEnabled;
            set => SetProperty(ref _fileOpenEnabled, value);
        }

        public bool ImportEnabled
        {
            get => _importEnabled;
            set => SetProperty(ref _importEnabled, value);
        }
        public IRelayCommand FileOpenCmd { get; set; }

        /// <summary>
        /// Both buttons start in a state where only file selection is possible. The current user is
        /// resolved here because ImportOrder needs it to decide whether RALRITO units are kept.
        /// </summary>
        public ImportOrderViewModel()
        {
            FileOpenEnabled = true;
            ImportEnabled = false; 
            FileOpenCmd ??= new RelayCommand(GetImportFileNames);
            User = (IQuanotoUser)AppService.GetInstance().GetServiceProvider().GetService(typeof(IQuanotoUser));
        }

        /// <summary>
        /// Unregisters from the messenger and drops the worker, collections and command, so the
        /// dialog holds no further references once it is disposed.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if(disposing)
            {
                IsActive = false;
                Messenger.UnregisterAll(this);
                _worker = null;
                _processlog = null;
                _selectedItem = null;
                _importData = null;
                FileOpenCmd = null;
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Null or empty text is skipped. The Add call is queued onto the application dispatcher
        /// because the worker thread calls this method and WPF-bound collections must be changed on
        /// the UI thread. Since BeginInvoke does not wait, the message shows up later, in the order
        /// it was queued.
        /// </summary>
        private void AddProcessLogMsg(string msg)
        {
            if(!string.IsNullOrEmpty(msg))
            {
                Application.Current.Dispatcher.BeginInvoke(() =>
                {
                    ProcessLog.Add(msg);
                });
            }
        }

        /// <summary>
        /// Used by StartImport as the guard against an empty file list, which would otherwise make
        /// ImportOrders divide by zero when it computes each file's share of the progress.
        /// </summary>
        public override bool CanSave()
        {
            return ImportData.Any();
        }

        /// <summary>
        /// Builds a pump detail from a '~'-separated string by position. Fields 0 to 22 are read,
        /// so the string must have at least 23 parts or the indexing throws. Anything after index
        /// 22 is ignored.
        /// </summary>
        public static UnitPumpDetail ConvertSPDataToUnitPumpDetail(string odGuid, string spData)
        {
            UnitPumpDetail upd = new UnitPumpDetail(odGuid);

            // Split on '~' only, so an empty segment such as "a~~b" still takes up a position and
            // later fields do not shift.
            string[] pumpDataArr = spData.Split('~');

            upd.GPM = pumpDataArr[0].ToDouble();
            upd.PressureDrop = pumpDataArr[1].ToDouble();
            upd.Altitude = pumpDataArr[2].ToInt32();
            upd.PumpQty = pumpDataArr[3].ToInt32();
            upd.Name = pumpDataArr[4];
            upd.MotorQty = pumpDataArr[5].ToInt32();
            upd.PumpConfiguration = pumpDataArr[6];
            upd.PumpScope = pumpDataArr[7];
            upd.Diameter = pumpDataArr[8].ToDouble();
            upd.DiameterPct = pumpDataArr[9].ToDouble();
            upd.BHP = pumpDataArr[10].ToDouble();
            upd.ETA = pumpDataArr[11].ToDouble();
            upd.PumpRPM = pumpDataArr[12].ToInt32();
            upd.MotorRPM = pumpDataArr[13].ToInt32();
            upd.Voltage = pumpDataArr[14];
            upd.MotorPremium = pumpDataArr[15];
            upd.VFDQty = pumpDataArr[16].ToInt32();
            upd.HP = pumpDataArr[17].ToInt32();
            upd.MotorEffPct = pumpDataArr[18].ToDouble();
            upd.FLA = pumpDataArr[19].ToDouble();
            upd.PumpPrice = pumpDataArr[20].ToDouble();
            upd.MotorPrice = pumpDataArr[21].ToDouble();
            upd.VFDPrice = pumpDataArr[22].ToDouble();

            //mapping identified
            /*03/07/2025
             * GPM*PD*Alt*PumpQty*Name*MotorQty*PumpConfig*
             * ScopeOfSuppliedMotoPump*PumpDia*PumpDiaPerSet*BHP*ETA*
             * PumpRPM*MotorRPM*Voltage*MotorPremium*VFDQty*HP*MotorEff*
             * FLA*PumpPrice*MotorPrice*VFDPrice*
             */

            switch(upd.PumpConfiguration)
            {
                case "SingleArm":
                    upd.PumpConfiguration = "SinglePump";
                    break;
                case "TwoSingle":
                    upd.PumpConfiguration = "TwoSinglePumps";
                    break;
                case "DualArm":
                    upd.PumpConfiguration = "DualArmPumps";
                    break;
                default:
                    upd.PumpConfiguration = "NotSet";
                    break;
            }

            return upd;
        }

        /// <summary>
        /// Picks the starting folder for the file chooser, shows it, and on confirmation replaces
        /// the list with one pending row per chosen file. If the user cancels, the existing list
        /// stays and only the import button state and progress are refreshed.
        /// </summary>
        public void GetImportFileNames()
        {
            IFileSystemService fsRead = (IFileSystemService)AppService.GetInstance().ServiceProvider.GetService(typeof(IFileSystemService));
            var basePath = AppSettings.AEFLocation;
            // A relative setting is taken under the local data folder. For example, "Orders"
            // becomes LocalDataPath combined with "Orders", while "D:\Orders" is used as it is.
            var resolvedAefLocation = Path.IsPathRooted(basePath)
                ? basePath
                : Path.Combine(StaticData.LocalDataPath, basePath);

            // A folder that does not exist is replaced by the default location. The test is made
            // after the path is resolved, so a relative setting is checked in its resolved form.
            if(!Directory.Exists(resolvedAefLocation))
            {
                resolvedAefLocation = StaticData.DefaultAEFLocation;
            }

            // The resolved folder is written back and saved only when it differs from the setting,
            // ignoring case. This saves the fallback, or the absolute form of a relative path, so
            // the next run starts from it directly.
            if(!string.Equals(AppSettings.AEFLocation, resolvedAefLocation, StringComparison.OrdinalIgnoreCase))
            {
                AppSettings.AEFLocation = resolvedAefLocation;
                AppSettings.SaveAppSettings();
            }

            IFileOpenDialog openDlg = fsRead.CreateFileOpenDlg("Import QUANOTO Order", resolvedAefLocation);
            openDlg.DefaultExt = ".aefx";
            openDlg.Filter = "Ecat orders|*.aefx";
            openDlg.MultiSelect = true;

            if(openDlg.ShowFileOpenDialog().Value)
            {
                ImportData.Clear();

                openDlg.FileNames.ForEach(f =>
                {
                    // The id -1 and the "Pending" status mark rows that have not been processed
                    // yet. ImportOrders later overwrites the status with "Success" or "Error".
                    ImportData.Add(new ImportDataItem(-1, "Pending", f, ""));
                });
            }

            ImportEnabled = ImportData.Any();
            CurrentProgress = 0;
        }

        /// <summary>
        /// Reads one order file and returns the prepared OrderHeader in Result.Data without saving
        /// it. Any exception is caught and returned as an error Result. If the file does not exist,
        /// the result is not an error but has no Data, so ImportOrders marks the row as Error with
        /// an empty message.
        /// </summary>
        public Result ImportOrder(string fileName)
        {
            bool useSipIdAsJobName = false;
            Result result = new Result();
            DirectoryInfo di = null;
            try
            {
                if(File.Exists(fileName))
                {
                    // The whole file is decrypted to JSON text. That text is parsed twice: once as
                    // a JObject to read the version and old-format details, and once deserialized
                    // into an OrderHeader.
                    string orderJson = PelneVan.Crypto.Decrypt(File.ReadAllText(fileName));
                    JObject jObj = JObject.Parse(orderJson);

                    var culture = Thread.CurrentThread.CurrentCulture;
                    // VersionCheck must be present and dotted. With three parts, parts 1 and 2
                    // form the number, so "1.2.3" becomes 2.3. With two parts, parts 0 and 1 are
                    // used, so "2.3" also becomes 2.3.
                    var ecatver = ((string)jObj["VersionCheck"]).Split('.');
                    
                    var ecatVersionX = decimal.Parse("372.1");
                    int majorIdx = 1, minorIdx = 2;
                    if(ecatver.Length == 2)
                    {
                        majorIdx = 0;
                        minorIdx = 1;
                    }
                    // The two parts are joined with the current culture's decimal separator
                    // because decimal.Parse here uses the current culture. Joining with a fixed
                    // '.' would fail or misread the number in cultures that use ','.
                    var verToCompare = decimal.Parse(ecatver[majorIdx] + culture.NumberFormat.NumberDecimalSeparator + ecatver[minorIdx]);

                    if(ecatVersionX < 354.0m && verToCompare >= 354.0m)
                    {
                        throw new ImportDataItem.ImportVersionException($"The import file version {verToCompare} is not compatible with this version of Ecat");
                    }

                    //data deserialization settings
                    var appSettings = new JsonSerializerSettings()
                    {
                        NullValueHandling = NullValueHandling.Ignore,
                        MissingMemberHandling = MissingMemberHandling.Ignore
                    };

                    var order = JsonConvert.DeserializeObject<QUANOTO.DataAccess.Models.Domain.OrderHeader>(orderJson, appSettings);

                    // Files below this version hold their details at the top level instead of
                    // inside scenarios. This branch makes sure a scenario exists and moves each
                    // detail into the first one.
                    if (verToCompare < 354.0m)
                    {
                        if (order.JobScenarios.Count == 0)
                        { 
                            order.JobScenarios.Add(new JobScenario(order.Id, "Primary", 1, 0) { OrderHeader = order }); //create the primary scenario
                        }

                        if(jObj.ContainsKey("OrderDetails"))
                        {
                            foreach (var deJobj in jObj["OrderDetails"])
                            {
                                //convert ints turned strings, null should be 0
                                if (deJobj["HeatSizing"].Type == JTokenType.Null)
                                    deJobj["HeatSizing"] = 0;
                                if (deJobj["SAESP"].Type == JTokenType.Null)
                                    deJobj["SAESP"] = 0;
                                if (deJobj["AvailableDate"].Type == JTokenType.Null)
                                    deJobj["AvailableDate"] = 0;
                                if (deJobj["OACFMBypass"].Type == JTokenType.Null)
                                    deJobj["OACFMBypass"] = 0;
                                if (deJobj["HeatOaCFMBypass"]?.Type == JTokenType.Null)
                                    deJobj["HeatOaCFMBypass"] = 0;
                                if (deJobj["BuildPD"]?.Type == JTokenType.Null)
                                    deJobj["BuildPD"] = 0;
                                if (deJobj["HeatBuildPD"]?.Type == JTokenType.Null)
                                    deJobj["HeatBuildPD"] = 0;
                                if (deJobj["PreheatFlag"]?.Type == JTokenType.Null)
                                    deJobj["PreheatFlag"] = 0;
                                if (deJobj["V208"]?.Type == JTokenType.Null)
                                    deJobj["V208"] = 0;
                                if (deJobj["ExhByCFM"]?.Type == JTokenType.Null)
                                    deJobj["ExhByCFM"] = 0;
                                if (deJobj["HeatExCFM"]?.Type == JTokenType.Null)
                                    deJobj["HeatExCFM"] = 0;
                                if (deJobj["HeatExhByCFM"]?.Type == JTokenType.Null)
                                    deJobj["HeatExhByCFM"] = 0;
                                if (deJobj["HWType"]?.Type == JTokenType.Null)
                                    deJobj["HWType"] = 0;
                                if (deJobj["CoolLWT"]?.Type == JTokenType.Null)
                                    deJobj["CoolLWT"] = 0;
                                if (deJobj["DesireDB0"]?.Type == JTokenType.Null)
                                    deJobj["DesireDB0"] = 0;
                                if (deJobj["RelHM"]?.Type == JTokenType.Null)
                                    deJobj["RelHM"] = 0;
                                if (deJobj["OADamperDP"]?.Type == JTokenType.Null)
                                    deJobj["OADamperDP"] = 0;

                                // The target is the first scenario in the list, which is the newly
                                // created "Primary" only when the file had no scenarios at all.
                                order.JobScenarios.First().OrderDetails.Add(deJobj.ToObject<OrderDetail>());
                            }
                        }
                    }
                    else if (!order.JobScenarios.Any(js => js.ScenarioNbr == 1))
                    {
                        //if no primary scenario then create it
                        order.JobScenarios.Add(new JobScenario(order.Id, "Primary", 1, 0) { OrderHeader = order }); //create the primary scenario
                    }

                    result.Data = order;
                }

                var msgStr = new StringBuilder();
                if(!string.IsNullOrEmpty(result.Message))
                {
                    msgStr.AppendLine("The following units are not supported:");
                    msgStr.Append(result.Message);
                }

                // From here on the parsed order is turned into a new order. The header and every
                // child record lose their stored keys and get fresh GUIDs, and each child is
                // pointed back at this header's GUID, so nothing keeps the ids of the exported
                // order.
                if (result.Data is OrderHeader oh)
                {
                    long oldHdrId = oh.Id;
                    oh.Id = 0;
                    oh.OrderGUID = Guid.NewGuid().ToString();
                    UpdateNullNumericFields(oh);

                    // Credit records are reattached to the new header, and foreign keys stored as
                    // 0 are turned into null.
                    oh.CreditInfo.ForEach(ci =>
                    {
                        ci.JobID = 0;
                        ci.Id = 0;
                        ci.OrderGUID = oh.OrderGUID;
                        ci.CreditInfoGUID = Guid.NewGuid().ToString();
                        ci.OrderHeader = oh;

                        if (ci.JobTypeId == 0)
                            ci.JobTypeId = null;
                        if (ci.CustJobRelId == 0)
                            ci.CustJobRelId = null;

                    });

                    // Only the first status record is kept.
                    var os = oh.OrderStatus.FirstOrDefault();
                    oh.OrderStatus.Clear();
                    oh.OrderStatus.Add(os);

                    // Chooses one header config. It prefers the one whose JobID matches the old
                    // header id and drops all others. Otherwise a lone config is kept. With zero
                    // or several unmatched configs, the list is replaced by one new default
                    // config. For example, two configs with JobIDs 5 and 9 and an old header id of
                    // 9 keep only the one with JobID 9.
                    var cfg = oh.UserOrdHdrConfig.FirstOrDefault(x => x.JobID == oldHdrId);
                    if(cfg != null)
                    {
                        oh.UserOrdHdrConfig.RemoveAll(x => x.Id != cfg.Id);
                        cfg.Id = 0;
                        cfg.JobID = 0;
                        cfg.OrderGUID = oh.OrderGUID;
                        cfg.OrderHeader = oh;
                    }
                    else if (oh.UserOrdHdrConfig.Count == 1)
                    {
                        cfg = oh.UserOrdHdrConfig[0];
                        cfg.Id = 0;
                        cfg.JobID = 0;
                        cfg.OrderGUID = oh.OrderGUID;
                        cfg.OrderHeader = oh;
                    }
                    else
                    {
                        oh.UserOrdHdrConfig.Clear();
                        oh.UserOrdHdrConfig.Add(new UserOrdHdrConfig(oh.OrderGUID) { Id = 0, JobID = 0, OrderGUID = oh.OrderGUID, OrderHeader = oh });
                    }

                    oh.RepOrderInfos.ForEach(roi =>
                    {
                        roi.JobID = 0;
                        roi.Id = 0;
                        roi.OrderHeader = oh;
                    });

                    // This repository is only used for the IsUnitSupported check below.
                    IUnitRepository unitRepo = RepositoryFactory.GetInstance().GetUnitRepository(null, DataService.EcatRepo);

                    // The full adder catalog, used to recognise details whose type is empty but
                    // whose part number belongs to an adder.
                    var allAdders = EcatRepo.GetUnitLineItemAdders();

                    foreach(var js in oh.JobScenarios)
                    {
                        // Walks backwards so that RemoveAt(i) only shifts items that have already
                        // been visited.
                        for (int i = js.OrderDetails.Count - 1; i > -1; i--)
                        {
                            var dtl = js.OrderDetails[i];
                            var fs = FeatureString.CreateInstance(dtl.ProductDesc);
                            string unitPartNbr = null;

                            // A detail without a parsable feature string gets a type and a lookup
                            // key. Adders are matched by part number. Otherwise a detail with a
                            // part number becomes an Accessory keyed by that number, and one
                            // without a part number becomes a Curb keyed by its description.
                            // Details that already have a type use the description for curbs and
                            // the part number for everything else. When a feature string exists,
                            // the key stays null and the support check uses the feature string.
                            if (fs == null && dtl.Unit_Type != "Custom Line Item")
                            {
                                if (string.IsNullOrEmpty(dtl.Unit_Type))
                                {
                                    //attempt to assess if not set
                                    if (allAdders.Any(adder => adder.PartNbr == dtl.PartNo))
                                    {
                                        dtl.Unit_Type = "Adder";
                                    }
                                    else if (string.IsNullOrEmpty(dtl.Unit_Type))
                                    {
                                        if (!string.IsNullOrEmpty(dtl.PartNo))
                                        {
                                            unitPartNbr = dtl.PartNo;
                                            dtl.Unit_Type = "Accessory";
                                        }
                                        else
                                        {
                                            unitPartNbr = dtl.ProductDesc;
                                            dtl.Unit_Type = "Curb";
                                        }
                                    }
                                }
                                else
                                {
                                    unitPartNbr = dtl.Unit_Type == "Curb" ? dtl.ProductDesc : dtl.PartNo;
                                }
                            }


                            // Adders are always dropped, and unsupported items are also dropped.
                            // Only non-adders are listed in the warning. RALRITO units are kept only
                            // when the current user has them enabled.
                            if (dtl.Unit_Type != "Custom Line Item" && !StaticData.IsRalritoUnit(dtl.Unit_Type))
                            {
                                if (dtl.Unit_Type == "Adder" || !unitRepo.IsUnitSupported(fs, unitPartNbr))
                                {
                                    if (useSipIdAsJobName && dtl.Unit_Type == "Accessory")
                                    {
                                        dtl.Unit_Type = "Custom Line Item";
                                    }
                                    else
                                    {
                                        //remove it
                                        js.OrderDetails.RemoveAt(i);
                                        if (dtl.Unit_Type != "Adder")
                                        {
                                            if (msgStr.Length == 0) 
                                                msgStr.AppendLine("The following units are not supported:");
                                            msgStr.AppendLine($"{dtl.ProductDesc}");
                                        }
                                    }
                                }
                            }
                            else if (StaticData.IsRalritoUnit(dtl.Unit_Type) && !User.IsRalritoUnitEnabled)
                            {
                                js.OrderDetails.RemoveAt(i);
                            }

                        }
                        // Every surviving detail and its child records are reattached to this
                        // scenario and order with new GUIDs. A missing ship date falls back to the
                        // order's requested ship date.
                        foreach (var od in js.OrderDetails)
                        {
                            od.JobScenarioId = 0;
                            od.JobScenario = js;
                            od.OrderDetailGUID = Guid.NewGuid().ToString();
                            od.JobID = null;
                            od.Unit_ShipDate ??= oh.ReqShipDate;

                            // A blank split id becomes null because ImportOrders treats any
                            // non-empty SplitSysID as membership in a split system.
                            if (string.IsNullOrWhiteSpace(od.SplitSysID))
                            {
                                od.SplitSysID = null;
                            }

                            od.OrderDetailTags.ForEach(odt =>
                            {
                                odt.Id = 0;
                                odt.ItemNo = 0;
                                odt.OrderDetailGUID = od.OrderDetailGUID;
                                odt.OrderGUID = oh.OrderGUID;
                                odt.OrderDetailTagGUID = Guid.NewGuid().ToString();
                                odt.OrderDetail = od;
                            });

                            od.M3ModuleDetails.ForEach(md =>
                            {
                                md.Id = 0;
                                md.ItemNo = 0;
                                md.JobID = 0;
                                md.OrderDetailGUID = od.OrderDetailGUID;
                                md.OrderGUID = oh.OrderGUID;
                                md.UnitModuleDetailGUID = Guid.NewGuid().ToString();
                            });

                            od.CELModuleDetails.ForEach(cd =>
                            {
                                cd.Id = 0;
                                cd.ItemNo = 0;
                                cd.JobID = 0;
                                cd.OrderDetailGUID = od.OrderDetailGUID;
                                cd.OrderGUID = oh.OrderGUID;
                                cd.UnitModuleDetailGUID = Guid.NewGuid().ToString();
                            });

                            od.SpecialInfoRecs.ForEach(spi =>
                            {
                                spi.Id = 0;
                                spi.JobID = null;
                                spi.UnitID = 0;
                                spi.OrderDetailGUID = od.OrderDetailGUID;
                                spi.OrderGUID = oh.OrderGUID;
                                spi.SpecialInfoGUID = Guid.NewGuid().ToString();
                                spi.OrderDetail = od;
                            });

                            // A unit without performance, nameplate or option records gets one
                            // blank record of each. ImportOrders then flags these blank records as
                            // pressure drop, serial number and options errors.
                            if (od.UnitPerformanceValues.Count > 0)
                            {
                                od.UnitPerformanceValues.ForEach(upv =>
                                {
                                    upv.Id = 0;
                                    upv.OrderDetailID = 0;
                                    upv.OrderDetailGUID = od.OrderDetailGUID;
                                    upv.UnitPerformanceValuesGUID = Guid.NewGuid().ToString();
                                    upv.OrderDetail = od;
                                });
                            }
                            else if (StaticData.IsUnit(od.Unit_Type))
                            {
                                //add a performance record in case it was missing
                                od.UnitPerformanceValues.Add(new UnitPerformanceValues()
                                {
                                    Id = 0,
                                    OrderDetailID = 0,
                                    OrderDetailGUID = od.OrderDetailGUID,
                                    UnitPerformanceValuesGUID = Guid.NewGuid().ToString(),
                                    PerformanceValues = "",
                                    OrderDetail = od
                                });
                            }

                            od.UserOrdDtlConfig.ForEach(vt =>
                            {
                                vt.Id = 0;
                                vt.ItemNo = 0;
                                vt.OrderDetailGUID = od.OrderDetailGUID;
                                vt.UserOrdDtlConfigGUID = Guid.NewGuid().ToString();
                                vt.OrderDetail = od;
                            });

                            od.OrderDetailError.ForEach(ode =>
                            {
                                ode.Id = 0;
                                ode.ItemNo = 0;
                            });

                            if (od.UnitPumpDetails.Count > 0)
                            {
                                od.UnitPumpDetails.ForEach(upd =>
                                {
                                    upd.Id = 0;
                                    upd.OrderDetailId = 0;
                                    upd.OrderDetailGUID = od.OrderDetailGUID;
                                    upd.UnitPumpDetailGUID = Guid.NewGuid().ToString();
                                });
                            }
                            else if (od.SupplyFanData != null)
                            {
                                //check for pump data in SupplyFanData
                                if (od.SupplyFanData.Contains("BuildingPump") || od.SupplyFanData.Contains("RecirculatingPump"))
                                {
                                    od.UnitPumpDetails.Add(ConvertSPDataToUnitPumpDetail(od.OrderDetailGUID, od.SupplyFanData));
                                }
                            }

                            if (od.UnitNameplate.Count > 0)
                            {
                                od.UnitNameplate.ForEach(unp =>
                                {
                                    unp.Id = 0;
                                    unp.UnitNameplateGUID = Guid.NewGuid().ToString();
                                    unp.OrderDetailId = 0;
                                    unp.OrderDetailGUID = od.OrderDetailGUID;
                                    unp.OrderDetail = od;
                                });
                            }
                            else if (StaticData.IsUnit(od.Unit_Type))
                            {
                                //add a nameplate record in case it was missing
                                od.UnitNameplate.Add(new UnitNameplate()
                                {
                                    Id = 0,
                                    UnitNameplateGUID = Guid.NewGuid().ToString(),
                                    OrderDetailId = 0,
                                    OrderDetailGUID = od.OrderDetailGUID,
                                    Nameplate = "",
                                    OrderDetail = od
                                });
                            }

                            if (od.UnitOption.Count > 0)
                            {
                                od.UnitOption.ForEach(uop =>
                                {
                                    uop.Id = 0;
                                    uop.UnitOptionGUID = Guid.NewGuid().ToString();
                                    uop.OrderDetailId = 0;
                                    uop.OrderDetailGUID = od.OrderDetailGUID;
                                    uop.OrderDetail = od;
                                });
                            }
                            else if (StaticData.IsUnit(od.Unit_Type))
                            {
                                //add an option record in case it was missing
                                od.UnitOption.Add(new QUANOTO.DataAccess.Repository.Models.Domain.UnitOption()
                                {
                                    Id = 0,
                                    UnitOptionGUID = Guid.NewGuid().ToString(),
                                    OrderDetailId = 0,
                                    OrderDetailGUID = od.OrderDetailGUID,
                                    Options = "",
                                    OrderDetail = od
                                });
                            }

                            if (od.RalritoUnitDetail != null)
                            {
                                od.RalritoUnitDetail.Id = 0;
                                od.RalritoUnitDetail.OrderDetailId = 0;
                                od.RalritoUnitDetail.OrderDetailGUID = od.OrderDetailGUID;
                            }

                            if (od.UnitDocument?.Count > 0)
                            {
                                od.UnitDocument.ForEach(ud =>
                                {
                                    ud.Id = 0;
                                    ud.OrderDetailId = 0;
                                });
                            }
                        }
                    }

                    // The unsupported-unit list is logged and also shown in the dialog's log. The
                    // import still goes ahead with the remaining details.
                    if(msgStr.Length > 0)
                    {
                        //errors
                        Log.Warning(msgStr.ToString());
                        AddProcessLogMsg(msgStr.ToString());
                    }
                }

                // Remembers the imported file's folder in the in-memory setting. No
                // SaveAppSettings call follows here, so it is only saved if something else saves
                // the settings later.
                if(!AppSettings.AEFLocation.Equals(_path))
                {
                    AppSettings.AEFLocation = _path;
                }
            }
            catch (Exception imex)
            {
                Log.Error(imex, "[Import Order]");
                // Version and duplication errors keep their own message for the row. For any other
                // failure the row only shows the file name, and the full exception is kept in
                // Result.Error and in the log.
                if(imex is ImportDataItem.ImportVersionException || imex is ImportDataItem.ImportDuplicationException)
                    result.Message = imex.Message;
                else 
                    result.Message = fileName;
                result.Error = imex;
                result.IsError = true;
            }
            finally
            {
                // di is never assigned in this method, so this cleanup only runs if code that sets
                // it is added to the try block.
                if (di != null && Directory.Exists(di.FullName))
                {
                    try
                    {
                        di.Delete(true);
                    }
                    catch(Exception ex)
                    {
                        Log.Error(ex, "[Import Order] - Temp Dir Cleanup");
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// DoWork handler that runs on the worker thread. It processes the rows in list order,
        /// saves each order in its own transaction, and collects the saved orders in the result
        /// list. A failure on one file is recorded on its row and does not stop the rest of the
        /// list.
        /// </summary>
        private void ImportOrders(object sender, DoWorkEventArgs e)
        {
            Result result = new Result();
            List<OrderHeader> orders = new List<OrderHeader>();
            // Integer share of the progress for each file. For example, 3 files give 33 each, and
            // half of that (16) is added after parsing. The finally block sets the value to 100
            // whatever the total reached. ImportData must not be empty here, which StartImport
            // ensures.
            var numOfFiles = 100 / ImportData.Count;
            try
            {
                ImportEnabled = false;
                FileOpenEnabled = false;
                foreach (var data in ImportData)
                {
                    // Setting FileName first updates _path and _ext, which ImportOrder and the
                    // error dump below rely on.
                    FileName = data.FileName;
                    SelectedItem = data;

                    var importResult = ImportOrder(FileName);
                    CurrentProgress += (int)(numOfFiles * 0.5);

                    if (!importResult.IsError && importResult.Data is OrderHeader saveOrder)
                    {
                        try
                        {
                            // The header, error records, adders and split units all go through the
                            // same transaction. Any exception below lands in the catch, which
                            // rolls all of them back together.
                            OrderRepo.BeginTransaction();
                            var rslt = OrderRepo.AddOrderHeader(saveOrder, true, OrderRepo.GetCurrentTransaction());
                            // A result code of 0 or less means the header was not added. The
                            // stored exception is rethrown when there is one, otherwise the
                            // message is wrapped in a new exception, so in both cases the catch
                            // rolls back.
                            if(rslt.ResultCode <= 0)
                            {
                                if(rslt.Result is Exception ex)
                                    throw ex;
                                else
                                    throw new Exception(rslt.Message);
                            }
                            List<KeyValuePair<OrderDetail, List<UnitLineItemAdder>>> odAdders = new List<KeyValuePair<OrderDetail, List<UnitLineItemAdder>>>();
                            Dictionary<long, Dictionary<int, string>> errodDict = new Dictionary<long, Dictionary<int, string>>();
                            var numOfDetails = saveOrder.JobScenarios.Count > 0 ? saveOrder.JobScenarios.Sum(js => js.OrderDetails.Count) : 0;
                            var numForDetail = numOfDetails == 0 ? 100 : numOfDetails;

                            // Maps each split id from the file to one new split record. Details
                            // that share a file split id end up in the same record under a newly
                            // issued split id.
                            var splitDict = new Dictionary<long, SplitUnitDetail>();
                            foreach (var js in saveOrder.JobScenarios)
                            {
                                foreach (OrderDetail od in js.OrderDetails)
                                {
                                    var fs = FeatureString.CreateInstance(od.ProductDesc);

                                    //create split sys record with sys id as key
                                    if (!string.IsNullOrEmpty(od.SplitSysID))
                                    {
                                        // Only details not yet linked to a split record join one.
                                        // A detail that already has a SplitUnitDetail has its
                                        // split id cleared instead.
                                        if (od.SplitUnitDetail == null)
                                        {
                                            var splitId = od.SplitSysID.ToLong();
                                            // Any detail with an air- or water-cooled condenser
                                            // option fills the condenser side, and all others fill
                                            // the air-handler side. For example, two details with
                                            // SplitSysID "7", one with a condenser option and one
                                            // without, make a single record holding both ids. A
                                            // second condenser with the same id would overwrite
                                            // the first.
                                            var isCondenser = fs.UnitOptions.Has_AirCooledCond || fs.UnitOptions.Has_WaterCooledCond;

                                            if (!splitDict.TryGetValue(splitId, out var spu))
                                            {
                                                spu = new SplitUnitDetail() { SplitSysId = OrderRepo.GetNextSplitId() };
                                                splitDict.Add(splitId, spu);
                                            }

                                            if (isCondenser)
                                            {
                                                spu.CUId = od.Id;
                                                spu.Condenser = od;
                                            }
                                            else
                                            {
                                                spu.AHUId = od.Id;
                                                spu.AirHandler = od;
                                            }
                                        }
                                        else
                                        {
                                            od.SplitSysID = null; //reset this back to having no split assignment
                                        }
                                    }

                                    // Adders are only looked up for details that are neither
                                    // deleted nor recycled. They are written in one batch after
                                    // the loop.
                                    if (od.IsDeleted == 0 && od.IsRecycled == 0)
                                    {
                                        var adders = UnitRepo.GetUnitLineItemAdders(fs);
                                        odAdders.Add(new KeyValuePair<OrderDetail, List<UnitLineItemAdder>>(od, adders)); // add them to add to the db                                                    
                                    }
                                    CurrentProgress += numForDetail;

                                    //add unit errors
                                    if (StaticData.IsUnit(od.Unit_Type))
                                    {
                                        //first check for empty pd
                                        if (od.UnitPerformanceValues == null || od.UnitPerformanceValues.Count == 0 || od.UnitPerformanceValues.Any(p => string.IsNullOrEmpty(p.PerformanceValues)))
                                        {
                                            var pderrCodeMsg = StaticData.ErrorCodeMsgs.First(ec => ec.ErrorCode == (int)ErrorCode.ELL_PRESSUREDROPMISSING);
                                            errodDict.Add(od.Id, new Dictionary<int, string> { { pderrCodeMsg.ErrorCode, pderrCodeMsg.Message } });
                                        }

                                        if (od.Altitude != saveOrder.SiteAltitude)
                                        {
                                            var errCodeMsg = StaticData.ErrorCodeMsgs.First(ec => ec.ErrorCode == (int)ErrorCode.ELL_ALTITUDEDIFFERENCE);

                                            if (errodDict.TryGetValue(od.Id, out var errDict))
                                            {
                                                errDict.Add(errCodeMsg.ErrorCode, errCodeMsg.Message);
                                            }
                                            else
                                            {
                                                errodDict.Add(od.Id, new Dictionary<int, string> { { errCodeMsg.ErrorCode, errCodeMsg.Message } });
                                            }
                                        }

                                        if (od.UnitNameplate == null || od.UnitNameplate.Count == 0 || od.UnitNameplate.Any(n => string.IsNullOrEmpty(n.Nameplate)))
                                        {
                                            //Serial number mismatch
                                            var snNmMatErrorMsg = StaticData.ErrorCodeMsgs.First(ec => ec.ErrorCode == (int)ErrorCode.ELL_SERIALNUMMISMATCH);

                                            if (errodDict.TryGetValue(od.Id, out var errDict))
                                            {
                                                errDict.Add(snNmMatErrorMsg.ErrorCode, snNmMatErrorMsg.Message);
                                            }
                                            else
                                            {
                                                errodDict.Add(od.Id, new Dictionary<int, string> { { snNmMatErrorMsg.ErrorCode, snNmMatErrorMsg.Message } });
                                            }
                                        }

                                        if (od.UnitOption == null || od.UnitOption.Count == 0 || od.UnitOption.Any(o => string.IsNullOrEmpty(o.Options)))
                                        {
                                            //No Option for Orderdetailmessage
                                            var optsMatErrorMsg = StaticData.ErrorCodeMsgs.First(ec => ec.ErrorCode == (int)ErrorCode.ELL_ORDERDETAILOPTIONSMISSING);

                                            if (errodDict.TryGetValue(od.Id, out var errDict))
                                            {
                                                errDict.Add(optsMatErrorMsg.ErrorCode, optsMatErrorMsg.Message);
                                            }
                                            else
                                            {
                                                errodDict.Add(od.Id, new Dictionary<int, string> { { optsMatErrorMsg.ErrorCode, optsMatErrorMsg.Message } });
                                            }
                                        }
                                    }
                                }
                            }

                            // The errors are written only after the loop, one call per detail id,
                            // inside the open transaction.
                            if (errodDict.Count > 0)
                            {
                                foreach (var err in errodDict)
                                {
                                    OrderRepo.AddOrderDetailError(err.Key, err.Value, OrderRepo.GetCurrentTransaction());
                                }
                            }

                            //save to orderdetail adders
                            rslt = OrderRepo.AddOrderDetailAdders(odAdders, OrderRepo.GetCurrentTransaction());
                            // Only an exception stored in the adder result aborts the save. Its
                            // result code is not checked here.
                            if (rslt.Result is Exception exadders)
                                throw exadders;

                            //Save the Split Units
                            var allDetails = saveOrder.JobScenarios.SelectMany(s => s.OrderDetails).ToList();
                            // Each split record is saved in turn, and a stored exception aborts
                            // the whole order. A result code of 0 adds a log line for the split.
                            if (splitDict.Count > 0)
                            {
                                foreach (var kv in splitDict)
                                {
                                    var splitResult = OrderRepo.AddSplitUnitDetail(kv.Value, OrderRepo.GetCurrentTransaction());
                                    if(splitResult.Result is Exception exsplt)
                                        throw exsplt;
                                    if (splitResult.ResultCode == 0)
                                    {
                                        // The tag comes from the condenser when there is one,
                                        // otherwise from the air handler. It stays empty when
                                        // neither is found in the order.
                                        var tag = "";
                                        if (kv.Value.CUId > 0)
                                        {
                                            tag = allDetails.FirstOrDefault(d => d.Id == kv.Value.CUId)?.Tag;
                                        }
                                        else if (kv.Value.AHUId > 0)
                                        {
                                            tag = allDetails.FirstOrDefault(d => d.Id == kv.Value.AHUId)?.Tag;
                                        }

                                        AddProcessLogMsg($"{splitResult.Message} {tag}"); //output log
                                    }
                                }
                            }

                            // Commits the order. Only after this does the order count as imported
                            // and get listed for ImportOrdersCompleted.
                            OrderRepo.SaveChanges();
                            orders.Add(saveOrder);
                            SelectedItem.Status = "Success";
                            SelectedItem.StatusColor = "#32a852";
                        }
                        catch (Exception ex)
                        {
                            // After the rollback, the order as it stood is written to
                            // importerr.json in the file's folder, replacing any earlier dump.
                            // Loops are ignored when serializing because children point back at
                            // their parents through OrderHeader, JobScenario and OrderDetail.
                            OrderRepo.RollbackChanges();
                                Log.Error(ex, "[Import Order]");
                                var failedOrderJson = JsonConvert.SerializeObject(saveOrder, Formatting.Indented, new JsonSerializerSettings() { ReferenceLoopHandling = ReferenceLoopHandling.Ignore});

                                var filepath = _path + "\\importerr.json";
                                if (File.Exists(filepath)) { File.Delete(filepath); }
                                File.WriteAllText(filepath, failedOrderJson);

                            // Marks the run as failed. ImportOrdersCompleted uses this flag to
                            // show the error summary even when other files were saved.
                            result.IsError = true;
                            result.Error = ex;
                            SelectedItem.Status = "Error";
                            SelectedItem.StatusColor = "#a83232";
                            SelectedItem.Errors = ex.Message;
                        }
                    }
                    else
                    {
                        // Parsing failed or produced no order. The row shows the message from
                        // ImportOrder, but the run's IsError is not set.
                        SelectedItem.Status = "Error";
                        SelectedItem.StatusColor = "#a83232";
                        SelectedItem.Errors = importResult.Message;
                    }
                }
            }
            finally
            {
                // Runs even if an exception escapes the loop, so the progress bar completes and
                // both buttons become usable again. e.Result is only set when the method finishes
                // normally. Otherwise BackgroundWorker reports the exception in e.Error.
                CurrentProgress = 100;
                ImportEnabled = true;
                FileOpenEnabled = true;
                result.Data = orders;
            }

            e.Result = result;
        }

        /// <summary>
        /// Runs when the worker finishes. An exception from the worker shows a single error box.
        /// Otherwise it either summarises the failed rows or announces every saved order.
        /// </summary>
        private void ImportOrdersCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (e.Error != null)
            {
                Log.Error(e.Error, "[Import Order]");
                ShowErrorMessage(new Result(true, "Ecat 6 Import Order Error", e.Error.Message), true);
            }
            else if (e.Result is Result r)
            {
                var orders = r.Data as List<OrderHeader>;
                // The summary is shown when a save failed or when no order was saved. A run where
                // some files only failed to parse and others were saved skips it, and the failures
                // are visible only on their rows.
                if (r.IsError || orders.Count == 0)
                {
                    //loop through and accumulated the error count
                    var sb = new StringBuilder();
                    ImportData.ForEach(o =>
                    {
                        if (o.Status == "Error")
                        {
                            sb.AppendLine($"{o.FileName} {o.Errors}");
                        }
                    });

                    r.DebugMsg = sb.ToString();
                    r.Title = "Ecat 6 Import Order Error";
                    r.Message = "Some files were unable to be imported. Contact support for more help";

                    ShowErrorMessage(r, true);
                }
                else
                {
                    //check for selected site altitude mismatch
                    bool altitudeError = false;
                    StringBuilder sb = new StringBuilder();
                    sb.AppendLine("There is a difference between the site altitude and the unit's altitude.");
                    sb.AppendLine("Please run the following units:");
                    // Each saved order is announced on the UI dispatcher as an OrderAddMessage.
                    // The order's active unit details are then checked against the site altitude.
                    orders.ForEach(o => 
                    {
                        Application.Current.Dispatcher.Invoke(() =>
                        {
                            Messenger.Send(new OrderAddMessage(o.ToJobModel()));
                        });

                        foreach(var js in o.JobScenarios)
                        {
                            if (js.OrderDetails.Any(d => d.IsDeleted == 0 && d.IsRecycled == 0 && (StaticData.IsUnit(d.Unit_Type) && d.Altitude != o.SiteAltitude)))
                            {
                                altitudeError = true;
                                js.OrderDetails.Where(dtl => dtl.Altitude != o.SiteAltitude && StaticData.IsUnit(dtl.Unit_Type)).ToList().ForEach(d =>
                                {
                                    // Each line shows the description up to its first ':' followed
                                    // by the tag. For example, "ABC:123" with tag "RTU-1" becomes
                                    // "ABC - RTU-1".
                                    sb.AppendLine($"{d.ProductDesc[..(d.ProductDesc.IndexOf(':'))]} - {d.Tag}");
                                });
                            }
                        }
                    });

                    // The warning appears once, after all orders, and lists every mismatched unit
                    // found.
                    if(altitudeError == true)
                    {
                        _msgBoxSvc.ShowMessageBox(sb.ToString(), "Import Warning - Altitude Mismatch");
                    }
                }
            }
        }

        /// <summary>
        /// Entry point for the import button. It re-checks that the list is not empty, then starts
        /// a new worker that supports no cancellation, with ImportOrdersCompleted attached as its
        /// completion handler.
        /// </summary>
        public void StartImport()
        {
            //confirm not empty
            ImportEnabled = CanSave();
            if (ImportEnabled)
            {
                _worker = new BackgroundWorker { WorkerSupportsCancellation = false, WorkerReportsProgress = true };
                _worker.DoWork += ImportOrders;
                _worker.RunWorkerCompleted += ImportOrdersCompleted;
                _worker.RunWorkerAsync(); 
            }
        }

        static void UpdateNullNumericFields(OrderHeader oh)
        {
            oh.RepCommission = oh.RepCommission;
            oh.RepMult = oh.RepMult;
            oh.Rep1ComPer = oh.Rep1ComPer;
            oh.Rep2ComPer = oh.Rep2ComPer;
            oh.Rep3ComPer = oh.Rep3ComPer;
            oh.Rep4ComPer = oh.Rep4ComPer;
        }
    }
}
