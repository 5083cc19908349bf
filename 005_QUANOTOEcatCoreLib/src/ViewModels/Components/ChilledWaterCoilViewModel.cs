/*
 * Edits the operating conditions and coil selections of a chilled water coil, and keeps them in
 * step with the unit's feature string. The operating-condition setters write straight into
 * Model.Data and broadcast a ConditionChangedMessage. The circuit, FPI, row and size selections
 * are mapped through feature-code matrices loaded in the constructor. A selection setter turns the
 * current selections into a feature value with GetFeatureCode and writes it to the matching
 * category, while SetComponentValueFromFs and SetComponentValues work the other way, from the
 * feature string to the selections. The shared _updateFSV flag is cleared during those reverse
 * updates, so assigning a selection then does not write back into the feature string.
 */
using System.ComponentModel;
using QUANOTO.Domain;
using QUANOTO.Domain.Types;
using QUANOTO.Ecat.CoreLib.AppServices;
using QUANOTO.Ecat.CoreLib.Interfaces;
using QUANOTO.Ecat.CoreLib.Messages;
using QUANOTO.Ecat.CoreLib.Models.Components;
using QUANOTO.Ecat.Domain;
using QUANOTO.FeatureStrings;
using QUANOTO.Platform.Calculation;
using QUANOTO.Platform.Domain.Enum;
using QUANOTO.Unit.Services.Factories;
using QUANOTO.Unit.Services.Models;
using CommunityToolkit.Mvvm.Messaging;

namespace QUANOTO.Ecat.CoreLib.ViewModels.Components;

public class ChilledWaterCoilViewModel : PerformanceComponentViewModel, IDataErrorInfo
{
    #region Private Fields

    //FS Values
    protected string _featureCodeC;
    /// <summary>
    /// Cached FeatureValues of the category C matrix. SetComponentValueFromFs fills it and
    /// SetComponentValues reads it; it stays null unless the generation test sends
    /// SetComponentValueFromFs into category C.
    /// </summary>
    protected List<FeatureValueMatrix>? _matrixValuesC;
    protected FeatureCodeMatrix _matrixListC;

    #endregion Private Fields

    #region Public Properties

    /// <summary>
    /// Descriptions of the options currently valid for category C, keyed by feature value.
    /// SetItemLists uses the keys to trim the category C matrix.
    /// </summary>
    public Dictionary<string, string>? ValidOptionsC { get; set; }

    //Model
    public ChilledWaterCoilModel? Model
    {
        // Yields null when _model does not hold a ChilledWaterCoilModel.
        get => _model as ChilledWaterCoilModel;
        set => SetProperty(ref _model, value);
    }

    //Operating Conditions
    public double GlycolPct
    {
        get => Model.Data.GlycolPercent;
        set
        {
            // Only a real change is stored and broadcast, so rebinding the same value sends no
            // ConditionChangedMessage.
            if(Model.Data.GlycolPercent != value)
            {
                Model.Data.GlycolPercent = value;
                Messenger.Send(new ConditionChangedMessage(_model));
                OnPropertyChanged();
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
                OnPropertyChanged();
            }
                
        }
    }

    public double GPM
    {
        // The shown value is rounded to two decimals, but the setter compares against the
        // unrounded model value. With 10.126 stored, the view shows 10.13; writing 10.13 back
        // counts as a change and replaces the model value.
        get => Math.Round(Model.Data.Gpm,2);
        set
        {
            if(Model.Data.Gpm != value)
            {
                Model.Data.Gpm = value;
                Messenger.Send(new ConditionChangedMessage(_model));
                OnPropertyChanged();
            }
        }
    }

