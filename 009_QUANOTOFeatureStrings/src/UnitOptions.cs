/*
 * Maps one unit's feature string to option codes and yes/no feature flags. The Cat_ and Opt_
 * getters switch on the feature string type held in _fs, and sometimes on its Gen, and return a
 * fixed code string or the "N/A" sentinel. Has filters the UnitOptionConditions table by type, Gen
 * and option, passes each matching condition string to _fs.MeetsCondition and ORs the answers; for
 * a FeatureStringM2 it also consults the UnitOptions of each of its modules. The Has_ properties
 * and the HasX(value) methods only forward to Has. _fs starts null, so code in the same assembly
 * must assign it before any getter that reads it is used.
 */
using System;
using System.Collections.Generic;

namespace QUANOTO.FeatureStrings;

/// <summary>
/// XmlSerializer reads this attribute and calls a static method named GetCustomSchema on this class
/// to get the schema, instead of inferring one from the public members.
/// </summary>
[System.Xml.Serialization.XmlSchemaProvider("GetCustomSchema")]
public class UnitOptions
{
    /// <summary>
    /// Both values are fixed at construction and are only read back through DBVersion and
    /// FSDLLVersion; no code here changes them.
    /// </summary>
    private readonly string _dbVersion = "6.649", _fsDLLVersion = "6.2.2.1";
    /// <summary>
    /// The shared sentinel that every Cat_ and Opt_ getter returns for a type it does not support,
    /// so callers can compare against one value. Cat_HwAlt is the one getter that also returns
    /// string.Empty for some types.
    /// </summary>
    private string _notAvailable = "N/A";

    /// <summary>
    /// Builds an instance with no feature string attached; the table field initializer still runs,
    /// so each instance gets its own copy of the condition list.
    /// </summary>
    public UnitOptions()
    {
        // Leaves _fs unset. Any Cat_, Opt_ or Has read before _fs is assigned throws
        // NullReferenceException at the first _fs.FsType or _fs.Gen access.
        _fs = null;
    }

    /// <summary>
    /// The feature string this object reports on. It is internal, so only code in the same assembly
    /// can attach it. Every switch and every Has call reads its FsType, Gen and MeetsCondition, so
    /// replacing it changes all later answers at once.
    /// </summary>
    internal FeatureString _fs
    {
        get;
        set;
    }

    /// <summary>
    /// Returns the code for the supply fan category. Only Rooftop2FS and RooftopFS get a code, and
    /// each gets its own. The listed non-rooftop types and any unlisted type, such as
    /// WSHPFeatureString, end in _notAvailable.
    /// </summary>
    public string Cat_SupplyFan
    {
        get
        {
            // This is the first dereference of _fs; if _fs is null the getter throws here instead
            // of returning _notAvailable.
            switch (_fs.FsType)
            {
                case FeatureStringType.Rooftop2FS:
                    return "F3AF3BF3CF3DF3E";
                // These grouped cases return the same value as default, so adding a type to this
                // group or removing one from it does not change the result.
                case FeatureStringType.ChillerFeatureString:
                case FeatureStringType.CondensingUnitFS:
                case FeatureStringType.FS16:
                case FeatureStringType.FS19:
                case FeatureStringType.FS45:
                    return _notAvailable;
                case FeatureStringType.RooftopFS:
                    return "F3AF3BF3CF3D";
                default:
                    return _notAvailable;
            }
        }
    }

    /// <summary>
    /// Has the same shape as Cat_SupplyFan: each rooftop type gets its own return fan code, and
    /// every other type, listed or not, gets _notAvailable.
    /// </summary>
    public string Cat_ReturnFan
    {
        get
        {
            switch (_fs.FsType)
            {
                // Rooftop2FS and RooftopFS return different codes here, so the two rooftop cases
                // cannot be merged into one label the way Cat_VFD_Type merges them.
                case FeatureStringType.Rooftop2FS:
                    return "F5AF5BF5CF5DF5E";
                case FeatureStringType.ChillerFeatureString:
                case FeatureStringType.CondensingUnitFS:
                case FeatureStringType.FS16:
                case FeatureStringType.FS19:
                case FeatureStringType.FS45:
                    return _notAvailable;
                case FeatureStringType.RooftopFS:
                    return "F5AF5BF5CF5D";
                default:
                    return _notAvailable;
            }
        }
    }

    /// <summary>
    /// Has the same shape as the supply and return fan getters: one code per rooftop type, and
    /// _notAvailable for every other type.
    /// </summary>
    public string Cat_ExhaustFan
    {
        get
        {
            switch (_fs.FsType)
            {
                case FeatureStringType.Rooftop2FS:
                    return "F6AF6BF6CF6DF6E";
                case FeatureStringType.ChillerFeatureString:
                case FeatureStringType.CondensingUnitFS:
                case FeatureStringType.FS16:
                case FeatureStringType.FS19:
                case FeatureStringType.FS45:
                    return _notAvailable;
                case FeatureStringType.RooftopFS:
                    return "F6AF6BF6CF6D";
                default:
                    return _notAvailable;
            }
        }
    }

    /// <summary>
    /// Returns the fan category code. For FS16 and FS45 the answer depends on the unit's Gen as
    /// well as its type. Both rooftop types return the same code, and everything else returns
    /// _notAvailable.
    /// </summary>
    public string Cat_Fan
    {
        get
        {
            switch (_fs.FsType)
            {
                case FeatureStringType.ChillerFeatureString:
                case FeatureStringType.CondensingUnitFS:
                    return _notAvailable;
                case FeatureStringType.FS16:
                    // The Gen switch compares exact strings, not substrings as Has does. With Gen
                    // "CB" or "CC" the result is "F1"; with Gen "CA", or a null Gen, control falls
                    // to default and returns _notAvailable.
                    switch (_fs.Gen)
                    {
                        case "CB":
                        case "CC":
                            return "F1";
                        default:
                            return _notAvailable;
                    }
                case FeatureStringType.FS19:
                    return _notAvailable;
                case FeatureStringType.FS45:
                    // Eleven FS45 generation codes share the "F1A" result. Any FS45 Gen outside
                    // the list, including null, returns _notAvailable.
                    switch (_fs.Gen)
                    {
                        case "RN":
                        case "RQ":
                        case "RL":
                        case "SA":
                        case "LL":
                        case "CL":
                        case "BL":
                        case "H3":
                        case "V3":
                        case "SB":
                        case "LC":
                            return "F1A";
                        default:
                            return _notAvailable;
                    }
                // Both rooftop types return the same code here, unlike the separate codes they get
                // in the supply, return and exhaust fan getters.
                case FeatureStringType.Rooftop2FS:
                    return "F4A";
                case FeatureStringType.RooftopFS:
                    return "F4A";
                default:
                    return _notAvailable;
            }
        }
    }

    /// <summary>
    /// Only ChillerFeatureString has a pump category code. The explicit cases for the other types
    /// return the same _notAvailable as default.
    /// </summary>
    public string Cat_Pump
    {
        get
        {
            switch (_fs.FsType)
            {
                case FeatureStringType.CondensingUnitFS:
                case FeatureStringType.FS45:
                case FeatureStringType.RooftopFS:
                    return _notAvailable;
                case FeatureStringType.ChillerFeatureString:
                    return "F2";
                case FeatureStringType.Rooftop2FS:
                    return _notAvailable;
                default:
                    return _notAvailable;
            }
        }
    }

    /// <summary>
    /// Returns the warranty category code. It is defined only for the two rooftop types, which
    /// share one code; all eight listed types and any unlisted one get _notAvailable.
    /// </summary>
    public string Cat_Warranty
    {
        get
        {
            switch (_fs.FsType)
            {
                case FeatureStringType.CondensingUnitFS:
                case FeatureStringType.FS16:
                case FeatureStringType.FS19:
                case FeatureStringType.FS45:
                case FeatureStringType.FSM2Module:
                case FeatureStringType.NotSet:
                case FeatureStringType.ChillerFeatureString:
                case FeatureStringType.WSHPFeatureString:
                    return _notAvailable;
                case FeatureStringType.RooftopFS:
                    return "F35";
                case FeatureStringType.Rooftop2FS:
                    return "F35";
                default:
                    return _notAvailable;
            }
        }
    }

    /// <summary>
    /// Returns the SPA category code for most types. FS16 depends on Gen; FSM2, FSM2Module, NotSet
    /// and WSHPFeatureString get _notAvailable. This getter is separate from the SPA rows in
    /// UnitOptionConditions, so editing one does not update the other.
    /// </summary>
    public string Cat_Spa
    {
        get
        {
            switch (_fs.FsType)
            {
                case FeatureStringType.ChillerFeatureString:
                    return "F35";
                case FeatureStringType.CondensingUnitFS:
                    return "F22";
                case FeatureStringType.FS16:
                    // Same exact-match Gen test as in Cat_Fan: only "CB" and "CC" yield "F7". Any
                    // other FS16 generation, or a null Gen, gets _notAvailable.
                    switch (_fs.Gen)
                    {
                        case "CB":
                        case "CC":
                            return "F7";
                        default:
                            return _notAvailable;
                    }
                case FeatureStringType.FS19:
                    return "F10";
                case FeatureStringType.FS45:
                    return "F23";
                case FeatureStringType.FSM2:
                case FeatureStringType.FSM2Module:
                case FeatureStringType.NotSet:
                    return _notAvailable;
                case FeatureStringType.Rooftop2FS:
                    return "F37";
                case FeatureStringType.RooftopFS:
                    return "F37";
                case FeatureStringType.WSHPFeatureString:
                    return _notAvailable;
                default:
                    return _notAvailable;
            }//switch (_fs.FsType)
        }
    }

    /// <summary>
    /// Returns the heat quantity category. FS45 and the two rooftop types have codes, and the
    /// rooftops share one; the code is used only as a returned string and nothing here parses it.
    /// </summary>
    public string Cat_Heat_Qty
    {
        get
        {
            switch (_fs.FsType)
            {
                case FeatureStringType.FS45:
                    return "B2";
                case FeatureStringType.CondensingUnitFS:
                case FeatureStringType.FS16:
                case FeatureStringType.FS19:
                case FeatureStringType.ChillerFeatureString:
                case FeatureStringType.FSM2Module:
                case FeatureStringType.NotSet:
                case FeatureStringType.WSHPFeatureString:
                    return _notAvailable;
                case FeatureStringType.RooftopFS:
                    return "B3";
                case FeatureStringType.Rooftop2FS:
                    return "B3";
                default:
                    return _notAvailable;
            }
        }
    }

    /// <summary>
    /// Returns the heat circuit category. For every type it gives the same result as
    /// Cat_Heat_Staging: FS45 gets one code and both rooftops get another.
    /// </summary>
    public string Cat_Heat_Circuit
    {
        get
        {
            switch (_fs.FsType)
            {
                case FeatureStringType.FS45:
                    return "B3";
                case FeatureStringType.CondensingUnitFS:
                case FeatureStringType.FS16:
                case FeatureStringType.FS19:
                case FeatureStringType.ChillerFeatureString:
                case FeatureStringType.FSM2Module:
                case FeatureStringType.NotSet:
                case FeatureStringType.WSHPFeatureString:
                    return _notAvailable;
                case FeatureStringType.RooftopFS:
                    return "B4";
                case FeatureStringType.Rooftop2FS:
                    return "B4";
                default:
                    return _notAvailable;
            }
        }
    }

    /// <summary>
    /// Returns the VFD type category. Only the rooftop types have one, and they share one case
    /// label because their codes are identical.
    /// </summary>
    public string Cat_VFD_Type
    {
        get
        {
            switch (_fs.FsType)
            {
                case FeatureStringType.ChillerFeatureString:
                case FeatureStringType.CondensingUnitFS:
                case FeatureStringType.FS16:
                case FeatureStringType.FS19:
                case FeatureStringType.FS45:
                case FeatureStringType.FSM2Module:
                case FeatureStringType.NotSet:
                case FeatureStringType.WSHPFeatureString:
                    return _notAvailable;
                case FeatureStringType.RooftopFS:
                case FeatureStringType.Rooftop2FS:
                    return "F29";
                default:
                    return _notAvailable;
            }
        }
    }

    /// <summary>
    /// Returns the cooling staging category. FS19, FSM2Module, WSHPFeatureString and NotSet are not
    /// listed and reach default. Four types share "A5", while FS16 and FS45 have their own codes.
    /// </summary>
    public string Cat_Cooling_Staging
    {
        get
        {
            switch (_fs.FsType)
            {
                case FeatureStringType.ChillerFeatureString:
                    return "A5";
                case FeatureStringType.CondensingUnitFS:
                    return "A5";
                case FeatureStringType.FS16:
                    return "A2";
                case FeatureStringType.RooftopFS:
                    return "A5";
                case FeatureStringType.FS45:
                    return "A4";
                case FeatureStringType.Rooftop2FS:
                    return "A5";
                default:
                    return _notAvailable;
            }
        }
    }

    /// <summary>
    /// Returns the chilled water coil category. It is separate from Has_ChilledWaterCoil, which
    /// decides presence from the condition table rather than from this code.
    /// </summary>
    public string Cat_ChilledWaterCoil
    {
        get
        {
            switch (_fs.FsType)
            {
                case FeatureStringType.ChillerFeatureString:
                case FeatureStringType.CondensingUnitFS:
                case FeatureStringType.FS19:
                case FeatureStringType.FS16:
                    return _notAvailable;
                case FeatureStringType.FS45:
                    return "A2";
                case FeatureStringType.FSM2Module:
                case FeatureStringType.NotSet:
                case FeatureStringType.WSHPFeatureString:
                    return _notAvailable;
                case FeatureStringType.RooftopFS:
                    return "A3";
                case FeatureStringType.Rooftop2FS:
                    return "A3";
                default:
                    return _notAvailable;
            }
        }
    }

    /// <summary>
    /// Returns the altitude category. FS45 gets a single-letter code and the rooftop types share a
    /// longer one; every other type gets _notAvailable.
    /// </summary>
    public string Cat_Altitude
    {
        get
        {
            switch (_fs.FsType)
            {
                case FeatureStringType.FS45:
                    return "B";
                case FeatureStringType.CondensingUnitFS:
                case FeatureStringType.FS16:
                case FeatureStringType.FS19:
                case FeatureStringType.ChillerFeatureString:
                case FeatureStringType.FSM2Module:
                case FeatureStringType.NotSet:
                    return _notAvailable;
                case FeatureStringType.Rooftop2FS:
                    return "B2";
                case FeatureStringType.RooftopFS:
                    return "B2";
                case FeatureStringType.WSHPFeatureString:
                    return _notAvailable;
                default:
                    return _notAvailable;
            }
        }
    }

    /// <summary>
    /// Returns the controls category. Chiller, both rooftop types and WSHPFeatureString have codes,
    /// and the two rooftops share one.
    /// </summary>
    public string Cat_Controls
    {
        get
        {
            switch (_fs.FsType)
            {
                case FeatureStringType.ChillerFeatureString:
                    return "F10D";
                case FeatureStringType.CondensingUnitFS:
                case FeatureStringType.FS16:
                case FeatureStringType.FS19:
                case FeatureStringType.FS45:
                    return _notAvailable;
                case FeatureStringType.Rooftop2FS:
                    return "F16B";
                case FeatureStringType.NotSet:
                    return _notAvailable;
                case FeatureStringType.RooftopFS:
                    return "F16B";
                case FeatureStringType.WSHPFeatureString:
                    return "F6A";
                default:
                    return _notAvailable;
            }
        }
    }

    /// <summary>
    /// Returns the preheat quantity category. For FS45 the result depends on Gen. Both rooftop
    /// types share "F17B", which Cat_PreHeat_Circuit also returns for them.
    /// </summary>
    public string Cat_PreHeat_Qty
    {
        get
        {
            switch (_fs.FsType)
            {
                case FeatureStringType.ChillerFeatureString:
                case FeatureStringType.CondensingUnitFS:
                case FeatureStringType.FS16:
                case FeatureStringType.FS19:
                    return _notAvailable;
                case FeatureStringType.FS45:
                    // Tests Gen by substring within one literal. Gen "V3" or "SA" gives "B2", and
                    // Gen "RN" gives "F14A". An empty Gen is contained in any string and also
                    // gives "B2", while a null Gen makes Contains throw ArgumentNullException.
                    if ("H3;V3;SA;SB".Contains(_fs.Gen)) return "B2";
                    return "F14A";
                case FeatureStringType.FSM2Module:
                case FeatureStringType.NotSet:
                case FeatureStringType.WSHPFeatureString:
                    return _notAvailable;
                case FeatureStringType.Rooftop2FS:
                case FeatureStringType.RooftopFS:
                    return "F17B";
                default:
                    return _notAvailable;
            }
        }
    }

    /// <summary>
    /// Returns the preheat type category, using the same Gen substring test as Cat_PreHeat_Qty but
    /// different result codes.
    /// </summary>
    public string Cat_PreHeat_Type
    {
        get
        {
            switch (_fs.FsType)
            {
                case FeatureStringType.ChillerFeatureString:
                case FeatureStringType.CondensingUnitFS:
                case FeatureStringType.FS16:
                case FeatureStringType.FS19:
                    return _notAvailable;
                case FeatureStringType.FS45:
                    // Gen "H3" gives "B1"; any FS45 Gen not found in the literal, such as "RL",
                    // gives "F14A". "F14A" is the same fallback that Cat_PreHeat_Qty uses.
                    if ("H3;V3;SA;SB".Contains(_fs.Gen)) return "B1";
                    return "F14A";
                case FeatureStringType.FSM2Module:
                case FeatureStringType.NotSet:
                case FeatureStringType.WSHPFeatureString:
                    return _notAvailable;
                case FeatureStringType.Rooftop2FS:
                case FeatureStringType.RooftopFS:
                    return "F17A";
                default:
                    return _notAvailable;
            }
        }
    }

    /// <summary>
    /// Returns the preheat circuit category, using the same three-way layout as the other two
    /// preheat getters.
    /// </summary>
    public string Cat_PreHeat_Circuit
    {
        get
        {
            switch (_fs.FsType)
            {
                case FeatureStringType.ChillerFeatureString:
                case FeatureStringType.CondensingUnitFS:
                case FeatureStringType.FS16:
                case FeatureStringType.FS19:
                    return _notAvailable;
                case FeatureStringType.FS45:
                    // Here the fallback is "F14B", not "F14A", so for non-listed FS45 generations
                    // the circuit code differs from the quantity and type codes.
                    if ("H3;V3;SA;SB".Contains(_fs.Gen)) return "B3";
                    return "F14B";
                case FeatureStringType.FSM2Module:
                case FeatureStringType.NotSet:
                case FeatureStringType.WSHPFeatureString:
                    return _notAvailable;
                case FeatureStringType.Rooftop2FS:
                case FeatureStringType.RooftopFS:
                    return "F17B";
                default:
                    return _notAvailable;
            }
        }
    }

    /// <summary>
    /// Lists only FS45 and the two rooftop types; every other type reaches default and gets
    /// _notAvailable. Its values match Cat_Heat_Circuit case for case.
    /// </summary>
    public string Cat_Heat_Staging
    {
        get
        {
            switch (_fs.FsType)
            {
                case FeatureStringType.FS45:
                    return "B3";
                case FeatureStringType.RooftopFS:
                case FeatureStringType.Rooftop2FS:
                    return "B4";
                default:
                    return _notAvailable;
            }
        }
    }

    /// <summary>
    /// Returns the gas option letters. Only the rooftop types get them, and both get the same
    /// string; every other type, including FS16 in its own case, gets _notAvailable.
    /// </summary>
    public string Opt_Gas
    {
        get
        {
            switch (_fs.FsType)
            {
                case FeatureStringType.ChillerFeatureString:
                case FeatureStringType.CondensingUnitFS:
                case FeatureStringType.FS19:
                case FeatureStringType.FS45:
                case FeatureStringType.FSM2Module:
                case FeatureStringType.NotSet:
                case FeatureStringType.WSHPFeatureString:
                    return _notAvailable;
                case FeatureStringType.RooftopFS:
                    return "CDEFGH";
                case FeatureStringType.Rooftop2FS:
                    return "CDEFGH";
                case FeatureStringType.FS16:
                    return _notAvailable;
                default:
                    return _notAvailable;
            }
        }
    }

    /// <summary>
    /// Returns the high-altitude option codes. FS45 has a code here but none in Opt_Altitude_Low,
    /// so the two getters cannot be assumed to be defined together.
    /// </summary>
    public string Opt_Altitude_High
    {
        get
        {
            switch (_fs.FsType)
            {
                case FeatureStringType.FS45:
                    return "489";
                case FeatureStringType.CondensingUnitFS:
                case FeatureStringType.FS16:
                case FeatureStringType.FS19:
                case FeatureStringType.ChillerFeatureString:
                case FeatureStringType.FSM2Module:
                case FeatureStringType.NotSet:
                case FeatureStringType.WSHPFeatureString:
                    return _notAvailable;
                case FeatureStringType.RooftopFS:
                    return "CD";
                case FeatureStringType.Rooftop2FS:
                    return "CD";
                default:
                    return _notAvailable;
            }
        }
    }

    /// <summary>
    /// Returns the low-altitude option codes. Only the two rooftop types get a value, and it is the
    /// same for both; every case, listed or not, otherwise ends in _notAvailable.
    /// </summary>
    public string Opt_Altitude_Low
    {
        get
        {
            switch (_fs.FsType)
            {
                case FeatureStringType.ChillerFeatureString:
                case FeatureStringType.FS45:
                    return _notAvailable;
                case FeatureStringType.CondensingUnitFS:
                    return _notAvailable;
                case FeatureStringType.FS16:
                    return _notAvailable;
                case FeatureStringType.FS19:
                    return _notAvailable;
                case FeatureStringType.FSM2Module:
                    return _notAvailable;
                case FeatureStringType.NotSet:
                    return _notAvailable;
                case FeatureStringType.Rooftop2FS:
                    return "AB";
                case FeatureStringType.RooftopFS:
                    return "AB";
                case FeatureStringType.WSHPFeatureString:
                    return _notAvailable;
                default:
                    return _notAvailable;
            }
        }
    }

    /// <summary>
    /// Returns the alternate hardware category. For FS16 and FS45 it uses the same Gen lists as
    /// Cat_Fan, but the rooftop code is "F4C" instead of "F4A".
    /// </summary>
    public string Cat_HwAlt
    {
        get
        {
            switch (_fs.FsType)
            {
                case FeatureStringType.ChillerFeatureString:
                case FeatureStringType.CondensingUnitFS:
                    // Chiller and condensing unit types get string.Empty here, not _notAvailable.
                    // A caller that only tests for "N/A" must also handle an empty result for
                    // these two types.
                    return string.Empty;
                case FeatureStringType.FS16:
                    switch (_fs.Gen)
                    {
                        case "CB":
                        case "CC":
                            return "F1";
                        default:
                            return _notAvailable;
                    }
                case FeatureStringType.FS45:
                    switch (_fs.Gen)
                    {
                        case "RN":
                        case "RQ":
                        case "RL":
                        case "SA":
                        case "LL":
                        case "CL":
                        case "BL":
                        case "H3":
                        case "V3":
                        case "SB":
                        case "LC":
                            return "F1A";
                        default:
                            return _notAvailable;
                    }
                case FeatureStringType.Rooftop2FS:
                    return "F4C";
                case FeatureStringType.RooftopFS:
                    return "F4C";
                default:
                    return _notAvailable;
            }
        }
    }

    /// <summary>
    /// Returns the energy recovery type category. FS45 depends on Gen, RooftopFS gets _notAvailable
    /// and Rooftop2FS gets "F4B".
    /// </summary>
    public string Cat_ERecoveryType
    {
        get
        {
            switch (_fs.FsType)
            {
                case FeatureStringType.FS45:
                    // Exact Gen match: "RN" gives "F15", "RQ" and "SA" give _notAvailable, "H3"
                    // and "V3" give "F13", and "SB" gives "F3". Any other FS45 generation falls to
                    // default.
                    switch (_fs.Gen)
                    {
                        case "RN":
                            return "F15";
                        case "RQ":
                        case "SA":
                            return _notAvailable;
                        case "H3":
                        case "V3":
                            return "F13";
                        case "SB":
                            return "F3";
                        default:
                            return _notAvailable;
                    }
                case FeatureStringType.RooftopFS:
                    return _notAvailable;
                case FeatureStringType.Rooftop2FS:
                    return "F4B";
                default:
                    return _notAvailable;
            }
        }
    }

    /// <summary>
    /// Returns the energy recovery size category. It follows Cat_ERecoveryType, except that RN and
    /// RQ share "F1A" and Rooftop2FS gets "F4C".
    /// </summary>
    public string Cat_ERecoverySize
    {
        get
        {
            switch (_fs.FsType)
            {
                case FeatureStringType.FS45:
                    // Unlike Cat_ERecoveryType, RQ here returns a code ("F1A" shared with RN),
                    // while SA still gets _notAvailable.
                    switch (_fs.Gen)
                    {
                        case "RN":
                        case "RQ":
                            return "F1A";
                        case "SA":
                            return _notAvailable;
                        case "H3":
                        case "V3":
                            return "F13";
                        case "SB":
                            return "F3";
                        default:
                            return _notAvailable;
                    }
                case FeatureStringType.RooftopFS:
                    return _notAvailable;
                case FeatureStringType.Rooftop2FS:
                    return "F4C";
                default:
                    return _notAvailable;
            }
        }
    }

    /// <summary>
    /// Returns one fixed string for every unit. It never reads _fs, so it works even while _fs is
    /// still null.
    /// </summary>
    public string Rna_Spa
    {
        get
        {
            return "KLXYZ123456789";
        }
    }

