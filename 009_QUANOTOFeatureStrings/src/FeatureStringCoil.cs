/*
 * Builds a 45-character coil configuration string as named features from one to six characters
 * wide. Construction sets the type and builds the dictionary. Any non-empty input is then cleaned
 * with wildcards allowed and sliced in SetFS. Unlike the 19- and 45-character feature strings, it
 * checks no length first and has no setDependents step. Voltage is a plain auto-property kept
 * outside the feature dictionary, and FSListConstructorBase gives the feature names in string
 * order.
 */
using System;
using System.Collections.Generic;



namespace QUANOTO.FeatureStrings
{
    public class FeatureStringCoil : FeatureString
    {
        public const short StringLength = 45;
        /// <summary>
        /// Returns the shared static list, not a copy, so a change made by one caller reaches every
        /// instance.
        /// </summary>
        public override List<String> GetStringListConstructor()
        {
            return FSListConstructorBase;
        }
        public static List<String> StringListConstructor
        {
            get { return FSListConstructorBase; }
        }
        public FeatureStringCoil()      
        {
            MakeNewFS("");
        }
        public FeatureStringCoil(String inputFeatureString)
        {
            MakeNewFS(inputFeatureString);
        }
        /// <summary>
        /// Only null or empty input is skipped. SetFS reads up to index 44, so a cleaned string
        /// shorter than 45 characters makes Substring throw ArgumentOutOfRangeException during
        /// construction.
        /// </summary>
        private void MakeNewFS(string inputFeatureString = "")
        {
            FsType = FeatureStringType.CoilConfigurator;
            SetDictionary();
            if (!String.IsNullOrEmpty(inputFeatureString)) SetFS(FeatureString.CleanFS(inputFeatureString, true));
        }


        public override Int16 RequiredStringLength { get { return StringLength; } }

