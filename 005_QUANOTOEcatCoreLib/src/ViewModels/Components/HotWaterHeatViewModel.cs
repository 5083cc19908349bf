/*
 * Backs an editor for a hot water heating coil. The fluid conditions (glycol percentage, fluid
 * temperature and flow) are written straight into the model's data. The FPI, circuit, row and size
 * picks are mapped through a feature matrix to options of two feature string categories. The
 * constructor loads the matrix and the valid options, fills the pick lists and then selects
 * components from the unit's current feature string. A user's pick then becomes a feature code
 * through GetFeatureCode, while UpdateViewModelProps runs the reverse path when a category option
 * changes elsewhere. The _updateFSV flag is cleared while the view model sets selections itself,
 * so those sets are not written back.
 */
using QUANOTO.Domain.Extension;
using QUANOTO.Domain.Types;
using QUANOTO.Ecat.CoreLib.AppServices;
using QUANOTO.Ecat.CoreLib.Messages;
using QUANOTO.Ecat.CoreLib.Models.Components;
using QUANOTO.Ecat.Domain;
using QUANOTO.FeatureStrings;
using QUANOTO.Platform.Domain.Enum;
using QUANOTO.Unit.Services.Factories;
using QUANOTO.Unit.Services.Models;
using CommunityToolkit.Mvvm.Messaging;
using Serilog;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;

namespace QUANOTO.Ecat.CoreLib.ViewModels.Components
{
    /// <summary>
    /// Implements IDataErrorInfo so the view can ask, property by property, for operating-condition
    /// errors through the indexer.
    /// </summary>
    public class HotWaterHeatViewModel : PerformanceComponentViewModel, IDataErrorInfo
    {
        #region Fields

        /// <summary>
        /// Cached fluid-type flag. The getter refreshes it from the model on every read, so
        /// SetProperty compares against the model's real state.
        /// </summary>
        private bool _isGlycol;

        /// <summary>
        /// Current component selections. FPI and circuit together map to _featureCodeA, and row and
        /// size together map to _featureCodeB.
        /// </summary>
        private string _selectedCircuit, _selectedFpi, _selectedRow, _selectedSize;
        private bool _showSize, _showRows;

        #endregion Fields


        #region Properties

        /// <summary>
        /// Assigning a model calls UpdateViewModelProps with no option, which changes nothing by
        /// itself. The other properties read the model through this cast.
        /// </summary>
        public HotWaterHeatModel Model
        {
            get { return _model as HotWaterHeatModel; }
            set
            {
                if (SetProperty(ref _model, value))
                {
                    UpdateViewModelProps();
                }
            }
        }

        public double GlycolPct
        {
            get { return Model.Data.GlycolPercent; }
            set
            {
                // Comparing with the stored value first means a binding that writes back the same
                // number sends no ConditionChangedMessage.
                if (Model.Data?.GlycolPercent != value)
                {
                    Model.Data.GlycolPercent = value;
                    Messenger.Send(new ConditionChangedMessage(_model));
                    OnPropertyChanged();
                }
            }
        }

        public double FluidTemp
        {
            get { return Model.Data.FluidTemp; }
            set
            {
                if (Model?.Data?.FluidTemp != value)
                {
                    Model.Data.FluidTemp = value;
                    Messenger.Send(new ConditionChangedMessage(_model));
                    OnPropertyChanged();
                }
            }
        }

        public double GPM
        {
            // Rounded for display only, so a stored 12.3456 shows as 12.35. The setter compares
            // the unrounded value, so writing back the shown 12.35 replaces 12.3456 and sends a
            // message.
            get { return Math.Round(Model.Data.Gpm, 2); }
            set
            {
                if (Model?.Data?.Gpm != value)
                {
                    Model.Data.Gpm = value;
                    Messenger.Send(new ConditionChangedMessage(_model));
                    OnPropertyChanged();
                }
            }
        }

        public bool IsGlycol
        {
            get { return _isGlycol = Model.Data.FluidType == FluidType.PropyleneGlycol_Water; }
            set
            {
                // Only two fluid types are used: true selects propylene glycol and water, and
                // false selects plain water.
                if (SetProperty(ref _isGlycol, value))
                {
                    if (_isGlycol)
                        Model.Data.FluidType = FluidType.PropyleneGlycol_Water;
                    else
                        Model.Data.FluidType = FluidType.Water;
                    Messenger.Send(new ConditionChangedMessage(_model));
                }
            }
        }


        /// <summary>
        /// An ObservableCollection because ReloadCircuitItems clears and refills it in place. The
        /// other lists are only replaced as whole lists during setup.
        /// </summary>
        public ObservableCollection<string> CircuitItems { get; set; } = new();

        public List<string> FpiItems { get; set; } = new();

