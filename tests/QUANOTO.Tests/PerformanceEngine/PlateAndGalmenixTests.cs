/*
 * Exercises the plate heat-exchanger rating call, AHRICalc.PlateCalc, and the Galmenix library's
 * licence checks and unit conversions. Each plate test builds its inputs with AhriPoint, then
 * changes what it needs: the model, the flows, the entering points or the folder the catalogue
 * files are read from. PlateCalc fills the AHRIDesignPointOutputs passed by ref and returns a
 * code. The tests expect 0 on a run, 1 with error 9 at 4000 cfm, and -1 for an unknown model or a
 * missing database.
 */
using Galmenix;
using LorlaFen;
using LorlaFen.AHRI;
using Xunit;

namespace QUANOTO.Tests.PerformanceEngine
{
    public class PlateAndGalmenixTests
    {
        /// <summary>
        /// Both static pressures are 0.5 in. and fan efficiency is 60, so only the model, the flows
        /// and the frost control vary between callers; ConfigFileLocation points at the test output
        /// folder, where the catalogue files sit.
        /// </summary>
        static AHRIInputs AhriPoint(string model, double supply, double exhaust, FrostControl frost = FrostControl.NotIncluded)
        {
            var i = new AHRIInputs
            {
                ConfigFileLocation = AppContext.BaseDirectory, ModelSize = model, FrostControl = frost, FanEff = 60,
                SupplyAirFlow = supply, ReturnAirFlow = exhaust,
                SupplySideStaticPressure = new SupplySideStaticPressure { PressValue = 0.5, Location = SupplySPLocation.OutdoorAirPlenum },
                ExhaustSideStaticPressure = new ExhaustSideStaticPressure { PressValue = 0.5, Location = ExhaustSPLocation.ExhaustAirPlenum },
                // AHRI 1060 design points: summer 95/78 outdoor, 75/63 return; winter 35/33, 70/58.
                SummerEnteringValues = new EnteringValues { OutsideAirDryBulb = 95, OutsideAirWetBulb = 78, ReturnAirDryBulb = 75, ReturnAirWetBulb = 63 },
                WinterEnteringValues = new EnteringValues { OutsideAirDryBulb = 35, OutsideAirWetBulb = 33, ReturnAirDryBulb = 70, ReturnAirWetBulb = 58 },
            };
            return i;
        }

        [Fact]
        public void PlateCalc_RatesCatalogueModelAtAhriPoints()
        {
            var o = new AHRIDesignPointOutputs();
            // PL-24 at 2000 cfm each way lies within the flow range; compare the 4000 cfm case
            // below.
            int code = new AHRICalc().PlateCalc(AhriPoint("PL-24", 2000, 2000), ref o);

            Assert.Equal(0, code);
            var s = o.SummerOutputs; var w = o.WinterOutputs;
            // Catalogue: 0.82 - 0.0003 * face velocity; 2000 cfm over 6 ft² is about 333 fpm.
            Assert.InRange(s.Effectiveness.Sensible, 0.70, 0.74);
            Assert.InRange(s.Effectiveness.Latent, 0.56, 0.62);
            Assert.InRange(s.LeavingValues.SupplyAirDryBulb, 75, 81);
            Assert.InRange(w.LeavingValues.SupplyAirDryBulb, 58, 65);
            Assert.True(s.LeavingValues.ExhaustAirDryBulb > 75 && w.LeavingValues.ExhaustAirDryBulb < 70);
            Assert.InRange(s.SupplySidePressureLoss, 0.5, 0.6);
            Assert.True(s.EnergyResult.RecoveredTotal > 0 && w.EnergyResult.RecoveredTotal > 0);
            Assert.Equal("1.0.0.0", AHRICalc.GetVersion());
        }

