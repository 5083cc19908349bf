/*
 * Builds a job-summary PDF for a selected order and writes it to a timestamped file under the temp
 * folder. SetData must run first. It takes the order, scenario and unit list from a PrintInfo, and
 * looks up the contacts behind the last order change and the last history change.
 * GenerateRatingReports then prepares the temp folder, deletes its files and calls
 * GenerateReports. GenerateReports filters the units, chooses a user role and dimension types,
 * sends a request to the reporting service and saves the returned bytes. Errors are logged and
 * shown to the user, and where marked they are also sent as telemetry without awaiting.
 */
namespace QUANOTO.Ecat.CoreLib.ViewModels.Dialogs
{
  using System;
  using System.Collections.Generic;
  using System.Linq;
  using QUANOTO.DataAccess.Models.Domain;
  using QUANOTO.DataAccess.Repository.Models.CRMModels.Models;
  using QUANOTO.DataAccess.Repository.Models.Domain;
  using QUANOTO.DataAccess.Repository.Models.IO;
  using QUANOTO.Domain.Types;
  using QUANOTO.Ecat.CoreLib.Configuration;
  using QUANOTO.Ecat.CoreLib.AppServices;
  using QUANOTO.Ecat.CoreLib.Interfaces;
  using QUANOTO.Ecat.Reporting;
  using QUANOTO.Platform.Drawing;
  using QUANOTO.Platform.Drawing.Enum;
  using CommunityToolkit.Mvvm.Input;
  using Serilog;
  using System.ComponentModel;
  using System.Diagnostics;
  using System.IO;

  public class PreviewViewModel : DialogViewModelBase
  {
    private const string CerrorLabel = "[PrintViewModel]";

    private OrderHeader _selectedOrder = null;
    private JobScenario _selectedScenario = null;
    private List<OrderDetail> _selectedUnits = null;
    private ContactRecord _repInfoOrder = null;
    private ContactRecord _repInfoRest = null;

    private byte[] _pdfFile;
    private string _tempPdfDirectory = null;
    private string _pdfOutputDirectory = null;

    private string _previewReports = string.Empty;

    private readonly IServiceProvider _serviceProvider;

    public string PreviewReports
    {
      get => _previewReports;
      set
      {
        SetProperty(ref _previewReports, value);
      }
    }

    public System.Uri DisplayRating { get; set; }


    /// <summary>
    /// Looks the user up in the service provider only when the base constructor left User unset.
    /// The same provider is kept for the telemetry calls.
    /// </summary>
    public PreviewViewModel() : base()
    {
      OkCmd = new RelayCommand(OK);

      if (User == null)
      {
        User = AppService.GetInstance().GetServiceProvider().GetService(typeof(IQuanotoUser)) as IQuanotoUser;
      }

      _serviceProvider = AppService.GetInstance().GetServiceProvider();
    }

    ~PreviewViewModel()
    {
      Log.Debug("[PreviewViewModel destructor]");
    }

    /// <summary>
    /// Unregisters every messenger handler for this instance and drops the user and unit
    /// references. This happens only on explicit disposal, not from the finalizer.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      if (disposing)
      {
        IsActive = false;
        Messenger.UnregisterAll(this);
        User = null;

        _selectedUnits = null;
      }
      base.Dispose(disposing);
    }


    #region Save PDFs
    /// <summary>
    /// Path.GetTempPath ends with a separator, so the folder is ECAT directly inside the temp path.
    /// The full name is taken from the created directory only when it had to be created. If
    /// creation fails, the error is logged and the field keeps the built path.
    /// </summary>
    private void CreateTempDir()
    {
      // Create temp directory
      _tempPdfDirectory = $"{Path.GetTempPath()}ECAT";
      if (!Directory.Exists(_tempPdfDirectory))
      {
        try
        {
          DirectoryInfo di = Directory.CreateDirectory(_tempPdfDirectory);
          _tempPdfDirectory = di.FullName;
        }
        catch (Exception ex)
        {
          Log.Logger.Error(ex, CerrorLabel);
#pragma warning disable CS4014
          // Fire and Forget
          TelemetryService.SendErrorTelemetryAsync(exception: ex, email: User.AuthedInfo.Email, classMethodName: "PreviewViewModel.CreateTempDir", appSettings: AppSettings, serviceProvider: _serviceProvider);
#pragma warning restore CS4014
        }
      }
    }

    /// <summary>
    /// Descends into the first subdirectory before deleting this folder's files. Folders themselves
    /// are left in place, and a file that cannot be deleted, for example because it is open, is
    /// skipped without error.
    /// </summary>
    private static void CleanUpCurrentDirectory(DirectoryInfo di)
    {
      if (di.GetDirectories().Length != 0)
      {
        CleanUpCurrentDirectory(di.GetDirectories().FirstOrDefault());
      }
      foreach (FileInfo fi in di.GetFiles().ToList())
      {
        try
        {
          fi.Delete();
        }
        catch
        {
          // Ignore
        }
      }
    }

