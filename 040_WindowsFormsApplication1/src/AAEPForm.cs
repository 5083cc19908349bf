/*
 * Reads a building-simulation CSV output file into hourly weather and per-zone arrays, and handles
 * the form's site-selection and building buttons. readincsv scans the first line as a header to
 * find the column of every wanted quantity. It then converts each later row, from the first one
 * dated 01/01 onward, into Fahrenheit, Btu and Btu/h values in an iocsvclass, folding
 * refrigerated-case energies into the zone totals. The two click handlers change state shared
 * across the partial form: weatherinput, sbc's climate zone and building data, bld's systems and
 * size fields, and the madechanges flag. The building handler applies new defaults through
 * newbuildingdefaults only when a new generation is confirmed.
 */
using System;
using System.Windows.Forms;
using System.IO;
using ZedGraph;
using Microsoft.Office.Interop.Word;
using Microsoft.Office.Interop;
using EnergyPlusLibrary;

namespace WindowsFormsApplication1
{
    public partial class AAEPForm : System.Windows.Forms.Form
    {
        //note: this is a method within the AAEPform class
        //cheeseparing method: reads in excessinfo a large variable space,
        //but reduces size of array being passed in 
        iocsvclass readincsv(string infile)
        {
            //for each outputted element in the E+ simulation, find
            //the column corresponding to it
            writeoutinfoforspecial(infile);

            //initialize some areas for reading in csv
            bool startmonth = false;
            int starthour = 0;
            // ioc receives every converted value and is the method's result, returned once the
            // reader reaches end of file.
            iocsvclass ioc = new iocsvclass();

            //read in csv stuff
            using (StreamReader outputreader = new StreamReader(infile))
            {
                //initializing a bunch of control variables here
                int[] environcontrol = new int[3];
                // environcontrol holds the header column of outdoor dry bulb, wet bulb and
                // humidity ratio in slots 0, 1 and 2; -1 marks a column not yet found.
                for (int j = 0; j < 3; j++)
                {
                    environcontrol[j] = -1;
                }
                int[,] zonecontrol;
                // zonecontrol maps a zone index (room for 100) and a quantity slot to a header
                // column, with -1 meaning the quantity was not found; the header scan fills slots
                // 0 to 19.
                zonecontrol = new int[100, 23];
                for (int j = 0; j < 100; j++)
                {
                    for (int k = 0; k < 23; k++)
                    {
                        zonecontrol[j, k] = -1;
                    }
                }

                // hour counts lines read, starting with the header at 0, and advances on every
                // line including blank ones, so a blank line inside the data still moves later
                // rows up one index.
                int hour = 0;

                // zonecrhelist keeps, for each zone and each of 15 refrigeration categories, up to
                // 10 header columns, because several cases or racks can belong to one zone;
                // unfilled entries stay -1.
                int[,,] zonecrhelist = new int[100,15,10];
                for (int i = 0; i < 100; i++)
                {
                    for (int j = 0; j < 15; j++)
                    {
                        for (int k = 0; k < 10; k++)
                        {
                            zonecrhelist[i, j, k] = -1;
                        }
                    }
                }
                int[,] crhelimit;
                // crhelimit starts at 0 for every entry and counts the columns stored per zone and
                // category; it is both the next free slot in zonecrhelist and the bound of the
                // summing loop. An eleventh match in one category writes slot 10 and throws
                // IndexOutOfRangeException.
                crhelimit = new int[100, 15];
                double[,,] crhevalues;
                // crhevalues sums converted refrigeration energies per zone, category and hour
                // over 8760 slots, one non-leap year of hours; it starts at zero, so hour -
                // starthour must stay below 8760.
                crhevalues = new double[100,15,8760];

                string inline;
                //read lines
                while ((inline = outputreader.ReadLine()) != null)
                {
                    //find control numbers and extract information
                    if (inline != "")
                    {
                        // Empty fields are kept, so a blank cell does not shift any later column
                        // index and the indices found in the header stay valid.
                        string[] inlinev = inline.Split(new string[] { "," }, StringSplitOptions.None);

                        if (hour == 0)
                        {
                            for (int j = 0; j < inlinev.Length; j++)
                            {
                                //climate conditions
                                if (inlinev[j].Contains("Outdoor Dry Bulb"))
                                {
                                    // Outdoor columns are stored by position only, with no zone
                                    // match.
                                    environcontrol[0] = j;
                                }
                                else if (inlinev[j].Contains("Outdoor Wet Bulb"))
                                {
                                    environcontrol[1] = j;
                                }
                                else if (inlinev[j].Contains("Outdoor Humidity Ratio"))
                                {
                                    environcontrol[2] = j;
                                }
                                else if (inlinev[j].Contains("Zone/Sys Air Temperature at Thermostat"))
                                {
                                    // For zone quantities the text before the first colon is
                                    // compared with each zone name, ignoring case in the current
                                    // culture, and an exact match stores column j in that zone's
                                    // slot. Example: header "OFFICE 1:Zone/Sys Air Temperature at
                                    // Thermostat" with zone name "Office 1" sets zonecontrol[i,0]
                                    // to j.
                                    for (int i = 0; i < sbc.sbc.nzones; i++)
                                    {
                                        // Splitting on ":" with RemoveEmptyEntries makes the first
                                        // non-empty piece the key; a header with no colon yields
                                        // its whole text as the key.
                                        string[] headerParts = inlinev[j].Split(new string[] { ":" }, StringSplitOptions.RemoveEmptyEntries);
                                        headerParts[0].Trim();
                                        if (string.Equals(sbc.sbc.zonenames[i], headerParts[0], StringComparison.CurrentCultureIgnoreCase))
                                        {
                                            // Slot 0 is zone temperature; it and slot 1 are read
                                            // in data rows without a -1 check, so the header must
                                            // supply both for every zone.
                                            zonecontrol[i, 0] = j;
                                        }
                                    }
                                }
                                else if (inlinev[j].Contains("Zone Mean Air Humidity Ratio"))
                                {
                                    for (int i = 0; i < sbc.sbc.nzones; i++)
                                    {
                                        string[] headerParts = inlinev[j].Split(new string[] { ":" }, StringSplitOptions.RemoveEmptyEntries);
                                        headerParts[0].Trim();
                                        if (string.Equals(sbc.sbc.zonenames[i], headerParts[0], StringComparison.CurrentCultureIgnoreCase))
                                        {
                                            // Slot 1 is the humidity ratio, kept later to six
                                            // decimals.
                                            zonecontrol[i, 1] = j;
                                        }
                                    }
                                }
                                else if (inlinev[j].Contains("Zone Air Relative Humidity"))
                                {
                                    for (int i = 0; i < sbc.sbc.nzones; i++)
                                    {
                                        string[] headerParts = inlinev[j].Split(new string[] { ":" }, StringSplitOptions.RemoveEmptyEntries);
                                        headerParts[0].Trim();
                                        if (string.Equals(sbc.sbc.zonenames[i], headerParts[0], StringComparison.CurrentCultureIgnoreCase))
                                        {
                                            zonecontrol[i, 2] = j;
                                        }
                                    }
                                }
                                else if (inlinev[j].Contains("Zone Total Internal Latent Gain"))
                                {
                                    for (int i = 0; i < sbc.sbc.nzones; i++)
                                    {
                                        string[] headerParts = inlinev[j].Split(new string[] { ":" }, StringSplitOptions.RemoveEmptyEntries);
                                        headerParts[0].Trim();
                                        if (string.Equals(sbc.sbc.zonenames[i], headerParts[0], StringComparison.CurrentCultureIgnoreCase))
                                        {
                                            // Slots 3 to 12 are converted from joules to Btu in
                                            // data rows; slot 3 also receives the case latent zone
                                            // credit.
                                            zonecontrol[i, 3] = j;
                                        }
                                    }
                                }
                                else if (inlinev[j].Contains("Zone Lights Electric Consumption"))
                                {
                                    for (int i = 0; i < sbc.sbc.nzones; i++)
                                    {
                                        string[] headerParts = inlinev[j].Split(new string[] { ":" }, StringSplitOptions.RemoveEmptyEntries);
                                        headerParts[0].Trim();
                                        if (string.Equals(sbc.sbc.zonenames[i], headerParts[0], StringComparison.CurrentCultureIgnoreCase))
                                        {
                                            zonecontrol[i, 4] = j;
                                        }
                                    }
                                }
                                else if (inlinev[j].Contains("Zone Electric Equipment Electric Consumption"))
                                {
                                    for (int i = 0; i < sbc.sbc.nzones; i++)
                                    {
                                        string[] headerParts = inlinev[j].Split(new string[] { ":" }, StringSplitOptions.RemoveEmptyEntries);
                                        headerParts[0].Trim();
                                        if (string.Equals(sbc.sbc.zonenames[i], headerParts[0], StringComparison.CurrentCultureIgnoreCase))
                                        {
                                            // Slot 6 later also receives the summed
                                            // refrigerated-case electric use.
                                            zonecontrol[i, 5] = j;
                                        }
                                    }
                                }
                                else if (inlinev[j].Contains("Zone Gas Equipment Gas Consumption"))
                                {
                                    for (int i = 0; i < sbc.sbc.nzones; i++)
                                    {
                                        string[] headerParts = inlinev[j].Split(new string[] { ":" }, StringSplitOptions.RemoveEmptyEntries);
                                        headerParts[0].Trim();
                                        if (string.Equals(sbc.sbc.zonenames[i], headerParts[0], StringComparison.CurrentCultureIgnoreCase))
                                        {
                                            zonecontrol[i, 6] = j;
                                        }
                                    }
                                }
                                else if (inlinev[j].Contains("Zone Hot Water Equipment District Heating Consumption"))
                                {
                                    for (int i = 0; i < sbc.sbc.nzones; i++)
                                    {
                                        string[] headerParts = inlinev[j].Split(new string[] { ":" }, StringSplitOptions.RemoveEmptyEntries);
                                        headerParts[0].Trim();
                                        if (string.Equals(sbc.sbc.zonenames[i], headerParts[0], StringComparison.CurrentCultureIgnoreCase))
                                        {
                                            // Slots 7, 8 and 9 are added together into slot 20 in
                                            // data rows.
                                            zonecontrol[i, 7] = j;
                                        }
                                    }
                                }
                                else if (inlinev[j].Contains("Zone Steam Equipment District Heating Consumption"))
                                {
                                    for (int i = 0; i < sbc.sbc.nzones; i++)
                                    {
                                        string[] headerParts = inlinev[j].Split(new string[] { ":" }, StringSplitOptions.RemoveEmptyEntries);
                                        headerParts[0].Trim();
                                        if (string.Equals(sbc.sbc.zonenames[i], headerParts[0], StringComparison.CurrentCultureIgnoreCase))
                                        {
                                            // Slot 8 later also receives the net case heat, after
                                            // slot 20 has been computed.
                                            zonecontrol[i, 8] = j;
                                        }
                                    }
                                }
                                else if (inlinev[j].Contains("Zone Baseboard Heat Electric Consumption"))
                                {
                                    for (int i = 0; i < sbc.sbc.nzones; i++)
                                    {
                                        string[] headerParts = inlinev[j].Split(new string[] { ":" }, StringSplitOptions.RemoveEmptyEntries);
                                        headerParts[0].Trim();
                                        if (string.Equals(sbc.sbc.zonenames[i], headerParts[0], StringComparison.CurrentCultureIgnoreCase))
                                        {
                                            zonecontrol[i, 9] = j;
                                        }
                                    }
                                }
                                else if (inlinev[j].Contains("Zone Infiltration Latent Heat Gain"))
                                {
                                    for (int i = 0; i < sbc.sbc.nzones; i++)
                                    {
                                        string[] headerParts = inlinev[j].Split(new string[] { ":" }, StringSplitOptions.RemoveEmptyEntries);
                                        headerParts[0].Trim();
                                        if (string.Equals(sbc.sbc.zonenames[i], headerParts[0], StringComparison.CurrentCultureIgnoreCase))
                                        {
                                            // Slots 10 and 11 give slot 21 in data rows as gain
                                            // minus loss.
                                            zonecontrol[i, 10] = j;
                                        }
                                    }
                                }
                                else if (inlinev[j].Contains("Zone Infiltration Latent Heat Loss"))
                                {
                                    for (int i = 0; i < sbc.sbc.nzones; i++)
                                    {
                                        string[] headerParts = inlinev[j].Split(new string[] { ":" }, StringSplitOptions.RemoveEmptyEntries);
                                        headerParts[0].Trim();
                                        if (string.Equals(sbc.sbc.zonenames[i], headerParts[0], StringComparison.CurrentCultureIgnoreCase))
                                        {
                                            zonecontrol[i, 11] = j;
                                        }
                                    }
                                }
                                else if (inlinev[j].Contains("Zone Lights Return Air Heat Gain"))
                                {
                                    for (int i = 0; i < sbc.sbc.nzones; i++)
                                    {
                                        string[] headerParts = inlinev[j].Split(new string[] { ":" }, StringSplitOptions.RemoveEmptyEntries);
                                        headerParts[0].Trim();
                                        if (string.Equals(sbc.sbc.zonenames[i], headerParts[0], StringComparison.CurrentCultureIgnoreCase))
                                        {
                                            zonecontrol[i, 12] = j;
                                        }
                                    }
                                }
                                else if (inlinev[j].Contains("Zone Infiltration Air Change Rate"))
                                {
                                    for (int i = 0; i < sbc.sbc.nzones; i++)
                                    {
                                        string[] headerParts = inlinev[j].Split(new string[] { ":" }, StringSplitOptions.RemoveEmptyEntries);
                                        headerParts[0].Trim();
                                        if (string.Equals(sbc.sbc.zonenames[i], headerParts[0], StringComparison.CurrentCultureIgnoreCase))
                                        {
                                            // Slot 13 is not converted like its neighbours; in
                                            // data rows it is scaled by the zone volume.
                                            zonecontrol[i, 13] = j;
                                        }
                                    }
                                }

                                else if (inlinev[j].Contains("Zone Air Balance Internal Convective Gains Rate"))
                                {
                                    for (int i = 0; i < sbc.sbc.nzones; i++)
                                    {
                                        string[] headerParts = inlinev[j].Split(new string[] { ":" }, StringSplitOptions.RemoveEmptyEntries);
                                        headerParts[0].Trim();
                                        if (string.Equals(sbc.sbc.zonenames[i], headerParts[0], StringComparison.CurrentCultureIgnoreCase))
                                        {
                                            // Slots 14 to 19 are converted from watts to Btu/h,
                                            // and slot 22 is built from 19, 14, 15, 16 and 17.
                                            zonecontrol[i, 14] = j;
                                        }
                                    }
                                }

                                else if (inlinev[j].Contains("Zone Air Balance Surface Convection Rate"))
                                {
                                    for (int i = 0; i < sbc.sbc.nzones; i++)
                                    {
                                        string[] headerParts = inlinev[j].Split(new string[] { ":" }, StringSplitOptions.RemoveEmptyEntries);
                                        headerParts[0].Trim();
                                        if (string.Equals(sbc.sbc.zonenames[i], headerParts[0], StringComparison.CurrentCultureIgnoreCase))
                                        {
                                            zonecontrol[i, 15] = j;
                                        }
                                    }
                                }

                                else if (inlinev[j].Contains("Zone Air Balance Interzone Air Transfer Rate"))
                                {
                                    for (int i = 0; i < sbc.sbc.nzones; i++)
                                    {
                                        string[] headerParts = inlinev[j].Split(new string[] { ":" }, StringSplitOptions.RemoveEmptyEntries);
                                        headerParts[0].Trim();
                                        if (string.Equals(sbc.sbc.zonenames[i], headerParts[0], StringComparison.CurrentCultureIgnoreCase))
                                        {
                                            zonecontrol[i, 16] = j;
                                        }
                                    }
                                }

                                else if (inlinev[j].Contains("Zone Air Balance Outdoor Air Transfer Rate"))
                                {
                                    for (int i = 0; i < sbc.sbc.nzones; i++)
                                    {
                                        string[] headerParts = inlinev[j].Split(new string[] { ":" }, StringSplitOptions.RemoveEmptyEntries);
                                        headerParts[0].Trim();
                                        if (string.Equals(sbc.sbc.zonenames[i], headerParts[0], StringComparison.CurrentCultureIgnoreCase))
                                        {
                                            zonecontrol[i, 17] = j;
                                        }
                                    }
                                }
                                else if (inlinev[j].Contains("Zone Air Balance System Air Transfer Rate"))
                                {
                                    for (int i = 0; i < sbc.sbc.nzones; i++)
                                    {
                                        string[] headerParts = inlinev[j].Split(new string[] { ":" }, StringSplitOptions.RemoveEmptyEntries);
                                        headerParts[0].Trim();
                                        if (string.Equals(sbc.sbc.zonenames[i], headerParts[0], StringComparison.CurrentCultureIgnoreCase))
                                        {
                                            zonecontrol[i, 18] = j;
                                        }
                                    }
                                }
                                else if (inlinev[j].Contains("Zone Air Balance Air Energy Storage Rate"))
                                {
                                    for (int i = 0; i < sbc.sbc.nzones; i++)
                                    {
                                        string[] headerParts = inlinev[j].Split(new string[] { ":" }, StringSplitOptions.RemoveEmptyEntries);
                                        headerParts[0].Trim();
                                        if (string.Equals(sbc.sbc.zonenames[i], headerParts[0], StringComparison.CurrentCultureIgnoreCase))
                                        {
                                            zonecontrol[i, 19] = j;
                                        }
                                    }
                                }
    
                               //get the energy from the refrigerated cases if they exist
                               else if (inlinev[j].Contains("Refrigerated Case Latent Zone Credit Energy"))
                               {
                                   // Refrigeration columns are matched differently: the zone name
                                   // is upper-cased and searched for anywhere in the text before
                                   // the first colon with a case-sensitive Contains. A key such as
                                   // "CASE IN OFFICE 1" therefore matches zone "Office 1", and a
                                   // key naming "OFFICE 10" matches both "Office 1" and "Office
                                   // 10".
                                   for(int i=0;i<sbc.sbc.nzones;i++)
                                   {
                                        string[] reftemp = inlinev[j].Split(new string[] { ":" }, StringSplitOptions.RemoveEmptyEntries);
                                        reftemp[0].Trim();
                                        if(reftemp[0].Contains(sbc.sbc.zonenames[i].ToUpper()))
                                        {
                                            // Column j is appended at the zone's next free
                                            // position for category 0, latent zone credit, and the
                                            // count is advanced; categories 1 to 12 below use the
                                            // same append pattern.
                                            zonecrhelist[i, 0, crhelimit[i, 0]]=j;
                                            crhelimit[i, 0]++;
                                        }
 

                                   }
                               }

                               else if (inlinev[j].Contains("Refrigerated Case Sensible Cooling HVAC RA Credit Energy"))
                               {
                                   // Category 1, sensible cooling return-air credit, is subtracted
                                   // from the zone heat figure in data rows.
                                   for (int i = 0; i < sbc.sbc.nzones; i++)
                                   {
                                       string[] reftemp = inlinev[j].Split(new string[] { ":" }, StringSplitOptions.RemoveEmptyEntries);
                                       reftemp[0].Trim();
                                       if (reftemp[0].Contains(sbc.sbc.zonenames[i].ToUpper()))
                                       {
                                           zonecrhelist[i, 1, crhelimit[i, 1]] = j;
                                           crhelimit[i, 1]++;
                                       }


                                   }
                               }

                               else if (inlinev[j].Contains("Refrigerated Case Sensible Heating HVAC RA Credit Energy"))
                               {
                                   // Category 2, sensible heating return-air credit, is added to
                                   // the zone heat figure in data rows.
                                   for (int i = 0; i < sbc.sbc.nzones; i++)
                                   {
                                       string[] reftemp = inlinev[j].Split(new string[] { ":" }, StringSplitOptions.RemoveEmptyEntries);
                                       reftemp[0].Trim();
                                       if (reftemp[0].Contains(sbc.sbc.zonenames[i].ToUpper()))
                                       {
                                           zonecrhelist[i, 2, crhelimit[i, 2]] = j;
                                           crhelimit[i, 2]++;
                                       }


                                   }
                               }

                               else if (inlinev[j].Contains("Refrigerated Case Latent HVAC RA Credit Energy"))
                               {
                                   // Category 3, latent return-air credit, is copied to slot 23
                                   // rather than added to a zone slot.
                                   for (int i = 0; i < sbc.sbc.nzones; i++)
                                   {
                                       string[] reftemp = inlinev[j].Split(new string[] { ":" }, StringSplitOptions.RemoveEmptyEntries);
                                       reftemp[0].Trim();
                                       if (reftemp[0].Contains(sbc.sbc.zonenames[i].ToUpper()))
                                       {
                                           zonecrhelist[i, 3, crhelimit[i, 3]] = j;
                                           crhelimit[i, 3]++;
                                       }


                                   }
                               }

                               else if (inlinev[j].Contains("Refrigerated Case Evaporator Fan Electric Consumption"))
                               {
                                   // Categories 4 to 11, case fan, lighting, anti-sweat, defrost
                                   // and the three compressor rack consumptions, are summed into
                                   // zone slot 6 as case electric use.
                                   for (int i = 0; i < sbc.sbc.nzones; i++)
                                   {
                                       string[] reftemp = inlinev[j].Split(new string[] { ":" }, StringSplitOptions.RemoveEmptyEntries);
                                       reftemp[0].Trim();
                                       if (reftemp[0].Contains(sbc.sbc.zonenames[i].ToUpper()))
                                       {
                                           zonecrhelist[i, 4, crhelimit[i, 4]] = j;
                                           crhelimit[i, 4]++;
                                       }


                                   }
                               }

                               else if (inlinev[j].Contains("Refrigerated Case Lighting Electric Consumption"))
                               {
                                   for (int i = 0; i < sbc.sbc.nzones; i++)
                                   {
                                       string[] reftemp = inlinev[j].Split(new string[] { ":" }, StringSplitOptions.RemoveEmptyEntries);
                                       reftemp[0].Trim();
                                       if (reftemp[0].Contains(sbc.sbc.zonenames[i].ToUpper()))
                                       {
                                           zonecrhelist[i, 5, crhelimit[i, 5]] = j;
                                           crhelimit[i, 5]++;
                                       }


                                   }
                               }

                               else if (inlinev[j].Contains("Refrigerated Case Anti-Sweat Electric Consumption"))
                               {
                                   for (int i = 0; i < sbc.sbc.nzones; i++)
                                   {
                                       string[] reftemp = inlinev[j].Split(new string[] { ":" }, StringSplitOptions.RemoveEmptyEntries);
                                       reftemp[0].Trim();
                                       if (reftemp[0].Contains(sbc.sbc.zonenames[i].ToUpper()))
                                       {
                                           zonecrhelist[i, 6, crhelimit[i, 6]] = j;
                                           crhelimit[i, 6]++;
                                       }


                                   }
                               }

                               else if (inlinev[j].Contains("Refrigerated Case Defrost Electric Consumption"))
                               {
                                   for (int i = 0; i < sbc.sbc.nzones; i++)
                                   {
                                       string[] reftemp = inlinev[j].Split(new string[] { ":" }, StringSplitOptions.RemoveEmptyEntries);
                                       reftemp[0].Trim();
                                       if (reftemp[0].Contains(sbc.sbc.zonenames[i].ToUpper()))
                                       {
                                           zonecrhelist[i, 7, crhelimit[i, 7]] = j;
                                           crhelimit[i, 7]++;
                                       }


                                   }
                               }

                               else if (inlinev[j].Contains("Refrigeration Compressor Rack Electric Consumption"))
                               {
                                   // Category 8 does not collide with the condenser fan label
                                   // below, because "Rack Electric" is not a substring of "Rack
                                   // Condenser Fan Electric".
                                   for (int i = 0; i < sbc.sbc.nzones; i++)
                                   {
                                       string[] reftemp = inlinev[j].Split(new string[] { ":" }, StringSplitOptions.RemoveEmptyEntries);
                                       reftemp[0].Trim();
                                       if (reftemp[0].Contains(sbc.sbc.zonenames[i].ToUpper()))
                                       {
                                           zonecrhelist[i, 8, crhelimit[i, 8]] = j;
                                           crhelimit[i, 8]++;
                                       }


                                   }
                               }

                               else if (inlinev[j].Contains("Refrigeration Compressor Rack Condenser Fan Electric Consumption"))
                               {
                                   for (int i = 0; i < sbc.sbc.nzones; i++)
                                   {
                                       string[] reftemp = inlinev[j].Split(new string[] { ":" }, StringSplitOptions.RemoveEmptyEntries);
                                       reftemp[0].Trim();
                                       if (reftemp[0].Contains(sbc.sbc.zonenames[i].ToUpper()))
                                       {
                                           zonecrhelist[i, 9, crhelimit[i, 9]] = j;
                                           crhelimit[i, 9]++;
                                       }


                                   }
                               }

                               else if (inlinev[j].Contains("Refrigeration Compressor Rack Evap Condenser Pump Elec Consumption"))
                               {
                                   for (int i = 0; i < sbc.sbc.nzones; i++)
                                   {
                                       string[] reftemp = inlinev[j].Split(new string[] { ":" }, StringSplitOptions.RemoveEmptyEntries);
                                       reftemp[0].Trim();
                                       if (reftemp[0].Contains(sbc.sbc.zonenames[i].ToUpper()))
                                       {
                                           zonecrhelist[i, 10, crhelimit[i, 10]] = j;
                                           crhelimit[i, 10]++;
                                       }


                                   }
                               }

                               else if (inlinev[j].Contains("Refrigeration Compressor Rack Evap Cond Basin Heater Elec Consumption"))
                               {
                                   for (int i = 0; i < sbc.sbc.nzones; i++)
                                   {
                                       string[] reftemp = inlinev[j].Split(new string[] { ":" }, StringSplitOptions.RemoveEmptyEntries);
                                       reftemp[0].Trim();
                                       if (reftemp[0].Contains(sbc.sbc.zonenames[i].ToUpper()))
                                       {
                                           zonecrhelist[i, 11, crhelimit[i, 11]] = j;
                                           crhelimit[i, 11]++;
                                       }


                                   }
                               }

                               else if (inlinev[j].Contains("Rack Sensible Heating Energy To HVAC Return Air"))
                               {
                                   // Category 12, rack heat to return air, is added to the zone
                                   // heat figure with category 2.
                                   for (int i = 0; i < sbc.sbc.nzones; i++)
                                   {
                                       string[] reftemp = inlinev[j].Split(new string[] { ":" }, StringSplitOptions.RemoveEmptyEntries);
                                       reftemp[0].Trim();
                                       if (reftemp[0].Contains(sbc.sbc.zonenames[i].ToUpper()))
                                       {
                                           zonecrhelist[i, 12, crhelimit[i, 12]] = j;
                                           crhelimit[i, 12]++;
                                       }


                                   }
                               }

                            }
                        }
                        else
                        {
                            //find starthour
                            if (!startmonth && inlinev[0].Contains("01/01"))
                            {
                                // The first row whose first field contains 01/01 fixes starthour;
                                // later rows are stored whether or not they contain that text, and
                                // earlier data rows are skipped.
                                startmonth = true;
                                starthour = hour;
                            }

                            // Before the start row is found nothing is written to ioc or
                            // crhevalues.
                            if (startmonth)
                            {
                                for (int i = 0; i < 2; i++)
                                {
                                    // Dry bulb and wet bulb are converted from Celsius to
                                    // Fahrenheit and rounded to 0.1; 20.0 °C gives 68.0. All three
                                    // outdoor columns must have been found in the header.
                                    ioc.environmentdata[i, hour - starthour] = Math.Round(dd.doubleoutput(inlinev[environcontrol[i]]) * 1.8 + 32, 1);
                                }
                                // The humidity ratio is stored without conversion, rounded to four
                                // decimals.
                                ioc.environmentdata[2, hour - starthour] = Math.Round(dd.doubleoutput(inlinev[environcontrol[2]]), 4);

                                for (int i = 0; i < sbc.sbc.nzones; i++)
                                {
                                    // Zone temperature is converted the same way as outdoor
                                    // temperature; 22.5 °C gives 72.5.
                                    ioc.zonedatas[i, 0, hour - starthour] = Math.Round(dd.doubleoutput(inlinev[zonecontrol[i, 0]]) * 1.8 + 32, 1); //temp
                                    ioc.zonedatas[i, 1, hour - starthour] = Math.Round(dd.doubleoutput(inlinev[zonecontrol[i, 1]]), 6); //humratio

                                    for (int j = 3; j < 13; j++)
                                    {
                                        if (zonecontrol[i, j] != -1)
                                        {
                                            // Joules to Btu: 3,600,000 J × 0.0009478 = 3412.08,
                                            // stored as 3412.1. A quantity absent from the header
                                            // gives 0, so later sums are unaffected.
                                            ioc.zonedatas[i, j, hour - starthour] = Math.Round(dd.doubleoutput(inlinev[zonecontrol[i, j]]) * 0.0009478, 1);
                                        }
                                        else
                                        {
                                            ioc.zonedatas[i, j, hour - starthour] = 0;
                                        }
                                    }

                                    if (zonecontrol[i, 13] != -1)
                                    {
                                        // The air change rate is multiplied by zone volume and the
                                        // fixed factor, then rounded to a whole number with
                                        // banker's rounding. Example: 0.5 × 100 × 0.5885783 =
                                        // 29.43, stored as 29.
                                        ioc.zonedatas[i, 13, hour - starthour] = Math.Round(dd.doubleoutput(inlinev[zonecontrol[i, 13]]) * sbc.sbc.zonevolumes[i] * .5885783333333333);
                                    }
                                    else
                                    {
                                        ioc.zonedatas[i, 13, hour - starthour] = 0;
                                    }

                                    for (int j = 14; j < 20; j++)
                                    {
                                        if (zonecontrol[i, j] != -1)
                                        {
                                            // Watts to Btu/h: 1000 W × 3.412 gives 3412.0.
                                            ioc.zonedatas[i, j, hour - starthour] = Math.Round(dd.doubleoutput(inlinev[zonecontrol[i, j]]) * 3.412, 1);
                                        }
                                        else
                                        {
                                            ioc.zonedatas[i, j, hour - starthour] = 0;
                                        }
                                    }

                                    // Slot 20 adds slots 7, 8 and 9 before case heat is added to
                                    // slot 8 below, so it excludes refrigeration heat; moving the
                                    // case step above this line would change slot 20.
                                    ioc.zonedatas[i, 20, hour - starthour] = ioc.zonedatas[i, 7, hour - starthour] + ioc.zonedatas[i, 8, hour - starthour] + ioc.zonedatas[i, 9, hour - starthour];

                                    //account for case refrigeration energy
                                    for (int jj = 0; jj < 15; jj++)
                                    {
                                        // Only the crhelimit entries stored for this zone and
                                        // category are visited, so categories with no matched
                                        // columns, including 13 and 14, add nothing.
                                        for (int j = 0; j < crhelimit[i, jj]; j++)
                                        {
                                            if (zonecrhelist[i, jj, j] != -1)
                                            {
                                                // Each case column is converted to Btu and rounded
                                                // to 0.1 before it is added, so the hour total is a
                                                // sum of rounded terms; 1,000,000 J and 2,000,000 J
                                                // give 947.8 + 1895.6 = 2843.4.
                                                crhevalues[i, jj, hour - starthour] += Math.Round(dd.doubleoutput(inlinev[zonecrhelist[i, jj, j]]) * 0.0009478, 1);
                                            }
                                        }
                                    }
                                    // Case latent zone credit (category 0) is added to the zone's
                                    // latent gain in slot 3.
                                    ioc.zonedatas[i, 3, hour - starthour] += crhevalues[i, 0, hour - starthour]; //refrigeration case cooling credit
                                    // Net case heat is the heating credit minus the cooling credit
                                    // plus rack heat to return air; 50 − 30 + 10 = 30 Btu is added
                                    // to slot 8.
                                    double caseHeatToZone = crhevalues[i, 2, hour - starthour] - crhevalues[i, 1, hour - starthour] + crhevalues[i, 12, hour - starthour];
                                    ioc.zonedatas[i, 8, hour - starthour] += caseHeatToZone; //refrigeration case heating credit + heat rejected to zone
                                    double caseElectricUse = 0;
                                    // Categories 4 to 11 are summed; for example fans 5, lights 3
                                    // and defrost 2 with the rest 0 give 10 Btu added to slot 6.
                                    for (int ii = 4; ii < 12; ii++)
                                    {
                                        caseElectricUse += crhevalues[i, ii, hour - starthour];
                                    }
                                    ioc.zonedatas[i, 6, hour - starthour] += caseElectricUse; //refrigeration case electric consumption
                                    //refrigerated cases do not account for sensible heating hvac, latent hvac, compressor rack condenser fan, condenser water pump , or basin heater - RESIDS FOR AS-BUILT

                                    ioc.zonedatas[i, 21, hour - starthour] = ioc.zonedatas[i, 10, hour - starthour] - ioc.zonedatas[i, 11, hour - starthour];
                                    // Slot 22 is the air energy storage rate (19) minus internal
                                    // convective gains (14), surface convection (15), interzone
                                    // transfer (16) and outdoor air transfer (17); 500 − 100 − 200
                                    // − 50 − 30 = 120. Like slot 21 above, it uses slots already
                                    // converted in this row, so it must come after them.
                                    ioc.zonedatas[i, 22, hour - starthour] = ioc.zonedatas[i, 19, hour - starthour] - ioc.zonedatas[i, 17, hour - starthour] - ioc.zonedatas[i, 16, hour - starthour] -
                                        ioc.zonedatas[i, 15, hour - starthour] - ioc.zonedatas[i, 14, hour - starthour];



                                    // Slot 23 keeps the latent return-air credit (category 3) on
                                    // its own, taken from the sum built above.
                                    ioc.zonedatas[i, 23, hour - starthour] = crhevalues[i, 3, hour - starthour];
                                }
                            }
                        }
                    }
                    // Advanced for every line, including the header and blank lines, which keeps
                    // the row-to-index mapping tied to line position.
                    hour++;
                }
            }
            // The reader is disposed when the using block ends, before ioc is returned.
            return ioc;
        }

