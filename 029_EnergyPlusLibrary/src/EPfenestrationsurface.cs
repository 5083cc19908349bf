/*
 * Holds one window, door or other opening placed on a building surface, and reads and writes it in
 * the EnergyPlus input text form. readin takes ten header fields through basicreadin and maps them
 * into typed fields in setinput. It then reads coordinate text line by line with readvertex until
 * the vertex whose line carries a semicolon, and setvertices turns that text into numbers.
 * writeout goes the other way: setoutputdata fills the parallel outputdata, outputdescription and
 * vertexout string arrays, and the writestatement helpers print them. The value -999 marks a
 * number that was never given.
 */
namespace EnergyPlusLibrary {
    using System;
    using System.Text;
    using System.IO;
    using System.Globalization;

    public class EPfenestrationsurface {

        public string objecttype = "FenestrationSurface:Detailed";
        public string name;
        public enum surfacetypeselect {
            Window,
            Door,
            GlassDoor,
            TubularDaylightDome,
            TubularDaylightDiffuser,
            Blank
        };
        /// <summary>
        /// Index into surfacetypeselect. setinput sets 0 to 4 from text, and 5 (Blank) is the
        /// constructor default.
        /// </summary>
        public int surfacetype;
        public string constructionname;
        public string buildingsurfacename;
        public string boundaryconditionobject;
        /// <summary>
        /// -999 means no value given; setoutputdata prints viewfactorauto instead of a number for
        /// it and for any other negative value.
        /// </summary>
        public double viewfactor;
        public string viewfactorauto;
        public string shadingcontrol;
        public string framedividername;
        public double multiplier;
        /// <summary>
        /// Bounds every vertex loop. vertex, vertexout and inputvertices hold 120 rows, and
        /// writeout indexes row nvertices - 1, so the count has to stay between 1 and 120.
        /// </summary>
        public int nvertices; // number of vertices 4 to 120
        public double[,] vertex = new double[120, 3];
        public string[] outputdata = new string[10];
        public string[] outputdescription = new string[10];
        /// <summary>
        /// Column 0 holds each vertex as "x,y,z" text and column 1 holds its comment label.
        /// </summary>
        public string[,] vertexout = new string[120, 2];
        /// <summary>
        /// readin replaces this array with the one basicreadin.read returns before setinput reads
        /// its indexes 0 to 9.
        /// </summary>
        private string[] inputdata = new string[22];
        private string[,] inputvertices = new string[120, 3];

        /// <summary>
        /// constructor
        /// </summary>
        public EPfenestrationsurface() {
            this.name = "";
            // 5 is Blank; setoutputdata turns it into an empty
            // string.
            this.surfacetype = 5;
            this.constructionname = "";
            this.buildingsurfacename = "";
            this.boundaryconditionobject = "";
            // -999 is the unset marker for numbers throughout; for the view factor it prints as
            // autocalculate.
            this.viewfactor = -999;
            this.viewfactorauto = "autocalculate";
            this.shadingcontrol = "";
            this.framedividername = "";
            this.multiplier = -999;
            // Only the first four vertex rows are set to -999; the other rows keep the 0 they get
            // when the array is created.
            this.nvertices = 4;
            for (int i = 0; i < 4; i++) {
                for (int j = 0; j < 3; j++) {
                    this.vertex[i, j] = -999;
                }
            }
        }

