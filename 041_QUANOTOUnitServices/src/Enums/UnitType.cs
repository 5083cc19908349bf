/*
 * Lists the unit kinds the factories switch on; NotSet comes first, so it is the value of an
 * unassigned UnitType field.
 */
namespace QUANOTO.Unit.Services.Enums;

public enum UnitType {
    NotSet,
    AccMisc,
    BLUnit,
    CBUnit,
    CFUnit,
    CLUnit,
    CNUnit,
    CoilUnit,
    CurbMisc,
    F1Unit,
    H3Unit,
    LFUnit,
    LNUnit,
    LZUnit,
    RNAUnit,
    RNEUnit,
    RNUnit,
    RNHorizUnit,
    RQUnit,
    RZAUnit,
    SAUnit,
    SBUnit,
    SplitComfortUnit,
    SplitDOASUnit,
    SplitServerUnit,
    V3Unit,
    WSHPUnit
}
