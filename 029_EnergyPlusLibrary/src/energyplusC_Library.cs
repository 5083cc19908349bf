using System;
using System.Linq;
using System.IO;


namespace EnergyPlusLibrary
{
    /// <summary>
    /// The class holds twelve monthly ground surface temperatures for a single
    /// Site:GroundTemperature:BuildingSurface object. Index 0 is January and index 11 is December.
    /// </summary>
    public class EPgroundsurftemp
    {
        public double[] temps = new double[12];
        string objecttype = "Site:GroundTemperature:BuildingSurface";
        string[] outputdata = new string[12];
        string[] inputdata = new string[12];
        string[] outputdescription = new string[12];
        /// <summary>
        /// Default monthly temperatures range from 18 in January to March up to 21 in July to
        /// October.
        /// </summary>
        public EPgroundsurftemp()
        {
            temps[0] = 18;
            temps[1] = 18;
            temps[2] = 18;
            temps[3] = 19;
            temps[4] = 19;
            temps[5] = 19;
            temps[6] = 21;
            temps[7] = 21;
            temps[8] = 21;
            temps[9] = 21;
            temps[10] = 20;
            temps[11] = 20;
        }

        /// <summary>
        /// The descriptions are rebuilt on every write, and the data array is refilled from temps,
        /// so edits to temps show up in the next write.
        /// </summary>
        void setoutput()
        {
            outputdescription[0] = "January Ground Temperature";
            outputdescription[1] = "February Ground Temperature";
            outputdescription[2] = "March Ground Temperature";
            outputdescription[3] = "April Ground Temperature";
            outputdescription[4] = "May Ground Temperature";
            outputdescription[5] = "June Ground Temperature";
            outputdescription[6] = "July Ground Temperature";
            outputdescription[7] = "August Ground Temperature";
            outputdescription[8] = "September Ground Temperature";
            outputdescription[9] = "October Ground Temperature";
            outputdescription[10] = "November Ground Temperature";
            outputdescription[11] = "December Ground Temperature";

            doubledecision DD = new doubledecision();
            for (int i = 0; i < 12; i++)
            {
                outputdata[i] = DD.stringoutput(temps[i]);
            }
        }

        /// <summary>
        /// All twelve months are overwritten, with no per-field fallback. Whatever doubleoutput
        /// returns for a blank or unreadable field is stored.
        /// </summary>
        void setinput()
        {
            doubledecision DD = new doubledecision();
            for (int i = 0; i < 12; i++)
            {
                temps[i] =  DD.doubleoutput(inputdata[i]);
            }

        }


        public void writeout(System.IO.StreamWriter sw)
            {
                setoutput();
                basicwriteout OM = new basicwriteout();
                // 11 follows the writers' convention of passing one less than the 12 filled slots.
                OM.write(sw, objecttype, 11, outputdata, outputdescription);
            }

        /// <summary>
        /// Exactly 12 fields are requested. The array basicreadin returns replaces inputdata before
        /// it is parsed.
        /// </summary>
        public void readin(System.IO.StreamReader sr)
            {
                basicreadin BR = new basicreadin();
                inputdata = BR.read(sr, 12);
                setinput();
            }
    }


    ///<summary>
    ///
    /// an EnergyPlus Object - "Zone"
    ///
    /// A thermal zone is the control volume of dry air modeled in EnergyPlus.
    /// The basic zone object attached to a building surface is similar to the surface-oriented DOE-2 zone 
    /// except that the details of the heat balance calculations are based on the heat storage and heat 
    /// transfer coefficients of the attached surfaces, not on a lumped UA combining non-window transmission 
    /// loss and infiltration/ventilation gain.
    /// The zone does not actually own the surfaces (see BuildingSurface fields). The surfaces are grouped into
    /// a thermal zone by specifying a zone name and linking them to a zone.
    /// The zone also does not own the heating, cooling, hvac equipment.
    ///
    ///Field: Name 
    ///The name given to this particular thermal zone.
    ///Field: Direction of Relative North
    ///This angle, referenced the North axis of the building, is measured clockwise in degrees (East would
    ///be 90 degrees). This angle is used to rotate the coordinate systems from relative to absolute when headered
    ///in azimuth entries.
    ///Field: X Origin
    ///This X quantity is added to all the x coordinates of the surfaces in this thermal zone.
    ///Field: Y Origin
    ///This Y quantity is added to all the y coordinates of the surfaces in this thermal zone.
    ///Field: Z Origin
    ///This Z quantity is added to all the z coordinates of the surfaces in this thermal zone.
    ///Field: Type
    ///An integer >= 1, describes the type of this zone for special two stage prepro algorithm of solar calculations (see remarks).
    ///Field: Multiplier
    ///This multiplier multiplies everything within the zone such as people, lighting and equipment etc..
    ///This is ignored when sizing HVAC equipment but is used in energy calculations.
    ///Field: Ceiling Height (m)
    ///This field is currently an input for autocalculating the volume (if needed). In the future, it may have
    ///other uses such as giving a method for computing average window heights.
    ///Field: Volume (m3)
    ///The value of this field will be .NE. 0.0 only if it is input by the user. Else its value will be set
    ///to 1 or autocalculated. Even if autocalculated, the value is the solar distribution algorithm check tolerances.
    ///It used to be that the input here did not match the FLOOR area (within 5%) the volume would
    ///be recalculated = (Total Floor Area times the ceiling height), however, this has been changed
    ///- if volume is .NE. 0  then the value will be used in the Predefined tables, see Zone Summary
    ///Also, if the input for volume is not the same as that computed by surface geometry then additional
    ///reporting is done -- see additional attributes.
    ///Field: Zone Inside Convection Algorithm
    ///Indicates which convection model to use (based on zone).  If this value is not specified
    ///(i.e. left blank) then the Convection Coefficient model will be taken from the Flexible Model
    ///set in the SurfaceConvectionAlgorithm:Inside object.  If this value is specified (i.e. not left blank)
    ///then all surfaces in this zone will use this model as its over ride to the global SurfaceConvectionAlgorithm:Inside
    ///Field: Zone Outside Convection Algorithm
    ///Indicates which convection model to use (based on zone).  If this value is not specified
    ///(or it is "blank"), then the Convection Coefficient model will be taken from the Flexible Model
    ///set in the SurfaceConvectionAlgorithm:OutsideObject.
    ///If this value is specified (i.e. not blank) then all surfaces in this zone
    ///will use this model as its override to the global SurfaceConvectionAlgorithm:Outside
    ///Field: Part of Total Floor Area
    ///This field is used to include the floor area of the zone divided into FloorArea in the building's calculation,
    ///only for zones that will be simulated by configuring HVACTemplate:Zone:VRF and ZoneHVAC:TerminalUnit:VariableRefrigerantFlow.
    ///</summary>
    public class EPZone
    {
        public string objecttype = "Zone";
        public string zonename;
        public double relnorthdirection;
        public double xorigin;
        public double yorigin;
        public double zorigin;
        public int type;
        public int multiplier;
        public double ceilingheight;
        public double volume;


