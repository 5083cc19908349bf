/*
 * Reads orders from the OrderHeader and OrderDetail tables over an OleDbConnection obtained from
 * ConnectionGroup, and turns them into Order objects holding Unit line items. GetAllOrders reads
 * every header row and keys each Order by its JobID. For each header, a separate OrderDetail query
 * fetches that job's rows. Those rows are filtered and each is turned into a Unit through the unit
 * factory's feature-string parser. A long chain of private Get* helpers then copies column values,
 * and some fixed values, onto the unit's existing UnitConditions sub-objects.
 */
using QUANOTO.Calculations.Domain.Objects.Fluids;
using QUANOTO.Connection;
using QUANOTO.Ecat.Domain.Enums;
using QUANOTO.Ecat.Domain.Interfaces;
using QUANOTO.Ecat.Domain.Objects;
using QUANOTO.FeatureStrings;
using QUANOTO.Utility.Data.Objects;
using QUANOTO.Utility.Objects;
using QUANOTO.Utility.Objects.Methods;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.Linq;
namespace QUANOTO.Ecat.Dal.Dals
{
    /// <summary>
    /// Implements IOrderDal as a read-only loader: the class only queries the database and builds
    /// domain objects. The unit factory field is its only state.
    /// </summary>
    public class AccessOrderDal : IOrderDal
    {
        /// <summary>
        /// Passed to Order.CreateOrder and used to parse each detail row's ProductDesc into a Unit,
        /// so it must be set before GetAllOrders runs.
        /// </summary>
        IUnitFactory unitFactory;

        /// <summary>
        /// Because the constructor is protected, code outside this class and its subclasses cannot
        /// create an instance with new.
        /// </summary>
        protected AccessOrderDal()
        {

        }

