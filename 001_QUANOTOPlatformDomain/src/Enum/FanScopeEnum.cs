namespace QUANOTO.Platform.Domain.Enum
{
    public enum FanScopeEnum
    {
        /// <summary>
        /// NotSet is zero, so the default value means no fan scope; Supply, Return and Exhaust
        /// follow.
        /// </summary>
        NotSet,
        /// <summary>
        /// Supply
        /// </summary>
        Supply,
        /// <summary>
        /// Return
        /// </summary>
        Return,
        /// <summary>
        /// Exhaust
        /// </summary>
        Exhaust,
        SupplyFan = Supply,
        ReturnFan = Return,
        ExhaustFan = Exhaust,
        /// <summary>
        /// The whole unit's fans together.
        /// </summary>
        Unit = 4,
        None = NotSet,
        Unknown = NotSet,
        SUPPLY = Supply,
        SUPPLY_AIR = Supply,
        SupplyFanOnly = Supply,
        RETURN_AIR = Return,
        ReturnFanOnly = Return,
        EXHAUST_RELIEF = Exhaust,
        ExhaustFanOnly = Exhaust,
    }
}