        /// <summary>
        /// Each subclass below declares its own surfaces field, which hides this one instead of
        /// replacing it. Code that holds the object as an EPZone sees this 30-element array, and
        /// code that holds the subclass type sees the subclass array.
        /// </summary>
        public EPBuildingSurface_Detailed[] surfaces = new EPBuildingSurface_Detailed[30];

        public double floorarea;
        /// <summary>
        /// This is stored as an int rather than as insidealgorithmchoices. Codes 0 to 4 follow that
        /// enum, 5 means TARP and 6 means AdaptiveConvectionAlgorithm, which have no enum member.
        /// </summary>
        public int insideconvectionalgorithm;
        /// <summary>
        /// This is stored as an int rather than as outsidealgorithmchoices. Codes 0 to 6 follow
        /// that enum, where 6 is BLANK, 7 means SimpleCombined and 8 means
        /// AdaptiveConvectionAlgorithm.
        /// </summary>
        public int outsideconvectionalgorithm;
        public int partoftotalfloorarea;
        /// <summary>
        /// This is not set anywhere in this class. Keeping it consistent with the entries filled in
        /// surfaces is left to callers.
        /// </summary>
        public int nsurfaces;


        /// <summary>
        /// These arrays are sized for the 13-field 7.0 layout. The 12-field layout leaves the last
        /// slot unused.
        /// </summary>
        string[] inputdata = new string[13];
        string[] outputdata = new string[13];
        string[] outputdescription = new string[13];
        /// <summary>
        /// A single formatter instance is shared by setinput and setoutput.
        /// </summary>
        doubledecision DD = new doubledecision();
        public enum insidealgorithmchoices {Simple, Detailed, CeilingDiffuser, TrombeWall, BLANK};
        public enum outsidealgorithmchoices {Simple, Detailed, BLAST, TARP, DOE2, MoWiTT, BLANK};
        public enum decision {No,Yes};

       /// <summary>
       /// The defaults are written if a field is never read: type 1, multiplier 1, Detailed
       /// convection on both sides and included in the total floor area. Ceiling height and volume
       /// stay at 0.
       /// </summary>
       public EPZone()
        {
             relnorthdirection =0.0;
             xorigin=0.0;
             yorigin=0.0;
             zorigin=0.0;
             type=1;
             multiplier=1;
             ceilingheight=0.0;
             volume=0.0;
             insideconvectionalgorithm=(int)insidealgorithmchoices.Detailed;
             outsideconvectionalgorithm=(int)outsidealgorithmchoices.Detailed;
             partoftotalfloorarea=(int)decision.Yes;
        }

        /// <summary>
        /// The version is compared with 7.0 exactly, so only that value selects the 13-field layout
        /// with Floor Area at index 9. Any other number, such as 7.1 or 8.0, reads the 12-field
        /// layout.
        /// </summary>
        public void readin(System.IO.StreamReader sr,double version)
            {
                basicreadin BR = new basicreadin();
                // Both branches replace inputdata with the array basicreadin returns, so its
                // length follows the field count requested, not the 13 allocated above.
                if(version==7.0)
                {
                    inputdata = BR.read(sr, 13);
                    setinput(version);
                }
                else
                {
                    inputdata = BR.read(sr, 12);
                    setinput(version);
                }
                
            }


