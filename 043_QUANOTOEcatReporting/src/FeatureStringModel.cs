/*
 * Parses a feature string and lays it out as ordered (category id, option) pairs for a report.
 * Tokens before "A1" become uncategorized text, while "A1" and the tokens after it carry their
 * category id, and separators stay in place as uncategorized entries. FeatureLetters then splits
 * every uncategorized entry into single characters.
 */
using QUANOTO.FeatureStrings;
using System.Linq;
using System.Collections.Generic;

namespace QUANOTO.Ecat.Reporting
{
    public class FeatureStringModel
    {
        public const string ReportName = "FeatureString";
        public const string DefaultFeatureString = "RNA-016-C-A-3-TEST0-TEST0:00-TEST0-KAA-TEST0-TEST0-DC-0000-00-00-0-000-00-DA0A-00-000-A00000-E0000B-000000B";
        public string FeatureStringText { get; set; } = string.Empty;
        public FeatureString? FeatureString { get; set; }
        public bool IsFeatureString => FeatureString != null;
        public bool IsOrderForm { get; set; }
        public List<(string CategoryId, string Option)> Features { get; set; } = new();
        public List<(string CategoryId, string Option)> FeatureLetters { get; set; } = new();

        public FeatureStringModel(string fstring = DefaultFeatureString)
        {
            FeatureStringText = fstring;
            // A blank input leaves FeatureString null and both lists empty, and keeps the raw
            // text.
            if (!string.IsNullOrWhiteSpace(fstring))
            {
                FeatureString = FeatureString.CreateInstance(fstring);
            }

            if (FeatureString is not null)
            {
                // The parsed object's full text replaces the input text.
                FeatureStringText = FeatureString.FullFeatureString;
                List<string> indexes = [.. from s in FeatureString.GetStringListConstructor()
                                            select s];
                bool foundF = false;
                string seps = ":-";
                Features = [];
                foreach (string index in indexes)
                {
                    // The flag flips once at "A1" and stays set, so "A1" itself and every later
                    // token are categorized.
                    if (foundF == false && index == "A1")
                        foundF = true;
                    // A ":" or "-" token matches here and is kept as its own text.
                    if (seps.Contains(index))
                    {
                        Features.Add((string.Empty, index));
                        continue;
                    }
                    string value = FeatureString.FeatureByName(index);
                    if (foundF == true)
                    {
                        // A leading F is dropped from the id, so the token "F12" is stored as
                        // category "12".
                        Features.Add((index.StartsWith('F') ? index[1..] : index, value));
                    }
                    else
                    {
                        Features.Add((string.Empty, value));
                    }
                }

                // Capacity uses the text length because uncategorized entries expand to one entry
                // per character; for example, value "ABC" yields "A", "B" and "C".
                FeatureLetters = new(FeatureStringText.Length);
                foreach ((string cid, string opt) in Features)
                {
                    if (cid == string.Empty)
                    {
                        foreach (char c in opt)
                        {
                            FeatureLetters.Add((string.Empty, $"{c}"));
                        }
                    }
                    else
                    {
                        FeatureLetters.Add((cid, opt));
                    }
                }
            }
        }
    }
}
