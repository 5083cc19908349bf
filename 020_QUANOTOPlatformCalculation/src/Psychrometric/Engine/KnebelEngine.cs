/*
 * Computes moist-air properties in imperial units from one pair of inputs plus an altitude.
 * UpdateConditions clears every cached value, derives pressure from altitude, stores the two
 * inputs and works out dry bulb and humidity ratio, solving iteratively when dry bulb is not one
 * of the inputs. Most other properties are computed on first read from dry bulb, humidity ratio
 * and pressure, then cached in their nullable fields, so reads can cascade (dynamic viscosity
 * reads relative humidity, which reads humidity ratio). The cached pressure is in psi, while the
 * formula helpers take inches of mercury. Until UpdateConditions or CopyOf has set the base
 * values, reading them or anything derived from them throws NotImplementedException.
 */
using QUANOTO.Platform.Calculation.Math;
using QUANOTO.Platform.Domain.Enum;
using QUANOTO.Platform.Domain.Interface;
using System;
using static System.Math;

namespace QUANOTO.Platform.Calculation.Psychrometric.Engine
{
    /// <summary>
    /// One object is both the engine that accepts inputs and the property set that reports results,
    /// so values read back reflect the latest UpdateConditions or CopyOf.
    /// </summary>
    internal class KnebelEngine : IPsychrometricEngine, IPsychrometricProperties
    {
        /// <summary>
        /// Each nullable field is a cache in which null means not yet known. altitude, dryBulb and
        /// humidityRatio are written only by UpdateConditions and CopyOf, and their getters throw
        /// instead of computing; the others are filled lazily by their getters, or stored directly
        /// when they were one of the two inputs.
        /// </summary>
        private int? altitude;
        private double? atmosphericPressure;
        private double? density;
        private double? dewPoint;
        private double? dryBulb;
        private double? dynamicViscosity;
        private double? enthalpy;
        private double? grains;
        private double? humidityRatio;
        private double? kinematicViscosity;
        private double? relativeHumidity;
        private double? specificHeat;
        private double? thermalConductivity;
        private double? wetBulb;

        /// <summary>
        /// The three-argument helper overloads pass this as fs, so each multiplication or division
        /// by fs in the four-argument versions leaves the value unchanged.
        /// </summary>
        private readonly double FS_Ignore = 1.0;

        public int Altitude
        {
            get
            {
                if (!altitude.HasValue)
                    throw new NotImplementedException();
                return altitude.Value;
            }
        }

        public double AtmosphericPressure
        {
            get
            {
                // ResetDependentProperties clears this, but UpdateConditions sets it again; when
                // it is null it is rebuilt from Altitude, which throws if no altitude has been
                // given.
                if (!atmosphericPressure.HasValue)
                    atmosphericPressure = AtmosphericPressure_psi(Altitude);
                return atmosphericPressure.Value;
            }
        }

        public double Density
        {
            get
            {
                if (!density.HasValue)
                    density = Density_DB_w(DryBulb, HumidityRatio, AtmosphericPressure * 2.036020461077673);
                return density.Value;
            }
        }

        public double DewPoint
        {
            get
            {
                if (!dewPoint.HasValue)
                    dewPoint = Dewpoint_DB_w(DryBulb, HumidityRatio, AtmosphericPressure * 2.036020461077673);
                return dewPoint.Value;
            }
        }

        public double DryBulb_F => DryBulb;

        public double DryBulb
        {
            get
            {
                if (!dryBulb.HasValue)
                    throw new NotImplementedException();
                return dryBulb.Value;
            }
        }

        public double DynamicViscosity
        {
            get
            {
                if (!dynamicViscosity.HasValue)
                    dynamicViscosity = CalculateDynamicViscosity(DryBulb, RelativeHumidity, Altitude);
                return dynamicViscosity.Value;
            }
        }

        public double Enthalpy
        {
            get
            {
                if (!enthalpy.HasValue)
                    enthalpy = Enthalpy_DB_w(DryBulb, HumidityRatio);
                return enthalpy.Value;
            }
        }

        public double Grains
        {
            get
            {
                // There are 7000 grains to the pound, so a humidity ratio of 0.01 gives 70 grains;
                // when grains was an input, the stored input is returned instead.
                if (!grains.HasValue)
                    grains = HumidityRatio * 7000.0;
                return grains.Value;
            }
        }

        public double HumidityRatio
        {
            get
            {
                if (!humidityRatio.HasValue)
                    throw new NotImplementedException();
                return humidityRatio.Value;
            }
        }