        /// <summary>
        /// This writes a Zone object in the layout chosen by version. Call it with the same version
        /// that was used to read, or the field positions shift.
        /// </summary>
        public void writeout(System.IO.StreamWriter sw, double version)
            {
                // The count passed to basicwriteout is one less than the number of filled slots:
                // 11 for 12 fields and 12 for 13 fields. The ground-temperature and
                // other-side-coefficient writers follow the same pattern.
                int nfields = 11;
                if (version == 7.0)
                {
                    nfields = 12;
                }

                // In the 7.0 layout, Detailed (1) on either side is recoded before formatting:
                // outside becomes 6 and inside becomes 4, and setoutput writes both codes as an
                // empty field. The change is stored in the object, so a later write in any layout
                // also emits a blank for that side.
                if (version == 7.0)
                {
                    if (outsideconvectionalgorithm == 1)
                    {
                        outsideconvectionalgorithm = 6;
                    }
                    if (insideconvectionalgorithm == 1)
                    {
                        insideconvectionalgorithm = 4;
                    }
                }
                

                basicwriteout OM = new basicwriteout();
                setoutput(version);
                OM.write(sw, objecttype, nfields, outputdata, outputdescription);
            }

        /// <summary>
        /// Descriptions and data are filled in pairs at the same index. The field order must match
        /// the order that setinput reads for the same version.
        /// </summary>
        void setoutput(double version)
        {
            if (version == 7.0)// Version 7
            {
                outputdescription[0] = "Name";
                outputdescription[1] = "Direction of Relative North";
                outputdescription[2] = "X Origin";
                outputdescription[3] = "Y Origin";
                outputdescription[4] = "Z Origin";
                outputdescription[5] = "Type";
                outputdescription[6] = "Multiplier";
                outputdescription[7] = "Ceiling Height";
                outputdescription[8] = "Volume";
                outputdescription[9] = "Floor Area";
                outputdescription[10] = "Zone Inside Convection Algorithm";
                outputdescription[11] = "Zone Outside Convection Algorithm";
                outputdescription[12] = "Part of Total Floor Area";


                outputdata[0] = zonename;
                outputdata[1] = DD.stringoutput(relnorthdirection);
                outputdata[2] = DD.stringoutput(xorigin);
                outputdata[3] = DD.stringoutput(yorigin);
                outputdata[4] = DD.stringoutput(zorigin);
                outputdata[5] = type.ToString();
                // The multiplier is written through the double formatter, the same way as the
                // numeric fields, while Type is written with the integer ToString.
                outputdata[6] = DD.stringoutput(multiplier);
                outputdata[7] = DD.stringoutput(ceilingheight);
                outputdata[8] = DD.stringoutput(volume);
                outputdata[9] = DD.stringoutput(floorarea);
                if (insideconvectionalgorithm == (int)insidealgorithmchoices.Simple)
                {
                    outputdata[10] = "Simple";
                }
                else if (insideconvectionalgorithm == (int)insidealgorithmchoices.Detailed)
                {
                    outputdata[10] = "Detailed";
                }
                else if (insideconvectionalgorithm == (int)insidealgorithmchoices.CeilingDiffuser)
                {
                    outputdata[10] = "CeilingDiffuser";
                }
                else if (insideconvectionalgorithm == (int)insidealgorithmchoices.TrombeWall)
                {
                    outputdata[10] = "TrombeWall";
                }
                else if (insideconvectionalgorithm == (int)insidealgorithmchoices.BLANK)
                {
                    outputdata[10] = "";
                }
                else if (insideconvectionalgorithm == 5)
                {
                    outputdata[10] = "TARP";
                }
                else if (insideconvectionalgorithm == 6)
                    {
                        outputdata[10] = "AdaptiveConvectionAlgorithm";
                    }
                    

                if (outsideconvectionalgorithm == (int)outsidealgorithmchoices.Simple)
                {
                    outputdata[11] = "Simple";

                }
                else if (outsideconvectionalgorithm == (int)outsidealgorithmchoices.Detailed)
                {
                    outputdata[11] = "Detailed";
                }
                else if (outsideconvectionalgorithm == (int)outsidealgorithmchoices.BLAST)
                {

                    outputdata[11] = "BLAST";
                }
                else if (outsideconvectionalgorithm == (int)outsidealgorithmchoices.TARP)
                {
                    outputdata[11] = "TARP";
                }
                else if (outsideconvectionalgorithm == (int)outsidealgorithmchoices.DOE2)
                {
                    outputdata[11] = "DOE-2";
                }
                else if (outsideconvectionalgorithm == (int)outsidealgorithmchoices.MoWiTT)
                {
                    outputdata[11] = "MoWiTT";
                }
                else if (outsideconvectionalgorithm == 6)
                {
                    outputdata[11] = "";
                }
                else if (outsideconvectionalgorithm == 7)
                {
                    outputdata[11] = "SimpleCombined";
                }
                    
                 else if (outsideconvectionalgorithm == 8)
                {
                    outputdata[11] = "AdaptiveConvectionAlgorithm";

                }

                // A value other than 0 or 1 leaves this slot unchanged from a previous write.
                if (partoftotalfloorarea == (int)decision.No)
                {
                    outputdata[12] = "No";
                }
                if (partoftotalfloorarea == (int)decision.Yes)
                {
                    outputdata[12] = "Yes";
                }
            }
            else // NOT version 7
            {
                outputdescription[0] = "Name";
                outputdescription[1] = "Direction of Relative North";
                outputdescription[2] = "X Origin";
                outputdescription[3] = "Y Origin";
                outputdescription[4] = "Z Origin";
                outputdescription[5] = "Type";
                outputdescription[6] = "Multiplier";
                outputdescription[7] = "Ceiling Height";
                outputdescription[8] = "Volume";
                outputdescription[9] = "Zone Inside Convection Algorithm";
                outputdescription[10] = "Zone Outside Convection Algorithm";
                outputdescription[11] = "Part of Total Floor Area";


                outputdata[0] = zonename;
                outputdata[1] = DD.stringoutput(relnorthdirection);
                outputdata[2] = DD.stringoutput(xorigin);
                outputdata[3] = DD.stringoutput(yorigin);
                outputdata[4] = DD.stringoutput(zorigin);
                outputdata[5] = type.ToString();
                outputdata[6] = DD.stringoutput(multiplier);
                outputdata[7] = DD.stringoutput(ceilingheight);
                outputdata[8] = DD.stringoutput(volume);


                if (insideconvectionalgorithm == (int)insidealgorithmchoices.Simple)
                {
                    outputdata[9] = "Simple";
                }
                else if (insideconvectionalgorithm == (int)insidealgorithmchoices.Detailed)
                {
                    outputdata[9] = "Detailed";
                }
                else if (insideconvectionalgorithm == (int)insidealgorithmchoices.CeilingDiffuser)
                {
                    outputdata[9] = "CeilingDiffuser";
                }
                else if (insideconvectionalgorithm == (int)insidealgorithmchoices.TrombeWall)
                {
                    outputdata[9] = "TrombeWall";
                }
                else if (insideconvectionalgorithm == (int)insidealgorithmchoices.BLANK)
                {
                    outputdata[9] = "";
                }
                else if (insideconvectionalgorithm == 5)
                {
                    outputdata[9] = "TARP";
                }
                else if (insideconvectionalgorithm == 6)
                    {
                        outputdata[9] = "AdaptiveConvectionAlgorithm";
                    }

                if (outsideconvectionalgorithm == (int)outsidealgorithmchoices.Simple)
                {
                    outputdata[10] = "Simple";

                }
                else if (outsideconvectionalgorithm == (int)outsidealgorithmchoices.Detailed)
                {
                    outputdata[10] = "Detailed";
                }
                else if (outsideconvectionalgorithm == (int)outsidealgorithmchoices.BLAST)
                {
                    outputdata[10] = "BLAST";
                }
                else if (outsideconvectionalgorithm == (int)outsidealgorithmchoices.TARP)
                {
                    outputdata[10] = "TARP";
                }
                else if (outsideconvectionalgorithm == (int)outsidealgorithmchoices.DOE2)
                {
                    outputdata[10] = "DOE-2";
                }
                else if (outsideconvectionalgorithm == (int)outsidealgorithmchoices.MoWiTT)
                {
                    outputdata[10] = "MoWiTT";
                }
                else if (outsideconvectionalgorithm == 6)
                {
                    outputdata[10] = "";
                }
                else if (outsideconvectionalgorithm == 7)
                {
                    outputdata[10] = "SimpleCombined";
                }
                    
                 else if (outsideconvectionalgorithm == 8)
                {
                    outputdata[10] = "AdaptiveConvectionAlgorithm";

                }

                if (partoftotalfloorarea == (int)decision.No)
                {
                    outputdata[11] = "No";
                }

                if (partoftotalfloorarea == (int)decision.Yes)
                {
                    outputdata[11] = "Yes";
                }
            }


        }

