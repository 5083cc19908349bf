/*
 * Converts numbers between SI values and text shown in IP or SI units, copies refrigeration case,
 * case list and compressor rack objects, and loads them from a data file, optionally grouped by
 * zone. doubledatatoscreen formats and parses values. When IP is wanted, it passes them through
 * convertclass, whose factor and bias tables are refilled at the start of each public call.
 * equatecases builds new case, rack and case list objects field by field from existing ones.
 * readincasesclass scans a text file line by line and hands the shared reader to each recognised
 * object's readin. It then either returns the objects in flat arrays or files them under matching
 * zone names, attaching case lists and racks to those zones by name.
 */
using System;
using System.Windows.Forms;
using EnergyPlusLibrary;
using System.Linq;
namespace WindowsFormsApplication1
{
    /// <summary>
    /// Moves a double between a text box and the model; datatotb and datafromtb work as a pair,
    /// with the same conversion index choosing the quantity in both directions.
    /// </summary>
    public class doubledatatoscreen
    {
        /// <summary>
        /// Returns text for data. When si is false and intoutput of data returns 0, the value is
        /// converted to IP with displayinip and printed in fixed-point with round decimals. Every
        /// other case goes to stringoutput with the same round, unconverted. Example: si false,
        /// data 20, conversion 0, round 1 gives 20 * 1.8 + 32 = 68, shown as "68.0".
        /// </summary>
        public string datatotb(bool si, double data, int conversion, int round)
        {
            string mydata = "";
            doubledecision mydecision = new doubledecision();
            if (!si)
            {
                convertclass si1 = new convertclass();
                if (mydecision.intoutput(data) == 0)
                {
                    // Builds a standard numeric format string such as "f2"; a negative round makes
                    // the format invalid and ToString throws FormatException.
                    string ty = "f" + round;
                    mydata = si1.displayinip(data, conversion).ToString(ty);
                }
                else
                {
                    mydata = mydecision.stringoutput(data, round);
                }
                
            }
            else
            {
                mydata = mydecision.stringoutput(data, round);
            }
            return mydata;
        }
        /// <summary>
        /// Parses text back to a stored SI value. The text goes through doubleoutput first. Only
        /// when intoutput of that parsed number returns 0 and si is false is it taken as IP,
        /// converted back with convertsi and rounded to round decimals. In SI, or when intoutput is
        /// nonzero, the parsed number is returned unrounded. Example: "68", conversion 0, round 2
        /// gives (68 - 32) / 1.8 = 20.
        /// </summary>
        public double datafromtb(bool si, string data, int conversion, int round)
        {
            double mydata = 0;
            doubledecision mydecision = new doubledecision();
            double realdata = mydecision.doubleoutput(data);
            if (mydecision.intoutput(realdata) == 0)
            {
                if (!si)
                {
                    convertclass kis1 = new convertclass();
                    // Math.Round with a digit count rounds midpoints to even, so 0.125 at round 2
                    // becomes 0.12, not 0.13.
                    mydata = Math.Round(kis1.convertsi(realdata, conversion), round);
                }
                else
                {
                    mydata = realdata;
                }
            }
            else//has letter
            {
                mydata = realdata;
            }

            return mydata;
        }
    }
    /// <summary>
    /// Holds linear unit conversions keyed by a quantity index: IP = SI * factor + bias, with the
    /// inverse in convertsi. Only indices 0 to 5 are filled; an index of 30 or more throws
    /// IndexOutOfRangeException.
    /// </summary>
    public class convertclass
    {
        /// <summary>
        /// SI-to-IP multiplier per quantity index, filled by setconversions.
        /// </summary>
        private double[] conversions = new double[30];
        /// <summary>
        /// Offset added after scaling; only temperature has a nonzero one, because the zeros of °F
        /// and °C differ.
        /// </summary>
        private double[] bias = new double[30];
        private string[] labels = new string[30];
        private string[] labelssi = new string[30];
        /// <summary>
        /// Rewrites the same entries on every call, so the tables hold zeros and null labels until
        /// a public method runs it; each public member here calls it first.
        /// </summary>
        private void setconversions()
        {
            // Example: 20 °C becomes 20 * 1.8 + 32 = 68 °F.
            conversions[0] = 1.8; bias[0] = 32; //tempature
            conversions[1] = 3.281; bias[1] = 0;//distance
            conversions[2] = 1.04072; bias[2] = 0;//heatflux/m
            conversions[3] = 3.412; bias[3] = 0;//heatflux
            // The volume entry pairs with the labels m3/s and cfm, so 1 m3/s maps to 2118.6438
            // cfm; index 5 pairs W/K with Btu/h-F.
            conversions[4] = 2118.6438; bias[4] = 0;//volume
            conversions[5] = 1.8987; bias[5] = 0;
            labels[0] = "°F";
            labels[1] = "ft";
            labels[2] = "Btu/h/ft";
            labels[3] = "Btu/h";
            labels[4] = "cfm";
            labels[5] = "Btu/h-F";
            labelssi[0] = "°C";
            labelssi[1] = "m";
            labelssi[2] = "W/m";
            labelssi[3] = "W";
            labelssi[4] = "m3/s";
            labelssi[5] = "W/K";
        }
        /// <summary>
        /// Returns the unit label for whichlabel, IP when si is false and SI otherwise; it uses the
        /// same index as the conversion, so a value and its label stay matched.
        /// </summary>
        public string displayunits(bool si, int whichlabel)
        {
            setconversions();
            string labeltorepot = "";
            if (!si)
            {//give ip
                labeltorepot = labels[whichlabel];
            }
            else
            {//give si
                labeltorepot = labelssi[whichlabel];
            }
            return labeltorepot;
        }
        /// <summary>
        /// Converts an SI value to IP: 10 m with counter 1 gives 10 * 3.281 + 0 = 32.81 ft.
        /// </summary>
        public double displayinip(double input, int counter)
        {
            setconversions();
            return input * this.conversions[counter] + this.bias[counter];
        }
        /// <summary>
        /// Inverts displayinip by removing the bias before dividing by the factor. The order
        /// matters for temperature: 68 °F gives (68 - 32) / 1.8 = 20 °C, while dividing first would
        /// give 68 / 1.8 - 32, about 5.8.
        /// </summary>
        public double convertsi(double input, int counter)
        {
            setconversions();
            return (input - bias[counter]) * (1 / conversions[counter]);
        }
    }
    /// <summary>
    /// Produces new refrigeration objects whose listed fields are taken from an existing one, so
    /// the result is a separate object from the input.
    /// </summary>
    public class equatecases
    {
        /// <summary>
        /// Copies both case lists and the case and rack slots 0 to 9; null slots stay null in the
        /// result. Both incoming case lists must be non-null, since equatecaselist reads
        /// caselistname straight away.
        /// </summary>
        public refrigerationcases equateallcases(refrigerationcases incases)
        {
            refrigerationcases outcases = new refrigerationcases();
            outcases.lowtempcaselist = equatecaselist(incases.lowtempcaselist);
            outcases.medtempcaselist = equatecaselist(incases.medtempcaselist);
            for (int i = 0; i < 10; i++)
            {
                if (incases.cases[i] != null)
                {
                    outcases.cases[i] = this.equaterefrigerationcase(incases.cases[i]);
                }
                if (incases.racks[i] != null)
                {
                    outcases.racks[i] = this.equatercrack(incases.racks[i]);
                }
            }
            return outcases;
        }
        private refrigerationcaselist equatecaselist(refrigerationcaselist caselist1)
        {
            refrigerationcaselist casel = new refrigerationcaselist();
            casel.caselistname = caselist1.caselistname;
            // Only the first 20 names are looked at; null or empty names are not copied, so those
            // slots keep whatever a new list starts with.
            for (int i = 0; i < 20; i++)
            {
                if ((caselist1.casenames[i] != null) && (caselist1.casenames[i] != ""))
                {
                    casel.casenames[i] = caselist1.casenames[i];
                }
            }
            return casel;
        }
        /// <summary>
        /// Public so a single case can be copied outside equateallcases; every field assigned below
        /// comes straight from incase.
        /// </summary>
        public refrigerationcase equaterefrigerationcase(refrigerationcase incase)
        {
            refrigerationcase case1 = new refrigerationcase
            {
                casename = incase.casename,
                availabilityschedulename = incase.availabilityschedulename,
                zonename = incase.zonename,
                ratedtemp = incase.ratedtemp,
                ratedrh = incase.ratedrh,
                ratedcapperlength = incase.ratedcapperlength,
                ratedlatentheatratio = incase.ratedlatentheatratio,
                ratedruntimefraction = incase.ratedruntimefraction,
                caselength = incase.caselength,
                caseoperatingtemp = incase.caseoperatingtemp,
                latentcasecreditcurvetype = incase.latentcasecreditcurvetype,
                latentcasecreditcurvename = incase.latentcasecreditcurvename,
                standardcasefanpowerperunitlength = incase.standardcasefanpowerperunitlength,
                operatingcasefanpowerperunitlength = incase.operatingcasefanpowerperunitlength,
                standardcaseligthingpowerperunitlength = incase.standardcaseligthingpowerperunitlength,
                caselightingschedule = incase.caselightingschedule,
                fractionlightingenergytocase = incase.fractionlightingenergytocase,
                anitsweatheaterpowerperlength = incase.anitsweatheaterpowerperlength,
                minantisweatheaterpowerperlength = incase.minantisweatheaterpowerperlength,
                antisweatheatercontrol = incase.antisweatheatercontrol,
                humidityatzeroantisweatheaterenergy = incase.humidityatzeroantisweatheaterenergy,
                caseheight = incase.caseheight,
                fractionofantisweatheaterenergytocase = incase.fractionofantisweatheaterenergytocase,
                casedefrostpowerperlength = incase.casedefrostpowerperlength,
                casedefrosttype = incase.casedefrosttype,
                casedefrostschedulename = incase.casedefrostschedulename,
                casedefrostdripdownschedule = incase.casedefrostdripdownschedule,
                defrostenergycorrectioncurvetype = incase.defrostenergycorrectioncurvetype,
                defrostenergycorrectioncurve = incase.defrostenergycorrectioncurve,
                undercasehvacreturnairfraction = incase.undercasehvacreturnairfraction,
                restockingschedulename = incase.restockingschedulename,
                casecreditfractionschedulename = incase.casecreditfractionschedulename,
                designevaptemp = incase.designevaptemp,
                averagerefrigerantchargeinventory = incase.averagerefrigerantchargeinventory
            };
            return case1;
        }
        /// <summary>
        /// Same pattern for a compressor rack; refrigerationcasename is carried over, and it is the
        /// field readincases matches against case and case-list names.
        /// </summary>
        private refrigerationcompressorrack equatercrack(refrigerationcompressorrack inrack)
        {
            refrigerationcompressorrack rack1 = new refrigerationcompressorrack
            {
                name = inrack.name,
                heatrejectionlocation = inrack.heatrejectionlocation,
                designcop = inrack.designcop,
                copfoftempcurve = inrack.copfoftempcurve,
                condenserfanpower = inrack.condenserfanpower,
                fanpowerfoftempcurve = inrack.fanpowerfoftempcurve,
                condensertype = inrack.condensertype,
                watercooeldcondenserinletnodename = inrack.watercooeldcondenserinletnodename,
                watercooledcondenseroutletnodename = inrack.watercooledcondenseroutletnodename,
                watercooledloopflowtype = inrack.watercooledloopflowtype,
                watercooledcondenseroutlettempschedule = inrack.watercooledcondenseroutlettempschedule,
                watercooledocndenserdesignflowrate = inrack.watercooledocndenserdesignflowrate,
                watercooledcondensermaxflowrate = inrack.watercooledcondensermaxflowrate,
                watercooledcondensermaxwateroutlettemp = inrack.watercooledcondensermaxwateroutlettemp,
                watercooledcondenserminimumwaterinlettemp = inrack.watercooledcondenserminimumwaterinlettemp,
                evapcondenseravailschedulename = inrack.evapcondenseravailschedulename,
                evapcondensereffectiveness = inrack.evapcondensereffectiveness,
                evapcondenserairflowrate = inrack.evapcondenserairflowrate,
                basinheatercapacity = inrack.basinheatercapacity,
                basinheatersetpointtemp = inrack.basinheatersetpointtemp,
                designevapcondenserwaterpumppower = inrack.designevapcondenserwaterpumppower,
                evapwatersupplytankname = inrack.evapwatersupplytankname,
                condenserairinletnodename = inrack.condenserairinletnodename,
                endusesubcategory = inrack.endusesubcategory,
                refrigerationcasename = inrack.refrigerationcasename
            };
            return rack1;
        }
    }
    /// <summary>
    /// Carrier for objects read by readindefaultcases: up to 300 of each kind, filled from index 0
    /// with no gaps, so the first null marks the end.
    /// </summary>
    public class passcases
    {
        public refrigerationcase[] cases = new refrigerationcase[300];
        public refrigerationcompressorrack[] racks = new refrigerationcompressorrack[300];
        public refrigerationcaselist[] caselists = new refrigerationcaselist[300];
    }
    /// <summary>
    /// Pairs one case with one rack; both fields start as new objects rather than null.
    /// </summary>
    public class casewithrack
    {
        public refrigerationcase rcase = new refrigerationcase();
        public refrigerationcompressorrack rrack = new refrigerationcompressorrack();
    }
    public class readincasesclass
    {
        /// <summary>
        /// Reads every case, case list and compressor rack in datafile in file order. Lines
        /// starting with "!" and empty lines are skipped; for any other line, the trimmed text
        /// before the first comma or semicolon names the object type. For a known type, the open
        /// reader goes to the object's readin, which reads on from the same position, so the outer
        /// loop resumes wherever readin stopped. More than 300 of one kind throws
        /// IndexOutOfRangeException.
        /// </summary>
        public passcases readindefaultcases(string datafile)
        {
            refrigerationcase[] cases = new refrigerationcase[300];
            refrigerationcompressorrack[] racks = new refrigerationcompressorrack[300];
            refrigerationcaselist[] caselists = new refrigerationcaselist[300];
            int numcases = 0;
            int numracks = 0;
            int numcaselist = 0;
            using (System.IO.StreamReader sr = new System.IO.StreamReader(datafile))
            {
                String line;
                while ((line = sr.ReadLine()) != null)
                {
                    if (!line.StartsWith("!") && line != "")
                    {
                        // Example: "  Refrigeration:Case," splits to "  Refrigeration:Case", which
                        // trims to "Refrigeration:Case"; the comparisons below are exact and
                        // case-sensitive.
                        string type = line.Split(new string[] { ",", ";" }, StringSplitOptions.RemoveEmptyEntries).ToArray()[0].Trim();
                        if (type == "Refrigeration:Case")
                        {
                            refrigerationcase case1 = new refrigerationcase();
                            case1.readin(sr);
                            cases[numcases] = case1;
                            numcases++;
                        }
                        else if (type == "Refrigeration:CaseList")
                        {
                            refrigerationcaselist caselist = new refrigerationcaselist();
                            caselist.readin(sr);
                            caselists[numcaselist] = caselist;
                            numcaselist++;
                        }
                        else if (type == "Refrigeration:CompressorRack")
                        {
                            refrigerationcompressorrack rack = new refrigerationcompressorrack();
                            rack.readin(sr);
                            racks[numracks] = rack;
                            numracks++;
                        }
                    }
                }
            }
            //put into pass out;
            passcases outpc = new passcases();
            // Copies only the filled entries; the counts themselves are not returned, so callers
            // rely on the trailing nulls.
            for (int i = 0; i < numcases; i++)
            {
                outpc.cases[i] = cases[i];
            }
            for (int i = 0; i < numracks; i++)
            {
                outpc.racks[i] = racks[i];
            }
            for (int i = 0; i < numcaselist; i++)
            {
                outpc.caselists[i] = caselists[i];
            }
            return outpc;
        }

