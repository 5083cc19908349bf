/*
 * Checks ConnectionGroup, DataServices and DbOperator against Access databases copied from the
 * build output. The constructor copies the catalogue folder into a new temp folder and points
 * Settings.Default.Ecat4Location at it, so each test edits its own copy. With no path given,
 * SetConnectionGroup opens its databases from that folder. Dispose re-points the static group at a
 * file name that does not exist before deleting the folder. The collection attribute runs these
 * tests one after another with the other tests that use the static group.
 */
using System.Data;
using System.Data.OleDb;
using System.Globalization;
using QUANOTO.Connection;
using QUANOTO.Setting.Properties;
using QUANOTO.Utility.Data.Objects;
using Xunit;

namespace QUANOTO.Tests.OrderLayer;

// 049 QUANOTO.Connection and 004 QUANOTO.Utility.Data on the shipped Access databases (a copy of
// the build's AAONECat32 folder per test), through the System.Data.OleDb stand-in.
[Collection("ConnectionGroup")]
public class AccessDatabaseTests : IDisposable
{
    /// <summary>
    /// xUnit creates a new instance for each test, so each test gets its own folder.
    /// </summary>
    private readonly string _folder = Path.Combine(Path.GetTempPath(), "order-layer-" + Guid.NewGuid().ToString("N"));

    public AccessDatabaseTests()
    {
        Directory.CreateDirectory(_folder);
        foreach (var f in Directory.GetFiles(Path.Combine(AppContext.BaseDirectory, "AAONECat32")))
            File.Copy(f, Path.Combine(_folder, Path.GetFileName(f)));
        Settings.Default.Ecat4Location = _folder;
    }

    public void Dispose()
    {
        // The static group outlives the test, so it is pointed away from the copied files before
        // they are deleted.
        ConnectionGroup.SetConnectionGroup(databasePath: Path.Combine(_folder, "none.mdb"));
        Directory.Delete(_folder, true);
    }

    [Fact]
    public void ConnectionGroup_OpensEachAccessDatabase()
    {
        Assert.True(ConnectionGroup.SetConnectionGroup());
        Assert.Equal("Connection Successful.", ConnectionGroup.EcatConnectionStateMessage);

        var accessories = DataServices.CreateDataTable("SELECT * FROM ControlCurbAccessories ORDER BY PartNo", ConnectionGroup.EcatConnection);
        // The query returns the Price column as a decimal.
        Assert.Equal(410m, accessories.Rows[0]["Price"]);

        // Access's Yes constant and a bound parameter, as the fan queries send them.
        var fans = DataServices.CreateDataTable("Select * From [NewFans] Where [HW] = Yes and [Generation] = @gen",
            new List<OleDbParameter> { new OleDbParameter("@gen", "C") }, ConnectionGroup.NewfansConnection);
        Assert.Equal("18PF", Assert.Single(fans.Rows.Cast<DataRow>())["FanID"]);
        // Access's Yes constant compares against the boolean HW column, and the @gen parameter
        // binds positionally through OleDb.
        Assert.Equal(typeof(bool), fans.Columns["HW"].DataType);

        Assert.Equal(36000d, ConnectionGroup.Ecat5Connection.CreateDataTable("Select * from WSHP_Performance").Rows[0]["CoolingCapacity"]);
        Assert.Equal(new DateTime(2024, 3, 1, 9, 30, 0), DbOperator.GetAllAtTableName("OrderHeader", ConnectionGroup.OrderConnection).Rows[0]["CreatedOn"]);
        Assert.Contains("OrderDetail", DataServices.GetTables(ConnectionGroup.ExportConnection.ToOleDbConnection));
    }

    [Fact]
    public void ConnectionGroup_RebuildsALostConnectionAndFailsOnAMissingFile()
    {
        ConnectionGroup.SetConnectionGroup();
        // Clearing the order connection and reading it again gives a new open connection to
        // aaondata.mdb in the test folder.
        ConnectionGroup.OrderConnection = null;
        Assert.Equal(ConnectionState.Open, ConnectionGroup.OrderConnection.State);
        Assert.Equal(Path.Combine(_folder, "aaondata.mdb"), ConnectionGroup.OrderConnection.ToOleDbConnection.DataSource);

        // A missing order file makes the call return false. The catalogue connections still open,
        // as the fans message shows.
        Assert.False(ConnectionGroup.SetConnectionGroup(databasePath: Path.Combine(_folder, "missing.mdb")));
        Assert.Equal("Connection Successful.", ConnectionGroup.NewFansConnectionStateMessage);
        // Jet refuses a database whose workgroup file is missing.
        Assert.False(ConnectionGroup.TestConnection(DataServices.CreateAccessConnection(Path.Combine(_folder, "ecat5.mdb"), Path.Combine(_folder, "gone.mdw"))));
    }

    [Fact]
    public void ConnectionGroup_OpensAGivenOrderDatabaseBesideTheCatalogues()
    {
        var jobs = Path.Combine(_folder, "jobs.mdb");
        File.Copy(Path.Combine(_folder, "aaondata.mdb"), jobs);
        // An explicit database path replaces only the order database. The catalogues still come
        // from the settings folder.
        Assert.True(ConnectionGroup.SetConnectionGroup(databasePath: jobs));
        Assert.Equal(jobs, ConnectionGroup.OrderConnection.ToOleDbConnection.DataSource);
        Assert.Equal(Path.Combine(_folder, "newfans.mdb"), ConnectionGroup.NewfansConnection.ToOleDbConnection.DataSource);
    }

