/*
 * Each class here holds the fields of one simulation-setup object for an EnergyPlus input file and
 * sets defaults in its constructor. Where a class can read, readin pulls raw field strings through
 * basicreadin into inputdata, and setinput converts them into numbers or enum indices, keeping the
 * old value when text matches nothing. writeout prints the object as comma-separated lines ending
 * in ";", each with a "!-" field label. Some classes have version-7 overloads that read or write
 * extra trailing fields. EPSimulationParameters owns one default instance of each, plus an
 * EPVersion, and writes them in a fixed order.
 */
using System;
using System.IO;

namespace EnergyPlusLibrary
{
    /// <summary>
    /// Choice fields are stored as int indices into the nested enums and cast back to member names
    /// when written, so reordering enum members changes both parsing and output.
    /// </summary>
    public class EPBuilding
    {
        /// <summary>
        /// Member names are printed as field text by writefields, so their spelling is exactly what
        /// appears in the output.
        /// </summary>
        public enum terrain { Country, Suburbs, City, Ocean, Urban };
        public enum solar  {MinimalShadowing, FullExterior, FullInteriorAndExterior, FullExteriorWithReflections, FullInteriorAndExteriorWithReflections}

        public string BuildingName;
        public double buildingaxis;
        /// <summary>
        /// Index into terrain; setinput leaves it unchanged when the text matches none of the
        /// accepted spellings.
        /// </summary>
        public int Terraintype;
        public double loadconvergence;
        public double tempconvergence;
        /// <summary>
        /// Index into solar, handled the same way as Terraintype.
        /// </summary>
        public int solardistribution;
        public int warmupdays;
        public int minwarmup;

        public string objecttype = "Building";

        /// <summary>
        /// Replaced by the array basicreadin returns; setinput reads indices 0 to 6, and the
        /// version 7 path also reads index 7.
        /// </summary>
        string[] inputdata= new string[8];

        /// <summary>
        /// Unlike the parameterless constructor, this one defaults solar distribution to
        /// FullExterior; all other defaults are the same.
        /// </summary>
        public EPBuilding( string newname)
        {
            BuildingName = newname;
            buildingaxis = 0.0;
            Terraintype = (int)terrain.City;
            loadconvergence = 0.04;
            tempconvergence = 0.4;
            solardistribution = (int)solar.FullExterior;
            warmupdays = 25;
            minwarmup = 6;


        }//constructor

        /// <summary>
        /// BuildingName stays null here, and String.Format prints a null argument as an empty
        /// string, so writeout would emit an empty name field. EPSimulationParameters uses this
        /// constructor, so its building gets MinimalShadowing.
        /// </summary>
        public EPBuilding()
        {
            buildingaxis = 0.0;
            Terraintype = (int)terrain.City;
            loadconvergence = 0.04;
            tempconvergence = 0.4;
            solardistribution = (int)solar.MinimalShadowing;
            warmupdays = 25;
            minwarmup = 6;


        }//constructor

        /// <summary>
        /// The base form closes the object with ";" after warmup days and never writes minwarmup.
        /// </summary>
        public void writeout(StreamWriter sw)
        {
            writefields(sw, ";");
        }//write

        /// <summary>
        /// Writes the base fields; warmupend closes the warmup days field, so "," lets a further
        /// field follow.
        /// </summary>
        private void writefields(StreamWriter sw, string warmupend)
        {
            sw.WriteLine("  Building,");
            sw.Write("     {0},",BuildingName);
            sw.WriteLine("          !- Name");
            // Prints the axis with one decimal place, so 12.34 is written as "12.3".
            sw.Write("     {0},", buildingaxis.ToString("f1"));
            sw.WriteLine("          !- North Axis (deg}");
            // Casting back to the enum makes {0} print the member name, so 2 prints "City"; an int
            // with no matching member prints as its number.
            sw.Write("     {0},", (terrain)Terraintype);
            sw.WriteLine("          !- Terrain");
            sw.Write("     {0},", loadconvergence);
            sw.WriteLine("          !- Loads Convergence Tolerance Value");
            sw.Write("     {0},", tempconvergence);
            sw.WriteLine("          !- Temperature Convergence Tolerance Value {deltaC}");
            sw.Write("     {0},", (solar)solardistribution);
            sw.WriteLine("          !- Solar Distribution");
            // warmupend is joined onto the format string, so with ";" and 25 days the line starts
            // "     25;".
            sw.Write("     {0}" + warmupend,warmupdays);
            sw.WriteLine("          !- Maximum Number of Warmpup Days");

        }

