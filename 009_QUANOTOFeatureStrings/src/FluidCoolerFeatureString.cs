/*
 * Parses a 44-character fluid cooler string into named fields: Gen and Size take two characters
 * and every other field takes one. Values are stored and read through the base class's
 * FeatureByName and SetFeatureByName. Construction sets the type, builds the dictionary, cleans
 * and slices any non-empty input, then points the UnitDetails and UnitOptions objects back at this
 * instance. Size can also be read or written one character at a time through Size1 and Size2,
 * which rebuild the whole two-character value. A static token list gives the field order, with '-'
 * and ':' separators between groups.
 */
using System.Collections.Generic;

namespace QUANOTO.FeatureStrings
{
    /// <summary>
    /// Represents a Fluid Cooler feature sting (44-character)
    /// </summary>
    public class FluidCoolerFeatureString : FeatureString
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="FluidCoolerFeatureString"/> class.
        /// </summary>
        public FluidCoolerFeatureString()
        {
            // With no input, MakeNewFS only sets the type, builds the dictionary and links the
            // dependents.
            MakeNewFS();
        }

        #region Constructors

        /// <summary>
        /// Tokens follow the offset order of SetFS. SIZE is a single token covering both size
        /// characters, ':' separates A2 from F1, and '-' marks the other group boundaries.
        /// </summary>
        private static List<string> FSListConstructorBase = new List<string>() { "GEN","MJREV","-","SIZE","-","SERIES","-","MNREV","-","VOLTAGE","-","A1","A2",":","F1",
            "F2","F3","-","F4A","F4B","F4C","F4D","-","F5A","F5B","F5C","F5D","-","F6A","F6B","F6C",
            "-","F7A","F7B","F7C","F7D","-","F8","F9","F10","F11","F12","F13","-","F14","F15","-","F16","F17","F18","F19","F20","F21","F22","F23" };
        /// <summary>
        /// Returns the shared static list itself, so any change to it is seen by every instance and
        /// by GetStringListConstructor.
        /// </summary>
        public static List<string> StringListConstructor { get { return FSListConstructorBase; } }
        public override List<string> GetStringListConstructor() => FSListConstructorBase;
        public FluidCoolerFeatureString(string InputFeatureString)
        {
            MakeNewFS(InputFeatureString);
        }

        public FluidCoolerFeatureString(string InputFeatureString, bool AllowWildCards)
        {
            // AllowWildCards is passed through to CleanFS, while the other constructors use the
            // default of true.
            MakeNewFS(InputFeatureString, AllowWildCards);
        }

        /// <summary>
        /// A null or empty input skips slicing and leaves the fields as SetDictionary set them.
        /// setDependents still runs in that case, so a default-constructed instance is linked to
        /// its dependents too. SetFS receives the cleaned string, not the raw input.
        /// </summary>
        private void MakeNewFS(string InputFeatureString = "", bool AllowWildCards = true)
        {
            // The type is recorded before SetDictionary, and both come before SetFS writes any
            // field.
            FsType = FeatureStringType.FluidCoolerFeatureString;
            SetDictionary();            
            if (!string.IsNullOrEmpty(InputFeatureString))
                SetFS(FeatureString.CleanFS(InputFeatureString, AllowWildCards));
            setDependents();
        }

        /// <summary>
        /// Stores this instance in UnitDetails and UnitOptions so both work from the same feature
        /// string. Both objects must already be non-null here, because this class never assigns
        /// them.
        /// </summary>
        private void setDependents()
        {
            this.UnitDetails._FluidCoolerFeatureString = this;
            this.UnitOptions._fs = this;
        }
        #endregion Constructors

        public const short StringLength = 44;

        /// <summary>
        /// Equals the last offset SetFS reads, 43, plus one.
        /// </summary>
        public override short RequiredStringLength
        {
            get { return StringLength; }
        }

