namespace EnergyPlusLibrary {
    using System;
    using System.Globalization;
    using System.IO;

    /// <summary>
    /// Holds one surface with up to 120 corner points; readin fills the fields and vertices from
    /// text and writeout emits them again in the same comma-separated layout.
    /// </summary>
    public class EPBuildingSurface_Detailed {

        public string objecttype = "BuildingSurface:Detailed";
        public string surfacename;
        public int surfacetype;
        public string constructionname;
        public string zonename;
        public int outsideboundarycondition;
        public string outsideboundaryconditionobject;
        public int sunexposure;
        public int windexposure;
        /// <summary>
        /// A value at or below -999 makes writeout emit "autocalculate" instead of a number.
        /// </summary>
        public double viewfactor; // double because it is possibly autocalculate
        public string viewfactorauto;
        public int nvertices;
        public int nwindows;
        /// <summary>
        /// Fixed at 120 rows, so nvertices above 120 overruns this array in setvertices and the
        /// area methods.
        /// </summary>
        public double[,] vertex = new double[120, 3];
        public EPfenestrationsurface[] windows = new EPfenestrationsurface[100];
        public epwindowpropertyshadingcontrol[] shadingcontrols = new epwindowpropertyshadingcontrol[100];
        private string[,] inputvertices = new string[120, 3];
        private string[] inputdata = new string[10];

        public enum boundaryconditionchoices {
            Surface,
            Zone,
            Outdoors,
            Ground,
            OtherSideCoefficients,
            OtherSideConditionsModel,
            Adiabatic,
            GroundFCfactorMethod,
            GroundSlabPreprocessorAverage,
            GroundSlabPreprocessorCore,
            GroundSlabPreprocessorPerimeter,
            GroundBasementPreprocessorAverageWall,
            GroundBasementPreprocessorAverageFloor,
            GroundBasementPreprocessorUpperWall,
            GroundBasementPreprocessorLowerWall
        };
        public enum sunexposurechoices {
            NoSun,
            SunExposed
        };
        public enum surfacetypes {
            Floor,
            Wall,
            Ceiling,
            Roof
        };
        public enum windexposurechoices {
            NoWind,
            WindExposed
        };

        /// <summary>
        /// writes the output
        /// </summary>
        /// <param name="sw"></param>
        public void writeout(StreamWriter sw) {

            sw.WriteLine("  BuildingSurface:Detailed,");
            sw.Write("     {0},", surfacename);
            sw.WriteLine("          !- Name");

            // The int fields are cast to the enums below for output, so their order must match the
            // indices that setinput assigns.
            sw.Write("     {0},", (surfacetypes)surfacetype);
            sw.WriteLine("          !- Surface Type");

            string constructionnameout = constructionname;
            // A "*F" marker is stripped only on output; the stored construction name keeps it.
            if (constructionnameout.Contains("*F")) {
                constructionnameout = constructionnameout.Replace("*F", "");
            }
            sw.Write("     {0},", constructionnameout);
            sw.WriteLine("          !- Construction Name");

            sw.Write("     {0},", zonename);
            sw.WriteLine("          !- Zone Name");

            // setinput assigns any of these entries by name, in any casing.
            sw.Write("     {0},", (boundaryconditionchoices)outsideboundarycondition);
            sw.WriteLine("          !- Outside Boundary Condition");

            sw.Write("     {0},", outsideboundaryconditionobject);
            sw.WriteLine("          !- Outside Boundary Condition Object");

            sw.Write("     {0},", (sunexposurechoices)sunexposure);
            sw.WriteLine("          !- Sun Exposure");

            sw.Write("     {0},", (windexposurechoices)windexposure);
            sw.WriteLine("          !- Wind Exposure");

            // Values at or below -999 mark "autocalculate"; any real view factor lies above that
            // threshold.
            if (this.viewfactor > -999) {
                sw.Write(String.Format(CultureInfo.InvariantCulture, "     {0},", this.viewfactor));
                sw.WriteLine("          !- View Factor to Ground");
            } else {
                sw.Write("     autocalculate,");
                sw.WriteLine("          !- View Factor to Ground");
            }

            sw.Write("     {0},", nvertices);
            sw.WriteLine("          !- Number of Vertices");

            // Every vertex but the last ends with a comma, and the last ends with a semicolon to
            // close the object, so nvertices must be at least 1.
            for (int i = 0; i < (nvertices - 1) ; i++) {

                sw.Write(String.Format(CultureInfo.InvariantCulture, "     {0},{1},{2},", vertex[i, 0], vertex[i, 1], vertex[i, 2]));
                sw.WriteLine("          !- X,Y,Z ==> Vertex {0}", i + 1);
            }
            sw.Write(String.Format(CultureInfo.InvariantCulture, "     {0},{1},{2};", vertex[nvertices-1, 0], vertex[nvertices - 1, 1], vertex[nvertices - 1, 2]));
            sw.WriteLine("          !- X,Y,Z ==> Vertex {0}", nvertices);
   

        } // writeout


