using QUANOTO.Platform.Domain;
using System.Collections.Generic;
using System.Linq;

namespace QUANOTO.Platform.Performance {

    internal sealed class FanSoundCurve {

        /// <summary>
        /// The fan sound curve, in specific to source sound data if applicable.
        /// </summary>
        internal List<FanSoundPoint> Data = new List<FanSoundPoint>();

        /// <summary>
        /// The fan speed, in RPM.
        /// </summary>
        internal double RPM;

        /// <summary>
        /// The impeller diameter, for reference only.
        /// </summary>
        internal double WheelDiameter_in;

        internal FanSoundCurve() { }

        /// <summary>
        /// Deep copy: each sound point and its fan point are cloned, so changes to the copy never
        /// reach the source curve.
        /// </summary>
        internal FanSoundCurve(FanSoundCurve other) {
            this.Data = other.Data.Select(p => new FanSoundPoint(p)).ToList();
            this.RPM = other.RPM;
            this.WheelDiameter_in = other.WheelDiameter_in;
        }

    }

    internal sealed class FanSoundPoint {

        internal SoundPoint Sound;

        internal FanPoint Fan;

        internal FanSoundPoint() { }

        /// <summary>
        /// Copies both members, so Sound and Fan must not be null here.
        /// </summary>
        internal FanSoundPoint(FanSoundPoint other) {
            this.Sound = new SoundPoint(other.Sound);
            this.Fan = new FanPoint(other.Fan);
        }

    }

}
