/*
 * Runs the order services against a private copy of the shipped orders database. The constructor
 * copies the build's database folder into a fresh temp folder, points the settings at it, opens
 * the connection group and prepares the status table; Dispose points the connection group away and
 * deletes the folder. Because OrderServices works through the global ConnectionGroup, every call
 * in a test depends on the constructor having run first. NewOrder is shared with the other test
 * classes: it inserts a header and a Quote status and returns the job ID. The tests then take
 * orders through update, revision, backup, export to an .aef file, import from that file and
 * delete, and check the rows with direct SQL.
 */
using System.Data;
using System.Data.OleDb;
using QUANOTO.Connection;
using QUANOTO.Ecat.Domain.Enums;
using QUANOTO.Ecat.Orders.Data;
using QUANOTO.Ecat.Orders.Data.OrderService;
using QUANOTO.Setting.Properties;
using Xunit;

namespace QUANOTO.Ecat.Tests.OrdersData;

// 038's order services on the shipped orders database (a copy of the build's AAONECat32 folder per
// test) through the System.Data.OleDb stand-in.
[Collection("OrdersData")]
public class OrderServicesTests : IDisposable
{
    /// <summary>
    /// A GUID-named folder per instance keeps tests from sharing database files; it is internal so
    /// tests that use this class as a fixture can place exported files beside the database.
    /// </summary>
    internal readonly string Folder = Path.Combine(Path.GetTempPath(), "orders-data-" + Guid.NewGuid().ToString("N"));

    public OrderServicesTests()
    {
        Directory.CreateDirectory(Folder);
        foreach (var f in Directory.GetFiles(Path.Combine(AppContext.BaseDirectory, "AAONECat32")))
            File.Copy(f, Path.Combine(Folder, Path.GetFileName(f)));
        // The location setting must be in place before SetConnectionGroup, which reads it and must
        // report success for the rest of the test to mean anything.
        Settings.Default.Ecat4Location = Folder;
        Assert.True(ConnectionGroup.SetConnectionGroup());
        // Comes after SetConnectionGroup because it takes the order connection that call set up.
        OrderServices.InitializeStatusTable(ConnectionGroup.OrderConnection);
    }

    public void Dispose()
    {
        // The connection group is re-pointed at a file that was never copied before the folder
        // goes, so the global connection no longer refers to the files being deleted.
        ConnectionGroup.SetConnectionGroup(databasePath: Path.Combine(Folder, "none.mdb"));
        Directory.Delete(Folder, true);
    }

    /// <summary>
    /// Inserts a header with fixed positional values that must follow InsertOrder's parameter
    /// order; only the order GUID, job name and total list price (2500 unless given) vary. "v1" is
    /// the version check that UnitServicesTests reads back.
    /// </summary>
    internal static int NewOrder(Guid orderGuid, string jobName, decimal total = 2500m)
    {
        OrderServices.InsertOrder("SN-1", "Job #7", "PO-1", jobName, "C-1", "SO-1", "Rep One", "Q Contact", "C Contact", "", "MK", "", "", 1000,
            "R Contact", "Buyer", "Customer", "1 Main St", "", "Tulsa", "OK", "USA", "74101", "Z1", "Truck", "Nora", "555-0100",
            "Site", "2 Side St", "", "0", "0", "0", "Tulsa", "OK", "USA", "74102", "Eng Co", "3 Eng St", "", "Tulsa", "OK", "USA", "74103",
            new DateTime(2024, 5, 1), "Two rooftop units", "Deliver by crane", false, false, false, false, false, false, 2,
            new DateTime(2024, 6, 1), 0, "TX-1", 1.0, "", 0, "", 0, "", 0, "", 0, 1.0, 0, 0, 0, 0, 0, 0, "v1", total,
            false, false, true, false, "Cora", "cora@customer.test", "555-0101", false, Guid.NewGuid(), orderGuid, false, 0, false);
        // The database assigns the job ID, so the order GUID is the only key the caller holds to
        // find it.
        var jobId = OrderServices.GetJobIdFromOrderGuid(orderGuid);
        OrderServices.InsertOrderStatus(orderGuid, jobId, OrderStatusEnum.Quote, new DateTime(2024, 5, 15), null, null);
        return jobId;
    }