        /// <summary>
        /// GEN
        /// </summary>
        public override string Gen { get => FeatureByName("Gen", false); set => SetFeatureByName("Gen", value, 2); }
        /// <summary>
        /// Single character at offset 2, between Gen and Size.
        /// </summary>
        public string MajorRev { get => FeatureByName("MJREV", false); set => SetFeatureByName("MJREV", value, 1); }
        /// <summary>
        /// Size
        /// </summary>
        public string Size { get => FeatureByName("Size", false); set => SetFeatureByName("Size", value, 2); }
        /// <summary>
        /// Size1 reads the first character of Size, and writing it rebuilds Size from the new value
        /// plus the current Size2. For example, Size '12' with Size1 = '3' becomes '32'. Reading
        /// either half needs Size to be long enough for that index, or Substring throws.
        /// </summary>
        public string Size1 { get => Size.Substring(0, 1); set => SetFeatureByName("Size", value + Size2, 2); }
        /// <summary>
        /// Mirror of Size1: it keeps the current first character and replaces the second, so Size
        /// '12' with Size2 = '7' becomes '17'.
        /// </summary>
        public string Size2 { get => Size.Substring(1, 1); set => SetFeatureByName("Size", Size1 + value, 2); }
        /// <summary>
        /// Series
        /// </summary>
        public string Series { get => FeatureByName("Series", false); set => SetFeatureByName("Series", value, 1); }
        public string MinorRev { get => FeatureByName("MNREV", false); set => SetFeatureByName("MNREV", value, 1); }
        /// <summary>
        /// Voltage
        /// </summary>
        public override string Voltage { get => FeatureByName("Voltage", false); set => SetFeatureByName("Voltage", value, 1); }
        /// <summary>
        /// A1/A2
        /// </summary>
        public string A1 { get => FeatureByName("A1", false); set => SetFeatureByName("A1", value, 1); }
        public string A2 { get => FeatureByName("A2", false); set => SetFeatureByName("A2", value, 1); }
        /// <summary>
        /// F1-F23
        /// </summary>
        public string F1 { get => FeatureByName("F1", false); set => SetFeatureByName("F1", value, 1); }
        public string F2 { get => FeatureByName("F2", false); set => SetFeatureByName("F2", value, 1); }
        public string F3 { get => FeatureByName("F3", false); set => SetFeatureByName("F3", value, 1); }
        public string F4A { get => FeatureByName("F4A", false); set => SetFeatureByName("F4A", value, 1); }
        public string F4B { get => FeatureByName("F4B", false); set => SetFeatureByName("F4B", value, 1); }
        public string F4C { get => FeatureByName("F4C", false); set => SetFeatureByName("F4C", value, 1); }
        public string F4D { get => FeatureByName("F4D", false); set => SetFeatureByName("F4D", value, 1); }
        public string F5A { get => FeatureByName("F5A", false); set => SetFeatureByName("F5A", value, 1); }
        public string F5B { get => FeatureByName("F5B", false); set => SetFeatureByName("F5B", value, 1); }
        public string F5C { get => FeatureByName("F5C", false); set => SetFeatureByName("F5C", value, 1); }
        public string F5D { get => FeatureByName("F5D", false); set => SetFeatureByName("F5D", value, 1); }
        public string F6A { get => FeatureByName("F6A", false); set => SetFeatureByName("F6A", value, 1); }
        public string F6B { get => FeatureByName("F6B", false); set => SetFeatureByName("F6B", value, 1); }
        public string F6C { get => FeatureByName("F6C", false); set => SetFeatureByName("F6C", value, 1); }
        public string F7A { get => FeatureByName("F7A", false); set => SetFeatureByName("F7A", value, 1); }
        public string F7B { get => FeatureByName("F7B", false); set => SetFeatureByName("F7B", value, 1); }
        public string F7C { get => FeatureByName("F7C", false); set => SetFeatureByName("F7C", value, 1); }
        public string F7D { get => FeatureByName("F7D", false); set => SetFeatureByName("F7D", value, 1); }
        public string F8 { get => FeatureByName("F8", false); set => SetFeatureByName("F8", value, 1); }
        public string F9 { get => FeatureByName("F9", false); set => SetFeatureByName("F9", value, 1); }
        public string F10 { get => FeatureByName("F10", false); set => SetFeatureByName("F10", value, 1); }
        public string F11 { get => FeatureByName("F11", false); set => SetFeatureByName("F11", value, 1); }
        public string F12 { get => FeatureByName("F12", false); set => SetFeatureByName("F12", value, 1); }
        public string F13 { get => FeatureByName("F13", false); set => SetFeatureByName("F13", value, 1); }
        public string F14 { get => FeatureByName("F14", false); set => SetFeatureByName("F14", value, 1); }
        public string F15 { get => FeatureByName("F15", false); set => SetFeatureByName("F15", value, 1); }
        public string F16 { get => FeatureByName("F16", false); set => SetFeatureByName("F16", value, 1); }
        public string F17 { get => FeatureByName("F17", false); set => SetFeatureByName("F17", value, 1); }
        public string F18 { get => FeatureByName("F18", false); set => SetFeatureByName("F18", value, 1); }
        public string F19 { get => FeatureByName("F19", false); set => SetFeatureByName("F19", value, 1); }
        public string F20 { get => FeatureByName("F20", false); set => SetFeatureByName("F20", value, 1); }
        public string F21 { get => FeatureByName("F21", false); set => SetFeatureByName("F21", value, 1); }
        public string F22 { get => FeatureByName("F22", false); set => SetFeatureByName("F22", value, 1); }
        public string F23 { get => FeatureByName("F23", false); set => SetFeatureByName("F23", value, 1); }