    /// <summary>
    /// The table that drives Has. Each row names a feature string type, a Gen filter, the
    /// UnitOption it answers and a condition string that _fs.MeetsCondition evaluates. Rows for one
    /// option with the same type act as alternatives and are ORed, and NotSet rows apply to every
    /// type. Row order matters only because Has stops evaluating conditions after the first true
    /// one. The field is public and can be replaced or changed, and later Has calls see the change.
    /// </summary>
    public System.Collections.Generic.List<UnitOptionCondition> UnitOptionConditions = new List<UnitOptionCondition>() { new UnitOptionCondition(FeatureStringType.ChillerFeatureString, "", UnitOption.One_Pump_VFD, "F3A-DGRUY"),
        new UnitOptionCondition(FeatureStringType.ChillerFeatureString, "", UnitOption.Two_Pump_VFD, "F3A-EFHJLMSTVWZ1"),
        new UnitOptionCondition(FeatureStringType.FS45, "RN;RQ", UnitOption.TwoPositionActuator, "F2-U"),
        new UnitOptionCondition(FeatureStringType.Rooftop2FS, "", UnitOption.TwoPositionActuator, "F7-U"),
        new UnitOptionCondition(FeatureStringType.RooftopFS, "", UnitOption.TwoPositionActuator, "F7-U"),
        new UnitOptionCondition(FeatureStringType.ChillerFeatureString, "", UnitOption.TwoStepCompressor, "A1-B"),
        new UnitOptionCondition(FeatureStringType.CondensingUnitFS, "", UnitOption.TwoStepCompressor, "A5-GMN"),
        new UnitOptionCondition(FeatureStringType.FS16, "CC", UnitOption.TwoStepCompressor, "A1-B"),
        new UnitOptionCondition(FeatureStringType.FS45, "RN;RQ", UnitOption.TwoStepCompressor, "A1-GH"),
        new UnitOptionCondition(FeatureStringType.Rooftop2FS, "", UnitOption.TwoStepCompressor, "A1-BFJ"),
        new UnitOptionCondition(FeatureStringType.RooftopFS, "", UnitOption.TwoStepCompressor, "A1-B"),
        new UnitOptionCondition(FeatureStringType.WSHPFeatureString, "", UnitOption.TwoStepCompressor, "A1-AD"),
        new UnitOptionCondition(FeatureStringType.ChillerFeatureString, "", UnitOption.AirCooledCond, "A2-ABCDJKLMNP"),
        new UnitOptionCondition(FeatureStringType.CondensingUnitFS, "", UnitOption.AirCooledCond, "A2-ABCDJ"),
        new UnitOptionCondition(FeatureStringType.FS16, "CB;CC", UnitOption.AirCooledCond, "A1-0ABCDFH9"),
        new UnitOptionCondition(FeatureStringType.FS45, "RL", UnitOption.AirCooledCond, "A2-ABCDNP"),
        new UnitOptionCondition(FeatureStringType.FS45, "RN", UnitOption.AirCooledCond, "A2-ABPQ68"),
        new UnitOptionCondition(FeatureStringType.FS45, "RQ", UnitOption.AirCooledCond, "A2-AB6"),
        new UnitOptionCondition(FeatureStringType.Rooftop2FS, "", UnitOption.AirCooledCond, "A2-ABCDJ"),
        new UnitOptionCondition(FeatureStringType.RooftopFS, "", UnitOption.AirCooledCond, "A2-ABCDJ"),
        new UnitOptionCondition(FeatureStringType.ChillerFeatureString, "", UnitOption.AllDigitals, "A1-DG"),
        new UnitOptionCondition(FeatureStringType.CondensingUnitFS, "", UnitOption.AllDigitals, "A1-DG"),
        new UnitOptionCondition(FeatureStringType.FS16, "CB", UnitOption.AllDigitals, "A1-D"),
        new UnitOptionCondition(FeatureStringType.FS16, "CC", UnitOption.AllDigitals, "A1-9"),
        new UnitOptionCondition(FeatureStringType.FS45, "RN", UnitOption.AllDigitals, "Size!006;007;008;010 AND A4-AFTZ"),
        new UnitOptionCondition(FeatureStringType.FS45, "RN", UnitOption.AllDigitals, "Size-006;007;008;010 AND A1-DEF"),
        new UnitOptionCondition(FeatureStringType.FS45, "RQ", UnitOption.AllDigitals, "A1-EF"),
        new UnitOptionCondition(FeatureStringType.FS45, "SA;SB", UnitOption.AllDigitals, "A4-A"),
        new UnitOptionCondition(FeatureStringType.FS45, "RN", UnitOption.AllVariableBitzerCompressors, "A1-JK AND A4-AFTZ"),
        new UnitOptionCondition(FeatureStringType.FS45, "RN", UnitOption.BitzerCompressor, "A1-JK"),
        new UnitOptionCondition(FeatureStringType.Rooftop2FS, "", UnitOption.BlowThruSupplyFan, "F1-NPQRSTUVZ1"),
        new UnitOptionCondition(FeatureStringType.RooftopFS, "", UnitOption.BlowThruSupplyFan, "F1-NPQRSTUVZ1"),
        new UnitOptionCondition(FeatureStringType.ChillerFeatureString, "", UnitOption.BuildingPump, "F2-ABCDEF"),
        new UnitOptionCondition(FeatureStringType.FS45, "H3V3", UnitOption.ChilledWaterCoil, "A1-2"),
        new UnitOptionCondition(FeatureStringType.FS45, "RL", UnitOption.ChilledWaterCoil, "A2-UVWYZ1"),
        new UnitOptionCondition(FeatureStringType.FS45, "RN;RQ;SA", UnitOption.ChilledWaterCoil, "A2-UW"),
        new UnitOptionCondition(FeatureStringType.FSM2Module, "", UnitOption.ChilledWaterCoil, "F1-CLB;CLC;CLF;CLG;CLJ;CLM AND F3-C"),
        new UnitOptionCondition(FeatureStringType.Rooftop2FS, "", UnitOption.ChilledWaterCoil, "A3-EFGHJKQRSTUV"),
        new UnitOptionCondition(FeatureStringType.RooftopFS, "", UnitOption.ChilledWaterCoil, "A3-EFGHJKQRSTUV"),
        new UnitOptionCondition(FeatureStringType.ChillerFeatureString, "", UnitOption.Chiller, ""),
        new UnitOptionCondition(FeatureStringType.FS45, "LL;LC", UnitOption.Chiller, ""),
        new UnitOptionCondition(FeatureStringType.ChillerFeatureString, "", UnitOption.CircuitBreaker, "F8A-BE"),
        new UnitOptionCondition(FeatureStringType.Rooftop2FS, "", UnitOption.CircuitBreaker, "F13A-BEHLPS"),
        new UnitOptionCondition(FeatureStringType.RooftopFS, "", UnitOption.CircuitBreaker, "F13A-BE"),
        new UnitOptionCondition(FeatureStringType.ChillerFeatureString, "", UnitOption.CompressorizedCooling, "A2-ABCDEFGHJKLMNPQ"),
        new UnitOptionCondition(FeatureStringType.CondensingUnitFS, "", UnitOption.CompressorizedCooling, "A2-ABCDEFGHJKLMN"),
        new UnitOptionCondition(FeatureStringType.FS16, "CB", UnitOption.CompressorizedCooling, "A1-BDFG"),
        new UnitOptionCondition(FeatureStringType.FS16, "CC", UnitOption.CompressorizedCooling, "A1-ABCD9"),
        new UnitOptionCondition(FeatureStringType.FS45, "LC", UnitOption.CompressorizedCooling, "A1-A"),
        new UnitOptionCondition(FeatureStringType.FS45, "RL", UnitOption.CompressorizedCooling, "A2-ABCDEFGHJKLM"),
        new UnitOptionCondition(FeatureStringType.FS45, "RN", UnitOption.CompressorizedCooling, "A2-ABJKPQRT6789"),
        new UnitOptionCondition(FeatureStringType.FS45, "RQ", UnitOption.CompressorizedCooling, "A2-ABJK67"),
        new UnitOptionCondition(FeatureStringType.FS45, "SA", UnitOption.CompressorizedCooling, "A2-ABJKRT78"),
        new UnitOptionCondition(FeatureStringType.FS45, "SB", UnitOption.CompressorizedCooling, "A2-0789"),
        new UnitOptionCondition(FeatureStringType.Rooftop2FS, "", UnitOption.CompressorizedCooling, "A1-ABCDEFGHJKLMN"),
        new UnitOptionCondition(FeatureStringType.RooftopFS, "", UnitOption.CompressorizedCooling, "A1-ABCDEFGHJKLMN"),
        new UnitOptionCondition(FeatureStringType.WSHPFeatureString, "", UnitOption.CompressorizedCooling, "A1-0ABCDE"),
        new UnitOptionCondition(FeatureStringType.ChillerFeatureString, "", UnitOption.CondenserECM, "F17-BCFGLMNRS"),
        new UnitOptionCondition(FeatureStringType.CondensingUnitFS, "", UnitOption.CondenserECM, "F13-BCFGMNRS"),
        new UnitOptionCondition(FeatureStringType.FS45, "RN;RQ", UnitOption.CondenserECM, "F9-DEGHJKLM"),
        new UnitOptionCondition(FeatureStringType.Rooftop2FS, "", UnitOption.CondenserECM, "F25-BFMR"),
        new UnitOptionCondition(FeatureStringType.Rooftop2FS, "", UnitOption.CondenserECM, "F25-CGNS"),
        new UnitOptionCondition(FeatureStringType.RooftopFS, "", UnitOption.CondenserECM, "F25-BFMR"),
        new UnitOptionCondition(FeatureStringType.RooftopFS, "", UnitOption.CondenserECM, "F25-CGNS"),
        new UnitOptionCondition(FeatureStringType.Rooftop2FS, "", UnitOption.CondenserECMHeadPressureControl, "F25-CGNS"),
        new UnitOptionCondition(FeatureStringType.RooftopFS, "", UnitOption.CondenserECMHeadPressureControl, "F25-CGNS"),
        new UnitOptionCondition(FeatureStringType.ChillerFeatureString, "", UnitOption.CondenserVestibuleHeater, "F19-CGKNPQTUVWYZ"),
        new UnitOptionCondition(FeatureStringType.CondensingUnitFS, "", UnitOption.CondenserVestibuleHeater, "F14-BPQRSTUVWYZ1234"),
        new UnitOptionCondition(FeatureStringType.CondensingUnitFS, "", UnitOption.CondenserVestibuleHeater, "F15-CGKNPQTUVWYZ"),
        new UnitOptionCondition(FeatureStringType.CondensingUnitFS, "", UnitOption.CondensingUnitOnly, ""),
        new UnitOptionCondition(FeatureStringType.FS16, "", UnitOption.CondensingUnitOnly, ""),
        new UnitOptionCondition(FeatureStringType.FS45, "CL", UnitOption.CondensingUnitOnly, ""),
        new UnitOptionCondition(FeatureStringType.CondensingUnitFS, "", UnitOption.ControlsByOthers, "F8A-MNP"),
        new UnitOptionCondition(FeatureStringType.FS45, "RN;RQ;RL;SA;SB", UnitOption.ControlsByOthers, "F13-HJK456"),
        new UnitOptionCondition(FeatureStringType.Rooftop2FS, "", UnitOption.ControlsByOthers, "F16A-MNP"),
        new UnitOptionCondition(FeatureStringType.RooftopFS, "", UnitOption.ControlsByOthers, "F16A-MNP"),
        new UnitOptionCondition(FeatureStringType.WSHPFeatureString, "", UnitOption.ControlsByOthers, "F6A-H"),
        new UnitOptionCondition(FeatureStringType.FS16, "", UnitOption.CoolingCoil, ""),
        new UnitOptionCondition(FeatureStringType.FS19, "", UnitOption.CoolingCoil, ""),
        new UnitOptionCondition(FeatureStringType.FS45, "H3V3", UnitOption.CoolingCoil, "A1-124"),
        new UnitOptionCondition(FeatureStringType.FS45, "RL", UnitOption.CoolingCoil, "A2-ABCDEFGHJKLM23456789"),
        new UnitOptionCondition(FeatureStringType.FS45, "RN", UnitOption.CoolingCoil, "A2-ABPQJKRTUW246789"),
        new UnitOptionCondition(FeatureStringType.FS45, "RQ", UnitOption.CoolingCoil, "A2-ABJKUW2467"),
        new UnitOptionCondition(FeatureStringType.FS45, "SA", UnitOption.CoolingCoil, "A2-ABJKRTUW2478"),
        new UnitOptionCondition(FeatureStringType.FS45, "SB", UnitOption.CoolingCoil, "A2-78"),
        new UnitOptionCondition(FeatureStringType.FSM2Module, "", UnitOption.CoolingCoil, "F1-CLB;CLC;CLF;CLG;CLJ;CLM"),
        new UnitOptionCondition(FeatureStringType.Rooftop2FS, "", UnitOption.CoolingCoil, "A3-ABCDLMNP"),
        new UnitOptionCondition(FeatureStringType.Rooftop2FS, "", UnitOption.CoolingCoil, "A3-EFGHJKQRSTUV"),
        new UnitOptionCondition(FeatureStringType.RooftopFS, "", UnitOption.CoolingCoil, "A3-ABCDLMNP"),
        new UnitOptionCondition(FeatureStringType.RooftopFS, "", UnitOption.CoolingCoil, "A3-EFGHJKQRSTUV"),
        new UnitOptionCondition(FeatureStringType.WSHPFeatureString, "", UnitOption.CoolingCoil, ""),
        new UnitOptionCondition(FeatureStringType.FS45, "H3V3", UnitOption.CoolingCoilFilters, "!F6B-0 OR !F6A-0"),
        new UnitOptionCondition(FeatureStringType.FS45, "RN;RQ", UnitOption.CoolingCoilFilters, ""),
        new UnitOptionCondition(FeatureStringType.FS45, "SB", UnitOption.CoolingCoilFilters, "A2-78"),
        new UnitOptionCondition(FeatureStringType.Rooftop2FS, "", UnitOption.CoolingCoilFilters, ""),
        new UnitOptionCondition(FeatureStringType.RooftopFS, "", UnitOption.CoolingCoilFilters, ""),
        new UnitOptionCondition(FeatureStringType.WSHPFeatureString, "", UnitOption.CoolingCoilFilters, "F3B!0"),
        new UnitOptionCondition(FeatureStringType.FSM2Module, "", UnitOption.Damper, "F1-MBA;MBB;MBC;MBD;MBE;MBF;MBH;MBI;MBJ;MBK"),
        new UnitOptionCondition(FeatureStringType.ChillerFeatureString, "", UnitOption.DigitalCompressor, "A1-DG"),
        new UnitOptionCondition(FeatureStringType.CondensingUnitFS, "", UnitOption.DigitalCompressor, "A5-HKLNSTU"),
        new UnitOptionCondition(FeatureStringType.FS45, "RN", UnitOption.DigitalCompressor, "A1-DEF"),
        new UnitOptionCondition(FeatureStringType.FS45, "RQ", UnitOption.DigitalCompressor, "A1-EF"),
        new UnitOptionCondition(FeatureStringType.FS45, "SB", UnitOption.DigitalCompressor, "A1-E"),
        new UnitOptionCondition(FeatureStringType.Rooftop2FS, "", UnitOption.DigitalCompressor, "A1-DEG"),
        new UnitOptionCondition(FeatureStringType.RooftopFS, "", UnitOption.DigitalCompressor, "A1-DG"),
        new UnitOptionCondition(FeatureStringType.FSM2Module, "", UnitOption.DirectDriveFan, "F1-SDB;SDD;SDM;SDN"),
        new UnitOptionCondition(FeatureStringType.ChillerFeatureString, "", UnitOption.DisconnectSwitch, "F8A-AD"),
        new UnitOptionCondition(FeatureStringType.Rooftop2FS, "", UnitOption.DisconnectSwitch, "F13A-ADGKNR"),
        new UnitOptionCondition(FeatureStringType.RooftopFS, "", UnitOption.DisconnectSwitch, "F13A-AD"),
        new UnitOptionCondition(FeatureStringType.WSHPFeatureString, "", UnitOption.DisconnectSwitch, "F5-ABC"),
        new UnitOptionCondition(FeatureStringType.FS45, "RN;RQ;SA;H3V3", UnitOption.DrawThruSupplyFan, ""),
        new UnitOptionCondition(FeatureStringType.Rooftop2FS, "", UnitOption.DrawThruSupplyFan, "F1-0ABDEFGHJKLMWY"),
        new UnitOptionCondition(FeatureStringType.RooftopFS, "", UnitOption.DrawThruSupplyFan, "F1-0ABDEFGHJKLMWY"),
        new UnitOptionCondition(FeatureStringType.WSHPFeatureString, "", UnitOption.DrawThruSupplyFan, ""),
        new UnitOptionCondition(FeatureStringType.Rooftop2FS, "", UnitOption.DualPointPower, "F13A-CDEFGHJKLMNPQRS"),
        new UnitOptionCondition(FeatureStringType.RooftopFS, "", UnitOption.DualPointPower, "F13A-CDE"),
        new UnitOptionCondition(FeatureStringType.FS45, "RL", UnitOption.DXAirHandler, "A2-23456789"),
        new UnitOptionCondition(FeatureStringType.FS45, "RN;RQ;SA", UnitOption.DXAirHandler, "A2-24"),
        new UnitOptionCondition(FeatureStringType.Rooftop2FS, "", UnitOption.DXAirHandler, "A2-NP"),
        new UnitOptionCondition(FeatureStringType.RooftopFS, "", UnitOption.DXAirHandler, "A2-NP"),
        new UnitOptionCondition(FeatureStringType.FS45, "RL", UnitOption.EAFan, "F1A-BDEFGHJKLQRSTUVWY"),
        new UnitOptionCondition(FeatureStringType.FS45, "RN", UnitOption.EAFan, "F1A-BDEFGHJPQRSTUVWYZ1234"),
        new UnitOptionCondition(FeatureStringType.FS45, "RQ", UnitOption.EAFan, "F1A-BFGHJPQRSTUVWY"),
        new UnitOptionCondition(FeatureStringType.FSM2Module, "", UnitOption.EAFan, "F1-EDB;EDD"),
        new UnitOptionCondition(FeatureStringType.Rooftop2FS, "", UnitOption.EAFan, "F4A-FGKLMNPQRSTU"),
        new UnitOptionCondition(FeatureStringType.RooftopFS, "", UnitOption.EAFan, "F4A-FGKLMNPQRSTU"),
        new UnitOptionCondition(FeatureStringType.FS45, "V3", UnitOption.Economizer, "F17-NU"),
        new UnitOptionCondition(FeatureStringType.FS45, "RL", UnitOption.Economizer, "F1A-ABCDEFGHJKLQRSTUVWYZ"),
        new UnitOptionCondition(FeatureStringType.FS45, "RN", UnitOption.Economizer, "F1A-ABCDEFGHJNPQRSTUVWYZ1234"),
        new UnitOptionCondition(FeatureStringType.FS45, "RQ", UnitOption.Economizer, "F1A-ABFGHJNPQRSTUVWY"),
        new UnitOptionCondition(FeatureStringType.Rooftop2FS, "", UnitOption.Economizer, "F4A-EFGHJKLMNQRST"),
        new UnitOptionCondition(FeatureStringType.RooftopFS, "", UnitOption.Economizer, "F4A-EFGHJKLMNQRST"),
        new UnitOptionCondition(FeatureStringType.ChillerFeatureString, "", UnitOption.ElectricHeat, "B1-C"),
        new UnitOptionCondition(FeatureStringType.FS19, "F1", UnitOption.ElectricHeat, "Heat-ABCDE"),
        new UnitOptionCondition(FeatureStringType.FS45, "BL", UnitOption.ElectricHeat, "B1-C"),
        new UnitOptionCondition(FeatureStringType.FS45, "H3V3;SB", UnitOption.ElectricHeat, "B1-357"),
        new UnitOptionCondition(FeatureStringType.FS45, "RN;RQ;RL", UnitOption.ElectricHeat, "B1-1"),
        new UnitOptionCondition(FeatureStringType.FSM2Module, "", UnitOption.ElectricHeat, "F1-CLG;PHA;PHD"),
        new UnitOptionCondition(FeatureStringType.Rooftop2FS, "", UnitOption.ElectricHeat, "B1-AB"),
        new UnitOptionCondition(FeatureStringType.RooftopFS, "", UnitOption.ElectricHeat, "B1-AB"),
        new UnitOptionCondition(FeatureStringType.WSHPFeatureString, "", UnitOption.ElectricHeat, "B1-EFGHJKLM"),
        new UnitOptionCondition(FeatureStringType.FS45, "RN;RQ", UnitOption.ElectricPreheat, "F14A-E"),
        new UnitOptionCondition(FeatureStringType.Rooftop2FS, "", UnitOption.ElectricPreheat, "F17A-A"),
        new UnitOptionCondition(FeatureStringType.RooftopFS, "", UnitOption.ElectricPreheat, "F17A-A"),
        new UnitOptionCondition(FeatureStringType.FS45, "RN;RQ", UnitOption.EmptyHeatWheel, "F1A-NP"),
        new UnitOptionCondition(FeatureStringType.Rooftop2FS, "", UnitOption.EmptyHeatWheel, "F18A-5"),
        new UnitOptionCondition(FeatureStringType.RooftopFS, "", UnitOption.EmptyHeatWheel, "F18A-5"),
        new UnitOptionCondition(FeatureStringType.NotSet, "", UnitOption.EnergyRecovery, "Has_FixedPlateEnergyRecovery"),
        new UnitOptionCondition(FeatureStringType.NotSet, "", UnitOption.EnergyRecovery, "Has_HeatWheel"),
        new UnitOptionCondition(FeatureStringType.FSM2Module, "", UnitOption.EnergyRecoverySensibleHeatTransfer, "F4AB-A0"),
        new UnitOptionCondition(FeatureStringType.Rooftop2FS, "", UnitOption.EnergyRecoverySensibleHeatTransfer, "F4C-EFGHNPQR"),
        new UnitOptionCondition(FeatureStringType.FSM2Module, "", UnitOption.EnergyRecoveryTotalHeatTransfer, "F4AB-00"),
        new UnitOptionCondition(FeatureStringType.ChillerFeatureString, "", UnitOption.EvapCooledCond, "A2-HJKLMN"),
        new UnitOptionCondition(FeatureStringType.CondensingUnitFS, "", UnitOption.EvapCooledCond, "A2-H"),
        new UnitOptionCondition(FeatureStringType.FS45, "RL", UnitOption.EvapCooledCond, "A2-EFGHQR"),
        new UnitOptionCondition(FeatureStringType.Rooftop2FS, "", UnitOption.EvapCooledCond, "A2-H"),
        new UnitOptionCondition(FeatureStringType.RooftopFS, "", UnitOption.EvapCooledCond, "A2-H"),
        new UnitOptionCondition(FeatureStringType.FS45, "RQ", UnitOption.ExhaustECM, "F1B-H"),
        new UnitOptionCondition(FeatureStringType.Rooftop2FS, "", UnitOption.ExhaustECM, "F6D-GHJK"),
        new UnitOptionCondition(FeatureStringType.RooftopFS, "", UnitOption.ExhaustECM, "F6C-EFG"),
        new UnitOptionCondition(FeatureStringType.Rooftop2FS, "", UnitOption.ExhaustFanBackDraftDampers, "F6B-LMNPQRSTUV"),
        new UnitOptionCondition(FeatureStringType.FS45, "RQ", UnitOption.ExhaustSC, "F1B-J"),
        new UnitOptionCondition(FeatureStringType.RooftopFS, "", UnitOption.ExhaustSC, "F6C-HJK"),
        new UnitOptionCondition(FeatureStringType.Rooftop2FS, "", UnitOption.ExhaustTEFC, "F6D-LMNPQR"),
        new UnitOptionCondition(FeatureStringType.RooftopFS, "", UnitOption.ExhaustTEFC, "F6C-NPQRST"),
        new UnitOptionCondition(FeatureStringType.FS45, "RL", UnitOption.ExhaustVFD, "Has_EAFan AND F1B-EFGHJKLMN"),
        new UnitOptionCondition(FeatureStringType.FS45, "RN", UnitOption.ExhaustVFD, "Has_EAFan AND F1B-EFGKLMNPQRST"),
        new UnitOptionCondition(FeatureStringType.FS45, "RQ", UnitOption.ExhaustVFD, "F1B-EK"),
        new UnitOptionCondition(FeatureStringType.Rooftop2FS, "", UnitOption.ExhaustVFD, "F6B-BCDEGHJKMNPQSTUV"),
        new UnitOptionCondition(FeatureStringType.RooftopFS, "", UnitOption.ExhaustVFD, "F6A-CDE"),
        new UnitOptionCondition(FeatureStringType.RooftopFS, "", UnitOption.ExhaustVFD, "F6A-KLM"),
        new UnitOptionCondition(FeatureStringType.RooftopFS, "", UnitOption.ExhaustVFDBypass, "F6A-KLM"),
        new UnitOptionCondition(FeatureStringType.RooftopFS, "", UnitOption.ExhaustVFDFieldInstalled, "F6A-GHJ"),
        new UnitOptionCondition(FeatureStringType.FS45, "H3V3;SB", UnitOption.ExportCrating, "F20-ACDG"),
        new UnitOptionCondition(FeatureStringType.FS45, "RN;RQ", UnitOption.ExportCrating, "F20-ABDE"),
        new UnitOptionCondition(FeatureStringType.WSHPFeatureString, "", UnitOption.FanSpeedDehumidification, "F4-AD"),
        new UnitOptionCondition(FeatureStringType.Rooftop2FS, "", UnitOption.FinalFilter, "F9C-ABCDEFGHJKLMNPQRSTUVWYZ1"),
        new UnitOptionCondition(FeatureStringType.RooftopFS, "", UnitOption.FinalFilter, "F9C-ABCDEFGHJKLMNPQRSTUVWYZ1"),
        new UnitOptionCondition(FeatureStringType.FS45, "RQ", UnitOption.FixedPlateEnergyRecovery, "F1A-QRSTUVWY"),
        new UnitOptionCondition(FeatureStringType.Rooftop2FS, "", UnitOption.FullWidthExhaustFan, "F6B-ABCDELMNPQ"),
        new UnitOptionCondition(FeatureStringType.Rooftop2FS, "", UnitOption.FullWidthReturnFan, "F5B-ABCDELMNPQ"),
        new UnitOptionCondition(FeatureStringType.Rooftop2FS, "", UnitOption.FullWidthSupplyFan, "F3B-0ABCDKLMNP"),
        new UnitOptionCondition(FeatureStringType.ChillerFeatureString, "", UnitOption.GasHeat, "B1-A"),
        new UnitOptionCondition(FeatureStringType.ChillerFeatureString, "", UnitOption.GasHeat, "B1-B"),
        new UnitOptionCondition(FeatureStringType.FS45, "LL;BL", UnitOption.GasHeat, "B1-AB"),
        new UnitOptionCondition(FeatureStringType.FS45, "RL", UnitOption.GasHeat, "B1-2345"),
        new UnitOptionCondition(FeatureStringType.FS45, "RN;RQ", UnitOption.GasHeat, "B1-23456789"),
        new UnitOptionCondition(FeatureStringType.FSM2Module, "", UnitOption.GasHeat, "F1-PHG"),
        new UnitOptionCondition(FeatureStringType.Rooftop2FS, "", UnitOption.GasHeat, "B1-CDE"),
        new UnitOptionCondition(FeatureStringType.Rooftop2FS, "", UnitOption.GasHeat, "B1-FGH"),
        new UnitOptionCondition(FeatureStringType.RooftopFS, "", UnitOption.GasHeat, "B1-CDE"),
        new UnitOptionCondition(FeatureStringType.RooftopFS, "", UnitOption.GasHeat, "B1-FGH"),
        new UnitOptionCondition(FeatureStringType.ChillerFeatureString, "", UnitOption.GlycolAccessories, "F24-AFGHJRSTUVW34568"),
        new UnitOptionCondition(FeatureStringType.FS16, "", UnitOption.HalfDigitals, "A1-D"),
        new UnitOptionCondition(FeatureStringType.FS45, "RN", UnitOption.HalfDigitals, "A4-9ESY"),
        new UnitOptionCondition(FeatureStringType.FS45, "SA", UnitOption.HalfDigitals, "A4-9"),
        new UnitOptionCondition(FeatureStringType.FS45, "RN", UnitOption.HalfVariableBitzerCompressors, "A1-JK AND A4-9ESY"),
        new UnitOptionCondition(FeatureStringType.ChillerFeatureString, "", UnitOption.Heat, "B1!0"),
        new UnitOptionCondition(FeatureStringType.FS45, "H3V3", UnitOption.Heat, "B1!014"),
        new UnitOptionCondition(FeatureStringType.FS45, "RL", UnitOption.Heat, "B1-12345ABCDEF"),
        new UnitOptionCondition(FeatureStringType.FS45, "RN", UnitOption.Heat, "B1!0"),
        new UnitOptionCondition(FeatureStringType.FS45, "RQ", UnitOption.Heat, "B1!0"),
        new UnitOptionCondition(FeatureStringType.FS45, "SA", UnitOption.Heat, "B1!0"),
        new UnitOptionCondition(FeatureStringType.FS45, "SB", UnitOption.Heat, "B1-37"),
        new UnitOptionCondition(FeatureStringType.FSM2Module, "", UnitOption.Heat, "F1-CLF"),
        new UnitOptionCondition(FeatureStringType.FSM2Module, "", UnitOption.Heat, "F1-CLG"),
        new UnitOptionCondition(FeatureStringType.FSM2Module, "", UnitOption.Heat, "F1-PHG"),
        new UnitOptionCondition(FeatureStringType.Rooftop2FS, "", UnitOption.Heat, "B1!0"),
        new UnitOptionCondition(FeatureStringType.RooftopFS, "", UnitOption.Heat, "B1!0"),
        new UnitOptionCondition(FeatureStringType.WSHPFeatureString, "", UnitOption.Heat, "B1!0"),
        new UnitOptionCondition(FeatureStringType.ChillerFeatureString, "", UnitOption.HeatPump, "A2-PQRS"),
        new UnitOptionCondition(FeatureStringType.CondensingUnitFS, "", UnitOption.HeatPump, "A2-JKLM"),
        new UnitOptionCondition(FeatureStringType.FS16, "CB;CC", UnitOption.HeatPump, "F2-BG"),
        new UnitOptionCondition(FeatureStringType.FS19, "F1", UnitOption.HeatPump, "F5-CF"),
        new UnitOptionCondition(FeatureStringType.FS45, "RL", UnitOption.HeatPump, "A1-3456"),
        new UnitOptionCondition(FeatureStringType.FS45, "RN;RQ", UnitOption.HeatPump, "A2-6789"),
        new UnitOptionCondition(FeatureStringType.FS45, "SA", UnitOption.HeatPump, "A2-78"),
        new UnitOptionCondition(FeatureStringType.FS45, "SB", UnitOption.HeatPump, "A2-789"),
        new UnitOptionCondition(FeatureStringType.FSM2Module, "", UnitOption.HeatPump, "F1-WHP"),
        new UnitOptionCondition(FeatureStringType.Rooftop2FS, "", UnitOption.HeatPump, "A2-JKLM"),
        new UnitOptionCondition(FeatureStringType.RooftopFS, "", UnitOption.HeatPump, "A2-JKLMP"),
        new UnitOptionCondition(FeatureStringType.WSHPFeatureString, "", UnitOption.HeatPump, "A1-0AB"),
        new UnitOptionCondition(FeatureStringType.FS45, "RL", UnitOption.HeatWheel, "F1A-DEFGHJKLQRSTUVWY"),
        new UnitOptionCondition(FeatureStringType.FS45, "RN", UnitOption.HeatWheel, "F1A-FGHJQRSTUVWYZ1234"),
        new UnitOptionCondition(FeatureStringType.FS45, "RQ", UnitOption.HeatWheel, "F1A-FGHJ"),
        new UnitOptionCondition(FeatureStringType.FSM2Module, "", UnitOption.HeatWheel, "F1-HRA"),
        new UnitOptionCondition(FeatureStringType.Rooftop2FS, "", UnitOption.HeatWheel, "F4B-ABCDGH"),
        new UnitOptionCondition(FeatureStringType.RooftopFS, "", UnitOption.HeatWheel, "F4B-ABCD"),
        new UnitOptionCondition(FeatureStringType.FS45, "RN", UnitOption.HeatWheel_Aluminum, "F15-DE"),
        new UnitOptionCondition(FeatureStringType.Rooftop2FS, "", UnitOption.HeatWheel_Aluminum, "F4B-CD"),
        new UnitOptionCondition(FeatureStringType.RooftopFS, "", UnitOption.HeatWheel_Aluminum, "F4B-CD"),
        new UnitOptionCondition(FeatureStringType.FS45, "RN", UnitOption.HeatWheel_Polymer, "F15-0C"),
        new UnitOptionCondition(FeatureStringType.FS45, "RQ;RL", UnitOption.HeatWheel_Polymer, ""),
        new UnitOptionCondition(FeatureStringType.Rooftop2FS, "", UnitOption.HeatWheel_Polymer, "F4B-ABGH"),
        new UnitOptionCondition(FeatureStringType.RooftopFS, "", UnitOption.HeatWheel_Polymer, "F4B-AB"),
        new UnitOptionCondition(FeatureStringType.FS45, "RN;RQ", UnitOption.HeatWheelBypass, "F1A-GJRTVY134"),
        new UnitOptionCondition(FeatureStringType.Rooftop2FS, "", UnitOption.HeatWheelBypass, "F4A-QRSTU"),
        new UnitOptionCondition(FeatureStringType.RooftopFS, "", UnitOption.HeatWheelBypass, "F4A-QRSTU"),
        new UnitOptionCondition(FeatureStringType.FS45, "RN;RQ", UnitOption.HeatwheelExhaustFilters, "F6A-DFGH"),
        new UnitOptionCondition(FeatureStringType.Rooftop2FS, "", UnitOption.HeatwheelExhaustFilters, "F4C-JKLMNPQR"),
        new UnitOptionCondition(FeatureStringType.RooftopFS, "", UnitOption.HeatwheelExhaustFilters, "F4C-JKLMNPQR"),
        new UnitOptionCondition(FeatureStringType.FS45, "RN", UnitOption.HeatWheelPurge, "F1A-QRSTZ123"),
        new UnitOptionCondition(FeatureStringType.Rooftop2FS, "", UnitOption.HeatWheelPurge, "F4B-BDH"),
        new UnitOptionCondition(FeatureStringType.RooftopFS, "", UnitOption.HeatWheelPurge, "F4B-BD"),
        new UnitOptionCondition(FeatureStringType.ChillerFeatureString, "", UnitOption.HGB, "F6-A"),
        new UnitOptionCondition(FeatureStringType.CondensingUnitFS, "", UnitOption.HGB, "F3A-ABDFGHJKLMN"),
        new UnitOptionCondition(FeatureStringType.FS45, "H3V3", UnitOption.HGB, "F2-ABDPRSTU"),
        new UnitOptionCondition(FeatureStringType.FS45, "RL", UnitOption.HGB, "F8-ADEFGHKLR"),
        new UnitOptionCondition(FeatureStringType.FS45, "RN", UnitOption.HGB, "F8-ABFGHJKLRSUVYZ2356"),
        new UnitOptionCondition(FeatureStringType.Rooftop2FS, "", UnitOption.HGB, "F11A-AGJRTBHKSUDLMNVWY"),
        new UnitOptionCondition(FeatureStringType.RooftopFS, "", UnitOption.HGB, "F11A-AGJRTBHKSUDLMNVWY"),
        new UnitOptionCondition(FeatureStringType.WSHPFeatureString, "", UnitOption.HGB, "F4-CDE"),
        new UnitOptionCondition(FeatureStringType.CondensingUnitFS, "", UnitOption.HGReheat, "F3A-CEFGHJKLN"),
        new UnitOptionCondition(FeatureStringType.FS16, "", UnitOption.HGReheat, "F2-DFG"),
        new UnitOptionCondition(FeatureStringType.FS45, "H3V3", UnitOption.HGReheat, "F2-DEFGHJKLMNPQTU"),
        new UnitOptionCondition(FeatureStringType.FS45, "RL", UnitOption.HGReheat, "F8-BCEFGHPQ"),
        new UnitOptionCondition(FeatureStringType.FS45, "RN", UnitOption.HGReheat, "F8-CDFGHJNRSTUVWYZ123456"),
        new UnitOptionCondition(FeatureStringType.FS45, "RQ", UnitOption.HGReheat, "F8-CDMN14"),
        new UnitOptionCondition(FeatureStringType.FS45, "SB", UnitOption.HGReheat, "F8-D"),
        new UnitOptionCondition(FeatureStringType.FSM2Module, "", UnitOption.HGReheat, "F1-CLC"),
        new UnitOptionCondition(FeatureStringType.Rooftop2FS, "", UnitOption.HGReheat, "F11A-CGHLPRSVEFJKMNQTUWYZ"),
        new UnitOptionCondition(FeatureStringType.RooftopFS, "", UnitOption.HGReheat, "F11A-CGHLPRSVEFJKMNQTUWYZ"),
        new UnitOptionCondition(FeatureStringType.WSHPFeatureString, "", UnitOption.HGReheat, "F4-BEF"),
        new UnitOptionCondition(FeatureStringType.Rooftop2FS, "", UnitOption.HorizontalDischarge, "F2-EFGHJ"),
        new UnitOptionCondition(FeatureStringType.Rooftop2FS, "", UnitOption.HorizontalDischarge, "F2-KLMNP"),
        new UnitOptionCondition(FeatureStringType.Rooftop2FS, "", UnitOption.HorizontalDischarge, "F2-VWYZ1"),
        new UnitOptionCondition(FeatureStringType.RooftopFS, "", UnitOption.HorizontalDischarge, "F2-EFGHJ"),
        new UnitOptionCondition(FeatureStringType.RooftopFS, "", UnitOption.HorizontalDischarge, "F2-KLMNP"),
        new UnitOptionCondition(FeatureStringType.RooftopFS, "", UnitOption.HorizontalDischarge, "F2-VWYZ1"),
        new UnitOptionCondition(FeatureStringType.FS19, "F1", UnitOption.HotWaterHeat, "Heat-G"),
        new UnitOptionCondition(FeatureStringType.FS45, "H3V3", UnitOption.HotWaterHeat, "B1-6"),
        new UnitOptionCondition(FeatureStringType.FS45, "RN;RQ", UnitOption.HotWaterHeat, "B1-EF"),
        new UnitOptionCondition(FeatureStringType.FSM2Module, "", UnitOption.HotWaterHeat, "F1-CLM;CLB;CLF;CLG;CLC;CLI;PHB;PHC AND F5A-1234 AND F8!S"),
        new UnitOptionCondition(FeatureStringType.Rooftop2FS, "", UnitOption.HotWaterHeat, "B1-JK"),
        new UnitOptionCondition(FeatureStringType.RooftopFS, "", UnitOption.HotWaterHeat, "B1-JK"),
        new UnitOptionCondition(FeatureStringType.WSHPFeatureString, "", UnitOption.HotWaterHeat, "B1-ABCD"),
        new UnitOptionCondition(FeatureStringType.FS45, "RN", UnitOption.HotWaterPreheat, "F14A-CD"),
        new UnitOptionCondition(FeatureStringType.FS45, "RQ", UnitOption.HotWaterPreheat, "F14A-C"),
        new UnitOptionCondition(FeatureStringType.Rooftop2FS, "", UnitOption.HotWaterPreheat, "F17A-BDFHKMYZ12"),
        new UnitOptionCondition(FeatureStringType.RooftopFS, "", UnitOption.HotWaterPreheat, "F17A-BDFHKM"),
        new UnitOptionCondition(FeatureStringType.ChillerFeatureString, "", UnitOption.JACEControls, "F10B-CD"),
        new UnitOptionCondition(FeatureStringType.FS45, "RN", UnitOption.JACEControls, "F22-BDFGHJKL"),
        new UnitOptionCondition(FeatureStringType.FS45, "RQ", UnitOption.JACEControls, "F22-BD"),
        new UnitOptionCondition(FeatureStringType.Rooftop2FS, "", UnitOption.JACEControls, "F16B-EF"),
        new UnitOptionCondition(FeatureStringType.RooftopFS, "", UnitOption.JACEControls, "F16B-EF"),
        new UnitOptionCondition(FeatureStringType.ChillerFeatureString, "", UnitOption.KMCControls, "F10B-GH"),
        new UnitOptionCondition(FeatureStringType.CondensingUnitFS, "", UnitOption.KMCControls, "F8B-KLM"),
        new UnitOptionCondition(FeatureStringType.FS45, "LC", UnitOption.KMCControls, ""),
        new UnitOptionCondition(FeatureStringType.Rooftop2FS, "", UnitOption.KMCControls, "F16B-KLM"),
        new UnitOptionCondition(FeatureStringType.RooftopFS, "", UnitOption.KMCControls, "F16B-JK"),
        new UnitOptionCondition(FeatureStringType.FS45, "SA", UnitOption.LeftAndRightIntake, "InterProtection-ADCF AND InterProtection-BECF"),
        new UnitOptionCondition(FeatureStringType.FS45, "H3V3", UnitOption.LeftHandUnit, "Size2-L"),
        new UnitOptionCondition(FeatureStringType.FS45, "RQ", UnitOption.LeftHandUnit, "InterProtection-HJ"),
        new UnitOptionCondition(FeatureStringType.FS45, "SB", UnitOption.LeftHandUnit, "InterProtection-A"),
        new UnitOptionCondition(FeatureStringType.FS45, "RQ", UnitOption.LeftIntake, "InterProtection-HJ"),
        new UnitOptionCondition(FeatureStringType.FS45, "SA", UnitOption.LeftIntake, "InterProtection-ADCF"),
        new UnitOptionCondition(FeatureStringType.WSHPFeatureString, "", UnitOption.LeftIntake, "F1-BCE"),
        new UnitOptionCondition(FeatureStringType.ChillerFeatureString, "", UnitOption.LowAmbient, "F7-DEFGHJKLMNPQRSTUVWYZ1234"),
        new UnitOptionCondition(FeatureStringType.CondensingUnitFS, "", UnitOption.LowAmbient, "F4-DEFGHJKLMNPQRSTU"),
        new UnitOptionCondition(FeatureStringType.FS16, "", UnitOption.LowAmbient, "F1-FG"),
        new UnitOptionCondition(FeatureStringType.FS45, "RN", UnitOption.LowAmbient, "F8-EKL"),
        new UnitOptionCondition(FeatureStringType.FS45, "RQ", UnitOption.LowAmbient, "F8-E"),
        new UnitOptionCondition(FeatureStringType.Rooftop2FS, "", UnitOption.LowAmbient, "F12-DEFGHJKLMNPQRSTU"),
        new UnitOptionCondition(FeatureStringType.RooftopFS, "", UnitOption.LowAmbient, "F12-DEFGHJKLMNPQRSTU"),
        new UnitOptionCondition(FeatureStringType.ChillerFeatureString, "", UnitOption.LowSoundHeadPressureControl, "F17-NS"),
        new UnitOptionCondition(FeatureStringType.CondensingUnitFS, "", UnitOption.LowSoundHeadPressureControl, "F13-NS"),
        new UnitOptionCondition(FeatureStringType.FS45, "RN", UnitOption.LowSoundHeadPressureControl, "F9-RSTU"),
        new UnitOptionCondition(FeatureStringType.FS45, "RQ", UnitOption.LowSoundHeadPressureControl, "F9-NPQR"),
        new UnitOptionCondition(FeatureStringType.Rooftop2FS, "", UnitOption.LowSoundHeadPressureControl, "F25-DH"),
        new UnitOptionCondition(FeatureStringType.RooftopFS, "", UnitOption.LowSoundHeadPressureControl, "F25-DH"),
        new UnitOptionCondition(FeatureStringType.FS45, "RN;RM", UnitOption.MABypass, "A2-PT"),
        new UnitOptionCondition(FeatureStringType.FSM2Module, "", UnitOption.MABypass, "F1-CLI"),
        new UnitOptionCondition(FeatureStringType.ChillerFeatureString, "", UnitOption.MagnumControls, "F10B-EF"),
        new UnitOptionCondition(FeatureStringType.CondensingUnitFS, "", UnitOption.MagnumControls, "F8B-G"),
        new UnitOptionCondition(FeatureStringType.FS45, "LC;BL;LL", UnitOption.MagnumControls, ""),
        new UnitOptionCondition(FeatureStringType.FS45, "RL", UnitOption.MagnumControls, "F22-EFGHJKLMNPQRSTUVWYZ12345"),
        new UnitOptionCondition(FeatureStringType.FS45, "RN;RQ", UnitOption.MagnumControls, "F22-MNPQRS"),
        new UnitOptionCondition(FeatureStringType.Rooftop2FS, "", UnitOption.MagnumControls, "F16B-GH"),
        new UnitOptionCondition(FeatureStringType.RooftopFS, "", UnitOption.MagnumControls, "F16B-GH"),
        new UnitOptionCondition(FeatureStringType.FS45, "RL", UnitOption.MAPreHeat, "F14A-EF"),
        new UnitOptionCondition(FeatureStringType.FS45, "RN", UnitOption.MAPreHeat, "Size-006;007;008;010;009;011;013;015;016;018;020;025;030 AND F14A-ABCD"),
        new UnitOptionCondition(FeatureStringType.FS45, "RQ", UnitOption.MAPreHeat, "F14A-ABCD"),
        new UnitOptionCondition(FeatureStringType.Rooftop2FS, "", UnitOption.MAPreHeat, "F17A-DEFGKLMNPQRSTUVW"),
        new UnitOptionCondition(FeatureStringType.RooftopFS, "", UnitOption.MAPreHeat, "F17A-DEFGKLMN"),
        new UnitOptionCondition(FeatureStringType.CondensingUnitFS, "", UnitOption.MiniControllerControls, "F8B-H"),
        new UnitOptionCondition(FeatureStringType.FS16, "CB", UnitOption.MiniControllerControls, "F3-LM"),
        new UnitOptionCondition(FeatureStringType.FS45, "H3V3", UnitOption.MiniControllerControls, "F1D-H"),
        new UnitOptionCondition(FeatureStringType.FS45, "RN;RQ", UnitOption.MiniControllerControls, "F22-EY"),
        new UnitOptionCondition(FeatureStringType.FS45, "SB", UnitOption.MiniControllerControls, "F22-H"),
        new UnitOptionCondition(FeatureStringType.Rooftop2FS, "", UnitOption.MiniControllerControls, "F16B-J"),
        new UnitOptionCondition(FeatureStringType.RooftopFS, "", UnitOption.MiniControllerControls, "F16B-JL"),
        new UnitOptionCondition(FeatureStringType.FSM2Module, "", UnitOption.MixingModule, "F1-BBA AND F6A!0"),
        new UnitOptionCondition(FeatureStringType.FSM2Module, "", UnitOption.MixingModule, "F1-MBB"),
        new UnitOptionCondition(FeatureStringType.FS45, "H3V3", UnitOption.ModulatingElectricHeat, "B3-S"),
        new UnitOptionCondition(FeatureStringType.FS45, "RN;RQ", UnitOption.ModulatingElectricHeat, "B3-9A AND B1-1"),
        new UnitOptionCondition(FeatureStringType.FS45, "SA", UnitOption.ModulatingElectricHeat, "B3-9A"),
        new UnitOptionCondition(FeatureStringType.Rooftop2FS, "", UnitOption.ModulatingElectricHeat, "B4-MN"),
        new UnitOptionCondition(FeatureStringType.RooftopFS, "", UnitOption.ModulatingElectricHeat, "B4-MN"),
        new UnitOptionCondition(FeatureStringType.FS16, "", UnitOption.ModulatingGasHeat, "F2-DFG"),
        new UnitOptionCondition(FeatureStringType.FS45, "RL", UnitOption.ModulatingGasHeat, "B3-9ABCDEFG"),
        new UnitOptionCondition(FeatureStringType.FS45, "RN;RQ", UnitOption.ModulatingGasHeat, "B3-9"),
        new UnitOptionCondition(FeatureStringType.Rooftop2FS, "", UnitOption.ModulatingGasHeat, "B4-KL"),
        new UnitOptionCondition(FeatureStringType.RooftopFS, "", UnitOption.ModulatingGasHeat, "B4-KL"),
        new UnitOptionCondition(FeatureStringType.FS45, "RN", UnitOption.ModulatingHotGasReheat, "F8-DHJNRSTUVWYZ123456"),
        new UnitOptionCondition(FeatureStringType.FS45, "RQ", UnitOption.ModulatingHotGasReheat, "F8-DN14"),
        new UnitOptionCondition(FeatureStringType.Rooftop2FS, "", UnitOption.ModulatingHotGasReheat, "F11A-EFJKMNQTUWYZ12"),
        new UnitOptionCondition(FeatureStringType.RooftopFS, "", UnitOption.ModulatingHotGasReheat, "F11A-EFJKMNQTUWYZ12"),
        new UnitOptionCondition(FeatureStringType.ChillerFeatureString, "", UnitOption.NaturalGas, "B1-A"),
        new UnitOptionCondition(FeatureStringType.FS45, "RN;RQ;RL", UnitOption.NaturalGas, "B1-2345"),
        new UnitOptionCondition(FeatureStringType.Rooftop2FS, "", UnitOption.NaturalGas, "B1-CDE"),
        new UnitOptionCondition(FeatureStringType.RooftopFS, "", UnitOption.NaturalGas, "B1-CDE"),
        new UnitOptionCondition(FeatureStringType.CondensingUnitFS, "", UnitOption.NoCooling, "A5-0"),
        new UnitOptionCondition(FeatureStringType.FS45, "H3V3", UnitOption.NoCooling, "A1-0"),
        new UnitOptionCondition(FeatureStringType.FS45, "RN;RQ;RL", UnitOption.NoCooling, "A2-0"),
        new UnitOptionCondition(FeatureStringType.Rooftop2FS, "", UnitOption.NoCooling, "A3-0"),
        new UnitOptionCondition(FeatureStringType.RooftopFS, "", UnitOption.NoCooling, "A3-0"),
        new UnitOptionCondition(FeatureStringType.FS45, "RN;RQ", UnitOption.OAFilters, "F6A-BEGH"),
        new UnitOptionCondition(FeatureStringType.Rooftop2FS, "", UnitOption.OAFilters, "F19-BGHJKRSTUVM"),
        new UnitOptionCondition(FeatureStringType.RooftopFS, "", UnitOption.OAFilters, "F19-BGHJKRSTUVM"),
        new UnitOptionCondition(FeatureStringType.FS45, "", UnitOption.OAHeatWheelFilters, "Has_EnergyRecovery"),
        new UnitOptionCondition(FeatureStringType.Rooftop2FS, "", UnitOption.OAHeatWheelFilters, "Has_EnergyRecovery"),
        new UnitOptionCondition(FeatureStringType.RooftopFS, "", UnitOption.OAHeatWheelFilters, "Has_EnergyRecovery"),
        new UnitOptionCondition(FeatureStringType.FS45, "RL", UnitOption.OAPreHeat, "F14A-CD"),
        new UnitOptionCondition(FeatureStringType.FS45, "RN", UnitOption.OAPreHeat, "F14A-ABCD AND Size-026;031;040;050;060;070"),
        new UnitOptionCondition(FeatureStringType.FS45, "RQ", UnitOption.OAPreHeat, "F14A-E"),
        new UnitOptionCondition(FeatureStringType.Rooftop2FS, "", UnitOption.OAPreHeat, "F17A-ABCHJ"),
        new UnitOptionCondition(FeatureStringType.RooftopFS, "", UnitOption.OAPreHeat, "F17A-ABCHJ"),
        new UnitOptionCondition(FeatureStringType.FS45, "RN", UnitOption.OnePhaseExhaustMotor, "Has_EAFan AND Voltage-19 AND !Has_ExhaustVFD"),
        new UnitOptionCondition(FeatureStringType.FS45, "RQ", UnitOption.OnePhaseExhaustMotor, "F1B-HJ"),
        new UnitOptionCondition(FeatureStringType.Rooftop2FS, "", UnitOption.OnePhaseExhaustMotor, "F6D-GHJK"),
        new UnitOptionCondition(FeatureStringType.Rooftop2FS, "", UnitOption.OnePhaseExhaustMotor, "Voltage-19 AND F6B-0AFLR"),
        new UnitOptionCondition(FeatureStringType.RooftopFS, "", UnitOption.OnePhaseExhaustMotor, "F6C-EFG"),
        new UnitOptionCondition(FeatureStringType.RooftopFS, "", UnitOption.OnePhaseExhaustMotor, "F6C-HJK"),
        new UnitOptionCondition(FeatureStringType.RooftopFS, "", UnitOption.OnePhaseExhaustMotor, "Voltage-19 AND F6A-0AB"),
        new UnitOptionCondition(FeatureStringType.FS45, "RN", UnitOption.OnePhaseSupplyMotor, "Voltage-19 AND F5A!DFGKLMNPQRST"),
        new UnitOptionCondition(FeatureStringType.FS45, "RQ", UnitOption.OnePhaseSupplyMotor, "F5A-PR"),
        new UnitOptionCondition(FeatureStringType.RooftopFS, "", UnitOption.OnePhaseSupplyMotor, "F3C-DEF"),
        new UnitOptionCondition(FeatureStringType.RooftopFS, "", UnitOption.OnePhaseSupplyMotor, "F3C-GHJ"),
        new UnitOptionCondition(FeatureStringType.RooftopFS, "", UnitOption.OnePhaseSupplyMotor, "Voltage-19 AND F3A-0ABC"),
        new UnitOptionCondition(FeatureStringType.ChillerFeatureString, "", UnitOption.OutsideAir, ""),
        new UnitOptionCondition(FeatureStringType.FS45, "RN", UnitOption.OutsideAir, "F1A!5"),
        new UnitOptionCondition(FeatureStringType.Rooftop2FS, "", UnitOption.OutsideAir, "F4A-0ABCEFGHJKLMNPQRSTU"),
        new UnitOptionCondition(FeatureStringType.RooftopFS, "", UnitOption.OutsideAir, "F4A-0ABCEFGHJKLMNPQRSTU"),
        new UnitOptionCondition(FeatureStringType.ChillerFeatureString, "", UnitOption.PowerBlock, "F8A-0C"),
        new UnitOptionCondition(FeatureStringType.Rooftop2FS, "", UnitOption.PowerBlock, "F13A-0CFJMQ"),
        new UnitOptionCondition(FeatureStringType.RooftopFS, "", UnitOption.PowerBlock, "F13A-0C"),
        new UnitOptionCondition(FeatureStringType.WSHPFeatureString, "", UnitOption.PowerBlock, "F5-0"),
        new UnitOptionCondition(FeatureStringType.FS45, "RN", UnitOption.PowerExhaustNoHW, "F1A-BDE"),
        new UnitOptionCondition(FeatureStringType.FS45, "RQ;RL", UnitOption.PowerExhaustNoHW, "F1A-B"),
        new UnitOptionCondition(FeatureStringType.Rooftop2FS, "", UnitOption.PowerExhaustNoHW, "F4A-FGKLMNPQRSTU AND F4B!ABCD"),
        new UnitOptionCondition(FeatureStringType.RooftopFS, "", UnitOption.PowerExhaustNoHW, "F4A-FGKLMNPQRSTU AND F4B!ABCD"),
        new UnitOptionCondition(FeatureStringType.FS45, "RL", UnitOption.PreHeat, "F14A-CDEF"),
        new UnitOptionCondition(FeatureStringType.FS45, "RN", UnitOption.PreHeat, "F14A-ABCDE AND Size-026;031;040;050;060;070"),
        new UnitOptionCondition(FeatureStringType.FS45, "RN", UnitOption.PreHeat, "F14A-ABCDE AND Size-006;007;008;010;009;011;013;015;016;018;020;025;030"),
        new UnitOptionCondition(FeatureStringType.FS45, "RQ", UnitOption.PreHeat, "F14A-ABCDE"),
        new UnitOptionCondition(FeatureStringType.Rooftop2FS, "", UnitOption.PreHeat, "F17A!0"),
        new UnitOptionCondition(FeatureStringType.RooftopFS, "", UnitOption.PreHeat, "F17A!0"),
        new UnitOptionCondition(FeatureStringType.ChillerFeatureString, "", UnitOption.Propane, "B1-B"),
        new UnitOptionCondition(FeatureStringType.FS45, "RN;RQ;RL", UnitOption.Propane, "B1-6789"),
        new UnitOptionCondition(FeatureStringType.Rooftop2FS, "", UnitOption.Propane, "B1-FGH"),
        new UnitOptionCondition(FeatureStringType.RooftopFS, "", UnitOption.Propane, "B1-FGH"),
        new UnitOptionCondition(FeatureStringType.NotSet, "", UnitOption.Pump, "Has_BuildingPump"),
        new UnitOptionCondition(FeatureStringType.NotSet, "", UnitOption.Pump, "Has_RecirculatingPump"),
        new UnitOptionCondition(FeatureStringType.ChillerFeatureString, "", UnitOption.R134a, "A1-HJKLMN"),
        new UnitOptionCondition(FeatureStringType.CondensingUnitFS, "", UnitOption.R134a, "A1-X"),
        new UnitOptionCondition(FeatureStringType.Rooftop2FS, "", UnitOption.R134a, "A1-LMN"),
        new UnitOptionCondition(FeatureStringType.RooftopFS, "", UnitOption.R134a, "A1-HJKLMN"),
        new UnitOptionCondition(FeatureStringType.FS45, "RL", UnitOption.R22, "A1-0APQTUVW"),
        new UnitOptionCondition(FeatureStringType.FS45, "RN", UnitOption.R22, "A1-AD"),
        new UnitOptionCondition(FeatureStringType.ChillerFeatureString, "", UnitOption.R410A, "A1-ABCDEFG"),
        new UnitOptionCondition(FeatureStringType.CondensingUnitFS, "", UnitOption.R410A, "A1-0ABCDEFG"),
        new UnitOptionCondition(FeatureStringType.FS16, "", UnitOption.R410A, ""),
        new UnitOptionCondition(FeatureStringType.FS19, "", UnitOption.R410A, ""),
        new UnitOptionCondition(FeatureStringType.FS45, "H3V3", UnitOption.R410A, "A1-1"),
        new UnitOptionCondition(FeatureStringType.FS45, "LC", UnitOption.R410A, "A1-A"),
        new UnitOptionCondition(FeatureStringType.FS45, "RL", UnitOption.R410A, "A1-BCRS345678"),
        new UnitOptionCondition(FeatureStringType.FS45, "RN", UnitOption.R410A, "A1-BCEFGHJKLMN"),
        new UnitOptionCondition(FeatureStringType.FS45, "RQ", UnitOption.R410A, "A1-BCEFGHK"),
        new UnitOptionCondition(FeatureStringType.FS45, "SA", UnitOption.R410A, "A1-BE"),
        new UnitOptionCondition(FeatureStringType.FS45, "SB", UnitOption.R410A, "A1-E"),
        new UnitOptionCondition(FeatureStringType.Rooftop2FS, "", UnitOption.R410A, "A1-ABCDE OR (A1-0 AND A2-N)"),
        new UnitOptionCondition(FeatureStringType.RooftopFS, "", UnitOption.R410A, "A1-ABCDEFG"),
        new UnitOptionCondition(FeatureStringType.WSHPFeatureString, "", UnitOption.R410A, "A1-0ABCDE"),
        new UnitOptionCondition(FeatureStringType.FS45, "RN;RM", UnitOption.RABypass, "A2-QR"),
        new UnitOptionCondition(FeatureStringType.Rooftop2FS, "RN;RQ", UnitOption.RABypass, "F8-GHJKLMNPQRST"),
        new UnitOptionCondition(FeatureStringType.RooftopFS, "", UnitOption.RABypass, "F8-GHJKLMNP"),
        new UnitOptionCondition(FeatureStringType.FS45, "RL", UnitOption.RAFan, "F1A-CQRSTUVWYZ"),
        new UnitOptionCondition(FeatureStringType.FS45, "RN", UnitOption.RAFan, "F1A-C"),
        new UnitOptionCondition(FeatureStringType.FSM2Module, "", UnitOption.RAFan, "F1-RFA"),
        new UnitOptionCondition(FeatureStringType.Rooftop2FS, "", UnitOption.RAFan, "F4A-HJLNRT"),
        new UnitOptionCondition(FeatureStringType.RooftopFS, "", UnitOption.RAFan, "F4A-HJLNRT"),
        new UnitOptionCondition(FeatureStringType.ChillerFeatureString, "", UnitOption.RecirculatingPump, "F2-EF"),
        new UnitOptionCondition(FeatureStringType.NotSet, "", UnitOption.Refrigerant, "Has_R134a"),
        new UnitOptionCondition(FeatureStringType.NotSet, "", UnitOption.Refrigerant, "Has_R22"),
        new UnitOptionCondition(FeatureStringType.NotSet, "", UnitOption.Refrigerant, "Has_R410A"),
        new UnitOptionCondition(FeatureStringType.FS45, "RN", UnitOption.ReturnAir, "F1A!KM"),
        new UnitOptionCondition(FeatureStringType.Rooftop2FS, "", UnitOption.ReturnAir, "F4A-BCDEFGHJKLMNPQRSTU"),
        new UnitOptionCondition(FeatureStringType.RooftopFS, "", UnitOption.ReturnAir, "F4A-BCDEFGHJKLMNPQRSTU"),
        new UnitOptionCondition(FeatureStringType.Rooftop2FS, "", UnitOption.ReturnECM, "F5D-GHJK"),
        new UnitOptionCondition(FeatureStringType.RooftopFS, "", UnitOption.ReturnECM, "F5C-EFG"),
        new UnitOptionCondition(FeatureStringType.Rooftop2FS, "", UnitOption.ReturnFanBackDraftDampers, "F5B-LMNPQRSTUV"),
        new UnitOptionCondition(FeatureStringType.RooftopFS, "", UnitOption.ReturnSC, "F5C-HJK"),
        new UnitOptionCondition(FeatureStringType.Rooftop2FS, "", UnitOption.ReturnTEFC, "F5D-LMNPQR"),
        new UnitOptionCondition(FeatureStringType.RooftopFS, "", UnitOption.ReturnTEFC, "F5C-NPQRST"),
        new UnitOptionCondition(FeatureStringType.FS45, "RL", UnitOption.ReturnVFD, "F1BA-CZ AND F1B-EFGHJKLMN"),
        new UnitOptionCondition(FeatureStringType.FS45, "RN", UnitOption.ReturnVFD, "Has_RAFan AND F1B-EFGKLMNPQRST"),
        new UnitOptionCondition(FeatureStringType.FS45, "RQ", UnitOption.ReturnVFD, "Has_RAFan AND F1B-EK"),
        new UnitOptionCondition(FeatureStringType.Rooftop2FS, "", UnitOption.ReturnVFD, "F5B-BCDEGHJKMNPQSTUV"),
        new UnitOptionCondition(FeatureStringType.RooftopFS, "", UnitOption.ReturnVFD, "F5A-CDEGHJKLM"),
        new UnitOptionCondition(FeatureStringType.RooftopFS, "", UnitOption.ReturnVFDBypass, "F5A-KLM"),
        new UnitOptionCondition(FeatureStringType.Rooftop2FS, "", UnitOption.ReturnVFDFactoryInstalled, "F5B-BCDEGHJKMNPQSTUV"),
        new UnitOptionCondition(FeatureStringType.RooftopFS, "", UnitOption.ReturnVFDFactoryInstalled, "F5A-CDE"),
        new UnitOptionCondition(FeatureStringType.RooftopFS, "", UnitOption.ReturnVFDFactoryInstalled, "F5A-KLM"),
        new UnitOptionCondition(FeatureStringType.RooftopFS, "", UnitOption.ReturnVFDFieldInstalled, "F5A-GHJ"),
        new UnitOptionCondition(FeatureStringType.FS45, "V3", UnitOption.RightHandUnit, "Size2-R"),
        new UnitOptionCondition(FeatureStringType.FS45, "SB", UnitOption.RightHandUnit, "InterProtection-0"),
        new UnitOptionCondition(FeatureStringType.FS45, "SA", UnitOption.RightIntake, "InterProtection-BECF"),
        new UnitOptionCondition(FeatureStringType.WSHPFeatureString, "", UnitOption.RightIntake, "F1-0AD"),
        new UnitOptionCondition(FeatureStringType.FS45, "RN;RQ;RL;SA;H3V3", UnitOption.SAFan, ""),
        new UnitOptionCondition(FeatureStringType.FSM2Module, "", UnitOption.SAFan, "F1-SFA;SFB;SFC"),
        new UnitOptionCondition(FeatureStringType.Rooftop2FS, "", UnitOption.SAFan, ""),
        new UnitOptionCondition(FeatureStringType.RooftopFS, "", UnitOption.SAFan, ""),
        new UnitOptionCondition(FeatureStringType.WSHPFeatureString, "", UnitOption.SAFan, ""),
        new UnitOptionCondition(FeatureStringType.Rooftop2FS, "", UnitOption.ShaftGrounding, "F29-AFGHJRSTUVW34568"),
        new UnitOptionCondition(FeatureStringType.RooftopFS, "", UnitOption.ShaftGrounding, "F29-AFGHJRSTUVW34568"),
        new UnitOptionCondition(FeatureStringType.Rooftop2FS, "", UnitOption.SinglePointPower, "F13A-0AB"),
        new UnitOptionCondition(FeatureStringType.RooftopFS, "", UnitOption.SinglePointPower, "F13A-0AB"),
        new UnitOptionCondition(FeatureStringType.WSHPFeatureString, "", UnitOption.SinglePointPower, ""),
        new UnitOptionCondition(FeatureStringType.FS45, "H3V3", UnitOption.SixRowEvaporator, "A2-6"),
        new UnitOptionCondition(FeatureStringType.FS45, "RL", UnitOption.SixRowEvaporator, "A2-BDFHKM45"),
        new UnitOptionCondition(FeatureStringType.FS45, "RN;RQ", UnitOption.SixRowEvaporator, "A2-BKPQRT4"),
        new UnitOptionCondition(FeatureStringType.FS45, "SA", UnitOption.SixRowEvaporator, "A2-BKT4"),
        new UnitOptionCondition(FeatureStringType.FS45, "SB", UnitOption.SixRowEvaporator, "A2-BT8"),
        new UnitOptionCondition(FeatureStringType.Rooftop2FS, "", UnitOption.SixRowEvaporator, "A3-BDMP"),
        new UnitOptionCondition(FeatureStringType.RooftopFS, "", UnitOption.SixRowEvaporator, "A3-BDMP"),
        new UnitOptionCondition(FeatureStringType.ChillerFeatureString, "", UnitOption.SPA, "F35-KLXY1247"),
        new UnitOptionCondition(FeatureStringType.CondensingUnitFS, "", UnitOption.SPA, "F22-XY124578"),
        new UnitOptionCondition(FeatureStringType.FS16, "CB;CC", UnitOption.SPA, "F7-X"),
        new UnitOptionCondition(FeatureStringType.FS19, "F1;F1", UnitOption.SPA, "F10-X"),
        new UnitOptionCondition(FeatureStringType.FS45, "", UnitOption.SPA, "F23-UX"),
        new UnitOptionCondition(FeatureStringType.FSM2Module, "", UnitOption.SPA, "F8-X"),
        new UnitOptionCondition(FeatureStringType.Rooftop2FS, "", UnitOption.SPA, "F37-KLXYZ123456789"),
        new UnitOptionCondition(FeatureStringType.RooftopFS, "", UnitOption.SPA, "F37-KLXYZ123456789"),
        new UnitOptionCondition(FeatureStringType.WSHPFeatureString, "", UnitOption.SPA, "F16-X"),
        new UnitOptionCondition(FeatureStringType.Rooftop2FS, "", UnitOption.SpecialPaint, "F37-456789"),
        new UnitOptionCondition(FeatureStringType.RooftopFS, "", UnitOption.SpecialPaint, "F37-456789"),
        new UnitOptionCondition(FeatureStringType.FS45, "RL", UnitOption.SteamHeat, "B1-ABCD"),
        new UnitOptionCondition(FeatureStringType.FS45, "RN;RQ", UnitOption.SteamHeat, "B1-CD"),
        new UnitOptionCondition(FeatureStringType.FSM2Module, "", UnitOption.SteamHeat, "F1-CLM;CLB;CLF;CLG;CLC;CLI;PHB;PHC AND F5A!0 AND F8-S"),
        new UnitOptionCondition(FeatureStringType.Rooftop2FS, "", UnitOption.SteamHeat, "B1-LM"),
        new UnitOptionCondition(FeatureStringType.RooftopFS, "", UnitOption.SteamHeat, "B1-LM"),
        new UnitOptionCondition(FeatureStringType.FS45, "RN", UnitOption.SteamPreheat, "F14A-AB"),
        new UnitOptionCondition(FeatureStringType.FS45, "RQ", UnitOption.SteamPreheat, "F14A-A"),
        new UnitOptionCondition(FeatureStringType.Rooftop2FS, "", UnitOption.SteamPreheat, "F17A-CEGJLN"),
        new UnitOptionCondition(FeatureStringType.RooftopFS, "", UnitOption.SteamPreheat, "F17A-CEGJLN"),
        new UnitOptionCondition(FeatureStringType.FS45, "H3V3", UnitOption.SupplyECM, "F1A-ABCD"),
        new UnitOptionCondition(FeatureStringType.FS45, "RQ", UnitOption.SupplyECM, "F5A-P"),
        new UnitOptionCondition(FeatureStringType.FS45, "SB", UnitOption.SupplyECM, "F5A-ABCD"),
        new UnitOptionCondition(FeatureStringType.Rooftop2FS, "", UnitOption.SupplyECM, "F3D-FGHJ"),
        new UnitOptionCondition(FeatureStringType.RooftopFS, "", UnitOption.SupplyECM, "F3C-DEF"),
        new UnitOptionCondition(FeatureStringType.WSHPFeatureString, "", UnitOption.SupplyECM, "F2-BCKL"),
        new UnitOptionCondition(FeatureStringType.Rooftop2FS, "", UnitOption.SupplyFanBackDraftDampers, "F3B-KLMNPQRSTU"),
        new UnitOptionCondition(FeatureStringType.FS45, "RQ", UnitOption.SupplySC, "F5A-R"),
        new UnitOptionCondition(FeatureStringType.RooftopFS, "", UnitOption.SupplySC, "F3C-GHJ"),
        new UnitOptionCondition(FeatureStringType.Rooftop2FS, "", UnitOption.SupplyTEFC, "F3D-KLMNPQ"),
        new UnitOptionCondition(FeatureStringType.RooftopFS, "", UnitOption.SupplyTEFC, "F3C-RSTUVWYZ12"),
        new UnitOptionCondition(FeatureStringType.FS45, "H3V3", UnitOption.SupplyVFD, "F1A-1EFGH"),
        new UnitOptionCondition(FeatureStringType.FS45, "RL", UnitOption.SupplyVFD, "F5A-HJKLMNQR23456789"),
        new UnitOptionCondition(FeatureStringType.FS45, "RN", UnitOption.SupplyVFD, "F5A-DFGKLMNPQRST"),
        new UnitOptionCondition(FeatureStringType.FS45, "RQ", UnitOption.SupplyVFD, "F5A-QS"),
        new UnitOptionCondition(FeatureStringType.FS45, "SA", UnitOption.SupplyVFD, "F5A-DEFGK"),
        new UnitOptionCondition(FeatureStringType.Rooftop2FS, "", UnitOption.SupplyVFD, "F3B-ABCDFGHJLMNPRSTU"),
        new UnitOptionCondition(FeatureStringType.RooftopFS, "", UnitOption.SupplyVFD, "F3A-DEGHJKLM"),
        new UnitOptionCondition(FeatureStringType.RooftopFS, "", UnitOption.SupplyVFD, "F3A-WYZ12345"),
        new UnitOptionCondition(FeatureStringType.WSHPFeatureString, "", UnitOption.SupplyVFD, "F2-FGPQ"),
        new UnitOptionCondition(FeatureStringType.RooftopFS, "", UnitOption.SupplyVFDBypass, "F3A-WYZ12345"),
        new UnitOptionCondition(FeatureStringType.RooftopFS, "", UnitOption.SupplyVFDFieldInstalled, "F3A-NPQRSTUV"),
        new UnitOptionCondition(FeatureStringType.ChillerFeatureString, "", UnitOption.TerminalBlockControls, "F10B-0"),
        new UnitOptionCondition(FeatureStringType.CondensingUnitFS, "", UnitOption.TerminalBlockControls, "F8B-0C"),
        new UnitOptionCondition(FeatureStringType.FS16, "CB;CC", UnitOption.TerminalBlockControls, "F3-0HST"),
        new UnitOptionCondition(FeatureStringType.FS45, "H3V3", UnitOption.TerminalBlockControls, "F1D-0ACD"),
        new UnitOptionCondition(FeatureStringType.FS45, "RN;RQ;RL;SA;SB", UnitOption.TerminalBlockControls, "F22-0"),
        new UnitOptionCondition(FeatureStringType.Rooftop2FS, "", UnitOption.TerminalBlockControls, "F16B-0"),
        new UnitOptionCondition(FeatureStringType.RooftopFS, "", UnitOption.TerminalBlockControls, "F16B-0"),
        new UnitOptionCondition(FeatureStringType.WSHPFeatureString, "", UnitOption.TerminalBlockControls, "F6A-0A"),
        new UnitOptionCondition(FeatureStringType.FS45, "RL;H3V3", UnitOption.ThreePhaseExhaustMotor, ""),
        new UnitOptionCondition(FeatureStringType.FS45, "RN", UnitOption.ThreePhaseExhaustMotor, "Has_EAFan AND !Has_OnePhaseExhaustMotor"),
        new UnitOptionCondition(FeatureStringType.FS45, "RQ", UnitOption.ThreePhaseExhaustMotor, "F1B-EK"),
        new UnitOptionCondition(FeatureStringType.Rooftop2FS, "", UnitOption.ThreePhaseExhaustMotor, "F6B!0AFLR"),
        new UnitOptionCondition(FeatureStringType.Rooftop2FS, "", UnitOption.ThreePhaseExhaustMotor, "Voltage-234678"),
        new UnitOptionCondition(FeatureStringType.RooftopFS, "", UnitOption.ThreePhaseExhaustMotor, "F6A!0AB"),
        new UnitOptionCondition(FeatureStringType.RooftopFS, "", UnitOption.ThreePhaseExhaustMotor, "Voltage-234678"),
        new UnitOptionCondition(FeatureStringType.Rooftop2FS, "", UnitOption.ThreePhaseReturnMotor, "F5B!0AFLR"),
        new UnitOptionCondition(FeatureStringType.Rooftop2FS, "", UnitOption.ThreePhaseReturnMotor, "Voltage-234678"),
        new UnitOptionCondition(FeatureStringType.RooftopFS, "", UnitOption.ThreePhaseReturnMotor, "F5A!AB"),
        new UnitOptionCondition(FeatureStringType.RooftopFS, "", UnitOption.ThreePhaseReturnMotor, "Voltage-234678"),
        new UnitOptionCondition(FeatureStringType.FS45, "RL;SA;H3V3;SB", UnitOption.ThreePhaseSupplyMotor, ""),
        new UnitOptionCondition(FeatureStringType.FS45, "RN", UnitOption.ThreePhaseSupplyMotor, "Voltage-2345678 OR Has_SupplyVFD"),
        new UnitOptionCondition(FeatureStringType.FS45, "RQ", UnitOption.ThreePhaseSupplyMotor, "F5A-QS"),
        new UnitOptionCondition(FeatureStringType.RooftopFS, "", UnitOption.ThreePhaseSupplyMotor, "F3C!DEF AND F3C!GHJ AND F3A-DEGHJKLM"),
        new UnitOptionCondition(FeatureStringType.RooftopFS, "", UnitOption.ThreePhaseSupplyMotor, "F3C!DEF AND F3C!GHJ AND F3A-NPQRSTUV"),
        new UnitOptionCondition(FeatureStringType.RooftopFS, "", UnitOption.ThreePhaseSupplyMotor, "F3C!DEF AND F3C!GHJ AND F3A-WYZ12345"),
        new UnitOptionCondition(FeatureStringType.RooftopFS, "", UnitOption.ThreePhaseSupplyMotor, "F3C!DEF AND F3C!GHJ AND Voltage-234678"),
        new UnitOptionCondition(FeatureStringType.ChillerFeatureString, "", UnitOption.TurbocorCompressor, "A1-HJ"),
        new UnitOptionCondition(FeatureStringType.FS45, "LL", UnitOption.TurbocorCompressor, "A1-BC"),
        new UnitOptionCondition(FeatureStringType.FS45, "RL", UnitOption.TurbocorCompressor, "A1-DE"),
        new UnitOptionCondition(FeatureStringType.ChillerFeatureString, "", UnitOption.VariableCompacityCompressors, "A5-ABCDEFGH"),
        new UnitOptionCondition(FeatureStringType.CondensingUnitFS, "", UnitOption.VariableCompacityCompressors, "A5-ABCDEFHKLNPQSTUWYZ234"),
        new UnitOptionCondition(FeatureStringType.FS16, "", UnitOption.VariableCompacityCompressors, "A1-D9"),
        new UnitOptionCondition(FeatureStringType.Rooftop2FS, "", UnitOption.VAV, "F16A-BCD"),
        new UnitOptionCondition(FeatureStringType.RooftopFS, "", UnitOption.VAV, "F16A-BCD"),
        new UnitOptionCondition(FeatureStringType.FS45, "RN;RQ", UnitOption.VCBXControls, "F22-TU"),
        new UnitOptionCondition(FeatureStringType.FS45, "SB", UnitOption.VCBXControls, "F22-AC"),
        new UnitOptionCondition(FeatureStringType.Rooftop2FS, "", UnitOption.VCBXControls, "F16B-"),
        new UnitOptionCondition(FeatureStringType.RooftopFS, "", UnitOption.VCBXControls, "F16B-CD"),
        new UnitOptionCondition(FeatureStringType.ChillerFeatureString, "", UnitOption.VCCXControls, "F10B-AB"),
        new UnitOptionCondition(FeatureStringType.CondensingUnitFS, "", UnitOption.VCCXControls, "F8B-DEJ"),
        new UnitOptionCondition(FeatureStringType.FS45, "H3V3", UnitOption.VCCXControls, "F1D-E"),
        new UnitOptionCondition(FeatureStringType.FS45, "RL", UnitOption.VCCXControls, "F22-67"),
        new UnitOptionCondition(FeatureStringType.FS45, "RN;RQ;SA;SB", UnitOption.VCCXControls, "F22-VWZ1"),
        new UnitOptionCondition(FeatureStringType.Rooftop2FS, "", UnitOption.VCCXControls, "F16B-ABCD"),
        new UnitOptionCondition(FeatureStringType.RooftopFS, "", UnitOption.VCCXControls, "F16B-K"),
        new UnitOptionCondition(FeatureStringType.CondensingUnitFS, "", UnitOption.VCMXControls, "F8B-ABCDE"),
        new UnitOptionCondition(FeatureStringType.FS45, "RN;RQ;RL;SA", UnitOption.VCMXControls, "F22-AC"),
        new UnitOptionCondition(FeatureStringType.RooftopFS, "", UnitOption.VCMXControls, "F16B-AB"),
        new UnitOptionCondition(FeatureStringType.FSM2Module, "", UnitOption.VerticalDischargeModule, "F1-BBA;BBB;BBC;BBD;BBE;BBF;BBG AND F4A-A"),
        new UnitOptionCondition(FeatureStringType.FSM2Module, "", UnitOption.VerticalDischargeModule, "F1-SFC"),
        new UnitOptionCondition(FeatureStringType.ChillerFeatureString, "", UnitOption.VestibuleHeater, "F12-CGKNPRUVYZ234678"),
        new UnitOptionCondition(FeatureStringType.ChillerFeatureString, "", UnitOption.VestibuleHeater, "F19-CGKNPQTUVWYZ"),
        new UnitOptionCondition(FeatureStringType.CondensingUnitFS, "", UnitOption.VestibuleHeater, "F14-BPQRSTUVWYZ1234"),
        new UnitOptionCondition(FeatureStringType.CondensingUnitFS, "", UnitOption.VestibuleHeater, "F15-CGKNPQTUVWYZ"),
        new UnitOptionCondition(FeatureStringType.ChillerFeatureString, "", UnitOption.VFDHeadPressureControl, "F17-EJQU"),
        new UnitOptionCondition(FeatureStringType.CondensingUnitFS, "", UnitOption.VFDHeadPressureControl, "F13-EJQU"),
        new UnitOptionCondition(FeatureStringType.FS45, "RL", UnitOption.VFDHeadPressureControl, "F9-DEFG"),
        new UnitOptionCondition(FeatureStringType.FS45, "RN", UnitOption.VFDHeadPressureControl, "F9-FNPQ"),
        new UnitOptionCondition(FeatureStringType.FS45, "RQ", UnitOption.VFDHeadPressureControl, "F9-F"),
        new UnitOptionCondition(FeatureStringType.Rooftop2FS, "", UnitOption.VFDHeadPressureControl, "F25-EJQU"),
        new UnitOptionCondition(FeatureStringType.RooftopFS, "", UnitOption.VFDHeadPressureControl, "F25-EJQU"),
        new UnitOptionCondition(FeatureStringType.ChillerFeatureString, "", UnitOption.WaterCooledCond, "A2-EFGKLM"),
        new UnitOptionCondition(FeatureStringType.CondensingUnitFS, "", UnitOption.WaterCooledCond, "A2-EFGQRS"),
        new UnitOptionCondition(FeatureStringType.FS45, "RL", UnitOption.WaterCooledCond, "A2-JKLMST"),
        new UnitOptionCondition(FeatureStringType.FS45, "RN", UnitOption.WaterCooledCond, "A2-JKRT79"),
        new UnitOptionCondition(FeatureStringType.FS45, "RQ", UnitOption.WaterCooledCond, "A2-JK7"),
        new UnitOptionCondition(FeatureStringType.FS45, "SA", UnitOption.WaterCooledCond, "A2-JKRT78"),
        new UnitOptionCondition(FeatureStringType.FS45, "SB", UnitOption.WaterCooledCond, ""),
        new UnitOptionCondition(FeatureStringType.FSM2Module, "", UnitOption.WaterCooledCond, "F1-WHP;WCC"),
        new UnitOptionCondition(FeatureStringType.Rooftop2FS, "", UnitOption.WaterCooledCond, "A2-EFGKLM"),
        new UnitOptionCondition(FeatureStringType.RooftopFS, "", UnitOption.WaterCooledCond, "A2-EFGKLM"),
        new UnitOptionCondition(FeatureStringType.WSHPFeatureString, "", UnitOption.WaterCooledCond, ""),
        new UnitOptionCondition(FeatureStringType.FS45, "SA", UnitOption.WatersideEconomizer, "F1A-AB"),
        new UnitOptionCondition(FeatureStringType.WSHPFeatureString, "", UnitOption.WatersideEconomizer, "F8-ABCD"),
        new UnitOptionCondition(FeatureStringType.CondensingUnitFS, "", UnitOption.ValtalixControls, "F8B-ABCDE"),
        new UnitOptionCondition(FeatureStringType.FS45, "H3V3", UnitOption.ValtalixControls, "F1D-B"),
        new UnitOptionCondition(FeatureStringType.FS45, "RL;SA", UnitOption.ValtalixControls, "F22-AC"),
        new UnitOptionCondition(FeatureStringType.FS45, "RN;RQ", UnitOption.ValtalixControls, "F22-ACTU"),
        new UnitOptionCondition(FeatureStringType.Rooftop2FS, "", UnitOption.ValtalixControls, "F16B-"),
        new UnitOptionCondition(FeatureStringType.RooftopFS, "", UnitOption.ValtalixControls, "F16B-ABCD"),
        new UnitOptionCondition(FeatureStringType.FSM2, "", UnitOption.SPA, "Specials-X"),
        new UnitOptionCondition(FeatureStringType.FS45, "H3V3", UnitOption.GasHeat, "B1-ABCDEFGHJKLMNPQR"),
        new UnitOptionCondition(FeatureStringType.FS45, "RN;RQ", UnitOption.ECMHeadPressureControl, "F9-DEGHJKLM"),
        new UnitOptionCondition(FeatureStringType.CondensingUnitFS, "", UnitOption.ECMHeadPressureControl, "F13-BCFGMNRS"),
        new UnitOptionCondition(FeatureStringType.ChillerFeatureString, "", UnitOption.ECMHeadPressureControl, "F17-BCFGLMNRS"),
        new UnitOptionCondition(FeatureStringType.RooftopFS, "", UnitOption.ECMHeadPressureControl, "F25-BCFGMNRS"),
        new UnitOptionCondition(FeatureStringType.Rooftop2FS, "", UnitOption.ECMHeadPressureControl, "F25-BCFGMNRS"),
        new UnitOptionCondition(FeatureStringType.FS45, "H3V3", UnitOption.ModulatingHotGasReheat, "F2-DEFGHJKLMNPQTU"),
        new UnitOptionCondition(FeatureStringType.FS45, "H3V3", UnitOption.NaturalGas, "B1-ABEFJKNP"),
        new UnitOptionCondition(FeatureStringType.FS45, "H3V3", UnitOption.Propane, "B1-CDGHLMQR"),
        new UnitOptionCondition(FeatureStringType.FSM2Module, "", UnitOption.R410A, "F1-WCC;WHP AND F5A-ABDEG"),
        new UnitOptionCondition(FeatureStringType.FSM2Module, "", UnitOption.R410A, "F1-CLB;CLC;CLF;CLI;CLM AND F3-FGABHJKL"),
        new UnitOptionCondition(FeatureStringType.FS45, "RN", UnitOption.VariableCompacityCompressors, "A1-EFHKL"),
        new UnitOptionCondition(FeatureStringType.ChillerFeatureString, "LF", UnitOption.CompressorizedCooling, ""),
        new UnitOptionCondition(FeatureStringType.FSM2Module, "", UnitOption.CompressorizedCooling, "F1-WCC;WHP"),
        new UnitOptionCondition(FeatureStringType.FSM2Module, "", UnitOption.SteamHeat, "F1-CLM;CLB;CLF;CLG;CLC;CLI;PHB;PHC AND F5A-AB AND F8-0X"),
        new UnitOptionCondition(FeatureStringType.FSM2Module, "", UnitOption.NaturalGas, "F1-PHG AND F6D-0"),
        new UnitOptionCondition(FeatureStringType.FSM2Module, "", UnitOption.Propane, "F1-PHG AND F6D-A"),
        new UnitOptionCondition(FeatureStringType.FS45, "H3V3", UnitOption.DXAirHandler, "A1-14"),
        new UnitOptionCondition(FeatureStringType.FSM2, "", UnitOption.DXAirHandler, "Has_Refrigerant AND !Has_CompressorizedCooling"),
        new UnitOptionCondition(FeatureStringType.NotSet, "", UnitOption.OneHundredPercentOutsideAirWithMotorizedDamper, "Has_OutsideAir AND Has_OutsideAirDampers AND !Has_ReturnAir"),
        new UnitOptionCondition(FeatureStringType.RooftopFS, "", UnitOption.OutsideAirDampers, "F4A-AC"),
        new UnitOptionCondition(FeatureStringType.Rooftop2FS, "RZ", UnitOption.VestibuleHeater, "Voltage-2348 AND SERIES-ABCDE AND F26-B"),
        new UnitOptionCondition(FeatureStringType.Rooftop2FS, "", UnitOption.HGB, "F11A-DLMNVWY"),
        new UnitOptionCondition(FeatureStringType.FS45, "RN", UnitOption.EnergyRecoverySensibleHeatTransfer, "F1A-HJSTWY23"),
        new UnitOptionCondition(FeatureStringType.FS45, "RQ", UnitOption.EnergyRecoverySensibleHeatTransfer, "F1A-HJSTWY"),
        new UnitOptionCondition(FeatureStringType.FS45, "RQ", UnitOption.OutsideAir, "F1A!5"),
        new UnitOptionCondition(FeatureStringType.FS45, "RQ", UnitOption.ReturnAir, "F1A!KM"),
        new UnitOptionCondition(FeatureStringType.FS45, "", UnitOption.FullWidthExhaustFan, ""),
        new UnitOptionCondition(FeatureStringType.FS45, "", UnitOption.FullWidthReturnFan, ""),
        new UnitOptionCondition(FeatureStringType.FS45, "RN;RQ", UnitOption.ShrinkWrapped, "F20-CDE"),
        new UnitOptionCondition(FeatureStringType.FS45, "SA", UnitOption.ShrinkWrapped, "F20-CEFGLNPQ"),
        new UnitOptionCondition(FeatureStringType.CondensingUnitFS, "", UnitOption.ShrinkWrapped, "F22-E17"),
        new UnitOptionCondition(FeatureStringType.ChillerFeatureString, "LN", UnitOption.ShrinkWrapped, "F35-E17"),
        new UnitOptionCondition(FeatureStringType.RooftopFS, "", UnitOption.ShrinkWrapped, "F37-EF1278"),
        new UnitOptionCondition(FeatureStringType.Rooftop2FS, "", UnitOption.VariableCompacityCompressors, "A1-CDEGH"),
        new UnitOptionCondition(FeatureStringType.WSHPFeatureString, "", UnitOption.FusedDisconnectSwitch, "F5-FG"),
        new UnitOptionCondition(FeatureStringType.FS45, "", UnitOption.FullWidthSupplyFan, ""),
        new UnitOptionCondition(FeatureStringType.WSHPFeatureString, "", UnitOption.ModulatingHotGasReheat, "F4-F"),
        new UnitOptionCondition(FeatureStringType.Rooftop2FS, "", UnitOption.DirectFirePreheat, "F17A-PQRSTUVW"),
        new UnitOptionCondition(FeatureStringType.Rooftop2FS, "RZ", UnitOption.BlowThruSupplyFanFilters, "F9B-AEFGKLQR"),
        new UnitOptionCondition(FeatureStringType.CondensingUnitFS, "", UnitOption.ModulatingHotGasReheat, "F3A-EHJLN"),
        new UnitOptionCondition(FeatureStringType.FS16, "CB", UnitOption.ModulatingHotGasReheat, "F2-DFGH"),
        new UnitOptionCondition(FeatureStringType.FS45, "SA;SB", UnitOption.HGReheat, "F8-D"),
        new UnitOptionCondition(FeatureStringType.FS45, "SA;SB", UnitOption.ModulatingHotGasReheat, "F8-D"),
        new UnitOptionCondition(FeatureStringType.Rooftop2FS, "", UnitOption.SAPerfLiner, "F20-DLNQY127"),
        new UnitOptionCondition(FeatureStringType.Rooftop2FS, "", UnitOption.RAPerfLiner, "F20-EMPQZ127"),
        new UnitOptionCondition(FeatureStringType.FS45, "RN;RQ", UnitOption.CircuitBreaker, "F10-GHJKLMNPQRSTUVWYZ1234789"),
        new UnitOptionCondition(FeatureStringType.FS45, "RN;RQ", UnitOption.DisconnectSwitch, "F10-ABCDE"),
        new UnitOptionCondition(FeatureStringType.FS45, "RN", UnitOption.PowerBlock, "F10-0"),
        new UnitOptionCondition(FeatureStringType.FS45, "RN", UnitOption.OAPreHeat, "F14A-E"),
        new UnitOptionCondition(FeatureStringType.FS45, "H3V3", UnitOption.ReturnAir, ""),
        new UnitOptionCondition(FeatureStringType.FS45, "H3V3", UnitOption.OutsideAir, "F5A!0"),
        new UnitOptionCondition(FeatureStringType.FS45, "SA;SB", UnitOption.ReturnAir, ""),
        new UnitOptionCondition(FeatureStringType.WSHPFeatureString, "", UnitOption.ReturnAir, ""),
        new UnitOptionCondition(FeatureStringType.FS45, "SB", UnitOption.OutsideAir, "F1A!0"),
        new UnitOptionCondition(FeatureStringType.FS45, "SB", UnitOption.CondensingUnitOnly, "A2-09"),
        new UnitOptionCondition(FeatureStringType.FS16, "CB", UnitOption.HGB, "F2-ACFHJK"),
        new UnitOptionCondition(FeatureStringType.FS16, "CB", UnitOption.HGReheat, "F2-DEFGHJK"),
        new UnitOptionCondition(FeatureStringType.FS45, "SB", UnitOption.DrawThruSupplyFan, "A2!09"),
        new UnitOptionCondition(FeatureStringType.FS45, "SB", UnitOption.SAFan, "A2!09"),
        new UnitOptionCondition(FeatureStringType.FS45, "H3;V3", UnitOption.HeatWheel, "F13-ABCDEFGHJKLMNPQR"),
        new UnitOptionCondition(FeatureStringType.FS45, "SB", UnitOption.HeatWheel, "F3-ABCDEFGHJKLMNPQR"),
        new UnitOptionCondition(FeatureStringType.FS45, "H3;V3", UnitOption.FixedPlateEnergyRecovery, "F13-STUV"),
        new UnitOptionCondition(FeatureStringType.FS45, "SB", UnitOption.FixedPlateEnergyRecovery, "F3-STUV"),
        new UnitOptionCondition(FeatureStringType.FS45, "H3;V3", UnitOption.EnergyRecoverySensibleHeatTransfer, "F13-EFGHNPQRSU"),
        new UnitOptionCondition(FeatureStringType.FS45, "H3;V3", UnitOption.EnergyRecoveryTotalHeatTransfer, "F13-ABCDJKLMTV"),
        new UnitOptionCondition(FeatureStringType.FS45, "SB", UnitOption.EnergyRecoverySensibleHeatTransfer, "F3-EFGHNPQRSU"),
        new UnitOptionCondition(FeatureStringType.FS45, "SB", UnitOption.EnergyRecoveryTotalHeatTransfer, "F3-ABCDJKLMTV"),
        new UnitOptionCondition(FeatureStringType.FS45, "H3;V3", UnitOption.HeatWheel_Aluminum, "F13-JKLMNPQR"),
        new UnitOptionCondition(FeatureStringType.FS45, "H3;V3", UnitOption.HeatWheel_Polymer, "F13-ABCDEFGH"),
        new UnitOptionCondition(FeatureStringType.FS45, "SB", UnitOption.HeatWheel_Aluminum, "F3-JKLMNPQR"),
        new UnitOptionCondition(FeatureStringType.FS45, "SB", UnitOption.HeatWheel_Polymer, "F3-ABCDEFGH"),
        new UnitOptionCondition(FeatureStringType.FS45, "H3;V3", UnitOption.HeatWheelPurge, "F13-CDGHLMQR"),
        new UnitOptionCondition(FeatureStringType.FS45, "SB", UnitOption.HeatWheelPurge, "F3-CDGHLMQR"),
        new UnitOptionCondition(FeatureStringType.FS45, "H3;V3", UnitOption.HeatWheelBypass, "F13-BDFHKMPR"),
        new UnitOptionCondition(FeatureStringType.FS45, "SB", UnitOption.HeatWheelBypass, "F3-BDFHKMPR"),
        new UnitOptionCondition(FeatureStringType.FS45, "H3;V3", UnitOption.EAFan, "F19!0"),
        new UnitOptionCondition(FeatureStringType.FS45, "SB", UnitOption.EAFan, "Has_EnergyRecovery"),
        new UnitOptionCondition(FeatureStringType.FS45, "SB", UnitOption.SupplyVFD, "F5A-EFGH"),
        new UnitOptionCondition(FeatureStringType.Rooftop2FS,"RZ",UnitOption.SoundAttenuator,"F18C-DHJKLMQV2"),
        new UnitOptionCondition(FeatureStringType.Rooftop2FS,"RZ",UnitOption.SoundAttenuatorAfterCooling,"(F18A-CNPU2 AND F18C-JKL2) OR (F18A-GK AND F18C-DHMQV)"),
        new UnitOptionCondition(FeatureStringType.Rooftop2FS,"RZ",UnitOption.SoundAttenuatorAfterFan,"(F18A-DQV3 AND F18C-JKL2) OR (F18A-HLN AND F18C-DHMQV)"),
        new UnitOptionCondition(FeatureStringType.FS45,"H3V3",UnitOption.HeatPump,"F2-CFRSTU"),
        new UnitOptionCondition(FeatureStringType.Rooftop2FS,"RZ",UnitOption.SoundAttenuator3Foot,"(F18B-FGHJK AND F18C-JKL2) OR (F18B-CHNT AND F18C-DHMQV)"),
        new UnitOptionCondition(FeatureStringType.Rooftop2FS,"RZ",UnitOption.SoundAttenuator5Foot,"(F18B-LMNPQ AND F18C-JKL2) OR (F18B-DJPU AND F18C-DHMQV)"),
        new UnitOptionCondition(FeatureStringType.Rooftop2FS,"RZ",UnitOption.AirMixer,"F18C-STUV"),
        new UnitOptionCondition(FeatureStringType.Rooftop2FS,"RN",UnitOption.AirMixer,"Series-E AND F18C-STU"),
        new UnitOptionCondition(FeatureStringType.FS45,"RN;RQ",UnitOption.HeatPump1Stage,"A4-1BPU AND Has_HeatPump"),
        new UnitOptionCondition(FeatureStringType.FS45,"RN;RQ",UnitOption.HeatPump2Stage,"A4-2CQV AND Has_HeatPump"),
        new UnitOptionCondition(FeatureStringType.FS45,"RN;RQ",UnitOption.HeatPump4Stage,"A4-4DRW AND Has_HeatPump"),
        new UnitOptionCondition(FeatureStringType.FS45,"RN",UnitOption.HeatPumpModulating,"A4-9AEFSTYZ AND Has_HeatPump"),
        new UnitOptionCondition(FeatureStringType.FS45,"RQ",UnitOption.HeatPumpModulating,"A4-9ESY AND Has_HeatPump"),
        new UnitOptionCondition(FeatureStringType.CondensingUnitFS,"",UnitOption.DisconnectSwitch,"F6A-A"),
        new UnitOptionCondition(FeatureStringType.CondensingUnitFS,"",UnitOption.PowerBlock,"F6A-0"),
        new UnitOptionCondition(FeatureStringType.Rooftop2FS,"",UnitOption.R454B,"A1-FGHJK OR (A1-0 AND A2-P)"),
        new UnitOptionCondition(FeatureStringType.NotSet,"",UnitOption.Refrigerant,"Has_R454B"),
        new UnitOptionCondition(FeatureStringType.NotSet,"",UnitOption.SupplyFan,"Has_BlowThruSupplyFan OR Has_DrawThruSupplyFan"),
        new UnitOptionCondition(FeatureStringType.FS45,"RN",UnitOption.SpecialPaint,"F23-U"),
        new UnitOptionCondition(FeatureStringType.FS45,"RQ",UnitOption.SpecialPaint,"F23-U"),
        new UnitOptionCondition(FeatureStringType.FS45,"H3;V3",UnitOption.SpecialPaint,"F11-B"),
        new UnitOptionCondition(FeatureStringType.FS45,"SA;SB",UnitOption.SpecialPaint,"F17-B"),
        new UnitOptionCondition(FeatureStringType.Rooftop2FS,"",UnitOption.FixedPlateEnergyRecovery,"F4B-EF"),
        new UnitOptionCondition(FeatureStringType.Rooftop2FS, "RZ", UnitOption.RecirculatingDirectFirePreheat, "F17A-TUVW"),
        new UnitOptionCondition(FeatureStringType.CondensingUnitFS,"",UnitOption.R454B,"A1-HJKLMN"),
        new UnitOptionCondition(FeatureStringType.FS45,"H3V3",UnitOption.R454B,"A1-4"),
        new UnitOptionCondition(FeatureStringType.FS45,"SA",UnitOption.R454B,"A1-FJL"),
        new UnitOptionCondition(FeatureStringType.FS45,"SB",UnitOption.R454B,"A1-L"),
        new UnitOptionCondition(FeatureStringType.FS45,"SA",UnitOption.CoolingCoilFilters,"F6B-0ABCD"),
        new UnitOptionCondition(FeatureStringType.Rooftop2FS, "RZ", UnitOption.SoundAttenuatorAfterOutsideAir, "F18A-AFGHJSZ AND F18C-JKLM2"),
        new UnitOptionCondition(FeatureStringType.Rooftop2FS,"RZ",UnitOption.DualSoundAttenuators,"F18C-M"),
        new UnitOptionCondition(FeatureStringType.Rooftop2FS,"",UnitOption.SimultaneousHeatCool,"Has_AuxiliaryHeat OR (Has_ElectricHeat AND Has_PoolPackage) OR (Has_GasHeat AND Has_PoolPackage) OR (Has_HeatPump AND Has_ElectricPreheat)"),
        new UnitOptionCondition(FeatureStringType.FS45,"SB",UnitOption.Economizer,"F18-1NPQRSTUVWXYZ"),
        new UnitOptionCondition(FeatureStringType.FS45,"H3",UnitOption.Economizer,"F17-P3"),
        new UnitOptionCondition(FeatureStringType.Rooftop2FS,"RZ",UnitOption.RABypass,"F8-GHJKLMNPQRST"),
        new UnitOptionCondition(FeatureStringType.FS45,"RN",UnitOption.SimultaneousHeatCool,"Has_AuxiliaryHeat OR (Has_HeatPump AND Has_ElectricPreheat)"),
        new UnitOptionCondition(FeatureStringType.FS45,"RQ",UnitOption.SimultaneousHeatCool,"Has_AuxiliaryHeat OR (Has_HeatPump AND Has_ElectricPreheat)"),
        new UnitOptionCondition(FeatureStringType.FS45,"H3;V3",UnitOption.SimultaneousHeatCool,"Has_AuxiliaryHeat OR (Has_HeatPump AND Has_ElectricPreheat)"),
        new UnitOptionCondition(FeatureStringType.FSM2Module,"",UnitOption.R454B,"F1-WCC;WHP AND F5A-HJKLMQR"),
        new UnitOptionCondition(FeatureStringType.FSM2Module,"",UnitOption.R454B,"F1-CLB;CLC;CLF;CLI;CLM AND F3-MNPQRSTU"),
        new UnitOptionCondition(FeatureStringType.FS45,"RQ",UnitOption.VariableCompacityCompressors,"A1-EFK"),
        new UnitOptionCondition(FeatureStringType.FS45,"SA;SB",UnitOption.VariableCompacityCompressors,"A1-E"),
        new UnitOptionCondition(FeatureStringType.Rooftop2FS,"",UnitOption.VariableSpeedCompressors,"A1-CHK"),
        new UnitOptionCondition(FeatureStringType.FS45,"",UnitOption.VariableSpeedCompressors,"A1-KL"),
        new UnitOptionCondition(FeatureStringType.ChillerFeatureString,"",UnitOption.VariableSpeedCompressors,"A1-CF"),
        new UnitOptionCondition(FeatureStringType.FS45,"H3V3",UnitOption.ModulatingGasHeat,"B3-ABCD"),
        new UnitOptionCondition(FeatureStringType.Rooftop2FS,"",UnitOption.HighTurndownGasHeat,"B4-L"),
        new UnitOptionCondition(FeatureStringType.FS45,"RN;RQ",UnitOption.HighTurndownGasHeat,"B3-B"),
        new UnitOptionCondition(FeatureStringType.FS45,"H3V3",UnitOption.SupplyTEAO,"F1A-EFGH"),
        new UnitOptionCondition(FeatureStringType.FS45,"SB",UnitOption.SupplyTEAO,"F5A-EFGH"),
        new UnitOptionCondition(FeatureStringType.Rooftop2FS,"",UnitOption.SupplyPermMagnet,"F3D-CDENPQ"),
        new UnitOptionCondition(FeatureStringType.FS45,"H3V3",UnitOption.SupplyPermMagnet,"F1A-EFGH"),
        new UnitOptionCondition(FeatureStringType.Rooftop2FS,"",UnitOption.ReturnPermMagnet,"F5D-DEFPQR"),
        new UnitOptionCondition(FeatureStringType.Rooftop2FS,"",UnitOption.ExhaustPermMagnet,"F6D-DEFPQR"),
        new UnitOptionCondition(FeatureStringType.FS45,"SB",UnitOption.SupplyPermMagnet,"F5A-EFGH"),
        new UnitOptionCondition(FeatureStringType.FS45,"H3;V3",UnitOption.TwoPositionActuator,"F5C-A"),
        new UnitOptionCondition(FeatureStringType.FS45,"SB",UnitOption.TwoPositionActuator,"F1D-A"),
        new UnitOptionCondition(FeatureStringType.FS45,"RN;RQ",UnitOption.ModulatingActuator,"F2-CDEMNPQRSTYZ12"),
        new UnitOptionCondition(FeatureStringType.Rooftop2FS,"",UnitOption.ModulatingActuator,"F7-CDEFJKLPQRSTVWYZ"),
        new UnitOptionCondition(FeatureStringType.FS45,"H3;V3",UnitOption.ModulatingActuator,"F5C-BDE"),
        new UnitOptionCondition(FeatureStringType.FS45,"SB",UnitOption.ModulatingActuator,"F1D-BDE"),
        new UnitOptionCondition(FeatureStringType.Rooftop2FS,"",UnitOption.ConstantVolumeOutsideAir,"F7-F"),
        new UnitOptionCondition(FeatureStringType.Rooftop2FS,"",UnitOption.CO2Control,"F7-MNPQRYZ"),
        new UnitOptionCondition(FeatureStringType.Rooftop2FS,"",UnitOption.EconomizerFaultDetection,"F7-VWYZ"),
        new UnitOptionCondition(FeatureStringType.FS45,"RN;RQ",UnitOption.ConstantVolumeOutsideAir,"F2-F"),
        new UnitOptionCondition(FeatureStringType.FS45,"RN;RQ",UnitOption.CO2Control,"F2-MNPQR12"),
        new UnitOptionCondition(FeatureStringType.FS45,"RN;RQ",UnitOption.EconomizerFaultDetection,"F2-Z12"),
        new UnitOptionCondition(FeatureStringType.FS45,"RN",UnitOption.MotorizedExhaustDampers,"F17-HJKLMNPQ"),
        new UnitOptionCondition(FeatureStringType.Rooftop2FS,"",UnitOption.MotorizedExhaustDampers,"F8-EFLMST"),
        new UnitOptionCondition(FeatureStringType.FS45,"RN;RQ",UnitOption.LowLimitControls,"F12-AFGHJRSTUVW34568"),
        new UnitOptionCondition(FeatureStringType.Rooftop2FS,"",UnitOption.LowLimitControls,"F15-AFGHJRSTUVW34568"),
        new UnitOptionCondition(FeatureStringType.FS45,"SB;SA",UnitOption.LowLimitControls,"F12-ACEG"),
        new UnitOptionCondition(FeatureStringType.Rooftop2FS,"",UnitOption.PhaseBrownOut,"F15-BFKLMRSTYZ134578"),
        new UnitOptionCondition(FeatureStringType.FS45,"RN;RQ",UnitOption.PhaseBrownOut,"F12-BFKLMRSTYZ134578"),
        new UnitOptionCondition(FeatureStringType.FS45,"H3;V3",UnitOption.PhaseBrownOut,"F4-ADEGKLSTUVW34568"),
        new UnitOptionCondition(FeatureStringType.FS45,"SB;SA",UnitOption.PhaseBrownOut,"F12-BCFG"),
        new UnitOptionCondition(FeatureStringType.CondensingUnitFS,"",UnitOption.PhaseBrownOut,"F7-BLM1"),
        new UnitOptionCondition(FeatureStringType.ChillerFeatureString,"",UnitOption.PhaseBrownOut,"F9-BM"),
        new UnitOptionCondition(FeatureStringType.Rooftop2FS,"",UnitOption.UVLights,"F15-CGKNPRUVYZ234678"),
        new UnitOptionCondition(FeatureStringType.FS45,"RN;RQ",UnitOption.UVLights,"F16-HKMN"),
        new UnitOptionCondition(FeatureStringType.FS45,"SA",UnitOption.UVLights,"F16-BC"),
        new UnitOptionCondition(FeatureStringType.Rooftop2FS,"",UnitOption.CompressorSoundBlanket,"F15-EJMPQTVWZ1245678"),
        new UnitOptionCondition(FeatureStringType.FS45,"RN;RQ",UnitOption.CompressorSoundBlanket,"F16-JLMN"),
        new UnitOptionCondition(FeatureStringType.FS45,"SB",UnitOption.CompressorSoundBlanket,"F16-BC"),
        new UnitOptionCondition(FeatureStringType.CondensingUnitFS,"",UnitOption.CompressorSoundBlanket,"F7-EMQ1"),
        new UnitOptionCondition(FeatureStringType.ChillerFeatureString,"",UnitOption.CompressorSoundBlanket,"F9-EM"),
        new UnitOptionCondition(FeatureStringType.Rooftop2FS,"",UnitOption.CloggedFilterSwitch,"F9D-ABCDJKLM"),
        new UnitOptionCondition(FeatureStringType.FS45,"RN;RQ;SA;SB",UnitOption.CloggedFilterSwitch,"F6C-AC"),
        new UnitOptionCondition(FeatureStringType.FS45,"H3;V3",UnitOption.CloggedFilterSwitch,"F7-BCFG"),
        new UnitOptionCondition(FeatureStringType.Rooftop2FS,"",UnitOption.MagnahelicGauge,"F9D-EFGHJKLM"),
        new UnitOptionCondition(FeatureStringType.FS45,"RN;RQ;SA;SB",UnitOption.MagnahelicGauge,"F6C-BC"),
        new UnitOptionCondition(FeatureStringType.FS45,"H3;V3",UnitOption.MagnahelicGauge,"F7-ACDG"),
        new UnitOptionCondition(FeatureStringType.Rooftop2FS,"",UnitOption.CompressorDelayTimers,"F10A-AFGHJQRUVW"),
        new UnitOptionCondition(FeatureStringType.FS45,"RN;RQ",UnitOption.CompressorDelayTimers,"F7-ABFGHJKLMRSTUVWYZ1345678"),
        new UnitOptionCondition(FeatureStringType.FS45,"SB;SA",UnitOption.CompressorDelayTimers,"F7-ABDEFG"),
        new UnitOptionCondition(FeatureStringType.CondensingUnitFS,"",UnitOption.CompressorDelayTimers,"F2A-AFGHJQRUVW"),
        new UnitOptionCondition(FeatureStringType.Rooftop2FS,"",UnitOption.AdjustableCompressorLockouts,"F10A-DHKMPQSTUVW"),
        new UnitOptionCondition(FeatureStringType.FS45,"RN;RQ",UnitOption.AdjustableCompressorLockouts,"F7-DHLNQSUWY1235678"),
        new UnitOptionCondition(FeatureStringType.CondensingUnitFS,"",UnitOption.AdjustableCompressorLockouts,"F2A-DHKMPQSTUVW"),
        new UnitOptionCondition(FeatureStringType.Rooftop2FS,"",UnitOption.FreezeStats,"F10A-EJLNPRSTUVW"),
        new UnitOptionCondition(FeatureStringType.FS45,"RN;RQ",UnitOption.FreezeStats,"F7-EJMPQTVWZ1245678"),
        new UnitOptionCondition(FeatureStringType.FS45,"SB;SA",UnitOption.FreezeStats,"F7-CEFG"),
        new UnitOptionCondition(FeatureStringType.Rooftop2FS,"",UnitOption.LiquidLineSightGlass,"F12-ACEGJLNQ"),
        new UnitOptionCondition(FeatureStringType.FS45,"RN",UnitOption.LiquidLineSightGlass,"F9-ACGJKMNQSUWZ"),
        new UnitOptionCondition(FeatureStringType.FS45,"RQ",UnitOption.LiquidLineSightGlass,"F9-ACGJKMPR"),
        new UnitOptionCondition(FeatureStringType.FS45,"SB;SA",UnitOption.LiquidLineSightGlass,"F9-AC"),
        new UnitOptionCondition(FeatureStringType.CondensingUnitFS,"",UnitOption.LiquidLineSightGlass,"F4-ACEGJLNQSU"),
        new UnitOptionCondition(FeatureStringType.ChillerFeatureString,"",UnitOption.LiquidLineSightGlass,"F7-ACEGJL"),
        new UnitOptionCondition(FeatureStringType.Rooftop2FS,"",UnitOption.CompressorIsolationValves,"F12-BCFGKLPQ"),
        new UnitOptionCondition(FeatureStringType.FS45,"RN",UnitOption.CompressorIsolationValves,"F9-BCHJLMPQTUYZ"),
        new UnitOptionCondition(FeatureStringType.FS45,"RQ",UnitOption.CompressorIsolationValves,"F9-BCHJLMQR"),
        new UnitOptionCondition(FeatureStringType.FS45,"SB;SA",UnitOption.CompressorIsolationValves,"F9-BC"),
        new UnitOptionCondition(FeatureStringType.CondensingUnitFS,"",UnitOption.CompressorIsolationValves,"F4-BCFGKLPQTU"),
        new UnitOptionCondition(FeatureStringType.ChillerFeatureString,"",UnitOption.CompressorIsolationValves,"F7-BCFGKL"),
        new UnitOptionCondition(FeatureStringType.Rooftop2FS,"",UnitOption.Firestat,"F14-AFGHJRSTUVW34568"),
        new UnitOptionCondition(FeatureStringType.FS45,"RN;RQ",UnitOption.Firestat,"F11-AEFGJNPQSYZ12678"),
        new UnitOptionCondition(FeatureStringType.FS45,"H3;V3",UnitOption.Firestat,"F4-BDFGMNSTYZ134578"),
        new UnitOptionCondition(FeatureStringType.Rooftop2FS,"",UnitOption.RASmokeDetector,"F14-BFKLMRSTYZ134578"),
        new UnitOptionCondition(FeatureStringType.Rooftop2FS,"",UnitOption.SASmokeDetector,"F14-CGKNPRUVYZ234678"),
        new UnitOptionCondition(FeatureStringType.FS45,"RN;RQ",UnitOption.RASmokeDetector,"F11-BDEGKMNQTVY13568"),
        new UnitOptionCondition(FeatureStringType.FS45,"RN;RQ",UnitOption.SASmokeDetector,"F11-CDFGLMPQUVZ14578"),
        new UnitOptionCondition(FeatureStringType.FS45,"H3;V3",UnitOption.RASmokeDetector,"F4-CEFGPQUVYZ234678"),
        new UnitOptionCondition(FeatureStringType.FS45,"SB;SA",UnitOption.SASmokeDetector,"F11-CL"),
        new UnitOptionCondition(FeatureStringType.Rooftop2FS,"",UnitOption.HighStaticSwitch,"F14-DHLNQSUWY1235678"),
        new UnitOptionCondition(FeatureStringType.Rooftop2FS,"",UnitOption.RemoteShutdownTerminals,"F14-EJMPQTVWZ1245678"),
        new UnitOptionCondition(FeatureStringType.FS45,"RN;RQ",UnitOption.RemoteShutdownTerminals,"F11-HJKLMNPQ2345678"),
        new UnitOptionCondition(FeatureStringType.FS45,"H3;V3",UnitOption.RemoteShutdownTerminals,"F4-HKMPRSUWY1235678"),
        new UnitOptionCondition(FeatureStringType.FS45,"SB;SA",UnitOption.RemoteShutdownTerminals,"F11-HL"),
        new UnitOptionCondition(FeatureStringType.Rooftop2FS,"",UnitOption.OAMeasuring, "F19-CDEFGHJKMNPQSTUV"),
        new UnitOptionCondition(FeatureStringType.FS45,"RN;RQ",UnitOption.OAMeasuring,"F14A-FGHJ"),
        new UnitOptionCondition(FeatureStringType.Rooftop2FS,"",UnitOption.FactoryWiredConvenienceOutlet,"F22-AFGJQRSYZ"),
        new UnitOptionCondition(FeatureStringType.FS45,"RN;RQ",UnitOption.FactoryWiredConvenienceOutlet,"F4-BGHK"),
        new UnitOptionCondition(FeatureStringType.FS45,"H3;V3",UnitOption.FactoryWiredConvenienceOutlet,"F21-EF"),
        new UnitOptionCondition(FeatureStringType.CondensingUnitFS,"",UnitOption.FactoryWiredConvenienceOutlet,"F11-AFGHQRSY"),
        new UnitOptionCondition(FeatureStringType.ChillerFeatureString,"",UnitOption.FactoryWiredConvenienceOutlet,"F13-AF"),
        new UnitOptionCondition(FeatureStringType.Rooftop2FS,"",UnitOption.ServiceLights,"F22-CFJMNQRTUWYZ"),
        new UnitOptionCondition(FeatureStringType.FS45,"RN;RQ",UnitOption.ServiceLights,"F16-BKLN"),
        new UnitOptionCondition(FeatureStringType.CondensingUnitFS,"",UnitOption.ServiceLights,"F11-CFJMNQRTUWYZ"),
        new UnitOptionCondition(FeatureStringType.ChillerFeatureString,"",UnitOption.ServiceLights,"F13-CFJ"),
        new UnitOptionCondition(FeatureStringType.Rooftop2FS,"",UnitOption.RemoteStartStopContacts,"F22-DGKMPQSTVWYZ"),
        new UnitOptionCondition(FeatureStringType.FS45,"RN;RQ",UnitOption.RemoteStartStopContacts,"F4-DFHJKL"),
        new UnitOptionCondition(FeatureStringType.FS45,"SB;SA",UnitOption.RemoteStartStopContacts,"F4-BC"),
        new UnitOptionCondition(FeatureStringType.CondensingUnitFS,"",UnitOption.RemoteStartStopContacts,"F11-EHLNPRSUVWYZ"),
        new UnitOptionCondition(FeatureStringType.Rooftop2FS,"",UnitOption.SupplyFanAuxiliaryContacts,"F22-EHLNPRSUVWYZ"),
        new UnitOptionCondition(FeatureStringType.FS45,"RN;RQ",UnitOption.SupplyFanAuxiliaryContacts,"F4-CEGJKL"),
        new UnitOptionCondition(FeatureStringType.FS45,"SB;SA",UnitOption.SupplyFanAuxiliaryContacts,"F4-AC"),
        new UnitOptionCondition(FeatureStringType.Rooftop2FS,"",UnitOption.RefrigerantLeakDetector,"F21-AFGHJRSTUVW34568"),
        new UnitOptionCondition(FeatureStringType.CondensingUnitFS,"",UnitOption.RefrigerantLeakDetector,"F10-AF"),
        new UnitOptionCondition(FeatureStringType.ChillerFeatureString,"",UnitOption.RefrigerantLeakDetector,"F12-AFGHRSU3"),
        new UnitOptionCondition(FeatureStringType.Rooftop2FS,"",UnitOption.MotorizedVestibuleAir,"F21-BFKLMRSTYZ134578"),
        new UnitOptionCondition(FeatureStringType.CondensingUnitFS,"",UnitOption.MotorizedVestibuleAir,"F10-BF"),
        new UnitOptionCondition(FeatureStringType.ChillerFeatureString,"",UnitOption.MotorizedVestibuleAir,"F12-BFKLRSY3"),
        new UnitOptionCondition(FeatureStringType.Rooftop2FS,"",UnitOption.SupplyFanMeasuring,"F21-CGKNPRUVYZ234678"),
        new UnitOptionCondition(FeatureStringType.Rooftop2FS,"",UnitOption.ReturnFanMeasuring,"F21-DHLNQSUWY1235678"),
        new UnitOptionCondition(FeatureStringType.Rooftop2FS,"",UnitOption.SumpHeater, "F26-BPQRSTUVWYZ1234"),
        new UnitOptionCondition(FeatureStringType.Rooftop2FS,"",UnitOption.WaterBalancingValves,"F27-AFGHJQRSTUYZ"),
        new UnitOptionCondition(FeatureStringType.Rooftop2FS,"",UnitOption.WaterFlowSwitch,"F27-BFKLMQRSVWYZ"),
        new UnitOptionCondition(FeatureStringType.Rooftop2FS,"",UnitOption.WaterMotorizedShutoffValve,"F27-DHLNRTVY"),
        new UnitOptionCondition(FeatureStringType.Rooftop2FS,"",UnitOption.WaterHeadPressureControl,"F27-EJMPSUWZ"),
        new UnitOptionCondition(FeatureStringType.Rooftop2FS,"",UnitOption.CondenserVestibuleHeater,"F27-CGKNPQTUVWYZ"),
        new UnitOptionCondition(FeatureStringType.Rooftop2FS,"",UnitOption.CondenserVestibuleHeater,"F26-BPQRSTUVWYZ1234"),
        new UnitOptionCondition(FeatureStringType.FS45,"RN;RQ",UnitOption.WaterBalancingValves,"F21-AEFGLMSWYZ45"),
        new UnitOptionCondition(FeatureStringType.FS45,"RN;RQ",UnitOption.WaterFlowSwitch,"F21-BEHJLMTW1245"),
        new UnitOptionCondition(FeatureStringType.FS45,"RN;RQ",UnitOption.WaterMotorizedShutoffValve,"F21-CFHLUY14"),
        new UnitOptionCondition(FeatureStringType.FS45,"RN;RQ",UnitOption.WaterHeadPressureControl,"F21-DGJMVZ25"),
        new UnitOptionCondition(FeatureStringType.FS45,"SB;SA",UnitOption.WaterBalancingValves,"F14A-AEFGLMNQSWYZ4568"),
        new UnitOptionCondition(FeatureStringType.FS45,"SB;SA",UnitOption.WaterFlowSwitch,"F14A-BEHJLMQTW124578"),
        new UnitOptionCondition(FeatureStringType.FS45,"SB;SA",UnitOption.WaterMotorizedShutoffValve,"F14A-CFHKLNPQUY134678"),
        new UnitOptionCondition(FeatureStringType.FS45,"SB;SA",UnitOption.WaterHeadPressureControl,"F14A-DGJKMNPQVZ235678"),
        new UnitOptionCondition(FeatureStringType.Rooftop2FS,"",UnitOption.HeatwheelRotation,"F28-BFKLMRSTYZ134578"),
        new UnitOptionCondition(FeatureStringType.Rooftop2FS,"",UnitOption.HeatwheelVFD,"F28-EJMPQTVWZ1245678"),
        new UnitOptionCondition(FeatureStringType.FS45,"RN;RQ",UnitOption.HeatwheelRotation,"F12-DHLNQSUWY1235678"),
        new UnitOptionCondition(FeatureStringType.FS45,"H3;V3",UnitOption.HeatwheelRotation,"F4-JLNQRTVWZ1245678"),
        new UnitOptionCondition(FeatureStringType.FS45,"SB",UnitOption.HeatwheelRotation,"F12-DEFG"),
        new UnitOptionCondition(FeatureStringType.Rooftop2FS,"",UnitOption.CondensateOverflowSwitch,"F30-AFGHJNPQRTZ123789"),
        new UnitOptionCondition(FeatureStringType.FS45,"RN;RQ",UnitOption.CondensateOverflowSwitch,"F11-RSTUVWYZ12345678"),
        new UnitOptionCondition(FeatureStringType.FS45,"H3;V3",UnitOption.CondensateOverflowSwitch,"F21-DF"),
        new UnitOptionCondition(FeatureStringType.FS45,"SB;SA",UnitOption.CondensateOverflowSwitch,"F16-AC"),
        new UnitOptionCondition(FeatureStringType.Rooftop2FS,"",UnitOption.FanCycleHeadPressureControl,"F10A-BCFGKLMNQRSTUV"),
        new UnitOptionCondition(FeatureStringType.FS45,"RN;RQ",UnitOption.FanCycleHeadPressureControl,"F7-CGKNPRUVYZ234678"),
        new UnitOptionCondition(FeatureStringType.CondensingUnitFS,"",UnitOption.FanCycleHeadPressureControl,"F2A-BCFGKLMNQRSTUVW"),
        new UnitOptionCondition(FeatureStringType.Rooftop2FS,"",UnitOption.MainHeatAsReheat,"F16C-C AND Has_SimultaneousHeatCool"),
        new UnitOptionCondition(FeatureStringType.FS45,"H3;V3",UnitOption.MAPreHeat,"B1-14"),
        new UnitOptionCondition(FeatureStringType.FS45,"H3;V3",UnitOption.HotWaterPreheat,"B1-1"),
        new UnitOptionCondition(FeatureStringType.FS45,"H3;V3",UnitOption.SteamPreheat,"B1-4"),
        new UnitOptionCondition(FeatureStringType.FS45,"H3;V3",UnitOption.PreHeat,"B1-14"),
        new UnitOptionCondition(FeatureStringType.FS45,"SA;SB",UnitOption.MAPreHeat,"B1-CDEF"),
        new UnitOptionCondition(FeatureStringType.FS45,"SA;SB",UnitOption.HotWaterPreheat,"B1-EF"),
        new UnitOptionCondition(FeatureStringType.FS45,"SA;SB",UnitOption.SteamPreheat,"B1-CD"),
        new UnitOptionCondition(FeatureStringType.FS45,"SA;SB",UnitOption.PreHeat,"B1-CDEF"),
        new UnitOptionCondition(FeatureStringType.Rooftop2FS,"",UnitOption.NaturalGasDirectFirePreheat,"F17A-PRTV"),
        new UnitOptionCondition(FeatureStringType.Rooftop2FS,"",UnitOption.PropaneDirectFirePreheat,"F17A-QSUW"),
        new UnitOptionCondition(FeatureStringType.Rooftop2FS,"",UnitOption.CondenserFanVFD,"F25-JEQ"),
        new UnitOptionCondition(FeatureStringType.FS45,"RN",UnitOption.CondenserFanVFD,"F9-FNPQ"),
        new UnitOptionCondition(FeatureStringType.FS45,"RQ",UnitOption.CondenserFanVFD,"F9-F"),
        new UnitOptionCondition(FeatureStringType.NotSet,"",UnitOption.AirSourceHeatPump,"Has_AirCooledCond AND Has_HeatPump"),
        new UnitOptionCondition(FeatureStringType.NotSet,"",UnitOption.WaterSourceHeatPump,"Has_WaterCooledCond AND Has_HeatPump"),
        new UnitOptionCondition(FeatureStringType.Rooftop2FS,"RN;RQ",UnitOption.CompressorInjection,"A1-JK"),
        new UnitOptionCondition(FeatureStringType.Rooftop2FS,"",UnitOption.StratusController,"F16B-N"),
        new UnitOptionCondition(FeatureStringType.CondensingUnitFS,"",UnitOption.CondenserFanVFD,"F13-EJQU"),
        new UnitOptionCondition(FeatureStringType.Rooftop2FS,"", UnitOption.PoolPackage, "F16C-C"),
        new UnitOptionCondition(FeatureStringType.Rooftop2FS,"", UnitOption.AuxiliaryHeat, "B5!0"),
        new UnitOptionCondition(FeatureStringType.FS45,"RN",UnitOption.AuxiliaryHeat,"A4-BCDEFPQRSTUVWYZ"),
        new UnitOptionCondition(FeatureStringType.FS45,"RQ",UnitOption.AuxiliaryHeat,"A4-BCEPQSUVY"),
        new UnitOptionCondition(FeatureStringType.FS45,"H3;V3",UnitOption.AuxiliaryHeat,"Has_HeatPump AND Has_ElectricHeat"),
        new UnitOptionCondition(FeatureStringType.Rooftop2FS, "", UnitOption.DXDOASControls, "F16A-QRST"),
        new UnitOptionCondition(FeatureStringType.FS45,"H3V3",UnitOption.DorveZa,"Size2-1"),
        new UnitOptionCondition(FeatureStringType.CondensingUnitFS,"",UnitOption.DorveZa,"SERIES-1"),
        new UnitOptionCondition(FeatureStringType.FS45, "H3", UnitOption.RightHandUnit, "Size2-R OR Has_DorveZa"),
        new UnitOptionCondition(FeatureStringType.FS45, "RN;RQ", UnitOption.DXDOASControls, "F13-78"),
        new UnitOptionCondition(FeatureStringType.CondensingUnitFS, "", UnitOption.DXDOASControls, "F8A-QR"),
        new UnitOptionCondition(FeatureStringType.NotSet,"", UnitOption.AlphaClassAirSourceHeatPumpEcoSeries, "Has_AirSourceHeatPump AND (Has_DigitalCompressor OR Has_2StepCompressor) AND !Has_VariableSpeedCompressors AND !Has_CompressorInjection"),
        new UnitOptionCondition(FeatureStringType.NotSet,"", UnitOption.AlphaClassAirSourceHeatPumpProSeries, "Has_AirSourceHeatPump AND Has_VariableSpeedCompressors AND !Has_CompressorInjection"),
        new UnitOptionCondition(FeatureStringType.NotSet,"", UnitOption.AlphaClassAirSourceHeatPumpExtremeSeries, "Has_AirSourceHeatPump AND Has_CompressorInjection"),
        new UnitOptionCondition(FeatureStringType.CondensingUnitFS,"",UnitOption.VariableSpeedCompressors,"A1-FKMN"),
        new UnitOptionCondition(FeatureStringType.FS45, "H3V3", UnitOption.ExhaustTEAO, "F19-ABCDEFGHJKLMNPQRSTUVWY"),
        new UnitOptionCondition(FeatureStringType.Rooftop2FS, "", UnitOption.SupplyODP, "F3D-0ABFGH"),
        new UnitOptionCondition(FeatureStringType.Rooftop2FS, "", UnitOption.ReturnODP, "F5D-ABCDEFGHJ"),
        new UnitOptionCondition(FeatureStringType.Rooftop2FS, "", UnitOption.ExhaustODP, "F6D-ABCDEFGHJSTU"),
        new UnitOptionCondition(FeatureStringType.FS45, "RN", UnitOption.SupplyODP, "F5A-BCDFGNPQ"),
        new UnitOptionCondition(FeatureStringType.FS45, "RN", UnitOption.ReturnODP, "F1B-ABCDEFGNPQ"),
        new UnitOptionCondition(FeatureStringType.FS45, "RN", UnitOption.ExhaustODP, "F1B-ABCDEFGNPQ"),
        new UnitOptionCondition(FeatureStringType.FS45, "RQ", UnitOption.SupplyODP, "F5A-PQS"),
        new UnitOptionCondition(FeatureStringType.FS45, "RQ", UnitOption.ExhaustODP, "F1B-ACEHK"),
        new UnitOptionCondition(FeatureStringType.FS45, "SA", UnitOption.SupplyODP, "F5A-BCDEFGJK"),
        new UnitOptionCondition(FeatureStringType.FS45, "", UnitOption.OnePhaseUnitVoltage, "VOLTAGE-19"),
        new UnitOptionCondition(FeatureStringType.Rooftop2FS, "", UnitOption.OnePhaseUnitVoltage, "VOLTAGE-19"),
        new UnitOptionCondition(FeatureStringType.CondensingUnitFS, "", UnitOption.OnePhaseUnitVoltage, "VOLTAGE-19"),
        new UnitOptionCondition(FeatureStringType.FS45, "", UnitOption.ThreePhaseUnitVoltage, "VOLTAGE-23468"),
        new UnitOptionCondition(FeatureStringType.Rooftop2FS, "", UnitOption.ThreePhaseUnitVoltage, "VOLTAGE-23468"),
        new UnitOptionCondition(FeatureStringType.CondensingUnitFS, "", UnitOption.ThreePhaseUnitVoltage, "VOLTAGE-234678"),
        new UnitOptionCondition(FeatureStringType.Rooftop2FS, "", UnitOption.VestibuleHeater, "F30-STUBWZ12"),
        new UnitOptionCondition(FeatureStringType.FS45, "RN", UnitOption.SupplyTEFC, "F5A-HJKLMRST"),
        new UnitOptionCondition(FeatureStringType.FS45, "RN", UnitOption.ReturnTEFC, "F1B-HJKLMRST"),
        new UnitOptionCondition(FeatureStringType.FS45, "RN", UnitOption.ExhaustTEFC, "F1B-HJKLMRST"),
        new UnitOptionCondition(FeatureStringType.FS45, "SB", UnitOption.ExhaustTEAO, "F1B-ABCDEFGHJKLMNPQRSTUVWY"),
        new UnitOptionCondition(FeatureStringType.FS45, "H3V3", UnitOption.FinalFilter, "F6C-ABCDEFG"),
        new UnitOptionCondition(FeatureStringType.FS45, "RN", UnitOption.InteriorCorrosionProtection, "INTERPROTECTION-ABT"),
        new UnitOptionCondition(FeatureStringType.FS45, "RQ", UnitOption.InteriorCorrosionProtection, "INTERPROTECTION-WJ"),
        new UnitOptionCondition(FeatureStringType.Rooftop2FS, "", UnitOption.InteriorCorrosionProtection, "F37-23568CDFGHJKLYZ"),
        new UnitOptionCondition(FeatureStringType.FS45, "RN;RQ", UnitOption.ShrinkWrap, "F20-CDE"),
        new UnitOptionCondition(FeatureStringType.FS45, "H3;V3", UnitOption.ShrinkWrap, "F20-CEFG"),
        new UnitOptionCondition(FeatureStringType.FS45, "SA", UnitOption.ShrinkWrap, "F20-CDFGLNPQ"),
        new UnitOptionCondition(FeatureStringType.FS45, "SB", UnitOption.ShrinkWrap, "F20-FGE"),
        new UnitOptionCondition(FeatureStringType.Rooftop2FS, "", UnitOption.ShrinkWrap, "F37-12378EFGJL"),
        new UnitOptionCondition(FeatureStringType.CondensingUnitFS, "", UnitOption.ShrinkWrap, "F22-17AEJL"),
        new UnitOptionCondition(FeatureStringType.Rooftop2FS, "", UnitOption.PowderCoatedFanWheels, "F37-HJKL"),
        new UnitOptionCondition(FeatureStringType.FS45, "RN;RQ", UnitOption.ControlsSPA, "F22-124CDUW"),
        new UnitOptionCondition(FeatureStringType.Rooftop2FS, "", UnitOption.SeparateExhaust, "F4A-MNST"),
        new UnitOptionCondition(FeatureStringType.NotSet, "", UnitOption.ToiletExhaust, "Has_SeparateExhaust"),
        };