        public double KinematicViscosity
        {
            get
            {
                if (!kinematicViscosity.HasValue)
                    throw new NotImplementedException();
                return kinematicViscosity.Value;
            }
        }

        public double RelativeHumidity
        {
            get
            {
                if (!relativeHumidity.HasValue)
                    relativeHumidity = RelativeHumidity_DB_w(DryBulb, HumidityRatio, AtmosphericPressure * 2.036020461077673) * 100.0;
                return relativeHumidity.Value;
            }
        }

        public double SpecificHeat
        {
            get
            {
                if (!specificHeat.HasValue)
                    specificHeat = SpecificHeat_DB_w(DryBulb, HumidityRatio, AtmosphericPressure * 2.036020461077673);
                return specificHeat.Value;
            }
        }

        public double ThermalConductivity
        {
            get
            {
                if (!thermalConductivity.HasValue)
                    thermalConductivity = CalculateThermalConductivity(DryBulb, RelativeHumidity, Altitude);
                return thermalConductivity.Value;
            }
        }

        public double WetBulb
        {
            get
            {
                if (!wetBulb.HasValue)
                    wetBulb = Wetbulb_DB_w(DryBulb, HumidityRatio, AtmosphericPressure * 2.036020461077673);
                return wetBulb.Value;
            }
        }

        public double AltitudeAdjustmentRatio { get { throw new NotImplementedException(); } }

        public IPsychrometricEngine CopyOf()
        {
            // Only altitude, pressure, dry bulb and humidity ratio are copied, and the copy
            // recomputes everything else on demand. A value that was stored as an input, such as a
            // wet bulb, is therefore recalculated from humidity ratio rather than carried over.
            // Reading these four here throws if this instance has no conditions yet.
            return new KnebelEngine()
            {
                altitude = Altitude,
                atmosphericPressure = AtmosphericPressure,
                dryBulb = DryBulb,
                humidityRatio = HumidityRatio
            };
        }

