/*
 * Represents one moist-air state held as dry bulb, grains and altitude, with every other property
 * computed on first read by an IPsychrometricEngine and cached in a nullable field. Setting any of
 * the three base values, or EngineType, clears all caches through ResetDependentProperties.
 * Constructors pick the engine with SetEngine and then call UpdateConditions, either with the
 * three base values directly or with a chosen pair of inputs from which the engine solves the
 * missing dry bulb or grains. Engine types without a mapped engine leave the engine null, so
 * derived reads then fail.
 */
using QUANOTO.Domain.Interfaces;
using QUANOTO.Ecat.Performance.Utilities.Interfaces;
using QUANOTO.Ecat.Performance.Utilities.Psychrometrics;
using System;

namespace QUANOTO.Domain.Objects
{
    public class PsychrometricPoint : IPsychrometricPoint
    {
        private double dryBulb;

        public double DryBulb
        {
            get 
            { 
                return dryBulb; 
            }
            set 
            { 
                dryBulb = value;
                // Every derived value depends on the base inputs, so any change clears all eleven
                // caches, even when the new value equals the old one.
                ResetDependentProperties();
            }
        }


        private double grains;

        public double Grains
        {
            get 
            { 
                return grains; 
            }
            set 
            { 
                grains = value;

                ResetDependentProperties();
            }
        }


        private int altitude;

        public int Altitude
        {
            get 
            { 
                return altitude; 
            }
            set 
            { 
                altitude = value;
                // Most derived values take altitude as an input, so the caches are cleared here
                // too.
                ResetDependentProperties();
            }
        }

        /// <summary>
        /// The field initializer sets the default engine type but not the engine itself; each
        /// constructor calls SetEngine, which reads this value.
        /// </summary>
        private PsychrometricEngineType engineType = PsychrometricEngineType.EcatEngine;

        public PsychrometricEngineType EngineType
        {
            get { return engineType; }
            set 
            { 
                engineType = value;
                // The engine is swapped and then the caches are cleared, so values computed by the
                // previous engine are not returned afterwards.
                SetEngine();
                ResetDependentProperties();
            }
        }

        /// <summary>
        /// Null until SetEngine runs, and after selecting a type with no mapped engine; every
        /// derived getter dereferences it.
        /// </summary>
        private IPsychrometricEngine engine = null;

        /// <summary>
        /// Maps EngineType to an engine: EcatEngine gets EcatEngine.GetEngine(), and both HdEngine
        /// and KnebelEngine get KnebelEngine.GetEngine(). The Hw types, Unassigned and any other
        /// value leave the engine null, so a later derived read or solved-input update throws
        /// NullReferenceException.
        /// </summary>
        private void SetEngine()
        {
            switch (this.EngineType)
            {
                case PsychrometricEngineType.EcatEngine:
                    engine = EcatEngine.GetEngine();
                    break;
                case PsychrometricEngineType.HdEngine:
                    engine = KnebelEngine.GetEngine();
                    break;
                case PsychrometricEngineType.KnebelEngine:
                    engine = KnebelEngine.GetEngine();
                    break;
                case PsychrometricEngineType.HwDryAirEngine:
                    engine = null;
                    break;
                case PsychrometricEngineType.HwEngine:
                    engine = null;
                    break;
                case PsychrometricEngineType.HwWaterEngine:
                    engine = null;
                    break;
                case PsychrometricEngineType.Unassigned:
                    engine = null;
                    break;
                default:
                    engine = null;
                    break;
            }
        }

        /// <summary>
        /// Parameterless construction yields a usable point of 80 dry bulb and 78 grains at
        /// altitude 0 with the default engine, not an empty one.
        /// </summary>
        public PsychrometricPoint()
        {
            SetEngine();
            double testDB = 80;
            double testG = 78;
            int testAlt = 0;
            this.UpdateConditions(testDB, testG, testAlt); //sea level
        }

        /// <summary>
        /// Sets the base values directly with no engine call, so construction itself succeeds
        /// whatever the engine is.
        /// </summary>
        public PsychrometricPoint(double db, double g, int alt)
        {
            SetEngine();
            this.UpdateConditions(db, g, alt);
        }

        /// <summary>
        /// Static factory that only forwards to the four-argument constructor.
        /// </summary>
        public static PsychrometricPoint Create(double input1, double input2, int alt, QUANOTO.Ecat.Performance.Utilities.Psychrometrics.PsychrometricInputOption selectedInputs)
        {
            PsychrometricPoint point = new PsychrometricPoint(input1, input2, alt, selectedInputs);
            return point;
        }

