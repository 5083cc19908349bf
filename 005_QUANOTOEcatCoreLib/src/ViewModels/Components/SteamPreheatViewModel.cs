/*
 * Links a steam preheat coil's choices (rows, optional size, FPI, circuit) to the unit's feature
 * string, so that changing one updates the other. The constructor loads the matrix of feature
 * values and their component values for the unit. InitializeComponentData then fills the choice
 * lists and current selections, following either the Rooftop or the Rooftop2 layout. Later, each
 * selection setter resolves the matching feature value through GetFeatureCode, writes it to
 * Unit.FsValues and sends a ConditionChangedMessage. UpdateViewModelProps does the reverse: it
 * copies an externally changed option back into the selections with _updateFSV off, so that
 * nothing is written back.
 */
using QUANOTO.Domain;
using QUANOTO.Domain.Types;
using QUANOTO.Ecat.CoreLib.AppServices;
using QUANOTO.Ecat.CoreLib.Messages;
using QUANOTO.Ecat.CoreLib.Models.Components;
using QUANOTO.FeatureStrings;
using QUANOTO.Unit.Services.Factories;
using QUANOTO.Unit.Services.Interfaces;
using QUANOTO.Unit.Services.Models;
using CommunityToolkit.Mvvm.Messaging;
using Serilog;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;

namespace QUANOTO.Ecat.CoreLib.ViewModels.Components;

/// <summary>
/// Only Pressure is validated through IDataErrorInfo; the coil selections are never reported as
/// errors.
/// </summary>
public class SteamPreheatViewModel : PerformanceComponentViewModel, IDataErrorInfo
{
    #region Fields

    /// <summary>
    /// Set whenever SelectedRow actually changes. SetComponentValuesRooftop2FS reads it to force a
    /// rebuild of the circuit list and then clears it.
    /// </summary>
    bool _rowIsDirty;
    bool _allowRunPreheatChange;
    string _selectedCircuit;
    string _selectedFpi;
    string _selectedRow;
    string _selectedSize;
    bool _showSize;
    #endregion

    #region Properties

