using QUANOTO.Ecat.BusinessService;
using QUANOTO.Ecat.Domain.Objects;
using QUANOTO.Ecat.Orders.Objects;
using QUANOTO.FeatureStrings;
using Xunit;

namespace QUANOTO.Ecat.Tests.BusinessService;

/// <summary>The business service's engine run on a mapped unit and its order checks.</summary>
public class BusinessServiceTests
{
    // The shipped rooftop of the performance database (RN 016, DX cooling, electric heat) with
    // R-410A (A1 = E), so its charge asks no A2L circulation airflow.
    const string Rooftop = "RNA-016-C-0-3-EAA05-A0000:01-0000D-E00-00000-00000-DA-0000-00-00-0-000-00-DA0B-00-000-A00000-C00000-000000B";

    [Fact]
    public void EngineService_RunsTheEngineOnTheUnitsMappedConditions()
    {
        var uc = UnitConditions.Create();
        uc.MixedAir = Temperature.Create(6000, Bulbs.Create(70, 60), Bulbs.Create(80, 67));
        uc.OutsideAir = Temperature.Create(1200, Bulbs.Create(47, 43), Bulbs.Create(95, 75));
        uc.ReturnAir = Temperature.Create(6000, Bulbs.Create(70, 60), Bulbs.Create(80, 67));
        uc.SupplyStaticPressure = 1.0;
        uc.ElectricHeat.LaDb = 95;

        var result = new EcatEngineService().CalculateUnitPerformance(FeatureString.CreateInstance(Rooftop), uc);

        var modes = result.UnitOutput.UnitPerformanceModeOutputList;
        var cooling = Assert.Single(modes, m => m.IsCooling);
        var heating = Assert.Single(modes, m => m.IsHeating);
        // The conditions reached the engine: 6000 scfm entering at 80/67 F in cooling, 70 F in heating.
        Assert.Equal((80d, 67d), (Math.Round(cooling.MixedAir.AirStreamPoint.DryBulb), Math.Round(cooling.MixedAir.AirStreamPoint.WetBulb)));
        Assert.Equal(6000, cooling.MixedAir.AirStreamPoint.StandardVolumetricFlowRate, 0);
        // The coil cools the supply air and the heater warms it.
        Assert.InRange(cooling.SupplyAir.AirStreamPoint.DryBulb, 50, 66);
        Assert.InRange(heating.SupplyAir.AirStreamPoint.DryBulb, 85, 110);
        Assert.NotEmpty(result.FansSupplyAir);
    }

    // The job's own fields are checked through EcatService; here its customer, rep and shipping parts.
    [Fact]
    public void JobValidator_ChecksTheCustomerRepAndShippingOfAJob()
    {
        var location = new Location { Address1 = "1 Main St", City = "Tulsa", State = "OK", Zip = "74107", Country = "US" };
        var job = new Job
        {
            Name = "School", Number = "J-1", QUANOTOContact = "Manager", MarketingCode = "M1", NewConstruction = true,
            NotifyName = "Pat", NotifyPhone = "555-0100",
            Customer = new Customer { ID = "C-9", PurchaseOrder = "PO-1", Contact = "Lee", Location = location },
            Reps = [new Rep { ID = 1, Name = "Rep Co", Contact = "Sam" }],
            ShippingInformation = new ShippingInformation { Charge = 250m, Location = location },
        };
        Assert.True(new JobValidator().Validate(job).IsValid);

        job.Customer.PurchaseOrder = null;
        Assert.Contains("Cust. PO#", Assert.Single(new JobValidator().Validate(job).Errors).ErrorMessage);
    }

    [Fact]
    public void CreditInfoValidator_RequiresMorePartiesAsTheJobRelationWidens()
    {
        var info = new CreditInfo { OwnerName = "Owner", OwnerAddress = "1 Main St", OwnerCity = "Tulsa", OwnerState = "OK", OwnerZip = "74107" };
        Assert.Equal(["Customer job relation needed!"], new CreditInfoValidator().Validate(info).Errors.Select(e => e.ErrorMessage));

        // Relation 3: the general contractor and the subcontractor, but not the sub-subcontractor.
        info.CustJobRelID = 3;
        var missing = new CreditInfoValidator().Validate(info).Errors.Select(e => e.PropertyName).ToList();
        Assert.Equal(14, missing.Count);
        Assert.Contains("ContractorPhone", missing);
        Assert.Contains("SubcontractorEmail", missing);
        Assert.DoesNotContain(missing, p => p.StartsWith("SubSub"));
    }
}
