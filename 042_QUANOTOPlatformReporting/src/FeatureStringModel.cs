/*
 * Parses a feature string and flattens it into two lists for report layout. Features pairs a
 * section label with each value. FeatureLetters then splits unlabeled values into single
 * characters and keeps labeled ones whole. With no usable string, both lists stay empty.
 */
using QUANOTO.FeatureStrings;
using QUANOTO.Platform.Domain.Enum;
using QUANOTO.Platform.Domain.Objects;
using QUANOTO.Platform.Services;
using System;
using System.Collections.Generic;
using System.Linq;

namespace QUANOTO.Platform.Reporting;

public class FeatureStringModel
{
    public const string ReportName = "FeatureString";
    public const string DefaultFeatureString = "RNA-016-C-A-3-TEST0-TEST0:00-TEST0-KAA-TEST0-TEST0-DC-0000-00-00-0-000-00-DA0A-00-000-A00000-E0000B-000000B";

    public string FeatureStringText { get; set; } = string.Empty;
    public FeatureString FeatureString { get; set; }
    public bool IsFeatureString { get { return FeatureString != null; } }
    public bool IsOrderForm { get; set; }
    public List<(string, string)> Features { get; set; } = new List<(string item1, string item2)>();
    public List<(string, string)> FeatureLetters { get; set; } = new List<(string item1, string item2)>();

    /// <summary>
    /// Empty or whitespace input skips parsing. FeatureString then stays null, IsFeatureString is
    /// false, and FeatureStringText keeps the input as given.
    /// </summary>
    public FeatureStringModel(string fstring = DefaultFeatureString)
    {
        FeatureStringText = fstring;

        bool useDefault = string.IsNullOrWhiteSpace(fstring);
        if (!useDefault)
        {
            // If this yields null, the block below is skipped, just as with empty input.
            FeatureString = FeatureString.CreateInstance(fstring);
        }

        if (FeatureString != null)
        {
            // Replaces the input text with the parsed full form.
            FeatureStringText = FeatureString.FullFeatureString;

            List<string> featureStringListConstructor = FeatureString.GetStringListConstructor().Select(s => s).ToList();

            // Turns true at the first "A1" item and stays true, so items before it get empty
            // labels.
            var inFeatureString = false;
            // This is a substring test, so any item contained in ":-", such as ":" or "-", is kept
            // as a separator with an empty label.
            var nullElements = ":-";
            Features = new List<(string, string)>();
            foreach (var featureStringItem in featureStringListConstructor)
            {
                if (!inFeatureString && featureStringItem == "A1")
                {
                    inFeatureString = true;
                }

                if (nullElements.Contains(featureStringItem))
                {
                    Features.Add((string.Empty, featureStringItem));
                }
                else
                {
                    var featureValue = FeatureString.FeatureByName(featureStringItem);
                    if (inFeatureString)
                    {
                        // A leading F is dropped from the label, so "F12" becomes "12".
                        Features.Add((featureStringItem.StartsWith('F') ? featureStringItem.Substring(1) : featureStringItem, featureValue));
                    }
                    else
                    {
                        Features.Add((string.Empty, featureValue));
                    }
                    
                }
                
            }

            // The capacity is only a starting size.
            FeatureLetters = new List<(string, string)>(FeatureStringText.Length);
            foreach (var feature in Features)
            {
                string section = feature.Item1;
                string value = feature.Item2;

                // An empty label splits the value into one entry per character, so "RNA" becomes
                // "R", "N" and "A".
                if (section == string.Empty)
                {
                    foreach (char letter in value)
                    {
                        FeatureLetters.Add((string.Empty, $"{letter}"));
                    }
                }
                else
                {
                    FeatureLetters.Add((section, value));
                }
            }
        }
    }
}