        public override String Gen
        {
            get => FeatureByName("Gen"); 
            set => SetFeatureByName("Gen", value, 2);
        }
        public String CoilType
        {
            get => FeatureByName("CoilType"); 
            set => SetFeatureByName("CoilType", value, 1);
        }
        public String CoilPattern
        {
            get => FeatureByName("CoilPattern"); 
            set => SetFeatureByName("CoilPattern", value, 1);
        }
        public String RowDeep
        {
            get => FeatureByName("RowDeep"); 
            set => SetFeatureByName("RowDeep", value, 2);
        }
        /// <summary>
        /// The count passed to SetFeatureByName in each setter equals that feature's slice length
        /// in SetFS, for example 5 for FinHeight, 6 for FinLength and 4 for Distributor.
        /// </summary>
        public String FinHeight
        {
            get => FeatureByName("FinHeight"); 
            set => SetFeatureByName("FinHeight", value, 5);
        }
        public String FinLength
        {
            get => FeatureByName("FinLength");
            set => SetFeatureByName("FinLength", value, 6);
        }
        public String FinThkMat
        {
            get => FeatureByName("FinThkMat"); 
            set => SetFeatureByName("FinThkMat", value, 1);
        }
        public String FPI
        {
            get => FeatureByName("FPI"); 
            set => SetFeatureByName("FPI", value, 2);
        }
        public String FinTreat
        {
            get => FeatureByName("FinTreat"); 
            set => SetFeatureByName("FinTreat", value, 2);
        }
        public String FinCoat
        {
            get => FeatureByName("FinCoat"); 
            set => SetFeatureByName("FinCoat", value, 1);
        }
        public String TubeWall
        {
            get => FeatureByName("TubeWall"); 
            set => SetFeatureByName("TubeWall", value, 1);
        }
        public String TubeType
        {
            get => FeatureByName("TubeType"); 
            set => SetFeatureByName("TubeType", value, 1);
        }
        public String QTY
        {
            get => FeatureByName("QTY"); 
            set => SetFeatureByName("QTY", value, 2);
        }
        public String TubeCoat
        {
            get => FeatureByName("TubeCoat"); 
            set => SetFeatureByName("TubeCoat", value, 1);
        }
        public String Gauge
        {
            get => FeatureByName("Gauge"); 
            set => SetFeatureByName("Gauge", value, 1);
        }
        public String Material
        {
            get => FeatureByName("Material"); 
            set => SetFeatureByName("Material", value, 1);
        } 
        public String CasingType
        {
            get => FeatureByName("CasingType"); 
            set => SetFeatureByName("CasingType", value, 1);
        }
        public String CustCode
        {
            get => FeatureByName("CustCode"); 
            set => SetFeatureByName("CustCode", value, 2);
        }
        public String CasingCoat
        {
            get => FeatureByName("CasingCoat"); 
            set => SetFeatureByName("CasingCoat", value, 1);
        }
        public String Arrangement
        {
            get => FeatureByName("Arrangement"); 
            set => SetFeatureByName("Arrangement", value, 2);
        }
        public String ConnType
        {
            get => FeatureByName("ConnType"); 
            set => SetFeatureByName("ConnType", value, 1);
        }
        public String ConnSize
        {
            get => FeatureByName("ConnSize"); 
            set => SetFeatureByName("ConnSize", value, 1);
        }
        public String Distributor
        {
            get => FeatureByName("Distributor"); 
            set => SetFeatureByName("Distributor", value, 4);
        }
        public String Circuitry
        {
            get => FeatureByName("Circuitry"); 
            set => SetFeatureByName("Circuitry", value, 2);
        }
        public String CoilApp
        {
            get => FeatureByName("CoilApp"); 
            set => SetFeatureByName("CoilApp", value, 1);
        }
        public String Agency
        {
            get => FeatureByName("Agency"); 
            set => SetFeatureByName("Agency", value, 1);
        }
        public String Coating
        {
            get => FeatureByName("Coating"); 
            set => SetFeatureByName("Coating", value, 1);
        }
        /// <summary>
        /// Not stored as a feature and never filled by SetFS. It holds only what a caller assigns,
        /// and null until then.
        /// </summary>
        public override String Voltage { get; set; }
        /// <summary>
        /// Gen and the pair CoilType/CoilPattern read the same first two characters, so input
        /// starting "AB" gives Gen "AB", CoilType "A" and CoilPattern "B". The rest are contiguous:
        /// RowDeep 2–3, FinHeight 4–8, FinLength 9–14, FinThkMat 15, FPI 16–17, FinTreat 18–19,
        /// FinCoat 20, TubeWall 21, TubeType 22, QTY 23–24, TubeCoat 25, Gauge 26, Material 27,
        /// CasingType 28, CustCode 29–30, CasingCoat 31, Arrangement 32–33, ConnType 34, ConnSize
        /// 35, Distributor 36–39, Circuitry 40–41, CoilApp 42, Agency 43, Coating 44.
        /// </summary>
        internal override void SetFS(String FSString)
        {
            Gen = FSString.Substring(0, 2);
            CoilType = FSString.Substring(0, 1);
            CoilPattern = FSString.Substring(1, 1);
            RowDeep = FSString.Substring(2, 2);
            FinHeight = FSString.Substring(4, 5);
            FinLength = FSString.Substring(9, 6);
            FinThkMat = FSString.Substring(15, 1);
            FPI = FSString.Substring(16, 2);
            FinTreat = FSString.Substring(18, 2);
            FinCoat = FSString.Substring(20, 1);
            TubeWall = FSString.Substring(21, 1);
            TubeType = FSString.Substring(22, 1);
            QTY = FSString.Substring(23, 2);
            TubeCoat = FSString.Substring(25, 1);
            Gauge = FSString.Substring(26, 1);
            Material = FSString.Substring(27, 1);
            CasingType = FSString.Substring(28, 1);
            CustCode = FSString.Substring(29, 2);
            CasingCoat = FSString.Substring(31, 1);
            Arrangement = FSString.Substring(32, 2);
            ConnType = FSString.Substring(34, 1);
            ConnSize = FSString.Substring(35, 1);
            Distributor = FSString.Substring(36, 4);
            Circuitry = FSString.Substring(40, 2);
            CoilApp = FSString.Substring(42, 1);
            Agency = FSString.Substring(43, 1);
            Coating = FSString.Substring(44, 1);
        }
        #region FEATURE CLASSIFCIATION LISTS
        /// <summary>
        /// Starts with COILTYPE and has no GEN entry, since Gen covers the same two characters as
        /// COILTYPE and COILPATTERN. The "-" entries sit between groups of features.
        /// </summary>
        private static List<String> FSListConstructorBase = new List<String>()
        {
            "COILTYPE", "COILPATTERN", "ROWDEEP", "-",
            "FINHEIGHT", "-", "FINLENGTH", "-", "FINTHKMAT","FPI", "FINTREAT", "FINCOAT", "-",
            "TUBEWALL", "TUBETYPE", "QTY", "TUBECOAT", "-", "GAUGE",
            "MATERIAL", "CASINGTYPE", "CUSTCODE", "CASINGCOAT", "-",
            "ARRANGEMENT", "CONNTYPE", "CONNSIZE", "-", "DISTRIBUTOR", "-", "CIRCUITRY", "COILAPP","AGENCY" , "COATING"
        };
        #endregion

    }


}
