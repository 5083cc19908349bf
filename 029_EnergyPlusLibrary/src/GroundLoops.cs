using System;
using System.IO;

namespace EnergyPlusLibrary
{
    /// <summary>
    /// Holds the ground preprocessor inputs for a slab and a basement, together with flags showing
    /// which of them are in use.
    /// </summary>
    public class GroundPreprocess
    {
        public AllSlab slab = new AllSlab();
        public AllBsmt basmement = new AllBsmt();

        public bool slabflag;
        public bool bsmtflag;

    }

    /// <summary>
    /// The slab input file, made of seven sections. Each section keeps its constructor defaults
    /// until a block with the same name is read.
    /// </summary>
    public class AllSlab
    {
        SlabMaterials Material = new SlabMaterials();
        SlabMatlProps MaterialProperties = new SlabMatlProps();
        SlabBoundConds BoundaryConditions = new SlabBoundConds();
        SlabBldgProps BuildingProperties = new SlabBldgProps();
        SlabInsulation Insulation = new SlabInsulation();
        SlabEquivSlab Equivalent = new SlabEquivSlab();
        SlabEquivAutoGrid EqAutoGrid = new SlabEquivAutoGrid();

        /// <summary>
        /// Reads until end of stream. Blank lines and lines starting with "!" are skipped. Each
        /// recognised section name hands the reader to that section, which then takes its own
        /// fields from the next lines. Unknown names are ignored.
        /// </summary>
        public void readin(StreamReader sr)
        {
            string line;
            while ((line = sr.ReadLine()) != null)
            {
                if (!(line.StartsWith("!") || line == ""))
                {
                    // The name is the text before the first comma or semicolon. A line made only
                    // of separators gives an empty array, and indexing it would then throw.
                    string[] paramdescrip = line.Split(new[] { ",", ";" }, StringSplitOptions.RemoveEmptyEntries); 
                    //split line into array of descriptor (which is first thing before whitespace) and parameters
                    string descriptor = paramdescrip[0].Trim();
              
                    if (descriptor == "Materials")
                    {
                        Material.readin(sr);
                    }
                    else if (descriptor == "MatlProps")
                    {
                        MaterialProperties.readin(sr);
                    }
                    else if (descriptor == "BoundConds")
                    {
                        BoundaryConditions.readin(sr);
                    }
                    else if (descriptor == "BldgProps")
                    {
                        BuildingProperties.readin(sr);
                    }
                    else if (descriptor == "Insulation")
                    {
                        Insulation.readin(sr);
                    }
                    else if (descriptor == "EquivSlab")
                    {
                        Equivalent.readin(sr);
                    }
                    else if (descriptor == "EquivAutoGrid")
                    {
                        EqAutoGrid.readin(sr);
                    }
       
                }

            }
        }

        /// <summary>
        /// Sections are written in a fixed order, with one blank line between them, matching the
        /// names that readin recognises.
        /// </summary>
        public void writeout(StreamWriter sw)
        {
            Material.writeout(sw);
            sw.WriteLine();
            MaterialProperties.writeout(sw);
            sw.WriteLine();
            BoundaryConditions.writeout(sw);
            sw.WriteLine();
            BuildingProperties.writeout(sw);
            sw.WriteLine();
            Insulation.writeout(sw);
            sw.WriteLine();
            Equivalent.writeout(sw);
            sw.WriteLine();
            EqAutoGrid.writeout(sw);
        }
    }

    /// <summary>
    /// The Materials block: 9 numeric fields, in the order used by setinput and setoutput.
    /// </summary>
    public class SlabMaterials
    {
        //Define array A 38 with 9 entries with the following descriptions in order
        string[] inputdata = new string[9];
        string[] outputdescription = new string[9];
        string[] outputdata = new string[9];

        // Define variable NMAT{}	
        public double nmat;

        //Define variable: ALBEDO{   } Surface albedo for incoming shortwave radiation
        public double albedoNoSnow;
        public double albedoSnow;

        //Define variable: EPSLW{    } Surface emissivity for outgoing infrared radiation
        public double emissivityNoSnow;
        public double emissivitySnow;

        //Define variable: Z0{  m    } Surface roughness
        public double roughnessNoSnow;
        public double roughnessSnow;

        //Define variable: HIN{ W/m2-K } Indoor air convection heat transfer coefficient
        public double HdownwardFlow;
        public double HupwardFlow;

