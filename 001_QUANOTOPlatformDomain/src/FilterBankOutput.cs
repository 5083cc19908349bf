/*
 * Describes a filter bank: optional rating and type enums beside their display text, the entering
 * air, each filter set, and the air-side pressure drop and velocity.
 */
using System.Collections.Generic;
using QUANOTO.Platform.Domain.Enum;
using QUANOTO.Platform.Domain.Objects;

namespace QUANOTO.Platform.Domain;

internal class FilterBankOutput
{
    internal AirFilterRating? Rating;
    internal AirFilterType? Type;
    internal string DisplayRating;
    internal string DisplayType;
    internal AirStreamOutput EnteringAir;
    internal List<FilterOutput> FilterSets;
    internal double PressureDropAirSide_inwg;
    internal double Velocity_fpm;
}
