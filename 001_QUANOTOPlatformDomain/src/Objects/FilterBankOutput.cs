using System;
using System.Collections.Generic;
using QUANOTO.Platform.Domain.Enum;

namespace QUANOTO.Platform.Domain.Objects {
    /// <summary>
    /// Filter bank selection. Rating and Type are nullable, so null means no rating or type was
    /// chosen. The Display strings are what reports show.
    /// </summary>
    public class FilterBankOutput {
        #region Fields
        #region Internal Fields
        /// <summary>
        /// Filter Rating for the selected filter
        /// </summary>
        internal AirFilterRating? Rating;
        /// <summary>
        /// Filter Selected Type MERV, ASHRAE, HEPA, CARBON
        /// </summary>
        internal AirFilterType? Type;
        /// <summary>
        /// Filter Rating for the selected filter for display purposes
        /// </summary>
        internal string DisplayRating;
        /// <summary>
        /// Filter Selected Type MERV, ASHRAE, HEPA, CARBON for display purposes
        /// </summary>
        internal string DisplayType;
        #endregion
        #endregion
        #region Properties
        /// <summary>
        /// Air entering into the filter bank
        /// </summary>
        public AirStreamOutput EnteringAir { get; set; }
        /// <summary>
        /// List of sizes in filter bank. For example 16x20 or 20x20
        /// </summary>
        public List<FilterOutput> FilterSets { get; set; }
        /// <summary>
        /// Entering Air Pressure Drop (inwg)
        /// </summary>
        public double PressureDropAirSide { get; set; }
        /// <summary>
        /// Average velocity of air passing through the filter (m.s or ft/s)
        /// </summary>
        public double Velocity { get; set; }
        #endregion
    }
}
