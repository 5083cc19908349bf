/*
 * A view model for a unit page that arranges feature-string categories into columns of selectable
 * options, keeps each option's enabled and selected state in step with the current feature string,
 * and totals the prices of the selected options. The constructor builds categories and columns
 * first, then refreshes states and prices. Each user change writes one category value into
 * FsValues and then reruns the same refresh, so the display is always rebuilt from the feature
 * string. Radio options in a group are exclusive, while other options combine into a code string
 * matched against the category's options.
 */
using ValbeTra.JobManagerClientWrapper;
using QUANOTO.Ecat.CoreLib.Commands;
using QUANOTO.Ecat.CoreLib.Configuration;
using QUANOTO.Ecat.CoreLib.Models.DisplayMaster;
using QUANOTO.FeatureStrings;
using QUANOTO.Unit.Services.Models;
using QUANOTO.Ecat.CoreLib.ViewModels;
using QUANOTO.Ecat.CoreLib.ViewModels.Units;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;

namespace QUANOTO.Ecat.CoreLib.ViewModels.Units
{
    public class WaterSourceHeatPumpUnitViewModel : UnitViewModelBase
    {
        public List<DisplayMasterViewColumn> DisplayColumns { get; private set; }
        public List<DisplayMasterCategory> DisplayCategories { get; private set; }
        public ICommand SelectionChangeCommand { get; set; }
        public ICommand DropDownChangeCommand { get; set; }

        public WaterSourceHeatPumpUnitViewModel() { }

        /// <summary>
        /// CreateOptionDisplayColumns must run before UpdateDisplayData, since the refresh iterates
        /// DisplayCategories.
        /// </summary>
        public WaterSourceHeatPumpUnitViewModel(string pageTitle, UnitBase unit = null) : base(pageTitle, unit) 
        {
            IsBusy = true;

            SelectionChangeCommand = new ObservableRelayCommand(OnSelectionChange, CanExecuteCommands);
            DropDownChangeCommand = new ObservableRelayCommand(OnDropDownChange, CanExecuteCommands);

            CreateOptionDisplayColumns();
            UpdateDisplayData();

            IsBusy = false;
        }

        ~WaterSourceHeatPumpUnitViewModel() { }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                IsActive = false;
                Messenger.UnregisterAll(this);

                SelectionChangeCommand = null;
                DropDownChangeCommand = null;
                DisplayColumns = null;
                DisplayCategories = null;
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// States are refreshed before prices because PricePerUnit sums only options whose
        /// IsSelected was just set.
        /// </summary>
        public void UpdateDisplayData()
        {
            UpdateOptionStates();
            UpdatePrices();
        }

        private void CreateOptionDisplayColumns()
        {
            DisplayCategories = new List<DisplayMasterCategory>();
            // Keeps categories that have a group, ordered by sub-group id, so categories keep that
            // order inside each column.
            FsValues.FsInfo.Categories.Where(cat => cat.FsGroup != null).OrderBy(cat => cat.FsSubGroup.Id).ToList().ForEach(cat =>
            {
                DisplayCategories.Add(new DisplayMasterCategory(cat));
            });

            DisplayColumns = new List<DisplayMasterViewColumn>();
            List<FsGroup> groups = new List<FsGroup>();
            // Builds one column per distinct sub-group id, ascending; the first category with that
            // id supplies the sub-group. For example, categories with ids 3, 1, 3 give a column
            // for 1, then a column for 3 holding both id-3 categories.
            DisplayCategories.Select(cat => cat.FeatureStringCategory.FsSubGroup.Id).OrderBy(id => id).Distinct().ToList().ForEach(id =>
            {
                groups.Add(DisplayCategories.First(cat => cat.FeatureStringCategory.FsSubGroup.Id == id).FeatureStringCategory.FsSubGroup );
            });

            foreach (var grp in groups)
            {
                DisplayColumns.Add(new DisplayMasterViewColumn(grp.Name, DisplayCategories.Where(cat => cat.FeatureStringCategory.FsSubGroup.Id == grp.Id).ToList()));
            }
        }