    public bool AllowRunPreheatChange
    {
        get => _allowRunPreheatChange;

        // Turning this off also sets PreheatOn to false, which sends a ConditionChangedMessage.
        // Turning it on leaves PreheatOn as it was.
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
    /// Hides the base Model. It reads as null when _model holds anything other than a
    /// SteamPreheatModel.
    /// </summary>
    public new SteamPreheatModel Model
    {
        get { return _model as SteamPreheatModel; }
        set
        {
            SetProperty( ref _model, value);
        }
    }

    /// <summary>
    /// Writes straight into the model data. It sends the condition message and notification on
    /// every set, even when the value is unchanged.
    /// </summary>
    public bool PreheatOn
    {
        get { return Model.Data.PreheatOn; }
        set
        {
            Model.Data.PreheatOn = value;
            Messenger.Send(new ConditionChangedMessage(_model));
            OnPropertyChanged();
        }
    }

    public double Pressure
    {
        get { return Model.Data.Pressure; }
        set
        {
            // When the value is unchanged, no condition message or notification is sent, so
            // rebinding the same pressure triggers nothing.
            if (Model.Data.Pressure != value)
            {
                Model.Data.Pressure = value;
                Messenger.Send(new ConditionChangedMessage(_model));
                OnPropertyChanged();
            }
        }
    }

    public string SelectedCircuit
    {
        get => _selectedCircuit;

        set
        {
            if (SetProperty(ref _selectedCircuit, value))
            {
                // Writing to the feature string happens only while _updateFSV is on. The init and
                // update paths turn it off so that values read from the feature string are not
                // written back.
                if (_updateFSV)
                {
                    // Rooftop2 init sets _featureCodeA to Cat_PreHeat_Circuit, and Rooftop init
                    // sets _featureCodeB to it. With those codes, either branch writes to the
                    // circuit category.
                    string featureCode = _unit.FsType == FeatureStringType.Rooftop2 ?
                        _featureCodeA : _featureCodeB;
                    var option = GetFeatureCode("circuit", featureCode);
                    Unit.FsValues.SetCategoryValue(featureCode, option);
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
            if (SetProperty(ref _selectedFpi, value))
            {
                if (_updateFSV)
                {
                    string featureCode = _unit.FsType == FeatureStringType.Rooftop2 ?
                       _featureCodeA : _featureCodeB;
                    // The FPI is resolved as a "circuit" feature, because FPI and circuit are
                    // matched together within the circuit category.
                    var option = GetFeatureCode("circuit", featureCode);
                    Unit.FsValues.SetCategoryValue(featureCode, option);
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
            if (SetProperty(ref _selectedRow, value))
            {
                // This runs on every real change, including those made during init and by
                // UpdateViewModelProps, because it sits outside the _updateFSV check.
                _rowIsDirty = true;

                if(_updateFSV)
                {
                    // Under Rooftop, _featureCodeA is the quantity code. Under Rooftop2 it is the
                    // circuit code, whose options also carry a rows component.
                    var option = GetFeatureCode("quantity", _featureCodeA);
                    Unit.FsValues.SetCategoryValue(_featureCodeA, option);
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
                    string featureCode = _unit.FsType == FeatureStringType.Rooftop2 ?
                        _featureCodeA : _featureCodeB;
                    var option = GetFeatureCode("quantity", featureCode);
                    Unit.FsValues.SetCategoryValue(featureCode, option);
                    Messenger.Send(new ConditionChangedMessage(_model));
                }
            }
        }
    }

    public bool ShowSize
    {
        get => _showSize;

        set
        {
            SetProperty(ref _showSize, value);
        }
    }

    /// <summary>
    /// The circuit list is an ObservableCollection that is cleared and refilled in place when the
    /// Rooftop2 row changes. The other lists are replaced whole.
    /// </summary>
    public ObservableCollection<string> CircuitItems { get; set; } = [];

    public List<string> FpiItems { get; set; } = [];

    public List<string> RowItems { get; set; } = [];

    public List<string> SizeItems { get; set; } = [];

    #endregion

    #region Constructors

    public SteamPreheatViewModel()
    { }

    /// <summary>
    /// Data.GetType() is evaluated before the try block, so a null model throws out of the
    /// constructor rather than being logged.
    /// </summary>
    public SteamPreheatViewModel(SteamPreheatModel model, UnitBase unit) : base(unit, model.Data.GetType())
    {
        Model = model;

        try
        {
            // Component names used as keys into each matrix entry's Components and into the filter
            // dictionaries.
            _coilCircuit = "SteamPreHeatCoilCircuit";
            _coilFPI = "SteamPreHeatCoilFPI";
            _coilRows = "SteamPreHeatCoilRows";
            _coilSize = "SteamPreHeatCoilSize";

            // Starting codes only: InitForFS45 assigns both codes again, and InitForRooftop2FS
            // assigns _featureCodeA again.
            _featureCodeB = unit.FsValues.FsString.UnitOptions.Cat_PreHeat_Qty;
            _featureCodeA = unit.FsValues.FsString.UnitOptions.Cat_PreHeat_Circuit;

            // Every later lookup uses First on MatrixItems, which throws when a code is missing.
            // Each init block catches and logs that.
            var repo = RepositoryFactory.GetInstance().GetUnitRepository(null, DataService.EcatRepo);
            MatrixItems = repo.GetMatrixForFeatureString(unit.FeatureString).ToList();

            //connect component fields to ViewModel
            InitializeComponentData();

        }
        catch (Exception ex)
        {
            Log.Error(ex, "[" + _className + "]");
        }
        finally
        {
            // Cleared in finally, so UpdateViewModelProps starts reacting even when initialization
            // failed part way.
            IsInitializing = false;
        }
    }

    #endregion

    #region Member Functions
    /// <summary>
    /// Builds a map from component name to selected value, finds the matrix entry for code and asks
    /// it for the feature value that matches those components. For example, under Rooftop a row
    /// change gives {rows: SelectedRow} against the quantity code. An unknown feature name returns
    /// an empty string, and a code absent from MatrixItems throws.
    /// </summary>
    protected virtual string GetFeatureCode(string feature, string code)
    {
        string featureCode = "";
        Dictionary<string,string> features = new ();

        // Under Rooftop2 every component goes in (size only when ShowSize is on). The count is
        // then non-zero, so the switch below adds nothing, and "quantity" and "circuit" give the
        // same lookup.
        if (Unit.FeatureString.FsType == FeatureStringType.Rooftop2)
        {
            if (ShowSize)
            {
                features.Add(_coilSize, SelectedSize);
            }

            features.Add(_coilRows, SelectedRow);
            features.Add(_coilCircuit, SelectedCircuit);
            features.Add(_coilFPI, SelectedFpi);
        }

        switch (feature)
        {
            case "quantity":
                // Outside Rooftop2, a quantity value is matched on rows alone.
                if (features.Count == 0)
                {
                    features.Add(_coilRows, SelectedRow);
                }
                featureCode = MatrixItems.First(f => f.FeatureCode == code).GetFeatureValueFromComponents(features);
                break;
            case "circuit":
                // Outside Rooftop2, a circuit value is matched on FPI and circuit together.
                if (features.Count == 0)
                {
                    features.Add(_coilFPI, SelectedFpi);
                    features.Add(_coilCircuit, SelectedCircuit);
                }
                featureCode = MatrixItems.First(f => f.FeatureCode == code).GetFeatureValueFromComponents(features);
                break;
            default:
                break;
        }

        return featureCode;
    }

    /// <summary>
    /// Restricts _matrixListA to entries whose rows equal SelectedRow and returns each component's
    /// allowed values. _matrixListA and SelectedRow must be set before this is called.
    /// </summary>
    Dictionary<string,List<string>> GetFilteredComponents()
    {
        var filters = new Dictionary<string, string>
        {
            { _coilRows, SelectedRow }
        };

        return _matrixListA.GetMatrixComponents(filters);
    }

    /// <summary>
    /// Three independent try blocks set up quantity, circuit and dual-preheat. A failure in one is
    /// logged and the rest still run.
    /// </summary>
    private void InitForFS45()
    {
        //Preheat
        try
        {
            _featureCodeA = _unit.FsValues.FsString.UnitOptions.Cat_PreHeat_Qty;
            ValidOptionsA = FeatureStringValues.GetValidOptionsDescriptionDictionary(_unit.FsValues, _featureCodeA);

            _matrixListA = MatrixItems.First(f => f.FeatureCode == _featureCodeA);

            // When the counts differ, only the matrix values that are valid options for this unit
            // are kept. When the counts match, nothing is trimmed.
            if(_matrixListA.FeatureValues.Count != ValidOptionsA.Count)
            {
                _matrixListA.FeatureValues = _matrixListA.FeatureValues.Where(fv => ValidOptionsA.Keys.Contains(fv.FeatureValue)).ToList();
            }

            _matrixValuesA = MatrixItems.First(f => f.FeatureCode == _featureCodeA).FeatureValues!;
            var filterComp = _matrixListA.GetMatrixComponents();
            // Row choices come from the whole quantity matrix, without filtering by any other
            // selection.
            RowItems = filterComp[_coilRows];

            var option = _unit.FsValues.GetCategoryValue(_featureCodeA)?.Option;
            // First throws when the current option has no matrix entry. The row then stays unset,
            // and the error is logged below.
            var select = _matrixValuesA.Where(w => w.FeatureValue == option).First();
            SelectedRow = select.Components[_coilRows];
        }
        catch (Exception ex)
        {
            Log.Error(ex, "[" + _className + ".SetComponentValueFromFs] No matrix items");
        }

        //Preheat Circuit
        try
        {
            _featureCodeB = _unit.FsValues.FsString.UnitOptions.Cat_PreHeat_Circuit;
            ValidOptionsB = FeatureStringValues.GetValidOptionsDescriptionDictionary(_unit.FsValues, _featureCodeB);
            _matrixListB = MatrixItems.First(f => f.FeatureCode == _featureCodeB);

            if (_matrixListB.FeatureValues.Count != ValidOptionsB.Count)
            {
                _matrixListB.FeatureValues = _matrixListB.FeatureValues.Where(fv => ValidOptionsB.Keys.Contains(fv.FeatureValue)).ToList();
            }

            _matrixValuesB = MatrixItems.First(f => f.FeatureCode == _featureCodeB).FeatureValues!;
            
            var filterComp = _matrixListB.GetMatrixComponents();
            // A size component exists only in some circuit matrices, so SizeItems stays empty
            // otherwise.
            if (filterComp.Keys.Contains(_coilSize))
            {
                SizeItems = filterComp[_coilSize];
            }
            FpiItems = filterComp[_coilFPI];
            // Appends to CircuitItems without clearing it.
            filterComp[_coilCircuit].ForEach(c => { CircuitItems.Add(c); });
            var option = _unit.FsValues.GetCategoryValue(_featureCodeB)?.Option;
            var select = _matrixValuesB.Where(w => w.FeatureValue == option).First();
            // ShowSize turns on only when the current option has a size component.
            if (select.Components.Keys.Contains(_coilSize))
            {
                SelectedSize = select.Components[_coilSize];
                ShowSize = true;
            }
            SelectedFpi = select.Components[_coilFPI];
            SelectedCircuit = select.Components[_coilCircuit];
        }
        catch (Exception ex)
        {
            Log.Error(ex, "[" + _className + ".SetComponentValueFromFs] No matrix items");
        }

        //Allow Dual Preheat
        try
        {
            var featureCode = _unit.FsValues.FsString.UnitOptions.Cat_PreHeat_Type;
            var option = _unit.FsValues.GetCategoryValue(featureCode)?.Option;
            var select = MatrixItems.First(f => f.FeatureCode == featureCode).FeatureValues.Where(w => w.FeatureValue == option).First();
            // bool.Parse accepts only "True" or "False" in any letter case. Any other text throws
            // and is logged, leaving AllowRunPreheatChange unchanged.
            AllowRunPreheatChange = bool.Parse(select.Components[_allowPreheatWithMainHeat]);
        }
        catch (Exception ex)
        {
            Log.Error(ex, "[" + _className + "]");
        }
    }

    /// <summary>
    /// Rooftop2 uses the single circuit category for rows, size, FPI and circuit. The current
    /// selections are read first, because GetFilteredComponents then limits the lists to the
    /// selected row.
    /// </summary>
    private void InitForRooftop2FS()
    {
        // Off during init, so setting the selections neither writes to the feature string nor
        // sends condition messages.
        _updateFSV = false;

        _featureCodeA = _unit.FsValues.FsString.UnitOptions.Cat_PreHeat_Circuit;

        //Preheat
        try
        {
            ValidOptionsA = FeatureStringValues.GetValidOptionsDescriptionDictionary(_unit.FsValues, _featureCodeA);
            var option = _unit.FsValues.GetCategoryValue(_featureCodeA)?.Option;
            _matrixValuesA = MatrixItems.First(f => f.FeatureCode == _featureCodeA).FeatureValues!;
            var select = _matrixValuesA.Where(w => w.FeatureValue == option).First();
            SelectedRow = select.Components[_coilRows];

            if (select.Components.Keys.Contains(_coilSize))
            {
                SelectedSize = select.Components[_coilSize];
                ShowSize = true;
            }
            SelectedFpi = select.Components[_coilFPI];
            SelectedCircuit = select.Components[_coilCircuit];
        }
        catch (Exception ex)
        {
            Log.Error(ex, "[" + _className + ".SetComponentValueFromFs] No matrix items");
        }

        try
        {
            _matrixListA = MatrixItems.First(f => f.FeatureCode == _featureCodeA);

            if (_matrixListA.FeatureValues.Count != ValidOptionsA.Count)
            {
                _matrixListA.FeatureValues = _matrixListA.FeatureValues.Where(fv => ValidOptionsA.Keys.Contains(fv.FeatureValue)).ToList();
            }

            // Depends on SelectedRow from the block above. If that block failed, the filter runs
            // with whatever SelectedRow holds.
            var filterComp = GetFilteredComponents();

            if (filterComp.Keys.Contains(_coilRows))
            {
                RowItems = filterComp[_coilRows];
            }

            if (filterComp.Keys.Contains(_coilSize))
            {
                SizeItems = filterComp[_coilSize];
            }

            filterComp[_coilCircuit].ForEach(c => { CircuitItems.Add(c); });
            FpiItems = filterComp[_coilFPI];
        }
        catch (Exception ex)
        {
            Log.Error(ex, "[" + _className + "]");
        }

        //Allow Dual Preheat
        try
        {
            var featureCode = _unit.FsValues.FsString.UnitOptions.Cat_PreHeat_Type;
            var option = _unit.FsValues.GetCategoryValue(featureCode)?.Option;
            var select = MatrixItems.First(f => f.FeatureCode == featureCode).FeatureValues.Where(w => w.FeatureValue == option).First();
            AllowRunPreheatChange = bool.Parse(select.Components[_allowPreheatWithMainHeat]);
        }
        catch (Exception ex)
        {
            Log.Error(ex, "[" + _className + "]");
        }
        // Turned back on outside any try block. This is reached even when a block fails, because
        // each block catches its own exception.
        _updateFSV = true;
    }

    /// <summary>
    /// Only Rooftop2 and Rooftop are handled. Any other type leaves the selections null and the
    /// lists empty.
    /// </summary>
    void InitializeComponentData()
    {
        if (Unit.FsType == FeatureStringType.Rooftop2)
        {
            InitForRooftop2FS();
        }

        if (Unit.FsType == FeatureStringType.Rooftop)
        {
            InitForFS45();
        }
    }

    /// <summary>
    /// Validates Pressure as the static pressure operating condition.
    /// </summary>
    public Result IsPressureValid()
    {
        return ValidateOC(Pressure, Platform.Domain.Enum.OperatingConditionName.StaticPressure);
    }

    /// <summary>
    /// A quantity option updates only the row. Any other option is looked up in the circuit values
    /// and updates FPI, circuit and, when present, size. An option with no matrix match changes
    /// nothing, and ShowSize is never changed here.
    /// </summary>
    private void SetComponentValuesFS45(FeatureOption option)
    {
        _updateFSV = false;
        FeatureValueMatrix info = null;
        try
        {
            if (option?.Category == _featureCodeA)
            {
                info = _matrixValuesA
                    .Where(w => w.FeatureValue == option.Option)
                    .FirstOrDefault();

                if(info != null )
                {
                    SelectedRow = info.Components[_coilRows];
                }
            }
            else
            {
                info = _matrixValuesB
                   .Where(w => w.FeatureValue == option.Option)
                   .FirstOrDefault();

                if (info != null)
                {
                    SelectedFpi = info.Components[_coilFPI];
                    SelectedCircuit = info.Components[_coilCircuit];

                    if (info.Components.Keys.Contains(_coilSize))
                    {
                        SelectedSize = info.Components[_coilSize];
                    }
                }
            }
        }
        catch (Exception ex)
        {
            Log.Error(ex, "[" + _className + ".SetComponentValuesFS45] Unable to update component");
        }

        _updateFSV = true;
    }

    /// <summary>
    /// Copies the new option's components into the selections. The circuit list is rebuilt only
    /// when the row changes or was flagged dirty.
    /// </summary>
    private void SetComponentValuesRooftop2FS(FeatureOption option)
    {
        _updateFSV = false;
        try
        {
            var info = _matrixValuesA
                .Where(w => w.FeatureValue == option.Option)
                .FirstOrDefault();

            if (info != null)
            {
                var value = info.Components[_coilRows];
                // For example, if the option keeps the current row and no row change is pending,
                // CircuitItems stays as it is. If the row moves to another value, it is refilled
                // with the circuits offered for the new row.
                if(_rowIsDirty || !value.Equals(SelectedRow))
                {
                    SelectedRow = value;
                    var filterComp = GetFilteredComponents();
                    CircuitItems.Clear();
                    filterComp[_coilCircuit].ForEach(c => { CircuitItems.Add(c); });
                    _rowIsDirty = false;
                }

                if (info.Components.Keys.Contains(_coilSize))
                {
                    SelectedSize = info.Components[_coilSize];
                }
                SelectedFpi = info.Components[_coilFPI];
                SelectedCircuit = info.Components[_coilCircuit];
            }
        }
        catch (Exception ex)
        {
            Log.Error(ex, "[" + _className + ".SetComponentValuesRooftop2FS] Unable to update component");
        }

        _updateFSV = true;
    }

    /// <summary>
    /// Reacts to outside feature-string changes, ignoring them while initializing. Rooftop2 reacts
    /// only to its circuit category; other types react to both the quantity and the circuit
    /// category.
    /// </summary>
    public override void UpdateViewModelProps(FeatureOption option, FeatureStringCategory cat = null)
    {       
        if (!IsInitializing)
        {
            if (_unit.FsType == FeatureStringType.Rooftop2)
            {
                if (option?.Category == _featureCodeA)
                {
                    SetComponentValuesRooftop2FS(option);
                }
            }
            else
            {
                if (option?.Category == _featureCodeA || option?.Category == _featureCodeB)
                {
                    SetComponentValuesFS45(option);
                }
            }
        }
    }
    #endregion

    #region IDataErrorInfo

    /// <summary>
    /// Only "Pressure" is checked. Every other name returns an empty string and sends nothing.
    /// </summary>
    public string this[string propName]
    {
        get
        {
            string propMessage = string.Empty;
            Result result = null;
            if (propName == "Pressure")
            {
                result = IsPressureValid();
                if (result.IsError)
                {
                    propMessage = result.Message;
                }
            }

            if(result != null)
            {
                result.Data = propName;
                // Sent on every Pressure query, valid or not, with Data set to the property name,
                // so listeners see both outcomes.
                Messenger.Send(new OCValidationMessage(result));
            }

            return propMessage;
        }
    }

    /// <summary>
    /// Always empty: errors are reported per property only, through the indexer.
    /// </summary>
    public string Error => string.Empty;

    #endregion
}