        /// <summary>
        /// The two branches place fields at different indexes. From Floor Area onward, every field
        /// in the 7.0 layout sits one slot later than in the other layout. A field added to one
        /// branch must be mirrored by shifting the other.
        /// </summary>
        void setinput(double version)
        {
            if (version == 7.0)
            {
                zonename = inputdata[0];
                relnorthdirection = DD.doubleoutput(inputdata[1]);
                xorigin = DD.doubleoutput(inputdata[2]);
                yorigin = DD.doubleoutput(inputdata[3]);
                zorigin = DD.doubleoutput(inputdata[4]);
                // The type field is parsed as a double first and checked with intoutput. Only a
                // zero result lets the raw text go through Convert.ToInt32. Any other result falls
                // back to type 1, the constructor default.
                double typeValue = DD.doubleoutput(inputdata[5]);
                int typeKind = DD.intoutput(typeValue);
                if (typeKind == 0)
                {
                    type = System.Convert.ToInt32(inputdata[5]);
                }
                else
                {
                    type = 1;
                }
                
                // The multiplier is parsed as a double and checked with intoutput. A zero result
                // keeps the parsed whole number. Any other result falls back to 1, the constructor default.
                double multiplierValue = DD.doubleoutput(inputdata[6]);
                if (DD.intoutput(multiplierValue) == 0)
                {
                    multiplier = (int)multiplierValue;
                }
                else
                {
                    multiplier = 1;
                }
                ceilingheight = DD.doubleoutput(inputdata[7]);
                volume = DD.doubleoutput(inputdata[8]);

                floorarea = DD.doubleoutput(inputdata[9]);

                // When the text matches none of these names, the inside algorithm keeps its
                // previous value: the constructor default or the value from an earlier read.
                if (inputdata[10] == "Simple")
                {
                    insideconvectionalgorithm = (int)insidealgorithmchoices.Simple;
                }
                else if (inputdata[10] == "Detailed")
                {
                    insideconvectionalgorithm = (int)insidealgorithmchoices.Detailed;
                }
                else if (inputdata[10] == "CeilingDiffuser")
                {
                    insideconvectionalgorithm = (int)insidealgorithmchoices.CeilingDiffuser;
                }
                else if (inputdata[10] == "TrombeWall")
                {
                    insideconvectionalgorithm = (int)insidealgorithmchoices.TrombeWall;
                }
                else if (inputdata[10] == "BLANK" || inputdata[10] == "")
                {
                    insideconvectionalgorithm = (int)insidealgorithmchoices.BLANK;
                }
                else if (inputdata[10] == "TARP")
                {
                    insideconvectionalgorithm = 5;
                }
                else if (inputdata[10] == "AdaptiveConvectionAlgorithm")
                {
                    insideconvectionalgorithm = 6;
                }
                

                // When the text matches none of these names, the outside algorithm keeps its
                // previous value.
                if (inputdata[11] == "Simple")
                {
                    outsideconvectionalgorithm = (int)outsidealgorithmchoices.Simple;
                }
                else if (inputdata[11] == "Detailed")
                {
                    outsideconvectionalgorithm = (int)outsidealgorithmchoices.Detailed;
                }
                else if (inputdata[11] == "BLAST")
                {
                    outsideconvectionalgorithm = (int)outsidealgorithmchoices.BLAST;
                }
                else if (inputdata[11] == "TARP")
                {
                    outsideconvectionalgorithm = (int)outsidealgorithmchoices.TARP;
                }
                else if (inputdata[11] == "DOE2" || inputdata[11] == "DOE-2")
                {
                    outsideconvectionalgorithm = (int)outsidealgorithmchoices.DOE2;
                }
                else if (inputdata[11] == "MoWiTT")
                {
                    outsideconvectionalgorithm = (int)outsidealgorithmchoices.MoWiTT;
                }
                else if (inputdata[11] == "BLANK" || inputdata[11] == "")
                {
                    // 6 equals outsidealgorithmchoices.BLANK, so a blank field gets the same code
                    // in both layouts.
                    outsideconvectionalgorithm = 6;
                }
                else if (inputdata[11] == "SimpleCombined")
                {
                    outsideconvectionalgorithm = 7;
                }
                
                 else if (inputdata[11] == "AdaptiveConvectionAlgorithm")
                {
                    outsideconvectionalgorithm = 8;
                }

                // Only the exact text "No" or "Yes" changes the flag. Any other text, including a
                // blank, keeps the previous value, which is Yes by default.
                if (inputdata[12] == "No")
                {
                    partoftotalfloorarea = (int)decision.No;
                }

                if (inputdata[12] == "Yes")
                {
                    partoftotalfloorarea = (int)decision.Yes;
                }
            }
            else // NOT version 7 below
            {
                // Floor Area is not part of this layout. floorarea keeps whatever it held before,
                // which is 0 for a new zone.
                zonename = inputdata[0];
                relnorthdirection = DD.doubleoutput(inputdata[1]);
                xorigin = DD.doubleoutput(inputdata[2]);
                yorigin = DD.doubleoutput(inputdata[3]);
                zorigin = DD.doubleoutput(inputdata[4]);
                double typeValue = DD.doubleoutput(inputdata[5]);
                int typeKind = DD.intoutput(typeValue);
                if (typeKind == 0)
                {
                    type = System.Convert.ToInt32(inputdata[5]);
                }
                else
                {
                    type = 1;
                }

                // Read as in the 7.0 layout: a blank, autosize or autocalculate multiplier falls back
                // to 1; other non-number text throws in Convert.ToDouble.
                double multiplierValue = DD.doubleoutput(inputdata[6]);
                if (DD.intoutput(multiplierValue) == 0)
                {
                    multiplier = (int)multiplierValue;
                }
                else
                {
                    multiplier = 1;
                }
                ceilingheight = DD.doubleoutput(inputdata[7]);
                volume = DD.doubleoutput(inputdata[8]);

                if (inputdata[9] == "Simple")
                {
                    insideconvectionalgorithm = (int)insidealgorithmchoices.Simple;
                }
                else if (inputdata[9] == "Detailed")
                {
                    insideconvectionalgorithm = (int)insidealgorithmchoices.Detailed;
                }
                else if (inputdata[9] == "CeilingDiffuser")
                {
                    insideconvectionalgorithm = (int)insidealgorithmchoices.CeilingDiffuser;
                }
                else if (inputdata[9] == "TrombeWall")
                {
                    insideconvectionalgorithm = (int)insidealgorithmchoices.TrombeWall;
                }
                else if (inputdata[9] == "BLANK" || inputdata[9] == "")
                {
                    insideconvectionalgorithm = (int)insidealgorithmchoices.BLANK;
                }
                else if (inputdata[9] == "TARP")
                {
                    insideconvectionalgorithm = 5;
                }
                else if (inputdata[9] == "AdaptiveConvectionAlgorithm")
                {
                    insideconvectionalgorithm = 6;
                }

                if (inputdata[10] == "Simple")
                {
                    outsideconvectionalgorithm = (int)outsidealgorithmchoices.Simple;
                }
                else if (inputdata[10] == "Detailed")
                {
                    outsideconvectionalgorithm = (int)outsidealgorithmchoices.Detailed;
                }
                else if (inputdata[10] == "BLAST")
                {
                    outsideconvectionalgorithm = (int)outsidealgorithmchoices.BLAST;
                }
                else if (inputdata[10] == "TARP")
                {
                    outsideconvectionalgorithm = (int)outsidealgorithmchoices.TARP;
                }
                else if (inputdata[10] == "DOE2" || inputdata[10] == "DOE-2")
                {
                    outsideconvectionalgorithm = (int)outsidealgorithmchoices.DOE2;
                }
                else if (inputdata[10] == "MoWiTT")
                {
                    outsideconvectionalgorithm = (int)outsidealgorithmchoices.MoWiTT;
                }
                else if (inputdata[10] == "BLANK" || inputdata[10] == "")
                {
                    outsideconvectionalgorithm = (int)outsidealgorithmchoices.BLANK;
                }
                else if (inputdata[10] == "SimpleCombined")
                {
                    outsideconvectionalgorithm = 7;
                }
                else if (inputdata[10] == "AdaptiveConvectionAlgorithm")
                {
                    outsideconvectionalgorithm = 8;
                }
                if (inputdata[11] == "No")
                {
                    partoftotalfloorarea = (int)decision.No;
                }

                if (inputdata[11] == "Yes")
                {
                    partoftotalfloorarea = (int)decision.Yes;
                }

            }

        }


