/*
 * Checks rating output for a water-source heat pump and a unit update in the orders database. Each
 * test works on its own database copy, made through OrderServicesTests and removed in a finally
 * block. The listing test looks up certified figures from the size in the feature string. The
 * output test fills a UnitRating by hand and reads single fields of the tilde-separated record
 * that GetRlOutputData_WSHP writes, and the last test changes one of two seeded units.
 */
using QUANOTO.Connection;
using QUANOTO.Domain.Enums;
using QUANOTO.Ecat.Domain.Objects;
using QUANOTO.Ecat.Orders.Data;
using QUANOTO.FeatureStrings;
using QUANOTO.UnitRatings;
using Xunit;

namespace QUANOTO.Ecat.Tests.OrdersData;

// 038's rating output for a WH water-source heat pump: the certified listing the feature string
// falls under (shipped ecat5 listing rows) and the WSHP output record written from a rating; and a
// unit's multiplier and ship date set in the orders database.
[Collection("OrdersData")]
public class UnitRatingOutputTests
{
    /// <summary>
    /// The feature string for size 024; the tests swap only that size segment, which appears
    /// nowhere else in the string.
    /// </summary>
    const string Wh024 = "WHA-024-C-0-3-1-000-00:00-0A-00-00-B0000-00000";
    const string Certified = "Certified in accordance with the AHRI WSHP Certification Program, which is based on AHRI Standard ISO 13256-1 Water Loop";

    [Fact]
    public void GetAhriDTO_ReadsTheListingOfTheFeatureStringsSize()
    {
        var db = new OrderServicesTests();
        try
        {
            var listed = UnitServices.GetAhriDTO(new WSHPFeatureString(Wh024));
            // The cooling capacity, EER, part-load capacity and heating part-load COP all come
            // from the listing row for the string's size.
            Assert.Equal((23800d, 15.2, 17900d, 5.6), (listed.CoolingCapacity, listed.CoolingEER, listed.CoolingPartLoadCapacity, listed.HeatingPartLoadCOP));
            Assert.Equal(Certified, listed.Message);
            // The 036 size's listing names its standard only as outside its scope.
            Assert.StartsWith("Application or unit is outside of the scope of AHRI WSHP Certification Program but is rated in accordance with AHRI Standard ISO 13256-1 Water Loop conditions", UnitServices.GetAhriDTO(new WSHPFeatureString(Wh024.Replace("024", "036"))).Message);
            // A size no listing condition matches has no listing.
            var none = UnitServices.GetAhriDTO(new WSHPFeatureString(Wh024.Replace("024", "048")));
            // An unmatched size gives an empty listing with zero capacity and an empty message,
            // not null or an exception.
            Assert.Equal((0d, ""), (none.CoolingCapacity, none.Message));
        }
        finally { db.Dispose(); }
    }

