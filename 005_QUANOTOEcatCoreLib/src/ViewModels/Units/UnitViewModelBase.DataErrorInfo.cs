/*
 * Validates the unit's operating-condition inputs for WPF data binding through IDataErrorInfo.
 * Each Is...Valid method hands one property value and its OperatingConditionName to ValidateOC and
 * returns a Result. The indexer picks the validator by property name and passes the outcome to
 * UpdateOCErrorList, so _ocErrors tracks which fields currently fail. It then returns a
 * placeholder to WPF rather than the message, while Error reports nothing at object level. One
 * case, outside air cooling SCFM, also re-raises PropertyChanged for mixed air heating SCFM so
 * that field is checked again while _ocErrors still lists it.
 */
using System.ComponentModel;
using QUANOTO.Domain.Types;
using QUANOTO.Ecat.CoreLib.Helpers;
using QUANOTO.Ecat.CoreLib.Interfaces;
using QUANOTO.Ecat.CoreLib.Messages;
using QUANOTO.Ecat.CoreLib.Models;
using QUANOTO.Ecat.CoreLib.Models.Components;
using QUANOTO.Ecat.CoreLib.Models.Performance;
using QUANOTO.Ecat.Domain.Objects;
using CommunityToolkit.Mvvm.Messaging;
using QUANOTO.FeatureStrings;
using Application = System.Windows.Application;
using QUANOTO.DataAccess.Repository.Interfaces;
using QUANOTO.DataAccess.Repository.Models.Domain;
using QUANOTO.Platform.Domain.Enum;

namespace QUANOTO.Ecat.CoreLib.ViewModels.Units
{
    public abstract partial class UnitViewModelBase : PerformanceViewModelBase, INavigableViewModel, IDataErrorInfo
    {
        #region IDataError Interface
        /// <summary>
        /// Each Is...Valid method pairs one bound property with its OperatingConditionName limits
        /// and returns a Result whose IsError and Message drive the indexer below.
        /// </summary>
        public Result IsMixedAirHeatingACFMValid() => ValidateOC(MixedAirHeatingACFM, OperatingConditionName.AirflowMixedAirHeatingACFM);
        /// <summary>
        /// Dry bulb and wet bulb pass different OperatingConditionName values, so ValidateOC looks
        /// each one up on its own; swapping the names would check one temperature against the
        /// other's limits.
        /// </summary>
        public Result IsMixedAirHeatingDryBulbValid() => ValidateOC(MixedAirHeatingDryBulb, OperatingConditionName.DryBulbMixedAirHeating);
        public Result IsMixedAirHeatingWetBulbValid() => ValidateOC(MixedAirHeatingWetBulb, OperatingConditionName.WetBulbMixedAirHeating);

        /// <summary>
        /// The outside air cooling group has four validators: SCFM, ACFM, dry bulb and wet bulb.
        /// Each has a matching case in the indexer, and a validator without a case would never run
        /// when WPF validates a binding.
        /// </summary>
        public Result IsOutsideAirCoolingSCFMValid() => ValidateOC(OutsideAirCoolingSCFM, OperatingConditionName.AirflowOutsideAirCoolingSCFM);
        public Result IsOutsideAirCoolingACFMValid() => ValidateOC(OutsideAirCoolingACFM, OperatingConditionName.AirflowOutsideAirCoolingACFM);
        public Result IsOutsideAirCoolingDryBulbValid() => ValidateOC(OutsideAirCoolingDryBulb, OperatingConditionName.DryBulbOutsideAirCooling);
        public Result IsOutsideAirCoolingWetBulbValid() => ValidateOC(OutsideAirCoolingWetBulb, OperatingConditionName.WetBulbOutsideAirCooling);

