/*
 * Computes a fan energy index by dividing a reference electrical power, derived from airflow and
 * pressure, by the actual electrical power, derived from shaft power and drive-train efficiencies.
 * An instance is built either from a fan, motor, drive type and entering air, or from an input
 * record whose nullable properties are checked, with every missing name reported in one exception.
 * Calculate stores the chosen standard and motor-efficiency method first, because the instance
 * helpers read them. It then runs the reference chain (shaft power, transmission efficiency, motor
 * output, motor efficiency, electrical power) and the actual chain, and returns every intermediate
 * value with the index.
 */
using QUANOTO.FeatureStrings;
using QUANOTO.Platform.Domain;
using QUANOTO.Platform.Domain.Enum;
using QUANOTO.Platform.Psychrometric;
using System;
using System.Collections.Generic;
using System.Linq;

namespace QUANOTO.Platform.Performance
{
    internal sealed class FanEnergyIndexCalculator
    {
        /// <summary>
        /// Left null when built from an input record; in that case only the input values are used,
        /// and Motor and Impeller are read only when an efficiency falls back to being computed.
        /// </summary>
        internal readonly Fan Impeller;
        internal readonly Motor Motor;

        /// <summary>
        /// Set by the input constructor, but Calculate always overwrites it with its own argument
        /// before any helper reads it.
        /// </summary>
        private FanEnergyIndexCalculationStandard Standard;
        /// <summary>
        /// Holds the enum's zero value until Calculate assigns it from its optional argument.
        /// </summary>
        private FanEnergyIndexMotorEfficiencyCalculation MotorEfficiencyCalculation;

        private readonly Domain.Enum.FanDriveType FanDrive;
        private readonly int FanQuantity;
        private readonly FanEnergyIndexAirPressureBasis AirPressureBasis;
        private readonly double AirDensity_lbmFT3;
        private readonly double AirflowSingleFan_cfm;
        private readonly double AirPressure_inwg;
        private readonly double PowerFanShaftActual_bhp;

        private readonly double[] EfficiencyCoefficientsMotor;
        private readonly bool Has5EfficiencyCoefficientsMotor;
        private readonly bool Has4EfficiencyCoefficientsMotor;

        /// <summary>
        /// NaN means "not supplied": Calculate tests these with double.IsNaN to decide whether to
        /// use the stored value or compute one.
        /// </summary>
        private readonly double PowerMotorNominal_hp = double.NaN;
        private readonly double SpeedMotorActual_rpm = double.NaN;
        private readonly double SpeedMotorNominal_rpm = double.NaN;
        private readonly double EfficiencyMotorActual_fraction = double.NaN;
        private readonly double EfficiencyTransmissionActual_fraction = double.NaN;
        private readonly double EfficiencyControllerActual_fraction = double.NaN;

        /// <summary>
        /// True only for the input-record constructor; it makes Calculate take the motor efficiency
        /// as given and lets the motor-efficiency method be omitted.
        /// </summary>
        private readonly bool FromInput;

