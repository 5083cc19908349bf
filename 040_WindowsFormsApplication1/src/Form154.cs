/*
 * Edits one through-date block of an EnergyPlus schedule as up to twelve pages, each pairing a
 * day-type selector (UserControl2) with a time-and-value grid (UserControl4). SetData deep-copies
 * the caller's block into theData, scales it for display and clones it into tempData, which the
 * Leave handlers then update: copy1 stores grid rows, and leave21 and leavewhich recompute the day
 * types later pages may take, resize the group count and open or disable pages. OK closes only
 * once the pages cover all fifteen day types, then writes day-type strings and hands tempData
 * over. Callers run setsetup, SetData, show the form, check OKtoggle and call getdata.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using ALVEREX;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Page index p (0 to 11) always maps to userControl2(p+1) for day types and userControl4(p+1)
    /// for times, both on tabPage(p+1); every handler below relies on that pairing.
    /// </summary>
    public class Form154 : Form
    {
        /// <summary>
        /// Chooses the value list built by setupthings: 1 control types, 2 seasons, 3 price
        /// signals, 4 months, 5 off/on. Any other value leaves Things unfilled and numberofthings
        /// at its default of 0. It must be set through setsetup before the SetData overload without
        /// bias runs, and getdata reads it again to undo the shift for setups 2 to 4.
        /// </summary>
        private int setup;
        /// <summary>
        /// Text shown in textBox1, the box beside the label "Schedule Values are entered as:".
        /// </summary>
        private string caption;
        /// <summary>
        /// Number of leading Things entries in use; it is handed to every grid together with
        /// Things. Things has 15 slots, of which at most 12 are filled (the month list).
        /// </summary>
        private int numberofthings;
        private string[] Things = new string[15];
        private bool si;
        /// <summary>
        /// Added to each value after scaling by the bias overload of SetData and subtracted again
        /// in getdata. The other overload leaves it unchanged, so on a fresh form it stays 0 and
        /// getdata only divides.
        /// </summary>
        private double bias;
        /// <summary>
        /// Display multiplier: loaded values are multiplied by it and getdata divides by it again.
        /// Example: a stored 20 with conversion 1.8 and bias 32 is shown as 68, and getdata turns
        /// 68 back into (68 - 32) / 1.8 = 20.
        /// </summary>
        private double conversion;
        /// <summary>
        /// Copied into textBox2 and textBox14 by DataToInterface.
        /// </summary>
        private string schedulename;
        private string scheduledate;

        /// <summary>
        /// Block loaded by SetData and returned by getdata; on OK it is replaced by tempData
        /// through copytempdata, which is the only place edits reach it.
        /// </summary>
        private EnergyPlusLibrary.EPthroughdate theData = new EnergyPlusLibrary.EPthroughdate();
        /// <summary>
        /// Copy the user edits: copy1 writes grid rows here, and leave21 and leavewhich change its
        /// ndays and seed new groups.
        /// </summary>
        private EnergyPlusLibrary.EPthroughdate tempData = new EnergyPlusLibrary.EPthroughdate();
        /// <summary>
        /// Schedule type limits passed unchanged to every grid with its rows.
        /// </summary>
        private EnergyPlusLibrary.EPscheduletypelimits limit = new EnergyPlusLibrary.EPscheduletypelimits();
        private int templimits;
        /// <summary>
        /// Result flag for the caller: set true only by the OK button after the completeness check
        /// passes; both SetData overloads, DataToInterface and Cancel set it false.
        /// </summary>
        public bool OKtoggle;
        /// <summary>
        /// Page count shown on the tab labels by setpages and used by copydaystodata as the number
        /// of groups to keep. It starts at the loaded group count and is raised by leave21 and
        /// leavewhich when they open a page.
        /// </summary>
        private int temptotal;
        private System.ComponentModel.IContainer components;
        private TextBox textBox1;
        private Label label1;
        private Panel panel3;
        private Label label11;
        private TextBox textBox14;
        private Label label4;
        private TextBox textBox2;
        private Button button10;
        private Button button11;
        private TabControl tabControl1;
        private TabPage tabPage1;
        private UserControl4 userControl41;
        private UserControl2 userControl21;
        private TabPage tabPage2;
        private UserControl4 userControl42;
        private UserControl2 userControl22;
        private TabPage tabPage3;
        private UserControl4 userControl43;
        private UserControl2 userControl23;
        private TabPage tabPage4;
        private UserControl4 userControl44;
        private UserControl2 userControl24;
        private TabPage tabPage5;
        private UserControl4 userControl45;
        private UserControl2 userControl25;
        private TabPage tabPage6;
        private UserControl4 userControl46;
        private UserControl2 userControl26;
        private TabPage tabPage7;
        private UserControl2 userControl27;
        private UserControl4 userControl47;
        private TabPage tabPage8;
        private UserControl2 userControl28;
        private UserControl4 userControl48;
        private TabPage tabPage9;
        private UserControl2 userControl29;
        private UserControl4 userControl49;
        private TabPage tabPage10;
        private UserControl2 userControl210;
        private UserControl4 userControl410;
        private TabPage tabPage11;
        private UserControl4 userControl411;
        private TabPage tabPage12;
        private UserControl4 userControl412;
        private UserControl2 userControl211;
        private UserControl2 userControl212;

        /// <summary>
        /// InitializeComponent must run first because it creates textBox2, which then receives the
        /// initial focus and is scrolled into view.
        /// </summary>
        public Form154()
        {
            InitializeComponent();
            textBox2.Select();
            this.ScrollControlIntoView(textBox2);
            this.ActiveControl = textBox2;
        }

        /// <summary>
        /// Must be called before the SetData overload without bias, because that overload calls
        /// setupthings, which reads setup; setting it later changes getdata's offset but neither
        /// the value list nor the loaded values.
        /// </summary>
        public void setsetup(int insetup)
        {
            setup = insetup;
        }

        /// <summary>
        /// Loads a block for display scaled by conversion only, then lets setupthings fill the
        /// value list and, for setups 2 to 4, shift every value down by one. Example with
        /// conversion 1 and setup 2: a stored 3 is shown as 2, and getdata adds the one back.
        /// </summary>
        public void SetData(EnergyPlusLibrary.EPthroughdate indata,
            string inname, string indate, EnergyPlusLibrary.EPscheduletypelimits inlimit,
            bool insi, double inconversion, string incaption)
        {
            caption = incaption;
            OKtoggle = false;
            // equatedates fills theData with new day and time objects carrying indata's fields;
            // the loops below then scale those objects.
            equatedates(indata, theData);
            si = insi;
            conversion = inconversion;
            // Only the first nlimits rows of each of the first ndays groups are scaled; rows past
            // nlimits are left as they are.
            for (int i = 0; i < theData.ndays; i++)
            {
                for (int j = 0; j < theData.dayinfo[i].nlimits; j++)
                {
                    theData.dayinfo[i].times[j].value = theData.dayinfo[i].times[j].value * conversion;
                }
            }
            templimits = indata.ndays;
            schedulename = inname;
            scheduledate = indate;
            limit = inlimit;
            // Runs after scaling and before the copy into tempData and DataToInterface, so both
            // the edited copy and the grids get the value list and the shifted values.
            setupthings();
            equatedates(theData, tempData);
            DataToInterface();
            // The tabs start with one labelled page per loaded group.
            temptotal = indata.ndays;
            setpages();
        }

        /// <summary>
        /// Labels the first temptotal tabs and blanks the rest; the tabs themselves stay in the
        /// control. Example: temptotal 3 gives "Page 1 of 3" to "Page 3 of 3" on tabs 1 to 3 and
        /// empty text on tabs 4 to 12. A temptotal above 12 still labels only the 12 tabs, each
        /// "of" that count.
        /// </summary>
        private void setpages()
        {
            int pageCount = temptotal;
            string[] pages = new string[12];
            for (int i = 0; i < 12; i++)
            {
                if (i + 1 <= pageCount)
                {
                    pages[i] = "Page " + (i + 1) + " of " + pageCount;
                }
                else
                {
                    pages[i] = "";
                }
            }
            tabPage1.Text = pages[0];
            tabPage2.Text = pages[1];
            tabPage3.Text = pages[2];
            tabPage4.Text = pages[3];
            tabPage5.Text = pages[4];
            tabPage6.Text = pages[5];
            tabPage7.Text = pages[6];
            tabPage8.Text = pages[7];
            tabPage9.Text = pages[8];
            tabPage10.Text = pages[9];
            tabPage11.Text = pages[10];
            tabPage12.Text = pages[11];
        }

        /// <summary>
        /// Fills Things and numberofthings for the chosen setup. Setups 2, 3 and 4 also subtract
        /// one from every loaded value, and getdata adds it back for the same setups; setups 1 and
        /// 5 leave the values unshifted. Things is never cleared, so entries past numberofthings
        /// keep whatever an earlier call wrote.
        /// </summary>
        private void setupthings()
        {
            if (setup == 1)     //for control type only
            {
                numberofthings = 5;
                Things[0] = "Uncontrolled";
                Things[1] = "Single Heating Setpoint";
                Things[2] = "Single Cooling Setpoint";
                Things[3] = "Single Heating/Cooling Setpoint";
                Things[4] = "Dual Setpoint with deadband";
            }

            if (setup == 2)     //for seasons only
            {
                numberofthings = 4;
                Things[0] = "Winter";
                Things[1] = "Spring";
                Things[2] = "Summer";
                Things[3] = "Autumn";
                for (int i = 0; i < theData.ndays; i++)
                {
                    for (int j = 0; j < theData.dayinfo[i].nlimits; j++)
                    {
                        theData.dayinfo[i].times[j].value--;
                    }
                }
            }

            if (setup == 3)     //for price signal only
            {
                numberofthings = 4;
                Things[0] = "On Peak";
                Things[1] = "Shoulder";
                Things[2] = "Off Peak";
                Things[3] = "Mid Peak";
                for (int i = 0; i < theData.ndays; i++)
                {
                    for (int j = 0; j < theData.dayinfo[i].nlimits; j++)
                    {
                        theData.dayinfo[i].times[j].value--;
                    }
                }
            }

            if (setup == 4)     //for month of year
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
                for (int i = 0; i < theData.ndays; i++)
                {
                    for (int j = 0; j < theData.dayinfo[i].nlimits; j++)
                    {
                        theData.dayinfo[i].times[j].value--;
                    }
                }
            }

            if (setup == 5)     //for on and off
            {
                numberofthings = 2;
                Things[0] = "Off";
                Things[1] = "On";
            }
        }

        /// <summary>
        /// Loads a block with an offset: each value becomes value * conversion + inbias, and inbias
        /// is kept in bias for getdata. This overload does not call setupthings, so Things and
        /// numberofthings stay as they were before the call.
        /// </summary>
        public void SetData(EnergyPlusLibrary.EPthroughdate indata,
            string inname, string indate, EnergyPlusLibrary.EPscheduletypelimits inlimit,
            bool insi, double inconversion, double inbias, string incaption)
        {
            caption = incaption;
            OKtoggle = false;
            equatedates(indata, theData);
            si = insi;
            conversion = inconversion;
            bias = inbias;
            for (int i = 0; i < theData.ndays; i++)
            {
                for (int j = 0; j < theData.dayinfo[i].nlimits; j++)
                {
                    // Example: a stored 20 with conversion 1.8 and inbias 32 is shown as 20 * 1.8
                    // + 32 = 68.
                    theData.dayinfo[i].times[j].value = (theData.dayinfo[i].times[j].value * conversion) +
                        inbias;
                }
            }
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
        /// Undoes the display scaling on theData in place and returns it: value / conversion when
        /// bias is 0, otherwise (value - bias) / conversion, then plus one for setups 2, 3 and 4.
        /// Each call converts again, so a second call divides a second time. It returns theData
        /// whether or not OK was pressed; callers tell the cases apart with OKtoggle.
        /// </summary>
        public EnergyPlusLibrary.EPthroughdate getdata()
        {
            for (int i = 0; i < theData.ndays; i++)
            {
                for (int j = 0; j < theData.dayinfo[i].nlimits; j++)
                {
                    if (bias == 0)
                    {
                        theData.dayinfo[i].times[j].value = theData.dayinfo[i].times[j].value / conversion;
                    }
                    else
                    {
                        theData.dayinfo[i].times[j].value = (theData.dayinfo[i].times[j].value - bias) / conversion;
                    }
                    if (setup == 2 || setup == 3 || setup == 4)
                    {
                        theData.dayinfo[i].times[j].value++;
                    }
                }
            }
            return theData;
        }

        /// <summary>
        /// Deep-copies one block into another: day, month and ndays, then for each of the first
        /// ndays groups a new day object with its day-type string, interpolate flag and row count,
        /// and a new time object per row. Slots at or above ndays in sch2 keep what they held. The
        /// times array is indexed right after the day object is built, so that object must already
        /// hold room for nlimits rows.
        /// </summary>
        private void equatedates(EnergyPlusLibrary.EPthroughdate sch1,
            EnergyPlusLibrary.EPthroughdate sch2)
        {
            sch2.day = sch1.day;
            sch2.month = sch1.month;
            sch2.ndays = sch1.ndays;
            for (int i = 0; i < sch2.ndays; i++)
            {
                sch2.dayinfo[i] = new EnergyPlusLibrary.EPscheduledays();
                sch2.dayinfo[i].daytypes = sch1.dayinfo[i].daytypes;
                sch2.dayinfo[i].interpolate = sch1.dayinfo[i].interpolate;
                sch2.dayinfo[i].nlimits = sch1.dayinfo[i].nlimits;
                for (int j = 0; j < sch2.dayinfo[i].nlimits; j++)
                {
                    sch2.dayinfo[i].times[j] = new EnergyPlusLibrary.EPtimelimits();
                    sch2.dayinfo[i].times[j].hour = sch1.dayinfo[i].times[j].hour;
                    sch2.dayinfo[i].times[j].minute = sch1.dayinfo[i].times[j].minute;
                    sch2.dayinfo[i].times[j].value = sch1.dayinfo[i].times[j].value;
                }
            }
        }

        /// <summary>
        /// Pushes theData into the controls: names and caption into the text boxes, each group's
        /// rows into its grid, and each group's day-type string into its selector together with the
        /// day types earlier groups already took. Pages beyond ndays get both controls disabled.
        /// Page 1's grid is filled unconditionally, so theData must hold at least one group.
        /// </summary>
        private void DataToInterface()
        {
            OKtoggle = false;
            textBox2.Text = schedulename;
            textBox14.Text = scheduledate;
            textBox1.Text = caption;

            int[] count = new int[24];
            double[] values = new double[24];
            bool[] daystatus = new bool[16];
            bool[] cantcheckday = new bool[15];

            int[] count2 = new int[24];
            double[] values2 = new double[24];
            bool[] daystatus2 = new bool[16];
            bool[] cantcheckday2 = new bool[15];

            int[] count3 = new int[24];
            double[] values3 = new double[24];
            bool[] daystatus3 = new bool[16];
            bool[] cantcheckday3 = new bool[15];

            int[] count4 = new int[24];
            double[] values4 = new double[24];
            bool[] daystatus4 = new bool[16];
            bool[] cantcheckday4 = new bool[15];

            int[] count5 = new int[24];
            double[] values5 = new double[24];
            bool[] daystatus5 = new bool[16];
            bool[] cantcheckday5 = new bool[15];

            int[] count6 = new int[24];
            double[] values6 = new double[24];
            bool[] daystatus6 = new bool[16];
            bool[] cantcheckday6 = new bool[15];

            int[] count7 = new int[24];
            double[] values7 = new double[24];
            bool[] daystatus7 = new bool[16];
            bool[] cantcheckday7 = new bool[15];

            int[] count8 = new int[24];
            double[] values8 = new double[24];
            bool[] daystatus8 = new bool[16];
            bool[] cantcheckday8 = new bool[15];

            int[] count9 = new int[24];
            double[] values9 = new double[24];
            bool[] daystatus9 = new bool[16];
            bool[] cantcheckday9 = new bool[15];

            int[] count10 = new int[24];
            double[] values10 = new double[24];
            bool[] daystatus10 = new bool[16];
            bool[] cantcheckday10 = new bool[15];

            int[] count11 = new int[24];
            double[] values11 = new double[24];
            bool[] daystatus11 = new bool[16];
            bool[] cantcheckday11 = new bool[15];

            int[] count12 = new int[24];
            double[] values12 = new double[24];
            bool[] daystatus12 = new bool[16];
            bool[] cantcheckday12 = new bool[15];

            userControl41.SetData(theData.dayinfo[0].nlimits, theData.dayinfo[0].times, limit, Things, numberofthings);
            if (theData.ndays >= 2)
            {
                userControl42.SetData(theData.dayinfo[1].nlimits, theData.dayinfo[1].times, limit, Things, numberofthings);
            }
            else
            {
                userControl22.Enabled = false;
                userControl42.Enabled = false;
            }

            if (theData.ndays >= 3)
            {
                userControl43.SetData(theData.dayinfo[2].nlimits, theData.dayinfo[2].times, limit, Things, numberofthings);
            }
            else
            {
                userControl23.Enabled = false;
                userControl43.Enabled = false;
            }

            if (theData.ndays >= 4)
            {
                userControl44.SetData(theData.dayinfo[3].nlimits, theData.dayinfo[3].times, limit, Things, numberofthings);
            }
            else
            {
                userControl24.Enabled = false;
                userControl44.Enabled = false;
            }

            if (theData.ndays >= 5)
            {
                userControl45.SetData(theData.dayinfo[4].nlimits, theData.dayinfo[4].times, limit, Things, numberofthings);
            }
            else
            {
                userControl25.Enabled = false;
                userControl45.Enabled = false;
            }

            if (theData.ndays >= 6)
            {
                userControl46.SetData(theData.dayinfo[5].nlimits, theData.dayinfo[5].times, limit, Things, numberofthings);
            }
            else
            {
                userControl26.Enabled = false;
                userControl46.Enabled = false;
            }

            if (theData.ndays >= 7)
            {
                userControl47.SetData(theData.dayinfo[6].nlimits, theData.dayinfo[6].times, limit, Things, numberofthings);
            }
            else
            {
                userControl27.Enabled = false;
                userControl47.Enabled = false;
            }

            if (theData.ndays >= 8)
            {
                userControl48.SetData(theData.dayinfo[7].nlimits, theData.dayinfo[7].times, limit, Things, numberofthings);
            }
            else
            {
                userControl28.Enabled = false;
                userControl48.Enabled = false;
            }

            if (theData.ndays >= 9)
            {
                userControl49.SetData(theData.dayinfo[8].nlimits, theData.dayinfo[8].times, limit, Things, numberofthings);
            }
            else
            {
                userControl29.Enabled = false;
                userControl49.Enabled = false;
            }

            if (theData.ndays >= 10)
            {
                userControl410.SetData(theData.dayinfo[9].nlimits, theData.dayinfo[9].times, limit, Things, numberofthings);
            }
            else
            {
                userControl210.Enabled = false;
                userControl410.Enabled = false;
            }

            if (theData.ndays >= 11)
            {
                userControl411.SetData(theData.dayinfo[10].nlimits, theData.dayinfo[10].times, limit, Things, numberofthings);
            }
            else
            {
                userControl211.Enabled = false;
                userControl411.Enabled = false;
            }

            if (theData.ndays == 12)
            {
                userControl412.SetData(theData.dayinfo[11].nlimits, theData.dayinfo[11].times, limit, Things, numberofthings);
            }
            else
            {
                userControl212.Enabled = false;
                userControl412.Enabled = false;
            }

            // Page 1 starts with nothing excluded; each later page receives checkprevious of the
            // previous page's checks and exclusions, so exclusions pile up down the pages.
            // Example: page 1 Weekdays and page 2 Weekends; page 2 cannot take AllDays, Weekdays
            // or Monday to Friday, and page 3 is also barred from Weekends, Saturday and Sunday.
            daystatus = daysplit(theData.dayinfo[0].daytypes);
            for (int i = 0; i < 15; i++)
            {
                cantcheckday[i] = false;
            }
            userControl21.SetData(daystatus, cantcheckday);

            // Selectors beyond ndays receive no data here; they were disabled above.
            if (theData.ndays >= 2)
            {
                daystatus2 = daysplit(theData.dayinfo[1].daytypes);
                cantcheckday2 = checkprevious(daystatus, cantcheckday);
                userControl22.SetData(daystatus2, cantcheckday2);
            }

            if (theData.ndays >= 3)
            {
                daystatus3 = daysplit(theData.dayinfo[2].daytypes);
                cantcheckday3 = checkprevious(daystatus2, cantcheckday2);
                userControl23.SetData(daystatus3, cantcheckday3);
            }
            if (theData.ndays >= 4)
            {
                daystatus4 = daysplit(theData.dayinfo[3].daytypes);
                cantcheckday4 = checkprevious(daystatus3, cantcheckday3);
                userControl24.SetData(daystatus4, cantcheckday4);
            }
            if (theData.ndays >= 5)
            {
                daystatus5 = daysplit(theData.dayinfo[4].daytypes);
                cantcheckday5 = checkprevious(daystatus4, cantcheckday4);
                userControl25.SetData(daystatus5, cantcheckday5);
            }
            if (theData.ndays >= 6)
            {
                daystatus6 = daysplit(theData.dayinfo[5].daytypes);
                cantcheckday6 = checkprevious(daystatus5, cantcheckday5);
                userControl26.SetData(daystatus6, cantcheckday6);
            }
            if (theData.ndays >= 7)
            {
                daystatus7 = daysplit(theData.dayinfo[6].daytypes);
                cantcheckday7 = checkprevious(daystatus6, cantcheckday6);
                userControl27.SetData(daystatus7, cantcheckday7);
            }
            if (theData.ndays >= 8)
            {
                daystatus8 = daysplit(theData.dayinfo[7].daytypes);
                cantcheckday8 = checkprevious(daystatus7, cantcheckday7);
                userControl28.SetData(daystatus8, cantcheckday8);
            }
            if (theData.ndays >= 9)
            {
                daystatus9 = daysplit(theData.dayinfo[8].daytypes);
                cantcheckday9 = checkprevious(daystatus8, cantcheckday8);
                userControl29.SetData(daystatus9, cantcheckday9);
            }
            if (theData.ndays >= 10)
            {
                daystatus10 = daysplit(theData.dayinfo[9].daytypes);
                cantcheckday10 = checkprevious(daystatus9, cantcheckday9);
                userControl210.SetData(daystatus10, cantcheckday10);
            }
            if (theData.ndays >= 11)
            {
                daystatus11 = daysplit(theData.dayinfo[10].daytypes);
                cantcheckday11 = checkprevious(daystatus10, cantcheckday10);
                userControl211.SetData(daystatus11, cantcheckday11);
            }
            if (theData.ndays >= 12)
            {
                daystatus12 = daysplit(theData.dayinfo[11].daytypes);
                cantcheckday12 = checkprevious(daystatus11, cantcheckday11);
                userControl212.SetData(daystatus12, cantcheckday12);
            }
        }

        /// <summary>
        /// Returns which of the 15 day types (indexes as in daysplit) the following page may no
        /// longer choose: every type the previous page checked, AllDays whenever it checked any of
        /// indexes 0 to 14, the group a checked single day belongs to, and the single days a
        /// checked group covers. Index 15, AllOtherDays, is never read.
        /// </summary>
        private bool[] checkprevious(bool[] prevchecked, bool[] prevcantcheck)
        {
            bool[] cantcheckday14 = new bool[15];
            for (int i = 0; i < 15; i++)
            {
                cantcheckday14[i] = false;
            }

            // AllDays on the previous page leaves nothing for any later page.
            if (prevchecked[0])
            {
                for (int i = 0; i < 15; i++)
                {
                    cantcheckday14[i] = true;
                }
            }

            // Weekdays bars itself, AllDays and Monday to Friday; Saturday and Sunday stay free.
            if (prevchecked[1])
            {
                cantcheckday14[0] = true;
                cantcheckday14[1] = true;
                cantcheckday14[5] = true;
                cantcheckday14[6] = true;
                cantcheckday14[7] = true;
                cantcheckday14[8] = true;
                cantcheckday14[9] = true;
            }

            // Weekends bars itself, AllDays, Saturday and Sunday.
            if (prevchecked[2])
            {
                cantcheckday14[0] = true;
                cantcheckday14[2] = true;
                cantcheckday14[3] = true;
                cantcheckday14[4] = true;
            }

            // A single weekend day also bars the Weekends group, which would overlap it. Example:
            // previous page has only Saturday checked and no earlier exclusions; the result bars
            // indexes 0, 2 and 3 and leaves Sunday (4) free.
            if (prevchecked[3])
            {
                cantcheckday14[0] = true;
                cantcheckday14[3] = true;
                cantcheckday14[2] = true;
            }

            if (prevchecked[4])
            {
                cantcheckday14[0] = true;
                cantcheckday14[2] = true;
                cantcheckday14[4] = true;
            }

            // Each weekday likewise bars the Weekdays group along with AllDays and itself.
            if (prevchecked[5])
            {
                cantcheckday14[0] = true;
                cantcheckday14[1] = true;
                cantcheckday14[5] = true;
            }

            if (prevchecked[6])
            {
                cantcheckday14[0] = true;
                cantcheckday14[1] = true;
                cantcheckday14[6] = true;
            }

            if (prevchecked[7])
            {
                cantcheckday14[0] = true;
                cantcheckday14[1] = true;
                cantcheckday14[7] = true;
            }

            if (prevchecked[8])
            {
                cantcheckday14[0] = true;
                cantcheckday14[1] = true;
                cantcheckday14[8] = true;
            }

            if (prevchecked[9])
            {
                cantcheckday14[0] = true;
                cantcheckday14[1] = true;
                cantcheckday14[9] = true;
            }

            // Holidays, the two design days and the two custom days belong to no group, so each
            // bars only itself and AllDays.
            if (prevchecked[10])
            {
                cantcheckday14[0] = true;
                cantcheckday14[10] = true;
            }

            if (prevchecked[11])
            {
                cantcheckday14[0] = true;
                cantcheckday14[11] = true;
            }

            if (prevchecked[12])
            {
                cantcheckday14[0] = true;
                cantcheckday14[12] = true;
            }

            if (prevchecked[13])
            {
                cantcheckday14[0] = true;
                cantcheckday14[13] = true;
            }

            if (prevchecked[14])
            {
                cantcheckday14[0] = true;
                cantcheckday14[14] = true;
            }

            // Merging the incoming exclusions keeps types taken on any earlier page barred, not
            // only those from the page just before.
            for (int i = 0; i < 15; i++)
            {
                if (prevcantcheck[i])
                {
                    cantcheckday14[i] = true;
                }
            }
            return cantcheckday14;
        }

        /// <summary>
        /// Parses a space-separated day-type string into 16 flags: 0 AllDays, 1 Weekdays, 2
        /// Weekends, 3 Saturday, 4 Sunday, 5 to 9 Monday to Friday, 10 Holidays, 11
        /// SummerDesignDay, 12 WinterDesignDay, 13 CustomDay1, 14 CustomDay2, 15 AllOtherDays.
        /// Matching is exact and case-sensitive apart from the two spellings accepted for Weekdays
        /// and for Thursday; unknown words are ignored and repeats set the same flag again.
        /// Example: " Weekdays  Holidays" sets flags 1 and 10.
        /// </summary>
        private bool[] daysplit(string inputstring)
        {
            bool[] outputarray = new bool[16];

            for (int i = 0; i < 16; i++)
            {
                outputarray[i] = false;
            }

            string[] stringseparators = new string[] { " " };

            // Empty entries are dropped, so leading, trailing or doubled spaces change nothing; a
            // null string throws a NullReferenceException here.
            foreach (string output in inputstring.Split(stringseparators, StringSplitOptions.RemoveEmptyEntries))
            {
                if (output == "AllDays")
                { outputarray[0] = true; }

                if (output == "Weekdays" || output == "WeekDays")
                { outputarray[1] = true; }

                if (output == "Weekends")
                { outputarray[2] = true; }

                if (output == "Saturday")
                { outputarray[3] = true; }

                if (output == "Sunday")
                { outputarray[4] = true; }

                if (output == "Monday")
                { outputarray[5] = true; }

                if (output == "Tuesday")
                { outputarray[6] = true; }

                if (output == "Wednesday")
                { outputarray[7] = true; }

                if (output == "Thursday" || output == "Thurdsay")
                { outputarray[8] = true; }

                if (output == "Friday")
                { outputarray[9] = true; }

                if (output == "Holidays")
                { outputarray[10] = true; }

                if (output == "SummerDesignDay")
                { outputarray[11] = true; }

                if (output == "WinterDesignDay")
                { outputarray[12] = true; }

                if (output == "CustomDay1")
                { outputarray[13] = true; }

                if (output == "CustomDay2")
                { outputarray[14] = true; }

                if (output == "AllOtherDays")
                { outputarray[15] = true; }
            }
            return outputarray;
        }

        /// <summary>
        /// Leaving a page tab re-evaluates the day types of every page and relabels the tabs
        /// through leaveall.
        /// </summary>
        private void tabPage1_Leave(object sender, EventArgs e)
        {
            leaveall();
        }

        /// <summary>
        /// Leaving page 1's grid stores its rows into tempData group 0.
        /// </summary>
        private void userControl41_Leave(object sender, EventArgs e)
        {
            copy1(0, userControl41);
        }

        /// <summary>
        /// Copies the grid of one page into tempData.dayinfo[page]. The row count is one past the
        /// last row whose hour or minute is non-zero. Example: if rows 0 to 2 qualify and
        /// row 3 does not, nlimits is 3.
        /// </summary>
        private void copy1(int page, UserControl4 whichcontrol)
        {
            int numberoftimes = 0;
            EnergyPlusLibrary.EPtimelimits[] times;
            times = new EnergyPlusLibrary.EPtimelimits[24];
            // The loop reads 24 entries, so the array gettimes returns must have at least that
            // many.
            times = whichcontrol.gettimes();
            for (int i = 0; i < 24; i++)
            {
                {
                    // Null rows and rows at 00:00 do not raise the count themselves, but a later
                    // non-zero row still counts every row before it, those included.
                    if (times[i] != null)
                    {
                        if (times[i].hour != 0 || times[i].minute != 0)
                        {
                            numberoftimes = i + 1;
                        }
                    }
                }
            }

            // If the group object does not exist the grid is not stored at all and nlimits keeps
            // its old value.
            if (tempData.dayinfo[page] != null)
            {
                tempData.dayinfo[page].nlimits = numberoftimes;
                // Only the first numberoftimes slots are written; older rows beyond them stay in
                // the array but fall outside nlimits.
                for (int i = 0; i < numberoftimes; i++)
                {
                    if (tempData.dayinfo[page].times[i] == null)
                    {
                        tempData.dayinfo[page].times[i] = new EnergyPlusLibrary.EPtimelimits();
                    }
                    tempData.dayinfo[page].times[i] = times[i];
                }
            }
        }

        /// <summary>
        /// Wired to the grid's Load event rather than Leave, so page 2's rows are stored into
        /// tempData group 1 when that grid loads, not when focus leaves it.
        /// </summary>
        private void userControl42_Load(object sender, EventArgs e)
        {
            copy1(1, userControl42);
        }

        /// <summary>
        /// Leaving page 3's grid stores its rows into group 2; the grid handlers for pages 4 to 6
        /// follow the same pattern.
        /// </summary>
        private void userControl43_Leave(object sender, EventArgs e)
        {
            copy1(2, userControl43);

        }

        private void userControl44_Leave(object sender, EventArgs e)
        {
            copy1(3, userControl44);
        }

        private void userControl45_Leave(object sender, EventArgs e)
        {
            copy1(4, userControl45);
        }

        private void userControl46_Leave(object sender, EventArgs e)
        {
            copy1(5, userControl46);
        }

        /// <summary>
        /// Returns true only when pages 0 to which together leave none of the 15 day types free. It
        /// rereads each selector through checkstatus and getdata, rebuilds the exclusion chain page
        /// by page with checkprevious, then applies checkprevious once more for page which itself.
        /// Example: page 1 Weekdays, page 2 Weekends, which 1: Holidays, both design days and both
        /// custom days stay free, sum is 5 and the result is false.
        /// </summary>
        private bool test12(int which)
        {
            bool outboolean = false;

            bool[] daystatus = new bool[16];
            bool[] cantcheckday = new bool[15];
            bool[] daystatus2 = new bool[16];
            bool[] cantcheckday2 = new bool[15];
            bool[] daystatus3 = new bool[16];
            bool[] cantcheckday3 = new bool[15];
            bool[] daystatus4 = new bool[16];
            bool[] cantcheckday4 = new bool[15];
            bool[] daystatus5 = new bool[16];
            bool[] cantcheckday5 = new bool[15];
            bool[] daystatus6 = new bool[16];
            bool[] cantcheckday6 = new bool[15];
            bool[] daystatus7 = new bool[16];
            bool[] cantcheckday7 = new bool[15];
            bool[] daystatus8 = new bool[16];
            bool[] cantcheckday8 = new bool[15];
            bool[] daystatus9 = new bool[16];
            bool[] cantcheckday9 = new bool[15];
            bool[] daystatus10 = new bool[16];
            bool[] cantcheckday10 = new bool[15];
            bool[] daystatus11 = new bool[16];
            bool[] cantcheckday11 = new bool[15];
            bool[] daystatus12 = new bool[16];
            bool[] cantcheckday12 = new bool[15];
            bool[] cantcheckday13 = new bool[15];

            int sum = 0;

            for (int i = 0; i < 15; i++)
            {
                cantcheckday[i] = false;
            }

            // Selectors after page which are never read; their arrays stay all false.
            if (which >= 0)
            {
                userControl21.checkstatus();
                daystatus = userControl21.getdata();
            }

            if (which >= 1)
            {
                userControl22.checkstatus();
                daystatus2 = userControl22.getdata();
                cantcheckday2 = checkprevious(daystatus, cantcheckday);
            }

            if (which >= 2)
            {
                userControl23.checkstatus();
                daystatus3 = userControl23.getdata();
                cantcheckday3 = checkprevious(daystatus2, cantcheckday2);
            }

            if (which >= 3)
            {
                userControl24.checkstatus();
                daystatus4 = userControl24.getdata();
                cantcheckday4 = checkprevious(daystatus3, cantcheckday3);
            }


            if (which >= 4)
            {
                userControl25.checkstatus();
                daystatus5 = userControl25.getdata();
                cantcheckday5 = checkprevious(daystatus4, cantcheckday4);
            }


            if (which >= 5)
            {
                userControl26.checkstatus();
                daystatus6 = userControl26.getdata();
                cantcheckday6 = checkprevious(daystatus5, cantcheckday5);
            }

            if (which >= 6)
            {
                userControl27.checkstatus();
                daystatus7 = userControl27.getdata();
                cantcheckday7 = checkprevious(daystatus6, cantcheckday6);
            }

            if (which >= 7)
            {
                userControl28.checkstatus();
                daystatus8 = userControl28.getdata();
                cantcheckday8 = checkprevious(daystatus7, cantcheckday7);
            }

            if (which >= 8)
            {
                userControl29.checkstatus();
                daystatus9 = userControl29.getdata();
                cantcheckday9 = checkprevious(daystatus8, cantcheckday8);
            }

            if (which >= 9)
            {
                userControl210.checkstatus();
                daystatus10 = userControl210.getdata();
                cantcheckday10 = checkprevious(daystatus9, cantcheckday9);
            }

            if (which >= 10)
            {
                userControl211.checkstatus();
                daystatus11 = userControl211.getdata();
                cantcheckday11 = checkprevious(daystatus10, cantcheckday10);
            }

            if (which == 11)
            {
                userControl212.checkstatus();
                daystatus12 = userControl212.getdata();
                cantcheckday12 = checkprevious(daystatus11, cantcheckday11);
            }

            // The final step adds page which's own checks. A which outside 0 to 11 matches no
            // branch, cantcheckday13 stays all false, sum becomes 15 and the result is false.
            if (which == 0)
            {
                cantcheckday13 = checkprevious(daystatus, cantcheckday);
            }
            else if (which == 1)
            {
                cantcheckday13 = checkprevious(daystatus2, cantcheckday2);
            }
            else if (which == 2)
            {
                cantcheckday13 = checkprevious(daystatus3, cantcheckday3);
            }
            else if (which == 3)
            {
                cantcheckday13 = checkprevious(daystatus4, cantcheckday4);
            }
            else if (which == 4)
            {
                cantcheckday13 = checkprevious(daystatus5, cantcheckday5);
            }
            else if (which == 5)
            {
                cantcheckday13 = checkprevious(daystatus6, cantcheckday6);
            }
            else if (which == 6)
            {
                cantcheckday13 = checkprevious(daystatus7, cantcheckday7);
            }
            else if (which == 7)
            {
                cantcheckday13 = checkprevious(daystatus8, cantcheckday8);
            }
            else if (which == 8)
            {
                cantcheckday13 = checkprevious(daystatus9, cantcheckday9);
            }
            else if (which == 9)
            {
                cantcheckday13 = checkprevious(daystatus10, cantcheckday10);
            }
            else if (which == 10)
            {
                cantcheckday13 = checkprevious(daystatus11, cantcheckday11);
            }
            else if (which == 11)
            {
                cantcheckday13 = checkprevious(daystatus12, cantcheckday12);
            }

            for (int i = 0; i < 15; i++)
            {
                if (!cantcheckday13[i])
                {
                    sum++;
                }
            }

            // sum counts free day types; zero free means the pages cover every day.
            if (sum == 0)
            {
                outboolean = true;
            }
            else if (sum > 0)
            {
                outboolean = false;
            }
            return outboolean;
        }

        /// <summary>
        /// Runs test12 on the last group in tempData: ndays 3 tests pages 1 to 3. An ndays outside
        /// 1 to 12 matches no iteration and yields false, which keeps OK from closing.
        /// </summary>
        private bool checkcompleteness()
        {
            bool outbool = false;
            for (int i = 0; i < 12; i++)
            {
                if (tempData.ndays == (i + 1))
                {
                    outbool = test12(i);
                }
            }
            return outbool;
        }

        private void userControl21_Leave(object sender, EventArgs e)
        {
            leave21();
        }

        /// <summary>
        /// Page 1 counterpart of leavewhich: from page 1's day types it decides whether a second
        /// group is needed, then either opens page 2 with page 1's exclusions, seeding its grid
        /// from page 1 when empty, or disables pages 2 to 12. It sets temptotal to 2 when it opens
        /// page 2 but does not relabel the tabs.
        /// </summary>
        private void leave21()
        {
            bool[] daystatus = new bool[16];
            bool[] cantcheckday = new bool[15];
            for (int i = 0; i < 15; i++)
            {
                cantcheckday[i] = false;
            }
            bool[] cantcheckday2 = new bool[15];
            userControl21.checkstatus();
            daystatus = userControl21.getdata();
            // cantcheckday2 is what page 2 would be barred from; any free entry means page 1 alone
            // does not cover every day.
            cantcheckday2 = checkprevious(daystatus, cantcheckday);


            int sum = 0;
            for (int i = 0; i < 15; i++)
            {
                if (cantcheckday2[i] == false)
                {
                    sum++;
                }
            }

            // Free types left: at least two groups are needed, and a larger count already set is
            // kept. None left: page 1 covers everything, so the count becomes one.
            if (sum > 0)
            {
                if (tempData.ndays <= 1)
                {
                    tempData.ndays = 2;
                }
            }
            else if (sum == 0)
            {
                if (tempData.ndays >= 0)
                {
                    tempData.ndays = 1;
                }
            }



            // A page 1 with nothing checked also cuts the count to one, overriding the step above.
            // Only flags 0 to 14 are counted, so a lone AllOtherDays counts as nothing checked.
            int sum2 = 0;
            for (int i = 0; i < 15; i++)
            {
                if (daystatus[i])
                {
                    sum2++;
                }
            }

            if (sum2 == 0)
            {
                tempData.ndays = 1;
            }


            if (tempData.ndays >= 2)
            {
                temptotal = 2;

                bool[] daystatus2 = new bool[16];
                bool[] cantcheckday3 = new bool[15];
                // Page 2's current checks are read before Disable and handed back to SetData
                // together with page 1's exclusions, and the selector is then enabled.
                userControl22.checkstatus();
                daystatus2 = userControl22.getdata();
                cantcheckday3 = checkprevious(daystatus, cantcheckday);
                userControl22.Disable();
                userControl22.SetData(daystatus2, cantcheckday3);
                userControl22.Enabled = true;

                int total = 0;
                EnergyPlusLibrary.EPtimelimits[] times2;
                times2 = new EnergyPlusLibrary.EPtimelimits[24];
                times2 = userControl42.gettimes();
                // total is one past the last row of page 2's grid with a non-zero time, counted as
                // in copy1; 0 means the grid is empty.
                for (int i = 0; i < 24; i++)
                {
                    if (times2[i] != null && (times2[i].hour != 0 || times2[i].minute != 0))
                    {
                        total = i + 1;
                    }
                }
                // An empty page 2 grid is seeded: page 1's rows are stored into group 0, cloned as
                // new objects into group 1 and shown on page 2. The clone copies interpolate and
                // rows but not the day-type string, which copydaystodata writes on OK.
                if (total == 0)
                {
                    copy1(0, userControl41);
                    tempData.dayinfo[1] = new EnergyPlusLibrary.EPscheduledays();
                    tempData.dayinfo[1].interpolate = tempData.dayinfo[0].interpolate;
                    tempData.dayinfo[1].nlimits = tempData.dayinfo[0].nlimits;
                    for (int i = 0; i < tempData.dayinfo[1].nlimits; i++)
                    {
                        tempData.dayinfo[1].times[i] = new EnergyPlusLibrary.EPtimelimits();
                        tempData.dayinfo[1].times[i].hour = tempData.dayinfo[0].times[i].hour;
                        tempData.dayinfo[1].times[i].minute = tempData.dayinfo[0].times[i].minute;
                        tempData.dayinfo[1].times[i].value = tempData.dayinfo[0].times[i].value;
                    }
                    userControl42.SetData(tempData.dayinfo[1].nlimits, tempData.dayinfo[1].times, limit, Things, numberofthings);
                    userControl42.Enabled = true;
                }
            }
            else
            {
                // Only one group: every later grid and selector is disabled.
                userControl42.Disable();
                userControl22.Disable();
                userControl43.Disable();
                userControl23.Disable();
                userControl44.Disable();
                userControl24.Disable();
                userControl45.Disable();
                userControl25.Disable();
                userControl46.Disable();
                userControl26.Disable();
                userControl47.Disable();
                userControl27.Disable();
                userControl48.Disable();
                userControl28.Disable();
                userControl49.Disable();
                userControl29.Disable();
                userControl410.Disable();
                userControl210.Disable();
                userControl411.Disable();
                userControl211.Disable();
                userControl412.Disable();
                userControl212.Disable();
            }
        }

        /// <summary>
        /// Makes the edited block the one getdata returns; it runs after copydaystodata so the
        /// day-type strings and trimmed group count are already in tempData.
        /// </summary>
        private void copytempdata()
        {
            theData = tempData;
        }

        /// <summary>
        /// Finalises tempData before it is handed over: trims the group count, clears the groups
        /// past it, and rewrites each kept group's day-type string from its selector.
        /// </summary>
        private void copydaystodata()
        {
            // temptotal, cut to the first page that completes the day types, decides how many
            // groups are kept.
            for (int n = 1; n < temptotal; n++)
            {
                // Example: temptotal 4 with pages 1 and 2 already covering every type: n = 1 tests
                // page 1 alone (false), n = 2 tests pages 1 and 2 (true), so temptotal becomes 2.
                // With no shorter complete prefix, temptotal keeps its value.
                if (test12(n - 1)) { temptotal = n; break; }
            }
            // ndays follows the trimmed temptotal, not the count the Leave handlers left in
            // tempData.
            tempData.ndays = temptotal;
            // Slots from ndays to 11 are set to null; DataToInterface and equatedates stop at
            // ndays and do not read them.
            for (int i = tempData.ndays; i < 12; i++)
            {
                tempData.dayinfo[i] = null;
            }

            // Each kept dayinfo[i] must exist, since its daytypes is written without a null check.
            for (int i = 0; i < tempData.ndays; i++)
            {
                bool[] thedaytype = new bool[16];
                // Each group reads the selector on the page with the same index; the three if/else
                // chains together match exactly one page for each i.
                if (i == 0)
                {
                    userControl21.checkstatus();
                    thedaytype = userControl21.getdata();
                }
                else if (i == 1)
                {
                    userControl22.checkstatus();
                    thedaytype = userControl22.getdata();
                }
                else if (i == 2)
                {
                    userControl23.checkstatus();
                    thedaytype = userControl23.getdata();
                }
                if (i == 3)
                {
                    userControl24.checkstatus();
                    thedaytype = userControl24.getdata();
                }
                else if (i == 4)
                {
                    userControl25.checkstatus();
                    thedaytype = userControl25.getdata();
                }
                else if (i == 5)
                {
                    userControl26.checkstatus();
                    thedaytype = userControl26.getdata();
                }
                if (i == 6)
                {
                    userControl27.checkstatus();
                    thedaytype = userControl27.getdata();
                }
                else if (i == 7)
                {
                    userControl28.checkstatus();
                    thedaytype = userControl28.getdata();
                }
                else if (i == 8)
                {
                    userControl29.checkstatus();
                    thedaytype = userControl29.getdata();
                }
                if (i == 9)
                {
                    userControl210.checkstatus();
                    thedaytype = userControl210.getdata();
                }
                else if (i == 10)
                {
                    userControl211.checkstatus();
                    thedaytype = userControl211.getdata();
                }
                else if (i == 11)
                {
                    userControl212.checkstatus();
                    thedaytype = userControl212.getdata();
                }

                string thisday;

                System.Text.StringBuilder builder = new System.Text.StringBuilder();
                // Names covered by a checked group are left out: AllDays suppresses every other
                // name, Weekdays suppresses Monday to Friday, and Weekends suppresses Saturday and
                // Sunday. Each name is appended with a leading space, so the string starts with
                // one, which daysplit drops when reading it back. Example: Weekdays, Friday and
                // Holidays checked give " Weekdays Holidays".
                if (thedaytype[0])
                {
                    builder.Append(" AllDays");
                }
                if (thedaytype[1] && !thedaytype[0])
                {
                    builder.Append(" Weekdays");
                }
                if (thedaytype[2] && !thedaytype[0])
                {
                    builder.Append(" Weekends");
                }
                if (thedaytype[3] && !thedaytype[0] && !thedaytype[2])
                {
                    builder.Append(" Saturday");
                }
                if (thedaytype[4] && !thedaytype[0] && !thedaytype[2])
                {
                    builder.Append(" Sunday");
                }
                if (thedaytype[5] && !thedaytype[0] && !thedaytype[1])
                {
                    builder.Append(" Monday");
                }
                if (thedaytype[6] && !thedaytype[0] && !thedaytype[1])
                {
                    builder.Append(" Tuesday");
                }
                if (thedaytype[7] && !thedaytype[0] && !thedaytype[1])
                {
                    builder.Append(" Wednesday");
                }
                if (thedaytype[8] && !thedaytype[0] && !thedaytype[1])
                {
                    builder.Append(" Thursday");
                }
                if (thedaytype[9] && !thedaytype[0] && !thedaytype[1])
                {
                    builder.Append(" Friday");
                }
                if (thedaytype[10] && !thedaytype[0])
                {
                    builder.Append(" Holidays");
                }
                if (thedaytype[11] && !thedaytype[0])
                {
                    builder.Append(" SummerDesignDay");
                }
                if (thedaytype[12] && !thedaytype[0])
                {
                    builder.Append(" WinterDesignDay");
                }
                if (thedaytype[13] && !thedaytype[0])
                {
                    builder.Append(" CustomDay1");
                }
                if (thedaytype[14] && !thedaytype[0])
                {
                    builder.Append(" CustomDay2");
                }
                thisday = builder.ToString();
                thisday.Trim();
                tempData.dayinfo[i].daytypes = thisday;
                // With more than one group, the last group's string is replaced by AllOtherDays
                // whatever its selector showed; a single group keeps its built string.
                if (i == (tempData.ndays - 1) && tempData.ndays > 1)
                {
                    tempData.dayinfo[tempData.ndays - 1].daytypes = "AllOtherDays";
                }
            }
        }

        /// <summary>
        /// OK closes only when the pages cover every day type; otherwise a warning dialog is shown
        /// and the form stays open with OKtoggle unchanged. copydaystodata has to write into
        /// tempData before copytempdata hands it over, and OKtoggle is set before Close so the
        /// caller sees it.
        /// </summary>
        private void button10_Click(object sender, EventArgs e)
        {
            if (!checkcompleteness())
            {
                var dialog = new RenameWarning();
                dialog.SetData("The Schedule is not defined for all day types");
                dialog.ShowDialog();
                return;
            }

            OKtoggle = true;
            copydaystodata();
            copytempdata();
            Close();
        }

        /// <summary>
        /// Cancel leaves OKtoggle false and does not hand the edited copy to theData. The button
        /// also carries DialogResult.Cancel.
        /// </summary>
        private void button11_Click(object sender, EventArgs e)
        {
            OKtoggle = false;
            Close();
        }

        /// <summary>
        /// General form of leave21 for 0-based page which: it rebuilds the exclusion chain through
        /// that page, decides whether another group is needed, then either opens the next page with
        /// its exclusions and, when empty, a grid seeded from page which, or disables every page
        /// after which. Example for which 11: no branch sets cantcheckday13 or sumcheck, so ndays
        /// first becomes 13 (if it was at most 12) and then 12, and nothing is opened or disabled.
        /// </summary>
        private void leavewhich(int which)
        {
            bool[] daystatus1 = new bool[16];
            bool[] cantcheckday1 = new bool[15];
            bool[] daystatus2 = new bool[16];
            bool[] cantcheckday2 = new bool[15];
            bool[] daystatus3 = new bool[16];
            bool[] cantcheckday3 = new bool[15];
            bool[] daystatus4 = new bool[16];
            bool[] cantcheckday4 = new bool[15];
            bool[] daystatus5 = new bool[16];
            bool[] cantcheckday5 = new bool[15];
            bool[] daystatus6 = new bool[16];
            bool[] cantcheckday6 = new bool[15];
            bool[] daystatus7 = new bool[16];
            bool[] cantcheckday7 = new bool[15];
            bool[] daystatus8 = new bool[16];
            bool[] cantcheckday8 = new bool[15];
            bool[] daystatus9 = new bool[16];
            bool[] cantcheckday9 = new bool[15];
            bool[] daystatus10 = new bool[16];
            bool[] cantcheckday10 = new bool[15];
            bool[] daystatus11 = new bool[16];
            bool[] cantcheckday11 = new bool[15];
            bool[] daystatus12 = new bool[16];
            bool[] cantcheckday12 = new bool[15];
            bool[] cantcheckday13 = new bool[15];

            for (int i = 0; i < 15; i++)
            {
                cantcheckday1[i] = false;
            }

            // Selectors up to page which are read, each page's exclusions built from the one
            // before; page 12's selector is not read here.
            if (which >= 0)
            {
                userControl21.checkstatus();
                daystatus1 = userControl21.getdata();
            }

            if (which >= 1)
            {
                userControl22.checkstatus();
                daystatus2 = userControl22.getdata();
                cantcheckday2 = checkprevious(daystatus1, cantcheckday1);
            }

            if (which >= 2)
            {
                userControl23.checkstatus();
                daystatus3 = userControl23.getdata();
                cantcheckday3 = checkprevious(daystatus2, cantcheckday2);
            }

            if (which >= 3)
            {
                userControl24.checkstatus();
                daystatus4 = userControl24.getdata();
                cantcheckday4 = checkprevious(daystatus3, cantcheckday3);
            }

            if (which >= 4)
            {
                userControl25.checkstatus();
                daystatus5 = userControl25.getdata();
                cantcheckday5 = checkprevious(daystatus4, cantcheckday4);
            }

            if (which >= 5)
            {
                userControl26.checkstatus();
                daystatus6 = userControl26.getdata();
                cantcheckday6 = checkprevious(daystatus5, cantcheckday5);
            }

            if (which >= 6)
            {
                userControl27.checkstatus();
                daystatus7 = userControl27.getdata();
                cantcheckday7 = checkprevious(daystatus6, cantcheckday6);
            }

            if (which >= 7)
            {
                userControl28.checkstatus();
                daystatus8 = userControl28.getdata();
                cantcheckday8 = checkprevious(daystatus7, cantcheckday7);
            }

            if (which >= 8)
            {
                userControl29.checkstatus();
                daystatus9 = userControl29.getdata();
                cantcheckday9 = checkprevious(daystatus8, cantcheckday8);
            }

            if (which >= 9)
            {
                userControl210.checkstatus();
                daystatus10 = userControl210.getdata();
                cantcheckday10 = checkprevious(daystatus9, cantcheckday9);
            }

            if (which >= 10)
            {
                userControl211.checkstatus();
                daystatus11 = userControl211.getdata();
                cantcheckday11 = checkprevious(daystatus10, cantcheckday10);
            }



            // cantcheckday13 is what the page after which would be barred from.
            if (which == 0)
            {
                cantcheckday13 = checkprevious(daystatus1, cantcheckday1);
            }
            else if (which == 1)
            {
                cantcheckday13 = checkprevious(daystatus2, cantcheckday2);
            }
            else if (which == 2)
            {
                cantcheckday13 = checkprevious(daystatus3, cantcheckday3);
            }
            else if (which == 3)
            {
                cantcheckday13 = checkprevious(daystatus4, cantcheckday4);
            }
            else if (which == 4)
            {
                cantcheckday13 = checkprevious(daystatus5, cantcheckday5);
            }
            else if (which == 5)
            {
                cantcheckday13 = checkprevious(daystatus6, cantcheckday6);
            }
            else if (which == 6)
            {
                cantcheckday13 = checkprevious(daystatus7, cantcheckday7);
            }
            else if (which == 7)
            {
                cantcheckday13 = checkprevious(daystatus8, cantcheckday8);
            }
            else if (which == 8)
            {
                cantcheckday13 = checkprevious(daystatus9, cantcheckday9);
            }
            else if (which == 9)
            {
                cantcheckday13 = checkprevious(daystatus10, cantcheckday10);
            }
            else if (which == 10)
            {
                cantcheckday13 = checkprevious(daystatus11, cantcheckday11);
            }

            int sum = 0;
            for (int i = 0; i < 15; i++)
            {
                if (cantcheckday13[i] == false)
                {
                    sum++;
                }
            }

            // Same rule as leave21: free types mean at least which + 2 groups, keeping a larger
            // count; none free means exactly which + 1. Example: which 2 with free types and ndays
            // 3 raises ndays to 4.
            if (sum > 0)
            {
                if (tempData.ndays <= which + 1)
                {
                    tempData.ndays = which + 2;
                }
            }

            else if (sum == 0)
            {
                if (tempData.ndays >= 0)
                {
                    tempData.ndays = which + 1;
                }
            }


            // A page which with nothing checked among flags 0 to 14 also cuts the count to which +
            // 1, overriding the step above.
            int sumcheck = 0;
            for (int i = 0; i < 15; i++)
            {
                if (which == 0)
                {
                    if (daystatus1[i])
                    {
                        sumcheck++;
                    }
                }
                else if (which == 1)
                {
                    if (daystatus2[i])
                    {
                        sumcheck++;
                    }
                }
                else if (which == 2)
                {
                    if (daystatus3[i])
                    {
                        sumcheck++;
                    }
                }
                else if (which == 3)
                {
                    if (daystatus4[i])
                    {
                        sumcheck++;
                    }
                }
                else if (which == 4)
                {
                    if (daystatus5[i])
                    {
                        sumcheck++;
                    }
                }
                else if (which == 5)
                {
                    if (daystatus6[i])
                    {
                        sumcheck++;
                    }
                }
                else if (which == 6)
                {
                    if (daystatus7[i])
                    {
                        sumcheck++;
                    }
                }
                else if (which == 7)
                {
                    if (daystatus8[i])
                    {
                        sumcheck++;
                    }
                }
                else if (which == 8)
                {
                    if (daystatus9[i])
                    {
                        sumcheck++;
                    }
                }
                else if (which == 9)
                {
                    if (daystatus10[i])
                    {
                        sumcheck++;
                    }
                }
                else if (which == 10)
                {
                    if (daystatus11[i])
                    {
                        sumcheck++;
                    }
                }
            }

            if (sumcheck == 0)
            {
                tempData.ndays = which + 1;
            }


            // temptotal becomes the 1-based number of the page being opened, which leaveall later
            // shows on the tab labels.
            if (tempData.ndays >= (which + 2))
            {
                temptotal = which + 2;

                bool[] daystatus14 = new bool[16];
                bool[] cantcheckday14 = new bool[15];
                int total = 0;
                EnergyPlusLibrary.EPtimelimits[] times2;
                times2 = new EnergyPlusLibrary.EPtimelimits[24];

                // Only the selector of the page being opened is refreshed: its current checks are
                // kept, the exclusions from the page before it are applied, and its grid is then
                // fetched to check whether it is empty.
                if (temptotal == 2)
                {
                    userControl22.checkstatus();
                    daystatus14 = userControl22.getdata();
                    cantcheckday14 = checkprevious(daystatus1, cantcheckday1);
                    userControl22.Disable();
                    userControl22.SetData(daystatus14, cantcheckday14);
                    userControl22.Enabled = true;
                    times2 = userControl42.gettimes();
                }
                else if (temptotal == 3)
                {
                    userControl23.checkstatus();
                    daystatus14 = userControl23.getdata();
                    cantcheckday14 = checkprevious(daystatus2, cantcheckday2);
                    userControl23.Disable();
                    userControl23.SetData(daystatus14, cantcheckday14);
                    userControl23.Enabled = true;
                    times2 = userControl43.gettimes();
                }
                else if (temptotal == 4)
                {
                    userControl24.checkstatus();
                    daystatus14 = userControl24.getdata();
                    cantcheckday14 = checkprevious(daystatus3, cantcheckday3);
                    userControl24.Disable();
                    userControl24.SetData(daystatus14, cantcheckday14);
                    userControl24.Enabled = true;
                    times2 = userControl44.gettimes();
                }
                else if (temptotal == 5)
                {
                    daystatus14 = userControl25.getdata();
                    cantcheckday14 = checkprevious(daystatus4, cantcheckday4);
                    userControl25.Disable();
                    userControl25.SetData(daystatus14, cantcheckday14);
                    userControl25.Enabled = true;
                    times2 = userControl45.gettimes();
                }
                else if (temptotal == 6)
                {
                    daystatus14 = userControl26.getdata();
                    cantcheckday14 = checkprevious(daystatus5, cantcheckday5);
                    userControl26.Disable();
                    userControl26.SetData(daystatus14, cantcheckday14);
                    userControl26.Enabled = true;
                    times2 = userControl46.gettimes();
                }
                else if (temptotal == 7)
                {
                    daystatus14 = userControl27.getdata();
                    cantcheckday14 = checkprevious(daystatus6, cantcheckday6);
                    userControl27.Disable();
                    userControl27.SetData(daystatus14, cantcheckday14);
                    userControl27.Enabled = true;
                    times2 = userControl47.gettimes();
                }
                else if (temptotal == 8)
                {
                    daystatus14 = userControl28.getdata();
                    cantcheckday14 = checkprevious(daystatus7, cantcheckday7);
                    userControl28.Disable();
                    userControl28.SetData(daystatus14, cantcheckday14);
                    userControl28.Enabled = true;
                    times2 = userControl48.gettimes();
                }
                else if (temptotal == 9)
                {
                    daystatus14 = userControl29.getdata();
                    cantcheckday14 = checkprevious(daystatus8, cantcheckday8);
                    userControl29.Disable();
                    userControl29.SetData(daystatus14, cantcheckday14);
                    userControl29.Enabled = true;
                    times2 = userControl49.gettimes();
                }
                else if (temptotal == 10)
                {
                    daystatus14 = userControl210.getdata();
                    cantcheckday14 = checkprevious(daystatus9, cantcheckday9);
                    userControl210.Disable();
                    userControl210.SetData(daystatus14, cantcheckday14);
                    userControl210.Enabled = true;
                    times2 = userControl410.gettimes();
                }
                else if (temptotal == 11)
                {
                    daystatus14 = userControl211.getdata();
                    cantcheckday14 = checkprevious(daystatus10, cantcheckday10);
                    userControl211.Disable();
                    userControl211.SetData(daystatus14, cantcheckday14);
                    userControl211.Enabled = true;
                    times2 = userControl411.gettimes();
                }
                else if (temptotal == 12)
                {
                    daystatus14 = userControl212.getdata();
                    cantcheckday14 = checkprevious(daystatus11, cantcheckday11);
                    userControl212.Disable();
                    userControl212.SetData(daystatus14, cantcheckday14);
                    userControl212.Enabled = true;
                    times2 = userControl412.gettimes();
                }

                // total is one past the last non-zero-time row of the opened page's grid; 0 means
                // empty.
                for (int i = 0; i < 24; i++)
                {
                    if (times2[i] != null && (times2[i].hour != 0 || times2[i].minute != 0))
                    {
                        total = i + 1;
                    }
                }
                // An empty next grid is seeded from page which: its rows are stored through copy1,
                // cloned as new objects into group which + 1 and shown, enabled, on the next grid.
                // As in leave21, the clone leaves daytypes for copydaystodata to write.
                if (total == 0)
                {
                    if (which == 0)
                    {
                        copy1(0, userControl41);
                    }
                    else if (which == 1)
                    {
                        copy1(1, userControl42);
                    }
                    else if (which == 2)
                    {
                        copy1(2, userControl43);
                    }
                    else if (which == 3)
                    {
                        copy1(3, userControl44);
                    }
                    else if (which == 4)
                    {
                        copy1(4, userControl45);
                    }
                    else if (which == 5)
                    {
                        copy1(5, userControl46);
                    }
                    else if (which == 6)
                    {
                        copy1(6, userControl47);
                    }
                    else if (which == 7)
                    {
                        copy1(7, userControl48);
                    }
                    else if (which == 8)
                    {
                        copy1(8, userControl49);
                    }
                    else if (which == 9)
                    {
                        copy1(9, userControl410);
                    }
                    else if (which == 10)
                    {
                        copy1(10, userControl411);
                    }
                    else if (which == 11)
                    {
                        copy1(11, userControl412);
                    }

                    tempData.dayinfo[which + 1] = new EnergyPlusLibrary.EPscheduledays();
                    tempData.dayinfo[which + 1].interpolate = tempData.dayinfo[which].interpolate;
                    tempData.dayinfo[which + 1].nlimits = tempData.dayinfo[which].nlimits;
                    for (int i = 0; i < tempData.dayinfo[which + 1].nlimits; i++)
                    {
                        tempData.dayinfo[which + 1].times[i] = new EnergyPlusLibrary.EPtimelimits();
                        tempData.dayinfo[which + 1].times[i].hour = tempData.dayinfo[which].times[i].hour;
                        tempData.dayinfo[which + 1].times[i].minute = tempData.dayinfo[which].times[i].minute;
                        tempData.dayinfo[which + 1].times[i].value = tempData.dayinfo[which].times[i].value;
                    }

                    if (which == 0)
                    {
                        // The row count and the rows both come from the seeded copy in tempData.
                        userControl42.SetData(tempData.dayinfo[which + 1].nlimits, tempData.dayinfo[which + 1].times,
                    limit, Things, numberofthings);
                        userControl42.Enabled = true;
                    }
                    else if (which == 1)
                    {
                        userControl43.SetData(tempData.dayinfo[which + 1].nlimits, tempData.dayinfo[which + 1].times,
                    limit, Things, numberofthings);
                        userControl43.Enabled = true;
                    }
                    else if (which == 2)
                    {
                        userControl44.SetData(tempData.dayinfo[which + 1].nlimits, tempData.dayinfo[which + 1].times,
                    limit, Things, numberofthings);
                        userControl44.Enabled = true;
                    }
                    else if (which == 3)
                    {
                        userControl45.SetData(tempData.dayinfo[which + 1].nlimits, tempData.dayinfo[which + 1].times,
                    limit, Things, numberofthings);
                        userControl45.Enabled = true;
                    }
                    else if (which == 4)
                    {
                        userControl46.SetData(tempData.dayinfo[which + 1].nlimits, tempData.dayinfo[which + 1].times,
                    limit, Things, numberofthings);
                        userControl46.Enabled = true;
                    }
                    else if (which == 5)
                    {
                        userControl47.SetData(tempData.dayinfo[which + 1].nlimits, tempData.dayinfo[which + 1].times,
                    limit, Things, numberofthings);
                        userControl47.Enabled = true;
                    }
                    else if (which == 6)
                    {
                        userControl48.SetData(tempData.dayinfo[which + 1].nlimits, tempData.dayinfo[which + 1].times,
                    limit, Things, numberofthings);
                        userControl48.Enabled = true;
                    }
                    else if (which == 7)
                    {
                        userControl49.SetData(tempData.dayinfo[which + 1].nlimits, tempData.dayinfo[which + 1].times,
                    limit, Things, numberofthings);
                        userControl49.Enabled = true;
                    }
                    else if (which == 8)
                    {
                        userControl410.SetData(tempData.dayinfo[which + 1].nlimits, tempData.dayinfo[which + 1].times,
                    limit, Things, numberofthings);
                        userControl410.Enabled = true;
                    }
                    else if (which == 9)
                    {
                        userControl411.SetData(tempData.dayinfo[which + 1].nlimits, tempData.dayinfo[which + 1].times,
                    limit, Things, numberofthings);
                        userControl411.Enabled = true;
                    }
                    else if (which == 10)
                    {
                        userControl412.SetData(tempData.dayinfo[which + 1].nlimits, tempData.dayinfo[which + 1].times,
                    limit, Things, numberofthings);
                        userControl412.Enabled = true;
                    }
                }
            }




            else
            {
                // Not opening a page disables every grid and selector after which; which 11
                // disables nothing.
                if (which <= 0)
                {
                    userControl42.Disable();
                    userControl22.Disable();
                }
                if (which <= 1)
                {
                    userControl43.Disable();
                    userControl23.Disable();
                }
                if (which <= 2)
                {
                    userControl44.Disable();
                    userControl24.Disable();
                }
                if (which <= 3)
                {
                    userControl45.Disable();
                    userControl25.Disable();
                }
                if (which <= 4)
                {
                    userControl46.Disable();
                    userControl26.Disable();
                }
                if (which <= 5)
                {
                    userControl47.Disable();
                    userControl27.Disable();
                }
                if (which <= 6)
                {
                    userControl48.Disable();
                    userControl28.Disable();
                }
                if (which <= 7)
                {
                    userControl49.Disable();
                    userControl29.Disable();
                }
                if (which <= 8)
                {
                    userControl410.Disable();
                    userControl210.Disable();
                }
                if (which <= 9)
                {
                    userControl411.Disable();
                    userControl211.Disable();
                }
                if (which <= 10)
                {
                    userControl412.Disable();
                    userControl212.Disable();
                }
            }
        }

        /// <summary>
        /// Selector handlers for pages 2 to 12 pass their 0-based page index to leavewhich.
        /// </summary>
        private void userControl22_Leave(object sender, EventArgs e)
        {
            leavewhich(1);
        }

        private void userControl23_Leave(object sender, EventArgs e)
        {
            leavewhich(2);

        }

        private void userControl24_Leave(object sender, EventArgs e)
        {
            leavewhich(3);

        }

        private void userControl25_Leave(object sender, EventArgs e)
        {
            leavewhich(4);

        }

        private void userControl26_Leave(object sender, EventArgs e)
        {
            leavewhich(5);
        }

        private void tabPage2_Leave(object sender, EventArgs e)
        {
            leaveall();
        }

        private void tabPage3_Leave(object sender, EventArgs e)
        {
            leaveall();
        }

        private void tabControl1_Leave(object sender, EventArgs e)
        {
        }

        private void tabPage5_Leave(object sender, EventArgs e)
        {
            leaveall();
        }

        private void tabPage6_Leave(object sender, EventArgs e)
        {
            leaveall();
        }

        /// <summary>
        /// Runs leavewhich for pages 1 to 11 in order, so each page's decision sees the group count
        /// left by the pages before it, then relabels the tabs. temptotal changes only in calls
        /// that open a next page, so the labels follow the last call that opened one.
        /// </summary>
        private void leaveall()
        {
            leavewhich(0);
            leavewhich(1);
            leavewhich(2);
            leavewhich(3);
            leavewhich(4);
            leavewhich(5);
            leavewhich(6);
            leavewhich(7);
            leavewhich(8);
            leavewhich(9);
            leavewhich(10);
            setpages();
        }

        private void tabPage7_Leave(object sender, EventArgs e)
        {
            leaveall();
        }

        private void tabPage8_Leave(object sender, EventArgs e)
        {
            leaveall();
        }

        private void tabPage9_Leave(object sender, EventArgs e)
        {
            leaveall();
        }

        private void tabPage10_Leave(object sender, EventArgs e)
        {
            leaveall();
        }

        private void tabPage11_Leave(object sender, EventArgs e)
        {
            leaveall();
        }

        private void tabPage12_Leave(object sender, EventArgs e)
        {
        }

        private void userControl27_Leave(object sender, EventArgs e)
        {
            leavewhich(6);
        }

        private void userControl28_Leave(object sender, EventArgs e)
        {
            leavewhich(7);
        }

        private void userControl29_Leave(object sender, EventArgs e)
        {
            leavewhich(8);
        }

        private void userControl210_Leave(object sender, EventArgs e)
        {
            leavewhich(9);
        }

        private void userControl211_Leave(object sender, EventArgs e)
        {
            leavewhich(10);
        }

        private void userControl212_Leave(object sender, EventArgs e)
        {
            leavewhich(11);
        }

        /// <summary>
        /// Grid handlers for pages 7 to 12 store rows into groups 6 to 11, as the handlers for
        /// pages 1 to 6 do.
        /// </summary>
        private void userControl47_Leave(object sender, EventArgs e)
        {
            copy1(6, userControl47);
        }

        private void userControl48_Leave(object sender, EventArgs e)
        {
            copy1(7, userControl48);
        }

        private void userControl49_Leave(object sender, EventArgs e)
        {
            copy1(8, userControl49);
        }

        private void userControl410_Leave(object sender, EventArgs e)
        {
            copy1(9, userControl410);
        }

        private void userControl411_Leave(object sender, EventArgs e)
        {
            copy1(10, userControl411);
        }

        private void userControl412_Leave(object sender, EventArgs e)
        {
            copy1(11, userControl412);
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // components is never assigned in InitializeComponent, so this branch is skipped; the
            // child controls are disposed by base.Dispose through the Controls collection.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            textBox1 = new TextBox();
            label1 = new Label();
            panel3 = new Panel();
            label11 = new Label();
            textBox14 = new TextBox();
            label4 = new Label();
            textBox2 = new TextBox();
            button10 = new Button();
            button11 = new Button();
            tabControl1 = new TabControl();
            tabPage1 = new TabPage();
            userControl41 = new UserControl4();
            userControl21 = new UserControl2();
            tabPage2 = new TabPage();
            userControl42 = new UserControl4();
            userControl22 = new UserControl2();
            tabPage3 = new TabPage();
            userControl43 = new UserControl4();
            userControl23 = new UserControl2();
            tabPage4 = new TabPage();
            userControl44 = new UserControl4();
            userControl24 = new UserControl2();
            tabPage5 = new TabPage();
            userControl45 = new UserControl4();
            userControl25 = new UserControl2();
            tabPage6 = new TabPage();
            userControl46 = new UserControl4();
            userControl26 = new UserControl2();
            tabPage7 = new TabPage();
            userControl27 = new UserControl2();
            userControl47 = new UserControl4();
            tabPage8 = new TabPage();
            userControl28 = new UserControl2();
            userControl48 = new UserControl4();
            tabPage9 = new TabPage();
            userControl29 = new UserControl2();
            userControl49 = new UserControl4();
            tabPage10 = new TabPage();
            userControl210 = new UserControl2();
            userControl410 = new UserControl4();
            tabPage11 = new TabPage();
            userControl211 = new UserControl2();
            userControl411 = new UserControl4();
            tabPage12 = new TabPage();
            userControl212 = new UserControl2();
            userControl412 = new UserControl4();
            panel3.SuspendLayout();
            tabControl1.SuspendLayout();
            tabPage1.SuspendLayout();
            tabPage2.SuspendLayout();
            tabPage3.SuspendLayout();
            tabPage4.SuspendLayout();
            tabPage5.SuspendLayout();
            tabPage6.SuspendLayout();
            tabPage7.SuspendLayout();
            tabPage8.SuspendLayout();
            tabPage9.SuspendLayout();
            tabPage10.SuspendLayout();
            tabPage11.SuspendLayout();
            tabPage12.SuspendLayout();
            SuspendLayout();
            // 
            // textBox1
            // 
            textBox1.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            textBox1.ForeColor = Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            textBox1.Location = new Point(223, 81);
            textBox1.Name = "textBox1";
            textBox1.Size = new Size(277, 20);
            textBox1.TabIndex = 272;
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Location = new Point(56, 84);
            label1.Name = "label1";
            label1.Size = new Size(161, 13);
            label1.TabIndex = 268;
            label1.Text = "Schedule Values are entered as:";
            // 
            // panel3
            // 
            panel3.BorderStyle = BorderStyle.Fixed3D;
            panel3.Controls.Add(label11);
            panel3.Controls.Add(textBox14);
            panel3.Location = new Point(159, 38);
            panel3.Name = "panel3";
            panel3.Size = new Size(263, 37);
            panel3.TabIndex = 271;
            // 
            // label11
            // 
            label11.AutoSize = true;
            label11.Location = new Point(16, 9);
            label11.Name = "label11";
            label11.Size = new Size(114, 13);
            label11.TabIndex = 58;
            label11.Text = "For the period through:";
            // 
            // textBox14
            // 
            textBox14.Location = new Point(136, 6);
            textBox14.Name = "textBox14";
            textBox14.Size = new Size(117, 20);
            textBox14.TabIndex = 57;
            // 
            // label4
            // 
            label4.AutoSize = true;
            label4.Location = new Point(67, 15);
            label4.Name = "label4";
            label4.Size = new Size(86, 13);
            label4.TabIndex = 270;
            label4.Text = "Schedule Name:";
            // 
            // textBox2
            // 
            textBox2.Location = new Point(157, 12);
            textBox2.Name = "textBox2";
            textBox2.Size = new Size(327, 20);
            textBox2.TabIndex = 269;
            // 
            // button10
            // 
            button10.Location = new Point(161, 699);
            button10.Name = "button10";
            button10.Size = new Size(88, 41);
            button10.TabIndex = 274;
            button10.Text = "OK";
            button10.UseVisualStyleBackColor = true;
            button10.Click += button10_Click;
            // 
            // button11
            // 
            button11.DialogResult = DialogResult.Cancel;
            button11.Location = new Point(297, 699);
            button11.Name = "button11";
            button11.Size = new Size(88, 42);
            button11.TabIndex = 273;
            button11.Text = "Cancel";
            button11.UseVisualStyleBackColor = true;
            button11.Click += button11_Click;
            // 
            // tabControl1
            // 
            tabControl1.Appearance = TabAppearance.FlatButtons;
            tabControl1.Controls.Add(tabPage1);
            tabControl1.Controls.Add(tabPage2);
            tabControl1.Controls.Add(tabPage3);
            tabControl1.Controls.Add(tabPage4);
            tabControl1.Controls.Add(tabPage5);
            tabControl1.Controls.Add(tabPage6);
            tabControl1.Controls.Add(tabPage7);
            tabControl1.Controls.Add(tabPage8);
            tabControl1.Controls.Add(tabPage9);
            tabControl1.Controls.Add(tabPage10);
            tabControl1.Controls.Add(tabPage11);
            tabControl1.Controls.Add(tabPage12);
            tabControl1.Location = new Point(12, 107);
            tabControl1.Name = "tabControl1";
            tabControl1.SelectedIndex = 0;
            tabControl1.Size = new Size(526, 586);
            tabControl1.TabIndex = 275;
            tabControl1.Leave += tabControl1_Leave;
            // 
            // tabPage1
            // 
            tabPage1.BackColor = SystemColors.Control;
            tabPage1.Controls.Add(userControl41);
            tabPage1.Controls.Add(userControl21);
            tabPage1.Location = new Point(4, 25);
            tabPage1.Name = "tabPage1";
            tabPage1.Padding = new Padding(3);
            tabPage1.Size = new Size(518, 557);
            tabPage1.TabIndex = 0;
            tabPage1.Leave += tabPage1_Leave;
            // 
            // userControl41
            // 
            userControl41.Location = new Point(6, 185);
            userControl41.Name = "userControl41";
            userControl41.Size = new Size(488, 366);
            userControl41.TabIndex = 2;
            userControl41.Leave += userControl41_Leave;
            // 
            // userControl21
            // 
            userControl21.Location = new Point(90, 6);
            userControl21.Name = "userControl21";
            userControl21.Size = new Size(345, 181);
            userControl21.TabIndex = 1;
            userControl21.Leave += userControl21_Leave;
            // 
            // tabPage2
            // 
            tabPage2.BackColor = SystemColors.Control;
            tabPage2.Controls.Add(userControl42);
            tabPage2.Controls.Add(userControl22);
            tabPage2.Location = new Point(4, 25);
            tabPage2.Name = "tabPage2";
            tabPage2.Padding = new Padding(3);
            tabPage2.Size = new Size(518, 557);
            tabPage2.TabIndex = 1;
            tabPage2.Leave += tabPage2_Leave;
            // 
            // userControl42
            // 
            userControl42.Location = new Point(6, 185);
            userControl42.Name = "userControl42";
            userControl42.Size = new Size(518, 366);
            userControl42.TabIndex = 3;
            userControl42.Load += userControl42_Load;
            // 
            // userControl22
            // 
            userControl22.Location = new Point(90, 6);
            userControl22.Name = "userControl22";
            userControl22.Size = new Size(345, 181);
            userControl22.TabIndex = 1;
            userControl22.Leave += userControl22_Leave;
            // 
            // tabPage3
            // 
            tabPage3.BackColor = SystemColors.Control;
            tabPage3.Controls.Add(userControl43);
            tabPage3.Controls.Add(userControl23);
            tabPage3.Location = new Point(4, 25);
            tabPage3.Name = "tabPage3";
            tabPage3.Size = new Size(518, 557);
            tabPage3.TabIndex = 2;
            tabPage3.Leave += tabPage3_Leave;
            // 
            // userControl43
            // 
            userControl43.Location = new Point(6, 185);
            userControl43.Name = "userControl43";
            userControl43.Size = new Size(518, 366);
            userControl43.TabIndex = 3;
            userControl43.Leave += userControl43_Leave;
            // 
            // userControl23
            // 
            userControl23.Location = new Point(90, 6);
            userControl23.Name = "userControl23";
            userControl23.Size = new Size(345, 181);
            userControl23.TabIndex = 1;
            userControl23.Leave += userControl23_Leave;
            // 
            // tabPage4
            // 
            tabPage4.BackColor = SystemColors.Control;
            tabPage4.Controls.Add(userControl44);
            tabPage4.Controls.Add(userControl24);
            tabPage4.Location = new Point(4, 25);
            tabPage4.Name = "tabPage4";
            tabPage4.Size = new Size(518, 557);
            tabPage4.TabIndex = 3;
            // 
            // userControl44
            // 
            userControl44.Location = new Point(6, 185);
            userControl44.Name = "userControl44";
            userControl44.Size = new Size(518, 366);
            userControl44.TabIndex = 3;
            userControl44.Leave += userControl44_Leave;
            // 
            // userControl24
            // 
            userControl24.Location = new Point(90, 6);
            userControl24.Name = "userControl24";
            userControl24.Size = new Size(345, 181);
            userControl24.TabIndex = 1;
            userControl24.Leave += userControl24_Leave;
            // 
            // tabPage5
            // 
            tabPage5.BackColor = SystemColors.Control;
            tabPage5.Controls.Add(userControl45);
            tabPage5.Controls.Add(userControl25);
            tabPage5.Location = new Point(4, 25);
            tabPage5.Name = "tabPage5";
            tabPage5.Size = new Size(518, 557);
            tabPage5.TabIndex = 4;
            tabPage5.Leave += tabPage5_Leave;
            // 
            // userControl45
            // 
            userControl45.Location = new Point(6, 185);
            userControl45.Name = "userControl45";
            userControl45.Size = new Size(518, 366);
            userControl45.TabIndex = 3;
            userControl45.Leave += userControl45_Leave;
            // 
            // userControl25
            // 
            userControl25.Location = new Point(90, 6);
            userControl25.Name = "userControl25";
            userControl25.Size = new Size(345, 181);
            userControl25.TabIndex = 1;
            userControl25.Leave += userControl25_Leave;
            // 
            // tabPage6
            // 
            tabPage6.BackColor = SystemColors.Control;
            tabPage6.Controls.Add(userControl46);
            tabPage6.Controls.Add(userControl26);
            tabPage6.Location = new Point(4, 25);
            tabPage6.Name = "tabPage6";
            tabPage6.Size = new Size(518, 557);
            tabPage6.TabIndex = 5;
            tabPage6.Leave += tabPage6_Leave;
            // 
            // userControl46
            // 
            userControl46.Location = new Point(6, 185);
            userControl46.Name = "userControl46";
            userControl46.Size = new Size(518, 366);
            userControl46.TabIndex = 4;
            userControl46.Leave += userControl46_Leave;
            // 
            // userControl26
            // 
            userControl26.Location = new Point(90, 6);
            userControl26.Name = "userControl26";
            userControl26.Size = new Size(345, 181);
            userControl26.TabIndex = 1;
            userControl26.Leave += userControl26_Leave;
            // 
            // tabPage7
            // 
            tabPage7.BackColor = SystemColors.Control;
            tabPage7.Controls.Add(userControl27);
            tabPage7.Controls.Add(userControl47);
            tabPage7.Location = new Point(4, 25);
            tabPage7.Name = "tabPage7";
            tabPage7.Size = new Size(518, 557);
            tabPage7.TabIndex = 6;
            tabPage7.Leave += tabPage7_Leave;
            // 
            // userControl27
            // 
            userControl27.Location = new Point(90, 6);
            userControl27.Name = "userControl27";
            userControl27.Size = new Size(345, 181);
            userControl27.TabIndex = 6;
            userControl27.Leave += userControl27_Leave;
            // 
            // userControl47
            // 
            userControl47.Location = new Point(6, 185);
            userControl47.Name = "userControl47";
            userControl47.Size = new Size(518, 366);
            userControl47.TabIndex = 5;
            userControl47.Leave += userControl47_Leave;
            // 
            // tabPage8
            // 
            tabPage8.BackColor = SystemColors.Control;
            tabPage8.Controls.Add(userControl28);
            tabPage8.Controls.Add(userControl48);
            tabPage8.Location = new Point(4, 25);
            tabPage8.Name = "tabPage8";
            tabPage8.Size = new Size(518, 557);
            tabPage8.TabIndex = 7;
            tabPage8.Leave += tabPage8_Leave;
            // 
            // userControl28
            // 
            userControl28.Location = new Point(90, 6);
            userControl28.Name = "userControl28";
            userControl28.Size = new Size(345, 181);
            userControl28.TabIndex = 6;
            userControl28.Leave += userControl28_Leave;
            // 
            // userControl48
            // 
            userControl48.Location = new Point(6, 185);
            userControl48.Name = "userControl48";
            userControl48.Size = new Size(518, 366);
            userControl48.TabIndex = 5;
            userControl48.Leave += userControl48_Leave;
            // 
            // tabPage9
            // 
            tabPage9.BackColor = SystemColors.Control;
            tabPage9.Controls.Add(userControl29);
            tabPage9.Controls.Add(userControl49);
            tabPage9.Location = new Point(4, 25);
            tabPage9.Name = "tabPage9";
            tabPage9.Size = new Size(518, 557);
            tabPage9.TabIndex = 8;
            tabPage9.Leave += tabPage9_Leave;
            // 
            // userControl29
            // 
            userControl29.Location = new Point(90, 6);
            userControl29.Name = "userControl29";
            userControl29.Size = new Size(345, 181);
            userControl29.TabIndex = 6;
            userControl29.Leave += userControl29_Leave;
            // 
            // userControl49
            // 
            userControl49.Location = new Point(6, 185);
            userControl49.Name = "userControl49";
            userControl49.Size = new Size(518, 366);
            userControl49.TabIndex = 5;
            userControl49.Leave += userControl49_Leave;
            // 
            // tabPage10
            // 
            tabPage10.BackColor = SystemColors.Control;
            tabPage10.Controls.Add(userControl210);
            tabPage10.Controls.Add(userControl410);
            tabPage10.Location = new Point(4, 25);
            tabPage10.Name = "tabPage10";
            tabPage10.Size = new Size(518, 557);
            tabPage10.TabIndex = 9;
            tabPage10.Leave += tabPage10_Leave;
            // 
            // userControl210
            // 
            userControl210.Location = new Point(90, 6);
            userControl210.Name = "userControl210";
            userControl210.Size = new Size(345, 181);
            userControl210.TabIndex = 6;
            userControl210.Leave += userControl210_Leave;
            // 
            // userControl410
            // 
            userControl410.Location = new Point(6, 185);
            userControl410.Name = "userControl410";
            userControl410.Size = new Size(518, 366);
            userControl410.TabIndex = 5;
            userControl410.Leave += userControl410_Leave;
            // 
            // tabPage11
            // 
            tabPage11.BackColor = SystemColors.Control;
            tabPage11.Controls.Add(userControl211);
            tabPage11.Controls.Add(userControl411);
            tabPage11.Location = new Point(4, 25);
            tabPage11.Name = "tabPage11";
            tabPage11.Size = new Size(518, 557);
            tabPage11.TabIndex = 10;
            tabPage11.Leave += tabPage11_Leave;
            // 
            // userControl211
            // 
            userControl211.Location = new Point(90, 6);
            userControl211.Name = "userControl211";
            userControl211.Size = new Size(345, 181);
            userControl211.TabIndex = 6;
            userControl211.Leave += userControl211_Leave;
            // 
            // userControl411
            // 
            userControl411.Location = new Point(6, 185);
            userControl411.Name = "userControl411";
            userControl411.Size = new Size(518, 366);
            userControl411.TabIndex = 5;
            userControl411.Leave += userControl411_Leave;
            // 
            // tabPage12
            // 
            tabPage12.BackColor = SystemColors.Control;
            tabPage12.Controls.Add(userControl212);
            tabPage12.Controls.Add(userControl412);
            tabPage12.Location = new Point(4, 25);
            tabPage12.Name = "tabPage12";
            tabPage12.Size = new Size(518, 557);
            tabPage12.TabIndex = 11;
            tabPage12.Leave += tabPage12_Leave;
            // 
            // userControl212
            // 
            userControl212.Location = new Point(90, 6);
            userControl212.Name = "userControl212";
            userControl212.Size = new Size(345, 181);
            userControl212.TabIndex = 6;
            userControl212.Leave += userControl212_Leave;
            // 
            // userControl412
            // 
            userControl412.Location = new Point(6, 185);
            userControl412.Name = "userControl412";
            userControl412.Size = new Size(518, 366);
            userControl412.TabIndex = 5;
            userControl412.Leave += userControl412_Leave;
            // 
            // Form154
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(550, 753);
            Controls.Add(tabControl1);
            Controls.Add(button10);
            Controls.Add(button11);
            Controls.Add(textBox1);
            Controls.Add(label1);
            Controls.Add(panel3);
            Controls.Add(label4);
            Controls.Add(textBox2);
            Name = "Form154";
            ShowInTaskbar = false;
            Text = "Form154";
            panel3.ResumeLayout(false);
            panel3.PerformLayout();
            tabControl1.ResumeLayout(false);
            tabPage1.ResumeLayout(false);
            tabPage2.ResumeLayout(false);
            tabPage3.ResumeLayout(false);
            tabPage4.ResumeLayout(false);
            tabPage5.ResumeLayout(false);
            tabPage6.ResumeLayout(false);
            tabPage7.ResumeLayout(false);
            tabPage8.ResumeLayout(false);
            tabPage9.ResumeLayout(false);
            tabPage10.ResumeLayout(false);
            tabPage11.ResumeLayout(false);
            tabPage12.ResumeLayout(false);
            ResumeLayout(false);
            PerformLayout();

        }

        #endregion
    }
}