        string objecttype = "Materials";

        /// <summary>
        /// The defaults are used when no Materials block is read.
        /// </summary>
        public SlabMaterials()
        {
            nmat = 2;
            albedoNoSnow = .158; albedoSnow = .379;
            emissivityNoSnow = .9; emissivitySnow = .9;
            roughnessNoSnow = .75; roughnessSnow = .03;
            HdownwardFlow = 6.13; HupwardFlow = 9.26;
        }

        public void writeout(StreamWriter sw)
        {
            setoutput();
            //take all the outputdescriptions and the outputdata along with the field count and output the object
            basicwriteout writeout = new basicwriteout();
            // The count passed here is 8, one less than the 9 fields. This is the same
            // count-minus-one pattern used by the other sections.
            writeout.write(sw, objecttype, 8, outputdata, outputdescription);

        }

        public void readin(StreamReader sr)
        {
            basicreadin stringout = new basicreadin();
            inputdata = stringout.read(sr, 9);
            setinput();
        }

        /// <summary>
        /// The field positions must stay in step with setoutput so that a read followed by a write
        /// gives the same field order.
        /// </summary>
        private void setinput()
        {
            doubledecision doubleout = new doubledecision();
            this.nmat = doubleout.doubleoutput(inputdata[0]);

            this.albedoNoSnow = doubleout.doubleoutput(inputdata[1]); 
            this.albedoSnow = doubleout.doubleoutput(inputdata[2]);

            this.emissivityNoSnow = doubleout.doubleoutput(inputdata[3]);
            this.emissivitySnow = doubleout.doubleoutput(inputdata[4]);

            this.roughnessNoSnow = doubleout.doubleoutput(inputdata[5]);
            this.roughnessSnow = doubleout.doubleoutput(inputdata[6]);

            this.HdownwardFlow = doubleout.doubleoutput(inputdata[7]);
            this.HupwardFlow = doubleout.doubleoutput(inputdata[8]);
        }

        private void setoutput()
        {
            outputdescription[0] = "NMAT: Number of Materials";
            outputdescription[1] = "Albedo:Surface albedo: No Snow";
            outputdescription[2] = "Albedo:Surface Albedo: Snow";
            outputdescription[3] = "EPSLW: Surface Emissivity: No Snow";
            outputdescription[4] = "EPSLW: Surface Emissivity: Snow";
            outputdescription[5] = "Z0: Surface Roughness: No Snow";
            outputdescription[6] = "Z0: Surface Roughness: Snow";
            outputdescription[7] = "HIN: Indoor HConv: Downward Flow {W/m2-K}";
            outputdescription[8] = "HIN: Indoor HConv: Upward {W/m2-K}";

            doubledecision doubleout = new doubledecision();
            outputdata[0] = doubleout.stringoutput(nmat);
            outputdata[1] = doubleout.stringoutput(albedoNoSnow);
            outputdata[2] = doubleout.stringoutput(albedoSnow);
            outputdata[3] = doubleout.stringoutput(emissivityNoSnow);
            outputdata[4] = doubleout.stringoutput(emissivitySnow);
            outputdata[5] = doubleout.stringoutput(roughnessNoSnow);
            outputdata[6] = doubleout.stringoutput(roughnessSnow);
            outputdata[7] = doubleout.stringoutput(HdownwardFlow);
            outputdata[8] = doubleout.stringoutput(HupwardFlow);
        }
    }

    /// <summary>
    /// The MatlProps block: 6 fields, with slab values before soil values for each property.
    /// </summary>
    public class SlabMatlProps
    {
        //   Define array A 38 with 6 entries with the following descriptions in order
        string[] inputdata = new string[6];
        string[] outputdescription = new string[6];
        string[] outputdata = new string[6];

        //Define variable: RHO{kg/m3}   Density
        public double slabDensity;
        public double soilDensity;
        //Define variable: CP{J/kg-K}   Specific Heat
        public double slabCp;
        public double soilCp;
        //Define variable: TCon{W/m-K}  Thermal Conductivity
        public double slabK;
        public double soilK;

        string objecttype = "MatlProps";

        public SlabMatlProps()
        {
            slabDensity = 2300; soilDensity = 1200;
            slabCp = 653; soilCp = 1200;
            slabK = .93; soilK = 1;
        }

