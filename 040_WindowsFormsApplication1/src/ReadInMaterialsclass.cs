/*
 * Reads construction and material objects from text files into public fixed-size arrays and writes
 * them back out. Each readin method opens one file, skips ! comments and empty lines, and matches
 * a header keyword. It then reads the object's fields one per line through readaline, assigning
 * them by position until a blank line or end of file. Fixed-choice text fields become integer
 * codes through the four conversion methods, and numbers pass through doubledecision.doubleoutput.
 * Each reader sets its counts only after its file is read, and copydatatofile relies on those
 * counts, so the readers must run first.
 */
using System;
using System.IO;
using EnergyPlusLibrary;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Each read method restarts its arrays at index 0 and overwrites its counts, so calling it
    /// again replaces earlier results rather than adding to them.
    /// </summary>
    public class ReadInMaterialsclass
    {
        /// <summary>
        /// Writes every stored object through its own writeout, followed by a blank line, in a
        /// fixed order: constructions, air gaps, no-mass materials, basic materials, window
        /// constructions, gases, glazings, blinds, shades, screens. A count left at 0 writes
        /// nothing for that kind.
        /// </summary>
        public void copydatatofile(StreamWriter sw)
        {
            // Each loop stops at its count, not the array length, so slots past the count are
            // never touched.
            for (int i = 0; i < nconstructions; i++)
            {
                // writeout formats each object itself; this method only fixes the order and
                // spacing.
                Constructions[i].writeout(sw);
                // The blank line after each object matches the blank line the read methods use to
                // end an object.
                sw.WriteLine();
            }
            for (int i = 0; i < nbasicairgapmaterials; i++)
            {
                basicairgapmaterials[i].writeout(sw);
                sw.WriteLine();
            }
            for (int i = 0; i < nbasicnomassmaterials; i++)
            {
                BasicNoMassMaterials[i].writeout(sw);
                sw.WriteLine();
            }
            for (int i = 0; i < nbasicmaterials; i++)
            {
                BasicMaterials[i].writeout(sw);
                sw.WriteLine();
            }
            // Window constructions come after all opaque materials, so the two construction arrays
            // are never interleaved in the output.
            for (int i = 0; i < nwindowconstructions; i++)
            {
                windowconstructions[i].writeout(sw);
                sw.WriteLine();
            }
            for (int i = 0; i < nwindowgasmaterials; i++)
            {
                windowgas[i].writeout(sw);
                sw.WriteLine();
            }
            for (int i = 0; i < nwindowglassmaterials; i++)
            {
                windowglass[i].writeout(sw);
                sw.WriteLine();
            }
            for (int i = 0; i < nwindowblinds; i++)
            {
                windowblinds[i].writeout(sw);
                sw.WriteLine();
            }
            for (int i = 0; i < nwindowshades; i++)
            {
                windowshades[i].writeout(sw);
                sw.WriteLine();
            }
            for (int i = 0; i < nwindowscreens; i++)
            {
                windowscreens[i].writeout(sw);
                sw.WriteLine();
            }
        }
        /// <summary>
        /// Reads four object kinds in one pass over the same file: Construction, Material,
        /// Material:NoMass and Material:AirGap. Each goes into its own array with its own counter.
        /// </summary>
        public void readingeneralconstructiondata(string datafile)
        {
            // One converter instance is shared by every numeric field in this call.
            doubledecision aa = new doubledecision();
            using (StreamReader sr = new StreamReader(datafile))
            {
                // These counters are the next free index. They start at 0, are incremented after
                // each object, and their final values become the counts.
                int ncon = 0;
                int nbasic = 0;
                int nnomass = 0;
                int nairgap = 0;
                string line;
                // The outer loop reads header candidates. Each inner loop consumes its object's
                // field lines itself, so the outer loop resumes after the blank line that ended
                // the object.
                while ((line = sr.ReadLine()) != null)
                {
                    if (!(line.StartsWith("!") || line == ""))
                    {
                        // Keywords are compared exactly and case-sensitively, so
                        // "Material:NoMass," matches but "MATERIAL:NOMASS," does not. Field lines
                        // of objects with other keywords are never taken by an inner loop, so the
                        // outer loop skips them one by one.
                        string firstvalue = line.Split(new string[] { ",", ";" }, StringSplitOptions.RemoveEmptyEntries)[0].Trim();
                        if (firstvalue == "Construction")
                        {
                            Constructions[ncon] = new EPConstruction();
                            int counter = 0;
                            string name;
                            // The first field line is the name and each further line is the next
                            // layer, so counter 1 fills layers[0]. The loop stops at the first
                            // blank line.
                            while ((name = readaline(sr)) != "")
                            {
                                if (counter == 0) Constructions[ncon].name = name;
                                else
                                {
                                    Constructions[ncon].layers[counter - 1] = name;
                                }
                                counter++;
                            }
                            // ncon advances only after the whole object is read, so it keeps
                            // pointing at the next free slot.
                            ncon++;
                        }
                        else if (firstvalue == "Material")
                        {
                            // Fields are taken by position: name, roughness code, thickness,
                            // conductivity, density, specific heat, then thermal, solar and
                            // visible absorptance. Lines past the ninth field are read and
                            // dropped.
                            BasicMaterials[nbasic] = new EPMaterial();
                            int counter = 0;
                            string name;
                            while ((name = readaline(sr)) != "")
                            {
                                if (counter == 0) BasicMaterials[nbasic].materialname = name;
                                else if (counter == 1) BasicMaterials[nbasic].roughness = roughnessconversion(name);
                                else if (counter == 2) BasicMaterials[nbasic].thickness = aa.doubleoutput(name);
                                else if (counter == 3) BasicMaterials[nbasic].conductivity = aa.doubleoutput(name);
                                else if (counter == 4) BasicMaterials[nbasic].density = aa.doubleoutput(name);
                                else if (counter == 5) BasicMaterials[nbasic].specificheat = aa.doubleoutput(name);
                                else if (counter == 6) BasicMaterials[nbasic].thermalabsorptance = aa.doubleoutput(name);
                                else if (counter == 7) BasicMaterials[nbasic].solarabsorptance = aa.doubleoutput(name);
                                else if (counter == 8) BasicMaterials[nbasic].visibleabsorptance = aa.doubleoutput(name);
                                // counter advances on every non-blank line, including BLANK
                                // placeholders, so an empty field keeps later fields in their
                                // positions.
                                counter++;
                            }
                            nbasic++;
                        }
                        else if (firstvalue == "Material:NoMass")
                        {
                            // Same pattern with six fields: name, roughness code, thermal
                            // resistance, then thermal, solar and visible absorptance.
                            BasicNoMassMaterials[nnomass] = new EPNoMassMaterial();
                            int counter = 0;
                            string name;
                            while ((name = readaline(sr)) != "")
                            {
                                if (counter == 0) BasicNoMassMaterials[nnomass].materialname = name;
                                else if (counter == 1) BasicNoMassMaterials[nnomass].roughness = roughnessconversion(name);
                                else if (counter == 2) BasicNoMassMaterials[nnomass].thermalresistance = aa.doubleoutput(name);
                                else if (counter == 3) BasicNoMassMaterials[nnomass].thermalabsorptance = aa.doubleoutput(name);
                                else if (counter == 4) BasicNoMassMaterials[nnomass].solarabsorptance = aa.doubleoutput(name);
                                else if (counter == 5) BasicNoMassMaterials[nnomass].visibleabsorptance = aa.doubleoutput(name);
                                counter++;
                            }
                            // nnomass advances once per object even if some of its fields were
                            // missing.
                            nnomass++;
                        }
                        else if (firstvalue == "Material:AirGap")
                        {
                            // Only the name and thermal resistance are stored; any further field
                            // lines are consumed until the blank line.
                            basicairgapmaterials[nairgap] = new EPAirGapMaterial();
                            int counter = 0;
                            string name;
                            while ((name = readaline(sr)) != "")
                            {
                                if (counter == 0) basicairgapmaterials[nairgap].materialname = name;
                                else if (counter == 1) basicairgapmaterials[nairgap].thermalresistance = aa.doubleoutput(name);
                                counter++;
                            }
                            nairgap++;
                        }
                    }
                }
                nconstructions = ncon;
                nbasicmaterials = nbasic;
                nbasicnomassmaterials = nnomass;
                nbasicairgapmaterials = nairgap;
            }
        }
        /// <summary>
        /// Reads every WindowMaterial:Gas object in the file. The gas type becomes a code through
        /// gasconversion, and eight numeric fields follow in order, ending with molecularw.
        /// </summary>
        public void readinwindowgas(string infile)
        {
            doubledecision aa = new doubledecision();
            // Same header and blank-line framing as readingeneralconstructiondata, with one
            // counter since only one kind is read.
            using (StreamReader sr = new StreamReader(infile))
            {
                int n = 0;
                string line;
                while ((line = sr.ReadLine()) != null)
                {
                    if (!(line.StartsWith("!") || line == ""))
                    {
                        string firstvalue = line.Split(new string[] { ",", ";" }, StringSplitOptions.RemoveEmptyEntries)[0].Trim();
                        if (firstvalue == "WindowMaterial:Gas")
                        {
                            windowgas[n] = new EPwindowgas();
                            int counter = 0;
                            string name;
                            // A line "Argon," at counter 1 gives gastype 1, and "0.0127," at
                            // counter 2 goes to doubleoutput for thickness.
                            while ((name = readaline(sr)) != "")
                            {
                                if (counter == 0) windowgas[n].name = name;
                                else if (counter == 1) windowgas[n].gastype = gasconversion(name);
                                else if (counter == 2) windowgas[n].thickness = aa.doubleoutput(name);
                                else if (counter == 3) windowgas[n].conductivitya = aa.doubleoutput(name);
                                else if (counter == 4) windowgas[n].conductivityb = aa.doubleoutput(name);
                                else if (counter == 5) windowgas[n].viscositya = aa.doubleoutput(name);
                                else if (counter == 6) windowgas[n].viscosityb = aa.doubleoutput(name);
                                else if (counter == 7) windowgas[n].specifica = aa.doubleoutput(name);
                                else if (counter == 8) windowgas[n].specificb = aa.doubleoutput(name);
                                else if (counter == 9) windowgas[n].molecularw = aa.doubleoutput(name);
                                counter++;
                            }
                            n++;
                        }
                    }
                }
                // Slots at n and beyond keep any objects from earlier calls; copydatatofile
                // ignores them because of this count.
                nwindowgasmaterials = n;
            }
        }
        /// <summary>
        /// Reads every WindowMaterial:Glazing object. Fields run: name, optical data type, spectral
        /// data set name, thickness, then the solar, visible and infrared properties, conductivity,
        /// dirtcorrect and solardiffuse.
        /// </summary>
        public void readinwindowmaterial(string infile)
        {
            doubledecision aa = new doubledecision();
            using (StreamReader sr = new StreamReader(infile))
            {
                int ng = 0;
                string line;
                while ((line = sr.ReadLine()) != null)
                {
                    if (!(line.StartsWith("!") || line == ""))
                    {
                        string firstvalue = line.Split(new string[] { ",", ";" }, StringSplitOptions.RemoveEmptyEntries)[0].Trim();
                        // Only exactly WindowMaterial:Glazing starts an object; other
                        // WindowMaterial kinds in the same file are skipped line by line.
                        if (firstvalue == "WindowMaterial:Glazing")
                        {
                            windowglass[ng] = new EPwindowglazing();
                            int counter = 0;
                            string name;
                            while ((name = readaline(sr)) != "")
                            {
                                // Separate ifs instead of else-if give the same result, since
                                // counter matches exactly one case per line.
                                if (counter == 0)
                                    windowglass[ng].name = name;
                                if (counter == 1)
                                {
                                    // SpectralAverage gives 0 and Spectral gives 1. Any other
                                    // text, including BLANK, leaves opticaldata at whatever the
                                    // new EPwindowglazing holds.
                                    switch (name)
                                    {
                                        case "SpectralAverage": { windowglass[ng].opticaldata = 0; break; }
                                        case "Spectral": { windowglass[ng].opticaldata = 1; break; }
                                    };
                                }
                                if (counter == 2)
                                    windowglass[ng].spectraldataset = name;
                                if (counter == 3)
                                    windowglass[ng].thickness = aa.doubleoutput(name);
                                if (counter == 4)
                                    windowglass[ng].solartransmittance = aa.doubleoutput(name);
                                if (counter == 5)
                                    windowglass[ng].frontsidesolarreflect = aa.doubleoutput(name);
                                if (counter == 6)
                                    windowglass[ng].backsidesolarreflect = aa.doubleoutput(name);
                                if (counter == 7)
                                    windowglass[ng].visibletransmittance = aa.doubleoutput(name);
                                if (counter == 8)
                                    windowglass[ng].frontvisiblereflect = aa.doubleoutput(name);
                                if (counter == 9)
                                    windowglass[ng].backvisiblereflect = aa.doubleoutput(name);
                                if (counter == 10)
                                    windowglass[ng].infraredtransmittance = aa.doubleoutput(name);
                                if (counter == 11)
                                    windowglass[ng].frontinfraredemissivity = aa.doubleoutput(name);
                                if (counter == 12)
                                    windowglass[ng].backinfraredemissivity = aa.doubleoutput(name);
                                if (counter == 13)
                                    windowglass[ng].conductivity = aa.doubleoutput(name);
                                if (counter == 14)
                                    windowglass[ng].dirtcorrect = aa.doubleoutput(name);
                                // solardiffuse is the sixteenth field, so a glazing with fewer
                                // field lines leaves it unset.
                                if (counter == 15)
                                {
                                    // Unlike the conversion methods, an unrecognised value here
                                    // gets its own code: No 0, Yes 1, anything else 2.
                                    if (name == "No")
                                        windowglass[ng].solardiffuse = 0;
                                    else if (name == "Yes")
                                        windowglass[ng].solardiffuse = 1;
                                    else
                                        windowglass[ng].solardiffuse = 2;
                                }
                                // counter rises on every non-blank line, so fields past position
                                // 15 are read and ignored.
                                counter++;
                            }
                            ng++;
                        }
                    }
                }
                nwindowglassmaterials = ng;
            }
        }
        /// <summary>
        /// Reads every Construction object in the given file into windowconstructions, parsing it
        /// like readingeneralconstructiondata: name first, then one layer per line. It does not
        /// check what the layers are, so which constructions land here depends only on the file
        /// passed in.
        /// </summary>
        public void readinwindowconstructions(string infile)
        {
            using (StreamReader sr = new StreamReader(infile))
            {
                int n = 0;
                string line;
                while ((line = sr.ReadLine()) != null)
                {
                    if (!(line.StartsWith("!") || line == ""))
                    {
                        string firstvalue = line.Split(new string[] { ",", ";" }, StringSplitOptions.RemoveEmptyEntries)[0].Trim();
                        if (firstvalue == "Construction")
                        {
                            windowconstructions[n] = new EPConstruction();
                            int counter = 0;
                            string name;
                            // A header followed directly by a blank line still produces a stored
                            // and counted construction, with no name.
                            while ((name = readaline(sr)) != "")
                            {
                                if (counter == 0) windowconstructions[n].name = name;
                                else
                                {
                                    windowconstructions[n].layers[counter - 1] = name;
                                }
                                counter++;
                            }
                            n++;
                        }
                    }
                }
                nwindowconstructions = n;
            }
        }
        /// <summary>
        /// Reads every WindowMaterial:Shade object: a name followed by fourteen numeric fields,
        /// from solar transmittance to airflow.
        /// </summary>
        public void readinwindowshade(string infile)
        {
            doubledecision aa = new doubledecision();
            using (StreamReader sr = new StreamReader(infile))
            {
                // ns is this method's own counter, so windowshades is filled from index 0 on every
                // call.
                int ns = 0;
                string line;
                while ((line = sr.ReadLine()) != null)
                {
                    if (!(line.StartsWith("!") || line == ""))
                    {
                        string firstvalue = line.Split(new string[] { ",", ";" }, StringSplitOptions.RemoveEmptyEntries)[0].Trim();
                        if (firstvalue == "WindowMaterial:Shade")
                        {
                            windowshades[ns] = new EPwindowmaterialshade();
                            int counter = 0;
                            string name;
                            // Field lines "MyShade," then "0.4," set name to MyShade and pass 0.4
                            // to doubleoutput for solartransmittance.
                            while ((name = readaline(sr)) != "")
                            {
                                if (counter == 0) windowshades[ns].name = name;
                                else if (counter == 1) windowshades[ns].solartransmittance = aa.doubleoutput(name);
                                else if (counter == 2) windowshades[ns].solarreflectance = aa.doubleoutput(name);
                                else if (counter == 3) windowshades[ns].visibletransmittance = aa.doubleoutput(name);
                                else if (counter == 4) windowshades[ns].visiblereflectance = aa.doubleoutput(name);
                                else if (counter == 5) windowshades[ns].thermalhemiemissivity = aa.doubleoutput(name);
                                else if (counter == 6) windowshades[ns].thermaltransmittance = aa.doubleoutput(name);
                                else if (counter == 7) windowshades[ns].thickness = aa.doubleoutput(name);
                                else if (counter == 8) windowshades[ns].conductivity = aa.doubleoutput(name);
                                else if (counter == 9) windowshades[ns].shadetoglassdistance = aa.doubleoutput(name);
                                else if (counter == 10) windowshades[ns].topopening = aa.doubleoutput(name);
                                else if (counter == 11) windowshades[ns].bottomopening = aa.doubleoutput(name);
                                else if (counter == 12) windowshades[ns].leftopening = aa.doubleoutput(name);
                                else if (counter == 13) windowshades[ns].rightopening = aa.doubleoutput(name);
                                else if (counter == 14) windowshades[ns].airflow = aa.doubleoutput(name);
                                counter++;
                            }
                            ns++;
                        }
                    }
                }
                nwindowshades = ns;
            }
        }
        /// <summary>
        /// Reads every WindowMaterial:Blind object. The slat orientation becomes a code through
        /// slatconversion, and counters 2 to 28 map in order to the slat geometry, optical, opening
        /// and angle fields.
        /// </summary>
        public void readinwindowblind(string infile)
        {
            doubledecision aa = new doubledecision();
            using (StreamReader sr = new StreamReader(infile))
            {
                int ns = 0;
                string line;
                while ((line = sr.ReadLine()) != null)
                {
                    if (!(line.StartsWith("!") || line == ""))
                    {
                        string firstvalue = line.Split(new string[] { ",", ";" }, StringSplitOptions.RemoveEmptyEntries)[0].Trim();
                        if (firstvalue == "WindowMaterial:Blind")
                        {
                            windowblinds[ns] = new EPwindowmaterialblind();
                            int counter = 0;
                            string name;
                            // With 29 handled positions this is the longest object read here;
                            // lines after the last handled position are ignored.
                            while ((name = readaline(sr)) != "")
                            {
                                if (counter == 0) windowblinds[ns].name = name;
                                else if (counter == 1) windowblinds[ns].slatorientation = slatconversion(name);
                                else if (counter == 2) windowblinds[ns].slatwidth = aa.doubleoutput(name);
                                else if (counter == 3) windowblinds[ns].slatseparation = aa.doubleoutput(name);
                                else if (counter == 4) windowblinds[ns].slatthickness = aa.doubleoutput(name);
                                else if (counter == 5) windowblinds[ns].slatangle = aa.doubleoutput(name);
                                else if (counter == 6) windowblinds[ns].slatconductivity = aa.doubleoutput(name);
                                else if (counter == 7) windowblinds[ns].slatbeamsolartransmittance = aa.doubleoutput(name);
                                else if (counter == 8) windowblinds[ns].frontsidebeamsolarreflectance = aa.doubleoutput(name);
                                else if (counter == 9) windowblinds[ns].backsidebeamsolarreflectance = aa.doubleoutput(name);
                                else if (counter == 10) windowblinds[ns].slatdiffusesolartransmittance = aa.doubleoutput(name);
                                else if (counter == 11) windowblinds[ns].frontsidediffusesolarreflectance = aa.doubleoutput(name);
                                else if (counter == 12) windowblinds[ns].backsidediffusesolarreflectance = aa.doubleoutput(name);
                                else if (counter == 13) windowblinds[ns].slatbeamvisibletransmittance = aa.doubleoutput(name);
                                else if (counter == 14) windowblinds[ns].frontsidebeamvisiblereflectance = aa.doubleoutput(name);
                                else if (counter == 15) windowblinds[ns].backsidebeamvisiblereflectance = aa.doubleoutput(name);
                                else if (counter == 16) windowblinds[ns].diffusevisibletransmittance = aa.doubleoutput(name);
                                else if (counter == 17) windowblinds[ns].frontsidediffusevisiblereflectance = aa.doubleoutput(name);
                                else if (counter == 18) windowblinds[ns].backsidediffusevisiblereflectance = aa.doubleoutput(name);
                                else if (counter == 19) windowblinds[ns].infraredhemisphericaltransmittance = aa.doubleoutput(name);
                                else if (counter == 20) windowblinds[ns].frontsideinfraredhemiemissivity = aa.doubleoutput(name);
                                else if (counter == 21) windowblinds[ns].backsideinfraredhemiemissivity = aa.doubleoutput(name);
                                else if (counter == 22) windowblinds[ns].blindtoglassdistance = aa.doubleoutput(name);
                                else if (counter == 23) windowblinds[ns].topopening = aa.doubleoutput(name);
                                else if (counter == 24) windowblinds[ns].bottomopening = aa.doubleoutput(name);
                                else if (counter == 25) windowblinds[ns].leftopening = aa.doubleoutput(name);
                                else if (counter == 26) windowblinds[ns].rightopening = aa.doubleoutput(name);
                                else if (counter == 27) windowblinds[ns].minangle = aa.doubleoutput(name);
                                else if (counter == 28) windowblinds[ns].maxangle = aa.doubleoutput(name);
                                // Assignment is positional, so each field needs its own line, even
                                // an empty one, which readaline turns into BLANK. A dropped line
                                // shifts every later value up one position.
                                counter++;
                            }
                            ns++;
                        }
                    }
                }
                nwindowblinds = ns;
            }
        }
        /// <summary>
        /// Reads every WindowMaterial:Screen object; the method field becomes a code through
        /// screenmethodconversion.
        /// </summary>
        public void readinwindowscreen(string infile)
        {
            doubledecision aa = new doubledecision();
            using (StreamReader sr = new StreamReader(infile))
            {
                int ns = 0;
                string line;
                while ((line = sr.ReadLine()) != null)
                {
                    if (!(line.StartsWith("!") || line == ""))
                    {
                        string firstvalue = line.Split(new string[] { ",", ";" }, StringSplitOptions.RemoveEmptyEntries)[0].Trim();
                        if (firstvalue == "WindowMaterial:Screen")
                        {
                            windowscreens[ns] = new EPwindowmaterialscreen();
                            int counter = 0;
                            string name;
                            // counter 1 is the method keyword; for example, ModelAsDirectBeam
                            // gives 2.
                            while ((name = readaline(sr)) != "")
                            {
                                // The last field, resolution, goes through Convert.ToInt32 rather
                                // than doubleoutput, so it must be integer text. Anything else,
                                // including the BLANK placeholder, throws FormatException.
                                if (counter == 0) windowscreens[ns].name = name;
                                else if (counter == 1) windowscreens[ns].method = screenmethodconversion(name);
                                else if (counter == 2) windowscreens[ns].diffusesolarreflectance = aa.doubleoutput(name);
                                else if (counter == 3) windowscreens[ns].diffusevisiblereflectance = aa.doubleoutput(name);
                                else if (counter == 4) windowscreens[ns].thermalhemiemissivity = aa.doubleoutput(name);
                                else if (counter == 5) windowscreens[ns].conductivity = aa.doubleoutput(name);
                                else if (counter == 6) windowscreens[ns].screenmaterialspacing = aa.doubleoutput(name);
                                else if (counter == 7) windowscreens[ns].screenmaterialdiameter = aa.doubleoutput(name);
                                else if (counter == 8) windowscreens[ns].screenglassdistance = aa.doubleoutput(name);
                                else if (counter == 9) windowscreens[ns].topopening = aa.doubleoutput(name);
                                else if (counter == 10) windowscreens[ns].bottomopening = aa.doubleoutput(name);
                                else if (counter == 11) windowscreens[ns].leftopening = aa.doubleoutput(name);
                                else if (counter == 12) windowscreens[ns].rightopening = aa.doubleoutput(name);
                                else if (counter == 13) windowscreens[ns].resolution = Convert.ToInt32(name);
                                counter++;
                            }
                            ns++;
                        }
                    }
                }
                nwindowscreens = ns;
            }
        }
        /// <summary>
        /// Unlike the schedule reader's readaline, a line whose first field is only whitespace,
        /// such as "   ,", returns BLANK instead of an empty string. That line then counts as a
        /// field rather than ending the object; only an empty line or end of file returns "".
        /// </summary>
        public string readaline(StreamReader sr)
        {
            string line = sr.ReadLine();
            string returnvalue;
            if (line != "" && line != null)
            {
                // Text after the first comma is dropped, so "0.1, !- Thickness" gives 0.1.
                returnvalue = line.Split(new string[] { ",", ";" }, StringSplitOptions.RemoveEmptyEntries)[0].Trim();
                if (returnvalue == "") returnvalue = "BLANK";
            }
            else
                returnvalue = "";
            return returnvalue;
        }
        /// <summary>
        /// Maps the roughness keyword to 0 (VeryRough) through 5 (VerySmooth) with exact,
        /// case-sensitive matching. Unknown text also gives 0, so it cannot be told apart from
        /// VeryRough.
        /// </summary>
        public int roughnessconversion(string roughnessstring)
        {
            int n = 0;
            if (roughnessstring == "VeryRough")
                n = 0;
            else if (roughnessstring == "Rough")
                n = 1;
            else if (roughnessstring == "MediumRough")
                n = 2;
            else if (roughnessstring == "MediumSmooth")
                n = 3;
            else if (roughnessstring == "Smooth")
                n = 4;
            else if (roughnessstring == "VerySmooth")
                n = 5;
            return n;
        }
        /// <summary>
        /// Air 0, Argon 1, Krypton 2, Xenon 3, Custom 4; any other text also gives 0.
        /// </summary>
        public int gasconversion(string gasstring)
        {
            int n = 0; //default to Air
            if (gasstring == "Air")
                n = 0;
            else if (gasstring == "Argon")
                n = 1;
            else if (gasstring == "Krypton")
                n = 2;
            else if (gasstring == "Xenon")
                n = 3;
            else if (gasstring == "Custom")
                n = 4;
            return n;
        }
        /// <summary>
        /// Horizontal 0, Vertical 1, Custom 2; any other text gives 0.
        /// </summary>
        public int slatconversion(string slatstring)
        {
            int n = 0; //default to horizontal
            if (slatstring == "Horizontal")
                n = 0;
            else if (slatstring == "Vertical")
                n = 1;
            else if (slatstring == "Custom")
                n = 2;
            return n;
        }
        /// <summary>
        /// ModelAsDiffuse 0, DoNotModel 1, ModelAsDirectBeam 2, Custom 3; any other text gives 0.
        /// </summary>
        public int screenmethodconversion(string screenstring)
        {
            int n = 0;
            if (screenstring == "ModelAsDiffuse")
                n = 0;
            else if (screenstring == "DoNotModel")
                n = 1;
            else if (screenstring == "ModelAsDirectBeam")
                n = 2;
            else if (screenstring == "Custom")
                n = 3;
            return n;
        }

        /// <summary>
        /// Capacities are fixed per kind, from 400 constructions down to 20 for air gaps, shades,
        /// blinds and screens. One object more than a capacity throws IndexOutOfRangeException when
        /// stored.
        /// </summary>
        public EPConstruction[] Constructions = new EPConstruction[400];
        public EPMaterial[] BasicMaterials = new EPMaterial[300];
        public EPNoMassMaterial[] BasicNoMassMaterials = new EPNoMassMaterial[100];
        public EPAirGapMaterial[] basicairgapmaterials = new EPAirGapMaterial[20];
        public EPwindowgas[] windowgas = new EPwindowgas[30];
        public EPwindowglazing[] windowglass = new EPwindowglazing[100];
        public EPConstruction[] windowconstructions = new EPConstruction[300];
        public EPwindowmaterialshade[] windowshades = new EPwindowmaterialshade[20];
        public EPwindowmaterialblind[] windowblinds = new EPwindowmaterialblind[20];
        public EPwindowmaterialscreen[] windowscreens = new EPwindowmaterialscreen[20];

        /// <summary>
        /// Each count is the number of filled entries from index 0, set only by its reader after
        /// the file is read. copydatatofile writes exactly this many of each kind.
        /// </summary>
        public int nconstructions;
        public int nbasicmaterials;
        public int nbasicnomassmaterials;
        public int nbasicairgapmaterials;
        public int nwindowgasmaterials;
        public int nwindowglassmaterials;
        public int nwindowconstructions;
        public int nwindowshades;
        public int nwindowblinds;
        public int nwindowscreens;
    }
}
