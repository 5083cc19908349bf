/*
 * Saves a water-source heat pump, and adds the Turbocor factory startup line, in the order's
 * OrderDetail table. SaveWshpAsync fills one OrderDetailDto and passes it with WshpColumns to the
 * generic insert or update. It then writes the line's tags and starts the upload of the job. The
 * startup helper writes a fixed part row directly with its own INSERT.
 */
using QUANOTO.Connection;
using QUANOTO.Domain.Dtos;
using QUANOTO.Domain.Extension;
using QUANOTO.Ecat.Domain.Objects;
using System;
using System.Collections.Generic;
using System.Data.OleDb;
using System.Threading.Tasks;

namespace QUANOTO.Ecat.Orders.Data
{
    public partial class UnitServices
    {
        private static readonly string[] WshpColumns =
        {
            "@OrderGUID", "@OrderDetailGUID", "@JobID", "@PriorityIndex", "@OrdQty", "@ProductDesc", "@Tag",
            "@ListPrice", "@SpecialPrice", "@SpecialInfo", "@Multiplier", "@Altitude", "@RLOutputData",
            "@CFM", "@MaDB", "@MaWB", "@HeatMaDB", "@HeatMaWB",
            "@CoolTemp", "@CoolGPM", "@GlyPer", "@HeatMinCFM4VAV", "@HeatGPM2", "@HeatInitTemp"
        };

        /// <summary>
        /// Saves a water-source heat pump as its OrderDetail line: the order values, the mixed air
        /// and the heat pump's water (the columns AccessOrderDal reads it back from). A new unit is
        /// inserted with a new GUID and its tags; an existing one is updated. The order is then
        /// uploaded for synchronization, as for chillers.
        /// </summary>
        public static async Task SaveWshpAsync(Unit unit)
        {
            var uc = unit.UnitConditions;
            var orderDetail = new OrderDetailDto
            {
                OrderGUID = unit.OrderGuid,
                JobID = (int)unit.JobId,
                OrdQty = unit.OrderQty,
                ProductDesc = unit.FsString.FullFeatureString,
                Tag = unit.Tag,
                ListPrice = unit.ListPrice,
                SpecialPrice = unit.SpaPrice,
                SpecialInfo = unit.SpecialInfo,
                Multiplier = unit.Multiplier,
                Altitude = unit.Altitude,
                RLOutputData = unit.RLOutputData
            };
            // Without mixed-air conditions, the five air fields are left unset on the DTO.
            if (uc?.MixedAir != null)
            {
                orderDetail.MaCFM = uc.MixedAir.Cfm;
                orderDetail.MaDB = uc.MixedAir.CoolingBulbs.DryBulb;
                orderDetail.MaWB = uc.MixedAir.CoolingBulbs.WetBulb;
                orderDetail.HeatMaDB = uc.MixedAir.HeatingBulbs.DryBulb;
                orderDetail.HeatMaWB = uc.MixedAir.HeatingBulbs.WetBulb;
            }
            // Likewise, without heat-pump conditions the six water fields are left unset.
            if (uc?.WaterSourceHeatPump != null)
            {
                orderDetail.CoolTemp = uc.WaterSourceHeatPump.WaterTemperatureManagement.FluidTemp;
                orderDetail.CoolGPM = uc.WaterSourceHeatPump.WaterTemperatureManagement.Gpm;
                orderDetail.GlyPer = uc.WaterSourceHeatPump.WaterTemperatureManagement.GlycolPercent;
                // The cast truncates toward zero, so a HeatCfm of 812.6 is stored as 812.
                orderDetail.HeatMinCFM4VAV = (int)uc.WaterSourceHeatPump.HeatCfm;
                orderDetail.HeatGPM2 = uc.WaterSourceHeatPump.HeatGpm;
                orderDetail.HeatInitTemp = uc.WaterSourceHeatPump.HeatFluidTemp;
            }

            if (unit.IsNewUnit)
            {
                orderDetail.OrderDetailGUID = Guid.NewGuid();
                InsertUnit(orderDetail, WshpColumns);
                // This runs after InsertUnit, so the line exists before its tags are written. The
                // item number comes from GetCurrentItemNo, not from the unit.
                OrderServices.InsertOrderDetailTags(OrderServices.GetCurrentItemNo(), unit.OrderGuid, orderDetail.OrderDetailGUID.Value, unit.OrderDetailTags);
            }
            else
            {
                // Only an update stores the unit's Position as its priority index. A new unit is
                // inserted without one.
                orderDetail.PriorityIndex = unit.Position;
                orderDetail.OrderDetailGUID = unit.OrderDetailGuid;
                UpdateUnit(orderDetail, WshpColumns);
                OrderServices.UpdateOrderDetailTags(unit.ItemNo.To<int>(), unit.OrderDetailTags);
            }

            // This runs after either branch, once the local write is done. If the upload throws,
            // the exception reaches the caller even though the line is already saved.
            await SynchronizationServices.ProcessUploadingOrderTransferAsync(unit.JobId);
        }

        private const string _partNoForTurbocorStartup = "@TURBOCOR-STARTUP";
        private const string _turbocorStartup = "Turbocor Factory Startup";

        /// <summary>
        /// Adds the factory startup line that a chiller with a Turbocor compressor brings to its
        /// order: a part line (one, unpriced) of the job, under its own GUID.
        /// </summary>
        private static void InsertTurbocorFactoryStartupRow(long jobId, Guid orderGuid, Guid factoryStartupGuid)
        {
            // Only these seven columns are written, and the other columns of the row are left to
            // the table.
            const string sql = "Insert Into OrderDetail (OrderDetailGUID, OrderGUID, JobID, OrdQty, PartNo, ProductDesc, LastModifiedDate) " +
                               "Values (@OrderDetailGUID, @OrderGUID, @JobID, @OrdQty, @PartNo, @ProductDesc, @LastModifiedDate)";
            // The parameters are added in the same order as the VALUES list. The GUIDs go in as
            // text, and the quantity is always 1.
            var parameters = new List<OleDbParameter>
            {
                DataServices.CreateOleDbParameter("@OrderDetailGUID", factoryStartupGuid.ToString(), OleDbType.VarWChar),
                DataServices.CreateOleDbParameter("@OrderGUID", orderGuid.ToString(), OleDbType.VarWChar),
                DataServices.CreateOleDbParameter("@JobID", jobId, OleDbType.Integer),
                DataServices.CreateOleDbParameter("@OrdQty", 1, OleDbType.SmallInt),
                DataServices.CreateOleDbParameter("@PartNo", _partNoForTurbocorStartup, OleDbType.VarWChar),
                DataServices.CreateOleDbParameter("@ProductDesc", _turbocorStartup, OleDbType.VarWChar),
                DataServices.CreateOleDbParameter("@LastModifiedDate", DateTime.Now, OleDbType.Date)
            };
            // This runs on OrderConnection, the same connection the unit updates use, and the
            // returned row count is not checked.
            DataServices.ExecuteNonQuery(sql, parameters, OrderConnection);
        }
    }
}