        internal FanEnergyIndexCalculator(Fan impeller, Motor motor, FanDriveType drive, PsychrometricPoint enteringAir)
        {
            Impeller = impeller;
            Motor = motor;

            FanDrive = drive;
            FanQuantity = Impeller.Quantity;
            // The enum's zero value; the reference shaft power methods throw unless it is
            // InletTotalPressure or OutletTotalPressure.
            AirPressureBasis = default;
            AirDensity_lbmFT3 = enteringAir.Density_lbmFT3;
            // Airflow, pressure and shaft power are per-fan values; the power methods multiply by
            // FanQuantity to get array totals.
            AirflowSingleFan_cfm = Impeller.OperatingPointActualSingleFan.Airflow_cfm;
            AirPressure_inwg = Impeller.OperatingPointActualSingleFan.StaticPressure_inwg;
            PowerFanShaftActual_bhp = Impeller.OperatingPointActualSingleFan.Power_bhp;

            PowerMotorNominal_hp = Motor.PowerNominal_hp;
            SpeedMotorActual_rpm = Motor.RpmOperating;
            SpeedMotorNominal_rpm = Motor.RpmNominal;

            // The 5-coefficient set takes precedence over the 4-coefficient set; with neither, the
            // array stays null, both flags stay false, and the AMCA 214 path falls back to the ABB
            // equation.
            if (Motor.HasFanEnergyIndexEfficiency5Coefficients)
            {
                EfficiencyCoefficientsMotor = [
                    Motor.FanEnergyIndexEfficiencyC0,
                    Motor.FanEnergyIndexEfficiencyC1,
                    Motor.FanEnergyIndexEfficiencyC2,
                    Motor.FanEnergyIndexEfficiencyC3,
                    Motor.FanEnergyIndexEfficiencyC4
                ];
                Has5EfficiencyCoefficientsMotor = true;
            }
            else if (Motor.HasFanEnergyIndexEfficiency4Coefficients)
            {
                EfficiencyCoefficientsMotor = [
                    Motor.FanEnergyIndexEfficiencyC0,
                    Motor.FanEnergyIndexEfficiencyC1,
                    Motor.FanEnergyIndexEfficiencyC2,
                    Motor.FanEnergyIndexEfficiencyC3
                ];
                Has4EfficiencyCoefficientsMotor = true;
            }
        }
        /// <summary>
        /// Unpacks an assembly into the main constructor, using its entering air stream for
        /// density.
        /// </summary>
        internal FanEnergyIndexCalculator(FanAssembly fan) : this(fan.Fan, fan.Motor, fan.FanDrive, fan.AirStreamEntering) { }
        internal FanEnergyIndexCalculator(FanEnergyIndexCalculatorInput input)
        {
            // Collects the name of each required input that is null, so a single exception can
            // list them all.
            List<string> nulls = [];

            // Determines variables put into the constructor are not null.
            Assign(input.Standard, nameof(input.Standard), ref Standard, ref nulls);
            Assign(input.FanDrive, nameof(input.FanDrive), ref FanDrive, ref nulls);
            Assign(input.FanQuantity, nameof(input.FanQuantity), ref FanQuantity, ref nulls);
            Assign(input.AirPressureBasis, nameof(input.AirPressureBasis), ref AirPressureBasis, ref nulls);
            Assign(input.AirPressure_inwg, nameof(input.AirPressure_inwg), ref AirPressure_inwg, ref nulls);
            Assign(input.AirDensity_lbmFT3, nameof(input.AirDensity_lbmFT3), ref AirDensity_lbmFT3, ref nulls);
            Assign(input.AirflowSingleFan_cfm, nameof(input.AirflowSingleFan_cfm), ref AirflowSingleFan_cfm, ref nulls);
            Assign(input.PowerFanShaftActual_bhp, nameof(input.PowerFanShaftActual_bhp), ref PowerFanShaftActual_bhp, ref nulls);
            Assign(input.EfficiencyMotorActual_fraction, nameof(input.EfficiencyMotorActual_fraction), ref EfficiencyMotorActual_fraction, ref nulls);
            Assign(input.EfficiencyTransmissionActual_fraction, nameof(input.EfficiencyTransmissionActual_fraction), ref EfficiencyTransmissionActual_fraction, ref nulls);
            Assign(input.EfficiencyControllerActual_fraction, nameof(input.EfficiencyControllerActual_fraction), ref EfficiencyControllerActual_fraction, ref nulls);

            // If any required properties were not set, we throw an exception.
            if (nulls.Count > 0)
            {
                // One missing input gives a short message naming it; several give a quoted,
                // comma-separated list.
                if (nulls.Count == 1)
                {
                    throw new InvalidInputException(nameof(FanEnergyIndexCalculatorInput) + "." + nulls.First() + " was not set.");
                }
                else
                {
                    throw new InvalidInputException($"Several required inputs were not set. The following {nameof(FanEnergyIndexCalculatorInput)} properties were not set: '{string.Join("', '", nulls)}'");
                }
            }

            // Reached only when every input was supplied, so the efficiency fields normally hold
            // real values rather than the NaN defaults.
            FromInput = true;
        }

