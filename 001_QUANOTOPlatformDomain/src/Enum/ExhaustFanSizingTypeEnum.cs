namespace QUANOTO.Platform.Domain.Enum
{
    /// <summary>
    /// ReturnAirAirFlow is zero, which makes it the default value.
    /// </summary>
    public enum ExhaustFanSizingTypeEnum
    {
        ReturnAirAirFlow,
        ExhaustAirAirFlow,
        /// <summary>
        /// Conditions without an exhaust fan.
        /// </summary>
        Undefined = -1,
        /// <summary>
        /// The exhaust fan is sized for the return airflow (UserSupplied); with ReturnAir
        /// (AutoSize) it sizes its own airflow.
        /// </summary>
        OutdoorAir = 2,
        ReturnAir = 3,
        UserSupplied = OutdoorAir,
        AutoSize = ReturnAir,
        CFM = UserSupplied,
        Percent = AutoSize,
    }
}