        /// <summary>
        /// The order matters: caches are cleared first so nothing from the previous state survives,
        /// then altitude and pressure are set, because several cases solve for dry bulb with the
        /// inHg pressure of the new altitude. Relative humidity inputs are percentages from 0 to
        /// 100.
        /// </summary>
        public void UpdateConditions(PsychrometricInputOption selectedInputs, double input1, double input2, int alt)
        {
            //Reset dependent properties
            ResetDependentProperties();

            //Update independent properties
            altitude = alt;
            atmosphericPressure = AtmosphericPressure_psi(alt);
            // The solvers and conversion helpers below take this local inHg value, while the
            // property getters later rescale the cached psi value; both come from the same
            // altitude formula.
            double atmosphericPressure_inHg = AtmosphericPressure_inHg(alt);

            //Check the psychrometric inputs to verify there aren't any invalid forms of input
            PsychrometricHelper.CheckPsychrometricInputs(selectedInputs, input1, input2, alt);

            // Each case stores its inputs in their cache fields first, so reading those properties
            // later returns the given values rather than recomputed ones. Each case then derives
            // humidityRatio and, where needed, dryBulb; those two and pressure drive every other
            // property.
            switch (selectedInputs)
            {
                // For this option input1 is the dry bulb and input2 the grains; 140 grains gives a
                // humidity ratio of 0.02.
                case PsychrometricInputOption.Input_GrainsAndDryBulb:
                    dryBulb = input1;
                    grains = input2;
                    humidityRatio = Grains / 7000.0f;
                    break;
                case PsychrometricInputOption.Input_DryBulbAndWetBulb:
                    dryBulb = input1;
                    wetBulb = input2;
                    // WetBulb reads back the stored input, so the humidity ratio is solved from
                    // the given dry bulb and wet bulb at the altitude's pressure.
                    humidityRatio = HumidityRatio_DB_WB(DryBulb, WetBulb, atmosphericPressure_inHg);
                    break;
                case PsychrometricInputOption.Input_DryBulbAndRelativeHumidity:
                    dryBulb = input1;
                    relativeHumidity = input2;
                    humidityRatio = HumidityRatio_DB_RH(DryBulb, RelativeHumidity, atmosphericPressure_inHg);
                    break;
                case PsychrometricInputOption.Input_DryBulbAndSpecificHeat:
                    throw new NotImplementedException();
                case PsychrometricInputOption.Input_DryBulbAndDensity:
                    throw new NotImplementedException();
                case PsychrometricInputOption.Input_DryBulbAndDewPoint:
                    dryBulb = input1;
                    dewPoint = input2;
                    // Air with this dew point holds the saturated humidity ratio at that
                    // temperature, so the dew point is passed as both dry and wet bulb; with equal
                    // arguments VaporPressure_DB_WB returns the saturation pressure.
                    humidityRatio = HumidityRatio_DB_WB(DewPoint, DewPoint, atmosphericPressure_inHg);
                    break;
                case PsychrometricInputOption.Input_DryBulbAndHumidityRatio:
                    dryBulb = input1;
                    humidityRatio = input2;
                    break;
                case PsychrometricInputOption.Input_GrainsAndDensity:
                    grains = input1;
                    density = input2;
                    humidityRatio = Grains / 7000;
                    // humidityRatio is assigned before the solver call because HumidityRatio is
                    // read as its argument and would throw while still null after the reset.
                    dryBulb = CalculateDryBulbFromGrainsAndDensity(HumidityRatio, Density, atmosphericPressure_inHg);
                    break;
                case PsychrometricInputOption.Input_GrainsAndSpecfiicHeat:
                    throw new NotImplementedException();
                case PsychrometricInputOption.Input_GrainsAndWetBulb:
                    throw new NotImplementedException();

                case PsychrometricInputOption.Input_GrainsAndEnthalpy:
                    grains = input1;
                    enthalpy = input2;
                    humidityRatio = Grains / 7000;
                    dryBulb = CalculateDryBulbFromGrainsAndEnthalpy(HumidityRatio, Enthalpy, atmosphericPressure_inHg);
                    break;
                case PsychrometricInputOption.Input_GrainsAndDewPoint:
                    throw new NotImplementedException();

                case PsychrometricInputOption.Input_EnthalpyAndRelativeHumidity:
                    enthalpy = input1;
                    relativeHumidity = input2;
                    // Dry bulb is solved first because the humidity ratio obtained from relative
                    // humidity depends on it.
                    dryBulb = CalculateDryBulbFromEnthalpyAndRelativeHumidity(Enthalpy, RelativeHumidity, atmosphericPressure_inHg);
                    humidityRatio = HumidityRatio_DB_RH(DryBulb, RelativeHumidity, atmosphericPressure_inHg);
                    break;
                case PsychrometricInputOption.Input_EnthalpyAndSpecificHeat:
                    throw new NotImplementedException();
                case PsychrometricInputOption.Input_EnthalpyAndGrains:
                    throw new NotImplementedException();

                case PsychrometricInputOption.Input_WetBulbAndDewpoint:
                    throw new NotImplementedException();

                case PsychrometricInputOption.Input_DewpointAndHumidityRatio:
                    throw new NotImplementedException();
                default:
                    // Any option value without a case above ends here.
                    throw new ArgumentException("Did not find a method for solving the selected inputs.");
            }
        }

        /// <summary>
        /// Solves for dry bulb when humidity ratio, density, and atmosphericPressure are inputs.
        /// </summary>
        /// <param name="humidityRatio">Humidity Ratio:  pounds water vapor per pound dry air.</param>
        /// <param name="density">Density: pounds dry air per cubic foot.</param>
        /// <param name="atmPress_inHg">Atmosphereic Pressure: inches mercury.</param>
        private double CalculateDryBulbFromGrainsAndDensity(double humidityRatio, double density, double atmPress_inHg)
        {
            // The solver collects (dry bulb, density) points across iterations, and each new guess
            // is interpolated toward the target density from the points gathered so far.
            SolverManager solver = new SolverManager();

            // The lowest allowed dry bulb sits just above the dew point of this humidity ratio,
            // floored at -50, and later guesses are held at or above it.
            double minDryBulb = Dewpoint_DB_w(50, humidityRatio, atmPress_inHg) + .001f;
            minDryBulb = Max(minDryBulb, -50);
            double density1 = Density_DB_w(minDryBulb, humidityRatio, atmPress_inHg);

            // Density falls as dry bulb rises, because specific volume grows with dry bulb +
            // 459.67. The density at the lowest allowed dry bulb is therefore the largest
            // reachable, and a larger target has no solution.
            if (density > density1)
            {
                throw new ArgumentOutOfRangeException("Target density is lower than the minimum for the given humidity ratio.");
            }

            solver.AddDataPoint(minDryBulb, density1);


            // This is the starting guess; if it lies below the lower bound, the search starts 10
            // degrees above that bound instead.
            double dryBulb = 68.8702f;
            if (dryBulb < minDryBulb)
                dryBulb = minDryBulb + 10;

            for (int iterations = 0; iterations < 1000; iterations++)
            {
                double tempDensity = Density_DB_w(dryBulb, humidityRatio, atmPress_inHg);
                // Convergence means agreement to six significant digits; for example, 0.07369921
                // and 0.07369918 both round to 0.0736992.
                if (MathFunctions.RoundSignificantDigits(tempDensity, 6) == MathFunctions.RoundSignificantDigits(density, 6))
                    return dryBulb;

                solver.AddDataPoint(dryBulb, tempDensity);
                dryBulb = solver.GetNextGuess(SolverMethod.LinearInterpolation, density);
                // Interpolated guesses below the lower bound are pulled back to it, so the next
                // density evaluation stays on the allowed side.
                if (dryBulb < minDryBulb)
                {
                    dryBulb = minDryBulb;
                }
            }

            //If computation didn't happen quickly then consider it a 'fail'
            return double.NaN;
        }