    /// <summary>
    /// Decides from a module's F1 code whether the module counts as mixing. Eight MB codes always
    /// qualify; the BB, CB and three other MB codes qualify only when F6A is not "0"; every other
    /// F1 does not.
    /// </summary>
    private bool IsMixingModule(FeatureStringM2Module moduleFS)
    {
        // Exact, case-sensitive match on F1. A null F1 matches no case and reaches default, giving
        // false.
        switch (moduleFS.F1)
        {
            // These codes return true whatever F6A holds, so F6A is never read for them.
            case "MBB":
            case "MBC":
            case "MBE":
            case "MBF":
            case "MBH":
            case "MBI":
            case "MBJ":
            case "MBK":
                return true;
            // For this group the decision moves to F6A. For example, F1 "BBA" with F6A "0" gives
            // false, and with F6A "A" it gives true.
            case "BBA":
            case "BBB":
            case "BBC":
            case "BBD":
            case "BBE":
            case "BBF":
            case "BBG":
            case "CBA":
            case "CBB":
            case "CBC":
            case "CBD":
            case "CBE":
            case "CBF":
            case "MBA":
            case "MBD":
            case "MBG":
                // The comparison is an ordinal string inequality, so a null F6A is not equal to
                // "0" and the method returns true.
                if (moduleFS.F6A != "0")
                    return true;
                else
                    return false;
            // Any F1 outside both lists, such as a three-letter code starting with "CL", is not a
            // mixing module.
            default:
                return false;
        }
    }