        private void UpdateOptionStates()
        {
            foreach (var category in DisplayCategories)
            {
                foreach (var group in category.DisplayGroups)
                {
                    var setValue = FsValues.GetCategoryValue(category.FeatureStringCategory.Code);
                    if (group.IsDropDownList)
                    {
                        group.UpdateDropDownOptions(FsValues.FsString);
                        group.SelectedFeatureOption = setValue;
                    }
                    else
                    {
                        foreach (var option in group.DisplayOptions)
                        {
                            // A disabled option is always deselected, whatever the category's
                            // current value is.
                            option.IsEnabled = FsValues.FsString.MeetsCondition(option.FeatureOption.ConditionString);
                            if (!option.IsEnabled)
                            {
                                option.IsSelected = false;
                                continue;
                            }

                            // The option is selected if it is the current value or its code
                            // appears in the value's combination string; for example, combination
                            // "AB" selects options A and B.
                            option.IsSelected = setValue == option.FeatureOption || (setValue.DisplayOptionCombination ?? "").Contains(option.Option);
                        }
                    }
                }
            }
        }

        public void OnDropDownChange(object parameter)
        {
            IsBusy = true;

            // The parameter must be a DisplayMasterOptionGroup, or the cast throws.
            var setGroup = (DisplayMasterOptionGroup)(parameter);

            FsValues.SetCategoryValue(setGroup.FeatureStringCategory.Code, setGroup.SelectedFeatureOption, true, true);
            UpdateDisplayData();

            IsBusy = false;
        }
        public void UpdatePrices()
        {
            DisplayCategories.ForEach(cat =>
            {
                cat.DisplayOptions.ForEach(opt =>
                {
                    // When pricing is hidden, every option shows -1 instead of a price from the
                    // current feature string.
                    opt.DisplayPrice = AppSettings.ShowPricing ? opt.FeatureOption.GetCurrentPrice(FsValues.FsString, 1) : -1;
                });
            });

            // Sums the displayed prices of the selected options across all categories.
            PricePerUnit = AppSettings.ShowPricing ? DisplayCategories.Sum(cat => cat.DisplayOptions.Where(opt => opt.IsSelected).Sum(o => o.DisplayPrice)) : -1;
        }

        public void OnSelectionChange(object parameter)
        {
            IsBusy = true;

            var setOption = (DisplayMasterOption)(parameter);
            // Finds the category and group that hold the clicked option, so the rest works within
            // them.
            var setCategory = DisplayCategories.FirstOrDefault(cat => cat.DisplayOptions.Contains(setOption));
            var setGroup = setCategory.DisplayGroups.FirstOrDefault(grp => grp.DisplayOptions.Contains(setOption));

            //Clear other column selections if selected column selection is included in only one per choice
            if (setOption.OptionType == ControlType.Radio)
            {
                foreach (var otherOption in setGroup.DisplayOptions.Where(d => d.OptionType == ControlType.Radio && d != setOption).ToList())
                {
                    otherOption.IsSelected = false;
                }
            }

            // Concatenates, in display order, the codes of options that are selected or included
            // by the clicked option, leaving out its excluded codes. For example, with A and C
            // selected and A excluded, the result is "C".
            string combinationString = setCategory.DisplayOptions.Where(opt => (opt.IsSelected || setOption.IncludedCodes.Contains(opt.Option)) && !setOption.ExcludedCodes.Contains(opt.Option)).Select(opt => opt.Option ).Aggregate((concat, str) => concat + str);
            // Matches the clicked option itself or an option whose combination equals the built
            // string. If none matches, the feature string is left unchanged and the refresh below
            // resets the display from it.
            var combinedOption = setCategory.FeatureStringCategory.Options.FirstOrDefault(opt => opt == setOption.FeatureOption || (opt.DisplayOptionCombination ?? "") == combinationString);
            if (combinedOption != null)
            {
                FsValues.SetCategoryValue(setCategory.FeatureStringCategory.Code, combinedOption, true, true);
            }

            UpdateDisplayData();

            IsBusy = false;
        }

        /// <summary>
        /// New settings may change ShowPricing, so prices and states are recomputed.
        /// </summary>
        public override void UpdateAppSettings(AppSettings appSettings)
        {
            base.UpdateAppSettings(appSettings);
            UpdateDisplayData();
        }
    }
}
