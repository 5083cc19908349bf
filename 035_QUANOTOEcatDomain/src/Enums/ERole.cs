/*
 * Numbers user permissions with explicit values from 1 to 80, grouped into regions: general tools,
 * feature flags, a developer view, per-product add, edit and report rights, and stock-unit
 * booking. Because every value is set by hand, a permission's number does not depend on its
 * position. No member is 0, so default(ERole) matches no permission.
 */
using System.ComponentModel;

namespace QUANOTO.Ecat.Domain.Enums;
public enum ERole
{
    /// <summary>
    /// Only ViewPricing in this first group carries a Description; values 2 to 4 have none, so a
    /// Description lookup on them finds no attribute.
    /// </summary>
    [Description("Allow user to turn on/off pricing")]
    ViewPricing = 1,
    OrderEntryTools = 2,
    EngineeringTools = 3,
    ApplicationTools = 4,
    #region E4 Features

    /// <summary>
    /// All fourteen values from 5 to 18 share the same Description text, so that text cannot tell
    /// these flags apart; only the name or number can.
    /// </summary>
    [Description("E4 Flag")]
    HB = 5,
    [Description("E4 Flag")]
    Weights = 6,
    [Description("E4 Flag")]
    SBR = 7,
    [Description("E4 Flag")]
    Lynx = 8,
    [Description("E4 Flag")]
    Internal = 9,
    [Description("E4 Flag")]
    VCM = 10,
    [Description("E4 Flag")]
    RP = 11,
    [Description("E4 Flag")]
    DigitalStep = 12,
    [Description("E4 Flag")]
    Debug = 13,
    [Description("E4 Flag")]
    ACE = 14,
    [Description("E4 Flag")]
    SBRDetail = 15,
    [Description("E4 Flag")]
    RL_Ladb = 16,
    [Description("E4 Flag")]
    EXP4MF = 17,
    [Description("E4 Flag")]
    CELSBR = 18,

    #endregion

    /// <summary>
    /// ViewDev at 19 sits between the flag block and the product blocks.
    /// </summary>
    [Description("Ability to view developer features, advanced setting")]
    ViewDev = 19,

    #region Add new product

    /// <summary>
    /// Add rights fill 20 to 39, and the edit and report blocks repeat the same product order at
    /// offsets of 20 and 40. For example, AddNewM2 is 26, EditM2 is 46 and ViewReportsM2 is 66. A
    /// product added to one block keeps this pattern only if the other two blocks get the matching
    /// offset.
    /// </summary>
    [Description("Can add new RN or RQ unit (FS45)")]
    AddNewRqRn = 20,
    [Description("Can add new RL")]
    AddNewRl = 21,
    [Description("Can add new URFS")]
    AddNewRnURFS = 22,
    [Description("Can add new UCFS")]
    AddNewUCFS = 23,
    [Description("Can add new BL")]
    AddNewBl = 24,
    [Description("Can add new H3 or V3")]
    AddNewH3V3 = 25,
    [Description("Can add new M2")]
    AddNewM2 = 26,
    [Description("Can add new M3")]
    AddNewM3 = 27,
    [Description("Can add new F1")]
    AddNewF1 = 28,
    [Description("Can add new CB")]
    AddNewCb = 29,
    [Description("Can add new UCUFS")]
    AddNewUCUFS = 30,
    [Description("Can add new CL")]
    AddNewCl = 31,
    [Description("Can add new SA")]
    AddNewSA = 32,
    [Description("Can add new SB")]
    AddNewSB = 33,
    [Description("Can add new WSHP")]
    AddNewWSHP = 34,
    [Description("Can add new H3/V3 split")]
    AddNewH3V3Splits = 35,
    [Description("Can add new M2 splits")]
    AddNewM2Splits = 36,
    [Description("Can add new coils")]
    AddNewCoils = 37,
    [Description("Can add new curbs")]
    AddNewCurbs = 38,
    [Description("Can add new accessories")]
    AddNewAccessories = 39,

    #endregion

    #region Edit product

