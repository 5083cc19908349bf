using Newtonsoft.Json;
using QUANOTO.Platform.Domain.Serialization;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace QUANOTO.Platform.Domain.Objects
{
    /// <summary>
    /// Designed to store records of valid heater/feature combinations as retrieved by the GetValidHeatModules stored procedure
    /// It allows access to staging and established feature through the use of dictionaries and lists
    /// Staging, design point (SDMH[A]-...) heater model number, displayed heater model, nominal input capacity, units, and Endothermic efficiency
    /// are a base set of features, along with a special set provided as a collection sent here.
    /// This collection is sent in with the keys and values provided by the HeaterSelectionFeatureSet class; a set of:
    /// SDMH[A]-(STAGING)(HEADER)(DESIGN)(SIZE)/(HEAD)(HEADSIZE)-(GAS)(AVAIL)(SUPPLY)(HEIGHT)(OPTION)(BURNER)(E2)-(IAQ)(OPT)(CORROSIVE)(DIAGNOSTIC)(CONNECT)(HEX)/(J)(AUXOPT)(AR)(P)(V)(CODE), Description
    /// </summary>
    public class HeatingStagingOption
    {
        /// <summary>
        /// NaN marks a capacity that was never set; ToString then returns an empty string.
        /// </summary>
        private double nominalInputCapacity = double.NaN;
        private Units capacityUnits;

        [JsonConverter(typeof(HasValueUnitsConverter))]
        internal double NominalInputCapacity
        {
            get
            {
                return nominalInputCapacity;
            }
            set
            {
                nominalInputCapacity = value;
                // Setting the capacity also rewrites HeaterSize, rounded to two places; 125.456
                // becomes "125.46". Setting HeaterSize alone leaves the capacity untouched.
                HeaterSize = Math.Round(value, 2).ToString();
            }
        }
        [JsonConverter(typeof(UnitsConverter))]
        internal Units CapacityUnits
        {
            get
            {
                return capacityUnits;
            }
            set
            {
                capacityUnits = value;
                // The display string is kept in step with the units, so units must be set through
                // this property.
                CapacityUnitsString = UnitOfMeasurement.GetUnitsString(value);
            }
        }
        [JsonIgnore]
        internal string CapacityUnitsString { get; private set; }
        /// <summary>
        /// IsValidHeater reads and writes this same field; FindMatchingHeater tests this field
        /// directly.
        /// </summary>
        internal bool IsValid = false;

        [JsonProperty]
        /// <summary>
        /// If false, the heater is fixed output.  If true, the heater is modulating rather than fixed output.
        /// This member is not present in the SDMHA naming convention and this member is only set by the R2 Heater Selection Code.
        /// </summary>
        public bool IsModulating
        {
            get;
            set;
        }
        [JsonProperty]
        /// <summary>
        /// The Heater model number (minus staging) that will be per the SDMHA naming convention.
        /// </summary>
        public string HeaterModel
        {
            get;
            set;
        }
        [JsonProperty]
        /// <summary>
        /// The Heater model number that will be displayed.  There are times when the displayed model number and the design point string may not match.
        /// </summary>
        public string DisplayedHeaterModel
        {
            get;
            set;
        }
        [JsonProperty]
        /// <summary>
        /// The heater size will always appear stringified, i.e. the heater size "100" will be stored in the HeaterSize string as "100".
        /// The nominal input capacity will be stored as a double.
        /// In the SDMHA design point string, this will be located at #13-14(Size)
        /// </summary>
        public string HeaterSize
        {
            get;
            set;
        }
        [JsonProperty]
        /// <summary>
        /// The number of stages this heater possesses. In the SDMHA design point string, this can be found at #2(stages)
        /// </summary>
        public int NumberOfStages
        {
            get;
            set;
        }
        /// <summary>
        /// Returns a dictionary with string/string key/value pairs, such that
        /// the string key SDMHA design point string slot (letter/number) which the associated value's string value can slot into
        /// </summary>
        [JsonProperty]
        public Dictionary<string, string> FeatureOptionPairs
        {
            get;
            set;
        }
        [JsonProperty]
        public List<HeatingStagingOption> AuxiliaryHeaters
        {
            get;
            set;
        }
        /// <summary>
        /// For checking the validity of a heater, see the IsValidHeater field
        /// </summary>
        [JsonProperty]
        public ValidationGroup HeatSelectionValidation
        {
            get;
            set;
        }
        [JsonProperty]
        public bool IsValidHeater
        {
            get
            {
                return IsValid;
            }
            set
            {
                IsValid = value;
            }
        }

        public HeatingStagingOption()
        {
            AuxiliaryHeaters = null;
            // AuxiliaryHeaters start null rather than empty, so callers must check for null.
            FeatureOptionPairs = new Dictionary<string, string>(4);
        }

        /// <summary>
        /// Deep copy of the heater. Auxiliary heaters are copied recursively, but
        /// HeatSelectionValidation is not copied and stays null in the copy.
        /// </summary>
        public HeatingStagingOption CopyOf()
        {
            var copy = new HeatingStagingOption()
            {
                IsModulating = IsModulating,
                HeaterModel = HeaterModel,
                DisplayedHeaterModel = DisplayedHeaterModel,
                NominalInputCapacity = NominalInputCapacity,
                HeaterSize = HeaterSize,
                CapacityUnits = CapacityUnits,
                NumberOfStages = NumberOfStages,
                IsValid = IsValid,
            };
            // Fresh dictionary so changing the copy's pairs leaves the source untouched; a null
            // source leaves the constructor's empty dictionary.
            if (FeatureOptionPairs != null)
            {
                copy.FeatureOptionPairs = new Dictionary<string, string>(FeatureOptionPairs);
            }
            if (AuxiliaryHeaters != null)
            {
                copy.AuxiliaryHeaters = AuxiliaryHeaters.Select(h => h.CopyOf()).ToList();
            }
            return copy;
        }

        public override string ToString()
        {
            if (double.IsNaN(NominalInputCapacity))
            {
                return string.Empty;
            }
            // For example, "100 MBH, Stages: 2, IsValid: True" when the units string is MBH.
            var sb = new StringBuilder($"{HeaterSize} {CapacityUnitsString}, Stages: {NumberOfStages}");
            if (AuxiliaryHeaters != null)
            {
                sb.Append($", AuxHeaters: {AuxiliaryHeaters.Count}");
            }
            sb.Append($", IsValid: {IsValid}");
            return sb.ToString();
        }
    }
}
