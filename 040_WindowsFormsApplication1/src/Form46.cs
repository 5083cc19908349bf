/*
 * Implements a dialog that edits a schedule of up to twelve pages, each pairing a set of day types
 * (a UserControl2 panel) with an hourly value profile (a UserControl3 panel). The caller calls
 * setsetup, then one SetData overload, which copies the incoming schedule into theData, converts
 * it to display units, copies it again into the tempData working copy and fills the panels. Leave
 * events on panels and tabs copy edits into tempData, recount how many pages are needed, and open
 * or disable later pages. OK checks that every day type is covered, rebuilds the day-type strings
 * and makes tempData the result, which the caller reads through OKtoggle and getdata.
 */
using System;
using System.Data;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using ALVEREX;

namespace WindowsFormsApplication1
{
    public partial class Form46 : Form
    {


        /// <summary>
        /// Mode chosen by setsetup. Values 1 to 5 pick the label set in setupthings, and 2, 3 and 4
        /// also shift values down by one there and up by one in getdata. Any other value fills no
        /// labels.
        /// </summary>
        int setup;
        /// <summary>
        /// Text shown in textBox1 by DataToInterface, taken from the caption argument of either
        /// SetData overload.
        /// </summary>
        string caption;
        /// <summary>
        /// How many leading entries of Things are filled. It is passed with Things to every
        /// UserControl3.SetData call and stays 0 on a fresh form unless setupthings matches a mode.
        /// </summary>
        int numberofthings;
        bool si;
        /// <summary>
        /// Offset added after scaling by the eight-argument SetData and removed again in getdata.
        /// The seven-argument overload never writes it, so on a fresh form it stays 0 and getdata
        /// only divides.
        /// </summary>
        double bias;
        /// <summary>
        /// Factor from stored units to display units. SetData multiplies by it and getdata divides
        /// by it, so it must be non-zero by the time getdata runs.
        /// </summary>
        double conversion;
        string schedulename;
        string scheduledate;
        int templimits;
        /// <summary>
        /// Read by the caller after the dialog closes. It becomes true only when OK passed the
        /// completeness check and the edited pages were finalised; SetData, DataToInterface and
        /// Cancel set it back to false.
        /// </summary>
        public bool OKtoggle;
        /// <summary>
        /// Number of pages in use. setpages labels that many tabs, the leave methods raise it to
        /// N+1 when page N leaves a day type uncovered, and copydaystodata may trim it to the first
        /// page count that already covers every day type.
        /// </summary>
        int temptotal;

        /// <summary>
        /// Labels handed to the value panels. setupthings fills the first numberofthings slots and
        /// the rest stay null; fifteen slots leave room for the largest set, the twelve months.
        /// </summary>
        string[] Things = new string[15];

        /// <summary>
        /// Schedule the interface is filled from. SetData stores a converted copy of the caller's
        /// data here. After OK it refers to the same object as tempData, and getdata converts it
        /// back in place.
        /// </summary>
        EnergyPlusLibrary.EPthroughdate theData = new EnergyPlusLibrary.EPthroughdate();
        /// <summary>
        /// Working copy that the copy and leave methods edit while the dialog is open. Only
        /// copytempdata hands it over to theData, so after Cancel theData still holds what SetData
        /// built.
        /// </summary>
        EnergyPlusLibrary.EPthroughdate tempData = new EnergyPlusLibrary.EPthroughdate();
        /// <summary>
        /// Schedule type limits passed unchanged to each UserControl3.SetData call. SetData
        /// replaces this default instance with the caller's object.
        /// </summary>
        EnergyPlusLibrary.EPscheduletypelimits limit = new EnergyPlusLibrary.EPscheduletypelimits();

        /// <summary>
        /// Builds the designer controls, then gives the schedule name box focus and scrolls it into
        /// view, so typing starts in that field when the dialog opens.
        /// </summary>
        public Form46()
        {
            InitializeComponent();
            textBox2.Select();
            this.ScrollControlIntoView(textBox2);
            this.ActiveControl = textBox2;
        }

        /// <summary>
        /// Must be called before the seven-argument SetData, because that overload runs
        /// setupthings, which reads setup to choose labels and shift values.
        /// </summary>
        public void setsetup(int insetup)
        {
            setup = insetup;
        }

        /// <summary>
        /// Loads a schedule without an offset. The steps run in a fixed order: copy the caller's
        /// data, scale it, let setupthings shift mode 2 to 4 values, copy the result into tempData,
        /// and only then fill the panels from theData. Example with conversion 1 and setup 2: a
        /// stored 3 stays 3 after scaling, becomes 2 after the shift, and Things[2] is Summer.
        /// </summary>
        public void SetData(EnergyPlusLibrary.EPthroughdate indata, string inname, string indate, EnergyPlusLibrary.EPscheduletypelimits inlimit, bool insi, double inconversion, string incaption)
        {
            caption = incaption;
            OKtoggle = false;
            // Copies into the field instance instead of keeping the caller's reference, so the
            // scaling below leaves indata as it was.
            equatedates(indata, theData);
            si = insi;
            conversion = inconversion;

            // Scales every limit of every page. With conversion 1.8 a stored 20 is shown as 36.
            for (int a = 0; a < theData.ndays; a++)
                for (int b = 0; b < theData.dayinfo[a].nlimits; b++)
                {
                    theData.dayinfo[a].times[b].value = theData.dayinfo[a].times[b].value * conversion;
                }

            templimits = indata.ndays;
            schedulename = inname;
            scheduledate = indate;
            limit = inlimit;
            // Runs after scaling and before tempData is copied, so both copies hold the shifted
            // values for modes 2 to 4.
            setupthings();
            equatedates(theData, tempData);

            DataToInterface();
            // The page count comes from the incoming schedule, so setpages labels exactly the
            // pages the caller supplied. With 3 pages the tabs read Page 1 of 3 through Page 3 of
            // 3 and the rest are blank.
            temptotal = indata.ndays;
            setpages();
        }

        /// <summary>
        /// Retitles the twelve tabs from temptotal. Tab k (counting from 1) gets "Page k of
        /// temptotal" when k is within the count and an empty title otherwise. With temptotal 0
        /// every tab is blank; a count above 12 still yields only twelve titles.
        /// </summary>
        private void setpages()
        {
            int totalsched = temptotal;

            string[] teststrings = new string[12];

            for (int a = 0; a < 12; a++)
            {
                // Example: temptotal 2 makes teststrings[0] "Page 1 of 2", teststrings[1] "Page 2
                // of 2" and the other ten entries empty.
                if (a + 1 <= totalsched) teststrings[a] = "Page " + (a + 1) + " of " + totalsched;
                else teststrings[a] = "";
            }

            tabPage1.Text = teststrings[0];
            tabPage2.Text = teststrings[1];
            tabPage3.Text = teststrings[2];
            tabPage4.Text = teststrings[3];
            tabPage5.Text = teststrings[4];
            tabPage6.Text = teststrings[5];
            tabPage7.Text = teststrings[6];
            tabPage8.Text = teststrings[7];
            tabPage9.Text = teststrings[8];
            tabPage10.Text = teststrings[9];
            tabPage11.Text = teststrings[10];
            tabPage12.Text = teststrings[11];

        }

        /// <summary>
        /// Fills Things and numberofthings for the current setup. Modes 2, 3 and 4 also subtract
        /// one from every value in theData, and getdata undoes this by adding one; modes 1 and 5
        /// leave values alone. A setup outside 1 to 5 changes nothing, so numberofthings keeps its
        /// previous value.
        /// </summary>
        private void setupthings()
        {
            if (setup == 1) //Hvac setup
            {
                numberofthings = 5;
                Things[0] = "Uncontrolled";
                Things[1] = "Single Heating Setpoint";
                Things[2] = "Single Cooling Setpoint";
                Things[3] = "Single Heating/Cooling Setpoint";
                Things[4] = "Dual Setpoint with deadband";
            }

            if (setup == 2) //season setup
            {
                numberofthings = 4;
                Things[0] = "Winter";
                Things[1] = "Spring";
                Things[2] = "Summer";
                Things[3] = "Autumn";

                // The shift is applied in place to theData only. SetData copies theData into
                // tempData afterwards, so the working copy starts with the shifted values too.
                for (int a = 0; a < theData.ndays; a++)
                    for (int b = 0; b < theData.dayinfo[a].nlimits; b++)
                    {
                        theData.dayinfo[a].times[b].value -= 1;
                    }
            }

            if (setup == 3)  //time of use setup
            {
                numberofthings = 4;
                Things[0] = "On Peak";
                Things[1] = "Shoulder";
                Things[2] = "Off Peak";
                Things[3] = "Mid Peak";

                for (int a = 0; a < theData.ndays; a++)
                    for (int b = 0; b < theData.dayinfo[a].nlimits; b++)
                    {
                        theData.dayinfo[a].times[b].value -= 1;
                    }
            }

            // Twelve labels, the largest set Things has to hold; values are shifted down by one as
            // in the season and time-of-use modes.
            if (setup == 4) //month setup
            {
                numberofthings = 12;
                Things[0] = "January";
                Things[1] = "February";
                Things[2] = "March";
                Things[3] = "April";
                Things[4] = "May";
                Things[5] = "June";
                Things[6] = "July";
                Things[7] = "August";
                Things[8] = "September";
                Things[9] = "October";
                Things[10] = "November";
                Things[11] = "December";

                for (int a = 0; a < theData.ndays; a++)
                    for (int b = 0; b < theData.dayinfo[a].nlimits; b++)
                    {
                        theData.dayinfo[a].times[b].value -= 1;
                    }
            }

         
            // Two labels and no shift, so values reach the value panels exactly as scaled.
            if (setup == 5) //Availability
            {
                numberofthings = 2;
                Things[0] = "Off";
                Things[1] = "On";
            }
       
        }

        /// <summary>
        /// Variant that adds an offset after scaling: value * conversion + inbias. With conversion
        /// 1.8 and bias 32 a stored 10 is shown as 50, and getdata turns 50 back into (50 - 32) /
        /// 1.8 = 10. This overload does not call setupthings, so Things and numberofthings keep
        /// what they held and no index shift is applied here.
        /// </summary>
        public void SetData(EnergyPlusLibrary.EPthroughdate indata, string inname, string indate, EnergyPlusLibrary.EPscheduletypelimits inlimit, bool insi, double inconversion, double inbias, string incaption)
        {
            caption = incaption;
            OKtoggle = false;
            equatedates(indata, theData);
            si = insi;
            conversion = inconversion;
            // Kept so getdata can subtract the same offset when converting back.
            bias = inbias;

            for (int a = 0; a < theData.ndays; a++)
                for (int b = 0; b < theData.dayinfo[a].nlimits; b++)
                {
                    theData.dayinfo[a].times[b].value = theData.dayinfo[a].times[b].value * conversion + inbias;
                }

            // tempData is copied after the offset is applied, so it starts equal to theData in
            // display units.
            equatedates(theData, tempData);

            templimits = indata.ndays;
            schedulename = inname;
            scheduledate = indate;
            limit = inlimit;

            DataToInterface();
            temptotal = indata.ndays;
            setpages();

        }

        /// <summary>
        /// Converts theData back to stored units in place and returns that same object, not a copy.
        /// Each value has bias removed, is divided by conversion, and modes 2 to 4 then add one.
        /// Because the change is made in place, a second call would apply it again. Example with
        /// bias 0, conversion 2 and setup 4: a displayed 10 becomes 5, then 6.
        /// </summary>
        public EnergyPlusLibrary.EPthroughdate getdata()
        {
            for (int a = 0; a < theData.ndays; a++)
                for (int b = 0; b < theData.dayinfo[a].nlimits; b++)
                {
                    // When bias is 0 both branches give the same result; the first one just skips
                    // the subtraction.
                    if (bias == 0) theData.dayinfo[a].times[b].value = theData.dayinfo[a].times[b].value / conversion;
                    else theData.dayinfo[a].times[b].value = (theData.dayinfo[a].times[b].value - bias) / conversion;

                    // Reverses the downward shift setupthings applies for the same modes, so a
                    // month index 2 goes back out as 3.
                    if (setup == 2 || setup == 3 || setup == 4) theData.dayinfo[a].times[b].value += 1;
                }

            // After OK this is the edited schedule, because copytempdata made theData and tempData
            // the same object; after Cancel it is the schedule SetData loaded.
            return theData;

        }

        /// <summary>
        /// Copies sch1 into sch2 page by page, creating new EPscheduledays and EPtimelimits objects
        /// so the two schedules share no page or limit objects afterwards. Day-type strings,
        /// interpolation flags, hours, minutes and values are copied. sch2's dayinfo must have room
        /// for sch1.ndays pages, and each new page's times must have room for its nlimits entries;
        /// pages past ndays in sch2 are left as they were.
        /// </summary>
        private void equatedates(EnergyPlusLibrary.EPthroughdate sch1, EnergyPlusLibrary.EPthroughdate sch2)
        {
            sch2.day = sch1.day;
            sch2.month = sch1.month;
            sch2.ndays = sch1.ndays;

            for (int a = 0; a < sch2.ndays; a++)
            {
                // Replaces the whole page object, so limits that sch2's old page held are not
                // carried over.
                sch2.dayinfo[a] = new EnergyPlusLibrary.EPscheduledays();
                sch2.dayinfo[a].daytypes = sch1.dayinfo[a].daytypes;
                sch2.dayinfo[a].interpolate = sch1.dayinfo[a].interpolate;
                sch2.dayinfo[a].nlimits = sch1.dayinfo[a].nlimits;

                for (int b = 0; b < sch2.dayinfo[a].nlimits; b++)
                {
                    sch2.dayinfo[a].times[b] = new EnergyPlusLibrary.EPtimelimits();
                    sch2.dayinfo[a].times[b].hour = sch1.dayinfo[a].times[b].hour;
                    sch2.dayinfo[a].times[b].minute = sch1.dayinfo[a].times[b].minute;
                    sch2.dayinfo[a].times[b].value = sch1.dayinfo[a].times[b].value;
                }
            }
        }