        /// <summary>
        /// Heating airflows are validated apart from cooling ones because each uses its own
        /// OperatingConditionName, so a heating value that passes says nothing about the cooling
        /// value for the same air stream.
        /// </summary>
        public Result IsOutsideAirHeatingSCFMValid() => ValidateOC(OutsideAirHeatingSCFM, OperatingConditionName.AirflowOutsideAirHeatingSCFM);
        public Result IsOutsideAirHeatingACFMValid() => ValidateOC(OutsideAirHeatingACFM, OperatingConditionName.AirflowOutsideAirHeatingACFM);
        public Result IsOutsideAirHeatingDryBulbValid() => ValidateOC(OutsideAirHeatingDryBulb, OperatingConditionName.DryBulbOutsideAirHeating);
        public Result IsOutsideAirHeatingWetBulbValid() => ValidateOC(OutsideAirHeatingWetBulb, OperatingConditionName.WetBulbOutsideAirHeating);

        /// <summary>
        /// Return air follows the same four-field pattern in each mode. Adding a field means a new
        /// validator here and a case with the exact property name in the indexer below, or the
        /// field is never validated.
        /// </summary>
        public Result IsReturnAirCoolingSCFMValid() => ValidateOC(ReturnAirCoolingSCFM, OperatingConditionName.AirflowReturnAirCoolingSCFM);
        public Result IsReturnAirCoolingACFMValid() => ValidateOC(ReturnAirCoolingACFM, OperatingConditionName.AirflowReturnAirCoolingACFM);
        public Result IsReturnAirCoolingDryBulbValid() => ValidateOC(ReturnAirCoolingDryBulb, OperatingConditionName.DryBulbReturnAirCooling);
        public Result IsReturnAirCoolingWetBulbValid() => ValidateOC(ReturnAirCoolingWetBulb, OperatingConditionName.WetBulbReturnAirCooling);

        public Result IsReturnAirHeatingSCFMValid() => ValidateOC(ReturnAirHeatingSCFM, OperatingConditionName.AirflowReturnAirHeatingSCFM);
        public Result IsReturnAirHeatingACFMValid() => ValidateOC(ReturnAirHeatingACFM, OperatingConditionName.AirflowReturnAirHeatingACFM);
        public Result IsReturnAirHeatingDryBulbValid() => ValidateOC(ReturnAirHeatingDryBulb, OperatingConditionName.DryBulbReturnAirHeating);
        public Result IsReturnAirHeatingWetBulbValid() => ValidateOC(ReturnAirHeatingWetBulb, OperatingConditionName.WetBulbReturnAirHeating);

        /// <summary>
        /// Suction temperature is a single field with no cooling, heating or airflow variants.
        /// </summary>
        public Result IsSuctionTempValid() => ValidateOC(SuctionTemp, OperatingConditionName.SuctionTemp);

