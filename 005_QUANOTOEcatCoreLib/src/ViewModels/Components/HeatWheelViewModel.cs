/*
 * Presents a unit's energy recovery (heat wheel) choices as drop-down lists and keeps them in step
 * with the unit's feature string. The constructor reads two category codes, one for size and one
 * for type, and loads the unit's feature-code matrix. It then builds the item lists from the
 * matrix components and selects the values the current string encodes. Each Selected setter turns
 * the full set of selections back into a feature code with GetFeatureCode, writes it into a
 * category and sends a ConditionChangedMessage. The _updateFSV flag turns those writes off while
 * values are loaded from the string.
 */
using QUANOTO.Domain.Types;
using QUANOTO.Ecat.CoreLib.AppServices;
using QUANOTO.Ecat.CoreLib.Messages;
using QUANOTO.Ecat.CoreLib.Models.Components;
using QUANOTO.FeatureStrings;
using QUANOTO.Unit.Services.Factories;
using QUANOTO.Unit.Services.Models;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Messaging;
using Serilog;
using System;
using System.Collections.Generic;
using System.Linq;

namespace QUANOTO.Ecat.CoreLib.ViewModels.Components
{
    /// <summary>
    /// VM Class supporting the creation of FS string sections for Energy Recovery parameters
    /// Rooftop2 UC:  Options in categories ERecoverySize & ER_Type
    /// Rooftop2 UC:  OperatingConditions:  Alt, Name, Qty, Vendor, Wheel, Size, Type, and ExhaustFilter
    /// FS45:   Options in categories ERecoverVendor45, ERecoverySize45, and ER_Type
    /// FS45:   OperatingConditions:  Alt, Name, Qty, Vendor, Size, Type, and ExhaustFilter
    /// Commonality:  nothing
    /// </summary>
    public partial class HeatWheelViewModel : PerformanceComponentViewModel
    {
        /// <summary>
        /// Component names used as keys both into each matrix row's Components dictionary and into
        /// the selections passed to GetFeatureCode.
        /// </summary>
        private readonly string _erBypass = nameof(ModelBuilders.Components.HeatWheel.EnergyRecoveryBypass);
        private readonly string _erExhaustFilter = nameof(ModelBuilders.Components.HeatWheel.ExhaustFilter);
        private readonly string _erMaterial = nameof(ModelBuilders.Components.HeatWheel.EnergyRecoveryMaterial);
        private readonly string _erPurge = nameof(ModelBuilders.Components.HeatWheel.Purge);
        private readonly string _erSize = nameof(ModelBuilders.Components.HeatWheel.EnergyRecoverySize);
        private readonly string _erType = nameof(ModelBuilders.Components.HeatWheel.EnergyRecoveryType);
        /// <summary>
        /// Category codes taken from the unit's options; they select which matrix item and which
        /// string category each lookup and write uses.
        /// </summary>
        private readonly string _recoverySize;
        private readonly string _recoveryType;
        /// <summary>
        /// Set by the type setter after it writes the string, and read by the material setter so
        /// that a material change that also picks a type sends only one condition message.
        /// </summary>
        private bool _typeUpdatedFSV;
        /// <summary>
        /// Each Show flag starts false and is set true only when the matching component exists in
        /// the matrix, and GetFeatureCode includes exhaust, bypass and purge only when their flag
        /// is set.
        /// </summary>
        [ObservableProperty]
        private bool _showBypass;
        [ObservableProperty]
        private bool _showExhaust;
        [ObservableProperty]
        private bool _showPurge;
        [ObservableProperty]
        private bool _showSize;
        [ObservableProperty]
        private bool _showWheel;
        private string? _selectedBypass;
        private string? _selectedExhaust;
        private string? _selectedMaterial;
        private string? _selectedPurge;
        private string? _selectedSize;
        private string? _selectedType;

