namespace QUANOTO.Platform.Domain
{
    public enum RefrigerationSystemId
    {
        /// <summary>
        /// NotSet is zero; systems A through H take 1 to 8.
        /// </summary>
        NotSet = 0,
        SystemA = 1,
        SystemB = 2,
        SystemC = 3,
        SystemD = 4,
        SystemE = 5,
        SystemF = 6,
        SystemG = 7,
        SystemH = 8,
        System1 = SystemA,
        System8 = SystemH,
        Circuit1 = SystemA,
        Circuit2 = SystemB,
        Circuit3 = SystemC,
        Circuit4 = SystemD,
        /// <summary>
        /// A circuit that serves whichever system the exchanger is joined to; not one of A to H.
        /// </summary>
        Universal = 9,
        None = NotSet,
        sysNone = NotSet,
        A = SystemA,
        First = SystemA,
        One = SystemA,
        OnlyOrPrimary = SystemA,
        RefrigerationCircuit1 = SystemA,
        sys1 = SystemA,
        T1A = SystemA,
        A1 = SystemA,
        A2 = SystemB,
        A3 = SystemC,
        A4 = SystemD,
        A5 = SystemE,
        A6 = SystemF,
        A7 = SystemG,
        A8 = SystemH,
    }
}