    [Fact]
    public void Order_IsCreatedReadUpdatedRevisedBackedUpExportedImportedAndDeleted()
    {
        var orderGuid = Guid.NewGuid();
        var jobId = NewOrder(orderGuid, "Clinic");
        // Single fails if the job ID matches no row or several, so this also proves the insert
        // made exactly one header.
        var job = OrderServices.GetJobByJobID(jobId).Rows.Cast<DataRow>().Single();
        Assert.Equal(("Clinic", (int)OrderStatusEnum.Quote, 2500m), ((string)job["JobName"], Convert.ToInt32(job["StatusID"]), (decimal)job["TotalListPrice"]));

        // UpdateOrder is keyed by the job ID; this call changes the job name, customer PO and
        // total list price (to 3100) and leaves the other fields as inserted.
        OrderServices.UpdateOrder(jobId, "Job #7", "PO-2", "Clinic East", "C-1", "SO-1", "Rep One", "Q Contact", "C Contact", "", "MK", "", "", 1200,
            "R Contact", "Buyer", "Customer", "1 Main St", "", "Tulsa", "OK", "USA", "74101", "Z1", "Truck", "Nora", "555-0100",
            "Site", "2 Side St", "", "0", "0", "0", "Tulsa", "OK", "USA", "74102", "Eng Co", "3 Eng St", "", "Tulsa", "OK", "USA", "74103",
            new DateTime(2024, 5, 2), "Two rooftop units", "", false, false, false, false, false, false, 2,
            new DateTime(2024, 6, 1), 0, "TX-1", 1.0, "", 0, "", 0, "", 0, "", 0, 1.0, 0, 0, 0, 0, 0, 0, "v1", 3100m,
            false, false, true, false, "Cora", "cora@customer.test", "555-0101", Guid.NewGuid(), orderGuid, false, DateTime.Now, false, 0, true, false);
        job = OrderServices.GetJobByJobID(jobId).Rows.Cast<DataRow>().Single();
        Assert.Equal(("Clinic East", "PO-2", 3100m), ((string)job["JobName"], (string)job["CustomerPO"], (decimal)job["TotalListPrice"]));

        // A revision moves the header, its status and a unit's tag to the new order GUID (the tag
        // also to the unit's new GUID) and asks for a revision.
        OrderServices.InsertOrderDetailTags(7, orderGuid, Guid.NewGuid(), new List<QUANOTO.Ecat.Domain.Objects.OrderDetailTagDTO> { new("RTU-1") });
        // The current status and tag GUIDs are read back so the revision entries can name them as
        // the rows to move.
        var statusGuid = (Guid)ConnectionGroup.OrderConnection.CreateDataTable($"SELECT OrderStatusGUID FROM OrderStatus WHERE JobID = {jobId}").Rows[0][0];
        var tagGuid = (Guid)ConnectionGroup.OrderConnection.CreateDataTable("SELECT OrderDetailTagGUID FROM OrderDetailTag WHERE ItemNo = 7").Rows[0][0];
        var (revisionGuid, unitGuid) = (Guid.NewGuid(), Guid.NewGuid());
        // CreateRevision takes one entry per table and returns the header's new GUID, here the one
        // given for OrderHeader.
        Assert.Equal(revisionGuid, OrderServices.CreateRevision(orderGuid, new List<RevisionInfoDto>
        {
            new() { TableName = "OrderHeader", NewTableGuid = revisionGuid },
            new() { TableName = "OrderStatus", PreviousTableGuid = statusGuid, NewTableGuid = Guid.NewGuid() },
            new() { TableName = "OrderDetailTag", PreviousTableGuid = tagGuid, NewTableGuid = Guid.NewGuid(), NewOdGuid = unitGuid },
        }));
        // The job ID survives the revision; only the order GUID changes.
        Assert.Equal(jobId, OrderServices.GetJobIdFromOrderGuid(revisionGuid));
        Assert.Equal(11, Convert.ToInt32(OrderServices.GetJobByJobID(jobId).Rows[0]["StatusID"]));
        var tag = ConnectionGroup.OrderConnection.CreateDataTable("SELECT OrderGUID, OrderDetailGUID FROM OrderDetailTag WHERE ItemNo = 7").Rows[0];
        Assert.Equal((revisionGuid, unitGuid), ((Guid)tag["OrderGUID"], (Guid)tag["OrderDetailGUID"]));

        var backups = Path.Combine(Folder, "backups");
        // An empty string is the success result; the backup file is written under the given
        // folder.
        Assert.Equal("", OrderServices.CreateOrderDataBackup(backups));
        Assert.True(File.Exists(Path.Combine(backups, "aaondata_backup.mdb")));

        var aef = Path.Combine(Folder, "clinic.aef");
        OrderServices.ExportOrder(jobId, aef, false);
        // The exported .aef file opens as an Access database using the workgroup file copied with
        // the shipped files.
        using (var export = (OleDbConnection)DataServices.CreateAccessConnection(aef, Path.Combine(Folder, "aaonecat32.mdw")))
        {
            export.Open();
            Assert.Equal("Clinic East", DataServices.CreateDataTable("SELECT JobName FROM OrderHeader", export).Rows.Cast<DataRow>().Single()[0]);
            // The import reads from the open export connection and inserts a new job, so its ID
            // differs from the exported job, which still exists.
            var imported = OrderServices.ImportOrder(export);
            Assert.NotEqual(jobId, imported);
            Assert.Equal("Clinic East", OrderServices.GetJobDataRowByID(imported)["JobName"]);
        }

        // After this delete, GetJobByJobID returns no rows and GetJobDataRowByID returns null.
        OrderServices.DeleteOrder(jobId, isActualDeleted: true);
        Assert.Empty(OrderServices.GetJobByJobID(jobId).Rows);
        Assert.Null(OrderServices.GetJobDataRowByID(jobId));
    }

