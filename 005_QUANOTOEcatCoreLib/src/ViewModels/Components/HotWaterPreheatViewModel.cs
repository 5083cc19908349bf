/*
 * Backs a hot-water preheat coil component with two groups of settings. The first group is fluid
 * operating conditions (glycol percent, fluid temperature, flow, fluid type, preheat on), which
 * write straight into Model.Data and broadcast a ConditionChangedMessage. The second group is coil
 * selections (rows, circuit, FPI, size), which are resolved through the feature-string matrix
 * loaded for the unit. The constructor loads that matrix and, depending on the feature string
 * type, runs one of two init paths; each path fills the option lists and current selections while
 * _updateFSV is false, so loading selections does not write back. Afterwards, the selection
 * setters turn the chosen component combination into a feature value via GetFeatureCode and store
 * it in the unit's feature string values, while UpdateViewModelProps refreshes the selections when
 * a relevant category changes elsewhere. Validation is exposed through IDataErrorInfo, which also
 * sends an OCValidationMessage for each checked property.
 */
using QUANOTO.Domain.Extension;
using QUANOTO.Domain.Types;
using QUANOTO.Platform.Domain.Enum;
using QUANOTO.Unit.Services.Factories;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Messaging;
using QUANOTO.Ecat.CoreLib.AppServices;
using QUANOTO.Ecat.CoreLib.Messages;
using QUANOTO.Ecat.CoreLib.Models.Components;
using QUANOTO.FeatureStrings;
using Serilog;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;

using QUANOTO.Unit.Services.Models;

namespace QUANOTO.Ecat.CoreLib.ViewModels.Components
{
    public class HotWaterPreheatViewModel : PerformanceComponentViewModel, IDataErrorInfo
    {
        #region fields

        /// <summary>
        /// Set whenever SelectedRow changes and cleared only after SetComponentValuesRooftop2FS
        /// rebuilds the circuit list, so the next external update rebuilds circuits even if the
        /// incoming row equals the current one.
        /// </summary>
        private bool _rowIsDirty;
        private bool _allowRunPreheatChange;
        private bool _isGlycol;
        private string _selectedCircuit;
        private string _selectedFpi;
        private string _selectedRow;
        private string _selectedSize;
        private bool _showSize;

        #endregion

        #region properties

        public HotWaterPreheatModel Model
        {
            get => _model as HotWaterPreheatModel;
            set => SetProperty(ref _model, value);
        }

        /// <summary>
        /// Turning this off also forces PreheatOn to false, which sends its own
        /// ConditionChangedMessage; turning it on leaves PreheatOn unchanged. Both init paths set
        /// it from the preheat-type matrix entry.
        /// </summary>
        public bool AllowRunPreheatChange
        {
            get => _allowRunPreheatChange;
            set
            {
                if (SetProperty(ref _allowRunPreheatChange, value))
                {
                    if (!_allowRunPreheatChange)
                    {
                        PreheatOn = false;
                    }
                }
            }
        }

        /// <summary>
        /// As with FluidTemp and GPM, a new value goes straight into Model.Data only when it
        /// differs, and the message carries the model so listeners can recompute conditions.
        /// </summary>
        public double GlycolPct
        {
            get => Model.Data.GlycolPercent;
            set
            {
                if (Model.Data.GlycolPercent != value)
                {
                    Model.Data.GlycolPercent = value;
                    Messenger.Send(new ConditionChangedMessage(_model));
                    OnPropertyChanged(nameof(GlycolPct));
                }
            }
        }

        public double FluidTemp
        {
            get => Model.Data.FluidTemp;
            set
            {
                if (Model?.Data?.FluidTemp != value)
                {
                    Model.Data.FluidTemp = value;
                    Messenger.Send(new ConditionChangedMessage(_model));
                    OnPropertyChanged(nameof(FluidTemp));
                }
            }
        }

        /// <summary>
        /// The comparison uses the rounded stored flow: a stored 3.456 reads as 3.46, so setting
        /// 3.46 does nothing, while setting 3.5 stores exactly 3.5 without rounding.
        /// </summary>
        public double GPM
        {
            get => Math.Round(Model.Data.Gpm, 2);
            set
            {
                if (Math.Round(Model.Data.Gpm, 2) != value)
                {
                    Model.Data.Gpm = value;
                    Messenger.Send(new ConditionChangedMessage(_model));
                    OnPropertyChanged(nameof(GPM));
                }
            }
        }

