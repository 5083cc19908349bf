/*
 * Builds a 19-character feature string as named features, read through FeatureByName and written
 * through SetFeatureByName. Each constructor runs MakeNewFS, which sets the type and builds the
 * dictionary. Only a cleaned input of exactly 19 characters is then sliced into features by SetFS,
 * and the instance is handed to UnitDetails and UnitOptions. Size1 to Size3 store nothing of their
 * own and only read or rewrite one character of Size.
 */
using System;
using System.Collections.Generic;



namespace QUANOTO.FeatureStrings
{
    [Serializable]
    public class FeatureString19 : FeatureString
    {
        public const short StringLength = 19;

        /// <summary>
        /// Returns the shared static list itself, not a copy, so a change made by one caller is
        /// seen by every instance and by StringListConstructor.
        /// </summary>
        public override List<String> GetStringListConstructor()
        {
            return FSListConstructorBase;
        }
        public static List<String> StringListConstructor
        {
            get { return FSListConstructorBase; }
        }
        //The following construction parameters are available:
        //FeatureString19(); - No FS is provided or configured.  The constructor will exist and nothing more
        //FeatureString19("");
        //FeatureString19("HDO4203DU3S6THA2X4O");
        //FeatureString19("HD04203DU3S6THA2X4O",false);
        //FeatureString19("HD*4203DU*S6THA2X4O",true);
        //As Features are set, they will throw errors if they don't conform to the rules.
        public FeatureString19()      
        {
            MakeNewFS("");
        }
        public FeatureString19(String InputFeatureString )
        {
            MakeNewFS(InputFeatureString);
        }
        public FeatureString19(String InputFeatureString, Boolean AllowWildCards)
        {
            MakeNewFS(InputFeatureString, AllowWildCards);
        }

        private void MakeNewFS(string inputFeatureString = "", Boolean AllowWildCards = false )
        {
            FsType = FeatureStringType.FS19;
            SetDictionary();
            // The length test cleans without the wildcard flag, but SetFS receives the string
            // cleaned with AllowWildCards. Input of any other length, including the empty default,
            // is skipped without error and leaves the features as SetDictionary set them.
            if (FeatureString.CleanFS(inputFeatureString).Length == RequiredStringLength) SetFS(FeatureString.CleanFS(inputFeatureString, AllowWildCards));
            setDependents();
        }
        /// <summary>
        /// Each construction assigns this instance to UnitDetails._FS19 and UnitOptions._fs.
        /// </summary>
        private void setDependents()
        {
            UnitDetails._FS19 = this;
            UnitOptions._fs = this;
        }


        public override Int16 RequiredStringLength { get { return StringLength; } }

        #region IMPLEMENTED FEATURES
        public override String Gen
        {
            get => FeatureByName("Gen"); 
            // The number passed with each name equals the characters SetFS slices for that
            // feature: 2 for Gen, 3 for Size and 1 for the rest.
            set => SetFeatureByName("Gen", value, 2);
        }
        public String Revision
        {
            get => FeatureByName("Revision"); 
            set => SetFeatureByName("Revision", value, 1);
        }
        public String Size
        {
            get => FeatureByName("Size"); 
            set => SetFeatureByName("Size", value, 3);
        }
        /// <summary>
        /// Each setter rebuilds all three characters of Size from the new value and the other two
        /// current ones. With Size "ABC", setting Size2 to "Z" writes "AZC". A Size shorter than
        /// three characters makes these getters throw from Substring.
        /// </summary>
        public String Size1
        {
            get => Size.Substring(0, 1); 
            set => SetFeatureByName("Size", value + Size2 + Size3, 3);
        }
        public String Size2
        {
            get => Size.Substring(1, 1);
            set => SetFeatureByName("Size", Size1 + value + Size3, 3);
        }
        public String Size3
        {
            get => Size.Substring(2, 1); 
            set => SetFeatureByName("Size", Size1 + Size2 + value, 3);
        }
        public override String Voltage
        {
            get => FeatureByName("Voltage"); 
            set => SetFeatureByName("Voltage", value, 1);
        }
        public String Application
        {
            get => FeatureByName("Application"); 
            set => SetFeatureByName("Application", value, 1);
        }
        public String Heat
        {
            get => FeatureByName("Heat"); 
            set => SetFeatureByName("Heat", value, 1);
        }
        public String F1
        {
            get => FeatureByName("F1"); 
            set => SetFeatureByName("F1", value, 1);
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
        public String F5
        {
            get => FeatureByName("F5"); 
            set => SetFeatureByName("F5", value, 1);
        }
        public String F6
        {
            get => FeatureByName("F6"); 
            set => SetFeatureByName("F6", value, 1);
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

        /// <summary>
        /// Fixed positions are Gen 0–1, Revision 2, Size 3–5, Voltage 6, Application 7, Heat 8, and
        /// F1 to F10 at 9 to 18. Size must be assigned before Size1 to Size3, because their setters
        /// read the other two characters back out of Size.
        /// </summary>
        internal override void SetFS(String _FS16)
        {
            Gen = _FS16.Substring(0, 2);
            Revision = _FS16.Substring(2, 1);
            Size = _FS16.Substring(3, 3);
            Size1 = _FS16.Substring(3, 1);
            Size2 = _FS16.Substring(4, 1);
            Size3 = _FS16.Substring(5, 1);
            Voltage = _FS16.Substring(6, 1);
            Application = _FS16.Substring(7, 1);
            Heat = _FS16.Substring(8, 1);
            F1 = _FS16.Substring(9, 1);
            F2 = _FS16.Substring(10, 1);
            F3 = _FS16.Substring(11, 1);
            F4 = _FS16.Substring(12, 1);
            F5 = _FS16.Substring(13, 1);
            F6 = _FS16.Substring(14, 1);
            F7 = _FS16.Substring(15, 1);
            F8 = _FS16.Substring(16, 1);
            F9 = _FS16.Substring(17, 1);
            F10 = _FS16.Substring(18, 1);

        }
        #endregion
        #region FEATURE CLASSIFCIATION LISTS
        /// <summary>
        /// Lists the upper-case names in string order, with "-" and ":" entries between groups.
        /// Size1 to Size3 are not listed because they are parts of SIZE.
        /// </summary>
        private static List<String> FSListConstructorBase = new List<String>()
        {  "GEN", "-", "REVISION", "-", 
            "SIZE", "-", 
            "VOLTAGE", "-",
            "APPLICATION", "-",
            "HEAT", ":",
            "F1","F2","F3","F4","F5","F6","F7","F8","F9","F10"
        };
        #endregion

    }


}
