/*
 * Lets the user pick a main (EMR) heater stage count and an auxiliary stage count from the unit
 * manager's HeatStagingAvailability, then writes the matching feature options into the unit. The
 * constructor fills the heater sizes and the main-stage options, then assigns SelectedEmrStages.
 * That setter rebuilds AuxStagesList and preselects an auxiliary option. For both selections, the
 * preselected value is the stage whose feature/option pairs all agree with the unit's
 * FeatureString. OK applies the chosen pair through SetHeatStagingStages and completes _tcs.
 * Dispose clears the unit, manager and lists, so the getter methods must not run afterwards.
 */
using QUANOTO.Ecat.Types;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using QUANOTO.Platform.Domain.Objects;
using System.Linq;
using QUANOTO.Domain.Extension;
using QUANOTO.Platform.Performance.Unit;
using CommunityToolkit.Mvvm.Input;
using Serilog;
using QUANOTO.Unit.Services.Models;

namespace QUANOTO.Ecat.CoreLib.ViewModels.Dialogs
{
    public class HeatStageViewModel : DialogViewModelBase
    {
        private UnitBase _unit;
        private UnitManager _unitManager;

        public string AuxKW
        {
            get => _auxKW;
            set => SetProperty(ref _auxKW, value);
        }
        private string _auxKW;

        public string EmKW
        {
            get => _emKw;
            set => SetProperty(ref _emKw, value);
        }
        private string _emKw;

        /// <summary>
        /// Example: picking the option valued 2 keeps only main heaters with two stages and lists
        /// their auxiliary options.
        /// </summary>
        public KeyValuePair<string, int> SelectedEmrStages
        {
            get => _selectedEmrStages;
            set
            {
                if (SetProperty(ref _selectedEmrStages, value))
                {
                    AuxStagesList.Clear();
                    AuxStagesList.Add(GetHeatStagingAuxHeaterStaging(SelectedEmrStages.Value));

                    // The match is searched across all main heaters, not just the selected one. If
                    // its stage count is absent from AuxStagesList, FirstOrDefault returns a
                    // default pair with a null key and value 0.
                    int defStages = GetHeatStagingAuxHeaterStage();

                    if (defStages != -1)
                    {
                        SelectedAuxStages = AuxStagesList.FirstOrDefault(x => x.Value == defStages);
                    }
                    else
                    {
                        SelectedAuxStages = AuxStagesList.FirstOrDefault();
                    }
                }
            }
        }
        private KeyValuePair<string, int> _selectedEmrStages;

        public KeyValuePair<string, int> SelectedAuxStages
        {
            get => _selectedAuxStages;
            set => SetProperty(ref _selectedAuxStages, value);
        }
        private KeyValuePair<string, int> _selectedAuxStages;

        public ObservableCollection<KeyValuePair<string, int>> AuxStagesList { get => _auxStageList; }
        private ObservableCollection<KeyValuePair<string, int>> _auxStageList = new ObservableCollection<KeyValuePair<string, int>>();

        public List<KeyValuePair<string, int>> EmrStagesList { get; set; }

        public HeatStageViewModel()
        {
        }

        /// <summary>
        /// Order matters here. _unitManager must be set before the getters run, and EmrStagesList
        /// must be filled before SelectedEmrStages is assigned, because that setter rebuilds the
        /// auxiliary list.
        /// </summary>
        public HeatStageViewModel(UnitBase unit, UnitManager unitManager)
        {
            _unit = unit;
            _unitManager = unitManager;
            CancelCmd = new RelayCommand(Cancel);
            SaveCmd = new RelayCommand(OK);
            EmKW = GetHeatStagingMainHeaterSize();
            AuxKW = GetHeatStagingAuxHeaterSize();
            EmrStagesList = GetHeatStagingMainHeaterStaging();
            int defStages = GetHeatStagingMainHeaterStage();
            if (defStages != -1)
            {
                // List.Find returns a default pair (null key, 0) when no option carries the
                // matched stage count.
                SelectedEmrStages = EmrStagesList.Find(x => x.Value == defStages);
            }
            else
            {
                SelectedEmrStages = EmrStagesList.FirstOrDefault();
            }
        }

