/*
 * Models a compressor whose outputs are computed from evaporation and condensing temperatures and
 * stored coefficient lists through CompressorEngine. Each output getter computes on first read and
 * caches the result in a nullable field; derived figures such as heat rejection and efficiency
 * read the cached Capacity and Power. Update or Reset clears every cache, so temperatures changed
 * through Update yield fresh results, while direct assignment keeps earlier results until Reset.
 * Compression ratio additionally builds two saturated refrigerant points through FluidPoint.
 */
using QUANOTO.Calculations.Domain.Objects.Fluids;
using QUANOTO.Ecat.Performance.Utilities.Compressors;
using System.Collections.Generic;
using System.Linq;
namespace QUANOTO.Domain.Objects
{
    public class Compressor : Motor, QUANOTO.Domain.Interfaces.ICompressor
    {
        public Compressor()
            : base()
        {

        }

        /// <summary>
        /// Cache fields for the computed outputs: null means not yet computed, and each getter
        /// fills its own field once.
        /// </summary>
        private double? capacity;
        private double? power;
        private double? current;
        private double? massFlow;
        private double? totalHeatOfRejection;
        private double? energyEfficiencyRatio;
        private double? coefficientOfPerformance;
        private double? compressionRatio;

        /// <summary>
        /// Cached envelope check result, nullable for the same compute-once reason as the doubles
        /// above.
        /// </summary>
        private bool? validOperation;


        /// <summary>
        /// The public coefficient lists keyed for the curve calculations: C0..C9 capacity,
        /// P0..P9 power, A0..A9 current, M0..M9 mass flow, each in list order.
        /// </summary>
        private List<KeyValuePair<string, double>> coefficients => new[] { ("C", CapacityCoefficients), ("P", PowerCoefficients), ("A", CurrentCoefficients), ("M", MassFlowCoefficients) }
            .Where(l => l.Item2 != null).SelectMany(l => l.Item2.Select((c, i) => new KeyValuePair<string, double>(l.Item1 + i, c))).ToList();



        public string Product
        {
            get;
            set;
        }

        public double Weight
        {
            get;
            set;
        }


        public double Displacement
        {
            get;
            set;
        }

        public List<double> CapacityCoefficients
        {
            get;
            set;
        }

        public List<double> PowerCoefficients
        {
            get;
            set;
        }

        public List<double> CurrentCoefficients
        {
            get;
            set;
        }

        public List<double> MassFlowCoefficients
        {
            get;
            set;
        }

        public string Model
        {
            get;
            set;
        }

        /// <summary>
        /// Assigning this or CondensingTemperature directly does not clear cached outputs; Update
        /// does.
        /// </summary>
        public double EvaporationTemperature
        {
            get;
            set;
        }

        public double CondensingTemperature
        {
            get;
            set;
        }

        /// <summary>
        /// Refrigerant evaluated by CompressionRatio; R410A while unassigned.
        /// </summary>
        public CompressibleFluidType RefrigerantType
        {
            get;
            set;
        }




        /// <summary>
        /// Computed once from both temperatures and the keyed coefficient list, which is rebuilt on
        /// every uncached read with null lists skipped: CapacityCoefficients [4, 2] with the other
        /// lists null gives only C0=4 and C1=2. Later edits to the coefficient lists do not clear
        /// the cached value.
        /// </summary>
        public double Capacity
        {
            get
            {
                if (capacity == null)
                {
                    capacity = CompressorEngine.CalculateCapacity(EvaporationTemperature, CondensingTemperature, coefficients);
                }
                return (double)capacity;
            }
        }

        /// <summary>
        /// Same compute-once pattern as Capacity, evaluated over the same keyed coefficient list.
        /// </summary>
        public double Power
        {
            get
            {
                if (power == null)
                {
                    power = CompressorEngine.CalculatePower(EvaporationTemperature, CondensingTemperature, coefficients);
                }

                return (double)power;
            }
        }

        public double Current
        {
            get
            {
                if (current == null)
                {
                    current = CompressorEngine.CalculateCurrent(EvaporationTemperature, CondensingTemperature, coefficients);
                }

                return (double)current;
            }
        }