        public bool IsGlycol
        {
            // The getter recomputes from Model.Data.FluidType and overwrites the backing field, so
            // the setter's SetProperty compares against the model's current fluid type rather than
            // a stale flag.
            get => _isGlycol = Model.Data.FluidType == FluidType.PropyleneGlycol_Water;
            set
            {
                if (SetProperty(ref _isGlycol, value))
                {
                    if (_isGlycol)
                    {
                        Model.Data.FluidType = FluidType.PropyleneGlycol_Water;
                        Messenger.Send(new ConditionChangedMessage(_model));
                        return;
                    }

                    Model.Data.FluidType = FluidType.Water;
                    Messenger.Send(new ConditionChangedMessage(_model));
                }
            }
        }

        /// <summary>
        /// There is no equality check: every assignment writes the model, sends a message and
        /// raises change notification, even for the same value.
        /// </summary>
        public bool PreheatOn
        {
            get => Model.Data.PreheatOn;
            set
            {
                Model.Data.PreheatOn = value;
                Messenger.Send(new ConditionChangedMessage(_model));
                OnPropertyChanged(nameof(PreheatOn));
            }
        }

        public string SelectedCircuit
        {
            get => _selectedCircuit;
            set
            {
                // Write-back to the feature string happens only while _updateFSV is true; the init
                // and external-update paths clear it so loaded selections are not echoed back. On
                // Rooftop2FS the single circuit code A holds every component; on Rooftop the
                // circuit lives in code B.
                if (SetProperty(ref _selectedCircuit, value))
                {
                    if (_updateFSV)
                    {
                        var featureCode = _unit.FsType == FeatureStringType.Rooftop2FS ? _featureCodeA : _featureCodeB;
                        Unit.FsValues.SetCategoryValue(featureCode, GetFeatureCode("circuit", featureCode));
                        Messenger.Send(new ConditionChangedMessage(_model));
                    }
                }
            }
        }

        public string SelectedFpi
        {
            get => _selectedFpi;
            set
            {
                // FPI is part of the "circuit" component set, so this recomputes the same feature
                // value as a circuit change.
                if (SetProperty(ref _selectedFpi, value))
                {
                    if (_updateFSV)
                    {
                        var featureCode = _unit.FsType == FeatureStringType.Rooftop2FS ? _featureCodeA : _featureCodeB;
                        Unit.FsValues.SetCategoryValue(featureCode, GetFeatureCode("circuit", featureCode));
                        Messenger.Send(new ConditionChangedMessage(_model));
                    }
                }
            }
        }

        public string SelectedRow
        {
            get => _selectedRow;
            set
            {
                // Row always writes code A under "quantity". On Rooftop, A is the quantity code;
                // on Rooftop2FS, A is the circuit code and GetFeatureCode includes all components
                // there anyway.
                if (SetProperty(ref _selectedRow, value))
                {
                    _rowIsDirty = true;
                    if (_updateFSV)
                    {
                        Unit.FsValues.SetCategoryValue(_featureCodeA, GetFeatureCode("quantity", _featureCodeA));
                        Messenger.Send(new ConditionChangedMessage(_model));
                    }
                }
            }
        }

        public string SelectedSize
        {
            get => _selectedSize;
            set
            {
                if (SetProperty(ref _selectedSize, value))
                {
                    if (_updateFSV)
                    {
                        // On Rooftop2FS the size sits in code A's combined lookup; on Rooftop it
                        // is resolved with the circuit components of code B.
                        var featureCode = _unit.FsType == FeatureStringType.Rooftop2FS ? _featureCodeA : _featureCodeB;
                        var feature = _unit.FsType == FeatureStringType.Rooftop2FS ? "quantity" : "circuit";
                        Unit.FsValues.SetCategoryValue(featureCode, GetFeatureCode(feature, featureCode));
                        Messenger.Send(new ConditionChangedMessage(_model));
                    }
                }
            }
        }

        /// <summary>
        /// True only once a selected matrix entry has a size component; on Rooftop2FS it decides
        /// whether GetFeatureCode includes the size.
        /// </summary>
        public bool ShowSize
        {
            get => _showSize;
            set
            {
                SetProperty(ref _showSize, value);
            }
        }

