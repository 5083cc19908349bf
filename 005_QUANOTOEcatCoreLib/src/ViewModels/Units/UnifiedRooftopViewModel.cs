/*
 * Maps the selected rooftop fan type onto feature-string codes and writes fan and motor selections
 * back into the unit's feature string. Supply, return and exhaust fans use feature numbers F3, F5
 * and F6, and each per-fan code adds a letter A through E to that number.
 * ApplySelectionsToFeatureString resolves all five codes from the selected fan, motor and fan
 * output data, sets them A to E, then rebuilds the label text. GetFanSelectionFromFanList reads
 * the stored matrix value back to learn the fan width.
 */
using QUANOTO.Ecat.CoreLib.ViewModels.Dialogs;
using QUANOTO.Ecat.Domain.Enums;
using QUANOTO.FeatureStrings;
using QUANOTO.Unit.Services.Models;
using QUANOTO.Unit.Services.Models.FanMotor;
using System.Collections.Generic;
using System.Linq;

namespace QUANOTO.Ecat.CoreLib.ViewModels.Units
{
    public class UnifiedRooftopViewModel : FanEnabledUnitViewModel
    {
        public UnifiedRooftopViewModel()
            : base()
        {
        }
        public UnifiedRooftopViewModel(string pageTitle, UnitBase? unit = null)
            : base(pageTitle, unit)
        {
            // Falls back to 0 when the unit has no OCCooling data.
            MixedAirCoolingDryBulb = Unit.OCCooling?.MixedAirStreamPoint.DryBulb ?? 0;
            IsActive = true;
            IsInitializing = false;
        }

        public UnifiedRooftopViewModel(UnitBase unit, bool isRepricing) : base(unit, isRepricing)
        {
        }

        ~UnifiedRooftopViewModel()
        {
        }

