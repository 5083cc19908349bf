/*
 * Builds a custom spec or control-sequence document for the units of one product family in an
 * order. SetData loads the order header from a tuple of order id, product description prefix and
 * mode, then builds a tag-to-description map of the matching units, which becomes the initial tag
 * selection. SelectedTagsChanged narrows that selection to the names in SelectedTagNames.
 * GetDocument hands the selection to a control or spec helper, renders the resulting specs through
 * OpenXmlHelper and returns the path of the generated HTML. Problems are reported by snackbar,
 * message box, log or telemetry and set Canelled, CanSaveDoc or CanRegenerate.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using QUANOTO.DataAccess.Models.Domain;
using QUANOTO.DataAccess.Repository;
using QUANOTO.DataAccess.Repository.Models.Domain;
using QUANOTO.Ecat.CoreLib.AppServices;
using QUANOTO.Ecat.CoreLib.Helpers.OpenXmlHelpers;
using QUANOTO.Ecat.CoreLib.Interfaces;
using QUANOTO.Ecat.CoreLib.Messages;
using QUANOTO.Ecat.CoreLib.Messages.Types;
using QUANOTO.Ecat.CoreLib.Models;
using QUANOTO.Ecat.Interfaces;
using QUANOTO.Ecat.Types;

using CommunityToolkit.Mvvm.Input;
using CommunityToolkit.Mvvm.Messaging;

using Serilog;

namespace QUANOTO.Ecat.CoreLib.ViewModels.Dialogs
{
    public class SpecDocViewModel : DialogViewModelBase
    {
        private OrderHeader? _selectedOrder;
        /// <summary>
        /// Product description prefix from SetData; it filters the units and appears in user
        /// messages.
        /// </summary>
        private string? _gen;

        /// <summary>
        /// One instance reused for every snackbar message this view model sends.
        /// </summary>
        private SnackbarUpdate _snackbarUpdate = new();

        /// <summary>
        /// Tag-to-product-description map of every selectable unit, rebuilt from the order by
        /// CreateFeatureStringListFromJob.
        /// </summary>
        private Dictionary<string, string> _featureStringList = [];

        /// <summary>
        /// Mode from SetData; the value "seq" selects the control document helper, and anything
        /// else selects the spec helper.
        /// </summary>
        private string? _specOrSequence;
        private Dictionary<string, string> _selectedTagList = [];
        private List<string>? _selectedTagNames = [];
        private bool _showTags = true;
        private List<Spec>? _specsOutput;
        private string? _fileName;

        public string? SpecOrSequence
        {
            get => _specOrSequence;
            set => SetProperty(ref _specOrSequence, value);
        }

        public Dictionary<string, string> SelectedTagList
        {
            get => _selectedTagList;
            set => SetProperty(ref _selectedTagList, value);
        }

        public List<string>? SelectedTagNames
        {
            get => _selectedTagNames;
            set => SetProperty(ref _selectedTagNames, value);
        }

        public bool ShowTags
        {
            get => _showTags;
            set => SetProperty(ref _showTags, value);
        }

        public List<Spec>? SpecsOutput
        {
            get => _specsOutput;
            set => SetProperty(ref _specsOutput, value);
        }

        public string? FileName
        {
            get => _fileName;
            set => SetProperty(ref _fileName, value);
        }

        public IRelayCommand OnSelectedTagChangedCmd { get; set; }

        private bool _canRegenerate;
        private bool _canSaveDoc;

        public bool CanRegenerate
        {
            get => _canRegenerate;
            set
            {
                SetProperty(ref _canRegenerate, value);
            }
        }

        public bool CanSaveDoc
        {
            get => _canSaveDoc;
            set
            {
                SetProperty(ref _canSaveDoc, value);
            }
        }

        /// <summary>
        /// Set to true when no unit can be included; nothing in this class sets it back to false
        /// after construction.
        /// </summary>
        public bool Canelled { get; set; }

        private readonly IServiceProvider _serviceProvider;

        public SpecDocViewModel()
        {
            CancelCmd = new RelayCommand(Cancel);
            OnSelectedTagChangedCmd = new RelayCommand(SelectedTagsChanged);

            CanRegenerate = false;
            CanSaveDoc = true;
            Canelled = false;

            // Fills User from the service provider only if it is still null; the telemetry calls
            // dereference User.
            User ??= (IQuanotoUser)AppService.GetInstance().ServiceProvider.GetService(typeof(IQuanotoUser))!;
            _serviceProvider = AppService.GetInstance().ServiceProvider;
        }

        ~SpecDocViewModel()
        {
            Log.Debug("[SpecDocViewModel destructor]");
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                this.IsActive = false;
                Messenger.UnregisterAll(this);
                OnSelectedTagChangedCmd = null!;
                SaveCmd = null!;
                SelectedTagList = null!;
                SelectedTagNames = null!;
                _snackbarUpdate = null!;
                _featureStringList = null!;
                _selectedOrder = null!;
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Only a Tuple&lt;long, string, string&gt; of order id, product prefix and mode is
        /// handled. Any other data, or a lookup with ResultCode below zero, leaves SelectedTagList
        /// empty, which falls through to the no-units snackbar and sets Canelled.
        /// </summary>
        public override void SetData(object data)
        {
            if (data is Tuple<long, string, string> t)
            {
                var response = OrderRepo.GetOrderHeader(t.Item1, StaticData.UserUnitInputSources);
                if (response.ResultCode >= 0)
                {
                    _selectedOrder = response.Result as OrderHeader;
                    _gen = t.Item2;
                    _specOrSequence = t.Item3;

                    CreateFeatureStringListFromJob();
                    // SelectedTagList now refers to the same dictionary instance as
                    // _featureStringList, not a copy.
                    SelectedTagList = _featureStringList;
                }
                else
                {
                    if (response.Result is Exception ex)
                    {
                        Log.Error(ex, "[SpecDocViewModel.SetData]");
                    }
                }
            }

            if (SelectedTagList.Count <= 0)
            {
                _snackbarUpdate.Content = "No units of type " + _gen + " found in current order";
                _snackbarUpdate.DurationOverride = new TimeSpan(0, 0, 5);
                Messenger.Send(new SnackbarUpdateMessage(_snackbarUpdate));

                Log.Error("[SpecDocViewModel.SetData] - No units of type " + _gen + " found in current order");

                Canelled = true;
            }
        }

        /// <summary>
        /// Takes scenario 1 of the order and keeps units whose ProductDesc starts with the prefix
        /// and that are not recycled; untagged units are skipped. First throws when there is no
        /// scenario 1, which lands in the catch and is only reported.
        /// </summary>
        private void CreateFeatureStringListFromJob()
        {
            try
            {
                List<OrderDetail> units = _selectedOrder!.JobScenarios.First(j => j.ScenarioNbr == 1).OrderDetails
                    .Where(u => u.ProductDesc.StartsWith(_gen!) && u.IsRecycled == 0)
                    .ToList();

                Dictionary<string, string> featureStringList = [];
                string tag = string.Empty;
                int count = 0;

                foreach (OrderDetail unit in units)
                {
                    if (!string.IsNullOrEmpty(unit.Tag))
                    {
                        string baseTag = unit.Tag ?? string.Empty;
                        tag = baseTag;
                        count = 0;

                        // The bare tag is tried first, then numbered suffixes until the key is
                        // free: three units tagged T1 become T1, T1 (1) and T1 (2).
                        do
                        {
                            tag = count == 0 ? baseTag : string.Format("{0} ({1})", baseTag, count);
                            count++;
                        }
                        while (featureStringList.ContainsKey(tag));

                        featureStringList.Add(tag, unit.ProductDesc);
                    }
                }

                _featureStringList = featureStringList;

                // An empty map shows an error message and sets Canelled; SetData then sends its
                // own snackbar for the same case.
                if (_featureStringList.Count == 0)
                {
                    ShowErrorMessage(new QUANOTO.Domain.Types.Result(false, "No Unit was Included.", "At least one unit must be included in the report."), true);
                    Canelled = true;
                }
            }
            catch (Exception ex)
            {
                TelemetryService.SendErrorTelemetryAsync(ex, User!.AuthedInfo.Email, "SpecDocViewModel.CreateFeatureStringListFromJob", AppSettings, _serviceProvider);
                Log.Error(ex, "[SpecDocViewModel.CreateFeatureStringListFromJob] - An error has occured while creating the feature string list.");
            }
        }

        /// <summary>
        /// On the first call, clearing SelectedTagList also empties _featureStringList, because
        /// SetData made them one instance; rebuilding afterwards gives a fresh dictionary to look
        /// names up in. A name missing from the rebuilt map throws KeyNotFoundException, which is
        /// caught below and sent to telemetry and the log.
        /// </summary>
        public void SelectedTagsChanged()
        {
            try
            {
                SelectedTagList.Clear();
                CreateFeatureStringListFromJob();

                foreach (string s in SelectedTagNames!)
                {
                    SelectedTagList.Add(s, _featureStringList![s]);
                }

                if (SelectedTagList.Count == 0)
                {
                    _snackbarUpdate.Content = "At least one unit must be included in the report. No unit was found for " + _gen;
                    _snackbarUpdate.DurationOverride = new TimeSpan(0, 0, 5);
                    Messenger.Send(new SnackbarUpdateMessage(_snackbarUpdate));

                    CanSaveDoc = false;
                    Canelled = true;
                }
            }
            catch (Exception ex)
            {
                TelemetryService.SendErrorTelemetryAsync(ex, User!.AuthedInfo.Email, "SpecDocViewModel.OnSelectedTagChanged", AppSettings, _serviceProvider);
                Log.Error(ex, "[SpecDocViewModel.OnSelectedTagChanged] - An error has occured while changing the tag selection.");
            }
        }

        /// <summary>
        /// Returns the path of spec.html in the helper's temporary directory on success and an
        /// empty string otherwise; IsBusy is reset in finally even when a helper throws, but
        /// exceptions are not caught here.
        /// </summary>
        public string GetDocument()
        {
            IsBusy = true;
            string response = string.Empty;

            try
            {
                List<Spec>? specs;
                if (_specOrSequence!.Equals("seq"))
                {
                    var controlDocHelper = new ControlDocHelper(_selectedOrder!, _gen!, SelectedTagList, ShowTags);
                    specs = controlDocHelper.SpecList;
                }
                else
                {
                    var specDocHelper = new SpecDocHelper(_selectedOrder!, _gen!, SelectedTagList, ShowTags);
                    specs = specDocHelper.SpecList;
                }

                if (specs!.Count > 0)
                {
                    var docHelper = new OpenXmlHelper(specs);

                    // The OpenXmlHelper can refuse the specs through its Cancelled flag; that
                    // disables saving and leaves the response empty.
                    if (docHelper.Cancelled)
                    {
                        _snackbarUpdate.Content = "At least one unit must be included in the report. No unit was found for " + _gen;
                        _snackbarUpdate.DurationOverride = new TimeSpan(0, 0, 5);
                        Messenger.Send(new SnackbarUpdateMessage(_snackbarUpdate));

                        Canelled = true;
                        CanSaveDoc = false;
                    }
                    else if (specs!.Count > 0)
                    {
                        _snackbarUpdate.Content = "Custom Spec Document has been created for " + _gen + " units and can be saved.";
                        _snackbarUpdate.DurationOverride = new TimeSpan(0, 0, 5);
                        Messenger.Send(new SnackbarUpdateMessage(_snackbarUpdate));

                        response = System.IO.Path.Combine(docHelper.TempDOCxDirectory, "spec.html");
                        CanRegenerate = true;
                    }
                }
                else
                {
                    // With no specs, regenerating is disabled and a warning box is shown instead
                    // of a snackbar.
                    CanRegenerate = false;

                    var messageBoxService = (IMessageBoxService)AppService.GetInstance().ServiceProvider.GetService(typeof(IMessageBoxService))!;
                    messageBoxService.ShowWarningMessage(@"Spec Doc Viewer", "There has been an issue getting the data for the unit");
                }
                return response;
            }
            finally
            {
                IsBusy = false;
            }
        }
    }
}