        public void writeout(StreamWriter sw)
        {
            setoutput();

            //take all the outputdescriptions and the outputdata along with the field count and output the object
            basicwriteout writeout = new basicwriteout();
            writeout.write(sw, objecttype, 5, outputdata, outputdescription);
        }

        public void readin(StreamReader sr)
        {
            basicreadin stringout = new basicreadin();
            inputdata = stringout.read(sr, 6);
            setinput();
        }

        private void setinput()
        {
            doubledecision doubleout = new doubledecision();
            this.slabDensity = doubleout.doubleoutput(inputdata[0]);
            this.soilDensity = doubleout.doubleoutput(inputdata[1]);
            this.slabCp = doubleout.doubleoutput(inputdata[2]);
            this.soilCp = doubleout.doubleoutput(inputdata[3]);
            this.slabK = doubleout.doubleoutput(inputdata[4]);
            this.soilK = doubleout.doubleoutput(inputdata[5]);
        }

        private void setoutput()
        {
            outputdescription[0] = "RHO: Slab Material density {kg/m3}";
            outputdescription[1] = "RHO: Soil Density {kg/m3}";
            outputdescription[2] = "CP: Slab CP {J/kg-K}";
            outputdescription[3] = "CP: Soil CP {J/kg-K}";
            outputdescription[4] = "TCON: Slab k {W/m-K}";
            outputdescription[5] = "TCON: Soil k {W/m-K}";

            doubledecision doubleout = new doubledecision();
            outputdata[0] = doubleout.stringoutput(slabDensity);
            outputdata[1] = doubleout.stringoutput(soilDensity);
            outputdata[2] = doubleout.stringoutput(slabCp);
            outputdata[3] = doubleout.stringoutput(soilCp);
            outputdata[4] = doubleout.stringoutput(slabK);
            outputdata[5] = doubleout.stringoutput(soilK);
        }
    }

    /// <summary>
    /// The BoundConds block: 5 fields. The three Y/N flags are kept as 0 or 1.
    /// </summary>
    public class SlabBoundConds
    {
        //Define array A 38 with 5 entries with the following descriptions in order
        string[] inputdata = new string[5];
        string[] outputdescription = new string[5];
        string[] outputdata = new string[5];

        //Define variable EVTR               :    char[2];        //  is  surface  evapotranspiration modeled ('Y' or 'N')     
        public int surfaceEvapotranspiration;
        //Define variable FIXBC              :    char[2];        //  is lower boundary at fixed temperature ('Y' or 'N')
        public int LowerBoundaryatFixedTemp;
        //Define variable TDEEPin{C}         :    double;	     //  user input lower boundary temperature, used if FIXBC is "Y"
        public double TDeepin;
        //Define variable A3 USRHflag        :    char[2];        //  is the ground surface h specified by the user ('Y' or 'N') 
        public int UserspecifiedH;
        //Define variable N2:USRH{W/m2 - K}  :    double;         //  user-specified ground surface heat transfer coefficient 
        public double GroundH;//             may be any value if USRHflag is N, but -999 might be a good choice	
	
        string objecttype = "BoundConds";

        public SlabBoundConds()
        {
            surfaceEvapotranspiration = 1; LowerBoundaryatFixedTemp = 1;
            TDeepin = 10;
            // -999 fills GroundH while the user-specified flag is off.
            UserspecifiedH = 0; GroundH = -999;
        }

        public void writeout(StreamWriter sw)
        {
            setoutput();
            //take all the outputdescriptions and the outputdata along with the field count and output the object
            basicwriteout writeout = new basicwriteout();
            writeout.write(sw, objecttype, 4, outputdata, outputdescription);
        }

        public void readin(StreamReader sr)
        {
            basicreadin stringout = new basicreadin();
            inputdata = stringout.read(sr, 5);
            setinput();
        }