        /// <summary>
        /// CircuitItems is changed in place (Clear/Add) when the row changes, so a bound list sees
        /// each change. The List properties below are replaced whole and raise no notification of
        /// their own.
        /// </summary>
        public ObservableCollection<string> CircuitItems { get; set; } = new();

        public List<string> FpiItems { get; set; } = new();

        public List<string> RowItems { get; set; } = new();

        public List<string> SizeItems { get; set; } = new();

        #endregion

        #region constructors

        /// <summary>
        /// Performs no initialization; Model stays null and every list stays empty.
        /// </summary>
        public HotWaterPreheatViewModel() { }

        /// <summary>
        /// The base receives the unit and the runtime type of the model's data object.
        /// </summary>
        public HotWaterPreheatViewModel
        (
            HotWaterPreheatModel model,
            UnitBase unit
        ) : base(unit, model.Data.GetType())
        {
            Model = model;

            // Any failure is logged and swallowed. IsInitializing is cleared in finally in every
            // case, after which UpdateViewModelProps starts reacting.
            try
            {
                // These names are the keys used to index the Components dictionary of each matrix
                // entry.
                _coilCircuit = "HotWaterPreHeatCoilCircuit";
                _coilFPI = "HotWaterPreHeatCoilFPI";
                _coilRows = "HotWaterPreHeatCoilRows";
                _coilSize = "HotWaterPreHeatCoilSize";

                // Every later lookup by FeatureCode uses First, which throws when the code is
                // absent from these items; the surrounding try blocks catch that.
                var repo = RepositoryFactory.GetInstance().GetUnitRepository(null, DataService.EcatRepo);
                MatrixItems = repo.GetMatrixForFeatureString(unit.FeatureString).ToList();

                InitializeComponentData();
            }
            catch (Exception ex)
            {
                Log.Error(ex, $"[{_className}]");
            }
            finally
            {
                IsInitializing = false;
            }
        }

        #endregion

        #region overrides

        /// <summary>
        /// Builds a map from component name to the current selection and asks the matrix item for
        /// code to translate it into a feature value. On Rooftop2FS the map always holds rows,
        /// circuit and FPI (plus size when ShowSize), so both branches use that full map. Otherwise
        /// "circuit" uses circuit and FPI, and "quantity" uses rows only. Example: Rooftop, feature
        /// "quantity", SelectedRow "2" gives {HotWaterPreHeatCoilRows: "2"}, which is looked up in
        /// the quantity item. An unrecognised feature returns "".
        /// </summary>
        protected virtual string GetFeatureCode(string feature, string code)
        {
            string result = "";
            var componentDictionary = new Dictionary<string, string>();

            if (Unit.FeatureString.FsType == FeatureStringType.Rooftop2FS)
            {                
                if (ShowSize)
                {
                    componentDictionary.Add(_coilSize, SelectedSize);
                }
                componentDictionary.Add(_coilRows, SelectedRow);
                componentDictionary.Add(_coilCircuit, SelectedCircuit);
                componentDictionary.Add(_coilFPI, SelectedFpi);
            }

            switch (feature)
            {
                case "circuit":

                    if (componentDictionary.Count == 0)
                    {
                        componentDictionary.Add(_coilCircuit, SelectedCircuit);
                        componentDictionary.Add(_coilFPI, SelectedFpi);
                    }
                    // First throws InvalidOperationException when no matrix item carries the code.
                    result = MatrixItems.First(f => f.FeatureCode == code).GetFeatureValueFromComponents(componentDictionary);
                    break;

                case "quantity":

                    if (componentDictionary.Count == 0)
                    {
                        componentDictionary.Add(_coilRows, SelectedRow);
                    }
                    result = MatrixItems.First(f => f.FeatureCode == code).GetFeatureValueFromComponents(componentDictionary);
                    break;
            }

            return result;
        }

        /// <summary>
        /// Filters code A's matrix list to the entries matching the current row, returning the
        /// remaining values for each component key; SelectedRow must already be set.
        /// </summary>
        private Dictionary<string, List<string>> GetFilteredComponents()
        {
            Dictionary<string, string> componentDictionary = new() { { _coilRows, SelectedRow } };
            return _matrixListA.GetMatrixComponents(componentDictionary);
        }

        #endregion

        #region private methods        