        /// <summary>
        /// Pushes theData into the panels in two passes. First each page's hours and values go to
        /// that page's UserControl3 panel; then each page's day types go to its UserControl2 panel,
        /// together with the day types that earlier pages already cover. Pages past theData.ndays
        /// have both their panels disabled. Page 1 is always loaded, so theData must hold at least
        /// one page.
        /// </summary>
        private void DataToInterface()
        {
            // Any fresh load clears an earlier OK result.
            OKtoggle = false;


            // Name, period date and caption fill the three text boxes at the top of the form.
            textBox2.Text = schedulename;
            textBox14.Text = scheduledate;
            textBox1.Text = caption;


            // One set of arrays per page: 24 hour and value slots, 16 day-type flags in the layout
            // daysplit returns, and 15 covered flags in the layout checkprevious returns. A page
            // with more than 24 limits would not fit these arrays.
            int[] testhours1 = new int[24];
            double[] testlimits1 = new double[24];
            bool[] testdays1 = new bool[16];
            bool[] testcant1 = new bool[15];

            int[] testhours2 = new int[24];
            double[] testlimits2 = new double[24];
            bool[] testdays2 = new bool[16];
            bool[] testcant2 = new bool[15];

            int[] testhours3 = new int[24];
            double[] testlimits3 = new double[24];
            bool[] testdays3 = new bool[16];
            bool[] testcant3 = new bool[15];

            int[] testhours4 = new int[24];
            double[] testlimits4 = new double[24];
            bool[] testdays4 = new bool[16];
            bool[] testcant4 = new bool[15];

            int[] testhours5 = new int[24];
            double[] testlimits5 = new double[24];
            bool[] testdays5 = new bool[16];
            bool[] testcant5 = new bool[15];


            int[] testhours6 = new int[24];
            double[] testlimits6 = new double[24];
            bool[] testdays6 = new bool[16];
            bool[] testcant6 = new bool[15];


            int[] testhours7 = new int[24];
            double[] testlimits7 = new double[24];
            bool[] testdays7 = new bool[16];
            bool[] testcant7 = new bool[15];

            int[] testhours8 = new int[24];
            double[] testlimits8 = new double[24];
            bool[] testdays8 = new bool[16];
            bool[] testcant8 = new bool[15];

            int[] testhours9 = new int[24];
            double[] testlimits9 = new double[24];
            bool[] testdays9 = new bool[16];
            bool[] testcant9 = new bool[15];

            int[] testhours10 = new int[24];
            double[] testlimits10 = new double[24];
            bool[] testdays10 = new bool[16];
            bool[] testcant10 = new bool[15];

            int[] testhours11 = new int[24];
            double[] testlimits11 = new double[24];
            bool[] testdays11 = new bool[16];
            bool[] testcant11 = new bool[15];


            int[] testhours12 = new int[24];
            double[] testlimits12 = new double[24];
            bool[] testdays12 = new bool[16];
            bool[] testcant12 = new bool[15];


            // Only hours and values are passed on; minutes are not handed to the value panel.
            // Slots past nlimits stay 0.
            for (int a = 0; a < theData.dayinfo[0].nlimits; a++)
            {
                testhours1[a] = theData.dayinfo[0].times[a].hour;
                testlimits1[a] = theData.dayinfo[0].times[a].value;
            }

            userControl31.SetData(theData.dayinfo[0].nlimits, testhours1, testlimits1, limit, Things, numberofthings);

            // Pages 2 to 12 follow the same pattern: load the value panel when the page exists,
            // otherwise disable both panels of that tab so it cannot be edited.
            if (theData.ndays >= 2)
            {
                for (int a = 0; a < theData.dayinfo[1].nlimits; a++)
                {
                    testhours2[a] = theData.dayinfo[1].times[a].hour;
                    testlimits2[a] = theData.dayinfo[1].times[a].value;
                }


                userControl32.SetData(theData.dayinfo[1].nlimits, testhours2, testlimits2, limit, Things, numberofthings);
            }
            else
            {
                userControl22.Enabled = false;
                userControl32.Enabled = false;
            }

            if (theData.ndays >= 3)
            {
                for (int a = 0; a < theData.dayinfo[2].nlimits; a++)
                {
                    testhours3[a] = theData.dayinfo[2].times[a].hour;
                    testlimits3[a] = theData.dayinfo[2].times[a].value;
                }

                userControl33.SetData(theData.dayinfo[2].nlimits, testhours3, testlimits3, limit, Things, numberofthings);
            }
            else
            {
                userControl23.Enabled = false;
                userControl33.Enabled = false;
            }

            if (theData.ndays >= 4)
            {
                for (int a = 0; a < theData.dayinfo[3].nlimits; a++)
                {
                    testhours4[a] = theData.dayinfo[3].times[a].hour;
                    testlimits4[a] = theData.dayinfo[3].times[a].value;
                }


                userControl34.SetData(theData.dayinfo[3].nlimits, testhours4, testlimits4, limit, Things, numberofthings);

            }
            else
            {
                userControl24.Enabled = false;
                userControl34.Enabled = false;
            }

            if (theData.ndays >= 5)
            {
                for (int a = 0; a < theData.dayinfo[4].nlimits; a++)
                {
                    testhours5[a] = theData.dayinfo[4].times[a].hour;
                    testlimits5[a] = theData.dayinfo[4].times[a].value;
                }

                userControl35.SetData(theData.dayinfo[4].nlimits, testhours5, testlimits5, limit, Things, numberofthings);

            }
            else
            {
                userControl25.Enabled = false;
                userControl35.Enabled = false;
            }

            if (theData.ndays >= 6)
            {
                for (int a = 0; a < theData.dayinfo[5].nlimits; a++)
                {
                    testhours6[a] = theData.dayinfo[5].times[a].hour;
                    testlimits6[a] = theData.dayinfo[5].times[a].value;
                }

                userControl36.SetData(theData.dayinfo[5].nlimits, testhours6, testlimits6, limit, Things, numberofthings);
            }
            else
            {
                userControl26.Enabled = false;
                userControl36.Enabled = false;
            }

            if (theData.ndays >= 7)
            {
                for (int a = 0; a < theData.dayinfo[6].nlimits; a++)
                {
                    testhours7[a] = theData.dayinfo[6].times[a].hour;
                    testlimits7[a] = theData.dayinfo[6].times[a].value;
                }

                userControl37.SetData(theData.dayinfo[6].nlimits, testhours7, testlimits7, limit, Things, numberofthings);
            }
            else
            {
                userControl27.Enabled = false;
                userControl37.Enabled = false;
            }

            if (theData.ndays >= 8)
            {
                for (int a = 0; a < theData.dayinfo[7].nlimits; a++)
                {
                    testhours8[a] = theData.dayinfo[7].times[a].hour;
                    testlimits8[a] = theData.dayinfo[7].times[a].value;
                }

                userControl38.SetData(theData.dayinfo[7].nlimits, testhours8, testlimits8, limit, Things, numberofthings);
            }
            else
            {
                userControl28.Enabled = false;
                userControl38.Enabled = false;
            }

            if (theData.ndays >= 9)
            {
                for (int a = 0; a < theData.dayinfo[8].nlimits; a++)
                {
                    testhours9[a] = theData.dayinfo[8].times[a].hour;
                    testlimits9[a] = theData.dayinfo[8].times[a].value;
                }

                userControl39.SetData(theData.dayinfo[8].nlimits, testhours9, testlimits9, limit, Things, numberofthings);
            }
            else
            {
                userControl29.Enabled = false;
                userControl39.Enabled = false;
            }

            if (theData.ndays >= 10)
            {
                for (int a = 0; a < theData.dayinfo[9].nlimits; a++)
                {
                    testhours10[a] = theData.dayinfo[9].times[a].hour;
                    testlimits10[a] = theData.dayinfo[9].times[a].value;
                }

                userControl310.SetData(theData.dayinfo[9].nlimits, testhours10, testlimits10, limit, Things, numberofthings);
            }
            else
            {
                userControl210.Enabled = false;
                userControl310.Enabled = false;
            }

            if (theData.ndays >= 11)
            {
                for (int a = 0; a < theData.dayinfo[10].nlimits; a++)
                {
                    testhours11[a] = theData.dayinfo[10].times[a].hour;
                    testlimits11[a] = theData.dayinfo[10].times[a].value;
                }

                userControl311.SetData(theData.dayinfo[10].nlimits, testhours11, testlimits11, limit, Things, numberofthings);
            }
            else
            {
                userControl211.Enabled = false;
                userControl311.Enabled = false;
            }

            // Uses == 12 where the earlier checks use >=; for page counts up to 12 the two agree.
            if (theData.ndays == 12)
            {
                for (int a = 0; a < theData.dayinfo[11].nlimits; a++)
                {
                    testhours12[a] = theData.dayinfo[11].times[a].hour;
                    testlimits12[a] = theData.dayinfo[11].times[a].value;
                }

                userControl312.SetData(theData.dayinfo[11].nlimits, testhours12, testlimits12, limit, Things, numberofthings);
            }
            else
            {
                userControl212.Enabled = false;
                userControl312.Enabled = false;
            }

            // Foundation first then process second


            testdays1 = daysplit(theData.dayinfo[0].daytypes);
            // Page 1 is never restricted by earlier pages, so its covered flags are all false.
            for (int a = 0; a < 15; a++)
            {
                testcant1[a] = false;
            }
            // The day-type panel gets its own checks and the set of types already covered before
            // it.
            userControl21.SetData(testdays1, testcant1);


            if (theData.ndays >= 2)
            {
                testdays2 = daysplit(theData.dayinfo[1].daytypes);
                // Each later page's covered set is built from the previous page's checks plus the
                // previous page's covered set, so coverage accumulates along the pages. With page
                // 1 on Weekdays and page 2 on Weekends, page 3 receives slots 0 to 9 as already
                // covered.
                testcant2 = checkprevious(testdays1, testcant1);
                userControl22.SetData(testdays2, testcant2);
            }
 
            if (theData.ndays >= 3)
            {
                testdays3 = daysplit(theData.dayinfo[2].daytypes);
                testcant3 = checkprevious(testdays2, testcant2);
                userControl23.SetData(testdays3, testcant3);
            }

            if (theData.ndays >= 4)
            {
                testdays4 = daysplit(theData.dayinfo[3].daytypes);
                testcant4 = checkprevious(testdays3, testcant3);
                userControl24.SetData(testdays4, testcant4);
            }

            if (theData.ndays >= 5)
            {
                testdays5 = daysplit(theData.dayinfo[4].daytypes);
                testcant5 = checkprevious(testdays4, testcant4);
                userControl25.SetData(testdays5, testcant5);
            }

            if (theData.ndays >= 6)
            {
                testdays6 = daysplit(theData.dayinfo[5].daytypes);
                testcant6 = checkprevious(testdays5, testcant5);
                userControl26.SetData(testdays6, testcant6);
            }

            if (theData.ndays >= 7)
            {
                testdays7 = daysplit(theData.dayinfo[6].daytypes);
                testcant7 = checkprevious(testdays6, testcant6);
                userControl27.SetData(testdays7, testcant7);

            }

            if (theData.ndays >= 8)
            {
                testdays8 = daysplit(theData.dayinfo[7].daytypes);
                testcant8 = checkprevious(testdays7, testcant7);
                userControl28.SetData(testdays8, testcant8);
            }
          

            if (theData.ndays >= 9)
            {
                testdays9 = daysplit(theData.dayinfo[8].daytypes);
                testcant9 = checkprevious(testdays8, testcant8);
                userControl29.SetData(testdays9, testcant9);
            }

            if (theData.ndays >= 10)
            {
                testdays10 = daysplit(theData.dayinfo[9].daytypes);
                testcant10 = checkprevious(testdays9, testcant9);
                userControl210.SetData(testdays10, testcant10);
            }

            if (theData.ndays >= 11)
            {
                testdays11 = daysplit(theData.dayinfo[10].daytypes);
                testcant11 = checkprevious(testdays10, testcant10);
                userControl211.SetData(testdays11, testcant11);
            }

            if (theData.ndays >= 12)
            {
                testdays12 = daysplit(theData.dayinfo[11].daytypes);
                testcant12 = checkprevious(testdays11, testcant11);
                userControl212.SetData(testdays12, testcant12);
            }
  
        }

        /// <summary>
        /// Returns the 15 day-type slots that are covered once prevchecked is added to
        /// prevcantcheck. Slot numbers follow daysplit: 0 AllDays, 1 Weekdays, 2 Weekends, 3
        /// Saturday, 4 Sunday, 5 to 9 Monday to Friday, 10 Holidays, 11 and 12 the design days, 13
        /// and 14 the custom days. Slot 15 of prevchecked (AllOtherDays) is never read. A result
        /// with all 15 true means every day type has a page.
        /// </summary>
        private bool[] checkprevious(bool[] prevchecked, bool[] prevcantcheck)
        {
           // prevchecked = data that the previous panel has checked off in the previous array
           // prevcantcheck = data that these are the boxes that the latest booleans actually can't check off because they've already been checked off

            bool[] temparray = new bool[15];

            // Data Setup, setup what should be live and what shouldn't based on the previous checked and what the previous said we couldn't touch

            for (int c = 0; c < 15; c++) temparray[c] = false; // set all boolianns to False

            // Set true based on the incoming (prevchecked / prevcantcheck) arrays

            if (prevchecked[0] == true)
            {
                // AllDays covers every slot at once.
                for (int c = 0; c < 15; c++) temparray[c] = true;
            }
            if (prevchecked[1] == true)
            {
                // Weekdays covers Monday to Friday and also marks slot 0. Every checked slot in
                // this method sets slot 0 as well, so slot 0 is true as soon as anything is
                // checked.
                temparray[0] = temparray[1] = temparray[5] = temparray[6] = temparray[7] = temparray[8] = temparray[9] = true;
            }

            if (prevchecked[2] == true)
            {
                // Weekends covers Saturday and Sunday. Checking only Saturday or only Sunday below
                // also marks the Weekends slot 2.
                temparray[0] = temparray[2] = temparray[3] = temparray[4] = true;
            }
            if (prevchecked[3] == true)
            {
                temparray[0] = temparray[3] = temparray[2] = true;
            }
            if (prevchecked[4] == true)
            {
                temparray[0] = temparray[2] = temparray[4] = true;
            }

            // A single weekday marks its own slot and the Weekdays slot 1.
            if (prevchecked[5] == true)
            {
                temparray[0] = temparray[1] = temparray[5] = true;
            }
            if (prevchecked[6] == true)
            {
                temparray[0] = temparray[1] = temparray[6] = true;
            }
            if (prevchecked[7] == true)
            {
                temparray[0] = temparray[1] = temparray[7] = true;
            }
            if (prevchecked[8] == true)
            {
                temparray[0] = temparray[1] = temparray[8] = true;
            }
            if (prevchecked[9] == true)
            {
                temparray[0] = temparray[1] = temparray[9] = true;
            }
            if (prevchecked[10] == true)
            {
                // Holidays, the design days and the custom days cover only themselves (and slot
                // 0).
                temparray[0] = temparray[10] = true;
            }
            if (prevchecked[11] == true)
            {
                temparray[0] = temparray[11] = true;
            }
            if (prevchecked[12] == true)
            {
                temparray[0] = temparray[12] = true;
            }
            if (prevchecked[13] == true)
            {
                temparray[0] = temparray[13] = true;
            }
            if (prevchecked[14] == true)
            {
                temparray[0] = temparray[14] = true;
            }

            // Merges in everything earlier pages already covered. Flags are only ever set and
            // never cleared, so coverage only grows along the chain. Example: prevchecked on
            // Weekends with prevcantcheck holding 0, 1 and 5 to 9 gives slots 0 to 9 true and 10
            // to 14 false.
            for (int c = 0; c < 15; c++)
            {
                if (prevcantcheck[c] == true)
                {
                    temparray[c] = true;
                }
            }

            return temparray;
        }