        /// <summary>
        /// A flag is recognised only as FALSE/False/false or TRUE/True/true. Any other text, such
        /// as "Y", leaves the current value in place.
        /// </summary>
        private void setinput()
        {
            //needed in this one for handling the yes or no as two choice strings or booleans or yes or no
            doubledecision doubleout = new doubledecision();

            if ((inputdata[0] == "FALSE") || (inputdata[0] == "False") || (inputdata[0] == "false"))
            {
                this.surfaceEvapotranspiration = 0;
            }
            else if ((inputdata[0] == "TRUE") || (inputdata[0] == "True") || (inputdata[0] == "true"))
            {
                this.surfaceEvapotranspiration = 1;
            }
            if ((inputdata[1] == "FALSE") || (inputdata[1] == "False") || (inputdata[1] == "false"))
            {
                this.LowerBoundaryatFixedTemp = 0;
            }
            else if ((inputdata[1] == "TRUE") || (inputdata[1] == "True") || (inputdata[1] == "true"))
            {
                this.LowerBoundaryatFixedTemp = 1;
            }

            this.TDeepin = doubleout.doubleoutput(inputdata[2]);

            if ((inputdata[3] == "FALSE") || (inputdata[3] == "False") || (inputdata[3] == "false"))
            {
                this.UserspecifiedH = 0;
            }
            else if ((inputdata[3] == "TRUE") || (inputdata[3] == "True") || (inputdata[3] == "true"))
            {
                this.UserspecifiedH = 1;
            }

            this.GroundH = doubleout.doubleoutput(inputdata[4]);
        }

        /// <summary>
        /// Flags with values other than 0 or 1 write nothing into their slot, so the slot keeps its
        /// previous content and is null on the first write.
        /// </summary>
        private void setoutput()
        {
            outputdescription[0] = "EVTR: Is surface evapotranspiration modeled";
            outputdescription[1] = "FIXBC: is the lower boundary at a fixed temperature";
            outputdescription[2] = "TDEEPin: User input lower boundary temperature if FIXBC is TRUE";
            outputdescription[3] = "A3 USRHflag: Is the ground surface h specified by the user?";
            outputdescription[4] = "N2:User specified ground surface heat transfer coeff: W/(m2 K)";

            doubledecision doubleout = new doubledecision();
            if (surfaceEvapotranspiration == 0)
            {
                outputdata[0] = "FALSE";
            }
            else if (surfaceEvapotranspiration == 1)
            {
                outputdata[0] = "TRUE";
            }
            if (LowerBoundaryatFixedTemp == 0)
            {
                outputdata[1] = "FALSE";
            }
            else if (LowerBoundaryatFixedTemp == 1)
            {
                outputdata[1] = "TRUE";
            }

            outputdata[2] = doubleout.stringoutput(TDeepin);
            if (UserspecifiedH == 0)
            {
                outputdata[3] = "FALSE";
            }
            else if (UserspecifiedH == 1)
            {
                outputdata[3] = "TRUE";
            }

            outputdata[4] = doubleout.stringoutput(GroundH);
        }
    }

    /// <summary>
    /// The BldgProps block: 17 fields. These are the years, shape and height, then 12 monthly
    /// indoor temperatures in fields 3 to 14, then the amplitude and the tolerance.
    /// </summary>
    public class SlabBldgProps
    {
        //define array A 38 with 17 entries with the following descriptions in order
        string[] inputdata = new string[17];
        string[] outputdescription = new string[17];
        string[] outputdata = new string[17];

        //Define variable: N1: IYRS          :     integer;	     //  Number of years to iterate for convergence   
        public double iterationyears;
        //   Define variable: N2:Shape      :              integer; /*  slab shapes; = 1 square; =2 length double width; 
        //                                                   than length double length; =0 rectangle double square;*/
        public int slabshape;
        //	Define variable: N3: HBLDG{m}      :    double;	     /*  building height; used to decide whether 
        //                                                 one-zone or two-zone temperature and pressure 
        //                                                 arrays are required      */
        public double bldgheight;
        //	Define variables
        //		TIN[JAN]{C}                    :	double      /*  January Indoor Average temperature set point   */ 
        //      TIN [FEB]                      :    double,/*  February Indoor Average temperature set point   */
        //      TIN [MAR]                      :    double,/*  March Indoor Average temperature set point      */
        //      TIN [APR]                      :    double,/*  April Indoor Average temperature set point      */
        //      TIN [MAY]                      :    double,/*  May Indoor Average temperature set point        */
        //      TIN [JUN]                      :    double,/*  June Indoor Average temperature set point       */
        //      TIN [JUL]                      :    double,/*  July Indoor Average temperature set point       */
        //      TIN [AUG]                      :    double,/*  August Indoor Average temperature set point     */
        //      TIN [SEP]                      :    double,/*  September Indoor Average temperature set point  */
        //      TIN [OCT]                      :    double,/*  October Indoor Average temperature set point    */
        //      TIN [NOV]                      :    double,/*  November Indoor Average temperature set point   */
        //      TIN [DEC]                      :    double;/*  December Indoor Average temperature set point   */
        public double[] IndoorTemps = new double[12];
        //	Define variable: TINAmp{C}         :    double;	     //  Daily sine wave variation amplitude
        public double sineamplitude;
        //	Define variable: N7:ConvTol        :    double; 	 //  Convergence Tolerance
        public double ConvergenceTolerance;