        /// <summary>
        /// Returns the reference power, actual power and their ratio; motorEfficiencyCalculation
        /// may be null only for an instance built from an input record.
        /// </summary>
        internal FanEnergyIndexCalculation Calculate(FanEnergyIndexCalculationStandard standard, FanEnergyIndexMotorEfficiencyCalculation? motorEfficiencyCalculation = default)
        {
            Standard = standard;
            // Stored before the null check so the record built below carries the zero value
            // whenever the argument is null and the input path allows it.
            MotorEfficiencyCalculation = motorEfficiencyCalculation.GetValueOrDefault();

            // Instances built from a fan and motor compute their own motor efficiency, so they
            // need a calculation method and throw without one.
            if (!FromInput && motorEfficiencyCalculation == null)
            {
                throw new InvalidInputException("motorEfficiencyCalculation not set");
            }

            FanEnergyIndexCalculation calculation = new()
            {
                AirPressureBasis = AirPressureBasis,
                Standard = Standard,
                MotorEfficiencyCalculation = MotorEfficiencyCalculation,
                FanDriveType = FanDrive,
                FanQuantity = FanQuantity
            };

            // Any standard other than AMCA208 or AMCA214 throws here, before any power is
            // calculated.
            double powerFanShaftReference_hp = Standard switch
            {
                FanEnergyIndexCalculationStandard.AMCA208 => CalculateFanShaftPowerReferenceAMCA208_hp(),
                FanEnergyIndexCalculationStandard.AMCA214 => CalculateFanShaftPowerReferenceAMCA214_hp(),
                _ => throw new NotImplementedException($"Received unknown/invalid FeiCalculationStandard ({Standard})."),
            };
            // The reference chain always uses V-belt transmission efficiency, whatever the actual
            // drive type.
            double efficiencyTransmissionReference_fraction = CalculateTransmissionEfficiencyReference_fraction(powerFanShaftReference_hp);
            double powerMotorOutputReference_hp = CalculateMotorPowerReference_hp(powerFanShaftReference_hp, efficiencyTransmissionReference_fraction);
            double efficiencyMotorReference_fraction = CalculateMotorEfficiencyReference_hp(powerMotorOutputReference_hp);
            double fanElectricalPowerReference_kW = CalculateFanElectricalPowerReference_kW(powerFanShaftReference_hp, efficiencyTransmissionReference_fraction, efficiencyMotorReference_fraction);
            // Spreads the array's reference power evenly over the fans; with FanQuantity 0 this
            // yields infinity or NaN.
            double fanElectricalPowerReferenceSingle_kW = fanElectricalPowerReference_kW / FanQuantity;

            calculation.PowerFanShaftReference_hp = powerFanShaftReference_hp;
            calculation.EfficiencyTransmissionReference_fraction = efficiencyTransmissionReference_fraction;
            calculation.PowerMotorOutputReference_hp = powerMotorOutputReference_hp;
            calculation.EfficiencyMotorReference_fraction = efficiencyMotorReference_fraction;
            calculation.FanElectricalPowerReferenceArray_kW = fanElectricalPowerReference_kW;
            calculation.FanElectricalPowerReferenceSingle_kW = fanElectricalPowerReferenceSingle_kW;

            double efficiencyTransmissionActual_fraction;
            // A supplied transmission efficiency wins; otherwise it is computed from the
            // impeller's single-fan shaft power and the actual drive type.
            if (!double.IsNaN(EfficiencyTransmissionActual_fraction))
            {
                efficiencyTransmissionActual_fraction = EfficiencyTransmissionActual_fraction;
            }
            else
            {
                efficiencyTransmissionActual_fraction = CalculateTransmissionEfficiency_fraction();
            }

            double efficiencyVfdActual_fraction;
            // A supplied controller efficiency wins; otherwise the motor's operating value is
            // used, and out-of-range values are replaced by 1 in
            // CalculateFanElectricalPowerActual_kW.
            if (!double.IsNaN(EfficiencyControllerActual_fraction))
            {
                efficiencyVfdActual_fraction = EfficiencyControllerActual_fraction;
            }
            else
            {
                efficiencyVfdActual_fraction = Motor.ControllerEfficiencyOperating_fraction();
            }

            // Stays NaN unless the motor efficiency comes from the AMCA 214 load-ratio polynomial.
            double motorLoadRatio = double.NaN;
            double efficiencyMotorActual_fraction;
            // The input path always uses the supplied motor efficiency; the motor path uses a
            // stored value if present and otherwise computes one.
            if (FromInput)
            {
                efficiencyMotorActual_fraction = EfficiencyMotorActual_fraction;
            }
            else if (!double.IsNaN(EfficiencyMotorActual_fraction))
            {
                efficiencyMotorActual_fraction = EfficiencyMotorActual_fraction;
            }
            else
            {
                (motorLoadRatio, efficiencyMotorActual_fraction) = CalculateMotorEfficiencyActual_fraction(efficiencyTransmissionActual_fraction);
            }

            double powerFanShaftActual_bhp = PowerFanShaftActual_bhp;
            double fanElectricalPowerActual_kW = CalculateFanElectricalPowerActual_kW(powerFanShaftActual_bhp, FanQuantity, efficiencyMotorActual_fraction, efficiencyTransmissionActual_fraction, efficiencyVfdActual_fraction);
            // Divides the array total by the fan count to give each fan's share.
            double fanElectricalPowerActualArray_kW = fanElectricalPowerActual_kW / FanQuantity;
            // A value above 1 means the actual fan draws less electrical power than the reference
            // fan, for example a 7.2 kW reference against 6.0 kW actual gives 1.2.
            double feiRaw = fanElectricalPowerReference_kW / fanElectricalPowerActual_kW;

            calculation.PowerFanShaftActual_bhp = powerFanShaftActual_bhp;
            calculation.MotorLoadRatio = motorLoadRatio;
            calculation.EfficiencyMotorActual_fraction = efficiencyMotorActual_fraction;
            calculation.EfficiencyTransmissionActual_fraction = efficiencyTransmissionActual_fraction;
            calculation.EfficiencyVfdActual_fraction = efficiencyVfdActual_fraction;
            calculation.FanElectricalPowerActualArray_kW = fanElectricalPowerActual_kW;
            calculation.FanElectricalPowerActualSingle_kW = fanElectricalPowerActualArray_kW;
            calculation.FanEnergyIndex = feiRaw;

            return calculation;
        }

