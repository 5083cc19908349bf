namespace Galmenix {
    using System.Linq;

    /// <summary>
    /// Enumerates available secondary fluid types.
    /// </summary>
    public enum SecondaryFluidType {

        // Hard-Coded

        /// <summary>
        /// An industrial coolant primarily composed of ethylene glycol.
        /// </summary>
        /// <seealso href="http://en.wikipedia.org/wiki/Ethylene_glycol"/>
        EthyleneGlycol = 100,

        /// <summary>
        /// An industrial coolant primarily composed of propylene glycol.
        /// </summary>
        /// <seealso href="http://en.wikipedia.org/wiki/Propylene_glycol"/>
        PropyleneGlycol = 101,

        /// <summary>
        /// A liquid coolant composed of pure ethyl alcohol.
        /// </summary>
        /// <seealso href="http://en.wikipedia.org/wiki/Ethanol"/>
        Ethanol = 102,

        /// <summary>
        /// A liquid coolant composed of pure methyl alcohol.
        /// </summary>
        Methanol = 103,

        /// <summary>
        /// A liquid coolant with low toxicity.
        /// </summary>
        /// <seealso href="http://en.wikipedia.org/wiki/Glycerol_(E422)"/>
        Glycerol = 104,

        /// <summary>
        /// A liquid refrigerant composed of liquefied nitrogen-hydride gas.
        /// </summary>
        /// <seealso href="http://en.wikipedia.org/wiki/Ammonia"/>
        Ammonia = 105,

        // CoolProps

        /// <summary>
        /// A liquid coolant formed from carbon and potassium salt.
        /// </summary>
        /// <seealso href="http://en.wikipedia.org/wiki/Potassium_carbonate"/>
        PotassiumCarbonate = 106,

        /// <summary>
        /// An aqueous solution of calcium chloride used as a coolant.
        /// </summary>
        /// <seealso href="http://en.wikipedia.org/wiki/Calcium_chloride"/>
        CalciumChloride = 107,

        /// <summary>
        /// An aqueous solution of magnesium chloride used as a coolant.
        /// </summary>
        /// <seealso href="http://en.wikipedia.org/wiki/Magnesium_chloride"/>
        MagnesiumChloride = 108,

        /// <summary>
        /// An aqueous solution of sodium chloride (salt) used as a coolant.
        /// </summary>
        /// <seealso href="http://en.wikipedia.org/wiki/Sodium_chloride"/>
        SodiumChloride = 109,

        /// <summary>
        /// A eutectic mixture of potassium and acetate used as a coolant.
        /// </summary>
        /// <seealso href="http://en.wikipedia.org/wiki/Potassium_acetate"/>
        PotassiumAcetate = 110,

        /// <summary>
        /// A eutectic mixture of potassium and formate used as a coolant.
        /// </summary>
        /// <seealso href="http://en.wikipedia.org/wiki/Potassium_formate"/>
        PotassiumFormate = 111,

        /// <summary>
        /// An aqueous solution of lithium chloride used as a coolant.
        /// </summary>
        /// <seealso href="http://en.wikipedia.org/wiki/Lithium_chloride"/>
        LithiumChloride = 112

    }
}
