/*
 * Adds an airflow rate to a psychrometric point and derives mass flow from it lazily. MassflowRate
 * computes AirflowRate × the inherited Density × 60 on first read and caches the result. Setting
 * AirflowRate clears that cache, so the next read recomputes.
 */
using QUANOTO.Ecat.Performance.Utilities.Psychrometrics;

namespace QUANOTO.Domain.Objects.Psychrometrics
{
    public class AirflowPoint : PsychrometricPoint
    {
        private double? massFlowRate;
        /// <summary>
        /// Altitude is truncated to int for the base class, so 500.9 becomes 500.
        /// </summary>
        public AirflowPoint(double drybulb, double grains, double altitude, double airflowRate) : base(drybulb, grains, (int)altitude)
        {
            this.AirflowRate = airflowRate;
        }


        public AirflowPoint(double input1, double input2, PsychrometricInputOption selectedInputs, double altitude, double airflowRate) : base(input1, input2, (int)altitude, selectedInputs)
        {
            this.AirflowRate = airflowRate;
        }


        private double airflowRate;

        public double AirflowRate
        {
            get { return airflowRate; }
            set
            {
                airflowRate = value;
                massFlowRate = null;
            }
        }

        public double MassflowRate
        {
            get
            {
                if (!massFlowRate.HasValue)
                {
                    massFlowRate = CalculateMassFlow();
                }
                return massFlowRate.Value;
            }
        }

        private double CalculateMassFlow()
        {

            double massflow = this.AirflowRate * this.Density * 60;

            return massflow;
        }
    }
}
