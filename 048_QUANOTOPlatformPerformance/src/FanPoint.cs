/*
 * Holds one fan operating point (airflow, brake power, static pressure and an optional speed) and
 * derives efficiency from the first three. It can be built empty, from a fan data record or as a
 * copy of another point, and its values are exposed both as an output object and through the
 * IFanPoint interface.
 */
using QUANOTO.Platform.Domain;
using QUANOTO.Platform.Domain.Interface;
using System.Diagnostics;

namespace QUANOTO.Platform.Performance {
    internal class FanPoint : IFanPoint {

        internal double Airflow_cfm;

        internal double Power_bhp;

        internal double StaticPressure_inwg;

        internal double? RPM;

        /// <summary>
        /// Recomputed on every read as airflow times static pressure over power, times a fixed
        /// factor. For example, 10000 cfm at 2 inwg and 5 bhp gives 4000 × factor ≈ 0.631. A NaN
        /// field makes the result NaN.
        /// </summary>
        internal double Efficiency => Airflow_cfm * StaticPressure_inwg / Power_bhp * 0.00015764635876235484;

        /// <summary>
        /// Unset values are NaN rather than zero, so they carry through Efficiency and other
        /// arithmetic instead of passing as a real reading.
        /// </summary>
        internal FanPoint() {
            Airflow_cfm = double.NaN;
            Power_bhp = double.NaN;
            StaticPressure_inwg = double.NaN;
            RPM = null;
        }

        internal FanPoint(Entity.FanDataDefinition data) {
            this.Airflow_cfm = data.CFM;
            this.Power_bhp = data.BHP;
            this.StaticPressure_inwg = data.StaticPressure;
            this.RPM = data.RPM;
        }

        internal FanPoint(FanPoint other) {
            this.Airflow_cfm = other.Airflow_cfm;
            this.Power_bhp = other.Power_bhp;
            this.StaticPressure_inwg = other.StaticPressure_inwg;
            this.RPM = other.RPM;
        }

        /// <summary>
        /// A missing RPM is written out as 0.0, while ToString shows it as blank.
        /// </summary>
        internal FanPointOutput ConvertToOutput() => new FanPointOutput() { Airflow_cfm = this.Airflow_cfm, Power_bhp = this.Power_bhp, Efficiency = Efficiency, RPM = this.RPM ?? 0.0, StaticPressure_inwg = this.StaticPressure_inwg };

        public override string ToString() => $"Airflow: {this.Airflow_cfm:f0}, RPM: {this.RPM:f0}, BHP: {this.Power_bhp:f2}, SP: {this.StaticPressure_inwg:f3}";

        #region IFanPoint

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        double IFanPoint.Airflow => this.Airflow_cfm;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        double IFanPoint.BrakeHorsepower => this.Power_bhp;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        double IFanPoint.StaticPressure => this.StaticPressure_inwg;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        double IFanPoint.Efficiency => Efficiency;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        double? IFanPoint.RPM => RPM;

        #endregion

    }

}
