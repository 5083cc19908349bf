/*
 * Each fact works on its own copy of the built database file in a new temp directory. The copy can
 * be seeded with raw SQL and is brought current by every update process, so no state passes
 * between facts. Helpers save a header and build unsaved lines bound to a scenario. The facts then
 * add, read, update and delete, checking totals from adders and scenarios, a transactional split
 * unit save, and rollback on failure.
 */
using QUANOTO.DataAccess.Models.Domain;
using QUANOTO.DataAccess.Repository.Enums;
using QUANOTO.DataAccess.Repository.Factories;
using QUANOTO.DataAccess.Repository.Interfaces;
using QUANOTO.DataAccess.Repository.Models.Domain;
using QUANOTO.DataAccess.Repository.Models.IO;
using QUANOTO.Models.Ecat32Db;
using Xunit;

namespace QUANOTO.Tests.EcatData;

/// <summary>
/// The orders database as the program gets it: the shipped base schema, brought up to date by
/// the repository's own update processes, then orders written and read through the repository.
/// </summary>
public class OrderDataTests
{
    /// <summary>
    /// The copy must exist before any connection opens. The seed SQL runs before the repository
    /// sees the file, and the updates run before the method returns.
    /// </summary>
    static IOrderRepository Upgraded(string seedSql = null)
    {
        // The orders database file that the build makes from data/aaonorders.sql, with any rows
        // an older version left in it.
        var path = Path.Combine(Directory.CreateTempSubdirectory("orders").FullName, "aaonorders.db");
        File.Copy(Path.Combine(AppContext.BaseDirectory, "data", "aaonorders.db"), path);
        if (seedSql != null)
        {
            // With pooling off, no pooled connection to the file outlives this block.
            using var c = new Microsoft.Data.Sqlite.SqliteConnection($"Data Source={path};Pooling=false");
            c.Open();
            using var cmd = c.CreateCommand();
            cmd.CommandText = seedSql;
            cmd.ExecuteNonQuery();
        }
        var repo = DataRepositoryFactory.GetOrderRepository(new Ctx { URI = path, Data = "ann@rep.test" });
        // A fresh copy must need updating, which shows the file is behind the repository's schema.
        Assert.True(repo.RequiresDBUpdate());
        // Run as the program's update dialog runs them: each in turn, results not read.
        foreach (var update in repo.GetUpdateProcesses())
            update(repo, null);
        Assert.False(repo.RequiresDBUpdate());
        return repo;
    }

    static OrderHeader NewOrder(IOrderRepository repo)
    {
        // A positive result code from AddOrderHeader means the header was stored.
        var oh = (OrderHeader)repo.CreateNewOrderHeader().Result;
        oh.JobName = "School";
        Assert.True(repo.AddOrderHeader(oh).ResultCode > 0);
        return oh;
    }

    /// <summary>
    /// Quantity 1 with list price equal to list total, so the expected totals follow directly from
    /// the price.
    /// </summary>
    static OrderDetail Line(JobScenario js, string tag, decimal price) => new(js.Id)
    {
        JobScenario = js, JobID = js.JobId, Tag = tag, OrdQty = 1, ListPrice = price, ListTotal = price,
        Unit_Type = "RN", PriorityIndex = 1
    };

