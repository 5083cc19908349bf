/*
 * Reads and writes a 43-character condensing unit feature string as named fields. Construction
 * runs MakeNewFS: it sets the type and dictionary, parses the input through SetFS only when its
 * cleaned length is 43, then links UnitDetails and UnitOptions back to this instance. Each
 * property reads or writes its segment by name through the base class's FeatureByName and
 * SetFeatureByName, passing the segment width. FeatureCodeMatrix and FeatureValueMatrix form a
 * separate lookup table that matches component values to a feature value, or lists which component
 * values remain available.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace QUANOTO.FeatureStrings
{
    public class CondensingUnitFeatureString : FeatureString
    {
        // Basic Properties
        public new const short StringLength = 43;
        /// <summary>
        /// Returns the shared static layout list itself, so any change made through it is seen by
        /// every instance.
        /// </summary>
        public override List<string> GetStringListConstructor()
        {
            return FSListConstructorBase;
        }
        public static List<string> StringListConstructor { get { return FSListConstructorBase; } }


        // Constructor
        public CondensingUnitFeatureString()
        {
            MakeNewFS("", false);
        }
        public CondensingUnitFeatureString(string InputFeatureString)
        {
            MakeNewFS(InputFeatureString, false);
        }
        public CondensingUnitFeatureString(string InputFeatureString, bool AllowWildCards)
        {
            MakeNewFS(InputFeatureString, AllowWildCards);
        }

        /// <summary>
        /// The type and dictionary are set before any field is written. If the cleaned input is not
        /// 43 characters, nothing is parsed and no exception is raised. The object is still built
        /// with its fields unset.
        /// </summary>
        private void MakeNewFS(string inputFeatureString = "", bool AllowWildCards = false)
        {
            // Set FSType
            this.FsType = FeatureStringType.CondensingUnitFS;
            SetDictionary();

            // Check FS Length then Set String
            if (FeatureString.CleanFS(inputFeatureString, false).Length == RequiredStringLength)
                this.SetFS(FeatureString.CleanFS(inputFeatureString, AllowWildCards));

            // Runs whether or not the input string was accepted, so the dependents are always
            // linked.
            setDependents();
        }

        /// <summary>
        /// Points the UnitDetails and UnitOptions helpers at this instance so they read its current
        /// fields.
        /// </summary>
        private void setDependents()
        {
            this.UnitDetails._CondUnitFS = this;
            this.UnitOptions._fs = this;
        }

        // Class properties
        public override short RequiredStringLength { get { return 43; } }
        /// <summary>
        /// Two characters at positions 0–1. The last argument to SetFeatureByName is the segment
        /// width.
        /// </summary>
        public override string Gen { get { return FeatureByName("Gen"); } set => SetFeatureByName("Gen", value, 2); }
        public string MajorRev { get { return FeatureByName("MJREV"); } set => SetFeatureByName("MJREV", value, 1); }
        /// <summary>
        /// Three characters at positions 3–5. Size1, Size2 and Size3 are one-character views of it.
        /// </summary>
        public string Size { get => FeatureByName("Size"); set => SetFeatureByName("Size", value, 3); }
        /// <summary>
        /// The setter rebuilds the whole Size from the new character and the other two. For
        /// example, with Size "036", setting Size1 to "1" writes "136". The getter throws
        /// ArgumentOutOfRangeException if Size is empty.
        /// </summary>
        public string Size1 { get => Size.Substring(0, 1); set => SetFeatureByName("Size", value + this.Size2 + this.Size3, 3); }
        public string Size2 { get => Size.Substring(1, 1); set => SetFeatureByName("Size", this.Size1 + value + this.Size3, 3); }
        public string Size3 { get => Size.Substring(2, 1); set => SetFeatureByName("Size", this.Size1 + this.Size2 + value, 3); }
        public string Series { get { return FeatureByName("Series"); } set => SetFeatureByName("Series", value, 1); }
        public string MinorRev { get { return FeatureByName("MNREV"); } set => SetFeatureByName("MNREV", value, 1); }
        public override string Voltage { get { return FeatureByName("Voltage"); } set => SetFeatureByName("Voltage", value, 1); }
        /// <summary>
        /// A1–A5 are single characters at positions 9–13.
        /// </summary>
        public string A1 { get { return FeatureByName("A1"); } set => SetFeatureByName("A1", value, 1); }
        public string A2 { get { return FeatureByName("A2"); } set => SetFeatureByName("A2", value, 1); }
        public string A3 { get { return FeatureByName("A3"); } set => SetFeatureByName("A3", value, 1); }
        public string A4 { get { return FeatureByName("A4"); } set => SetFeatureByName("A4", value, 1); }
        public string A5 { get { return FeatureByName("A5"); } set => SetFeatureByName("A5", value, 1); }
        /// <summary>
        /// F1 through F22 are single characters at positions 14–42, with 29 fields in all.
        /// </summary>
        public string F1 { get { return FeatureByName("F1"); } set => SetFeatureByName("F1", value, 1); }
        public string F2A { get { return FeatureByName("F2A"); } set => SetFeatureByName("F2A", value, 1); }
        public string F2B { get { return FeatureByName("F2B"); } set => SetFeatureByName("F2B", value, 1); }
        public string F3A { get { return FeatureByName("F3A"); } set => SetFeatureByName("F3A", value, 1); }
        public string F3B { get { return FeatureByName("F3B"); } set => SetFeatureByName("F3B", value, 1); }
        public string F4 { get { return FeatureByName("F4"); } set => SetFeatureByName("F4", value, 1); }
        public string F5 { get { return FeatureByName("F5"); } set => SetFeatureByName("F5", value, 1); }
        public string F6A { get { return FeatureByName("F6A"); } set => SetFeatureByName("F6A", value, 1); }
        public string F6B { get { return FeatureByName("F6B"); } set => SetFeatureByName("F6B", value, 1); }
        public string F6C { get { return FeatureByName("F6C"); } set => SetFeatureByName("F6C", value, 1); }
        public string F7 { get { return FeatureByName("F7"); } set => SetFeatureByName("F7", value, 1); }
        public string F8A { get { return FeatureByName("F8A"); } set => SetFeatureByName("F8A", value, 1); }
        public string F8B { get { return FeatureByName("F8B"); } set => SetFeatureByName("F8B", value, 1); }
        public string F8C { get { return FeatureByName("F8C"); } set => SetFeatureByName("F8C", value, 1); }
        public string F8D { get { return FeatureByName("F8D"); } set => SetFeatureByName("F8D", value, 1); }
        public string F9 { get { return FeatureByName("F9"); } set => SetFeatureByName("F9", value, 1); }
        public string F10 { get { return FeatureByName("F10"); } set => SetFeatureByName("F10", value, 1); }
        public string F11 { get { return FeatureByName("F11"); } set => SetFeatureByName("F11", value, 1); }
        public string F12 { get { return FeatureByName("F12"); } set => SetFeatureByName("F12", value, 1); }
        public string F13 { get { return FeatureByName("F13"); } set => SetFeatureByName("F13", value, 1); }
        public string F14 { get { return FeatureByName("F14"); } set => SetFeatureByName("F14", value, 1); }
        public string F15 { get { return FeatureByName("F15"); } set => SetFeatureByName("F15", value, 1); }
        public string F16 { get { return FeatureByName("F16"); } set => SetFeatureByName("F16", value, 1); }
        public string F17 { get { return FeatureByName("F17"); } set => SetFeatureByName("F17", value, 1); }
        public string F18 { get { return FeatureByName("F18"); } set => SetFeatureByName("F18", value, 1); }
        public string F19 { get { return FeatureByName("F19"); } set => SetFeatureByName("F19", value, 1); }
        public string F20 { get { return FeatureByName("F20"); } set => SetFeatureByName("F20", value, 1); }
        public string F21 { get { return FeatureByName("F21"); } set => SetFeatureByName("F21", value, 1); }
        public string F22 { get { return FeatureByName("F22"); } set => SetFeatureByName("F22", value, 1); }


        /// <summary>
        /// Sets Feature String
        /// </summary>
        /// <param name="FMString"></param>
        internal override void SetFS(string FMString)
        {
            // Uses fixed offsets ending at index 42, so the input must be at least 43 characters
            // or Substring throws. MakeNewFS checks the cleaned length before calling. Size is
            // written whole rather than through Size1–Size3.
            this.Gen = FMString.Substring(0, 2);
            this.MajorRev = FMString.Substring(2, 1);
            this.Size = FMString.Substring(3, 3);
            this.Series = FMString.Substring(6, 1);
            this.MinorRev = FMString.Substring(7, 1);
            this.Voltage = FMString.Substring(8, 1);
            this.A1 = FMString.Substring(9, 1);
            this.A2 = FMString.Substring(10, 1);
            this.A3 = FMString.Substring(11, 1);
            this.A4 = FMString.Substring(12, 1);
            this.A5 = FMString.Substring(13, 1);
            this.F1 = FMString.Substring(14, 1);
            this.F2A = FMString.Substring(15, 1);
            this.F2B = FMString.Substring(16, 1);
            this.F3A = FMString.Substring(17, 1);
            this.F3B = FMString.Substring(18, 1);
            this.F4 = FMString.Substring(19, 1);
            this.F5 = FMString.Substring(20, 1);
            this.F6A = FMString.Substring(21, 1);
            this.F6B = FMString.Substring(22, 1);
            this.F6C = FMString.Substring(23, 1);
            this.F7 = FMString.Substring(24, 1);
            this.F8A = FMString.Substring(25, 1);
            this.F8B = FMString.Substring(26, 1);
            this.F8C = FMString.Substring(27, 1);
            this.F8D = FMString.Substring(28, 1);
            this.F9 = FMString.Substring(29, 1);
            this.F10 = FMString.Substring(30, 1);
            this.F11 = FMString.Substring(31, 1);
            this.F12 = FMString.Substring(32, 1);
            this.F13 = FMString.Substring(33, 1);
            this.F14 = FMString.Substring(34, 1);
            this.F15 = FMString.Substring(35, 1);
            this.F16 = FMString.Substring(36, 1);
            this.F17 = FMString.Substring(37, 1);
            this.F18 = FMString.Substring(38, 1);
            this.F19 = FMString.Substring(39, 1);
            this.F20 = FMString.Substring(40, 1);
            this.F21 = FMString.Substring(41, 1);
            this.F22 = FMString.Substring(42, 1);



        }






        /// <summary>
        /// Display tokens in string order, with "-" and ":" as separators between groups. GEN and
        /// MJREV run together, and a ":" separates A5 from F1. GetStringListConstructor and
        /// StringListConstructor both return this list.
        /// </summary>
        private static List<string> FSListConstructorBase = new List<string>()
      {
        "GEN",
        "MJREV",
        "-",
        "SIZE",
        "-",
        "SERIES",
        "-",
        "MNREV",
        "-",
        "VOLTAGE",
        "-",
        "A1",
        "A2",
        "A3",
        "A4",
        "A5",
        ":",
        "F1",
        "-",
        "F2A",
        "F2B",
        "-",
        "F3A",
        "F3B",
        "-",
        "F4",
        "F5",
        "-",
        "F6A",
        "F6B",
        "F6C",
        "-",
        "F7",
        "-",
        "F8A",
        "F8B",
        "F8C",
        "F8D",
        "-",
        "F9",
        "F10",
        "F11",
        "F12",
        "F13",
        "F14",
        "F15",
        "-",
        "F16",
        "F17",
        "F18",
        "F19",
        "F20",
        "F21",
        "F22" };
    }
    /// <summary>
    /// A table of rows, each row mapping component names to values for one feature value of
    /// FeatureCode.
    /// </summary>
    public class FeatureCodeMatrix
    {
        public string FeatureCode { get; set; }
        public List<FeatureValueMatrix> FeatureValues { get; set; } = new List<FeatureValueMatrix>();
        /// <summary>
        /// Narrows the rows one requested key at a time, keeping only rows whose component equals
        /// the requested value. It returns a row's FeatureValue only when exactly one row survives.
        /// For example, with rows {X:1→"A"} and {X:2→"B"}, asking {X:2} gives "B". Each surviving
        /// row must contain every requested key, or the indexer throws KeyNotFoundException.
        /// </summary>
        public string GetFeatureValueFromComponents(Dictionary<string, string> components)
        {
            List<FeatureValueMatrix> Match = new List<FeatureValueMatrix>();
            // Collects the rows that survive the current key, then replaces Match and is cleared
            // before the next key.
            List<FeatureValueMatrix> MatchHelper = new List<FeatureValueMatrix>();

            Match.AddRange(FeatureValues);

            // Returned when no row or more than one row matches, including when components is
            // empty and the table has several rows.
            string FeatureValue = "0";

            foreach (string componentKey in components.Keys)
            {
                for (int o = 0; o < Match.Count; o++)
                {
                    if (Match[o].Components[componentKey] == components[componentKey])
                    {
                        MatchHelper.Add(Match[o]);
                    }
                }
                Match.Clear();
                Match.AddRange(MatchHelper);
                MatchHelper.Clear();
            }

            if (Match.Count == 1) FeatureValue = Match[0].FeatureValue;

            return FeatureValue;
        }
        /// <summary>
        /// For each component key, lists the distinct values still possible. Filters apply in
        /// dictionary order. For example, with rows (A=1,B=x), (A=1,B=y) and (A=2,B=z), the filter
        /// A=1 gives A:[1,2] and B:[x,y]. FeatureValues must be non-empty, because the first row's
        /// keys define the result.
        /// </summary>
        public Dictionary<string, List<string>> GetMatrixComponents(Dictionary<string, string>? filters = null)
        {
            filters = filters ?? new Dictionary<string, string>();
            Dictionary<string, List<string>> matrix = new Dictionary<string, List<string>>();
            foreach (string matrixKey in FeatureValues[0].Components.Keys)
            {
                matrix.Add(matrixKey, new List<string>());
            }

            // Holds the keys not yet filtered. Filtered keys are removed so their lists are not
            // overwritten below.
            var matrixResultsKeys = matrix.Keys.ToList();
            var currentList = FeatureValues.ToList();

            foreach (string filterKey in filters.Keys)
            {
                // Taken before the filter on the next line narrows the rows, so it lists every
                // alternative left by the earlier filters and not only the chosen value.
                matrix[filterKey] = currentList.Select(fv => fv.Components[filterKey]).Distinct().ToList();
                currentList = currentList.Where(fv => fv.Components[filterKey] == filters[filterKey]).ToList();
                matrixResultsKeys.Remove(filterKey);
            }

            // Unfiltered keys list values only from rows that pass every filter.
            foreach (string resultKey in matrixResultsKeys)
            {
                matrix[resultKey] = currentList.Select(fv => fv.Components[resultKey]).Distinct().ToList();
            }
            
            return matrix;
        }
    }
    public class FeatureValueMatrix
    {
        public string FeatureValue { get; set; }
        public Dictionary<string, string> Components { get; set; } = new Dictionary<string, string>();
    }
}