    /// <summary>
    /// Answers whether the unit has an option. It first collects the condition strings of every
    /// table row that matches the unit's type, Gen and the option, then ORs _fs.MeetsCondition over
    /// them. For a FeatureStringM2 it then combines or replaces that answer with module results.
    /// The value argument is not used by the table lookup; it is only passed on to module checks.
    /// forceErrors turns "no row defined" from a false into an exception.
    /// </summary>
    public bool Has(UnitOption option, string value = "", bool forceErrors = false)
    {
        // Stays false when no row matches and forceErrors is false, so an undefined option reads
        // the same as an absent one.
        bool found = false;
        // Keeps the conditions in table order, including repeats, because the OR below evaluates
        // them in that order.
        List<string> check = new List<string>();
        // Scans the whole table on every call, with no caching, so each Has_ read redoes the
        // filtering and re-evaluates conditions against the current _fs.
        foreach (UnitOptionCondition item in UnitOptionConditions)
        {
            // A NotSet row passes the type test for any unit. A blank or whitespace-only Gen
            // passes any generation; otherwise the test is a substring check, so both "H3V3" and
            // "H3;V3" admit Gen "V3". An empty _fs.Gen passes every row, because any string
            // contains "", and a null _fs.Gen throws on the first row with a non-blank Gen.
            if ((item.FsType == FeatureStringType.NotSet || item.FsType == _fs.FsType) &&
                (string.IsNullOrEmpty(item.Gen) || item.Gen.Trim() == "" || item.Gen.Contains(_fs.Gen)) &&
                (item.Has == option))
            {
                // From here on only the condition text matters; the row's type, Gen and option
                // have already done their work.
                check.Add(item.Condition);
            }
        }
        // Zero matching rows means the table defines the option for neither this type nor this
        // Gen.
        if (check.Count == 0)
        {
            // Lets a caller tell "this option is not defined for this unit" apart from "defined
            // but not present". The Has_ properties never pass true, so they never raise this
            // error.
            if (forceErrors)
            {
                // For Gen "RN", type FS45 and option Damper, the message reads: Unit RN in FS type
                // [FS45] does not implement Has_Damper.
                throw new ArgumentException($"Unit {_fs.Gen} in FS type [{_fs.FsType}] does not implement Has_{option}");
            }
        }
        else
        {
            // Rows for the same option are alternatives. Rooftop2FS has two CondenserECM rows, for
            // example, and meeting either one is enough.
            foreach (string item in check)
            {
                // The || short-circuits, so after the first true condition MeetsCondition is not
                // called for the remaining rows, and their exceptions or side effects never
                // happen.
                found = found || _fs.MeetsCondition(item);
            }
        }
        
        // For any option other than RABypass, modules are consulted only when the table answer is
        // false, because of the ||. Exists stops at the first module that reports true. value is
        // forwarded to the modules, but forceErrors is not, so modules fall back to its default.
        if (_fs is FeatureStringM2 m2fs)
        {
            // For RABypass the table result is discarded and replaced. The answer is true only if
            // some module whose F1 starts with "CL" has a mixing module positioned after it,
            // meaning one with a larger numeric F2.
            if (option == UnitOption.RABypass)
            {
                // Starts false, and if no module's F1 begins with "CL" the empty FindAll result
                // leaves it false, even when the table said true.
                bool m2result = false;
                // Substring(0, 2) throws ArgumentOutOfRangeException when a module's F1 is shorter
                // than two characters. int.Parse below throws FormatException when F2 is not
                // numeric. For example, modules at F2 "03" (CL) and "05" (mixing) give true,
                // because 5 is greater than 3.
                m2fs.Modules.FindAll(mod => mod.F1.Substring(0,2) == "CL")
                    .ForEach(mod =>
                    {
                        // Once m2result is true, the || skips the Exists scans for the remaining
                        // CL modules. Each candidate runs its own full Has(MixingModule). For
                        // example, a CL module at F2 "06" with its only mixing module at "04"
                        // gives false, since 4 > 6 fails; equal F2 values also give false.
                        m2result = m2result || m2fs.Modules.Exists(x => x.UnitOptions.Has(UnitOption.MixingModule) &&
                            int.Parse(x.F2) > int.Parse(mod.F2));
                    });
                // Overwrites the table result, so for a FeatureStringM2 the RABypass answer
                // depends only on the module layout.
                found = m2result;
            }
            else
                found = found || m2fs.Modules.Exists(x => x.UnitOptions.Has(option, value));
            
        }

        // Returns the table result, as combined with or replaced by the module checks for
        // FeatureStringM2 units.
        return found;
    }
    /// <summary>
    /// Same as Has_ChilledWaterCoil, except that value reaches the module checks on FeatureStringM2
    /// units; the table lookup ignores it.
    /// </summary>
    public bool HasChilledWaterCoil(string value)
    {
        return Has(UnitOption.ChilledWaterCoil, value);
    }