        /// <summary>
        /// Shows the weather-site dialog. When the user accepts, it takes the new weather data and
        /// ground temperatures, optionally saves them as the default file and, for whichprog 1,
        /// resets each system's DX coil weather limits and defaults. It then pushes a changed
        /// climate zone into sbc.
        /// </summary>
        private void btnSiteSelection_Click(object sender, System.EventArgs e)
        {
            // The climate zone is captured before the dialog so a change can be detected
            // afterwards.
            int oldclimate = 0;
            oldclimate = weatherinput.climatezone;
            deletewarningform dwf = new deletewarningform();
            dwf.SetData(weatherinput);
            dwf.Activate();
            dwf.Focus();
            // ShowDialog blocks until the form closes; SetData has already given it the current
            // weather input.
            dwf.ShowDialog();
            // On cancel weatherinput is left as it was, so the climate comparison below finds no
            // change.
            if (dwf.OKtoggle == true)
            {
                weatherinput = dwf.GetData();
                // Mean ground temperatures come from the same dialog and replace the soil values
                // only on accept.
                soilpropsfromweather.meangroundtemps  = dwf.GetData3();
                if (dwf.setdefaultweather == true)
                {
                    // File.CreateText creates or overwrites weatherdefault.txt in the current
                    // working directory. Values are written one per line in this fixed order, so
                    // the position of a line identifies its value.
                    using (StreamWriter sw = File.CreateText("weatherdefault.txt"))
                    {
                        sw.WriteLine(weatherinput.FullName);
                        sw.WriteLine(weatherinput.type);
                        string genericweather = "";
                        if (weatherinput.type == 0)
                        {
                            // For type 0 the leading path is cut from the weather name:
                            // FullWeatherPath "C:\wx\" (6 characters) and WeatherName
                            // "C:\wx\city.epw" leave "city.epw". Remove throws if the name is
                            // shorter than the path.
                            int pathsize = weatherinput.FullWeatherPath.Length;
                            genericweather = weatherinput.WeatherName.Remove(0, pathsize); //so now shows filename and ending
                        }
                        else if (weatherinput.type == 1)
                        {
                            // Type 1 writes the name unchanged; any other type writes an empty
                            // line, which keeps the line count the same.
                            genericweather = weatherinput.WeatherName;
                        }
                        sw.WriteLine(genericweather);
                        sw.WriteLine(weatherinput.FullWeatherPath);
                        sw.WriteLine(weatherinput.city);
                        sw.WriteLine(weatherinput.oabarometricpressure);
                        // The value -999 is written to the file as "10", while weatherinput itself
                        // keeps -999.
                        if (weatherinput.climatezone != -999)
                        {
                            sw.WriteLine(weatherinput.climatezone);
                        }
                        else
                        {
                            sw.WriteLine("10");
                        }
                        sw.WriteLine(weatherinput.maxdb);
                        sw.WriteLine(weatherinput.mindb);
                        sw.WriteLine(weatherinput.maxmcwb);
                    }
                }
                // DX coil updates happen only when whichprog is 1 and the dialog's GetStat reports
                // true.
                if (whichprog == 1 && dwf.GetStat() == true)
                {
                    for (int i = 0; i < bld.nsystems; i++)
                    {   
                        // Celsius limits become Fahrenheit for the coil; a maxdb of 35 gives 95.
                        bld.systems[i].dsCCoil.DX.Weather.OutsideDryBulbMax = weatherinput.maxdb * 1.8 + 32;
                        bld.systems[i].dsCCoil.DX.Weather.OutsideDryBulbMin = weatherinput.mindb * 1.8 + 32;
                        bld.systems[i].dsCCoil.DX.Weather.OutsideWetBulbMax = weatherinput.maxmcwb * 1.8 + 32;
                        // The four adjustment constants are reset to the same fixed values on
                        // every accepted site change.
                        bld.systems[i].dsCCoil.DX.DirectX.DXAdj1 = .2984;
                        bld.systems[i].dsCCoil.DX.DirectX.DXAdj2 = .1334;
                        bld.systems[i].dsCCoil.DX.DirectX.DXAdj3 = 34.603;
                        bld.systems[i].dsCCoil.DX.DirectX.OldDXFLPR = .287331;
                        
                        // Value[1] and Value[2] copy the maxima set just above, so they stay equal
                        // to the coil's weather limits.
                        bld.systems[i].dsCCoil.DX.DirectX.Value[1] = bld.systems[i].dsCCoil.DX.Weather.OutsideDryBulbMax;
                        bld.systems[i].dsCCoil.DX.DirectX.Value[2] = bld.systems[i].dsCCoil.DX.Weather.OutsideWetBulbMax;

                        //again with the defaults again
                        bld.systems[i].dsCCoil.DX.DirectX.DefaultSST(bld.systems[i].dsCCoil.DX.SSTData.systemindex, bld.systems[i].dsCCoil.DX.SSTData.floorcoiltemp,
                            bld.systems[i].dsCCoil.DX.SSTData.supplyfantotalpressure, bld.systems[i].dsCCoil.DX.SSTData.supplyfanefficiency);
                        // The three default routines run once per system, after its weather limits
                        // and constants have been set.
                        bld.systems[i].dsCCoil.DX.DirectX.DefaultMinSCT(bld.systems[i].dsCCoil.DX.SSTData.coiltype);
                        bld.systems[i].dsCCoil.DX.DirectX.DefaultSCT(bld.systems[i].dsCCoil.DX.SSTData.coiltype);
                    }
                }
            }
            
            // This check runs whether the dialog was accepted or not; only a different climate
            // zone updates sbc.
            if (oldclimate != weatherinput.climatezone)
            {
                sbc.setclimatezone(weatherinput.climatezone);
                // A zonetype of 0 passes true to changeinclimate, and any other type passes false.
                if (sbc.sbc.zbg.zonetype == 0) //non-special building, only one since changed climate zone
                {
                    sbc.changeinclimate(true);
                }
                else
                {
                    sbc.changeinclimate(false);
                }
            }


            // Set even when the dialog was cancelled.
            madechanges = true;
        }

