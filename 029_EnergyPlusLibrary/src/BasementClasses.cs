/*
 * Holds the input parameters of a basement heat-transfer model as nine section objects, each with
 * built-in defaults, and moves them between typed fields and a text file. AllBsmt owns one
 * instance of every section. Its writeout asks each section, in a fixed order, to write itself
 * followed by a blank line. Its readin scans a file for section names and hands the same reader to
 * the matching section, which consumes its own value lines. Every section follows one pattern:
 * setoutput turns fields into strings, mostly through doubledecision, and basicwriteout writes
 * them with their descriptions. Going the other way, readin fetches a fixed number of strings
 * through basicreadin and setinput parses them back, so slot positions must match in both
 * directions.
 */
using System;
using System.IO;
using System.Linq;
namespace EnergyPlusLibrary
{
    public class AllBsmt
    {
        /// <summary>
        /// Each section starts with its constructor defaults, so a file that omits a section leaves
        /// those defaults in place, and a later writeout emits them.
        /// </summary>
        BSMTSimParameters simparameters = new BSMTSimParameters();
        BSMTMatlProps MaterialProperties = new BSMTMatlProps();
        BSMTInsulation Insulation = new BSMTInsulation();
        BSMTSurfaceProps SurfaceProperties = new BSMTSurfaceProps();
        BSMTBldgData BuildingData = new BSMTBldgData();
        BSMTInterior Interior = new BSMTInterior();
        BSMTComBldg CommercialBuilding = new BSMTComBldg();
        BSMTEquivSlab EquivSlab = new BSMTEquivSlab();
        BSMTEquivAutoGrid AutoGrid = new BSMTEquivAutoGrid();
        /// <summary>
        /// Emits the sections in this fixed order, each followed by an empty line. Reading does not
        /// depend on this order because readin matches sections by name.
        /// </summary>
        public void writeout(StreamWriter sw)
        {
            simparameters.writeout(sw);
            sw.WriteLine();
            MaterialProperties.writeout(sw);
            sw.WriteLine();
            Insulation.writeout(sw);
            sw.WriteLine();
            SurfaceProperties.writeout(sw);
            sw.WriteLine();
            BuildingData.writeout(sw);
            sw.WriteLine();
            Interior.writeout(sw);
            sw.WriteLine();
            CommercialBuilding.writeout(sw);
            sw.WriteLine();
            EquivSlab.writeout(sw);
            sw.WriteLine();
            AutoGrid.writeout(sw);
            sw.WriteLine();
        }
        /// <summary>
        /// Reads until the end of the stream. A line whose first field equals a known section name
        /// hands the reader to that section, which reads its value lines from the same position, so
        /// when it returns the loop continues after that section's data. Unknown names and stray
        /// value lines are skipped. A section appearing twice is read twice, and the second read
        /// overwrites the fields it sets.
        /// </summary>
        public void readin(StreamReader sr)
        {
            string line;
            char[] delims = { ',', ';' };
            // ReadLine returns null at the end of the stream, which ends the loop, including when
            // a section reader has already consumed the last lines.
            while ((line = sr.ReadLine()) != null)
            {
                // Lines starting with "!" are comments; empty lines are skipped so fields has at
                // least one entry.
                if (!line.StartsWith("!") && line != "")
                {
                    // Splitting on commas and semicolons keeps only the name before the first
                    // separator; a header made only of separators would leave fields empty.
                    string[] fields = line.Split(delims, StringSplitOptions.RemoveEmptyEntries);
                    // Trim strips spaces around the name, so "  Interior ," still selects
                    // Interior; the comparison is case-sensitive, so "interior" selects nothing.
                    string objectlist = fields[0].Trim();
                    // These are separate ifs rather than else-if, but the names are distinct, so
                    // at most one section is read per header line.
                    if (objectlist == "SimParameters")
                    { simparameters.readin(sr); }
                    if (objectlist == "MatlProps")
                    { MaterialProperties.readin(sr);  }
                    if (objectlist == "Insulation")
                    { Insulation.readin(sr); }
                    if (objectlist == "SurfaceProps")
                    { SurfaceProperties.readin(sr);  }
                    if (objectlist == "BldgData")
                    {
                        BuildingData.readin(sr);
                    }
                    if (objectlist == "Interior")
                    { Interior.readin(sr); }
                    if (objectlist == "EquivSlab")
                    { EquivSlab.readin(sr);  }
                    if (objectlist == "EquivAutoGrid")
                    { AutoGrid.readin(sr); }
                    if (objectlist == "ComBldg")
                    { CommercialBuilding.readin(sr); }
                }
            }
        }
    }
    /// <summary>
    /// Simulation control section with two values: slot 0 is the multiplier and slot 1 the years
    /// value, which its description labels as a maximum iteration count.
    /// </summary>
    public class BSMTSimParameters
    {
        public double multiplier;
        public double years;
        string objecttype = "SimParameters";
        /// <summary>
        /// outputdata and outputdescription share one index layout; inputdata is replaced by the
        /// array basicreadin returns, so its initial size matters only before the first read.
        /// </summary>
        string[] outputdata = new string[2];
        string[] outputdescription = new string[2];
        string[] inputdata = new string[2];
        public BSMTSimParameters()
        {
            multiplier = 0.1;
            years = 15.0;
        }
        public void writeout(StreamWriter sw)
        {
            setoutput();
            basicwriteout bo = new basicwriteout();
            // The third argument is the last index of the arrays, here 2 minus one; every section
            // in this file passes its array length minus one.
            bo.write(sw, objecttype, 1, outputdata, outputdescription);
        }
        public void readin(StreamReader sr)
        {
            basicreadin bi = new basicreadin();
            // setinput indexes slots 0 and 1, so the returned array needs at least two entries.
            inputdata= bi.read(sr, 2);
            setinput();
        }
        private void setoutput()
        {
            doubledecision dd = new doubledecision();
            outputdata[0] = dd.stringoutput(multiplier);
            outputdata[1] = dd.stringoutput(years);
            outputdescription[0] = "F: Multiplier for the ADI solution";
            outputdescription[1] = "IYRS: Maximum number of iterations";
        }
        private void setinput()
        {
            doubledecision dd = new doubledecision();
            // Both values are parsed as doubles, so years keeps any fractional part it is given.
            multiplier= dd.doubleoutput(inputdata[0]);
            years = dd.doubleoutput(inputdata[1]);
        }
    }
    /// <summary>
    /// Material section holding density, specific heat and conductivity for six materials, in the
    /// order the descriptions give: foundation wall, floor slab, ceiling, soil, gravel, wood.
    /// </summary>
    public class BSMTMatlProps
    {
        /// <summary>
        /// The loops in setoutput and setinput always handle six materials whatever nmats holds.
        /// </summary>
        public int nmats;
        string objecttype = "MatlProps";
        public double[] density= new double[6];
        public double[] specificheat= new double[6];
        public double [] conductivity= new double[6];
        /// <summary>
        /// Flat layout of 19 entries: slot 0 is nmats, slots 1 to 6 density, 7 to 12 specific heat
        /// and 13 to 18 conductivity.
        /// </summary>
        string[] outputdata = new string[19];
        string[] outputdescription = new string[19];
        string[] inputdata = new string[19];
        public BSMTMatlProps()
        {
            nmats = 6;
            density[0] = 2242.6;
            density[1] = 2242.6;
            density[2] = 311.66;
            density[3] = 1500.0;
            density[4] = 2000.0;
            density[5] = 448.5;
            specificheat[0] = 880.0;
            specificheat[1] = 880.0;
            specificheat[2] = 1513.0;
            specificheat[3] = 840.0;
            specificheat[4] = 720.0;
            specificheat[5] = 1630;
            conductivity[0] = 1.402;
            conductivity[1] = 1.402;
            conductivity[2] = 0.093;
            conductivity[3] = 0.5;
            conductivity[4] = 1.9;
            conductivity[5] = 0.119;

        }
        private void setoutput()
        {
            doubledecision dd = new doubledecision();
            outputdata[0] = nmats.ToString();
            for (int k= 0; k < 6; k++)
            {
                // For material k the three properties land at k+1, k+7 and k+13; for soil, k=3,
                // that is slots 4, 10 and 16, matching the soil descriptions.
                outputdata[k + 1] = dd.stringoutput(density[k]);
                outputdata[7+ k] = dd.stringoutput(specificheat[k]);
                outputdata[13 + k] = dd.stringoutput(conductivity[k]);
                outputdescription[0] = "NMAT: Number of materials in this domain";
                outputdescription[1] = "Density for Foundation Wall";
                outputdescription[2] = "density for Floor Slab";
                outputdescription[3] = "density for Ceiling";
                outputdescription[4] = "density for Soil";
                outputdescription[5] = "density for Gravel";
                outputdescription[6] = "density for Wood";
                outputdescription[7] = "Specific heat for foundation wall";
                outputdescription[8] = "Specific heat for Floor Slab";
                outputdescription[9] = "Specific heat for Ceiling";
                outputdescription[10] = "Specific heat for Soil";
                outputdescription[11] = "Specific heat for Gravel";
                outputdescription[12] = "Specific heat for Wood";
                outputdescription[13] = "Thermal conductivity for foundation wall";
                outputdescription[14] = "Thermal conductivity for Floor Slab";
                outputdescription[15] = "Thermal conductivity for Ceiling";
                outputdescription[16] = "Thermal conductivity for Soil";
                outputdescription[17] = "Thermal conductivity for Gravel";
                outputdescription[18] = "Thermal conductivity for Wood";
            }
        }
        private void setinput()
        {
            // Convert.ToInt32 needs integer text; a value such as "6.0" raises FormatException
            // before any property is read, leaving the three arrays unchanged.
            nmats =Convert.ToInt32(inputdata[0]);
            doubledecision dd = new doubledecision();
            for (int k = 0; k < 6; k++)
            {
                // Uses the same offsets as setoutput, so a file produced by writeout reads back
                // into the same material slots.
                density[k] = dd.doubleoutput(inputdata[k+1]);
               
                specificheat[k] = dd.doubleoutput(inputdata[k+7]);
                
                conductivity[k] = dd.doubleoutput(inputdata[k+13]);
                
            }
        }
        public void writeout(System.IO.StreamWriter sw)
        {
            setoutput();
            basicwriteout bo = new basicwriteout();
            // 18 is the last index of the 19-entry arrays.
            bo.write(sw, objecttype, 18, outputdata, outputdescription);
        }
        public void readin(System.IO.StreamReader sr)
        {
            basicreadin bi = new basicreadin();
            inputdata = bi.read(sr, 19);
            setinput();
        }
    }
    /// <summary>
    /// Exterior insulation section: an R value and a fully-insulated flag kept as 0 or 1 and
    /// written as False or True.
    /// </summary>
    public class BSMTInsulation
    {
        public double rext;
        public int insfull;
        string objecttype = "Insulation";
        string[] outputdata = new string[2];
        string[] outputdescription = new string[2];
        string[] inputdata = new string[2];