    [Fact]
    public void Orders_lines_tags_nameplates_and_adders_are_written_read_updated_and_deleted()
    {
        var repo = Upgraded();
        var oh = NewOrder(repo);
        // A new order carries exactly one scenario.
        var js = Assert.Single(oh.JobScenarios);
        var od = Line(js, "RTU-1", 1000m);
        od.UnitNameplate.Add(new UnitNameplate { Nameplate = "460/3/60" });
        od.OrderDetailTags.Add(new OrderDetailTag { Tag = "RTU-1A", OrderGUID = oh.OrderGUID, IsDeleted = 0 });
        // The line is saved with its nameplate and tag children through a pair that holds no
        // adders.
        Assert.True(repo.AddOrderDetail(new OrderDetailAdderPair(od)).ResultCode > 0);

        var read = (OrderHeader)repo.GetOrderHeader(oh.Id, null).Result;
        Assert.Equal(("School", "Job 1", 1000m), (read.JobName, read.JobNumber, read.TotalListPrice));
        var line = Assert.Single(Assert.Single(read.JobScenarios).OrderDetails);
        Assert.Equal(("RTU-1", "RTU-1A", "460/3/60"), (line.Tag, Assert.Single(line.OrderDetailTags).Tag, Assert.Single(line.UnitNameplate).Nameplate));
        // The lookup uses od.Id, which AddOrderDetail filled in.
        var np = (UnitNameplate)repo.GetUnitNameplateForOrderDetail(od.Id).Result;
        np.Nameplate = "208/3/60";
        repo.UpdateUnitNameplate(np);
        Assert.Equal("208/3/60", ((UnitNameplate)repo.GetUnitNameplateForOrderDetail(od.Id).Result).Nameplate);

        // A per-job adder becomes its own line in the scenario, joined to the unit.
        var adder = new UnitLineItemAdder { Id = 9, IsPerUnit = 0, ListPrice = 150m, Description = "Start-up", PartNbr = "SU-1" };
        // Adding adders reads the header through the line's scenario, so it is attached first.
        od.JobScenario.OrderHeader = read;
        Assert.True(repo.AddOrderDetailAdders([new(od, [adder])]).ResultCode > 0);
        var link = Assert.Single(repo.GetOrderDetailAddersForUnit(od.Id));
        // IsPerUnit 0: the adder line is priced once, at 150.
        Assert.Equal(150m, ((OrderDetail)repo.GetOrderLine(link.AdderDetailId).Result).ListTotal);

        read.JobName = "High School";
        repo.UpdateOrderHeader(read);
        od.ListTotal = 1200m;
        repo.UpdateOrderDetail(od);
        // Reread after both updates: 1200 for the unit plus 150 for the adder gives 1350.
        read = (OrderHeader)repo.GetOrderHeader(oh.Id, null).Result;
        // The total is the primary scenario's lines, the adder's included.
        Assert.Equal(("High School", 1350m), (read.JobName, read.TotalListPrice));

        // Deleting the line together with its adders returns 1, and the line is gone.
        Assert.Equal(1, repo.DeleteOrderDetail(new OrderDetailAdderPair(od, [adder])).ResultCode);
        Assert.Null(repo.GetOrderLine(od.Id).Result);
        Assert.Equal(1, repo.DeleteOrderHeader(oh.Id).ResultCode);
        Assert.Null(repo.GetOrderHeader(oh.Id, null).Result);
    }

    [Fact]
    public void A_per_unit_adder_line_is_priced_for_the_units_quantity()
    {
        var repo = Upgraded();
        var oh = NewOrder(repo);
        var od = Line(Assert.Single(oh.JobScenarios), "RTU-1", 1000m);
        // With quantity 3 and a per-unit adder, the adder line gets quantity 3 and a total of 3 ×
        // 150 = 450.
        od.OrdQty = 3;
        Assert.True(repo.AddOrderDetail(new OrderDetailAdderPair(od)).ResultCode > 0);
        // Attached so the adder save can reach the header.
        od.JobScenario.OrderHeader = (OrderHeader)repo.GetOrderHeader(oh.Id, null).Result;
        var adder = new UnitLineItemAdder { Id = 9, IsPerUnit = 1, IsUnique = 1, ListPrice = 150m, Description = "Curb", PartNbr = "CB-1" };
        Assert.True(repo.AddOrderDetailAdders([new(od, [adder])]).ResultCode > 0);
        var line = (OrderDetail)repo.GetOrderLine(Assert.Single(repo.GetOrderDetailAddersForUnit(od.Id)).AdderDetailId).Result;
        Assert.Equal((3, 450m), (line.OrdQty, line.ListTotal));
    }

    [Fact]
    public void A_document_saved_again_under_its_name_replaces_the_stored_one()
    {
        var repo = Upgraded();
        var od = Line(Assert.Single(NewOrder(repo).JobScenarios), "RTU-1", 1000m);
        Assert.True(repo.AddOrderDetail(new OrderDetailAdderPair(od)).ResultCode > 0);
        // Two saves under one name leave a single document holding the second content, [2].
        repo.SaveUnitDocument("quote.pdf", [1], od.Id);
        repo.SaveUnitDocument("quote.pdf", [2], od.Id);
        Assert.Equal([2], Assert.Single(repo.GetUnitDocuments(od.Id).Data<List<UnitDocument>>()).Document);
    }