        /// <summary>
        /// SetEngine must run before UpdateConditions here because the solved-input cases call the
        /// engine.
        /// </summary>
        public PsychrometricPoint(double input1, double input2, int alt, QUANOTO.Ecat.Performance.Utilities.Psychrometrics.PsychrometricInputOption selectedInputs)
        {
            SetEngine();
            this.UpdateConditions(input1, input2, alt, selectedInputs);
        }


        /// <summary>
        /// Each setter also clears the caches, so the initial reset repeats what the setters do;
        /// the order DryBulb, Grains, Altitude is free because nothing is computed between them.
        /// </summary>
        public void UpdateConditions(double db, double g, int alt)
        {
            ResetDependentProperties();

            this.DryBulb = db;
            this.Grains = g;
            this.Altitude = alt;
        }

        /// <summary>
        /// Altitude is assigned before the switch because most solving calls read this.Altitude;
        /// setting it later would solve against the previous altitude. Pairs not listed below throw
        /// ArgumentException.
        /// </summary>
        public void UpdateConditions(double input1, double input2, int alt, PsychrometricInputOption selectedInputs)
        {
            ResetDependentProperties();

            this.Altitude = alt;
            // In every case that stores a given input straight into its cache, the Grains or
            // DryBulb assignment that follows runs ResetDependentProperties and clears it again,
            // so later reads recompute that property from dry bulb and grains.
            switch (selectedInputs)
            {
                // Both base values are given directly, so no engine call is made in this case.
                case PsychrometricInputOption.DryBulbAndGrains:
                    this.DryBulb = input1;
                    this.Grains = input2;
                    break;
                case PsychrometricInputOption.DryBulbAndWetBulb:
                    this.DryBulb = input1;
                    this.wetBulb = input2;
                    this.Grains = this.engine.CalculateGrainsFromDryBulbAndWetBulb(this.DryBulb, input2, this.Altitude);
                    break;
                case PsychrometricInputOption.DryBulbAndRelativeHumidity:
                    this.DryBulb = input1;
                    this.relativeHumidity = input2;
                    this.Grains = this.engine.CalculateGrainsFromDryBulbAndRelativeHumidity(this.DryBulb, input2, this.Altitude);
                    break;
                case PsychrometricInputOption.DryBulbAndEnthalpy:
                    this.DryBulb = input1;
                    this.enthalpy = input2;
                    this.Grains = this.engine.CalculateGrainsFromDryBulbAndEnthalpy(this.DryBulb, input2, this.Altitude);
                    break;
                case PsychrometricInputOption.DryBulbAndDensity:
                    this.DryBulb = input1;
                    this.density = input2;
                    this.Grains = this.engine.CalculateGrainsFromDryBulbAndDensity(this.DryBulb, input2, this.Altitude);
                    break;
                // Grains come from the dew point and altitude alone; the dry bulb input is not
                // passed to the engine here.
                case PsychrometricInputOption.DryBulbAndDewPoint:
                    this.DryBulb = input1;
                    this.dewPoint = input2;
                    this.Grains = this.engine.CalculateGrainsFromDewPoint(input2, this.Altitude);
                    break;
                // Humidity ratio converts to grains without dry bulb or altitude.
                case PsychrometricInputOption.DryBulbAndHumidityRatio:
                    this.DryBulb = input1;
                    this.humidityRatio = input2;
                    this.Grains = this.engine.CalculateGrainsFromHumidityRatio(input2);
                    break;
                case PsychrometricInputOption.GrainsAndDensity:
                    this.Grains = input1;
                    this.density = input2;
                    this.DryBulb = this.engine.CalculateDryBulbFromGrainsAndDensity(input1, input2, this.Altitude);
                    break;
                case PsychrometricInputOption.GrainsAndRelativeHumidity:
                    this.Grains = input1;
                    this.relativeHumidity = input2;
                    this.DryBulb = this.engine.CalculateDryBulbFromGrainsAndRelativeHumidity(input1, input2, this.Altitude);
                    break;
                case PsychrometricInputOption.GrainsAndWetBulb:
                    this.Grains = input1;
                    this.wetBulb = input2;
                    this.DryBulb = this.engine.CalculateDryBulbFromGrainsAndWetBulb(input1, input2, this.Altitude);
                    break;
                case PsychrometricInputOption.GrainsAndEnthalpy:
                    this.Grains = input1;
                    this.enthalpy = input2;
                    this.DryBulb = this.engine.CalculateDryBulbFromGrainsAndEnthalpy(input1, input2, this.Altitude);
                    break;
                // With neither base value given, dry bulb is solved first and grains are then
                // computed from that solved dry bulb and the second input, so the two engine calls
                // cannot be swapped.
                case PsychrometricInputOption.WetBulbAndRelativeHumidity:
                    this.wetBulb = input1;
                    this.relativeHumidity = input2;
                    this.DryBulb = this.engine.CalculateDryBulbFromWetBulbAndRelativeHumidity(input1, input2, this.Altitude);
                    this.Grains = this.engine.CalculateGrainsFromDryBulbAndRelativeHumidity(this.DryBulb, input2, this.Altitude);
                    break;
                case PsychrometricInputOption.EnthalpyAndRelativeHumidity:
                    this.enthalpy = input1;
                    this.relativeHumidity = input2;
                    this.DryBulb = this.engine.CalculateDryBulbFromEnthalpyAndRelativeHumidity(input1, input2, this.Altitude);
                    this.Grains = this.engine.CalculateGrainsFromDryBulbAndRelativeHumidity(this.DryBulb, input2, this.Altitude);
                    break;
                case PsychrometricInputOption.DewPointAndRelativeHumidity:
                    this.dewPoint = input1;
                    this.relativeHumidity = input2;
                    this.DryBulb = this.engine.CalculateDryBulbFromDewPointAndRelativeHumidity(input1, input2, this.Altitude);
                    this.Grains = this.engine.CalculateGrainsFromDryBulbAndRelativeHumidity(this.DryBulb, input2, this.Altitude);
                    break;
                case PsychrometricInputOption.EnthalpyAndWetBulb:
                    this.enthalpy = input1;
                    this.wetBulb = input2;
                    this.DryBulb = this.engine.CalculateDryBulbFromEnthalpyAndWetBulb(input1, input2, this.Altitude);
                    this.Grains = this.engine.CalculateGrainsFromDryBulbAndWetBulb(this.DryBulb, input2, this.Altitude);
                    break;
                case PsychrometricInputOption.DewPointAndWetBulb:
                    this.dewPoint = input1;
                    this.wetBulb = input2;
                    this.DryBulb = this.engine.CalculateDryBulbFromDewPointAndWetBulb(input1, input2, this.Altitude);
                    this.Grains = this.engine.CalculateGrainsFromDryBulbAndWetBulb(this.DryBulb, input2, this.Altitude);
                    break;
                case PsychrometricInputOption.DewPointAndEnthalpy:
                    this.dewPoint = input1;
                    this.enthalpy = input2;
                    this.DryBulb = this.engine.CalculateDryBulbFromDewPointAndEnthalpy(input1, input2, Altitude);
                    this.Grains = this.engine.CalculateGrainsFromDryBulbAndEnthalpy(this.DryBulb, input2, this.Altitude);
                    break;
                default:
                    throw new ArgumentException("Did not find a method for solving the selected inputs.");
            }
        }