        /// <summary>
        /// Choices for the drop-downs, built from matrix components; most are replaced by
        /// reference, while SetTypesListFS45 refills TypeItems in place and raises its change
        /// notice.
        /// </summary>
        public List<string> BypassItems { get; set; } = new();
        public List<string> MaterialItems { get; set; } = new();
        public List<string> ExhaustItems { get; set; } = new();
        public List<string> PurgeItems { get; set; } = new();
        public List<string> SizeItems { get; set; } = new();
        public List<string> TypeItems { get; set; } = new();

        public HeatWheelViewModel()
        {
        }

        /// <summary>
        /// Items whose option code is not in ValidOptionsA (type) or ValidOptionsB (size) are later
        /// filtered out of the matrix.
        /// </summary>
        public HeatWheelViewModel(HeatWheelModel model, UnitBase? unit) : base(unit!, model.Data.GetType())
        {
            Model = model;
            _recoverySize = unit.FsValues.FsString.UnitOptions.Cat_ERecoverySize;
            _recoveryType = unit.FsValues.FsString.UnitOptions.Cat_ERecoveryType;
            ValidOptionsB = FeatureStringValues.GetValidOptionsDescriptionDictionary(unit.FsValues, _recoverySize);
            // A type category of "N/A" is stored as an empty string, ValidOptionsA is not filled,
            // and SetComponentValueFromFs skips the material and type-category lookup.
            if (_recoveryType != "N/A")
            {
                ValidOptionsA = FeatureStringValues.GetValidOptionsDescriptionDictionary(unit.FsValues, _recoveryType);
            }
            else
            {
                _recoveryType = "";
            }
            var unitRepo = RepositoryFactory.GetInstance().GetUnitRepository(null, DataService.EcatRepo);
            // Matrix or setup failures are logged and shown as an error result with the unit's
            // full feature string; the finally block still clears IsInitializing.
            try
            {
                this.MatrixItems = unitRepo.GetMatrixForFeatureString(unit.FeatureString).ToList();
                InitializeComponentData();
            }
            catch (Exception ex)
            {
                Log.Error(ex, $"[{nameof(HeatWheelViewModel)}.LoadMatrixData]");
                var result = new Result(true, "Energy Recovery Component", "There was an error configuring Energy Recovery; contact ECat support")
                {
                    Data = Unit.OperatingConditions,
                    Error = ex,
                };
                result.FeatureStrings.Add(_unit.FeatureString.FullFeatureString);
                ShowErrorMessage(result, true);
                return;
            }
            finally
            {
                IsInitializing = false;
            }
        }

        public new HeatWheelModel? Model
        {
            get => _model as HeatWheelModel;
            set
            {
                // UpdateViewModelProps reloads selections only when IsInitializing is false, so
                // this call has no effect while the constructor is still running.
                if (SetProperty(ref _model, value))
                {
                    //the base ComponentViewModel.Unit dependency is needed (usually in its OnCompoentPropertyChanged() method)
                    //to direcly update updating model properties when setting a VM property and to have _unit available for FSV updates 
                    UpdateViewModelProps();
                }
            }
        }

        //model props basic setters and getters...
        public int Alt { get => Model.Data.Alt; set => Model.Data.Alt = value; }
        public string? Name { get => Model.Data.Name; set => Model.Data.Name = value; }
        public int Qty { get => Model.Data.Qty; set => Model.Data.Qty = value; }
        public string? Vendor { get => Model.Data.Vendor; set => Model.Data.Vendor = value; }
        public string? Wheel { get => Model.Data.Wheel; set => Model.Data.Wheel = value; }
        public string? Size { get => Model.Data.Size; set => Model.Data.Size = value; }
        public string? Type { get => Model.Data.Type; set => Model.Data.Type = value; }
        public string? ExhaustFilter { get => Model.Data.ExhaustFilter; set => Model.Data.ExhaustFilter = value; }