        /// <summary>
        /// Chooses the motor efficiency equation: AMCA208 always uses the ABB speed-ratio curve,
        /// while AMCA214 uses either ABB or the load-ratio polynomial, as
        /// MotorEfficiencyCalculation selects.
        /// </summary>
        private (double motorLoadRatio, double motorEfficiency) CalculateMotorEfficiencyActual_fraction(double eta_trans_act)
        {
            double motorLoadRatio = double.NaN;
            double efficiencyMotorActual_fraction;
            if (Standard == FanEnergyIndexCalculationStandard.AMCA208)
            {
                efficiencyMotorActual_fraction = CalculateMotorEfficiencyABB_fraction();
            }
            else
            {
                switch (MotorEfficiencyCalculation)
                {
                    case FanEnergyIndexMotorEfficiencyCalculation.Abb:
                        efficiencyMotorActual_fraction = CalculateMotorEfficiencyABB_fraction();
                        break;
                    case FanEnergyIndexMotorEfficiencyCalculation.Amca214:
                        motorLoadRatio = CalculateMotorLoadRatio_fraction(eta_trans_act);
                        efficiencyMotorActual_fraction = CalculateMotorEfficiencyAMCA214_fraction(motorLoadRatio);
                        break;
                    default:
                        throw new NotImplementedException($"Received unknown/invalid FeiMotorEfficiencyCalculation ({MotorEfficiencyCalculation}).");
                }
            }
            return new(motorLoadRatio, efficiencyMotorActual_fraction);
        }
        /// <summary>
        /// ABB Equations.
        /// </summary>
        internal double CalculateMotorEfficiencyABB_fraction()
        {
            // Uses operating speed over nominal speed; for example, a speed ratio of 1 gives
            // (51.033 + 96.17 - 85.492 + 23.763) / 100 = 0.8547, and 0.5 gives 0.8072.
            double motorSpeedRatio = SpeedMotorActual_rpm / SpeedMotorNominal_rpm;

            double eta_motor = (51.033 + (96.17 * motorSpeedRatio) - (85.492 * Math.Pow(motorSpeedRatio, 2)) + (23.763 * Math.Pow(motorSpeedRatio, 3))) / 100d;

            return eta_motor;
        }
        internal double CalculateMotorLoadRatio_fraction(double efficiencyTransmissionActual_fraction)
        {
            // Uses the single-fan shaft power and the motor's nominal power stored by the
            // constructor.
            return CalculateMotorLoadRatio_fraction(PowerMotorNominal_hp, PowerFanShaftActual_bhp, efficiencyTransmissionActual_fraction);
        }
        /// <summary>
        /// AMCA 214-20 Section 4.2.1
        /// </summary>
        internal static double CalculateMotorLoadRatio_fraction(double powerMotorNominal_hp, double powerFanShaftActual_bhp, double efficiencyTransmissionActual_fraction)
        {
            // Motor output is shaft power divided by transmission efficiency, compared with
            // nameplate power; for example, 8 bhp / 0.95 / 10 hp = 0.842.
            return (powerFanShaftActual_bhp / efficiencyTransmissionActual_fraction) / powerMotorNominal_hp;
        }