        /// <summary>
        /// Used for the Rooftop type. The quantity, circuit and preheat-type steps run in separate
        /// try blocks, so a failure in one still lets the others load. Row must be selected before
        /// the circuit list is built, because row "1" restricts circuits.
        /// </summary>
        private void InitForFS45()
        {
            _updateFSV = false;

            try
            {
                _featureCodeA = _unit.FsValues.FsString.UnitOptions.Cat_PreHeat_Qty;
                ValidOptionsA = FeatureStringValues.GetValidOptionsDescriptionDictionary(_unit.FsValues, _featureCodeA);
                _matrixValuesA = MatrixItems.First(f => f.FeatureCode == _featureCodeA).FeatureValues;
                _matrixListA = MatrixItems.First(f => f.FeatureCode == _featureCodeA);

                // Only the counts are compared: when the matrix has more values than valid
                // options, values whose key is not a valid option are dropped so the lists offer
                // only valid choices.
                if (_matrixListA.FeatureValues.Count != ValidOptionsA.Count)
                {
                    _matrixListA.FeatureValues = _matrixListA.FeatureValues.Where(fv => ValidOptionsA.Keys.Contains(fv.FeatureValue)).ToList();
                }

                var option = _unit.FsValues.GetCategoryValue(_featureCodeA)?.Option;
                // First throws when the current option has no matrix entry, which skips RowItems
                // and leaves it empty.
                var selected = _matrixValuesA.Where(w => w.FeatureValue == option).First();
                SelectedRow = selected.Components[_coilRows];

                var components = _matrixListA.GetMatrixComponents(null);
                if (components.Keys.Contains(_coilRows))
                {
                    RowItems = components[_coilRows];
                }
            }
            catch (Exception ex)
            {
                Log.Error(ex, $"[{_className}] No matrix items");
            }

            try
            {
                _featureCodeB = _unit.FsValues.FsString.UnitOptions.Cat_PreHeat_Circuit;
                ValidOptionsB = FeatureStringValues.GetValidOptionsDescriptionDictionary(_unit.FsValues, _featureCodeB);
                _matrixValuesB = MatrixItems.First(f => f.FeatureCode == _featureCodeB).FeatureValues;
                _matrixListB = MatrixItems.First(f => f.FeatureCode == _featureCodeB);

                if (_matrixListB.FeatureValues.Count != ValidOptionsB.Count)
                {
                    _matrixListB.FeatureValues = _matrixListB.FeatureValues.Where(fv => ValidOptionsB.Keys.Contains(fv.FeatureValue)).ToList();
                }

                Dictionary<string, List<string>> components = _matrixListB.GetMatrixComponents(null);

                FpiItems = components[_coilFPI];
                // Example: with SelectedRow "1" only the "Half" circuit is offered; any other row
                // offers every circuit.
                IEnumerable<string> circuits = SelectedRow == "1" ? components[_coilCircuit].Where(x => x == "Half") : components[_coilCircuit];
                CircuitItems.Add(circuits);
                
                var option = _unit.FsValues.GetCategoryValue(_featureCodeB)?.Option;
                var selected = _matrixValuesB.Where(w => w.FeatureValue == option).First();
                // The size selection is shown only when the current entry defines a size
                // component.
                if (selected.Components.Keys.Contains(_coilSize))
                {
                    SelectedSize = selected.Components[_coilSize];
                    ShowSize = true;
                }

                SelectedFpi = selected.Components[_coilFPI];
                SelectedCircuit = selected.Components[_coilCircuit];
            }
            catch (Exception ex)
            {
                Log.Error(ex, $"[{_className}] No matrix items");
            }

            try
            {
                var featureCode = _unit.FsValues.FsString.UnitOptions.Cat_PreHeat_Type;
                var option = _unit.FsValues.GetCategoryValue(featureCode)?.Option;
                var matrixItems = MatrixItems.First(f => f.FeatureCode == featureCode).FeatureValues;
                var component = matrixItems.Where(w => w.FeatureValue == option).First();
                // The entry's flag text is parsed as a bool; text other than true/false (any case)
                // throws FormatException, which is logged and leaves AllowRunPreheatChange
                // unchanged.
                AllowRunPreheatChange = bool.Parse(component.Components[_allowPreheatWithMainHeat]);
            }
            catch (Exception ex)
            {
                Log.Error(ex, $"[{_className}]");
            }

            // Write-back is re-enabled even if any of the blocks above failed.
            _updateFSV = true;
        }