    /// <summary>
    /// Edit rights run from 40 to 59, each exactly 20 above its add right; AddNewAccessories at 39
    /// pairs with EditAccessories at 59.
    /// </summary>
    [Description("Can edit an existing RN or RQ unit (FS45)")]
    EditRqRn = 40,
    [Description("Can edit an existing RL")]
    EditRl = 41,
    [Description("Can edit an existing URFS")]
    EditRnURFS = 42,
    [Description("Can edit an existing UCFS")]
    EditUCFS = 43,
    [Description("Can edit an existing BL")]
    EditBl = 44,
    [Description("Can edit an existing H3 or V3")]
    EditH3V3 = 45,
    [Description("Can edit an existing M2")]
    EditM2 = 46,
    [Description("Can edit an existing M3")]
    EditM3 = 47,
    [Description("Can edit an existing F1")]
    EditF1 = 48,
    [Description("Can edit an existing CB")]
    EditCb = 49,
    [Description("Can edit an existing UCUFS")]
    EditUCUFS = 50,
    [Description("Can edit an existing CL")]
    EditCl = 51,
    [Description("Can edit an existing SA")]
    EditSA = 52,
    [Description("Can edit an existing SB")]
    EditSB = 53,
    [Description("Can edit an existing WSHP")]
    EditWSHP = 54,
    [Description("Can edit an existing H3/V3 split")]
    EditH3V3Splits = 55,
    [Description("Can edit an existing M2 splits")]
    EditM2Splits = 56,
    [Description("Can edit an existing coils")]
    EditCoils = 57,
    [Description("Can edit an existing curbs")]
    EditCurbs = 58,
    [Description("Can edit an existing accessories")]
    EditAccessories = 59,

    #endregion

    #region Generate drawing /report per unit

    /// <summary>
    /// Report rights run from 60 to 79, each 40 above its add right; AddNewRqRn at 20 pairs with
    /// ViewReportsRqRn at 60.
    /// </summary>
    [Description("Can view reports/drawings for RN or RQ unit (FS45)")]
    ViewReportsRqRn = 60,
    [Description("Can view reports/drawings for RL")]
    ViewReportsRl = 61,
    [Description("Can view reports/drawings for URFS")]
    ViewReportsRnURFS = 62,
    [Description("Can view reports/drawings for UCFS")]
    ViewReportsUCFS = 63,
    [Description("Can view reports/drawings for BL")]
    ViewReportsBl = 64,
    [Description("Can view reports/drawings for H3 or V3")]
    ViewReportsH3V3 = 65,
    [Description("Can view reports/drawings for M2")]
    ViewReportsM2 = 66,
    [Description("Can view reports/drawings for M3")]
    ViewReportsM3 = 67,
    [Description("Can view reports/drawings for F1")]
    ViewReportsF1 = 68,
    [Description("Can view reports/drawings for CB")]
    ViewReportsCb = 69,
    [Description("Can view reports/drawings for UCUFS")]
    ViewReportsUCUFS = 70,
    [Description("Can view reports/drawings for CL")]
    ViewReportsCl = 71,
    [Description("Can view reports/drawings for SA")]
    ViewReportsSA = 72,
    [Description("Can view reports/drawings for SB")]
    ViewReportsSB = 73,
    [Description("Can view reports/drawings for WSHP")]
    ViewReportsWSHP = 74,
    [Description("Can view reports/drawings for H3/V3 split")]
    ViewReportsH3V3Splits = 75,
    [Description("Can view reports/drawings for M2 splits")]
    ViewReportsM2Splits = 76,
    [Description("Can view reports/drawings for coils")]
    ViewReportsCoils = 77,
    [Description("Can view reports/drawings for curbs")]
    ViewReportsCurbs = 78,
    [Description("Can view reports/drawings for accessories")]
    ViewReportsAccessories = 79,

    #endregion

    #region Can manage stock unit

    /// <summary>
    /// StockUnitAdmin at 80 is the highest value. A new permission needs an unused number, since a
    /// repeated value makes two names aliases of one permission.
    /// </summary>
    [Description("Full permissons on booking stock units")]
    StockUnitAdmin = 80,
    #endregion

}
