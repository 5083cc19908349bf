namespace QUANOTO.Platform.Domain.Enum
{
    /// <summary>
    /// Explicit numbers keep ids fixed; rooftop modules use 1 to 40, then condensing unit 41, water
    /// source heat pumps 42 to 48, and chiller 49.
    /// </summary>
    public enum ModuleID
    {
        NotSet = 0,
        RooftopModule01 = 1,
        RooftopModule02 = 2,
        RooftopModule03 = 3,
        RooftopModule04 = 4,
        RooftopModule05 = 5,
        RooftopModule06 = 6,
        RooftopModule07 = 7,
        RooftopModule08 = 8,
        RooftopModule09 = 9,
        RooftopModule10 = 10,
        RooftopModule11 = 11,
        RooftopModule12 = 12,
        RooftopModule13 = 13,
        RooftopModule14 = 14,
        RooftopModule15 = 15,
        RooftopModule16 = 16,
        RooftopModule17 = 17,
        RooftopModule18 = 18,
        RooftopModule19 = 19,
        RooftopModule20 = 20,
        RooftopModule21 = 21,
        RooftopModule22 = 22,
        RooftopModule23 = 23,
        RooftopModule24 = 24,
        RooftopModule25 = 25,
        RooftopModule26 = 26,
        RooftopModule27 = 27,
        RooftopModule28 = 28,
        RooftopModule29 = 29,
        RooftopModule30 = 30,
        RooftopModule31 = 31,
        RooftopModule32 = 32,
        RooftopModule33 = 33,
        RooftopModule34 = 34,
        RooftopModule35 = 35,
        RooftopModule36 = 36,
        RooftopModule37 = 37,
        RooftopModule38 = 38,
        RooftopModule39 = 39,
        RooftopModule40 = 40,

        /// <summary>
        /// A new rooftop module cannot take 41; it would need a number after 49.
        /// </summary>
        CondUnitModule01 = 41,

        WshpModule01 = 42,
        WshpModule02 = 43,
        WshpModule03 = 44,
        WshpModule04 = 45,
        WshpModule05 = 46,
        WshpModule06 = 47,
        WshpModule07 = 48,

        Chiller01 = 49,
    }
}
