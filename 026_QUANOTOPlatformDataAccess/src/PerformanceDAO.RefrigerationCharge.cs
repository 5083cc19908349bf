/*
 * Builds the refrigerant and oil charge totals for up to eight circuits from the rows that match a
 * feature string. The rows are summed into two parallel totals objects. The adjusted object scales
 * each refrigerant charge by that row's AdjustmentFactor. The unadjusted object keeps the raw
 * amounts. Both objects are wrapped in one result along with the per-circuit charge limit. After
 * summing, circuits whose total is zero are reported as null instead of 0.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using QUANOTO.FeatureStrings;
using QUANOTO.Platform.Domain;
using QUANOTO.Platform.Entity;
using Microsoft.EntityFrameworkCore;
namespace QUANOTO.Platform.DataAccess;

public sealed partial class PerformanceDAO
{
    /// <summary>
    /// Returns null when no rows match. Otherwise each circuit holds a sum across all matching
    /// rows, and LargestCharge_oz holds the biggest single per-row circuit value rather than the
    /// largest per-circuit sum.
    /// </summary>
    internal ComplexRefrigerationChargeCircuits GetRefrigerationChargeCircuits(FeatureString fs)
    {
        // ToList runs the query once, so the Count check, First and the loop below all work on the
        // same materialized rows rather than enumerating the source again.
        List<RefrigerationChargeCircuits> results = GetResultsVoltage<RefrigerationChargeCircuits>(Ctx.RefrigerationChargeCircuits, fs).ToList();
        // No matching rows gives a null result, not a zero-filled one, so callers must check for
        // null before reading Adjusted or Unadjusted.
        if (results.Count == 0)
        {
            return null;
        }
        // The oil type comes only from the first row, and both totals objects copy it. Any
        // different OilType on later rows is ignored.
        string oilType = results.First().OilType;
        // Every circuit starts at 0 so the loop can add to it without null checks.
        // AdjustmentFactor here is just set to 1 and is never used in the summing; the factor
        // applied is each row's own.
        RefrigerationChargeCircuits adjCharges = new()
        {
            ChargeC1_oz = 0,
            ChargeC2_oz = 0,
            ChargeC3_oz = 0,
            ChargeC4_oz = 0,
            ChargeC5_oz = 0,
            ChargeC6_oz = 0,
            ChargeC7_oz = 0,
            ChargeC8_oz = 0,
            OilChargeC1_oz = 0,
            OilChargeC2_oz = 0,
            OilChargeC3_oz = 0,
            OilChargeC4_oz = 0,
            OilChargeC5_oz = 0,
            OilChargeC6_oz = 0,
            OilChargeC7_oz = 0,
            OilChargeC8_oz = 0,
            AdjustmentFactor = 1,
            OilType = oilType
        };
        // This is a separate instance from adjCharges, so adding raw amounts here never changes
        // the adjusted sums.
        RefrigerationChargeCircuits unadjCharges = new()
        {
            ChargeC1_oz = 0,
            ChargeC2_oz = 0,
            ChargeC3_oz = 0,
            ChargeC4_oz = 0,
            ChargeC5_oz = 0,
            ChargeC6_oz = 0,
            ChargeC7_oz = 0,
            ChargeC8_oz = 0,
            OilChargeC1_oz = 0,
            OilChargeC2_oz = 0,
            OilChargeC3_oz = 0,
            OilChargeC4_oz = 0,
            OilChargeC5_oz = 0,
            OilChargeC6_oz = 0,
            OilChargeC7_oz = 0,
            OilChargeC8_oz = 0,
            AdjustmentFactor = 1,
            OilType = oilType
        };
        // ret holds references to the two totals objects, so the sums and null-outs done after
        // this line are what the caller sees. The limit is read once per call through GetConstant.
        ComplexRefrigerationChargeCircuits ret = new()
        {
            Adjusted = adjCharges,
            Unadjusted = unadjCharges,
            MaxAllowablePerCircuitCharge_oz = GetConstant(ConstantName.MaxRefCharge)
        };
        // Each row adds into the same running totals, so the order of rows does not change the
        // sums. It also does not change the largest values, because Max gives the same result in
        // any order.
        foreach (RefrigerationChargeCircuits rChargeRow in results)
        {
            // A null circuit on a row is skipped, not treated as 0. Example: c1 = 10.4 with factor
            // 1.5 gives 15.6, which rounds to 16 for the adjusted sum. The unadjusted sum gets
            // Math.Round(10.4) = 10. Math.Round rounds halves to even by default, so 2.5 becomes
            // 2.
            if (rChargeRow.ChargeC1_oz != null)
            {
                double c1 = (double)rChargeRow.ChargeC1_oz;
                double adjustedc1 = Math.Round(c1 * rChargeRow.AdjustmentFactor);
                adjCharges.ChargeC1_oz = adjCharges.ChargeC1_oz + adjustedc1;
                // The adjusted maximum compares the rounded scaled value, here 16.
                adjCharges.LargestCharge_oz = Math.Max(adjCharges.LargestCharge_oz, adjustedc1);
                unadjCharges.ChargeC1_oz = unadjCharges.ChargeC1_oz + Math.Round(c1);
                // The unadjusted maximum compares the unrounded raw value, so with 10.4 it records
                // 10.4 even though the sum received 10.
                unadjCharges.LargestCharge_oz = Math.Max(unadjCharges.LargestCharge_oz, c1);
            }
            // Circuits 2 through 8 repeat the circuit 1 steps exactly, each reading and writing
            // only its own numbered fields while sharing the one LargestCharge_oz on each totals
            // object.
            if (rChargeRow.ChargeC2_oz != null)
            {
                double c2 = (double)rChargeRow.ChargeC2_oz;
                double adjustedc2 = Math.Round(c2 * rChargeRow.AdjustmentFactor);
                adjCharges.ChargeC2_oz = adjCharges.ChargeC2_oz + adjustedc2;
                adjCharges.LargestCharge_oz = Math.Max(adjCharges.LargestCharge_oz, adjustedc2);
                unadjCharges.ChargeC2_oz = unadjCharges.ChargeC2_oz + Math.Round(c2);
                unadjCharges.LargestCharge_oz = Math.Max(unadjCharges.LargestCharge_oz, c2);
            }
            if (rChargeRow.ChargeC3_oz != null)
            {
                double c3 = (double)rChargeRow.ChargeC3_oz;
                double adjustedc3 = Math.Round(c3 * rChargeRow.AdjustmentFactor);
                adjCharges.ChargeC3_oz = adjCharges.ChargeC3_oz + adjustedc3;
                adjCharges.LargestCharge_oz = Math.Max(adjCharges.LargestCharge_oz, adjustedc3);
                unadjCharges.ChargeC3_oz = unadjCharges.ChargeC3_oz + Math.Round(c3);
                unadjCharges.LargestCharge_oz = Math.Max(unadjCharges.LargestCharge_oz, c3);
            }
            if (rChargeRow.ChargeC4_oz != null)
            {
                double c4 = (double)rChargeRow.ChargeC4_oz;
                double adjustedc4 = Math.Round(c4 * rChargeRow.AdjustmentFactor);
                adjCharges.ChargeC4_oz = adjCharges.ChargeC4_oz + adjustedc4;
                adjCharges.LargestCharge_oz = Math.Max(adjCharges.LargestCharge_oz, adjustedc4);
                unadjCharges.ChargeC4_oz = unadjCharges.ChargeC4_oz + Math.Round(c4);
                unadjCharges.LargestCharge_oz = Math.Max(unadjCharges.LargestCharge_oz, c4);
            }
            if (rChargeRow.ChargeC5_oz != null)
            {
                double c5 = (double)rChargeRow.ChargeC5_oz;
                double adjustedc5 = Math.Round(c5 * rChargeRow.AdjustmentFactor);
                adjCharges.ChargeC5_oz = adjCharges.ChargeC5_oz + adjustedc5;
                adjCharges.LargestCharge_oz = Math.Max(adjCharges.LargestCharge_oz, adjustedc5);
                unadjCharges.ChargeC5_oz = unadjCharges.ChargeC5_oz + Math.Round(c5);
                unadjCharges.LargestCharge_oz = Math.Max(unadjCharges.LargestCharge_oz, c5);
            }
            if (rChargeRow.ChargeC6_oz != null)
            {
                double c6 = (double)rChargeRow.ChargeC6_oz;
                double adjustedc6 = Math.Round(c6 * rChargeRow.AdjustmentFactor);
                adjCharges.ChargeC6_oz = adjCharges.ChargeC6_oz + adjustedc6;
                adjCharges.LargestCharge_oz = Math.Max(adjCharges.LargestCharge_oz, adjustedc6);
                unadjCharges.ChargeC6_oz = unadjCharges.ChargeC6_oz + Math.Round(c6);
                unadjCharges.LargestCharge_oz = Math.Max(unadjCharges.LargestCharge_oz, c6);
            }
            if (rChargeRow.ChargeC7_oz != null)
            {
                double c7 = (double)rChargeRow.ChargeC7_oz;
                double adjustedc7 = Math.Round(c7 * rChargeRow.AdjustmentFactor);
                adjCharges.ChargeC7_oz = adjCharges.ChargeC7_oz + adjustedc7;
                adjCharges.LargestCharge_oz = Math.Max(adjCharges.LargestCharge_oz, adjustedc7);
                unadjCharges.ChargeC7_oz = unadjCharges.ChargeC7_oz + Math.Round(c7);
                unadjCharges.LargestCharge_oz = Math.Max(unadjCharges.LargestCharge_oz, c7);
            }
            if (rChargeRow.ChargeC8_oz != null)
            {
                double c8 = (double)rChargeRow.ChargeC8_oz;
                double adjustedc8 = Math.Round(c8 * rChargeRow.AdjustmentFactor);
                adjCharges.ChargeC8_oz = adjCharges.ChargeC8_oz + adjustedc8;
                adjCharges.LargestCharge_oz = Math.Max(adjCharges.LargestCharge_oz, adjustedc8);
                unadjCharges.ChargeC8_oz = unadjCharges.ChargeC8_oz + Math.Round(c8);
                unadjCharges.LargestCharge_oz = Math.Max(unadjCharges.LargestCharge_oz, c8);
            }

            // Oil charges are never multiplied by AdjustmentFactor. Both totals receive the same
            // rounded amount, so the adjusted and unadjusted oil sums are always equal, and oil
            // does not affect LargestCharge_oz.
            if (rChargeRow.OilChargeC1_oz != null)
            {
                double c1 = (double)rChargeRow.OilChargeC1_oz;
                adjCharges.OilChargeC1_oz = adjCharges.OilChargeC1_oz + Math.Round(c1);
                unadjCharges.OilChargeC1_oz = unadjCharges.OilChargeC1_oz + Math.Round(c1);
            }
            // Oil circuits 2 through 8 follow the same pattern, skipping rows where that oil field
            // is null.
            if (rChargeRow.OilChargeC2_oz != null)
            {
                double c2 = (double)rChargeRow.OilChargeC2_oz;
                adjCharges.OilChargeC2_oz = adjCharges.OilChargeC2_oz + Math.Round(c2);
                unadjCharges.OilChargeC2_oz = unadjCharges.OilChargeC2_oz + Math.Round(c2);
            }
            if (rChargeRow.OilChargeC3_oz != null)
            {
                double c3 = (double)rChargeRow.OilChargeC3_oz;
                adjCharges.OilChargeC3_oz = adjCharges.OilChargeC3_oz + Math.Round(c3);
                unadjCharges.OilChargeC3_oz = unadjCharges.OilChargeC3_oz + Math.Round(c3);
            }
            if (rChargeRow.OilChargeC4_oz != null)
            {
                double c4 = (double)rChargeRow.OilChargeC4_oz;
                adjCharges.OilChargeC4_oz = adjCharges.OilChargeC4_oz + Math.Round(c4);
                unadjCharges.OilChargeC4_oz = unadjCharges.OilChargeC4_oz + Math.Round(c4);
            }
            if (rChargeRow.OilChargeC5_oz != null)
            {
                double c5 = (double)rChargeRow.OilChargeC5_oz;
                adjCharges.OilChargeC5_oz = adjCharges.OilChargeC5_oz + Math.Round(c5);
                unadjCharges.OilChargeC5_oz = unadjCharges.OilChargeC5_oz + Math.Round(c5);
            }
            if (rChargeRow.OilChargeC6_oz != null)
            {
                double c6 = (double)rChargeRow.OilChargeC6_oz;
                adjCharges.OilChargeC6_oz = adjCharges.OilChargeC6_oz + Math.Round(c6);
                unadjCharges.OilChargeC6_oz = unadjCharges.OilChargeC6_oz + Math.Round(c6);
            }
            if (rChargeRow.OilChargeC7_oz != null)
            {
                double c7 = (double)rChargeRow.OilChargeC7_oz;
                adjCharges.OilChargeC7_oz = adjCharges.OilChargeC7_oz + Math.Round(c7);
                unadjCharges.OilChargeC7_oz = unadjCharges.OilChargeC7_oz + Math.Round(c7);
            }
            if (rChargeRow.OilChargeC8_oz != null)
            {
                double c8 = (double)rChargeRow.OilChargeC8_oz;
                adjCharges.OilChargeC8_oz = adjCharges.OilChargeC8_oz + Math.Round(c8);
                unadjCharges.OilChargeC8_oz = unadjCharges.OilChargeC8_oz + Math.Round(c8);
            }
        }
        // Nulling is decided only by the unadjusted sum, and it clears the circuit in both
        // objects. A circuit no row supplied, or whose rounded raw values sum to 0, comes out as
        // null. Example: a lone raw 0.4 rounds to 0, so the circuit is nulled even though 0.4 with
        // factor 2 would have added 1 to the adjusted sum.
        if (unadjCharges.ChargeC1_oz == 0)
        {
            adjCharges.ChargeC1_oz = null;
            unadjCharges.ChargeC1_oz = null;
        }
        // Circuits 2 through 8 get the same zero-to-null step, each judged by its own unadjusted
        // total.
        if (unadjCharges.ChargeC2_oz == 0)
        {
            adjCharges.ChargeC2_oz = null;
            unadjCharges.ChargeC2_oz = null;
        }
        if (unadjCharges.ChargeC3_oz == 0)
        {
            adjCharges.ChargeC3_oz = null;
            unadjCharges.ChargeC3_oz = null;
        }
        if (unadjCharges.ChargeC4_oz == 0)
        {
            adjCharges.ChargeC4_oz = null;
            unadjCharges.ChargeC4_oz = null;
        }
        if (unadjCharges.ChargeC5_oz == 0)
        {
            adjCharges.ChargeC5_oz = null;
            unadjCharges.ChargeC5_oz = null;
        }
        if (unadjCharges.ChargeC6_oz == 0)
        {
            adjCharges.ChargeC6_oz = null;
            unadjCharges.ChargeC6_oz = null;
        }
        if (unadjCharges.ChargeC7_oz == 0)
        {
            adjCharges.ChargeC7_oz = null;
            unadjCharges.ChargeC7_oz = null;
        }
        if (unadjCharges.ChargeC8_oz == 0)
        {
            adjCharges.ChargeC8_oz = null;
            unadjCharges.ChargeC8_oz = null;
        }
        // Oil circuits follow the same rule. Because both oil sums are always equal, checking the
        // unadjusted one is the same as checking either.
        if (unadjCharges.OilChargeC1_oz == 0)
        {
            adjCharges.OilChargeC1_oz = null;
            unadjCharges.OilChargeC1_oz = null;
        }
        if (unadjCharges.OilChargeC2_oz == 0)
        {
            adjCharges.OilChargeC2_oz = null;
            unadjCharges.OilChargeC2_oz = null;
        }
        if (unadjCharges.OilChargeC3_oz == 0)
        {
            adjCharges.OilChargeC3_oz = null;
            unadjCharges.OilChargeC3_oz = null;
        }
        if (unadjCharges.OilChargeC4_oz == 0)
        {
            adjCharges.OilChargeC4_oz = null;
            unadjCharges.OilChargeC4_oz = null;
        }
        if (unadjCharges.OilChargeC5_oz == 0)
        {
            adjCharges.OilChargeC5_oz = null;
            unadjCharges.OilChargeC5_oz = null;
        }
        if (unadjCharges.OilChargeC6_oz == 0)
        {
            adjCharges.OilChargeC6_oz = null;
            unadjCharges.OilChargeC6_oz = null;
        }
        if (unadjCharges.OilChargeC7_oz == 0)
        {
            adjCharges.OilChargeC7_oz = null;
            unadjCharges.OilChargeC7_oz = null;
        }
        if (unadjCharges.OilChargeC8_oz == 0)
        {
            adjCharges.OilChargeC8_oz = null;
            unadjCharges.OilChargeC8_oz = null;
        }
        // LargestCharge_oz is never cleared by the null-outs, so it still reflects per-row values
        // even for circuits now reported as null.
        return ret;
    }
}