        /// <summary>
        /// Builds a new point whose dry bulb equals this point's dew point at 100 relative humidity
        /// and the same altitude; reading DewPoint here also caches it on this point. The new point
        /// uses the default EcatEngine type whatever this point's EngineType is, because nothing
        /// copies the type across.
        /// </summary>
        public PsychrometricPoint CreateDewPoint()
        {
            PsychrometricPoint dewPointPoint = new PsychrometricPoint(this.DewPoint,  100, this.Altitude, PsychrometricInputOption.DryBulbAndRelativeHumidity);
            return dewPointPoint;
        }

        /// <summary>
        /// Clears the eleven cached derived values; the base values and the engine are left as they
        /// are.
        /// </summary>
        public void ResetDependentProperties()
        {
            wetBulb = null;
            humidityRatio = null;
            relativeHumidity = null;
            enthalpy = null;
            density = null;
            dewPoint = null;
            specificHeat = null;
            atmosphericPressure = null;
            dynamicViscosity = null;
            thermalConductivity = null;
            kinematicViscosity = null;
        }

        private double? wetBulb;

        public double WetBulb
        {
            get 
            {
                // Computed from dry bulb, grains and altitude on first read and kept until the
                // next reset.
                if (!this.wetBulb.HasValue)
                {
                    this.wetBulb = this.engine.CalculateWetbulb(this.DryBulb, this.Grains, this.Altitude);
                }
                return this.wetBulb.Value;
            }
        }

