/*
 * Writes the building's plant data into a whitespace-separated text file whose layout is purely
 * positional. The file holds a header with the plant count, five quoted title lines and one
 * economics row, then one block per plant from plants[0] to plants[nplants-1]. Each plant block
 * reads shared class state (plants, systems, Econ, userinfo, simplemode) and derives a few values
 * along the way, such as the number of individual systems and the ids of connected systems.
 * Nothing in the file labels the values, so the order of the Write calls is the format: adding,
 * moving or dropping one shifts every later value.
 */
using System;
using System.IO;

namespace ZoneLoadsLib
{
// -----------------------------------------------------------------------------------------
// -----------------------------------------------------------------------------------------
// Data classes
public partial class BuildingData
{
    /// <summary>
    /// Creates or overwrites the file at outputplantsfile. The using block closes it even if a
    /// write throws partway, which leaves a truncated file. Expects userinfo.plantstitleblock to
    /// hold at least five entries, and plants, systems and each plant's arrays to be sized for the
    /// indices used below.
    /// </summary>
    public void writePlants(string outputplantsfile)
    {
        using (StreamWriter outputFile = File.CreateText(outputplantsfile))
        {
            // The header row gives the plant count, then the literal constants 3 and 2, which
            // never depend on the data.
            outputFile.WriteLine("  {0}  {1}  {2}", nplants, 3, 2);     // note, current version only supports 1 and 2 plants
            outputFile.WriteLine("'{0}'", userinfo.plantstitleblock[0]);
            outputFile.WriteLine("'{0}'", userinfo.plantstitleblock[1]);
            outputFile.WriteLine("'{0}'", userinfo.plantstitleblock[2]);
            outputFile.WriteLine("'{0}'", userinfo.plantstitleblock[3]);
            outputFile.WriteLine("'{0}'", userinfo.plantstitleblock[4]);
            // Convert.ToInt32 turns the two economics settings into whole numbers, and the "f1"
            // format rounds the five rates to one decimal. Here and below, numeric ToString calls
            // take no culture argument, so the decimal separator follows the current thread
            // culture.
            int p1 = System.Convert.ToInt32(Econ.LifeSpan);
            int p2 = System.Convert.ToInt32(Econ.DiscountCashFlow);
            outputFile.Write("{0}  ", p1.ToString());
            outputFile.Write("{0}  ", p2.ToString());
            outputFile.Write("{0}  ", Econ.DiscountRate.ToString("f1"));
            outputFile.Write("{0}  ", Econ.GasInflation.ToString("f1"));
            outputFile.Write("{0}  ", Econ.OilInflation.ToString("f1"));
            outputFile.Write("{0}  ", Econ.ElectricInflation.ToString("f1"));
            outputFile.Write("{0}  ", Econ.MaintenanceInflation.ToString("f1"));
            outputFile.WriteLine();

            // Plant blocks are written back to back in array order, with no separator line between
            // them.
            for (int i = 0; i < nplants; i++)
            {
                outputFile.WriteLine("'{0}'", plants[i].PlantName);             // needs to be in quotes for Visual Chiller
                outputFile.Write("{0}  ", plants[i].dpCosts.Value[0].ToString("f3")); // energy costs
                outputFile.Write("{0}  ", plants[i].dpCosts.Value[1].ToString("f3")); // demand costs

                // Counts the individual systems served by this plant across the 50 system slots. A
                // connected system with subsystems adds its subsystem count, and any other
                // connected system adds one. For example, slot 0 connected with 3 subsystems and
                // slot 4 connected with none gives numSys = 4.
                int numSys = 0;
                for (int j = 0; j < 50; j++) // get individual systems total
                {
                    if (plants[i].PtoS.SystemConnect[j]) // find systems connected to each plant
                    {
                        if (systems[j].nsubsystems > 0)  // this is not a individual system, add its subsystems
                            numSys += systems[j].nsubsystems;
                        else numSys++;
                    }
                }                                         // unfortunately, wrote to file in 2 ways, old files from VisualBDL, getting total individual systems
                // Both branches write the same number: the else branch runs only when nSystems
                // equals numSys, so the value written is always the derived count.
                if (numSys != plants[i].dpParms.nSystems) // and should be the same as number of systems if multipliers taken into account
                    outputFile.Write("{0}  ", numSys);
                else
                    outputFile.Write("{0}  ", plants[i].dpParms.nSystems);

                outputFile.Write("{0}  ", plants[i].dpParms.nChillers);
                outputFile.Write("{0}  ", plants[i].dpParms.nBoilers);
                // Thermal storage is written as a 1 or 0 flag so that the row stays all numeric.
                if (plants[i].dpParms.HasThermalStorage)
                    outputFile.Write("1  ");
                else
                    outputFile.Write("0  ");
                outputFile.WriteLine();

                // Writes three utility code strings, one per line and unquoted, unlike the plant
                // name.
                outputFile.WriteLine(plants[i].dpCosts.UtilityCode[0]);
                outputFile.WriteLine(plants[i].dpCosts.UtilityCode[1]);
                outputFile.WriteLine(plants[i].dpCosts.UtilityCode[2]);

                // Writes the peak settings table as one line of 24 values for each of the 12
                // first-index and 3 second-index values. That gives 36 lines per plant, in this
                // nested order.
                for (int l = 0; l < 12; l++)
                {
                    for (int m = 0; m < 3; m++)
                    {
                        for (int j = 0; j < 24; j++)
                        {
                            outputFile.Write("{0}  ", plants[i].dpCosts.edd.PeakSetting[l, m, j]);
                        }
                        outputFile.WriteLine();
                    }
                }

                // Writes one connection row per connected system, each holding an id and the
                // multiplier of that system's slot. Simple mode numbers rows from a base id for
                // each plant; otherwise the id is the 1-based slot number.
                if (simplemode)
                {
                    // systeminc holds a base id for each plant and is indexed by the plant index
                    // i, so this branch handles only plants 0 and 1. Plant 0's base is 0. Plant
                    // 1's base is 1, or the subsystem count of system 0 when plant 0 is connected
                    // to a system 0 that has subsystems. Example: a system 0 with 4 subsystems
                    // connected to plant 0 gives plant 1 a base of 4, so its ids start at 5.
                    int[] systeminc = {0,1};
                    if (plants[0].PtoS.SystemConnect[0])   // if Main Loop, add subsystems to find plant ids 
                        if (systems[0].nsubsystems > 0)
                             systeminc[1] = systems[0].nsubsystems;   // makes 2nd element = number of rows to print (nsubsystems for Main Loop)

                    // Scans all 50 slots in order, so connection rows appear in slot order.
                    for (int j = 0; j < 50; j++)
                    {
                        if (plants[i].PtoS.SystemConnect[j]) // this plant's systems
                        {
                            if (systems[j].nsubsystems > 0) // this is not a individual system
                            {
                                // The loop bound, the connection test and the multiplier all use
                                // systems[j] and Multiplier[j]; every subsystem row of one
                                // connected system gets the same multiplier.
                                for (int k = 0; k < systems[j].nsubsystems; k++)  // note plant data does not use subsystems
                                {
                                    // For each connected system with subsystems, the ids run from
                                    // base+1 to base+nsubsystems, all with the same multiplier.
                                    outputFile.Write("{0}  ", systeminc[i] + k + 1);
                                    outputFile.Write("{0}", plants[i].dpParms.Multiplier[j]);
                                    outputFile.WriteLine();
                                }
                            }
                            else
                            {
                                // An individual connected system is written with id base+1; for
                                // plant 0 that is 1.
                                outputFile.Write("{0}  ", systeminc[i] + 1);
                                outputFile.Write("{0}", plants[i].dpParms.Multiplier[j]);
                                outputFile.WriteLine();
                            }
                        }
                    }
                }  // with subsystems
                else
                {
                    // The id is j+1, so slot 0 is written as 1, and the multiplier comes from the
                    // same slot.
                    for (int j = 0; j < 50; j++) // system plant ids match form file ordering since plant stuff only uses individual systems
                    {
                        if (plants[i].PtoS.SystemConnect[j]) // this plant's systems
                        {
                            outputFile.Write("{0}  ", j + 1);
                            outputFile.Write("{0}", plants[i].dpParms.Multiplier[j]);
                            outputFile.WriteLine();
                        }
                    }
                }
                // The thermal storage row writes Value[3] first, then Value[0] to Value[2], then
                // the priority; the file carries this order, not the array order.
                outputFile.Write("{0}  ", plants[i].dpThermalStorage.Value[3].ToString("f3"));
                outputFile.Write("{0}  ", plants[i].dpThermalStorage.Value[0].ToString("f3"));
                outputFile.Write("{0}  ", plants[i].dpThermalStorage.Value[1].ToString("f3"));
                outputFile.Write("{0}  ", plants[i].dpThermalStorage.Value[2].ToString("f3"));
                outputFile.Write("{0}  ", plants[i].dpThermalStorage.Priority);
                outputFile.WriteLine();

                // Writes one row for each of the first nChillers chillers. Drive and heat
                // rejection types are stored 0-based and written 1-based by adding one.
                for (int j = 0; j < plants[i].dpParms.nChillers; j++)
                {
                    outputFile.Write("{0}  ", plants[i].dpChillers.IndChiller[j].chillerType);
                    outputFile.Write("{0}  ", plants[i].dpChillers.IndChiller[j].Value[0].ToString("f4")); // EIR not used for all chiller types
                    outputFile.Write("{0}  ", plants[i].dpChillers.IndChiller[j].Value[1].ToString("f4"));
                    outputFile.Write("{0}  ", plants[i].dpChillers.IndChiller[j].chDrive.driveType + 1); // 0,3 driven in VB
                    outputFile.Write("{0}  ", plants[i].dpChillers.IndChiller[j].chHeatRej.heatrejType + 1);
                    outputFile.Write("{0}  ", plants[i].dpChillers.IndChiller[j].Value[2].ToString("f4")); // assume ok to still write out all minPLRs even if defaults

                    // Only chiller type 1 has KWTonValue[0] multiplied by 0.284345 before writing,
                    // so 0.6 becomes 0.170607; other types write the stored value. Neither branch
                    // gives a format string, so these values use default double formatting.
                    if (plants[i].dpChillers.IndChiller[j].chillerType == 1) // Screw
                        outputFile.Write("{0}  ", plants[i].dpChillers.IndChiller[j].chHeatRej.KWTonValue[0] * 0.284345); // kW/Ton to kW/kBtu/h
                    else
                        outputFile.Write("{0}  ", plants[i].dpChillers.IndChiller[j].chHeatRej.KWTonValue[0]); // kW/Ton
                    
                    outputFile.Write("{0}  ", plants[i].dpChillers.IndChiller[j].chDrive.DriveEff.ToString("f4"));
                    if (plants[i].dpChillers.IndChiller[j].HeatRecChiller)
                        outputFile.Write("1  ");
                    else
                        outputFile.Write("0  ");
                    outputFile.WriteLine();
                }
                // From here on, chiller values come from IndChiller[0] alone, whatever nChillers
                // is, so that element must exist even for a plant with no chillers.
                for (int k = 0; k < 12; k++) // monthly water chilled (water cooled)
                {
                    outputFile.Write("{0}  ", plants[i].dpChillers.IndChiller[0].WWSched.data[k].ToString("f1")); // assume first and only chiller in the plants 1 in practice
                }
                outputFile.WriteLine();
                outputFile.Write("{0}  ", plants[i].dpChillers.IndChiller[0].chHeatRej.Value[0].ToString("f1")); // assume first and only chiller in the plants
                outputFile.Write("{0}  ", plants[i].dpChillers.IndChiller[0].chHeatRej.Value[1].ToString("f1"));
                outputFile.Write("{0}  ", plants[i].dpChillers.IndChiller[0].chHeatRej.Value[2].ToString("f1"));
                outputFile.Write("{0}  ", plants[i].dpChillers.IndChiller[0].chHeatRej.Value[3].ToString("f1"));
                outputFile.WriteLine();
                // The DX part-load name gets its own line, but no line break follows dxplrinfo.
                // The first boiler row, or the boiler plant row when nBoilers is 0, therefore
                // continues on the same line.
                outputFile.WriteLine(plants[i].dpChillers.DXPLRatios.dxplrname);
                outputFile.Write("{0}  ", plants[i].dpChillers.DXPLRatios.dxplrinfo);

                for (int j = 0; j < plants[i].dpParms.nBoilers; j++)
                {
                    // Fuel type is stored 0-based and written 1-based; the four boiler values
                    // follow with four decimals.
                    outputFile.Write("{0}  ", plants[i].dpBoilers.IndBoiler[j].fuelType + 1); // changed from 0,1 values
                    outputFile.Write("{0}  ", plants[i].dpBoilers.IndBoiler[j].Value[0].ToString("f4"));
                    outputFile.Write("{0}  ", plants[i].dpBoilers.IndBoiler[j].Value[1].ToString("f4"));
                    outputFile.Write("{0}  ", plants[i].dpBoilers.IndBoiler[j].Value[2].ToString("f4"));
                    outputFile.Write("{0}  ", plants[i].dpBoilers.IndBoiler[j].Value[3].ToString("f4")); // VB didn't write this, don't know why
                    outputFile.WriteLine();
                }

                outputFile.Write("{0}  ", plants[i].dpBoilers.BoilerPlant.Value[0].ToString("f3"));
                outputFile.Write("{0}  ", plants[i].dpBoilers.BoilerPlant.Value[1].ToString("f3"));
                outputFile.WriteLine();

                // Scales ChillerPlant.Value[12] by the same 0.284345 factor used for type 1
                // chillers and writes it with six decimals.
                double tev = plants[i].dpChillers.ChillerPlant.Value[12]*0.284345;
                outputFile.Write("{0}  ", tev.ToString("f6"));
                outputFile.Write("{0}  ", plants[i].dpBoilers.BoilerPlant.Value[5].ToString("f3")); // elec output -- need it for electricity compone
                // tempelecoutput is a class field, not a local, so its value outlives this plant's
                // block. Heat rejection type 0 uses KWTonValue[3], types 1 and 3 use the sum of
                // KWTonValue[1] and [2], and type 2 uses KWTonValue[1]; the result is then scaled
                // by 0.284345. Example: type 1 with 0.05 and 0.03 gives 0.08 × 0.284345 =
                // 0.0227476, written as 0.022748.
                if (plants[i].dpChillers.IndChiller[0].chHeatRej.heatrejType == 0)
                    tempelecoutput = plants[i].dpChillers.IndChiller[0].chHeatRej.KWTonValue[3];
                if (plants[i].dpChillers.IndChiller[0].chHeatRej.heatrejType == 1)
                    tempelecoutput = plants[i].dpChillers.IndChiller[0].chHeatRej.KWTonValue[1]+plants[i].dpChillers.IndChiller[0].chHeatRej.KWTonValue[2];
                if (plants[i].dpChillers.IndChiller[0].chHeatRej.heatrejType == 2)
                    tempelecoutput = plants[i].dpChillers.IndChiller[0].chHeatRej.KWTonValue[1];
                if (plants[i].dpChillers.IndChiller[0].chHeatRej.heatrejType == 3)
                    tempelecoutput = plants[i].dpChillers.IndChiller[0].chHeatRej.KWTonValue[1]+plants[i].dpChillers.IndChiller[0].chHeatRej.KWTonValue[2];
                tempelecoutput=tempelecoutput*0.284345;
                outputFile.Write("{0}  ", tempelecoutput.ToString("f6"));
                outputFile.WriteLine();

                // Each of the four schedules takes two rows of 12 values, first-index 0 and then
                // 1. Chiller and boiler IsOn entries use their default string form; DomesticHW and
                // MiscElectric values use two decimals.
                for (int j = 0; j < 12; j++) // chiller
                {
                    outputFile.Write("{0}  ", plants[i].dpAllSchedules.Chiller.IsOn[0, j]);
                }
                outputFile.WriteLine();
                for (int j = 0; j < 12; j++)
                {
                    outputFile.Write("{0}  ", plants[i].dpAllSchedules.Chiller.IsOn[1, j]);
                }
                outputFile.WriteLine();

                for (int j = 0; j < 12; j++) // boiler
                {
                    outputFile.Write("{0}  ", plants[i].dpAllSchedules.Boiler.IsOn[0, j]);
                }
                outputFile.WriteLine();
                for (int j = 0; j < 12; j++)
                {
                    outputFile.Write("{0}  ", plants[i].dpAllSchedules.Boiler.IsOn[1, j]);
                }
                outputFile.WriteLine();

                for (int j = 0; j < 12; j++) // DomesticHW
                {
                    outputFile.Write("{0}  ", plants[i].dpAllSchedules.DomesticHW.Value[0, j].ToString("f2"));
                }
                outputFile.WriteLine();
                for (int j = 0; j < 12; j++)
                {
                    outputFile.Write("{0}  ", plants[i].dpAllSchedules.DomesticHW.Value[1, j].ToString("f2"));
                }
                outputFile.WriteLine();

                for (int j = 0; j < 12; j++) // MiscElectric
                {
                    outputFile.Write("{0}  ", plants[i].dpAllSchedules.MiscElectric.Value[0, j].ToString("f2"));
                }
                outputFile.WriteLine();
                for (int j = 0; j < 12; j++)
                {
                    outputFile.Write("{0}  ", plants[i].dpAllSchedules.MiscElectric.Value[1, j].ToString("f2"));
                }
                outputFile.WriteLine();
                
                // Writes ChillerPlant.Value[0] to [11] as four rows of three values with five
                // decimals; Value[12] already went out scaled in the row above.
                outputFile.Write("{0}  ", plants[i].dpChillers.ChillerPlant.Value[0].ToString("f5")); // basic 3 chilledwater values
                outputFile.Write("{0}  ", plants[i].dpChillers.ChillerPlant.Value[1].ToString("f5"));
                outputFile.Write("{0}  ", plants[i].dpChillers.ChillerPlant.Value[2].ToString("f5"));
                outputFile.WriteLine();
                outputFile.Write("{0}  ", plants[i].dpChillers.ChillerPlant.Value[3].ToString("f5")); // basic 3 condenser water values
                outputFile.Write("{0}  ", plants[i].dpChillers.ChillerPlant.Value[4].ToString("f5"));
                outputFile.Write("{0}  ", plants[i].dpChillers.ChillerPlant.Value[5].ToString("f5"));
                outputFile.WriteLine();
                outputFile.Write("{0}  ", plants[i].dpChillers.ChillerPlant.Value[6].ToString("f5")); // CHW-CDW no pumps: basic 3 hot water values
                outputFile.Write("{0}  ", plants[i].dpChillers.ChillerPlant.Value[7].ToString("f5"));
                outputFile.Write("{0}  ", plants[i].dpChillers.ChillerPlant.Value[8].ToString("f5"));
                outputFile.WriteLine();
                outputFile.Write("{0}  ", plants[i].dpChillers.ChillerPlant.Value[9].ToString("f5")); // CHW-CDW W/HP: basic 3 hot water values
                outputFile.Write("{0}  ", plants[i].dpChillers.ChillerPlant.Value[10].ToString("f5"));
                outputFile.Write("{0}  ", plants[i].dpChillers.ChillerPlant.Value[11].ToString("f5"));
                outputFile.WriteLine();
                // Writes chpumppwr entries 0 to 2 on one row with three decimals.
                outputFile.Write("{0}  ", plants[i].dpChillers.ChillerPlant.chpumppwr[0].ToString("f3")); // pump kW/flow for summer, mild, winter
                outputFile.Write("{0}  ", plants[i].dpChillers.ChillerPlant.chpumppwr[1].ToString("f3"));
                outputFile.Write("{0}  ", plants[i].dpChillers.ChillerPlant.chpumppwr[2].ToString("f3"));
                outputFile.WriteLine();
                // The plant block ends with BoilerPlant.Value[2] to [4]. Value[0], [1] and [5]
                // were written earlier, so each BoilerPlant index from 0 to 5 appears exactly once
                // per plant.
                outputFile.Write("{0}  ", plants[i].dpBoilers.BoilerPlant.Value[2].ToString("f5")); // basic 3 hot water values
                outputFile.Write("{0}  ", plants[i].dpBoilers.BoilerPlant.Value[3].ToString("f5"));
                outputFile.Write("{0}  ", plants[i].dpBoilers.BoilerPlant.Value[4].ToString("f5"));
                outputFile.WriteLine();
            }
        }
    }
}
}