        /// <summary>
        /// The version is compared exactly as a double, so 7.0 matches and 7.2 does not; any other
        /// version writes nothing at all.
        /// </summary>
        public void writeout(StreamWriter sw, double version)
        {
            //only for version 7
            if (version == 7)
            {
                // The version 7 form ends warmup days with a comma, so the minimum warmup field
                // closes the object.
                writefields(sw, ",");
                // The minimum warmup field ends with ";" and so closes the version 7 object.
                sw.Write("     {0};", minwarmup);
                sw.WriteLine("          !- Minimum Number of Warmpup Days");
                sw.WriteLine();
            }
        }//write v7

        /// <summary>
        /// Numbers go through doubledecision.doubleoutput. Each choice field must match one of
        /// exactly three spellings, such as "City", "city" or "CITY" (but not "cITY"); otherwise it
        /// keeps its previous value.
        /// </summary>
        void setinput()
        {
            doubledecision dd = new doubledecision();
            BuildingName = inputdata[0];
            buildingaxis = dd.doubleoutput(inputdata[1]);
            if (inputdata[2] == "Country" || inputdata[2] == "country" || inputdata[2] == "COUNTRY") Terraintype = (int)terrain.Country;
            else if (inputdata[2] == "Suburbs" || inputdata[2] == "suburbs" || inputdata[2] == "SUBURBS") Terraintype = (int)terrain.Suburbs;
            else if (inputdata[2] == "City" || inputdata[2] == "city" || inputdata[2] == "CITY") Terraintype = (int)terrain.City;
            else if (inputdata[2] == "Ocean" || inputdata[2] == "ocean" || inputdata[2] == "OCEAN") Terraintype = (int)terrain.Ocean;
            else if (inputdata[2] == "Urban" || inputdata[2] == "urban" || inputdata[2] == "URBAN") Terraintype = (int)terrain.Urban;
            // Field 3 is the loads tolerance and field 4 the temperature tolerance; fields 0 to 6
            // follow the order writefields prints.
            loadconvergence = dd.doubleoutput(inputdata[3]);
            tempconvergence = dd.doubleoutput(inputdata[4]);
            if (inputdata[5] == "MinimalShadowing" || inputdata[5] == "MINIMALSHADOWING" || inputdata[5] == "minimalshadowing") solardistribution = (int)solar.MinimalShadowing;
            else if (inputdata[5] == "FullExterior" || inputdata[5] == "FULLEXTERIOR" || inputdata[5] == "fullexterior") solardistribution = (int)solar.FullExterior;
            else if (inputdata[5] == "FullInteriorAndExterior" || inputdata[5] == "FULLINTERIORANDEXTERIOR" || inputdata[5] == "fullinteriorandexterior") solardistribution = (int)solar.FullInteriorAndExterior;
            else if (inputdata[5] == "FullExteriorWithReflections" || inputdata[5] == "FULLEXTERIORWITHREFLECTIONS" || inputdata[5] == "fullexteriorwithreflections") solardistribution = (int)solar.FullExteriorWithReflections;
            else if (inputdata[5] == "FullInteriorAndExteriorWithReflections" || inputdata[5] == "FULLINTERIORANDEXTERIORWITHREFLECTIONS" || inputdata[5] == "fullinteriorandexteriorwithreflections") solardistribution = (int)solar.FullInteriorAndExteriorWithReflections;
            // Convert.ToInt32 returns 0 for a null string and throws FormatException for text such
            // as "25.5" or "".
            warmupdays = Convert.ToInt32(inputdata[6]);

        }//set input

