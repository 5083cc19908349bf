/*
 * Defines the 16-character feature string: the base FeatureString parses input against
 * FSListConstructorBase, and each property reads or writes one named position through
 * FeatureByName and SetFeatureByName with that position's width. Constructing an instance builds
 * the layout first and then registers the instance with UnitDetails and UnitOptions.
 */
using System.Collections.Generic;

namespace QUANOTO.FeatureStrings
{
    /// <summary>
    /// 16-character feature string (CB and CC units): GEN, REVISION, SIZE, VOLTAGE, A1, A2, then
    /// options F1 to F7.
    /// </summary>
    public class FeatureString16 : FeatureString
    {
        public const short StringLength = 16;

        /// <summary>
        /// Both return the one static list, so a change to it reaches every FeatureString16.
        /// </summary>
        public override List<string> GetStringListConstructor() => FSListConstructorBase;
        public static List<string> StringListConstructor => FSListConstructorBase;

        /// <summary>
        /// The default is empty input with wildcards allowed.
        /// </summary>
        public FeatureString16() : this("") { }
        public FeatureString16(string InputFeatureString) : this(InputFeatureString, true) { }
        /// <summary>
        /// Input whose cleaned length is not 16 is ignored and leaves every category empty.
        /// </summary>
        public FeatureString16(string InputFeatureString, bool AllowWildCards)
        {
            MakeNewFromLayout(FeatureStringType.FS16, InputFeatureString, AllowWildCards);
            // Runs after MakeNewFromLayout, so the helpers are given a string whose layout is
            // already built.
            UnitDetails._FS16 = this;
            UnitOptions._fs = this;
        }

        public override short RequiredStringLength => StringLength;

        /// <summary>
        /// Gen and Voltage override base members, so code holding a plain FeatureString reaches
        /// these positions too.
        /// </summary>
        public override string Gen { get => FeatureByName("GEN"); set => SetFeatureByName("GEN", value, 2); }
        public string Revision { get => FeatureByName("REVISION"); set => SetFeatureByName("REVISION", value, 1); }
        public string Size { get => FeatureByName("SIZE"); set => SetFeatureByName("SIZE", value, 3); }
        /// <summary>
        /// Size1 to Size3 each read one character of SIZE and write back all three: with Size
        /// "016", setting Size2 to "2" writes "0"+"2"+"6" = "026". On an empty SIZE, as after
        /// rejected input, Substring throws.
        /// </summary>
        public string Size1 { get => Size.Substring(0, 1); set => SetFeatureByName("SIZE", value + Size2 + Size3, 3); }
        public string Size2 { get => Size.Substring(1, 1); set => SetFeatureByName("SIZE", Size1 + value + Size3, 3); }
        public string Size3 { get => Size.Substring(2, 1); set => SetFeatureByName("SIZE", Size1 + Size2 + value, 3); }
        public override string Voltage { get => FeatureByName("VOLTAGE"); set => SetFeatureByName("VOLTAGE", value, 1); }
        public string A1 { get => FeatureByName("A1"); set => SetFeatureByName("A1", value, 1); }
        public string A2 { get => FeatureByName("A2"); set => SetFeatureByName("A2", value, 1); }
        public string F1 { get => FeatureByName("F1"); set => SetFeatureByName("F1", value, 1); }
        public string F2 { get => FeatureByName("F2"); set => SetFeatureByName("F2", value, 1); }
        public string F3 { get => FeatureByName("F3"); set => SetFeatureByName("F3", value, 1); }
        public string F4 { get => FeatureByName("F4"); set => SetFeatureByName("F4", value, 1); }
        public string F5 { get => FeatureByName("F5"); set => SetFeatureByName("F5", value, 1); }
        public string F6 { get => FeatureByName("F6"); set => SetFeatureByName("F6", value, 1); }
        public string F7 { get => FeatureByName("F7"); set => SetFeatureByName("F7", value, 1); }

        /// <summary>
        /// 2 + 1 + 3 + 1 + 2 + 7 = 16 characters.
        /// </summary>
        private static List<string> FSListConstructorBase = new List<string>()
        {
            "GEN", "-", "REVISION", "-", "SIZE", "-", "VOLTAGE", "-", "A1", "A2", ":",
            "F1", "F2", "F3", "F4", "F5", "F6", "F7"
        };
    }
}