        private double? humidityRatio;

        public double HumidityRatio
        {
            get 
            {
                if (!this.humidityRatio.HasValue)
                {
                    // Depends on grains only, yet is still cleared by dry bulb and altitude
                    // changes.
                    this.humidityRatio = this.engine.CalculateHumidityRatio(this.Grains);
                }
                return this.humidityRatio.Value;
            }
        }

        private double? relativeHumidity;

        public double RelativeHumidity
        {
            get 
            {
                if (!this.relativeHumidity.HasValue)
                {
                    // Recomputed from dry bulb and grains through the engine even when relative
                    // humidity was one of the given inputs, since that cached input was cleared
                    // during UpdateConditions.
                    this.relativeHumidity = this.engine.CalculateRelativeHumidity(this.DryBulb, this.Grains, this.Altitude);
                }
                return this.relativeHumidity.Value;
            }
        }

        private double? enthalpy;

        public double Enthalpy
        {
            get 
            {
                if (!this.enthalpy.HasValue)
                {
                    this.enthalpy = this.engine.CalculateEnthalpy(this.DryBulb, this.Grains, this.Altitude);
                }
                return this.enthalpy.Value;
            }
        }

        private double? density;

        public double Density
        {
            get 
            {
                if (!this.density.HasValue)
                {
                    // Computed from dry bulb, grains and altitude; no separate density base value
                    // is kept.
                    this.density = this.engine.CalculateDensity(this.DryBulb, this.Grains, this.Altitude);
                }
                return this.density.Value;
            }
        }

        private double? dewPoint;

        public double DewPoint
        {
            get 
            {
                if (!this.dewPoint.HasValue)
                {
                    this.dewPoint = this.engine.CalculateDewPoint(this.DryBulb, this.Grains, this.Altitude);
                }
                return this.dewPoint.Value;
            }
        }

        private double? specificHeat;

        public double SpecificHeat
        {
            get 
            {
                if (!this.specificHeat.HasValue)
                {
                    // Prefers the engine's three-input specific heat function and falls back to
                    // the one taking humidity ratio, which also fills the HumidityRatio cache. If
                    // the engine offers neither, the field stays null and .Value throws
                    // InvalidOperationException.
                    if (this.engine.CalculateSpecificHeatComplex != null)
                    {
                        this.specificHeat = this.engine.CalculateSpecificHeatComplex(this.DryBulb, this.Grains, this.Altitude);
                    }
                    else if (this.engine.CalculateSpecificHeatSimple != null)
                    {
                        this.specificHeat = this.engine.CalculateSpecificHeatSimple(this.HumidityRatio);
                    }
                    }
                return this.specificHeat.Value;
            }
        }

        private double? atmosphericPressure;

        public double AtmosphericPressure
        {
            get 
            {
                if (!this.atmosphericPressure.HasValue)
                {
                    // Takes altitude alone, so a dry bulb or grains change recomputes the same
                    // value after the reset.
                    this.atmosphericPressure = this.engine.CalculateAtmosphericPressure(this.Altitude);
                }
                return this.atmosphericPressure.Value;
            }
        }

        private double? dynamicViscosity;

        public double DynamicViscosity
        {
            get 
            {
                if (!this.dynamicViscosity.HasValue)
                {
                    // Same lazy pattern as the other three-input properties: computed once, cached
                    // until any base value or the engine changes.
                    this.dynamicViscosity = this.engine.CalculateDynamicViscosity(this.DryBulb, this.Grains, this.Altitude);
                }
                return this.dynamicViscosity.Value;
            }
        }

        private double? thermalConductivity;

        public double ThermalConductivity
        {
            get 
            {
                if (!this.thermalConductivity.HasValue)
                {
                    this.thermalConductivity = this.engine.CalculateThermalConductivity(this.DryBulb, this.Grains, this.Altitude);
                }
                return this.thermalConductivity.Value;
            }
        }

        private double? kinematicViscosity;

        public double KinematicViscosity
        {
            get 
            {
                if (!this.kinematicViscosity.HasValue)
                {
                    // Computed directly by the engine from the base values, not derived here from
                    // DynamicViscosity and Density.
                    this.kinematicViscosity = this.engine.CalculateKinematicViscosity(this.DryBulb, this.Grains, this.Altitude);
                }
                return this.kinematicViscosity.Value;
            }
        }
    }
}