        /// <summary>
        /// Finds the dry bulb at which air at the given relative humidity (a percentage) has the
        /// target enthalpy. It first takes 10-degree steps from 50 to bracket the answer, then
        /// bisects that bracket. Each trial computes humidity ratio from the trial dry bulb and the
        /// fixed relative humidity, then that air's enthalpy.
        /// </summary>
        private double CalculateDryBulbFromEnthalpyAndRelativeHumidity(double enthalpy, double relativeHumidity, double atmPress_inHg)
        {
            double tempDB = 50;
            int iterationNumber = 0;

            double minDB = double.NaN;
            double maxDB = double.NaN;

            do
            {
                iterationNumber++;
                double tempW = HumidityRatio_DB_RH(tempDB, relativeHumidity, atmPress_inHg);
                double tempHentalpy = Enthalpy_DB_w(tempDB, tempW);

                // A trial whose enthalpy is above the target becomes the upper bound and any other
                // trial the lower bound. The search stops as soon as both exist, so the bracket is
                // 10 degrees wide.
                if (tempHentalpy > enthalpy)
                {
                    maxDB = tempDB;
                }
                else
                {
                    minDB = tempDB;
                }

                if (!(double.IsNaN(maxDB) || double.IsNaN(minDB)))
                    break;

                // Only one bound exists at this point, so the step moves toward the missing one:
                // up from 50 while enthalpy is too low, down while it is too high.
                if (double.IsNaN(maxDB))
                {
                    tempDB += 10;
                }
                else if (double.IsNaN(minDB))
                {
                    tempDB -= 10;
                }

            } while (iterationNumber < 40);

            // The bracket must be found within 39 trials, which means between -330 and 430 when
            // stepping from 50; otherwise the inputs are treated as unsolvable.
            if (iterationNumber >= 40)
                throw new ArithmeticException("Cannot solve for RH and h");

            //Bisection method to find temperature
            iterationNumber = 0;
            tempDB = (maxDB + minDB) / 2;
            do
            {
                iterationNumber++;
                double tempW = HumidityRatio_DB_RH(tempDB, relativeHumidity, atmPress_inHg);
                double tempHentalpy = Enthalpy_DB_w(tempDB, tempW);
                // The loop stops once the bracket is narrower than 0.001 degrees, and the current
                // midpoint is returned. Halving 10 degrees takes 14 steps (10 / 2^14 ≈ 0.0006),
                // well inside the 40-iteration limit.
                if (Abs(maxDB - minDB) < .001)
                    break;

                if (tempHentalpy > enthalpy)
                {
                    maxDB = tempDB;
                }
                else
                {
                    minDB = tempDB;
                }

                tempDB = (maxDB + minDB) / 2;
            } while (iterationNumber < 40);
            if (iterationNumber >= 40)
                throw new ArithmeticException("Cannot solve for RH and h");

            return tempDB;
        }

