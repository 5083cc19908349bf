/*
 * Presents a steam heat coil as four selectable parts (circuit, FPI, rows and size) that are kept
 * in step with two categories of the unit's feature string, and validates its pressure. The
 * constructor loads the matrix items for the unit's feature string, trims them to the currently
 * valid options, fills the item lists and then selects the parts that match the current feature
 * string values. Each matrix entry maps one category option to a set of part values. A selection
 * change is turned back into an option through GetFeatureCode and written to the unit, while an
 * external option change is turned into selections through SetComponentValues. The _updateFSV flag
 * is cleared during these inbound updates, so setting the selections does not write back to the
 * feature string.
 */
using QUANOTO.Domain.Types;
using QUANOTO.Ecat.CoreLib.AppServices;
using QUANOTO.Ecat.CoreLib.Messages;
using QUANOTO.Ecat.CoreLib.Models.Components;
using QUANOTO.Ecat.Types;
using QUANOTO.FeatureStrings;
using QUANOTO.Platform.Domain.Enum;
using QUANOTO.Unit.Services.Factories;
using QUANOTO.Unit.Services.Models;
using CommunityToolkit.Mvvm.Messaging;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace QUANOTO.Ecat.CoreLib.ViewModels.Components
{
    /// <summary>
    /// Implements IDataErrorInfo so a bound view can ask for the pressure error, and each such
    /// query also broadcasts the validation result.
    /// </summary>
    public class SteamHeatViewModel : PerformanceComponentViewModel, IDataErrorInfo
    {
        /// <summary>
        /// constructor
        /// </summary>
        public SteamHeatViewModel() { }

        /// <summary>
        /// constructor
        /// </summary>
        /// <param name="model"></param>
        /// <param name="unit"></param>
        public SteamHeatViewModel(SteamHeatModel model, UnitBase unit) : base(unit, model.Data.GetType())
        {
            // Assigned first because Pressure and the selection setters read and send through
            // Model.
            Model = model;

            // Keys naming the coil parts inside each matrix entry's Components dictionary and in
            // the lists GetMatrixComponents returns; circuit and FPI belong to the _featureCodeA
            // category, rows and size to the _featureCodeB category.
            _coilCircuit = "SteamHeatCoilCircuit";
            _coilFPI = "SteamHeatCoilFPI";
            _coilRows = "SteamHeatCoilRows";
            _coilSize = "SteamHeatCoilSize";

            try
            {
                // The two feature string categories this view model owns; UpdateViewModelProps
                // reacts only to options in these.
                _featureCodeA = unit.FsValues.FsString.UnitOptions.Cat_Heat_Circuit;
                _featureCodeB = unit.FsValues.FsString.UnitOptions.Cat_Heat_Qty;

                var repo = RepositoryFactory.GetInstance().GetUnitRepository(null, DataService.EcatRepo);
                MatrixItems = repo.GetMatrixForFeatureString(unit.FeatureString).ToList();

                // Dictionaries keyed by the option values currently valid for each category, used
                // by SetItemLists to drop matrix entries for options that are not allowed.
                ValidOptionsA = FeatureStringValues.GetValidOptionsDescriptionDictionary(unit.FsValues, _featureCodeA);
                ValidOptionsB = FeatureStringValues.GetValidOptionsDescriptionDictionary(unit.FsValues, _featureCodeB);

                // SetItemLists runs first so its filtering of the matrix entries happens before
                // SetComponentValueFromFs caches them in _matrixValuesA and _matrixValuesB.
                SetItemLists();
                SetComponentValueFromFs();
            }
            catch (Exception ex)
            {
                // Any failure while loading is logged, and the view model keeps whatever lists and
                // selections were set before it.
                Serilog.Log.Error(ex, "[" + _className + "]");
            }
            finally
            {
                // Cleared in finally so UpdateViewModelProps starts reacting to external changes
                // even when loading failed.
                IsInitializing = false;
            }
        }

        #region PROPERTIES

        /// <summary>
        /// model
        /// </summary>
        public new SteamHeatModel Model
        {
            // Returns null when the stored model is not a SteamHeatModel.
            get { return _model is SteamHeatModel ? (SteamHeatModel)_model : null; }
            set { SetProperty(ref _model, value); }
        }
        /// <summary>
        /// pressure
        /// </summary>
        public double Pressure
        {
            get { return Model.Data.Pressure; }
            set
            {
                // Writes straight through to the model data, and raises no notification when the
                // value is unchanged.
                if (Model.Data.Pressure != value)
                {
                    Model.Data.Pressure = value;
                    OnPropertyChanged(nameof(Pressure));
                }
            }
        }

        /// <summary>
        /// selected circuit
        /// </summary>
        public string SelectedCircuit
        {
            get { return _selectedCircuit; }
            set
            {
                // SetProperty returns false for an unchanged value, so re-selecting the same item
                // neither writes the feature string nor sends a message.
                if (SetProperty(ref _selectedCircuit, value))
                {
                    // False while selections are being filled from the feature string, which keeps
                    // an inbound change from being written back to the unit.
                    if (_updateFSV)
                    {
                        // Rebuilds the circuit category's option from the current FPI and circuit
                        // pair, stores it on the unit, then tells listeners the conditions
                        // changed.
                        Unit.FsValues.SetCategoryValue(_featureCodeA, GetFeatureCode("circuit"), true, true);
                        Messenger.Send(new ConditionChangedMessage(_model));
                    }
                }
            }
        }
        /// <summary>
        /// selected fpi
        /// </summary>
        public string SelectedFpi
        {
            get { return _selectedFpi; }
            set
            {
                if (SetProperty(ref _selectedFpi, value))
                {
                    if (_updateFSV)
                    {
                        // FPI and circuit share one category, so an FPI change recomputes the same
                        // circuit option as SelectedCircuit does.
                        Unit.FsValues.SetCategoryValue(_featureCodeA, GetFeatureCode("circuit"), true, true);
                        Messenger.Send(new ConditionChangedMessage(_model));
                    }
                }
            }
        }
        /// <summary>
        /// selected row
        /// </summary>
        public string SelectedRow
        {
            get { return _selectedRow; }
            set
            {
                if (SetProperty(ref _selectedRow, value))
                {
                    if (_updateFSV)
                    {
                        // Rows and size together select the option of the quantity category.
                        Unit.FsValues.SetCategoryValue(_featureCodeB, GetFeatureCode("quantity"), true, true);
                        Messenger.Send(new ConditionChangedMessage(_model));
                    }
                }
            }
        }
        /// <summary>
        /// selected size
        /// </summary>
        public string SelectedSize
        {
            get { return _selectedSize; }
            set
            {
                if (SetProperty(ref _selectedSize, value))
                {
                    if (_updateFSV)
                    {
                        Unit.FsValues.SetCategoryValue(_featureCodeB, GetFeatureCode("quantity"), true, true);
                        Messenger.Send(new ConditionChangedMessage(_model));
                    }
                }
            }
        }
        /// <summary>
        /// list of valid circuits
        /// </summary>
        public List<string> CircuitItems { get; set; } = new List<string>();
        /// <summary>
        /// list of valid fpi
        /// </summary>
        public List<string> FpiItems { get; set; } = new List<string>();
        /// <summary>
        /// item list for rows
        /// </summary>
        public List<string> RowItems { get; set; } = new List<string>();
        /// <summary>
        /// item list for size
        /// </summary>
        public List<string> SizeItems { get; set; } = new List<string>();
        /// <summary>
        /// show size
        /// </summary>
        public bool ShowSize
        {
            // Set by SetItemLists; true only when the quantity matrix offers at least one size.
            get { return _showSize; }
            set { SetProperty(ref _showSize, value); }
        }

        #endregion // PROPERTIES

        #region DATA-VALIDATION

        /// <summary>
        /// is pressure valid
        /// </summary>
        /// <returns></returns>
        public Result IsPressureValid()
        {
            // The result carries the error state and message that the indexer reads.
            return ValidateOC(Pressure, OperatingConditionName.Pressure);
        }

        #endregion // DATA-VALIDATION
        #region HELPERS

        /// <summary>
        /// update view model based on external changes
        /// </summary>
        /// <param name="option"></param>
        /// <param name="cat"></param>
        public override void UpdateViewModelProps(FeatureOption? option = null, FeatureStringCategory? cat = null)
        {
            // Ignores notifications while the constructor is still loading, since the selections
            // are set there directly from the feature string.
            if (!IsInitializing)
            {
                // The option's category is looked for as a substring of both codes joined, e.g.
                // codes X1 and Y2 give X1Y2; SetComponentValues then compares the category to each
                // code exactly.
                var allCategories = $"{_featureCodeA}{_featureCodeB}";
                if (option != null)
                {
                    if (allCategories.Contains(option?.Category))
                    {
                        SetComponentValues(option);
                    }
                }
            }
        }

        /// <summary>
        /// get the matrix feature code 
        /// </summary>
        /// <param name="feature"></param>
        /// <returns></returns>
        protected virtual string GetFeatureCode(string feature)
        {
            // Returns an empty string for any feature name other than circuit or quantity.
            var fc = "";
            var components = new Dictionary<string, string>();
            switch (feature)
            {
                case "circuit":
                    components.Add(_coilFPI, SelectedFpi);
                    components.Add(_coilCircuit, SelectedCircuit);
                    // Finds the matrix for the category and asks it for the option whose
                    // components match the pair; First throws InvalidOperationException if no
                    // matrix item has that code.
                    fc = MatrixItems.First(f => f.FeatureCode == _featureCodeA).GetFeatureValueFromComponents(components);
                    break;
                case "quantity":
                    // Size is optional: when no size is selected, only the rows are matched.
                    if (SelectedSize != null)
                    {
                        components.Add(_coilSize, SelectedSize);
                    }
                    components.Add(_coilRows, SelectedRow);
                    fc = MatrixItems.First(f => f.FeatureCode == _featureCodeB).GetFeatureValueFromComponents(components);
                    break;
            }

            return fc;
        }


        /// <summary>
        /// set the component properties from the featuestring
        /// </summary>
        private void SetComponentValueFromFs()
        {
            // Suppresses write-back so the four setters below only update the view.
            _updateFSV = false;
            try
            {
                var option = _unit.FsValues.GetCategoryValue(_featureCodeA)?.Option;
                _matrixValuesA = MatrixItems.First(f => f.FeatureCode == _featureCodeA)!.FeatureValues;
                // First throws when the feature string's option has no matrix entry; the catch
                // then logs it and the remaining selections are left as they were.
                var matrixObj = _matrixValuesA.Where(w => w.FeatureValue == option).First();
                // Each entry's Components maps a part key to its value, so one option fixes both
                // FPI and circuit.
                SelectedFpi = matrixObj.Components[_coilFPI];
                SelectedCircuit = matrixObj.Components[_coilCircuit];

                option = _unit.FsValues.GetCategoryValue(_featureCodeB)?.Option;
                _matrixValuesB = MatrixItems.First(f => f.FeatureCode == _featureCodeB)!.FeatureValues;
                matrixObj = _matrixValuesB.Where(w => w.FeatureValue == option).First();
                SelectedRow = matrixObj.Components[_coilRows];
                SelectedSize = matrixObj.Components[_coilSize];
            }
            catch (Exception ex)
            {
                Serilog.Log.Error(ex, $"[{_className}.SetComponentValueFromFs] Missing or invalid matrix items");
            }
            // Restored after the catch so later user selections write to the feature string again.
            _updateFSV = true;
        }
        /// <summary>
        /// set the component values based on the property passed
        /// </summary>
        private void SetComponentValues(FeatureOption? option)
        {
            _updateFSV = false;
            try
            {


                FeatureValueMatrix? matrixObj = null;
                // Uses the lists cached by SetComponentValueFromFs; an option with no matching
                // entry leaves the selections unchanged.
                if (option.Category.Equals(_featureCodeA))
                {
                    matrixObj = _matrixValuesA.Where(w => w.FeatureValue == option.Option).FirstOrDefault();
                    if (matrixObj != null)
                    {
                        SelectedFpi = matrixObj.Components[_coilFPI];
                        SelectedCircuit = matrixObj.Components[_coilCircuit];
                    }
                }

                // Checked independently of the circuit branch, so each category is handled only by
                // its own code.
                if (option.Category.Equals(_featureCodeB))
                {
                    matrixObj = _matrixValuesB.Where(w => w.FeatureValue == option.Option).FirstOrDefault();
                    if (matrixObj != null)
                    {
                        SelectedRow = matrixObj.Components[_coilRows];
                        SelectedSize = matrixObj.Components[_coilSize];
                    }
                }
            }
            catch (Exception ex)
            {
                Serilog.Log.Error(ex, $"[{_className}.SetComponentValues] Unable to update component");
            }
            finally
            {
                // Restored in finally so a failed update does not leave write-back disabled.
                _updateFSV = true;
            }
        }
        /// <summary>
        /// set the lists for displaying items
        /// </summary>
        private void SetItemLists()
        {
            try
            {
                var matrix = MatrixItems.First(f => f.FeatureCode == _featureCodeA);
                // A count mismatch means the matrix lists options that are not in the valid set;
                // the filter replaces FeatureValues on the matrix item with only the valid
                // entries.
                if (matrix.FeatureValues.Count != ValidOptionsA.Count)
                {
                    matrix.FeatureValues = matrix.FeatureValues.Where(fv => ValidOptionsA.Keys.Contains(fv.FeatureValue)).ToList();
                }

                // GetMatrixComponents yields, per part key, the list of values offered across the
                // entries.
                var components = matrix.GetMatrixComponents();
                CircuitItems = components[_coilCircuit];
                FpiItems = components[_coilFPI];

                matrix = MatrixItems.First(f => f.FeatureCode == _featureCodeB);
                if (matrix.FeatureValues.Count != ValidOptionsB.Count)
                {
                    matrix.FeatureValues = matrix.FeatureValues.Where(fv => ValidOptionsB.Keys.Contains(fv.FeatureValue)).ToList();
                }

                components = matrix.GetMatrixComponents();
                RowItems = components[_coilRows];
                // A quantity matrix may have no size part; SizeItems then stays empty and ShowSize
                // becomes false.
                if (components.Keys.Contains(_coilSize))
                {
                    SizeItems = components[_coilSize];
                }

                ShowSize = SizeItems.Count > 0;
            }
            catch (Exception ex)
            {
                Serilog.Log.Error(ex, $"[{_className}.SetItemLists] invalid matrix data");
            }
        }
        #endregion // HELPERS

        #region IDATAERROR IMPLEMENTATION

        /// <summary>
        /// data error index
        /// </summary>
        /// <param name="propName"></param>
        /// <returns></returns>
        public string this[string propName]
        {
            get
            {
                // Only Pressure is validated; other names return an empty string and send no
                // message.
                string result = string.Empty;
                Result? vResult = null;

                if (propName == "Pressure")
                {
                    vResult = IsPressureValid();
                    if (vResult.IsError)
                    {
                        result = vResult.Message;
                    }
                }
                // A result is sent whether or not it is an error, so listeners also learn when
                // pressure becomes valid; Data tags it with the property name.
                if (vResult != null)
                {
                    vResult.Data = propName;
                    var message = new OCValidationMessage(vResult);
                    Messenger.Send(message);
                }
                return result;
            }
        }

        public string Error
        {
            // Always empty, since errors are reported per property through the indexer.
            get { return string.Empty; }
        }

        #endregion // IDATAERROR IMPLEMENTATION
        #region MEMBERS

        /// <summary>
        /// Backing fields for the selected part values, each holding one value from the matching
        /// item list or null until set.
        /// </summary>
        private string _selectedCircuit;
        private string _selectedFpi;
        private string _selectedRow;
        private string _selectedSize;
        private bool _showSize;

        #endregion // MEMBERS
    }
}