        //VM props and backing fields...
        public string? SelectedBypass
        {
            get => _selectedBypass;
            set
            {
                if (SetProperty(ref _selectedBypass, value))
                {
                    // Bypass has no model property, and it is saved only as part of the
                    // size-category code.
                    if (_updateFSV)
                    {
                        _unit.FsValues.SetCategoryValue(_recoverySize, GetFeatureCode(_recoverySize), true, true);
                        Messenger.Send(new ConditionChangedMessage(_model));
                    }
                }
            }
        }

        public string? SelectedExhaust
        {
            get => _selectedExhaust;
            set
            {
                if (SetProperty(ref _selectedExhaust, value))
                {
                    ExhaustFilter = _selectedExhaust;
                    if (_updateFSV)
                    {
                        // Exhaust lives in the size category, and it is also copied to the model's
                        // ExhaustFilter, including values loaded from the string.
                        _unit.FsValues.SetCategoryValue(_recoverySize, GetFeatureCode(_recoverySize), true, true);
                        Messenger.Send(new ConditionChangedMessage(_model));
                    }
                }
            }
        }

        public string? SelectedMaterial
        {
            get { return _selectedMaterial; }
            set
            {
                if (SetProperty(ref _selectedMaterial, value))
                {
                    // Cleared first so that only a type write made during this change, through
                    // SetRecovery, counts toward skipping the message below.
                    _typeUpdatedFSV = false;
                    Wheel = _selectedMaterial;
                    if (Unit.FsType == FeatureStringType.rooftop)
                    {
                        // On rooftop units, a material change rebuilds the type list and picks its
                        // first entry. This runs even while _updateFSV is false, so loading a
                        // material from the string also resets the type until the size category is
                        // read.
                        SetRecovery();
                    }
                    // When the type setter has just written the string during SetRecovery, the
                    // condition message here is skipped once, so one change does not send two
                    // condition messages.
                    if (_updateFSV)
                    {
                        Unit.FsValues.SetCategoryValue(_recoveryType, GetFeatureCode(_recoveryType), true, true);
                        if (!_typeUpdatedFSV)
                        {
                            Messenger.Send(new ConditionChangedMessage(_model));
                        }
                    }
                }
                // Cleared even when the value did not change, so a stale flag from an earlier type
                // change cannot suppress the next material message.
                _typeUpdatedFSV = false;
            }
        }

        public string? SelectedPurge
        {
            get { return _selectedPurge; }
            set
            {
                if (SetProperty(ref _selectedPurge, value))
                {
                    if (_updateFSV)
                    {
                        // Purge is written through the type category on rooftop_2 and through the
                        // size category on rooftop, matching GetFeatureCode.
                        var purgeCategory = Unit.FsType == FeatureStringType.rooftop ? _recoverySize : _recoveryType;
                        _unit.FsValues.SetCategoryValue(purgeCategory, GetFeatureCode(purgeCategory), true, true);
                        Messenger.Send(new ConditionChangedMessage(_model));
                    }
                }
            }
        }

        public string? SelectedSize
        {
            get => _selectedSize;
            set
            {
                if (SetProperty(ref _selectedSize, value))
                {
                    Size = _selectedSize;
                    if (_updateFSV)
                    {
                        Unit.FsValues.SetCategoryValue(_recoverySize, GetFeatureCode(_recoverySize), true, true);
                        Messenger.Send(new ConditionChangedMessage(_model));
                    }
                }
            }
        }

        public string? SelectedType
        {
            get => _selectedType;
            set
            {
                if (SetProperty(ref _selectedType, value))
                {
                    Type = _selectedType;
                    if (_updateFSV)
                    {
                        // The type is a component of the size category, so changing it rewrites
                        // the size code, not the type code.
                        _unit.FsValues.SetCategoryValue(_recoverySize, GetFeatureCode(_recoverySize), true, true);
                        Messenger.Send(new ConditionChangedMessage(_model));
                        // Tells the material setter that a message was already sent during
                        // this change, so it skips its own condition message once.
                        _typeUpdatedFSV = true;
                    }
                }
            }
        }