        /// <summary>
        /// Solves for dry bulb when humidity ratio, enthalpy, and atmosphericPressure are inputs.
        /// 
        /// Iterative method uses linear interpolation to find results quickly and tight tolerances for convergence.
        /// </summary>
        /// <param name="humidityRatio">Humidity Ratio:  pounds water vapor per pound dry air.</param>
        /// <param name="enthalpy">Enthalpy: btu per pound of dry air.</param>
        /// <param name="atmPress_inHg">Atmosphereic Pressure: inches mercury.</param>
        private double CalculateDryBulbFromGrainsAndEnthalpy(double humidityRatio, double enthalpy, double atmPress_inHg)
        {
            // This uses the same scheme as the density solver, but enthalpy rises with dry bulb.
            // For fixed w it is (0.24 + 0.444 w)·db + 1061 w, so w = 0.01 and h = 27.72 give db =
            // (27.72 − 10.61) / 0.24444 ≈ 70.
            SolverManager solver = new SolverManager();

            // The lower bound is the dew point itself, with no offset or floor; its enthalpy is
            // the smallest reachable, so smaller targets are rejected.
            double minDryBulb = Dewpoint_DB_w(50, humidityRatio, atmPress_inHg);
            double density1 = Enthalpy_DB_w(minDryBulb, humidityRatio);

            if (enthalpy < density1)
            {
                throw new ArgumentOutOfRangeException("Target enthalpy is lower than the minimum for the given humidity ratio.");
            }

            solver.AddDataPoint(minDryBulb, density1);

            double dryBulb = 100;
            if (dryBulb < minDryBulb)
                dryBulb = minDryBulb + 10;

            for (int iterations = 0; iterations < 1000; iterations++)
            {
                double tempDensity = Enthalpy_DB_w(dryBulb, humidityRatio);
                // A guess is accepted on a six-significant-digit match or a relative error below
                // about 1.5e-5; for a target of 27.72 that is roughly ±0.0004.
                if (MathFunctions.RoundSignificantDigits(tempDensity, 6) == MathFunctions.RoundSignificantDigits(enthalpy, 6) ||
                    Abs((tempDensity - enthalpy) / enthalpy) < .000015f)
                    return dryBulb;

                solver.AddDataPoint(dryBulb, tempDensity);
                dryBulb = (float)solver.GetNextGuess(SolverMethod.LinearInterpolation, enthalpy);

                // keep the guess at or above the dew point so the humidity ratio stays valid
                if (dryBulb < minDryBulb)
                {
                    dryBulb = minDryBulb;
                }
            }

            // Failing to converge within 1000 iterations throws here, whereas the density solver
            // returns NaN.
            throw new ArgumentOutOfRangeException("CalculateDryBulbFromGrainsAndEnthalpy");
        }

        /// <summary>
        /// Empirical polynomial in dry bulb, relative humidity as a fraction (phi) and pressure in
        /// psi. It has cubic terms in each variable and pairwise cross terms up to squares, no term
        /// combines all three, and the fit's value is returned with no range check.
        /// </summary>
        private double CalculateDynamicViscosity(double dryBulb, double relativeHumidity, int altitude)
        {
            double DBT = dryBulb;
            double RH = relativeHumidity;

            double press = AtmosphericPressure_psi(altitude);
            double phi = RH / 100;

            double DBT_2 = DBT * DBT;
            double DBT_3 = DBT_2 * DBT;
            double phi_2 = phi * phi;
            double phi_3 = phi_2 * phi;
            double press2 = press * press;
            double press3 = press2 * press;

            double dynamicViscosity = 0.0400402783 +
                0.0000797097505 * DBT -
                0.000000202632866 * DBT_2 -
                0.000000000838256628 * DBT_3 -
                0.000129384344 * phi -
                0.00174926606 * phi_2 -
                0.000114026466 * phi_3 +
                0.0000229099783 * press -
                0.0000168307708 * press2 +
                0.000000854135647 * press3 -
                0.000000964457735 * DBT * phi +
                0.00000991915528 * DBT * phi_2 -
                0.00000281046741 * DBT * press +
                0.000000114321029 * DBT * press2 -
                0.0000000266962397 * DBT_2 * phi -
                0.000000178577107 * DBT_2 * phi_2 +
                0.0000000579179456 * DBT_2 * press -
                0.00000000231670684 * DBT_2 * press2 +
                0.00000103810875 * phi * press +
                0.000000627191855 * phi * press2 +
                0.000404003385 * phi_2 * press -
                0.0000167057186 * phi_2 * press2;

            return dynamicViscosity;
        }

        /// <summary>
        /// Quadratic fit in the same three variables, with only first-order cross terms between
        /// them.
        /// </summary>
        private double CalculateThermalConductivity(double dryBulb, double relativeHumidity, int altitude)
        {
            double DBT = dryBulb;
            double RH = relativeHumidity;

            double press = AtmosphericPressure_psi(altitude);
            double phi = RH / 100;

            double DBT_2 = DBT * DBT;
            double phi_2 = phi * phi;
            double press2 = press * press;

            double thermalConductivity = 0.0128509104 +
                (0.0000240582007 * DBT) +
                (0.00000000703613687 * (DBT_2)) +
                (0.000110336144 * phi) -
                (0.000120643080 * (phi_2)) +
                (0.0000013299876 * press) -
                (0.000000166744257 * (press2)) +
                (0.00000155945623 * DBT * phi) -
                (0.0000000368412765 * DBT * press) +
                (0.0000016070317 * phi * press);

            return thermalConductivity;
        }

