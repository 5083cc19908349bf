using System;
using System.Collections.Generic;
using System.Linq;

namespace QUANOTO.FeatureStrings
{
    /// <summary>
    /// 19-Character Listing Model Feature String.
    /// </summary>
    public class ListingModelFeatureString : FeatureString
    {
        /// <inheritdoc/>
        protected override Dictionary<string, string> GetFeatureNameMappingOverrides() => new Dictionary<string, string>
        {
            //Map this feature string "Size" names to Unit Builder 63 "Cap" category names
            { "SIZE" , "CAP" },
            { "REV", "REV" }
        };
        /// <summary>
        /// The required string length.
        /// </summary>
        public const short StringLength = 19;

        /// <summary>
        /// Initializes a new instance of the <see cref="ListingModelFeatureString"/> class.
        /// </summary>
        public ListingModelFeatureString()
        {
            // With no input, the length check fails on an empty clean string, so nothing is
            // parsed.
            MakeNewFS();
        }
        #region Constructors

        /// <summary>
        /// Gives the order used for the formatted code. Its widths add up to 19: GEN 2, CAP 3, and
        /// 14 one-character fields.
        /// </summary>
        private static List<string> FSListConstructorBase = new List<string> { "GEN", "-", "CAP","-","PWR","-","CFG","-","CH1","CH2","CH3","CH4","-",
            "SA1","SA2","-","CND1","CND2","-","EFL","EX1","EX2","-","REV" };
        public static List<string> StringListConstructor { get { return FSListConstructorBase; } }
        public override List<string> GetStringListConstructor() => FSListConstructorBase;

        /// <summary>
        /// Initializes a new instance of the <see cref="ListingModelFeatureString"/> class.
        /// </summary>
        /// <param name="InputFeatureString">The input feature string.</param>
        public ListingModelFeatureString(string InputFeatureString)
        {
            MakeNewFS(InputFeatureString);
        }

        /// <summary>
        /// Constructs a feature string from a list of category-value pairs.
        /// </summary>
        /// <param name="categoryOptions">The category options.</param>
        public ListingModelFeatureString(List<KeyValuePair<string, string>> categoryOptions)
        {
            // Each pair is set by category name in list order. A duplicate key means the last
            // value wins. Keys are not checked against the layout.
            MakeNewFS();
            categoryOptions.ForEach(kv =>
            {
                SetFeatureByName(kv.Key, kv.Value);
            });
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ListingModelFeatureString"/> class.
        /// </summary>
        /// <param name="InputFeatureString">The input feature string.</param>
        /// <param name="AllowWildCards">If true, allows wildcards* as categorical features.</param>
        public ListingModelFeatureString(string InputFeatureString, bool AllowWildCards)
        {
            MakeNewFS(InputFeatureString, AllowWildCards);
        }

        /// <summary>
        /// Wildcards are off by default here. Length is checked on the string cleaned without
        /// wildcards, then the string cleaned with the given flag is parsed. Any other length
        /// leaves every feature at its default, with no error.
        /// </summary>
        private void MakeNewFS(string inputFeatureString = "", bool AllowWildCards = false)
        {
            FsType = FeatureStringType.LMFS;
            SetDictionary();
            // The length check is what keeps the fixed Substring calls in SetFS in range. Example:
            // a cleaned 18-character input is ignored entirely.
            if (FeatureString.CleanFS(inputFeatureString, false).Length == RequiredStringLength)
                SetFS(FeatureString.CleanFS(inputFeatureString, AllowWildCards));
            setDependents();
        }

        private void setDependents()
        {
        }
        #endregion Constructors

        public override short RequiredStringLength
        {
            get { return StringLength; }
        }

        /// <summary>
        /// GEN
        /// </summary>
        public override string Gen { get => FeatureByName("Gen", false); set => SetFeatureByName("Gen", value, 2); }
        /// <summary>
        /// SIZE
        /// </summary>
        public string Cap { get => FeatureByName("Cap", false); set => SetFeatureByName("Cap", value, 3); }
        /// <summary>
        /// Voltage
        /// </summary>
        public override string Voltage { get => Pwr; set => Pwr = value; }
        /// <summary>
        /// Power Supply
        /// </summary>
        public string Pwr { get => FeatureByName("Pwr", false); set => SetFeatureByName("Pwr", value, 1); }
        /// <summary>
        /// Airflow Configuration
        /// </summary>
        public string Cfg { get => FeatureByName("Cfg", false); set => SetFeatureByName("Cfg", value, 1); }
        /// <summary>
        /// Chilled Water Coil Hand
        /// </summary>
        public string CH1 { get => FeatureByName("CH1", false); set => SetFeatureByName("CH1", value, 1); }
        /// <summary>
        /// Hot Water Coil Hand
        /// </summary>
        public string CH2 { get => FeatureByName("CH2", false); set => SetFeatureByName("CH2", value, 1); }
        /// <summary>
        /// Refrigerant Coil Hand
        /// </summary>
        public string CH3{ get => FeatureByName("CH3", false); set => SetFeatureByName("CH3", value, 1); }
        /// <summary>
        /// CH4
        /// </summary>
        public string CH4 { get => FeatureByName("CH4", false); set => SetFeatureByName("CH4", value, 1); }
        /// <summary>
        /// Ducting Option
        /// </summary>
        public string SA1 { get => FeatureByName("SA1", false); set => SetFeatureByName("SA1", value, 1); }
        public string SA2 { get => FeatureByName("SA2", false); set => SetFeatureByName("SA2", value, 1); }
        /// <summary>
        /// Controls
        /// </summary>
        public string Cnd1 { get => FeatureByName("Cnd1", false); set => SetFeatureByName("Cnd1", value, 1); }
        public string Cnd2 { get => FeatureByName("Cnd2", false); set => SetFeatureByName("Cnd2", value, 1); }
        public string EFL { get => FeatureByName("EFL", false); set => SetFeatureByName("EFL", value, 1); }
        public string EX1 { get => FeatureByName("EX1", false); set => SetFeatureByName("EX1", value, 1); }
        public string EX2 { get => FeatureByName("EX2", false); set => SetFeatureByName("EX2", value, 1); }
        /// <summary>
        /// Revision
        /// </summary>
        public string Rev { get => FeatureByName("Rev", false); set => SetFeatureByName("Rev", value, 1); }

        /// <summary>
        /// SetFS assumes exactly 19 characters, because MakeNewFS checks the length before calling
        /// it. Cap takes three characters, so Pwr starts at 5.
        /// </summary>
        internal override void SetFS(string _FS63)
        {
            Gen     =_FS63.Substring(0, 2); //GEN
            Cap     =_FS63.Substring(2, 3); //CAP
            Pwr     =_FS63.Substring(5, 1); //PWR
            Cfg     =_FS63.Substring(6, 1); //CFG
            CH1     =_FS63.Substring(7, 1); //CH1
            CH2     =_FS63.Substring(8, 1); //CH2
            CH3     =_FS63.Substring(9, 1); //CH3
            CH4     =_FS63.Substring(10, 1); //CH4
            SA1     =_FS63.Substring(11, 1); //SA1
            SA2     =_FS63.Substring(12, 1); //SA2
            Cnd1    =_FS63.Substring(13, 1); //CND1
            Cnd2    =_FS63.Substring(14, 1); //CND2
            EFL     =_FS63.Substring(15, 1); //EFL
            EX1     =_FS63.Substring(16, 1); //EX1
            EX2     =_FS63.Substring(17, 1); //EX2
            Rev     =_FS63.Substring(18, 1); //REV
        }
    }
}
