/*
 * Carries the category and option codes raised with a feature string update.
 */
using System;

namespace QUANOTO.FeatureStrings
{

    public class FeatureStringUpdateEventArgs : EventArgs
    {
        public string CategoryCode { get; set; }
        public string OptionCode { get; set; }
    }
}
