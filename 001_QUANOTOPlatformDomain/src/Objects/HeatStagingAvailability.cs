using QUANOTO.FeatureStrings;
using System;
using System.Collections.Generic;
using System.Linq;

namespace QUANOTO.Platform.Domain.Objects
{
    /// <summary>
    /// Collection of legal heater/feature combinations, built on top of all the currently legal staging options for that system
    /// </summary>
    public class HeatStagingAvailability
    {
        /// <summary>
        /// Full list of main heaters and their features and capacity information
        /// </summary>
        public List<HeatingStagingOption> MainHeaters { get; internal set; }

        /// <summary>
        /// Full list of available preheaters and their features and capacity information
        /// </summary>
        public List<HeatingStagingOption> PreHeaters { get; internal set; }

        /// <summary>
        /// List of heaters for each heater size (e.g. "100", "200", and "Custom")
        /// such that the size can be looked up based on the size number string 100, 200, and custom-in and
        /// the value of the dictionary will be a list containing all potential heater options for that size.
        /// </summary>
        public Dictionary<string, List<HeatingStagingOption>> MainHeatersBySize { get; internal set; }

        /// <summary>
        /// The default/recommended heater selection, based on the provided or found Staging capacity, suggesting a staging option
        /// that was sent in or found during calculation to have a nominal system heating capacity nearest the Staging capacity
        /// </summary>
        public HeatingStagingOption DefaultHeater { get; internal set; }

        /// <summary>
        /// The presently selected heater choice.
        /// </summary>
        public HeatingStagingOption SelectedHeater { get; internal set; }

        /// <summary>
        /// The default/recommended preheat heater selection, based on the provided or found Preheat capacity, if no preheater is
        /// selected by the user or if the preheat option selected is invalid for the R2 heater selection code.
        /// </summary>
        public HeatingStagingOption DefaultPreHeater { get; internal set; }

        /// <summary>
        /// The presently selected preheater choice.
        /// </summary>
        public HeatingStagingOption SelectedPreHeater { get; internal set; }

        /// <summary>
        /// Exception raised during the operation of the Heater Controller
        /// </summary>
        public Exception HeatSelectionException { get; internal set; }

        /// <summary>
        /// Only MainHeaters is created here; PreHeaters and MainHeatersBySize start null and must
        /// be assigned before use.
        /// </summary>
        public HeatStagingAvailability()
        {
            MainHeaters = new List<HeatingStagingOption>();
        }

        /// <summary>
        /// Returns the first valid heater whose every feature pair equals the feature string's
        /// value, or null when none matches. List order decides which one wins among several
        /// matches.
        /// </summary>
        internal HeatingStagingOption FindMatchingHeater(FeatureString fs, HeaterApplication application)
        {
            List<HeatingStagingOption> matchSpace;
            switch (application)
            {
                case HeaterApplication.PrimaryHeater:
                    matchSpace = MainHeaters;
                    break;
                case HeaterApplication.Preheat:
                    // PreHeaters may still be null here, in which case the lookup throws.
                    matchSpace = PreHeaters;
                    break;
                default:
                    throw new NotImplementedException($"Received unknown/invalid {nameof(HeaterApplication)} ({application})");
            }

            // A heater with no feature pairs matches any feature string, since All is true for an
            // empty set.
            return matchSpace.FirstOrDefault(h => h.IsValid && h.FeatureOptionPairs.All(i => fs.FeatureByName(i.Key, false) == i.Value));
        }

        /// <summary>
        /// Deep copy: every heater option is copied with CopyOf, so changing a heater in the copy
        /// (for example its validity) leaves this availability untouched. The exception is shared.
        /// </summary>
        internal HeatStagingAvailability Copy()
        {
            return new HeatStagingAvailability()
            {
                MainHeaters = MainHeaters?.Select(h => h.CopyOf()).ToList(),
                PreHeaters = PreHeaters?.Select(h => h.CopyOf()).ToList(),
                MainHeatersBySize = MainHeatersBySize?.ToDictionary(s => s.Key, s => s.Value?.Select(h => h.CopyOf()).ToList()),
                DefaultHeater = DefaultHeater?.CopyOf(),
                SelectedHeater = SelectedHeater?.CopyOf(),
                DefaultPreHeater = DefaultPreHeater?.CopyOf(),
                SelectedPreHeater = SelectedPreHeater?.CopyOf(),
                HeatSelectionException = HeatSelectionException,
            };
        }

        internal HeatingStagingOption FindMatchingHeater(FeatureString fs)
        {
            return FindMatchingHeater(fs, HeaterApplication.PrimaryHeater);
        }

        internal HeatingStagingOption FindMatchingPreheater(FeatureString fs)
        {
            return FindMatchingHeater(fs, HeaterApplication.Preheat);
        }
    }
}