       public BSMTInsulation()
        {
            rext = 5.0;
            insfull = 1;
        }
        private void setoutput()
        {
            doubledecision dd = new doubledecision();
            outputdata[0] = dd.stringoutput(rext);
            // Only 0 and 1 are turned into text; any other insfull value leaves outputdata[1] as
            // an earlier write set it, or null on the first write.
            if (insfull== 0)
            {
                outputdata[1] = "False";
            }
            else if (insfull == 1)
            {
                outputdata[1] = "True";
            }
            outputdescription[0] = "R Value of any exterior insulation";
            outputdescription[1] = "Flag: Is the wall fully insulated?";
        }
        private void setinput()
        {
            doubledecision dd = new doubledecision();
            rext =dd.doubleoutput( inputdata[0]);
            // Only FALSE, False and false, or TRUE, True and true, are recognised; any other text
            // leaves insfull at its previous value, the default 1 if nothing was read before.
            if (inputdata[1] == "FALSE" || inputdata[1] == "False" || inputdata[1] == "false")
            {
                insfull = 0;
            }
            else if (inputdata[1] == "True" || inputdata[1] == "TRUE" || inputdata[1] == "true")
            {
                insfull = 1;
            }
            
        }
        public void writeout(System.IO.StreamWriter sw)
        {
            setoutput();
            basicwriteout bo = new basicwriteout();
            bo.write(sw, objecttype, 1, outputdata, outputdescription);
        }
        public void readin(System.IO.StreamReader sr)
        {
            basicreadin bi = new basicreadin();
            inputdata = bi.read(sr, 2);
            setinput();
        }
    }
    /// <summary>
    /// Ground surface section of seven slots: albedo, emissivity and roughness, each with a no-snow
    /// and a snow value, in slots 0 to 5, and the evapotranspiration flag in slot 6.
    /// </summary>
    public class BSMTSurfaceProps
    {
        public double albedoNoSnow;
        public double albedoSnow;
        public double SurfaceEmissivityNoSnow;
        public double SurfaceEmissivitySnow;
        public double SurfaceRoughnessNoSnow;
        public double SurfaceRoughnessSnow;
        public int PotentialEvapotranspiration;
        string objecttype = "SurfaceProps";
        string[] outputdata = new string[7];
        string[] outputdescription = new string[7];
        string[] inputdata = new string[7];
       public BSMTSurfaceProps()
        {
            albedoNoSnow = 0.16;
            albedoSnow = 0.4;
            SurfaceEmissivityNoSnow = 0.94;
            SurfaceEmissivitySnow = 0.86;
            SurfaceRoughnessNoSnow = 6.0;
            SurfaceRoughnessSnow = 0.25;
            PotentialEvapotranspiration = 1;
        }
        private void setoutput()
        {
            doubledecision dd = new doubledecision();
            outputdata[0] = dd.stringoutput(albedoNoSnow);
            outputdata[1] = dd.stringoutput(albedoSnow);
            outputdata[2] = dd.stringoutput(SurfaceEmissivityNoSnow);
            outputdata[3] = dd.stringoutput(SurfaceEmissivitySnow);
            outputdata[4] = dd.stringoutput(SurfaceRoughnessNoSnow);
            outputdata[5] = dd.stringoutput(SurfaceRoughnessSnow );
            // As in the other sections, only 0 and 1 produce text for the flag slot.
            if (PotentialEvapotranspiration == 0)
            {
                outputdata[6] = "False";
            }
            else if (PotentialEvapotranspiration == 1)
            {
                outputdata[6] = "True";
            }
        }
        private void setinput()
        {
            doubledecision dd = new doubledecision();
            albedoNoSnow=dd.doubleoutput(inputdata[0]);
            albedoSnow =dd.doubleoutput( inputdata[1]);
            SurfaceEmissivityNoSnow = dd.doubleoutput(inputdata[2]);
            SurfaceEmissivitySnow = dd.doubleoutput(inputdata[3]);
            SurfaceRoughnessNoSnow = dd.doubleoutput(inputdata[4]);
            SurfaceRoughnessSnow=dd.doubleoutput( inputdata[5]);
            // Unrecognised text leaves PotentialEvapotranspiration unchanged, while the six
            // numbers above are still parsed.
            if (inputdata[6] == "FALSE" || inputdata[6] == "False" || inputdata[6] == "false")
            {
                PotentialEvapotranspiration = 0;
            }
            else if (inputdata[6] == "True" || inputdata[6] == "TRUE" || inputdata[6] == "true")
            {
                PotentialEvapotranspiration = 1;
            }
            outputdescription[0] = "Surface albedo for No snow conditions";
            outputdescription[1] = "Surface albedo for snow conditions";
            outputdescription[2] = "Surface emissivity No Snow";
            outputdescription[3] = "Surface emissivity with Snow";
            outputdescription[4] = "Surface roughness No snow conditions";
            outputdescription[5] = "Surface roughness Snow conditions";
            outputdescription[6] = "Flag, Potential evapotranspiration on?";
        }
        public void writeout(System.IO.StreamWriter sw)
        {
            setoutput();
            basicwriteout bo = new basicwriteout();
            // 6 is the last index of the seven-entry arrays.
            bo.write(sw, objecttype, 6, outputdata, outputdescription);
        }
        public void readin(System.IO.StreamReader sr)
        {
            basicreadin bi = new basicreadin();
            inputdata = bi.read(sr, 7);
            setinput();
        }
    }
    /// <summary>
    /// Geometry section of five plain numbers, wall and slab thickness and three gravel dimensions,
    /// copied one-to-one between the fields and slots 0 to 4.
    /// </summary>
    public class BSMTBldgData
    {
        public double dwall;
        public double dslab;
        public double dgravxy;
        public double dgravzn;
        public double dgravzp;
        string objecttype = "BldgData";
        string[] outputdata = new string[5];
        string[] outputdescription = new string[5];
        string[] inputdata = new string[5];
        public BSMTBldgData()
        {
            dwall = 0.2;
            dslab = 0.1;
            dgravxy = 0.3;
            dgravzn = 0.2;
            dgravzp = 0.1;
        }
        private void setinput()
        {
            doubledecision dd = new doubledecision();
            // Slot order here must match setoutput: wall, slab, gravel width, gravel depth above
            // the slab, gravel depth below it.
            dwall = dd.doubleoutput(inputdata[0]);
            dslab = dd.doubleoutput(inputdata[1]);
            dgravxy = dd.doubleoutput(inputdata[2]);
            dgravzn = dd.doubleoutput(inputdata[3]);
            dgravzp = dd.doubleoutput(inputdata[4]);
        }
        private void setoutput()
        {
            doubledecision dd = new doubledecision();
            outputdata[0] = dd.stringoutput(dwall);
            outputdata[1] = dd.stringoutput(dslab);
            outputdata[2] = dd.stringoutput(dgravxy);
            outputdata[3] = dd.stringoutput(dgravzn);
            outputdata[4] = dd.stringoutput(dgravzp);
            outputdescription[0]="Wall thickness";
            outputdescription[1] ="Floor slab thickness";
            outputdescription[2]="Width of gravel pit beside basement wall";
            outputdescription[3]="Gravel depth extending above the floor slab";
            outputdescription[4]="Gravel depth below the floor slab";
        }
        public void writeout(System.IO.StreamWriter sw)
        {
            setoutput();
            basicwriteout bo = new basicwriteout();
            // 4 is the last index of the five-entry arrays.
            bo.write(sw, objecttype, 4, outputdata, outputdescription);
        }
        public void readin(System.IO.StreamReader sr)
        {
            basicreadin bi = new basicreadin();
            inputdata=bi.read(sr, 5);
            setinput();
        }
    }
    /// <summary>
    /// Interior section: slot 0 is the conditioned flag, slots 1 to 3 hold convection-only values
    /// and slots 4 to 6 convection-plus-radiation values, each triple in downward, upward,
    /// horizontal order.
    /// </summary>
    public class BSMTInterior
    {
        public int cond;
        public double downwardConvection;
        public double upwardConvection;
        public double HorizontalConvection;
        public double DownwardConvectionRadiation ;
        public double UpwardConvectionRadiation ;
        public double HorizontalConvectionRadiation;
        string objecttype = "Interior";
        string[] inputdata = new string[7];
        string[] outputdata = new string[7];
        string[] outputdescription = new string[7];
        public BSMTInterior()
        {
            cond = 1;
           downwardConvection=0.92;
           upwardConvection=4.04;
           HorizontalConvection=3.08;
           DownwardConvectionRadiation=6.13;
           UpwardConvectionRadiation=9.26;
           HorizontalConvectionRadiation=8.29;

        }
        public void writeout(System.IO.StreamWriter sw)
        {
            setoutput();
            basicwriteout bo = new basicwriteout();
            bo.write(sw, objecttype, 6, outputdata, outputdescription);
        }
        public void readin(System.IO.StreamReader sr)
        {
            basicreadin bi = new basicreadin();
            inputdata = bi.read(sr, 7);
            setinput();
        }
        private void setinput()
        {
            doubledecision dd = new doubledecision();
            // The flag is parsed first; unrecognised text keeps cond as it was, but the six
            // numbers are still read.
            if (inputdata[0] == "False" || inputdata[0] == "FALSE" || inputdata[0] == "false")
            {
                cond = 0;
            }
            else if (inputdata[0] == "True" || inputdata[0] == "TRUE" || inputdata[0] == "true")
            {
                cond = 1;
            }
            // Slots 1 to 3 are convection only and 4 to 6 convection with radiation, the same
            // layout setoutput writes.
            downwardConvection=dd.doubleoutput(inputdata[1]);
            upwardConvection=dd.doubleoutput(inputdata[2]);
            HorizontalConvection=dd.doubleoutput(inputdata[3]);
            DownwardConvectionRadiation = dd.doubleoutput(inputdata[4]);
            UpwardConvectionRadiation = dd.doubleoutput(inputdata[5]);
            HorizontalConvectionRadiation = dd.doubleoutput(inputdata[6]);
        }
        private void setoutput()
        {
            outputdescription[0] = "Flag: Is the basement conditioned?";
            outputdescription[1] = "Q Downward Convection Only";
            outputdescription[2] = "Q Upward Convection Only";
            outputdescription[3] = "Q HorizontalConvection Only";
            outputdescription[4] = "Q Downward Conv and Radiation";
            outputdescription[5] = "Q Upward Conv and Radiation";
            outputdescription[6] = "Q Horizontal Conv and Radiation";
            doubledecision dd = new doubledecision();
            if (cond == 0) { outputdata[0] = "False"; }
            else if (cond == 1) { outputdata[0] = "True"; }
            outputdata[1] = dd.stringoutput(downwardConvection);
            outputdata[2]=dd.stringoutput(upwardConvection);
            outputdata[3] = dd.stringoutput(HorizontalConvection);
            outputdata[4] = dd.stringoutput(DownwardConvectionRadiation);
            outputdata[5] = dd.stringoutput(UpwardConvectionRadiation);
            outputdata[6] = dd.stringoutput(HorizontalConvectionRadiation);
        }
    }
    /// <summary>
    /// Section of twelve monthly temperatures, January in slot 0 through December in slot 11, and a
    /// sine-wave amplitude in slot 12.
    /// </summary>
    public class BSMTComBldg
    {
        public double [] monthlytemps= new double[12];
        public double sinewaveamplitude;
       string objecttype = "ComBldg";
       string[] outputdata= new string[13];
       string[] inputdata = new string[13];
       string[] outputdescription = new string[13];
       public BSMTComBldg()
        {
            // Defaults to 20 for every month with zero amplitude.
            monthlytemps[0] = 20;
            monthlytemps[1] = 20;
            monthlytemps[2] = 20;
            monthlytemps[3] = 20;
            monthlytemps[4] = 20;
            monthlytemps[5] = 20;
            monthlytemps[6] = 20;
            monthlytemps[7] = 20;
            monthlytemps[8] = 20;
            monthlytemps[9] = 20;
            monthlytemps[10] = 20;
            monthlytemps[11] = 20;
            sinewaveamplitude = 0.0;
        }
        private void setoutput()
        {
            outputdescription[0] = "January average temperature";
            outputdescription[1] = "February average temperature";
            outputdescription[2] = "March average temperature";
            outputdescription[3] = "April average temperature";
            outputdescription[4] = "May average temperature";
            outputdescription[5] = "June average temperature";
            outputdescription[6] = "July average temperature";
            outputdescription[7] = "August average temperature";
            outputdescription[8] = "September average temperature";
            outputdescription[9] = "October average temperature";
            outputdescription[10] = "November average temperature";
            outputdescription[11] = "December average temperature";
            outputdescription[12] = "Daily variation sine wave amplitude";
            doubledecision dd = new doubledecision();
            // Month k goes to slot k, so the amplitude always follows the twelve months at index
            // 12.
            for (int k = 0; k < 12; k++)
            {
                outputdata[k] = dd.stringoutput(monthlytemps[k]);
            }
            outputdata[12] = dd.stringoutput(sinewaveamplitude);
        }
        private void setinput()
        {
            doubledecision dd = new doubledecision();
            for (int k = 0; k <12; k++)
            {
                monthlytemps[k] = dd.doubleoutput(inputdata[k]);
            }
            sinewaveamplitude = dd.doubleoutput(inputdata[12]);
        }
        public void writeout(System.IO.StreamWriter sw)
        {
            setoutput();
            basicwriteout bo = new basicwriteout();
            // 12 is the last index of the thirteen-entry arrays.
            bo.write(sw, objecttype, 12, outputdata, outputdescription);
        }
        public void readin(System.IO.StreamReader sr)
        {
            basicreadin bi = new basicreadin();
            inputdata = bi.read(sr, 13);
            setinput();
        }
    }
    /// <summary>
    /// Equivalent-slab section with an area-to-perimeter ratio and a sizing flag written as False
    /// or True.
    /// </summary>
    public class BSMTEquivSlab
    {
        public double apratio;
        public int equivsizing;
        string objecttype = "EquivSlab";
        string[] inputdata = new string[2];
        string[] outputdata= new string[2];
        string[] outputdescription = new string[2];
        /// <summary>
        /// One doubledecision instance is kept as a field and shared by setoutput and setinput,
        /// unlike most sections here, which create one per call.
        /// </summary>
        doubledecision dd = new doubledecision();
       public BSMTEquivSlab()
        {
            apratio = 15.0;
            equivsizing = 1;
        }
        private void setoutput()
        {
            outputdescription[0] = "The area to perimeter ratio for this slab";
            outputdescription[1] = "Will the dimensions of an equivalent slabe be calculated?";
            outputdata[0] = dd.stringoutput(apratio);
            if (equivsizing == 0)
            {
                outputdata[1] = "False";
            }
            else if (equivsizing == 1)
            {
                outputdata[1] = "True";
            }
        }
        private void setinput()
        {
            apratio = dd.doubleoutput(inputdata[0]);
            // Unrecognised text leaves equivsizing at its previous value, the default 1 if nothing
            // was read before.
            if (inputdata[1] == "False" || inputdata[1] == "FALSE" || inputdata[1] == "false")
            {
                equivsizing = 0;
            }
            else if (inputdata[1] == "True" || inputdata[1] == "TRUE" || inputdata[1] == "true")
            {
                equivsizing = 1;
            }
        }
        public void writeout(System.IO.StreamWriter sw)
        {
            setoutput();
            basicwriteout bo = new basicwriteout();
            bo.write(sw, objecttype, 1, outputdata, outputdescription);
        }
        public void readin(System.IO.StreamReader sr)
        {
            basicreadin bi = new basicreadin();
            inputdata = bi.read(sr, 2);
            setinput();
        }
    }
    /// <summary>
    /// Grid-sizing section of three numbers, clearance, slab depth and basement depth, in slots 0,
    /// 1 and 2.
    /// </summary>
    public class BSMTEquivAutoGrid
    {
        public double clearance;
        public double SlabDepth;
        public double BaseDepth;
        string objecttype = "EquivAutoGrid";
        string[] outputdata = new string[3];
        string[] outputdescription = new string[3];
        string[] inputdata = new string[3];
        /// <summary>
        /// Shared by setoutput and setinput, as in BSMTEquivSlab.
        /// </summary>
        doubledecision dd = new doubledecision();
        public BSMTEquivAutoGrid()
        {
            clearance = 15.0;
            SlabDepth = 0.1;
            BaseDepth = 2.4;
        }
        private void setoutput()
        {
            outputdata[0] = dd.stringoutput(clearance);
            outputdata[1] = dd.stringoutput(SlabDepth);
            outputdata[2] = dd.stringoutput(BaseDepth);
            outputdescription[0] = "Distance from outside of wall to edge";
            outputdescription[1] = "Thickness of the floor slab";
            outputdescription[2] = "Depth of the basement wall below grade";
        }
        private void setinput()
        {
            clearance = dd.doubleoutput(inputdata[0]);
            SlabDepth = dd.doubleoutput(inputdata[1]);
            BaseDepth = dd.doubleoutput(inputdata[2]);
        }
        public void writeout(System.IO.StreamWriter sw)
        {
            setoutput();
            basicwriteout bo = new basicwriteout();
            // 2 is the last index of the three-entry arrays.
            bo.write(sw, objecttype, 2, outputdata, outputdescription);
        }
        public void readin(System.IO.StreamReader sr)
        {
            basicreadin bi = new basicreadin();
            inputdata = bi.read(sr, 3);
            setinput();
        }
    }
}