        /// <summary>
        /// Clears everything but dry bulb and altitude. UpdateConditions assigns dry bulb
        /// and altitude afresh in every case that returns. Grains is cleared so that, when a case
        /// does not set it, Grains is recomputed from the new humidity ratio.
        /// </summary>
        private void ResetDependentProperties()
        {
            grains = null;
            wetBulb = null;
            humidityRatio = null;
            relativeHumidity = null;
            enthalpy = null;
            density = null;
            dewPoint = null;
            specificHeat = null;
            // Pressure is cleared with the rest, but UpdateConditions sets it again right away
            // from the new altitude; otherwise the getter would rebuild it from Altitude.
            atmosphericPressure = null;
            dynamicViscosity = null;
            thermalConductivity = null;
            kinematicViscosity = null;
        }

        /// <summary>
        /// Enthalpy per pound of dry air is a sensible part, 0.24·db, plus w times the vapor term.
        /// db = 70 and w = 0.01 give 16.8 + 0.01·1092.08 ≈ 27.72.
        /// </summary>
        private double Enthalpy_DB_w(double db, double w)
        {
            return 0.24 * db + w * (1061.0 + 0.444 * db);
        }

        /// <summary>
        /// Gets the vapor pressure from humidity ratio, takes its natural log, and evaluates one of
        /// two quadratics in that log. The choice compares w with the saturated humidity ratio at
        /// 32 °F rather than comparing temperatures.
        /// </summary>
        private double Dewpoint_DB_w(double db, double w, double pb, double fs)
        {
            double wFreezing;
            double pw;
            double tdp;

            // Humidity ratio at saturation at the freezing point
            wFreezing = HumidityRatio_DB_WB(32.0, 32.0, pb);

            // Calculate vapor pressure based on humidity ratio and atmospheric pressure
            pw = pb * w / ((0.62198 + w) * fs);

            // A zero humidity ratio gives zero pressure, whose log is undefined, so the pressure
            // is raised to 0.000001; the result stays finite but gives a very low dew point.
            if (pw <= 0.0)
                pw = 0.000001;

            pw = Log(pw);

            // Calculate dew point
            if (w < wFreezing)
            {
                // Dew Point below freezing point
                tdp = 71.98 + (24.873 + 0.8927 * pw) * pw;
            }
            else
            {
                // Dew Point above freezing point
                tdp = 79.047 + (30.579 + 1.8893 * pw) * pw;
            }

            return tdp;
        }

        private double Dewpoint_DB_w(double db, double w, double AtmPress_inHg)
        {
            return Dewpoint_DB_w(db, w, AtmPress_inHg, FS_Ignore);
        }
        /// <summary>
        /// Turns a dry bulb and wet bulb pair into humidity ratio through the vapor pressure from
        /// VaporPressure_DB_WB and w = 0.62198·pv/(p − pv). With db equal to wb this gives the
        /// saturated humidity ratio at that temperature, which the dew point and relative humidity
        /// code rely on.
        /// </summary>
        private double HumidityRatio_DB_WB(double db, double wb, double AtmPress_inHg, double fs)
        {
            double vp_db_wb;
            double w;

            vp_db_wb = VaporPressure_DB_WB(db, wb, AtmPress_inHg, fs);
            vp_db_wb = vp_db_wb * fs;

            w = 0.62198 * vp_db_wb / (AtmPress_inHg - vp_db_wb);

            if (w < 0.0)
            {

                // If there's a problem, make an estimated calculation to no humidity
                // The appropriate wet bulb temp that can be calculated from DB_WB is
                // db - 0.1
                // This results in a low humidity ratio
                wb = db - 0.1;

                vp_db_wb = VaporPressure_DB_WB(db, wb, AtmPress_inHg, fs);
                vp_db_wb = vp_db_wb * fs;

                w = 0.62198 * vp_db_wb / (AtmPress_inHg - vp_db_wb);

                // The final floor keeps the returned ratio positive even when the retry also gives
                // a negative value.
                if (w < 0.0)
                    w = 0.00001;
            }

            return w;
        }

        private double HumidityRatio_DB_WB(double db, double wb, double AtmPress_inHg)
        {
            return HumidityRatio_DB_WB(db, wb, AtmPress_inHg, FS_Ignore);
        }