        public Dictionary<int, Order> GetAllOrders()
        {
            Dictionary<int, Order> orders = new Dictionary<int, Order>();

            // The connection comes from the shared ConnectionGroup, which hands it out open and
            // keeps it open.
            var conn = GetConnection();
            {
                // Each header row built here triggers its own OrderDetail query in
                // GetUnitsForOrderId, so loading N orders runs 1 + N queries on the same
                // connection.
                orders = CreateOrdersFromDataTable(DbOperator.GetAllAtTableName("OrderHeader", conn));
            }

            return orders;
        }
        /// <summary>
        /// The as-cast yields null rather than throwing if the underlying connection is not an
        /// OleDbConnection.
        /// </summary>
        OleDbConnection GetConnection()
        {
            return ConnectionGroup.OrderConnection.UnderflyingDbConnection as OleDbConnection;
        }
        Dictionary<int, Order> CreateOrdersFromDataTable(DataTable dt)
        {
            // ToDictionary throws ArgumentException if two header rows parse to the same JobID. A
            // dictionary is still returned, empty, when the table has no rows.
            return dt.Rows.Cast<DataRow>().ToDictionary(dr => dr["JobID"].Parser(0), dr => CreateOrderFromDataRow(dr));
        }
        /// <summary>
        /// The order is created from SiteAltitude first, and then its detail units are appended, so
        /// OrderItems keeps the row order returned by the OrderDetail query.
        /// </summary>
        Order CreateOrderFromDataRow(DataRow dr)
        {
            Order order = Order.CreateOrder(dr["SiteAltitude"].Parser(0), unitFactory);

            // The same JobID column parsed in CreateOrdersFromDataTable is read again here to
            // select this order's detail rows.
            int orderId = dr["JobID"].Parser(0);

            // Each order's detail rows are read through the shared connection inside
            // GetUnitsForOrderId, which runs once per header row.
            order.OrderItems.AddRange(GetUnitsForOrderId(orderId).Select(unit => unit as IOrderItem));

            return order;
        }
        List<Unit> GetUnitsForOrderId(int orderId)
        {
            List<Unit> units = new List<Unit>();

            var conn = GetConnection();
            {
                // Selects the OrderDetail rows whose JobID column equals orderId, reusing the
                // connection that GetConnection returns.
                units = CreateUnitsFromDataTable(DbOperator.GetDataAtPropertyMatch("OrderDetail", DbProperty.Create("JobID", orderId), conn));
            }

            return units;
        }
        List<Unit> CreateUnitsFromDataTable(DataTable dt)
        {

            // Keeps only rows whose PartNo parses to an empty string and whose ProductDesc does
            // not start with "CP" (a case-sensitive prefix check). For example, a row with PartNo
            // "X1" is dropped, and so is one with ProductDesc "CP-20". A row with an empty PartNo
            // and ProductDesc "AB-20" is kept.
            return dt.Rows.Cast<DataRow>().Where(dr => string.IsNullOrEmpty(dr["PartNo"].Parser(string.Empty)) && !dr["ProductDesc"].Parser(string.Empty).StartsWith("CP")).Select(CreateUnitFromDataRow).ToList();
        }
        /// <summary>
        /// Builds a unit from the row's feature string and then overwrites its conditions from the
        /// row's columns. Most sub-objects are built by a helper and only selected properties are
        /// copied onto the unit's existing instances. Only the two bypasses and HeatSizingType are
        /// replaced whole.
        /// </summary>
        Unit CreateUnitFromDataRow(DataRow dr)
        {
            string featureString = dr["ProductDesc"].Parser(string.Empty);
            Unit unit = null;

            // Any exception from the factory is discarded, leaving unit null. The null is then
            // returned as is, so the unit list can contain null entries.
            try
            {
                unit = unitFactory.CreateUnitFromFeatureString(featureString);
            }
            catch ( Exception )
            {
            }

            // Every column mapping below is skipped when the factory produced no unit.
            if ( unit != null )
            {
                unit.ItemDescription = featureString;
                unit.ListPrice = dr["ListPrice"].Parser(decimal.Zero);
                unit.Position = dr["PriorityIndex"].Parser(0);
                unit.OrderQty = dr["OrdQty"].Parser(0);
                unit.Tag = dr["Tag"].Parser(string.Empty);

                // The same local is reused for all four air streams, and each stream's Cfm and
                // bulb pairs are copied before the next helper's result replaces it.
                Temperature ma = GetMixedAir(dr);

                unit.UnitConditions.MixedAir.Cfm = ma.Cfm;
                unit.UnitConditions.MixedAir.CoolingBulbs = ma.CoolingBulbs;
                unit.UnitConditions.MixedAir.HeatingBulbs = ma.HeatingBulbs;

                ma = GetOutsideAir(dr);

                unit.UnitConditions.OutsideAir.Cfm = ma.Cfm;
                unit.UnitConditions.OutsideAir.CoolingBulbs = ma.CoolingBulbs;
                unit.UnitConditions.OutsideAir.HeatingBulbs = ma.HeatingBulbs;

                ma = GetReturnAir(dr);

                unit.UnitConditions.ReturnAir.Cfm = ma.Cfm;
                unit.UnitConditions.ReturnAir.CoolingBulbs = ma.CoolingBulbs;
                unit.UnitConditions.ReturnAir.HeatingBulbs = ma.HeatingBulbs;

                // EnteringAir is filled from GetExhaustAir, whose only non-zero values come from
                // the HeatMaDB and HeatMaWB columns.
                ma = GetExhaustAir(dr);

                unit.UnitConditions.EnteringAir.Cfm = ma.Cfm;
                unit.UnitConditions.EnteringAir.CoolingBulbs = ma.CoolingBulbs;
                unit.UnitConditions.EnteringAir.HeatingBulbs = ma.HeatingBulbs;

                // The four static pressures come straight from their columns. For example,
                // SupplySP maps to SupplyStaticPressure and MinVAVSP maps to VavSpMin.
                double staticPressure = dr["SupplySP"].Parser(0.0);
                unit.UnitConditions.SupplyStaticPressure = staticPressure;
                staticPressure = dr["ReturnSP"].Parser(0.0);
                unit.UnitConditions.RaEaStaticPressure = staticPressure;
                staticPressure = dr["DirtSP"].Parser(0.0);
                unit.UnitConditions.DirtyFilterStaticPressure = staticPressure;
                staticPressure = dr["MinVAVSP"].Parser(0.0);
                unit.UnitConditions.VavSpMin = staticPressure;

                // Bypass objects are assigned whole rather than copied field by field, so the
                // helper's new instance replaces the unit's previous one.
                AirBypass ab = GetReturnAirBypass(dr);

                unit.UnitConditions.ReturnAirBypass = ab;

                ab = GetMixedAirBypass(dr);

                unit.UnitConditions.MixedAirBypass = ab;

                // Of the condenser, only its WaterTemperatureManagement built from the cooling
                // fluid columns is kept.
                WaterCooledCondenser wcc = GetWaterCooledCondenser(dr);

                unit.UnitConditions.WaterCooledCondenser.WaterTemperatureManagement = wcc.WaterTemperatureManagement;

                WaterSourceHeatPump wshp = GetWaterSourceHeatPump(dr);

                unit.UnitConditions.WaterSourceHeatPump.HeatCfm = wshp.HeatCfm;
                unit.UnitConditions.WaterSourceHeatPump.HeatFluidTemp = wshp.HeatFluidTemp;
                unit.UnitConditions.WaterSourceHeatPump.HeatGpm = wshp.HeatGpm;
                unit.UnitConditions.WaterSourceHeatPump.WaterTemperatureManagement = wshp.WaterTemperatureManagement;

                // Suction is taken from the CoolTemp column, the same column used as the cooling
                // water temperature argument.
                DxAirHandler dxAirHandler = GetDxAirHanlder(dr);

                unit.UnitConditions.DxAirHandler.Suction = dxAirHandler.Suction;

                ChilledWaterCoil cwc = GetChilledWaterCoil(dr);

                unit.UnitConditions.ChilledWaterCoil.CircuitType = cwc.CircuitType;
                unit.UnitConditions.ChilledWaterCoil.Fpi = cwc.Fpi;
                unit.UnitConditions.ChilledWaterCoil.Rows = cwc.Rows;
                unit.UnitConditions.ChilledWaterCoil.WaterTemperatureManagement = cwc.WaterTemperatureManagement;

                ExhaustFan exhaustFan = GetExhaustFan(dr);

                unit.UnitConditions.ExhaustFan.Sizing = exhaustFan.Sizing;

                // Alt, Name and Qty come from the fixed values in GetHeatWheel, not from the row.
                Heatwheel hw = GetHeatWheel(dr);

                unit.UnitConditions.Heatwheel.Alt = hw.Alt;
                unit.UnitConditions.Heatwheel.Name = hw.Name;
                unit.UnitConditions.Heatwheel.Qty = hw.Qty;

                HeatSizingType hvt = GetHeatSizingType(dr);

                unit.UnitConditions.HeatSizingType = hvt;

                HotWaterPreheat hwpreheat = GetHotWaterPreheat(dr);

                unit.UnitConditions.HotWaterPreheat.HeatQtyType = hwpreheat.HeatQtyType;
                unit.UnitConditions.HotWaterPreheat.WaterTemperatureManagement = hwpreheat.WaterTemperatureManagement;

                // Only LaDb and PreheatOn are copied. The cfm passed into ElectricPreheat.Create
                // stays on the temporary object.
                ElectricPreheat epreheat = GetElectricPreheat(dr);

                unit.UnitConditions.ElectricPreheat.LaDb = epreheat.LaDb;
                unit.UnitConditions.ElectricPreheat.PreheatOn = epreheat.PreheatOn;

                SteamPreheat speheat = GetSteamPreheat(dr);

                unit.UnitConditions.SteamPreheat.HeatQtyType = speheat.HeatQtyType;
                unit.UnitConditions.SteamPreheat.Pressure = speheat.Pressure;

                AirSourceHeatPump ashp = GetAirSourceHeatPump(dr);

                unit.UnitConditions.AirSourceHeatPump.HeatCfm = ashp.HeatCfm;

                GasHeat gas = GetGasHeat(dr);

                unit.UnitConditions.GasHeat.HeatCfm = gas.HeatCfm;
                unit.UnitConditions.GasHeat.LaDb = gas.LaDb;

                ElectricHeat eheat = GetElectricHeat(dr);

                unit.UnitConditions.ElectricHeat.HeatCfm = eheat.HeatCfm;
                unit.UnitConditions.ElectricHeat.LaDb = eheat.LaDb;

                // Steam heat gets its CircuitType, HeatCfm, HeatQtyType and Pressure from
                // GetSteamHeat, while its fixed circuit and quantity types come from that helper.
                SteamHeat steam = GetSteamHeat(dr);

                unit.UnitConditions.SteamHeat.CircuitType = steam.CircuitType;
                unit.UnitConditions.SteamHeat.HeatCfm = steam.HeatCfm;
                unit.UnitConditions.SteamHeat.HeatQtyType = steam.HeatQtyType;
                unit.UnitConditions.SteamHeat.Pressure = steam.Pressure;

                HotWaterHeat hwHeat = GetHotWaterHeat(dr);

                unit.UnitConditions.HotWaterHeat.CircuitType = hwHeat.CircuitType;
                unit.UnitConditions.HotWaterHeat.HeatCfm = hwHeat.HeatCfm;
                unit.UnitConditions.HotWaterHeat.HeatQtyType = hwHeat.HeatQtyType;
                unit.UnitConditions.HotWaterHeat.WaterTemperatureManagement = hwHeat.WaterTemperatureManagement;

                ModulatingReheat mr = GetModulatingReheat(dr);

                unit.UnitConditions.ModulatingReheat.DesiredLeavingAirTemperature = mr.DesiredLeavingAirTemperature;
            }
            return unit;
        }