    [Fact]
    public void Scenarios_and_split_units_are_kept_per_job()
    {
        var repo = Upgraded();
        var oh = NewOrder(repo);
        // A second scenario, number 2, is added on the same order.
        var alt = new JobScenario(oh.Id, "Alternate", 2) { OrderHeader = oh };
        Assert.True(repo.AddJobScenario(alt).ResultCode > 0);
        var su = new SplitUnit(0, new SplitUnitDetail { SplitUnitTypeId = (long)SplitUnitType.DOAS })
        {
            AirHandler = Line(alt, "AHU-1", 800m), Condenser = Line(alt, "CU-1", 600m)
        };
        // As the split unit screen saves it: both lines, then the pair, in one transaction.
        var ts = repo.BeginTransaction();
        repo.AddOrderDetail(new OrderDetailAdderPair(su.AirHandler), true, ts);
        repo.AddOrderDetail(new OrderDetailAdderPair(su.Condenser), true, ts);
        Assert.Equal(SUCCESS, repo.SaveSplitUnit(su, DMLType.Insert, ts).Message);
        repo.SaveChanges();

        // Looked up by the condenser's Id; the detail carries the air handler's Id.
        var back = (SplitUnit)repo.GetSplitUnit(su.Condenser.Id).Result;
        Assert.Equal((su.AirHandler.Id, "AHU-1", "CU-1"), (back.SplitUnitDetail.AHUId, back.AirHandler.Tag, back.Condenser.Tag));
        var scenarios = (List<JobScenario>)repo.GetJobScenariosForJob(oh).Result;
        // Ordered by number, the primary scenario has no lines and the alternate has the two split
        // lines.
        Assert.Equal([0, 2], scenarios.OrderBy(s => s.ScenarioNbr).Select(s => s.OrderDetails.Count));
        // Lines of a scenario other than the primary one leave the job total alone.
        Assert.Equal(0m, ((OrderHeader)repo.GetOrderHeader(oh.Id, null).Result).TotalListPrice);
    }

    [Fact]
    public void One_lines_multiplier_and_ship_date_are_written()
    {
        var repo = Upgraded();
        var od = Line(Assert.Single(NewOrder(repo).JobScenarios), "RTU-1", 1000m);
        Assert.True(repo.AddOrderDetail(new OrderDetailAdderPair(od)).ResultCode > 0);
        // One row updated gives result code 1; both values are read back unchanged.
        Assert.Equal(1, repo.UpdateOrderDetailMultiplierShipDate(new UnitMultiplierShipDate(od.Id, 0.5, 1800000000)).ResultCode);
        var line = (OrderDetail)repo.GetOrderLine(od.Id).Result;
        Assert.Equal((0.5, 1800000000L), (line.Multiplier, line.Unit_ShipDate));
    }

    [Fact]
    public void An_order_from_before_scenarios_keeps_its_lines_through_the_update()
    {
        // Seed rows use the older layout: a header with Id 1 and a line tied to it only by JobID.
        var repo = Upgraded("insert into OrderHeader (Id, OrderGUID, JobName) values (1, 'g1', 'School'); insert into OrderDetail (Id, JobID, Tag) values (1, 1, 'RTU-1');");
        var oh = (OrderHeader)repo.GetOrderHeader(1, null).Result;
        // After the update, the old line sits under the single scenario.
        Assert.Equal("RTU-1", Assert.Single(Assert.Single(oh.JobScenarios).OrderDetails).Tag);
    }

    /// <summary>
    /// Message that SaveSplitUnit returns on success.
    /// </summary>
    const string SUCCESS = "success";

    [Fact]
    public void A_failed_line_rolls_back_its_header_and_an_unknown_order_is_not_found()
    {
        var repo = Upgraded();
        // The header is created but not saved, so the added scenarios carry job Id 0.
        var oh = (OrderHeader)repo.CreateNewOrderHeader().Result;
        // Two scenarios numbered 1: the second breaks the unique index and the header goes too.
        oh.JobScenarios.Add(new JobScenario(0, "Scenario 1", 1));
        oh.JobScenarios.Add(new JobScenario(0, "Scenario 1", 1));
        var r = repo.AddOrderHeader(oh);
        Assert.Equal(-1, r.ResultCode);
        // The header list is empty, so the header insert was undone as well.
        Assert.Empty((List<OrderHeader>)repo.GetAllOrderHeaders(false).Result);

        var missing = repo.GetOrderHeader(4711, null);
        // An Id with no row gives code 0 and a null result, not an error.
        Assert.Equal((0, null), (missing.ResultCode, missing.Result));
    }
}
