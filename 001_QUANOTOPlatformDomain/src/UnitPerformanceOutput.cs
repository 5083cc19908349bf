/*
 * Bundles a calculated UnitOutput with its operating conditions and optional validations, copying
 * out the feature strings, the three modes and the cooling mode's fans. The constructor throws
 * when the output has no modes or no cooling mode.
 */
using QUANOTO.FeatureStrings;
using QUANOTO.Platform.Domain.Objects;
using System;
using System.Collections.Generic;

namespace QUANOTO.Platform.Domain;

/// <summary>
/// UnitPerformance reduced to a form that is easy to work with.
/// </summary>
internal class UnitPerformanceOutput
{
    internal readonly FeatureString Fs1;
    internal readonly FeatureString Fs2;
    internal readonly UnitOutput Uo;
    internal readonly List<OperatingCondition> Oc;

    internal readonly UnitPerformanceModeOutput Cooling;
    internal readonly UnitPerformanceModeOutput Heating;
    internal readonly UnitPerformanceModeOutput EmergencyHeat;
    internal readonly ValidationGroup Validations;

    internal readonly FanAssemblyOutput SupplyFan;
    internal readonly FanAssemblyOutput ReturnFan;
    internal readonly FanAssemblyOutput ExhaustFan;

    /// <summary>
    /// These forward to Uo on each read rather than copying.
    /// </summary>
    internal bool IsSplit                           => this.Uo.UnitIsSplit;
    internal List<Nameplate> Nameplates             => this.Uo.Nameplates;
    internal List<Nameplate> Nameplates2            => this.Uo.NameplatesCondensingUnit;

    internal UnitPerformanceOutput(UnitOutput uo, List<OperatingCondition> oc, ValidationGroup validations = null)
    {
        // A null uo fails here with NullReferenceException, before any check below.
        this.Fs1 = uo.UnitFeatureString;
        // The second feature string is kept only for split units; otherwise it is null.
        this.Fs2 = uo.UnitIsSplit ? uo.UnitFeatureStringCondensingUnit : null;
        this.Uo = uo;
        this.Oc = oc;
        this.Validations = validations;

        if (uo.Modes == null || uo.Modes.Count == 0)
        {
            throw new Exception("Received UnitOutput with null or empty Modes");
        }

        this.Cooling = uo.ModeCooling;
        this.Heating = uo.ModeHeating;
        this.EmergencyHeat = uo.ModeEmergencyHeat;

        if (this.Cooling == null)
        {
            throw new Exception("Received UnitOutput with missing cooling mode.");
        }

        // Fans come only from the cooling mode, so this runs after the null check above; heating
        // fans are not read.
        this.Cooling.GetFans(out this.SupplyFan, out this.ReturnFan, out this.ExhaustFan);
    }
}