        /// <summary>
        /// Builds a Temperature from Cfm, MaDB and MaWB. The first Bulbs pair is always zero. In
        /// GetOutsideAir and GetReturnAir the first pair is filled from the Heat* columns and the
        /// second from the plain columns.
        /// </summary>
        Temperature GetMixedAir(DataRow dr)
        {
            double cfm = dr["Cfm"].Parser(0.0);
            double dryBulb = dr["MaDB"].Parser(0.0);
            double wetBulb = dr["MaWB"].Parser(0.0);

            double dryBulbCool = 0;
            double dryBulbHeat = 0;

            Conditions conditions = new Conditions();

            // For example, Cfm 2000, MaDB 80 and MaWB 67 give a first pair of (0, 0) and a second
            // pair of (80, 67).
            Temperature ma = Temperature.Create(cfm, Bulbs.Create(dryBulbCool, dryBulbHeat), Bulbs.Create(dryBulb, wetBulb), conditions);

            return ma;
        }
        /// <summary>
        /// The first Bulbs pair is read from HeatOaDB and HeatOaWB, and the second from OADB and
        /// OaWb.
        /// </summary>
        Temperature GetOutsideAir(DataRow dr)
        {
            Conditions conditions = new Conditions();

            double cfm = dr["OaCFM"].Parser(0.0);
            double dbc = dr["OADB"].Parser(0.0);
            double wbc = dr["OaWb"].Parser(0.0);
            double dbh = dr["HeatOaDB"].Parser(0.0);
            double wbh = dr["HeatOaWB"].Parser(0.0);

            Temperature oa = Temperature.Create(cfm, Bulbs.Create(dbh, wbh), Bulbs.Create(dbc, wbc), conditions);

            return oa;
        }
        /// <summary>
        /// This follows the same layout as GetOutsideAir, using the RaCFM, RaDB, RaWB, HeatRaDB and
        /// HeatRaWB columns.
        /// </summary>
        Temperature GetReturnAir(DataRow dr)
        {
            double cfm = dr["RaCFM"].Parser(0.0);
            double dryBulb = dr["RaDB"].Parser(0.0);
            double wetBulb = dr["RaWB"].Parser(0.0);
            double dryBulbHeat = dr["HeatRaDB"].Parser(0.0);
            double wetBulbHeat = dr["HeatRaWB"].Parser(0.0);

            Conditions conditions = new Conditions();

            Temperature ra = Temperature.Create(cfm, Bulbs.Create(dryBulbHeat, wetBulbHeat), Bulbs.Create(dryBulb, wetBulb), conditions);

            return ra;
        }
        /// <summary>
        /// Only the first Bulbs pair is read, from HeatMaDB and HeatMaWB. Cfm and the second pair
        /// stay at zero.
        /// </summary>
        Temperature GetExhaustAir(DataRow dr)
        {
            double cfm = 0;
            double dryBulb = 0;
            double wetBulb = 0;
            double dryBulbHeat = dr["HeatMaDB"].Parser(0.0);
            double wetBulbHeat = dr["HeatMaWB"].Parser(0.0);

            Conditions conditions = new Conditions();

            Temperature ra = Temperature.Create(cfm, Bulbs.Create(dryBulbHeat, wetBulbHeat), Bulbs.Create(dryBulb, wetBulb), conditions);

            return ra;
        }

