/*
 * Sets up one flat EnergyPlus utility tariff with no time-of-use, season or month schedule, no
 * demand window and no fixed or minimum charge, for one of three facility meters: electricity, gas
 * or mains water. The three setup methods differ only in the meter name and
 * conversionfactorchoice, and all of them write into the same tariff field.
 */
using EnergyPlusLibrary;

namespace WindowsFormsApplication1
{
    class FlatEnergycharge
    {
        /// <summary>
        /// Shared by all three setup methods, so each call overwrites the fields set by the call
        /// before; the tariff holds only the meter and settings of the last one called.
        /// </summary>
        EPUtilitycosttariff tariff = new EPUtilitycosttariff();
        EPutilitycostsimplecharge simpleutilitycharge = new EPutilitycostsimplecharge();
        EPutilitycostsimplecharge simpledemandcharge = new EPutilitycostsimplecharge();

        void setupflatsimple(string chargename)
        {
            tariff.name = chargename;
            tariff.outputmetername = "Electricity:Facility";
            // Only this value and the meter name change between the methods (2, 3 and 7); both
            // explicit conversion factors stay at 1.0 in every case.
            tariff.conversionfactorchoice = 2;
            tariff.energyconversionfactor = 1.0;
            tariff.demandconversionfactor = 1.0;
            tariff.timeofuseperiodschedulename = "";
            tariff.seasonschedulename = "";
            tariff.monthschedulename = "";
            tariff.demandwindowlength = 0;
            tariff.fixedmonthlycharge = 0.0;
            tariff.minimumtotalcharge = 0.0;
        }
        void setupflatsimplegas(string chargename)
        {
            tariff.name = chargename;
            tariff.outputmetername = "Gas:Facility";
            tariff.conversionfactorchoice = 3;
            tariff.energyconversionfactor = 1.0;
            tariff.demandconversionfactor = 1.0;
            tariff.timeofuseperiodschedulename = "";
            tariff.seasonschedulename = "";
            tariff.monthschedulename = "";
            tariff.demandwindowlength = 0;
            tariff.fixedmonthlycharge = 0.0;
            tariff.minimumtotalcharge = 0.0;
        }
        void setupflatsimplewater(string chargename)
        {
            tariff.name = chargename;
            tariff.outputmetername = "MainsWater:Facility";
            tariff.conversionfactorchoice = 7;
            tariff.energyconversionfactor = 1.0;
            tariff.demandconversionfactor = 1.0;
            tariff.timeofuseperiodschedulename = "";
            tariff.seasonschedulename = "";
            tariff.monthschedulename = "";
            tariff.demandwindowlength = 0;
            tariff.fixedmonthlycharge = 0.0;
            tariff.minimumtotalcharge = 0.0;
        }
    }
}
