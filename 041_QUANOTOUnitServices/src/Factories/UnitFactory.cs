/*
 * Turns a feature string or a UnitType into the matching UnitBase subclass, and maps a UnitType
 * back to the feature string type and generation code used for lookups. CreateUnit(FeatureString)
 * reads the string's generation code and type, narrows the RN and RQ families by type, and then
 * lets a switch pick the class; several codes share one class, as LN, LZ and LF do. GetGen pulls
 * that code out of raw text. When nothing matches, the creation methods return null and
 * GetFsTypeAndGen returns an Undefined type with an empty code.
 */
using QUANOTO.FeatureStrings;
using QUANOTO.Unit.Services.Enums;
using QUANOTO.Unit.Services.Models;
using System;

namespace QUANOTO.Unit.Services.Factories;

public class UnitFactory {

    private UnitFactory() {
    }
    public static UnitBase CreateUnit(FeatureString fs) {
        UnitBase unit = null;

        // A null feature string yields null without any field being read.
        if (fs != null) {
            string gen = fs.Gen;
            var fsType = fs.FsType;

            // RN and RQ codes are re-keyed from the feature string type, not from the code text:
            // an RQ code with type RNE becomes "RNE" and builds an RNEUnit, while any type other
            // than RNE or RNA gives "RN" and an RNUnit.
            if (gen.StartsWith("RN") || gen.StartsWith("RQ")) {
                gen = fsType switch {
                    FeatureStringType.RNE => "RNE",
                    FeatureStringType.RNA => "RNA",
                    _ => "RN"
                };
            }

            // A code with no case, such as an unknown generation, leaves unit null.
            switch (gen) {
                case "RNA":
                    unit = new RNAUnit();
                    break;
                case "RNE":
                    unit = new RNEUnit();
                    break;
                case "RN":
                case "RQ":
                    unit = new RNUnit();
                    break;
                case "RZA":
                case "RZ":
                    unit = new RZAUnit();
                    break;
                case "CB":
                    unit = new CBUnit();
                    break;
                case "CF":
                    unit = new CFUnit();
                    break;
                case "F1":
                    unit = new F1Unit();
                    break;
                case "LN":
                case "LZ":
                case "LF":
                    unit = new LFLNLZUnit();
                    break;
                case "H3":
                case "V3":
                    unit = new H3V3Unit();
                    break;
                case "SA":
                    unit = new SAUnit();
                    break;
                case "SB":
                    unit = new SBUnit();
                    break;
                case "WV":
                case "WH":
                    unit = new WSHPUnit();
                    break;
            }
        }

        return unit;
    }
    /// <summary>
    /// Enum-keyed counterpart: types with no constructing case return null, and H3Unit and V3Unit
    /// both build an H3V3Unit.
    /// </summary>
    internal static UnitBase CreateUnit(UnitType unitType) {
        UnitBase unit = null;

        switch (unitType) {
            case UnitType.RNAUnit:
                unit = new RNAUnit();
                break;
            case UnitType.RNEUnit:
                unit = new RNEUnit();
                break;
            case UnitType.RNUnit:
                unit = new RNUnit();
                break;
            case UnitType.RNHorizUnit:
                unit = new RNAUnit();
                break;
            case UnitType.RZAUnit:
                unit = new RZAUnit();
                break;
            case UnitType.H3Unit:
            case UnitType.V3Unit:
                unit = new H3V3Unit();
                break;
            case UnitType.CFUnit:
                unit = new CFUnit();
                break;
            case UnitType.SAUnit:
                unit = new SAUnit();
                break;
            case UnitType.SBUnit:
                unit = new SBUnit();
                break;
            case UnitType.LFUnit:
                break;
            case UnitType.LNUnit:
                break;
            case UnitType.LZUnit:
                break;
            case UnitType.RQUnit:
                break;
            case UnitType.SplitComfortUnit:
                break;
            case UnitType.SplitDOASUnit:
                break;
            case UnitType.SplitServerUnit:
                break;
        }

        return unit;
    }

    /// <summary>
    /// Takes the first three characters and then drops a trailing dash: "RN-ABC" gives "RN-" and
    /// then "RN", "RZA..." stays "RZA", and strings of two or fewer characters come back whole, so
    /// "" returns "".
    /// </summary>
    public static string GetGen(string fs) {
        string gen = fs.Length > 2 ? fs[..3] : fs;
        if (!string.IsNullOrEmpty(gen) && gen[gen.Length - 1] == '-') {
            gen = gen[..2];
        }
        return gen;
    }
    /// <summary>
    /// RNAUnit, RNEUnit and RNHorizUnit all map to (RNE, "RN"), so the result cannot tell them
    /// apart; each call returns a new tuple.
    /// </summary>
    public static Tuple<FeatureStringType, string> GetFsTypeAndGen(UnitType unitType) {
        return unitType switch {
            UnitType.RNAUnit or UnitType.RNEUnit or UnitType.RNHorizUnit => new Tuple<FeatureStringType, string>(FeatureStringType.RNE, "RN"),
            UnitType.RNUnit => new Tuple<FeatureStringType, string>(FeatureStringType.Outdoor, "RN"),
            UnitType.RZAUnit => new Tuple<FeatureStringType, string>(FeatureStringType.RNE, "RZ"),
            UnitType.H3Unit or UnitType.V3Unit => new Tuple<FeatureStringType, string>(FeatureStringType.Outdoor, "H3"),
            UnitType.CFUnit => new Tuple<FeatureStringType, string>(FeatureStringType.Curb, "CF"),
            UnitType.SAUnit => new Tuple<FeatureStringType, string>(FeatureStringType.Outdoor, "SA"),
            UnitType.SBUnit => new Tuple<FeatureStringType, string>(FeatureStringType.Outdoor, "SB"),
            _ => new Tuple<FeatureStringType, string>(FeatureStringType.Undefined, "")
        };
    }
}
