/*
 * Event payload carrying a feature-string type, a rooftop feature string and a flag asking for an
 * update after load.
 */
using System;
using QUANOTO.FeatureStrings;

namespace QUANOTO.Ecat.Domain.Objects
{
    public class CustomRooftop2EventArgs : EventArgs
    {
        public FeatureStringType FeatureStringType { get; set; }
        public Rooftop2UnitFeatureString FeatureString { get; set; }
        public bool UpdateFeatureStringAfterLoad { get; set; }
    }
}