        /// <summary>
        /// IDataErrorInfo indexer called by WPF for each bound property name. Names must match the
        /// case labels exactly; any other name leaves result null, so nothing is recorded and an
        /// empty string means no error.
        /// </summary>
        public string this[string propName]
        {
            // WPF calls this getter when a bound property with data-error validation is read or
            // updated, so every call reruns the validator and updates the error list; it is not a
            // cached lookup.
            get
            {
                // Stays empty when the field passes, which WPF reads as no error.
                string validationMessage = string.Empty;
                Result result = null;

                // The match is ordinal and case-sensitive. A binding path spelled "suctionTemp",
                // or a property renamed without updating its label, falls to default and is
                // silently treated as valid.
                switch (propName)
                {
                    // Every case keeps the same three steps: call the validator, copy its Message
                    // only on error, then break. A case that left result null would stop the field
                    // from ever being cleared from the error list.
                    case "DesignAirCoolingSCFM":
                        result = IsDesignAirCoolingSCFMValid();
                        if (result.IsError)
                            validationMessage = result.Message;
                        break;
                    case "DesignAirCoolingACFM":
                        result = IsDesignAirCoolingACFMValid();
                        if (result.IsError)
                            validationMessage = result.Message;
                        break;
                    case "DesignAirCoolingDryBulb":
                        result = IsDesignAirCoolingDryBulbValid();
                        if (result.IsError)
                            validationMessage = result.Message;
                        break;
                    case "DesignAirCoolingWetBulb":
                        result = IsDesignAirCoolingWetBulbValid();
                        if (result.IsError)
                            validationMessage = result.Message;
                        break;

                    // Heating and cooling cases for the same stream are independent. An error on
                    // DesignAirHeatingSCFM leaves the DesignAirCoolingSCFM entry untouched,
                    // because each call passes only its own propName to UpdateOCErrorList.
                    case "DesignAirHeatingSCFM":
                        result = IsDesignAirHeatingSCFMValid();
                        if (result.IsError)
                            validationMessage = result.Message;
                        break;
                    case "DesignAirHeatingACFM":
                        result = IsDesignAirHeatingACFMValid();
                        if (result.IsError)
                            validationMessage = result.Message;
                        break;
                    case "DesignAirHeatingDryBulb":
                        result = IsDesignAirHeatingDryBulbValid();
                        if (result.IsError)
                            validationMessage = result.Message;
                        break;
                    case "DesignAirHeatingWetBulb":
                        result = IsDesignAirHeatingWetBulbValid();
                        if (result.IsError)
                            validationMessage = result.Message;
                        break;

                    case "MixedAirCoolingSCFM":
                        result = IsMixedAirCoolingSCFMValid();
                        if (result.IsError)
                            validationMessage = result.Message;
                        break;
                    case "MixedAirCoolingACFM":
                        result = IsMixedAirCoolingACFMValid();
                        if (result.IsError)
                            validationMessage = result.Message;
                        break;
                    case "MixedAirCoolingDryBulb":
                        result = IsMixedAirCoolingDryBulbValid();
                        if (result.IsError)
                            validationMessage = result.Message;
                        break;
                    case "MixedAirCoolingWetBulb":
                        result = IsMixedAirCoolingWetBulbValid();
                        if (result.IsError)
                            validationMessage = result.Message;
                        break;

                    // MixedAirHeatingSCFM is the field that the OutsideAirCoolingSCFM case below
                    // re-raises, so this case can run again even when the mixed air value itself
                    // was not edited.
                    case "MixedAirHeatingSCFM":
                        result = IsMixedAirHeatingSCFMValid();
                        if (result.IsError)
                            validationMessage = result.Message;
                        break;
                    case "MixedAirHeatingACFM":
                        result = IsMixedAirHeatingACFMValid();
                        if (result.IsError)
                            validationMessage = result.Message;
                        break;
                    case "MixedAirHeatingDryBulb":
                        result = IsMixedAirHeatingDryBulbValid();
                        if (result.IsError)
                            validationMessage = result.Message;
                        break;
                    case "MixedAirHeatingWetBulb":
                        result = IsMixedAirHeatingWetBulbValid();
                        if (result.IsError)
                            validationMessage = result.Message;
                        break;

                    // Only this airflow case also checks a dependent field; the other cases just
                    // pass the validator's message through.
                    case "OutsideAirCoolingSCFM":
                        result = IsOutsideAirCoolingSCFMValid();
                        // When this field passes and the heat airflow is synced, a mixed air
                        // heating SCFM that still has an entry in _ocErrors is re-raised by name.
                        // WPF then reads the indexer again for that name, which reruns its
                        // validator and lets UpdateOCErrorList drop the entry if the value now
                        // passes. Fields with no entry are not re-raised, and an error here skips
                        // the refresh entirely.
                        if (result.IsError)
                            validationMessage = result.Message;
                        else if(IsHeatAirflowSynced && _ocErrors.ContainsKey("MixedAirHeatingSCFM"))
                            OnPropertyChanged("MixedAirHeatingSCFM");

                        break;
                    case "OutsideAirCoolingACFM":
                        // ACFM has no such follow-up. A corrected outside air cooling ACFM
                        // re-raises no mixed air field, so any error on those fields stays until
                        // they are validated again on their own.
                        result = IsOutsideAirCoolingACFMValid();
                        if (result.IsError)
                            validationMessage = result.Message;
                        break;
                    case "OutsideAirCoolingDryBulb":
                        result = IsOutsideAirCoolingDryBulbValid();
                        if (result.IsError)
                            validationMessage = result.Message;
                        break;
                    case "OutsideAirCoolingWetBulb":
                        result = IsOutsideAirCoolingWetBulbValid();
                        if (result.IsError)
                            validationMessage = result.Message;
                        break;

                    // Each outside air heating field is checked through its own validator and
                    // entered in the error list here.
                    case "OutsideAirHeatingSCFM":
                        result = IsOutsideAirHeatingSCFMValid();
                        if (result.IsError)
                            validationMessage = result.Message;
                        break;
                    case "OutsideAirHeatingACFM":
                        result = IsOutsideAirHeatingACFMValid();
                        if (result.IsError)
                            validationMessage = result.Message;
                        break;
                    case "OutsideAirHeatingDryBulb":
                        result = IsOutsideAirHeatingDryBulbValid();
                        if (result.IsError)
                            validationMessage = result.Message;
                        break;
                    case "OutsideAirHeatingWetBulb":
                        result = IsOutsideAirHeatingWetBulbValid();
                        if (result.IsError)
                            validationMessage = result.Message;
                        break;


                    // Return air cases have no cross-field refresh either, so each result affects
                    // only its own entry in the error list.
                    case "ReturnAirCoolingSCFM":
                        result = IsReturnAirCoolingSCFMValid();
                        if (result.IsError)
                            validationMessage = result.Message;
                        break;
                    case "ReturnAirCoolingACFM":
                        result = IsReturnAirCoolingACFMValid();
                        if (result.IsError)
                            validationMessage = result.Message;
                        break;
                    case "ReturnAirCoolingDryBulb":
                        result = IsReturnAirCoolingDryBulbValid();
                        if (result.IsError)
                            validationMessage = result.Message;
                        break;
                    case "ReturnAirCoolingWetBulb":
                        result = IsReturnAirCoolingWetBulbValid();
                        if (result.IsError)
                            validationMessage = result.Message;
                        break;

                    case "ReturnAirHeatingSCFM":
                        result = IsReturnAirHeatingSCFMValid();
                        if (result.IsError)
                            validationMessage = result.Message;
                        break;
                    case "ReturnAirHeatingACFM":
                        result = IsReturnAirHeatingACFMValid();
                        if (result.IsError)
                            validationMessage = result.Message;
                        break;
                    case "ReturnAirHeatingDryBulb":
                        result = IsReturnAirHeatingDryBulbValid();
                        if (result.IsError)
                            validationMessage = result.Message;
                        break;
                    case "ReturnAirHeatingWetBulb":
                        result = IsReturnAirHeatingWetBulbValid();
                        if (result.IsError)
                            validationMessage = result.Message;
                        break;

                    // SuctionTemp is the last handled name. Any other bound property without a
                    // case goes to default and is never added to the error list.
                    case "SuctionTemp":
                        result = IsSuctionTempValid();
                        if (result.IsError)
                            validationMessage = result.Message;
                        break;


                    // Properties without limits fall through with result null and report no error.
                    default:
                        break;
                }

                // Null only for unhandled property names; those never touch the error list.
                if (result != null)
                {
                    // Runs for every handled property, valid or not, so a field that was corrected
                    // has its earlier entry cleared from the error list. This must happen before
                    // the message is replaced below, so the list keeps the real text.
                    UpdateOCErrorList(propName, result.IsError, validationMessage);

                    // WPF requires return of a single space character to indicate error when OnDataErrorsChanged is used
                    if (result.IsError)
                        validationMessage = " ";
                }

                // Worked case: an out-of-range SuctionTemp gives IsError true, so
                // UpdateOCErrorList receives the validator's message under "SuctionTemp" and WPF
                // receives " ". A valid value passes false to UpdateOCErrorList, and WPF receives
                // an empty string. The readable text is therefore kept only in the error list,
                // never in the returned string.
                return validationMessage;
            }
        }

        /// <summary>
        /// Whole-object error is always empty; errors are reported per property through the indexer
        /// only.
        /// </summary>
        public string Error
        {
            // This ignores _ocErrors, so a caller that checks only Error sees no problem even
            // while single fields fail. Per-field state has to be read through the indexer or the
            // error list.
            get { return string.Empty; }
        }
        #endregion
    }
}
