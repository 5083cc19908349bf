/*
 * Models a water source heat pump feature string of 33 characters, split into named fixed-width
 * fields stored through the FeatureString base class. Each constructor calls MakeNewFS. That
 * method tags the instance with its type and sets up the field dictionary. It accepts an input
 * only when its cleaned form is 33 characters long, slices it through SetFS into the properties,
 * and then links the instance to UnitDetails and UnitOptions. Every property reads and writes its
 * field by name through FeatureByName and SetFeatureByName, passing the field's width when
 * writing.
 */
using System.Collections.Generic;

namespace QUANOTO.FeatureStrings
{
    public class WSHPFeatureString : FeatureString
    {
        #region Const 

        /// <summary>
        /// 33 is the sum of the field widths: Gen takes 2, Size takes 3 and each of the remaining
        /// 28 fields takes 1, which matches the last offset of 32 used in SetFS.
        /// </summary>
        public const short StringLength = 33;
        #endregion

        #region Override

        /// <summary>
        /// The price key is the Size: the price list's columns are named by the size option (041
        /// reads them so, and 043 and 038 price by them).
        /// </summary>
        public override string GetKeyForPriceBySize()
        {
            // Size is read through FeatureByName, so the key is whatever three characters the Size
            // field last received, whether from SetFS or from one of the Size setters.
            return (this.Size);
        }

        public override List<string> GetStringListConstructor()
        {
            // This instance method and the static StringListConstructor property both return the
            // same static list object, not a copy.
            return FSListConstructorBase;
        }

        #endregion

        #region Properties
        public static List<string> StringListConstructor
        {
            get { return FSListConstructorBase; }
        }
        #endregion

        #region Constructor
        /// <summary>
        /// Creates a new blank WSHP Feature String
        /// </summary>
        public WSHPFeatureString()
        {
            MakeNewFS();
        }

        /// <summary>
        /// Creates a new WSHP Feature String from the given string.
        /// </summary>
        public WSHPFeatureString(string InputFeatureString)
        {
            // An input whose cleaned form is not 33 characters long raises no error; the instance
            // is simply left blank, as the parameterless constructor leaves it.
            MakeNewFS(InputFeatureString);
        }

        /// <summary>
        /// With AllowWildCards set, the length test still uses the string cleaned without
        /// wildcards; only the field values are taken from the clean that allows wildcards.
        /// </summary>
        public WSHPFeatureString(string InputFeatureString, bool AllowWildCards)
        {
            MakeNewFS(InputFeatureString, AllowWildCards);
        }

        /// <summary>
        /// Initializes a new instance using the constructor, either blank or from a value
        /// </summary>
        private void MakeNewFS(string inputFeatureString = "", bool AllowWildCards = false)
        {
            // The type tag and the dictionary are set before any field is written, and SetFS runs
            // only once the length test passes.
            this.FsType = FeatureStringType.WSHPFeatureString;
            SetDictionary();
            //If the string is the correct length, set the feature string
            if (FeatureString.CleanFS(inputFeatureString, false).Length == RequiredStringLength) { SetFS(FeatureString.CleanFS(inputFeatureString, AllowWildCards)); }
            // This runs whether or not the input was accepted, so UnitDetails and UnitOptions are
            // linked even on a blank instance.
            setDependents();
        }


        #endregion

        #region Methods
        private void setDependents()
        {
            // Stores this instance in the _WSHPFS field of UnitDetails and the _fs field of
            // UnitOptions, giving both a reference back to this feature string.
            this.UnitDetails._WSHPFS = this;
            this.UnitOptions._fs = this;
        }
        #endregion

        public override short RequiredStringLength
        {
            get { return StringLength; }
        }