    /// <summary>
    /// CreateTempDir runs first because the Combined folder path is built from _tempPdfDirectory.
    /// </summary>
    private void CreatePDFOutputDir()
    {
      CreateTempDir();

      // Create output directory
      _pdfOutputDirectory = Path.Combine(_tempPdfDirectory, "Combined");
      if (!Directory.Exists(_pdfOutputDirectory))
      {
        try
        {
          DirectoryInfo di = Directory.CreateDirectory(_pdfOutputDirectory);
          _pdfOutputDirectory = di.FullName;
        }
        catch (Exception ex)
        {
          Log.Logger.Error(ex, CerrorLabel);
#pragma warning disable CS4014
          // Fire and Forget
          TelemetryService.SendErrorTelemetryAsync(exception: ex, email: User.AuthedInfo.Email, classMethodName: "PreviewViewModel.CreatePDFOutputDir", appSettings: AppSettings, serviceProvider: _serviceProvider);
#pragma warning restore CS4014
        }
      }
    }

    /// <summary>
    /// Deletes the files left by earlier runs before generating. Returns null when no units are
    /// selected, otherwise the planned output path.
    /// </summary>
    public string GenerateRatingReports()
    {
      IsBusy = true;
      string ratingPath = "";
      try
      {
        CreateTempDir();
        CleanUpCurrentDirectory(new DirectoryInfo(_tempPdfDirectory));
        ratingPath = GenerateReports();
      }
      finally
      {
        IsBusy = false;
      }

      return ratingPath;
    }

    private string GenerateReports()
    {
      // Combined PDF
      IsBusy = true;
      string filePath;
      try
      {
        // The path is set up before the unit check, so the output folder exists even when this
        // returns null.
        filePath = SetupOutputFilePath();
        if (_selectedUnits == null || _selectedUnits.Count == 0)
        {
          Log.Warning("[PreviewViewModel] GenerateReports called with no selected units.");
          ShowErrorMessage(new Result(true, "E6 Preview Error", "No units selected to preview. Please select at least one unit."));
          return null;
        }

        // Only units that are neither recycled nor deleted and are QUANOTO unit types go into the
        // report; if all are filtered out, the GUID set is empty.
        List<OrderDetail> selectedUnits = _selectedUnits.Where(o => o.IsRecycled == 0 && o.IsDeleted == 0 && StaticData.IsQUANOTOUnit(o.Unit_Type)).ToList();

        // Roles are checked in priority order, so a user who is both developer and internal is
        // reported as Developer. A user with none of these flags is reported as Broker.
        ReportingUserRole role = ReportingUserRole.Broker;
        if (User.IsDeveloper)
        {
          role = ReportingUserRole.Developer;
        }
        else if (User.IsInternal)
        {
          role = ReportingUserRole.Internal;
        }
        else if (User.IsPricingUser)
        {
          role = ReportingUserRole.Pricing;
        }

        AppSettings sett = AppService.GetInstance().GetAppSettings();
        DimensionTypes dimensionTypes = DrawingService.GetDefaultDimensionTypes();
        if (sett.Weights)
        {
          // Adds grams to the default dimension flags rather than replacing them.
          dimensionTypes |= DimensionTypes.Grams;

        }
        ReportingUserInformation userInformation = new ReportingUserInformation
        {
          Name = User.AuthedInfo.DisplayName,
          Role = role,
          DimensionTypes = dimensionTypes
        };

        // PriceVer is formatted with one decimal place, so 3 becomes "3.0". A missing contact
        // becomes an empty name. _selectedScenario comes from SetData.
        ReportingRequest reportingRequest = new ReportingRequest
        {
          OrderHeader = _selectedOrder,
          SelectedJobScenarioId = _selectedScenario.ScenarioNbr,
          SelectedOrderDetailGuids = new HashSet<Guid>(selectedUnits.Select(od => new Guid(od.OrderDetailGUID))),
          UserInformation = userInformation,
          EcatApplicationVersion = "372.1",
          EcatPricingVersion = $"{_selectedOrder.PriceVer:f1}",
          LastModifiedBy_Order = _repInfoOrder?.Name ?? string.Empty,
          LastModifiedBy_Rest = _repInfoRest?.Name ?? string.Empty,
          IsMetric = AppSettings.IsMetric,
          Types = new HashSet<ReportType> { ReportType.JobSummary }
        };

        try
        {
          // Report failures arrive in two ways. A result with HasException is only shown to the
          // user. A thrown exception is logged, shown and also sent to telemetry.
          ReportingRequestResult rv = new ReportingService(reportingRequest).GetReports();

          if (rv.HasException)
          {
            ShowErrorMessage(new Result(true, "ECat 6 Report Error", rv.Exception.Message));
          }
          else
          {
            _pdfFile = rv.Contents;

            // Writes over any file already at the path.
            ExportPDF(filePath);
          }
        }
        catch (Exception ex)
        {
          Log.Error(ex, "[PreviewViewModel]");
          Result result = new Result(true, "ECat 6 Report Error", ex.Message)
          {
            Error = ex
          };

          ShowErrorMessage(result);
#pragma warning disable CS4014
          // Fire and Forget
          TelemetryService.SendErrorTelemetryAsync(exception: ex, email: User.AuthedInfo.Email, classMethodName: "PreviewViewModel.GenerateRatingReportsAsync", appSettings: AppSettings, serviceProvider: _serviceProvider);
#pragma warning restore CS4014
        }

      }

      finally
      {
        // IsBusy is reset here as well as in GenerateRatingReports, so it is already false when
        // control returns there.
        IsBusy = false;
      }

      return filePath;
    }