        /// <summary>
        /// For any version other than 7 this does nothing, so every field keeps its previous value.
        /// </summary>
        void setinput(double version)
        {
            if (version == 7)
            {
                setinput();
                // Index 7 exists only when readin asked basicreadin for eight fields.
                minwarmup = Convert.ToInt32(inputdata[7]);
            }
        }//set input v7

        //To read in object
        public void readin(StreamReader sr)
        {
            basicreadin br = new basicreadin();
            // Reads only seven fields, so minwarmup is not consumed from the stream and keeps its
            // value.
            inputdata = br.read(sr, 7);
            setinput();
  
        }

        /// <summary>
        /// The field count must match the overload of setinput: version 7 reads eight fields so
        /// index 7 exists for minwarmup.
        /// </summary>
        public void readin(StreamReader sr, double version)
        {
            int nfields = 7;
            if (version == 7) nfields = 8;
            basicreadin br = new basicreadin();
            inputdata = br.read(sr, nfields);
            if (version == 7) setinput(version);
            else setinput();

        }


    }//Building

    /// <summary>
    /// timestep holds a position in steps, not the count itself; writeout prints steps[timestep],
    /// so the default 3 writes 4 timesteps per hour.
    /// </summary>
    public class EPTimeStep
    {

        public int timestep;
        /// <summary>
        /// setinput maps each count to its position, for example "10" becomes 6; a timestep outside
        /// 0 to 11 makes writeout throw IndexOutOfRangeException.
        /// </summary>
        public int[] steps = {1,2,3,4,5,6,10,12,15,20,30,60};
        
        string inputdata;


        public string objecttype = "Timestep";

        public EPTimeStep()
        {
            timestep = 3;
        }//constructor

        public void writeout(StreamWriter sw)
        {
            sw.WriteLine("  Timestep,");
            sw.Write("     {0};", steps[timestep]);
            sw.WriteLine("          !- Number of Timesteps per Hour");
            sw.WriteLine();

        }//writeout

        public void readin(StreamReader sr)
        {
            // This local array hides the field; only its first element is copied to the string
            // field before setinput runs.
            string[] inputdata = new string[1];
            basicreadin br = new basicreadin();
            inputdata = br.read(sr, 1);
            this.inputdata = inputdata[0];
            setinput();
        }

        void setinput()
        {
            // Text other than these twelve counts, for example "8" or " 4", leaves timestep
            // unchanged.
            if (inputdata == "1") timestep = 0;
            else if (inputdata == "2") timestep = 1;
            else if (inputdata == "3") timestep = 2;
            else if (inputdata == "4") timestep = 3;
            else if (inputdata == "5") timestep = 4;
            else if (inputdata == "6") timestep = 5;
            else if (inputdata == "10") timestep = 6;
            else if (inputdata == "12") timestep = 7;
            else if (inputdata == "15") timestep = 8;
            else if (inputdata == "20") timestep = 9;
            else if (inputdata == "30") timestep = 10;
            else if (inputdata == "60") timestep = 11;

        }//set input



    }//timestep

     /// <summary>
     /// Holds one inside-surface algorithm as an index into algorithmchoices, defaulting to TARP.
     /// </summary>
     public class EPInsideConvectionAlgorithm
    {
        public enum algorithmchoices {Simple, Detailed, CeilingDiffuser, TARP, AdaptiveConvectionAlgorithm };

        public int algorithm;
        string inputdata;

        public string objecttype = "SurfaceConvectionAlgorithm:Inside";

        public EPInsideConvectionAlgorithm()
        {
            algorithm = (int)algorithmchoices.TARP;

        }//constructor

