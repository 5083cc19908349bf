/*
 * Models one air-side pressure drop element of a condenser bank as a cubic polynomial in face
 * velocity. Coefficients B0 to B3 and matching exponents 0 to 3 are loaded once from the
 * definition. Each call to CalculatePressureDrop stores the airflow, velocity and resulting
 * pressure drop on the object.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using QUANOTO.Platform.Entity;

namespace QUANOTO.Platform.Performance.Refrigeration
{
    internal class CondenserBankPressureDrop
    {
        public string PdDescription { get; private set; }
        public string PdEquationDescription { get; private set; }
        public double Velocity { get; private set; }
        public double PressureDrop { get; private set; }
        public double AirFlowActual { get; private set; }
        /// <summary>
        /// Comes from the definition's Area, or 0 when that is null. A zero area makes the velocity
        /// division produce infinity or NaN instead of throwing.
        /// </summary>
        public double Area_ft2 { get; private set; }
        /// <summary>
        /// PressureDrop = B0 + B1 * Vel + B2 * Vel^2 + B3 * Vel^3
        /// </summary>
        public List<double> B { get; private set; } = new List<double>();
        /// <summary>
        /// Exponents that run in parallel with B, so C[i] is the power applied to velocity for
        /// B[i]. The loop counts B, so C must be at least as long.
        /// </summary>
        public List<double> C { get; private set; } = new List<double>();

        public CondenserBankPressureDrop(CondenserBankPressureDropDefinition data)
        {
            Load(data);
        }


        public void CalculatePressureDrop(double airFlowActual)
        {
            AirFlowActual = airFlowActual;
            // Example: 5000 airflow over 10 ft² gives a velocity of 500. With B = {0.1, 0.001, 0,
            // 0}, the result is 0.1 + 0.001 × 500 = 0.6.
            Velocity = AirFlowActual / Area_ft2;
            double pressureDrop = 0;
            for (int i = 0; i < B.Count(); i++)
            {
                // Math.Pow(v, 0) is 1 for every v, including 0, so B0 is added even when there is
                // no airflow.
                pressureDrop = pressureDrop + B[i] * Math.Pow(Velocity, C[i]);
            }
            PressureDrop = pressureDrop;
        }

        private void Load(CondenserBankPressureDropDefinition data)
        {
            Area_ft2 = data.Area ?? 0;
            B.Add(data.CondenserBankPressureDropType.B0);
            B.Add(data.CondenserBankPressureDropType.B1);
            B.Add(data.CondenserBankPressureDropType.B2);
            B.Add(data.CondenserBankPressureDropType.B3);
            PdDescription = data.CondenserBankPressureDropType.Code;
            PdEquationDescription = data.CondenserBankPressureDropType.Description;
            C.Add(0);
            C.Add(1);
            C.Add(2);
            C.Add(3);
        }
    }
}