    [Fact]
    public void ImportOrder_TakesAUnitsModuleRowsUnderTheImportedJobAndItemNoAndItsTags()
    {
        var (orderGuid, unitGuid) = (Guid.NewGuid(), Guid.NewGuid());
        var jobId = NewOrder(orderGuid, "Clinic");
        // The unit's ItemNo is assigned by the database; GetCurrentItemNo reads it back so the
        // module row and tag use that same item number.
        DataServices.ExecuteNonQuery($"INSERT INTO OrderDetail (JobID, ProductDesc, OrderGUID, OrderDetailGUID) VALUES ({jobId}, 'RN-010', '{orderGuid}', '{unitGuid}')", ConnectionGroup.OrderConnection);
        DataServices.ExecuteNonQuery($"INSERT INTO Cel_ModuleDetail (JobID, ItemNo, BHP) VALUES ({jobId}, {OrderServices.GetCurrentItemNo()}, 7.5)", ConnectionGroup.OrderConnection);
        OrderServices.InsertOrderDetailTags(OrderServices.GetCurrentItemNo(), orderGuid, unitGuid, new List<QUANOTO.Ecat.Domain.Objects.OrderDetailTagDTO> { new("RTU-1") });
        var aef = Path.Combine(Folder, "clinic.aef");
        OrderServices.ExportOrder(jobId, aef, false);
        using var export = (OleDbConnection)DataServices.CreateAccessConnection(aef, Path.Combine(Folder, "aaonecat32.mdw"));
        export.Open();
        // The export leaves a module row without Det4 out; the file gets one of its unit, under the
        // key (1) of the database's own row, and one of another item. Its tag has the key 1 too.
        var item = DataServices.CreateDataTable("SELECT ItemNo FROM OrderDetail", export).Rows[0][0];
        DataServices.ExecuteNonQuery($"INSERT INTO Cel_ModuleDetail (UnitModuleDetailID, JobID, ItemNo, BHP) VALUES (1, 1, {item}, 7.5), (2, 1, 555, 2.5)", export);

        var imported = OrderServices.ImportOrder(export);
        var unit = ConnectionGroup.OrderConnection.CreateDataTable($"SELECT ItemNo FROM OrderDetail WHERE JobID = {imported}").Rows[0][0];
        // Single shows only the row under the exported unit's item came in, now under the imported
        // job and the unit's new ItemNo; the row under item 555 matches no unit.
        var module = ConnectionGroup.OrderConnection.CreateDataTable($"SELECT ItemNo, BHP FROM Cel_ModuleDetail WHERE JobID = {imported}").Rows.Cast<DataRow>().Single();
        Assert.Equal((Convert.ToInt32(unit), 7.5), (Convert.ToInt32(module["ItemNo"]), Convert.ToDouble(module["BHP"])));
        // Two RTU-1 tags: the original order's and the imported copy's.
        Assert.Equal(2, ConnectionGroup.OrderConnection.CreateDataTable("SELECT Tag FROM OrderDetailTag WHERE Tag = 'RTU-1'").Rows.Count);
    }