        public string SelectedCircuit
        {
            get { return _selectedCircuit; }
            set
            {
                // Writes to the feature string only while _updateFSV is set, which means user
                // picks. Selections made by SetComponentValueFromFs or SetComponentValues skip
                // this branch.
                if (SetProperty(ref _selectedCircuit, value) && _updateFSV)
                {
                    // The circuit category option depends on both the FPI and circuit selections,
                    // so a change to either one recomputes it.
                    this.Unit.FsValues.SetCategoryValue(_featureCodeA, GetFeatureCode("circuit"), true, true);
                    Messenger.Send(new ConditionChangedMessage(_model));
                }
            }
        }

        public string SelectedFpi
        {
            get { return _selectedFpi; }
            set
            {
                if (SetProperty(ref _selectedFpi, value) && _updateFSV)
                {
                    // Writes the same category as SelectedCircuit, because
                    // GetFeatureCode("circuit") combines both values.
                    this.Unit.FsValues.SetCategoryValue(_featureCodeA, GetFeatureCode("circuit"), true, true);
                    Messenger.Send(new ConditionChangedMessage(_model));
                }
            }
        }


        public List<string> RowItems { get; set; } = new();
        public string SelectedRow
        {
            get { return _selectedRow; }
            set
            {
                if (SetProperty(ref _selectedRow, value) && _updateFSV)
                {
                    // Row and size together pick the quantity category option, so either one
                    // recomputes it.
                    this.Unit.FsValues.SetCategoryValue(_featureCodeB, GetFeatureCode("quantity"), true, true);
                    Messenger.Send(new ConditionChangedMessage(_model));
                }
            }
        }

        public List<string> SizeItems { get; set; } = new();

        public string SelectedSize
        {
            get { return _selectedSize; }
            set
            {
                if (SetProperty(ref _selectedSize, value) && _updateFSV)
                {
                    this.Unit.FsValues.SetCategoryValue(_featureCodeB, GetFeatureCode("quantity"), true, true);
                    Messenger.Send(new ConditionChangedMessage(_model));
                }
            }
        }

        /// <summary>
        /// Set by SetItemLists only when the matrix has size entries other than "-1".
        /// </summary>
        public bool ShowSize
        {
            get { return _showSize; }
            set { SetProperty(ref _showSize, value); }
        }

        public bool ShowRows
        {
            get { return _showRows; }
            set { SetProperty(ref _showRows, value); }
        }

        #endregion Properties


        #region Constructors

        public HotWaterHeatViewModel() { }
        /// <summary>
        /// The component names and the two category codes must be assigned before the try block,
        /// because SetItemLists and SetComponentValueFromFs read them.
        /// </summary>
        public HotWaterHeatViewModel(HotWaterHeatModel model, UnitBase unit)
            : base(unit, model.Data.GetType())
        {
            Model = model;

            _coilCircuit = "HotWaterCoilCircuit";
            _coilFPI = "HotWaterCoilFPI";
            _coilRows = "HotWaterCoilRows";
            _coilSize = "HotWaterCoilSize";
            _featureCodeA = unit.FsValues.FsString.UnitOptions.Cat_Heat_Circuit;
            _featureCodeB = unit.FsValues.FsString.UnitOptions.Cat_Heat_Qty;

            try
            {
                var _unitRepo = RepositoryFactory.GetInstance().GetUnitRepository(null, DataService.EcatRepo);

                // Each matrix row's FeatureCode names a category, and its FeatureValues map each
                // option to its component values.
                MatrixItems = _unitRepo.GetMatrixForFeatureString(unit.FeatureString).ToList();
                ValidOptionsA = FeatureStringValues.GetValidOptionsDescriptionDictionary(unit.FsValues, _featureCodeA);
                ValidOptionsB = FeatureStringValues.GetValidOptionsDescriptionDictionary(unit.FsValues, _featureCodeB);

                // The pick lists are built before the selections are read from the feature string.
                SetItemLists();
                SetComponentValueFromFs();
            }
            finally
            {
                // IsInitializing is cleared even if loading throws. From then on
                // UpdateViewModelProps reacts to option changes, but the exception still leaves
                // the constructor.
                IsInitializing = false;
            }
        }
        #endregion Constructors

        #region Methods

        /// <summary>
        /// Builds a map from component name to selected value and asks that category's matrix row
        /// for the option whose components match. "circuit" uses FPI and circuit, "quantity" uses
        /// rows plus size when one is chosen, and any other key returns an empty string. First
        /// throws if the matrix has no row for the category.
        /// </summary>
        protected virtual string GetFeatureCode(string feature)
        {
            string code = "";

            Dictionary<string, string> l = new Dictionary<string, string>();
            switch (feature)
            {
                case "quantity":
                    // Size is optional. When it is null, only the row selection goes into the
                    // lookup.
                    if (SelectedSize != null)
                        l.Add(_coilSize, SelectedSize);

                    l.Add(_coilRows, SelectedRow);
                    code = MatrixItems.First(f => f.FeatureCode == _featureCodeB).GetFeatureValueFromComponents(l);
                    break;

                case "circuit":
                    l.Add(_coilFPI, SelectedFpi);
                    l.Add(_coilCircuit, SelectedCircuit);
                    code = MatrixItems.First(f => f.FeatureCode == _featureCodeA).GetFeatureValueFromComponents(l);
                    break;
                default:
                    break;
            }

            return code;
        }