        /// <summary>
        /// Collects the current selections under their component names and asks the category's
        /// matrix item for the option code that matches them. For example, with the size category,
        /// Size and Type are always added, and Exhaust, Bypass and Purge are added when shown and
        /// not null. Returns an empty string when the feature matches neither category. First
        /// throws when the matrix has no item for the category.
        /// </summary>
        private string? GetFeatureCode(string feature)
        {
            string featureCode = "";
            Dictionary<string, string> selections = new();
            if (feature.Equals(_recoveryType))
            {
                selections.Add(_erMaterial, SelectedMaterial);
                if (Unit.FsType == FeatureStringType.rooftop_2 && ShowPurge && SelectedPurge != null)
                {
                    selections.Add(_erPurge, SelectedPurge);
                }
                featureCode = this.MatrixItems.First(f => f.FeatureCode == _recoveryType).GetFeatureValueFromComponents(selections);
            }
            if (feature.Equals(_recoverySize))
            {
                selections.Add(_erSize, SelectedSize);
                selections.Add(_erType, SelectedType);
                if (ShowExhaust && SelectedExhaust != null)
                {
                    selections.Add(_erExhaustFilter, SelectedExhaust);
                }
                if (ShowBypass && SelectedBypass != null)
                {
                    selections.Add(_erBypass, SelectedBypass);
                }
                if (Unit.FsType == FeatureStringType.rooftop && ShowPurge && SelectedPurge != null)
                {
                    selections.Add(_erPurge, SelectedPurge);
                }
                featureCode = this.MatrixItems.First(f => f.FeatureCode == _recoverySize).GetFeatureValueFromComponents(selections);
            }
            return featureCode;
        }

        private void InitForFS45()
        {
            SetItemListsFS45();
            SetComponentValueFromFs();
        }

        private void InitForRooftop2FS()
        {
            SetItemListsRooftop2FS();
            SetComponentValueFromFs();
        }

        /// <summary>
        /// Rooftop_2 units build their lists from both the type and size matrices, while rooftop
        /// units use only the type matrix at load and fill TypeItems later through SetRecovery. Any
        /// other string type leaves every list empty.
        /// </summary>
        private void InitializeComponentData()
        {
            if (Unit.FsType == FeatureStringType.rooftop_2)
            {
                InitForRooftop2FS();
            }
            else if (Unit.FsType == FeatureStringType.rooftop)
            {
                InitForFS45();
            }
        }

