/*
 * Provides the unit-editing view model for units whose feature string is a FeatureString45. The
 * selected fan type decides which feature codes are used: F5 for the supply fan and F1 for any
 * other fan, with A, B or C added to pick the quantity/matrix, selection or motor slot.
 * ApplySelectionsToFeatureString turns the chosen fan, motor and matrix components into values in
 * those slots, then refreshes the fan label and the fan's stored full feature string. When opened
 * from a SplitUnitViewModel, the save button becomes a Back button and the displayed options are
 * filtered by the feature string's conditions. For F23 options that are warranty options, the
 * repository price is replaced by a warranty price.
 */
using QUANOTO.DataAccess.Repository.Models.IO;
using QUANOTO.Domain.Types;
using QUANOTO.Ecat.CoreLib.AppServices;
using QUANOTO.Ecat.CoreLib.Helpers;
using QUANOTO.Ecat.CoreLib.Interfaces;
using QUANOTO.Ecat.CoreLib.Messages;
using QUANOTO.Ecat.Domain.Enums;
using QUANOTO.Ecat.Domain.Objects;
using QUANOTO.Ecat.Types;
using QUANOTO.FeatureStrings;
using QUANOTO.Unit.Services.Models;
using CommunityToolkit.Mvvm.Messaging;
using Microsoft.Extensions.DependencyInjection;
using Serilog;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace QUANOTO.Ecat.CoreLib.ViewModels.Units
{
    public class FS45UnitViewModel : FanEnabledUnitViewModel
    {
        public FS45UnitViewModel() : base() { }

        public FS45UnitViewModel(string pageTitle, UnitBase? unit = null) : base(pageTitle, unit) 
        {
            IsModified = false;
            IsActive = true;
            IsInitializing = false;

            // Only fills User when the base constructor left it null; GetService returns null when
            // IQuanotoUser is not registered, so User can still be null afterwards.
            User ??= (IQuanotoUser?)AppService.GetInstance().ServiceProvider.GetService(typeof(IQuanotoUser));
        }

        public FS45UnitViewModel(UnitBase unit, bool isRepricing) : base(unit, isRepricing) { }

        ~FS45UnitViewModel()
        {
        }

        protected override void Dispose(bool disposing)
        {
            // Managed cleanup runs only on an explicit Dispose, and the base class is disposed
            // afterwards in either case.
            if (disposing)
            {
                // Set the view model active flag to false.
                IsActive = false;

                // Deregister all recipient registrations for all message types, for all recipients.
                Messenger.UnregisterAll(this);
            }

            base.Dispose(disposing);
        }

        public override bool CanSave()
        {
            var canSave = base.CanSave();

            // Inside a split, the base result is ignored and saving follows IsSaveEnabled, which
            // OnNavigatedTo sets to true when arriving from a SplitUnitViewModel.
            if (SplitOwner != null)
            {
                //Saving within a split product
                canSave = IsSaveEnabled;
            }
           
            return canSave;
        }

        protected override ObservableCollection<FeatureOption> GetDisplayedOptions()
        {
            ObservableCollection<FeatureOption> displayedOptions;

            if (CanFilterCategories)
            {
                // Keeps only the options whose condition string the current feature string meets,
                // in AttributeNum order.
                var filteredOptions = FSCategory.Options
                    .Where(opt => FsValues.FsString.MeetsCondition(opt.ConditionString))
                    .OrderBy(opt => opt.AttributeNum)
                    .ToList();

                //Remove any filter option that is not the default if the displayed option is false
                if (!FSCategory.IsFeatureSelectorEditable)
                {
                    // For a category that cannot be edited, only the option equal to the current
                    // value stays; for example, a current value of "B" reduces the list to options
                    // whose Option is "B", or to nothing if none matches.
                    var selectedOption = FsValues.GetCategoryValue(FSCategory.Code);

                    filteredOptions.RemoveAll(o => o.Option != selectedOption.Option);
                }

                // Prices are set on the filtered list before it is copied into the collection the
                // view binds to.
                GetOptionPricing(filteredOptions);

                ObservableCollection<FeatureOption> updatedOptions = new ObservableCollection<FeatureOption>();
                foreach (var option in filteredOptions)
                    updatedOptions.Add(option);

                displayedOptions = updatedOptions;
            }
            else
            {
                displayedOptions = base.GetDisplayedOptions();
            }

            return displayedOptions;
        }

        protected override string GetFanLabelInfo()
        {
            // The unit's feature string must be a FeatureString45; otherwise the as-cast gives
            // null and the next field access throws.
            QUANOTO.FeatureStrings.FeatureString45 fs = Unit.FeatureString as FeatureString45;

            FanTypesLabel = "Supply - Return/Exhaust";

            // The label is the supply part F5A+F5B+F5C, then " - ", then F1B+F1C+F1D or "000"; for
            // example, supply values "1", "2", "3" with no return or exhaust fan give "123 - 000".
            string retVal = fs.F5A + fs.F5B + fs.F5C + " - ";
            if (Unit.HasReturnFan || Unit.HasExhaustFan)
            {
                retVal += fs.F1B + fs.F1C + fs.F1D;
            }
            else
            {
                retVal += "000";
            }

            return retVal;
        }

        protected override void GetOptionPricing(List<FeatureOption> options)
        {
            // An empty list is left as it is, and the base pricing is not called.
            if (options.Any())
            {
                // The first option's category decides the branch for the whole list.
                if (options[0].Category == "F23")
                {
                    //Spa
                    FsCatOptInput pricingInput = new(FsValues.FsType.ToString(), FSCategory.Gen, FSCategory.Code, FSCategory.Description, null, 0);

                    foreach (var option in options)
                    {
                        // One input object is reused, and only its option value changes for each
                        // option.
                        pricingInput.OptionValue = option.Option;

                        // Options that are not warranty options keep the prices they already have.
                        if (EcatRepo.IsWarrantyOption(pricingInput))
                        {
                            // Every size of a warranty option gets the same price, worked out from
                            // _preWarrantyUnitPrice.
                            decimal warrantyPrice = GetWarrantyPrice(pricingInput, _preWarrantyUnitPrice);
                            foreach (var size in new List<string>(option.PricesBySize.Keys))
                            {
                                option.PricesBySize[size].CalculatedPrice = warrantyPrice;
                            }
                        }
                    }
                }
                else
                {
                    base.GetOptionPricing(options);
                }
            }
        }

        protected override string GetSelectedFanFeatureNumber()
        {
            // Return and exhaust fans both map to F1, and only the supply fan maps to F5.
            if (SelectedFanType != FanType.Supply)
            {
                return "F1";
            }
            else
            {
                return "F5";
            }
        }

        /// <summary>
        /// The codes are built from the feature number; for a supply fan, quantity and matrix are
        /// "F5A", selection "F5B", motor config and HP "F5C", and efficiency "F5A".
        /// </summary>
        protected override string GetSelectedFanQtyCode() => GetSelectedFanFeatureNumber() + "A";

        protected override string GetSelectedFanMatrixCode() => GetSelectedFanQtyCode();

        protected override string GetSelectedFanSelectionCode() => GetSelectedFanFeatureNumber() + "B";

        protected override string GetSelectedMotorConfigCode() => GetSelectedFanFeatureNumber() + "C";

        protected override string GetSelectedMotorHPCode() => GetSelectedMotorConfigCode();

        protected override string GetSelectedMotorEfficiencyCode() => GetSelectedFanMatrixCode();

        public override void OnNavigatedTo(object? parameter = null)
        {
            if (parameter is SplitUnitViewModel)
            {
                // Arriving from a split sends a message that the dialog is now open before the
                // buttons are changed.
                Messenger.Send(new IsDialogPropertyChangedMessage(this, "IsDialogOpen", false, true));

                SaveLabel = "Back";
                SaveIcon = "ArrowLeftCircle";
                SaveToolTip = "Back to Split System";
                IsSaveEnabled = true;
                IsCancelEnabled = false;
                CancelToolTip = "Unavailable for splits";

                // This makes GetDisplayedOptions use its filtered path, and the first category is
                // then selected.
                CanFilterCategories = true;

                FSCategory = FSCategories.ElementAt(0);
            }
            else
            {
                base.OnNavigatedTo(parameter);
            }
        }

        protected override bool SetUnit(UnitBase unit)
        {
            return base.SetUnit(unit);
        }

        public override void ShowSpaDialog()
        {
            // Category F22 opens the controls spa dialog, and any other category opens the custom
            // spa dialog.
            if (FSCategory.Code == "F22")
            {
                ShowControlsSpaDialog();
            }
            else
            {
                ShowCustomSpaDialog();
            }
        }

        protected override void UpdateSpaCategoryFromControlSpa(FeatureStringCategory fsCategory)
        {
            // A "W" value keeps F23 when it is one of the repository's spa options and otherwise
            // sets it to "X"; any other value sets F23 to "B".
            if (FsValues.GetCategoryValue(fsCategory.Code).Option == "W")
            {
                // Only change the F23 value if the current F23 value is not valid

                FsCatOptInput spaInfo = new("FS45", FeatureString.Gen, "F23", null, null, 0);

                List<string> spaOpts = EcatRepo.GetSpaOptions(spaInfo);
                var f23Option = FsValues.GetCategoryValue("F23").Option;

                if (!spaOpts.Contains(f23Option))
                {
                    FsValues.SetCategoryValue("F23", "X", true, true);
                }
            }
            else
            {
                FsValues.SetCategoryValue("F23", "B", true, true);
            }
        }

        protected override void UpdateVfdFCode()
        {
            // A VFD change is handled by reapplying all fan selections to the feature string.
            ApplySelectionsToFeatureString();
        }

        protected override void ApplySelectionsToFeatureString()
        {
            // The matrices are loaded for the current feature string and fan type;
            // GetFanSelectionComponents runs outside the try, so its exceptions are not caught
            // here.
            List<FeatureCodeMatrix> matrices = UnitRepo.GetMatrixForFeatureString(Unit.FeatureString, SelectedFanType.ToString()).ToList();

            var fanSelectionComponents = GetFanSelectionComponents(SelectedFanModel);
            try
            {
                var fanMatrixCode = GetSelectedFanMatrixCode();
                // First throws when no matrix has the selected matrix code, and the catch below
                // handles that.
                var orignalMatrix = matrices.First(f => f.FeatureCode == fanMatrixCode);
                var fanMatrixValue = orignalMatrix.GetFeatureValueFromComponents(fanSelectionComponents);
                var fanSelectionValue = SelectedFan.FanFeatureValue;
                var fanMotorValue = SelectedFanMotor.MotorSizeFeatureValue;

                // The three writes go to the matrix, selection and motor-config slots, and only
                // the last one passes true as the fourth argument.
                Unit.FsValues.SetCategoryValue(GetSelectedFanMatrixCode(), fanMatrixValue, true, false);
                Unit.FsValues.SetCategoryValue(GetSelectedFanSelectionCode(), fanSelectionValue, true, false);
                Unit.FsValues.SetCategoryValue(GetSelectedMotorConfigCode(), fanMotorValue, true, true);

                //General code to apply fan properties to feature string

                var test = Unit.FeatureString.FullFeatureString;
            }
            catch (Exception e)
            {
                // On failure the error is logged, shown with the unit's full feature string and
                // operating conditions, and sent as telemetry.
                Log.Error(e, $"[FS45UnitViewModel]");
                // Handle error
                var ErrorResult = new Result(true, "Fan Selection Error")
                {
                    Message = "There was an unexpected error; contact ECat support" + Environment.NewLine + e.Message
                };
                ErrorResult.FeatureStrings.Add(_unit.FeatureString.FullFeatureString); //Default to sending the original FS

                ErrorResult.Data = Unit.OperatingConditions;
                ShowErrorMessage(ErrorResult, true);

                var sp = AppService.GetInstance().ServiceProvider;
                TelemetryService.SendErrorTelemetryAsync(e, User.AuthedInfo.Email, "FS45UnitViewModel.ApplySelectionsToFeatureString", AppSettings, sp);
            }

            // The label and the fan's full feature string are refreshed whether or not applying
            // the selections succeeded.
            NewInfoText = GetFanLabelInfo();

            SelectedFanModel.Fan.FullFS = Unit.FeatureString.FullFeatureString;
        }
    }
}