    [Fact]
    public void GetRlOutputData_WSHP_WritesTheRatingIntoItsFields()
    {
        var db = new OrderServicesTests();
        try
        {
            var fs = new WSHPFeatureString(Wh024);
            var oc = new OperatingConditions();
            // A condenser flow of 6 gpm, which the record later shows beside the water pressure
            // drop.
            oc.Summer.CondenserGPM = 6;
            var ur = new UnitRating();
            ur.FanList.Add(new FanDTO { Model = "ECM-10-A", Qty = 1, SpeedType = FanSpeed.High, IsValid = true, AvailableSp = 0.5, Sp = 0.9, Rpm = 1100, Bhp = 0.42 });
            var high = new UnitPerformanceForStagedFans { FanSpeed = FanSpeed.High };
            high.UnitPerformanceNumbers.CoolingMode.GrossCapacity_Total = 24100;
            ur.UnitPerformanceNumbersForStagedFansList.Add(high);
            ur.AirPressureDrops.Add(new AirPressureDrop { Classification = PDType.Filter, PressureDropValue = 0.12 });
            ur.UnitComponents.DXPackage_Cooling.OutdoorHXList.PressureDrop = 4;
            // A WH unit is a heat pump: its rating holds the heating package too.
            ur.UnitComponents.DXPackage_HeatPump = new DXPackage { IndoorHXList = { Capacity_Total = 28400 } };
            ur.Nameplate.Components.Add(new Component { ComponentType = ElectricalComponentType.Compressor, Quantity = 1, Voltage = 208, Amps_RunLoad = 11.2 });
            ur.Nameplate.Components.Add(new Component { ComponentType = ElectricalComponentType.SupplyFan, Quantity = 1, HP_nominal = 0.5, Amps_FullLoad = 2.8 });

            // The record is one string of fields joined by '~', so the split positions are the
            // field numbers that a reader of the record uses.
            var fields = UnitServices.GetRlOutputData_WSHP(ur, oc, fs, "HP-1", FanSpeed.High, FanSpeed.Low).Split('~');

            Assert.Equal(242, fields.Length);
            Assert.Equal((Wh024, "HP-1"), (fields[0], fields[1]));
            Assert.Equal(("0.12 in. wg", "", "24100.00"), (fields[15], fields[16], fields[22]));
            Assert.Equal("NA/NA/0.50 (Low/Med/High)", fields[10]);
            // The fan model "ECM-10-A" appears without its last dash segment, together with the
            // quantity and per-fan brake horsepower.
            Assert.Equal("1 x ECM-10 @ 0.42 BHP Ea.", fields[34]);
            // 4 psi condenser drop in ft of water, no piping package.
            Assert.Equal("6 / 9.23 ft", fields[47]);
            Assert.Equal(("1", "208", "11.2"), (fields[50], fields[70], fields[100]));
            Assert.Equal(("1", "0.5", "2.8"), (fields[54], fields[64], fields[104]));
            Assert.Equal((Certified, "WH-024", "5 KAIC"), (fields[119], fields[139], fields[174]));
            // The heat pump package's 28,400 Btuh total is shown in thousands, as 28.4 MBH.
            Assert.Equal(("Heat Pump", "28.4 MBH"), (fields[150], fields[151]));

            // Without a fan there is no record.
            ur.FanList.Clear();
            // With the fan list empty, the whole record is an empty string.
            Assert.Equal("", UnitServices.GetRlOutputData_WSHP(ur, oc, fs, "HP-1", FanSpeed.High, FanSpeed.Low));
        }
        finally { db.Dispose(); }
    }

    [Fact]
    public void UpdateUnitBy_SetsTheUnitsMultiplierAndShipDate()
    {
        var db = new OrderServicesTests();
        try
        {
            // Two units under job 1 with UnitIDs starting with M, so the queries below can pick
            // out just these rows in insert order.
            ConnectionGroup.OrderConnection.ExecuteNonQuery("INSERT INTO OrderDetail (JobID, UnitID, Multiplier) VALUES (1, 'M1', 1)");
            ConnectionGroup.OrderConnection.ExecuteNonQuery("INSERT INTO OrderDetail (JobID, UnitID, Multiplier) VALUES (1, 'M2', 1)");
            var ids = ConnectionGroup.OrderConnection.CreateDataTable("SELECT ItemNo FROM OrderDetail WHERE UnitID LIKE 'M%' ORDER BY ItemNo").Rows.Cast<System.Data.DataRow>().Select(r => Convert.ToInt64(r[0])).ToList();

            // UnitId carries the second row's ItemNo, not its UnitID text, and only that row
            // should change.
            UnitServices.UpdateUnitBy(new MultiplierItem { UnitId = ids[1], Multiplier = 0.85m, ShipDate = new DateTime(2024, 9, 2) });

            var rows = ConnectionGroup.OrderConnection.CreateDataTable("SELECT Multiplier, Unit_ShipDate FROM OrderDetail WHERE UnitID LIKE 'M%' ORDER BY ItemNo").Rows;
            Assert.Equal((0.85m, new DateTime(2024, 9, 2)), (Convert.ToDecimal(rows[1]["Multiplier"]), Convert.ToDateTime(rows[1]["Unit_ShipDate"])));
            // The first row keeps its multiplier of 1 and a null ship date.
            Assert.Equal((1m, DBNull.Value), (Convert.ToDecimal(rows[0]["Multiplier"]), rows[0]["Unit_ShipDate"]));
        }
        finally { db.Dispose(); }
    }
}