        // Class Destructor
        ~HeatStageViewModel()
        {
            Log.Debug("[HeatStageViewModel destructor]");
        }
        /// <summary>
        /// After disposal, _auxStageList and EmrStagesList are null, and calls into the getters
        /// would dereference a null _unitManager.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                IsActive = false;
                Messenger.UnregisterAll(this);
                _unit = null;
                _unitManager = null;
                _auxStageList = null;
                EmrStagesList = null;
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The size comes from the first auxiliary heater of the first main heater. First() throws
        /// if either collection is empty.
        /// </summary>
        public string GetHeatStagingAuxHeaterSize()
        {
            string ret = "";

            if (_unitManager.HeatStagingAvailability != null)
            {
                ret = _unitManager.HeatStagingAvailability.MainHeaters.First().AuxiliaryHeaters.First().HeaterSize;
            }

            return ret;
        }
        public List<KeyValuePair<string, int>> GetHeatStagingAuxHeaterStaging(int stages)
        {
            List<KeyValuePair<string, int>> ret = new List<KeyValuePair<string, int>>();

            var ha = _unitManager.HeatStagingAvailability;

            if (ha != null)
            {
                // Add Row for each of the stage options
                ha.MainHeaters.Where(x => x.NumberOfStages == stages).ForEach(hso =>
                {
                    hso.AuxiliaryHeaters.ForEach(aho =>
                    {
                        ret.Add(new KeyValuePair<string, int>($"{aho.NumberOfStages} Stages", aho.NumberOfStages));
                    });
                });
            }

            return ret;
        }
        /// <summary>
        /// An auxiliary heater matches when every one of its feature/option pairs equals the unit's
        /// feature value for that name. The first match, scanning main heaters and then their
        /// auxiliaries, wins. The method returns -1 if nothing matches. An auxiliary heater with no
        /// pairs never matches, because the flag starts false and any earlier failure has reset it
        /// to false.
        /// </summary>
        public int GetHeatStagingAuxHeaterStage()
        {
            int ret = -1;

            bool foundStage = false;

            if (_unitManager.HeatStagingAvailability != null)
            {
                foreach (var hso in _unitManager.HeatStagingAvailability.MainHeaters)
                {
                    foreach (var aux in hso.AuxiliaryHeaters)
                    {
                        foreach (var feature in aux.FeatureOptionPairs.Keys)
                        {
                            var value = aux.FeatureOptionPairs[feature];
                            if (_unit.FeatureString.FeatureByName(feature) == value)
                            {
                                foundStage = true;
                            }
                            else
                            {
                                foundStage = false;
                                break;
                            }
                        }
                        // The flag doubles as a signal to the outer loop, so both loops stop at
                        // the first match.
                        if (foundStage)
                        {
                            ret = aux.NumberOfStages;
                            break;
                        }
                    }
                    if (foundStage)
                    {
                        break;
                    }
                }
            }

            return ret;
        }
        public string GetHeatStagingMainHeaterSize()
        {
            string ret = "";

            if (_unitManager.HeatStagingAvailability != null)
            {
                ret = _unitManager.HeatStagingAvailability.MainHeaters.First().HeaterSize;
            }

            return ret;
        }
        /// <summary>
        /// Unlike the auxiliary check, pairs with an empty option value are skipped here. A main
        /// heater whose values are all empty therefore never sets the flag and never matches.
        /// </summary>
        public int GetHeatStagingMainHeaterStage()
        {
            int ret = -1;

            bool foundStage = false;

            if (_unitManager.HeatStagingAvailability != null)
            {
                foreach (var hso in _unitManager.HeatStagingAvailability.MainHeaters)
                {
                    foreach (var feature in hso.FeatureOptionPairs.Keys)
                    {
                        var value = hso.FeatureOptionPairs[feature];
                        if (!string.IsNullOrEmpty(value))
                        {
                            if (_unit.FeatureString.FeatureByName(feature) == value)
                            {
                                foundStage = true;
                            }
                            else
                            {
                                foundStage = false;
                                break;
                            }
                        }
                    }
                    if (foundStage)
                    {
                        ret = hso.NumberOfStages;
                        break;
                    }
                }
            }

            return ret;
        }
        /// <summary>
        /// One option is added per main heater, labelled like "3 Stages" for three. A null
        /// availability gives an empty list.
        /// </summary>
        public List<KeyValuePair<string, int>> GetHeatStagingMainHeaterStaging()
        {
            List<KeyValuePair<string, int>> ret = new List<KeyValuePair<string, int>>();

            // Add Row for each of the stage options
            _unitManager.HeatStagingAvailability?.MainHeaters.ForEach(hso =>
            {
                ret.Add(new KeyValuePair<string, int>($"{hso.NumberOfStages} Stages", hso.NumberOfStages));
            });

            return ret;
        }

        /// <summary>
        /// The unit is updated before the result is set and the task completed, so an awaiting
        /// caller sees the new feature values.
        /// </summary>
        public override void OK()
        {
            SetHeatStagingStages(SelectedEmrStages.Value, SelectedAuxStages.Value);
            DialogResult = DialogResult.OK;
            _tcs.TrySetResult(DialogResult.OK);
        }
        /// <summary>
        /// Nothing is written unless a main heater with mainStages exists and its first auxiliary
        /// with auxStages is found. In that case the first matching main heater and the first
        /// matching auxiliary are used.
        /// </summary>
        public void SetHeatStagingStages(int mainStages, int auxStages)
        {
            // Set unit conditions
            if (_unitManager.HeatStagingAvailability != null)
            {
                var mainHso = _unitManager.HeatStagingAvailability.MainHeaters.FirstOrDefault(x => x.NumberOfStages == mainStages);
                if (mainHso != null)
                {
                    var auxHso = mainHso.AuxiliaryHeaters.FirstOrDefault(x => x.NumberOfStages == auxStages);
                    if (auxHso != null)
                    {
                        // Main pairs with an empty key are dropped, while every auxiliary pair is
                        // kept and appended after them.
                        var fop = mainHso.FeatureOptionPairs.Where(fop => fop.Key != string.Empty).ToList();
                        fop.Add(auxHso.FeatureOptionPairs.ToList());

                        fop.ForEach(x =>
                        {
                            // Each pair is written in list order, main pairs before auxiliary
                            // ones.
                            _unit.FsValues.SetCategoryValue(x.Key, x.Value, true, true);
                        });
                    }
                }
            }
        }
    }
}