        public double MassFlow
        {
            get
            {
                if (massFlow == null)
                {
                    massFlow = CompressorEngine.CalculateMassFlow(EvaporationTemperature, CondensingTemperature, coefficients);
                }

                return (double)massFlow;
            }
        }

        /// <summary>
        /// Derived from the Capacity and Power getters rather than the fields, so reading it fills
        /// those two caches first if they are empty.
        /// </summary>
        public double TotalHeatOfRejection
        {
            get
            {
                if (totalHeatOfRejection == null)
                {
                    totalHeatOfRejection = CompressorEngine.CalculateTotalHeatOfRejection(Capacity, Power);
                }

                return (double)totalHeatOfRejection;
            }
        }


        /// <summary>
        /// Also built from Capacity and Power, so it reuses their cached values and stays
        /// consistent with them until the next Reset.
        /// </summary>
        public double EnergyEfficiencyRatio
        {
            get
            {
                if (energyEfficiencyRatio == null)
                {
                    energyEfficiencyRatio = CompressorEngine.CalculateEnergyEfficiencyRatio(Capacity, Power);
                }

                return (double)energyEfficiencyRatio;
            }
        }

        public double CoefficientOfPerformance
        {
            get
            {
                if (coefficientOfPerformance == null)
                {
                    coefficientOfPerformance = CompressorEngine.CalculateCoefficientOfPerformance(Capacity, Power);
                }
                return (double)coefficientOfPerformance;
            }
        }

        /// <summary>
        /// Builds two saturated points for the refrigerant, condensing temperature at quality 1.0
        /// and evaporation temperature at quality 0.0, and passes their pressures to the engine
        /// with the condensing pressure first.
        /// </summary>
        public double CompressionRatio
        {
            get
            {
                if (compressionRatio == null)
                {
                    CompressibleFluidType refrigerant = RefrigerantType == CompressibleFluidType.Unassigned ? CompressibleFluidType.R410A : RefrigerantType;
                    FluidPoint condensing = FluidPoint.Create(refrigerant, FluidPointInputOption.TemperatureAndQuality, CondensingTemperature, 1.0);
                    FluidPoint evaporating = FluidPoint.Create(refrigerant, FluidPointInputOption.TemperatureAndQuality, EvaporationTemperature, 0.0);
                    compressionRatio = CompressorEngine.CalculateCompressionRatio(condensing.Pressure, evaporating.Pressure);
                }
                return (double)compressionRatio;
            }
        }

        /// <summary>
        /// The envelope check depends only on the two temperatures, not on the coefficients, and is
        /// cached like the numeric outputs.
        /// </summary>
        public bool ValidOperation
        {
            get
            {
                if (validOperation == null)
                {
                    validOperation = CompressorEngine.CheckCompressorEnvelope(EvaporationTemperature, CondensingTemperature);
                }

                return (bool)validOperation;
            }
        }

        /// <summary>
        /// Explicit interface members expose Model as the interface Name and ValidOperation as
        /// IsCompOpEnvValid, visible only through an ICompressor reference.
        /// </summary>
        string QUANOTO.Domain.Interfaces.ICompressor.Name => Model;

        bool QUANOTO.Domain.Interfaces.ICompressor.IsCompOpEnvValid => ValidOperation;

        public Motor Operating { get; private set; }

        public Motor Nominal { get; private set; }

        /// <summary>
        /// Clears every cache before storing the new temperatures, so the next read of any output
        /// recomputes against them.
        /// </summary>
        public void Update(double evaporationTemperature, double condensingTemperature)
        {
            Reset();
            this.EvaporationTemperature = evaporationTemperature;
            this.CondensingTemperature = condensingTemperature;
        }

        /// <summary>
        /// Nulls all nine cache fields but leaves temperatures, coefficients and refrigerant
        /// untouched, so results are recomputed from the current inputs on the next read.
        /// </summary>
        public void Reset()
        {
            capacity = null;
            power = null;
            current = null;
            massFlow = null;
            totalHeatOfRejection = null;
            energyEfficiencyRatio = null;
            coefficientOfPerformance = null;
            compressionRatio = null;

            validOperation = null;
        }
    }
}
