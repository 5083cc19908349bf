/*
 * Gives named access to the positions that both rooftop layouts share, while each derived family
 * supplies the layout those names are looked up in. Every property reads through FeatureByName and
 * writes through SetFeatureByName with its width: 2 for GEN, 3 for SIZE and 1 for all others. The
 * name strings are the only link to those layouts, so renaming a property changes nothing in the
 * string, but changing a name string changes which position the property reaches.
 */
namespace QUANOTO.FeatureStrings
{
    /// <summary>
    /// Named positions shared by the two rooftop families (RooftopUnitFeatureString and
    /// Rooftop2UnitFeatureString); each family gives its own layout.
    /// </summary>
    public abstract class RooftopFeatureStringBase : FeatureString
    {
        /// <summary>
        /// Overrides the base Gen, so callers holding a plain FeatureString read the rooftop GEN
        /// position without knowing the family.
        /// </summary>
        public override string Gen { get => FeatureByName("GEN"); set => SetFeatureByName("GEN", value, 2); }
        /// <summary>
        /// The property name and the layout name differ here: MajorRev reads "MJREV".
        /// </summary>
        public string MajorRev { get => FeatureByName("MJREV"); set => SetFeatureByName("MJREV", value, 1); }
        /// <summary>
        /// Three characters wide, the only position besides GEN that holds more than one character.
        /// </summary>
        public string Size { get => FeatureByName("SIZE"); set => SetFeatureByName("SIZE", value, 3); }
        /// <summary>
        /// Size1 to Size3 each read one character of SIZE and rebuild all three on write: with Size
        /// "016", setting Size3 to "8" writes "018". They need SIZE to hold three characters,
        /// because Substring throws on a shorter value.
        /// </summary>
        public string Size1 { get => Size.Substring(0, 1); set => SetFeatureByName("SIZE", value + Size2 + Size3, 3); }
        public string Size2 { get => Size.Substring(1, 1); set => SetFeatureByName("SIZE", Size1 + value + Size3, 3); }
        public string Size3 { get => Size.Substring(2, 1); set => SetFeatureByName("SIZE", Size1 + Size2 + value, 3); }
        /// <summary>
        /// Series and MinorRev are one character each; MinorRev reads "MNREV", again a name unlike
        /// the property's.
        /// </summary>
        public string Series { get => FeatureByName("SERIES"); set => SetFeatureByName("SERIES", value, 1); }
        public string MinorRev { get => FeatureByName("MNREV"); set => SetFeatureByName("MNREV", value, 1); }
        /// <summary>
        /// Overrides the base Voltage, the other position reachable through FeatureString itself.
        /// </summary>
        public override string Voltage { get => FeatureByName("VOLTAGE"); set => SetFeatureByName("VOLTAGE", value, 1); }
        /// <summary>
        /// A1 to A5 and B1 to B5 are single-character positions; only this type names them, so code
        /// that reaches them needs a RooftopFeatureStringBase reference.
        /// </summary>
        public string A1 { get => FeatureByName("A1"); set => SetFeatureByName("A1", value, 1); }
        public string A2 { get => FeatureByName("A2"); set => SetFeatureByName("A2", value, 1); }
        public string A3 { get => FeatureByName("A3"); set => SetFeatureByName("A3", value, 1); }
        public string A4 { get => FeatureByName("A4"); set => SetFeatureByName("A4", value, 1); }
        public string A5 { get => FeatureByName("A5"); set => SetFeatureByName("A5", value, 1); }
        public string B1 { get => FeatureByName("B1"); set => SetFeatureByName("B1", value, 1); }
        public string B2 { get => FeatureByName("B2"); set => SetFeatureByName("B2", value, 1); }
        public string B3 { get => FeatureByName("B3"); set => SetFeatureByName("B3", value, 1); }
        public string B4 { get => FeatureByName("B4"); set => SetFeatureByName("B4", value, 1); }
        public string B5 { get => FeatureByName("B5"); set => SetFeatureByName("B5", value, 1); }
        /// <summary>
        /// The option positions from F1 on are one character each; a letter suffix splits one
        /// numbered option into several positions, and each is read and set on its own.
        /// </summary>
        public string F1 { get => FeatureByName("F1"); set => SetFeatureByName("F1", value, 1); }
        public string F2 { get => FeatureByName("F2"); set => SetFeatureByName("F2", value, 1); }
        /// <summary>
        /// Setting F3B writes only that one character and leaves F3A, F3C and F3D as they were;
        /// unlike SIZE, no property joins the group into one value, so a caller wanting the whole
        /// group concatenates the four getters.
        /// </summary>
        public string F3A { get => FeatureByName("F3A"); set => SetFeatureByName("F3A", value, 1); }
        public string F3B { get => FeatureByName("F3B"); set => SetFeatureByName("F3B", value, 1); }
        public string F3C { get => FeatureByName("F3C"); set => SetFeatureByName("F3C", value, 1); }
        public string F3D { get => FeatureByName("F3D"); set => SetFeatureByName("F3D", value, 1); }
        /// <summary>
        /// F4 and F5 follow the same pattern, with three and four lettered parts.
        /// </summary>
        public string F4A { get => FeatureByName("F4A"); set => SetFeatureByName("F4A", value, 1); }
        public string F4B { get => FeatureByName("F4B"); set => SetFeatureByName("F4B", value, 1); }
        public string F4C { get => FeatureByName("F4C"); set => SetFeatureByName("F4C", value, 1); }
        public string F5A { get => FeatureByName("F5A"); set => SetFeatureByName("F5A", value, 1); }
        public string F5B { get => FeatureByName("F5B"); set => SetFeatureByName("F5B", value, 1); }
        public string F5C { get => FeatureByName("F5C"); set => SetFeatureByName("F5C", value, 1); }
        public string F5D { get => FeatureByName("F5D"); set => SetFeatureByName("F5D", value, 1); }
        public string F6A { get => FeatureByName("F6A"); set => SetFeatureByName("F6A", value, 1); }
        public string F6B { get => FeatureByName("F6B"); set => SetFeatureByName("F6B", value, 1); }
        public string F6C { get => FeatureByName("F6C"); set => SetFeatureByName("F6C", value, 1); }
        public string F6D { get => FeatureByName("F6D"); set => SetFeatureByName("F6D", value, 1); }
        /// <summary>
        /// F7 and F8 are whole single positions with no lettered parts.
        /// </summary>
        public string F7 { get => FeatureByName("F7"); set => SetFeatureByName("F7", value, 1); }
        public string F8 { get => FeatureByName("F8"); set => SetFeatureByName("F8", value, 1); }
        /// <summary>
        /// F9 (A to D), F10 and F11 (A and B) are again split into lettered parts.
        /// </summary>
        public string F9A { get => FeatureByName("F9A"); set => SetFeatureByName("F9A", value, 1); }
        public string F9B { get => FeatureByName("F9B"); set => SetFeatureByName("F9B", value, 1); }
        public string F9C { get => FeatureByName("F9C"); set => SetFeatureByName("F9C", value, 1); }
        public string F9D { get => FeatureByName("F9D"); set => SetFeatureByName("F9D", value, 1); }
        public string F10A { get => FeatureByName("F10A"); set => SetFeatureByName("F10A", value, 1); }
        public string F10B { get => FeatureByName("F10B"); set => SetFeatureByName("F10B", value, 1); }
        public string F11A { get => FeatureByName("F11A"); set => SetFeatureByName("F11A", value, 1); }
        public string F11B { get => FeatureByName("F11B"); set => SetFeatureByName("F11B", value, 1); }
        /// <summary>
        /// F12 is whole, and F13 has three parts, A to C.
        /// </summary>
        public string F12 { get => FeatureByName("F12"); set => SetFeatureByName("F12", value, 1); }
        public string F13A { get => FeatureByName("F13A"); set => SetFeatureByName("F13A", value, 1); }
        public string F13B { get => FeatureByName("F13B"); set => SetFeatureByName("F13B", value, 1); }
        public string F13C { get => FeatureByName("F13C"); set => SetFeatureByName("F13C", value, 1); }
        public string F14 { get => FeatureByName("F14"); set => SetFeatureByName("F14", value, 1); }
        public string F15 { get => FeatureByName("F15"); set => SetFeatureByName("F15", value, 1); }
        /// <summary>
        /// F16 has four lettered parts, F17 two and F18 three.
        /// </summary>
        public string F16A { get => FeatureByName("F16A"); set => SetFeatureByName("F16A", value, 1); }
        public string F16B { get => FeatureByName("F16B"); set => SetFeatureByName("F16B", value, 1); }
        public string F16C { get => FeatureByName("F16C"); set => SetFeatureByName("F16C", value, 1); }
        public string F16D { get => FeatureByName("F16D"); set => SetFeatureByName("F16D", value, 1); }
        public string F17A { get => FeatureByName("F17A"); set => SetFeatureByName("F17A", value, 1); }
        public string F17B { get => FeatureByName("F17B"); set => SetFeatureByName("F17B", value, 1); }
        public string F18A { get => FeatureByName("F18A"); set => SetFeatureByName("F18A", value, 1); }
        public string F18B { get => FeatureByName("F18B"); set => SetFeatureByName("F18B", value, 1); }
        public string F18C { get => FeatureByName("F18C"); set => SetFeatureByName("F18C", value, 1); }
        /// <summary>
        /// From F19 to F37 every option is one whole character; F37 is the last position this class
        /// names.
        /// </summary>
        public string F19 { get => FeatureByName("F19"); set => SetFeatureByName("F19", value, 1); }
        public string F20 { get => FeatureByName("F20"); set => SetFeatureByName("F20", value, 1); }
        public string F21 { get => FeatureByName("F21"); set => SetFeatureByName("F21", value, 1); }
        public string F22 { get => FeatureByName("F22"); set => SetFeatureByName("F22", value, 1); }
        public string F23 { get => FeatureByName("F23"); set => SetFeatureByName("F23", value, 1); }
        public string F24 { get => FeatureByName("F24"); set => SetFeatureByName("F24", value, 1); }
        public string F25 { get => FeatureByName("F25"); set => SetFeatureByName("F25", value, 1); }
        public string F26 { get => FeatureByName("F26"); set => SetFeatureByName("F26", value, 1); }
        public string F27 { get => FeatureByName("F27"); set => SetFeatureByName("F27", value, 1); }
        public string F28 { get => FeatureByName("F28"); set => SetFeatureByName("F28", value, 1); }
        public string F29 { get => FeatureByName("F29"); set => SetFeatureByName("F29", value, 1); }
        public string F30 { get => FeatureByName("F30"); set => SetFeatureByName("F30", value, 1); }
        public string F31 { get => FeatureByName("F31"); set => SetFeatureByName("F31", value, 1); }
        public string F32 { get => FeatureByName("F32"); set => SetFeatureByName("F32", value, 1); }
        public string F33 { get => FeatureByName("F33"); set => SetFeatureByName("F33", value, 1); }
        public string F34 { get => FeatureByName("F34"); set => SetFeatureByName("F34", value, 1); }
        public string F35 { get => FeatureByName("F35"); set => SetFeatureByName("F35", value, 1); }
        public string F36 { get => FeatureByName("F36"); set => SetFeatureByName("F36", value, 1); }
        public string F37 { get => FeatureByName("F37"); set => SetFeatureByName("F37", value, 1); }
    }
}
