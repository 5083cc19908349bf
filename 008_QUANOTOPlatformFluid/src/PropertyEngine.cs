/*
 * Supplies the shared base for the per-fluid property engines and the static helpers they use to
 * load and interpolate tabulated data. Each engine holds one two-phase engine and one liquid/vapor
 * engine, and its bubble and dew engines are reached through the two-phase one. Derived classes
 * supply the critical, triple-point, molar-mass and gas-constant values in SI units, and the
 * public properties here convert them to US units on every read. InitializeEngines must run before
 * any engine is queried: under a static lock it reads the tables for each fluid from a zip archive
 * stored as an embedded resource and passes each table to the matching engine's LoadData.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using Newtonsoft.Json;
using Newtonsoft.Json.Bson;

namespace QUANOTO.Platform.Fluid
{
    internal abstract class PropertyEngine : FluidProperties
    {
        #region Variables
        /// <summary>
        /// Static, so one lock serves every engine; InitializeEngines holds it for its whole run,
        /// so concurrent calls load the tables one after another.
        /// </summary>
        private static readonly System.Threading.Lock Lock = new();
        /// <summary>
        /// Set once in the constructor; Bubble and Dew forward to this engine, so a null twoPhase
        /// makes them throw NullReferenceException.
        /// </summary>
        internal readonly PropertyEngineTwoPhase TwoPhase;
        internal readonly PropertyEngineLiquidVapor LiquidVapor;
        #endregion

        #region Constructor
        protected PropertyEngine(PropertyEngineTwoPhase twoPhase, PropertyEngineLiquidVapor liquidVapor)
        {
            this.TwoPhase = twoPhase;
            this.LiquidVapor = liquidVapor;
            // Freezing temperature starts as NaN and stays NaN until a derived class assigns it
            // through the protected setter.
            this.TemperatureFreezing_F = double.NaN;
        }
        #endregion

        #region Properties

        internal PropertyEngineBubble Bubble => this.TwoPhase.Bubble;
        internal PropertyEngineDew Dew => this.TwoPhase.Dew;

        public abstract bool IsPureFluid { get; }

        /// <summary>
        /// None of the converted properties caches its value; each one converts the abstract SI
        /// value again on every read.
        /// </summary>
        public double TemperatureCritical_F => UnitConversions.Convert_KtoF(this.TemperatureCritical_K);
        public abstract double TemperatureCritical_K { get; }

        public double PressureCritical_psia => UnitConversions.Convert_MPAtoPSI(this.PressureCritical_MPa);
        public abstract double PressureCritical_MPa { get; }

        public double DensityCritical_lbmFT3 => UnitConversions.Convert_KGM3toLBMFT3(this.DensityCritical_kgM3);
        public abstract double DensityCritical_kgM3 { get; }

        public double EnthalpyCritical_btuLBM => UnitConversions.Convert_JKGtoBTULBM(this.EnthalpyCritical_jKG);
        public abstract double EnthalpyCritical_jKG { get; }

        public double TemperatureTriplePoint_F => UnitConversions.Convert_KtoF(this.TemperatureTriplePoint_K);
        public abstract double TemperatureTriplePoint_K { get; }

        public double PressureTriplePoint_psia => UnitConversions.Convert_MPAtoPSI(this.PressureTriplePoint_MPa);
        public abstract double PressureTriplePoint_MPa { get; }

        public double DensityTriplePoint_lbmFT3 => UnitConversions.Convert_KGM3toLBMFT3(this.DensityTriplePoint_kgM3);
        public abstract double DensityTriplePoint_kgM3 { get; }

        public double TemperatureFreezing_F { get; protected set; }
        public double TemperatureFreezing_C => UnitConversions.Convert_FtoC(this.TemperatureFreezing_F);
        public double TemperatureFreezing_K => UnitConversions.Convert_FtoK(this.TemperatureFreezing_F);
        public double TemperatureFreezing_R => UnitConversions.Convert_FtoR(this.TemperatureFreezing_F);

        /// <summary>
        /// Returned unchanged because g/mol and lbm/lbmol are numerically equal.
        /// </summary>
        public double MolarMass_lbmLBMMOL => this.MolarMass_gMOL;
        public abstract double MolarMass_gMOL { get; }

        /// <summary>
        /// Converts the kJ/(kg·K) value to J/(kg·K), then J/kg to Btu/lbm, then per kelvin to per Rankine.
        /// </summary>
        public double GasConstant_btuLBMR => UnitConversions.Convert_JKGtoBTULBM(this.GasConstant_kjKGK * 1000d) / 1.8d;
        public abstract double GasConstant_kjKGK { get; }
        #endregion

        #region Internal Methods
        protected abstract void ResetState();
        /// <summary>
        /// Derived classes implement this internal entry point; each protected SetStateFrom method
        /// takes one input pair in the units given by its parameter names.
        /// </summary>
        internal abstract void UpdateState(double concentration, FluidStateInputs inputOption, double input1, double input2);
        protected abstract void SetStateFromPressureAndActualTemperature(double pressure_psia, double temperature_F);
        protected abstract void SetStateFromActualTemperatureAndSaturationTemperature(double temp_F, double tempSaturation_F);
        protected abstract void SetStateFromTwoPhasePressureAndQuality(double pressure_psia, double quality);
        protected abstract void SetStateFromTwoPhaseSaturationTemperatureAndQuality(double temperature_F, double quality);
        protected abstract void SetStateFromTemperatureAndEnthalpy(double temperature_F, double enthalpy_btuLBM);
        protected abstract void SetStateFromPressureAndEnthalpy(double pressure_psia, double enthalpy_btuLBM);
        protected abstract void SetStateFromPressureAndEntropy(double pressure_psia, double entropy_btuLBMF);
        #endregion

        #region Static Methods

        /// <summary>
        /// The parse ignores case, so "water" gives FluidType.Water, and a name that matches no
        /// member throws ArgumentException.
        /// </summary>
        internal static EnumT ToEnum<EnumT>(string value) => (EnumT)Enum.Parse(typeof(EnumT), value, true);

        /// <summary>
        /// Both ends are inclusive, and a NaN value, min or max makes this return false because
        /// every comparison with NaN is false.
        /// </summary>
        internal static bool IsInRange(double value, double min, double max) => value >= min && value <= max;
        /// <summary>
        /// The comparison is strict, so a difference equal to the tolerance is not close (expected
        /// 10, received 12, tolerance 2 gives false). The difference is reported either way.
        /// </summary>
        internal static bool IsClose(float expected, float received, float tolerance, out float difference)
        {
            difference = MathF.Abs(expected - received);
            return difference < tolerance;
        }

        internal static bool IsClose(double expected, double received, double tolerance, out double difference)
        {
            difference = Math.Abs(expected - received);
            return difference < tolerance;
        }

        /// <summary>
        /// Draws a straight line through two points and extrapolates outside them: (0,0) and
        /// (10,20) at x = 2.5 give 5. Equal x1 and x2 divide by zero.
        /// </summary>
        internal static float LinearInterpolation(float x1, float y1, float x2, float y2, float x) => (y2 - y1) / (x2 - x1) * (x - x1) + y1;
        internal static double LinearInterpolation(double x1, double y1, double x2, double y2, double x) => (y2 - y1) / (x2 - x1) * (x - x1) + y1;
        /// <summary>
        /// Evaluates Newton's cubic through four points, and SECOND_DERIVATIVE_TERM_2 holds the
        /// third-order difference. For y = x³ at x = 0..3, evaluating x = 1.5 gives first
        /// differences 1, 7 and 19, then 3 and 1, and the terms 1.5 + 2.25 − 0.375 = 3.375.
        /// </summary>
        internal static float DividedDifferenceInterpolation(float x1, float y1, float x2, float y2, float x3, float y3, float x4, float y4, float x)
        {
            float FIRST_DERIVATIVE_TERM_1 = (y2 - y1) / (x2 - x1);
            float FIRST_DERIVATIVE_TERM_2 = (y3 - y2) / (x3 - x2);
            float FIRST_DERIVATIVE_TERM_3 = (y4 - y3) / (x4 - x3);
            float SECOND_DERIVATIVE_TERM_1 = (FIRST_DERIVATIVE_TERM_2 - FIRST_DERIVATIVE_TERM_1) / (x3 - x1);
            float SECOND_DERIVATIVE_TERM_2 = ((FIRST_DERIVATIVE_TERM_3 - FIRST_DERIVATIVE_TERM_2) / (x4 - x2) - SECOND_DERIVATIVE_TERM_1) / (x4 - x1);
            float term1 = FIRST_DERIVATIVE_TERM_1 * (x - x1);
            float term2 = SECOND_DERIVATIVE_TERM_1 * (x - x1) * (x - x2);
            float term3 = SECOND_DERIVATIVE_TERM_2 * (x - x1) * (x - x2) * (x - x3);
            return y1 + term1 + term2 + term3;
        }
        /// <summary>
        /// Computes the same cubic as the float overload, in double precision.
        /// </summary>
        internal static double DividedDifferenceInterpolation(double x1, double y1, double x2, double y2, double x3, double y3, double x4, double y4, double x)
        {
            double FIRST_DERIVATIVE_TERM_1 = (y2 - y1) / (x2 - x1);
            double FIRST_DERIVATIVE_TERM_2 = (y3 - y2) / (x3 - x2);
            double FIRST_DERIVATIVE_TERM_3 = (y4 - y3) / (x4 - x3);
            double SECOND_DERIVATIVE_TERM_1 = (FIRST_DERIVATIVE_TERM_2 - FIRST_DERIVATIVE_TERM_1) / (x3 - x1);
            double SECOND_DERIVATIVE_TERM_2 = ((FIRST_DERIVATIVE_TERM_3 - FIRST_DERIVATIVE_TERM_2) / (x4 - x2) - SECOND_DERIVATIVE_TERM_1) / (x4 - x1);
            double term1 = FIRST_DERIVATIVE_TERM_1 * (x - x1);
            double term2 = SECOND_DERIVATIVE_TERM_1 * (x - x1) * (x - x2);
            double term3 = SECOND_DERIVATIVE_TERM_2 * (x - x1) * (x - x2) * (x - x3);
            return y1 + term1 + term2 + term3;
        }
        /// <summary>
        /// Any length mismatch throws first, and a single point throws because it defines no slope.
        /// Two points fall back to the double overload of LinearInterpolation, because x is a
        /// double. Below 20 points the n×n work table goes on the stack (at most 19×19 doubles,
        /// 2,888 bytes), which avoids a heap allocation; larger tables go on the heap so the stack
        /// frame stays small.
        /// </summary>
        internal static double DividedDifferenceInterpolation(ReadOnlySpan<float> xValues, ReadOnlySpan<float> yValues, double x)
        {
            // xValues.Length == yValues.Length
            if (xValues.Length != yValues.Length)
                throw new IndexOutOfRangeException($"{nameof(DividedDifferenceInterpolation)} received unequal x-values and y-values lengths ({xValues.Length}, {yValues.Length})");

            // xValues.Length > 1
            if (xValues.Length == 1)
                throw new Exception($"{nameof(DividedDifferenceInterpolation)} received invalid x-values array length {xValues.Length} (must be greater than 1)");

            if (xValues.Length == 2)
                return LinearInterpolation(xValues[0], yValues[0], xValues[1], yValues[1], x);

            double result = xValues.Length < 20
                ? DividedDifferenceInterpolation_Small(xValues, yValues, x)
                : DividedDifferenceInterpolation_Large(xValues, yValues, x);
            return result;
        }
        /// <summary>
        /// Follows the same checks and the same stack/heap split as the float overload.
        /// </summary>
        internal static double DividedDifferenceInterpolation(ReadOnlySpan<double> xValues, ReadOnlySpan<double> yValues, double x)
        {
            // xValues.Length == yValues.Length
            if (xValues.Length != yValues.Length)
                throw new IndexOutOfRangeException($"{nameof(DividedDifferenceInterpolation)} received unequal x-values and y-values lengths ({xValues.Length}, {yValues.Length})");

            // xValues.Length > 1
            if (xValues.Length == 1)
                throw new Exception($"{nameof(DividedDifferenceInterpolation)} received invalid x-values array length {xValues.Length} (must be greater than 1)");

            if (xValues.Length == 2)
                return LinearInterpolation(xValues[0], yValues[0], xValues[1], yValues[1], x);

            double result = xValues.Length < 20
                ? DividedDifferenceInterpolation_Small(xValues, yValues, x)
                : DividedDifferenceInterpolation_Large(xValues, yValues, x);
            return result;
        }

        /// <summary>
        /// Sizes the table n×n, where row i, column j holds the order-j difference that starts at
        /// point i. Only the upper-left triangle is filled.
        /// </summary>
        private static double DividedDifferenceInterpolation_Small(ReadOnlySpan<double> xValues, ReadOnlySpan<double> yValues, double x)
        {
            int n = xValues.Length;
            Span<double> differences = stackalloc double[n * n];
            return CalculateDividedDifferenceInterpolation(differences, n, xValues, yValues, x);
        }
        private static double DividedDifferenceInterpolation_Small(ReadOnlySpan<float> xValues, ReadOnlySpan<float> yValues, double x)
        {
            int n = xValues.Length;
            Span<double> differences = stackalloc double[n * n];
            return CalculateDividedDifferenceInterpolation(differences, n, xValues, yValues, x);
        }
        private static double DividedDifferenceInterpolation_Large(ReadOnlySpan<double> xValues, ReadOnlySpan<double> yValues, double x)
        {
            int n = xValues.Length;
            Span<double> differences = new double[n * n];
            return CalculateDividedDifferenceInterpolation(differences, n, xValues, yValues, x);
        }
        private static double DividedDifferenceInterpolation_Large(ReadOnlySpan<float> xValues, ReadOnlySpan<float> yValues, double x)
        {
            int n = xValues.Length;
            Span<double> differences = new double[n * n];
            return CalculateDividedDifferenceInterpolation(differences, n, xValues, yValues, x);
        }

        /// <summary>
        /// Column 0 takes the y values, and each higher order uses (f[i..i+j−1] − f[i+1..i+j]) /
        /// (x_i − x_{i+j}). Row 0 then holds the Newton coefficients, which is why the evaluation
        /// loop reads differences[i]. The result is the degree count−1 polynomial through every
        /// point, and repeated x values divide by zero. For x = 0, 1, 2 and y = 1, 3, 7, row 0 is
        /// 1, 2, 1, and x = 3 gives 1 + 2·3 + 1·3·2 = 13.
        /// </summary>
        private static double CalculateDividedDifferenceInterpolation(Span<double> differences, int count, ReadOnlySpan<double> xValues, ReadOnlySpan<double> yValues, double x)
        {
            // Calculate divided differences
            for (int i = 0; i < count; i++)
                differences[i * count] = yValues[i];

            for (int j = 1; j < count; j++)
            {
                for (int i = 0; i < count - j; i++)
                {
                    var v1 = differences[i * count + j - 1];
                    var v2 = differences[(i + 1) * count + j - 1];
                    differences[i * count + j] = (v1 - v2) / (xValues[i] - xValues[j + i]);
                }
            }

            // Calculate Newton's divided differences interpolation result
            double result = differences[0];
            // Rebuilds the product (x − x0)…(x − x_{i−1}) from scratch for each coefficient, so
            // the evaluation costs O(n²).
            for (int i = 1; i < count; i++)
            {
                double term = 1;
                for (int j = 0; j < i; j++)
                {
                    term *= x - xValues[j];
                }
                result += differences[i] * term;
            }
            return result;
        }
        /// <summary>
        /// Follows the same algorithm as the double overload; the float inputs are widened to
        /// double before any arithmetic.
        /// </summary>
        private static double CalculateDividedDifferenceInterpolation(Span<double> differences, int count, ReadOnlySpan<float> xValues, ReadOnlySpan<float> yValues, double x)
        {
            // Calculate divided differences
            for (int i = 0; i < count; i++)
                differences[i * count] = yValues[i];

            for (int j = 1; j < count; j++)
            {
                for (int i = 0; i < count - j; i++)
                {
                    var v1 = differences[i * count + j - 1];
                    var v2 = differences[(i + 1) * count + j - 1];
                    differences[i * count + j] = (v1 - v2) / (xValues[i] - xValues[j + i]);
                }
            }

            // Calculate Newton's divided differences interpolation result
            double result = differences[0];
            for (int i = 1; i < count; i++)
            {
                double term = 1;
                for (int j = 0; j < i; j++)
                {
                    term *= x - xValues[j];
                }
                result += differences[i] * term;
            }
            return result;
        }

        /// <summary>
        /// Copies rows consecutive values starting at offset, but only when dst is null. An
        /// existing array is kept, so later calls leave the first loaded data in place. If offset +
        /// rows exceeds src, the span index throws.
        /// </summary>
        internal static void CopyData(ReadOnlySpan<float> src, ref float[]? dst, int offset, int rows)
        {
            if (dst == null)
            {
                dst = new float[rows];
                for (int k = 0; k < rows; k++)
                {
                    dst[k] = src[k + offset];
                }
            }
        }
        /// <summary>
        /// Builds a sets×rows array by stepping through src in strides of rows×columns and taking
        /// the first rows values of each stride. With rows 3 and columns 2 (a stride of 6) and
        /// offsetDst 2, the reads start at 2, 8 and 14 and fill sets 0, 1 and 2.
        /// </summary>
        internal static void CopyData(ReadOnlySpan<float> src, ref float[,]? dst, int offsetDst, int rows, int columns, int sets)
        {
            if (dst == null)
            {
                dst = new float[sets, rows];
                int step = rows * columns;
                for (var offset = offsetDst; offset < src.Length; offset += step)
                {
                    for (int k = 0; k < rows; k++)
                    {
                        dst[offset / step, k] = src[offset + k];
                    }
                }
            }
        }

        /// <summary>
        /// Deserializes a BSON document into T with a default Newtonsoft JsonSerializer.
        /// </summary>
        internal static T FromBson<T>(byte[] data)
        {
            using var stream = new MemoryStream(data);
            using var reader = new BsonDataReader(stream);
            return new JsonSerializer().Deserialize<T>(reader)!;
        }

        /// <summary>
        /// Buffers the whole entry, then reinterprets its bytes as floats in the machine's byte
        /// order. Any trailing bytes that do not fill a whole float are dropped by
        /// MemoryMarshal.Cast, and ToArray copies the floats into a new array.
        /// </summary>
        internal static float[] ReadValues(System.IO.Compression.ZipArchiveEntry entry)
        {
            using var entryStream = entry.Open();
            using var memoryStream = new MemoryStream();
            entryStream.CopyTo(memoryStream);

            ReadOnlySpan<byte> buffer = memoryStream.ToArray();
            ReadOnlySpan<float> values = MemoryMarshal.Cast<byte, float>(buffer);
            return values.ToArray();
        }
        /// <summary>
        /// Buffers the entry in memory first, because FromBson takes a byte array.
        /// </summary>
        internal static FluidTableProperties ReadProperties(System.IO.Compression.ZipArchiveEntry entry)
        {
            using var entryStream = entry.Open();
            using var memoryStream = new MemoryStream();
            entryStream.CopyTo(memoryStream);
            return FromBson<FluidTableProperties>(memoryStream.ToArray());
        }

        /// <summary>
        /// Returns a new stream that the caller owns and must dispose. GetManifestResourceStream
        /// returns null for a missing resource, and that null throws at CopyTo.
        /// </summary>
        internal static MemoryStream LoadFluidData()
        {
            var memoryStream = new MemoryStream();
            var src = Assembly.GetAssembly(typeof(PropertyEngine))?.GetManifestResourceStream("QUANOTO.Platform.Fluid.dat")!;
            src.CopyTo(memoryStream);
            return memoryStream;
        }

        /// <summary>
        /// Holds the lock for the whole method. For each table it reads the .bson metadata and the
        /// .bin float values, then routes them to an engine by the fluid prefix of the table name.
        /// </summary>
        internal static void InitializeEngines()
        {
            using var _ = Lock.EnterScope();

            // Fluid data tables
            var fluidTablePropertyLookUps = new List<string>(15)
            {
                "Water_VariedSaturationTemperature",
                "Water_VariedSaturationPressure",
                "Water_VariedPressureAndEnthalpy",
                "Water_VariedPressureAndEntropy",
                "Water_VariedPressureAndTemperature",
                "R410A_VariedSaturationTemperature",
                "R410A_VariedSaturationPressure",
                "R410A_VariedPressureAndEnthalpy",
                "R410A_VariedPressureAndEntropy",
                "R410A_VariedPressureAndTemperature",
                "R454B_VariedSaturationTemperature",
                "R454B_VariedSaturationPressure",
                "R454B_VariedPressureAndEnthalpy",
                "R454B_VariedPressureAndEntropy",
                "R454B_VariedPressureAndTemperature"
            };

            using var memoryStream = LoadFluidData();
            using System.IO.Compression.ZipArchive zipReader = new(memoryStream, System.IO.Compression.ZipArchiveMode.Read);

            foreach (var name in fluidTablePropertyLookUps)
            {
                // The entry for "Water_VariedSaturationTemperature" is read first as
                // "Water_VariedSaturationTemperature.bson", then as the matching ".bin".
                string file = string.Concat(name, ".bson");
                var properties = ReadProperties(zipReader.GetEntry(file)
                    ?? throw new Exception($"Could not find '{file}'"));

                file = string.Concat(name, ".bin");
                var values = ReadValues(zipReader.GetEntry(file)
                    ?? throw new Exception($"Could not find '{file}'"));

                // The prefix "R410A_VariedSaturationPressure" slices to "R410A" and parses to
                // FluidType.R410A. A name with no underscore makes IndexOf return −1, and the
                // range then throws.
                var fluidType = ToEnum<FluidType>(name[..name.IndexOf('_')]);
                switch (fluidType)
                {
                    case FluidType.Water:
                        PropertyEngine_Water.LoadData(values, properties);
                        break;
                    case FluidType.R410A:
                        PropertyEngine_R410A.LoadData(values, properties);
                        break;
                    case FluidType.R454B:
                        PropertyEngine_R454B.LoadData(values, properties);
                        break;
                    // Reached when the prefix parses to a FluidType member that has no case above.
                    default:
                        throw new NotImplementedException($"Received unknown/invalid {nameof(FluidType)} ({fluidType})");
                }
            }
        }
        #endregion
    }
}