        /// <summary>
        /// Used for Rooftop2FS, where one circuit code holds rows, size, FPI and circuit together.
        /// Selections are loaded first because GetFilteredComponents filters by SelectedRow.
        /// </summary>
        private void InitForRooftop2FS()
        {
            _updateFSV = false;

            _featureCodeA = _unit.FsValues.FsString.UnitOptions.Cat_PreHeat_Circuit;

            try
            {
                ValidOptionsA = FeatureStringValues.GetValidOptionsDescriptionDictionary(_unit.FsValues, _featureCodeA);
                var option = _unit.FsValues.GetCategoryValue(_featureCodeA)?.Option;
                _matrixValuesA = MatrixItems.First(f => f.FeatureCode == _featureCodeA).FeatureValues;
                var selected = _matrixValuesA.Where(w => w.FeatureValue == option).First();
                SelectedRow = selected.Components[_coilRows];

                if (selected.Components.Keys.Contains(_coilSize))
                {
                    SelectedSize = selected.Components[_coilSize];
                    ShowSize = true;
                }

                SelectedFpi = selected.Components[_coilFPI];
                SelectedCircuit = selected.Components[_coilCircuit];
            }
            catch (Exception ex)
            {
                Log.Error(ex, $"[{_className}] No matrix items");
            }

            try
            {
                _matrixListA = MatrixItems.First(f => f.FeatureCode == _featureCodeA);

                // Same count check as the Rooftop path: surplus matrix values not among the valid
                // options are removed.
                if (_matrixListA.FeatureValues.Count != ValidOptionsA.Count)
                {
                    _matrixListA.FeatureValues = _matrixListA.FeatureValues.Where(fv => ValidOptionsA.Keys.Contains(fv.FeatureValue)).ToList();
                }

                var components = GetFilteredComponents();

                if (components.Keys.Contains(_coilRows))
                {
                    RowItems = components[_coilRows];
                }

                if (components.Keys.Contains(_coilSize))
                {
                    SizeItems = components[_coilSize];
                }

                // Circuits are appended one by one into the existing collection rather than
                // replacing it.
                components[_coilCircuit].ForEach(c => CircuitItems.Add(c));
                FpiItems = components[_coilFPI];
            }
            catch (Exception e)
            {
                Log.Error(e, $"[{_className}] No quantity matrix items");
            }

            try
            {
                var featureCode = _unit.FsValues.FsString.UnitOptions.Cat_PreHeat_Type;
                var option = _unit.FsValues.GetCategoryValue(featureCode)?.Option;
                var matrixItems = MatrixItems.First(f => f.FeatureCode == featureCode).FeatureValues;
                var component = matrixItems.Where(w => w.FeatureValue == option).First();
                AllowRunPreheatChange = bool.Parse(component.Components[_allowPreheatWithMainHeat]);
            }
            catch (Exception ex)
            {
                Log.Error(ex, $"[{_className}]");
            }

            _updateFSV = true;            
        }

        /// <summary>
        /// Feature string types other than Rooftop2FS and Rooftop get no initialization, and all
        /// lists stay empty.
        /// </summary>
        private void InitializeComponentData()
        {
            if (Unit.FsType == FeatureStringType.Rooftop2FS)
            {
                InitForRooftop2FS();
            }

            if (Unit.FsType == FeatureStringType.Rooftop)
            {
                InitForFS45();
            }
        }

        #endregion

        #region validators 

        /// <summary>
        /// Both checks delegate to ValidateOC with the matching operating-condition name.
        /// </summary>
        public Result IsGlycolPctValid() => ValidateOC(GlycolPct, OperatingConditionName.HotWaterGlycolPercent);
        public Result IsFluidTempValid() => ValidateOC(FluidTemp, OperatingConditionName.HotWaterFluidTemp);
        
        #endregion

        #region public methods        

