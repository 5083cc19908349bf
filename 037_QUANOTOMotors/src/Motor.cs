using System;

namespace QUANOTO.Motors
{
    [Serializable()]
    public class Motor : QUANOTO.Domain.Objects.ElectricalComponent, ICloneable, System.ComponentModel.INotifyPropertyChanged
    {
        private int _RPM_operating;

        #region Properties

        public float HP_available
        {
            get
            {
                // Power scales linearly with speed, e.g. 10 HP rated at 1800 RPM run at 900 gives
                // 5 HP; an RPM_nominal of zero yields infinity or NaN here.
                double HP = HP_nominal * RPM_operating / RPM_nominal;
                // Capped at the rating, so an over-sped motor never reports more than nameplate
                // power, e.g. 2400 RPM still gives 10 HP.
                HP = Math.Min(HP_nominal, HP);
                return (float)HP;
            }
        }

        public float kW_available
        {
            get
            {
                // Same linear scaling as HP_available, using the kW rating.
                double kW = kW_nominal * RPM_operating / RPM_nominal;
                kW = Math.Min(kW_nominal, kW);
                return (float)kW;
            }
        }

        public int RPM_operating
        {
            get
            {
                return _RPM_operating;
            }
            set
            {
                _RPM_operating = value;
                // Raised on every set, even when the value is unchanged, so the available power
                // and over-speed flag can be recomputed by listeners.
                OnPropertyChanged("RPM_operating");
            }
        }

        public float Frequency_operating { get; set; }
        public float Efficiency_nominal { get; set; }
        public float Efficiency_operating { get; set; }
        public string MotorID { get; set; }
        public int MinRPM { get; set; }
        public int MaxRPM { get; set; }
        public MotorTypes MotorType { get; set; }
        public double Weight { get; set; }
        public double ICAP { get; set; }
        public string FrameSize { get; set; }
        public FeatureStrings.FeatureOptionPairList MotorFeatures { get; set; }
        /// <summary>
        /// True only when the operating speed is strictly above the rated speed; equal speeds do
        /// not count.
        /// </summary>
        public bool IsOverSped { get { return RPM_operating > RPM_nominal; } }

        #endregion

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Copies the handler first so a subscriber removed between the null check and the call
        /// cannot cause a null reference.
        /// </summary>
        protected void OnPropertyChanged(string name)
        {
            System.ComponentModel.PropertyChangedEventHandler handler = PropertyChanged;
            if (!(handler == null))
                handler(this, new System.ComponentModel.PropertyChangedEventArgs(name));
        }

        public Motor()
        {
            // 0 should be a valid value, NaN seems appropriate
            Frequency_operating = Single.NaN;
            Efficiency_nominal = Single.NaN;
            Efficiency_operating = Single.NaN;

            // values will never be valid so set to something unusual to help identify errors
            MotorID = string.Empty;
            // Min starts above any real value and max below it, so an unloaded motor has MinRPM
            // greater than MaxRPM.
            MinRPM = Int32.MaxValue;
            MaxRPM = Int32.MinValue;

            // Default to something that will stand out for error handling
            MotorType = MotorTypes._NOT_SET;

            // values out of range will identify unset values
            Weight = Double.NaN;
            ICAP = Double.NaN;

            FrameSize = string.Empty;
            MotorFeatures = new FeatureStrings.FeatureOptionPairList();
        }

        public Motor(string MotorID, System.Data.IDbConnection MyConn, String MotorVoltageCode)
        {
            // 0 should be a valid value, NaN seems appropriate
            Frequency_operating = Single.NaN;
            Efficiency_nominal = Single.NaN;
            Efficiency_operating = Single.NaN;

            // values will never be valid so set to something unusual to help identify errors
            this.MotorID = string.Empty;
            MinRPM = Int32.MaxValue;
            MaxRPM = Int32.MinValue;

            // Default to something that will stand out for error handling
            MotorType = MotorTypes._NOT_SET;

            // values out of range will identify unset values
            Weight = Double.NaN;
            ICAP = Double.NaN;

            FrameSize = string.Empty;
            MotorFeatures = new FeatureStrings.FeatureOptionPairList();

            Motor motor = this;
            // The loader fills this instance from the catalog read over the given connection.
            var repo = new QUANOTO.DataAccess.Repository.Sql.SqlQUANOTOEcatRepository((System.Data.Common.DbConnection)MyConn, MyConn.Database, null);
            repo.Open();
            MotorDataAccess.getMotorInfo(ref motor, MotorID, repo, MotorVoltageCode);
        }

        #region IClonable Members

        public object Clone()
        {
            // Shallow copy: value fields are duplicated, while the feature list stays shared
            // between the original and the clone.
            Motor motor = (Motor)this.MemberwiseClone();
            motor.MotorFeatures = MotorFeatures;
            return motor;
        }

        #endregion
    }
}