        /// <summary>
        /// When dry bulb exceeds wet bulb, the saturated humidity ratio at the wet bulb is
        /// corrected by the wet-bulb relation and turned back into a partial pressure. Otherwise
        /// the saturation pressure at the wet bulb is returned as is.
        /// </summary>
        private double VaporPressure_DB_WB(double db, double wb, double AtmPress_inHg, double fs)
        {
            double pwb;
            double vp_db_wb;
            double numerator;
            double denominator;
            double w;

            pwb = SaturatedVaporPressure_DB(wb);

            vp_db_wb = pwb;
            if (db > wb)
            {
                w = 0.62198 * pwb * fs / (AtmPress_inHg - pwb * fs);

                // At db = wb the numerator is (1093 − 0.556 wb)·w and the denominator is 1093 −
                // 0.556 wb, so w would be unchanged; the correction only matters when db > wb.
                numerator = ((1093.0 - 0.556 * wb) * w) - (0.24 * (db - wb));
                denominator = 1093.0 + (0.444 * db) - wb;

                w = numerator / denominator;

                vp_db_wb = AtmPress_inHg * w / ((0.62198 + w) * fs);
            }

            return vp_db_wb;
        }

        private double VaporPressure_DB_WB(double db, double wb, double AtmPress_inHg)
        {
            return VaporPressure_DB_WB(db, wb, AtmPress_inHg, FS_Ignore);
        }

        //Hyland-Wexler
        private double SaturatedVaporPressure_DB(double db)
        {
            // The first seven coefficients serve temperatures below 32 °F and the last six the
            // rest. Each branch evaluates ln p = c/T + c + c·ln T plus a power series in T.
            double[] c = {-5674.5359,
                    6.3925247,
                    -0.009677843,
                    0.00000062215701,
                    0.0000000020747825,
                    -0.0000000000009484024,
                    4.1635019,
                    -5800.2206,
                    1.3914993,
                    -0.048640239,
                    0.000041764768,
                    -0.000000014452093,
                    6.5459673};

            double t, tLn, result, tempR, d;

            // Converts °F to an absolute temperature; 68 °F gives 273.16 + 20 = 293.16.
            tempR = 273.16 + (db - 32.0) / 1.8;

            // The temperature is clamped at 1 so that Log and the 1/T term stay defined for
            // extremely low inputs.
            if (tempR < 1.0)
                tempR = 1.0;

            t = Log(tempR);

            if (db < 32.0)
            {
                result = c[0] / tempR + c[1] + c[6] * t;
                tLn = tempR * (c[2] + tempR * (c[3] + tempR * (c[4] + tempR * c[5])));
            }
            else
            {
                result = c[7] / tempR + c[8] + c[12] * t;
                tLn = tempR * (c[9] + tempR * (c[10] + tempR * c[11]));
            }

            d = result + tLn;
            // Exponentiating gives the pressure, scaled so that callers can compare it with, and
            // subtract it from, pressures in inches of mercury.
            return Exp(d) / 3386.38;
        }
        /// <summary>
        /// Finds the wet bulb whose wet-bulb vapor pressure equals the actual vapor pressure apw.
        /// Starting at the dry bulb, it steps down 0.5 degrees until the computed pressure drops
        /// below apw, then interpolates linearly between that point and the one 0.5 higher.
        /// </summary>
        private double Wetbulb_DB_w(double db, double w, double AtmPress_inHg, double fs)
        {
            double tt, tw, apw, pw, pwt, pwt1, term;
            int maxCounts;

            pw = 0.5;
            maxCounts = 200;
            tw = db;
            apw = AtmPress_inHg * w / ((0.62198 + w) * fs);
            for (int jj = 0; jj < maxCounts; jj++)
            {
                pwt1 = VaporPressure_DB_WB(db, tw, AtmPress_inHg, fs);

                if (pwt1 > apw)
                {
                    tw = tw - pw;
                    pwt1 = VaporPressure_DB_WB(db, tw, AtmPress_inHg, fs);
                    // Each step uses up two counts, so at most 100 steps (50 degrees below dry
                    // bulb) are tried; if no bracket is found, the last trial temperature is
                    // returned.
                    jj++;
                }

                if (pwt1 < apw)
                {
                    tt = tw + pw;
                    pwt = VaporPressure_DB_WB(db, tt, AtmPress_inHg, fs);
                    // term is the fraction of the half-degree step at which apw lies; with tw = 60
                    // and term = 0.4, the result is 0.4·60.5 + 0.6·60 = 60.2.
                    term = (apw - pwt1) / (pwt - pwt1);
                    tw = tt * term + tw * (1.0 - term);
                    break;
                }
            }

            return tw;
        }
        private double Wetbulb_DB_w(double db, double w, double AtmPress_inHg)
        {
            return Wetbulb_DB_w(db, w, AtmPress_inHg, FS_Ignore);
        }