        [Fact]
        public void PlateCalc_BalancedWinterLatentTakesTheHighFractionCurveLikeSensible()
        {
            // A catalogue whose winter high-fraction latent curve is 0.52 - 0.0004 * face velocity.
            var dir = Directory.CreateTempSubdirectory("plates").FullName + Path.DirectorySeparatorChar;
            // PlateCalc reads both ModelDB.db and Plates.xml from ConfigFileLocation, so the
            // database is copied beside the edited catalogue.
            File.Copy(Path.Combine(AppContext.BaseDirectory, "ModelDB.db"), dir + "ModelDB.db");
            File.WriteAllText(dir + "Plates.xml", File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "Plates.xml"))
                .Replace("<A1LATH_W>0.72</A1LATH_W>", "<A1LATH_W>0.52</A1LATH_W>"));
            var i = AhriPoint("PL-24", 2000, 2000);
            i.ConfigFileLocation = dir;
            // Mild points: the flows need no correction, so fresh equals exhaust (fraction 1) to the end.
            i.SummerEnteringValues = new EnteringValues { OutsideAirDryBulb = 72, OutsideAirWetBulb = 60, ReturnAirDryBulb = 70, ReturnAirWetBulb = 58 };
            i.WinterEnteringValues = new EnteringValues { OutsideAirDryBulb = 60, OutsideAirWetBulb = 50, ReturnAirDryBulb = 70, ReturnAirWetBulb = 58 };
            var o = new AHRIDesignPointOutputs();

            Assert.Equal(0, new AHRICalc().PlateCalc(i, ref o));
            // Worked: 0.52 - 0.0004 × 333 ≈ 0.387, inside 0.35 to 0.42. The unedited 0.72 curve
            // would land near 0.59, outside the range.
            Assert.InRange(o.WinterOutputs.Effectiveness.Latent, 0.35, 0.42);
        }

        [Fact]
        public void PlateCalc_ReportsFlowOutOfRangeAndFrostWithoutControl()
        {
            var o = new AHRIDesignPointOutputs();
            Assert.Equal(1, new AHRICalc().PlateCalc(AhriPoint("PL-24", 4000, 4000), ref o));
            // Error 9 comes with return code 1, so the call still returns rather than failing with
            // -1.
            Assert.Contains(9, o.ErrorCodes);

            var cold = AhriPoint("PL-24", 2000, 2000);
            cold.WinterEnteringValues = new EnteringValues { OutsideAirDryBulb = -20, OutsideAirWetBulb = -21, ReturnAirDryBulb = 70, ReturnAirWetBulb = 58 };
            o = new AHRIDesignPointOutputs();
            // Frost without control returns 0 yet lists error 19, and the frost temperature it
            // reports lies above the -20 F outdoor air.
            Assert.Equal(0, new AHRICalc().PlateCalc(cold, ref o));
            Assert.Contains(19, o.ErrorCodes);
            Assert.True(o.WinterOutputs.FrostTemperature > -20);
        }

        [Fact]
        public void PlateCalc_UnknownModelOrMissingDatabase()
        {
            var o = new AHRIDesignPointOutputs();
            Assert.Equal(-1, new AHRICalc().PlateCalc(AhriPoint("NO-SUCH", 2000, 2000), ref o));
            var i = AhriPoint("PL-24", 2000, 2000);
            // The temp folder holds no ModelDB.db. The same output object is reused from the call
            // above, and after this call its error list must hold only 21.
            i.ConfigFileLocation = Path.GetTempPath();
            Assert.Equal(-1, new AHRICalc().PlateCalc(i, ref o));
            Assert.Equal(new List<int> { 21 }, o.ErrorCodes);
        }

        [Fact]
        public void Galmenix_LicenceRefused_FluidCreateReportsIt()
        {
            // Both the licence check and fluid creation throw with "licence" in the message, while
            // LastError still reads PK_SUCCESS afterwards.
            var lic = Assert.Throws<Exception>(() => LibGalmenix.LicVerify(Path.Combine(Path.GetTempPath(), "PkLicense.plic")));
            Assert.Contains("licence", lic.Message);
            var fluid = Assert.Throws<Exception>(() => Fluid.Create("LiquidWater"));
            Assert.Contains("licence", fluid.Message);
            Assert.Equal(LibGalmenix.PK_SUCCESS, LibGalmenix.LastError);
        }

        [Fact]
        public void Galmenix_AccelerationConvertsBetweenCompositeUnits()
        {
            // 1 km/h/h is 1000 m per 3600 s per 3600 s.
            Assert.Equal(1000.0 / 3600 / 3600, Galmenix.Units.Acceleration.Convert(1, "km/h/h", "m/s/s"), 12);
        }

        [Fact]
        public void Galmenix_MassFlowRateConverts()
        {
            // 1 kg/s is 3600 kg/h.
            Assert.Equal(3600, Galmenix.Units.MassFlowRate.Convert(1, "kg/s", "kg/h"), 9);
        }

        [Fact]
        public void Galmenix_PowerConverts()
        {
            Assert.Equal(2000, Galmenix.Units.Power.Convert(2, "kW", "W"), 9);
        }
    }
}