        /// <summary>
        /// Same file scan as readindefaultcases, then groups the objects by zone: outcases[j]
        /// collects cases whose zonename equals zonenames[j], plus the case lists and racks linked
        /// to them by name. Only the first znamelength names are compared, and a match at j of 30
        /// or more throws. Zones with no matching case stay null.
        /// </summary>
        private refrigerationcases[] readincases(string datafile, string[] zonenames, int znamelength)
        {
            refrigerationcases[] outcases = new refrigerationcases[30];
            refrigerationcase[] cases = new refrigerationcase[300];
            refrigerationcompressorrack[] racks = new refrigerationcompressorrack[300];
            refrigerationcaselist[] caselists = new refrigerationcaselist[300];
            // Zone index for each case read, indexed like cases; it starts at -1 for every slot.
            int[] volume = Enumerable.Repeat(-1, 300).ToArray();
            int numcases = 0;
            int numracks = 0;
            int numcaselist = 0;
            using (System.IO.StreamReader sr = new System.IO.StreamReader(datafile))
            {
                String line;
                while ((line = sr.ReadLine()) != null)
                {
                    if (!line.StartsWith("!") && line != "")
                    {
                        string type = line.Split(new string[] { ",", ";" }, StringSplitOptions.RemoveEmptyEntries).ToArray()[0].Trim();
                        if (type == "Refrigeration:Case")
                        {
                            refrigerationcase case1 = new refrigerationcase();
                            case1.readin(sr);
                            cases[numcases] = case1;
                            numcases++;
                        }
                        else if (type == "Refrigeration:CaseList")
                        {
                            refrigerationcaselist caselist = new refrigerationcaselist();
                            caselist.readin(sr);
                            caselists[numcaselist] = caselist;
                            numcaselist++;
                        }
                        else if (type == "Refrigeration:CompressorRack")
                        {
                            refrigerationcompressorrack rack = new refrigerationcompressorrack();
                            rack.readin(sr);
                            racks[numracks] = rack;
                            numracks++;
                        }
                    }
                }
            }

            //sort outcases out:
            for (int i = 0; i < numcases; i++)
            {
                // If a case's zonename equals several entries, the case is added to each of those
                // zones and volume keeps the last index.
                for (int j = 0; j < znamelength; j++)
                {
                    if (cases[i].zonename == zonenames[j])//in a zone
                    {
                        if (outcases[j] == null)//a occurence of a zone
                        {
                            outcases[j] = new refrigerationcases();
                        }
                        // Records which zone case i landed in, so case lists can be routed to that
                        // zone below. A case whose zonename matches no entry keeps -1
                        // and its case list is attributed to no zone.
                        volume[i] = j;
                        // The stop flag lets the loop fill only the first free slot of ten; when
                        // all ten are taken, the case is not stored for that zone.
                        bool stop = true;
                        for (int k = 0; k < 10; k++)
                        {
                            if (outcases[j].cases[k] == null & stop)
                            {
                                outcases[j].cases[k] = new refrigerationcase();
                                outcases[j].cases[k] = cases[i];
                                stop = false;
                            }
                        }
                    }
                }
            }
            // Routes each case list by its first name only: the list goes to the zone of the case
            // with that name. A list name containing "Medium" is checked before "Low", so a name
            // containing both goes to medium. A later list for the same zone and slot replaces an
            // earlier one.
            for (int i = 0; i < numcaselist; i++)
            {
                for (int j = 0; j < numcases; j++)
                {
                    if (caselists[i].casenames[0] == cases[j].casename && volume[j] >= 0)//a cooling/freezer case
                    {
                        if (caselists[i].caselistname.Contains("Medium"))//medium temp
                        {
                            outcases[volume[j]].medtempcaselist = new refrigerationcaselist();
                            outcases[volume[j]].medtempcaselist = caselists[i];
                        }
                        else if (caselists[i].caselistname.Contains("Low"))//low temp
                        {
                            outcases[volume[j]].lowtempcaselist = new refrigerationcaselist();
                            outcases[volume[j]].lowtempcaselist = caselists[i];
                        }
                    }

                }
            }
            // Attaches each rack to every zone where its refrigerationcasename equals the low
            // case-list name, the medium case-list name or a case name in that zone. Each match
            // takes the next of ten free rack slots, and with all ten full the rack is left out.
            for (int i = 0; i < numracks; i++)
            {
                for (int j = 0; j < 30; j++)
                {
                    if (outcases[j] != null)
                    {
                        if (outcases[j].lowtempcaselist != null)
                        {
                            if (racks[i].refrigerationcasename == outcases[j].lowtempcaselist.caselistname)
                            {
                                bool stop = true;
                                for (int k = 0; k < 10; k++)
                                {
                                    if (outcases[j].racks[k] == null & stop)
                                    {
                                        outcases[j].racks[k] = new refrigerationcompressorrack();
                                        outcases[j].racks[k] = racks[i];
                                        stop = false;
                                    }
                                }
                            }
                        }
                        if (outcases[j].medtempcaselist != null)
                        {
                            if (racks[i].refrigerationcasename == outcases[j].medtempcaselist.caselistname)
                            {
                                bool stop = true;
                                for (int k = 0; k < 10; k++)
                                {
                                    if (outcases[j].racks[k] == null & stop)
                                    {
                                        outcases[j].racks[k] = new refrigerationcompressorrack();
                                        outcases[j].racks[k] = racks[i];
                                        stop = false;
                                    }
                                }
                            }
                        }
                        for (int k = 0; k < 10; k++)
                        {
                            if (outcases[j].cases[k] != null)
                            {
                                if (racks[i].refrigerationcasename == outcases[j].cases[k].casename)
                                {
                                    bool stop = true;
                                    for (int h = 0; h < 10; h++)
                                    {
                                        if (outcases[j].racks[h] == null & stop)
                                        {
                                            outcases[j].racks[h] = new refrigerationcompressorrack();
                                            outcases[j].racks[h] = racks[i];
                                            stop = false;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            // Slots for zones that matched no case are null, so callers must check each entry
            // before use.
            return outcases;
        }
    }
}
