/*
 * States of a feature-string viewer segment: neutral, changed, invalid or viewed.
 */
using CommunityToolkit.Mvvm.ComponentModel;

namespace QUANOTO.Ecat.CoreLib.Models;

public enum FeatureStringViewerSegmentState
{
    Neutral,
    Changed,
    Invalid,
    Viewed,
}