        /// <summary>
        /// AMCA 214-20 Section 4.2.3
        /// </summary>
        internal double CalculateMotorEfficiencyAMCA214_fraction(double motorLoadRatio)
        {
            // Evaluates the motor's own polynomial in the load ratio, highest available order
            // first, with the coefficients indexed C0 upward.
            double efficiency;

            /*
             * AMCA Std 214 Section 4.2.3:
             * If the motor efficiency is determined using AMCA Std 214 polynomial equation,
             * then the polynomial equation must include, as a minimum, four terms and misc 
             * specifies five-term polynomial equation should have at least 4 digits after the
             * decimal point for the equation coefficients.
             */
            if (Has5EfficiencyCoefficientsMotor)
            {
                //ηMotor = C0 + C1 (Motor Load Ratio) + C2 (Motor Load Ratio)^2 + C3 (Motor Load Ratio)^3+C4(Motor Load Ratio)^4
                efficiency =
                    EfficiencyCoefficientsMotor[0] +
                    EfficiencyCoefficientsMotor[1] * motorLoadRatio +
                    EfficiencyCoefficientsMotor[2] * Math.Pow(motorLoadRatio, 2) +
                    EfficiencyCoefficientsMotor[3] * Math.Pow(motorLoadRatio, 3) +
                    EfficiencyCoefficientsMotor[4] * Math.Pow(motorLoadRatio, 4);
            }
            else if (Has4EfficiencyCoefficientsMotor)
            {
                //ηMotor = C0 + C1 (Motor Load Ratio) + C2 (Motor Load Ratio)^2 + C3 (Motor Load Ratio)^3
                efficiency =
                    EfficiencyCoefficientsMotor[0] +
                    EfficiencyCoefficientsMotor[1] * motorLoadRatio +
                    EfficiencyCoefficientsMotor[2] * Math.Pow(motorLoadRatio, 2) +
                    EfficiencyCoefficientsMotor[3] * Math.Pow(motorLoadRatio, 3);
            }
            else
            {
                // With no coefficients on the motor, the ABB speed-ratio curve is used, so the
                // load ratio is ignored.
                efficiency = CalculateMotorEfficiencyABB_fraction();
            }

            return efficiency;
        }

        /// <summary>
        /// AMCA 208-18 Equation 4
        /// </summary>
        internal double CalculateFanShaftPowerReferenceAMCA208_hp()
        {
            // Total array airflow; the constant M of 250 cfm is added to it in the result.
            double airflow_cfm = AirflowSingleFan_cfm * FanQuantity;
            double M = 250;
            double P_SA = AirPressure_inwg;
            double K_SE = 0.4;
            double C_pb;
            switch (AirPressureBasis)
            {
                case FanEnergyIndexAirPressureBasis.InletTotalPressure:
                    C_pb = 0.6;
                    break;
                case FanEnergyIndexAirPressureBasis.OutletTotalPressure:
                    C_pb = 0.66;
                    break;
                default:
                    throw new NotImplementedException($"Received unknown/invalid FeiAirPressureBasis ({AirPressureBasis}).");
            }
            double rho_actual = AirDensity_lbmFT3;
            double rho_default = 0.075;
            // Adds 0.4 inwg scaled by the density ratio to the actual pressure; at the default
            // density 0.075, 2 inwg becomes 2.4.
            double P_SO = P_SA + K_SE * (rho_actual / rho_default);

            // For 10,000 cfm, one fan, 2 inwg, standard density and outlet basis (C_pb 0.66), this
            // gives 10250 × 2.4 / 4186.38 = 5.876 hp.
            return (airflow_cfm + M) * P_SO / (6343 * C_pb);
        }