        /// <summary>
        /// Checks the GlycolPct against operating condition limits.
        /// </summary>
        /// <returns>the validation result</returns>
        public Result IsGlycolPctValid() { return ValidateOC(GlycolPct, OperatingConditionName.SupplyGlycol); }

        /// <summary>
        /// Checks the FluidTemp against operating condition limits.
        /// </summary>
        /// <returns>the validation result</returns>
        public Result IsFluidTempValid() { return ValidateOC(FluidTemp, OperatingConditionName.EnteringFluidTemp); }

        /// <summary>
        /// Rebuilds the circuit list. It re-reads the matrix and the valid circuit options from the
        /// unit's current feature string, drops matrix values that are not valid options, and
        /// refills the list.
        /// </summary>
        private void ReloadCircuitItems()
        {
            var unitRepo = RepositoryFactory.GetInstance().GetUnitRepository(null, DataService.EcatRepo);
            MatrixItems = unitRepo.GetMatrixForFeatureString(Unit.FeatureString).ToList();
            ValidOptionsA = FeatureStringValues.GetValidOptionsDescriptionDictionary(Unit.FsValues, _featureCodeA);

            _matrixListA = MatrixItems.First(f => f.FeatureCode == _featureCodeA);
            // Filtering is skipped when the counts match, on the assumption that equal counts mean
            // every matrix value is valid.
            if (_matrixListA.FeatureValues.Count != ValidOptionsA.Count)
                _matrixListA.FeatureValues = _matrixListA.FeatureValues.Where(
                    fv => ValidOptionsA.Keys.Contains(fv.FeatureValue)).ToList();

            var cl = _matrixListA.GetMatrixComponents();

            // Keeps the old selection when it is still offered. Otherwise it takes the first
            // entry, or null if the list is empty.
            var prevVal = SelectedCircuit;
            CircuitItems.Clear();
            CircuitItems.Add(cl[_coilCircuit]);

            SelectedCircuit = CircuitItems.FirstOrDefault(x => x == prevVal);
            if (SelectedCircuit == null)
                SelectedCircuit = CircuitItems.FirstOrDefault();
        }

        /// <summary>
        /// Reads the current option of both categories from the feature string and sets the
        /// matching component selections, with _updateFSV off so the setters do not write back.
        /// First throws when a row or option is missing. The error is then logged, the later
        /// selections are skipped, and _updateFSV is restored after the catch.
        /// </summary>
        private void SetComponentValueFromFs()
        {
            _updateFSV = false;
            try
            {
                var opt = _unit.FsValues.GetCategoryValue(_featureCodeA)?.Option;
                _matrixValuesA = MatrixItems.First(f => f.FeatureCode == _featureCodeA).FeatureValues;
                // The option's matrix entry holds one value per component name, and these are read
                // here by key.
                var mf = _matrixValuesA.Where(w => w.FeatureValue == opt).First();
                SelectedFpi = mf.Components[_coilFPI];
                SelectedCircuit = mf.Components[_coilCircuit];

                opt = _unit.FsValues.GetCategoryValue(_featureCodeB)?.Option;
                _matrixValuesB = MatrixItems.First(f => f.FeatureCode == _featureCodeB).FeatureValues;
                mf = _matrixValuesB.Where(w => w.FeatureValue == opt).First();
                SelectedRow = mf.Components[_coilRows];
                // Size is only set when the quantity entry has a size component.
                if (mf.Components.ContainsKey(_coilSize))
                {
                    SelectedSize = mf.Components[_coilSize];
                }
            }
            catch (Exception e)
            {
                Log.Error(e, $"[{_className}.SetComponentValueFromFs] No circuit matrix items");
            }
            _updateFSV = true;
        }

