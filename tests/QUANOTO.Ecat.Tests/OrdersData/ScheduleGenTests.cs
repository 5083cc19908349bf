using QUANOTO.Connection;
using QUANOTO.Ecat.Orders.Data;
using Xunit;

namespace QUANOTO.Ecat.Tests.OrdersData;

// 038's ScheduleGen: the schedule fields of the catalogue's ScheduleGEN table, read from each live
// unit's rating output, written to eSchedule.csv in the temp folder.
[Collection("OrdersData")]
public class ScheduleGenTests : IDisposable
{
    private readonly OrderServicesTests _orders = new();

    public void Dispose() => _orders.Dispose();

    [Fact]
    public void ExportToExcel_WritesTheSelectedFieldsOfEachLiveUnit()
    {
        var orderGuid = Guid.NewGuid();
        var jobId = OrderServicesTests.NewOrder(orderGuid, "Clinic");
        void Unit(string output, int deleted) => DataServices.ExecuteNonQuery(
            $"INSERT INTO OrderDetail (JobID, OrderGUID, OrderDetailGUID, RLOutputData, UnitID, IsDeleted, IsRecycled) VALUES ({jobId}, '{orderGuid}', '{Guid.NewGuid()}', '{output}', '0', {deleted}, 0)",
            ConnectionGroup.OrderConnection);
        Unit("RN-006-C:DA~x~5000~y", 0);
        Unit("CB-010-A:DB~x~y~7200", 0);
        Unit("RN-025-B:DC~x~9000~y", 1);

        var csv = Path.Combine(Path.GetTempPath(), "eSchedule.csv");
        File.Delete(csv);
        Assert.True(new ScheduleGen().ExportToExcel(jobId, new[] { "Unit Type", "Unit Size", "Base Model", "Supply Air" }));

        // CB units take their size from the third part of the base model and the air flow from the
        // HB column's position; a deleted unit is left out.
        Assert.Equal(new[] { "Type,Size,Model,CFM", "RN,006,RN-006-C,5000", "CB,A,CB-010-A,7200" }, File.ReadAllLines(csv));
        // Units still numbered 0 are renumbered 100 first.
        Assert.Equal(3, ConnectionGroup.OrderConnection.CreateDataTable($"SELECT ItemNo FROM OrderDetail WHERE UnitID = '100' AND JobID = {jobId}").Rows.Count);
    }
}
