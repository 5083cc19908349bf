/*
 * Links a waterside economizer's coil selections and fluid conditions to the unit's feature
 * string. The constructor loads the feature-code matrix for the unit's feature string, plus the
 * unit's valid options for codes F1D (FPI and circuit) and F1A (rows), then fills the combo lists,
 * the selections and the mode. A selection the user changes is turned back into a feature value
 * through the matrix and written to Unit.FsValues. An option changed elsewhere arrives through
 * UpdateViewModelProps and is mapped back onto the selections with _updateFSV off, so nothing
 * echoes. Fluid setters write Model.Data and send ConditionChangedMessage, and the indexer
 * validates them.
 */
using QUANOTO.Domain.Types;
using QUANOTO.Ecat.CoreLib.AppServices;
using QUANOTO.Ecat.CoreLib.Messages;
using QUANOTO.Ecat.CoreLib.Models.Components;
using QUANOTO.FeatureStrings;
using QUANOTO.Platform.Domain;
using QUANOTO.Platform.Domain.Enum;
using QUANOTO.Unit.Services.Factories;
using QUANOTO.Unit.Services.Interfaces;
using QUANOTO.Unit.Services.Models;
using CommunityToolkit.Mvvm.Messaging;
using Serilog;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Linq;
using System.Runtime.CompilerServices;

namespace QUANOTO.Ecat.CoreLib.ViewModels.Components;

public class WatersideEconomizerViewModel : PerformanceComponentViewModel, IDataErrorInfo
{
    #region Private Fields
    /// <summary>
    /// Assigned nowhere in this class; when null it adds nothing to the category string built in
    /// UpdateViewModelProps.
    /// </summary>
    protected string _featureCodeC;
    protected List<FeatureValueMatrix> _matrixValuesC;
    protected FeatureCodeMatrix _matrixListC;

    private bool _isGlycol;
    /// <summary>
    /// The three selections hold matrix component values, not feature-string options;
    /// GetFeatureCode turns them back into options.
    /// </summary>
    private string _selectedCircuit;
    private string _selectedRow;
    private string _selectedFpi;
    private WatersideEconomizerOperationMode _selectedMode;
    #endregion

    #region Public Properties
    public Dictionary<string, string> ValidOptionsC { get; set; }