        private double HumidityRatio_DB_RH(double db, double r, double AtmPress_inHg, double fs)
        {
            double pd;
            double r2;
            double w;

            pd = SaturatedVaporPressure_DB(db) * fs;
            r2 = r / 100.0;

            // The (AtmPress − pd) factors cancel, leaving w = 0.62198·pv/(p − pv) with pv = r2·pd,
            // the vapor pressure at the given relative humidity. Because r is a percentage, 50
            // means half the saturation pressure.
            w = r2 * (AtmPress_inHg - pd) / (AtmPress_inHg - (r2 * pd)) * 0.62198 * pd / (AtmPress_inHg - pd);

            return w;
        }

        private double HumidityRatio_DB_RH(double db, double r, double pressAtmosphere_inHg)
        {
            return HumidityRatio_DB_RH(db, r, pressAtmosphere_inHg, FS_Ignore);
        }

        //Stull
        private double AtmosphericPressure_inHg(double altitude)
        {
            double pressure_psi = AtmosphericPressure_psi(altitude);
            return pressure_psi * 2.036020461077673;
        }

        //[Stull]
        private double AtmosphericPressure_psi(double altitude)
        {
            // Pressure falls with altitude from 14.696 at 0; an altitude of 5000 gives
            // 14.696·0.96562^5.2559 ≈ 12.23 psi, or about 24.9 inHg.
            return 14.696 * Pow(1.0 - 6.8754E-6 * altitude, 5.2559);
        }

        private double SpecificVolume_DB_w(double dryBulb_F, double humidityRatio, double pressAtmosphere_inHg)
        {
            // Specific volume grows with dry bulb on the absolute scale (+459.67) and with
            // humidity ratio, and shrinks as pressure rises.
            double part1 = 0.75430 * (dryBulb_F + 459.67) * (1.0 + 1.607858 * humidityRatio);
            double part2 = pressAtmosphere_inHg * (1.0 + humidityRatio);

            return part1 / part2;
        }

        private double Density_DB_w(double dryBulb_F, double humidityRatio, double pressAtmosphere_inHg)
        {
            // Inverts the specific volume and multiplies by (1 − w); db = 70 and w = 0.01 at 29.92
            // inHg give about 0.99 / 13.43 ≈ 0.0737.
            return (1.0 / SpecificVolume_DB_w(dryBulb_F, humidityRatio, pressAtmosphere_inHg)) * (1.0 - humidityRatio);
        }

        private static double WaterVaporPartialPressure(double dryBulb_F, double humidityRatio, double pressAtmosphere_inHg)
        {
            // Partial pressure of vapor from humidity ratio, in the unit of the pressure passed
            // in; the other helpers inline the same relation with 0.62198.
            return pressAtmosphere_inHg * humidityRatio / (0.621945 + humidityRatio);
        }

        private double RelativeHumidity_DB_w(double dryBulb_F, double humidityRatio, double pressAtmosphere_inHg)
        {
            // Wsat and Ps1 are both saturation values at the dry bulb, obtained by passing it as
            // both dry and wet bulb. For a degree of saturation of 0.5 and Ps1/p = 0.02, the
            // result is 0.5 / 0.99 ≈ 0.505.
            double Wsat = HumidityRatio_DB_WB(dryBulb_F, dryBulb_F, pressAtmosphere_inHg);
            double percentHumidityRatio = humidityRatio / Wsat;

            double Ps1 = VaporPressure_DB_WB(dryBulb_F, dryBulb_F, pressAtmosphere_inHg);

            // Converts degree of saturation to relative humidity using the saturation vapor
            // pressure at the dry bulb; the result is a fraction, and the RelativeHumidity property multiplies it
            // by 100.
            return percentHumidityRatio / (1.0 - (1.0 - percentHumidityRatio) * (Ps1 / pressAtmosphere_inHg));
        }

        private double SpecificHeat_DB_w(double dryBulb_F, double humidityRatio, double pressAtmosphere_inHg)
        {
            // Only the humidity ratio affects the result; w = 0.01 gives 0.240 + 0.00444 =
            // 0.24444.
            return 0.240 + (humidityRatio * 0.444);
        }
    }
}