        /// <summary>
        /// Reads the current option of each category, finds the matrix row whose FeatureValue
        /// equals it and sets the selections from that row's components. With _updateFSV false, the
        /// setters update only the model and raise property changes, without writing back or
        /// sending messages.
        /// </summary>
        private void SetComponentValueFromFs()
        {
            try
            {
                _updateFSV = false;
                FeatureValueMatrix? fsM = null;
                var option = string.Empty;
                if (!string.IsNullOrEmpty(_recoveryType))
                {
                    option = _unit.FsValues.GetCategoryValue(_recoveryType).Option;
#pragma warning disable S3267 // Loops should be simplified with "LINQ" expressions
                    fsM = this.MatrixItems.FirstOrDefault(f => f.FeatureCode == _recoveryType)?.FeatureValues.FirstOrDefault(w => w.FeatureValue == option);
#pragma warning restore S3267 // Loops should be simplified with "LINQ" expressions
                }
                // Material is set before type on purpose: on rooftop units the material setter
                // rebuilds TypeItems and picks a default type, which the size row's type then
                // overrides.
                if (fsM is not null)
                {
                    SelectedMaterial = fsM.Components[_erMaterial];
                    if (fsM.Components.TryGetValue(_erPurge, out var vPurge))
                    {
                        SelectedPurge = vPurge;
                    }
                }
                option = _unit.FsValues.GetCategoryValue(_recoverySize).Option;
                // First throws when the size category is missing from the matrix, and that error
                // is caught below; an option with no matching row leaves the size-side selections
                // unchanged.
                fsM = MatrixItems.First(f => f.FeatureCode == _recoverySize).FeatureValues.Where(w => w.FeatureValue == option).FirstOrDefault();
                if (fsM is not null)
                {
                    SelectedType = fsM.Components[_erType];
                    // Raised even when the type value did not change, so a view refreshes after
                    // the material setter may have swapped TypeItems.
                    OnPropertyChanged(nameof(SelectedType));
                    if (fsM.Components.TryGetValue(_erSize, out var vSize))
                    {
                        SelectedSize = vSize;
                    }
                    if (fsM.Components.TryGetValue(_erExhaustFilter, out var vExhaust))
                    {
                        SelectedExhaust = vExhaust;
                    }
                    // A purge found in the size row overrides one read from the type row.
                    if (fsM.Components.TryGetValue(_erPurge, out var vPurgeSize))
                    {
                        SelectedPurge = vPurgeSize;
                    }
                    if (fsM.Components.TryGetValue(_erBypass, out var vBypass))
                    {
                        SelectedBypass = vBypass;
                    }
                }
            }
            catch (Exception ex)
            {
                Log.Error(ex, $"[{nameof(HeatWheelViewModel)}.{nameof(SetComponentValueFromFs)}]");
                var result = new Result(true, "Energy Recovery Component", "There was an error configuring Energy Recovery; contact ECat support")
                {
                    Data = Unit.OperatingConditions,
                    Error = ex,
                };
                result.FeatureStrings.Add(_unit.FeatureString.FullFeatureString);
                ShowErrorMessage(result, true);
            }
            finally
            {
                // Restored even after an error, so later user changes write to the string again.
                _updateFSV = true;
            }
        }