    private bool _isGlycol;
    public bool IsGlycol
    {
        get
        {
            // The backing field is refreshed from the model's fluid type on every read, so
            // SetProperty in the setter compares against the model state as of the last read.
            _isGlycol = Model.Data.FluidType == FluidType.PropyleneGlycol_Water;
            return _isGlycol;
        }
        set
        {
            // True maps to propylene glycol/water and false to plain water. The message goes out
            // only when the flag actually changes.
            if (SetProperty(ref _isGlycol, value))
            {
                if(_isGlycol)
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

    private bool _showSize;
    public bool ShowSize { get => _showSize; set => SetProperty(ref _showSize, value); }

    private string _selectedCircuit;
    public string SelectedCircuit
    {
        get => _selectedCircuit;
        set
        {
            if (SetProperty(ref _selectedCircuit, value))
            {
                // _updateFSV is false while selections are being loaded from the feature string,
                // which stops this assignment from writing back.
                if(_updateFSV)
                {
                    // For generations found in "H3V3", the circuit resolves on its own against
                    // category C. Otherwise it is combined with FPI in category A, and
                    // GetFeatureCode("circuit") picks the matching matrix.
                    string featureCode = "H3V3".Contains(Unit.FeatureString.Gen)
                    ? _featureCodeC : _featureCodeA;

                    Unit.FsValues.SetCategoryValue(featureCode, GetFeatureCode("circuit"), true, true);
                    Messenger.Send(new ConditionChangedMessage(_model));
                }
                
            }
                
        }
    }

    private string _selectedRow;
    public string SelectedRow
    {
        get => _selectedRow;
        set
        {
            if (SetProperty(ref _selectedRow, value))
            {
                if (_updateFSV)
                {
                    
                    // Rows, plus size when it is shown, resolve together to one value of category
                    // B.
                    Unit.FsValues.SetCategoryValue(_featureCodeB, GetFeatureCode("quantity"), true, true);
                    Messenger.Send(new ConditionChangedMessage(_model));
                }

            }
                
        }
    }

    private string _selectedFpi;
    public string SelectedFpi
    {
        get => _selectedFpi;
        set
        {
            if (SetProperty(ref _selectedFpi, value))
            {
                if (_updateFSV)
                {
                    // Outside the "H3V3" generations, the category A value is resolved from FPI
                    // and circuit together. The "circuit" lookup is used there so that both are
                    // kept in the one value.
                    string tag = "H3V3".Contains(Unit.FeatureString.Gen) ? "fpi" : "circuit";

                    Unit.FsValues.SetCategoryValue(_featureCodeA, GetFeatureCode(tag), true, true);
                    Messenger.Send(new ConditionChangedMessage(_model));
                }
                    
            }
                
        }
    }

    private string _selectedSize;
    public string SelectedSize
    {
        get => _selectedSize;
        set
        {
            if (SetProperty(ref _selectedSize, value))
            {
                if(_updateFSV)
                {
                    // Size shares category B with rows, so a size change resolves the combined
                    // row/size value again.
                    string qty = GetFeatureCode("quantity");
                    Unit.FsValues.SetCategoryValue(_featureCodeB,qty, true, true);
                    Messenger.Send(new ConditionChangedMessage(_model));
                }
                    
            }  
        }
    }

    //Items
    public List<string> CircuitItems { get; set; } = new();
    public List<string> FpiItems { get; set; } = new();
    public List<string> RowItems { get; set; } = new();
    public List<string> SizeItems {  get; set; } = new();

    #endregion Public Properties

    #region Constructors

    public ChilledWaterCoilViewModel() { }

    /// <summary>
    /// Order matters: the component key names and feature codes must be set before the matrices and
    /// valid-option dictionaries are loaded, and InitializeComponentData needs both. IsInitializing
    /// is cleared in finally, so UpdateViewModelProps starts responding even if loading throws.
    /// </summary>
    public ChilledWaterCoilViewModel(ChilledWaterCoilModel model, UnitBase unit) : base(unit, model.Data.GetType())
    {
        #region Initialize

        Model = model;
        _coilCircuit = "CoolingCoilCircuit";
        _coilFPI = "CoolingCoilFPI";
        _coilRows = "CoolingCoilRows";
        _coilSize = "CoolingCoilSize";

        //Feature Values
        _featureCodeA = unit.FsValues.FsString.UnitOptions.Cat_Cooling_Staging;
        _featureCodeB = unit.FsValues.FsString.UnitOptions.Cat_ChilledWaterCoil;
        // Category C is "A3" only for generations found in "H3V3"; otherwise it is an empty code,
        // and the same generation test skips the category C lookups.
        _featureCodeC = "H3V3".Contains(unit.FeatureString.Gen) ? "A3" : "";
        try
        {
            var repo = RepositoryFactory.GetInstance().GetUnitRepository(null,DataService.EcatRepo);

            MatrixItems = repo.GetMatrixForFeatureString(unit.FeatureString).ToList();
            ValidOptionsA = FeatureStringValues.GetValidOptionsDescriptionDictionary(unit.FsValues, _featureCodeA);
            ValidOptionsB = FeatureStringValues.GetValidOptionsDescriptionDictionary(unit.FsValues, _featureCodeB);
            ValidOptionsC = FeatureStringValues.GetValidOptionsDescriptionDictionary(unit.FsValues, _featureCodeC);

            InitializeComponentData();
        }
        finally
        {
            IsInitializing = false;
        }
        #endregion

    }

    #endregion Constructors

    #region Private Methods

    /// <summary>
    /// Builds a dictionary from component name to current selection and asks the category's matrix
    /// for the feature value whose components match it. "quantity" uses rows, plus size when
    /// ShowSize is set, against category B. "circuit" uses circuit alone against C for "H3V3"
    /// generations, and FPI plus circuit against A otherwise. "fpi" uses FPI against A. Any other
    /// key returns an empty string, and First throws if the category has no matrix.
    /// </summary>
    private string GetFeatureCode(string feature)
    {
        string featureValue = "";

        Dictionary<string, string> dic = new();
        switch (feature)
        {
            case "quantity":
                if (ShowSize)
                {
                    dic.Add(_coilSize, SelectedSize);
                }
                dic.Add(_coilRows, SelectedRow);
                featureValue = MatrixItems.First(f => f.FeatureCode == _featureCodeB).GetFeatureValueFromComponents(dic);
                break;
            case "circuit":
                if ("H3V3".Contains(Unit.FeatureString.Gen))
                {
                    dic.Add(_coilCircuit, SelectedCircuit);
                    featureValue = MatrixItems.First(f => f.FeatureCode == _featureCodeC).GetFeatureValueFromComponents(dic);
                }
                else
                {
                    dic.Add(_coilFPI, SelectedFpi);
                    dic.Add(_coilCircuit, SelectedCircuit);
                    featureValue = MatrixItems.First(f => f.FeatureCode == _featureCodeA).GetFeatureValueFromComponents(dic);
                }
                break;
            case "fpi":
                dic.Add(_coilFPI, SelectedFpi);
                featureValue = MatrixItems.First(f => f.FeatureCode == _featureCodeA).GetFeatureValueFromComponents(dic);
                break;
        }

        return featureValue;
    }
    /// <summary>
    /// SetItemLists must run first: it trims the matrices to the valid options and sets ShowSize,
    /// and SetComponentValueFromFs relies on both.
    /// </summary>
    private void InitializeComponentData()
    {
        SetItemLists();
        SetComponentValueFromFs();
    }

    /// <summary>
    /// Each of these three validators passes the current property value to ValidateOC under its
    /// operating-condition name; the indexer below calls them.
    /// </summary>
    public Result IsFluidTempValid()
    {
        
        return ValidateOC(FluidTemp, OperatingConditionName.EntFluidTemp);
    }

    public Result IsGlycolPctValid()
    {
        return ValidateOC(GlycolPct, OperatingConditionName.GlycolPct);
    }

    public Result IsGPMValid()
    {
        return ValidateOC(GPM, OperatingConditionName.SystemGpm);
    }

    /// <summary>
    /// Reads the current option of each category, finds its matrix entry and assigns the selections
    /// from that entry's components. For "H3V3" generations the circuit is taken from the category
    /// C entry; otherwise it comes from the same category A entry that gave the FPI. Each matrix's
    /// FeatureValues are cached in _matrixValuesA/B/C for SetComponentValues. If an option has no
    /// matching entry, First throws, the error is logged, and the later selections keep their
    /// previous values.
    /// </summary>
    private void SetComponentValueFromFs()
    {
        _updateFSV = false;
        try
        {
            string option = _unit.FsValues.GetCategoryValue(_featureCodeA)?.Option;
            _matrixValuesA = MatrixItems.First(f => f.FeatureCode == _featureCodeA).FeatureValues;

            var result = _matrixValuesA?.Where(w => w.FeatureValue == option).First();
            SelectedFpi = result.Components[_coilFPI];
            
            if ("H3V3".Contains(Unit.FeatureString.Gen))
            {
                option = _unit.FsValues.GetCategoryValue(_featureCodeC)?.Option;
                _matrixValuesC = MatrixItems.First(f => f.FeatureCode == _featureCodeC).FeatureValues;
                result = _matrixValuesC?.Where(w => w.FeatureValue == option).First();
            }

            SelectedCircuit = result.Components[_coilCircuit];

            option = _unit.FsValues.GetCategoryValue(_featureCodeB)?.Option;
            _matrixValuesB = MatrixItems.First(f => f.FeatureCode == _featureCodeB).FeatureValues;
            result = _matrixValuesB?.Where(w => w.FeatureValue == option).First();
            SelectedRow = result.Components[_coilRows];

            if (ShowSize)
            {
                SelectedSize = result.Components[_coilSize];
            }
        }
        catch (Exception e)
        {
            Serilog.Log.Error(e,$"[{_className}.SetComponentValueFromFs] Error getting matrix values");
        }

        // Re-enabled after the catch, so the selection setters write to the feature string again.
        _updateFSV = true;

    }

    /// <summary>
    /// Applies one changed feature-string option to the selections, using the matrix values cached
    /// by SetComponentValueFromFs. The category tests are independent, so the option is matched
    /// against A, B and C in turn. Any exception is logged, and finally restores _updateFSV so that
    /// later user edits are written again.
    /// </summary>
    private void SetComponentValues(FeatureOption option)
    {

        _updateFSV = false;

        try
        {
            if (option.Category.Equals(_featureCodeA))
            {
                FeatureValueMatrix? result = _matrixValuesA?.Where(w => w.FeatureValue == option.Option).FirstOrDefault();
                SelectedFpi = result?.Components[_coilFPI];
                // Category A entries do not always carry a circuit component, so the circuit is
                // changed only when the key is present; category C is handled the same way below.
                if (result.Components.ContainsKey(_coilCircuit))
                {
                    SelectedCircuit = result?.Components[_coilCircuit];
                }
                
            }

            if (option.Category.Equals(_featureCodeB))
            {
                FeatureValueMatrix? result = _matrixValuesB?.Where(w => w.FeatureValue == option.Option).FirstOrDefault();
                SelectedRow = result.Components[_coilRows];

                if (ShowSize)
                {
                    SelectedSize = result.Components[_coilSize];
                }
            }

            if (option.Category.Equals(_featureCodeC))
            {
                FeatureValueMatrix? result = _matrixValuesC?.Where(w => w.FeatureValue == option.Option).FirstOrDefault();
                if (result.Components.ContainsKey(_coilCircuit))
                {
                    SelectedCircuit = result?.Components[_coilCircuit];
                }
            }



        }
        catch (Exception e)
        {
            Serilog.Log.Error(e, $"[{_className}.SetComponentValues] Unable to update component");
            
        }
        finally
        {
            _updateFSV = true;
        }
    }

    /// <summary>
    /// Fills the selectable item lists from the component values of each category matrix. When a
    /// matrix holds a different number of values than its valid-option dictionary, it is cut down
    /// to the values whose feature value is a key there. This replaces FeatureValues on the matrix
    /// object held in MatrixItems, so later lookups see the trimmed list. For example, six matrix
    /// values against four valid keys leave only the four valid ones. Failures are logged, and the
    /// remaining lists stay as they were.
    /// </summary>
    private void SetItemLists()
    {
        
        try
        {
            FeatureCodeMatrix matrix = MatrixItems.First(f => f.FeatureCode == _featureCodeA);
            if (matrix.FeatureValues.Count != ValidOptionsA.Count)
                {
                    matrix.FeatureValues = matrix.FeatureValues
                    .Where(fv => ValidOptionsA.Keys.Contains(fv.FeatureValue)).ToList();
                }
            var result = matrix.GetMatrixComponents();
            FpiItems = result[_coilFPI];

            if ("H3V3".Contains(Unit.FeatureString.Gen))
            {
                matrix = MatrixItems.First(f => f.FeatureCode == _featureCodeC);
                if (matrix.FeatureValues.Count != ValidOptionsC.Count)
                {
                    matrix.FeatureValues = matrix.FeatureValues
                    .Where(fv => ValidOptionsC.Keys.Contains(fv.FeatureValue)).ToList();
                }
                result = matrix.GetMatrixComponents();
            }
            // result holds the category C components for "H3V3" generations and the category A
            // components otherwise.
            CircuitItems = result[_coilCircuit];

            matrix = MatrixItems.First(f => f.FeatureCode == _featureCodeB);
            if (matrix.FeatureValues.Count != ValidOptionsB.Count)
            {
                matrix.FeatureValues = matrix.FeatureValues
                    .Where(fv => ValidOptionsB.Keys.Contains(fv.FeatureValue)).ToList();
            }
            result = matrix.GetMatrixComponents();
            RowItems = result[_coilRows];

            // Size is offered only when category B's components include a size key; this is the
            // only place that turns ShowSize on.
            if (result.ContainsKey(_coilSize))
            {
                SizeItems = result[_coilSize];
                ShowSize = true;
            }

        }
        catch (Exception e)
        {
            Serilog.Log.Error(e, $"[{_className}.SetItemLists] No matrix items");
        }
    }

    /// <summary>
    /// Does nothing during construction or when the option is null. Otherwise the option is passed
    /// on when its category appears as a substring of the three feature codes joined together.
    /// </summary>
    public override void UpdateViewModelProps(FeatureOption option = null, FeatureStringCategory cat = null)
    {
        if (!IsInitializing)
        {
            string featureCodeIds = _featureCodeA + _featureCodeB + _featureCodeC;
            if (option != null)
            {
                if (featureCodeIds.Contains(option?.Category))
                {
                    SetComponentValues(option);
                }
            }
        }
    }
    #endregion Private Methods

    #region IDataErrorInfo members

    /// <summary>
    /// IDataErrorInfo lookup: returns the validation message for GlycolPct, FluidTemp or GPM when
    /// the value is invalid, and an empty string otherwise. For those three names an
    /// OCValidationMessage carrying the property name is sent on every lookup, valid or not. Other
    /// names return empty and send nothing.
    /// </summary>
    public string this[string propName]
    {
        get
        {
            Result result = null;
            string errorString = string.Empty;

            switch (propName)
            {
                case "GlycolPct":
                    result = IsGlycolPctValid();
                    if(result.IsError) errorString = result.Message;
                    break;

                case "FluidTemp":
                     result = IsFluidTempValid();
                    if (result.IsError) errorString = result.Message;
                    break;

                case "GPM":
                    result = IsGPMValid();
                    if (result.IsError) errorString = result.Message;
                    break;
            }

            if (result is not null)
            {
                result.Data = propName;
                OCValidationMessage message = new OCValidationMessage(result);
                Messenger.Send<OCValidationMessage>(message);
            }

            return errorString;
        }
    }

    public string Error
    {
        // The object-level error is always empty; only per-property messages are reported.
        get { return string.Empty; }
    }
    #endregion
}
