/*
 * Holds one People object and moves it between text fields and typed members. readin takes a
 * string array from basicreadin.read: 19 fields, or 22 when the versioned overload is given 7.0.
 * setinput then maps positions to members, turning keyword choices into integer codes: the
 * calculation method 0 to 2, the comfort warning 0 or 1, the mean radiant temperature method 0 to
 * 2, and the comfort models 0 to 2, or 0 to 4 in the 7.0 layout. The 7.0 layout inserts a CO2
 * generation rate at index 10, which shifts every later field up by one, and it adds two more
 * comfort model slots. writeout rebuilds outputdata and outputdescription and writes only the
 * first ten fields.
 */
using System.IO;

namespace EnergyPlusLibrary
{
    public class EPpeople
    {
        public string objecttype = "People";

        #region enums
        /// <summary>
        /// The codes setinput stores line up with member positions. peoplecalc 0 to 2 matches
        /// peoplecalctypes, meanradianttempcalctype 0 to 2 matches meanradiantcalctypes, and
        /// comfort model codes 0 to 2 match the first three comfortmodeltypes.
        /// </summary>
        public enum peoplecalctypes
        {
            People,
            PeopleperArea,
            AreaperPerson
        };

        public enum meanradiantcalctypes
        {
            ZoneAveraged,
            SurfaceWeighted,
            AngleFactor
        };

        public enum comfortmodeltypes
        {
            Fanger,
            Pierce,
            KSU,
            BLANK
        };
        #endregion

        public string name;
        public string Zonename;
        public string peopleschedulename;
        /// <summary>
        /// Holds 0, 1 or 2 for People, People/Area or Area/Person. It picks which one of npeople,
        /// npeopleperarea and areaperperson is written.
        /// </summary>
        public int peoplecalc;
        public double npeople;
        public double npeopleperarea;
        public double areaperperson;
        public double radiantfraction;
        public double sensiblefraction;
        public string activityschedule;
        public int comfortwarning;
        public int meanradianttempcalctype;
        public string surfacename;
        public string workeffschedulename;
        public string clothingschedulename;
        public string airvelocityschedulename;
        public int comfortmodel1type;
        public int comfortmodel2type;
        public int comfortmodel3type;
        /// <summary>
        /// Filled only by the 7.0 layout, from index 10. writeout does not emit it.
        /// </summary>
        public double carbondioxicdegenerationrate;
        //version 7.0 added following
        public int comfortmodel4type;
        public int comfortmodel5type; 

        /// <summary>
        /// setoutputdata fills only indices 0 to 9, and writeout writes only those. The remaining
        /// slots stay null.
        /// </summary>
        public string[] outputdata = new string[19];
        public string[] outputdescription = new string[19];
        public string[,] vertexout = new string[120, 2];
        /// <summary>
        /// Sized for the 22-field 7.0 layout. readin replaces it with the array that read returns.
        /// </summary>
        private string[] inputdata = new string[22]; //V7.0

        public EPpeople()
        {
        }



        private void setoutputdata()
        {
            doubledecision dd = new doubledecision();
            outputdata[0] = this.name;
            outputdata[1] = this.Zonename;
            outputdata[2] = this.peopleschedulename;

            // Exactly one of indices 4 to 6 carries a number, chosen by peoplecalc. For example,
            // peoplecalc 1 writes "People/Area", an empty field, the stringoutput text of
            // npeopleperarea, and another empty field. The keywords written here are the same
            // strings setinput accepts, so the method survives a read and write.
            if (this.peoplecalc == 0)
            {
                outputdata[3] = "People";
                outputdata[4] = dd.stringoutput(this.npeople);
                outputdata[5] = "";
                outputdata[6] = "";
            }
            if (this.peoplecalc == 1)
            {
                outputdata[3] = "People/Area";
                outputdata[4] = "";
                outputdata[5] = dd.stringoutput(this.npeopleperarea);
                outputdata[6] = "";
            }
            if (this.peoplecalc == 2)
            {
                outputdata[3] = "Area/Person";
                outputdata[4] = "";
                outputdata[5] = "";
                outputdata[6] = dd.stringoutput(areaperperson);
            }
            outputdata[7] = dd.stringoutput(this.radiantfraction);
            outputdata[8] = dd.stringoutput(this.sensiblefraction);
            outputdata[9] = this.activityschedule;
            // Labels are placed at the same indices as the values and are written after "!-" on
            // each line.
            outputdescription[0] = "Name";
            outputdescription[1] = "Zone Name";
            outputdescription[2] = "Schedule Name";
            outputdescription[3] = "Number of People Calculation Method";
            outputdescription[4] = "Number of People";
            outputdescription[5] = "People per Zone Floor Area {person/m2}";
            outputdescription[6] = "Zone Floor Area per Person {m2/person}";
            outputdescription[7] = "Fraction Radiant";
            outputdescription[8] = "User Specified Sensible Fraction";
            outputdescription[9] = "Activity Level Schedule Name";
        }

