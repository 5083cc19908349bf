/*
 * Gathers one instance of each building-wide EnergyPlus input object so they can be defaulted,
 * written or parsed together: version, building, geometry rules, sizing periods and parameters,
 * simulation control, run period, convection and heat-balance algorithms, shadowing, capacitance
 * multiplier, timestep and ground temperatures. setup fills defaults, the writeout and write2
 * methods emit the objects in a fixed order, and the readin overloads scan an input file and hand
 * each matching object to its own reader. Parsing depends on the shared reader position: the
 * header line is consumed here, and each object's readin continues from the lines that follow.
 */
using System;
using System.IO;

namespace EnergyPlusLibrary
{
    public class basictemplatesim
    {
        /// <summary>
        /// The winter and summer sizing objects are replaced wholesale by readin when a sizing
        /// period with the matching name is read.
        /// </summary>
        private EPSizingPeriodWeatherFileDays wintersizing = new EPSizingPeriodWeatherFileDays();
        private EPSizingPeriodWeatherFileDays summersizing = new EPSizingPeriodWeatherFileDays();
        private EPsizingparameters sizingp = new EPsizingparameters();
        private EPSimulationControl sc = new EPSimulationControl();
        private EPRunPeriod rp = new EPRunPeriod();
        private EPVersion v31 = new EPVersion();
        /// <summary>
        /// This is the only public field, so callers can reach the building object directly.
        /// </summary>
        public EPBuilding bld = new EPBuilding("Building");
        private EPInsideConvectionAlgorithm Insideconvection = new EPInsideConvectionAlgorithm();
        private EPOutsideConvectionAlgorithm Outsideconvection = new EPOutsideConvectionAlgorithm();
        private EPHeatBalanceAlgorithm hba = new EPHeatBalanceAlgorithm();
        private EPShadowCalculation shadow = new EPShadowCalculation();
        private EPZoneCapacitanceMultiplier zcm = new EPZoneCapacitanceMultiplier();
        private EPTimeStep ts = new EPTimeStep();
        private EPGlobalGeometryRules gr = new EPGlobalGeometryRules();
        private EPgroundsurftemp grsft = new EPgroundsurftemp();
        /// <summary>
        /// Template defaults: winter and summer design sizing periods, all five SimulationControl
        /// switches set to 1, and an annual run period. Every other member keeps its constructor
        /// values.
        /// </summary>
        public void setup()
        {
            wintersizing.setwinterdesign();
            summersizing.setsummerdesign();
            sc.zonesizing = 1;
            sc.systemsizing = 1;
            sc.plantsizing = 1;
            sc.simsizing = 1;
            sc.simweather = 1;
            rp.annualrunperiod();
        }
        /// <summary>
        /// Order is version, building and geometry rules, then the two sizing periods and the
        /// sizing parameters, each followed by a blank line. Simulation control, run period, the
        /// algorithm objects, timestep, shadowing, capacitance multiplier and ground temperatures
        /// come next, closed by one blank line. version goes only to the writers that take it.
        /// </summary>
        public void writeout(StreamWriter sw, double version)
        {
            v31.writeout(sw, version);
            bld.writeout(sw,version);
            gr.writeout(sw);
            wintersizing.writeout(sw);
            sw.WriteLine();
            summersizing.writeout(sw);
            sw.WriteLine();
            sizingp.writeout(sw);
            sw.WriteLine();
            sc.writeout(sw);
            rp.writeout(sw,version);
            Insideconvection.writeout(sw);
            Outsideconvection.writeout(sw);
            hba.writeout(sw);
            ts.writeout(sw);
            shadow.writeout(sw,version);
            zcm.writeout(sw,version);
            grsft.writeout(sw);
            sw.WriteLine();
        }
        /// <summary>
        /// Writes the same sequence as writeout minus version, building, geometry rules and
        /// timestep, using each object's writer without a version argument.
        /// </summary>
        public void write2(StreamWriter sw)
        {
            wintersizing.writeout(sw);
            sw.WriteLine();
            summersizing.writeout(sw);
            sw.WriteLine();
            sizingp.writeout(sw);
            sw.WriteLine();
            sc.writeout(sw);
            rp.writeout(sw);
            Insideconvection.writeout(sw);
            Outsideconvection.writeout(sw);
            hba.writeout(sw);
            shadow.writeout(sw);
            zcm.writeout(sw);
            grsft.writeout(sw);
            sw.WriteLine();
        }
        /// <summary>
        /// Same sequence as the other write2, but the run period, shadow and capacitance multiplier
        /// writers receive version.
        /// </summary>
        public void write2(StreamWriter sw, double version)
        {
            wintersizing.writeout(sw);
            sw.WriteLine();
            summersizing.writeout(sw);
            sw.WriteLine();
            sizingp.writeout(sw);
            sw.WriteLine();
            sc.writeout(sw);
            rp.writeout(sw,version);
            Insideconvection.writeout(sw);
            Outsideconvection.writeout(sw);
            hba.writeout(sw);
            shadow.writeout(sw,version);
            zcm.writeout(sw,version);
            grsft.writeout(sw);
            sw.WriteLine();
        }
        /// <summary>
        /// Reads to the end of the stream, so the reader must be positioned before the objects to
        /// pick up. Each matched object's readin consumes its field lines from the same reader. A
        /// header not listed here is skipped, and its field lines are then scanned like any other
        /// line.
        /// </summary>
        public void readin(StreamReader sr)
        {
            string line;
            while ((line = sr.ReadLine()) != null)
            {
                // Comment lines starting with "!" and empty lines are skipped; a line holding only
                // separators gives an empty first word, which matches no object.
                if (line.StartsWith("!") != true & line != "")
                {
                    string[] splitstring;
                    string firstword;
                    // Example: "  RunPeriod," splits to "  RunPeriod", which is trimmed to
                    // "RunPeriod". Splitting on both separators lets a header ending in "," or ";"
                    // match.
                    splitstring = line.Split(new string[] { ",", ";" }, StringSplitOptions.RemoveEmptyEntries);
                    firstword = splitstring.Length > 0 ? splitstring[0].Trim() : "";
                    if (firstword == "SizingPeriod:WeatherFileDays")
                    {
                        // A fresh object is read first and kept only if its name is one of the two
                        // sizing-period names; any other name is read and then discarded.
                        EPSizingPeriodWeatherFileDays swfd = new EPSizingPeriodWeatherFileDays();
                        swfd.readin(sr);
                        if (swfd.name == "Summer Sizing Period")
                        {
                            summersizing = swfd;
                        }
                        else if (swfd.name == "Winter Sizing Period")
                        {
                            wintersizing = swfd;
                        }
                    }
                    else if (firstword == "Sizing:Parameters")
                    {
                        sizingp.readin(sr);
                    }
                    else if (firstword == "SimulationControl")
                    {
                        sc.readin(sr);
                    }
                    else if (firstword == "RunPeriod")
                    {
                        rp.readin(sr);
                    }
                    else if (firstword == "VERSION")
                    {
                        v31.readin(sr);
                    }
                    else if ((firstword == "Building") || (firstword == "BUILDING"))
                    {
                        bld.readin(sr);
                    }
                    else if (firstword == "SurfaceConvectionAlgorithm:Inside")
                    {
                        Insideconvection.readin(sr);
                    }
                    else if (firstword == "SurfaceConvectionAlgorithm:Outside")
                    {
                        Outsideconvection.readin(sr);
                    }
                    else if (firstword == "HeatBalanceAlgorithm")
                    {
                        hba.readin(sr);
                    }
                    else if (firstword == "ShadowCalculation")
                    {
                        shadow.readin(sr);
                    }
                    else if (firstword == "ZoneCapacitanceMultiplier")
                    {
                        zcm.readin(sr);
                    }
                    else if (firstword == "Timestep")
                    {
                        ts.readin(sr);
                    }
                    else if (firstword == "Site:GroundTemperature:BuildingSurface")
                    {
                        grsft.readin(sr);
                    }
                }
            }
        }
        /// <summary>
        /// Matches fewer objects than readin(sr): VERSION, Building, Timestep and the ground
        /// temperature object are not recognised. The run period and shadow readers receive
        /// version.
        /// </summary>
        public void readin(StreamReader sr, double version)
        {
            string line;
            while ((line = sr.ReadLine()) != null)
            {
                if (line.StartsWith("!") != true & line != "")
                {
                    string[] splitstring;
                    string firstword;
                    splitstring = line.Split(new string[] { ",", ";" }, StringSplitOptions.RemoveEmptyEntries);
                    firstword = splitstring.Length > 0 ? splitstring[0].Trim() : "";
                    if (firstword == "SizingPeriod:WeatherFileDays")
                    {
                        EPSizingPeriodWeatherFileDays swfd = new EPSizingPeriodWeatherFileDays();
                        swfd.readin(sr);
                        if (swfd.name == "Summer Sizing Period")
                        {
                            summersizing = swfd;
                        }
                        else if (swfd.name == "Winter Sizing Period")
                        {
                            wintersizing = swfd;
                        }
                    }
                    else if (firstword == "Sizing:Parameters")
                    {
                        sizingp.readin(sr);
                    }
                    else if (firstword == "SimulationControl")
                    {
                        sc.readin(sr);
                    }
                    else if (firstword == "RunPeriod")
                    {
                        rp.readin(sr, version);
                    }
                    else if (firstword == "SurfaceConvectionAlgorithm:Inside")
                    {
                        Insideconvection.readin(sr);
                    }
                    else if (firstword == "SurfaceConvectionAlgorithm:Outside")
                    {
                        Outsideconvection.readin(sr);
                    }
                    else if (firstword == "HeatBalanceAlgorithm")
                    {
                        hba.readin(sr);
                    }
                    else if (firstword == "ShadowCalculation")
                    {
                        shadow.readin(sr, version);
                    }
                    else if (firstword == "ZoneCapacitanceMultiplier")
                    {
                        zcm.readin(sr);
                    }
                }
            }
        }
    }
}
