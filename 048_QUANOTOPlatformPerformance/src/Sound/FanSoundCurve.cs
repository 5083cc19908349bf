/*
 * Holds a fan's reference sound curve: the RPM and wheel diameter it was measured at, and points
 * that pair a fan operating point with octave-band sound levels. Clone builds a new curve with a
 * new list of cloned points.
 */
using QUANOTO.Platform.Domain.Interface;
using System.Collections.Generic;
using System.Linq;

namespace QUANOTO.Platform.Performance.Sound
{
    internal class FanSoundCurve
    {
        internal double RPM { get; set; }
        internal double WheelDiameter { get; set; }
        /// <summary>
        /// Starts as an empty list. SoundHelper treats an empty list as producing no sound data.
        /// </summary>
        internal List<FanSoundPoint> Data { get; set; } = new List<FanSoundPoint>();

        internal FanSoundCurve Clone()
        {
            var cloned = new FanSoundCurve()
            {
                Data = Data.Select(p => p.Clone()).ToList(),
                RPM = RPM,
                WheelDiameter = WheelDiameter
            };
            return cloned;
        }
    }

    internal class FanSoundPoint
    {
        internal SoundPoint SoundLevels { get; set; }
        internal IFanPoint FanPoint { get; set; }

        internal FanSoundPoint Clone()
        {
            var cloned = new FanSoundPoint()
            {
                SoundLevels = SoundLevels.Clone(),
                FanPoint = (FanPoint as FanPoint).Clone()

            };
            return cloned;

        }
    }
}
