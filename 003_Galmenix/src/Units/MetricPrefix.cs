namespace Galmenix.Units {
    /// <summary>
    /// An enumeration of SI prefixes.
    /// </summary>
    /// <seealso href="http://en.wikipedia.org/wiki/Metric_prefixes"/>
    public enum MetricPrefix {

        /// <summary>
        /// Base unit.
        /// </summary>
        Base = 0,

        /// <summary>
        /// Deca ('da') prefix with a base-10 order of growth.
        /// </summary>
        Deca = 1,

        /// <summary>
        /// Hecto ('h') prefix with a base-10 order of growth.
        /// </summary>
        Hecto = 2,

        /// <summary>
        /// Kilo ('k') prefix with a base-10 order of growth.
        /// </summary>
        Kilo = 3,

        /// <summary>
        /// Mega ('M') prefix with a base-10 order of growth.
        /// </summary>
        Mega = 6,

        /// <summary>
        /// Giga ('G') prefix with a base-10 order of growth.
        /// </summary>
        Giga = 9,

        /// <summary>
        /// Tera ('T') prefix with a base-10 order of growth.
        /// </summary>
        Tera = 12,

        /// <summary>
        /// Peta ('P') prefix with a base-10 order of growth.
        /// </summary>
        Peta = 15,

        /// <summary>
        /// Exa ('E') prefix with a base-10 order of growth.
        /// </summary>
        Exa = 18,

        /// <summary>
        /// Zetta ('Z') prefix with a base-10 order of growth.
        /// </summary>
        Zetta = 21,

        /// <summary>
        /// Yotta ('Y') prefix with a base-10 order of growth.
        /// </summary>
        Yotta = 24,

        /// <summary>
        /// Deci ('d') prefix with a base-10 order of decay.
        /// </summary>
        Deci = -1,

        /// <summary>
        /// Centi ('c') prefix with a base-10 order of decay.
        /// </summary>
        Centi = -2,

        /// <summary>
        /// Milli ('m') prefix with a base-10 order of decay.
        /// </summary>
        Milli = -3,

        /// <summary>
        /// Micro ('µ') prefix with a base-10 order of decay.
        /// </summary>
        Micro = -6,

        /// <summary>
        /// Nano ('n') prefix with a base-10 order of decay.
        /// </summary>
        Nano = -9,

        /// <summary>
        /// Pico ('p') prefix with a base-10 order of decay.
        /// </summary>
        Pico = -12,

        /// <summary>
        /// Femto ('f') prefix with a base-10 order of decay.
        /// </summary>
        Femto = -15,

        /// <summary>
        /// Atto ('a') prefix with a base-10 order of decay.
        /// </summary>
        Atto = -18,

        /// <summary>
        /// Zepto ('z') prefix with a base-10 order of decay.
        /// </summary>
        Zepto = -21,

        /// <summary>
        /// Yocto ('y') prefix with a base-10 order of decay.
        /// </summary>
        Yocto = -24

    }

}