        /// <summary>
        /// Runs sbc's building setup with the current units and climate zone, decides whether to
        /// generate new defaults, and copies the building size data into bld after converting it.
        /// </summary>
        private void btnBuilding_Click(object sender, System.EventArgs e)
        {
            // Units and climate zone are given to sbc before runbuildingsetup, in that order.
            sbc.setunits(si);
            sbc.setclimatezone(weatherinput.climatezone);
            sbc.runbuildingsetup(simplemode, readinidf);
            bool rungen = false;
            if (simplemode == false)
            {
                // In detailed mode Form160 must return true from GetData before getnewgen is
                // asked; in simple mode getnewgen is called directly.
                Form160 f160 = new Form160();
                f160.ShowDialog();
                if (f160.GetData() == true)
                {
                    rungen = sbc.getnewgen();
                }
            }
            else
            {
                rungen = sbc.getnewgen();
            }
            // bld's type, storey count and sizes are copied whether or not new defaults will be
            // generated.
            bld.buildingtype = sbc.sbc.basicbuildingdata.buildingtype;
            bld.nstoreys = sbc.sbc.basicbuildingdata.nstoreys;
            // Area is multiplied by 10.764961 and rounded to 0.1; 100 gives 1076.5.
            bld.sqft = Math.Round(sbc.sbc.basicbuildingdata.sqft * 10.764961, 1);
            // 100 × 37.85878 = 3785.878, stored as 3785.9.
            bld.sqftperton = Math.Round(sbc.sbc.basicbuildingdata.sqftperton * 37.85878, 1);
            // 10 × 0.284345136 = 2.843, stored as 2.8.
            bld.tons = Math.Round(sbc.sbc.basicbuildingdata.tons * .284345136, 1);
            // Defaults are rebuilt only when getnewgen returned true, after bld has its new size
            // data.
            if (rungen == true)
            {
                newbuildingdefaults();
            }
            // Set whether or not defaults were regenerated.
            madechanges = true;
        }

        /// <summary>
        /// Puts the project's systems and plants on the building in sbc, from its defaults, with
        /// the zones they serve. Building runs it when new defaults are generated, Import after
        /// a model is read.
        /// </summary>
        private void newbuildingdefaults()
        {
            // Building defaults are imported before the systems and plants are initialized, which
            // in turn run before systemclickmethod.
            importbuildingchangedefaults();
            initializesimplesystemandplants();
            // linked is cleared before systemclickmethod runs.
            linked = false;
            // defaultsystems is raised just around systemclickmethod and lowered right after it,
            // so code that runs later sees it false.
            defaultsystems=true;
            systemclickmethod();
            defaultsystems = false;
            // The report selection is read last, after the systems and plants have been set up.
            readinreportselection();
        }
    }

}