        public void writeout(StreamWriter sw)
        {
           setoutputdata();
           sw.WriteLine("  People,");
           // Fields 0 to 8 end with commas and field 9, the activity schedule, closes the object
           // with a semicolon. So the comfort, surface and extra schedule fields that were read
           // are not written back.
           for (int i = 0; i < 9; i++)
           {
               this.writestatement1(sw, i);
           }
           this.writestatement2(sw, 9);
        }

        /// <summary>
        /// Writes one field per line: five spaces, the value, a comma, then the label after "!-".
        /// writestatement2 uses a semicolon to mark the last field.
        /// </summary>
        private void writestatement1(StreamWriter sw, int output)
        {
            sw.Write("     {0},", outputdata[output]);
            sw.WriteLine("          !- {0}", outputdescription[output]);
        }

        private void writestatement2(StreamWriter sw, int output)
        {
            sw.Write("     {0};", outputdata[output]);
            sw.WriteLine("          !- {0}", outputdescription[output]);
        }

        public void readin(StreamReader sr)
        {
            basicreadin br = new basicreadin();
            // Nineteen fields is the layout without a CO2 rate, so the comfort warning sits at
            // index 10.
            inputdata = br.read(sr, 19);
            setinput();
        }

        private void setinput()
        {
            name = inputdata[0]; 
            Zonename = inputdata[1]; 
            peopleschedulename = inputdata[2]; 

            // Method keywords must match case exactly here, unlike the Yes/No and model fields
            // below. An unmatched value leaves peoplecalc unchanged, which is 0 on a new object.
            if (inputdata[3] == "People")
            {
                peoplecalc = 0;
            }
            else if (inputdata[3] == "People/Area")
            {
                peoplecalc = 1;
            }
            else if (inputdata[3] == "Area/Person")
            {
                peoplecalc = 2;
            }

            doubledecision dd = new doubledecision();
            npeople = dd.doubleoutput(inputdata[4]);
            npeopleperarea = dd.doubleoutput(inputdata[5]);
            areaperperson = dd.doubleoutput(inputdata[6]);
            radiantfraction = dd.doubleoutput(inputdata[7]);
            sensiblefraction = dd.doubleoutput(inputdata[8]);
            activityschedule = inputdata[9];

            // Three casings are accepted. Any other text leaves comfortwarning at its prior value.
            if (inputdata[10] == "No" || inputdata[10] == "NO" || inputdata[10] == "no")
            {
                comfortwarning = 0;
            }
            else if (inputdata[10] == "Yes" || inputdata[10] == "YES" || inputdata[10] == "yes")
            {
                comfortwarning = 1;
            }

            // Three casings are accepted for each method. Unmatched text leaves
            // meanradianttempcalctype unchanged, which is 0 (ZoneAveraged) on a new object.
            if (inputdata[11] == "ZoneAveraged" || inputdata[11] == "ZONEAVERAGED" || inputdata[11] == "zoneaveraged")
            {
                meanradianttempcalctype = 0;
            }
            else if (inputdata[11] == "SurfaceWeighted" || inputdata[11] == "SURFACEWEIGHTED" || inputdata[11] == "surfaceweighted")
            {
                meanradianttempcalctype = 1;
            }
            else if (inputdata[11] == "AngleFactor" || inputdata[11] == "anglefactor" || inputdata[11] == "ANGLEFACTOR")
            {
                meanradianttempcalctype = 2;
            }

            // Indices 12 to 15 are copied as raw strings, with no check.
            surfacename = inputdata[12];
            workeffschedulename = inputdata[13];
            clothingschedulename = inputdata[14];
            airvelocityschedulename = inputdata[15];

            // This layout recognises only three model names, and "KSU" only in upper case. Other
            // text leaves the code unchanged, 0 on a new object, which is the same as the Fanger
            // code.
            if (inputdata[16] == "Fanger" || inputdata[16] == "FANGER" || inputdata[16] == "fanger")
            {
                comfortmodel1type = 0;
            }
            else if (inputdata[16] == "Pierce" || inputdata[16] == "PIERCE" || inputdata[16] == "pierce")
            {
                comfortmodel1type = 1;
            }
            else if (inputdata[16] == "KSU")
            {
                comfortmodel1type = 2;
            }

            // Same matching as the first comfort model, applied to the second slot at index 17.
            if (inputdata[17] == "Fanger" || inputdata[17] == "FANGER" || inputdata[17] == "fanger")
            {
                comfortmodel2type = 0;
            }
            else if (inputdata[17] == "Pierce" || inputdata[17] == "PIERCE" || inputdata[17] == "pierce")
            {
                comfortmodel2type = 1;
            }
            else if (inputdata[17] == "KSU")
            {
                comfortmodel2type = 2;
            }

            // Same matching again for the third slot at index 18. It is the last field this layout
            // reads.
            if (inputdata[18] == "Fanger" || inputdata[18] == "FANGER" || inputdata[18] == "fanger")
            {
                comfortmodel3type = 0;
            }
            else if (inputdata[18] == "Pierce" || inputdata[18] == "PIERCE" || inputdata[18] == "pierce")
            {
                comfortmodel3type = 1;
            }
            else if (inputdata[18] == "KSU")
            {
                comfortmodel3type = 2;
            }
        }

