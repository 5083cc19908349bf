/*
 * Parses a 21-character M3 module string into seventeen named features: F1 and F2 are three
 * characters wide and the rest are one. The features are stored and read back through the base
 * class's FeatureByName and SetFeatureByName. Construction sets the type, builds the dictionary,
 * then cleans and slices any non-empty input, and the first two letters of F1 pick the module
 * kind. FeatureStringM3ModuleList gathers modules and joins their rendered strings.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace QUANOTO.FeatureStrings
{
    /// <summary>
    /// Represents an M3 Module feature string (21-character).
    /// </summary>
    public class FeatureStringM3Module : FeatureString
    {
        public FeatureStringM3Module()
        {
            MakeNewFS();
        }

        public FeatureStringM3Module(string InputFeatureString)
        {
            MakeNewFS(InputFeatureString);
        }

        public FeatureStringM3Module(string InputFeatureString, bool AllowWildCards)
        {
            MakeNewFS(InputFeatureString, AllowWildCards);
        }

        /// <summary>
        /// FsType and SetDictionary come first, ahead of any feature setter that SetFS calls. A
        /// null or empty input skips parsing, so the features stay as SetDictionary left them.
        /// AllowWildCards defaults to true, so the one-argument constructor accepts wildcards.
        /// </summary>
        private void MakeNewFS(string InputFeatureString = "", bool AllowWildCards = true)
        {
            FsType = FeatureStringType.FSM3Module;
            SetDictionary();
            if (!string.IsNullOrEmpty(InputFeatureString))
                SetFS(FeatureString.CleanFS(InputFeatureString, AllowWildCards));
            setDependents();
        }

        /// <summary>
        /// An M3 module keeps no unit-detail or option objects, so both references are cleared
        /// rather than pointed back at this instance.
        /// </summary>
        private void setDependents()
        {
            this.UnitDetails = null;
            this.UnitOptions = null;
        }

        public const short StringLength = 21;

        public override short RequiredStringLength
        {
            get { return StringLength; }
        }

        /// <summary>
        /// Takes the first two characters of F1 in upper case, so 'sfa' and 'SFA' both give
        /// SupplyFanModule, and any unlisted prefix gives Not_Set. F1 must hold at least two
        /// characters or Substring throws.
        /// </summary>
        public M3ModuleType GetModuleType()
        {
            return F1.ToUpper().Substring(0, 2) switch
            {
                "SF" => M3ModuleType.SupplyFanModule,
                "CL" => M3ModuleType.CoolingCoilModule,
                "HC" => M3ModuleType.HeatingCoilModule,
                "BM" => M3ModuleType.BlankModule,
                "FM" => M3ModuleType.FilterModule,
                "MB" => M3ModuleType.MixingBoxModule,
                "DP" => M3ModuleType.DischargeModule,
                "CM" => M3ModuleType.ControlPanelModule,
                "RF" => M3ModuleType.ReturnFanModule,
                "EF" => M3ModuleType.ExhaustFanModule,
                "HR" => M3ModuleType.HeatWheelModule,
                _ => M3ModuleType.Not_Set,
            };
        }

        #region Accessors

        /// <summary>
        /// Gen is another name for F1. This string has no voltage field, so Voltage always reads
        /// empty and discards writes.
        /// </summary>
        public override string Gen { get => F1; set => F1 = value; }
        public override string Voltage { get => ""; set { } }
        /// <summary>
        /// The last setter argument equals the width SetFS slices for that field: three for F1 and
        /// F2, one for every other feature.
        /// </summary>
        public string F1 { get => FeatureByName("F1", false); set => SetFeatureByName("F1", value, 3); }
        public string F2 { get => FeatureByName("F2", false); set => SetFeatureByName("F2", value, 3); }
        public string F3 { get => FeatureByName("F3", false); set => SetFeatureByName("F3", value, 1); }
        public string F4A { get => FeatureByName("F4A", false); set => SetFeatureByName("F4A", value, 1); }
        public string F4B { get => FeatureByName("F4B", false); set => SetFeatureByName("F4B", value, 1); }
        public string F5A { get => FeatureByName("F5A", false); set => SetFeatureByName("F5A", value, 1); }
        public string F5B { get => FeatureByName("F5B", false); set => SetFeatureByName("F5B", value, 1); }
        public string F5C { get => FeatureByName("F5C", false); set => SetFeatureByName("F5C", value, 1); }
        public string F5D { get => FeatureByName("F5D", false); set => SetFeatureByName("F5D", value, 1); }
        public string F5E { get => FeatureByName("F5E", false); set => SetFeatureByName("F5E", value, 1); }
        public string F6A { get => FeatureByName("F6A", false); set => SetFeatureByName("F6A", value, 1); }
        public string F6B { get => FeatureByName("F6B", false); set => SetFeatureByName("F6B", value, 1); }
        public string F6C { get => FeatureByName("F6C", false); set => SetFeatureByName("F6C", value, 1); }
        public string F6D { get => FeatureByName("F6D", false); set => SetFeatureByName("F6D", value, 1); }
        public string F6E { get => FeatureByName("F6E", false); set => SetFeatureByName("F6E", value, 1); }
        public string F7 { get => FeatureByName("F7", false); set => SetFeatureByName("F7", value, 1); }
        public string F8 { get => FeatureByName("F8", false); set => SetFeatureByName("F8", value, 1); }

        #endregion

        #region SetFS

        /// <summary>
        /// Input shorter than 21 characters is ignored without error and leaves the features
        /// unchanged, and longer input is read only up to offset 20. Fields are fixed-width: F1 at
        /// 0–2, F2 at 3–5, then one character each from F3 at offset 6 through F8 at offset 20.
        /// </summary>
        internal override void SetFS(string _FSM3MOD)
        {
            if (_FSM3MOD.Length < StringLength)
            {
                return;
            }
            F1 = _FSM3MOD.Substring(0, 3);
            F2 = _FSM3MOD.Substring(3, 3);
            F3 = _FSM3MOD.Substring(6, 1);
            F4A = _FSM3MOD.Substring(7, 1);
            F4B = _FSM3MOD.Substring(8, 1);
            F5A = _FSM3MOD.Substring(9, 1);
            F5B = _FSM3MOD.Substring(10, 1);
            F5C = _FSM3MOD.Substring(11, 1);
            F5D = _FSM3MOD.Substring(12, 1);
            F5E = _FSM3MOD.Substring(13, 1);
            F6A = _FSM3MOD.Substring(14, 1);
            F6B = _FSM3MOD.Substring(15, 1);
            F6C = _FSM3MOD.Substring(16, 1);
            F6D = _FSM3MOD.Substring(17, 1);
            F6E = _FSM3MOD.Substring(18, 1);
            F7 = _FSM3MOD.Substring(19, 1);
            F8 = _FSM3MOD.Substring(20, 1);
        }

        #endregion

        /// <summary>
        /// Feature names and literal '-' separators, in the same order SetFS reads the fields. Both
        /// accessors hand out this one static list, so a change to it is seen by every instance.
        /// </summary>
        private static List<string> FSListConstructorBase = new List<string>() { "F1", "-", "F2", "-", "F3", "-", "F4A", "F4B", "-", "F5A", "F5B", "F5C", "F5D", "F5E", "-", "F6A", "F6B", "F6C", "F6D", "F6E", "-", "F7", "-", "F8" };
        public static List<string> StringListConstructor
        {
            get { return FSListConstructorBase; }
        }
        public override List<string> GetStringListConstructor() => FSListConstructorBase;
    }
    /// <summary>
    /// List of FeatureStringM3Module.
    /// </summary>
    public class FeatureStringM3ModuleList : List<FeatureStringM3Module>
    {
        /// <summary>
        /// Adds an M3 module to the list by the string representation of its feature string.
        /// </summary>
        /// <param name="M3ModuleFS">The feaure string.</param>
        public void Add(string M3ModuleFS)
        {
            // Goes through the one-argument constructor, so wildcards are allowed in the parsed
            // string.
            this.Add(new FeatureStringM3Module(M3ModuleFS));
        }

        public string FullFeatureString
        {
            // Modules are joined with '~' in list order, so two modules give 'first~second', and
            // an empty list gives an empty string.
            get { return string.Join("~", this.Select(m2mod => m2mod.FullFeatureString).ToList()); }
        }

        public string MainframeFeatureString
        {
            get { return string.Join("~", this.Select(m2mod => m2mod.MainframeFeatureString).ToList()); }
        }

        public string BareFeatureString
        {
            // Unlike the other two joins, bare strings are concatenated with no separator between
            // modules.
            get { return string.Join("", this.Select(m2mod => m2mod.BareFeatureString).ToList()); }
        }
    }
}