        public void writeout(StreamWriter sw)
        {

            sw.WriteLine("  SurfaceConvectionAlgorithm:Inside,");
            // The enum cast prints the member name, such as "TARP" for index 3.
            sw.Write("     {0};", (algorithmchoices)algorithm);
            sw.WriteLine("          !- Algorithm");
            sw.WriteLine();
        }//writeout

        public void readin(StreamReader sr)
        {
            string[] inputdata = new string[1];
            basicreadin br = new basicreadin();
            inputdata = br.read(sr, 1);
            this.inputdata = inputdata[0];
            setinput();
        }//readin

        void setinput()
        {
            // The first three choices accept three spellings, while TARP and
            // AdaptiveConvectionAlgorithm match only their exact case; unmatched text keeps the
            // old value.
            if (inputdata == "Simple" || inputdata == "SIMPLE" || inputdata == "simple") algorithm = (int)algorithmchoices.Simple;
            else if (inputdata == "Detailed" || inputdata == "DETAILED" || inputdata == "detailed") algorithm = (int)algorithmchoices.Detailed;
            else if (inputdata == "CeilingDiffuser" || inputdata == "CEILINGDIFFUSER" || inputdata == "ceilingdiffuser") algorithm = (int)algorithmchoices.CeilingDiffuser;
            else if (inputdata == "TARP") algorithm = (int)algorithmchoices.TARP;
            else if (inputdata == "AdaptiveConvectionAlgorithm") algorithm = (int)algorithmchoices.AdaptiveConvectionAlgorithm;
            

        }//set input



    }//EPInsideConvectionAlgorithm

     /// <summary>
     /// Holds one outside-surface algorithm as an index into algorithmchoices, defaulting to TARP.
     /// </summary>
     public class EPOutsideConvectionAlgorithm
     {

         /// <summary>
         /// The DOE2 member has no hyphen because C# identifiers cannot contain one; writeout and
         /// setinput translate it to and from "DOE-2".
         /// </summary>
         public enum algorithmchoices {Simple, Detailed, BLAST, TARP, DOE2, MoWiTT, SimpleCombined, AdaptiveConvectionAlgorithm}

         public int algorithm;
         string inputdata;

         public string objecttype = "SurfaceConvectionAlgorithm:Outside";

        public EPOutsideConvectionAlgorithm()
        {
            algorithm = (int)algorithmchoices.TARP;
        }//constructor

         public void writeout(StreamWriter sw)
         {
             sw.WriteLine("  SurfaceConvectionAlgorithm:Outside,");
             // Every choice except DOE2 prints its member name; DOE2 is written by hand so the
             // file gets "DOE-2".
             if (algorithm != (int)algorithmchoices.DOE2)sw.Write("     {0};", (algorithmchoices)algorithm);
             else sw.Write("     DOE-2;");
             sw.WriteLine("          !- Algorithm");
             sw.WriteLine();
         }//write


         void setinput()
         {
             // Simple and Detailed accept only two spellings here, unlike the inside algorithm's
             // three; unmatched text leaves the old value.
             if (inputdata == "Simple" || inputdata == "SIMPLE") algorithm = (int)algorithmchoices.Simple;
             else if (inputdata == "Detailed" || inputdata == "DETAILED") algorithm = (int)algorithmchoices.Detailed;
             else if (inputdata == "BLAST" || inputdata == "Blast" || inputdata == "blast") algorithm = (int)algorithmchoices.BLAST;
             else if (inputdata == "TARP" || inputdata == "Tarp" || inputdata == "tarp") algorithm = (int)algorithmchoices.TARP;
             else if (inputdata == "DOE-2" || inputdata == "Doe-2" || inputdata == "doe-2") algorithm = (int)algorithmchoices.DOE2;
             else if (inputdata == "MoWiTT" || inputdata == "Mowitt" || inputdata == "mowitt") algorithm = (int)algorithmchoices.MoWiTT;
             else if (inputdata == "SimpleCombined") algorithm = (int)algorithmchoices.SimpleCombined;
             else if (inputdata == "AdaptiveConvectionAlgorithm") algorithm = (int)algorithmchoices.AdaptiveConvectionAlgorithm;


         }//set input

