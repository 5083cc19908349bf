using QUANOTO.DataAccess.Repository.Models.IO;
using QUANOTO.Ecat.CoreLib.Messages.Types;
using QUANOTO.Ecat.CoreLib.ViewModels.Dialogs;
using QUANOTO.Ecat.Tests.CoreLib.Infrastructure;
using QUANOTO.Ecat.Types;
using Xunit;

namespace QUANOTO.Ecat.Tests.CoreLib.Orders;

[Collection("CoreLibProcessState")]
public class RalritoTests
{
    // The order list's Add Unit and Edit Unit for a RALRITO unit: the selection program is
    // started, the unit is created or edited in it (through the job manager client, 018's
    // stand-in), and the scenario's line is added or updated.
    [Fact]
    public void A_unit_created_and_edited_in_the_selection_program_is_saved_to_the_scenario()
    {
        using var home = new TempDataHome();
        using var h = new OrdersHarness();
        // The installed selection program: a process that runs until eCat closes it.
        var exe = Path.Combine(home.Dir, "Programs", "Computair", "RALRITO", "WinTads.exe");
        Directory.CreateDirectory(Path.GetDirectoryName(exe)!);
        File.WriteAllText(exe, "#!/bin/sh\nexec sleep 60\n");
        File.SetUnixFileMode(exe, UnixFileMode.UserRead | UnixFileMode.UserWrite | UnixFileMode.UserExecute);

        var order = h.NewOrder("Hospital");
        var js = order.JobScenarios[0];
        var vm = new RalritoProcessViewModel(new RalritoUnitAddInfo(new CreateItem("RALRITO_Modular", 0)) { JobId = order.Id, ScenarioId = js.Id }) { JobScenario = js };
        Assert.True(vm.StartWinTads());
        vm.ProcessRalritoInfo(null);
        vm.Close();

        Assert.True(((DBResult)vm.Result.Data!).ResultCode > 0, vm.Result.Message);
        var line = h.Reload(order.Id).JobScenarios[0].OrderDetails.Single(d => d.Unit_Type == "RALRITO");
        Assert.Equal(("RALRITO_Modular-1", 1, "RALRITO_Modular", 2L), (line.Tag, line.OrdQty, line.ProductDesc, line.UnitInputSourceId));
        Assert.NotEmpty(line.UnitPerformanceValues);

        // Edit Unit hands the program the line's saved selection at the line's altitude.
        js = h.Reload(order.Id).JobScenarios[0];
        line = js.OrderDetails.Single(d => d.Unit_Type == "RALRITO");
        var atSeaLevel = line.UnitPerformanceValues[0].PerformanceValues;
        var edit = new RalritoUnitEditInfo(new RalritoEditItem(line.ProductDesc, 5000, line.RalritoUnitDetail.WintadsData), line.RalritoUnitDetail) { ScenarioId = js.Id, JobId = js.JobId };
        vm = new RalritoProcessViewModel(edit) { JobScenario = js };
        Assert.True(vm.StartWinTads());
        vm.ProcessRalritoInfo();
        vm.Close();
        Assert.True(((DBResult)vm.Result.Data!).ResultCode > 0, vm.Result.Message);
        var edited = h.Reload(order.Id).JobScenarios[0].OrderDetails.Single(d => d.Unit_Type == "RALRITO");
        Assert.Equal((line.Id, "RALRITO_Modular-1"), (edited.Id, edited.Tag));
        // The program's saved selection and the performance it reports are those of the edit.
        Assert.Contains("altitude=5000", System.Text.Encoding.UTF8.GetString(edited.RalritoUnitDetail.WintadsData));
        Assert.NotEqual(atSeaLevel, edited.UnitPerformanceValues[0].PerformanceValues);
    }
}
