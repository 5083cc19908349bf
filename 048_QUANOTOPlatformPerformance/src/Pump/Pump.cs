/*
 * Turns a pump definition and its curve rows into curve points, then finds an operating point for
 * a design flow and head by trimming the impeller between two neighbouring curves. The constructor
 * runs Load, which fills SourceDataFanSinglePump.DataPoints. SetOperatingPointByTrimmingImpeller
 * reads those points and finds which pair of curves encloses the target. It estimates a trimmed
 * diameter with CalculateTrimmedImpellerSize, builds an interpolated curve into
 * TrimmedImpellerDataPoints with GetDataWithTrimmedImpeller, and reads brake horsepower from that
 * curve to fill OperatingPoint. Failures are OR'ed into ErrorCode as flags, and only Load resets
 * it.
 */
using QUANOTO.Platform.Calculation.Math;
using QUANOTO.Platform.Domain;
using QUANOTO.Platform.Domain.Interface;
using QUANOTO.Platform.Entity;
using MathNet.Numerics.LinearAlgebra.Double;
using Microsoft.Extensions.Logging;
using Newtonsoft.Json.Linq;
using Serilog;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace QUANOTO.Platform.Performance.Pump
{
    /// <summary>
    /// Represents a single pump model
    /// </summary>
    internal class Pump: IPump
    {
        #region Properties

        public int Quantity { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        /// <summary>
        /// The pump designs maximum RPM
        /// </summary>
        public double RpmMax { get; set; }

        /// <summary>
        /// Any error that occured while loading or running the pump.
        /// </summary>
        public PumpErrorCode ErrorCode { get; set; }
        public string FeatureCode1 { get; set; }
        public string FeatureValue1 { get; set; }
        public string FeatureCode2 { get; set; }
        public string FeatureValue2 { get; set; }
        /// <summary>
        /// True only while no error flag is set; SetOperatingPointByTrimmingImpeller adds flags
        /// with a bitwise OR and never clears them.
        /// </summary>
        public bool IsValid()
        {
            return ErrorCode == 0;
        }

        /// <summary>
        /// The curve data for a single pump
        /// </summary>
        public IPumpDataSet SourceDataFanSinglePump { get; set; } = new PumpDataSet();

        /// <summary>
        /// Point data of desired target
        /// </summary>
        public IPumpPoint OperatingPoint { get; internal set; } = new PumpPoint();

        #endregion

        #region Constructor

        /// <summary>
        /// Creates single pump object from DAO data.
        /// </summary>
        /// <param name="pumpDefinition"></param>
        /// <param name="pumpCurveDataDAO"></param>
        public Pump(PumpAssemblyData pumpDefinition, IEnumerable<PumpData> pumpCurveDataDAO)
        {
            Load(pumpDefinition, pumpCurveDataDAO );
        }

        #endregion

        #region Methods

        /// <summary>
        /// Calculate the operating point for the pump
        /// </summary>
        /// <param name="designFlowRate"></param>
        /// <param name="designHead"></param>
        internal void SetOperatingPointByTrimmingImpeller(double designFlowRate
                                                        , double designHead)
        {
            // Distinct diameters sorted ascending, so impellerSizes[0] is the smallest curve even
            // though it feeds the "upper" data; at least three diameters are required.
            List<double> impellerSizes = SourceDataFanSinglePump.DataPoints.Select(p => p.ImpellerDiameter_in).Distinct().OrderBy(p => p).ToList();
            // With fewer than three distinct diameters the method flags the error and returns,
            // leaving OperatingPoint and TrimmedImpellerDataPoints as they were.
            if (impellerSizes.Count < 3)
            {
                ErrorCode |= PumpErrorCode.TargetForcesOutOfRetrieverBoundary;
                return;
            }

            // Each list holds the points of one diameter ordered by flow;
            // GetDataWithTrimmedImpeller later pairs two of these lists by index in this order.
            List<IPumpPoint> upperImpellerData = SourceDataFanSinglePump.DataPoints.Where(p => p.ImpellerDiameter_in == impellerSizes[0]).OrderBy(p => p.FlowRate_gpm).ToList();
            List<IPumpPoint> lowerImpellerData_1 = SourceDataFanSinglePump.DataPoints.Where(p => p.ImpellerDiameter_in == impellerSizes[1]).OrderBy(p => p.FlowRate_gpm).ToList();
            List<IPumpPoint> lowerImpellerData_2 = SourceDataFanSinglePump.DataPoints.Where(p => p.ImpellerDiameter_in == impellerSizes[2]).OrderBy(p => p.FlowRate_gpm).ToList();

            List<DataPoint> impellerData = new List<DataPoint>();
            upperImpellerData.ForEach(p => impellerData.Add(new DataPoint(p.FlowRate_gpm, p.HeadPressure_ft)));
            // Inserting each lower-curve point at index 0 reverses that curve, so the list runs
            // along the lower curve from high to low flow and then along the upper curve from low
            // to high, tracing an outline between them; for flows 100 and 200 on both curves it
            // ends as lower 200, lower 100, upper 100, upper 200.
            lowerImpellerData_1.ForEach(p => impellerData.Insert(0, new DataPoint(p.FlowRate_gpm, p.HeadPressure_ft)));

            // Tests the band between the smallest and second diameters, with the design point
            // given as flow then head to match the outline's coordinates.
            bool useUpperLowerImpellers = MathFunctions.IsPointWithinBoundaries(new DataPoint(designFlowRate, designHead), impellerData);

            // Check the lower boundaries
            impellerData.Clear();
            lowerImpellerData_1.ForEach(p => impellerData.Add(new DataPoint(p.FlowRate_gpm, p.HeadPressure_ft)));
            // Same outline build, this time for the band between the second and third diameters,
            // reusing the cleared list.
            lowerImpellerData_2.ForEach(p => impellerData.Insert(0, new DataPoint(p.FlowRate_gpm, p.HeadPressure_ft)));

            bool isWithLowerBoundary = MathFunctions.IsPointWithinBoundaries(new DataPoint(designFlowRate, designHead), impellerData);

            if (useUpperLowerImpellers || isWithLowerBoundary)
            {
                double ImpellerSize = 0.0;
                // Old trimmed points are cleared before rebuilding so the list holds only this
                // run's curve.
                SourceDataFanSinglePump.TrimmedImpellerDataPoints.Clear();

                // When the point lies in both bands, the first band wins.
                if (useUpperLowerImpellers)
                {
                    // Between upper and lower curve
                    ImpellerSize = CalculateTrimmedImpellerSize(designFlowRate, designHead, upperImpellerData, lowerImpellerData_1);
                    SourceDataFanSinglePump.TrimmedImpellerDataPoints.AddRange(GetDataWithTrimmedImpeller(ImpellerSize, upperImpellerData, lowerImpellerData_1));
                }
                else
                {
                    // Between lower and lowest curve
                    ImpellerSize = CalculateTrimmedImpellerSize(designFlowRate, designHead, lowerImpellerData_1, lowerImpellerData_2);
                    SourceDataFanSinglePump.TrimmedImpellerDataPoints.AddRange(GetDataWithTrimmedImpeller(ImpellerSize, lowerImpellerData_1, lowerImpellerData_2));
                }

                // Generte the requested operating point
                double bHP = Solvers.LinearInterpolation(SourceDataFanSinglePump.TrimmedImpellerDataPoints.Select(p => p.FlowRate_gpm).ToList(),
                    SourceDataFanSinglePump.TrimmedImpellerDataPoints.Select(p => p.BrakeHorsepower).ToList(), designFlowRate, updateMissingData: false);

                // Values are rounded to two decimals, so a design flow of 123.456 is stored as
                // 123.46; RPM comes from the first point of the smallest-diameter curve whichever
                // band was used, and NonOverloadingHp is a fixed 100.
                OperatingPoint = new PumpPoint()
                {
                    RPM = upperImpellerData.First().RPM,
                    BrakeHorsepower = Math.Round(bHP, 2),
                    FlowRate_gpm = Math.Round(designFlowRate, 2),
                    HeadPressure_ft = Math.Round(designHead, 2),
                    ImpellerDiameter_in = Math.Round(ImpellerSize, 2),
                    NonOverloadingHp = 100
                };
            }
            else
            { 
                // Outside both bands only the flag is set, and OperatingPoint keeps its previous
                // value.
                ErrorCode |= PumpErrorCode.TargetForcesOutOfRetrieverBoundary;
            }
        }

        /// <summary>
        /// Adds each point with head as the first coordinate and flow as the second, the reverse of
        /// the order used for the boundary outlines.
        /// </summary>
        private static SolverManager CreateSolverManger(List<IPumpPoint> data)
        {
            SolverManager solver = new SolverManager();
            data.ForEach(p => solver.AddDataPoint(new DataPoint(p.HeadPressure_ft, p.FlowRate_gpm)));
            return solver;
        }

        /// <summary>
        /// For each of the two curves, searches for the point where it meets the curve flow =
        /// designFlowRate × (head / designHead)^0.48, which passes through the design point. Each
        /// search starts at half the design head. It derives a flow from the current head, takes
        /// the solver's next head guess for that flow and clamps it. It stops once the relative
        /// change is at most 0.00001 or after 100 passes, keeping the last value either way.
        /// </summary>
        private double CalculateTrimmedImpellerSize(double designFlowRate, 
                                                    double designHead, 
                                                    List<IPumpPoint> upperImpellerData, 
                                                    List<IPumpPoint> lowerImpellerData)
        {

            double currentTargetFlowRate = designFlowRate;
            double currentTargetHead = designHead / 2;
            SolverManager solverFirst = CreateSolverManger(upperImpellerData);
            double targetFlowRate;
            double targetHead;
            SolverManager solver;

            for (int j = 0; j < 100; j++)
            {
                // Example: with designHead 100 and a current head of 50, the factor is 0.5^0.48 ≈
                // 0.717, so the flow tried is about 71.7% of designFlowRate; at head equal to
                // designHead the factor is 1.
                currentTargetFlowRate = designFlowRate * Math.Pow(currentTargetHead / designHead, 0.48);
                double previousHead = currentTargetHead;

                // run 1st simulation
                double head = solverFirst.GetNextGuess(SolverMethod.robbinsMonroStochastet, currentTargetFlowRate);
                // Clamps the head between 0.01 and the curve's highest head; the positive floor
                // keeps the divisor in the convergence test non-zero and the Math.Pow base
                // positive on the next pass.
                currentTargetHead = Math.Max(0.01, Math.Min(upperImpellerData.Max(p => p.HeadPressure_ft), head));
                if (Math.Abs((previousHead - currentTargetHead) / currentTargetHead) <= 0.00001) 
                    break;
            }

            // The second search runs the same iteration on the other curve, with its own solver
            // and a fresh start value.
            targetFlowRate = designFlowRate;
            targetHead = designHead / 2;
            solver = CreateSolverManger(lowerImpellerData);
            for (int j = 0; j < 100; j++)
            {
                targetFlowRate = designFlowRate * Math.Pow(targetHead / designHead, 0.48);
                double previousHead = targetHead;
                double head = solver.GetNextGuess(SolverMethod.robbinsMonroStochastet, targetFlowRate);
                targetHead = Math.Max(0.01, Math.Min(lowerImpellerData.Max(p => p.HeadPressure_ft), head));
                if (Math.Abs((previousHead - targetHead) / targetHead) <= 0.00001) 
                    break;
            }

            // Pairs each converged flow with its curve's diameter, taken from the curve's first
            // point, and interpolates the diameter at designFlowRate.
            return Solvers.LinearInterpolation(currentTargetFlowRate, upperImpellerData.First().ImpellerDiameter_in,
                                                             targetFlowRate, lowerImpellerData.First().ImpellerDiameter_in, designFlowRate);

        }

        /// <summary>
        /// Gets the data for the impeller point with as trimmed impeller
        /// </summary>
        /// <param name="trimmedImpellerDiameter"></param>
        /// <param name="upperImpellerData"></param>
        /// <param name="lowerImpellerData"></param>
        /// <returns></returns>
        private List<IPumpPoint> GetDataWithTrimmedImpeller(double trimmedImpellerDiameter,
                                                                    List<IPumpPoint> upperImpellerData,
                                                                    List<IPumpPoint> lowerImpellerData)
        {
            // Builds one trimmed point per upper-curve index by interpolating flow, head and brake
            // horsepower against diameter between the points at index i of the two curves, so the
            // lower list needs at least as many points as the upper. Example: diameters 8 and 9
            // with a trimmed diameter of 8.5 give values halfway between each pair.
            List<IPumpPoint> trimmedImpeller = new List<IPumpPoint>();
            for (int i = 0; i < upperImpellerData.Count(); i++)
            {
                PumpPoint impData = new PumpPoint()
                {
                    FlowRate_gpm = Solvers.LinearInterpolation(upperImpellerData.First().ImpellerDiameter_in, upperImpellerData[i].FlowRate_gpm,
                                       lowerImpellerData.First().ImpellerDiameter_in, lowerImpellerData[i].FlowRate_gpm, trimmedImpellerDiameter),

                    HeadPressure_ft = Solvers.LinearInterpolation(upperImpellerData.First().ImpellerDiameter_in, upperImpellerData[i].HeadPressure_ft,
                                       lowerImpellerData.First().ImpellerDiameter_in, lowerImpellerData[i].HeadPressure_ft, trimmedImpellerDiameter),

                    BrakeHorsepower = Solvers.LinearInterpolation(upperImpellerData.First().ImpellerDiameter_in, upperImpellerData[i].BrakeHorsepower,
                                       lowerImpellerData.First().ImpellerDiameter_in, lowerImpellerData[i].BrakeHorsepower, trimmedImpellerDiameter),

                    RPM = upperImpellerData.First().RPM,
                    ImpellerDiameter_in = trimmedImpellerDiameter
                };

                trimmedImpeller.Add(impData);
            }
            return trimmedImpeller;
        }

        /// <summary>
        /// Loads the pump with its definition and curve data.
        /// </summary>
        /// <param name="pumpDefinition"></param>
        /// <param name="pumpCurveDataDAO">Contains the single pump data.</param>
        private void Load(PumpAssemblyData pumpDefinition, IEnumerable<PumpData> pumpCurveDataDAO)
        {
            // Copies the definition's identity and feature fields, sets RpmMax to 0 when the
            // definition has no value, and clears ErrorCode.
            Quantity = pumpDefinition.PumpQuantity;
            Name = pumpDefinition.PumpName;
            Description = pumpDefinition.Description;
            RpmMax = pumpDefinition.RPMMax ?? 0.0;
            ErrorCode = 0;
            FeatureCode1 = pumpDefinition.PumpSizeFeatureCode;
            FeatureValue1 = pumpDefinition.PumpSizeFeatureValue;
            FeatureCode2 = pumpDefinition.PumpSeriesFeatureCode;
            FeatureValue2 = pumpDefinition.PumpSeriesFeatureValue;

            // convert pump data points to IPumpPoints
            foreach(var pumpPoint in pumpCurveDataDAO)
            {
                // Each row is appended unsorted; SetOperatingPointByTrimmingImpeller does its own
                // grouping by diameter and sorting by flow.
                this.SourceDataFanSinglePump.DataPoints.Add(new PumpPoint()
                {
                    BrakeHorsepower = pumpPoint.BHP,
                    FlowRate_gpm = pumpPoint.GPM,
                    HeadPressure_ft = pumpPoint.Head,
                    ImpellerDiameter_in = pumpPoint.Diameter,
                    RPM = pumpPoint.RPM,
                    NonOverloadingHp = pumpPoint.HP_NOL
                });
            }
        }
        #endregion
    }
}