         public void readin(StreamReader sr)
         {
             string[] inputdata = new string[1];
             basicreadin br = new basicreadin();
             inputdata = br.read(sr, 1);
             this.inputdata = inputdata[0];
             setinput();
         }//readin

     }//EPOutsideConvectionAlgorithm

     /// <summary>
     /// Holds the heat balance algorithm index and an integer surface temperature upper limit.
     /// </summary>
     public class EPHeatBalanceAlgorithm
     {
         public enum algorithmchoices {ConductionTransferFunction, MoisturePenetrationDepthConductionTransferFunction, ConductionFiniteDifference, CombinedHeatAndMoistureFiniteElement, ConductionFiniteDifferenceSimplified}

         public int algorithm;
         public int surftemplimit;

         string[] inputdata = new string[2];

         public string objecttype = "HeatBalanceAlgorithm";

         public EPHeatBalanceAlgorithm()
         {
             algorithm = (int)algorithmchoices.ConductionTransferFunction;
             surftemplimit = 200;


         }//constructor

         void setinput()
         {
             // Algorithm names must match exact case; any other text leaves the algorithm
             // unchanged.
             if (inputdata[0] == "ConductionTransferFunction") algorithm = (int)algorithmchoices.ConductionTransferFunction;
             else if (inputdata[0] == "MoisturePenetrationDepthConductionTransferFunction") algorithm = (int)algorithmchoices.MoisturePenetrationDepthConductionTransferFunction;
             else if (inputdata[0] == "ConductionFiniteDifference") algorithm = (int)algorithmchoices.ConductionFiniteDifference;
             else if (inputdata[0] == "CombinedHeatAndMoistureFiniteElement") algorithm = (int)algorithmchoices.CombinedHeatAndMoistureFiniteElement;
             else if (inputdata[0] == "ConductionFiniteDifferenceSimplified") algorithm = (int)algorithmchoices.ConductionFiniteDifferenceSimplified;

             doubledecision dd = new doubledecision();
             // The limit is parsed as a double, so a decimal limit such as "200.5" is accepted and
             // rounded to the integer field; a blank limit keeps the previous value.
             double limit = dd.doubleoutput(inputdata[1]);
             // Convert.ToInt32 on a double rounds half to even, so 200.5 becomes 200 and 201.5
             // becomes 202.
             if (dd.intoutput(limit) == 0) surftemplimit = Convert.ToInt32(limit);

         }//set input

         public void readin(StreamReader sr)
         {
             
             basicreadin br = new basicreadin();
             // Two fields: the algorithm name at index 0 and the temperature limit at index 1.
             inputdata = br.read(sr, 2);
             setinput();
         }//readin

         public void writeout(StreamWriter sw)
         {
             sw.WriteLine("  HeatBalanceAlgorithm,");
             sw.Write("     {0},", (algorithmchoices)algorithm);
             sw.WriteLine("          !- Algorithm");
             sw.Write("     {0};", surftemplimit);
             sw.WriteLine("          !- Surface Temperature Upper Limit");
             sw.WriteLine();
         }//write

     }//EPHeatBalanceAlgorithm

    /// <summary>
    /// polygonclipping and skydiffusemodel are codes where 0 means blank, 1 the first named choice
    /// and 2 the second; only the version 7 overloads read or write them.
    /// </summary>
    public class EPShadowCalculation
    {
        public int frequency;
        public int maximumfigures;
        public int polygonclipping;
        public int skydiffusemodel;

        string[] inputdata = new string[4];

        public string objecttype = "ShadowCalculation";

        /// <summary>
        /// The two version-7 codes stay 0, so a version 7 write gives blank fields for them until
        /// they are set.
        /// </summary>
        public EPShadowCalculation()
        {
            frequency = 20;
            maximumfigures = 15000;

        }//constructor



