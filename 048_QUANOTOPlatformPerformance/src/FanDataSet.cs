using QUANOTO.Platform.Domain;
using QUANOTO.Platform.Domain.Interface;
using QUANOTO.Platform.Performance;
using QUANOTO.Platform.Psychrometric;
using System;
using System.Collections.Generic;
using System.Linq;

namespace QUANOTO.Platform.Performance
{
    /// <summary>
    /// Family of curves for a fan.
    /// </summary>
    internal sealed class FanDataSet : IFanDataSet
    {
        /// <summary>
        /// List of all measured and interpolated points that surround the boundaries of the fan.
        /// Follows the FanCalcs Horizontal View, which mirrors a fan performance map in a 3D cartesian coordinate plane.
        /// </summary>
        internal List<FanPoint> DataPoints;
        /// <summary>
        /// FanCalcs Horizontal View
        /// An unstable region of the fan, where an increase in static pressure would result in a stall / flow transition.
        /// </summary>
        internal List<FanPoint> StallLine;
        /// <summary>
        /// FanCalcs Horizontal View
        /// Line that follows the fan speed with changes be to static pressure in the system.
        /// </summary>
        internal List<FanPoint> SystemCurve;
        /// <summary>
        /// Fan speed at which the curves are measured.
        /// </summary>
        internal double RPM;
        /// <summary>
        /// FanCalcs Vertical View
        /// The point where the fan achieves the maximum static pressure its rated for, which is measured at a no airflow, base point.
        /// </summary>
        internal FanPoint StaticPressureBaseMaxPoint;
        /// <summary>
        /// FanCalcs Vertical View
        /// The point where the fan achieves the maximum possible airflow its rated for, which is measured at a free delivery, base point.
        /// </summary>
        internal FanPoint AirflowFreeDeliveryPoint;
        /// <summary>
        /// Psychrometric pointed used to measure the performance of the fan.
        /// </summary>
        internal PsychrometricPoint AirInlet;
        /// <summary>
        /// FanCalcs Calculations
        /// Determined by the interseciton betwwen DataPoints and StallLine.
        /// </summary>
        internal FanPoint MinimumAirFlowBeforeStall;
        /// <summary>
        /// SEF Testing
        /// Used to update StaticPressureBaseMaxPoint for a given fan inlet and outlet configuration
        /// </summary>
        internal double BlockedDuctStaticPressure_inwg;
        /// <summary>
        /// Family of curves for a fan.
        /// </summary>
        internal FanDataSet(int capacity = 16)
        {
            // Each list is pre-sized to the same capacity; Clone passes the source DataPoints
            // count so the copy's lists start large enough for the point data.
            DataPoints = new List<FanPoint>(capacity);
            StallLine = new List<FanPoint>(capacity);
            SystemCurve = new List<FanPoint>(capacity);
            StaticPressureBaseMaxPoint = new FanPoint();
            AirflowFreeDeliveryPoint = new FanPoint();
            // The default inlet is 0 grains, 0.075 lbm/ft3 density and 0 ft altitude, the same
            // density the AMCA reference power methods use as their default.
            AirInlet = new PsychrometricPoint(PsychrometricInputs.Everything, 0, 0.075, 0);
        }
        /// <summary>
        /// Copies provided FanDataset.
        /// </summary>
        internal FanDataSet(FanDataSet other)
        {
            // Each point is copied through the FanPoint copy constructor, so later edits to points
            // in this set do not change the points held by the source set.
            this.DataPoints = other.DataPoints.Select(p => new FanPoint(p)).ToList();
            this.StallLine = other.StallLine.Select(p => new FanPoint(p)).ToList();
            this.SystemCurve = other.SystemCurve.Select(p => new FanPoint(p)).ToList();
            this.StaticPressureBaseMaxPoint = new FanPoint(other.StaticPressureBaseMaxPoint);
            this.AirflowFreeDeliveryPoint = new FanPoint(other.AirflowFreeDeliveryPoint);
            // The inlet is rebuilt from grains, density and altitude only, so any other state on
            // the source psychrometric point comes from recomputation rather than a direct copy.
            this.AirInlet = new PsychrometricPoint(PsychrometricInputs.Everything, other.AirInlet.Grains_grainsLBM, other.AirInlet.Density_lbmFT3, other.AirInlet.Altitude_ft);
        }
        /// <summary>
        /// Builds the exported form. Null curve lists export as empty lists and a null stall point
        /// exports as a new default output, so consumers never receive null for these members.
        /// </summary>
        internal FanDataSetOutput ConvertToOutput()
        {
            FanDataSetOutput output = new()
            {
                DataPoints = this.DataPoints == null ? [] : this.DataPoints.Select(p => p.ConvertToOutput()).ToList(),
                StallLine = this.StallLine == null ? [] : this.StallLine.Select(p => p.ConvertToOutput()).ToList(),
                SystemCurve = this.SystemCurve == null ? [] : this.SystemCurve.Select(p => p.ConvertToOutput()).ToList(),
                AirflowFreeDeliveryPoint = this.AirflowFreeDeliveryPoint.ConvertToOutput(),
                AirInlet = new PsychrometricPointOutput(this.AirInlet),
                RPM = this.RPM,
                StaticPressureBaseMaxPoint = this.StaticPressureBaseMaxPoint.ConvertToOutput(),
                BlockedDuctMaxStaticPressure_inwg = this.BlockedDuctStaticPressure_inwg,
                MinimumAirflowBeforeStall = this.MinimumAirFlowBeforeStall == null ? new() : this.MinimumAirFlowBeforeStall.ConvertToOutput()
            };
            return output;
        }
        internal FanDataSet Clone()
        {
            // Besides the curves, this copies RPM, the stall point and the blocked-duct pressure,
            // which the copy constructor does not set.
            FanDataSet set = new(this.DataPoints.Count)
            {
                RPM = this.RPM,
                StaticPressureBaseMaxPoint = new FanPoint(this.StaticPressureBaseMaxPoint),
                AirflowFreeDeliveryPoint = new FanPoint(this.AirflowFreeDeliveryPoint),
                AirInlet = new PsychrometricPoint(this.AirInlet),
                MinimumAirFlowBeforeStall = this.MinimumAirFlowBeforeStall == null ? null : new FanPoint(this.MinimumAirFlowBeforeStall),
                BlockedDuctStaticPressure_inwg = this.BlockedDuctStaticPressure_inwg
            };
            // The curves are copied point by point into the lists the constructor has already
            // created, rather than by sharing the source lists.
            foreach (FanPoint point in this.DataPoints)
            {
                set.DataPoints.Add(new FanPoint(point));
            }
            foreach (FanPoint point in this.StallLine)
            {
                set.StallLine.Add(new FanPoint(point));
            }
            foreach (FanPoint point in this.SystemCurve)
            {
                set.SystemCurve.Add(new FanPoint(point));
            }
            return set;
        }

        #region Interface Methods

        /// <summary>
        /// Interface callers get a new list on every access, so adding to or removing from it
        /// leaves this set's lists unchanged; the points themselves are still shared.
        /// </summary>
        List<IFanPoint> IFanDataSet.DataPoints => [.. this.DataPoints];
        List<IFanPoint> IFanDataSet.StallLine => [.. this.StallLine];
        List<IFanPoint> IFanDataSet.SystemCurve => [.. this.SystemCurve];
        IFanPoint IFanDataSet.StaticPressureBaseMaxPoint => this.StaticPressureBaseMaxPoint;
        IFanPoint IFanDataSet.AirflowFreeDeliveryPoint => this.AirflowFreeDeliveryPoint;
        IFanPoint IFanDataSet.MinimumAirFlowBeforeStall => this.MinimumAirFlowBeforeStall;
        double IFanDataSet.RPM => this.RPM;
        double IFanDataSet.BlockedDuctStaticPressure => this.BlockedDuctStaticPressure_inwg;

        #endregion
    }
}