        /// <summary>
        /// reads in the input data
        /// </summary>
        /// <param name="sr"></param>
        public void readin(StreamReader sr) {

            basicreadin brin = new basicreadin();
            // Consumes the first ten fields, up to the vertex count, before the coordinate lines
            // are read.
            inputdata = brin.read(sr, 10);

            setinput();

            // Rows left null here (blank line, or no coordinates found) later go to doubleoutput
            // as null.
            string[,] outputsstring = new string[nvertices, 3];

            // the triple for loop is to read a variable number 
            // of vertices (ie, and extremely large number)
            for (int i = 0; i < nvertices; i++) {

                readvertexclass readout = new readvertexclass();
                readout = readvertex(sr);

                if (readout.test) {

                    // A line holding more than three values leaves this vertex unfilled.
                    if (readout.nvertexperline < 3) {
                        if (readout.nvertexperline == 1) {

                            outputsstring[i, 0] = readout.outputsstring[0];

                            readout = readvertex(sr);
                            if (readout.test) {
                                if (readout.nvertexperline == 1) {
                                    outputsstring[i, 1] = readout.outputsstring[0];

                                    readout = readvertex(sr);
                                    if (readout.test) {
                                        outputsstring[i, 2] = readout.outputsstring[0];
                                    }
                                } else if (readout.nvertexperline == 2) {
                                    outputsstring[i, 1] = readout.outputsstring[0];
                                    outputsstring[i, 2] = readout.outputsstring[1];
                                }
                            }

                        } else if (readout.nvertexperline == 2) {
                            outputsstring[i, 0] = readout.outputsstring[0];
                            outputsstring[i, 1] = readout.outputsstring[1];

                            readout = readvertex(sr);
                            if (readout.test) {
                                outputsstring[i, 2] = readout.outputsstring[0];
                            }

                        } // 2 vertices per line if
                    } else if (readout.nvertexperline == 3) { // for less than two vertices per line if
                        outputsstring[i, 0] = readout.outputsstring[0];
                        outputsstring[i, 1] = readout.outputsstring[1];
                        outputsstring[i, 2] = readout.outputsstring[2];
                    }
                    
                } // if readout test

                // the vertex whose line holds the semicolon closes the object
                if (readout.last) {
                    this.nvertices = i + 1;
                    break;
                }

            } // for loop

            for (int i = 0; i < nvertices; i++) {
                // This test is true for every value, since no string is both empty and null, so
                // all rows are always copied.
                if (outputsstring[i, 0] != "" || outputsstring[i, 0] != null) {
                    this.inputvertices[i, 0] = outputsstring[i, 0];
                    this.inputvertices[i, 1] = outputsstring[i, 1];
                    this.inputvertices[i, 2] = outputsstring[i, 2];
                }
            }

            setvertices(); // sets the vertices into a double
        } // readin method