    /// <summary>
    /// Forwards to the EAFan option, which is the option the Has_EAFan property reads; value only
    /// affects module forwarding.
    /// </summary>
    public bool HasExhaustFan(string value)
    {
        return Has(UnitOption.EAFan, value);
    }

    /// <summary>
    /// Forwards to the HeatWheel option with value; for units that are not FeatureStringM2 the
    /// result equals Has_HeatWheel.
    /// </summary>
    public bool HasHeatWheel(string value)
    {
        return Has(UnitOption.HeatWheel, value);
    }

    /// <summary>
    /// Forwards to the RAFan option; the table part gives the same answer as Has_RAFan.
    /// </summary>
    public bool HasReturnFan(string value)
    {
        return Has(UnitOption.RAFan, value);
    }

    /// <summary>
    /// Forwards to the SPA option; value matters only when the unit is a FeatureStringM2 and its
    /// modules are queried.
    /// </summary>
    public bool HasSPA(string value)
    {
        return Has(UnitOption.SPA, value);
    }

    /// <summary>
    /// Table rows exist only for ChillerFeatureString, with a blank Gen, so for other types the
    /// table gives false and only FeatureStringM2 module forwarding could give true.
    /// </summary>
    public bool Has_1_Pump_VFD
    {
        get
        {
            return Has(UnitOption.One_Pump_VFD);
        }
    }
    /// <summary>
    /// Rows cover FS45 Gens RN;RQ, H3;V3 and SB, plus both rooftop types. FS45 Gen "SA" matches
    /// none of these Gen lists, so its table result is false.
    /// </summary>
    public bool Has_2PositionActuator
    {
        get
        {
            return Has(UnitOption.TwoPositionActuator);
        }
    }