        public override string Gen { get => FeatureByName("Gen", false); set => SetFeatureByName("Gen", value, 2); }
        public string MajorRev { get => FeatureByName("MJREV", false); set => SetFeatureByName("MJREV", value, 1); }
        public string Size { get => FeatureByName("Size", false); set => SetFeatureByName("Size", value, 3); }
        /// <summary>
        /// Size1 to Size3 read single characters of Size, so they throw ArgumentOutOfRangeException
        /// if Size holds fewer than three characters. Each setter rebuilds all three characters
        /// using the other two getters. For example, with Size "018", setting Size2 to "2" writes
        /// "0" + "2" + "8", giving "028".
        /// </summary>
        public string Size1 { get => Size.Substring(0, 1); set => SetFeatureByName("Size", value + Size2 + Size3, 3); }
        public string Size2 { get => Size.Substring(1, 1); set => SetFeatureByName("Size", Size1 + value + Size3, 3); }
        public string Size3 { get => Size.Substring(2, 1); set => SetFeatureByName("Size", Size1 + Size2 + value, 3); }
        public string Series { get => FeatureByName("Series", false); set => SetFeatureByName("Series", value, 1); }
        public string MinorRev { get => FeatureByName("MNREV", false); set => SetFeatureByName("MNREV", value, 1); }
        public override string Voltage { get => FeatureByName("Voltage", false); set => SetFeatureByName("Voltage", value, 1); }
        public string EffLevel { get => FeatureByName("EffLevel", false); set => SetFeatureByName("EffLevel", value, 1); }
        public string A1 { get => FeatureByName("A1", false); set => SetFeatureByName("A1", value, 1); }
        public string A2 { get => FeatureByName("A2", false); set => SetFeatureByName("A2", value, 1); }
        public string A3 { get => FeatureByName("A3", false); set => SetFeatureByName("A3", value, 1); }
        public string B1 { get => FeatureByName("B1", false); set => SetFeatureByName("B1", value, 1); }
        public string B2 { get => FeatureByName("B2", false); set => SetFeatureByName("B2", value, 1); }
        public string F1 { get => FeatureByName("F1", false); set => SetFeatureByName("F1", value, 1); }
        public string F2 { get => FeatureByName("F2", false); set => SetFeatureByName("F2", value, 1); }
        public string F3A { get => FeatureByName("F3A", false); set => SetFeatureByName("F3A", value, 1); }
        public string F3B { get => FeatureByName("F3B", false); set => SetFeatureByName("F3B", value, 1); }
        public string F4 { get => FeatureByName("F4", false); set => SetFeatureByName("F4", value, 1); }
        public string F5 { get => FeatureByName("F5", false); set => SetFeatureByName("F5", value, 1); }
        public string F6A { get => FeatureByName("F6A", false); set => SetFeatureByName("F6A", value, 1); }
        public string F6B { get => FeatureByName("F6B", false); set => SetFeatureByName("F6B", value, 1); }
        public string F7 { get => FeatureByName("F7", false); set => SetFeatureByName("F7", value, 1); }
        public string F8 { get => FeatureByName("F8", false); set => SetFeatureByName("F8", value, 1); }
        public string F9 { get => FeatureByName("F9", false); set => SetFeatureByName("F9", value, 1); }
        public string F10 { get => FeatureByName("F10", false); set => SetFeatureByName("F10", value, 1); }
        public string F11 { get => FeatureByName("F11", false); set => SetFeatureByName("F11", value, 1); }
        public string F12 { get => FeatureByName("F12", false); set => SetFeatureByName("F12", value, 1); }
        public string F13 { get => FeatureByName("F13", false); set => SetFeatureByName("F13", value, 1); }
        public string F14 { get => FeatureByName("F14", false); set => SetFeatureByName("F14", value, 1); }
        public string F15 { get => FeatureByName("F15", false); set => SetFeatureByName("F15", value, 1); }
        public string F16 { get => FeatureByName("F16", false); set => SetFeatureByName("F16", value, 1); }
        internal override void SetFS(string _FS33)
        {
            // Offsets follow the field widths in order: Gen at 0 to 1, MajorRev at 2, Size at 3 to
            // 5, then one character each from Series at 6 through F16 at 32. The input must have
            // at least 33 characters or Substring throws.
            Gen = _FS33.Substring(0, 2);
            MajorRev = _FS33.Substring(2, 1);
            Size = _FS33.Substring(3, 3);
            // Size1 to Size3 rewrite Size from the same three characters just stored, so Size ends
            // unchanged; for "036" at offsets 3 to 5, each step writes "036" again.
            Size1 = _FS33.Substring(3, 1);
            Size2 = _FS33.Substring(4, 1);
            Size3 = _FS33.Substring(5, 1);
            Series = _FS33.Substring(6, 1);
            MinorRev = _FS33.Substring(7, 1);
            Voltage = _FS33.Substring(8, 1);
            EffLevel = _FS33.Substring(9, 1);
            A1 = _FS33.Substring(10, 1);
            A2 = _FS33.Substring(11, 1);
            A3 = _FS33.Substring(12, 1);
            B1 = _FS33.Substring(13, 1);
            B2 = _FS33.Substring(14, 1);
            F1 = _FS33.Substring(15, 1);
            F2 = _FS33.Substring(16, 1);
            F3A = _FS33.Substring(17, 1);
            F3B = _FS33.Substring(18, 1);
            F4 = _FS33.Substring(19, 1);
            F5 = _FS33.Substring(20, 1);
            F6A = _FS33.Substring(21, 1);
            F6B = _FS33.Substring(22, 1);
            F7 = _FS33.Substring(23, 1);
            F8 = _FS33.Substring(24, 1);
            F9 = _FS33.Substring(25, 1);
            F10 = _FS33.Substring(26, 1);
            F11 = _FS33.Substring(27, 1);
            F12 = _FS33.Substring(28, 1);
            F13 = _FS33.Substring(29, 1);
            F14 = _FS33.Substring(30, 1);
            F15 = _FS33.Substring(31, 1);
            F16 = _FS33.Substring(32, 1);
        }

        #region Private Static Feature String List
        /// <summary>
        /// Lists the 30 field names in string order and in uppercase, with twelve "-" separators
        /// and one ":" between B2 and F1. It holds no widths, and Size appears once as SIZE rather
        /// than as its three parts.
        /// </summary>
        private static List<string> FSListConstructorBase = new List<string>() {
                      "GEN","MJREV","-","SIZE","-","SERIES","-","MNREV","-",
                      "VOLTAGE","-","EFFLEVEL","-","A1","A2","A3","-","B1","B2",":",
                      "F1","F2","-","F3A","F3B","-","F4","F5","-","F6A","F6B",
                      "-","F7","F8","F9","F10","F11","-",
                      "F12","F13","F14","F15","F16"
                            };
        #endregion
    }
}