    public WatersideEconomizerModel Model
    {
        get => _model as WatersideEconomizerModel;
        set => SetProperty(ref _model, value);

    }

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
            if (Model.Data.FluidTemp != value)
            {
                Model.Data.FluidTemp = value;
                Messenger.Send(new ConditionChangedMessage(_model));
                OnPropertyChanged(nameof(FluidTemp));
            }
        }
    }

    public double GPM
    {
        get => Math.Round(Model.Data.Gpm, 2);
        set
        {
            if (Model.Data.Gpm != value)
            {
                Model.Data.Gpm = value;
                Messenger.Send(new ConditionChangedMessage(_model));
                OnPropertyChanged(nameof(GPM));
            }
        }
    }

    public bool IsGlycol
    {
        get => _isGlycol = (Model.Data.FluidType == FluidType.PropyleneGlycol_Water);
        set
        {
            if (SetProperty(ref _isGlycol, value))
            {
                if (_isGlycol)
                {
                    Model.Data.FluidType = FluidType.PropyleneGlycol_Water;
                }
                else
                {
                    Model.Data.FluidType = FluidType.Water;
                }
                Messenger.Send(new ConditionChangedMessage(_model));
            }
        }
    }

    public string SelectedCircuit
    {
        get => _selectedCircuit;
        set
        {
            // _updateFSV is false while selections are synced from the feature string, so those
            // assignments neither write back into Unit.FsValues nor send a message.
            if (SetProperty(ref _selectedCircuit, value) && _updateFSV)
            {
                var code = _featureCodeA;
                // The F1D value depends on both FPI and circuit, so GetFeatureCode looks it up
                // with both current selections.
                var option = this.GetFeatureCode("circuit");
                Unit.FsValues.SetCategoryValue(code, option, true, true);
                Messenger.Send(new ConditionChangedMessage(_model));
            }
        }
    }

    public string SelectedRow
    {
        get => _selectedRow;
        set
        {
            if (SetProperty(ref _selectedRow, value) && _updateFSV)
            {
                var code = _featureCodeB;
                // The row selection lives in the separate F1A code, so it is looked up and written
                // independently of the F1D selections.
                var option = this.GetFeatureCode("quantity");
                Unit.FsValues.SetCategoryValue(code, option, true, true);
                Messenger.Send(new ConditionChangedMessage(_model));
            }
        }
    }

    public string SelectedFpi
    {
        get => _selectedFpi;
        set
        {
            if (SetProperty(ref _selectedFpi, value) && _updateFSV)
            {
                var code = _featureCodeA;
                // Only the FPI component is passed to the F1D lookup here, while the circuit
                // setter passes both.
                var option = this.GetFeatureCode("fpi");
                Unit.FsValues.SetCategoryValue(code, option, true, true);
                Messenger.Send(new ConditionChangedMessage(_model));
            }
        }
    }

    public WatersideEconomizerOperationMode SelectedMode
    {
        get => _selectedMode;
        set
        {
            if (SetProperty(ref _selectedMode, value))
            {
                // Mode is kept in Model.Data only; it has no feature-string code, so Unit.FsValues
                // is not touched.
                Model.Data.OperatingMode = value;
                Messenger.Send(new ConditionChangedMessage(_model));
            }
        }
    }

    public List<string> CircuitItems { get; set; } = [];
    public List<string> FpiItems { get; set; } = [];
    public List<string> RowItems { get; set; } = [];
    public List<WatersideEconomizerOperationMode> ModeItems { get; set; } = [];
    #endregion

    #region Constructors
    public WatersideEconomizerViewModel() { }

    /// <summary>
    /// The base call reads model.Data before this body runs, so a null model throws before any
    /// field is set.
    /// </summary>
    public WatersideEconomizerViewModel(WatersideEconomizerModel model, UnitBase unit) : base(unit, model.Data.GetType())
    {
        Model = model;
        // Component names and feature codes must match the keys in the repository matrix, since
        // GetFeatureCode, SetItemLists and both sync methods index by them.
        _coilCircuit = "WatersideEconomizerCoilCircuit";
        _coilFPI = "WatersideEconomizerCoilFPI";
        _coilRows = "WatersideEconomizerCoilRows";
        _featureCodeA = "F1D";
        _featureCodeB = "F1A";

        // finally clears IsInitializing even when the repository or matrix calls throw, while the
        // exception still leaves the constructor.
        try
        {
            IUnitRepository repo = RepositoryFactory.GetInstance().GetUnitRepository(null, DataService.EcatRepo);
            MatrixItems = repo.GetMatrixForFeatureString(unit.FeatureString).ToList();

            // Keys of these dictionaries are feature values; SetItemLists uses them to trim the
            // matrix to the options valid for this unit.
            ValidOptionsA = FeatureStringValues.GetValidOptionsDescriptionDictionary(unit.FsValues, _featureCodeA);
            ValidOptionsB = FeatureStringValues.GetValidOptionsDescriptionDictionary(unit.FsValues, _featureCodeB);

            InitializeComponentData();
        }
        finally
        {
            IsInitializing = false;
        }
    }
    #endregion

    #region Private Methods

    /// <summary>
    /// Builds a component-name-to-value map from the current selections and asks the matching
    /// matrix entry for its feature value. For example, "circuit" with SelectedFpi "10" and
    /// SelectedCircuit "A" sends both pairs to the F1D entry. An unknown feature name returns an
    /// empty string, and First throws if the feature code is absent from MatrixItems.
    /// </summary>
    private string GetFeatureCode(string feature)
    {
        var result = string.Empty;

        var components = new Dictionary<string, string>();

        switch (feature)
        {
            case "quantity":
                components.Add(_coilRows, SelectedRow);
                result = MatrixItems.First(f => f.FeatureCode == _featureCodeB).GetFeatureValueFromComponents(components);
                break;
            case "circuit":
                components.Add(_coilFPI, SelectedFpi);
                components.Add(_coilCircuit, SelectedCircuit);
                result = MatrixItems.First(f => f.FeatureCode == _featureCodeA).GetFeatureValueFromComponents(components);
                break;
            case "fpi":
                components.Add(_coilFPI, SelectedFpi);
                result = MatrixItems.First(f => f.FeatureCode == _featureCodeA).GetFeatureValueFromComponents(components);
                break;
        }

        return result;
    }

    /// <summary>
    /// Order matters: the item lists trim the matrix first, the selections are then read from the
    /// feature string against that trimmed matrix, and the mode is set last.
    /// </summary>
    private void InitializeComponentData()
    {
        SetItemLists();
        SetComponentValueFromFs();
        SetInitialValues();
    }

    private void SetInitialValues()
    {
        // Goes through the setter; if the unit's mode equals the field's default enum value,
        // SetProperty sees no change and Model.Data is not written.
        SelectedMode = Unit.OCCooling.WatersideEconomizerOperatingMode;
    }
    #endregion

    #region Public Methods

    /// <summary>
    /// Each check validates the value the view sees against the named operating condition through
    /// ValidateOC; GPM is checked after rounding to two decimals.
    /// </summary>
    public Result IsFluidTempValid()
    {
        return ValidateOC(FluidTemp, OperatingConditionName.WatersideEconomizerReturnFluidTemp);
    }

    public Result IsGlycolPctValid()
    {
        return ValidateOC(GlycolPct, OperatingConditionName.WatersideEconomizerGlycolPercent);
    }

    public Result IsGPMValid()
    {
        return ValidateOC(GPM, OperatingConditionName.WatersideEconomizerFluidFlow);
    }

    /// <summary>
    /// Reads the current F1D and F1A options from the feature string and selects the matrix
    /// components they map to, with _updateFSV off so the setters do not write back. A missing
    /// option makes First throw, and the error is logged with the remaining selections left as they
    /// were; a failure on F1D also skips the row. _updateFSV is restored after the catch in either
    /// case.
    /// </summary>
    private void SetComponentValueFromFs()
    {
        _updateFSV = false;

        try
        {
            var option = _unit.FsValues.GetCategoryValue(_featureCodeA)?.Option;

            // Caches the F1D value list for SetComponentValues, which searches it without going
            // back to MatrixItems.
            _matrixValuesA = MatrixItems.First(f => f.FeatureCode == _featureCodeA).FeatureValues;

            var weSegment = _matrixValuesA.Where(w => w.FeatureValue == option).First();

            // set from feature string
            SelectedFpi = weSegment.Components[_coilFPI];
            SelectedCircuit = weSegment.Components[_coilCircuit];

            option = _unit.FsValues.GetCategoryValue(_featureCodeB)?.Option;
            _matrixValuesB = MatrixItems.First(f => f.FeatureCode == _featureCodeB).FeatureValues;

            weSegment = _matrixValuesB.Where(w => w.FeatureValue == option).First();
            SelectedRow = weSegment.Components[_coilRows];
        }
        catch (Exception ex)
        {
            Log.Error(ex, $"[{_className}.SetComponentValueFromFs] Error getting matrix values");
        }

        _updateFSV = true;
    }

    /// <summary>
    /// Maps a feature option changed elsewhere back onto the selections, again with _updateFSV off.
    /// FirstOrDefault tolerates an unknown option, but SelectedFpi or SelectedRow then becomes
    /// null.
    /// </summary>
    private void SetComponentValues(FeatureOption option)
    {
        _updateFSV = false;

        try
        {
            FeatureValueMatrix weSegment = null;
            if (option.Category.Equals(_featureCodeA))
            {
                weSegment = _matrixValuesA.Where(w => w.FeatureValue == option.Option).FirstOrDefault();
                SelectedFpi = weSegment?.Components[_coilFPI];

                // The circuit is taken only when the matched value carries a circuit component;
                // otherwise SelectedCircuit keeps its previous value.
                if (weSegment?.Components.ContainsKey(_coilCircuit) == true)
                {
                    SelectedCircuit = weSegment?.Components[_coilCircuit];
                }
            }

            if (option.Category.Equals(_featureCodeB))
            {
                weSegment = _matrixValuesB.Where(w => w.FeatureValue == option.Option).FirstOrDefault();
                SelectedRow = weSegment?.Components[_coilRows];
            }
        }
        catch (Exception ex)
        {
            Log.Error(ex, $"[{_className}.SetComponentValues] Unable to update component");
        }

        _updateFSV = true;
    }

    private void SetItemLists()
    {
        ModeItems.AddRange(Enum.GetValues(typeof(WatersideEconomizerOperationMode)).Cast<WatersideEconomizerOperationMode>());

        // set combo box items
        try
        {
            var featureCode = MatrixItems.First(f => f.FeatureCode == _featureCodeA);
            // When the matrix holds a different number of values than the unit's valid options,
            // the shared matrix entry itself is trimmed, so later lookups see only valid options.
            // For example, 6 F1D values with 4 valid keys leaves those 4.
            if (featureCode.FeatureValues.Count != ValidOptionsA.Count)
            {
                featureCode.FeatureValues = featureCode.FeatureValues.Where(fv => ValidOptionsA.Keys.Contains(fv.FeatureValue)).ToList();
            }

            // Each component name maps to its list of values, and these lists replace the empty
            // ones set at declaration.
            var components = featureCode.GetMatrixComponents();
            FpiItems = components[_coilFPI];
            CircuitItems = components[_coilCircuit];

            featureCode = MatrixItems.First(f => f.FeatureCode == _featureCodeB);

            if (featureCode.FeatureValues.Count != ValidOptionsB.Count)
            {
                featureCode.FeatureValues = featureCode.FeatureValues.Where(fv => ValidOptionsB.Keys.Contains(fv.FeatureValue)).ToList();
            }

            components = featureCode.GetMatrixComponents();
            RowItems = components[_coilRows];
        }
        catch (Exception ex)
        {
            Log.Error(ex, $"[{_className}.SetItemLists] No matrix items");
        }
    }

    /// <summary>
    /// Ignored during construction. Otherwise, when the changed option's category occurs in the
    /// joined codes "F1DF1A", the selections are resynced; for example, category "F1A" matches and
    /// updates SelectedRow.
    /// </summary>
    public override void UpdateViewModelProps(FeatureOption option = null, FeatureStringCategory cat = null)
    {
        if (!IsInitializing)
        {
            var categories = _featureCodeA + _featureCodeB + _featureCodeC;
            if(option != null)
            {
                if (categories.Contains(option?.Category))
                {
                    SetComponentValues(option);
                }
            }
        }
    }
    #endregion

    #region Interface Implementation
    // IDataErrorInfo
    public string this[string propName]
    {
        [DebuggerStepThrough]
        get
        {
            // For GlycolPct, FluidTemp and GPM the indexer runs the matching check and returns its
            // message on error, or an empty string otherwise. Each checked result, passing or
            // failing, is stamped with the property name and broadcast as an OCValidationMessage.
            // Other names return empty and send no message.
            string error = string.Empty;
            Result result = null;

            switch (propName)
            {
                case "GlycolPct":
                    result = IsGlycolPctValid();
                    if (result.IsError)
                        error = result.Message;
                    break;
                case "FluidTemp":
                    result = IsFluidTempValid();
                    if (result.IsError)
                        error = result.Message;
                    break;
                case "GPM":
                    result = IsGPMValid();
                    if (result.IsError)
                    {
                        error = result.Message;
                    }
                    break;
            }
            if (result is not null)
            {
                result.Data = propName;
                var msg = new OCValidationMessage(result);
                Messenger.Send(msg);
            }
            return error;


        }
    }

    /// <summary>
    /// The object-level error is always empty; only per-property errors come from the indexer.
    /// </summary>
    public string Error { get { return string.Empty; } }
    #endregion

}
