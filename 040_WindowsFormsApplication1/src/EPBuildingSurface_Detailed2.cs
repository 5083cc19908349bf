using System;
using System.IO;
using EnergyPlusLibrary;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Holds one BuildingSurface:Detailed object. readin parses it from text, and writeout writes
    /// it back in the same comma-separated layout with "!-" field labels.
    /// </summary>
    public class EPBuildingSurface_Detailed2
    {
        public string objecttype = "BuildingSurface:Detailed";
        public string surfacename;
        public enum surfacetypes { Floor, Wall, Ceiling, Roof };
        /// <summary>
        /// Stored as an int and cast back to surfacetypes on output, so it must stay in the enum's
        /// range 0 to 3 or a bare number is printed instead of the keyword.
        /// </summary>
        public int surfacetype;
        public string constructionname;
        public string zonename;
        public enum boundaryconditionchoices { Surface, Zone, Outdoors, Ground, OtherSideCoefficients, OtherSideConditionsModel };
        public int outsideboundarycondition;
        public string outsideboundaryconditionobject;
        public enum sunexposurechoices { NoSun, SunExposed };
        public int sunexposure;
        public enum windexposurechoices { NoWind, WindExposed };
        public int windexposure;
        public double viewfactor;
        public string viewfactorauto;
        public int nvertices;
        /// <summary>
        /// Room for 120 vertices. setinput rejects larger counts, and only the first nvertices rows
        /// are filled.
        /// </summary>
        public double[,] vertex = new double[120,3];

        public int nwindows;
        public EPfenestrationsurface[] windows = new EPfenestrationsurface[100];
        public epwindowpropertyshadingcontrol[] shadingcontrols = new epwindowpropertyshadingcontrol[100];
        
        /// <summary>
        /// Raw coordinate text, kept until setvertices converts it to numbers.
        /// </summary>
        private string[,] inputvertices = new string[120, 3];
        private string[] inputdata = new string[10];

        /// <summary>
        /// Each field is written as a value and a comma, followed by its "!-" label. The object
        /// needs nvertices of at least 1, because the last vertex is addressed as nvertices - 1.
        /// </summary>
        public void writeout(StreamWriter sw)
        {
            //write out object name
            sw.WriteLine("  BuildingSurface:Detailed,");
            //write out surface name
            sw.Write("     {0},", surfacename);     sw.WriteLine("          !- Name");
            //write out surface type
            sw.Write("     {0},", (surfacetypes)surfacetype);    sw.WriteLine("          !- Surface Type");
            //write out construction name
            sw.Write("     {0},", constructionname);    sw.WriteLine("          !- Construction Name");
            //write out zone name
            sw.Write("     {0},", zonename);    sw.WriteLine("          !- Zone Name");
            //write out outside boundary condition
            sw.Write("     {0},", (boundaryconditionchoices)outsideboundarycondition);    sw.WriteLine("          !- Outside Boundary Condition");
            //write out outside boundary condition object
            sw.Write("     {0},", outsideboundaryconditionobject);    sw.WriteLine("          !- Outside Boundary Condition Object");
            //write out sun exposure
            sw.Write("     {0},", (sunexposurechoices)sunexposure);    sw.WriteLine("          !- Sun Exposure");
            //write out wind exposure
            sw.Write("     {0},", (windexposurechoices)windexposure);    sw.WriteLine("          !- Wind Exposure");
            //write out viewfactor
            if (viewfactor > -999.0)
            {
                // Any value above -999 is written as a number. -999 or below is the marker that
                // prints autocalculate instead.
                sw.Write("     {0},", viewfactor);
            }
            else
            {
                sw.Write("     autocalculate,");
            }
            sw.WriteLine("          !- View Factor to Ground");
            //write out number of vertices
            sw.Write("     {0},", nvertices);    sw.WriteLine("          !- Number of Vertices");
            //write out x y z vertices
            for (int i = 0; i < nvertices - 1; i++)
            {
                // Every vertex except the last ends with a comma.
                sw.Write("     {0},{1},{2},", vertex[i,0], vertex[i,1], vertex[i,2]);
                sw.WriteLine("          !- X,Y,Z ==> Vertex {0}", i + 1);
            }
            // The semicolon after the last vertex closes the object, so it must be written exactly
            // once and last.
            sw.Write("     {0},{1},{2};", vertex[nvertices - 1, 0], vertex[nvertices - 1, 1], vertex[nvertices - 1, 2]);
            sw.WriteLine("          !- X,Y,Z ==> Vertex {0}", nvertices);
        }

        /// <summary>
        /// The order matters here. The ten header fields must be read and setinput run first,
        /// because nvertices sets how many vertices the loop below reads.
        /// </summary>
        public void readin(StreamReader sr)
        {
            basicreadin bibask = new basicreadin();
            inputdata = bibask.read(sr, 10);
            setinput();
            //init input vertices
            string[,] tmpvertexstring = new string[nvertices, 3];
            //read in x y z vertices
            for (int i = 0; i < nvertices; i++)
            {
                //read a vertex class because a vertex can be written in any format
                readvertexclass tmprvc = new readvertexclass();
                // One vertex may be spread over up to three lines. Another line is read only when
                // the current one gave fewer than three numbers.
                tmprvc = readvertex(sr);
                //if the test is successful go in
                if (tmprvc.test == true)
                {
                    //if it is written in a way where each number is on each new line
                    if (tmprvc.nvertexperline < 3)
                    {
                        //if the first number is on it's own line
                        if (tmprvc.nvertexperline == 1)
                        {
                            tmpvertexstring[i, 0] = tmprvc.outputsstring[0];
                            tmprvc = readvertex(sr);
                            if (tmprvc.test == true)
                            {
                                //if the second number is on it's own line
                                if (tmprvc.nvertexperline == 1)
                                {
                                    tmpvertexstring[i, 1] = tmprvc.outputsstring[0];
                                    tmprvc = readvertex(sr);
                                    if (tmprvc.test == true)
                                    {
                                        tmpvertexstring[i, 2] = tmprvc.outputsstring[0];
                                    }
                                }
                                //if the second and third are on the second line
                                else if (tmprvc.nvertexperline == 2)
                                {
                                    tmpvertexstring[i, 1] = tmprvc.outputsstring[0];
                                    tmpvertexstring[i, 2] = tmprvc.outputsstring[1];
                                }
                            }
                        }
                        //if the fist 2 numbers are on a line
                        else if (tmprvc.nvertexperline == 2)
                        {
                            tmpvertexstring[i, 0] = tmprvc.outputsstring[0];
                            tmpvertexstring[i, 1] = tmprvc.outputsstring[1];
                            tmprvc = readvertex(sr);
                            if (tmprvc.test == true)
                            {
                                tmpvertexstring[i, 2] = tmprvc.outputsstring[0];
                            }
                        }
                    }
                    //if all the numbers are on one line
                    else if (tmprvc.nvertexperline == 3)
                    {
                        tmpvertexstring[i, 0] = tmprvc.outputsstring[0];
                        tmpvertexstring[i, 1] = tmprvc.outputsstring[1];
                        tmpvertexstring[i, 2] = tmprvc.outputsstring[2];
                    }
                }
                //the vertex whose line holds the semicolon closes the object
                if (tmprvc.last == true)
                {
                    nvertices = i + 1;
                    break;
                }
            }
            //fill in the vertex input array
            for (int i = 0; i < nvertices; i++)
            {
                if (tmpvertexstring[i, 0] != "" || tmpvertexstring[i, 0] != null)
                {
                    inputvertices[i, 0] = tmpvertexstring[i, 0];
                    inputvertices[i, 1] = tmpvertexstring[i, 1];
                    inputvertices[i, 2] = tmpvertexstring[i, 2];
                }
            }

            // Text is converted only after every vertex line has been consumed, so the reader is
            // left just past this object.
            setvertices();
        }

        /// <summary>
        /// Reads exactly one line and splits it on commas and semicolons, dropping empty entries.
        /// The first field containing "!" starts a comment, and it and the rest of the line are
        /// dropped. nvertexperline receives the number of fields before it, so one value gives 1.
        /// </summary>
        private readvertexclass readvertex(StreamReader sr)
        {
            readvertexclass rvc = new readvertexclass();
            int tmpnvertexperline = 0; 
            string tmpline;
            string[] tmpstringarray = new string[3];
            bool testvariable;

            //read in a line
            tmpline = sr.ReadLine();

            //if the line read isn't blank or missing
            if (tmpline != null && tmpline != "")
            {
                //split the variables in a line seperated by commas or semicolons
                string[] idflinearray = tmpline.Split(new string[] { ",", ";" }, StringSplitOptions.RemoveEmptyEntries);
                //now for each variable in the newly spilt array
                for (int j = 0; j < idflinearray.Length; j++)
                {
                    //if there is a comment between the comma and the semicolon
                    if (idflinearray[j].Contains("!"))
                    {
                        idflinearray[j] = "";
                        break;
                    }
                    //if there isn't a comment between the linebreak characters
                    else
                    {
                        // tmpstringarray has three slots; fields past the third are counted but
                        // not stored.
                        if (j < 3)
                        {
                            tmpstringarray[j] = idflinearray[j];
                        }
                        tmpnvertexperline = j + 1;
                    }
                }
                testvariable = true;
                rvc.last = tmpline.Split('!')[0].Contains(";");
            }
            //if a blank line is read, then something else is probably wrong
            else
            {
                // An empty or missing line gives test false and three empty strings.
                tmpstringarray[0] = "";
                tmpstringarray[1] = "";
                tmpstringarray[2] = "";
                testvariable = false;
            }
            rvc.outputsstring[0] = tmpstringarray[0];
            rvc.outputsstring[1] = tmpstringarray[1];
            rvc.outputsstring[2] = tmpstringarray[2];
            rvc.test = testvariable;
            rvc.nvertexperline = tmpnvertexperline;
            return rvc;
        }

        private void setvertices()
        {
            doubledecision decide = new doubledecision();
            for (int i = 0; i < nvertices; i++)
            {
                for (int j = 0; j < 3; j++)
                {
                    vertex[i, j] = decide.doubleoutput(inputvertices[i, j]);
                }
            }
        }

        /// <summary>
        /// Maps the ten header fields by position: 0 name, 1 type, 2 construction, 3 zone, 4
        /// boundary, 5 boundary object, 6 sun, 7 wind, 8 view factor, 9 vertex count. Keywords
        /// match only as written, in all capitals, or in all lower case. Any other spelling leaves
        /// the field at its previous value, which is 0 (Floor, Surface, NoSun, NoWind) on a fresh
        /// object.
        /// </summary>
        private void setinput()
        {
            //first set variables that don't have to be converted.
            surfacename = inputdata[0];
            
            //check the input against each enum definition and set the matching value

            //first define all the words that should switch the input to the case where it is equal to Floor
            if (inputdata[1] == "Floor" || inputdata[1] == "FLOOR" || inputdata[1] == "floor") { surfacetype = (int)surfacetypes.Floor; }
            //next define all the words that should switch the input to the case where it is equal to Wall
            else if (inputdata[1] == "Wall" || inputdata[1] == "WALL" || inputdata[1] == "wall") { surfacetype = (int)surfacetypes.Wall; }
            //next define all the words that should switch the input to the case where it is equal to Ceiling
            else if (inputdata[1] == "Ceiling" || inputdata[1] == "CEILING" || inputdata[1] == "ceiling") { surfacetype = (int)surfacetypes.Ceiling; }
            //next define all the words that should switch the input to the case where it is equal to Roof
            else if (inputdata[1] == "Roof" || inputdata[1] == "ROOF" || inputdata[1] == "roof") { surfacetype = (int)surfacetypes.Roof; }
            
            constructionname = inputdata[2];
            zonename = inputdata[3];

            if (inputdata[4] == "Surface" || inputdata[4] == "SURFACE" || inputdata[4] == "surface") { outsideboundarycondition = (int)boundaryconditionchoices.Surface; }
            else if (inputdata[4] == "Zone" || inputdata[4] == "ZONE" || inputdata[4] == "zone") { outsideboundarycondition = (int)boundaryconditionchoices.Zone; }
            else if (inputdata[4] == "Outdoors" || inputdata[4] == "OUTDOORS" || inputdata[4] == "outdoors") { outsideboundarycondition = (int)boundaryconditionchoices.Outdoors; }
            else if (inputdata[4] == "Ground" || inputdata[4] == "GROUND" || inputdata[4] == "ground") { outsideboundarycondition = (int)boundaryconditionchoices.Ground; }
            else if (inputdata[4] == "OtherSideCoefficients" || inputdata[4] == "OTHERSIDECOEFFICIENTS" || inputdata[4] == "othersidecoefficients") { outsideboundarycondition = (int)boundaryconditionchoices.OtherSideCoefficients; }
            else if (inputdata[4] == "OtherSideConditionsModel" || inputdata[4] == "OTHERSIDECONDITIONSMODEL" || inputdata[4] == "othersideconditionsmodel") { outsideboundarycondition = (int)boundaryconditionchoices.OtherSideConditionsModel; }

            outsideboundaryconditionobject = inputdata[5];

            if (inputdata[6] == "NoSun" || inputdata[6] == "NOSUN" || inputdata[6] == "nosun") { sunexposure = (int)sunexposurechoices.NoSun; }
            else if (inputdata[6] == "SunExposed" || inputdata[6] == "SUNEXPOSED" || inputdata[6] == "sunexposed") { sunexposure = (int)sunexposurechoices.SunExposed; }

            if (inputdata[7] == "NoWind" || inputdata[7] == "NOWIND" || inputdata[7] == "nowind") { windexposure = (int)windexposurechoices.NoWind; }
            else if (inputdata[7] == "WindExposed" || inputdata[7] == "WINDEXPOSED" || inputdata[7] == "windexposed") { windexposure = (int)windexposurechoices.WindExposed; }

            doubledecision tmpdecision = new doubledecision();
            viewfactor = tmpdecision.doubleoutput(inputdata[8]);
            double tmpnvertices = tmpdecision.doubleoutput(inputdata[9]);
            int maxvertices = vertex.GetLength(0);
            // The count is checked before conversion so that it can never index past the vertex
            // rows.
            if (tmpnvertices > maxvertices)
            {
                throw new InvalidDataException(String.Format("Number of Vertices {0} exceeds the supported maximum of {1}.", tmpnvertices, maxvertices));
            }
            // A blank, autocalculate or non-positive count falls back to the full capacity of 120;
            // readin then stops at the vertex that closes the object.
            if (tmpnvertices > 0.0)
            {
                // Convert.ToInt32 rounds to the nearest integer and sends halves to even, so 4.5
                // becomes 4 and 5.5 becomes 6.
                nvertices = Convert.ToInt32(tmpnvertices);
            }
            else
            {
                nvertices = 120;
            }
        }

        //calculates the area of the building surface
        public double computearea(int dim1, int dim2)
        {
            // Shoelace-form sum over the polygon's edges in the plane of axes dim1 and dim2 (0 is
            // x, 1 is y, 2 is z). Each edge from vertex j to vertex i adds (a_i + a_j)(b_j - b_i).
            // Starting j at the last vertex includes the closing edge. Taking the absolute value
            // makes the result independent of winding order. Because the surface is projected onto
            // one axis plane, a surface perpendicular to that plane gives 0.
            double area = 0.0;
            int j = nvertices - 1;

            for (int i = 0; i < nvertices; i++)
            {
                area += (vertex[i,dim1] + vertex[j,dim1]) * (vertex[j,dim2] - vertex[i,dim2]);
                j = i;
            }
            return Math.Abs(area);
        }
    }
}