        /// <summary>
        /// AMCA 214-20 Section 4.2.2 Equation 18 
        /// </summary>
        internal double CalculateFanShaftPowerReferenceAMCA214_hp()
        {
            // Same structure as the AMCA 208 method; only the divisor constant differs (6343.3
            // instead of 6343).
            double airflow_cfm = AirflowSingleFan_cfm * FanQuantity;
            double M = 250d;
            double P_SA = AirPressure_inwg;
            double K_SE = 0.4;
            double C_pb;
            switch (AirPressureBasis)
            {
                case FanEnergyIndexAirPressureBasis.InletTotalPressure:
                    C_pb = 0.6;
                    break;
                case FanEnergyIndexAirPressureBasis.OutletTotalPressure:
                    C_pb = 0.66;
                    break;
                default:
                    throw new NotImplementedException($"Received unknown/invalid FeiAirPressureBasis ({AirPressureBasis}).");
            }
            double rho_actur = AirDensity_lbmFT3;
            double rho_default = 0.075;
            double P_SO = P_SA + K_SE * (rho_actur / rho_default);

            // For the same 10,000 cfm, 2 inwg, outlet-basis example, this gives 10250 × 2.4 /
            // 4186.58 = 5.876 hp.
            return (airflow_cfm + M) * P_SO / (6343.3 * C_pb);
        }

        /// <summary>
        /// From R2011 AMCA 214-20 Section 6.4
        /// </summary>
        internal static double CalculateTransmissionEfficiencyReference_fraction(double fanShaftReferencePower_hp)
        {
            // The reference fan is always treated as V-belt driven.
            return CalculateTransmissionEfficiency_fraction(fanShaftReferencePower_hp, FanDriveType.V_BELT_DRIVE);
        }
        internal double CalculateTransmissionEfficiency_fraction()
        {
            // Uses the impeller's single-fan shaft power, so it needs an instance built from a
            // fan.
            return CalculateTransmissionEfficiency_fraction(Impeller.OperatingPointActualSingleFan.Power_bhp, FanDrive);
        }
        /// <summary>
        /// From R2011 AMCA 214-20 Section 6.4
        /// </summary>
        internal static double CalculateTransmissionEfficiency_fraction(double powerFanShaft_hp, FanDriveType drive)
        {
            double efficiencyTransmission_fraction;
            // Drive types other than direct and V-belt throw.
            switch (drive)
            {
                case FanDriveType.DIRECT_DRIVE:
                    efficiencyTransmission_fraction = 1;
                    break;
                case FanDriveType.V_BELT_DRIVE:
                    // Belt efficiency rises toward 0.96 as power grows; for example, 10 hp gives
                    // 0.96 × (10 / 12.2)^0.05 = 0.9505.
                    efficiencyTransmission_fraction = 0.96 * Math.Pow((powerFanShaft_hp / (powerFanShaft_hp + 2.2)), 0.05);
                    break;
                default:
                    throw new NotImplementedException($"Received unknown/invalid {nameof(FanDriveType)} ({drive}).");
            }
            return efficiencyTransmission_fraction;
        }

        /// <summary>
        /// AMCA 208-18 Section 4
        /// </summary>
        internal static double CalculateMotorPowerReference_hp(double fanShaftPowerReference_hp, double transmissionEfficiencyReference_fraction)
        {
            // Reference motor output is the power the motor must deliver so that the shaft
            // receives the reference power after belt losses.
            return fanShaftPowerReference_hp / transmissionEfficiencyReference_fraction;
        }
        /// <summary>
        /// AMCA 214-20 Section 2.6
        /// </summary>
        internal static double CalculateMotorPowerDefault_hp(double fanShaftPowerActual_hp, double transmissionEfficiencyDefault_fraction)
        {
            // Divides actual shaft power by the default transmission efficiency to give the motor
            // power needed.
            return fanShaftPowerActual_hp / transmissionEfficiencyDefault_fraction;
        }

