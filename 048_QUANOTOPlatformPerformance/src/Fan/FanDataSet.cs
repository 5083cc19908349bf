using QUANOTO.Platform.Calculation.Psychrometric;
using QUANOTO.Platform.Domain;
using QUANOTO.Platform.Domain.Interface;
using QUANOTO.Platform.Domain.Objects;
using System.Collections.Generic;
using System.Linq;

namespace QUANOTO.Platform.Performance.Fan
{
    /// <summary>
    /// Represents a specific set of fan data points, usually all at the same RPM.
    /// </summary>
    internal class FanDataSet : IFanDataSet
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="FanDataSet" /> class.
        /// </summary>
        public FanDataSet()
        {
            this.DataPoints = new List<IFanPoint>();
            this.StaticPressureBaseMaxPoint = new FanPoint();
            this.AirflowFreeDeliveryPoint = new FanPoint();
            this.AirInlet = new PsychrometricPoint(Platform.Domain.Enum.PsychrometricInputOption.RelativeHumidityGrains, 0, 0.075, 0);
        }

        /// <summary>
        /// Converts to output.
        /// </summary>
        /// <returns>A <see cref="FanDataSetOutput"/> representing the current instance.</returns>
        public FanDataSetOutput ConvertToOutput()
        {
            FanDataSetOutput output = new FanDataSetOutput()
            {
                AirflowFreeDeliveryPoint = this.AirflowFreeDeliveryPoint.ConvertToOutput(),
                AirInlet = this.AirInlet.ConvertToOutput(),
                DataPoints = new List<FanPointOutput>(),
                RPM = this.RPM,
                StaticPressureBaseMaxPoint = this.StaticPressureBaseMaxPoint.ConvertToOutput(),
            };
            output.DataPoints.AddRange(from d in this.DataPoints select d.ConvertToOutput());
            return output;
        }

        /// <summary>
        /// Gets or sets the fan datapoints for this set.
        /// </summary>
        /// <value>
        /// Fan datapoints.
        /// </value>
        public List<IFanPoint> DataPoints { get; set; }

        /// <summary>
        /// Gets or sets the datapoints speed for this set.
        /// </summary>
        /// <value>
        /// Datapoints RPMs.
        /// </value>
        public double RPM { get; set; }

        /// <summary>
        /// Gets or sets the static pressure point for Base Maximum CFM.
        /// </summary>
        /// <value>
        /// Static pressure vs airflow point for the base maximum CFM.
        /// </value>
        public IFanPoint StaticPressureBaseMaxPoint { get; set; }

        /// <summary>
        /// Gets or sets the free delivery airflow point.
        /// </summary>
        /// <value>
        /// Static pressure vs airflow point at free delivery.
        /// </value>
        public IFanPoint AirflowFreeDeliveryPoint { get; set; }

        /// <summary>
        /// Gets or sets the air conditions entering the fan.
        /// </summary>
        /// <value>
        /// A <see cref="IPsychrometricPoint"/> representing the air conditions entering the fan.
        /// </value>
        /// <remarks>Generally this shouldn't be in this class, but it was needed for the stall line because different inlet air conditions could produce different stall points.</remarks>
        public IPsychrometricPoint AirInlet { get; set; }

        /// <summary>
        /// Gets or sets the stall line.
        /// </summary>
        /// <value>
        /// The stall line.
        /// </value>
        public List<IFanPoint> StallLine { get; set; }

        /// <summary>
        /// Gets or sets the system curve.
        /// </summary>
        /// <value>
        /// The system curve.
        /// </value>
        public List<IFanPoint> SystemCurve { get; set; }

        /// <summary>
        /// Gets or sets the minimum air flow before stall.
        /// </summary>
        /// <value>
        /// The minimum air flow before stall.
        /// </value>
        public IFanPoint MinimumAirFlowBeforeStall { get; set; }

        /// <summary>
        /// Gets or sets the blocked duct static pressure.
        /// </summary>
        /// <value>
        /// The blocked duct static pressure.
        /// </value>
        public double BlockedDuctStaticPressure { get; set; }

        /// <summary>
        /// Clones this instance to another DataSet.
        /// </summary>
        /// <returns></returns>
        internal FanDataSet Clone()
        {
            FanDataSet clone = new FanDataSet()
            {
                DataPoints = new List<IFanPoint>(),
                StallLine = new List<IFanPoint>(),
                SystemCurve = new List<IFanPoint>(),
                RPM = this.RPM,
                StaticPressureBaseMaxPoint = (this.StaticPressureBaseMaxPoint as FanPoint).Clone(),
                AirflowFreeDeliveryPoint = (this.AirflowFreeDeliveryPoint as FanPoint).Clone(),
                AirInlet = (this.AirInlet as PsychrometricPoint).CopyOf(),
                MinimumAirFlowBeforeStall = (this.MinimumAirFlowBeforeStall as FanPoint)?.Clone(),
                BlockedDuctStaticPressure = this.BlockedDuctStaticPressure
            };

            // add data points
            foreach (FanPoint fp in this.DataPoints)
            {
                clone.DataPoints.Add(fp.Clone());
            }

            // add stall line points
            foreach (FanPoint fp in this.StallLine ?? new List<IFanPoint>())
            {
                clone.StallLine.Add(fp.Clone());
            }

            foreach (FanPoint fp in this.SystemCurve ?? new List<IFanPoint>())
            {
                clone.SystemCurve.Add(fp.Clone());
            }

            return clone;
        }
    }
}