        protected override void Dispose(bool disposing)
        {
            // Messenger handlers are dropped only on an explicit dispose, but base cleanup runs in
            // both cases.
            if (disposing)
            {
                IsActive = false; // Mark inactive early
                Messenger.UnregisterAll(this);
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Keys must match the component names in the fan selection matrix.
        /// ApplySelectionsToFeatureString passes this dictionary to GetFeatureValueFromComponents,
        /// and GetFanSelectionFromFanList reads "FanWidth" back.
        /// </summary>
        protected override Dictionary<string, string> GetFanSelectionComponents(FanModel fanInfo)
        {
            return new()
            {
                { "BackdraftDampers", fanInfo.Fan.HasDamper ? "Yes" : "No" },
                { "FanWidth", fanInfo.Fan.IsFullWidthFan ? "Full" : "Narrow" },
                { "FansPerVFD", GetFansPerVFD(fanInfo) }
            };
        }

        protected override FanSelectionModel? GetFanSelectionFromFanList(string fanCode, int fanQty)
        {
            string matrixCode = GetSelectedFanMatrixCode();
            // Finds the matrix entry for the code, such as F3B, then the feature value currently
            // stored for that code. The component set of that value is taken, and compSets is null
            // when no value matches.
            var compSets = FeatureMatrixItems.FirstOrDefault(m => m.FeatureCode == matrixCode)!.FeatureValues
                .FirstOrDefault(c => c.FeatureValue == Unit.FeatureString.FeatureByName(matrixCode))?.Components;

            // Without a matched component set the fan counts as full width.
            bool isFullWidth = compSets == null || compSets["FanWidth"] == "Full";

            // Needs an exact match on fan code, quantity and width. If none matches, the first
            // selection in the list is used, and the result is null only when the list is empty.
            return FanSelections.FirstOrDefault(sel => sel.FanFeatureValue == fanCode && sel.Qty == fanQty && sel.IsFullWidth == isFullWidth)
                ?? FanSelections.FirstOrDefault();
        }

        protected override string GetFanLabelInfo()
        {
            // Each label segment joins the five A–E values of one fan group. When the supply
            // segment is "00G0G", return and exhaust are shown as "00000" even if the unit has
            // those fans.
            Rooftop2UnitFeatureString fs = (Unit.FeatureString as Rooftop2UnitFeatureString)!;
            FanTypesLabel = "Supply - Return - Exhaust";
            string supplyFs = $"{fs.F3A}{fs.F3B}{fs.F3C}{fs.F3D}{fs.F3E}";
            string newInfoText = supplyFs + " - ";

            //Return Fan Features
            if (Unit.HasReturnFan && !supplyFs.Equals("00G0G"))
            {
                newInfoText += $"{fs.F5A}{fs.F5B}{fs.F5C}{fs.F5D}{fs.F5E} - ";
            }
            else
            {
                newInfoText += "00000 - ";
            }

            //Exhaust Fan Features
            if (Unit.HasExhaustFan && !supplyFs.Equals("00G0G"))
            {
                newInfoText += $"{fs.F6A}{fs.F6B}{fs.F6C}{fs.F6D}{fs.F6E}";
            }
            else
            {
                newInfoText += "00000";
            }

            return newInfoText;
        }

        protected override string GetSelectedFanFeatureNumber()
        {
            // Any other fan type maps to F6, the same as exhaust.
            return SelectedFanType switch
            {
                FanType.Supply => "F3",
                FanType.Return => "F5",
                FanType.Exhaust => "F6",
                _ => "F6"
            };
        }

        protected override string GetSelectedFanQtyCode()
        {
            // For example, Supply gives "F3A". The B, C, D and E getters below follow the same
            // pattern.
            return GetSelectedFanFeatureNumber() + "A";
        }

        protected override string GetSelectedFanMatrixCode()
        {
            return GetSelectedFanFeatureNumber() + "B";
        }

        protected override string GetSelectedFanSelectionCode()
        {
            return GetSelectedFanFeatureNumber() + "C";
        }

        protected override string GetSelectedMotorConfigCode()
        {
            return GetSelectedFanFeatureNumber() + "D";
        }

        protected override string GetSelectedMotorHPCode()
        {
            return GetSelectedFanFeatureNumber() + "E";
        }

        protected override string GetSelectedMotorEfficiencyCode()
        {
            // Efficiency shares the D code because motor efficiency is one of the components
            // resolved into the D matrix value.
            return GetSelectedMotorConfigCode();
        }

        protected override bool GetShaftGroundingFromFeatureString()
        {
            return Unit.FsValues.FsString.UnitOptions.Has_ShaftGrounding;
        }

        protected override void SetFanOptionVisibility()
        {
            string gen = Unit.FeatureString.Gen;
            string series = Unit.FeatureString.FeatureByName("SERIES");

            // Damper and VFD type options show only for gen RZ, or for gen RN with series E.
            FanOptionVisibility.BackdraftDamper = gen == "RZ" || (gen == "RN" && series == "E");
            FanOptionVisibility.VfdType = gen == "RZ" || (gen == "RN" && series == "E");
            // Shaft grounding is offered whenever a nonzero VFD count is selected.
            FanOptionVisibility.ShaftGrounding = SelectedVfdCount != "0";
            // Min band size shows only for a supply fan on gen RN.
            FanOptionVisibility.MinBandSize = SelectedFanType == FanType.Supply ? gen == "RN" : false;
            FanOptionVisibility.VfdBypass = false;
        }

        protected override void ApplySelectionsToFeatureString()
        {
            // Yields the same F3/F5/F6 prefix as GetSelectedFanFeatureNumber.
            string fanfeature = "F" + (SelectedFanType == FanType.Supply ? "3" : SelectedFanType == FanType.Return ? "5" : "6");

            List<FeatureCodeMatrix> matrix = [.. UnitRepo.GetMatrixForFeatureString(Unit.FeatureString)];
            // If fanData is null, all three motor components below become null.
            var fanData = SelectedFanType == FanType.Supply ? Unit.SupplyFanSpData.FanOutputData : SelectedFanType == FanType.Return ? Unit.ReturnFanSpData.FanOutputData : Unit.ExhaustFanSpData.FanOutputData;

            Dictionary<string, string> compSetValues = GetFanSelectionComponents(SelectedFanModel);

            var compSets = new Dictionary<string, string>()
            {
                { "MotorEfficiency", fanData?.sMtrEff ?? null },
                { "MotorCasing", fanData?.MtrCasing ?? null },
                { "MotorNominalRPM", fanData?.MtrRPM.ToString() ?? null }
            };

            // Takes the first valid A option whose description starts with the selected quantity.
            // For example, Qty 2 picks the option whose description begins with "2".
            string fanqtyFeatureValue = FeatureStringValues.GetValidOptionsDescriptionDictionary(Unit.FsValues, fanfeature + "A").First(f => f.Value!.StartsWith(SelectedFan.Qty.ToString())).Key;
            string fanFanMatrixFeatureValue = matrix.First(f => f.FeatureCode == fanfeature + "B").GetFeatureValueFromComponents(compSetValues);
            string fanSelectionFeatureValue = SelectedFan.FanFeatureValue;

            string motorConfigFeatureValue = matrix.First(f => f.FeatureCode == fanfeature + "D").GetFeatureValueFromComponents(compSets);
            string motorSizeFeatureValue = SelectedFanMotor.MotorSizeFeatureValue;

            Unit.FsValues.SetCategoryValue(fanfeature + "A", fanqtyFeatureValue, true, false); //Fans - Quantity of Fans and Drive Type
            Unit.FsValues.SetCategoryValue(fanfeature + "B", fanFanMatrixFeatureValue, true, false); //Fans - Fan Selection Matrix
            Unit.FsValues.SetCategoryValue(fanfeature + "C", fanSelectionFeatureValue, true, false); //Fans - Fan Selection
            Unit.FsValues.SetCategoryValue(fanfeature + "D", motorConfigFeatureValue, true, false); //Fans - Motor Selection Matrix
            Unit.FsValues.SetCategoryValue(fanfeature + "E", motorSizeFeatureValue, true, true); //Fans - Motor HP and Electrical

            // The label is rebuilt only after all five codes are written so that it shows the new
            // values. The updated full feature string is then copied onto the selected fan.
            NewInfoText = GetFanLabelInfo();
            SelectedFanModel.Fan.FullFS = Unit.FeatureString.FullFeatureString;
        }

        /// <summary>
        /// Returns the same codes as GetSelectedMotorConfigCode, with F6D for any other fan type.
        /// </summary>
        protected override string GetMotorConfigCode()
        {
            return SelectedFanType switch
            {
                FanType.Supply => "F3D",
                FanType.Return => "F5D",
                FanType.Exhaust => "F6D",
                _ => "F6D",
            };
        }

        public override void ShowSpaDialog()
        {
            // Category F37 opens the custom SPA dialog, and every other category opens the
            // controls dialog.
            if (FSCategory.Code == "F37")
            {
                ShowCustomSpaDialog();
            }
            else
            {
                ShowControlsSpaDialog();
            }
        }
    }
}