        /// <summary>
        /// this reads a vertex from the input file, takes out the x, y, z parts and truncates out the commas, semicolons, and comments
        /// </summary>
        /// <param name="sr"></param>
        /// <returns></returns>
        private readvertexclass readvertex(StreamReader sr) {
            // Splits one line into at most three coordinate strings; test is false only for an
            // empty or missing line.
            readvertexclass outputs = new readvertexclass();

            string returnline;
            string[] comment;
            int nvertexperline = 0;
            string[] outputsstring = new string[3];
            bool test;

            returnline = sr.ReadLine();

            // A null line at end of stream is treated like an empty line.
            if (returnline != null && returnline != "") {
                comment = returnline.Split(new string[] { "!" }, StringSplitOptions.RemoveEmptyEntries);
                // Everything after the first "!" is dropped, then commas and semicolons separate
                // the values.
                string[] nocomment = comment[0].Split(new string[] { ",", ";" }, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < nocomment.Length; i++) {
                    if (nocomment[i].Contains("!")) {
                        nocomment[i] = "";
                    } else if (nocomment[i].Trim() != "") {
                        // Indexed by position in the split line; values past the third are
                        // counted but not stored.
                        if (i < 3) {
                            outputsstring[i] = nocomment[i];
                        }
                        // Counts up to the last non-blank value, so "1,2,3" gives 3.
                        nvertexperline = i + 1;
                    }
                }
                test = true;
                outputs.last = returnline.Split('!')[0].Contains(";");
            } else {
                outputsstring[0] = "";
                outputsstring[1] = "";
                outputsstring[2] = "";
                test = false;
            }

            outputs.outputsstring[0] = outputsstring[0];
            outputs.outputsstring[1] = outputsstring[1];
            outputs.outputsstring[2] = outputsstring[2];
            outputs.test = test;
            outputs.nvertexperline = nvertexperline;
            return outputs;
        } // readvertex method

        /// <summary>
        /// this set the inputvertices string into a double (needs to be worked on in case there is no data)
        /// </summary>
        private void setvertices() {

            doubledecision converttodouble = new doubledecision();
            for (int i = 0; i < nvertices; i++) {
                for (int j = 0; j < 3; j++) {
                    this.vertex[i, j] = converttodouble.doubleoutput(this.inputvertices[i, j]);
                }
            }
        } // private set vertices

        /// <summary>
        /// This sets the input data 
        /// </summary>
        private void setinput() {
            this.surfacename = inputdata[0];

            // Only exact, all-upper or all-lower spellings match; any other casing leaves the
            // previous surfacetype, 0 (Floor) on a new object.
            if (inputdata[1] == "Floor" || inputdata[1] == "FLOOR" || inputdata[1] == "floor") {
                this.surfacetype = 0;
            } else if (inputdata[1] == "Wall" || inputdata[1] == "WALL" || inputdata[1] == "wall") {
                this.surfacetype = 1;
            } else if (inputdata[1] == "Ceiling" || inputdata[1] == "CEILING" || inputdata[1] == "ceiling") {
                this.surfacetype = 2;
            } else if (inputdata[1] == "Roof" || inputdata[1] == "ROOF" || inputdata[1] == "roof") {
                this.surfacetype = 3;
            }

            this.constructionname = inputdata[2];

            this.zonename = inputdata[3];

            if (inputdata[4] == "Surface" || inputdata[4] == "SURFACE" || inputdata[4] == "surface") {
                this.outsideboundarycondition = 0;
            } else if (inputdata[4] == "Zone" || inputdata[4] == "ZONE" || inputdata[4] == "zone") {
                this.outsideboundarycondition = 1;
            } else if (inputdata[4] == "Outdoors" || inputdata[4] == "OUTDOORS" || inputdata[4] == "outdoors") {
                this.outsideboundarycondition = 2;
            } else if (inputdata[4] == "Ground" || inputdata[4] == "GROUND" || inputdata[4] == "ground") {
                this.outsideboundarycondition = 3;
            } else if (inputdata[4] == "OtherSideCoefficients" || inputdata[4] == "OTHERSIDECOEFFICIENTS" || inputdata[4] == "othersidecoefficients") {
                this.outsideboundarycondition = 4;
            } else if (inputdata[4] == "OtherSideConditionsModel" || inputdata[4] == "OTHERSIDECONDITIONSMODEL" || inputdata[4] == "othersideconditionsmodel") {
                this.outsideboundarycondition = 5;
            } else {
                boundaryconditionchoices parsedcondition;
                if (Enum.TryParse(inputdata[4], true, out parsedcondition)) {
                    this.outsideboundarycondition = (int)parsedcondition;
                }
            }

            this.outsideboundaryconditionobject = inputdata[5];

            if (inputdata[6] == "NoSun" || inputdata[6] == "NOSUN" || inputdata[6] == "nosun") {
                this.sunexposure = 0;
            } else if (inputdata[6] == "SunExposed" || inputdata[6] == "SUNEXPOSED" || inputdata[6] == "sunexposed") {
                this.sunexposure = 1;
            }

            if (inputdata[7] == "NoWind" || inputdata[7] == "NOWIND" || inputdata[7] == "nowind") {
                this.windexposure = 0;
            } else if (inputdata[7] == "WindExposed" || inputdata[7] == "WINDEXPOSED" || inputdata[7] == "windexposed") {
                this.windexposure = 1;
            }

            doubledecision convertodouble = new doubledecision();
            this.viewfactor = convertodouble.doubleoutput(inputdata[8]);

            // A blank, autocalculate or non-positive count falls back to 120, the most the vertex
            // array holds; readin then stops at the vertex that closes the object.
            double vertices = convertodouble.doubleoutput(inputdata[9]);

            if (vertices > 0) {
                // Convert.ToInt32 rounds half to even, so a count of 4.5 becomes 4.
                this.nvertices = Convert.ToInt32(vertices);
            } else {
                this.nvertices = 120;
            }

        } // private set input