        string objecttype = "BldgProps";

        /// <summary>
        /// The default monthly setpoints are 18 C from January to March, 20 C from April to June,
        /// 22 C from July to October, and 20 C for November and December.
        /// </summary>
        public SlabBldgProps()

        {
            iterationyears = 10; slabshape = 0; bldgheight = 4; 
        
            IndoorTemps[0] = 18; IndoorTemps[1] = 18; IndoorTemps[2] = 18; IndoorTemps[3] = 20;
            IndoorTemps[4] = 20; IndoorTemps[5] = 20; IndoorTemps[6] = 22; IndoorTemps[7] = 22;
            IndoorTemps[8] = 22; IndoorTemps[9] = 22; IndoorTemps[10] = 20; IndoorTemps[11] = 20;
            
            sineamplitude = 0; ConvergenceTolerance = .1;
        }

        public void writeout(StreamWriter sw)
        {
            setoutput();
            //take all the outputdescriptions and the outputdata along with the field count and output the object
            basicwriteout writeout = new basicwriteout();
            writeout.write(sw, objecttype, 16, outputdata, outputdescription);
        }

        public void readin(StreamReader sr)
        {
            basicreadin stringout = new basicreadin();
            inputdata = stringout.read(sr, 17);
            setinput();
        }

        private void setinput()
        {
            doubledecision doubleout = new doubledecision();
            this.iterationyears = doubleout.doubleoutput(inputdata[0]);
            // The shape must be an integer string. Convert.ToInt32 throws on text such as "1.0"
            // and returns 0 for null.
            this.slabshape = Convert.ToInt32(inputdata[1]);
            this.bldgheight = doubleout.doubleoutput(inputdata[2]);

            for (int i = 0; i < 12; i ++)
            {
                // Month i reads field 3 + i, so for example December (i = 11) is field 14.
                this.IndoorTemps[i] = doubleout.doubleoutput(inputdata[3 + i]);
            }

            this.sineamplitude = doubleout.doubleoutput(inputdata[15]);
            this.ConvergenceTolerance = doubleout.doubleoutput(inputdata[16]);
            
        }

        private void setoutput()
        {
            outputdescription[0] = "IYRS: Number of years to iterate";
            outputdescription[1] = "Shape: Slab shape";
            outputdescription[2] = "HBLDG: Building height {m}";

            outputdescription[3] = "TIN1: January Indoor Average temperature set point {C}";
	        outputdescription[4] = "TIN2: February Indoor Average temperature set point {C}";
            outputdescription[5] = "TIN3: March Indoor Average temperature set point {C}";
            outputdescription[6] = "TIN4: April Indoor Average temperature set point {C}";
            outputdescription[7] = "TIN5: May Indoor Average temperature set point {C}";
            outputdescription[8] = "TIN6: June Indoor Average temperature set point {C}";
            outputdescription[9] = "TIN7: July Indoor Average temperature set point {C}";
            outputdescription[10] = "TIN8: August Indoor Average temperature set point {C}";
            outputdescription[11] = "TIN9: September Indoor Average temperature set point {C}";
            outputdescription[12] = "TIN10: October Indoor Average temperature set point {C}";
            outputdescription[13] = "TIN11: NovemberIndoor Average temperature set point {C}";
            outputdescription[14] = "TIN12: December Indoor Average temperature set point {C}";

            outputdescription[15] = "TINAmp: Daily sine wave variation amplitude {C}";
            outputdescription[16] = "ConvTol: Convergence Tolerance";

            doubledecision doubleout = new doubledecision();
            outputdata[0] = doubleout.stringoutput(iterationyears);
            outputdata[1] = slabshape.ToString();
            outputdata[2] = doubleout.stringoutput(bldgheight);
            for (int i = 0; i < 12; i++)
            {
                outputdata[3 + i] = doubleout.stringoutput(IndoorTemps[i]);
            }
            outputdata[15] = doubleout.stringoutput(sineamplitude);
            outputdata[16] = doubleout.stringoutput(ConvergenceTolerance); 
        }
    }
}