    [Fact]
    public void DbOperator_CreatesReadsUpdatesAndDeletesARow()
    {
        ConnectionGroup.SetConnectionGroup();
        var cn = ConnectionGroup.OrderConnection;
        // Insert returns the new row's ItemNo, which is 2 on this copy of the database.
        var itemNo = Convert.ToInt32(DbOperator.Insert("OrderDetail", new List<DbProperty>
        {
            DbProperty.Create("JobID", "J-1001"), DbProperty.Create("Model", "RN-010"), DbProperty.Create("Qty", 2), DbProperty.Create("ListTotal", 830.25m)
        }, cn));
        Assert.Equal(2, itemNo);

        var key = DbProperty.Create("ItemNo", itemNo);
        // Update changes only the listed columns, so ListTotal keeps 830.25.
        DbOperator.Update("OrderDetail", new List<DbProperty> { DbProperty.Create("Model", "RN-012"), DbProperty.Create("Qty", 3) }, key, cn);
        var row = DbOperator.GetDataAtPropertyMatch("OrderDetail", new List<DbProperty> { DbProperty.Create("JobID", "J-1001"), DbProperty.Create("Qty", 3) }, cn).Rows.Cast<DataRow>().Single();
        Assert.Equal(("RN-012", 830.25m), ((string)row["Model"], (decimal)row["ListTotal"]));

        // A key whose value holds a quote still matches only its own row.
        Assert.False(DbOperator.ItemExists("OrderHeader", DbProperty.Create("JobID", "J-1001' OR 'a'='a"), cn));
        DbOperator.Delete("OrderDetail", key, cn);
        Assert.False(DbOperator.ItemExists("OrderDetail", key, cn));
        // A row with the same JobID is still there, so Delete removed only the row matching the
        // ItemNo key.
        Assert.True(DbOperator.ItemExists("OrderDetail", DbProperty.Create("JobID", "J-1001"), cn));
    }

    [Fact]
    public void ExecuteNonQuery_WritesADecimalUnderACommaDecimalCulture()
    {
        ConnectionGroup.SetConnectionGroup();
        var cn = ConnectionGroup.OrderConnection;
        var paras = new List<OleDbParameter> { new("@JobID", "J-1002"), new("@Model", "RN-010"), new("@ListTotal", 830.25m) };
        var culture = CultureInfo.CurrentCulture;
        // de-DE writes 830.25 as "830,25". The original culture is restored in the finally block
        // so that later code on the thread is unaffected.
        CultureInfo.CurrentCulture = CultureInfo.GetCultureInfo("de-DE");
        try
        {
            // ExecuteNonQuery returns the number of affected rows, here 1.
            Assert.Equal(1, cn.ExecuteNonQuery(cn.CreateSQLInsertQueryString("OrderDetail", paras), paras));
        }
        finally
        {
            CultureInfo.CurrentCulture = culture;
        }
        // The value reads back exactly, so the comma culture did not change the stored decimal.
        Assert.Equal(830.25m, DbOperator.GetDataAtPropertyMatch("OrderDetail", DbProperty.Create("JobID", "J-1002"), cn).Rows[0]["ListTotal"]);
    }

    [Fact]
    public void CreateNewAccessDatabase_MakesTheTablesWithRequiredKeyColumns()
    {
        var path = Path.Combine(_folder, "new.mdb");
        var connectionString = $"Provider=Microsoft.Jet.OLEDB.4.0;Data Source={path}";
        var header = new DataTable("OrderHeader");
        header.Columns.Add("JobID", typeof(string));
        header.Columns.Add("JobName", typeof(string));
        header.Columns.Add("TotalListPrice", typeof(decimal));
        var set = new DataSet();
        set.Tables.Add(header);

        Assert.True(DataServices.CreateNewAccessDatabase(connectionString, set));
        // The second call finds the file already there and returns false.
        Assert.False(DataServices.CreateNewAccessDatabase(connectionString, set));

        using var cn = DataServices.InitializeConnection(connectionString, ConnectionType.Export);
        Assert.Equal(new[] { "JobID", "JobName", "TotalListPrice" }, DataServices.GetColumnNames(cn, "OrderHeader"));
        // CrudNonQuery inserts only the columns given and returns 1 for the stored row. The
        // refused row below returns −1 instead of throwing.
        Assert.Equal(1, cn.CrudNonQuery("OrderHeader", new List<OleDbParameter> { new("@JobID", "J-2"), new("@TotalListPrice", 99.5m) }));
        // JobID is the one required column of OrderHeader here: a row without it is refused.
        Assert.Equal(-1, cn.CrudNonQuery("OrderHeader", new List<OleDbParameter> { new("@JobName", "no id") }));
        // Only the first insert was stored.
        Assert.Equal(99.5m, cn.CreateDataTable("SELECT * FROM OrderHeader").Rows.Cast<DataRow>().Single()["TotalListPrice"]);
    }
}