    [Fact]
    public void ExportOrder_WritesTheUnitsModuleRowsThatHaveADet4()
    {
        var orderGuid = Guid.NewGuid();
        var jobId = NewOrder(orderGuid, "Depot");
        // Of these two rows only the one with Det4 'Fan' has a Det4, so the export is expected to
        // hold BHP 7.5 alone.
        DataServices.ExecuteNonQuery($"INSERT INTO Cel_ModuleDetail (JobID, ItemNo, BHP, Det4) VALUES ({jobId}, 1, 7.5, 'Fan'), ({jobId}, 2, 2.5, '')", ConnectionGroup.OrderConnection);
        var aef = Path.Combine(Folder, "depot.aef");
        OrderServices.ExportOrder(jobId, aef, false);
        using var export = (OleDbConnection)DataServices.CreateAccessConnection(aef, Path.Combine(Folder, "aaonecat32.mdw"));
        export.Open();
        var modules = DataServices.CreateDataTable("SELECT BHP FROM Cel_ModuleDetail", export).Rows.Cast<DataRow>();
        Assert.Equal([7.5], modules.Select(m => Convert.ToDouble(m["BHP"])));
    }

    [Fact]
    public void ImportOrder_ThatFailsOnAUnitLeavesNoPartOfTheOrderBehind()
    {
        var orderGuid = Guid.NewGuid();
        var jobId = NewOrder(orderGuid, "Annex");
        DataServices.ExecuteNonQuery($"INSERT INTO OrderDetail (JobID, ProductDesc, OrderGUID) VALUES ({jobId}, 'RN-010', '{orderGuid}')", ConnectionGroup.OrderConnection);
        var aef = Path.Combine(Folder, "annex.aef");
        OrderServices.ExportOrder(jobId, aef, false);
        using var export = (OleDbConnection)DataServices.CreateAccessConnection(aef, Path.Combine(Folder, "aaonecat32.mdw"));
        export.Open();
        // A ship date that is no date makes the import fail at the unit, after the header.
        DataServices.ExecuteNonQuery("UPDATE OrderDetail SET Unit_ShipDate = 'soon'", export);

        Assert.ThrowsAny<OleDbException>(() => OrderServices.ImportOrder(export));
        // The current job ID is still the original one, so the header inserted before the failing
        // unit did not remain.
        Assert.Equal(jobId, OrderServices.GetCurrentJobId());
    }

    [Fact]
    public void OrderRules_NextActionDateFollowsTheStatusAndALockedOrderShowsOnlyExpand()
    {
        DateTime bid = new(2024, 5, 1), ordered = new(2024, 6, 1), delivered = new(2024, 7, 1);
        // The next action date follows the status: Quoted gives the bid date, Won the ordered
        // date, Produced the delivered date, and ProjectCanceled none.
        Assert.Equal(bid, OrderServices.GetNextActionDate((int)OrderStatusEnum.Quoted, bid, ordered, delivered));
        Assert.Equal(ordered, OrderServices.GetNextActionDate((int)OrderStatusEnum.Won, bid, ordered, delivered));
        Assert.Equal(delivered, OrderServices.GetNextActionDate((int)OrderStatusEnum.Produced, bid, ordered, delivered));
        Assert.Null(OrderServices.GetNextActionDate((int)OrderStatusEnum.ProjectCanceled, bid, ordered, delivered));

        // UnitEdit is hidden on a locked order and shown on an unlocked one, while Expand is
        // hidden even when unlocked.
        Assert.False(OrderServices.GetControlVisibilityByIsLocked(JobControlFunctionEnum.UnitEdit, true, OrderStatusEnum.Quote));
        Assert.True(OrderServices.GetControlVisibilityByIsLocked(JobControlFunctionEnum.UnitEdit, false, OrderStatusEnum.Quote));
        Assert.False(OrderServices.GetControlVisibilityByIsLocked(JobControlFunctionEnum.Expand, false, OrderStatusEnum.Quote));
        // Submitted counts as a locked status and Quote does not.
        Assert.Contains(OrderStatusEnum.Submitted, OrderServices.GetLockedOrderStatuses());
        Assert.DoesNotContain(OrderStatusEnum.Quote, OrderServices.GetLockedOrderStatuses());
    }
}