        void setinput()
        {
            // Both fields must be integer text; Convert.ToInt32 throws FormatException on "" or
            // "20.5".
            frequency = Convert.ToInt32(inputdata[0]);
            maximumfigures = Convert.ToInt32(inputdata[1]);

        }//set input
        /// <summary>
        /// frequency and maximumfigures are always set first; the extra fields at indices 2 and 3
        /// are parsed only for version 7.
        /// </summary>
        void setinput(double version)
        {
            setinput();
            if (version == 7)
            {
                // Text matching none of the three cases, including a different case such as
                // "sutherlandhodgman", leaves the previous code.
                if (inputdata[2] == "") polygonclipping =  0;
                else if (inputdata[2] == "ConvexWeilerAtherton") polygonclipping = 1;
                else if (inputdata[2] == "SutherlandHodgman") polygonclipping = 2;

                if (inputdata[3] == "") skydiffusemodel = 0;
                else if (inputdata[3] == "SimpleSkyDiffuseModeling") skydiffusemodel = 1;
                else if (inputdata[3] == "DetailedSkyDiffuseModeling") skydiffusemodel = 2;
            }
        }//set input v7

        public void readin(StreamReader sr)
        {

            basicreadin br = new basicreadin();
            // Reads only two fields, so the version-7 fields are not consumed from the stream.
            inputdata = br.read(sr, 2);
            setinput();
        }//readin

        /// <summary>
        /// For any version other than 7 nothing is read from the stream and no field changes.
        /// </summary>
        public void readin(StreamReader sr, double version)
        {
            if (version == 7)
            {
                basicreadin br = new basicreadin();
                inputdata = br.read(sr, 4);
                setinput(version);
            }
        }//read in v7

        /// <summary>
        /// The base form ends after maximum figures, so the clipping and sky diffuse fields are
        /// left out.
        /// </summary>
        public void writeout(StreamWriter sw)
        {
            sw.WriteLine("  ShadowCalculation,");
            sw.Write("     {0},", frequency);
            sw.WriteLine("          !- Calculation Frequency");
            sw.Write("     {0};", maximumfigures);
            sw.WriteLine("          !- Maximum Figures in Shadow Overlap Calculations");
            sw.WriteLine();
        }//write

        public void writeout(StreamWriter sw, double version)
        {
            //only for version 7
            if (version == 7)
            {
                sw.WriteLine("  ShadowCalculation,");
                sw.Write("     {0},", frequency);
                sw.WriteLine("          !- Calculation Frequency");
                sw.Write("     {0},", maximumfigures);
                sw.WriteLine("          !- Maximum Figures in Shadow Overlap Calculations");

                // A blank code writes only spaces before the comma, leaving the field empty in the
                // file; a code outside 0 to 2 writes nothing before the label.
                if (polygonclipping == 0) sw.Write("      ,");
                else if (polygonclipping == 1) sw.Write("     ConvexWeilerAtherton,");
                else if (polygonclipping == 2) sw.Write("     SutherlandHodgman,");
                sw.WriteLine("          !- Polygon Clipping Algorithm");
                // The sky diffuse field closes the object with ";", whether blank or named.
                if (skydiffusemodel == 0) sw.Write("      ;");
                else if (skydiffusemodel == 1) sw.Write("     SimpleSkyDiffuseModeling;");
                else if (skydiffusemodel == 2) sw.Write("     DetailedSkyDiffuseModeling;");
                sw.WriteLine("          !- Sky Diffuse Modeling Algorithm");

            }
        }//write

    }//EPShadowCalculation

    /// <summary>
    /// Has no readin, so its values come only from the constructor defaults or direct assignment to
    /// the public fields.
    /// </summary>
    public class EPConvergenceLimits
    {
        public int timestep;
        public int hvaciterations;
        public int minplantiteration;
        public int maxplantiteration;

        public string objecttype = "ConvergenceLimits";

        public EPConvergenceLimits()
        {
            timestep = 1;
            hvaciterations = 20;
            minplantiteration = 2;
            maxplantiteration = 8;

        }//constructor