        /// <summary>
        /// Applies an option change made elsewhere to the selections, for category A or B only. It
        /// looks the option up in the value lists stored by SetComponentValueFromFs and leaves the
        /// selections unchanged when the option has no entry. _updateFSV stays off throughout and
        /// is restored in finally.
        /// </summary>
        private void SetComponentValues(FeatureOption option)
        {
            _updateFSV = false;
            try
            {
                FeatureValueMatrix mf = null;

                if (option.Category.Equals(_featureCodeA))
                {
                    mf = _matrixValuesA.Where(w => w.FeatureValue == option.Option).FirstOrDefault();
                    if (mf != null)
                    {
                        SelectedFpi = mf.Components[_coilFPI];
                        SelectedCircuit = mf.Components[_coilCircuit];
                    }
                }
                if (option.Category.Equals(_featureCodeB))
                {
                    mf = _matrixValuesB.Where(w => w.FeatureValue == option.Option).FirstOrDefault();
                    if (mf != null)
                    {
                        SelectedRow = mf.Components[_coilRows];
                        // The circuit list is rebuilt after a quantity change while _updateFSV is
                        // still off, so restoring the circuit selection there does not write
                        // category A.
                        ReloadCircuitItems();
                        if (mf.Components.ContainsKey(_coilSize))
                        {
                            SelectedSize = mf.Components[_coilSize];
                        }
                    }
                }
            }
            catch (Exception e)
            {
                Log.Error(e, $"[{_className}.SetComponentValues] Unable to update component");
            }
            finally
            {
                _updateFSV = true;
            }
        }

        /// <summary>
        /// Fills the pick lists from the matrix rows of both categories, after dropping values that
        /// are not valid options. Any failure, such as a missing row or component key, is logged
        /// and leaves the remaining lists as they were.
        /// </summary>
        private void SetItemLists()
        {
            try
            {
                _matrixListA = MatrixItems.First(f => f.FeatureCode == _featureCodeA);
                if (_matrixListA.FeatureValues.Count != ValidOptionsA.Count)
                    _matrixListA.FeatureValues = _matrixListA.FeatureValues.Where(
                        fv => ValidOptionsA.Keys.Contains(fv.FeatureValue)).ToList();

                var cl = _matrixListA.GetMatrixComponents();
                CircuitItems.Add(cl[_coilCircuit]);
                FpiItems = cl[_coilFPI];

                _matrixListB = MatrixItems.First(f => f.FeatureCode == _featureCodeB);
                if (_matrixListB.FeatureValues.Count != ValidOptionsB.Count)
                    _matrixListB.FeatureValues = _matrixListB.FeatureValues.Where(
                        fv => ValidOptionsB.Keys.Contains(fv.FeatureValue)).ToList();

                cl = _matrixListB.GetMatrixComponents();
                // Row and size components are optional here. A missing key leaves that list empty
                // and its Show flag false.
                if (cl.Keys.Contains(_coilRows))
                {
                    RowItems = cl[_coilRows];
                    // "-1" entries are removed from the list before it is shown, and ShowRows is
                    // true only if any entries remain.
                    RowItems.RemoveAll(r => r == "-1");
                    ShowRows = RowItems.Any();
                }

                if (cl.Keys.Contains(_coilSize))
                {
                    SizeItems = cl[_coilSize];
                    SizeItems.RemoveAll(r => r == "-1");
                    ShowSize = SizeItems.Any();
                }
            }
            catch (Exception e)
            {
                Log.Error(e, $"[{_className}.SetItemLists] missing or invalid matrix data");
            }
        }

        /// <summary>
        /// Reacts only after construction and only to a non-null option in one of the two
        /// categories. Called with no option, as the Model setter does, it does nothing.
        /// </summary>
        public override void UpdateViewModelProps(FeatureOption option = null, FeatureStringCategory cat = null)
        {
            if (!IsInitializing)
            {
                // Category membership is tested as a substring of the two codes joined into one
                // string.
                var featCats = _featureCodeA + _featureCodeB;
                if (option != null)
                {
                    if (featCats.Contains(option?.Category))
                    {
                        SetComponentValues(option);
                    }
                }
            }
        }

        #region Overrides

        /// <summary>
        /// Returns the operating-condition error message for GlycolPct or FluidTemp when its check
        /// fails. It returns an empty string otherwise and for any other property name.
        /// </summary>
        public string this[string propName]
        {
            get
            {
                string retValue = string.Empty;
                Result valEval = null;
                switch (propName)
                {
                    case "GlycolPct":
                        valEval = IsGlycolPctValid();
                        if (valEval.IsError)
                            retValue = valEval.Message;
                        break;

                    case "FluidTemp":
                        valEval = IsFluidTempValid();
                        if (valEval.IsError)
                            retValue = valEval.Message;
                        break;
                }

                //Send WarningMessages
                if (valEval != null)
                {
                    // For the two checked properties, an OCValidationMessage is sent on every
                    // query, error or not, tagged with the property name in Data.
                    valEval.Data = propName;
                    var validationMessage = new OCValidationMessage(valEval);

                    Messenger.Send(validationMessage);
                }
                return retValue;
            }
        }

        /// <summary>
        /// The object-level error is always empty, so errors are only reported per property.
        /// </summary>
        public string Error { get { return string.Empty; } }

        #endregion Overrides

        #endregion Methods
    }
}