                /// <summary>
                /// This overload reads the same 12-field layout as the non-7.0 branch of
                /// setinput(double), but without its multiplier fallback (Convert.ToInt32 is used) and
                /// with fewer convection algorithm names. It uses a local DD, which hides the
                /// field of the same name.
                /// </summary>
                void setinput()
                {
                    doubledecision DD = new doubledecision();
                    zonename = inputdata[0];
                    relnorthdirection = DD.doubleoutput(inputdata[1]);
                    xorigin = DD.doubleoutput(inputdata[2]);
                    yorigin = DD.doubleoutput(inputdata[3]);
                    zorigin = DD.doubleoutput(inputdata[4]);
                    double typeValue = DD.doubleoutput(inputdata[5]);
                    int typeKind = DD.intoutput(typeValue);
                    if (typeKind == 0)
                    {
                        type = System.Convert.ToInt32(inputdata[5]);
                    }
                    else
                    {
                        type = 1;
                    }

                    multiplier = System.Convert.ToInt32(inputdata[6]);
                    ceilingheight = DD.doubleoutput(inputdata[7]);
                    volume = DD.doubleoutput(inputdata[8]);

                    if (inputdata[9] == "Simple")
                    {
                        insideconvectionalgorithm = (int)insidealgorithmchoices.Simple;
                    }
                    else if (inputdata[9] == "Detailed")
                    {
                        insideconvectionalgorithm = (int)insidealgorithmchoices.Detailed;
                    }
                    else if (inputdata[9] == "CeilingDiffuser")
                    {
                        insideconvectionalgorithm = (int)insidealgorithmchoices.CeilingDiffuser;
                    }
                    else if (inputdata[9] == "TrombeWall")
                    {
                        insideconvectionalgorithm = (int)insidealgorithmchoices.TrombeWall;
                    }
                    else if (inputdata[9] == "BLANK" || inputdata[9] == "")
                    {
                        insideconvectionalgorithm = (int)insidealgorithmchoices.BLANK;
                    }

                    if (inputdata[10] == "Simple")
                    {
                        outsideconvectionalgorithm = (int)outsidealgorithmchoices.Simple;
                    }
                    else if (inputdata[10] == "Detailed")
                    {
                        outsideconvectionalgorithm = (int)outsidealgorithmchoices.Detailed;
                    }
                    else if (inputdata[10] == "BLAST")
                    {
                        outsideconvectionalgorithm = (int)outsidealgorithmchoices.BLAST;
                    }
                    else if (inputdata[10] == "TARP")
                    {
                        outsideconvectionalgorithm = (int)outsidealgorithmchoices.TARP;
                    }
                    else if (inputdata[10] == "DOE2")
                    {
                        outsideconvectionalgorithm = (int)outsidealgorithmchoices.DOE2;
                    }
                    else if (inputdata[10] == "MoWiTT")
                    {
                        outsideconvectionalgorithm = (int)outsidealgorithmchoices.MoWiTT;
                    }
                    else if (inputdata[10] == "BLANK" || inputdata[10] == "")
                    {
                        outsideconvectionalgorithm = (int)outsidealgorithmchoices.BLANK;
                    }
                    if (inputdata[11] == "No")
                    {
                        partoftotalfloorarea = (int)decision.No;
                    }

                    if (inputdata[11] == "Yes")
                    {
                        partoftotalfloorarea = (int)decision.Yes;
                    }
                }
            }