        /// <summary>
        /// this computes the area (limited to 2 dimensional surfaces of x, y, and z axises which would otherwise have an area of 0)
        /// </summary>
        /// <param name="dim1"></param>
        /// <param name="dim2"></param>
        /// <returns></returns>
        public double computearea(int dim1, int dim2) {

            double area = 0;
            // j starts at the last vertex, so the first term closes the polygon from the last
            // point back to the first.
            int j = nvertices - 1;

            for (int i = 0; i < nvertices; i++) {
                area += (vertex[i, dim1] + vertex[j, dim1]) * (vertex[j, dim2] - vertex[i, dim2]);

                j = i;
            }

            // Abs makes the result independent of winding direction.
            return Math.Abs(area / 2);


        } // computearea method

        /// <summary>
        /// This computes the area for 2 dimensional surfaces that aren't perpendicular to any of the x, y, or z axis
        /// </summary>
        public double computearea2() {

            double area = 0;
            int j = nvertices - 1;
            double[,] vertexnew = new double[120, 3]; //this will be how the vertices change to be normal
            double[] distance = new double[120]; // this is the distance from the 0,0,Z axis

            double firstpointx = vertex[0, 0];
            double firstpointy = vertex[0, 1];

            // the horizontal direction to the vertex farthest from the first gives each distance its sign
            double referencex = 0;
            double referencey = 0;
            for (int i = 0; i < nvertices; i++) {
                double dx = vertex[i, 0] - firstpointx;
                double dy = vertex[i, 1] - firstpointy;
                if (dx * dx + dy * dy > referencex * referencex + referencey * referencey) {
                    referencex = dx;
                    referencey = dy;
                }
            }

            for (int i = 0; i < nvertices; i++) { 
                vertexnew[i,0] = vertex[i,0] - firstpointx;
                vertexnew[i, 1] = vertex[i, 1] - firstpointy;
                vertexnew[i, 2] = vertex[i, 2];

                // Distance is measured along the face from the first vertex, negative on the
                // side opposite the reference direction.
                distance[i] = Math.Pow(Math.Pow(vertexnew[i, 0], 2) + Math.Pow(vertexnew[i, 1], 2), 0.5);
                if (vertexnew[i, 0] * referencex + vertexnew[i, 1] * referencey < 0) {
                    distance[i] = -distance[i];
                }
            }

            for (int i = 0; i < nvertices; i++) {

                area += (distance[i] + distance[j]) * (vertexnew[j, 2] - vertexnew[i, 2]); 

                j = i;
            }

            return Math.Abs(area / 2);


        } // computearea2 method
    } // EPBuildingSurface_Detailed class

    /// <summary>
    /// This is a class created to write the data from the file and setup the closing of the file at the end of readvertex method for EPBuildingSurface_Detailed class
    /// </summary>
    public class readvertexclass {

        public bool test;
        public bool last; // the line ends the object with a semicolon
        public int nvertexperline;
        public string[] outputsstring = new string[3];
        
    } // readvertexclass
}