        /// <summary>
        /// The base form writes only timestep and HVAC iterations; the plant iteration limits are
        /// written only by the version 7 overload.
        /// </summary>
        public void writeout(StreamWriter sw)
        {
            sw.WriteLine("  ConvergenceLimits,");
            sw.Write("     {0},", timestep);
            sw.WriteLine("          !- Calculation Frequency");
            sw.Write("     {0};", hvaciterations);
            sw.WriteLine("          !- Maximum HVAC Iterations");
            sw.WriteLine();
        }//writeout

        public void writeout(StreamWriter sw, double version)
        {
            //only for version 7
            if (version == 7)
            {
                sw.WriteLine("  ConvergenceLimits,");
                sw.Write("     {0},", timestep);
                sw.WriteLine("          !- Calculation Frequency");
                sw.Write("     {0},", hvaciterations);
                sw.WriteLine("          !- Maximum HVAC Iterations");
                sw.Write("     {0},", minplantiteration);
                sw.WriteLine("          !- Minimum Plant Iterations");
                sw.Write("     {0};", maxplantiteration);
                sw.WriteLine("          !- Maximum Plant Iterations");
                sw.WriteLine();
            }
        }//write

    }//EPConvergenceLimits


    /// <summary>
    /// Holds one multiplier value, defaulting to 1.0.
    /// </summary>
    public class EPZoneCapacitanceMultiplier
    {
        public double Multiplier;

        public string objecttype = "ZoneCapacitanceMultiplier";
        string inputdata;

        public EPZoneCapacitanceMultiplier()
        {
            Multiplier = 1.0;
        }//constructor

        public void writeout(StreamWriter sw)
        {
            sw.WriteLine("  ZoneCapacitanceMultiplier,");
            sw.Write("     {0};", Multiplier);
            sw.WriteLine("          !- Multiplier");
            sw.WriteLine();
        }//write out

        /// <summary>
        /// Writes nothing for any version, so callers of this overload get no
        /// ZoneCapacitanceMultiplier object.
        /// </summary>
        public void writeout(StreamWriter sw, double version)
        {
        }//write out

        void setinput()
        {
            doubledecision dd = new doubledecision();
            // The single raw field goes through doubledecision.doubleoutput, which gives the
            // multiplier.
            Multiplier =  dd.doubleoutput(inputdata);
        }//set input

        public void readin(StreamReader sr)
        {
            string[] inputdata = new string[1];
            basicreadin br = new basicreadin();
            inputdata = br.read(sr, 1);
            this.inputdata = inputdata[0];
            setinput();
        }//readin


    }//EPZoneCapcitanceMultiplier

    /// <summary>
    /// Each flag is 0 for No and 1 for Yes; sizing flags default to No and both run flags to Yes.
    /// </summary>
    public class EPSimulationControl
    {

        /// <summary>
        /// Used only by the constructor; writeout gets its printed names from EPgeneral.decision,
        /// not from this enum.
        /// </summary>
        enum decision{No, Yes}

        public int zonesizing;
        public int systemsizing;
        public int plantsizing;
        public int simsizing;
        public int simweather;
        
        string[] inputdata = new string[5];

        public string objecttype = "SimulationControl";

        public EPSimulationControl()
        {
            zonesizing = 0;
            systemsizing = 0;
            plantsizing = 0;
            simsizing =  (int)decision.Yes;
            simweather = (int)decision.Yes;

        }//constructor
 