    /// <summary>
    /// The class adds only a differently sized surfaces array. Reading and writing come entirely
    /// from EPZone.
    /// </summary>
    public class plenum10surface : EPZone
    {
        public EPBuildingSurface_Detailed[] surfaces = new EPBuildingSurface_Detailed[10];
        public plenum10surface()
        {
        }
    }

    /// <summary>
    /// This variant differs only in the size of its hiding surfaces array.
    /// </summary>
    public class plenum14surface : EPZone
    {
        public EPBuildingSurface_Detailed[] surfaces = new EPBuildingSurface_Detailed[14];
        public plenum14surface()
        {
        }

    }

    /// <summary>
    /// Reading and writing come from EPZone. Only the surfaces array differs.
    /// </summary>
    public class basement : EPZone
    {
        public EPBuildingSurface_Detailed[] surfaces = new EPBuildingSurface_Detailed[10];
        public basement()
        {

        }
    }

    /// <summary>
    /// This variant holds 15 surface slots and is otherwise identical to EPZone.
    /// </summary>
    public class Lbasement : EPZone
    {
        public EPBuildingSurface_Detailed[] surfaces = new EPBuildingSurface_Detailed[15];
        public Lbasement()
        {

        }
    }

    /// <summary>
    /// This variant has 50 surface slots for zones whose surface count is not fixed in advance.
    /// </summary>
    public class abstractbasement : EPZone
    {
        public EPBuildingSurface_Detailed[] surfaces = new EPBuildingSurface_Detailed[50];
        public abstractbasement()
        {

        }
    }