        /// <summary>
        /// AMCA 208-18 Equation 8
        /// </summary>
        internal static double CalculateMotorEfficiencyReference_hp(double powerMotorOutputReference_hp)
        {
            double C3 = -0.003812;
            double C2 = 0.025834;
            double C1 = -0.072577;
            double C_Lg = 0.125559;
            double C0 = 0.850274;

            /*
             * From AMCA 208-18 Below Equation 8
             * For motor rated power of 250 hp (187 kW) and above the efficiency is fixed at 0.962.
             */
            if (powerMotorOutputReference_hp >= 250)
            {
                // Zeroing every other coefficient leaves only C0, so references of 250 hp or more
                // get exactly 0.962.
                C3 = 0;
                C2 = 0;
                C1 = 0;
                C_Lg = 0;
                C0 = 0.962;
            }

            // Converts horsepower to kilowatts, so the polynomial runs in log10 of kW; 10 hp gives
            // x = 7.457 and an efficiency of about 0.920, while a zero or negative power gives a
            // non-finite result.
            double x = powerMotorOutputReference_hp * 0.7457;
            double efficiencyMotorReference_hp =
                C3 * Math.Pow(Math.Log10(x), 4d) +
                C2 * Math.Pow(Math.Log10(x), 3d) +
                C1 * Math.Pow(Math.Log10(x), 2d) +
                C_Lg * Math.Pow(Math.Log10(x), 1d) +
                C0;

            return efficiencyMotorReference_hp;
        }
        /// <summary>
        /// AMCA 208-18 Equation 9
        /// </summary>
        internal static double CalculateFanElectricalPowerReference_kW(double powerFanShaftReference_bhp, double efficiencyTransmissionReference_fraction, double efficiencyMotorReference_fraction)
        {
            double VFD_Efficiency = 1d;// † 1.00 may be used instead of 0.95 for Reference Fan VFD Efficiency.

            // Reference electrical power is shaft power divided by each efficiency in turn, then
            // converted from hp to kW.
            double FactorFanShaft = 1 / efficiencyTransmissionReference_fraction;
            double FactorMotor = 1 / efficiencyMotorReference_fraction;
            double FactorVfd = 1 / VFD_Efficiency;

            return powerFanShaftReference_bhp * FactorFanShaft * FactorMotor * FactorVfd * 0.7457;
        }
        internal static double CalculateFanElectricalPowerActual_kW(double powerFanShaftActual_bhp, int fanQuantity, double efficiencyMotorActual_fraction, double efficiencyTransmissionActual_fraction, double efficiencyVfdActual_fraction = double.NaN)
        {
            // A missing or out-of-range controller efficiency is treated as lossless.
            if (double.IsNaN(efficiencyVfdActual_fraction) || efficiencyVfdActual_fraction < 0 || efficiencyVfdActual_fraction > 1)
            {
                efficiencyVfdActual_fraction = 1d; // † 1.00 may be used instead of 0.95 for Reference Fan VFD Efficiency.
            }

            double FactorFanShaft = 1 / efficiencyTransmissionActual_fraction;
            // Motor and controller efficiencies are multiplied; for example, 8 bhp, 1 fan, belt
            // 0.95, motor 0.9, VFD 0.97 gives 8 / 0.95 / 0.873 × 0.7457 = 7.19 kW.
            double FactorMotor = 1 / (efficiencyMotorActual_fraction * efficiencyVfdActual_fraction);

            // Scales the per-fan shaft power by the fan count, so the result is the array total.
            return powerFanShaftActual_bhp * fanQuantity * FactorFanShaft * FactorMotor * 0.7457;
        }

        /// <summary>
        /// Copies a nullable input into its field, or records the name when the input is null and
        /// leaves the field at its current value (NaN for the efficiency fields).
        /// </summary>
        static void Assign<T>(T? value, string name, ref T field, ref List<string> nulls) where T : struct
        {
            if (value == null)
            {
                nulls.Add(name);
            }
            else
            {
                field = value.GetValueOrDefault();
            }
        }
    }
}
