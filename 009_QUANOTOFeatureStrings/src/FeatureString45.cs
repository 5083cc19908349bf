/*
 * Builds a 45-character feature string whose layout depends on Gen. For H3 or V3 units, the three
 * Size characters become separate Size, Orientation and Revision features; for SB units, the
 * InterProtection slot is named Configuration instead. isH3V3 and isSB make this choice from the
 * dictionary's GEN entry, or from the raw constructor input before that entry exists, and the
 * layout-sensitive members branch on them. The same two checks shape the name aliases in
 * GetFeatureNameMappingOverrides and the ordered names in GetStringListConstructor.
 * GetKeyForPriceBySize joins Gen and Size into a pricing key.
 */
using System;
using System.Collections.Generic;
using System.Linq;


namespace QUANOTO.FeatureStrings
{
    public class FeatureString45 : FeatureString
    {
        public const short StringLength = 45;
        /// <summary>
        /// The checks run in order, so an H3/V3 Gen wins over SB. For H3/V3, SIZE1, SIZE2 and SIZE3
        /// redirect to SIZE, ORIENTATION and REVISION, matching how the properties below split
        /// Size. For SB, INTERPROTECTION and CONFIG both resolve to CONFIGURATION. Otherwise only
        /// the UNITORIENTATION and INTPROTECTION short forms are aliased, and a new dictionary is
        /// built on each call.
        /// </summary>
        protected override Dictionary<String, String> GetFeatureNameMappingOverrides()
        {
            if (isH3V3) return new Dictionary<string, string>() { { "INTPROTECTION", "INTERPROTECTION" }, { "UNITORIENTATION", "ORIENTATION" }, { "SIZE1", "SIZE" }, { "SIZE2", "ORIENTATION" }, { "SIZE3", "REVISION" } };
            if (isSB) return new Dictionary<string, string>() { { "INTERPROTECTION", "CONFIGURATION" }, { "CONFIG", "CONFIGURATION" } };
            return new Dictionary<string, string>() { { "UNITORIENTATION", "ORIENTATION" }, { "INTPROTECTION", "INTERPROTECTION" } };
        }
        /// <summary>
        /// Works on a copy, so the static base list is never altered. For H3/V3 the list reads
        /// ..."SIZE","ORIENTATION","REVISION","-","VOLTAGE"..., while for SB the INTERPROTECTION
        /// entry is replaced in place, keeping the list length and separator positions.
        /// </summary>
        public override List<String> GetStringListConstructor()
        {
            List<String> inputList = new List<string>(FSListConstructorBase);
            if (isH3V3)
                inputList.InsertRange(inputList.IndexOf("SIZE") + 1, new string[2] { "ORIENTATION", "REVISION" });
            if (isSB)
                inputList[inputList.IndexOf("INTERPROTECTION")] = "CONFIGURATION";
            return inputList;
        }
        public override String GetKeyForPriceBySize()
        {
            // Used for unit pricing.
            // This must pull everything needed to lookup the unit size/price combo
            var size = FeatureByName("SIZE");
            // Contains searches the joined text. Gen "H3" with size "5" gives "H-5", and Gen "CB"
            // with size "12A" gives "CB-12A". Any other Gen returns SIZE unchanged.
            if ("H3;V3".Contains(Gen))
                size = $"{Gen[0]}-{size}";
            else if ("CB;CC".Contains(Gen))
                size = Gen + "-" + size;

            return size;
        }
        public static List<String> StringListConstructor
        {
            get { return FSListConstructorBase; }
        }
        /// <summary>
        /// Raw constructor input, kept so isH3V3 and isSB can read its first two characters while
        /// the dictionary has no GEN entry.
        /// </summary>
        string _inputFeatureString = "";
        /// <summary>
        /// Wildcards default to true here. A cleaned 45-character input goes to SetFS, and an input
        /// of exactly two characters such as "SB" is taken as Gen alone. Anything else leaves the
        /// features as SetDictionary set them. _inputFeatureString is stored first because the
        /// setters run during SetFS may fall back to it.
        /// </summary>
        public FeatureString45(string inputFeatureString = "", bool AllowWildCards = true)      
        {
            _inputFeatureString = inputFeatureString;
            FsType = FeatureStringType.FS45;
            SetDictionary();
            if (FeatureString.CleanFS(inputFeatureString).Length == RequiredStringLength) SetFS(FeatureString.CleanFS(inputFeatureString, AllowWildCards));
            else if (inputFeatureString.Length == 2) Gen = inputFeatureString;
            setDependents();
        }
        /// <summary>
        /// Prefers the dictionary's GEN value, then the first two characters of the raw input, and
        /// is false when that input is shorter than two characters. The test is a substring search
        /// in "H3V3".
        /// </summary>
        private bool isH3V3 => Dictionary.Contains("GEN") ? "H3V3".Contains(Dictionary["GEN"].ToString()) : (_inputFeatureString.Length >= 2 ? "H3V3".Contains(_inputFeatureString.Substring(0, 2)) : false);
        /// <summary>
        /// Uses the same fallback order as isH3V3, but with an exact comparison against "SB".
        /// </summary>
        private bool isSB => Dictionary.Contains("GEN") ? "SB" == Dictionary["GEN"].ToString() : (_inputFeatureString.Length >= 2 ? "SB" == _inputFeatureString.Substring(0, 2) : false);
        /// <summary>
        /// Each construction assigns this instance to UnitDetails._FS45 and UnitOptions._fs.
        /// </summary>
        private void setDependents()
        {
            UnitDetails._FS45 = this;
            UnitOptions._fs = this;
        }


