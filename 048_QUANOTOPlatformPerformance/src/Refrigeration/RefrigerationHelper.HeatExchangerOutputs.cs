/*
 * Turns refrigeration heat exchanger state into output records and keeps each circuit's on/off
 * flag in step with the compressors. SetCompressorState decides whether a system is running from
 * the compressors' entering refrigerant connections and pushes that flag onto the coil and
 * condenser circuits of the same system. The two Get methods copy capacities, fluid streams and
 * coil geometry from an air-to-refrigerant or water-to-refrigerant exchanger into a new output
 * object. They then append one circuit output per refrigeration circuit, matched to its system by
 * the entering connection's SystemID.
 */
using QUANOTO.Platform.Domain.Objects;
using QUANOTO.Platform.Domain.Extension;
using QUANOTO.Platform.Performance.Module;
using System.Linq;

namespace QUANOTO.Platform.Performance.Refrigeration
{
    internal partial class RefrigerationHelper
    {
        #region Variables
        /// <summary>
        /// Shared by every RefrigerationHelper instance and call; null! only silences the nullable
        /// warning, so it holds null until something assigns it.
        /// </summary>
        private static Serilog.ILogger mLogger = null!;
        private static readonly object LoggerLock = new object();
        #endregion

        #region Constructors
        #endregion
        
        #region Methods
        #region Private Internal Methods
        //Shared Methods
        private static void SetCompressorState(RefrigerationCircuitIterationInformation point)
        {
            // Checked first because the Any call below would otherwise fail on a null collection.
            point.CompressorSubHandles.ThrowExceptionIfNull(nameof(point.CompressorSubHandles));

            // The system counts as on if any compressor's entering connection carries this
            // SystemID; with an empty compressor list the result is false, so the matching
            // circuits are switched off.
            bool isCompressorOn = 
                point.CompressorSubHandles.Any(x => x.RefrigerantEnteringConnection.SystemID == point.SystemID);

            // Only circuits whose SystemID matches are touched, so circuits of other systems
            // sharing the same coil keep their own state.
            point.CoilSubHandles.ForEach(x => x.RefrigerationCircuits
                .Where(y => y.SystemID == point.SystemID)
                .ForEach(z => z.IsSystemOn = isCompressorOn));

            point.CondenserSubHandles.ForEach(x => x.RefrigerationCircuits
                .Where(y => y.SystemID == point.SystemID)
                .ForEach(z => z.IsSystemOn = isCompressorOn));
        }

