/*
 * Lists report kinds as one enum, where each member's integer value comes from its position,
 * counting up from zero.
 */
namespace QUANOTO.Engine.Report.Shared
{
    /// <summary>
    /// No member sets its value, so adding or reordering members changes the number of every later
    /// member, and the trailing number comments would no longer match.
    /// </summary>
    public enum EcatReport
    {
        BuildingPump,                  //0
        BuildingHotWaterPump,          //1
        ChillerUnitRating,
        CoilRating,
        ControlTerminal,               //4
        ControlVCXComp,
        CustomerQuote,
        OrderForm,
        OrderSummary,
        StarPlenum,                    //9
        UnitRating,
        UnitSubmittal,
        UnitWorksheet,            //12 
        RecirculatingPump,
        EnergyRecoveryRating,
        FeatureString,
        LineSizing,
        BLUnitRating,
        RefrigerationAccessories,
        HeatPumpRating,
        SupplyFan,                      //20
        ReturnFan,
        FanAndPump,
        M2_Worksheet,
        M2_Submittal,
        M2_UnitRating,
        ExhaustFan,                     //26
        ThermostatTerminal,
        /// <summary>
        /// As the last member, VCCXSpa holds the highest value, 28.
        /// </summary>
        VCCXSpa                        //28
    };
}