    /// <summary>
    /// The class name says 13, but the array declared here holds 15 elements.
    /// </summary>
    public class plenum13surface : EPZone
    {
        public EPBuildingSurface_Detailed[] surfaces = new EPBuildingSurface_Detailed[15];
        public plenum13surface()
        {
        }

    }

    /// <summary>
    /// The class name says 20, but the array declared here holds 22 elements.
    /// </summary>
    public class plenum20surface : EPZone
    {
        public EPBuildingSurface_Detailed[] surfaces = new EPBuildingSurface_Detailed[22];
        public plenum20surface()
        {
        }

    }

    /// <summary>
    /// This variant has 50 surface slots, the largest of the plenum variants.
    /// </summary>
    public class plenumabstractsurface : EPZone
    {
        public EPBuildingSurface_Detailed[] surfaces = new EPBuildingSurface_Detailed[50];
        public plenumabstractsurface()
        {
        }

    }



        ///<summary>
        /// paraphrased from Energyplus Documentation
        ///
        /// objects modifies the heat balance by allowing us to provide additional temperature
        /// sources or sinks and resistances (film coefficients) as input from the user. The  additional
        /// contributions are consistent with the linear interpolation used in the Conduction Transfer
        /// Function scheme. The general equation provides for linear interpolation versus outside
        /// air dry bulb temperature, wind speed, ground temperature, zone temperature and  a constant
        /// temperature source/sink. The source/sink temperature may also vary sinusoidally with a
        /// user specified period. finally, the method also supplies a constant film coefficient that
        /// accounts for any radiative surface temperature differences.
        ///<remark>
        /// fields:
        ///
        ///
        ///Field: Name 
        ///Simply the name that will be associated with the surface property coefficients.
        ///Field: Combined Convective/Radiative Film Coefficient
        ///A fixed additional surface coefficient. Separate heat balances will not be performed. Rather the user is expected 
        ///to have created a viable surface conductance given any more detailed heat balance provided in the simulation.This 
        ///temporary surface film coefficient will also be used in the internal heat balance.
        ///Field: Constant Temperature
        ///Constant temperature of the sink/source (see also constant temperature coefficient).
        ///Field: Constant Temperature Coefficient
        ///The constant temperature contribution is of the form ((Constant Temperature Coefficient  Constant Temperature) -
        ///(Constant Temperature Coefficient  Surface Temperature)).In the Soltice implementation of the Conduction Transfer 
        ///Function scheme the term to temperature is constant for the duration of the timestep and therefore can be input as a 
        ///coefficient and added separately from the temperature sinks/sources.
        ///Field: External Dry-Bulb Temperature Coefficient
        ///This input is the coefficient for the outside dry-bulb temperature (°C). The equation is of the form
        ///(External Dry-Bulb Temperature Coeff  (Outside Dry-Bulb Temp)).
        ///Field: Ground Temperature Coefficient
        ///This input is the coefficient for the ground temperature (°C). The equation is of the form
        ///(Ground Temperature Coefficient  (GroundTemp)). The GroundTemp will either have an explicit path for input via the
        ///ground heat transfer model (slab or basement - see Site:GroundTemperature:Undisturbed:FiniteDifference input).
        ///The other option for inputting temperatures will be the Ground Temperature schedules.
        ///Field: Wind Speed Coefficient
        ///This input is the coefficient for the wind speed (m/s). (WindSpeedCoef  (Wind Speed)).
        ///Field: Zone Air Temperature Coefficient
        ///This input is the coefficient for the zone air temperature (°C). (ZoneAirTempCoef  (ZoneAirTemp)).
        ///Field: Constant Temperature Schedule Name
        ///A schedule of constant temperature can be created to follow a monthly trend or another trend of interest.For example,
        ///see the occ sensor input file. In most cases (for example, the adiabatic surface) the Constant Temperature 
        ///Coefficient may be used instead of creating a schedule.
        ///Field: Sinusoidal Variation of Constant Temperature Coefficient
        ///Input field that allows the constant temperature of this heat source/sink to vary in a sinusoidal manner defined by a 
        /// User input period.
        ///Field: Period of Sinusoidal Variation
        ///Defines the Period of a sine wave that can be used to vary the constant temperature contribution.source/sink.
        ///</remark>
        ///</summary>
        public class EPsurfpropothersidecoefficients
    {
        /// <summary>
        /// The field order below matches the 11 slots of inputdata and outputdata, from Name at 0
        /// to Period at 10.
        /// </summary>
        public string name;
        public double filmcoefficient;
        public double constanttemp;
        public double constanttempcoefficient;
        public double externdrybulbtempcoefficient;
        public double groundtempcoefficient;
        public double windspeedcoefficient;
        public double zoneairtempcoefficient;
        public string constanttempschedule;
        /// <summary>
        /// 0 means No and 1 means Yes. Other values are never produced by setinput.
        /// </summary>
        public int sinusoidalvariation;
        public double sinusoidalperiod;

