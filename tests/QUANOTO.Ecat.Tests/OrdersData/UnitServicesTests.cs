using System.Data;
using QUANOTO.Connection;
using QUANOTO.Domain.Enums;
using QUANOTO.Ecat.Domain.Objects;
using QUANOTO.Ecat.Orders.Data;
using Xunit;

namespace QUANOTO.Ecat.Tests.OrdersData;

// 038's unit services: the part-load fan point a unit's fan list gives, and the version an order
// carries and a unit's copied module rows in the shipped orders database.
[Collection("OrdersData")]
public class UnitServicesTests
{
    static FanDTO Fan(FanSpeed speed, bool valid, params (double cfm, double sp)[] curve) => new FanDTO
    {
        SpeedType = speed, IsValid = valid, Cfm = 2000, SpAtSeaLevel = 1.5, MinVavSp = 0.5,
        FanCurveDataPointsAtSeaLevel = curve.Select(p => new FanDataPoint { CFM = p.cfm, SP = p.sp }).ToList()
    };

    [Fact]
    public void FindAlternateAirflow_MeetsThePartLoadCurveOnTheSystemCurve()
    {
        var full = Fan(FanSpeed.High, true);
        // The system curve through (0, 0.5) and (2000, 1.5) crosses the part-load segment
        // (2000, 1.0)-(1500, 1.5) near 1741.66 CFM; the point before it holds no root.
        var part = Fan(FanSpeed.Low, true, (2500, 0.2), (2000, 1.0), (1500, 1.5));
        var point = UnitServices.FindAlternateAirflow(new List<FanDTO> { full, part }, FanSpeed.High, FanSpeed.Low);
        Assert.Equal(1741.66, point.CFM, 2);
        Assert.Equal(0.5 + 2.5e-7 * point.CFM * point.CFM, point.SP, 6);

        full.IsValid = false;
        var none = UnitServices.FindAlternateAirflow(new List<FanDTO> { full, part }, FanSpeed.High, FanSpeed.Low);
        Assert.Equal((0d, 0d), (none.CFM, none.SP));
        // A part-load curve that never meets the system curve has no solution.
        Assert.Throws<Exception>(() => UnitServices.FindSystemAndFanIntersection(2000, 1.5, 0.5, Fan(FanSpeed.Low, true, (2000, 3), (1000, 4)).FanCurveDataPointsAtSeaLevel));
    }

    [Fact]
    public void GetVersion_ReadsTheOrdersVersionCheck()
    {
        var db = new OrderServicesTests();
        try
        {
            var jobId = OrderServicesTests.NewOrder(Guid.NewGuid(), "Clinic");
            Assert.Equal("v1", UnitServices.GetVersion(jobId.ToString()));
            Assert.Null(UnitServices.GetVersion("job"));
        }
        finally { db.Dispose(); }
    }

    [Fact]
    public void CopyCelModules_CopiesAUnitsModuleRowsToTheNewItem()
    {
        var db = new OrderServicesTests();
        try
        {
            DataServices.ExecuteNonQuery("INSERT INTO Cel_ModuleDetail (JobID, ItemNo, BHP) VALUES (5, 2, 7.5)", ConnectionGroup.OrderConnection);
            UnitServices.CopyCelModules(2, 6, Guid.NewGuid(), Guid.NewGuid(), 9);
            var copy = ConnectionGroup.OrderConnection.CreateDataTable("SELECT JobID, BHP FROM Cel_ModuleDetail WHERE ItemNo = 9").Rows.Cast<DataRow>().Single();
            Assert.Equal((6, 7.5), (Convert.ToInt32(copy["JobID"]), Convert.ToDouble(copy["BHP"])));
        }
        finally { db.Dispose(); }
    }
}