        public override Int16 RequiredStringLength { get { return StringLength; } }

        #region IMPLEMENTED FEATURES
        public override String Gen
        {
            get => FeatureByName("Gen");
            set => SetFeatureByName("Gen", value, 2);
        }
        public String Size
        {
            get => FeatureByName("Size");
            // Outside H3/V3, Size is one three-character feature. For H3/V3 a one-character value
            // sets Size alone, and a three-character value is spread over three features, so "5AB"
            // gives Size "5", Orientation "A" and Revision "B". A value of any other length is
            // ignored without error; SetFS uses the three-character path.
            set
            {
                if (!isH3V3)
                    SetFeatureByName("Size", value, 3);
                else if (value.Length == 1)
                    SetFeatureByName("Size", value, 1);
                else if (value.Length == 3)
                {
                    SetFeatureByName("Size", value.Substring(0, 1), 1);
                    SetFeatureByName("Orientation", value.Substring(1, 1), 1);
                    SetFeatureByName("Revision", value.Substring(2, 1), 1);
                }
            }
        }
        /// <summary>
        /// Size1 to Size3 and Orientation/Revision are two views of the same three characters. For
        /// H3/V3, Size1 to Size3 forward to the separate features; otherwise Orientation and
        /// Revision forward to Size2 and Size3, which rewrite one character of Size.
        /// </summary>
        public String Size1
        {
            get => isH3V3 ? Size : Size.Substring(0, 1);
            set
            {
                if (isH3V3)
                    Size = value;
                else
                    SetFeatureByName("Size", value + Size2 + Size3, 3);
            }
        }
        public String Size2
        {
            get => isH3V3 ? Orientation : Size.Substring(1, 1);
            set
            {
                if (isH3V3)
                    Orientation = value;
                else
                    SetFeatureByName("Size", Size1 + value + Size3, 3);
            }
        }
        /// <summary>
        /// Orientation and Size2 call each other only in opposite branches, so an assignment ends
        /// in a single SetFeatureByName call rather than recursing. For H3/V3, Size2 goes through
        /// Orientation; otherwise Orientation goes through Size2.
        /// </summary>
        public String Orientation
        {
            get => isH3V3 ? FeatureByName("Orientation") : Size2;
            set
            {
                if (isH3V3)
                    SetFeatureByName("Orientation", value, 1);
                else
                    Size2 = value;
            }
        }
        public String Size3
        {
            get => isH3V3 ? Revision : Size.Substring(2, 1);
            set
            {
                if (isH3V3)
                    Revision = value;
                else
                    SetFeatureByName("Size", Size1 + Size2 + value, 3);
            }
        }
        public String Revision
        {
            get => isH3V3 ? FeatureByName("Revision") : Size3;
            set
            {
                if (isH3V3)
                    SetFeatureByName("Revision", value, 1);
                else
                    Size3 = value;
            }
        }
        public override String Voltage
        {
            get => FeatureByName("Voltage"); 
            set => SetFeatureByName("Voltage", value, 1);
        }
        /// <summary>
        /// InterProtection and Configuration share the single character at position 6. Both setters
        /// write to Configuration for SB and to Interprotection otherwise, and the getter for the
        /// name that does not apply returns ".".
        /// </summary>
        public String InterProtection
        {
            get => isSB ? "." : FeatureByName("InterProtection"); 
            set => SetFeatureByName(isSB ? "Configuration" : "Interprotection", value, 1);
        }
        public String Configuration
        {
            get => isSB ? FeatureByName("Configuration") : ".";
            set => SetFeatureByName(isSB ? "Configuration" : "Interprotection", value, 1);
        }
        public String A1
        {
            get => FeatureByName("A1"); 
            set => SetFeatureByName("A1", value, 1);
        }
        public String A2
        {
            get => FeatureByName("A2"); 
            set => SetFeatureByName("A2", value, 1);
        }
        public String A3
        {
            get => FeatureByName("A3"); 
            set => SetFeatureByName("A3", value, 1);
        }
        public String A4
        {
            get => FeatureByName("A4"); 
            set => SetFeatureByName("A4", value, 1);
        }
        public String B1
        {
            get => FeatureByName("B1"); 
            set => SetFeatureByName("B1", value, 1);
        }
        public String B2
        {
            get => FeatureByName("B2"); 
            set => SetFeatureByName("B2", value, 1);
        }
        public String B3
        {
            get => FeatureByName("B3"); 
            set => SetFeatureByName("B3", value, 1);
        }
        public String F1A
        {
            get => FeatureByName("F1A"); 
            set => SetFeatureByName("F1A", value, 1);
        }
        public String F1B
        {
            get => FeatureByName("F1B"); 
            set => SetFeatureByName("F1B", value, 1);
        }
        public String F1C
        {
            get => FeatureByName("F1C"); 
            set => SetFeatureByName("F1C", value, 1);
        }
        public String F1D
        {
            get => FeatureByName("F1D"); 
            set => SetFeatureByName("F1D", value, 1);
        }
        public String F2
        {
            get => FeatureByName("F2"); 
            set => SetFeatureByName("F2", value, 1);
        }
        public String F3
        {
            get => FeatureByName("F3"); 
            set => SetFeatureByName("F3", value, 1);
        }
        public String F4
        {
            get => FeatureByName("F4"); 
            set => SetFeatureByName("F4", value, 1);
        }
        public String F5A
        {
            get => FeatureByName("F5A"); 
            set => SetFeatureByName("F5A", value, 1);
        }
        public String F5B
        {
            get => FeatureByName("F5B"); 
            set => SetFeatureByName("F5B", value, 1);
        }
        public String F5C
        {
            get => FeatureByName("F5C"); 
            set => SetFeatureByName("F5C", value, 1);
        }
        public String F6A
        {
            get => FeatureByName("F6A"); 
            set => SetFeatureByName("F6A", value, 1);
        }
        public String F6B
        {
            get => FeatureByName("F6B"); 
            set => SetFeatureByName("F6B", value, 1);
        }
        public String F6C
        {
            get => FeatureByName("F6C"); 
            set => SetFeatureByName("F6C", value, 1);
        }
        public String F7
        {
            get => FeatureByName("F7"); 
            set => SetFeatureByName("F7", value, 1);
        }
        public String F8
        {
            get => FeatureByName("F8"); 
            set => SetFeatureByName("F8", value, 1);
        }
        public String F9
        {
            get => FeatureByName("F9"); 
            set => SetFeatureByName("F9", value, 1);
        }
        public String F10
        {
            get => FeatureByName("F10"); 
            set => SetFeatureByName("F10", value, 1);
        }
        public String F11
        {
            get => FeatureByName("F11"); 
            set => SetFeatureByName("F11", value, 1);
        }
        public String F12
        {
            get => FeatureByName("F12"); 
            set => SetFeatureByName("F12", value, 1);
        }
        public String F13
        {
            get => FeatureByName("F13"); 
            set => SetFeatureByName("F13", value, 1);
        }
        public String F14A
        {
            get => FeatureByName("F14A"); 
            set => SetFeatureByName("F14A", value, 1);
        }
        public String F14B
        {
            get => FeatureByName("F14B"); 
            set => SetFeatureByName("F14B", value, 1);
        }
        public String F15
        {
            get => FeatureByName("F15"); 
            set => SetFeatureByName("F15", value, 1);
        }
        public String F16
        {
            get => FeatureByName("F16"); 
            set => SetFeatureByName("F16", value, 1);
        }
        public String F17
        {
            get => FeatureByName("F17"); 
            set => SetFeatureByName("F17", value, 1);
        }
        public String F18
        {
            get => FeatureByName("F18"); 
            set => SetFeatureByName("F18", value, 1);
        }
        public String F19
        {
            get => FeatureByName("F19"); 
            set => SetFeatureByName("F19", value, 1);
        }
        public String F20
        {
            get => FeatureByName("F20"); 
            set => SetFeatureByName("F20", value, 1);
        }
        public String F21
        {
            get => FeatureByName("F21"); 
            set => SetFeatureByName("F21", value, 1);
        }
        public String F22
        {
            get => FeatureByName("F22"); 
            set => SetFeatureByName("F22", value, 1);
        }
        public String F23
        {
            get => FeatureByName("F23"); 
            set => SetFeatureByName("F23", value, 1);
        }
        public String Altitude
        {
            get => FeatureByName("Altitude"); 
            // Uses the SetFeatureByName overload that takes a Boolean instead of a character
            // count. Altitude has no position in SetFS or in FSListConstructorBase.
            set => SetFeatureByName("Altitude", value, false );
        }
        /// <summary>
        /// Gen is assigned before Size and InterProtection, whose setters branch on isH3V3 and
        /// isSB, so moving it later could change where those values land. Positions are Gen 0–1,
        /// Size 2–4, Voltage 5, InterProtection 6, A1–A4 7–10, B1–B3 11–13, F1A–F1D 14–17, F2–F4
        /// 18–20, F5A–F5C 21–23, F6A–F6C 24–26, F7–F13 27–33, F14A–F14B 34–35 and F15–F23 36–44.
        /// </summary>
        internal override void SetFS(String _FS45)