        public void writeout(StreamWriter sw)
        {
            sw.WriteLine("  SimulationControl,");
            // Each flag is cast to EPgeneral.decision so {0} prints a name rather than the number.
            sw.Write("     {0},", (EPgeneral.decision)zonesizing);
            sw.WriteLine("          !- Do Zone Sizing Calculation");
            sw.Write("     {0},", (EPgeneral.decision)systemsizing);
            sw.WriteLine("          !- Do System Sizing Calculation");
            sw.Write("     {0},", (EPgeneral.decision)plantsizing);
            sw.WriteLine("          !- Do Plant Sizing Calculation");
            sw.Write("     {0},", (EPgeneral.decision)simsizing);
            sw.WriteLine("          !- Run Simulation for Sizing Periods");
            sw.Write("     {0};", (EPgeneral.decision)simweather);
            sw.WriteLine("          !- Run Simulation for Weather File Run Periods");
            sw.WriteLine();

        }//writeout

        void setinput()
        {

            // Each of the five flags accepts "No", "NO", "no", "Yes", "YES" or "yes"; any other
            // text keeps that flag's previous value.
            if (inputdata[0] == "No" || inputdata[0] == "NO" || inputdata[0] == "no") zonesizing = 0;
            else if (inputdata[0] == "Yes" || inputdata[0] == "YES" || inputdata[0] == "yes") zonesizing = 1;
            if (inputdata[1] == "No" || inputdata[1] == "NO" || inputdata[1] == "no") systemsizing = 0;
            else if (inputdata[1] == "Yes" || inputdata[1] == "YES" || inputdata[1] == "yes") systemsizing = 1;
            if (inputdata[2] == "No" || inputdata[2] == "NO" || inputdata[2] == "no") plantsizing = 0;
            else if (inputdata[2] == "Yes" || inputdata[2] == "YES" || inputdata[2] == "yes") plantsizing = 1;
            if (inputdata[3] == "No" || inputdata[3] == "NO" || inputdata[3] == "no") simsizing = 0;
            else if (inputdata[3] == "Yes" || inputdata[3] == "YES" || inputdata[3] == "yes") simsizing = 1;
            if (inputdata[4] == "No" || inputdata[4] == "NO" || inputdata[4] == "no") simweather = 0;
            else if (inputdata[4] == "Yes" || inputdata[4] == "YES" || inputdata[4] == "yes") simweather = 1;

        }//set input

        public void readin(StreamReader sr)
        {
            basicreadin br = new basicreadin();
            // The five fields are read in the same order that writeout prints them.
            inputdata = br.read(sr, 5);
            setinput();
        }//readin

    }//EPSimulation Control

    /// <summary>
    /// Every member is built with its parameterless constructor when the object is created, so all
    /// values start as those defaults.
    /// </summary>
    public class EPSimulationParameters
    {

        EPVersion version = new EPVersion();
        EPSimulationControl sim = new EPSimulationControl();
        EPBuilding bld = new EPBuilding();
        EPTimeStep step = new EPTimeStep();
        EPInsideConvectionAlgorithm inside = new EPInsideConvectionAlgorithm();
        EPOutsideConvectionAlgorithm outside = new EPOutsideConvectionAlgorithm();
        EPHeatBalanceAlgorithm balance = new EPHeatBalanceAlgorithm();
        EPShadowCalculation shadow = new EPShadowCalculation();
        EPZoneCapacitanceMultiplier zcm = new EPZoneCapacitanceMultiplier();
        EPConvergenceLimits cl = new EPConvergenceLimits();

        /// <summary>
        /// Only the building name is set; everything else keeps the member defaults, including
        /// MinimalShadowing for the building.
        /// </summary>
        public EPSimulationParameters(string newname)
        {
            //Inputs
            bld.BuildingName = newname;

        }

        /// <summary>
        /// Objects are written in this fixed order using only the base overloads, so no version-7
        /// fields (minimum warmup, shadow clipping and sky model, plant iterations) reach the file.
        /// </summary>
        public void writeout(StreamWriter sw)
        {

            version.writeout(sw);
            sim.writeout(sw);
            bld.writeout(sw);
            step.writeout(sw);
            inside.writeout(sw);
            outside.writeout(sw);
            balance.writeout(sw);
            shadow.writeout(sw);
            zcm.writeout(sw);
            cl.writeout(sw);



        }
  





    }//end EP Simulation Parameters

}//namespace