        string objecttype = "SurfaceProperty:OtherSideCoefficients";
        string[] outputdata = new string[11];
        string[] outputdescription = new string[11];
        string[] inputdata = new string[11];


        /// <summary>
        /// The defaults are a constant temperature of 1 with a coefficient of 1, all other
        /// coefficients 0, no sinusoidal variation, and a period of 24.
        /// </summary>
        public EPsurfpropothersidecoefficients()
        {
            name = "ExampleOSC";
            filmcoefficient = 0.0;
            constanttemp = 1.0;
            constanttempcoefficient = 1.0;
            externdrybulbtempcoefficient = 0.0;
            groundtempcoefficient = 0.0;
            windspeedcoefficient = 0.0;
            zoneairtempcoefficient = 0.0;
            constanttempschedule = "MonthlyAveSurfaceTemp";
            sinusoidalvariation = 0;
            sinusoidalperiod = 24.0;
        }

        public void writeout(System.IO.StreamWriter sw)
        {
            setoutputdata();
           

            basicwriteout OM = new basicwriteout();
            // 10 follows the same convention for the 11 filled slots.
            OM.write(sw, objecttype, 10, outputdata, outputdescription);
        }

        void setinput()
        {

            name = inputdata[0];
            doubledecision DD = new doubledecision();
            filmcoefficient = DD.doubleoutput(inputdata[1]);
            constanttemp = DD.doubleoutput(inputdata[2]);
            constanttempcoefficient = DD.doubleoutput(inputdata[3]);
            externdrybulbtempcoefficient = DD.doubleoutput(inputdata[4]);
            groundtempcoefficient = DD.doubleoutput(inputdata[5]);
            windspeedcoefficient = DD.doubleoutput(inputdata[6]);
            zoneairtempcoefficient = DD.doubleoutput(inputdata[7]);
            constanttempschedule = inputdata[8];
            // Only these three casings of No and Yes are matched. Other text, including a blank,
            // keeps the previous setting, which is 0 by default.
            if (inputdata[9] == "No" || inputdata[9] == "NO" || inputdata[9] == "no")
            {
                sinusoidalvariation = 0;
            }
            else if (inputdata[9] == "Yes" || inputdata[9] == "YES" || inputdata[9] == "yes")
            {
                sinusoidalvariation = 1;
            }
            // The period is parsed even when sinusoidal variation is off, so it round-trips
            // unchanged.
            sinusoidalperiod = DD.doubleoutput(inputdata[10]);

        }


        /// <summary>
        /// Exactly 11 fields are requested, one per member from Name to Period.
        /// </summary>
        public void readin(System.IO.StreamReader sr)
        {
            basicreadin BR = new basicreadin();
            inputdata = BR.read(sr, 11);
            setinput();
        }
        /// <summary>
        /// This is public so callers can fill outputdata without writing. writeout calls it again
        /// anyway, so member changes made between calls are picked up.
        /// </summary>
        public void setoutputdata()
        {

            outputdescription[0] = "Name";
            outputdescription[1] = "Combined Convective/Radiative Film Coefficient";
            outputdescription[2] = "Constant Temperature";
            outputdescription[3] = "Constant Temperature Coefficient";
            outputdescription[4] = "External Dry-Bulb Temperature Coefficient";
            outputdescription[5] = "Ground Temperature Coefficient";
            outputdescription[6] = "Wind Speed Coefficient";
            outputdescription[7] = "Zone Air Temperature Coefficient";
            outputdescription[8] = "Constant Temperature Schedule Name";
            outputdescription[9] = "Sinusoidal Variation of Constant Temperature Coefficient";
            outputdescription[10] = "Period of Sinusoidal Variation";

            doubledecision DD = new doubledecision();
            outputdata[0] = name;
            outputdata[1] = DD.stringoutput(filmcoefficient);
            outputdata[2] = DD.stringoutput(constanttemp);
            outputdata[3] = DD.stringoutput(constanttempcoefficient);
            outputdata[4] = DD.stringoutput(externdrybulbtempcoefficient);
            outputdata[5] = DD.stringoutput(groundtempcoefficient);
            outputdata[6] = DD.stringoutput(windspeedcoefficient);
            outputdata[7] = DD.stringoutput(zoneairtempcoefficient);
            outputdata[8] = constanttempschedule;
            // A value other than 0 or 1 leaves slot 9 as it was: null on the first write, or the
            // previous text after that.
            if (sinusoidalvariation == 0)
            {
                outputdata[9] = "No";
            }
            else if (sinusoidalvariation == 1)
            {
                outputdata[9] = "Yes";
            }
            outputdata[10] = DD.stringoutput(sinusoidalperiod);
        }
    }

}
