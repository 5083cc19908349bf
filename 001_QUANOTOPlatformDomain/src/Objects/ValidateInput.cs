/*
 * Bundles a feature string, a value, optional operating conditions and the name of the condition
 * to check against.
 */
using QUANOTO.FeatureStrings;

using System;
using System.Collections.Generic;

namespace QUANOTO.Platform.Domain.Objects
{
    public class ValidateInput
    {
        public FeatureString fs { get; set; }
        public double value { get; set; }
        public List<OperatingCondition>? OperatingConditions { get; set; }
        public Enum.OperatingConditionName InputToValidate { get; set; }
    }
}