        {
            Gen = _FS45.Substring(0, 2);
            Size = _FS45.Substring(2, 3);
            Voltage = _FS45.Substring(5, 1);
            InterProtection = _FS45.Substring(6, 1); 
            A1 = _FS45.Substring(7, 1);
            A2 = _FS45.Substring(8, 1);
            A3 = _FS45.Substring(9, 1);
            A4 = _FS45.Substring(10, 1); 
            B1 = _FS45.Substring(11, 1);
            B2 = _FS45.Substring(12, 1); 
            B3 = _FS45.Substring(13, 1);
            F1A = _FS45.Substring(14, 1);
            F1B = _FS45.Substring(15, 1);
            F1C = _FS45.Substring(16, 1); 
            F1D = _FS45.Substring(17, 1);
            F2 = _FS45.Substring(18, 1);
            F3 = _FS45.Substring(19, 1);
            F4 = _FS45.Substring(20, 1);
            F5A = _FS45.Substring(21, 1);
            F5B = _FS45.Substring(22, 1);
            F5C = _FS45.Substring(23, 1);
            F6A = _FS45.Substring(24, 1);
            F6B = _FS45.Substring(25, 1);
            F6C = _FS45.Substring(26, 1); 
            F7 = _FS45.Substring(27, 1);
            F8 = _FS45.Substring(28, 1);
            F9 = _FS45.Substring(29, 1);
            F10 = _FS45.Substring(30, 1); 
            F11 = _FS45.Substring(31, 1);
            F12 = _FS45.Substring(32, 1);
            F13 = _FS45.Substring(33, 1);
            F14A = _FS45.Substring(34, 1);
            F14B = _FS45.Substring(35, 1);
            F15 = _FS45.Substring(36, 1); 
            F16 = _FS45.Substring(37, 1);
            F17 = _FS45.Substring(38, 1);
            F18 = _FS45.Substring(39, 1);
            F19 = _FS45.Substring(40, 1);
            F20 = _FS45.Substring(41, 1);
            F21 = _FS45.Substring(42, 1);
            F22 = _FS45.Substring(43, 1);
            F23 = _FS45.Substring(44, 1);

        }
        #endregion
        #region FEATURE CLASSIFCIATION LISTS
        /// <summary>
        /// Base layout with "-" and ":" entries between feature groups. GetStringListConstructor
        /// derives the H3/V3 and SB variants from a copy of it, while StringListConstructor returns
        /// this list itself.
        /// </summary>
        private static List<String> FSListConstructorBase = new List<String>()
        {  "GEN", "-", "SIZE", "-", "VOLTAGE", "-", "INTERPROTECTION", "-",
            "A1","A2","A3","A4","-",
            "B1","B2","B3",":",
            "F1A","F1B","F1C","F1D","-",
            "F2","F3","F4","-",
            "F5A","F5B","F5C","-",
            "F6A","F6B","F6C","-",
            "F7","F8","F9","F10","F11","F12","F13","-",
            "F14A","F14B","-",
            "F15","F16","F17","F18","F19","F20","F21","F22","F23"
        };
        #endregion

    }


}