        /// <summary>
        /// Wraps the ReturnBypass column in an AirBypass with fresh Conditions.
        /// </summary>
        AirBypass GetReturnAirBypass(DataRow dr)
        {
            Conditions conditions = new Conditions();

            AirBypass rab = AirBypass.Create(dr["ReturnBypass"].Parser(0.0), conditions);

            return rab;
        }
        /// <summary>
        /// Wraps the EvapBypass column in an AirBypass with fresh Conditions.
        /// </summary>
        AirBypass GetMixedAirBypass(DataRow dr)
        {
            Conditions conditions = new Conditions();

            AirBypass rab = AirBypass.Create(dr["EvapBypass"].Parser(0.0), conditions);

            return rab;

        }
        /// <summary>
        /// Builds cooling water data from GlyPer, CoolTemp and CoolGPM, always tagged
        /// WaterType.NotEnteringWater. The condenser, water-source heat pump, chilled water coil
        /// and steam heat helpers all share it.
        /// </summary>
        WaterTemperatureManagement GetWaterTemperatureManagementCooling(DataRow dr)
        {
            double glycos = dr["GlyPer"].Parser(0.0);
            double flow = dr["CoolTemp"].Parser(0.0);
            double gpm = dr["CoolGPM"].Parser(0.0);

            // The fluid-type check is case-insensitive because of ToUpper. For example, "Chilled
            // Water" forces the glycol percentage to 0.0, while "Propylene Glycol" keeps the
            // GlyPer value.
            if (dr["FLType"].Parser(string.Empty).ToUpper().Contains("WATER"))
            {
                glycos = 0.0;
            }

            WaterTemperatureManagement wtm = WaterTemperatureManagement.Create(glycos, flow, gpm, WaterType.NotEnteringWater);

            return wtm;
        }
        /// <summary>
        /// Works like the cooling version but reads the PreHeat* columns, including PreHeatFLType
        /// for the glycol override. Only GetHotWaterPreheat uses it.
        /// </summary>
        WaterTemperatureManagement GetWaterTemperatureManagementPreheat(DataRow dr)
        {
            double glycos = dr["PreHeatGlylPer"].Parser(0.0);
            double flow = dr["PreHeatTemp"].Parser(0.0);
            double gpm = dr["PreHeatGPM"].Parser(0.0);

            if (dr["PreHeatFLType"].Parser(string.Empty).ToUpper().Contains("WATER"))
            {
                glycos = 0.0;
            }

            WaterTemperatureManagement wtm = WaterTemperatureManagement.Create(glycos, flow, gpm, WaterType.NotEnteringWater);

            return wtm;
        }
        /// <summary>
        /// Works like the cooling version but reads the Heat* columns and HeatFLType. Only
        /// GetHotWaterHeat uses it.
        /// </summary>
        WaterTemperatureManagement GetWaterTemperatureManagementHeat(DataRow dr)
        {
            double glycos = dr["HeatGlylPer"].Parser(0.0);
            double flow = dr["HeatTemp"].Parser(0.0);
            double gpm = dr["HeatGPM"].Parser(0.0);

            if (dr["HeatFLType"].Parser(string.Empty).ToUpper().Contains("WATER"))
            {
                glycos = 0.0;
            }

            WaterTemperatureManagement wtm = WaterTemperatureManagement.Create(glycos, flow, gpm, WaterType.NotEnteringWater);

            return wtm;
        }