        internal static HeatExchangerAirToRefrigerantOutput GetHeatExchangerAirToRefrigerantOutput(IHeatExchangerAirToRefrigerant hx, int quantity = 1)
        {
            // Capacities are multiplied by quantity, while geometry, face area, fins, rows and
            // velocity stay per coil; for example 12000 btu/hr total with quantity 3 reports
            // 36000.
            HeatExchangerAirToRefrigerantOutput hae2r = new()
            {
                AirEntering = hx.AirStreamEntering.ConvertToOutput(),
                AirLeaving = hx.AirStreamLeaving.ConvertToOutput(),
                CapacityLatent = hx.CapacityLatent_btuHR * quantity,
                CapacitySensible = hx.CapacitySensible_btuHR * quantity,
                CapacityTotal = hx.CapacityTotal_btuHR * quantity,
                CoilGeometry = ModuleUtility.GetGeometryOutputDictionary(hx),
                CoilModel = hx.Model,
                CoilQuantity = quantity,
                Effectiveness = hx.Effectiveness,
                FaceAreaCoil_ft2 = hx.FaceAreaCoil_ft2,
                FinsPerInchCoil = hx.FinsPerInchCoil,
                PressureDropAirSide = hx.PressureDropAirSide_inwg,
                RefrigerationCircuits = new(),
                RowsCoil = hx.RowsCoil,
                VelocityAirSide_ftMIN = hx.VelocityAirSide_ftMIN
            };

            // Circuits are emitted in the order the exchanger holds them, one output each.
            foreach (var refrigerationCircuit in hx.RefrigerationCircuits)
            {
                // The ?. leaves a stream null when the connection has no legacy stream point;
                // SystemID always comes from the entering side.
                var output = new RefrigerationCircuitOutput
                {
                    CapacityTotal = refrigerationCircuit.CapacityTotal,
                    CapacitySensible = refrigerationCircuit.CapacitySensible,
                    CapacityLatent = refrigerationCircuit.CapacityLatent,
                    Airflow = refrigerationCircuit.Airflow,
                    EnteringRefrigerant = refrigerationCircuit.RefrigerantEnteringConnection.RefrigerationStreamPoint?.ConvertToOutput(),
                    LeavingRefrigerant = refrigerationCircuit.RefrigerantLeavingConnection.RefrigerationStreamPoint?.ConvertToOutput(),
                    SystemID = refrigerationCircuit.RefrigerantEnteringConnection.SystemID
                };

                // Only the entering new-style point is tested, and the leaving one is wrapped
                // whenever the entering one exists.
                if (refrigerationCircuit.RefrigerantEnteringConnection.RefrigerationStreamPointNew is not null)
                {
                    output.EnteringRefrigerantNew = new FluidStreamOutput(refrigerationCircuit.RefrigerantEnteringConnection.RefrigerationStreamPointNew);
                    output.LeavingRefrigerantNew = new FluidStreamOutput(refrigerationCircuit.RefrigerantLeavingConnection.RefrigerationStreamPointNew);
                }

                // Runs for every circuit, so the last circuit with a stream sets Refrigerant; the
                // legacy stream is preferred over the new one, and with no circuits Refrigerant is
                // never assigned.
                if (output.EnteringRefrigerant is not null)
                {
                    hae2r.Refrigerant = output.EnteringRefrigerant.FluidType;
                }
                else if (output.EnteringRefrigerantNew is not null)
                {
                    hae2r.Refrigerant = output.EnteringRefrigerantNew.FluidType;
                }

                hae2r.RefrigerationCircuits.Add(output);
            }

            return hae2r;
        }

        internal static HeatExchangerWaterToRefrigerantOutput GetHeatExchangerWaterToRefrigerantOutput(IHeatExchangerWaterToRefrigerant hx)
        {
            // No quantity parameter here, so capacities are reported exactly as the exchanger
            // holds them.
            HeatExchangerWaterToRefrigerantOutput hae2f = new()
            {
                FluidEntering = hx.WaterEntering.ConvertToOutput(),
                FluidLeaving = hx.WaterLeaving.ConvertToOutput(),
                FluidPressureDrop_psi = hx.PressureDropWaterSide_psi,
                FluidPressureDrop_ft = hx.PressureDropWaterSide_ft,
                CapacityLatent = hx.CapacityLatent_btuHR,
                CapacitySensible = hx.CapacitySensible_btuHR,
                CapacityTotal = hx.CapacityTotal_btuHR,
                HeatExchangerModel = hx.Model,
                RefrigerationCircuits = new(),
                CoilGeometry = ModuleUtility.GetGeometryOutputDictionary(hx)
            };

            foreach (var refrigerationCircuit in hx.RefrigerationCircuits)
            {
                // Unlike the air-side version, the stream points are converted without ?., no
                // new-style streams are filled and the output's Refrigerant is not assigned in
                // this method.
                hae2f.RefrigerationCircuits.Add(new RefrigerationCircuitOutput
                {
                    CapacityTotal = refrigerationCircuit.CapacityTotal,
                    CapacitySensible = refrigerationCircuit.CapacitySensible,
                    CapacityLatent = refrigerationCircuit.CapacityLatent,
                    Airflow = refrigerationCircuit.Airflow,
                    EnteringRefrigerant = refrigerationCircuit.RefrigerantEnteringConnection.RefrigerationStreamPoint.ConvertToOutput(),
                    LeavingRefrigerant = refrigerationCircuit.RefrigerantLeavingConnection.RefrigerationStreamPoint.ConvertToOutput(),
                    SystemID = refrigerationCircuit.RefrigerantEnteringConnection.SystemID
                });
            }

            return hae2f;
        }
        #endregion

        #region Private Methods
        #endregion
        #endregion
    }
}