    private void ExportPDF(string savePath)
    {
      File.WriteAllBytes(savePath, _pdfFile);
    }

    /// <summary>
    /// Fields are not zero-padded. Month 3, day 7 and time 9:05:07 give "37", then the two-digit
    /// year, then "957".
    /// </summary>
    private static string GetCombinedPrefix()
    {
      DateTime dt = DateTime.Now;
      string mm = dt.Month.ToString();
      string dd = dt.Day.ToString();
      string yy = dt.Year.ToString().Substring(2);
      string hh = dt.Hour.ToString();
      string min = dt.Minute.ToString();
      string ss = dt.Second.ToString();
      return $"{mm}{dd}{yy}{hh}{min}{ss}";
    }
    #endregion Save PDFs

    #region Commands
    public override void OK()
    {
      Close();
    }
    #endregion Commands

    #region IBaseData
    public override void SetData(object data)
    {
      IsBusy = true;
      try
      {
        // Any input that is not a PrintInfo with an order and at least one unit leaves the earlier
        // selection untouched. base.SetData still runs in that case.
        PrintInfo printInfo = data as PrintInfo;
        if (printInfo != null && printInfo.OrderHeader != null && printInfo.SelectedUnits.Count > 0)
        {
          // Get the db
          ReportingService.QuanotoEcatDbFileLocation = DataService.EcatDataContext.URI;

          _selectedOrder = printInfo.OrderHeader;
          _selectedUnits = printInfo.SelectedUnits;
          // First throws when no scenario matches the id. The catch below logs it and shows an
          // error, and the order and units stay assigned.
          _selectedScenario = _selectedOrder.JobScenarios.First(js => js.Id == printInfo.SelectedScenarioId);

          DBResult resLastOrdChgId = OrderRepo.GetLastOrderChangeId(_selectedOrder.Id);
          DBResult resLastHistoryChange = OrderRepo.GetLastOrderHistoryChange(_selectedOrder.Id);

          // A positive ResultCode means success, with the value in Result. Otherwise Result may
          // hold an exception, which is only logged. An id with no matching contact leaves
          // _repInfoOrder as it was.
          if (resLastOrdChgId.ResultCode > 0)
          {
            string lastUpdateId = resLastOrdChgId.Result as string;
            if (!string.IsNullOrEmpty(lastUpdateId))
            {
              ContactRecord rep = StaticData.RepContactRecords.FirstOrDefault(r => r.ContactId == lastUpdateId);
              if (rep != null)
              {
                _repInfoOrder = rep;
              }
            }
          }
          else
          {
            Exception ex = resLastOrdChgId.Result as Exception;
            if (ex != null)
            {
              Log.Error(ex, "[PreviewViewModel]");
            }
          }

          if (resLastHistoryChange.ResultCode > 0)
          {
            // The history result is read as an OrderChangeHistory, and its UserId is matched
            // against the rep contact records.
            OrderChangeHistory och = resLastHistoryChange.Result as OrderChangeHistory;
            ContactRecord rep = StaticData.RepContactRecords.FirstOrDefault(r => r.ContactId == och.UserId);
            if (rep != null)
            {
              _repInfoRest = rep;
            }
          }
          else
          {
            Exception ex = resLastHistoryChange.Result as Exception;
            if (ex != null)
            {
              Log.Error(ex, "[PreviewViewModel]");
            }
          }
        }
        base.SetData(data);
      }
      catch (Exception ex)
      {
        Log.Error(ex, "[Preview.SetData]");
        Result result = new Result(true, "E6 Preview Error", ex.Message);
        ShowErrorMessage(result);
      }
      finally
      {
        IsBusy = false;
      }
    }
    #endregion IBaseData

    /// <summary>
    /// The file name is stamped to the second, so two runs in the same second target the same file.
    /// </summary>
    private string SetupOutputFilePath()
    {
      CreatePDFOutputDir();
      string pre = GetCombinedPrefix();
      return Path.Combine(_pdfOutputDirectory, $"{pre}Combined.pdf");
    }
  }
}