        /// <summary>
        /// A quantity (A) change reselects the row and rebuilds the circuit list; a circuit (B)
        /// change sets size, FPI and circuit. Write-back stays off throughout, so these assignments
        /// do not change the feature string.
        /// </summary>
        private void SetComponentValuesFS45(FeatureOption option)
        {
            _updateFSV = false;

            try
            {
                if (option.Category == _featureCodeA)
                {
                    var selected = _matrixValuesA.Where(w => w.FeatureValue == option.Option).First();
                    SelectedRow = selected.Components[_coilRows];

                    Dictionary<string, List<string>> components = _matrixListB.GetMatrixComponents(null);

                    CircuitItems.Clear();
                    // Row "1" keeps only "Half" without resetting SelectedCircuit; any other row
                    // offers all circuits and selects the first one.
                    if (SelectedRow == "1")
                    {
                        CircuitItems.Add(components[_coilCircuit].Where(x => x == "Half"));
                    }
                    else
                    {
                        CircuitItems.Add(components[_coilCircuit]);
                        SelectedCircuit = CircuitItems.FirstOrDefault();
                    }                    
                }
                else if (option.Category == _featureCodeB)
                {
                    var selected = _matrixValuesB.Where(w => w.FeatureValue == option.Option).First();
                    if (selected.Components.Keys.Contains(_coilSize))
                    {
                        SelectedSize = selected.Components[_coilSize];
                        ShowSize = true;
                    }

                    SelectedFpi = selected.Components[_coilFPI];
                    SelectedCircuit = selected.Components[_coilCircuit];
                }
            }
            catch (Exception e)
            {
                Log.Error(e, $"[{_className}] Unable to update component");
            }

            _updateFSV = true;
        }

        /// <summary>
        /// An option with no matrix entry is ignored because of FirstOrDefault. The circuit list is
        /// rebuilt only when the row differs or was marked dirty by an earlier row change.
        /// </summary>
        private void SetComponentValuesRooftop2FS(FeatureOption option)
        {
            _updateFSV = false;

            try
            {
                var selected = _matrixValuesA.Where(w => w.FeatureValue == option.Option).FirstOrDefault();
                if (selected != null)
                {
                    var row = selected.Components[_coilRows];
                    //force refresh of Circuit combo if Row was changed
                    if (_rowIsDirty || !row.Equals(SelectedRow))
                    {
                        // The circuit list is filtered by the new row.
                        SelectedRow = row;
                        var components = GetFilteredComponents();
                        CircuitItems.Clear();
                        components[_coilCircuit].ForEach(c => CircuitItems.Add(c));
                        // The SelectedRow assignment above has just set the flag again, so it is
                        // cleared here after the rebuild.
                        _rowIsDirty = false;
                    }

                    if (selected.Components.Keys.Contains(_coilSize))
                    {
                        SelectedSize = selected.Components[_coilSize];
                    }

                    SelectedFpi = selected.Components[_coilFPI];
                    SelectedCircuit = selected.Components[_coilCircuit];
                }
            }
            catch (Exception e)
            {
                Log.Error(e, $"[{_className}.SetComponentValuesRooftop2FS] Unable to update component");
            }

            _updateFSV = true;
        }

        /// <summary>
        /// Ignores null options, option "0" and calls during initialization. Rooftop2FS reacts only
        /// to code A, Rooftop to A or B, and other types to nothing.
        /// </summary>
        public override void UpdateViewModelProps(FeatureOption option, FeatureStringCategory cat)
        {
            if (option != null && option.Option != "0" && IsInitializing == false)
            {
                if (_unit.FsType == FeatureStringType.Rooftop2FS && option.Category == _featureCodeA)
                {
                    SetComponentValuesRooftop2FS(option);
                }
                else if (_unit.FsType == FeatureStringType.Rooftop)
                {
                    if (option.Category == _featureCodeA || option.Category == _featureCodeB)
                    {
                        SetComponentValuesFS45(option);
                    }
                }
            }
        }

        #region error data methods

        /// <summary>
        /// Returns the error message for GlycolPct or FluidTemp and an empty string otherwise. For
        /// those two properties every query, valid or not, also sends an OCValidationMessage with
        /// Data set to the property name, so listeners see both errors and cleared states.
        /// </summary>
        public string this[string propName]
        {
            get
            {
                var result = string.Empty;
                Result val = null;
                switch (propName)
                {
                    case nameof(GlycolPct):
                        val = IsGlycolPctValid();
                        if (val.IsError) { result = val.Message; }
                        break;
                    case nameof(FluidTemp):
                        val = IsFluidTempValid();
                        if (val.IsError) { result = val.Message; }
                        break;
                }
                
                if (val != null)
                {
                    val.Data = propName;
                    var message = new OCValidationMessage(val);
                    Messenger.Send(message);
                }

                return result;
            }
        }

        /// <summary>
        /// There is no object-level error; only per-property messages are reported.
        /// </summary>
        public string Error => string.Empty;

        #endregion

        #endregion

    }
}