        /// <summary>
        /// sets up the output data to be written
        /// </summary>
        private void setoutputdata() {

            doubledecision converttostring = new doubledecision();

            this.outputdata[0] = this.name;
            if (surfacetype == 5) {
                this.outputdata[1] = "";
            } else {

                this.outputdata[1] = ((surfacetypeselect)this.surfacetype).ToString();
            }
            // Any "*F" marker is removed only in the written text, e.g. "Glass*F" is written as
            // "Glass"; the constructionname field keeps it.
            string constructionnameout = this.constructionname;
            if (constructionnameout.Contains("*F")) {
                constructionnameout = constructionnameout.Replace("*F", "");
            }
            this.outputdata[2] = constructionnameout;
            this.outputdata[3] = this.buildingsurfacename;
            this.outputdata[4] = this.boundaryconditionobject;

            // The -999 default and every other negative value fall back to the viewfactorauto
            // text. Zero or above is written with a '.' decimal point, e.g. 0.5 becomes "0.5".
            if (this.viewfactor == -999) {
                this.outputdata[5] = this.viewfactorauto; //autocalculate
            } else if (this.viewfactor >= 0) {
                this.outputdata[5] = this.viewfactor.ToString(CultureInfo.InvariantCulture);
            } else {
                this.outputdata[5] = viewfactorauto;
            }

            this.outputdata[6] = this.shadingcontrol;
            this.outputdata[7] = this.framedividername;
            this.outputdata[8] = converttostring.stringoutput(this.multiplier);
            this.outputdata[9] = nvertices.ToString();

            this.outputdescription[0] = "Name";
            this.outputdescription[1] = "Surface Type";
            this.outputdescription[2] = "Construction Name";
            this.outputdescription[3] = "Building Surface Name";
            this.outputdescription[4] = "Outside Boundary Condition Object";
            this.outputdescription[5] = "View Factor to Ground";
            this.outputdescription[6] = "Shading Control Name";
            this.outputdescription[7] = "Frame and Divider Name";
            this.outputdescription[8] = "Multiplier";
            this.outputdescription[9] = "Number of Vertices";

            // The invariant culture keeps a '.' decimal point, so a decimal comma can't blend into
            // the commas that separate coordinates. For example, vertex (1.5, 0, 3) becomes
            // "1.5,0,3" with the label "X,Y,Z ==> Vertex 1".
            for (int i = 0; i < nvertices; i++) {
                StringBuilder outputvertexdata = new StringBuilder();
                outputvertexdata.Append(vertex[i, 0].ToString(CultureInfo.InvariantCulture));
                outputvertexdata.Append(",");
                outputvertexdata.Append(vertex[i, 1].ToString(CultureInfo.InvariantCulture));
                outputvertexdata.Append(",");
                outputvertexdata.Append(vertex[i, 2].ToString(CultureInfo.InvariantCulture));
                this.vertexout[i, 0] = outputvertexdata.ToString();

                StringBuilder outputvertexdescription = new StringBuilder();
                outputvertexdescription.Append("X,Y,Z ==> Vertex ");
                outputvertexdescription.Append(i + 1);

                this.vertexout[i, 1] = outputvertexdescription.ToString();
            }
        }

        /// <summary>
        /// sets up the writestatements
        /// </summary>
        /// <param name="sw"></param>
        /// <param name="output"></param>
        private void writestatement1(StreamWriter sw, int output) {

            sw.Write("     {0},", this.outputdata[output]);
            sw.WriteLine("          !- {0}", this.outputdescription[output]);
        }

        private void writestatement2(StreamWriter sw, int output) {

            sw.Write("     {0},", this.vertexout[output, 0]);
            sw.WriteLine("          !- {0}", this.vertexout[output, 1]);
        }

        private void writestatement3(StreamWriter sw, int output) {
            // The semicolon ends the object, and the blank line after it separates this object
            // from the next one.
            sw.Write("     {0};", this.vertexout[output, 0]);
            sw.WriteLine("          !- {0}", this.vertexout[output, 1]);
            sw.WriteLine();
        }

        /// <summary>
        /// writes everything to the specified stream writer
        /// </summary>
        /// <param name="sw"></param>
        public void writeout(StreamWriter sw) {

            // setoutputdata has to run first, because the write helpers only read the arrays it
            // fills. Output is the object line, ten header fields, nvertices - 1 comma-ended
            // vertex lines, then one semicolon-ended final vertex.
            setoutputdata();
                      
            sw.WriteLine("  FenestrationSurface:Detailed,");

            for (int i = 0; i < 10; i++) {
                writestatement1(sw, i);
            }
            for (int i = 0; i < nvertices - 1; i++) {
                writestatement2(sw, i);
            }
            writestatement3(sw, nvertices - 1);


        } // writeout

        /// <summary>
        /// setup optional data
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        private string setoptionaldata(double input) {
            string output;
            if (input != -999) {
                output = input.ToString();
            } else {
                output = "";
            }
            return output;
        }

        #region reading

        /// <summary>
        /// This sets the input data 
        /// </summary>
        private void setinput() {
            this.name = inputdata[0];

            // Only the exact, all-upper and all-lower spellings match. Any other text, such as
            // "GLASSdoor", leaves surfacetype at its earlier value.
            if (inputdata[1] == "Window" || inputdata[1] == "WINDOW" || inputdata[1] == "window") {
                this.surfacetype = 0;
            } else if (inputdata[1] == "Door" || inputdata[1] == "DOOR" || inputdata[1] == "door") {
                this.surfacetype = 1;
            } else if (inputdata[1] == "GlassDoor" || inputdata[1] == "GLASSDOOR" || inputdata[1] == "glassdoor") {
                this.surfacetype = 2;
            } else if (inputdata[1] == "TubularDaylightDome" || inputdata[1] == "TUBULARDAYLIGHTDOME" || inputdata[1] == "tubulardaylightdome") {
                this.surfacetype = 3;
            } else if (inputdata[1] == "TubularDaylightDiffuser" || inputdata[1] == "TUBULARDAYLIGHTDIFFUSER" || inputdata[1] == "tubulardaylightdiffuser") {
                this.surfacetype = 4;
            }

            this.constructionname = inputdata[2];

            this.buildingsurfacename = inputdata[3];

            this.boundaryconditionobject = inputdata[4];

            doubledecision convertodouble = new doubledecision();
            this.viewfactor = convertodouble.doubleoutput(inputdata[5]);

            this.shadingcontrol = inputdata[6];

            this.framedividername = inputdata[7];

            this.multiplier = convertodouble.doubleoutput(inputdata[8]);

            double vertices = convertodouble.doubleoutput(inputdata[9]);

            // A missing or non-positive count falls back to four vertices, and readin stops at
            // the vertex that closes the object; the value is rounded half to even.
            if (vertices > 0) {
                this.nvertices = Convert.ToInt32(vertices);
            } else {
                this.nvertices = 4;
            }
            
        } // private set input