        /// <summary>
        /// Only exactly 7.0 selects the 22-field layout. Any other version reads 19 fields and
        /// assigns them in the older layout.
        /// </summary>
        public void readin(StreamReader sr, double version)
        {
            int fieldsets = 19;
            if (version == 7.0)
            {
                fieldsets = 22;
            }
            basicreadin br = new basicreadin();
            inputdata = br.read(sr, fieldsets);
            setinput(version);
        }
        private void setinput(double version)
        {
            // For any version other than 7.0 the 19 fields consumed from the reader are assigned
            // by the older setinput.
            if (version == 7.0)
            {
                // Indices 0 to 9 use the same positions as the older layout.
                name = inputdata[0]; 
                
                Zonename = inputdata[1];
               
                peopleschedulename = inputdata[2];

                if (inputdata[3] == "People")
                {
                    peoplecalc = 0;
                }
                else if (inputdata[3] == "People/Area") 
                {
                    peoplecalc = 1;
                }
                else if (inputdata[3] == "Area/Person")
                {
                    peoplecalc = 2;
                }

                doubledecision dd = new doubledecision();
                npeople = dd.doubleoutput(inputdata[4]);
                npeopleperarea = dd.doubleoutput(inputdata[5]);
                areaperperson = dd.doubleoutput(inputdata[6]);
                radiantfraction = dd.doubleoutput(inputdata[7]);
                sensiblefraction = dd.doubleoutput(inputdata[8]);
                activityschedule = inputdata[9];
                // The CO2 rate at index 10 shifts every later field up by one compared with
                // setinput. The comfort warning moves from 10 to 11, the mean radiant method from
                // 11 to 12, the schedules to 13 to 16, and the comfort models to 17 to 21.
                carbondioxicdegenerationrate = dd.doubleoutput(inputdata[10]);

                if (inputdata[11] == "No" || inputdata[11] == "NO" || inputdata[11] == "no")
                {
                    comfortwarning = 0;
                }
                else if (inputdata[11] == "Yes" || inputdata[11] == "YES" || inputdata[11] == "yes")
                {
                    comfortwarning = 1;
                }

                if (inputdata[12] == "ZoneAveraged" || inputdata[12] == "ZONEAVERAGED" || inputdata[12] == "zoneaveraged")
                {
                    meanradianttempcalctype = 0;
                }
                else if (inputdata[12] == "SurfaceWeighted" || inputdata[12] == "SURFACEWEIGHTED" || inputdata[12] == "surfaceweighted")
                {
                    meanradianttempcalctype = 1;
                }
                else if (inputdata[12] == "AngleFactor" || inputdata[12] == "anglefactor" || inputdata[12] == "ANGLEFACTOR")
                {
                    meanradianttempcalctype = 2;
                }

                surfacename = inputdata[13];
                workeffschedulename = inputdata[14];
                clothingschedulename = inputdata[15];
                airvelocityschedulename = inputdata[16];

                // Besides the three older names, this layout accepts AdaptiveASH55 as code 3 and
                // AdaptiveCEN15251 as code 4, each only in that exact spelling. Unmatched text
                // leaves the code unchanged.
                if (inputdata[17] == "Fanger" || inputdata[17] == "FANGER" || inputdata[17] == "fanger")
                {
                    comfortmodel1type = 0;
                }
                else if (inputdata[17] == "Pierce" || inputdata[17] == "PIERCE" || inputdata[17] == "pierce")
                {
                    comfortmodel1type = 1;
                }
                else if (inputdata[17] == "KSU")
                {
                    comfortmodel1type = 2;
                }
                else if (inputdata[17] == "AdaptiveASH55")
                {
                    comfortmodel1type = 3;
                }
                else if (inputdata[17] == "AdaptiveCEN15251")
                {
                    comfortmodel1type = 4;
                }

                // Second comfort model slot, now at index 18, with the same five names and codes.
                if (inputdata[18] == "Fanger" || inputdata[18] == "FANGER" || inputdata[18] == "fanger")
                {
                    comfortmodel2type = 0;
                }
                else if (inputdata[18] == "Pierce" || inputdata[18] == "PIERCE" || inputdata[18] == "pierce")
                {
                    comfortmodel2type = 1;
                }
                else if (inputdata[18] == "KSU")
                {
                    comfortmodel2type = 2;
                }
                else if (inputdata[18] == "AdaptiveASH55")
                {
                    comfortmodel2type = 3;
                }
                else if (inputdata[18] == "AdaptiveCEN15251")
                {
                    comfortmodel2type = 4;
                }

                // Third comfort model slot, now at index 19.
                if (inputdata[19] == "Fanger" || inputdata[19] == "FANGER" || inputdata[19] == "fanger")
                {
                    comfortmodel3type = 0;
                }
                else if (inputdata[19] == "Pierce" || inputdata[19] == "PIERCE" || inputdata[19] == "pierce")
                {
                    comfortmodel3type = 1;
                }
                else if (inputdata[19] == "KSU")
                {
                    comfortmodel3type = 2;
                }
                else if (inputdata[19] == "AdaptiveASH55")
                {
                    comfortmodel3type = 3;
                }
                else if (inputdata[19] == "AdaptiveCEN15251")
                {
                    comfortmodel3type = 4;
                }

                //v7.0.0
                if (inputdata[20] == "Fanger" || inputdata[20] == "FANGER" || inputdata[20] == "fanger")
                {
                    // The fourth slot reads index 20, which the older layout does not have.
                    comfortmodel4type = 0;
                }
                else if (inputdata[20] == "Pierce" || inputdata[20] == "PIERCE" || inputdata[20] == "pierce")
                {
                    comfortmodel4type = 1;
                }
                else if (inputdata[20] == "KSU")
                {
                    comfortmodel4type = 2;
                }
                else if (inputdata[20] == "AdaptiveASH55")
                {
                    comfortmodel4type = 3;
                }
                else if (inputdata[20] == "AdaptiveCEN15251")
                {
                    comfortmodel4type = 4;
                }

                // The fifth slot reads index 21, the last of the 22 fields that readin asked for
                // at version 7.0.
                if (inputdata[21] == "Fanger" || inputdata[21] == "FANGER" || inputdata[21] == "fanger")
                {
                    comfortmodel5type = 0;
                }
                else if (inputdata[21] == "Pierce" || inputdata[21] == "PIERCE" || inputdata[21] == "pierce")
                {
                    comfortmodel5type = 1;
                }
                else if (inputdata[21] == "KSU")
                {
                    comfortmodel5type = 2;
                }
                else if (inputdata[21] == "AdaptiveASH55")
                {
                    comfortmodel5type = 3;
                }
                else if (inputdata[21] == "AdaptiveCEN15251")
                {
                    comfortmodel5type = 4;
                }
            }
            else
            {
                setinput();
            }

        }
    }
}