    /// <summary>
    /// FS16 has a row only for Gen "CC", and "CC" does not contain "CB", so an FS16 CB unit gets
    /// false from the table.
    /// </summary>
    public bool Has_2StepCompressor
    {
        get
        {
            return Has(UnitOption.TwoStepCompressor);
        }
    }
    /// <summary>
    /// Evaluated from its own ChillerFeatureString row, without reference to One_Pump_VFD; each
    /// property reads only its own option's rows.
    /// </summary>
    public bool Has_2_Pump_VFD
    {
        get
        {
            return Has(UnitOption.Two_Pump_VFD);
        }
    }
    /// <summary>
    /// Rows exist for Rooftop2FS, FS45 RN;RQ and CondensingUnitFS; RooftopFS has none.
    /// </summary>
    public bool Has_AdjustableCompressorLockouts
    {
        get
        {
            return Has(UnitOption.AdjustableCompressorLockouts);
        }
    }
    /// <summary>
    /// FS45 has three separate rows, for RL, RN and RQ. Gen "RN" matches only the RN row, because
    /// "RL" and "RQ" do not contain "RN".
    /// </summary>
    public bool Has_AirCooledCond
    {
        get
        {
            return Has(UnitOption.AirCooledCond);
        }
    }
    /// <summary>
    /// Both rows are Rooftop2FS, one for Gen RZ and one for Gen RN; other rooftop generations and
    /// RooftopFS get false.
    /// </summary>
    public bool Has_AirMixer
    {
        get
        {
            return Has(UnitOption.AirMixer);
        }
    }
    /// <summary>
    /// Its single NotSet row applies to every type and Gen.
    /// </summary>
    public bool Has_AirSourceHeatPump
    {
        get
        {
            return Has(UnitOption.AirSourceHeatPump);
        }
    }
    /// <summary>
    /// FS45 RN has two rows that are ORed, and FS16 has separate rows for CB and CC, each with its
    /// own condition.
    /// </summary>
    public bool Has_AllDigitals
    {
        get
        {
            return Has(UnitOption.AllDigitals);
        }
    }
    /// <summary>
    /// Only FS45 units with a Gen containing "RN" have a row.
    /// </summary>
    public bool Has_AllVariableBitzerCompressors
    {
        get
        {
            return Has(UnitOption.AllVariableBitzerCompressors);
        }
    }
    /// <summary>
    /// Defined by one NotSet row, so the condition runs for every type and Gen.
    /// </summary>
    public bool Has_AlphaClassAirSourceHeatPumpEcoSeries
    {
        get
        {
            return Has(UnitOption.AlphaClassAirSourceHeatPumpEcoSeries);
        }
    }
    /// <summary>
    /// One NotSet row, evaluated for every unit, like the other two Alpha class properties.
    /// </summary>
    public bool Has_AlphaClassAirSourceHeatPumpExtremeSeries
    {
        get
        {
            return Has(UnitOption.AlphaClassAirSourceHeatPumpExtremeSeries);
        }
    }
    /// <summary>
    /// One NotSet row applies to every unit type.
    /// </summary>
    public bool Has_AlphaClassAirSourceHeatPumpProSeries
    {
        get
        {
            return Has(UnitOption.AlphaClassAirSourceHeatPumpProSeries);
        }
    }
    /// <summary>
    /// Rows exist for Rooftop2FS and for FS45 Gens RN, RQ and H3;V3.
    /// </summary>
    public bool Has_AuxiliaryHeat
    {
        get
        {
            return Has(UnitOption.AuxiliaryHeat);
        }
    }
    /// <summary>
    /// FS45 RN is the only row, so every other type or Gen gets false from the table.
    /// </summary>
    public bool Has_BitzerCompressor
    {
            get
        {
            return Has(UnitOption.BitzerCompressor);
        }
    }
    /// <summary>
    /// Both rooftop types have rows with identical condition text.
    /// </summary>
    public bool Has_BlowThruSupplyFan
    {
        get
        {
            return Has(UnitOption.BlowThruSupplyFan);
        }
    }
    /// <summary>
    /// Marked obsolete as an error, so any source reference to it fails to compile; the getter
    /// gives the same answer as Has_BlowThruSupplyFan.
    /// </summary>
    [Obsolete("Has_BTSAFan is obsolete.  Please use Has_BlowThruSupplyFan", true)]
    public bool Has_BTSAFan
    {
        get
        {
            return Has(UnitOption.BlowThruSupplyFan);
        }
    }
    /// <summary>
    /// Only Rooftop2FS units whose Gen is contained in "RZ" have a row.
    /// </summary>
    public bool Has_BlowThruSupplyFanFilters
    {
        get
        {
            return Has(UnitOption.BlowThruSupplyFanFilters);
        }
    }
    /// <summary>
    /// ChillerFeatureString is the only type with a row.
    /// </summary>
    public bool Has_BuildingPump
    {
        get
        {
            return Has(UnitOption.BuildingPump);
        }
    }
    /// <summary>
    /// Rows exist for Rooftop2FS and FS45 RN;RQ.
    /// </summary>
    public bool Has_CO2Control
    {
        get
        {
            return Has(UnitOption.CO2Control);
        }
    }
    /// <summary>
    /// FS45 has rows for H3V3, RL and RN;RQ;SA; FSM2Module and both rooftop types have rows too.
    /// Cat_ChilledWaterCoil is computed separately.
    /// </summary>
    public bool Has_ChilledWaterCoil
    {
        get
        {
            return Has(UnitOption.ChilledWaterCoil);
        }
    }
    /// <summary>
    /// ChillerFeatureString matches for any Gen, and FS45 matches for Gens LL and LC.
    /// </summary>
    public bool Has_Chiller
    {
        get
        {
            return Has(UnitOption.Chiller);
        }
    }
    /// <summary>
    /// Chiller, both rooftop types and FS45 RN;RQ have rows.
    /// </summary>
    public bool Has_CircuitBreaker
    {
        get
        {
            return Has(UnitOption.CircuitBreaker);
        }
    }
    /// <summary>
    /// FS45 has one row shared by RN, RQ, SA and SB and another for H3;V3; Rooftop2FS has one row.
    /// </summary>
    public bool Has_CloggedFilterSwitch
    {
        get
        {
            return Has(UnitOption.CloggedFilterSwitch);
        }
    }
    /// <summary>
    /// Rows cover Rooftop2FS, FS45 RN;RQ, FS45 SB;SA and CondensingUnitFS.
    /// </summary>
    public bool Has_CompressorDelayTimers
    {
        get
        {
            return Has(UnitOption.CompressorDelayTimers);
        }
    }
    /// <summary>
    /// The only row is for Rooftop2FS with Gen filter RN;RQ, so a Rooftop2FS unit with Gen RZ gets
    /// false, and so does every other type.
    /// </summary>
    public bool Has_CompressorInjection
    {
        get
        {
            return Has(UnitOption.CompressorInjection);
        }
    }
    /// <summary>
    /// Rooftop2FS, FS45 RN, RQ and SB;SA, CondensingUnitFS and ChillerFeatureString each have a
    /// row.
    /// </summary>
    public bool Has_CompressorIsolationValves
    {
        get
        {
            return Has(UnitOption.CompressorIsolationValves);
        }
    }
    /// <summary>
    /// Rows exist for Rooftop2FS, FS45 RN;RQ and SB, CondensingUnitFS and ChillerFeatureString.
    /// </summary>
    public bool Has_CompressorSoundBlanket
    {
        get
        {
            return Has(UnitOption.CompressorSoundBlanket);
        }
    }
    /// <summary>
    /// The most widely defined option. ChillerFeatureString has a blank-Gen row and a second row
    /// limited to Gens containing "LF", and the two are ORed.
    /// </summary>
    public bool Has_CompressorizedCooling
    {
        get
        {
            return Has(UnitOption.CompressorizedCooling);
        }
    }
    /// <summary>
    /// Rows cover Rooftop2FS and FS45 RN;RQ, H3;V3 and SB;SA.
    /// </summary>
    public bool Has_CondensateOverflowSwitch
    {
        get
        {
            return Has(UnitOption.CondensateOverflowSwitch);
        }
    }
    /// <summary>
    /// Each rooftop type has two rows, and meeting either one makes the result true.
    /// </summary>
    public bool Has_CondenserECM
    {
        get
        {
            return Has(UnitOption.CondenserECM);
        }
    }
    /// <summary>
    /// Only the two rooftop types have rows.
    /// </summary>
    public bool Has_CondenserECMHeadPressureControl
    {
        get
        {
            return Has(UnitOption.CondenserECMHeadPressureControl);
        }
    }
    /// <summary>
    /// Rows exist for Rooftop2FS, FS45 RN, FS45 RQ and CondensingUnitFS.
    /// </summary>
    public bool Has_CondenserFanVFD
    {
        get
        {
            return Has(UnitOption.CondenserFanVFD);
        }
    }
    /// <summary>
    /// CondensingUnitFS and Rooftop2FS each have two ORed rows, and ChillerFeatureString has one.
    /// </summary>
    public bool Has_CondenserVestibuleHeater
    {
        get
        {
            return Has(UnitOption.CondenserVestibuleHeater);
        }
    }
    /// <summary>
    /// CondensingUnitFS and FS16 rows match any Gen; FS45 has rows only for CL and SB.
    /// </summary>
    public bool Has_CondensingUnitOnly
    {
        get
        {
            return Has(UnitOption.CondensingUnitOnly);
        }
    }
    /// <summary>
    /// Rooftop2FS and FS45 RN;RQ are the only rows.
    /// </summary>
    public bool Has_ConstantVolumeOutsideAir
    {
        get
        {
            return Has(UnitOption.ConstantVolumeOutsideAir);
        }
    }
    /// <summary>
    /// FS45 uses one row for RN, RQ, RL, SA and SB; CondensingUnitFS, both rooftops and
    /// WSHPFeatureString have rows as well.
    /// </summary>
    public bool Has_ControlsByOthers
    {
        get
        {
            return Has(UnitOption.ControlsByOthers);
        }
    }
    /// <summary>
    /// Defined only for FS45 Gens RN and RQ.
    /// </summary>
    public bool Has_ControlsSPA
    {
        get
        {
            return Has(UnitOption.ControlsSPA);
        }
    }
    /// <summary>
    /// Each rooftop type has two ORed rows; FS16, FS19 and WSHPFeatureString rows apply to any Gen.
    /// </summary>
    public bool Has_CoolingCoil
    {
        get
        {
            return Has(UnitOption.CoolingCoil);
        }
    }
    /// <summary>
    /// FS45 has rows for H3V3, RN;RQ, SB and SA; the rooftop types and WSHPFeatureString have rows
    /// too.
    /// </summary>
    public bool Has_CoolingCoilFilters
    {
        get
        {
            return Has(UnitOption.CoolingCoilFilters);
        }
    }
    /// <summary>
    /// FS45 H3V3 and CondensingUnitFS are the only rows.
    /// </summary>
    public bool Has_DorveZa
    {
        get
        {
            return Has(UnitOption.DorveZa);
        }
    }
    /// <summary>
    /// Rows cover FS45 H3V3, RL and RN;RQ;SA, both rooftop types, and the FSM2 type.
    /// </summary>
    public bool Has_DXAirHandler
    {
        get
        {
            return Has(UnitOption.DXAirHandler);
        }
    }
    /// <summary>
    /// Rows exist for Rooftop2FS, FS45 RN;RQ and CondensingUnitFS.
    /// </summary>
    public bool Has_DXDOASControls
    {
        get
        {
            return Has(UnitOption.DXDOASControls);
        }
    }
    /// <summary>
    /// Only FSM2Module has a row.
    /// </summary>
    public bool Has_Damper
    {
        get
        {
            return Has(UnitOption.Damper);
        }
    }
    /// <summary>
    /// Rows cover Chiller, CondensingUnitFS, FS45 RN, RQ and SB, and both rooftop types.
    /// </summary>
    public bool Has_DigitalCompressor
    {
        get
        {
            return Has(UnitOption.DigitalCompressor);
        }
    }
    /// <summary>
    /// Only FSM2Module has a row.
    /// </summary>
    public bool Has_DirectDriveFan
    {
        get
        {
            return Has(UnitOption.DirectDriveFan);
        }
    }
    /// <summary>
    /// Rooftop2FS is the only type with a row, and its Gen filter is blank.
    /// </summary>
    public bool Has_DirectFirePreheat
    {
        get
        {
            return Has(UnitOption.DirectFirePreheat);
        }
    }
    /// <summary>
    /// Rows exist for Chiller, both rooftops, WSHPFeatureString, FS45 RN;RQ and CondensingUnitFS.
    /// </summary>
    public bool Has_DisconnectSwitch
    {
        get
        {
            return Has(UnitOption.DisconnectSwitch);
        }
    }
    /// <summary>
    /// FS45 has one row for RN;RQ;SA;H3V3 and a separate SB row; both rooftops and
    /// WSHPFeatureString also have rows.
    /// </summary>
    public bool Has_DrawThruSupplyFan
    {
        get
        {
            return Has(UnitOption.DrawThruSupplyFan);
        }
    }
    /// <summary>
    /// Obsolete as an error, so referencing it fails to compile; the getter reads the same option
    /// as Has_DrawThruSupplyFan.
    /// </summary>
    [Obsolete("Has_DTSAFan is obsolete.  Please use Has_DrawThruSupplyFan", true)]
    public bool Has_DTSAFan
    {
        get
        {
            return Has(UnitOption.DrawThruSupplyFan);
        }
    }
    /// <summary>
    /// Only the two rooftop types have rows, each with its own condition.
    /// </summary>
    public bool Has_DualPointPower
    {
        get
        {
            return Has(UnitOption.DualPointPower);
        }
    }
    /// <summary>
    /// Defined only for Rooftop2FS Gen RZ.
    /// </summary>
    public bool Has_DualSoundAttenuators
    {
        get
        {
            return Has(UnitOption.DualSoundAttenuators);
        }
    }
    /// <summary>
    /// This is the option that HasExhaustFan forwards to. Rows cover FS45 RL, RN, RQ, H3;V3 and SB,
    /// FSM2Module and both rooftop types.
    /// </summary>
    public bool Has_EAFan
    {
        get
        {
            return Has(UnitOption.EAFan);
        }
    }
    /// <summary>
    /// Rows exist for FS45 RN;RQ, CondensingUnitFS, ChillerFeatureString and both rooftop types.
    /// </summary>
    public bool Has_ECMHeadPressureControl
    {
        get
        {
            return Has(UnitOption.ECMHeadPressureControl);
        }
    }
    /// <summary>
    /// FS45 has separate rows for V3, H3, RL, RN, RQ and SB, so FS45 Gens H3 and V3 are tested
    /// against different conditions.
    /// </summary>
    public bool Has_Economizer
    {
        get
        {
            return Has(UnitOption.Economizer);
        }
    }
    /// <summary>
    /// Rooftop2FS and FS45 RN;RQ are the only rows.
    /// </summary>
    public bool Has_EconomizerFaultDetection
    {
        get
        {
            return Has(UnitOption.EconomizerFaultDetection);
        }
    }
    /// <summary>
    /// FS19 is limited to Gen F1, and FS45 has rows for BL, H3V3;SB and RN;RQ;RL; Chiller,
    /// FSM2Module, both rooftops and WSHPFeatureString also have rows.
    /// </summary>
    public bool Has_ElectricHeat
    {
        get
        {
            return Has(UnitOption.ElectricHeat);
        }
    }
    /// <summary>
    /// Rows cover FS45 RN;RQ and both rooftop types.
    /// </summary>
    public bool Has_ElectricPreheat
    {
        get
        {
            return Has(UnitOption.ElectricPreheat);
        }
    }
    /// <summary>
    /// Rows exist for FS45 RN;RQ and both rooftop types.
    /// </summary>
    public bool Has_EmptyHeatWheel
    {
        get
        {
            return Has(UnitOption.EmptyHeatWheel);
        }
    }
    /// <summary>
    /// Two NotSet rows apply to every unit, and the result is true if either condition is met.
    /// </summary>
    public bool Has_EnergyRecovery
    {
        get
        {
            return Has(UnitOption.EnergyRecovery);
        }
    }
    /// <summary>
    /// Rows cover FSM2Module, Rooftop2FS and FS45 RN, RQ, H3;V3 and SB.
    /// </summary>
    public bool Has_EnergyRecoverySensibleHeatTransfer
    {
        get
        {
            return Has(UnitOption.EnergyRecoverySensibleHeatTransfer);
        }
    }
    /// <summary>
    /// Rows exist only for FSM2Module and FS45 H3;V3 and SB.
    /// </summary>
    public bool Has_EnergyRecoveryTotalHeatTransfer
    {
        get
        {
            return Has(UnitOption.EnergyRecoveryTotalHeatTransfer);
        }
    }
    /// <summary>
    /// Rows cover Chiller, CondensingUnitFS, FS45 RL and both rooftop types.
    /// </summary>
    public bool Has_EvapCooledCond
    {
        get
        {
            return Has(UnitOption.EvapCooledCond);
        }
    }
    /// <summary>
    /// FS45 RQ and both rooftop types have rows.
    /// </summary>
    public bool Has_ExhaustECM
    {
        get
        {
            return Has(UnitOption.ExhaustECM);
        }
    }
    /// <summary>
    /// Only Rooftop2FS has a row.
    /// </summary>
    public bool Has_ExhaustFanBackDraftDampers
    {
        get
        {
            return Has(UnitOption.ExhaustFanBackDraftDampers);
        }
    }
    /// <summary>
    /// Rooftop2FS, FS45 RN and FS45 RQ have rows.
    /// </summary>
    public bool Has_ExhaustODP
    {
        get
        {
            return Has(UnitOption.ExhaustODP);
        }
    }
    /// <summary>
    /// Rooftop2FS is the only type with a row.
    /// </summary>
    public bool Has_ExhaustPermMagnet
    {
        get
        {
            return Has(UnitOption.ExhaustPermMagnet);
        }
    }
    /// <summary>
    /// FS45 RQ and RooftopFS are the only rows.
    /// </summary>
    public bool Has_ExhaustSC
    {
        get
        {
            return Has(UnitOption.ExhaustSC);
        }
    }
    /// <summary>
    /// Defined for FS45 H3V3 and SB only.
    /// </summary>
    public bool Has_ExhaustTEAO
    {
        get
        {
            return Has(UnitOption.ExhaustTEAO);
        }
    }
    /// <summary>
    /// Rows exist for both rooftop types and FS45 RN.
    /// </summary>
    public bool Has_ExhaustTEFC
    {
        get
        {
            return Has(UnitOption.ExhaustTEFC);
        }
    }
    /// <summary>
    /// RooftopFS has two ORed rows, and Rooftop2FS and FS45 RL, RN and RQ each have one.
    /// </summary>
    public bool Has_ExhaustVFD
    {
        get
        {
            return Has(UnitOption.ExhaustVFD);
        }
    }
    /// <summary>
    /// Only RooftopFS has a row.
    /// </summary>
    public bool Has_ExhaustVFDBypass
    {
        get
        {
            return Has(UnitOption.ExhaustVFDBypass);
        }
    }
    /// <summary>
    /// Only RooftopFS has a row.
    /// </summary>
    public bool Has_ExhaustVFDFieldInstalled
    {
        get
        {
            return Has(UnitOption.ExhaustVFDFieldInstalled);
        }
    }
    /// <summary>
    /// FS45 has two rows, one for H3V3;SB and one for RN;RQ; no other type is defined.
    /// </summary>
    public bool Has_ExportCrating
    {
        get
        {
            return Has(UnitOption.ExportCrating);
        }
    }
    /// <summary>
    /// Rows cover Rooftop2FS, FS45 RN;RQ and H3;V3, CondensingUnitFS and ChillerFeatureString.
    /// </summary>
    public bool Has_FactoryWiredConvenienceOutlet
    {
        get
        {
            return Has(UnitOption.FactoryWiredConvenienceOutlet);
        }
    }
    /// <summary>
    /// Rows exist for Rooftop2FS, FS45 RN;RQ and CondensingUnitFS.
    /// </summary>
    public bool Has_FanCycleHeadPressureControl
    {
        get
        {
            return Has(UnitOption.FanCycleHeadPressureControl);
        }
    }
    /// <summary>
    /// WSHPFeatureString is the only type with a row.
    /// </summary>
    public bool Has_FanSpeedDehumidification
    {
        get
        {
            return Has(UnitOption.FanSpeedDehumidification);
        }
    }
    /// <summary>
    /// Both rooftop types and FS45 H3V3 have rows.
    /// </summary>
    public bool Has_FinalFilter
    {
        get
        {
            return Has(UnitOption.FinalFilter);
        }
    }
    /// <summary>
    /// Rows cover Rooftop2FS and FS45 RN;RQ and H3;V3.
    /// </summary>
    public bool Has_Firestat
    {
        get
        {
            return Has(UnitOption.Firestat);
        }
    }
    /// <summary>
    /// Rows exist for FS45 RQ, H3;V3 and SB, and for Rooftop2FS.
    /// </summary>
    public bool Has_FixedPlateEnergyRecovery
    {
        get
        {
            return Has(UnitOption.FixedPlateEnergyRecovery);
        }
    }
    /// <summary>
    /// Rooftop2FS and FS45 RN;RQ and SB;SA have rows.
    /// </summary>
    public bool Has_FreezeStats
    {
        get
        {
            return Has(UnitOption.FreezeStats);
        }
    }
    /// <summary>
    /// Rooftop2FS has a row, and FS45 has a blank-Gen row that applies to every FS45 generation.
    /// </summary>
    public bool Has_FullWidthExhaustFan
    {
        get
        {
            return Has(UnitOption.FullWidthExhaustFan);
        }
    }
    /// <summary>
    /// Same layout as Has_FullWidthExhaustFan: a Rooftop2FS row plus an FS45 row for all Gens.
    /// </summary>
    public bool Has_FullWidthReturnFan
    {
        get
        {
            return Has(UnitOption.FullWidthReturnFan);
        }
    }
    /// <summary>
    /// A Rooftop2FS row and an all-Gen FS45 row define this option.
    /// </summary>
    public bool Has_FullWidthSupplyFan
    {
        get
        {
            return Has(UnitOption.FullWidthSupplyFan);
        }
    }
    /// <summary>
    /// Only WSHPFeatureString has a row.
    /// </summary>
    public bool Has_FusedDisconnectSwitch
    {
        get
        {
            return Has(UnitOption.FusedDisconnectSwitch);
        }
    }
    /// <summary>
    /// Chiller and each rooftop type have two ORed rows; FS45 has rows for LL;BL, RL, RN;RQ and
    /// H3V3, and FSM2Module has one.
    /// </summary>
    public bool Has_GasHeat
    {
        get
        {
            return Has(UnitOption.GasHeat);
        }
    }
    /// <summary>
    /// Only ChillerFeatureString has a row.
    /// </summary>
    public bool Has_GlycolAccessories
    {
        get
        {
            return Has(UnitOption.GlycolAccessories);
        }
    }
    /// <summary>
    /// Rooftop2FS has two ORed rows. FS16 is defined only for Gen CB, and FS45 for H3V3, RL and RN.
    /// </summary>
    public bool Has_HGB
    {
        get
        {
            return Has(UnitOption.HGB);
        }
    }
    /// <summary>
    /// FS16 has an all-Gen row plus a CB row. FS45 SB matches both the "SB" row and the "SA;SB"
    /// row.
    /// </summary>
    public bool Has_HGReheat
    {
        get
        {
            return Has(UnitOption.HGReheat);
        }
    }
    /// <summary>
    /// FS16 matches for any Gen; FS45 only for RN and SA.
    /// </summary>
    public bool Has_HalfDigitals
    {
        get
        {
            return Has(UnitOption.HalfDigitals);
        }
    }
    /// <summary>
    /// Only FS45 RN has a row.
    /// </summary>
    public bool Has_HalfVariableBitzerCompressors
    {
        get
        {
            return Has(UnitOption.HalfVariableBitzerCompressors);
        }
    }
    /// <summary>
    /// FSM2Module has three ORed rows; most other types have one row each.
    /// </summary>
    public bool Has_Heat
    {
        get
        {
            return Has(UnitOption.Heat);
        }
    }
    /// <summary>
    /// Nearly every type has a row. FS19 is limited to Gen F1, and FS16 to CB;CC.
    /// </summary>
    public bool Has_HeatPump
    {
        get
        {
            return Has(UnitOption.HeatPump);
        }
    }
    /// <summary>
    /// Defined only for FS45 Gens RN and RQ.
    /// </summary>
    public bool Has_HeatPump1Stage
    {
        get
        {
            return Has(UnitOption.HeatPump1Stage);
        }
    }
    /// <summary>
    /// Rows exist only for FS45 RN;RQ, like the other staged heat pump options.
    /// </summary>
    public bool Has_HeatPump2Stage
    {
        get
        {
            return Has(UnitOption.HeatPump2Stage);
        }
    }
    /// <summary>
    /// Only FS45 RN;RQ has a row.
    /// </summary>
    public bool Has_HeatPump4Stage
    {
        get
        {
            return Has(UnitOption.HeatPump4Stage);
        }
    }
    /// <summary>
    /// FS45 RN and RQ have separate rows with different conditions.
    /// </summary>
    public bool Has_HeatPumpModulating
    {
        get
        {
            return Has(UnitOption.HeatPumpModulating);
        }
    }
    /// <summary>
    /// This is the option that HasHeatWheel forwards to. Rows cover FS45 RL, RN, RQ, H3;V3 and SB,
    /// FSM2Module and both rooftop types.
    /// </summary>
    public bool Has_HeatWheel
    {
        get
        {
            return Has(UnitOption.HeatWheel);
        }
    }
    /// <summary>
    /// Rows exist for FS45 RN;RQ, H3;V3 and SB, and for both rooftop types.
    /// </summary>
    public bool Has_HeatWheelBypass
    {
        get
        {
            return Has(UnitOption.HeatWheelBypass);
        }
    }
    /// <summary>
    /// No table row names this option, so the table result is always false and only FeatureStringM2
    /// module forwarding could make it true.
    /// </summary>
    public bool Has_HeatWheelDefrost
    {
        get
        {
            return Has(UnitOption.HeatWheelDefrost);
        }
    }
    /// <summary>
    /// Rows cover FS45 RN, H3;V3 and SB, and both rooftop types.
    /// </summary>
    public bool Has_HeatWheelPurge
    {
        get
        {
            return Has(UnitOption.HeatWheelPurge);
        }
    }
    /// <summary>
    /// FS45 RN, H3;V3 and SB and both rooftop types have rows.
    /// </summary>
    public bool Has_HeatWheel_Aluminum
    {
        get
        {
            return Has(UnitOption.HeatWheel_Aluminum);
        }
    }
    /// <summary>
    /// FS45 has rows for RN, RQ;RL, H3;V3 and SB; both rooftop types also have rows.
    /// </summary>
    public bool Has_HeatWheel_Polymer
    {
        get
        {
            return Has(UnitOption.HeatWheel_Polymer);
        }
    }
    /// <summary>
    /// Rows exist for FS45 RN;RQ and both rooftop types.
    /// </summary>
    public bool Has_HeatwheelExhaustFilters
    {
        get
        {
            return Has(UnitOption.HeatwheelExhaustFilters);
        }
    }
    /// <summary>
    /// Rows cover Rooftop2FS and FS45 RN;RQ, H3;V3 and SB.
    /// </summary>
    public bool Has_HeatwheelRotation
    {
        get
        {
            return Has(UnitOption.HeatwheelRotation);
        }
    }
    /// <summary>
    /// Only Rooftop2FS has a row.
    /// </summary>
    public bool Has_HeatwheelVFD
    {
        get
        {
            return Has(UnitOption.HeatwheelVFD);
        }
    }
    /// <summary>
    /// Only Rooftop2FS has a row.
    /// </summary>
    public bool Has_HighStaticSwitch
    {
        get
        {
            return Has(UnitOption.HighStaticSwitch);
        }
    }
    /// <summary>
    /// Rooftop2FS and FS45 RN;RQ are the only rows.
    /// </summary>
    public bool Has_HighTurndownGasHeat
    {
        get
        {
            return Has(UnitOption.HighTurndownGasHeat);
        }
    }
    /// <summary>
    /// Each rooftop type has three ORed rows; no other type is defined.
    /// </summary>
    public bool Has_HorizontalDischarge
    {
        get
        {
            return Has(UnitOption.HorizontalDischarge);
        }
    }
    /// <summary>
    /// FS19 is limited to Gen F1; FS45 has H3V3 and RN;RQ rows, and FSM2Module, both rooftops and
    /// WSHPFeatureString have rows too.
    /// </summary>
    public bool Has_HotWaterHeat
    {
        get
        {
            return Has(UnitOption.HotWaterHeat);
        }
    }
    /// <summary>
    /// Rows cover FS45 RN, RQ, H3;V3 and SA;SB, and both rooftop types.
    /// </summary>
    public bool Has_HotWaterPreheat
    {
        get
        {
            return Has(UnitOption.HotWaterPreheat);
        }
    }
    /// <summary>
    /// Rows exist for FS45 RN, FS45 RQ and Rooftop2FS.
    /// </summary>
    public bool Has_InteriorCorrosionProtection
    {
        get
        {
            return Has(UnitOption.InteriorCorrosionProtection);
        }
    }
    /// <summary>
    /// Rows cover Chiller, FS45 RN and RQ, and both rooftop types.
    /// </summary>
    public bool Has_JACEControls
    {
        get
        {
            return Has(UnitOption.JACEControls);
        }
    }
    /// <summary>
    /// Chiller, CondensingUnitFS, FS45 LC and both rooftop types have rows.
    /// </summary>
    public bool Has_KMCControls
    {
        get
        {
            return Has(UnitOption.KMCControls);
        }
    }
    /// <summary>
    /// Only FS45 Gen SA has a row.
    /// </summary>
    public bool Has_LeftAndRightIntake
    {
        get
        {
            return Has(UnitOption.LeftAndRightIntake);
        }
    }
    /// <summary>
    /// FS45 has rows for H3V3, RQ and SB; Gen "H3" or "V3" both match the H3V3 row by substring.
    /// </summary>
    public bool Has_LeftHandUnit
    {
        get
        {
            return Has(UnitOption.LeftHandUnit);
        }
    }
    /// <summary>
    /// Rows exist for FS45 RQ, FS45 SA and WSHPFeatureString.
    /// </summary>
    public bool Has_LeftIntake
    {
        get
        {
            return Has(UnitOption.LeftIntake);
        }
    }
    /// <summary>
    /// Rows cover Rooftop2FS, FS45 RN, RQ and SB;SA, CondensingUnitFS and ChillerFeatureString.
    /// </summary>
    public bool Has_LiquidLineSightGlass
    {
        get
        {
            return Has(UnitOption.LiquidLineSightGlass);
        }
    }
    /// <summary>
    /// The FS16 row applies to any Gen. Chiller, CondensingUnitFS, FS45 RN and RQ, and both
    /// rooftops have rows too.
    /// </summary>
    public bool Has_LowAmbient
    {
        get
        {
            return Has(UnitOption.LowAmbient);
        }
    }
    /// <summary>
    /// Rows exist for Rooftop2FS and FS45 RN;RQ and SB;SA.
    /// </summary>
    public bool Has_LowLimitControls
    {
        get
        {
            return Has(UnitOption.LowLimitControls);
        }
    }
    /// <summary>
    /// Rows cover Chiller, CondensingUnitFS, FS45 RN and RQ, and both rooftop types.
    /// </summary>
    public bool Has_LowSoundHeadPressureControl
    {      
        get
        {
            return Has(UnitOption.LowSoundHeadPressureControl);
        }
    }
    /// <summary>
    /// The FS45 row's Gen filter is "RN;RM", which Gen RN matches by substring; FSM2Module has a
    /// row as well.
    /// </summary>
    public bool Has_MABypass
    {
        get
        {
            return Has(UnitOption.MABypass);
        }
    }
    /// <summary>
    /// Rows exist for FS45 RL, RN, RQ, H3;V3 and SA;SB, and for both rooftop types.
    /// </summary>
    public bool Has_MAPreHeat
    {
        get
        {
            return Has(UnitOption.MAPreHeat);
        }
    }
    /// <summary>
    /// FS45 has one row for RN;RQ;SA;SB and one for H3;V3; Rooftop2FS has one.
    /// </summary>
    public bool Has_MagnahelicGauge
    {
        get
        {
            return Has(UnitOption.MagnahelicGauge);
        }
    }
    /// <summary>
    /// FS45 has rows for LC;BL;LL, RL and RN;RQ; Chiller, CondensingUnitFS and both rooftops have
    /// rows too.
    /// </summary>
    public bool Has_MagnumControls
    {
        get
        {
            return Has(UnitOption.MagnumControls);
        }
    }
    /// <summary>
    /// Only Rooftop2FS has a row.
    /// </summary>
    public bool Has_MainHeatAsReheat
    {
        get
        {
            return Has(UnitOption.MainHeatAsReheat);
        }
    }
    /// <summary>
    /// No table row names this option, so outside FeatureStringM2 module forwarding the result is
    /// false.
    /// </summary>
    public bool Has_MicroMagnumControls
    {
        get
        {
            return Has(UnitOption.MicroMagnumControls);
        }
    }
    /// <summary>
    /// No row in the table uses this option, so the table part always yields false.
    /// </summary>
    public bool Has_MicroMagnumSupervisoryControls
    {
        get
        {
            return Has(UnitOption.MicroMagnumSupervisoryControls);
        }
    }
    /// <summary>
    /// Rows cover CondensingUnitFS, FS16 CB, FS45 H3V3, RN;RQ and SB, and both rooftop types.
    /// </summary>
    public bool Has_MiniControllerControls
    {
        get
        {
            return Has(UnitOption.MiniControllerControls);
        }
    }
    /// <summary>
    /// FSM2Module has two ORed rows. Has calls this option on each module when it resolves RABypass
    /// for FeatureStringM2 units.
    /// </summary>
    public bool Has_MixingModule
    {
        get
        {
            return Has(UnitOption.MixingModule);
        }
    }
    /// <summary>
    /// Rows exist for FS45 RN;RQ, H3;V3 and SB, and for Rooftop2FS.
    /// </summary>
    public bool Has_ModulatingActuator
    {
        get
        {
            return Has(UnitOption.ModulatingActuator);
        }
    }
    /// <summary>
    /// Rows cover FS45 H3V3, RN;RQ and SA, and both rooftop types.
    /// </summary>
    public bool Has_ModulatingElectricHeat
    {
        get
        {
            return Has(UnitOption.ModulatingElectricHeat);
        }
    }
    /// <summary>
    /// The FS16 row applies to any Gen; FS45 RL, RN;RQ and H3V3 and both rooftop types have rows.
    /// </summary>
    public bool Has_ModulatingGasHeat
    {
        get
        {
            return Has(UnitOption.ModulatingGasHeat);
        }
    }
    /// <summary>
    /// FS45 SA and SB share one row, alongside separate RN, RQ and H3V3 rows; FS16 is limited to
    /// Gen CB.
    /// </summary>
    public bool Has_ModulatingHotGasReheat
    {
        get
        {
            return Has(UnitOption.ModulatingHotGasReheat);
        }
    }
    /// <summary>
    /// FS45 RN and Rooftop2FS are the only rows.
    /// </summary>
    public bool Has_MotorizedExhaustDampers
    {
        get
        {
            return Has(UnitOption.MotorizedExhaustDampers);
        }
    }
    /// <summary>
    /// Rows exist for Rooftop2FS, CondensingUnitFS and ChillerFeatureString.
    /// </summary>
    public bool Has_MotorizedVestibuleAir
    {
        get
        {
            return Has(UnitOption.MotorizedVestibuleAir);
        }
    }
    /// <summary>
    /// Rows cover Chiller, FS45 RN;RQ;RL and H3V3, both rooftop types and FSM2Module.
    /// </summary>
    public bool Has_NaturalGas
    {
        get
        {
            return Has(UnitOption.NaturalGas);
        }
    }
    /// <summary>
    /// Only Rooftop2FS has a row.
    /// </summary>
    public bool Has_NaturalGasDirectFirePreheat
    {
        get
        {
            return Has(UnitOption.NaturalGasDirectFirePreheat);
        }
    }
    /// <summary>
    /// Rows exist for CondensingUnitFS, FS45 H3V3 and RN;RQ;RL, and both rooftop types.
    /// </summary>
    public bool Has_NoCooling
    {
        get
        {
            return Has(UnitOption.NoCooling);
        }
    }
    /// <summary>
    /// FS45 RN;RQ and both rooftop types have rows.
    /// </summary>
    public bool Has_OAFilters
    {
        get
        {
            return Has(UnitOption.OAFilters);
        }
    }
    /// <summary>
    /// FS45 has a blank-Gen row covering every FS45 generation, and both rooftop types have rows.
    /// </summary>
    public bool Has_OAHeatWheelFilters
    {
        get
        {
            return Has(UnitOption.OAHeatWheelFilters);
        }
    }
    /// <summary>
    /// Rooftop2FS and FS45 RN;RQ are the only rows.
    /// </summary>
    public bool Has_OAMeasuring
    {
        get
        {
            return Has(UnitOption.OAMeasuring);
        }
    }
    /// <summary>
    /// FS45 RN has two ORed rows; FS45 RL and RQ and both rooftop types have one each.
    /// </summary>
    public bool Has_OAPreHeat
    {
        get
        {
            return Has(UnitOption.OAPreHeat);
        }
    }
    /// <summary>
    /// Defined by one NotSet row, so it is evaluated for every unit.
    /// </summary>
    public bool Has_OneHundredPercentOutsideAirWithMotorizedDamper
    {
        get
        {
            return Has(UnitOption.OneHundredPercentOutsideAirWithMotorizedDamper);
        }
    }
    /// <summary>
    /// RooftopFS has three ORed rows and Rooftop2FS two; FS45 RN and RQ have one each.
    /// </summary>
    public bool Has_OnePhaseExhaustMotor
    {
        get
        {
            return Has(UnitOption.OnePhaseExhaustMotor);
        }
    }
    /// <summary>
    /// RooftopFS has three ORed rows; FS45 RN and RQ have one each.
    /// </summary>
    public bool Has_OnePhaseSupplyMotor
    {
        get
        {
            return Has(UnitOption.OnePhaseSupplyMotor);
        }
    }
    /// <summary>
    /// FS45 matches for any Gen, and Rooftop2FS and CondensingUnitFS have rows too.
    /// </summary>
    public bool Has_OnePhaseUnitVoltage
    {
        get
        {
            return Has(UnitOption.OnePhaseUnitVoltage);
        }
    }
    /// <summary>
    /// The ChillerFeatureString row applies to any Gen. FS45 has rows for RN, RQ, H3V3 and SB, and
    /// both rooftop types have rows.
    /// </summary>
    public bool Has_OutsideAir
    {
        get
        {
            return Has(UnitOption.OutsideAir);
        }
    }
    /// <summary>
    /// Only RooftopFS has a row.
    /// </summary>
    public bool Has_OutsideAirDampers
    {
        get
        {
            return Has(UnitOption.OutsideAirDampers);
        }
    }
    /// <summary>
    /// Rows cover Rooftop2FS, FS45 RN;RQ, H3;V3 and SB;SA, CondensingUnitFS and
    /// ChillerFeatureString.
    /// </summary>
    public bool Has_PhaseBrownOut
    {
        get
        {
            return Has(UnitOption.PhaseBrownOut);
        }
    }
    /// <summary>
    /// Only Rooftop2FS has a row.
    /// </summary>
    public bool Has_PoolPackage
    {
        get
        {
            return Has(UnitOption.PoolPackage);
        }
    }
    /// <summary>
    /// Only Rooftop2FS has a row.
    /// </summary>
    public bool Has_PowderCoatedFanWheels
    {
        get
        {
            return Has(UnitOption.PowderCoatedFanWheels);
        }
    }
    /// <summary>
    /// Rows exist for Chiller, both rooftops, WSHPFeatureString, FS45 RN and CondensingUnitFS.
    /// </summary>
    public bool Has_PowerBlock
    {
        get
        {
            return Has(UnitOption.PowerBlock);
        }
    }
    /// <summary>
    /// Rows cover FS45 RN and RQ;RL, and both rooftop types.
    /// </summary>
    public bool Has_PowerExhaustNoHW
    {
        get
        {
            return Has(UnitOption.PowerExhaustNoHW);
        }
    }
    /// <summary>
    /// FS45 RN has two ORed rows; FS45 RL, RQ, H3;V3 and SA;SB and both rooftop types have one
    /// each.
    /// </summary>
    public bool Has_PreHeat
    {
        get
        {
            return Has(UnitOption.PreHeat);
        }
    }
    /// <summary>
    /// Rows exist for Chiller, FS45 RN;RQ;RL and H3V3, both rooftop types and FSM2Module.
    /// </summary>
    public bool Has_Propane
    {
        get
        {
            return Has(UnitOption.Propane);
        }
    }
    /// <summary>
    /// Only Rooftop2FS has a row.
    /// </summary>
    public bool Has_PropaneDirectFirePreheat
    {
        get
        {
            return Has(UnitOption.PropaneDirectFirePreheat);
        }
    }
    /// <summary>
    /// Two NotSet rows apply to every unit; either condition makes it true.
    /// </summary>
    public bool Has_Pump
    {
        get
        {
            return Has(UnitOption.Pump);
        }
    }
    /// <summary>
    /// Rows cover Chiller, CondensingUnitFS and both rooftop types.
    /// </summary>
    public bool Has_R134a
    {
        get
        {
            return Has(UnitOption.R134a);
        }
    }
    /// <summary>
    /// Only FS45 RL and RN have rows.
    /// </summary>
    public bool Has_R22
    {
        get
        {
            return Has(UnitOption.R22);
        }
    }
    /// <summary>
    /// Defined for most types. FS16 and FS19 rows apply to any Gen, and FSM2Module has two ORed
    /// rows.
    /// </summary>
    public bool Has_R410A
    {
        get
        {
            return Has(UnitOption.R410A);
        }
    }
    /// <summary>
    /// Rows exist for Rooftop2FS, CondensingUnitFS, FS45 H3V3, SA and SB, and FSM2Module, which has
    /// two rows.
    /// </summary>
    public bool Has_R454B
    {
        get
        {
            return Has(UnitOption.R454B);
        }
    }
    /// <summary>
    /// For FeatureStringM2 units Has discards the table answer and decides from the module layout.
    /// For other units the rows for FS45 RN;RM, RooftopFS and Rooftop2FS, with Gens RN;RQ or RZ,
    /// decide.
    /// </summary>
    public bool Has_RABypass
    {
        get
        {
            return Has(UnitOption.RABypass);
        }
    }
    /// <summary>
    /// This is the option that HasReturnFan forwards to. Rows cover FS45 RL and RN, FSM2Module and
    /// both rooftop types.
    /// </summary>
    public bool Has_RAFan
    {
        get
        {
            return Has(UnitOption.RAFan);
        }
    }
    /// <summary>
    /// Only Rooftop2FS has a row.
    /// </summary>
    public bool Has_RAPerfLiner
    {
        get
        {
            return Has(UnitOption.RAPerfLiner);
        }
    }
    /// <summary>
    /// Rows exist for Rooftop2FS and FS45 RN;RQ and H3;V3.
    /// </summary>
    public bool Has_RASmokeDetector
    {
        get
        {
            return Has(UnitOption.RASmokeDetector);
        }
    }
    /// <summary>
    /// Only Rooftop2FS with Gen RZ has a row.
    /// </summary>
    public bool Has_RecirculatingDirectFirePreheat
    {
        get
        {
            return Has(UnitOption.RecirculatingDirectFirePreheat);
        }
    }
    /// <summary>
    /// Only ChillerFeatureString has a row.
    /// </summary>
    public bool Has_RecirculatingPump
    {
        get
        {
            return Has(UnitOption.RecirculatingPump);
        }
    }
    /// <summary>
    /// Four NotSet rows apply to every unit, and the result is true if any one of them is met.
    /// </summary>
    public bool Has_Refrigerant
    {
        get
        {
            return Has(UnitOption.Refrigerant);
        }
    }
    /// <summary>
    /// Rows cover Rooftop2FS, CondensingUnitFS and ChillerFeatureString.
    /// </summary>
    public bool Has_RefrigerantLeakDetector
    {
        get
        {
            return Has(UnitOption.RefrigerantLeakDetector);
        }
    }
    /// <summary>
    /// Rows exist for Rooftop2FS and FS45 RN;RQ, H3;V3 and SB;SA.
    /// </summary>
    public bool Has_RemoteShutdownTerminals
    {
        get
        {
            return Has(UnitOption.RemoteShutdownTerminals);
        }
    }
    /// <summary>
    /// Rows cover Rooftop2FS, FS45 RN;RQ and SB;SA, and CondensingUnitFS.
    /// </summary>
    public bool Has_RemoteStartStopContacts
    {
        get
        {
            return Has(UnitOption.RemoteStartStopContacts);
        }
    }
    /// <summary>
    /// FS45 has rows for RN, RQ, H3V3 and SA;SB; both rooftop types and WSHPFeatureString have rows
    /// too.
    /// </summary>
    public bool Has_ReturnAir
    {
        get
        {
            return Has(UnitOption.ReturnAir);
        }
    }
    /// <summary>
    /// Only the two rooftop types have rows.
    /// </summary>
    public bool Has_ReturnECM
    {
        get
        {
            return Has(UnitOption.ReturnECM);
        }
    }
    /// <summary>
    /// Only Rooftop2FS has a row.
    /// </summary>
    public bool Has_ReturnFanBackDraftDampers
    {
        get
        {
            return Has(UnitOption.ReturnFanBackDraftDampers);
        }
    }
    /// <summary>
    /// Only Rooftop2FS has a row.
    /// </summary>
    public bool Has_ReturnFanMeasuring
    {
        get
        {
            return Has(UnitOption.ReturnFanMeasuring);
        }
    }
    /// <summary>
    /// Rooftop2FS and FS45 RN are the only rows.
    /// </summary>
    public bool Has_ReturnODP
    {
        get
        {
            return Has(UnitOption.ReturnODP);
        }
    }
    /// <summary>
    /// Only Rooftop2FS has a row.
    /// </summary>
    public bool Has_ReturnPermMagnet
    {
        get
        {
            return Has(UnitOption.ReturnPermMagnet);
        }
    }
    /// <summary>
    /// Only RooftopFS has a row.
    /// </summary>
    public bool Has_ReturnSC
    {
        get
        {
            return Has(UnitOption.ReturnSC);
        }
    }
    /// <summary>
    /// No table row names this option, so the table part returns false for every unit.
    /// </summary>
    public bool Has_ReturnTEAO
    {
        get
        {
            return Has(UnitOption.ReturnTEAO);
        }
    }
    /// <summary>
    /// Rows exist for both rooftop types and FS45 RN.
    /// </summary>
    public bool Has_ReturnTEFC
    {
        get
        {
            return Has(UnitOption.ReturnTEFC);
        }
    }
    /// <summary>
    /// Rows cover FS45 RL, RN and RQ, and both rooftop types.
    /// </summary>
    public bool Has_ReturnVFD
    {
        get
        {
            return Has(UnitOption.ReturnVFD);
        }
    }
    /// <summary>
    /// Only RooftopFS has a row.
    /// </summary>
    public bool Has_ReturnVFDBypass
    {
        get
        {
            return Has(UnitOption.ReturnVFDBypass);
        }
    }
    /// <summary>
    /// RooftopFS has two ORed rows and Rooftop2FS has one.
    /// </summary>
    public bool Has_ReturnVFDFactoryInstalled
    {
        get
        {
            return Has(UnitOption.ReturnVFDFactoryInstalled);
        }
    }
    /// <summary>
    /// Only RooftopFS has a row.
    /// </summary>
    public bool Has_ReturnVFDFieldInstalled
    {
        get
        {
            return Has(UnitOption.ReturnVFDFieldInstalled);
        }
    }
    /// <summary>
    /// FS45 has separate rows for V3, H3 and SB, so Gens H3 and V3 are tested against different
    /// conditions.
    /// </summary>
    public bool Has_RightHandUnit
    {
        get
        {
            return Has(UnitOption.RightHandUnit);
        }
    }
    /// <summary>
    /// Rows exist for FS45 SA and WSHPFeatureString.
    /// </summary>
    public bool Has_RightIntake
    {
        get
        {
            return Has(UnitOption.RightIntake);
        }
    }
    /// <summary>
    /// FS45 has one row for RN;RQ;RL;SA;H3V3 and one for SB; FSM2Module, both rooftops and
    /// WSHPFeatureString have rows too.
    /// </summary>
    public bool Has_SAFan
    {
        get
        {
            return Has(UnitOption.SAFan);
        }
    }
    /// <summary>
    /// Only Rooftop2FS has a row.
    /// </summary>
    public bool Has_SAPerfLiner
    {
        get
        {
            return Has(UnitOption.SAPerfLiner);
        }
    }
    /// <summary>
    /// Rows cover Rooftop2FS and FS45 RN;RQ and SB;SA.
    /// </summary>
    public bool Has_SASmokeDetector
    {
        get
        {
            return Has(UnitOption.SASmokeDetector);
        }
    }
    /// <summary>
    /// This is the option that HasSPA forwards to. Rows exist for many types, including FSM2 and
    /// FSM2Module, even though Cat_Spa returns _notAvailable for those two.
    /// </summary>
    public bool Has_SPA
    {
        get
        {
            return Has(UnitOption.SPA);
        }
    }
    /// <summary>
    /// Only Rooftop2FS has a row.
    /// </summary>
    public bool Has_SeparateExhaust
    {
        get
        {
            return Has(UnitOption.SeparateExhaust);
        }
    }
    /// <summary>
    /// Rows cover Rooftop2FS, FS45 RN;RQ, CondensingUnitFS and ChillerFeatureString.
    /// </summary>
    public bool Has_ServiceLights
    {
        get
        {
            return Has(UnitOption.ServiceLights);
        }
    }
    /// <summary>
    /// Only the two rooftop types have rows.
    /// </summary>
    public bool Has_ShaftGrounding
    {
        get
        {
            return Has(UnitOption.ShaftGrounding);
        }
    }
    /// <summary>
    /// A separate option from ShrinkWrapped, with its own rows for FS45 RN;RQ, H3;V3, SA and SB,
    /// Rooftop2FS and CondensingUnitFS.
    /// </summary>
    public bool Has_ShrinkWrap
    {
        get
        {
            return Has(UnitOption.ShrinkWrap);
        }
    }
    /// <summary>
    /// Has rows of its own for FS45 RN;RQ and SA, CondensingUnitFS, ChillerFeatureString Gen LN and
    /// RooftopFS; it does not read the ShrinkWrap rows.
    /// </summary>
    public bool Has_ShrinkWrapped
    {
        get
        {
            return Has(UnitOption.ShrinkWrapped);
        }
    }
    /// <summary>
    /// Rows exist for Rooftop2FS and FS45 RN, RQ and H3;V3.
    /// </summary>
    public bool Has_SimultaneousHeatCool
    {
        get
        {
            return Has(UnitOption.SimultaneousHeatCool);
        }
    }
    /// <summary>
    /// Both rooftop types have rows, and the WSHPFeatureString row applies to any Gen.
    /// </summary>
    public bool Has_SinglePointPower
    {
        get
        {
            return Has(UnitOption.SinglePointPower);
        }
    }
    /// <summary>
    /// Rows cover FS45 H3V3, RL, RN;RQ, SA and SB, and both rooftop types.
    /// </summary>
    public bool Has_SixRowEvaporator
    {
        get
        {
            return Has(UnitOption.SixRowEvaporator);
        }
    }
    /// <summary>
    /// Only Rooftop2FS Gen RZ has a row.
    /// </summary>
    public bool Has_SoundAttenuator
    {
        get
        {
            return Has(UnitOption.SoundAttenuator);
        }
    }
    /// <summary>
    /// Defined only for Rooftop2FS Gen RZ.
    /// </summary>
    public bool Has_SoundAttenuator3Foot
    {
        get
        {
            return Has(UnitOption.SoundAttenuator3Foot);
        }
    }
    /// <summary>
    /// Defined only for Rooftop2FS Gen RZ.
    /// </summary>
    public bool Has_SoundAttenuator5Foot
    {
        get
        {
            return Has(UnitOption.SoundAttenuator5Foot);
        }
    }
    /// <summary>
    /// Only Rooftop2FS Gen RZ has a row.
    /// </summary>
    public bool Has_SoundAttenuatorAfterCooling
    {
        get
        {
            return Has(UnitOption.SoundAttenuatorAfterCooling);
        }
    }
    /// <summary>
    /// Only Rooftop2FS Gen RZ has a row.
    /// </summary>
    public bool Has_SoundAttenuatorAfterFan
    {
        get
        {
            return Has(UnitOption.SoundAttenuatorAfterFan);
        }
    }
    /// <summary>
    /// Defined only for Rooftop2FS Gen RZ.
    /// </summary>
    public bool Has_SoundAttenuatorAfterOutsideAir
    {
        get
        {
            return Has(UnitOption.SoundAttenuatorAfterOutsideAir);
        }
    }
    /// <summary>
    /// Rows exist for both rooftop types and FS45 RN, RQ, H3;V3 and SA;SB.
    /// </summary>
    public bool Has_SpecialPaint
    {
        get
        {
            return Has(UnitOption.SpecialPaint);
        }
    }
    /// <summary>
    /// FSM2Module has two ORed rows; FS45 RL and RN;RQ and both rooftop types have one each.
    /// </summary>
    public bool Has_SteamHeat
    {
        get
        {
            return Has(UnitOption.SteamHeat);
        }
    }
    /// <summary>
    /// Rows cover FS45 RN, RQ, H3;V3 and SA;SB, and both rooftop types.
    /// </summary>
    public bool Has_SteamPreheat
    {
        get
        {
            return Has(UnitOption.SteamPreheat);
        }
    }
    /// <summary>
    /// Only Rooftop2FS has a row.
    /// </summary>
    public bool Has_StratusController
    {
        get
        {
            return Has(UnitOption.StratusController);
        }
    }
    /// <summary>
    /// Only Rooftop2FS has a row.
    /// </summary>
    public bool Has_SumpHeater
    {
        get
        {
            return Has(UnitOption.SumpHeater);
        }
    }
    /// <summary>
    /// Rows exist for FS45 H3V3, RQ and SB, both rooftops and WSHPFeatureString.
    /// </summary>
    public bool Has_SupplyECM
    {
        get
        {
            return Has(UnitOption.SupplyECM);
        }
    }
    /// <summary>
    /// One NotSet row applies to every unit type.
    /// </summary>
    public bool Has_SupplyFan
    {
        get
        {
            return Has(UnitOption.SupplyFan);
        }
    }
    /// <summary>
    /// Rows cover Rooftop2FS and FS45 RN;RQ and SB;SA.
    /// </summary>
    public bool Has_SupplyFanAuxiliaryContacts
    {
        get
        {
            return Has(UnitOption.SupplyFanAuxiliaryContacts);
        }
    }
    /// <summary>
    /// Only Rooftop2FS has a row.
    /// </summary>
    public bool Has_SupplyFanBackDraftDampers
    {
        get
        {
            return Has(UnitOption.SupplyFanBackDraftDampers);
        }
    }
    /// <summary>
    /// Only Rooftop2FS has a row.
    /// </summary>
    public bool Has_SupplyFanMeasuring
    {
        get
        {
            return Has(UnitOption.SupplyFanMeasuring);
        }
    }
    /// <summary>
    /// Rows exist for Rooftop2FS and FS45 RN, RQ and SA.
    /// </summary>
    public bool Has_SupplyODP
    {
        get
        {
            return Has(UnitOption.SupplyODP);
        }
    }
    /// <summary>
    /// Rooftop2FS and FS45 H3V3 and SB have rows.
    /// </summary>
    public bool Has_SupplyPermMagnet
    {
        get
        {
            return Has(UnitOption.SupplyPermMagnet);
        }
    }
    /// <summary>
    /// FS45 RQ and RooftopFS are the only rows.
    /// </summary>
    public bool Has_SupplySC
    {
        get
        {
            return Has(UnitOption.SupplySC);
        }
    }
    /// <summary>
    /// Defined only for FS45 H3V3 and SB.
    /// </summary>
    public bool Has_SupplyTEAO
    {
        get
        {
            return Has(UnitOption.SupplyTEAO);
        }
    }
    /// <summary>
    /// Rows cover both rooftop types and FS45 RN.
    /// </summary>
    public bool Has_SupplyTEFC
    {
        get
        {
            return Has(UnitOption.SupplyTEFC);
        }
    }
    /// <summary>
    /// RooftopFS has two ORed rows. FS45 has rows for H3V3, RL, RN, RQ, SA and SB, and Rooftop2FS
    /// and WSHPFeatureString have one each.
    /// </summary>
    public bool Has_SupplyVFD
    {
        get
        {
            return Has(UnitOption.SupplyVFD);
        }
    }
    /// <summary>
    /// Only RooftopFS has a row.
    /// </summary>
    public bool Has_SupplyVFDBypass
    {
        get
        {
            return Has(UnitOption.SupplyVFDBypass);
        }
    }
    /// <summary>
    /// Only RooftopFS has a row.
    /// </summary>
    public bool Has_SupplyVFDFieldInstalled
    {
        get
        {
            return Has(UnitOption.SupplyVFDFieldInstalled);
        }
    }
    /// <summary>
    /// FS45 has one row for RN;RQ;RL;SA;SB and one for H3V3; most other types have a row, FS16 only
    /// for CB;CC.
    /// </summary>
    public bool Has_TerminalBlockControls
    {
        get
        {
            return Has(UnitOption.TerminalBlockControls);
        }
    }
    /// <summary>
    /// Rooftop2FS and RooftopFS have two ORed rows each; FS45 has rows for RL;H3V3, RN and RQ.
    /// </summary>
    public bool Has_ThreePhaseExhaustMotor
    {
        get
        {
            return Has(UnitOption.ThreePhaseExhaustMotor);
        }
    }
    /// <summary>
    /// Each rooftop type has two ORed rows, and no other type is defined.
    /// </summary>
    public bool Has_ThreePhaseReturnMotor
    {
        get
        {
            return Has(UnitOption.ThreePhaseReturnMotor);
        }
    }
    /// <summary>
    /// RooftopFS has four ORed rows; FS45 has rows for RL;SA;H3V3;SB, RN and RQ.
    /// </summary>
    public bool Has_ThreePhaseSupplyMotor
    {
        get
        {
            return Has(UnitOption.ThreePhaseSupplyMotor);
        }
    }
    /// <summary>
    /// FS45 matches for any Gen, and Rooftop2FS and CondensingUnitFS have rows too.
    /// </summary>
    public bool Has_ThreePhaseUnitVoltage
    {
        get
        {
            return Has(UnitOption.ThreePhaseUnitVoltage);
        }
    }
    /// <summary>
    /// One NotSet row applies to every unit.
    /// </summary>
    public bool Has_ToiletExhaust
    {
        get
        {
            return Has(UnitOption.ToiletExhaust);
        }
    }
    /// <summary>
    /// Rows exist for Chiller and FS45 LL and RL.
    /// </summary>
    public bool Has_TurbocorCompressor
    {
        get
        {
            return Has(UnitOption.TurbocorCompressor);
        }
    }
    /// <summary>
    /// Rows cover Rooftop2FS and FS45 RN;RQ and SA.
    /// </summary>
    public bool Has_UVLights
    {
        get
        {
            return Has(UnitOption.UVLights);
        }
    }
    /// <summary>
    /// Only the two rooftop types have rows.
    /// </summary>
    public bool Has_VAV
    {
        get
        {
            return Has(UnitOption.VAV);
        }
    }
    /// <summary>
    /// Rows exist for FS45 RN;RQ and SB, and both rooftop types.
    /// </summary>
    public bool Has_VCBXControls
    {
        get
        {
            return Has(UnitOption.VCBXControls);
        }
    }
    /// <summary>
    /// Rows cover Chiller, CondensingUnitFS, FS45 H3V3, RL and RN;RQ;SA;SB, and both rooftop types.
    /// </summary>
    public bool Has_VCCXControls
    {
        get
        {
            return Has(UnitOption.VCCXControls);
        }
    }
    /// <summary>
    /// Rows exist for CondensingUnitFS, FS45 RN;RQ;RL;SA and RooftopFS.
    /// </summary>
    public bool Has_VCMXControls
    {
        get
        {
            return Has(UnitOption.VCMXControls);
        }
    }
    /// <summary>
    /// Rows cover Chiller, CondensingUnitFS, FS45 RL, RN and RQ, and both rooftop types.
    /// </summary>
    public bool Has_VFDHeadPressureControl
    {
        get
        {
            return Has(UnitOption.VFDHeadPressureControl);
        }
    }
    /// <summary>
    /// The FS16 row applies to any Gen; Chiller, CondensingUnitFS, Rooftop2FS and FS45 RN, RQ and
    /// SA;SB also have rows.
    /// </summary>
    public bool Has_VariableCompacityCompressors
    {
        get
        {
            return Has(UnitOption.VariableCompacityCompressors);
        }
    }
    /// <summary>
    /// The FS45 row has a blank Gen and covers every FS45 generation; Rooftop2FS, Chiller and
    /// CondensingUnitFS have rows too.
    /// </summary>
    public bool Has_VariableSpeedCompressors
    {
        get
        {
            return Has(UnitOption.VariableSpeedCompressors);
        }
    }
    /// <summary>
    /// FSM2Module has two ORed rows, and no other type is defined.
    /// </summary>
    public bool Has_VerticalDischargeModule
    {
        get
        {
            return Has(UnitOption.VerticalDischargeModule);
        }
    }
    /// <summary>
    /// Rooftop2FS has an RZ row and a blank-Gen row, so an RZ unit is tested against both and other
    /// Rooftop2FS Gens only against the second. Chiller and CondensingUnitFS have two rows each.
    /// </summary>
    public bool Has_VestibuleHeater
    {
        get
        {
            return Has(UnitOption.VestibuleHeater);
        }
    }
    /// <summary>
    /// Rows exist for Rooftop2FS and FS45 RN;RQ and SB;SA.
    /// </summary>
    public bool Has_WaterBalancingValves
    {
        get
        {
            return Has(UnitOption.WaterBalancingValves);
        }
    }
    /// <summary>
    /// Rows cover Chiller, CondensingUnitFS, FS45 RL, RN, RQ, SA and SB, FSM2Module, both rooftops
    /// and WSHPFeatureString.
    /// </summary>
    public bool Has_WaterCooledCond
    {
        get
        {
            return Has(UnitOption.WaterCooledCond);
        }
    }
    /// <summary>
    /// Rooftop2FS and FS45 RN;RQ and SB;SA have rows, as for the other water-side valve options.
    /// </summary>
    public bool Has_WaterFlowSwitch
    {
        get
        {
            return Has(UnitOption.WaterFlowSwitch);
        }
    }
    /// <summary>
    /// Rows exist for Rooftop2FS and FS45 RN;RQ and SB;SA.
    /// </summary>
    public bool Has_WaterHeadPressureControl
    {
        get
        {
            return Has(UnitOption.WaterHeadPressureControl);
        }
    }
    /// <summary>
    /// Rows cover Rooftop2FS and FS45 RN;RQ and SB;SA.
    /// </summary>
    public bool Has_WaterMotorizedShutoffValve
    {
        get
        {
            return Has(UnitOption.WaterMotorizedShutoffValve);
        }
    }
    /// <summary>
    /// One NotSet row applies to every unit.
    /// </summary>
    public bool Has_WaterSourceHeatPump
    {
        get
        {
            return Has(UnitOption.WaterSourceHeatPump);
        }
    }
    /// <summary>
    /// FS45 SA and WSHPFeatureString are the only rows.
    /// </summary>
    public bool Has_WatersideEconomizer
    {
        get
        {
            return Has(UnitOption.WatersideEconomizer);
        }
    }
    /// <summary>
    /// Rows exist for CondensingUnitFS, FS45 H3V3, RL;SA and RN;RQ, and both rooftop types.
    /// </summary>
    public bool Has_ValtalixControls
    {
        get
        {
            return Has(UnitOption.ValtalixControls);
        }
    }
    /// <summary>
    /// Obsolete as an error, so any source reference fails to compile; the getter returns false
    /// without consulting Has or _fs.
    /// </summary>
    [Obsolete("Has_ValtalixControlsModule is obsolete.  Please contact developer support", true)]
    public bool Has_ValtalixControlsModule
    {
        get
        {
            return false;
        }
    }
    /// <summary>
    /// Returns the fixed _dbVersion string; it does not read _fs, so it is usable before a feature
    /// string is attached.
    /// </summary>
    public string DBVersion
    {
        get => _dbVersion;
    }
    /// <summary>
    /// Returns the fixed _fsDLLVersion string and, like DBVersion, does not depend on _fs.
    /// </summary>
    public string FSDLLVersion
    {
        get => _fsDLLVersion;
    }
}
