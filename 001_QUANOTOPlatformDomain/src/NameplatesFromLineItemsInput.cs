/*
 * Carries a feature string as raw text and two separate line item lists for the two nameplates.
 * Either list may be null.
 */
using System.Collections.Generic;

namespace QUANOTO.Platform.Domain;

public class NameplatesFromLineItemsInput
{
    public string? FeatureString { get; set; }
    public List<NameplateLineItemInput>? Nameplate1LineItems { get; set; }
    public List<NameplateLineItemInput>? Nameplate2LineItems { get; set; }
}