        /// <summary>
        /// this reads a vertex from the input file, takes out the x, y, z parts and truncates out the commas, semicolons, and comments
        /// </summary>
        /// <param name="sr"></param>
        /// <returns></returns>
        private readvertexclass readvertex(StreamReader sr) {
            // Reads exactly one line and splits it into up to three coordinate strings. test
            // reports whether the line was non-empty, and last reports whether the line closes the
            // object.
            readvertexclass outputs = new readvertexclass();

            string returnline;
            string[] comment;
            int nvertexperline = 0;
            string[] outputsstring = new string[3];
            bool test;

            returnline = sr.ReadLine();

            if (returnline != "") {
                // Splitting on "!" drops the trailing comment, and only comment[0] is split
                // further on commas and semicolons. For example, "  1.0,2.0,3.0;  !- X,Y,Z ==>
                // Vertex 4" gives "  1.0", "2.0", "3.0" and a blank piece, so nvertexperline is 3
                // and last is true.
                comment = returnline.Split(new string[] { "!" }, StringSplitOptions.RemoveEmptyEntries);
                string[] nocomment = comment[0].Split(new string[] { ",", ";" }, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < nocomment.Length; i++) {
                    if (nocomment[i].Contains("!")) {
                        nocomment[i] = "";
                    } else if (nocomment[i].Trim() != "") {
                        outputsstring[i] = nocomment[i];
                        // nvertexperline follows the position of the last non-blank piece, so a
                        // blank piece at the end of a line is not counted.
                        nvertexperline = i + 1;
                    }
                }
                test = true;
                outputs.last = returnline.Split('!')[0].Contains(";");
            } else {
                // An empty line gives empty strings, test false and a count of 0, so readin stores
                // nothing from it.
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
        /// reads in the input data
        /// </summary>
        /// <param name="sr"></param>
        public void readin(StreamReader sr) {

            basicreadin brin = new basicreadin();
            // setinput must run before the vertex loop, because the nvertices it sets sizes
            // outputsstring and bounds the loop.
            inputdata = brin.read(sr, 10);

            setinput();
            
            string[,] outputsstring = new string[nvertices, 3];

            // Each pass collects one vertex whose x, y and z may be spread over one, two or three
            // lines. For example, "1.0," followed by "2.0,3.0," fills x from the first line and y
            // and z from the second.
            for (int i = 0; i < nvertices; i++) {

                readvertexclass readout = new readvertexclass();
                readout = readvertex(sr);

                if (readout.test) {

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
                    // Only the last line read for the current vertex is checked here. A header
                    // count of 4 with the semicolon on the third vertex leaves nvertices at 3.
                    this.nvertices = i + 1;
                    break;
                }

            } // for loop

            // The raw text of the final nvertices rows is kept in inputvertices for setvertices to
            // convert.
            for (int i = 0; i < nvertices; i++) {
                if (outputsstring[i, 0] != "" || outputsstring[i, 0] != null) {
                    this.inputvertices[i, 0] = outputsstring[i, 0];
                    this.inputvertices[i, 1] = outputsstring[i, 1];
                    this.inputvertices[i, 2] = outputsstring[i, 2];
                }
            }

            setvertices(); // sets the vertices into a double
        } // readin method

        /// <summary>
        /// this set the inputvertices string into a double (needs to be worked on in case there is no data)
        /// </summary>
        private void setvertices() {

            doubledecision converttodouble = new doubledecision();
            // Rows at or past nvertices are not touched and keep their earlier values.
            for (int i = 0; i < nvertices; i++) {
                for (int j = 0; j < 3; j++) {
                    this.vertex[i, j] = converttodouble.doubleoutput(this.inputvertices[i, j]);
                }
            }
        } // private set vertices
        #endregion
    }
}