        private void SetItemListsFS45()
        {
            Dictionary<string, List<string>> dicM = [];
            var matrix = this.MatrixItems.FirstOrDefault(f => f.FeatureCode == _recoveryType);
            if (matrix is not null)
            {
                // Removes, on the shared matrix item itself, rows whose option code is not a valid
                // option for this unit; comparing counts skips the filtering when they already
                // match.
                if (matrix.FeatureValues.Count != ValidOptionsA.Count)
                {
                    matrix.FeatureValues = matrix.FeatureValues.Where(fv => ValidOptionsA.ContainsKey(fv.FeatureValue)).ToList();
                }
                dicM = matrix.GetMatrixComponents();
                // The indexer throws KeyNotFoundException if the type matrix has no material
                // component.
                MaterialItems = dicM[_erMaterial];
                ShowWheel = true;
            }
            // For rooftop units, size, bypass and purge come from the type matrix, and no exhaust
            // list is built, so ShowExhaust stays false.
            if (dicM.TryGetValue(_erSize, out var vSize))
            {
                SizeItems = vSize;
                ShowSize = true;
            }
            if (dicM.TryGetValue(_erBypass, out var vBypass))
            {
                BypassItems = vBypass;
                ShowBypass = true;
            }
            if (dicM.TryGetValue(_erPurge, out var vPurge))
            {
                PurgeItems = vPurge;
                ShowPurge = true;
            }
        }
        private void SetItemListsRooftop2FS()
        {
            Dictionary<string, List<string>> dicM = [];
            var matrix = this.MatrixItems.FirstOrDefault(f => f.FeatureCode == _recoveryType);
            if (matrix is not null)
            {
                if (matrix.FeatureValues.Count != ValidOptionsA.Count)
                {
                    matrix.FeatureValues = matrix.FeatureValues.Where(fv => ValidOptionsA.Keys.Contains(fv.FeatureValue)).ToList();
                }
                dicM = matrix.GetMatrixComponents();
                MaterialItems = dicM[_erMaterial];
                ShowWheel = true;
            }
            // For rooftop_2, purge comes from the type matrix, so GetFeatureCode and SelectedPurge
            // write it through the type category.
            if (Unit.FsType == FeatureStringType.rooftop_2
                    && dicM.Keys.Contains(_erPurge))
            {
                PurgeItems = dicM[_erPurge];
                ShowPurge = true;
            }
            // First throws if the size category has no matrix item; type, size, exhaust, bypass
            // and (for rooftop units) purge are read from the size matrix.
            matrix = this.MatrixItems.First(f => f.FeatureCode == _recoverySize);
            if (matrix.FeatureValues.Count != ValidOptionsB.Count)
            {
                matrix.FeatureValues = matrix.FeatureValues.Where(fv => ValidOptionsB.Keys.Contains(fv.FeatureValue)).ToList();
            }
            dicM = matrix.GetMatrixComponents();
            TypeItems = dicM[_erType];
            if (dicM.Keys.Contains(_erSize))
            {
                SizeItems = dicM[_erSize];
                ShowSize = true;
            }
            if (dicM.Keys.Contains(_erExhaustFilter))
            {
                ExhaustItems = dicM[_erExhaustFilter];
                ShowExhaust = true;
            }
            if (dicM.Keys.Contains(_erBypass))
            {
                BypassItems = dicM[_erBypass];
                ShowBypass = true;
            }
            if (Unit.FsType == FeatureStringType.rooftop
                    && dicM.Keys.Contains(_erPurge))
            {
                PurgeItems = dicM[_erPurge];
                ShowPurge = true;
            }
        }
        /// <summary>
        /// Lists only the types offered with the selected material. For example, rows {Material A,
        /// Type X}, {A, Y} and {B, X} with SelectedMaterial A give TypeItems X, Y. Every row must
        /// carry a material component, or the indexer throws.
        /// </summary>
        private void SetTypesListFS45(FeatureCodeMatrix? matrixList = null)
        {
            if (matrixList == null)
            {
                matrixList = this.MatrixItems.First(f => f.FeatureCode == _recoverySize);
            }
            if (matrixList.FeatureValues.Count != ValidOptionsB.Count)
            {
                matrixList.FeatureValues = matrixList.FeatureValues.Where(fv => ValidOptionsB.ContainsKey(fv.FeatureValue)).ToList();
            }
            TypeItems.Clear();
            matrixList.FeatureValues.Select(fv => fv.Components).Where(c => c[_erMaterial] == SelectedMaterial).Select(c => c[_erType]).Distinct().ToList()
                .ForEach(c => TypeItems.Add(c));
            // TypeItems is a plain list refilled in place, so this notice is the only way a bound
            // view learns of the new entries.
            OnPropertyChanged(nameof(TypeItems));
        }
        /// <summary>
        /// Replaces TypeItems with every type component in the size matrix, without filtering by
        /// material, and raises no list change notice.
        /// </summary>
        private void SetTypesListRooftop2FS(FeatureCodeMatrix? matrixList = null)
        {
            if (matrixList == null)
            {
                matrixList = this.MatrixItems.First(f => f.FeatureCode == _recoverySize);
            }
            if (matrixList.GetMatrixComponents().TryGetValue(_erType, out var value))
            {
                TypeItems = value;
            }
        }
        private void SetRecovery()
        {
            var matrixList = this.MatrixItems.First(f => f.FeatureCode == _recoverySize);
            if (Unit.FsType == FeatureStringType.rooftop)
            {
                SetTypesListFS45(matrixList);
            }
            else
            {
                SetTypesListRooftop2FS(matrixList);
            }
            // Picks the first type, or null when no type matches the material; this runs the type
            // setter, which writes the size category when _updateFSV is true.
            SelectedType = TypeItems.FirstOrDefault();
        }

        public override void UpdateViewModelProps(FeatureOption? option = null, FeatureStringCategory? cat = null)
        {
            if (IsInitializing == false)
            {
                // A null option means a general refresh; otherwise only changes to the size or
                // type category reload the selections.
                if (option is null 
                        || (option is not null && (option.Category == _recoverySize || option.Category == _recoveryType)))
                {
                    SetComponentValueFromFs();
                }
            }
        }
    }
}