        /// <summary>
        /// Combines the cooling water data with fresh Conditions.
        /// </summary>
        WaterCooledCondenser GetWaterCooledCondenser(DataRow dr)
        {
            WaterTemperatureManagement wtm = GetWaterTemperatureManagementCooling(dr);

            Conditions conditions = new Conditions();

            WaterCooledCondenser wcc = WaterCooledCondenser.Create(wtm, conditions);

            return wcc;
        }
        /// <summary>
        /// Takes the cooling water data plus HeatMinCFM4VAV, HeatGPM2 and HeatInitTemp. Note that
        /// gpm and fluidTemp are read in the opposite order to the one in which they are passed to
        /// Create.
        /// </summary>
        WaterSourceHeatPump GetWaterSourceHeatPump(DataRow dr)
        {
            WaterTemperatureManagement wtm = GetWaterTemperatureManagementCooling(dr);
            double minCfm = dr["HeatMinCFM4VAV"].Parser(0.0);
            double gpm = dr["HeatGPM2"].Parser(0.0);
            double fluidTemp = dr["HeatInitTemp"].Parser(0.0);

            Conditions conditions = new Conditions();

            WaterSourceHeatPump wshp = WaterSourceHeatPump.Create(wtm, minCfm, fluidTemp, gpm, conditions);

            return wshp;

        }
        DxAirHandler GetDxAirHanlder(DataRow dr)
        {
            double suction = dr["CoolTemp"].Parser(0.0);

            Conditions conditions = new Conditions();

            DxAirHandler dax = DxAirHandler.Create(suction, conditions);

            return dax;
        }
        /// <summary>
        /// Only the cooling water data comes from the row. The fin count, row count and OnePass
        /// circuit are constants, so every unit gets the same coil geometry.
        /// </summary>
        ChilledWaterCoil GetChilledWaterCoil(DataRow dr)
        {
            WaterTemperatureManagement wtm = GetWaterTemperatureManagementCooling(dr);
            int fpi = 4;
            int rows = 8;
            CircuitType ct = CircuitType.OnePass;

            Conditions conditions = new Conditions();

            ChilledWaterCoil cwc = ChilledWaterCoil.Create(wtm, fpi, rows, ct, conditions);

            return cwc;
        }
        /// <summary>
        /// Ignores the row and always returns Standard sizing.
        /// </summary>
        ExhaustFan GetExhaustFan(DataRow dr)
        {
            ExhaustFanSizingType efst = ExhaustFanSizingType.Standard;

            Conditions conditions = new Conditions();
            ExhaustFan ef = ExhaustFan.Create(efst, conditions);

            return ef;
        }
        /// <summary>
        /// Ignores the row. Every unit gets the same fixed heat wheel arguments.
        /// </summary>
        Heatwheel GetHeatWheel(DataRow dr)
        {
            Conditions conditions = new Conditions();
            Heatwheel hw = Heatwheel.Create(1, "EMPTY", 1, "QUANOTO", conditions, "", "", "", false);

            return hw;
        }
        HeatSizingType GetHeatSizingType(DataRow dr)
        {
            // The integer column is cast straight to the enum. Any value that matches neither
            // Maximum nor Minimum, including a column that parses to 0, falls through to Standard.
            switch ((HtgSizingOptionType)dr["HeatSizing"].Parser(0))
            {
                case HtgSizingOptionType.Maximum:
                    {
                        return HeatSizingType.Maximum;
                    }
                case HtgSizingOptionType.Minimum:
                    {
                        return HeatSizingType.available; //Available only in access is the Minimum options
                    }
                default:
                    {
                        return HeatSizingType.Standard;
                    }
            }
        }
        /// <summary>
        /// Quantity type is always None. Only the preheat water data comes from the row.
        /// </summary>
        HotWaterPreheat GetHotWaterPreheat(DataRow dr)
        {
            HeatQtyType hqt = HeatQtyType.None;
            WaterTemperatureManagement wtm = GetWaterTemperatureManagementPreheat(dr);

            Conditions conditions = new Conditions();

            HotWaterPreheat hwp = HotWaterPreheat.Create(hqt, wtm, conditions);

            return hwp;
        }
        /// <summary>
        /// The entering temperature is fixed at 10. The cfm is shared with the other heating
        /// helpers through HeatMinCFM4VAV.
        /// </summary>
        ElectricPreheat GetElectricPreheat(DataRow dr)
        {
            double cfm = dr["HeatMinCFM4VAV"].Parser(0);
            double inLadb = 10;
            double lvltemp = dr["PreHeatLVTemp"].Parser(0.0);
            // Preheat is on only when the column parses to exactly 1. A value of 0 or 2, for
            // example, yields false.
            bool isPreheatOn = dr["OptElectricPreheat"].Parser(0) == 1;

            Conditions conditions = new Conditions();

            ElectricPreheat ep = ElectricPreheat.Create(cfm, inLadb, lvltemp, isPreheatOn, conditions);

            return ep;
        }
        /// <summary>
        /// Reads only PreHeatPSIG. Quantity type is fixed to None.
        /// </summary>
        SteamPreheat GetSteamPreheat(DataRow dr)
        {
            HeatQtyType hqt = HeatQtyType.None;
            double psig = dr["PreHeatPSIG"].Parser(0.0);

            Conditions conditions = new Conditions();

            SteamPreheat sp = SteamPreheat.Create(hqt, psig, conditions);

            return sp;
        }
        /// <summary>
        /// Reads HeatMinCFM4VAV, the same minimum-heating cfm column used by the gas, electric,
        /// steam and hot water heat helpers.
        /// </summary>
        AirSourceHeatPump GetAirSourceHeatPump(DataRow dr)
        {
            double hcfm = dr["HeatMinCFM4VAV"].Parser(0);

            Conditions conditions = new Conditions();

            AirSourceHeatPump ashp = AirSourceHeatPump.Create(hcfm, conditions);

            return ashp;
        }
        /// <summary>
        /// Combines HeatMinCFM4VAV and HeatInLADB. The electric heat helper reads the same two
        /// columns.
        /// </summary>
        GasHeat GetGasHeat(DataRow dr)
        {
            double hcfm = dr["HeatMinCFM4VAV"].Parser(0);
            double laDegF = dr["HeatInLADB"].Parser(0);

            Conditions conditions = new Conditions();

            GasHeat gas = GasHeat.Create(hcfm, laDegF, conditions);

            return gas;
        }
        /// <summary>
        /// Reads the same two columns as GetGasHeat.
        /// </summary>
        ElectricHeat GetElectricHeat(DataRow dr)
        {
            double hcfm = dr["HeatMinCFM4VAV"].Parser(0);
            double laDegF = dr["HeatInLADB"].Parser(0);
            
            Conditions conditions = new Conditions();

            ElectricHeat eheat = ElectricHeat.Create(hcfm, laDegF, conditions);

            return eheat;
        }
        /// <summary>
        /// Takes its water data from the cooling columns and its pressure from HeatPSIG. The cfm is
        /// parsed as an int, so only whole numbers are kept. MBH and TwoPipe are fixed.
        /// </summary>
        SteamHeat GetSteamHeat(DataRow dr)
        {
            WaterTemperatureManagement wtm = GetWaterTemperatureManagementCooling(dr);
            int hcfm = dr["HeatMinCFM4VAV"].Parser(0);
            double psig = dr["HeatPSIG"].Parser(0.0);
            HeatQtyType hqt = HeatQtyType.MBH;
            CircuitType ct = CircuitType.TwoPipe;

            Conditions conditions = new Conditions();

            SteamHeat sh = SteamHeat.Create(wtm, hcfm, psig, hqt, ct, conditions);

            return sh;
        }
        /// <summary>
        /// Uses the heat-side water data from GetWaterTemperatureManagementHeat, with fixed MBH
        /// quantity and FourPipe circuit.
        /// </summary>
        HotWaterHeat GetHotWaterHeat(DataRow dr)
        {
            double hcfm = dr["HeatMinCFM4VAV"].Parser(0);
            WaterTemperatureManagement wtm = GetWaterTemperatureManagementHeat(dr);
            HeatQtyType hqt = HeatQtyType.MBH;
            CircuitType ct = CircuitType.FourPipe;

            Conditions conditions = new Conditions();

            HotWaterHeat hwheat = HotWaterHeat.Create(hcfm, wtm, hqt, ct, conditions);

            return hwheat;
        }
        /// <summary>
        /// Wraps the ReHeatTemp column, which becomes the unit's desired leaving air temperature.
        /// </summary>
        ModulatingReheat GetModulatingReheat(DataRow dr)
        {
            double dalt = dr["ReHeatTemp"].Parser(0.0);

            Conditions conditions = new Conditions();
            ModulatingReheat mr = ModulatingReheat.Create(dalt, conditions);

            return mr;
        }
    }
}