        /// <summary>
        /// There is no length check here, so the string must hold at least 44 characters or
        /// Substring throws ArgumentOutOfRangeException, and extra characters are ignored. Offsets
        /// are Gen 0–1, MajorRev 2, Size 3–4, Series 5, MinorRev 6, Voltage 7, A1 8, A2 9, then F1
        /// through F23 at 10 to 43.
        /// </summary>
        internal override void SetFS(string _FCFS)
        {
            Gen         = _FCFS.Substring(0, 2);
            MajorRev    = _FCFS.Substring(2, 1);
            Size        = _FCFS.Substring(3, 2);
            // Size1 and Size2 rewrite the same two characters that Size just set. Each setter
            // reads the other half from that new Size, so the result still equals the slice at
            // offsets 3–4.
            Size1       = _FCFS.Substring(3, 1);
            Size2       = _FCFS.Substring(4, 1);
            Series      = _FCFS.Substring(5, 1);
            MinorRev    = _FCFS.Substring(6, 1);
            Voltage     = _FCFS.Substring(7, 1);
            A1          = _FCFS.Substring(8, 1);
            A2          = _FCFS.Substring(9, 1);
            F1          = _FCFS.Substring(10, 1);
            F2          = _FCFS.Substring(11, 1);
            F3          = _FCFS.Substring(12, 1);
            F4A         = _FCFS.Substring(13, 1);
            F4B         = _FCFS.Substring(14, 1);
            F4C         = _FCFS.Substring(15, 1);
            F4D         = _FCFS.Substring(16, 1);
            F5A         = _FCFS.Substring(17, 1);
            F5B         = _FCFS.Substring(18, 1);
            F5C         = _FCFS.Substring(19, 1);
            F5D         = _FCFS.Substring(20, 1);
            F6A         = _FCFS.Substring(21, 1);
            F6B         = _FCFS.Substring(22, 1);
            F6C         = _FCFS.Substring(23, 1);
            F7A         = _FCFS.Substring(24, 1);
            F7B         = _FCFS.Substring(25, 1);
            F7C         = _FCFS.Substring(26, 1);
            F7D         = _FCFS.Substring(27, 1);
            F8          = _FCFS.Substring(28, 1);
            F9          = _FCFS.Substring(29, 1);
            F10         = _FCFS.Substring(30, 1);
            F11         = _FCFS.Substring(31, 1);
            F12         = _FCFS.Substring(32, 1);
            F13         = _FCFS.Substring(33, 1);
            F14         = _FCFS.Substring(34, 1);
            F15         = _FCFS.Substring(35, 1);
            F16         = _FCFS.Substring(36, 1);
            F17         = _FCFS.Substring(37, 1);
            F18         = _FCFS.Substring(38, 1);
            F19         = _FCFS.Substring(39, 1);
            F20         = _FCFS.Substring(40, 1);
            F21         = _FCFS.Substring(41, 1);
            F22         = _FCFS.Substring(42, 1);
            F23         = _FCFS.Substring(43, 1);
        }        
    }
}