        /// <summary>
        /// Turns a space-separated day-type string into 16 flags in the slot layout checkprevious
        /// uses, with slot 15 for AllOtherDays. Tokens must match exactly, except that the weekday
        /// token also accepts WeekDays. Unknown tokens are ignored and repeated spaces are dropped,
        /// so "Weekdays  Holidays" sets slots 1 and 10. The input must not be null.
        /// </summary>
        private bool[] daysplit(string inputstring)
        {
            bool[] outputarray = new bool[16]; // 16 different bits to be set boolian values

            for (int a = 0; a < 16; a++) outputarray[a] = false;  // set each bit in the output array to false as default

            // parse the data using .Split

            string[] days = inputstring.Split(new string[] { " " }, StringSplitOptions.RemoveEmptyEntries);

            foreach (string s in days)
            {
              
                // The checks are independent ifs, so a token can set only its own slot and a
                // repeated token has no further effect.
                if (s == "AllDays") outputarray[0] = true;
                if (s == "Weekdays" || s == "WeekDays") outputarray[1] = true;
                if (s == "Weekends") outputarray[2] = true;
                if (s == "Saturday") outputarray[3] = true;
                if (s == "Sunday") outputarray[4] = true;
                if (s == "Monday") outputarray[5] = true;
                if (s == "Tuesday") outputarray[6] = true;
                if (s == "Wednesday") outputarray[7] = true;
                if (s == "Thursday") outputarray[8] = true;
                if (s == "Friday") outputarray[9] = true;
                if (s == "Holidays") outputarray[10] = true;
                if (s == "SummerDesignDay") outputarray[11] = true;
                if (s == "WinterDesignDay") outputarray[12] = true;
                if (s == "CustomDay1") outputarray[13] = true;
                if (s == "CustomDay2") outputarray[14] = true;
                if (s == "AllOtherDays") outputarray[15] = true;

            }

            return outputarray;
            
        }

      
        private void tabPage1_Enter(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Reruns the page-count steps for pages 1 to 11 in order, so each step sees the panels as
        /// the earlier steps left them, then retitles the tabs from the resulting temptotal.
        /// </summary>
        private void tabPage1_Leave(object sender, EventArgs e)
        {
            leave21();
            leave22();
            leave23();
            leave24();
            leave25();
            leave26();
            leave27();
            leave28();
            leave29();
            leave210();
            leave211();

            setpages();

        }

    
        /// <summary>
        /// Saves the first value panel into tempData as soon as focus leaves it.
        /// </summary>
        private void userControl31_Leave(object sender, EventArgs e)
        {
            copy1();
        }

        /// <summary>
        /// Copies the first value panel into tempData.dayinfo[0]. The limit count is the position
        /// after the last non-zero hour: for hours 6, 18, 24, 0, ... it is 3. Zero hours before
        /// that point are kept, and if every hour is 0 the page gets no limits. Existing limit
        /// objects are reused and only missing ones are created, so a minute value already stored
        /// there is kept.
        /// </summary>
        private void copy1()
        {
            int[] temphour = new int[24];
             int currenthour = 0;
            double[] tempvalues = new double[24];
            
            // get the data to tempArrays for translating to tempData
            temphour = userControl31.gettimes();
            tempvalues = userControl31.getvalues();

            // gettimes has to return at least 24 entries for this scan.
            for (int a = 0; a < 24; a++)
            {
                if (temphour[a] != 0) currenthour = a + 1;
            }

            // Only nlimits is lowered; limit objects past the new count stay in the array but fall
            // outside the page.
            tempData.dayinfo[0].nlimits = currenthour;

            for (int a = 0; a < currenthour; a++)
            {
                if (tempData.dayinfo[0].times[a] == null) tempData.dayinfo[0].times[a] = new EnergyPlusLibrary.EPtimelimits();

                tempData.dayinfo[0].times[a].hour = temphour[a];
                tempData.dayinfo[0].times[a].value = tempvalues[a];
            }
        }

        /// <summary>
        /// Saves the second value panel when focus leaves it.
        /// </summary>
        private void userControl32_Leave(object sender, EventArgs e)
        {
            copy2();
        }

        /// <summary>
        /// Same scan and copy as copy1, from userControl32 into tempData.dayinfo[1]; the page index
        /// is one less than the page number.
        /// </summary>
        private void copy2()
        {
            int[] temphour = new int[24];
            int currenthour = 0;
            double[] tempvalues = new double[24];
            temphour = userControl32.gettimes();
            tempvalues = userControl32.getvalues();

            for (int a = 0; a < 24; a++)
            {
                if (temphour[a] != 0) currenthour = a + 1;
            }

            tempData.dayinfo[1].nlimits = currenthour;

            for (int a = 0; a < currenthour; a++)
            {
                if (tempData.dayinfo[1].times[a] == null) tempData.dayinfo[1].times[a] = new EnergyPlusLibrary.EPtimelimits();

                tempData.dayinfo[1].times[a].hour = temphour[a];
                tempData.dayinfo[1].times[a].value = tempvalues[a];
            }
        }

        private void userControl33_Leave(object sender, EventArgs e)
        {
            copy3();
        }

        /// <summary>
        /// Same as copy1 for page 3: userControl33 into tempData.dayinfo[2].
        /// </summary>
        private void copy3()
        {
            int[] temphour = new int[24];
            int currenthour = 0;
            double[] tempvalues = new double[24];
            temphour = userControl33.gettimes();
            tempvalues = userControl33.getvalues();

            for (int a = 0; a < 24; a++)
            {
                if (temphour[a] != 0) currenthour = a + 1;
            }

            tempData.dayinfo[2].nlimits = currenthour;

            for (int a = 0; a < currenthour; a++)
            {
                if (tempData.dayinfo[2].times[a] == null) tempData.dayinfo[2].times[a] = new EnergyPlusLibrary.EPtimelimits();

                tempData.dayinfo[2].times[a].hour = temphour[a];
                tempData.dayinfo[2].times[a].value = tempvalues[a];
            }
        }

        private void userControl34_Leave(object sender, EventArgs e)
        {
            copy4();
        }

        /// <summary>
        /// Same as copy1 for page 4: userControl34 into tempData.dayinfo[3].
        /// </summary>
        private void copy4()
        {
            int[] temphour = new int[24];
            int currenthour = 0;
            double[] tempvalues = new double[24];
            temphour = userControl34.gettimes();
            tempvalues = userControl34.getvalues();

            for (int a = 0; a < 24; a++)
            {
                if (temphour[a] != 0) currenthour = a + 1;
            }

            tempData.dayinfo[3].nlimits = currenthour;

            for (int a = 0; a < currenthour; a++)
            {
                if (tempData.dayinfo[3].times[a] == null) tempData.dayinfo[3].times[a] = new EnergyPlusLibrary.EPtimelimits();

                tempData.dayinfo[3].times[a].hour = temphour[a];
                tempData.dayinfo[3].times[a].value = tempvalues[a];
            }
        }

        private void userControl35_Leave(object sender, EventArgs e)
        {
            copy5();
        }

        /// <summary>
        /// Same as copy1 for page 5: userControl35 into tempData.dayinfo[4].
        /// </summary>
        private void copy5()
        {
            int[] temphour = new int[24];
            int currenthour = 0;
            double[] tempvalues = new double[24];
            temphour = userControl35.gettimes();
            tempvalues = userControl35.getvalues();

            for (int a = 0; a < 24; a++)
            {
                if (temphour[a] != 0) currenthour = a + 1;
            }

            tempData.dayinfo[4].nlimits = currenthour;

            for (int a = 0; a < currenthour; a++)
            {
                if (tempData.dayinfo[4].times[a] == null) tempData.dayinfo[4].times[a] = new EnergyPlusLibrary.EPtimelimits();

                tempData.dayinfo[4].times[a].hour = temphour[a];
                tempData.dayinfo[4].times[a].value = tempvalues[a];
            }
        }

        private void userControl36_Leave(object sender, EventArgs e)
        {
            copy6();
        }

        /// <summary>
        /// Same as copy1 for page 6: userControl36 into tempData.dayinfo[5].
        /// </summary>
        private void copy6()
        {
            int[] temphour = new int[24];
            int currenthour = 0;
            double[] tempvalues = new double[24];
            temphour = userControl36.gettimes();
            tempvalues = userControl36.getvalues();

            for (int a = 0; a < 24; a++)
            {
                if (temphour[a] != 0) currenthour = a + 1;
            }

            tempData.dayinfo[5].nlimits = currenthour;

            for (int a = 0; a < currenthour; a++)
            {
                if (tempData.dayinfo[5].times[a] == null) tempData.dayinfo[5].times[a] = new EnergyPlusLibrary.EPtimelimits();


                tempData.dayinfo[5].times[a].hour = temphour[a];
                tempData.dayinfo[5].times[a].value = tempvalues[a];
            }
        }

        private void userControl37_Leave(object sender, EventArgs e)
        {
            copy7();
        }

        /// <summary>
        /// Same as copy1 for page 7: userControl37 into tempData.dayinfo[6].
        /// </summary>
        private void copy7()
        {
            int[] temphour = new int[24];
            int currenthour = 0;
            double[] tempvalues = new double[24];
            temphour = userControl37.gettimes();
            tempvalues = userControl37.getvalues();

            for (int a = 0; a < 24; a++)
            {
                if (temphour[a] != 0) currenthour = a + 1;
            }

            tempData.dayinfo[6].nlimits = currenthour;

            for (int a = 0; a < currenthour; a++)
            {
                if (tempData.dayinfo[6].times[a] == null) tempData.dayinfo[6].times[a] = new EnergyPlusLibrary.EPtimelimits();

                tempData.dayinfo[6].times[a].hour = temphour[a];
                tempData.dayinfo[6].times[a].value = tempvalues[a];
            }
        }

        private void userControl38_Leave(object sender, EventArgs e)
        {
            copy8();
        }

        /// <summary>
        /// Same as copy1 for page 8: userControl38 into tempData.dayinfo[7].
        /// </summary>
        private void copy8()
        {
            int[] temphour = new int[24];
            int currenthour = 0;
            double[] tempvalues = new double[24];
            temphour = userControl38.gettimes();
            tempvalues = userControl38.getvalues();

            for (int a = 0; a < 24; a++)
            {
                if (temphour[a] != 0) currenthour = a + 1;
            }

            tempData.dayinfo[7].nlimits = currenthour;

            for (int a = 0; a < currenthour; a++)
            {
                if (tempData.dayinfo[7].times[a] == null) tempData.dayinfo[7].times[a] = new EnergyPlusLibrary.EPtimelimits();

                tempData.dayinfo[7].times[a].hour = temphour[a];
                tempData.dayinfo[7].times[a].value = tempvalues[a];
            }
        }

        private void userControl39_Leave(object sender, EventArgs e)
        {
            copy9();
        }

        /// <summary>
        /// Same as copy1 for page 9: userControl39 into tempData.dayinfo[8].
        /// </summary>
        private void copy9()
        {
            int[] temphour = new int[24];
            int currenthour = 0;
            double[] tempvalues = new double[24];
            temphour = userControl39.gettimes();
            tempvalues = userControl39.getvalues();

            for (int a = 0; a < 24; a++)
            {
                if (temphour[a] != 0) currenthour = a + 1;
            }

            tempData.dayinfo[8].nlimits = currenthour;

            for (int a = 0; a < currenthour; a++)
            {
                if (tempData.dayinfo[8].times[a] == null) tempData.dayinfo[8].times[a] = new EnergyPlusLibrary.EPtimelimits();

                tempData.dayinfo[8].times[a].hour = temphour[a];
                tempData.dayinfo[8].times[a].value = tempvalues[a];
            }
        }

        private void userControl310_Leave(object sender, EventArgs e)
        {
            copy10();
        }

        /// <summary>
        /// Same as copy1 for page 10: userControl310 into tempData.dayinfo[9].
        /// </summary>
        private void copy10()
        {
            int[] temphour = new int[24];
            int currenthour = 0;
            double[] tempvalues = new double[24];
            temphour = userControl310.gettimes();
            tempvalues = userControl310.getvalues();

            for (int a = 0; a < 24; a++)
            {
                if (temphour[a] != 0) currenthour = a + 1;
            }

            tempData.dayinfo[9].nlimits = currenthour;

            for (int a = 0; a < currenthour; a++)
            {
                if (tempData.dayinfo[9].times[a] == null) tempData.dayinfo[9].times[a] = new EnergyPlusLibrary.EPtimelimits();

                tempData.dayinfo[9].times[a].hour = temphour[a];
                tempData.dayinfo[9].times[a].value = tempvalues[a];
            }
        }

        private void userControl311_Leave(object sender, EventArgs e)
        {
            copy11();
        }

        /// <summary>
        /// Same as copy1 for page 11: userControl311 into tempData.dayinfo[10].
        /// </summary>
        private void copy11()
        {
            int[] temphour = new int[24];
            int currenthour = 0;
            double[] tempvalues = new double[24];
            temphour = userControl311.gettimes();
            tempvalues = userControl311.getvalues();

            for (int a = 0; a < 24; a++)
            {
                if (temphour[a] != 0) currenthour = a + 1;
            }

            tempData.dayinfo[10].nlimits = currenthour;

            for (int a = 0; a < currenthour; a++)
            {
                if (tempData.dayinfo[10].times[a] == null) tempData.dayinfo[10].times[a] = new EnergyPlusLibrary.EPtimelimits();

                tempData.dayinfo[10].times[a].hour = temphour[a];
                tempData.dayinfo[10].times[a].value = tempvalues[a];
            }
        }

        private void userControl312_Leave(object sender, EventArgs e)
        {
            copy12();
        }

        /// <summary>
        /// Same as copy1 for page 12: userControl312 into tempData.dayinfo[11], the last page
        /// tempData can hold here.
        /// </summary>
        private void copy12()
        {
            int[] temphour = new int[24];
            int currenthour = 0;
            double[] tempvalues = new double[24];
            temphour = userControl312.gettimes();
            tempvalues = userControl312.getvalues();

            for (int a = 0; a < 24; a++)
            {
                if (temphour[a] != 0) currenthour = a + 1;
            }

            tempData.dayinfo[11].nlimits = currenthour;

            for (int a = 0; a < currenthour; a++)
            {
                if (tempData.dayinfo[11].times[a] == null) tempData.dayinfo[11].times[a] = new EnergyPlusLibrary.EPtimelimits();

                tempData.dayinfo[11].times[a].hour = temphour[a];
                tempData.dayinfo[11].times[a].value = tempvalues[a];
            }
        }
        
        
        // errors in days start here
        // errors in days start here 
        // errors in days start here

        private bool test1()
        {
            // Passes when page 1 alone covers all 15 slots, for example when AllDays is checked.
            // The uncovered slots are counted, and any count above zero fails.
            bool OK = false;

            bool[] testboolv1 = new bool[16];

            bool[] testisfalse = new bool[15];
            for (int a = 0; a < 15; a++) testisfalse[a] = false;

            bool[] testpass = new bool[15];

            // checkstatus is called before getdata here, as at every read of a day-type panel in
            // this form.
            userControl21.checkstatus();
            testboolv1 = userControl21.getdata();
            testpass = checkprevious(testboolv1, testisfalse);
            int sumerror = 0;
            for (int a = 0; a < 15; a++)
            {
                if (testpass[a] == false) sumerror += 1;
            }

            if (sumerror == 0) OK = true;
            else if (sumerror > 0) OK = false;

            return OK;
        }

        private bool test2()
        {

            // Chains pages 1 and 2: page 1's coverage becomes page 2's prevcantcheck. Passes when
            // the union covers every slot, for example Weekdays on page 1 and Weekends, Holidays,
            // both design days and both custom days on page 2.
            bool OK = false;

            bool[] testisfalse = new bool[15];
            for (int a = 0; a < 15; a++) testisfalse[a] = false;

            bool[] testboolv2 = new bool[16];
            bool[] testpass2 = new bool[15];

            bool[] testboolv1 = new bool[16];
            bool[] testpass1 = new bool[15];

            userControl21.checkstatus();
            testboolv1 = userControl21.getdata();
            // Page 1's coverage is built from an all-false start, exactly as in test1.
            testpass1 = checkprevious(testboolv1, testisfalse);

            userControl22.checkstatus();
            testboolv2 = userControl22.getdata();
            testpass2 = checkprevious(testboolv2, testpass1);

            int sumerror = 0;
            for (int a = 0; a < 15; a++)
            {
                if (testpass2[a] == false) sumerror += 1;
            }

            if (sumerror == 0) OK = true;
            else if (sumerror > 0) OK = false;

            return OK;
        }

        private bool test3()
        {
            // Chains pages 1 to 3, each page's coverage feeding the next page's prevcantcheck;
            // passes only when the result after page 3 covers every slot.
            bool OK = false;


            bool[] testisfalse = new bool[15];
            for (int a = 0; a < 15; a++) testisfalse[a] = false;

            bool[] testboolv3 = new bool[16];
            bool[] testpass3 = new bool[15];
            bool[] testboolv2 = new bool[16];
            bool[] testpass2 = new bool[15];
            bool[] testboolv1 = new bool[16];
            bool[] testpass1 = new bool[15];

            userControl21.checkstatus();
            testboolv1 = userControl21.getdata();
            testpass1 = checkprevious(testboolv1, testisfalse);

            userControl22.checkstatus();
            testboolv2 = userControl22.getdata();
            testpass2 = checkprevious(testboolv2, testpass1);

            userControl23.checkstatus();
            testboolv3 = userControl23.getdata();
            testpass3 = checkprevious(testboolv3, testpass2);

            int sumerror = 0;
            for (int a = 0; a < 15; a++)
            {
                if (testpass3[a] == false) sumerror += 1;
            }

            if (sumerror == 0) OK = true;
            else if (sumerror > 0) OK = false;

            return OK;
        }

        private bool test4()
        {

            // Same chain over pages 1 to 4. Coverage never shrinks along the chain, so if a
            // shorter chain already passes, this one passes too.
            bool OK = false;


            bool[] testisfalse = new bool[15];
            for (int a = 0; a < 15; a++) testisfalse[a] = false;

            bool[] testboolv4 = new bool[16];
            bool[] testpass4 = new bool[15];
            bool[] testboolv3 = new bool[16];
            bool[] testpass3 = new bool[15];
            bool[] testboolv2 = new bool[16];
            bool[] testpass2 = new bool[15];
            bool[] testboolv1 = new bool[16];
            bool[] testpass1 = new bool[15];

            userControl21.checkstatus();
            testboolv1 = userControl21.getdata();
            testpass1 = checkprevious(testboolv1, testisfalse);

            userControl22.checkstatus();
            testboolv2 = userControl22.getdata();
            testpass2 = checkprevious(testboolv2, testpass1);

            userControl23.checkstatus();
            testboolv3 = userControl23.getdata();
            testpass3 = checkprevious(testboolv3, testpass2);

            userControl24.checkstatus();
            testboolv4 = userControl24.getdata();
            testpass4 = checkprevious(testboolv4, testpass3);

            int sumerror = 0;
            for (int a = 0; a < 15; a++)
            {
                if (testpass4[a] == false) sumerror += 1;
            }

            if (sumerror == 0) OK = true;
            else if (sumerror > 0) OK = false;

            return OK;
        }

        private bool test5()
        {

            // Same chain over pages 1 to 5; only the final coverage array is counted.
            bool OK = false;

            bool[] testisfalse = new bool[15];
            for (int a = 0; a < 15; a++) testisfalse[a] = false;

            bool[] testboolv5 = new bool[16];
            bool[] testpass5 = new bool[15];
            bool[] testboolv4 = new bool[16];
            bool[] testpass4 = new bool[15];
            bool[] testboolv3 = new bool[16];
            bool[] testpass3 = new bool[15];
            bool[] testboolv2 = new bool[16];
            bool[] testpass2 = new bool[15];
            bool[] testboolv1 = new bool[16];
            bool[] testpass1 = new bool[15];

            userControl21.checkstatus();
            testboolv1 = userControl21.getdata();
            testpass1 = checkprevious(testboolv1, testisfalse);

            userControl22.checkstatus();
            testboolv2 = userControl22.getdata();
            testpass2 = checkprevious(testboolv2, testpass1);

            userControl23.checkstatus();
            testboolv3 = userControl23.getdata();
            testpass3 = checkprevious(testboolv3, testpass2);

            userControl24.checkstatus();
            testboolv4 = userControl24.getdata();
            testpass4 = checkprevious(testboolv4, testpass3);

            userControl25.checkstatus();
            testboolv5 = userControl25.getdata();
            testpass5 = checkprevious(testboolv5, testpass4);


            int sumerror = 0;
            for (int a = 0; a < 15; a++)
            {
                if (testpass5[a] == false) sumerror += 1;
            }

            if (sumerror == 0) OK = true;
            else if (sumerror > 0) OK = false;

            return OK;
        }

        private bool test6()
        {
            // Same chain over pages 1 to 6.
            bool OK = false;

            bool[] testisfalse = new bool[15];
            for (int a = 0; a < 15; a++) testisfalse[a] = false;

            bool[] testboolv6 = new bool[16];
            bool[] testpass6 = new bool[15];
            bool[] testboolv5 = new bool[16];
            bool[] testpass5 = new bool[15];
            bool[] testboolv4 = new bool[16];
            bool[] testpass4 = new bool[15];
            bool[] testboolv3 = new bool[16];
            bool[] testpass3 = new bool[15];
            bool[] testboolv2 = new bool[16];
            bool[] testpass2 = new bool[15];
            bool[] testboolv1 = new bool[16];
            bool[] testpass1 = new bool[15];

            userControl21.checkstatus();
            testboolv1 = userControl21.getdata();
            testpass1 = checkprevious(testboolv1, testisfalse);

            userControl22.checkstatus();
            testboolv2 = userControl22.getdata();
            testpass2 = checkprevious(testboolv2, testpass1);

            userControl23.checkstatus();
            testboolv3 = userControl23.getdata();
            testpass3 = checkprevious(testboolv3, testpass2);

            userControl24.checkstatus();
            testboolv4 = userControl24.getdata();
            testpass4 = checkprevious(testboolv4, testpass3);

            userControl25.checkstatus();
            testboolv5 = userControl25.getdata();
            testpass5 = checkprevious(testboolv5, testpass4);

            userControl26.checkstatus();
            testboolv6 = userControl26.getdata();
            testpass6 = checkprevious(testboolv6, testpass5);

            int sumerror = 0;
            for (int a = 0; a < 15; a++)
            {
                if (testpass6[a] == false) sumerror += 1;
            }

            if (sumerror == 0) OK = true;
            else if (sumerror > 0) OK = false;

            return OK;

        }

        private bool test7()
        {

            // Same chain over pages 1 to 7.
            bool OK = false;

            bool[] testisfalse = new bool[15];
            for (int a = 0; a < 15; a++) testisfalse[a] = false;

            bool[] testboolv7 = new bool[16];
            bool[] testpass7 = new bool[15];
            bool[] testboolv6 = new bool[16];
            bool[] testpass6 = new bool[15];
            bool[] testboolv5 = new bool[16];
            bool[] testpass5 = new bool[15];
            bool[] testboolv4 = new bool[16];
            bool[] testpass4 = new bool[15];
            bool[] testboolv3 = new bool[16];
            bool[] testpass3 = new bool[15];
            bool[] testboolv2 = new bool[16];
            bool[] testpass2 = new bool[15];
            bool[] testboolv1 = new bool[16];
            bool[] testpass1 = new bool[15];

            userControl21.checkstatus();
            testboolv1 = userControl21.getdata();
            testpass1 = checkprevious(testboolv1, testisfalse);

            userControl22.checkstatus();
            testboolv2 = userControl22.getdata();
            testpass2 = checkprevious(testboolv2, testpass1);

            userControl23.checkstatus();
            testboolv3 = userControl23.getdata();
            testpass3 = checkprevious(testboolv3, testpass2);

            userControl24.checkstatus();
            testboolv4 = userControl24.getdata();
            testpass4 = checkprevious(testboolv4, testpass3);

            userControl25.checkstatus();
            testboolv5 = userControl25.getdata();
            testpass5 = checkprevious(testboolv5, testpass4);

            userControl26.checkstatus();
            testboolv6 = userControl26.getdata();
            testpass6 = checkprevious(testboolv6, testpass5);

            userControl27.checkstatus();
            testboolv7 = userControl27.getdata();
            testpass7 = checkprevious(testboolv7, testpass6);

            int sumerror = 0;
            for (int a = 0; a < 15; a++)
            {
                if (testpass7[a] == false) sumerror += 1;
            }

            if (sumerror == 0) OK = true;
            else if (sumerror > 0) OK = false;

            return OK;
        }

        private bool test8()
        {
            // Same chain over pages 1 to 8.
            bool OK = false;

            bool[] testisfalse = new bool[15];
            for (int a = 0; a < 15; a++) testisfalse[a] = false;

            bool[] testboolv8 = new bool[16];
            bool[] testpass8 = new bool[15];
            bool[] testboolv7 = new bool[16];
            bool[] testpass7 = new bool[15];
            bool[] testboolv6 = new bool[16];
            bool[] testpass6 = new bool[15];
            bool[] testboolv5 = new bool[16];
            bool[] testpass5 = new bool[15];
            bool[] testboolv4 = new bool[16];
            bool[] testpass4 = new bool[15];
            bool[] testboolv3 = new bool[16];
            bool[] testpass3 = new bool[15];
            bool[] testboolv2 = new bool[16];
            bool[] testpass2 = new bool[15];
            bool[] testboolv1 = new bool[16];
            bool[] testpass1 = new bool[15];

            userControl21.checkstatus();
            testboolv1 = userControl21.getdata();
            testpass1 = checkprevious(testboolv1, testisfalse);

            userControl22.checkstatus();
            testboolv2 = userControl22.getdata();
            testpass2 = checkprevious(testboolv2, testpass1);

            userControl23.checkstatus();
            testboolv3 = userControl23.getdata();
            testpass3 = checkprevious(testboolv3, testpass2);

            userControl24.checkstatus();
            testboolv4 = userControl24.getdata();
            testpass4 = checkprevious(testboolv4, testpass3);

            userControl25.checkstatus();
            testboolv5 = userControl25.getdata();
            testpass5 = checkprevious(testboolv5, testpass4);

            userControl26.checkstatus();
            testboolv6 = userControl26.getdata();
            testpass6 = checkprevious(testboolv6, testpass5);

            userControl27.checkstatus();
            testboolv7 = userControl27.getdata();
            testpass7 = checkprevious(testboolv7, testpass6);

            userControl28.checkstatus();
            testboolv8 = userControl28.getdata();
            testpass8 = checkprevious(testboolv8, testpass7);

            int sumerror = 0;
            for (int a = 0; a < 15; a++)
            {
                if (testpass8[a] == false) sumerror += 1;
            }

            if (sumerror == 0) OK = true;
            else if (sumerror > 0) OK = false;

            return OK;
        }

        private bool test9()
        {

            // Same chain over pages 1 to 9. Here the part arrays hold the panel checks and the
            // testboolv arrays hold the coverage so far, the reverse of how the names are used in
            // test1 to test8.
            bool OK = false;

            bool[] testisfalse = new bool[15];
            for (int a = 0; a < 15; a++) testisfalse[a] = false;

            bool[] part9 = new bool[16];
            bool[] testboolv9 = new bool[15];
            bool[] part8 = new bool[16];
            bool[] testboolv8 = new bool[15];
            bool[] part7 = new bool[16];
            bool[] testboolv7 = new bool[15];
            bool[] part6 = new bool[16];
            bool[] testboolv6 = new bool[15];
            bool[] part5 = new bool[16];
            bool[] testboolv5 = new bool[15];
            bool[] part4 = new bool[16];
            bool[] testboolv4 = new bool[15];
            bool[] part3 = new bool[16];
            bool[] testboolv3 = new bool[15];
            bool[] part2 = new bool[16];
            bool[] testboolv2 = new bool[15];
            bool[] part1 = new bool[16];
            bool[] testboolv1 = new bool[15];

            userControl21.checkstatus();
            part1 = userControl21.getdata();
            testboolv1 = checkprevious(part1, testisfalse);

            userControl22.checkstatus();
            part2 = userControl22.getdata();
            testboolv2 = checkprevious(part2, testboolv1);

            userControl23.checkstatus();
            part3 = userControl23.getdata();
            testboolv3 = checkprevious(part3, testboolv2);

            userControl24.checkstatus();
            part4 = userControl24.getdata();
            testboolv4 = checkprevious(part4, testboolv3);

            userControl25.checkstatus();
            part5 = userControl25.getdata();
            testboolv5 = checkprevious(part5, testboolv4);

            userControl26.checkstatus();
            part6 = userControl26.getdata();
            testboolv6 = checkprevious(part6, testboolv5);

            userControl27.checkstatus();
            part7 = userControl27.getdata();
            testboolv7 = checkprevious(part7, testboolv6);

            userControl28.checkstatus();
            part8 = userControl28.getdata();
            testboolv8 = checkprevious(part8, testboolv7);

            userControl29.checkstatus();
            part9 = userControl29.getdata();
            testboolv9 = checkprevious(part9, testboolv8);


            int sumerror = 0;
            for (int a = 0; a < 15; a++)
            {
                if (testboolv9[a] == false) sumerror += 1;
            }

            if (sumerror == 0) OK = true;
            else if (sumerror > 0) OK = false;

            return OK;

        }

        private bool test10()
        {
            // Same chain over pages 1 to 10, with the naming used in test9.
            bool OK = false;

            bool[] testisfalse = new bool[15];
            for (int a = 0; a < 15; a++) testisfalse[a] = false;

            bool[] part10 = new bool[16];
            bool[] testboolv10 = new bool[15];
            bool[] part9 = new bool[16];
            bool[] testboolv9 = new bool[15];
            bool[] part8 = new bool[16];
            bool[] testboolv8 = new bool[15];
            bool[] part7 = new bool[16];
            bool[] testboolv7 = new bool[15];
            bool[] part6 = new bool[16];
            bool[] testboolv6 = new bool[15];
            bool[] part5 = new bool[16];
            bool[] testboolv5 = new bool[15];
            bool[] part4 = new bool[16];
            bool[] testboolv4 = new bool[15];
            bool[] part3 = new bool[16];
            bool[] testboolv3 = new bool[15];
            bool[] part2 = new bool[16];
            bool[] testboolv2 = new bool[15];
            bool[] part1 = new bool[16];
            bool[] testboolv1 = new bool[15];

            userControl21.checkstatus();
            part1 = userControl21.getdata();
            testboolv1 = checkprevious(part1, testisfalse);

            userControl22.checkstatus();
            part2 = userControl22.getdata();
            testboolv2 = checkprevious(part2, testboolv1);

            userControl23.checkstatus();
            part3 = userControl23.getdata();
            testboolv3 = checkprevious(part3, testboolv2);

            userControl24.checkstatus();
            part4 = userControl24.getdata();
            testboolv4 = checkprevious(part4, testboolv3);

            userControl25.checkstatus();
            part5 = userControl25.getdata();
            testboolv5 = checkprevious(part5, testboolv4);

            userControl26.checkstatus();
            part6 = userControl26.getdata();
            testboolv6 = checkprevious(part6, testboolv5);

            userControl27.checkstatus();
            part7 = userControl27.getdata();
            testboolv7 = checkprevious(part7, testboolv6);

            userControl28.checkstatus();
            part8 = userControl28.getdata();
            testboolv8 = checkprevious(part8, testboolv7);

            userControl29.checkstatus();
            part9 = userControl29.getdata();
            testboolv9 = checkprevious(part9, testboolv8);

            userControl210.checkstatus();
            part10 = userControl210.getdata();
            testboolv10 = checkprevious(part10, testboolv9);

            int sumerror = 0;
            for (int a = 0; a < 15; a++)
            {
                if (testboolv10[a] == false) sumerror += 1;
            }

            if (sumerror == 0) OK = true;
            else if (sumerror > 0) OK = false;

            return OK;
        }

        private bool test11()
        {

            // Same chain over pages 1 to 11.
            bool OK = false;

            bool[] testisfalse = new bool[15];
            for (int a = 0; a < 15; a++) testisfalse[a] = false;

            bool[] part11 = new bool[16];
            bool[] testboolv11 = new bool[15];
            bool[] part10 = new bool[16];
            bool[] testboolv10 = new bool[15];
            bool[] part9 = new bool[16];
            bool[] testboolv9 = new bool[15];
            bool[] part8 = new bool[16];
            bool[] testboolv8 = new bool[15];
            bool[] part7 = new bool[16];
            bool[] testboolv7 = new bool[15];
            bool[] part6 = new bool[16];
            bool[] testboolv6 = new bool[15];
            bool[] part5 = new bool[16];
            bool[] testboolv5 = new bool[15];
            bool[] part4 = new bool[16];
            bool[] testboolv4 = new bool[15];
            bool[] part3 = new bool[16];
            bool[] testboolv3 = new bool[15];
            bool[] part2 = new bool[16];
            bool[] testboolv2 = new bool[15];
            bool[] part1 = new bool[16];
            bool[] testboolv1 = new bool[15];

            userControl21.checkstatus();
            part1 = userControl21.getdata();
            testboolv1 = checkprevious(part1, testisfalse);

            userControl22.checkstatus();
            part2 = userControl22.getdata();
            testboolv2 = checkprevious(part2, testboolv1);

            userControl23.checkstatus();
            part3 = userControl23.getdata();
            testboolv3 = checkprevious(part3, testboolv2);

            userControl24.checkstatus();
            part4 = userControl24.getdata();
            testboolv4 = checkprevious(part4, testboolv3);

            userControl25.checkstatus();
            part5 = userControl25.getdata();
            testboolv5 = checkprevious(part5, testboolv4);

            userControl26.checkstatus();
            part6 = userControl26.getdata();
            testboolv6 = checkprevious(part6, testboolv5);

            userControl27.checkstatus();
            part7 = userControl27.getdata();
            testboolv7 = checkprevious(part7, testboolv6);

            userControl28.checkstatus();
            part8 = userControl28.getdata();
            testboolv8 = checkprevious(part8, testboolv7);

            userControl29.checkstatus();
            part9 = userControl29.getdata();
            testboolv9 = checkprevious(part9, testboolv8);

            userControl210.checkstatus();
            part10 = userControl210.getdata();
            testboolv10 = checkprevious(part10, testboolv9);

            userControl211.checkstatus();
            part11 = userControl211.getdata();
            testboolv11 = checkprevious(part11, testboolv10);

            int sumerror = 0;
            for (int a = 0; a < 15; a++)
            {
                if (testboolv11[a] == false) sumerror += 1;
            }

            if (sumerror == 0) OK = true;
            else if (sumerror > 0) OK = false;

            return OK;


        }

        private bool test12()
        {
            // Same chain over all twelve pages, the most any schedule here can have.
            bool OK = false;

            bool[] testisfalse = new bool[15];
            for (int a = 0; a < 15; a++) testisfalse[a] = false;

            bool[] part12 = new bool[16];
            bool[] testboolv12 = new bool[15];
            bool[] part11 = new bool[16];
            bool[] testboolv11 = new bool[15];
            bool[] part10 = new bool[16];
            bool[] testboolv10 = new bool[15];
            bool[] part9 = new bool[16];
            bool[] testboolv9 = new bool[15];
            bool[] part8 = new bool[16];
            bool[] testboolv8 = new bool[15];
            bool[] part7 = new bool[16];
            bool[] testboolv7 = new bool[15];
            bool[] part6 = new bool[16];
            bool[] testboolv6 = new bool[15];
            bool[] part5 = new bool[16];
            bool[] testboolv5 = new bool[15];
            bool[] part4 = new bool[16];
            bool[] testboolv4 = new bool[15];
            bool[] part3 = new bool[16];
            bool[] testboolv3 = new bool[15];
            bool[] part2 = new bool[16];
            bool[] testboolv2 = new bool[15];
            bool[] part1 = new bool[16];
            bool[] testboolv1 = new bool[15];

            userControl21.checkstatus();
            part1 = userControl21.getdata();
            testboolv1 = checkprevious(part1, testisfalse);

            userControl22.checkstatus();
            part2 = userControl22.getdata();
            testboolv2 = checkprevious(part2, testboolv1);

            userControl23.checkstatus();
            part3 = userControl23.getdata();
            testboolv3 = checkprevious(part3, testboolv2);

            userControl24.checkstatus();
            part4 = userControl24.getdata();
            testboolv4 = checkprevious(part4, testboolv3);

            userControl25.checkstatus();
            part5 = userControl25.getdata();
            testboolv5 = checkprevious(part5, testboolv4);

            userControl26.checkstatus();
            part6 = userControl26.getdata();
            testboolv6 = checkprevious(part6, testboolv5);

            userControl27.checkstatus();
            part7 = userControl27.getdata();
            testboolv7 = checkprevious(part7, testboolv6);

            userControl28.checkstatus();
            part8 = userControl28.getdata();
            testboolv8 = checkprevious(part8, testboolv7);

            userControl29.checkstatus();
            part9 = userControl29.getdata();
            testboolv9 = checkprevious(part9, testboolv8);

            userControl210.checkstatus();
            part10 = userControl210.getdata();
            testboolv10 = checkprevious(part10, testboolv9);

            userControl211.checkstatus();
            part11 = userControl211.getdata();
            testboolv11 = checkprevious(part11, testboolv10);

            userControl212.checkstatus();
            part12 = userControl212.getdata();
            testboolv12 = checkprevious(part12, testboolv11);

            int sumerror = 0;
            for (int a = 0; a < 15; a++)
            {
                if (testboolv12[a] == false) sumerror += 1;
            }

            if (sumerror == 0) OK = true;
            else if (sumerror > 0) OK = false;

            return OK;

        }


        /// <summary>
        /// Wired to both Leave and MouseLeave of the first day-type panel, so the page count is
        /// rechecked even when the pointer only moves off the panel.
        /// </summary>
        private void userControl21_Leave(object sender, EventArgs e)
        {
            leave21();
        }

        /// <summary>
        /// Decides from the first day-type panel whether a second page is needed. If page 1 leaves
        /// any slot uncovered, ndays becomes at least 2, the second day-type panel is reloaded with
        /// page 1's coverage locked, and an empty second value panel is seeded from page 1. If page
        /// 1 covers everything, or has nothing checked, ndays becomes 1 and every panel after page
        /// 1 is disabled.
        /// </summary>
        private void leave21()
        {
            bool[] dayused = new bool[16];
            // This local array shares its name with the setpages method, so that method cannot be
            // called by its simple name inside this method.
            bool[] setpages = new bool[15];
            bool[] wasset = new bool[15];
            userControl21.checkstatus();
            dayused = userControl21.getdata();

            for (int a = 0; a < 15; a++) setpages[a] = false;

            // Coverage of page 1 alone, with nothing locked beforehand.
            wasset = checkprevious(dayused, setpages);

            int sumerror1 = 0;
            for (int a = 0; a < 15; a++)
            {
                if (wasset[a] == false) sumerror1 += 1;
            }

            // Raises ndays to 2 only when it is lower; a larger count set earlier is kept.
            if (sumerror1 > 0)
            {
                if (tempData.ndays <= 1) tempData.ndays = 2;
            }

            else if (sumerror1 == 0 && tempData.ndays >= 0) tempData.ndays = 1;

            int sumerror2 = 0;
            for (int a = 0; a < 15; a++)
            {
                if (dayused[a] == true) sumerror2 += 1;
            }

            // With no box checked among the first 15 slots, page 1 counts as the only page
            // whatever its coverage. Example: an empty page 1 covers nothing, sumerror1 is 15 and
            // ndays first becomes 2, then drops back to 1 here. A page whose only check is
            // AllOtherDays also counts as empty.
            if (sumerror2 == 0) tempData.ndays = 1;

            if (tempData.ndays >= 2)
            {
                // temptotal follows, so setpages will label two pages.
                temptotal = 2;
                bool[] dayused2 = new bool[16];
                bool[] setpages2 = new bool[15];
                userControl22.checkstatus();
                dayused2 = userControl22.getdata();
                // The locked set for page 2 is page 1's coverage.
                setpages2 = checkprevious(dayused, setpages);
                // The panel is disabled before SetData and re-enabled after it; the same order is
                // used for every later page.
                userControl22.Disable();
                userControl22.SetData(dayused2, setpages2);
                userControl22.Enabled = true;

                int[] hours = new int[24];
                int currenthour = 0;
                double[] tempvalues1 = new double[24];
                hours = userControl32.gettimes();
                tempvalues1 = userControl32.getvalues();

                for (int a = 0; a < 24; a++)
                {
                    if (hours[a] != 0) currenthour = a + 1;
                }

                // currenthour 0 means the second value panel has no non-zero hour yet, so it is
                // treated as empty and seeded; a panel that already holds data is left untouched.
                if (currenthour == 0)
                {
                    // Saves page 1's panel first, so the copy below uses what is on screen rather
                    // than older tempData.
                    copy1();
                    tempData.dayinfo[1] = new EnergyPlusLibrary.EPscheduledays();
                    // New page object: interpolation and the limits (hours, minutes, values) come
                    // from page 1; the day-type string is left as the constructor made it.
                    tempData.dayinfo[1].interpolate = tempData.dayinfo[0].interpolate;
                    tempData.dayinfo[1].nlimits = tempData.dayinfo[0].nlimits;
                    int[] hours2 = new int[24];
                    double[] values2 = new double[24];

                    for (int a = 0; a < tempData.dayinfo[1].nlimits; a++)
                    {
                        tempData.dayinfo[1].times[a] = new EnergyPlusLibrary.EPtimelimits();
                        tempData.dayinfo[1].times[a].hour = tempData.dayinfo[0].times[a].hour;
                        tempData.dayinfo[1].times[a].minute = tempData.dayinfo[0].times[a].minute;
                        tempData.dayinfo[1].times[a].value = tempData.dayinfo[0].times[a].value;
                        hours2[a] = tempData.dayinfo[1].times[a].hour;
                        values2[a] = tempData.dayinfo[1].times[a].value;

                    }

                    // Shows the copied profile, so the user starts page 2 from page 1's values.
                    userControl32.SetData(tempData.dayinfo[1].nlimits, hours2, values2, limit, Things, numberofthings);
                    userControl32.Enabled = true;
                }
            }
            else
            {
                // Page 1 is the only page, so the value and day-type panels of pages 2 to 12 are
                // turned off through their Disable method.
                userControl32.Disable();
                userControl22.Disable();
                userControl33.Disable();
                userControl23.Disable();
                userControl34.Disable();
                userControl24.Disable();
                userControl35.Disable();
                userControl25.Disable();
                userControl36.Disable();
                userControl26.Disable();
                userControl37.Disable();
                userControl27.Disable();
                userControl38.Disable();
                userControl28.Disable();
                userControl39.Disable();
                userControl29.Disable();
                userControl310.Disable();
                userControl210.Disable();
                userControl311.Disable();
                userControl211.Disable();
                userControl312.Disable();
                userControl212.Disable();
            }


        }


        // complete test starts here
        // complete test starts here
        // complete test starts here

        private bool checkcompleteness()
        {
                      
            // Runs the test that matches tempData.ndays, so the check covers exactly the pages
            // currently counted; a count of 0 or above 12 fails. A pass means the first ndays
            // day-type panels together cover all 15 slots.
            bool OK = false;

            if (tempData.ndays == 1) OK = test1();
            else if (tempData.ndays == 2) OK = test2();
            else if (tempData.ndays == 3) OK = test3();
            else if (tempData.ndays == 4) OK = test4();
            else if (tempData.ndays == 5) OK = test5();
            else if (tempData.ndays == 6) OK = test6();
            else if (tempData.ndays == 7) OK = test7();
            else if (tempData.ndays == 8) OK = test8();
            else if (tempData.ndays == 9) OK = test9();
            else if (tempData.ndays == 10) OK = test10();
            else if (tempData.ndays == 11) OK = test11();
            else if (tempData.ndays == 12) OK = test12();
            
            return OK;
        }

        // if we have completeness we can do the copy to the actual data


        private void copytempdata()
        {
            // Reference assignment: theData and tempData become the same object, so getdata
            // returns and converts the edited schedule. It runs only after copydaystodata has set
            // ndays and the day types.
            theData = tempData;
        }

        private void copydaystodata()
        {
           // number of days that the schedule currently has in it

            Func<bool>[] pagetests = { test1, test2, test3, test4, test5, test6, test7, test8, test9, test10, test11, test12 };
            // Tries 1, 2, and so on up to temptotal - 1 pages and stops at the first count that
            // passes. With temptotal 4 and test2 passing, temptotal becomes 2; if none passes,
            // temptotal is kept.
            for (int n = 1; n < temptotal; n++)
            {
                if (pagetests[n - 1]()) { temptotal = n; break; }
            }

            // The trimmed count becomes the page count of the result.
            tempData.ndays = temptotal;
            
            // Pages past the count are cleared, so nothing beyond ndays survives into the result.
            for (int a = tempData.ndays; a < 12; a++) tempData.dayinfo[a] = null;


            for (int a = 0; a < tempData.ndays; a++) 
            {
                bool[] temparray = new bool[16];

                // The chain restarts with a plain if at pages 4, 7 and 10; each index matches only
                // one branch, so every page still reads exactly one panel.
                if (a == 0)
                {
                    userControl21.checkstatus();
                    temparray = userControl21.getdata();
                }

                else if (a == 1)
                {
                    userControl22.checkstatus();
                    temparray = userControl22.getdata();
                }

                else if (a == 2)
                {
                    userControl23.checkstatus();
                    temparray = userControl23.getdata();
                }

                if (a == 3)
                {
                    userControl24.checkstatus();
                    temparray = userControl24.getdata();
                }

                else if (a == 4)
                {
                    userControl25.checkstatus();
                    temparray = userControl25.getdata();
                }

                else if (a == 5)
                {
                    userControl26.checkstatus();
                    temparray = userControl26.getdata();
                }

                if (a == 6)
                {
                    userControl27.checkstatus();
                    temparray = userControl27.getdata();
                }

                else if (a == 7)
                {
                    userControl28.checkstatus();
                    temparray = userControl28.getdata();
                }

                else if (a == 8)
                {
                    userControl29.checkstatus();
                    temparray = userControl29.getdata();
                }

                if (a == 9)
                {
                    userControl210.checkstatus();
                    temparray = userControl210.getdata();
                }

                else if (a == 10)
                {
                    userControl211.checkstatus();
                    temparray = userControl211.getdata();
                }

                else if (a == 11)
                {
                    userControl212.checkstatus();
                    temparray = userControl212.getdata();
                }

                    string daystring;

                    System.Text.StringBuilder daysarraytostring = new System.Text.StringBuilder();

                    // Broader types suppress the narrower ones they include: AllDays suppresses
                    // everything, Weekdays suppresses Monday to Friday, and Weekends suppresses
                    // Saturday and Sunday. Example: Weekdays, Monday and Holidays checked gives "
                    // Weekdays Holidays", trimmed to "Weekdays Holidays".
                    if (temparray[0] == true) daysarraytostring.Append(" AllDays");
                    if (temparray[1] == true && temparray[0] == false) daysarraytostring.Append(" Weekdays");
                    if (temparray[2] == true && temparray[0] == false) daysarraytostring.Append(" Weekends");
                    if (temparray[3] == true && temparray[0] == false && temparray[2] == false) daysarraytostring.Append(" Saturday");
                    if (temparray[4] == true && temparray[0] == false && temparray[2] == false) daysarraytostring.Append(" Sunday");
                    if (temparray[5] == true && temparray[0] == false && temparray[1] == false) daysarraytostring.Append(" Monday");
                    if (temparray[6] == true && temparray[0] == false && temparray[1] == false) daysarraytostring.Append(" Tuesday");
                    if (temparray[7] == true && temparray[0] == false && temparray[1] == false) daysarraytostring.Append(" Wednesday");
                    if (temparray[8] == true && temparray[0] == false && temparray[1] == false) daysarraytostring.Append(" Thursday");
                    if (temparray[9] == true && temparray[0] == false && temparray[1] == false) daysarraytostring.Append(" Friday");
                    if (temparray[10] == true && temparray[0] == false) daysarraytostring.Append(" Holidays");
                    if (temparray[11] == true && temparray[0] == false) daysarraytostring.Append(" SummerDesignDay");
                    if (temparray[12] == true && temparray[0] == false) daysarraytostring.Append(" WinterDesignDay");
                    if (temparray[13] == true && temparray[0] == false) daysarraytostring.Append(" CustomDay1");
                    if (temparray[14] == true && temparray[0] == false) daysarraytostring.Append(" CustomDay2");

                    daystring = daysarraytostring.ToString();
                    // Removes the leading space that each Append adds; with nothing checked the
                    // result is empty.
                    daystring = daystring.Trim();
                    tempData.dayinfo[a].daytypes = daystring;

                    // When there is more than one page, the last page always becomes AllOtherDays,
                    // whatever its boxes hold, so the final page catches every day type not named
                    // earlier.
                    if (a == tempData.ndays - 1 && tempData.ndays > 1) tempData.dayinfo[tempData.ndays - 1].daytypes = "AllOtherDays";

            }
        }

        /// <summary>
        /// OK handler. It refuses to close while the counted pages leave a day type uncovered,
        /// showing a warning and keeping the dialog open. On success it sets OKtoggle, finalises
        /// tempData and closes.
        /// </summary>
        private void button10_Click(object sender, EventArgs e)
        {
            if (checkcompleteness() == false)
            {
                RenameWarning cannotdotest = new RenameWarning();
                cannotdotest.SetData("The Schedule is not defined for all day types");
                cannotdotest.ShowDialog();
                return;
            }

            OKtoggle = true;

            // copydaystodata must run before copytempdata, so theData receives the trimmed page
            // count and the rebuilt day-type strings.
            copydaystodata();
            copytempdata();

            this.Close();
        }

        /// <summary>
        /// Closes without copying tempData into theData; the designer also gives this button
        /// DialogResult.Cancel.
        /// </summary>
        private void button11_Click(object sender, EventArgs e)
        {
            OKtoggle = false;
            this.Close();
        }

        /// <summary>
        /// Wired to both Leave and MouseLeave of the second day-type panel.
        /// </summary>
        private void userControl22_Leave(object sender, EventArgs e)
        {
            leave22();
        }

        /// <summary>
        /// Same steps as leave21, one page further on. Coverage is chained through pages 1 and 2;
        /// ndays becomes 2 when that covers everything or page 2 has nothing checked, and otherwise
        /// at least 3. In that case page 3 opens with the chained coverage locked, and an empty
        /// third value panel is seeded from page 2.
        /// </summary>
        private void leave22()
        {
            
            bool[] dayused = new bool[16];
            bool[] dayused2 = new bool[16];
            bool[] setpages = new bool[15];
            bool[] setpages2 = new bool[15];
            bool[] wasset = new bool[15];
            userControl21.checkstatus();
            dayused = userControl21.getdata();
            userControl22.checkstatus();
            dayused2 = userControl22.getdata();

            for (int a = 0; a < 15; a++) setpages[a] = false;

            // setpages2 is page 1's coverage; wasset adds page 2 on top of it.
            setpages2 = checkprevious(dayused, setpages);
            wasset = checkprevious(dayused2, setpages2);

            int sumerror1 = 0;
            for (int a = 0; a < 15; a++)
            {
                if (wasset[a] == false) sumerror1 += 1;
            }

            if (sumerror1 > 0)
            {
                // Raises ndays to 3 only from a lower value; a larger count is kept.
                if (tempData.ndays <= 2) tempData.ndays = 3;
            }

            else if (sumerror1 == 0 && tempData.ndays >= 0) tempData.ndays = 2;

            int sumerror2 = 0;
            for (int a = 0; a < 15; a++)
            {
                if (dayused2[a] == true) sumerror2 += 1;
            }

            // An empty page 2 stops the count at 2 even when slots are still uncovered.
            if (sumerror2 == 0) tempData.ndays = 2;

            if (tempData.ndays >= 3)
            {
                // Three pages are now labelled by setpages.
                temptotal = 3;
                bool[] dayused3 = new bool[16];
                bool[] setpages3 = new bool[15];
                userControl23.checkstatus();
                dayused3 = userControl23.getdata();
                // Page 3's locked set is page 2's checks merged with page 1's coverage.
                setpages3 = checkprevious(dayused2, setpages2);
                userControl23.Disable();
                userControl23.SetData(dayused3, setpages3);
                userControl23.Enabled = true;

                int[] hours = new int[24];
                int currenthour = 0;
                double[] tempvalues2 = new double[24];
                hours = userControl33.gettimes();
                tempvalues2 = userControl33.getvalues();

                for (int a = 0; a < 24; a++)
                {
                    if (hours[a] != 0) currenthour = a + 1;
                }

                // An empty third value panel is seeded from page 2; one that already holds hours
                // is kept.
                if (currenthour == 0)
                {
                    // Saves page 2 from its panel before it is copied into page 3.
                    copy2();
                    tempData.dayinfo[2] = new EnergyPlusLibrary.EPscheduledays();
                    tempData.dayinfo[2].interpolate = tempData.dayinfo[1].interpolate;
                    tempData.dayinfo[2].nlimits = tempData.dayinfo[1].nlimits;
                    int[] hours2 = new int[24];
                    double[] values2 = new double[24];

                    for (int a = 0; a < tempData.dayinfo[2].nlimits; a++)
                    {
                        tempData.dayinfo[2].times[a] = new EnergyPlusLibrary.EPtimelimits();
                        tempData.dayinfo[2].times[a].hour = tempData.dayinfo[1].times[a].hour;
                        tempData.dayinfo[2].times[a].minute = tempData.dayinfo[1].times[a].minute;
                        tempData.dayinfo[2].times[a].value = tempData.dayinfo[1].times[a].value;
                        hours2[a] = tempData.dayinfo[2].times[a].hour;
                        values2[a] = tempData.dayinfo[2].times[a].value;

                    }

                    userControl33.SetData(tempData.dayinfo[2].nlimits, hours2, values2, limit, Things, numberofthings);
                    userControl33.Enabled = true;
                }
            }
            else 
            {
                // Pages 1 and 2 suffice, so the panels of pages 3 to 12 are disabled.
                userControl33.Disable();
                userControl23.Disable();
                userControl34.Disable();
                userControl24.Disable();
                userControl35.Disable();
                userControl25.Disable();
                userControl36.Disable();
                userControl26.Disable();
                userControl37.Disable();
                userControl27.Disable();
                userControl38.Disable();
                userControl28.Disable();
                userControl39.Disable();
                userControl29.Disable();
                userControl310.Disable();
                userControl210.Disable();
                userControl311.Disable();
                userControl211.Disable();
                userControl312.Disable();
                userControl212.Disable();
            }
        }

        /// <summary>
        /// Rechecks the page count when focus or the pointer leaves the third day-type panel.
        /// </summary>
        private void userControl23_Leave(object sender, EventArgs e)
        {
            leave23();
        }

        /// <summary>
        /// Same steps as leave22 with coverage chained through pages 1 to 3. ndays becomes 3 when
        /// those pages cover everything or page 3 has nothing checked, and otherwise at least 4,
        /// which opens page 4 with the chained coverage locked and seeds an empty fourth value
        /// panel from page 3.
        /// </summary>
        private void leave23()
        {
            bool[] dayused = new bool[16];
            bool[] dayused2 = new bool[16];
            bool[] dayused3 = new bool[16];
            bool[] setpages = new bool[15];
            bool[] setpages2 = new bool[15];
            bool[] setpages3 = new bool[15];
            bool[] wasset = new bool[15];
            userControl21.checkstatus();
            dayused = userControl21.getdata();
            userControl22.checkstatus();
            dayused2 = userControl22.getdata();
            userControl23.checkstatus();
            dayused3 = userControl23.getdata();

            for (int a = 0; a < 15; a++) setpages[a] = false;

            // Rebuilds coverage from scratch on every call, page by page, so changes on any
            // earlier panel are picked up here.
            setpages2 = checkprevious(dayused, setpages);
            setpages3 = checkprevious(dayused2, setpages2);
            wasset = checkprevious(dayused3, setpages3);

            int sumerror1 = 0;
            for (int a = 0; a < 15; a++)
            {
                if (wasset[a] == false) sumerror1 += 1;
            }

            if (sumerror1 > 0)
            {
                if (tempData.ndays <= 3) tempData.ndays = 4;
            }
            else if (sumerror1 == 0 && tempData.ndays >= 0) tempData.ndays = 3;

            int sumerror2 = 0;
            for (int a = 0; a < 15; a++)
            {
                if (dayused3[a] == true) sumerror2 += 1;
            }

            // An empty page 3 ends the count at 3.
            if (sumerror2 == 0) tempData.ndays = 3;

            if (tempData.ndays >= 4)
            {
                temptotal = 4;
                bool[] dayused4 = new bool[16];
                bool[] setpages4 = new bool[15];
                userControl24.checkstatus();
                dayused4 = userControl24.getdata();
                // Page 4's locked set is everything pages 1 to 3 cover.
                setpages4 = checkprevious(dayused3, setpages3);
                userControl24.Disable();
                userControl24.SetData(dayused4, setpages4);
                userControl24.Enabled = true;
                int[] hours = new int[24];
                int currenthour = 0;
                double[] tempvalues3 = new double[24];
                hours = userControl34.gettimes();
                tempvalues3 = userControl34.getvalues();

                for (int a = 0; a < 24; a++)
                {
                    if (hours[a] != 0) currenthour = a + 1;
                }

                if (currenthour == 0)
                {
                    // Saves page 3 from its panel before it is copied into page 4.
                    copy3();
                    tempData.dayinfo[3] = new EnergyPlusLibrary.EPscheduledays();
                    tempData.dayinfo[3].interpolate = tempData.dayinfo[2].interpolate;
                    tempData.dayinfo[3].nlimits = tempData.dayinfo[2].nlimits;
                    int[] hours2 = new int[24];
                    double[] values2 = new double[24];

                    for (int a = 0; a < tempData.dayinfo[3].nlimits; a++)
                    {
                        tempData.dayinfo[3].times[a] = new EnergyPlusLibrary.EPtimelimits();
                        tempData.dayinfo[3].times[a].hour = tempData.dayinfo[2].times[a].hour;
                        tempData.dayinfo[3].times[a].minute = tempData.dayinfo[2].times[a].minute;
                        tempData.dayinfo[3].times[a].value = tempData.dayinfo[2].times[a].value;
                        hours2[a] = tempData.dayinfo[3].times[a].hour;
                        values2[a] = tempData.dayinfo[3].times[a].value;

                    }

                    userControl34.SetData(tempData.dayinfo[3].nlimits, hours2, values2, limit, Things, numberofthings);
                    userControl34.Enabled = true;

                }
            }

            else
            {
                // Pages 1 to 3 suffice, so the panels of pages 4 to 12 are disabled.
                userControl34.Disable();
                userControl24.Disable();
                userControl35.Disable();
                userControl25.Disable();
                userControl36.Disable();
                userControl26.Disable();
                userControl37.Disable();
                userControl27.Disable();
                userControl38.Disable();
                userControl28.Disable();
                userControl39.Disable();
                userControl29.Disable();
                userControl310.Disable();
                userControl210.Disable();
                userControl311.Disable();
                userControl211.Disable();
                userControl312.Disable();
                userControl212.Disable();
            }
        }

        /// <summary>
        /// Rechecks the page count when focus or the pointer leaves the fourth day-type panel.
        /// </summary>
        private void userControl24_Leave(object sender, EventArgs e)
        {
            leave24();
        }

        /// <summary>
        /// Same steps as leave23 with coverage chained through pages 1 to 4. ndays becomes 4 when
        /// that covers everything or page 4 has nothing checked; otherwise page 5 is opened with
        /// the chained coverage locked, and its value panel is seeded from page 4 if empty.
        /// </summary>
        private void leave24()
        {
            bool[] dayused = new bool[16];
            bool[] dayused2 = new bool[16];
            bool[] dayused3 = new bool[16];
            bool[] dayused4 = new bool[16];
            bool[] setpages = new bool[15];
            bool[] setpages2 = new bool[15];
            bool[] setpages3 = new bool[15];
            bool[] setpages4 = new bool[15];
            bool[] wasset = new bool[15];
            userControl21.checkstatus();
            dayused = userControl21.getdata();
            userControl22.checkstatus();
            dayused2 = userControl22.getdata();
            userControl23.checkstatus();
            dayused3 = userControl23.getdata();
            userControl24.checkstatus();
            dayused4 = userControl24.getdata();

            for (int a = 0; a < 15; a++) setpages[a] = false;

            setpages2 = checkprevious(dayused, setpages);
            setpages3 = checkprevious(dayused2, setpages2);
            setpages4 = checkprevious(dayused3, setpages3);
            // wasset is the coverage after page 4, checked for any slot still false.
            wasset = checkprevious(dayused4, setpages4);

            int sumerror1 = 0;
            for (int a = 0; a < 15; a++)
            {
                if (wasset[a] == false) sumerror1 += 1;
            }

            if (sumerror1 > 0)
            {
                if (tempData.ndays <= 4) tempData.ndays = 5;
            }
            else if (sumerror1 == 0 && tempData.ndays >= 0) tempData.ndays = 4;

            int sumerror2 = 0;
            for (int a = 0; a < 15; a++)
            {
                if (dayused4[a] == true) sumerror2 += 1;
            }

            // An empty page 4 ends the count at 4.
            if (sumerror2 == 0) tempData.ndays = 4;

            if (tempData.ndays >= 5)
            {
                temptotal = 5;
                bool[] dayused5 = new bool[16];
                bool[] setpages5 = new bool[15];
                userControl25.checkstatus();
                dayused5 = userControl25.getdata();
                // Page 5's locked set is everything pages 1 to 4 cover.
                setpages5 = checkprevious(dayused4, setpages4);
                userControl25.Disable();
                userControl25.SetData(dayused5, setpages5);
                userControl25.Enabled = true;

                int[] hours = new int[24];
                int currenthour = 0;
                double[] tempvalues4 = new double[24];
                hours = userControl35.gettimes();
                tempvalues4 = userControl35.getvalues();

                for (int a = 0; a < 24; a++)
                {
                    if (hours[a] != 0) currenthour = a + 1;
                }

                if (currenthour == 0)
                {
                    // Saves page 4 from its panel before it is copied into page 5.
                    copy4();
                    tempData.dayinfo[4] = new EnergyPlusLibrary.EPscheduledays();
                    tempData.dayinfo[4].interpolate = tempData.dayinfo[3].interpolate;
                    tempData.dayinfo[4].nlimits = tempData.dayinfo[3].nlimits;
                    int[] hours2 = new int[24];
                    double[] values2 = new double[24];

                    for (int a = 0; a < tempData.dayinfo[4].nlimits; a++)
                    {
                        tempData.dayinfo[4].times[a] = new EnergyPlusLibrary.EPtimelimits();
                        tempData.dayinfo[4].times[a].hour = tempData.dayinfo[3].times[a].hour;
                        tempData.dayinfo[4].times[a].minute = tempData.dayinfo[3].times[a].minute;
                        tempData.dayinfo[4].times[a].value = tempData.dayinfo[3].times[a].value;
                        hours2[a] = tempData.dayinfo[4].times[a].hour;
                        values2[a] = tempData.dayinfo[4].times[a].value;
                    }

                    userControl35.SetData(tempData.dayinfo[4].nlimits, hours2, values2, limit, Things, numberofthings);
                    userControl35.Enabled = true;
                }
            }
            else
            {
                // Pages 1 to 4 suffice, so the panels of pages 5 to 12 are disabled.
                userControl35.Disable();
                userControl25.Disable();
                userControl36.Disable();
                userControl26.Disable();
                userControl37.Disable();
                userControl27.Disable();
                userControl38.Disable();
                userControl28.Disable();
                userControl39.Disable();
                userControl29.Disable();
                userControl310.Disable();
                userControl210.Disable();
                userControl311.Disable();
                userControl211.Disable();
                userControl312.Disable();
                userControl212.Disable();
            }
        }

        /// <summary>
        /// Rechecks the page count when focus or the pointer leaves the fifth day-type panel.
        /// </summary>
        private void userControl25_Leave(object sender, EventArgs e)
        {
            leave25();
        }

        /// <summary>
        /// Same steps as leave24 with coverage chained through pages 1 to 5. The count stops at 5
        /// when that covers everything or page 5 is empty; otherwise page 6 opens with the chained
        /// coverage locked and an empty sixth value panel copied from page 5.
        /// </summary>
        private void leave25()
        {
            bool[] dayused = new bool[16];
            bool[] dayused2 = new bool[16];
            bool[] dayused3 = new bool[16];
            bool[] dayused4 = new bool[16];
            bool[] dayused5 = new bool[16];
            bool[] setpages = new bool[15];
            bool[] setpages2 = new bool[15];
            bool[] setpages3 = new bool[15];
            bool[] setpages4 = new bool[15];
            bool[] setpages5 = new bool[15];
            bool[] wasset = new bool[15];
            userControl21.checkstatus();
            dayused = userControl21.getdata();
            userControl22.checkstatus();
            dayused2 = userControl22.getdata();
            userControl23.checkstatus();
            dayused3 = userControl23.getdata();
            userControl24.checkstatus();
            dayused4 = userControl24.getdata();
            userControl25.checkstatus();
            dayused5 = userControl25.getdata();

            for (int a = 0; a < 15; a++) setpages[a] = false;

            setpages2 = checkprevious(dayused, setpages);
            setpages3 = checkprevious(dayused2, setpages2);
            setpages4 = checkprevious(dayused3, setpages3);
            setpages5 = checkprevious(dayused4, setpages4);
            // Coverage after page 5, built the same way test5 builds it.
            wasset = checkprevious(dayused5, setpages5);

            int sumerror1 = 0;
            for (int a = 0; a < 15; a++)
            {
                if (wasset[a] == false) sumerror1 += 1;
            }

            if (sumerror1 > 0)
            {
                if (tempData.ndays <= 5) tempData.ndays = 6;
            }

            else if (sumerror1 == 0 && tempData.ndays >= 0) tempData.ndays = 5;

            int sumerror2 = 0;
            for (int a = 0; a < 15; a++)
            {
                if (dayused5[a] == true) sumerror2 += 1;
            }

            // An empty page 5 ends the count at 5.
            if (sumerror2 == 0) tempData.ndays = 5;

            if (tempData.ndays >= 6)
            {
                temptotal = 6;
                bool[] dayused6 = new bool[16];
                bool[] setpages6 = new bool[15];
                userControl26.checkstatus();
                dayused6 = userControl26.getdata();
                // Page 6's locked set is everything pages 1 to 5 cover.
                setpages6 = checkprevious(dayused5, setpages5);
                userControl26.Disable();
                userControl26.SetData(dayused6, setpages6);
                userControl26.Enabled = true;

                int[] hours = new int[24];
                int currenthour = 0;
                double[] tempvalues5 = new double[24];
                hours = userControl36.gettimes();
                tempvalues5 = userControl36.getvalues();

                for (int a = 0; a < 24; a++)
                {
                    if (hours[a] != 0) currenthour = a + 1;
                }

                if (currenthour == 0)
                {
                    // Saves page 5 from its panel before it is copied into page 6.
                    copy5();
                    tempData.dayinfo[5] = new EnergyPlusLibrary.EPscheduledays();
                    tempData.dayinfo[5].interpolate = tempData.dayinfo[4].interpolate;
                    tempData.dayinfo[5].nlimits = tempData.dayinfo[4].nlimits;
                    int[] hours2 = new int[24];
                    double[] values2 = new double[24];

                    for (int a = 0; a < tempData.dayinfo[5].nlimits; a++)
                    {
                        tempData.dayinfo[5].times[a] = new EnergyPlusLibrary.EPtimelimits();
                        tempData.dayinfo[5].times[a].hour = tempData.dayinfo[4].times[a].hour;
                        tempData.dayinfo[5].times[a].minute = tempData.dayinfo[4].times[a].minute;
                        tempData.dayinfo[5].times[a].value = tempData.dayinfo[4].times[a].value;
                        hours2[a] = tempData.dayinfo[5].times[a].hour;
                        values2[a] = tempData.dayinfo[5].times[a].value;
                    }

                    userControl36.SetData(tempData.dayinfo[5].nlimits, hours2, values2, limit, Things, numberofthings);
                    userControl36.Enabled = true;
                }
            }
            else
            {
                // Pages 1 to 5 suffice, so the panels of pages 6 to 12 are disabled.
                userControl36.Disable();
                userControl26.Disable();
                userControl37.Disable();
                userControl27.Disable();
                userControl38.Disable();
                userControl28.Disable();
                userControl39.Disable();
                userControl29.Disable();
                userControl310.Disable();
                userControl210.Disable();
                userControl311.Disable();
                userControl211.Disable();
                userControl312.Disable();
                userControl212.Disable();
            }
        }

        /// <summary>
        /// Rechecks the page count when focus or the pointer leaves the sixth day-type panel.
        /// </summary>
        private void userControl26_Leave(object sender, EventArgs e)
        {
            leave26();
        }

        /// <summary>
        /// Same steps as leave25 with coverage chained through pages 1 to 6, opening page 7 only
        /// while a slot stays uncovered and page 6 has at least one box checked.
        /// </summary>
        private void leave26()
        {
            bool[] dayused = new bool[16];
            bool[] dayused2 = new bool[16];
            bool[] dayused3 = new bool[16];
            bool[] dayused4 = new bool[16];
            bool[] dayused5 = new bool[16];
            bool[] dayused6 = new bool[16];
            bool[] setpages = new bool[15];
            bool[] setpages2 = new bool[15];
            bool[] setpages3 = new bool[15];
            bool[] setpages4 = new bool[15];
            bool[] setpages5 = new bool[15];
            bool[] setpages6 = new bool[15];
            bool[] wasset = new bool[15];
            userControl21.checkstatus();
            dayused = userControl21.getdata();
            userControl22.checkstatus();
            dayused2 = userControl22.getdata();
            userControl23.checkstatus();
            dayused3 = userControl23.getdata();
            userControl24.checkstatus();
            dayused4 = userControl24.getdata();
            userControl25.checkstatus();
            dayused5 = userControl25.getdata();
            userControl26.checkstatus();
            dayused6 = userControl26.getdata();

            for (int a = 0; a < 15; a++) setpages[a] = false;

            setpages2 = checkprevious(dayused, setpages);
            setpages3 = checkprevious(dayused2, setpages2);
            setpages4 = checkprevious(dayused3, setpages3);
            setpages5 = checkprevious(dayused4, setpages4);
            setpages6 = checkprevious(dayused5, setpages5);
            // Coverage after page 6, matching what test6 computes.
            wasset = checkprevious(dayused6, setpages6);

            int sumerror1 = 0;
            for (int a = 0; a < 15; a++)
            {
                if (wasset[a] == false) sumerror1 += 1;
            }

            if (sumerror1 > 0)
            {
                if (tempData.ndays <= 6) tempData.ndays = 7;
            }
            else if (sumerror1 == 0 && tempData.ndays >= 0) tempData.ndays = 6;

            int sumerror2 = 0;
            for (int a = 0; a < 15; a++)
            {
                if (dayused6[a] == true) sumerror2 += 1;
            }

            // An empty page 6 ends the count at 6.
            if (sumerror2 == 0) tempData.ndays = 6;

            if (tempData.ndays >= 7)
            {
                temptotal = 7;
                bool[] dayused7 = new bool[16];
                bool[] setpages7 = new bool[15];
                userControl27.checkstatus();
                dayused7 = userControl27.getdata();
                // Page 7's locked set is everything pages 1 to 6 cover.
                setpages7 = checkprevious(dayused6, setpages6);
                userControl27.Disable();
                userControl27.SetData(dayused7, setpages7);
                userControl27.Enabled = true;

                int[] hours = new int[24];
                int currenthour = 0;
                double[] tempvalues6 = new double[24];
                hours = userControl37.gettimes();
                tempvalues6 = userControl37.getvalues();

                for (int a = 0; a < 24; a++)
                {
                    if (hours[a] != 0) currenthour = a + 1;
                }

                if (currenthour == 0)
                {
                    // Saves page 6 from its panel before it is copied into page 7.
                    copy6();
                    tempData.dayinfo[6] = new EnergyPlusLibrary.EPscheduledays();
                    tempData.dayinfo[6].interpolate = tempData.dayinfo[5].interpolate;
                    tempData.dayinfo[6].nlimits = tempData.dayinfo[5].nlimits;
                    int[] hours2 = new int[24];
                    double[] values2 = new double[24];

                    for (int a = 0; a < tempData.dayinfo[6].nlimits; a++)
                    {
                        tempData.dayinfo[6].times[a] = new EnergyPlusLibrary.EPtimelimits();
                        tempData.dayinfo[6].times[a].hour = tempData.dayinfo[5].times[a].hour;
                        tempData.dayinfo[6].times[a].minute = tempData.dayinfo[5].times[a].minute;
                        tempData.dayinfo[6].times[a].value = tempData.dayinfo[5].times[a].value;
                        hours2[a] = tempData.dayinfo[6].times[a].hour;
                        values2[a] = tempData.dayinfo[6].times[a].value;
                    }

                    userControl37.SetData(tempData.dayinfo[6].nlimits, hours2, values2, limit, Things, numberofthings);
                    userControl37.Enabled = true;
                }
            }
            else
            {
                // Pages 1 to 6 suffice, so the panels of pages 7 to 12 are disabled.
                userControl37.Disable();
                userControl27.Disable();
                userControl38.Disable();
                userControl28.Disable();
                userControl39.Disable();
                userControl29.Disable();
                userControl310.Disable();
                userControl210.Disable();
                userControl311.Disable();
                userControl211.Disable();
                userControl312.Disable();
                userControl212.Disable();
            }
        }

        /// <summary>
        /// Rechecks the page count when focus or the pointer leaves the seventh day-type panel.
        /// </summary>
        private void userControl27_Leave(object sender, EventArgs e)
        {
            leave27();
        }

        /// <summary>
        /// Same steps as leave26 with coverage chained through pages 1 to 7, opening page 8 only
        /// while a slot stays uncovered and page 7 has at least one box checked.
        /// </summary>
        private void leave27()
        {

            bool[] dayused = new bool[16];
            bool[] dayused2 = new bool[16];
            bool[] dayused3 = new bool[16];
            bool[] dayused4 = new bool[16];
            bool[] dayused5 = new bool[16];
            bool[] dayused6 = new bool[16];
            bool[] dayused7 = new bool[16];
            bool[] setpages = new bool[15];
            bool[] setpages2 = new bool[15];
            bool[] setpages3 = new bool[15];
            bool[] setpages4 = new bool[15];
            bool[] setpages5 = new bool[15];
            bool[] setpages6 = new bool[15];
            bool[] setpages7 = new bool[15];
            bool[] wasset = new bool[15];
            userControl21.checkstatus();
            dayused = userControl21.getdata();
            userControl22.checkstatus();
            dayused2 = userControl22.getdata();
            userControl23.checkstatus();
            dayused3 = userControl23.getdata();
            userControl24.checkstatus();
            dayused4 = userControl24.getdata();
            userControl25.checkstatus();
            dayused5 = userControl25.getdata();
            userControl26.checkstatus();
            dayused6 = userControl26.getdata();
            userControl27.checkstatus();
            dayused7 = userControl27.getdata();

            for (int a = 0; a < 15; a++) setpages[a] = false;

            setpages2 = checkprevious(dayused, setpages);
            setpages3 = checkprevious(dayused2, setpages2);
            setpages4 = checkprevious(dayused3, setpages3);
            setpages5 = checkprevious(dayused4, setpages4);
            setpages6 = checkprevious(dayused5, setpages5);
            setpages7 = checkprevious(dayused6, setpages6);
            // Coverage after page 7, matching what test7 computes.
            wasset = checkprevious(dayused7, setpages7);

            int sumerror1 = 0;
            for (int a = 0; a < 15; a++)
            {
                if (wasset[a] == false) sumerror1 += 1;
            }

            if (sumerror1 > 0)
            {
                if (tempData.ndays <= 7) tempData.ndays = 8;
            }

            else if (sumerror1 == 0 && tempData.ndays >= 0) tempData.ndays = 7;

            int sumerror2 = 0;
            for (int a = 0; a < 15; a++)
            {
                if (dayused7[a] == true) sumerror2 += 1;
            }

            // An empty page 7 ends the count at 7.
            if (sumerror2 == 0) tempData.ndays = 7;

            if (tempData.ndays >= 8)
            {
                temptotal = 8;
                bool[] dayused8 = new bool[16];
                bool[] setpages8 = new bool[15];
                userControl28.checkstatus();
                dayused8 = userControl28.getdata();
                // Page 8's locked set is everything pages 1 to 7 cover.
                setpages8 = checkprevious(dayused7, setpages7);
                userControl28.Disable();
                userControl28.SetData(dayused8, setpages8);
                userControl28.Enabled = true;

                int[] hours = new int[24];
                int currenthour = 0;
                double[] tempvalues7 = new double[24];
                hours = userControl38.gettimes();
                tempvalues7 = userControl38.getvalues();

                for (int a = 0; a < 24; a++)
                {
                    if (hours[a] != 0) currenthour = a + 1;
                }

                if (currenthour == 0)
                {
                    // Saves page 7 from its panel before it is copied into page 8.
                    copy7();
                    tempData.dayinfo[7] = new EnergyPlusLibrary.EPscheduledays();
                    tempData.dayinfo[7].interpolate = tempData.dayinfo[6].interpolate;
                    tempData.dayinfo[7].nlimits = tempData.dayinfo[6].nlimits;
                    int[] hours2 = new int[24];
                    double[] values2 = new double[24];

                    for (int a = 0; a < tempData.dayinfo[7].nlimits; a++)
                    {
                        tempData.dayinfo[7].times[a] = new EnergyPlusLibrary.EPtimelimits();
                        tempData.dayinfo[7].times[a].hour = tempData.dayinfo[6].times[a].hour;
                        tempData.dayinfo[7].times[a].minute = tempData.dayinfo[6].times[a].minute;
                        tempData.dayinfo[7].times[a].value = tempData.dayinfo[6].times[a].value;
                        hours2[a] = tempData.dayinfo[7].times[a].hour;
                        values2[a] = tempData.dayinfo[7].times[a].value;
                    }

                    userControl38.SetData(tempData.dayinfo[7].nlimits, hours2, values2, limit, Things, numberofthings);
                    userControl38.Enabled = true;
                }
            }
            else
            {
                // Pages 1 to 7 suffice, so the panels of pages 8 to 12 are disabled.
                userControl38.Disable();
                userControl28.Disable();
                userControl39.Disable();
                userControl29.Disable();
                userControl310.Disable();
                userControl210.Disable();
                userControl311.Disable();
                userControl211.Disable();
                userControl312.Disable();
                userControl212.Disable();
            }
        }

        /// <summary>
        /// Rechecks the page count when focus or the pointer leaves the eighth day-type panel.
        /// </summary>
        private void userControl28_Leave(object sender, EventArgs e)
        {
            leave28();
        }

        /// <summary>
        /// Same steps as leave27 with coverage chained through pages 1 to 8, opening page 9 only
        /// while a slot stays uncovered and page 8 has at least one box checked.
        /// </summary>
        private void leave28()
        {

            bool[] dayused = new bool[16];
            bool[] dayused2 = new bool[16];
            bool[] dayused3 = new bool[16];
            bool[] dayused4 = new bool[16];
            bool[] dayused5 = new bool[16];
            bool[] dayused6 = new bool[16];
            bool[] dayused7 = new bool[16];
            bool[] dayused8 = new bool[16];
            bool[] setpages = new bool[15];
            bool[] setpages2 = new bool[15];
            bool[] setpages3 = new bool[15];
            bool[] setpages4 = new bool[15];
            bool[] setpages5 = new bool[15];
            bool[] setpages6 = new bool[15];
            bool[] setpages7 = new bool[15];
            bool[] setpages8 = new bool[15];
            bool[] wasset = new bool[15];
            userControl21.checkstatus();
            dayused = userControl21.getdata();
            userControl22.checkstatus();
            dayused2 = userControl22.getdata();
            userControl23.checkstatus();
            dayused3 = userControl23.getdata();
            userControl24.checkstatus();
            dayused4 = userControl24.getdata();
            userControl25.checkstatus();
            dayused5 = userControl25.getdata();
            userControl26.checkstatus();
            dayused6 = userControl26.getdata();
            userControl27.checkstatus();
            dayused7 = userControl27.getdata();
            userControl28.checkstatus();
            dayused8 = userControl28.getdata();

            for (int a = 0; a < 15; a++) setpages[a] = false;

            setpages2 = checkprevious(dayused, setpages);
            setpages3 = checkprevious(dayused2, setpages2);
            setpages4 = checkprevious(dayused3, setpages3);
            setpages5 = checkprevious(dayused4, setpages4);
            setpages6 = checkprevious(dayused5, setpages5);
            setpages7 = checkprevious(dayused6, setpages6);
            setpages8 = checkprevious(dayused7, setpages7);
            // Coverage after page 8, matching what test8 computes.
            wasset = checkprevious(dayused8, setpages8);

            int sumerror1 = 0;
            for (int a = 0; a < 15; a++)
            {
                if (wasset[a] == false) sumerror1 += 1;
            }

            if (sumerror1 > 0)
            {
                if (tempData.ndays <= 8) tempData.ndays = 9;
            }
            else if (sumerror1 == 0 && tempData.ndays >= 0) tempData.ndays = 8;

            int sumerror2 = 0;
            for (int a = 0; a < 15; a++)
            {
                if (dayused8[a] == true) sumerror2 += 1;
            }

            // An empty page 8 ends the count at 8.
            if (sumerror2 == 0) tempData.ndays = 8;

            if (tempData.ndays >= 9)
            {
                temptotal = 9;
                bool[] dayused9 = new bool[16];
                bool[] setpages9 = new bool[15];
                userControl29.checkstatus();
                dayused9 = userControl29.getdata();
                // Page 9's locked set is everything pages 1 to 8 cover.
                setpages9 = checkprevious(dayused8, setpages8);
                userControl29.Disable();
                userControl29.SetData(dayused9, setpages9);
                userControl29.Enabled = true;

                int[] hours = new int[24];
                int currenthour = 0;
                double[] tempvalues8 = new double[24];
                hours = userControl39.gettimes();
                tempvalues8 = userControl39.getvalues();

                for (int a = 0; a < 24; a++)
                {
                    if (hours[a] != 0) currenthour = a + 1;
                }

                if (currenthour == 0)
                {
                    // Saves page 8 from its panel before it is copied into page 9.
                    copy8();
                    tempData.dayinfo[8] = new EnergyPlusLibrary.EPscheduledays();
                    tempData.dayinfo[8].interpolate = tempData.dayinfo[7].interpolate;
                    tempData.dayinfo[8].nlimits = tempData.dayinfo[7].nlimits;
                    int[] hours2 = new int[24];
                    double[] values2 = new double[24];

                    for (int a = 0; a < tempData.dayinfo[8].nlimits; a++)
                    {
                        tempData.dayinfo[8].times[a] = new EnergyPlusLibrary.EPtimelimits();
                        tempData.dayinfo[8].times[a].hour = tempData.dayinfo[7].times[a].hour;
                        tempData.dayinfo[8].times[a].minute = tempData.dayinfo[7].times[a].minute;
                        tempData.dayinfo[8].times[a].value = tempData.dayinfo[7].times[a].value;
                        hours2[a] = tempData.dayinfo[8].times[a].hour;
                        values2[a] = tempData.dayinfo[8].times[a].value;

                    }

                    userControl39.SetData(tempData.dayinfo[8].nlimits, hours2, values2, limit, Things, numberofthings);
                    userControl39.Enabled = true;
                }
            }
            else
            {
                // Pages 1 to 8 suffice, so the panels of pages 9 to 12 are disabled.
                userControl39.Disable();
                userControl29.Disable();
                userControl310.Disable();
                userControl210.Disable();
                userControl311.Disable();
                userControl211.Disable();
                userControl312.Disable();
                userControl212.Disable();
            }
        }

        /// <summary>
        /// Rechecks the page count when focus or the pointer leaves the ninth day-type panel.
        /// </summary>
        private void userControl29_Leave(object sender, EventArgs e)
        {
            leave29();
        }

        /// <summary>
        /// Same steps as leave28 with coverage chained through pages 1 to 9, opening page 10 only
        /// while a slot stays uncovered and page 9 has at least one box checked.
        /// </summary>
        private void leave29()
        {
            bool[] dayused = new bool[16];
            bool[] dayused2 = new bool[16];
            bool[] dayused3 = new bool[16];
            bool[] dayused4 = new bool[16];
            bool[] dayused5 = new bool[16];
            bool[] dayused6 = new bool[16];
            bool[] dayused7 = new bool[16];
            bool[] dayused8 = new bool[16];
            bool[] dayused9 = new bool[16];
            bool[] setpages = new bool[15];
            bool[] setpages2 = new bool[15];
            bool[] setpages3 = new bool[15];
            bool[] setpages4 = new bool[15];
            bool[] setpages5 = new bool[15];
            bool[] setpages6 = new bool[15];
            bool[] setpages7 = new bool[15];
            bool[] setpages8 = new bool[15];
            bool[] setpages9 = new bool[15];
            bool[] wasset = new bool[15];
            userControl21.checkstatus();
            dayused = userControl21.getdata();
            userControl22.checkstatus();
            dayused2 = userControl22.getdata();
            userControl23.checkstatus();
            dayused3 = userControl23.getdata();
            userControl24.checkstatus();
            dayused4 = userControl24.getdata();
            userControl25.checkstatus();
            dayused5 = userControl25.getdata();
            userControl26.checkstatus();
            dayused6 = userControl26.getdata();
            userControl27.checkstatus();
            dayused7 = userControl27.getdata();
            userControl28.checkstatus();
            dayused8 = userControl28.getdata();
            userControl29.checkstatus();
            dayused9 = userControl29.getdata();

            for (int a = 0; a < 15; a++) setpages[a] = false;

            setpages2 = checkprevious(dayused, setpages);
            setpages3 = checkprevious(dayused2, setpages2);
            setpages4 = checkprevious(dayused3, setpages3);
            setpages5 = checkprevious(dayused4, setpages4);
            setpages6 = checkprevious(dayused5, setpages5);
            setpages7 = checkprevious(dayused6, setpages6);
            setpages8 = checkprevious(dayused7, setpages7);
            setpages9 = checkprevious(dayused8, setpages8);
            // Coverage after page 9, matching what test9 computes.
            wasset = checkprevious(dayused9, setpages9);

            int sumerror1 = 0;
            for (int a = 0; a < 15; a++)
            {
                if (wasset[a] == false) sumerror1 += 1;
            }

            if (sumerror1 > 0)
            {
                if (tempData.ndays <= 9) tempData.ndays = 10;
            }
            else if (sumerror1 == 0 && tempData.ndays >= 0) tempData.ndays = 9;

            int sumerror2 = 0;
            for (int a = 0; a < 15; a++)
            {
                if (dayused9[a] == true) sumerror2 += 1;
            }

            // An empty page 9 ends the count at 9.
            if (sumerror2 == 0) tempData.ndays = 9;

            if (tempData.ndays >= 10)
            {
                temptotal = 10;
                bool[] dayused10 = new bool[16];
                bool[] setpages10 = new bool[15];
                userControl210.checkstatus();
                dayused10 = userControl210.getdata();
                // Page 10's locked set is everything pages 1 to 9 cover.
                setpages10 = checkprevious(dayused9, setpages9);
                userControl210.Disable();
                userControl210.SetData(dayused10, setpages10);
                userControl210.Enabled = true;

                int[] hours = new int[24];
                int currenthour = 0;
                double[] tempvalues9 = new double[24];
                hours = userControl310.gettimes();
                tempvalues9 = userControl310.getvalues();

                for (int a = 0; a < 24; a++)
                {
                    if (hours[a] != 0) currenthour = a + 1;
                }

                if (currenthour == 0)
                {
                    // Saves page 9 from its panel before it is copied into page 10.
                    copy9();
                    tempData.dayinfo[9] = new EnergyPlusLibrary.EPscheduledays();
                    tempData.dayinfo[9].interpolate = tempData.dayinfo[8].interpolate;
                    tempData.dayinfo[9].nlimits = tempData.dayinfo[8].nlimits;
                    int[] hours2 = new int[24];
                    double[] values2 = new double[24];

                    for (int a = 0; a < tempData.dayinfo[9].nlimits; a++)
                    {
                        tempData.dayinfo[9].times[a] = new EnergyPlusLibrary.EPtimelimits();
                        tempData.dayinfo[9].times[a].hour = tempData.dayinfo[8].times[a].hour;
                        tempData.dayinfo[9].times[a].minute = tempData.dayinfo[8].times[a].minute;
                        tempData.dayinfo[9].times[a].value = tempData.dayinfo[8].times[a].value;
                        hours2[a] = tempData.dayinfo[9].times[a].hour;
                        values2[a] = tempData.dayinfo[9].times[a].value;

                    }

                    userControl310.SetData(tempData.dayinfo[9].nlimits, hours2, values2, limit, Things, numberofthings);
                    userControl310.Enabled = true;
                }
            }
            else
            {
                // Pages 1 to 9 suffice, so the panels of pages 10 to 12 are disabled.
                userControl310.Disable();
                userControl210.Disable();
                userControl311.Disable();
                userControl211.Disable();
                userControl312.Disable();
                userControl212.Disable();
            }
        }

        /// <summary>
        /// Rechecks the page count when focus or the pointer leaves the tenth day-type panel.
        /// </summary>
        private void userControl210_Leave(object sender, EventArgs e)
        {
            leave210();
        }

        /// <summary>
        /// Same steps as leave29 with coverage chained through pages 1 to 10, opening page 11 only
        /// while a slot stays uncovered and page 10 has at least one box checked.
        /// </summary>
        private void leave210()
        {
            bool[] dayused = new bool[16];
            bool[] dayused2 = new bool[16];
            bool[] dayused3 = new bool[16];
            bool[] dayused4 = new bool[16];
            bool[] dayused5 = new bool[16];
            bool[] dayused6 = new bool[16];
            bool[] dayused7 = new bool[16];
            bool[] dayused8 = new bool[16];
            bool[] dayused9 = new bool[16];
            bool[] dayused10 = new bool[16];
            bool[] setpages = new bool[15];
            bool[] setpages2 = new bool[15];
            bool[] setpages3 = new bool[15];
            bool[] setpages4 = new bool[15];
            bool[] setpages5 = new bool[15];
            bool[] setpages6 = new bool[15];
            bool[] setpages7 = new bool[15];
            bool[] setpages8 = new bool[15];
            bool[] setpages9 = new bool[15];
            bool[] setpages10 = new bool[15];
            bool[] wasset = new bool[15];
            userControl21.checkstatus();
            dayused = userControl21.getdata();
            userControl22.checkstatus();
            dayused2 = userControl22.getdata();
            userControl23.checkstatus();
            dayused3 = userControl23.getdata();
            userControl24.checkstatus();
            dayused4 = userControl24.getdata();
            userControl25.checkstatus();
            dayused5 = userControl25.getdata();
            userControl26.checkstatus();
            dayused6 = userControl26.getdata();
            userControl27.checkstatus();
            dayused7 = userControl27.getdata();
            userControl28.checkstatus();
            dayused8 = userControl28.getdata();
            userControl29.checkstatus();
            dayused9 = userControl29.getdata();
            userControl210.checkstatus();
            dayused10 = userControl210.getdata();

            for (int a = 0; a < 15; a++) setpages[a] = false;

            setpages2 = checkprevious(dayused, setpages);
            setpages3 = checkprevious(dayused2, setpages2);
            setpages4 = checkprevious(dayused3, setpages3);
            setpages5 = checkprevious(dayused4, setpages4);
            setpages6 = checkprevious(dayused5, setpages5);
            setpages7 = checkprevious(dayused6, setpages6);
            setpages8 = checkprevious(dayused7, setpages7);
            setpages9 = checkprevious(dayused8, setpages8);
            setpages10 = checkprevious(dayused9, setpages9);
            // Coverage after page 10, matching what test10 computes.
            wasset = checkprevious(dayused10, setpages10);

            int sumerror1 = 0;
            for (int a = 0; a < 15; a++)
            {
                if (wasset[a] == false) sumerror1 += 1;
            }

            if (sumerror1 > 0)
            {
                if (tempData.ndays <= 10) tempData.ndays = 11;
            }
            else if (sumerror1 == 0 && tempData.ndays >= 0) tempData.ndays = 10;

            int sumerror2 = 0;
            for (int a = 0; a < 15; a++)
            {
                if (dayused10[a] == true) sumerror2 += 1;
            }

            // An empty page 10 ends the count at 10.
            if (sumerror2 == 0) tempData.ndays = 10;

            if (tempData.ndays >= 11)
            {
                temptotal = 11;
                bool[] dayused11 = new bool[16];
                bool[] setpages11 = new bool[15];
                userControl211.checkstatus();
                dayused11 = userControl211.getdata();
                // Page 11's locked set is everything pages 1 to 10 cover.
                setpages11 = checkprevious(dayused10, setpages10);
                userControl211.Disable();
                userControl211.SetData(dayused11, setpages11);
                userControl211.Enabled = true;

                int[] hours = new int[24];
                int currenthour = 0;
                double[] tempvalues10 = new double[24];
                hours = userControl311.gettimes();
                tempvalues10 = userControl311.getvalues();

                for (int a = 0; a < 24; a++)
                {
                    if (hours[a] != 0) currenthour = a + 1;
                }

                if (currenthour == 0)
                {
                    // Saves page 10 from its panel before it is copied into page 11.
                    copy10();
                    tempData.dayinfo[10] = new EnergyPlusLibrary.EPscheduledays();
                    tempData.dayinfo[10].interpolate = tempData.dayinfo[9].interpolate;
                    tempData.dayinfo[10].nlimits = tempData.dayinfo[9].nlimits;
                    int[] hours2 = new int[24];
                    double[] values2 = new double[24];

                    for (int a = 0; a < tempData.dayinfo[10].nlimits; a++)
                    {
                        tempData.dayinfo[10].times[a] = new EnergyPlusLibrary.EPtimelimits();
                        tempData.dayinfo[10].times[a].hour = tempData.dayinfo[9].times[a].hour;
                        tempData.dayinfo[10].times[a].minute = tempData.dayinfo[9].times[a].minute;
                        tempData.dayinfo[10].times[a].value = tempData.dayinfo[9].times[a].value;
                        hours2[a] = tempData.dayinfo[10].times[a].hour;
                        values2[a] = tempData.dayinfo[10].times[a].value;

                    }

                    userControl311.SetData(tempData.dayinfo[10].nlimits, hours2, values2, limit, Things, numberofthings);
                    userControl311.Enabled = true;
                }
            }
            else
            {
                // Pages 1 to 10 suffice, so the panels of pages 11 and 12 are disabled.
                userControl311.Disable();
                userControl211.Disable();
                userControl312.Disable();
                userControl212.Disable();
            }
        }

        /// <summary>
        /// Rechecks the page count when focus or the pointer leaves the eleventh day-type panel.
        /// </summary>
        private void userControl211_Leave(object sender, EventArgs e)
        {
            leave211();
        }

        /// <summary>
        /// Final step of the chain, covering pages 1 to 11. When a slot stays uncovered and page 11
        /// has a box checked, ndays becomes 12 and the twelfth page opens with the chained coverage
        /// locked; otherwise the count ends at 11 and the page 12 panels are disabled.
        /// </summary>
        private void leave211()
        {
            bool[] dayused = new bool[16];
            bool[] dayused2 = new bool[16];
            bool[] dayused3 = new bool[16];
            bool[] dayused4 = new bool[16];
            bool[] dayused5 = new bool[16];
            bool[] dayused6 = new bool[16];
            bool[] dayused7 = new bool[16];
            bool[] dayused8 = new bool[16];
            bool[] dayused9 = new bool[16];
            bool[] dayused10 = new bool[16];
            bool[] dayused11 = new bool[16];
            bool[] setpages = new bool[15];
            bool[] setpages2 = new bool[15];
            bool[] setpages3 = new bool[15];
            bool[] setpages4 = new bool[15];
            bool[] setpages5 = new bool[15];
            bool[] setpages6 = new bool[15];
            bool[] setpages7 = new bool[15];
            bool[] setpages8 = new bool[15];
            bool[] setpages9 = new bool[15];
            bool[] setpages10 = new bool[15];
            bool[] setpages11 = new bool[15];
            bool[] wasset = new bool[15];
            userControl21.checkstatus();
            dayused = userControl21.getdata();
            userControl22.checkstatus();
            dayused2 = userControl22.getdata();
            userControl23.checkstatus();
            dayused3 = userControl23.getdata();
            userControl24.checkstatus();
            dayused4 = userControl24.getdata();
            userControl25.checkstatus();
            dayused5 = userControl25.getdata();
            userControl26.checkstatus();
            dayused6 = userControl26.getdata();
            userControl27.checkstatus();
            dayused7 = userControl27.getdata();
            userControl28.checkstatus();
            dayused8 = userControl28.getdata();
            userControl29.checkstatus();
            dayused9 = userControl29.getdata();
            userControl210.checkstatus();
            dayused10 = userControl210.getdata();
            userControl211.checkstatus();
            dayused11 = userControl211.getdata();

            for (int a = 0; a < 15; a++) setpages[a] = false;

            setpages2 = checkprevious(dayused, setpages);
            setpages3 = checkprevious(dayused2, setpages2);
            setpages4 = checkprevious(dayused3, setpages3);
            setpages5 = checkprevious(dayused4, setpages4);
            setpages6 = checkprevious(dayused5, setpages5);
            setpages7 = checkprevious(dayused6, setpages6);
            setpages8 = checkprevious(dayused7, setpages7);
            setpages9 = checkprevious(dayused8, setpages8);
            setpages10 = checkprevious(dayused9, setpages9);
            setpages11 = checkprevious(dayused10, setpages10);
            // Coverage after page 11, matching what test11 computes.
            wasset = checkprevious(dayused11, setpages11);

            int sumerror1 = 0;
            for (int a = 0; a < 15; a++)
            {
                if (wasset[a] == false) sumerror1 += 1;
            }

            if (sumerror1 > 0)
            {
                // The count can rise no further than 12 here.
                if (tempData.ndays <= 11) tempData.ndays = 12;
            }
            else if (sumerror1 == 0 && tempData.ndays >= 0) tempData.ndays = 11;

            int sumerror2 = 0;
            for (int a = 0; a < 15; a++)
            {
                if (dayused11[a] == true) sumerror2 += 1;
            }

            // An empty page 11 ends the count at 11.
            if (sumerror2 == 0) tempData.ndays = 11;

            // Only an exact 12 opens the last page, where the earlier leave methods test with >=.
            if (tempData.ndays == 12)
            {
                temptotal = 12;
                bool[] dayused12 = new bool[16];
                bool[] setpages12 = new bool[15];
                userControl212.checkstatus();
                dayused12 = userControl212.getdata();
                // Page 12's locked set is everything pages 1 to 11 cover.
                setpages12 = checkprevious(dayused11, setpages11);
                userControl212.Disable();
                userControl212.SetData(dayused12, setpages12);
                userControl212.Enabled = true;

                int[] hours = new int[24];
                int currenthour = 0;
                double[] tempvalues11 = new double[24];
                hours = userControl312.gettimes();
                tempvalues11 = userControl312.getvalues();

                for (int a = 0; a < 24; a++)
                {
                    if (hours[a] != 0) currenthour = a + 1;
                }

                if (currenthour == 0)
                {
                    // Saves page 11 from its panel before it is copied into page 12.
                    copy11();
                    tempData.dayinfo[11] = new EnergyPlusLibrary.EPscheduledays();
                    tempData.dayinfo[11].interpolate = tempData.dayinfo[10].interpolate;
                    tempData.dayinfo[11].nlimits = tempData.dayinfo[10].nlimits;
                    int[] hours2 = new int[24];
                    double[] values2 = new double[24];

                    for (int a = 0; a < tempData.dayinfo[11].nlimits; a++)
                    {
                        tempData.dayinfo[11].times[a] = new EnergyPlusLibrary.EPtimelimits();
                        tempData.dayinfo[11].times[a].hour = tempData.dayinfo[10].times[a].hour;
                        tempData.dayinfo[11].times[a].minute = tempData.dayinfo[10].times[a].minute;
                        tempData.dayinfo[11].times[a].value = tempData.dayinfo[10].times[a].value;
                        hours2[a] = tempData.dayinfo[11].times[a].hour;
                        values2[a] = tempData.dayinfo[11].times[a].value;

                    }

                    userControl312.SetData(tempData.dayinfo[11].nlimits, hours2, values2, limit, Things, numberofthings);
                    userControl312.Enabled = true;
                }
            }
            else
            {
                // Pages 1 to 11 suffice, so only the two page 12 panels are disabled.
                userControl312.Disable();
                userControl212.Disable();
            }
        }

        /// <summary>
        /// Empty body: leaving the twelfth day-type panel triggers no recount.
        /// </summary>
        private void userControl212_Leave(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Wired to the first tab's Leave event. It reruns leave21 through leave211 in page order,
        /// so each step sees panels already enabled or reseeded by the earlier ones, then retitles
        /// the tabs from temptotal. Each step overwrites tempData.ndays, so the value left
        /// afterwards is the one leave211 sets.
        /// </summary>
        private void tabPage1_Leave_1(object sender, EventArgs e)
        {
            leave21();
            leave22();
            leave23();
            leave24();
            leave25();
            leave26();
            leave27();
            leave28();
            leave29();
            leave210();
            leave211();

            // Retitles the tabs only after the whole chain, when temptotal holds the highest page
            // the steps opened.
            setpages();
        }

        /// <summary>
        /// Same recount and retitle as tabPage1_Leave_1, run when the second tab loses focus.
        /// </summary>
        private void tabPage2_Leave(object sender, EventArgs e)
        {
            leave21();
            leave22();
            leave23();
            leave24();
            leave25();
            leave26();
            leave27();
            leave28();
            leave29();
            leave210();
            leave211();

            setpages();
        }

        /// <summary>
        /// Same recount and retitle, run when the third tab loses focus.
        /// </summary>
        private void tabPage3_Leave(object sender, EventArgs e)
        {
            leave21();
            leave22();
            leave23();
            leave24();
            leave25();
            leave26();
            leave27();
            leave28();
            leave29();
            leave210();
            leave211();

            setpages();

        }

        /// <summary>
        /// Same recount and retitle, run when the fourth tab loses focus.
        /// </summary>
        private void tabPage4_Leave(object sender, EventArgs e)
        {
            leave21();
            leave22();
            leave23();
            leave24();
            leave25();
            leave26();
            leave27();
            leave28();
            leave29();
            leave210();
            leave211();

            setpages();
        }

        /// <summary>
        /// Same recount and retitle, run when the fifth tab loses focus.
        /// </summary>
        private void tabPage5_Leave(object sender, EventArgs e)
        {
            leave21();
            leave22();
            leave23();
            leave24();
            leave25();
            leave26();
            leave27();
            leave28();
            leave29();
            leave210();
            leave211();

            setpages();
        }

        /// <summary>
        /// Same recount and retitle, run when the sixth tab loses focus.
        /// </summary>
        private void tabPage6_Leave(object sender, EventArgs e)
        {
            leave21();
            leave22();
            leave23();
            leave24();
            leave25();
            leave26();
            leave27();
            leave28();
            leave29();
            leave210();
            leave211();

            setpages();

        }

        /// <summary>
        /// Same recount and retitle, run when the seventh tab loses focus.
        /// </summary>
        private void tabPage7_Leave(object sender, EventArgs e)
        {
            leave21();
            leave22();
            leave23();
            leave24();
            leave25();
            leave26();
            leave27();
            leave28();
            leave29();
            leave210();
            leave211();

            setpages();

        }

        /// <summary>
        /// Same recount and retitle, run when the eighth tab loses focus.
        /// </summary>
        private void tabPage8_Leave(object sender, EventArgs e)
        {
            leave21();
            leave22();
            leave23();
            leave24();
            leave25();
            leave26();
            leave27();
            leave28();
            leave29();
            leave210();
            leave211();

            setpages();

        }

        /// <summary>
        /// Same recount and retitle, run when the ninth tab loses focus.
        /// </summary>
        private void tabPage9_Leave(object sender, EventArgs e)
        {
            leave21();
            leave22();
            leave23();
            leave24();
            leave25();
            leave26();
            leave27();
            leave28();
            leave29();
            leave210();
            leave211();

            setpages();

        }

        /// <summary>
        /// Same recount and retitle, run when the tenth tab loses focus.
        /// </summary>
        private void tabPage10_Leave(object sender, EventArgs e)
        {
            leave21();
            leave22();
            leave23();
            leave24();
            leave25();
            leave26();
            leave27();
            leave28();
            leave29();
            leave210();
            leave211();

            setpages();

        }

        /// <summary>
        /// Same recount and retitle, run when the eleventh tab loses focus; the chain still stops
        /// at leave211, which decides whether page 12 opens.
        /// </summary>
        private void tabPage11_Leave(object sender, EventArgs e)
        {
            leave21();
            leave22();
            leave23();
            leave24();
            leave25();
            leave26();
            leave27();
            leave28();
            leave29();
            leave210();
            leave211();

            setpages();
        }
    }
}
