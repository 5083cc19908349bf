/*
 * Runs a dialog that edits a schedule of up to twelve pages, each pairing a control of hourly
 * times and values with a control of day-type check boxes. SetData deep-copies the input into
 * theData, scales its values by conversion (and bias) when si is false, clones that into the edit
 * buffer tempData and fills the pages; getdata divides the scaling back out. Leave handlers copy
 * page edits into tempData and chain checkprevious over the pages to find day types still
 * unassigned, opening or disabling later pages to match. OK requires all fifteen types to be
 * covered, writes the day-type strings and makes tempData the result; OKtoggle records which
 * button closed the form.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using EnergyPlusLibrary;
using ALVEREX;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// The form holds two copies of the schedule: theData, which SetData fills and getdata returns,
    /// and tempData, which every page edit writes into. Only the OK path makes theData refer to
    /// tempData, so after Cancel theData still holds the scaled copy of the input, untouched by any
    /// edit. Page N of the tab control always uses userControl1N for its times and values and
    /// userControl2N for its day types. The per-page logic (copyN, testN, leave2N) is written out
    /// once per page rather than looped, so a change to one page's rule has to be repeated on every
    /// page.
    /// </summary>
    public class Form44 : Form
    {
        #region private variables
        /// <summary>
        /// Text shown in textBox1 above the tabs; set by SetData and written to the box by
        /// DataToInterface.
        /// </summary>
        private string caption;
        /// <summary>
        /// When false, SetData multiplies every stored value by conversion, and the eight-argument
        /// overload also adds bias, before the pages are filled. getdata does not read this flag.
        /// </summary>
        private bool si;
        /// <summary>
        /// Offset paired with conversion. Only the eight-argument SetData assigns it, so after the
        /// seven-argument overload it keeps its default of 0 on a new form and getdata takes its
        /// division-only path.
        /// </summary>
        private double bias;
        /// <summary>
        /// Multiplier applied by SetData and divided out again by getdata; a value of 0 makes
        /// getdata produce infinities or NaN.
        /// </summary>
        private double conversion;
        /// <summary>
        /// Schedule name shown in textBox2.
        /// </summary>
        private string schedulename;
        /// <summary>
        /// Date text shown in textBox14.
        /// </summary>
        private string scheduledate;
        private int templimits;
        /// <summary>
        /// Number of pages currently in use. SetData seeds it from the input's ndays, the leave
        /// methods raise or lower it as pages open or close, setpages titles the tabs from it, and
        /// copydaystodata copies it into tempData.ndays as the final page count.
        /// </summary>
        private int temptotal;
        #endregion

        #region public variables
        /// <summary>
        /// Set true only by the OK handler after the completeness check passes; SetData,
        /// DataToInterface and Cancel set it false, so after the dialog closes a caller can read it
        /// to tell OK from Cancel.
        /// </summary>
        public Boolean OKtoggle;
        #endregion

        #region variables
        /// <summary>
        /// Working copy returned by getdata. equatedates writes into its dayinfo array slot by
        /// slot, so the instance created here must already carry a dayinfo array large enough for
        /// every day copied into it. After OK this field refers to the same object as tempData.
        /// </summary>
        EPthroughdate theData = new EPthroughdate();
        /// <summary>
        /// Edit buffer changed by the copyN methods, the leave methods and copydaystodata.
        /// copydaystodata nulls its dayinfo entries from the page count up to index 11, so its
        /// dayinfo array needs twelve slots.
        /// </summary>
        EPthroughdate tempData = new EPthroughdate();
        /// <summary>
        /// Limits object handed unchanged to every times-and-values control each time that control
        /// is loaded.
        /// </summary>
        EPscheduletypelimits limit = new EPscheduletypelimits();
        #endregion

        #region public functions
        /// <summary>
        /// Builds the controls, then gives keyboard focus to the schedule-name box and scrolls it
        /// into view; the schedule itself stays empty until one of the SetData overloads is called.
        /// </summary>
        public Form44()
        {
            InitializeComponent();
            textBox2.Select();
            this.ScrollControlIntoView(textBox2);
            this.ActiveControl = textBox2;
        }

        /// <summary>
        /// Loads the dialog without an offset: the input is deep-copied into theData, and when si
        /// is false each stored value is multiplied by conversion, so 10 with conversion 3.28084
        /// becomes 32.8084. The scaled data is then cloned into tempData, the text boxes and page
        /// controls are filled, and the tab titles are set from the input's ndays.
        /// </summary>
        public void SetData(EPthroughdate indata, string inname, string indate, EPscheduletypelimits inlimit, bool insi, double inconversion, string incaption)
        {
            {
                #region setting variables
                caption = incaption;
                OKtoggle = false;
                // equatedates builds new day and time-limit objects for theData, so the scaling
                // below changes only the copy and never indata.
                equatedates(indata, theData);
                si = insi;
                conversion = inconversion;
                if (si == false)
                {//converting si to ip by conversion
                    for (int i = 0; i < theData.ndays; i++)
                    {
                        for (int j = 0; j < theData.dayinfo[i].nlimits; j++)
                        {
                            // Only the first nlimits entries of each day are scaled; entries past
                            // nlimits are never touched.
                            theData.dayinfo[i].times[j].value = theData.dayinfo[i].times[j].value * this.conversion;
                        }
                    }
                }
                // tempData is cloned from the already scaled theData, so edits start from the same
                // numbers the pages show.
                equatedates(theData, tempData);
                templimits = indata.ndays;
                schedulename = inname;
                scheduledate = indate;
                limit = inlimit;
                // DataToInterface reads theData, so it has to run after the scaling above.
                DataToInterface();
                #endregion
                // Starting temptotal at the input's day count means tabs beyond that count get
                // empty titles until a leave method opens their pages.
                temptotal = indata.ndays;
                setpages();
            }
        }

        /// <summary>
        /// Titles the twelve tabs from temptotal: each tab whose page number is at most temptotal
        /// reads "Page n of total" and the rest are blanked. With temptotal 3, tabs 1 to 3 read
        /// "Page 1 of 3" to "Page 3 of 3" and tabs 4 to 12 get empty text; temptotal 0 blanks every
        /// tab, and any value above 12 still titles all twelve.
        /// </summary>
        private void setpages()
        {
            int totaldays = temptotal;
            string[] titlestring = new string[12];
            for (int i = 0; i < 12; i++)
            {
                // i counts from 0, so page i + 1 gets a title when i + 1 does not exceed the page
                // count.
                if (i + 1 <= totaldays)
                {
                    titlestring[i] = "Page " + (i + 1) + " of " + totaldays;
                }
                else
                {
                    titlestring[i] = "";
                }
            }
            // The tab pages are separate fields, so the twelve titles are assigned one by one in
            // page order.
            tabPage1.Text = titlestring[0];
            tabPage2.Text = titlestring[1];
            tabPage3.Text = titlestring[2];
            tabPage4.Text = titlestring[3];
            tabPage5.Text = titlestring[4];
            tabPage6.Text = titlestring[5];
            tabPage7.Text = titlestring[6];
            tabPage8.Text = titlestring[7];
            tabPage9.Text = titlestring[8];
            tabPage10.Text = titlestring[9];
            tabPage11.Text = titlestring[10];
            tabPage12.Text = titlestring[11];
        }

        /// <summary>
        /// Same loading sequence as the seven-argument overload, but it also stores inbias and,
        /// when si is false, maps every value v to v * conversion + inbias. With conversion 1.8 and
        /// bias 32 a stored 20 becomes 68, and getdata later maps 68 back to (68 - 32) / 1.8 = 20.
        /// An inbias of 0 makes this overload behave like the other one.
        /// </summary>
        public void SetData(EPthroughdate indata, string inname, string indate, EPscheduletypelimits inlimit, bool insi, double inconversion, double inbias, string incaption)
        {
            #region setting variables
            caption = incaption;
            OKtoggle = false;
            equatedates(indata, theData);
            si = insi;
            conversion = inconversion;
            // Kept so getdata can undo the offset; it is stored whether or not si is false.
            bias = inbias;
            if (si == false)//converting si to ip by a conversion and a bias.
            {
                for (int i = 0; i < theData.ndays; i++)
                {
                    for (int j = 0; j < theData.dayinfo[i].nlimits; j++)
                    {
                        theData.dayinfo[i].times[j].value = theData.dayinfo[i].times[j].value * this.conversion + inbias;
                    }
                }
            }
            // As in the other overload, the edit buffer starts from the scaled numbers rather than
            // from indata.
            equatedates(theData, tempData);
            templimits = indata.ndays;
            schedulename = inname;
            scheduledate = indate;
            limit = inlimit;
            DataToInterface();
            #endregion
            temptotal = indata.ndays;
            setpages();
        }

        /// <summary>
        /// Returns theData after dividing, for every day, each of its first nlimits values by
        /// conversion, subtracting bias first when bias is nonzero. The change is made in place on
        /// the object it returns, and after OK that object is tempData, so each further call
        /// divides again: with conversion 2 and bias 0 a value of 40 comes back as 20 on the first
        /// call and 10 on the second.
        /// </summary>
        public EPthroughdate getdata()
        {
            for (int i = 0; i < theData.ndays; i++)
            {
                for (int j = 0; j < theData.dayinfo[i].nlimits; j++)
                {
                    // The path is chosen by comparing bias exactly with 0, so any nonzero offset,
                    // however small, takes the subtraction path.
                    if (bias == 0)//from ip to si by a conversion
                    {
                        theData.dayinfo[i].times[j].value = theData.dayinfo[i].times[j].value / conversion;
                    }
                    else
                    {//from ip to si by a conversion and a bias.
                        // Inverse of the eight-argument SetData: with conversion 1.8 and bias 32,
                        // a value of 50 becomes (50 - 32) / 1.8 = 10.
                        theData.dayinfo[i].times[j].value = (theData.dayinfo[i].times[j].value - bias) / conversion;
                    }
                }
            }
            // The caller receives the form's own object, not a copy, so later changes made through
            // the form or through the caller are shared.
            return theData;
        }
        #endregion

        #region private functions
        /// <summary>
        /// Deep-copies sch1 into sch2: day, month and ndays, then for each of the first ndays days
        /// a new EPscheduledays with its day types, interpolate flag and nlimits, holding new
        /// EPtimelimits with hour, minute and value. Because every day and time entry is newly
        /// created, later changes to sch2 never reach sch1. sch2 must already have a dayinfo array
        /// of at least ndays slots, and each new EPscheduledays must come with a times array of at
        /// least nlimits slots.
        /// </summary>
        private void equatedates(EPthroughdate sch1, EPthroughdate sch2)
        {//used to copy values between structures
            sch2.day = sch1.day;
            sch2.month = sch1.month;
            sch2.ndays = sch1.ndays;
            for (int i = 0; i < sch2.ndays; i++)
            {
                // Replacing the slot with a new object discards whatever sch2 held there before,
                // including time entries past the new nlimits.
                sch2.dayinfo[i] = new EPscheduledays();
                sch2.dayinfo[i].daytypes = sch1.dayinfo[i].daytypes;
                sch2.dayinfo[i].interpolate = sch1.dayinfo[i].interpolate;
                sch2.dayinfo[i].nlimits = sch1.dayinfo[i].nlimits;
                for (int j = 0; j < sch2.dayinfo[i].nlimits; j++)
                {
                    // Only the first nlimits time entries are created, so in sch2 the slots after
                    // them are left as the new EPscheduledays provides them.
                    sch2.dayinfo[i].times[j] = new EPtimelimits();
                    sch2.dayinfo[i].times[j].hour = sch1.dayinfo[i].times[j].hour;
                    sch2.dayinfo[i].times[j].minute = sch1.dayinfo[i].times[j].minute;
                    sch2.dayinfo[i].times[j].value = sch1.dayinfo[i].times[j].value;
                }
            }
        }

        /// <summary>
        /// Pushes theData into the controls: the name, date and caption boxes, each page's hours
        /// and values, and each page's day-type check boxes. Pages numbered above theData.ndays
        /// have both of their controls disabled. Day types are loaded in page order because each
        /// page's blocked set is derived through checkprevious from the page before it: page 1
        /// starts with nothing blocked and every later page inherits what earlier pages already
        /// claimed.
        /// </summary>
        private void DataToInterface()
        {
            // Reloading clears the OK flag, so it reads true only when OK was pressed after the
            // most recent load.
            OKtoggle = false;
            textBox2.Text = schedulename;
            textBox14.Text = scheduledate;
            textBox1.Text = caption;
            // Each hour and value buffer holds 24 entries, so every day's nlimits must not exceed
            // 24; the check-state buffers hold the 16 flags daysplit returns and the blocked
            // buffers the 15 flags checkprevious returns.
            int[] hours1 = new int[24];
            double[] values1 = new double[24];
            bool[] day1 = new bool[16];
            bool[] day2 = new bool[15];
            int[] hours2 = new int[24];
            double[] values2 = new double[24];
            bool[] day1a = new bool[16];
            bool[] day2a = new bool[15];
            int[] hours3 = new int[24];
            double[] values3 = new double[24];
            bool[] day1b = new bool[16];
            bool[] day2b = new bool[15];
            int[] hours4 = new int[24];
            double[] values4 = new double[24];
            bool[] day1c = new bool[16];
            bool[] day2c = new bool[15];
            int[] hours5 = new int[24];
            double[] values5 = new double[24];
            bool[] day1d = new bool[16];
            bool[] day2d = new bool[15];
            int[] hours6 = new int[24];
            double[] values6 = new double[24];
            bool[] day1e = new bool[16];
            bool[] day2e = new bool[15];
            int[] hours7 = new int[24];
            double[] values7 = new double[24];
            bool[] day1f = new bool[16];
            bool[] day2f = new bool[15];
            int[] hours8 = new int[24];
            double[] values8 = new double[24];
            bool[] day1g = new bool[16];
            bool[] day2g = new bool[15];
            int[] hours9 = new int[24];
            double[] values9 = new double[24];
            bool[] day1h = new bool[16];
            bool[] day2h = new bool[15];
            int[] hours10 = new int[24];
            double[] values10 = new double[24];
            bool[] day1i = new bool[16];
            bool[] day2i = new bool[15];
            int[] hours11 = new int[24];
            double[] values11 = new double[24];
            bool[] day1j = new bool[16];
            bool[] day2j = new bool[15];
            int[] hours12 = new int[24];
            double[] values12 = new double[24];
            bool[] day1k = new bool[16];
            bool[] day2k = new bool[15];
            #region loading custom control datasets
            // Page 1 is loaded unconditionally, so theData must hold at least one day.
            for (int i = 0; i < theData.dayinfo[0].nlimits; i++)
            {
                hours1[i] = theData.dayinfo[0].times[i].hour;
                values1[i] = theData.dayinfo[0].times[i].value;
            }
            // nlimits is passed alongside the buffers; every buffer entry after it is 0.
            userControl11.SetData(theData.dayinfo[0].nlimits, hours1, values1, limit);
            // Each later page follows the same pattern: load it when ndays reaches its number,
            // otherwise disable both of its controls, so with ndays 3 pages 4 to 12 are disabled.
            if (theData.ndays >= 2)
            {
                for (int i = 0; i < theData.dayinfo[1].nlimits; i++)
                {
                    hours2[i] = theData.dayinfo[1].times[i].hour;
                    values2[i] = theData.dayinfo[1].times[i].value;
                }
                userControl12.SetData(theData.dayinfo[1].nlimits, hours2, values2, limit);
            }
            else
            {
                // The check-box control and the times control of the page are disabled together,
                // keeping a page either wholly usable or wholly off.
                userControl22.Enabled = false;
                userControl12.Enabled = false;
            }
            if (theData.ndays >= 3)
            {
                for (int i = 0; i < theData.dayinfo[2].nlimits; i++)
                {
                    hours3[i] = theData.dayinfo[2].times[i].hour;
                    values3[i] = theData.dayinfo[2].times[i].value;
                }
                userControl13.SetData(theData.dayinfo[2].nlimits, hours3, values3, limit);
            }
            else
            {
                userControl23.Enabled = false;
                userControl13.Enabled = false;
            }
            if (theData.ndays >= 4)
            {
                for (int i = 0; i < theData.dayinfo[3].nlimits; i++)
                {
                    hours4[i] = theData.dayinfo[3].times[i].hour;
                    values4[i] = theData.dayinfo[3].times[i].value;
                }
                userControl14.SetData(theData.dayinfo[3].nlimits, hours4, values4, limit);
            }
            else
            {
                userControl24.Enabled = false;
                userControl14.Enabled = false;
            }
            if (theData.ndays >= 5)
            {
                for (int i = 0; i < theData.dayinfo[4].nlimits; i++)
                {
                    hours5[i] = theData.dayinfo[4].times[i].hour;
                    values5[i] = theData.dayinfo[4].times[i].value;
                }
                userControl15.SetData(theData.dayinfo[4].nlimits, hours5, values5, limit);
            }
            else
            {
                userControl25.Enabled = false;
                userControl15.Enabled = false;
            }
            if (theData.ndays >= 6)
            {
                for (int i = 0; i < theData.dayinfo[5].nlimits; i++)
                {
                    hours6[i] = theData.dayinfo[5].times[i].hour;
                    values6[i] = theData.dayinfo[5].times[i].value;
                }
                userControl16.SetData(theData.dayinfo[5].nlimits, hours6, values6, limit);
            }
            else
            {
                userControl26.Enabled = false;
                userControl16.Enabled = false;
            }
            if (theData.ndays >= 7)
            {
                for (int i = 0; i < theData.dayinfo[6].nlimits; i++)
                {
                    hours7[i] = theData.dayinfo[6].times[i].hour;
                    values7[i] = theData.dayinfo[6].times[i].value;
                }
                userControl17.SetData(theData.dayinfo[6].nlimits, hours7, values7, limit);
            }
            else
            {
                userControl27.Enabled = false;
                userControl17.Enabled = false;
            }
            if (theData.ndays >= 8)
            {
                for (int i = 0; i < theData.dayinfo[7].nlimits; i++)
                {
                    hours8[i] = theData.dayinfo[7].times[i].hour;
                    values8[i] = theData.dayinfo[7].times[i].value;
                }
                userControl18.SetData(theData.dayinfo[7].nlimits, hours8, values8, limit);
            }
            else
            {
                userControl28.Enabled = false;
                userControl18.Enabled = false;
            }
            if (theData.ndays >= 9)
            {
                for (int i = 0; i < theData.dayinfo[8].nlimits; i++)
                {
                    hours9[i] = theData.dayinfo[8].times[i].hour;
                    values9[i] = theData.dayinfo[8].times[i].value;
                }
                userControl19.SetData(theData.dayinfo[8].nlimits, hours9, values9, limit);
            }
            else
            {
                userControl29.Enabled = false;
                userControl19.Enabled = false;
            }
            if (theData.ndays >= 10)
            {
                for (int i = 0; i < theData.dayinfo[9].nlimits; i++)
                {
                    hours10[i] = theData.dayinfo[9].times[i].hour;
                    values10[i] = theData.dayinfo[9].times[i].value;
                }
                userControl110.SetData(theData.dayinfo[9].nlimits, hours10, values10, limit);
            }
            else
            {
                userControl210.Enabled = false;
                userControl110.Enabled = false;
            }
            if (theData.ndays >= 11)
            {
                for (int i = 0; i < theData.dayinfo[10].nlimits; i++)
                {
                    hours11[i] = theData.dayinfo[10].times[i].hour;
                    values11[i] = theData.dayinfo[10].times[i].value;
                }
                userControl111.SetData(theData.dayinfo[10].nlimits, hours11, values11, limit);
            }
            else
            {
                userControl211.Enabled = false;
                userControl111.Enabled = false;
            }
            // The last page is tested with == 12 rather than >= 12; for any ndays up to 12 the two
            // agree.
            if (theData.ndays == 12)
            {
                for (int i = 0; i < theData.dayinfo[11].nlimits; i++)
                {
                    hours12[i] = theData.dayinfo[11].times[i].hour;
                    values12[i] = theData.dayinfo[11].times[i].value;
                }
                userControl112.SetData(theData.dayinfo[11].nlimits, hours12, values12, limit);
            }
            else
            {
                userControl212.Enabled = false;
                userControl112.Enabled = false;
            }
            // daysplit turns page 1's day-type string into 16 check states; "Weekdays Holidays",
            // for example, sets indexes 1 and 10.
            day1 = daysplit(theData.dayinfo[0].daytypes);
            // Nothing can already be claimed on page 1, so its blocked set is all false.
            for (int i = 0; i < 15; i++)
            {
                day2[i] = false;
            }
            // Page 1's check boxes get its stored checks and an empty blocked set.
            userControl21.SetData(day1, day2);//sets the check boxes for when the day apply
            if (theData.ndays >= 2)
            {
                day1a = daysplit(theData.dayinfo[1].daytypes);
                // Page 2's blocked set comes from page 1's checks and page 1's blocked set; every
                // later page repeats this with its predecessor, so a type claimed on any earlier
                // page stays blocked on every page after it.
                day2a = checkprevious(day1, day2);
                userControl22.SetData(day1a, day2a);
            }
            if (theData.ndays >= 3)
            {
                day1b = daysplit(theData.dayinfo[2].daytypes);
                day2b = checkprevious(day1a, day2a);
                userControl23.SetData(day1b, day2b);
            }
            if (theData.ndays >= 4)
            {
                day1c = daysplit(theData.dayinfo[3].daytypes);
                day2c = checkprevious(day1b, day2b);
                userControl24.SetData(day1c, day2c);
            }
            if (theData.ndays >= 5)
            {
                day1d = daysplit(theData.dayinfo[4].daytypes);
                day2d = checkprevious(day1c, day2c);
                userControl25.SetData(day1d, day2d);
            }
            if (theData.ndays >= 6)
            {
                day1e = daysplit(theData.dayinfo[5].daytypes);
                day2e = checkprevious(day1d, day2d);
                userControl26.SetData(day1e, day2e);
            }
            if (theData.ndays >= 7)
            {
                day1f = daysplit(theData.dayinfo[6].daytypes);
                day2f = checkprevious(day1e, day2e);
                userControl27.SetData(day1f, day2f);
            }
            if (theData.ndays >= 8)
            {
                day1g = daysplit(theData.dayinfo[7].daytypes);
                day2g = checkprevious(day1f, day2f);
                userControl28.SetData(day1g, day2g);
            }
            if (theData.ndays >= 9)
            {
                day1h = daysplit(theData.dayinfo[8].daytypes);
                day2h = checkprevious(day1g, day2g);
                userControl29.SetData(day1h, day2h);
            }
            if (theData.ndays >= 10)
            {
                day1i = daysplit(theData.dayinfo[9].daytypes);
                day2i = checkprevious(day1h, day2h);
                userControl210.SetData(day1i, day2i);
            }
            if (theData.ndays >= 11)
            {
                day1j = daysplit(theData.dayinfo[10].daytypes);
                day2j = checkprevious(day1i, day2i);
                userControl211.SetData(day1j, day2j);
            }
            if (theData.ndays >= 12)
            {
                day1k = daysplit(theData.dayinfo[11].daytypes);
                day2k = checkprevious(day1j, day2j);
                userControl212.SetData(day1k, day2k);
            }
            #endregion
        }

        /// <summary>
        /// Computes the next page's blocked set from the previous page's checks and blocked set. A
        /// checked AllDays blocks all fifteen types; a checked group blocks itself, AllDays and its
        /// member days; a checked single day blocks itself, AllDays and the group containing it;
        /// the ungrouped types block themselves and AllDays. Anything already blocked stays
        /// blocked. Only indexes 0 to 14 of prevchecked are read, so index 15 from daysplit has no
        /// effect. Example: Weekdays checked blocks 0, 1 and 5 to 9, leaving 8 types free.
        /// </summary>
        private Boolean[] checkprevious(Boolean[] prevchecked, Boolean[] prevcantcheck)
        {//deterimes which values can be checked based on the previous screens already checked values
            // The result starts all false, so only the rules below and the carried-over blocks can
            // mark a type blocked.
            Boolean[] checkedlist = new Boolean[15];
            for (int i = 0; i < 15; i++)
            {
                checkedlist[i] = false;
            }
            // AllDays fills the whole set at once; the branches below can then only set entries
            // that are already true.
            if (prevchecked[0] == true)
            {
                for (int i = 0; i < 15; i++)
                {
                    checkedlist[i] = true;
                }
            }

            // Weekdays blocks itself, AllDays and each of Monday to Friday, so none of them can be
            // claimed again on a later page.
            if (prevchecked[1] == true)
            {
                checkedlist[0] = true;//all days
                checkedlist[1] = true;//weekdays
                checkedlist[5] = true;//monday
                checkedlist[6] = true;//Tuesday
                checkedlist[7] = true;//Wednesday
                checkedlist[8] = true;//Thursday
                checkedlist[9] = true;//Friday
            }

            // Weekends blocks itself, AllDays, Saturday and Sunday in the same way.
            if (prevchecked[2] == true)
            {
                checkedlist[0] = true;//all days
                checkedlist[2] = true;//Weekends
                checkedlist[3] = true;//Saturday
                checkedlist[4] = true;//Sunday
            }

            // A single weekend day blocks the Weekends group too, so once Saturday is taken the
            // group can no longer be claimed later; Saturday and Sunday checked on separate pages
            // together block indexes 0, 2, 3 and 4.
            if (prevchecked[3] == true)
            {
                checkedlist[0] = true;//all days
                checkedlist[3] = true;//Saturday
                checkedlist[2] = true;//Weekends
            }

            if (prevchecked[4] == true)
            {
                checkedlist[0] = true;//all days
                checkedlist[2] = true;//Weekends
                checkedlist[4] = true;//Sunday
            }

            // Each single weekday likewise blocks the Weekdays group along with AllDays, so Monday
            // on one page rules out Weekdays on every later page.
            if (prevchecked[5] == true)
            {
                checkedlist[0] = true;//all days
                checkedlist[1] = true;//Weekdays
                checkedlist[5] = true;//Monday

            }

            if (prevchecked[6] == true)
            {
                checkedlist[0] = true;//all days
                checkedlist[1] = true;//Weekdays
                checkedlist[6] = true;//Tuesday
            }

            if (prevchecked[7] == true)
            {
                checkedlist[0] = true;//all days
                checkedlist[1] = true;//Weekdays
                checkedlist[7] = true;//Wednesday
            }

            if (prevchecked[8] == true)
            {
                checkedlist[0] = true;//all days
                checkedlist[1] = true;//Weekdays
                checkedlist[8] = true;//Thursday
            }

            if (prevchecked[9] == true)
            {
                checkedlist[0] = true;//all days
                checkedlist[1] = true;//Weekdays
                checkedlist[9] = true;//Friday
            }

            // Holidays, the two design days and the two custom days belong to no group, so each
            // blocks only itself and AllDays.
            if (prevchecked[10] == true)
            {
                checkedlist[0] = true;//all days
                checkedlist[10] = true;//holidays
            }

            if (prevchecked[11] == true)
            {
                checkedlist[0] = true;//all days
                checkedlist[11] = true;//SummerDesignDay
            }

            if (prevchecked[12] == true)
            {
                checkedlist[0] = true;//all days
                checkedlist[12] = true;//WinterDesignDay
            }

            if (prevchecked[13] == true)
            {
                checkedlist[0] = true;//all days
                checkedlist[13] = true;//CustomDay1
            }

            if (prevchecked[14] == true)
            {
                checkedlist[0] = true;//all days
                checkedlist[14] = true;//CustomDay2
            }

            // Because each call receives the previous page's result as prevcantcheck, this merge
            // is what carries blocks forward across any number of pages.
            for (int i = 0; i < 15; i++)
            {
                if (prevcantcheck[i] == true)
                {
                    checkedlist[i] = true;//if the option cannot be checked in the current screen than it cannot be checked in the next screen
                }
            }
            return checkedlist;
        }

        /// <summary>
        /// Parses a space-separated day-type string into 16 flags: 0 AllDays, 1 Weekdays, 2
        /// Weekends, 3 Saturday, 4 Sunday, 5 to 9 Monday to Friday, 10 Holidays, 11
        /// SummerDesignDay, 12 WinterDesignDay, 13 CustomDay1, 14 CustomDay2, 15 AllOtherDays.
        /// Words match exactly and case-sensitively, except that both Weekdays and WeekDays set
        /// index 1; unknown words are ignored, a repeated word just sets its flag again, and an
        /// empty string gives all false. The input must not be null, since Split is called on it.
        /// </summary>
        private bool[] daysplit(string inputstring)
        {
            bool[] returnarray = new bool[16];
            for (int i = 0; i < 16; i++)
            {
                returnarray[i] = false;
            }
            // RemoveEmptyEntries makes runs of spaces and a leading space harmless, which matters
            // because copydaystodata writes each name with a space in front.
            String[] words = inputstring.Split(new string[] { " " }, StringSplitOptions.RemoveEmptyEntries);
            foreach (string word in words)
            {
                if (word == "AllDays")
                {
                    returnarray[0] = true;
                }
                // Both spellings of the weekday group map to the same flag, so either form in
                // stored data loads the same check box.
                if (word == "Weekdays" || word == "WeekDays")
                {
                    returnarray[1] = true;
                }
                if (word == "Weekends")
                {
                    returnarray[2] = true;
                }
                if (word == "Saturday")
                {
                    returnarray[3] = true;
                }
                if (word == "Sunday")
                {
                    returnarray[4] = true;
                }
                if (word == "Monday")
                {
                    returnarray[5] = true;
                }
                if (word == "Tuesday")
                {
                    returnarray[6] = true;
                }
                if (word == "Wednesday")
                {
                    returnarray[7] = true;
                }
                if (word == "Thursday")
                {
                    returnarray[8] = true;
                }
                if (word == "Friday")
                {
                    returnarray[9] = true;
                }
                if (word == "Holidays")
                {
                    returnarray[10] = true;
                }
                if (word == "SummerDesignDay")
                {
                    returnarray[11] = true;
                }
                if (word == "WinterDesignDay")
                {
                    returnarray[12] = true;
                }
                if (word == "CustomDay1")
                {
                    returnarray[13] = true;
                }
                if (word == "CustomDay2")
                {
                    returnarray[14] = true;
                }
                // Index 15 is returned for the caller's check boxes but plays no part in
                // checkprevious, which reads only indexes 0 to 14.
                if (word == "AllOtherDays")
                {
                    returnarray[15] = true;
                }

            }
            return returnarray;
        }

        /// <summary>
        /// Wired to the Enter event of the first tab but does nothing.
        /// </summary>
        private void tabPage1_Enter(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Re-runs every page's leave step in page order, since each step reads the checks of all
        /// pages before it and updates tempData.ndays and temptotal for the steps after it;
        /// setpages then retitles the tabs from the final temptotal. leave211 runs last and leaves
        /// tempData.ndays at 11 or 12 for any starting value from 0 to 12, so the true page count
        /// survives only in temptotal, which copydaystodata uses.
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
            // Titles are refreshed once, after all the leave steps have settled temptotal.
            setpages();
        }

        /// <summary>
        /// Bound to both Leave and MouseLeave of page 1's times control, so page 1's hours and
        /// values reach tempData whenever focus or the pointer leaves it.
        /// </summary>
        private void userControl11_Leave(object sender, EventArgs e)
        {
            copy1();
        }

        /// <summary>
        /// Copies page 1's times control into tempData.dayinfo[0]. The day's length is the position
        /// of the last nonzero hour: hours 6, 18 and 24 followed by zeros give nlimits 3, and a
        /// zero hour placed before a later nonzero one is kept as an entry. Existing time objects
        /// are reused and only hour and value are written, so their minute stays as it was, and
        /// entries past the new nlimits are not cleared. tempData.dayinfo[0] must already exist.
        /// </summary>
        private void copy1()
        {
            int[] times = new int[24];
            int totaltimes = 0;
            double[] values = new double[24];
            times = userControl11.gettimes();
            values = userControl11.getvalues();
            // All 24 hours are scanned, so gettimes must return at least 24 entries; getvalues
            // needs as many entries as the last nonzero hour's position.
            for (int i = 0; i < 24; i++)
            {
                if (times[i] != 0)
                {
                    totaltimes = i + 1;
                }
            }
            // A page whose hours are all zero sets nlimits to 0, leaving the day with no time
            // limits.
            tempData.dayinfo[0].nlimits = totaltimes;
            for (int j = 0; j < totaltimes; j++)
            {
                // A slot can be null when the day grows past its earlier nlimits, since
                // equatedates created only the first nlimits entries.
                if (tempData.dayinfo[0].times[j] == null)
                {
                    tempData.dayinfo[0].times[j] = new EPtimelimits();
                }
                tempData.dayinfo[0].times[j].hour = times[j];
                tempData.dayinfo[0].times[j].value = values[j];
            }
        }

        /// <summary>
        /// Bound only to Leave of page 2's times control; unlike page 1, leaving it with the
        /// pointer does not trigger the copy.
        /// </summary>
        private void userControl12_Leave(object sender, EventArgs e)
        {
            copy2();
        }

        /// <summary>
        /// Page 2 version of copy1, writing userControl12's hours and values into
        /// tempData.dayinfo[1]; the last nonzero hour sets nlimits, and that day must be non-null.
        /// </summary>
        private void copy2()
        {
            int[] times = new int[24];
            int totaltimes = 0;
            double[] values = new double[24];
            times = userControl12.gettimes();
            values = userControl12.getvalues();
            for (int i = 0; i < 24; i++)
            {
                if (times[i] != 0)
                {
                    totaltimes = i + 1;
                }
            }
            tempData.dayinfo[1].nlimits = totaltimes;
            for (int j = 0; j < totaltimes; j++)
            {
                if (tempData.dayinfo[1].times[j] == null)
                {
                    tempData.dayinfo[1].times[j] = new EPtimelimits();
                }
                tempData.dayinfo[1].times[j].hour = times[j];
                tempData.dayinfo[1].times[j].value = values[j];
            }
        }

        private void userControl13_Leave(object sender, EventArgs e)
        {
            copy3();
        }

        /// <summary>
        /// Page 3 version of copy1, filling tempData.dayinfo[2] from userControl13; an all-zero
        /// page leaves the day with nlimits 0.
        /// </summary>
        private void copy3()
        {
            int[] times = new int[24];
            int totaltimes = 0;
            double[] values = new double[24];
            times = userControl13.gettimes();
            values = userControl13.getvalues();
            for (int i = 0; i < 24; i++)
            {
                if (times[i] != 0)
                {
                    totaltimes = i + 1;
                }
            }
            tempData.dayinfo[2].nlimits = totaltimes;
            for (int j = 0; j < totaltimes; j++)
            {
                if (tempData.dayinfo[2].times[j] == null)
                {
                    tempData.dayinfo[2].times[j] = new EPtimelimits();
                }
                tempData.dayinfo[2].times[j].hour = times[j];
                tempData.dayinfo[2].times[j].value = values[j];
            }
        }

        private void userControl14_Leave(object sender, EventArgs e)
        {
            copy4();
        }

        /// <summary>
        /// Page 4 version of copy1, filling tempData.dayinfo[3] from userControl14; with hours 8,
        /// 0, 17 and zeros after, nlimits becomes 3 and the zero hour is kept as the second entry.
        /// </summary>
        private void copy4()
        {
            int[] times = new int[24];
            int totaltimes = 0;
            double[] values = new double[24];
            times = userControl14.gettimes();
            values = userControl14.getvalues();
            for (int i = 0; i < 24; i++)
            {
                if (times[i] != 0)
                {
                    totaltimes = i + 1;
                }
            }
            tempData.dayinfo[3].nlimits = totaltimes;
            for (int j = 0; j < totaltimes; j++)
            {
                if (tempData.dayinfo[3].times[j] == null)
                {
                    tempData.dayinfo[3].times[j] = new EPtimelimits();
                }
                tempData.dayinfo[3].times[j].hour = times[j];
                tempData.dayinfo[3].times[j].value = values[j];
            }
        }

        private void userControl15_Leave(object sender, EventArgs e)
        {
            copy5();
        }

        /// <summary>
        /// Page 5 version of copy1, filling tempData.dayinfo[4] from userControl15; minutes of
        /// reused time entries are left as they were.
        /// </summary>
        private void copy5()
        {
            int[] times = new int[24];
            int totaltimes = 0;
            double[] values = new double[24];
            times = userControl15.gettimes();
            values = userControl15.getvalues();
            for (int i = 0; i < 24; i++)
            {
                if (times[i] != 0)
                {
                    totaltimes = i + 1;
                }
            }
            tempData.dayinfo[4].nlimits = totaltimes;
            for (int j = 0; j < totaltimes; j++)
            {
                if (tempData.dayinfo[4].times[j] == null)
                {
                    tempData.dayinfo[4].times[j] = new EPtimelimits();
                }
                tempData.dayinfo[4].times[j].hour = times[j];
                tempData.dayinfo[4].times[j].value = values[j];
            }
        }

        private void userControl16_Leave(object sender, EventArgs e)
        {
            copy6();
        }

        /// <summary>
        /// Page 6 version of copy1, filling tempData.dayinfo[5] from userControl16.
        /// </summary>
        private void copy6()
        {
            int[] times = new int[24];
            int totaltimes = 0;
            double[] values = new double[24];
            times = userControl16.gettimes();
            values = userControl16.getvalues();
            for (int i = 0; i < 24; i++)
            {
                if (times[i] != 0)
                {
                    totaltimes = i + 1;
                }
            }
            tempData.dayinfo[5].nlimits = totaltimes;
            for (int j = 0; j < totaltimes; j++)
            {
                if (tempData.dayinfo[5].times[j] == null)
                {
                    tempData.dayinfo[5].times[j] = new EPtimelimits();
                }
                tempData.dayinfo[5].times[j].hour = times[j];
                tempData.dayinfo[5].times[j].value = values[j];
            }
        }

        private void userControl17_Leave(object sender, EventArgs e)
        {
            copy7();
        }

        /// <summary>
        /// Page 7 version of copy1, filling tempData.dayinfo[6] from userControl17.
        /// </summary>
        private void copy7()
        {
            int[] times = new int[24];
            int totaltimes = 0;
            double[] values = new double[24];
            times = userControl17.gettimes();
            values = userControl17.getvalues();
            for (int i = 0; i < 24; i++)
            {
                if (times[i] != 0)
                {
                    totaltimes = i + 1;
                }
            }
            tempData.dayinfo[6].nlimits = totaltimes;
            for (int j = 0; j < totaltimes; j++)
            {
                if (tempData.dayinfo[6].times[j] == null)
                {
                    tempData.dayinfo[6].times[j] = new EPtimelimits();
                }
                tempData.dayinfo[6].times[j].hour = times[j];
                tempData.dayinfo[6].times[j].value = values[j];
            }
        }

        private void userControl18_Leave(object sender, EventArgs e)
        {
            copy8();
        }

        /// <summary>
        /// Page 8 version of copy1, filling tempData.dayinfo[7] from userControl18.
        /// </summary>
        private void copy8()
        {
            int[] times = new int[24];
            int totaltimes = 0;
            double[] values = new double[24];
            times = userControl18.gettimes();
            values = userControl18.getvalues();
            for (int i = 0; i < 24; i++)
            {
                if (times[i] != 0)
                {
                    totaltimes = i + 1;
                }
            }
            tempData.dayinfo[7].nlimits = totaltimes;
            for (int j = 0; j < totaltimes; j++)
            {
                if (tempData.dayinfo[7].times[j] == null)
                {
                    tempData.dayinfo[7].times[j] = new EPtimelimits();
                }
                tempData.dayinfo[7].times[j].hour = times[j];
                tempData.dayinfo[7].times[j].value = values[j];
            }
        }

        private void userControl19_Leave(object sender, EventArgs e)
        {
            copy9();
        }

        /// <summary>
        /// Page 9 version of copy1, filling tempData.dayinfo[8] from userControl19.
        /// </summary>
        private void copy9()
        {
            int[] times = new int[24];
            int totaltimes = 0;
            double[] values = new double[24];
            times = userControl19.gettimes();
            values = userControl19.getvalues();
            for (int i = 0; i < 24; i++)
            {
                if (times[i] != 0)
                {
                    totaltimes = i + 1;
                }
            }
            tempData.dayinfo[8].nlimits = totaltimes;
            for (int j = 0; j < totaltimes; j++)
            {
                if (tempData.dayinfo[8].times[j] == null)
                {
                    tempData.dayinfo[8].times[j] = new EPtimelimits();
                }
                tempData.dayinfo[8].times[j].hour = times[j];
                tempData.dayinfo[8].times[j].value = values[j];
            }
        }

        private void userControl110_Leave(object sender, EventArgs e)
        {
            copy10();
        }

        /// <summary>
        /// Page 10 version of copy1, filling tempData.dayinfo[9] from userControl110, the times
        /// control on tab 10.
        /// </summary>
        private void copy10()
        {
            int[] times = new int[24];
            int totaltimes = 0;
            double[] values = new double[24];
            times = userControl110.gettimes();
            values = userControl110.getvalues();
            for (int i = 0; i < 24; i++)
            {
                if (times[i] != 0)
                {
                    totaltimes = i + 1;
                }
            }
            tempData.dayinfo[9].nlimits = totaltimes;
            for (int j = 0; j < totaltimes; j++)
            {
                if (tempData.dayinfo[9].times[j] == null)
                {
                    tempData.dayinfo[9].times[j] = new EPtimelimits();
                }
                tempData.dayinfo[9].times[j].hour = times[j];
                tempData.dayinfo[9].times[j].value = values[j];
            }
        }

        private void userControl111_Leave(object sender, EventArgs e)
        {
            copy11();
        }

        /// <summary>
        /// Page 11 version of copy1, filling tempData.dayinfo[10] from userControl111, the times
        /// control on tab 11.
        /// </summary>
        private void copy11()
        {
            int[] times = new int[24];
            int totaltimes = 0;
            double[] values = new double[24];
            times = userControl111.gettimes();
            values = userControl111.getvalues();
            for (int i = 0; i < 24; i++)
            {
                if (times[i] != 0)
                {
                    totaltimes = i + 1;
                }
            }
            tempData.dayinfo[10].nlimits = totaltimes;
            for (int j = 0; j < totaltimes; j++)
            {
                if (tempData.dayinfo[10].times[j] == null)
                {
                    tempData.dayinfo[10].times[j] = new EPtimelimits();
                }
                tempData.dayinfo[10].times[j].hour = times[j];
                tempData.dayinfo[10].times[j].value = values[j];
            }
        }

        private void userControl112_Leave(object sender, EventArgs e)
        {
            copy12();
        }

        /// <summary>
        /// Page 12 version of copy1, filling tempData.dayinfo[11] from userControl112, the times
        /// control on tab 12.
        /// </summary>
        private void copy12()
        {
            int[] times = new int[24];
            int totaltimes = 0;
            double[] values = new double[24];
            times = userControl112.gettimes();
            values = userControl112.getvalues();
            for (int i = 0; i < 24; i++)
            {
                if (times[i] != 0)
                {
                    totaltimes = i + 1;
                }
            }
            tempData.dayinfo[11].nlimits = totaltimes;
            for (int j = 0; j < totaltimes; j++)
            {
                if (tempData.dayinfo[11].times[j] == null)
                {
                    tempData.dayinfo[11].times[j] = new EPtimelimits();
                }
                tempData.dayinfo[11].times[j].hour = times[j];
                tempData.dayinfo[11].times[j].value = values[j];
            }
        }

        /// <summary>
        /// Returns true when page 1 alone covers every day type: it builds the blocked set after
        /// page 1 with checkprevious and counts the entries still false. With AllDays checked the
        /// count is 0 and the result is true; with only Weekdays checked 8 types stay free and the
        /// result is false. checkstatus is called on the check-box control before its state is
        /// read, as everywhere else in this form.
        /// </summary>
        private Boolean test1()
        {
            Boolean outdata = false;
            Boolean[] day1 = new Boolean[16];
            Boolean[] day2 = new Boolean[15];
            Boolean[] day3 = new Boolean[15];

            userControl21.checkstatus();
            day1 = userControl21.getdata();
            for (int k = 0; k < 15; k++)
            {
                day2[k] = false;
            }
            // The blocked set after a page contains every type checked on it, so an all-true set
            // means each of the fifteen types is claimed somewhere.
            day3 = checkprevious(day1, day2);
            int limit1 = 0;
            for (int k = 0; k < 15; k++)
            {
                if (day3[k] == false)
                {
                    limit1 = limit1 + 1;
                }
            }
            // The count cannot be negative, so the else-if acts as a plain else: the result is
            // true exactly when nothing is left free.
            if (limit1 == 0)
            {
                outdata = true;
            }
            else if (limit1 > 0)
            {
                outdata = false;
            }
            return outdata;
        }

        /// <summary>
        /// Chains checkprevious over pages 1 and 2 and succeeds only if no type is left free after
        /// page 2. Example: Weekdays on page 1 and Weekends on page 2 block indexes 0 to 9, leaving
        /// Holidays, both design days and both custom days free, so the count is 5 and the result
        /// is false.
        /// </summary>
        private Boolean test2()
        {
            Boolean outdata = false;
            Boolean[] day1 = new Boolean[16];
            Boolean[] day2 = new Boolean[15];
            Boolean[] day3a = new Boolean[16];
            Boolean[] day2a = new Boolean[15];
            Boolean[] day4 = new Boolean[15];

            for (int k = 0; k < 15; k++)
            {
                day2[k] = false;
            }

            userControl21.checkstatus();
            day1 = userControl21.getdata();

            userControl22.checkstatus();
            day3a = userControl22.getdata();
            // day2a is page 2's blocked set and day4 the set after page 2; each call feeds the
            // next, so they must run in this order.
            day2a = checkprevious(day1, day2);
            day4 = checkprevious(day3a, day2a);
            int limit2 = 0;
            for (int k = 0; k < 15; k++)
            {
                if (day4[k] == false)
                {
                    limit2 = limit2 + 1;
                }
            }
            if (limit2 == 0)
            {
                outdata = true;
            }
            else if (limit2 > 0)
            {
                outdata = false;
            }
            return outdata;
        }

        /// <summary>
        /// Extends the same chain to page 3: blocked sets are built page by page, each from the
        /// previous page's checks and blocked set, and the result is true only when all fifteen
        /// entries are blocked after page 3.
        /// </summary>
        private Boolean test3()
        {
            Boolean outdata = false;
            Boolean[] day1 = new Boolean[16];
            Boolean[] day2 = new Boolean[15];
            Boolean[] day3a = new Boolean[16];
            Boolean[] day2a = new Boolean[15];
            Boolean[] day3b = new Boolean[16];
            Boolean[] day4 = new Boolean[15];
            Boolean[] day4a = new Boolean[15];

            for (int k = 0; k < 15; k++)
            {
                day2[k] = false;
            }

            userControl21.checkstatus();
            day1 = userControl21.getdata();

            userControl22.checkstatus();
            day3a = userControl22.getdata();
            day2a = checkprevious(day1, day2);

            userControl23.checkstatus();
            day3b = userControl23.getdata();
            // day4 is page 3's blocked set and day4a the set after page 3 that decides the result.
            day4 = checkprevious(day3a, day2a);
            day4a = checkprevious(day3b, day4);
            int limit3 = 0;
            for (int k = 0; k < 15; k++)
            {
                if (day4a[k] == false)
                {
                    limit3 = limit3 + 1;
                }
            }
            if (limit3 == 0)
            {
                outdata = true;
            }
            else if (limit3 > 0)
            {
                outdata = false;
            }
            return outdata;
        }

        /// <summary>
        /// Same check over pages 1 to 4; the variables alternate between a page's 16 check states
        /// (day1, day3a to day3c) and the blocked sets built from them (day2a, day4, day4a, day5).
        /// </summary>
        private Boolean test4()
        {
            Boolean outdata = false;
            Boolean[] day1 = new Boolean[16];
            Boolean[] day2 = new Boolean[15];
            Boolean[] day3a = new Boolean[16];
            Boolean[] day2a = new Boolean[15];
            Boolean[] day3b = new Boolean[16];
            Boolean[] day4 = new Boolean[15];
            Boolean[] day3c = new Boolean[16];
            Boolean[] day4a = new Boolean[15];
            Boolean[] day5 = new Boolean[15];

            for (int k = 0; k < 15; k++)
            {
                day2[k] = false;
            }

            userControl21.checkstatus();
            day1 = userControl21.getdata();

            userControl22.checkstatus();
            day3a = userControl22.getdata();
            day2a = checkprevious(day1, day2);

            userControl23.checkstatus();
            day3b = userControl23.getdata();
            day4 = checkprevious(day3a, day2a);

            userControl24.checkstatus();
            day3c = userControl24.getdata();
            day4a = checkprevious(day3b, day4);
            day5 = checkprevious(day3c, day4a);
            int limit4 = 0;
            for (int k = 0; k < 15; k++)
            {
                if (day5[k] == false)
                {
                    limit4 = limit4 + 1;
                }
            }
            if (limit4 == 0)
            {
                outdata = true;
            }
            else if (limit4 > 0)
            {
                outdata = false;
            }
            return outdata;
        }

        /// <summary>
        /// Same check over pages 1 to 5; day5a, the set after page 5, decides the result.
        /// </summary>
        private Boolean test5()
        {
            Boolean outdata = false;
            Boolean[] day1 = new Boolean[16];
            Boolean[] day2 = new Boolean[15];
            Boolean[] day3a = new Boolean[16];
            Boolean[] day2a = new Boolean[15];
            Boolean[] day3b = new Boolean[16];
            Boolean[] day4 = new Boolean[15];
            Boolean[] day3c = new Boolean[16];
            Boolean[] day4a = new Boolean[15];
            Boolean[] day3d = new Boolean[16];
            Boolean[] day5 = new Boolean[15];
            Boolean[] day5a = new Boolean[15];

            for (int k = 0; k < 15; k++)
            {
                day2[k] = false;
            }

            userControl21.checkstatus();
            day1 = userControl21.getdata();

            userControl22.checkstatus();
            day3a = userControl22.getdata();
            day2a = checkprevious(day1, day2);

            userControl23.checkstatus();
            day3b = userControl23.getdata();
            day4 = checkprevious(day3a, day2a);

            userControl24.checkstatus();
            day3c = userControl24.getdata();
            day4a = checkprevious(day3b, day4);

            userControl25.checkstatus();
            day3d = userControl25.getdata();
            day5 = checkprevious(day3c, day4a);
            day5a = checkprevious(day3d, day5);
            int limit5 = 0;
            for (int k = 0; k < 15; k++)
            {
                if (day5a[k] == false)
                {
                    limit5 = limit5 + 1;
                }
            }
            if (limit5 == 0)
            {
                outdata = true;
            }
            else if (limit5 > 0)
            {
                outdata = false;
            }
            return outdata;
        }

        /// <summary>
        /// Same check over pages 1 to 6; day6, the set after page 6, decides the result.
        /// </summary>
        private Boolean test6()
        {
            Boolean outdata = false;
            Boolean[] day1 = new Boolean[16];
            Boolean[] day2 = new Boolean[15];
            Boolean[] day3a = new Boolean[16];
            Boolean[] day2a = new Boolean[15];
            Boolean[] day3b = new Boolean[16];
            Boolean[] day4 = new Boolean[15];
            Boolean[] day3c = new Boolean[16];
            Boolean[] day4a = new Boolean[15];
            Boolean[] day3d = new Boolean[16];
            Boolean[] day5 = new Boolean[15];
            Boolean[] day3e = new Boolean[16];
            Boolean[] day5a = new Boolean[15];
            Boolean[] day6 = new Boolean[15];

            for (int k = 0; k < 15; k++)
            {
                day2[k] = false;
            }

            userControl21.checkstatus();
            day1 = userControl21.getdata();

            userControl22.checkstatus();
            day3a = userControl22.getdata();
            day2a = checkprevious(day1, day2);

            userControl23.checkstatus();
            day3b = userControl23.getdata();
            day4 = checkprevious(day3a, day2a);

            userControl24.checkstatus();
            day3c = userControl24.getdata();
            day4a = checkprevious(day3b, day4);

            userControl25.checkstatus();
            day3d = userControl25.getdata();
            day5 = checkprevious(day3c, day4a);

            userControl26.checkstatus();
            day3e = userControl26.getdata();
            day5a = checkprevious(day3d, day5);
            day6 = checkprevious(day3e, day5a);
            int limit6 = 0;
            for (int k = 0; k < 15; k++)
            {
                if (day6[k] == false)
                {
                    limit6 = limit6 + 1;
                }
            }
            if (limit6 == 0)
            {
                outdata = true;
            }
            else if (limit6 > 0)
            {
                outdata = false;
            }
            return outdata;
        }

        /// <summary>
        /// Same check over pages 1 to 7; day6a, the set after page 7, decides the result.
        /// </summary>
        private Boolean test7()
        {
            Boolean outdata = false;
            Boolean[] day1 = new Boolean[16];
            Boolean[] day2 = new Boolean[15];
            Boolean[] day3a = new Boolean[16];
            Boolean[] day2a = new Boolean[15];
            Boolean[] day3b = new Boolean[16];
            Boolean[] day4 = new Boolean[15];
            Boolean[] day3c = new Boolean[16];
            Boolean[] day4a = new Boolean[15];
            Boolean[] day3d = new Boolean[16];
            Boolean[] day5 = new Boolean[15];
            Boolean[] day3e = new Boolean[16];
            Boolean[] day5a = new Boolean[15];
            Boolean[] day3f = new Boolean[16];
            Boolean[] day6 = new Boolean[15];
            Boolean[] day6a = new Boolean[15];

            for (int k = 0; k < 15; k++)
            {
                day2[k] = false;
            }

            userControl21.checkstatus();
            day1 = userControl21.getdata();

            userControl22.checkstatus();
            day3a = userControl22.getdata();
            day2a = checkprevious(day1, day2);

            userControl23.checkstatus();
            day3b = userControl23.getdata();
            day4 = checkprevious(day3a, day2a);

            userControl24.checkstatus();
            day3c = userControl24.getdata();
            day4a = checkprevious(day3b, day4);

            userControl25.checkstatus();
            day3d = userControl25.getdata();
            day5 = checkprevious(day3c, day4a);

            userControl26.checkstatus();
            day3e = userControl26.getdata();
            day5a = checkprevious(day3d, day5);

            userControl27.checkstatus();
            day3f = userControl27.getdata();
            day6 = checkprevious(day3e, day5a);
            day6a = checkprevious(day3f, day6);
            int limit7 = 0;
            for (int k = 0; k < 15; k++)
            {
                if (day6a[k] == false)
                {
                    limit7 = limit7 + 1;
                }
            }
            if (limit7 == 0)
            {
                outdata = true;
            }
            else if (limit7 > 0)
            {
                outdata = false;
            }
            return outdata;
        }

        /// <summary>
        /// Same check over pages 1 to 8; day7, the set after page 8, decides the result.
        /// </summary>
        private Boolean test8()
        {
            Boolean outdata = false;
            Boolean[] day1 = new Boolean[16];
            Boolean[] day2 = new Boolean[15];
            Boolean[] day3a = new Boolean[16];
            Boolean[] day2a = new Boolean[15];
            Boolean[] day3b = new Boolean[16];
            Boolean[] day4 = new Boolean[15];
            Boolean[] day3c = new Boolean[16];
            Boolean[] day4a = new Boolean[15];
            Boolean[] day3d = new Boolean[16];
            Boolean[] day5 = new Boolean[15];
            Boolean[] day3e = new Boolean[16];
            Boolean[] day5a = new Boolean[15];
            Boolean[] day3f = new Boolean[16];
            Boolean[] day6 = new Boolean[15];
            Boolean[] day3g = new Boolean[16];
            Boolean[] day6a = new Boolean[15];
            Boolean[] day7 = new Boolean[15];

            for (int k = 0; k < 15; k++)
            {
                day2[k] = false;
            }

            userControl21.checkstatus();
            day1 = userControl21.getdata();

            userControl22.checkstatus();
            day3a = userControl22.getdata();
            day2a = checkprevious(day1, day2);

            userControl23.checkstatus();
            day3b = userControl23.getdata();
            day4 = checkprevious(day3a, day2a);

            userControl24.checkstatus();
            day3c = userControl24.getdata();
            day4a = checkprevious(day3b, day4);

            userControl25.checkstatus();
            day3d = userControl25.getdata();
            day5 = checkprevious(day3c, day4a);

            userControl26.checkstatus();
            day3e = userControl26.getdata();
            day5a = checkprevious(day3d, day5);

            userControl27.checkstatus();
            day3f = userControl27.getdata();
            day6 = checkprevious(day3e, day5a);

            userControl28.checkstatus();
            day3g = userControl28.getdata();
            day6a = checkprevious(day3f, day6);
            day7 = checkprevious(day3g, day6a);
            int limit8 = 0;
            for (int k = 0; k < 15; k++)
            {
                if (day7[k] == false)
                {
                    limit8 = limit8 + 1;
                }
            }
            if (limit8 == 0)
            {
                outdata = true;
            }
            else if (limit8 > 0)
            {
                outdata = false;
            }
            return outdata;
        }

        /// <summary>
        /// Same check over pages 1 to 9; day7a, the set after page 9, decides the result.
        /// </summary>
        private Boolean test9()
        {
            Boolean outdata = false;
            Boolean[] day1 = new Boolean[16];
            Boolean[] day2 = new Boolean[15];
            Boolean[] day3a = new Boolean[16];
            Boolean[] day2a = new Boolean[15];
            Boolean[] day3b = new Boolean[16];
            Boolean[] day4 = new Boolean[15];
            Boolean[] day3c = new Boolean[16];
            Boolean[] day4a = new Boolean[15];
            Boolean[] day3d = new Boolean[16];
            Boolean[] day5 = new Boolean[15];
            Boolean[] day3e = new Boolean[16];
            Boolean[] day5a = new Boolean[15];
            Boolean[] day3f = new Boolean[16];
            Boolean[] day6 = new Boolean[15];
            Boolean[] day3g = new Boolean[16];
            Boolean[] day6a = new Boolean[15];
            Boolean[] day3h = new Boolean[16];
            Boolean[] day7 = new Boolean[15];
            Boolean[] day7a = new Boolean[15];

            for (int k = 0; k < 15; k++)
            {
                day2[k] = false;
            }

            userControl21.checkstatus();
            day1 = userControl21.getdata();

            userControl22.checkstatus();
            day3a = userControl22.getdata();
            day2a = checkprevious(day1, day2);

            userControl23.checkstatus();
            day3b = userControl23.getdata();
            day4 = checkprevious(day3a, day2a);

            userControl24.checkstatus();
            day3c = userControl24.getdata();
            day4a = checkprevious(day3b, day4);

            userControl25.checkstatus();
            day3d = userControl25.getdata();
            day5 = checkprevious(day3c, day4a);

            userControl26.checkstatus();
            day3e = userControl26.getdata();
            day5a = checkprevious(day3d, day5);

            userControl27.checkstatus();
            day3f = userControl27.getdata();
            day6 = checkprevious(day3e, day5a);

            userControl28.checkstatus();
            day3g = userControl28.getdata();
            day6a = checkprevious(day3f, day6);

            userControl29.checkstatus();
            day3h = userControl29.getdata();
            day7 = checkprevious(day3g, day6a);
            day7a = checkprevious(day3h, day7);
            int limit9 = 0;
            for (int k = 0; k < 15; k++)
            {
                if (day7a[k] == false)
                {
                    limit9 = limit9 + 1;
                }
            }
            if (limit9 == 0)
            {
                outdata = true;
            }
            else if (limit9 > 0)
            {
                outdata = false;
            }
            return outdata;
        }

        /// <summary>
        /// Same check over pages 1 to 10, reading userControl210 as page 10; day8 decides the
        /// result.
        /// </summary>
        private Boolean test10()
        {
            Boolean outdata = false;
            Boolean[] day1 = new Boolean[16];
            Boolean[] day2 = new Boolean[15];
            Boolean[] day3a = new Boolean[16];
            Boolean[] day2a = new Boolean[15];
            Boolean[] day3b = new Boolean[16];
            Boolean[] day4 = new Boolean[15];
            Boolean[] day3c = new Boolean[16];
            Boolean[] day4a = new Boolean[15];
            Boolean[] day3d = new Boolean[16];
            Boolean[] day5 = new Boolean[15];
            Boolean[] day3e = new Boolean[16];
            Boolean[] day5a = new Boolean[15];
            Boolean[] day3f = new Boolean[16];
            Boolean[] day6 = new Boolean[15];
            Boolean[] day3g = new Boolean[16];
            Boolean[] day6a = new Boolean[15];
            Boolean[] day3h = new Boolean[16];
            Boolean[] day7 = new Boolean[15];
            Boolean[] day3i = new Boolean[16];
            Boolean[] day7a = new Boolean[15];
            Boolean[] day8 = new Boolean[15];

            for (int k = 0; k < 15; k++)
            {
                day2[k] = false;
            }

            userControl21.checkstatus();
            day1 = userControl21.getdata();

            userControl22.checkstatus();
            day3a = userControl22.getdata();
            day2a = checkprevious(day1, day2);

            userControl23.checkstatus();
            day3b = userControl23.getdata();
            day4 = checkprevious(day3a, day2a);

            userControl24.checkstatus();
            day3c = userControl24.getdata();
            day4a = checkprevious(day3b, day4);

            userControl25.checkstatus();
            day3d = userControl25.getdata();
            day5 = checkprevious(day3c, day4a);

            userControl26.checkstatus();
            day3e = userControl26.getdata();
            day5a = checkprevious(day3d, day5);

            userControl27.checkstatus();
            day3f = userControl27.getdata();
            day6 = checkprevious(day3e, day5a);

            userControl28.checkstatus();
            day3g = userControl28.getdata();
            day6a = checkprevious(day3f, day6);

            userControl29.checkstatus();
            day3h = userControl29.getdata();
            day7 = checkprevious(day3g, day6a);

            userControl210.checkstatus();
            day3i = userControl210.getdata();
            day7a = checkprevious(day3h, day7);
            day8 = checkprevious(day3i, day7a);
            int limit10 = 0;
            for (int k = 0; k < 15; k++)
            {
                if (day8[k] == false)
                {
                    limit10 = limit10 + 1;
                }
            }
            if (limit10 == 0)
            {
                outdata = true;
            }
            else if (limit10 > 0)
            {
                outdata = false;
            }
            return outdata;
        }

        /// <summary>
        /// Same check over pages 1 to 11, reading userControl211 as page 11; day8a decides the
        /// result.
        /// </summary>
        private Boolean test11()
        {
            Boolean outdata = false;
            Boolean[] day1 = new Boolean[16];
            Boolean[] day2 = new Boolean[15];
            Boolean[] day3a = new Boolean[16];
            Boolean[] day2a = new Boolean[15];
            Boolean[] day3b = new Boolean[16];
            Boolean[] day4 = new Boolean[15];
            Boolean[] day3c = new Boolean[16];
            Boolean[] day4a = new Boolean[15];
            Boolean[] day3d = new Boolean[16];
            Boolean[] day5 = new Boolean[15];
            Boolean[] day3e = new Boolean[16];
            Boolean[] day5a = new Boolean[15];
            Boolean[] day3f = new Boolean[16];
            Boolean[] day6 = new Boolean[15];
            Boolean[] day3g = new Boolean[16];
            Boolean[] day6a = new Boolean[15];
            Boolean[] day3h = new Boolean[16];
            Boolean[] day7 = new Boolean[15];
            Boolean[] day3i = new Boolean[16];
            Boolean[] day7a = new Boolean[15];
            Boolean[] day3j = new Boolean[16];
            Boolean[] day8 = new Boolean[15];
            Boolean[] day8a = new Boolean[15];

            for (int k = 0; k < 15; k++)
            {
                day2[k] = false;
            }

            userControl21.checkstatus();
            day1 = userControl21.getdata();

            userControl22.checkstatus();
            day3a = userControl22.getdata();
            day2a = checkprevious(day1, day2);

            userControl23.checkstatus();
            day3b = userControl23.getdata();
            day4 = checkprevious(day3a, day2a);

            userControl24.checkstatus();
            day3c = userControl24.getdata();
            day4a = checkprevious(day3b, day4);

            userControl25.checkstatus();
            day3d = userControl25.getdata();
            day5 = checkprevious(day3c, day4a);

            userControl26.checkstatus();
            day3e = userControl26.getdata();
            day5a = checkprevious(day3d, day5);

            userControl27.checkstatus();
            day3f = userControl27.getdata();
            day6 = checkprevious(day3e, day5a);

            userControl28.checkstatus();
            day3g = userControl28.getdata();
            day6a = checkprevious(day3f, day6);

            userControl29.checkstatus();
            day3h = userControl29.getdata();
            day7 = checkprevious(day3g, day6a);

            userControl210.checkstatus();
            day3i = userControl210.getdata();
            day7a = checkprevious(day3h, day7);

            userControl211.checkstatus();
            day3j = userControl211.getdata();
            day8 = checkprevious(day3i, day7a);
            day8a = checkprevious(day3j, day8);
            int limit11 = 0;
            for (int k = 0; k < 15; k++)
            {
                if (day8a[k] == false)
                {
                    limit11 = limit11 + 1;
                }
            }
            if (limit11 == 0)
            {
                outdata = true;
            }
            else if (limit11 > 0)
            {
                outdata = false;
            }
            return outdata;
        }

        /// <summary>
        /// Same check over all twelve pages, reading userControl212 as page 12; day9 decides the
        /// result.
        /// </summary>
        private Boolean test12()
        {
            Boolean outdata = false;
            Boolean[] day1 = new Boolean[16];
            Boolean[] day2 = new Boolean[15];
            Boolean[] day3a = new Boolean[16];
            Boolean[] day2a = new Boolean[15];
            Boolean[] day3b = new Boolean[16];
            Boolean[] day4 = new Boolean[15];
            Boolean[] day3c = new Boolean[16];
            Boolean[] day4a = new Boolean[15];
            Boolean[] day3d = new Boolean[16];
            Boolean[] day5 = new Boolean[15];
            Boolean[] day3e = new Boolean[16];
            Boolean[] day5a = new Boolean[15];
            Boolean[] day3f = new Boolean[16];
            Boolean[] day6 = new Boolean[15];
            Boolean[] day3g = new Boolean[16];
            Boolean[] day6a = new Boolean[15];
            Boolean[] day3h = new Boolean[16];
            Boolean[] day7 = new Boolean[15];
            Boolean[] day3i = new Boolean[16];
            Boolean[] day7a = new Boolean[15];
            Boolean[] day3j = new Boolean[16];
            Boolean[] day8 = new Boolean[15];
            Boolean[] day3k = new Boolean[16];
            Boolean[] day8a = new Boolean[15];
            Boolean[] day9 = new Boolean[15];

            for (int k = 0; k < 15; k++)
            {
                day2[k] = false;
            }

            userControl21.checkstatus();
            day1 = userControl21.getdata();

            userControl22.checkstatus();
            day3a = userControl22.getdata();
            day2a = checkprevious(day1, day2);

            userControl23.checkstatus();
            day3b = userControl23.getdata();
            day4 = checkprevious(day3a, day2a);

            userControl24.checkstatus();
            day3c = userControl24.getdata();
            day4a = checkprevious(day3b, day4);

            userControl25.checkstatus();
            day3d = userControl25.getdata();
            day5 = checkprevious(day3c, day4a);

            userControl26.checkstatus();
            day3e = userControl26.getdata();
            day5a = checkprevious(day3d, day5);

            userControl27.checkstatus();
            day3f = userControl27.getdata();
            day6 = checkprevious(day3e, day5a);

            userControl28.checkstatus();
            day3g = userControl28.getdata();
            day6a = checkprevious(day3f, day6);

            userControl29.checkstatus();
            day3h = userControl29.getdata();
            day7 = checkprevious(day3g, day6a);

            userControl210.checkstatus();
            day3i = userControl210.getdata();
            day7a = checkprevious(day3h, day7);

            userControl211.checkstatus();
            day3j = userControl211.getdata();
            day8 = checkprevious(day3i, day7a);

            userControl212.checkstatus();
            day3k = userControl212.getdata();
            day8a = checkprevious(day3j, day8);
            day9 = checkprevious(day3k, day8a);
            int limit12 = 0;
            for (int k = 0; k < 15; k++)
            {
                if (day9[k] == false)
                {
                    limit12 = limit12 + 1;
                }
            }
            if (limit12 == 0)
            {
                outdata = true;
            }
            else if (limit12 > 0)
            {
                outdata = false;
            }
            return outdata;
        }

        /// <summary>
        /// Bound to Leave and MouseLeave of page 1's check boxes, so the page count is recomputed
        /// every time focus or the pointer exits them.
        /// </summary>
        private void userControl21_Leave(object sender, EventArgs e)
        {
            leave21();
        }

        /// <summary>
        /// Recomputes how many pages are needed after page 1's day types change. If page 1 leaves
        /// any type free a second page is required; if it covers everything, or nothing on it is
        /// checked, one page is enough and pages 2 to 12 are disabled. When page 2 is needed its
        /// check boxes are reloaded with the blocked set from page 1, and if page 2 has no time
        /// entries yet it is seeded with a copy of page 1's day.
        /// </summary>
        private void leave21()
        {
            Boolean[] daycheck1 = new Boolean[16];
            Boolean[] daycheck2 = new Boolean[15];
            Boolean[] daycheck3 = new Boolean[15];
            userControl21.checkstatus();
            daycheck1 = userControl21.getdata();
            for (int k = 0; k < 15; k++)
            {
                daycheck2[k] = false;
            }
            // Free types after page 1 are those still false in this blocked set; with Weekdays
            // alone that is 8 of 15.
            daycheck3 = checkprevious(daycheck1, daycheck2);
            int countforward = 0;
            for (int k = 0; k < 15; k++)
            {
                if (daycheck3[k] == false)
                {
                    countforward = countforward + 1;
                }
            }

            if (countforward > 0)
            {
                // This only raises the count: if more pages are already open, ndays is left as it
                // is.
                if (tempData.ndays <= 1)
                {
                    tempData.ndays = 2;
                }
            }
            else if (countforward == 0)
            {
                // Page 1 covering every type, as with AllDays checked, drops the count back to one
                // page.
                if (tempData.ndays >= 0)
                {
                    tempData.ndays = 1;
                }
            }
            // limit2 counts checked boxes among indexes 0 to 14 on page 1; an empty page 1 has
            // countforward 15, so the count was raised to 2 above and is forced back to 1 here.
            int limit2 = 0;
            for (int k = 0; k < 15; k++)
            {
                if (daycheck1[k] == true)
                {
                    limit2 = limit2 + 1;
                }
            }
            if (limit2 == 0)
            {
                tempData.ndays = 1;
                //already been done, but will do again just to make sure.
            }
            if (tempData.ndays >= 2)
            {

                // temptotal follows the page just opened; setpages and copydaystodata both read
                // it.
                temptotal = 2;
                Boolean[] daycheck5 = new Boolean[16];
                Boolean[] daycheck6 = new Boolean[15];
                userControl22.checkstatus();
                daycheck5 = userControl22.getdata();
                // Page 2's blocked set is page 1's checks folded over an all-false set, the same
                // value as daycheck3.
                daycheck6 = checkprevious(daycheck1, daycheck2);
                userControl22.Disable();
                // Page 2's current checks are passed back together with the new blocked set, and
                // the control is enabled afterwards.
                userControl22.SetData(daycheck5, daycheck6);
                userControl22.Enabled = true;
                int[] hours1 = new int[24];
                int testsum1 = 0;
                double[] tempvalue = new double[24];
                hours1 = userControl12.gettimes();
                tempvalue = userControl12.getvalues();
                // testsum1 becomes the position of the last nonzero hour on page 2; 0 means all 24
                // hours are zero.
                for (int i = 0; i < 24; i++)
                {
                    if (hours1[i] != 0)
                    {
                        testsum1 = i + 1;
                    }
                }
                if (testsum1 == 0)//if day 1 and day 2 are empty than day 1 is copied into day 2
                {
                    // copy1 first pulls page 1's current entries into tempData, so the clone below
                    // takes what page 1 shows now.
                    copy1();
                    // Day 2 is replaced by a new object copying interpolate, nlimits and each
                    // hour, minute and value from day 1; its day types are not copied here and are
                    // written later by copydaystodata.
                    tempData.dayinfo[1] = new EPscheduledays();
                    tempData.dayinfo[1].interpolate = tempData.dayinfo[0].interpolate;
                    tempData.dayinfo[1].nlimits = tempData.dayinfo[0].nlimits;
                    int[] hours01 = new int[24];
                    double[] values01 = new double[24];
                    for (int i = 0; i < tempData.dayinfo[1].nlimits; i++)
                    {
                        tempData.dayinfo[1].times[i] = new EPtimelimits();
                        tempData.dayinfo[1].times[i].hour = tempData.dayinfo[0].times[i].hour;
                        tempData.dayinfo[1].times[i].minute = tempData.dayinfo[0].times[i].minute;
                        tempData.dayinfo[1].times[i].value = tempData.dayinfo[0].times[i].value;
                        hours01[i] = tempData.dayinfo[1].times[i].hour;
                        values01[i] = tempData.dayinfo[1].times[i].value;
                    }
                    // Page 2's times control is then filled with the same hours and values, so it
                    // starts as a copy of page 1.
                    userControl12.SetData(tempData.dayinfo[1].nlimits, hours01, values01, limit);
                    userControl12.Enabled = true;
                    return;

                }

            }
            else
            {
                // With one page, temptotal drops to 1 and every control on pages 2 to 12 is
                // disabled; tempData still holds those days until copydaystodata nulls every entry
                // past the page count.
                temptotal = 1;
                #region make sure all higher pages are in a disabled state
                userControl12.Disable();
                userControl22.Disable();
                userControl13.Disable();
                userControl23.Disable();
                userControl14.Disable();
                userControl24.Disable();
                userControl15.Disable();
                userControl25.Disable();
                userControl16.Disable();
                userControl26.Disable();
                userControl17.Disable();
                userControl27.Disable();
                userControl18.Disable();
                userControl28.Disable();
                userControl19.Disable();
                userControl29.Disable();
                userControl110.Disable();
                userControl210.Disable();
                userControl111.Disable();
                userControl211.Disable();
                userControl112.Disable();
                userControl212.Disable();
                #endregion
            }
        }

        /// <summary>
        /// Picks the testN matching tempData.ndays, so coverage is checked over exactly that many
        /// pages; a count of 0, a negative count or one above 12 returns false. The count is
        /// whatever the most recent leave step left, and after leaving any of the first eleven tabs
        /// that is 11 or 12, so then the checks of every page up to that number are examined.
        /// </summary>
        private Boolean checkcompleteness()
        {
            Boolean valid = false;
            if (tempData.ndays == 1)
            {
                valid = test1();
            }
            else if (tempData.ndays == 2)
            {
                valid = test2();
            }
            else if (tempData.ndays == 3)
            {
                valid = test3();
            }
            else if (tempData.ndays == 4)
            {
                valid = test4();
            }
            else if (tempData.ndays == 5)
            {
                valid = test5();
            }
            else if (tempData.ndays == 6)
            {
                valid = test6();
            }
            else if (tempData.ndays == 7)
            {
                valid = test7();
            }
            else if (tempData.ndays == 8)
            {
                valid = test8();
            }
            else if (tempData.ndays == 9)
            {
                valid = test9();
            }
            else if (tempData.ndays == 10)
            {
                valid = test10();
            }
            else if (tempData.ndays == 11)
            {
                valid = test11();
            }
            else if (tempData.ndays == 12)
            {
                valid = test12();
            }
            // valid keeps its initial false when ndays matches none of the cases, so the OK
            // handler shows its warning.
            return valid;
        }

        /// <summary>
        /// Makes theData refer to the same object as tempData instead of copying it, so getdata
        /// then scales and returns the edited buffer, and any later change through either field is
        /// seen through the other.
        /// </summary>
        private void copytempdata()
        {
            theData = tempData;
        }

        /// <summary>
        /// Prepares tempData for return: sets ndays from temptotal, drops days past that count, and
        /// rebuilds each remaining day's type string from its page's check boxes, writing a group
        /// name instead of its member days and AllDays instead of everything. When more than one
        /// page is used, the last page's string becomes AllOtherDays. Every tempData.dayinfo entry
        /// below the page count must exist, because its daytypes field is written.
        /// </summary>
        private void copydaystodata()
        {
            // temptotal, not the current tempData.ndays, is taken as the page count, since the
            // leave chain can leave ndays at 11 or 12 while fewer pages are open.
            tempData.ndays = temptotal;

            // Days past the count become null; with a page count of 3, entries 3 to 11 are
            // cleared, which needs dayinfo to have twelve slots.
            for (int i = tempData.ndays; i < 12; i++)
            {
                tempData.dayinfo[i] = null;
            }
            for (int i = 0; i < tempData.ndays; i++)
            {
                Boolean[] daycheck1 = new Boolean[16];
                // Each index maps to its page's check-box control; the branches are split into
                // four if/else groups, but every index from 0 to 11 matches exactly one branch.
                if (i == 0)
                {
                    userControl21.checkstatus();
                    daycheck1 = userControl21.getdata();
                }
                else if (i == 1)
                {
                    userControl22.checkstatus();
                    daycheck1 = userControl22.getdata();
                }
                else if (i == 2)
                {
                    userControl23.checkstatus();
                    daycheck1 = userControl23.getdata();
                }
                if (i == 3)
                {
                    userControl24.checkstatus();
                    daycheck1 = userControl24.getdata();
                }
                else if (i == 4)
                {
                    userControl25.checkstatus();
                    daycheck1 = userControl25.getdata();
                }
                else if (i == 5)
                {
                    userControl26.checkstatus();
                    daycheck1 = userControl26.getdata();
                }
                if (i == 6)
                {
                    userControl27.checkstatus();
                    daycheck1 = userControl27.getdata();
                }
                else if (i == 7)
                {
                    userControl28.checkstatus();
                    daycheck1 = userControl28.getdata();
                }
                else if (i == 8)
                {
                    userControl29.checkstatus();
                    daycheck1 = userControl29.getdata();
                }
                if (i == 9)
                {
                    userControl210.checkstatus();
                    daycheck1 = userControl210.getdata();
                }
                else if (i == 10)
                {
                    userControl211.checkstatus();
                    daycheck1 = userControl211.getdata();
                }
                else if (i == 11)
                {
                    userControl212.checkstatus();
                    daycheck1 = userControl212.getdata();
                }
                String result;
                System.Text.StringBuilder newresult = new StringBuilder();

                // Each name is appended with a leading space; daysplit drops the resulting empty
                // entries when the string is read back.
                if (daycheck1[0] == true)
                {
                    newresult.Append(" AllDays");
                }
                // AllDays suppresses every other name, so a page with AllDays and Holidays both
                // checked is stored as AllDays alone.
                if (daycheck1[1] == true && daycheck1[0] == false)
                {
                    newresult.Append(" Weekdays");
                }
                if (daycheck1[2] == true && daycheck1[0] == false)
                {
                    newresult.Append(" Weekends");
                }
                // Saturday and Sunday are written only when neither AllDays nor Weekends is
                // checked: Weekends with Saturday gives " Weekends", while Saturday with Sunday
                // gives " Saturday Sunday".
                if (daycheck1[3] == true && daycheck1[0] == false && daycheck1[2] == false)
                {
                    newresult.Append(" Saturday");
                }
                if (daycheck1[4] == true && daycheck1[0] == false && daycheck1[2] == false)
                {
                    newresult.Append(" Sunday");
                }
                // Single weekdays are likewise suppressed by Weekdays, so Weekdays with Monday
                // gives " Weekdays".
                if (daycheck1[5] == true && daycheck1[0] == false && daycheck1[1] == false)
                {
                    newresult.Append(" Monday");
                }
                if (daycheck1[6] == true && daycheck1[0] == false && daycheck1[1] == false)
                {
                    newresult.Append(" Tuesday");
                }
                if (daycheck1[7] == true && daycheck1[0] == false && daycheck1[1] == false)
                {
                    newresult.Append(" Wednesday");
                }
                if (daycheck1[8] == true && daycheck1[0] == false && daycheck1[1] == false)
                {
                    newresult.Append(" Thursday");
                }
                if (daycheck1[9] == true && daycheck1[0] == false && daycheck1[1] == false)
                {
                    newresult.Append(" Friday");
                }
                // The ungrouped types are suppressed only by AllDays; index 15 is never read, so
                // AllOtherDays is not produced by the check boxes.
                if (daycheck1[10] == true && daycheck1[0] == false)
                {
                    newresult.Append(" Holidays");
                }
                if (daycheck1[11] == true && daycheck1[0] == false)
                {
                    newresult.Append(" SummerDesignDay");
                }
                if (daycheck1[12] == true && daycheck1[0] == false)
                {
                    newresult.Append(" WinterDesignDay");
                }
                if (daycheck1[13] == true && daycheck1[0] == false)
                {
                    newresult.Append(" CustomDay1");
                }
                if (daycheck1[14] == true && daycheck1[0] == false)
                {
                    newresult.Append(" CustomDay2");
                }
                result = newresult.ToString();
                result.Trim();
                tempData.dayinfo[i].daytypes = result;
                // On the last page of a multi-page schedule the built string is overwritten with
                // AllOtherDays, so with three pages page 3 is stored as AllOtherDays whatever was
                // checked there; a one-page schedule keeps its built string.
                if (i == tempData.ndays - 1)
                {
                    if (tempData.ndays > 1)
                    {
                        tempData.dayinfo[tempData.ndays - 1].daytypes = "AllOtherDays";
                    }
                }
            }
        }

        /// <summary>
        /// OK handler: while checkcompleteness reports an uncovered day type it shows a
        /// RenameWarning dialog with the message and returns, leaving the form open and tempData
        /// unchanged. Otherwise it raises OKtoggle, fixes tempData's page count and day-type
        /// strings, points theData at tempData and closes the form.
        /// </summary>
        private void button10_Click(object sender, EventArgs e)
        {
            // The check runs before copydaystodata, so it sees tempData.ndays as the leave steps
            // left it rather than the count taken from temptotal.
            if (checkcompleteness() == false)
            {
                RenameWarning renamewarning = new RenameWarning();
                renamewarning.SetData("The Schedule is not defined for all day types");
                renamewarning.ShowDialog();
                return;
            }
            OKtoggle = true;
            // Both calls work on the same object, so getdata afterwards returns tempData with its
            // final page count and strings.
            copydaystodata();
            copytempdata();
            this.Close();
        }

        /// <summary>
        /// Cancel handler: clears OKtoggle and closes; theData keeps the scaled copy made by
        /// SetData, since no edit ever writes to it. The designer also gives this button
        /// DialogResult.Cancel.
        /// </summary>
        private void button11_Click(object sender, EventArgs e)
        {
            OKtoggle = false;
            this.Close();
        }

        /// <summary>
        /// Bound to Leave and MouseLeave of page 2's check boxes.
        /// </summary>
        private void userControl22_Leave(object sender, EventArgs e)
        {
            leave22();
        }

        /// <summary>
        /// Page 2 counterpart of leave21: the blocked set after page 2 is built from pages 1 and 2,
        /// any free type raises the count to at least three pages, full coverage or an empty page 2
        /// sets it to two, and page 3 is then either refreshed and, when empty, seeded from day 2,
        /// or disabled with everything after it.
        /// </summary>
        private void leave22()//cleaup function for day 2
        {//determines how many day range over to day 3, than enables the appropiate screen
            Boolean[] daycheck1 = new Boolean[16];
            Boolean[] daycheck2 = new Boolean[15];
            Boolean[] daycheck3a = new Boolean[16];
            Boolean[] daycheck3 = new Boolean[15];
            Boolean[] daycheck4 = new Boolean[15];
            userControl21.checkstatus();
            daycheck1 = userControl21.getdata();
            userControl22.checkstatus();
            daycheck3a = userControl22.getdata();
            for (int k = 0; k < 15; k++)
            {
                daycheck2[k] = false;
            }
            daycheck3 = checkprevious(daycheck1, daycheck2);
            // daycheck4 is the set after page 2; Weekdays on page 1 and Weekends on page 2 leave 5
            // types free here, so a third page is opened.
            daycheck4 = checkprevious(daycheck3a, daycheck3);
            int countforward = 0;
            for (int k = 0; k < 15; k++)
            {
                if (daycheck4[k] == false)
                {
                    countforward = countforward + 1;
                }
            }

            if (countforward > 0)
            {
                if (tempData.ndays <= 2)
                {
                    tempData.ndays = 3;
                }
            }
            else if (countforward == 0)
            {
                if (tempData.ndays >= 0)
                {
                    tempData.ndays = 2;
                }
            }
            int limit2 = 0;
            for (int k = 0; k < 15; k++)
            {
                if (daycheck3a[k] == true)
                {
                    limit2 = limit2 + 1;
                }
            }
            if (limit2 == 0)
            {
                tempData.ndays = 2;
                //already been done, but will do again just to make sure.
            }
            if (tempData.ndays >= 3)
            {
                temptotal = 3;
                Boolean[] daycheck5 = new Boolean[16];
                Boolean[] daycheck6 = new Boolean[15];
                userControl23.checkstatus();
                daycheck5 = userControl23.getdata();
                // Page 3's blocked set, the same value as daycheck4, recomputed from page 2's
                // checks and page 2's blocked set.
                daycheck6 = checkprevious(daycheck3a, daycheck3);
                userControl23.Disable();
                userControl23.SetData(daycheck5, daycheck6);
                userControl23.Enabled = true;
                int[] hours2 = new int[24];
                int testsum2 = 0;
                double[] tempvalue = new double[24];
                hours2 = userControl13.gettimes();
                tempvalue = userControl13.getvalues();
                for (int i = 0; i < 24; i++)
                {
                    if (hours2[i] != 0)
                    {
                        testsum2 = i + 1;
                    }
                }
                if (testsum2 == 0)//if day 2 and day 3 are empty day 2 is coopied into day 3
                {
                    // copy2 refreshes tempData.dayinfo[1] from page 2's control before day 3 is
                    // cloned from it.
                    copy2();
                    tempData.dayinfo[2] = new EPscheduledays();
                    tempData.dayinfo[2].interpolate = tempData.dayinfo[1].interpolate;
                    tempData.dayinfo[2].nlimits = tempData.dayinfo[1].nlimits;
                    int[] hours02 = new int[24];
                    double[] values02 = new double[24];
                    for (int i = 0; i < tempData.dayinfo[2].nlimits; i++)
                    {
                        tempData.dayinfo[2].times[i] = new EPtimelimits();
                        tempData.dayinfo[2].times[i].hour = tempData.dayinfo[1].times[i].hour;
                        tempData.dayinfo[2].times[i].minute = tempData.dayinfo[1].times[i].minute;
                        tempData.dayinfo[2].times[i].value = tempData.dayinfo[1].times[i].value;
                        hours02[i] = tempData.dayinfo[2].times[i].hour;
                        values02[i] = tempData.dayinfo[2].times[i].value;
                    }
                    userControl13.SetData(tempData.dayinfo[2].nlimits, hours02, values02, limit);
                    userControl13.Enabled = true;
                    return;
                }
            }
            else
            {
                // temptotal is not changed on this path; it keeps the value last set by an earlier
                // step or by SetData.
                userControl13.Disable();
                userControl23.Disable();
                userControl14.Disable();
                userControl24.Disable();
                userControl15.Disable();
                userControl25.Disable();
                userControl16.Disable();
                userControl26.Disable();
                userControl17.Disable();
                userControl27.Disable();
                userControl18.Disable();
                userControl28.Disable();
                userControl19.Disable();
                userControl29.Disable();
                userControl110.Disable();
                userControl210.Disable();
                userControl111.Disable();
                userControl211.Disable();
                userControl112.Disable();
                userControl212.Disable();
            }
        }

        /// <summary>
        /// Bound to Leave and MouseLeave of page 3's check boxes.
        /// </summary>
        private void userControl23_Leave(object sender, EventArgs e)
        {
            leave23();
        }

        private void leave23() //cleaup function for day 3
        {//determines how many day range over to day 4, than enables the appropiate screen
            Boolean[] daycheck1 = new Boolean[16];
            Boolean[] daycheck2 = new Boolean[15];
            Boolean[] daycheck3 = new Boolean[16];
            Boolean[] daycheck4 = new Boolean[15];
            Boolean[] daycheck5 = new Boolean[16];
            Boolean[] daycheck6 = new Boolean[15];
            Boolean[] daycheck7 = new Boolean[15];
            userControl21.checkstatus();
            daycheck1 = userControl21.getdata();
            userControl22.checkstatus();
            daycheck3 = userControl22.getdata();
            userControl23.checkstatus();
            daycheck5 = userControl23.getdata();
            for (int k = 0; k < 15; k++)
            {
                daycheck2[k] = false;
            }
            daycheck4 = checkprevious(daycheck1, daycheck2);
            daycheck6 = checkprevious(daycheck3, daycheck4);
            // daycheck7 is the blocked set after page 3; any false entry means a fourth page is
            // needed.
            daycheck7 = checkprevious(daycheck5, daycheck6);
            int countforward = 0;
            for (int k = 0; k < 15; k++)
            {
                if (daycheck7[k] == false)
                {
                    countforward = countforward + 1;
                }
            }

            if (countforward > 0)
            {
                if (tempData.ndays <= 3)
                {
                    tempData.ndays = 4;
                }
            }
            else if (countforward == 0)
            {
                if (tempData.ndays >= 0)
                {
                    tempData.ndays = 3;
                }
            }
            int limit2 = 0;
            for (int k = 0; k < 15; k++)
            {
                if (daycheck5[k] == true)
                {
                    limit2 = limit2 + 1;
                }
            }
            // An empty page 3 pins the count at three, undoing the raise to four that fifteen free
            // types caused above.
            if (limit2 == 0)
            {
                tempData.ndays = 3;
                //already been done, but will do again just to make sure.
            }
            if (tempData.ndays >= 4)
            {
                temptotal = 4;
                Boolean[] daycheck8 = new Boolean[16];
                Boolean[] daycheck9 = new Boolean[15];
                userControl24.checkstatus();
                daycheck8 = userControl24.getdata();
                // Page 4's blocked set, equal to daycheck7, handed to page 4's check boxes.
                daycheck9 = checkprevious(daycheck5, daycheck6);
                userControl24.Disable();
                userControl24.SetData(daycheck8, daycheck9);
                userControl24.Enabled = true;
                int[] hours3 = new int[24];
                int testsum3 = 0;
                double[] tempvalue = new double[24];
                hours3 = userControl14.gettimes();
                tempvalue = userControl14.getvalues();
                for (int i = 0; i < 24; i++)
                {
                    if (hours3[i] != 0)
                    {
                        testsum3 = i + 1;
                    }
                }
                if (testsum3 == 0)//if day 3 and day 4 are empty day 3 is copied into day 4
                {
                    // When page 4 has no hours, copy3 refreshes day 3 and day 4 is cloned from it,
                    // then shown on page 4.
                    copy3();
                    tempData.dayinfo[3] = new EPscheduledays();
                    tempData.dayinfo[3].interpolate = tempData.dayinfo[2].interpolate;
                    tempData.dayinfo[3].nlimits = tempData.dayinfo[2].nlimits;
                    int[] hours03 = new int[24];
                    double[] values03 = new double[24];
                    for (int i = 0; i < tempData.dayinfo[3].nlimits; i++)
                    {
                        tempData.dayinfo[3].times[i] = new EPtimelimits();
                        tempData.dayinfo[3].times[i].hour = tempData.dayinfo[2].times[i].hour;
                        tempData.dayinfo[3].times[i].minute = tempData.dayinfo[2].times[i].minute;
                        tempData.dayinfo[3].times[i].value = tempData.dayinfo[2].times[i].value;
                        hours03[i] = tempData.dayinfo[3].times[i].hour;
                        values03[i] = tempData.dayinfo[3].times[i].value;
                    }
                    userControl14.SetData(tempData.dayinfo[3].nlimits, hours03, values03, limit);
                    userControl14.Enabled = true;
                    return;
                }
            }
            else
            {
                userControl14.Disable();
                userControl24.Disable();
                userControl15.Disable();
                userControl25.Disable();
                userControl16.Disable();
                userControl26.Disable();
                userControl17.Disable();
                userControl27.Disable();
                userControl18.Disable();
                userControl28.Disable();
                userControl19.Disable();
                userControl29.Disable();
                userControl110.Disable();
                userControl210.Disable();
                userControl111.Disable();
                userControl211.Disable();
                userControl112.Disable();
                userControl212.Disable();
            }
        }

        /// <summary>
        /// Bound to Leave and MouseLeave of page 4's check boxes.
        /// </summary>
        private void userControl24_Leave(object sender, EventArgs e)
        {
            leave24();
        }

        private void leave24()//cleaup function for day 4
        {//determines how many day range over to day 5, than enables the appropiate screen
            Boolean[] daycheck1 = new Boolean[16];
            Boolean[] daycheck2 = new Boolean[15];
            Boolean[] daycheck3 = new Boolean[16];
            Boolean[] daycheck4 = new Boolean[15];
            Boolean[] daycheck5 = new Boolean[16];
            Boolean[] daycheck6 = new Boolean[15];
            Boolean[] daycheck7 = new Boolean[16];
            Boolean[] daycheck8 = new Boolean[15];
            Boolean[] daycheck9 = new Boolean[15];
            userControl21.checkstatus();
            daycheck1 = userControl21.getdata();
            userControl22.checkstatus();
            daycheck3 = userControl22.getdata();
            userControl23.checkstatus();
            daycheck5 = userControl23.getdata();
            userControl24.checkstatus();
            daycheck7 = userControl24.getdata();
            for (int k = 0; k < 15; k++)
            {
                daycheck2[k] = false;
            }
            daycheck4 = checkprevious(daycheck1, daycheck2);
            daycheck6 = checkprevious(daycheck3, daycheck4);
            daycheck8 = checkprevious(daycheck5, daycheck6);
            // daycheck9 is the blocked set after page 4, built by folding pages 1 to 4 in order;
            // its false entries decide whether page 5 opens.
            daycheck9 = checkprevious(daycheck7, daycheck8);
            int countforward = 0;
            for (int k = 0; k < 15; k++)
            {
                if (daycheck9[k] == false)
                {
                    countforward = countforward + 1;
                }
            }

            if (countforward > 0)
            {
                if (tempData.ndays <= 4)
                {
                    tempData.ndays = 5;
                }
            }
            else if (countforward == 0)
            {
                if (tempData.ndays >= 0)
                {
                    tempData.ndays = 4;
                }
            }
            int limit2 = 0;
            for (int k = 0; k < 15; k++)
            {
                if (daycheck7[k] == true)
                {
                    limit2 = limit2 + 1;
                }
            }
            if (limit2 == 0)
            {
                tempData.ndays = 4;
                //already been done, but will do again just to make sure.
            }
            if (tempData.ndays >= 5)
            {
                temptotal = 5;
                Boolean[] daycheck10 = new Boolean[16];
                Boolean[] daycheck11 = new Boolean[15];
                userControl25.checkstatus();
                daycheck10 = userControl25.getdata();
                // Page 5's blocked set, the same value as daycheck9.
                daycheck11 = checkprevious(daycheck7, daycheck8);
                userControl25.Disable();
                userControl25.SetData(daycheck10, daycheck11);
                userControl25.Enabled = true;
                int[] hours4 = new int[24];
                int testsum4 = 0;
                double[] tempvalue = new double[24];
                hours4 = userControl15.gettimes();
                tempvalue = userControl15.getvalues();
                for (int i = 0; i < 24; i++)
                {
                    if (hours4[i] != 0)
                    {
                        testsum4 = i + 1;
                    }
                }
                if (testsum4 == 0)//if day 4 and day 5 are empty day 4 is copied into day 5
                {
                    // copy4 refreshes day 4 from page 4's control before an empty page 5 is seeded
                    // from it.
                    copy4();
                    tempData.dayinfo[4] = new EPscheduledays();
                    tempData.dayinfo[4].interpolate = tempData.dayinfo[3].interpolate;
                    tempData.dayinfo[4].nlimits = tempData.dayinfo[3].nlimits;
                    int[] hours04 = new int[24];
                    double[] values04 = new double[24];
                    for (int i = 0; i < tempData.dayinfo[4].nlimits; i++)
                    {
                        tempData.dayinfo[4].times[i] = new EPtimelimits();
                        tempData.dayinfo[4].times[i].hour = tempData.dayinfo[3].times[i].hour;
                        tempData.dayinfo[4].times[i].minute = tempData.dayinfo[3].times[i].minute;
                        tempData.dayinfo[4].times[i].value = tempData.dayinfo[3].times[i].value;
                        hours04[i] = tempData.dayinfo[4].times[i].hour;
                        values04[i] = tempData.dayinfo[4].times[i].value;
                    }
                    userControl15.SetData(tempData.dayinfo[4].nlimits, hours04, values04, limit);
                    userControl15.Enabled = true;
                    return;
                }
            }
            else
            {
                userControl15.Disable();
                userControl25.Disable();
                userControl16.Disable();
                userControl26.Disable();
                userControl17.Disable();
                userControl27.Disable();
                userControl18.Disable();
                userControl28.Disable();
                userControl19.Disable();
                userControl29.Disable();
                userControl110.Disable();
                userControl210.Disable();
                userControl111.Disable();
                userControl211.Disable();
                userControl112.Disable();
                userControl212.Disable();
            }
        }

        /// <summary>
        /// Bound to Leave and MouseLeave of page 5's check boxes.
        /// </summary>
        private void userControl25_Leave(object sender, EventArgs e)
        {
            leave25();
        }

        private void leave25()//cleaup function for day 5
        {//determines how many day range over to day 6, than enables the appropiate screen
            Boolean[] daycheck1 = new Boolean[16];
            Boolean[] daycheck2 = new Boolean[15];
            Boolean[] daycheck3 = new Boolean[16];
            Boolean[] daycheck4 = new Boolean[15];
            Boolean[] daycheck5 = new Boolean[16];
            Boolean[] daycheck6 = new Boolean[15];
            Boolean[] daycheck7 = new Boolean[16];
            Boolean[] daycheck8 = new Boolean[15];
            Boolean[] daycheck9 = new Boolean[16];
            Boolean[] daycheck10 = new Boolean[15];
            Boolean[] daycheck11 = new Boolean[15];
            userControl21.checkstatus();
            daycheck1 = userControl21.getdata();
            userControl22.checkstatus();
            daycheck3 = userControl22.getdata();
            userControl23.checkstatus();
            daycheck5 = userControl23.getdata();
            userControl24.checkstatus();
            daycheck7 = userControl24.getdata();
            userControl25.checkstatus();
            daycheck9 = userControl25.getdata();
            for (int k = 0; k < 15; k++)
            {
                daycheck2[k] = false;
            }
            daycheck4 = checkprevious(daycheck1, daycheck2);
            daycheck6 = checkprevious(daycheck3, daycheck4);
            daycheck8 = checkprevious(daycheck5, daycheck6);
            daycheck10 = checkprevious(daycheck7, daycheck8);
            // daycheck11 is the blocked set after page 5; any free entry raises the count to 6
            // unless more pages are already open.
            daycheck11 = checkprevious(daycheck9, daycheck10);
            int countforward = 0;
            for (int k = 0; k < 15; k++)
            {
                if (daycheck11[k] == false)
                {
                    countforward = countforward + 1;
                }
            }

            if (countforward > 0)
            {
                if (tempData.ndays <= 5)
                {
                    tempData.ndays = 6;
                }
            }
            else if (countforward == 0)
            {
                if (tempData.ndays >= 0)
                {
                    tempData.ndays = 5;
                }
            }
            int limit2 = 0;
            for (int k = 0; k < 15; k++)
            {
                if (daycheck9[k] == true)
                {
                    limit2 = limit2 + 1;
                }
            }
            if (limit2 == 0)
            {
                tempData.ndays = 5;
                //already been done, but will do again just to make sure.
            }
            if (tempData.ndays >= 6)
            {
                temptotal = 6;
                Boolean[] daycheck12 = new Boolean[16];
                Boolean[] daycheck13 = new Boolean[15];
                userControl26.checkstatus();
                daycheck12 = userControl26.getdata();
                // Page 6's blocked set, the same value as daycheck11.
                daycheck13 = checkprevious(daycheck9, daycheck10);
                userControl26.Disable();
                userControl26.SetData(daycheck12, daycheck13);
                userControl26.Enabled = true;
                int[] hours5 = new int[24];
                int testsum5 = 0;
                double[] tempvalue = new double[24];
                hours5 = userControl16.gettimes();
                tempvalue = userControl16.getvalues();
                for (int i = 0; i < 24; i++)
                {
                    if (hours5[i] != 0)
                    {
                        testsum5 = i + 1;
                    }
                }
                if (testsum5 == 0)//if day 5 and day 6 are empty day 5 is copied into day 6
                {
                    copy5();
                    tempData.dayinfo[5] = new EPscheduledays();
                    tempData.dayinfo[5].interpolate = tempData.dayinfo[4].interpolate;
                    tempData.dayinfo[5].nlimits = tempData.dayinfo[4].nlimits;
                    int[] hours05 = new int[24];
                    double[] values05 = new double[24];
                    for (int i = 0; i < tempData.dayinfo[5].nlimits; i++)
                    {
                        tempData.dayinfo[5].times[i] = new EPtimelimits();
                        tempData.dayinfo[5].times[i].hour = tempData.dayinfo[4].times[i].hour;
                        tempData.dayinfo[5].times[i].minute = tempData.dayinfo[4].times[i].minute;
                        tempData.dayinfo[5].times[i].value = tempData.dayinfo[4].times[i].value;
                        hours05[i] = tempData.dayinfo[5].times[i].hour;
                        values05[i] = tempData.dayinfo[5].times[i].value;
                    }
                    userControl16.SetData(tempData.dayinfo[5].nlimits, hours05, values05, limit);
                    userControl16.Enabled = true;
                    return;
                }
            }
            else
            {
                userControl16.Disable();
                userControl26.Disable();
                userControl17.Disable();
                userControl27.Disable();
                userControl18.Disable();
                userControl28.Disable();
                userControl19.Disable();
                userControl29.Disable();
                userControl110.Disable();
                userControl210.Disable();
                userControl111.Disable();
                userControl211.Disable();
                userControl112.Disable();
                userControl212.Disable();
            }
        }

        /// <summary>
        /// Bound to Leave and MouseLeave of page 6's check boxes.
        /// </summary>
        private void userControl26_Leave(object sender, EventArgs e)
        {
            leave26();
        }

        /// <summary>
        /// Page 6 step of the chain: folds pages 1 to 6 through checkprevious, sets the count to 7
        /// when types remain free and to 6 when page 6 covers the rest or has no checks, then
        /// either reloads page 7's check boxes with its blocked set and seeds an empty page 7 from
        /// day 6, or disables pages 7 to 12.
        /// </summary>
        private void leave26()
        {
            Boolean[] daycheck1 = new Boolean[16];
            Boolean[] daycheck2 = new Boolean[15];
            Boolean[] daycheck3 = new Boolean[16];
            Boolean[] daycheck4 = new Boolean[15];
            Boolean[] daycheck5 = new Boolean[16];
            Boolean[] daycheck6 = new Boolean[15];
            Boolean[] daycheck7 = new Boolean[16];
            Boolean[] daycheck8 = new Boolean[15];
            Boolean[] daycheck9 = new Boolean[16];
            Boolean[] daycheck10 = new Boolean[15];
            Boolean[] daycheck11 = new Boolean[16];
            Boolean[] daycheck12 = new Boolean[15];
            Boolean[] daycheck13 = new Boolean[15];
            userControl21.checkstatus();
            daycheck1 = userControl21.getdata();
            userControl22.checkstatus();
            daycheck3 = userControl22.getdata();
            userControl23.checkstatus();
            daycheck5 = userControl23.getdata();
            userControl24.checkstatus();
            daycheck7 = userControl24.getdata();
            userControl25.checkstatus();
            daycheck9 = userControl25.getdata();
            userControl26.checkstatus();
            daycheck11 = userControl26.getdata();
            for (int k = 0; k < 15; k++)
            {
                daycheck2[k] = false;
            }
            daycheck4 = checkprevious(daycheck1, daycheck2);
            daycheck6 = checkprevious(daycheck3, daycheck4);
            daycheck8 = checkprevious(daycheck5, daycheck6);
            daycheck10 = checkprevious(daycheck7, daycheck8);
            daycheck12 = checkprevious(daycheck9, daycheck10);
            daycheck13 = checkprevious(daycheck11, daycheck12);
            int countforward = 0;
            for (int k = 0; k < 15; k++)
            {
                if (daycheck13[k] == false)
                {
                    countforward = countforward + 1;
                }
            }

            if (countforward > 0)
            {
                if (tempData.ndays <= 6)
                {
                    tempData.ndays = 7;
                }
            }
            else if (countforward == 0)
            {
                if (tempData.ndays >= 0)
                {
                    tempData.ndays = 6;
                }
            }
            int limit2 = 0;
            for (int k = 0; k < 15; k++)
            {
                if (daycheck11[k] == true)
                {
                    limit2 = limit2 + 1;
                }
            }
            if (limit2 == 0)
            {
                tempData.ndays = 6;
                //already been done, but will do again just to make sure.
            }
            if (tempData.ndays >= 7)
            {
                temptotal = 7;
                Boolean[] daycheck14 = new Boolean[16];
                Boolean[] daycheck15 = new Boolean[15];
                userControl27.checkstatus();
                daycheck14 = userControl27.getdata();
                // Page 7's blocked set, the same value as daycheck13, the set after page 6.
                daycheck15 = checkprevious(daycheck11, daycheck12);
                userControl27.Disable();
                userControl27.SetData(daycheck14, daycheck15);
                userControl27.Enabled = true;
                int[] hours6 = new int[24];
                int testsum6 = 0;
                double[] tempvalue = new double[24];
                hours6 = userControl17.gettimes();
                tempvalue = userControl17.getvalues();
                for (int i = 0; i < 24; i++)
                {
                    if (hours6[i] != 0)
                    {
                        testsum6 = i + 1;
                    }
                }
                if (testsum6 == 0)//if day 6 and day 7 are empty day 6 is copied into day 7
                {
                    copy6();
                    tempData.dayinfo[6] = new EPscheduledays();
                    tempData.dayinfo[6].interpolate = tempData.dayinfo[5].interpolate;
                    tempData.dayinfo[6].nlimits = tempData.dayinfo[5].nlimits;
                    int[] hours06 = new int[24];
                    double[] values06 = new double[24];
                    for (int i = 0; i < tempData.dayinfo[6].nlimits; i++)
                    {
                        tempData.dayinfo[6].times[i] = new EPtimelimits();
                        tempData.dayinfo[6].times[i].hour = tempData.dayinfo[5].times[i].hour;
                        tempData.dayinfo[6].times[i].minute = tempData.dayinfo[5].times[i].minute;
                        tempData.dayinfo[6].times[i].value = tempData.dayinfo[5].times[i].value;
                        hours06[i] = tempData.dayinfo[6].times[i].hour;
                        values06[i] = tempData.dayinfo[6].times[i].value;
                    }
                    userControl17.SetData(tempData.dayinfo[6].nlimits, hours06, values06, limit);
                    userControl17.Enabled = true;
                    return;
                }
            }
            else
            {
                userControl17.Disable();
                userControl27.Disable();
                userControl18.Disable();
                userControl28.Disable();
                userControl19.Disable();
                userControl29.Disable();
                userControl110.Disable();
                userControl210.Disable();
                userControl111.Disable();
                userControl211.Disable();
                userControl112.Disable();
                userControl212.Disable();
            }
        }

        /// <summary>
        /// Bound to Leave and MouseLeave of page 7's check boxes.
        /// </summary>
        private void userControl27_Leave(object sender, EventArgs e)
        {
            leave27();
        }

        /// <summary>
        /// Page 7 step of the chain: folds pages 1 to 7, opens page 8 when types remain free,
        /// seeding it from day 7 if it has no hours, and otherwise disables pages 8 to 12 while the
        /// count stays at 7.
        /// </summary>
        private void leave27()
        {
            Boolean[] daycheck1 = new Boolean[16];
            Boolean[] daycheck2 = new Boolean[15];
            Boolean[] daycheck3 = new Boolean[16];
            Boolean[] daycheck4 = new Boolean[15];
            Boolean[] daycheck5 = new Boolean[16];
            Boolean[] daycheck6 = new Boolean[15];
            Boolean[] daycheck7 = new Boolean[16];
            Boolean[] daycheck8 = new Boolean[15];
            Boolean[] daycheck9 = new Boolean[16];
            Boolean[] daycheck10 = new Boolean[15];
            Boolean[] daycheck11 = new Boolean[16];
            Boolean[] daycheck12 = new Boolean[15];
            Boolean[] daycheck13 = new Boolean[16];
            Boolean[] daycheck14 = new Boolean[15];
            Boolean[] daycheck15 = new Boolean[15];
            userControl21.checkstatus();
            daycheck1 = userControl21.getdata();
            userControl22.checkstatus();
            daycheck3 = userControl22.getdata();
            userControl23.checkstatus();
            daycheck5 = userControl23.getdata();
            userControl24.checkstatus();
            daycheck7 = userControl24.getdata();
            userControl25.checkstatus();
            daycheck9 = userControl25.getdata();
            userControl26.checkstatus();
            daycheck11 = userControl26.getdata();
            userControl27.checkstatus();
            daycheck13 = userControl27.getdata();
            for (int k = 0; k < 15; k++)
            {
                daycheck2[k] = false;
            }
            daycheck4 = checkprevious(daycheck1, daycheck2);
            daycheck6 = checkprevious(daycheck3, daycheck4);
            daycheck8 = checkprevious(daycheck5, daycheck6);
            daycheck10 = checkprevious(daycheck7, daycheck8);
            daycheck12 = checkprevious(daycheck9, daycheck10);
            daycheck14 = checkprevious(daycheck11, daycheck12);
            daycheck15 = checkprevious(daycheck13, daycheck14);
            int countforward = 0;
            for (int k = 0; k < 15; k++)
            {
                if (daycheck15[k] == false)
                {
                    countforward = countforward + 1;
                }
            }

            if (countforward > 0)
            {
                if (tempData.ndays <= 7)
                {
                    tempData.ndays = 8;
                }
            }
            else if (countforward == 0)
            {
                if (tempData.ndays >= 0)
                {
                    tempData.ndays = 7;
                }
            }
            int limit2 = 0;
            for (int k = 0; k < 15; k++)
            {
                if (daycheck13[k] == true)
                {
                    limit2 = limit2 + 1;
                }
            }
            if (limit2 == 0)
            {
                tempData.ndays = 7;
                //already been done, but will do again just to make sure.
            }
            if (tempData.ndays >= 8)
            {
                temptotal = 8;
                Boolean[] daycheck16 = new Boolean[16];
                Boolean[] daycheck17 = new Boolean[15];
                userControl28.checkstatus();
                daycheck16 = userControl28.getdata();
                // Page 8's blocked set, the same value as daycheck15, the set after page 7.
                daycheck17 = checkprevious(daycheck13, daycheck14);
                userControl28.Disable();
                userControl28.SetData(daycheck16, daycheck17);
                userControl28.Enabled = true;
                int[] hours7 = new int[24];
                int testsum7 = 0;
                double[] tempvalue = new double[24];
                hours7 = userControl18.gettimes();
                tempvalue = userControl18.getvalues();
                for (int i = 0; i < 24; i++)
                {
                    if (hours7[i] != 0)
                    {
                        testsum7 = i + 1;
                    }
                }
                if (testsum7 == 0)//if day 7 and day 8 are empty day 7 is copied into day 8
                {
                    copy7();
                    tempData.dayinfo[7] = new EPscheduledays();
                    tempData.dayinfo[7].interpolate = tempData.dayinfo[6].interpolate;
                    tempData.dayinfo[7].nlimits = tempData.dayinfo[6].nlimits;
                    int[] hours07 = new int[24];
                    double[] values07 = new double[24];
                    for (int i = 0; i < tempData.dayinfo[7].nlimits; i++)
                    {
                        tempData.dayinfo[7].times[i] = new EPtimelimits();
                        tempData.dayinfo[7].times[i].hour = tempData.dayinfo[6].times[i].hour;
                        tempData.dayinfo[7].times[i].minute = tempData.dayinfo[6].times[i].minute;
                        tempData.dayinfo[7].times[i].value = tempData.dayinfo[6].times[i].value;
                        hours07[i] = tempData.dayinfo[7].times[i].hour;
                        values07[i] = tempData.dayinfo[7].times[i].value;
                    }
                    userControl18.SetData(tempData.dayinfo[7].nlimits, hours07, values07, limit);
                    userControl18.Enabled = true;
                    return;
                }
            }
            else
            {
                userControl18.Disable();
                userControl28.Disable();
                userControl19.Disable();
                userControl29.Disable();
                userControl110.Disable();
                userControl210.Disable();
                userControl111.Disable();
                userControl211.Disable();
                userControl112.Disable();
                userControl212.Disable();
            }
        }

        /// <summary>
        /// Wired to Leave and MouseLeave of page 8's check boxes but empty, so leave28 runs only
        /// from the tab-page Leave handlers.
        /// </summary>
        private void userControl28_Leave(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Page 8 step of the chain: folds pages 1 to 8, opens page 9 when types remain free,
        /// seeding it from day 8 if it has no hours, and otherwise disables pages 9 to 12 while the
        /// count stays at 8.
        /// </summary>
        private void leave28()
        {
            Boolean[] daycheck1 = new Boolean[16];
            Boolean[] daycheck2 = new Boolean[15];
            Boolean[] daycheck3 = new Boolean[16];
            Boolean[] daycheck4 = new Boolean[15];
            Boolean[] daycheck5 = new Boolean[16];
            Boolean[] daycheck6 = new Boolean[15];
            Boolean[] daycheck7 = new Boolean[16];
            Boolean[] daycheck8 = new Boolean[15];
            Boolean[] daycheck9 = new Boolean[16];
            Boolean[] daycheck10 = new Boolean[15];
            Boolean[] daycheck11 = new Boolean[16];
            Boolean[] daycheck12 = new Boolean[15];
            Boolean[] daycheck13 = new Boolean[16];
            Boolean[] daycheck14 = new Boolean[15];
            Boolean[] daycheck15 = new Boolean[16];
            Boolean[] daycheck16 = new Boolean[15];
            Boolean[] daycheck17 = new Boolean[15];
            userControl21.checkstatus();
            daycheck1 = userControl21.getdata();
            userControl22.checkstatus();
            daycheck3 = userControl22.getdata();
            userControl23.checkstatus();
            daycheck5 = userControl23.getdata();
            userControl24.checkstatus();
            daycheck7 = userControl24.getdata();
            userControl25.checkstatus();
            daycheck9 = userControl25.getdata();
            userControl26.checkstatus();
            daycheck11 = userControl26.getdata();
            userControl27.checkstatus();
            daycheck13 = userControl27.getdata();
            userControl28.checkstatus();
            daycheck15 = userControl28.getdata();
            for (int k = 0; k < 15; k++)
            {
                daycheck2[k] = false;
            }
            daycheck4 = checkprevious(daycheck1, daycheck2);
            daycheck6 = checkprevious(daycheck3, daycheck4);
            daycheck8 = checkprevious(daycheck5, daycheck6);
            daycheck10 = checkprevious(daycheck7, daycheck8);
            daycheck12 = checkprevious(daycheck9, daycheck10);
            daycheck14 = checkprevious(daycheck11, daycheck12);
            daycheck16 = checkprevious(daycheck13, daycheck14);
            daycheck17 = checkprevious(daycheck15, daycheck16);
            int countforward = 0;
            for (int k = 0; k < 15; k++)
            {
                if (daycheck17[k] == false)
                {
                    countforward = countforward + 1;
                }
            }

            if (countforward > 0)
            {
                if (tempData.ndays <= 8)
                {
                    tempData.ndays = 9;
                }
            }
            else if (countforward == 0)
            {
                if (tempData.ndays >= 0)
                {
                    tempData.ndays = 8;
                }
            }
            int limit2 = 0;
            for (int k = 0; k < 15; k++)
            {
                if (daycheck15[k] == true)
                {
                    limit2 = limit2 + 1;
                }
            }
            if (limit2 == 0)
            {
                tempData.ndays = 8;
                //already been done, but will do again just to make sure.
            }
            if (tempData.ndays >= 9)
            {
                temptotal = 9;
                Boolean[] daycheck18 = new Boolean[16];
                Boolean[] daycheck19 = new Boolean[15];
                userControl29.checkstatus();
                daycheck18 = userControl29.getdata();
                // Page 9's blocked set, the same value as daycheck17, the set after page 8.
                daycheck19 = checkprevious(daycheck15, daycheck16);
                userControl29.Disable();
                userControl29.SetData(daycheck18, daycheck19);
                userControl29.Enabled = true;
                int[] hours8 = new int[24];
                int testsum8 = 0;
                double[] tempvalue = new double[24];
                hours8 = userControl19.gettimes();
                tempvalue = userControl19.getvalues();
                for (int i = 0; i < 24; i++)
                {
                    if (hours8[i] != 0)
                    {
                        testsum8 = i + 1;
                    }
                }
                if (testsum8 == 0)//if day 8 and day 9 are empty day 8 is copied into day 9
                {
                    copy8();
                    tempData.dayinfo[8] = new EPscheduledays();
                    tempData.dayinfo[8].interpolate = tempData.dayinfo[7].interpolate;
                    tempData.dayinfo[8].nlimits = tempData.dayinfo[7].nlimits;
                    int[] hours08 = new int[24];
                    double[] values08 = new double[24];
                    for (int i = 0; i < tempData.dayinfo[8].nlimits; i++)
                    {
                        tempData.dayinfo[8].times[i] = new EPtimelimits();
                        tempData.dayinfo[8].times[i].hour = tempData.dayinfo[7].times[i].hour;
                        tempData.dayinfo[8].times[i].minute = tempData.dayinfo[7].times[i].minute;
                        tempData.dayinfo[8].times[i].value = tempData.dayinfo[7].times[i].value;
                        hours08[i] = tempData.dayinfo[8].times[i].hour;
                        values08[i] = tempData.dayinfo[8].times[i].value;
                    }
                    userControl19.SetData(tempData.dayinfo[8].nlimits, hours08, values08, limit);
                    userControl19.Enabled = true;
                    return;
                }
            }
            else
            {
                userControl19.Disable();
                userControl29.Disable();
                userControl110.Disable();
                userControl210.Disable();
                userControl111.Disable();
                userControl211.Disable();
                userControl112.Disable();
                userControl212.Disable();
            }
        }

        /// <summary>
        /// Bound to Leave and MouseLeave of page 9's check boxes.
        /// </summary>
        private void userControl29_Leave(object sender, EventArgs e)
        {
            leave29();
        }

        /// <summary>
        /// Page 9 step of the chain: folds pages 1 to 9, opens page 10 (userControl110 and
        /// userControl210) when types remain free, seeding it from day 9 if it has no hours, and
        /// otherwise disables pages 10 to 12.
        /// </summary>
        private void leave29()
        {
            Boolean[] daycheck1 = new Boolean[16];
            Boolean[] daycheck2 = new Boolean[15];
            Boolean[] daycheck3 = new Boolean[16];
            Boolean[] daycheck4 = new Boolean[15];
            Boolean[] daycheck5 = new Boolean[16];
            Boolean[] daycheck6 = new Boolean[15];
            Boolean[] daycheck7 = new Boolean[16];
            Boolean[] daycheck8 = new Boolean[15];
            Boolean[] daycheck9 = new Boolean[16];
            Boolean[] daycheck10 = new Boolean[15];
            Boolean[] daycheck11 = new Boolean[16];
            Boolean[] daycheck12 = new Boolean[15];
            Boolean[] daycheck13 = new Boolean[16];
            Boolean[] daycheck14 = new Boolean[15];
            Boolean[] daycheck15 = new Boolean[16];
            Boolean[] daycheck16 = new Boolean[15];
            Boolean[] daycheck17 = new Boolean[16];
            Boolean[] daycheck18 = new Boolean[15];
            Boolean[] daycheck19 = new Boolean[15];
            userControl21.checkstatus();
            daycheck1 = userControl21.getdata();
            userControl22.checkstatus();
            daycheck3 = userControl22.getdata();
            userControl23.checkstatus();
            daycheck5 = userControl23.getdata();
            userControl24.checkstatus();
            daycheck7 = userControl24.getdata();
            userControl25.checkstatus();
            daycheck9 = userControl25.getdata();
            userControl26.checkstatus();
            daycheck11 = userControl26.getdata();
            userControl27.checkstatus();
            daycheck13 = userControl27.getdata();
            userControl28.checkstatus();
            daycheck15 = userControl28.getdata();
            userControl29.checkstatus();
            daycheck17 = userControl29.getdata();
            for (int k = 0; k < 15; k++)
            {
                daycheck2[k] = false;
            }
            daycheck4 = checkprevious(daycheck1, daycheck2);
            daycheck6 = checkprevious(daycheck3, daycheck4);
            daycheck8 = checkprevious(daycheck5, daycheck6);
            daycheck10 = checkprevious(daycheck7, daycheck8);
            daycheck12 = checkprevious(daycheck9, daycheck10);
            daycheck14 = checkprevious(daycheck11, daycheck12);
            daycheck16 = checkprevious(daycheck13, daycheck14);
            daycheck18 = checkprevious(daycheck15, daycheck16);
            daycheck19 = checkprevious(daycheck17, daycheck18);
            int countforward = 0;
            for (int k = 0; k < 15; k++)
            {
                if (daycheck19[k] == false)
                {
                    countforward = countforward + 1;
                }
            }

            if (countforward > 0)
            {
                if (tempData.ndays <= 9)
                {
                    tempData.ndays = 10;
                }
            }
            else if (countforward == 0)
            {
                if (tempData.ndays >= 0)
                {
                    tempData.ndays = 9;
                }
            }
            int limit2 = 0;
            for (int k = 0; k < 15; k++)
            {
                if (daycheck17[k] == true)
                {
                    limit2 = limit2 + 1;
                }
            }
            if (limit2 == 0)
            {
                tempData.ndays = 9;
                //already been done, but will do again just to make sure.
            }
            if (tempData.ndays >= 10)
            {
                temptotal = 10;
                Boolean[] daycheck20 = new Boolean[16];
                Boolean[] daycheck21 = new Boolean[15];
                userControl210.checkstatus();
                daycheck20 = userControl210.getdata();
                // Page 10's blocked set, the same value as daycheck19, the set after page 9.
                daycheck21 = checkprevious(daycheck17, daycheck18);
                userControl210.Disable();
                userControl210.SetData(daycheck20, daycheck21);
                userControl210.Enabled = true;
                int[] hours9 = new int[24];
                int testsum9 = 0;
                double[] tempvalue = new double[24];
                hours9 = userControl110.gettimes();
                tempvalue = userControl110.getvalues();
                for (int i = 0; i < 24; i++)
                {
                    if (hours9[i] != 0)
                    {
                        testsum9 = i + 1;
                    }
                }
                if (testsum9 == 0)//if day 9 and day 10 are empty day 9 is copied into day 10
                {
                    copy9();
                    tempData.dayinfo[9] = new EPscheduledays();
                    tempData.dayinfo[9].interpolate = tempData.dayinfo[8].interpolate;
                    tempData.dayinfo[9].nlimits = tempData.dayinfo[8].nlimits;
                    int[] hours09 = new int[24];
                    double[] values09 = new double[24];
                    for (int i = 0; i < tempData.dayinfo[9].nlimits; i++)
                    {
                        tempData.dayinfo[9].times[i] = new EPtimelimits();
                        tempData.dayinfo[9].times[i].hour = tempData.dayinfo[8].times[i].hour;
                        tempData.dayinfo[9].times[i].minute = tempData.dayinfo[8].times[i].minute;
                        tempData.dayinfo[9].times[i].value = tempData.dayinfo[8].times[i].value;
                        hours09[i] = tempData.dayinfo[9].times[i].hour;
                        values09[i] = tempData.dayinfo[9].times[i].value;
                    }
                    userControl110.SetData(tempData.dayinfo[9].nlimits, hours09, values09, limit);
                    userControl110.Enabled = true;
                    return;
                }
            }
            else
            {
                userControl110.Disable();
                userControl210.Disable();
                userControl111.Disable();
                userControl211.Disable();
                userControl112.Disable();
                userControl212.Disable();
            }
        }

        /// <summary>
        /// Bound to Leave and MouseLeave of page 10's check boxes.
        /// </summary>
        private void userControl210_Leave(object sender, EventArgs e)
        {
            leave210();
        }

        /// <summary>
        /// Page 10 step of the chain: folds pages 1 to 10, opens page 11 when types remain free,
        /// seeding it from day 10 if it has no hours, and otherwise disables pages 11 and 12.
        /// </summary>
        private void leave210()
        {
            Boolean[] daycheck1 = new Boolean[16];
            Boolean[] daycheck2 = new Boolean[15];
            Boolean[] daycheck3 = new Boolean[16];
            Boolean[] daycheck4 = new Boolean[15];
            Boolean[] daycheck5 = new Boolean[16];
            Boolean[] daycheck6 = new Boolean[15];
            Boolean[] daycheck7 = new Boolean[16];
            Boolean[] daycheck8 = new Boolean[15];
            Boolean[] daycheck9 = new Boolean[16];
            Boolean[] daycheck10 = new Boolean[15];
            Boolean[] daycheck11 = new Boolean[16];
            Boolean[] daycheck12 = new Boolean[15];
            Boolean[] daycheck13 = new Boolean[16];
            Boolean[] daycheck14 = new Boolean[15];
            Boolean[] daycheck15 = new Boolean[16];
            Boolean[] daycheck16 = new Boolean[15];
            Boolean[] daycheck17 = new Boolean[16];
            Boolean[] daycheck18 = new Boolean[15];
            Boolean[] daycheck19 = new Boolean[16];
            Boolean[] daycheck20 = new Boolean[15];
            Boolean[] daycheck21 = new Boolean[15];
            userControl21.checkstatus();
            daycheck1 = userControl21.getdata();
            userControl22.checkstatus();
            daycheck3 = userControl22.getdata();
            userControl23.checkstatus();
            daycheck5 = userControl23.getdata();
            userControl24.checkstatus();
            daycheck7 = userControl24.getdata();
            userControl25.checkstatus();
            daycheck9 = userControl25.getdata();
            userControl26.checkstatus();
            daycheck11 = userControl26.getdata();
            userControl27.checkstatus();
            daycheck13 = userControl27.getdata();
            userControl28.checkstatus();
            daycheck15 = userControl28.getdata();
            userControl29.checkstatus();
            daycheck17 = userControl29.getdata();
            userControl210.checkstatus();
            daycheck19 = userControl210.getdata();
            for (int k = 0; k < 15; k++)
            {
                daycheck2[k] = false;
            }
            daycheck4 = checkprevious(daycheck1, daycheck2);
            daycheck6 = checkprevious(daycheck3, daycheck4);
            daycheck8 = checkprevious(daycheck5, daycheck6);
            daycheck10 = checkprevious(daycheck7, daycheck8);
            daycheck12 = checkprevious(daycheck9, daycheck10);
            daycheck14 = checkprevious(daycheck11, daycheck12);
            daycheck16 = checkprevious(daycheck13, daycheck14);
            daycheck18 = checkprevious(daycheck15, daycheck16);
            daycheck20 = checkprevious(daycheck17, daycheck18);
            daycheck21 = checkprevious(daycheck19, daycheck20);
            int countforward = 0;
            for (int k = 0; k < 15; k++)
            {
                if (daycheck21[k] == false)
                {
                    countforward = countforward + 1;
                }
            }

            if (countforward > 0)
            {
                if (tempData.ndays <= 10)
                {
                    tempData.ndays = 11;
                }
            }
            else if (countforward == 0)
            {
                if (tempData.ndays >= 0)
                {
                    tempData.ndays = 10;
                }
            }
            int limit2 = 0;
            for (int k = 0; k < 15; k++)
            {
                if (daycheck19[k] == true)
                {
                    limit2 = limit2 + 1;
                }
            }
            if (limit2 == 0)
            {
                tempData.ndays = 10;
                //already been done, but will do again just to make sure.
            }
            if (tempData.ndays >= 11)
            {
                temptotal = 11;
                Boolean[] daycheck22 = new Boolean[16];
                Boolean[] daycheck23 = new Boolean[15];
                userControl211.checkstatus();
                daycheck22 = userControl211.getdata();
                // Page 11's blocked set, the same value as daycheck21, the set after page 10.
                daycheck23 = checkprevious(daycheck19, daycheck20);
                userControl211.Disable();
                userControl211.SetData(daycheck22, daycheck23);
                userControl211.Enabled = true;
                int[] hours10 = new int[24];
                int testsum10 = 0;
                double[] tempvalue = new double[24];
                hours10 = userControl111.gettimes();
                tempvalue = userControl111.getvalues();
                for (int i = 0; i < 24; i++)
                {
                    if (hours10[i] != 0)
                    {
                        testsum10 = i + 1;
                    }
                }
                if (testsum10 == 0)//if day 10 and day 11 are empty day 10 is copied into day 11
                {
                    copy10();
                    tempData.dayinfo[10] = new EPscheduledays();
                    tempData.dayinfo[10].interpolate = tempData.dayinfo[9].interpolate;
                    tempData.dayinfo[10].nlimits = tempData.dayinfo[9].nlimits;
                    int[] hours010 = new int[24];
                    double[] values010 = new double[24];
                    for (int i = 0; i < tempData.dayinfo[10].nlimits; i++)
                    {
                        tempData.dayinfo[10].times[i] = new EPtimelimits();
                        tempData.dayinfo[10].times[i].hour = tempData.dayinfo[9].times[i].hour;
                        tempData.dayinfo[10].times[i].minute = tempData.dayinfo[9].times[i].minute;
                        tempData.dayinfo[10].times[i].value = tempData.dayinfo[9].times[i].value;
                        hours010[i] = tempData.dayinfo[10].times[i].hour;
                        values010[i] = tempData.dayinfo[10].times[i].value;
                    }
                    userControl111.SetData(tempData.dayinfo[10].nlimits, hours010, values010, limit);
                    userControl111.Enabled = true;
                    return;
                }
            }
            else
            {
                userControl111.Disable();
                userControl211.Disable();
                userControl112.Disable();
                userControl212.Disable();
            }
        }

        /// <summary>
        /// Bound to Leave and MouseLeave of page 11's check boxes.
        /// </summary>
        private void userControl211_Leave(object sender, EventArgs e)
        {
            leave211();
        }

        /// <summary>
        /// Last step of the chain: folds all eleven earlier check-box pages, opens page 12 when
        /// types remain free and seeds it from day 11 if it has no hours, and otherwise disables
        /// page 12. Whatever it decides, it leaves tempData.ndays at 11 or 12 for any starting
        /// count from 0 to 12.
        /// </summary>
        private void leave211()
        {
            Boolean[] daycheck1 = new Boolean[16];
            Boolean[] daycheck2 = new Boolean[15];
            Boolean[] daycheck3 = new Boolean[16];
            Boolean[] daycheck4 = new Boolean[15];
            Boolean[] daycheck5 = new Boolean[16];
            Boolean[] daycheck6 = new Boolean[15];
            Boolean[] daycheck7 = new Boolean[16];
            Boolean[] daycheck8 = new Boolean[15];
            Boolean[] daycheck9 = new Boolean[16];
            Boolean[] daycheck10 = new Boolean[15];
            Boolean[] daycheck11 = new Boolean[16];
            Boolean[] daycheck12 = new Boolean[15];
            Boolean[] daycheck13 = new Boolean[16];
            Boolean[] daycheck14 = new Boolean[15];
            Boolean[] daycheck15 = new Boolean[16];
            Boolean[] daycheck16 = new Boolean[15];
            Boolean[] daycheck17 = new Boolean[16];
            Boolean[] daycheck18 = new Boolean[15];
            Boolean[] daycheck19 = new Boolean[16];
            Boolean[] daycheck20 = new Boolean[15];
            Boolean[] daycheck21 = new Boolean[16];
            Boolean[] daycheck22 = new Boolean[15];
            Boolean[] daycheck23 = new Boolean[15];
            userControl21.checkstatus();
            daycheck1 = userControl21.getdata();
            userControl22.checkstatus();
            daycheck3 = userControl22.getdata();
            userControl23.checkstatus();
            daycheck5 = userControl23.getdata();
            userControl24.checkstatus();
            daycheck7 = userControl24.getdata();
            userControl25.checkstatus();
            daycheck9 = userControl25.getdata();
            userControl26.checkstatus();
            daycheck11 = userControl26.getdata();
            userControl27.checkstatus();
            daycheck13 = userControl27.getdata();
            userControl28.checkstatus();
            daycheck15 = userControl28.getdata();
            userControl29.checkstatus();
            daycheck17 = userControl29.getdata();
            userControl210.checkstatus();
            daycheck19 = userControl210.getdata();
            userControl211.checkstatus();
            daycheck21 = userControl211.getdata();
            for (int k = 0; k < 15; k++)
            {
                daycheck2[k] = false;
            }
            daycheck4 = checkprevious(daycheck1, daycheck2);
            daycheck6 = checkprevious(daycheck3, daycheck4);
            daycheck8 = checkprevious(daycheck5, daycheck6);
            daycheck10 = checkprevious(daycheck7, daycheck8);
            daycheck12 = checkprevious(daycheck9, daycheck10);
            daycheck14 = checkprevious(daycheck11, daycheck12);
            daycheck16 = checkprevious(daycheck13, daycheck14);
            daycheck18 = checkprevious(daycheck15, daycheck16);
            daycheck20 = checkprevious(daycheck17, daycheck18);
            daycheck22 = checkprevious(daycheck19, daycheck20);
            daycheck23 = checkprevious(daycheck21, daycheck22);
            int countforward = 0;
            for (int k = 0; k < 15; k++)
            {
                if (daycheck23[k] == false)
                {
                    countforward = countforward + 1;
                }
            }

            if (countforward > 0)
            {
                if (tempData.ndays <= 11)
                {
                    tempData.ndays = 12;
                }
            }
            else if (countforward == 0)
            {
                if (tempData.ndays >= 0)
                {
                    tempData.ndays = 11;
                }
            }
            int limit2 = 0;
            for (int k = 0; k < 15; k++)
            {
                if (daycheck21[k] == true)
                {
                    limit2 = limit2 + 1;
                }
            }
            if (limit2 == 0)
            {
                tempData.ndays = 11;
                //already been done, but will do again just to make sure.
            }
            // Twelve is the last page, so the count is tested for exactly 12; there is no
            // thirteenth page to open.
            if (tempData.ndays == 12)
            {
                temptotal = 12;
                Boolean[] daycheck24 = new Boolean[16];
                Boolean[] daycheck25 = new Boolean[15];
                userControl212.checkstatus();
                daycheck24 = userControl212.getdata();
                daycheck25 = checkprevious(daycheck21, daycheck22);
                userControl212.Disable();
                userControl212.SetData(daycheck24, daycheck25);
                userControl212.Enabled = true;
                int[] hours11 = new int[24];
                int testsum11 = 0;
                double[] tempvalue = new double[24];
                hours11 = userControl112.gettimes();
                tempvalue = userControl112.getvalues();
                for (int i = 0; i < 24; i++)
                {
                    if (hours11[i] != 0)
                    {
                        testsum11 = i + 1;
                    }
                }
                if (testsum11 == 0)//if day 11 and day 12 are empty day 11 is copied into day 12
                {
                    copy11();
                    tempData.dayinfo[11] = new EPscheduledays();
                    tempData.dayinfo[11].interpolate = tempData.dayinfo[10].interpolate;
                    tempData.dayinfo[11].nlimits = tempData.dayinfo[10].nlimits;
                    int[] hours011 = new int[24];
                    double[] values011 = new double[24];
                    for (int i = 0; i < tempData.dayinfo[11].nlimits; i++)
                    {
                        tempData.dayinfo[11].times[i] = new EPtimelimits();
                        tempData.dayinfo[11].times[i].hour = tempData.dayinfo[10].times[i].hour;
                        tempData.dayinfo[11].times[i].minute = tempData.dayinfo[10].times[i].minute;
                        tempData.dayinfo[11].times[i].value = tempData.dayinfo[10].times[i].value;
                        hours011[i] = tempData.dayinfo[11].times[i].hour;
                        values011[i] = tempData.dayinfo[11].times[i].value;
                    }
                    userControl112.SetData(tempData.dayinfo[11].nlimits, hours011, values011, limit);
                    userControl112.Enabled = true;
                    return;
                }
            }
            else
            {
                // Only page 12's two controls lie beyond page 11.
                userControl112.Disable();
                userControl212.Disable();
            }
        }

        /// <summary>
        /// Bound to Leave and MouseLeave of page 12's check boxes but does nothing; page 12 has no
        /// following page to open.
        /// </summary>
        private void userControl212_Leave(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Bound to Load of page 1's times control but does nothing.
        /// </summary>
        private void userControl11_Load(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Same full chain as leaving the first tab, leave21 through leave211, followed by
        /// retitling.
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
        /// Same full chain and retitling as the first two tabs.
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
        /// Same full chain and retitling as the earlier tabs.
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
        /// Same full chain and retitling as the earlier tabs.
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
        /// Same full chain and retitling as the earlier tabs; this is the last tab that
        /// re-evaluates from page 1.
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
        /// Leaving tab 7 re-runs only the steps from page 7 onward, so pages 1 to 6 are not
        /// re-evaluated here and keep the counts and blocked sets from their last evaluation.
        /// </summary>
        private void tabPage7_Leave(object sender, EventArgs e)
        {
            leave27();
            leave28();
            leave29();
            leave210();
            leave211();
            setpages();
        }

        /// <summary>
        /// Leaving tab 8 re-runs the steps from page 8 onward; this path and the full chains are
        /// the only callers of leave28.
        /// </summary>
        private void tabPage8_Leave(object sender, EventArgs e)
        {
            leave28();
            leave29();
            leave210();
            leave211();
            setpages();
        }

        /// <summary>
        /// Leaving tab 9 re-runs the steps from page 9 onward.
        /// </summary>
        private void tabPage9_Leave(object sender, EventArgs e)
        {
            leave29();
            leave210();
            leave211();
            setpages();
        }

        /// <summary>
        /// Leaving tab 10 re-runs the steps from page 10 onward.
        /// </summary>
        private void tabPage10_Leave(object sender, EventArgs e)
        {
            leave210();
            leave211();
            setpages();
        }

        /// <summary>
        /// Only leave211 remains to run when leaving tab 11; tab 12 has no Leave handler wired.
        /// </summary>
        private void tabPage11_Leave(object sender, EventArgs e)
        {
            leave211();
            setpages();
        }

        /// <summary>
        /// Bound to the form's Load event but does nothing; all loading happens in SetData.
        /// </summary>
        private void Form44_Load(object sender, EventArgs e)
        {

        }

        #endregion

        #region  windows form generated

        /// <summary>
        /// Designer container released by Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Disposes the designer container when called with disposing true, then lets the base form
        /// release its controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer code that builds the twelve tab pages, each holding a check-box control at the
        /// top and a times control below it, plus the name, date and caption boxes and the OK and
        /// Cancel buttons. It wires Leave on every tab but tab 12, both Leave and MouseLeave on
        /// each check-box control and on page 1's times control, and only Leave on the other times
        /// controls.
        /// </summary>
        private void InitializeComponent()
        {
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.tabPage3 = new System.Windows.Forms.TabPage();
            this.tabPage4 = new System.Windows.Forms.TabPage();
            this.tabPage5 = new System.Windows.Forms.TabPage();
            this.tabPage6 = new System.Windows.Forms.TabPage();
            this.tabPage7 = new System.Windows.Forms.TabPage();
            this.tabPage8 = new System.Windows.Forms.TabPage();
            this.tabPage9 = new System.Windows.Forms.TabPage();
            this.tabPage10 = new System.Windows.Forms.TabPage();
            this.tabPage11 = new System.Windows.Forms.TabPage();
            this.tabPage12 = new System.Windows.Forms.TabPage();
            this.panel3 = new System.Windows.Forms.Panel();
            this.label11 = new System.Windows.Forms.Label();
            this.textBox14 = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.textBox2 = new System.Windows.Forms.TextBox();
            this.button10 = new System.Windows.Forms.Button();
            this.button11 = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.userControl11 = new WindowsFormsApplication1.UserControl1();
            this.userControl21 = new WindowsFormsApplication1.UserControl2();
            this.userControl12 = new WindowsFormsApplication1.UserControl1();
            this.userControl22 = new WindowsFormsApplication1.UserControl2();
            this.userControl13 = new WindowsFormsApplication1.UserControl1();
            this.userControl23 = new WindowsFormsApplication1.UserControl2();
            this.userControl14 = new WindowsFormsApplication1.UserControl1();
            this.userControl24 = new WindowsFormsApplication1.UserControl2();
            this.userControl15 = new WindowsFormsApplication1.UserControl1();
            this.userControl25 = new WindowsFormsApplication1.UserControl2();
            this.userControl16 = new WindowsFormsApplication1.UserControl1();
            this.userControl26 = new WindowsFormsApplication1.UserControl2();
            this.userControl17 = new WindowsFormsApplication1.UserControl1();
            this.userControl27 = new WindowsFormsApplication1.UserControl2();
            this.userControl18 = new WindowsFormsApplication1.UserControl1();
            this.userControl28 = new WindowsFormsApplication1.UserControl2();
            this.userControl19 = new WindowsFormsApplication1.UserControl1();
            this.userControl29 = new WindowsFormsApplication1.UserControl2();
            this.userControl110 = new WindowsFormsApplication1.UserControl1();
            this.userControl210 = new WindowsFormsApplication1.UserControl2();
            this.userControl111 = new WindowsFormsApplication1.UserControl1();
            this.userControl211 = new WindowsFormsApplication1.UserControl2();
            this.userControl112 = new WindowsFormsApplication1.UserControl1();
            this.userControl212 = new WindowsFormsApplication1.UserControl2();
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.tabPage3.SuspendLayout();
            this.tabPage4.SuspendLayout();
            this.tabPage5.SuspendLayout();
            this.tabPage6.SuspendLayout();
            this.tabPage7.SuspendLayout();
            this.tabPage8.SuspendLayout();
            this.tabPage9.SuspendLayout();
            this.tabPage10.SuspendLayout();
            this.tabPage11.SuspendLayout();
            this.tabPage12.SuspendLayout();
            this.panel3.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControl1
            // 
            this.tabControl1.Appearance = System.Windows.Forms.TabAppearance.FlatButtons;
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Controls.Add(this.tabPage3);
            this.tabControl1.Controls.Add(this.tabPage4);
            this.tabControl1.Controls.Add(this.tabPage5);
            this.tabControl1.Controls.Add(this.tabPage6);
            this.tabControl1.Controls.Add(this.tabPage7);
            this.tabControl1.Controls.Add(this.tabPage8);
            this.tabControl1.Controls.Add(this.tabPage9);
            this.tabControl1.Controls.Add(this.tabPage10);
            this.tabControl1.Controls.Add(this.tabPage11);
            this.tabControl1.Controls.Add(this.tabPage12);
            this.tabControl1.Location = new System.Drawing.Point(12, 108);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(444, 613);
            this.tabControl1.TabIndex = 1;
            // 
            // tabPage1
            // 
            this.tabPage1.BackColor = System.Drawing.SystemColors.Control;
            this.tabPage1.Controls.Add(this.userControl11);
            this.tabPage1.Controls.Add(this.userControl21);
            this.tabPage1.Location = new System.Drawing.Point(4, 25);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(436, 584);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "Schedule 1";
            this.tabPage1.UseVisualStyleBackColor = true;
            this.tabPage1.Leave += new System.EventHandler(this.tabPage1_Leave);
            this.tabPage1.Enter += new System.EventHandler(this.tabPage1_Enter);
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.userControl12);
            this.tabPage2.Controls.Add(this.userControl22);
            this.tabPage2.Location = new System.Drawing.Point(4, 25);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage2.Size = new System.Drawing.Size(436, 584);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "Schedule 2";
            this.tabPage2.UseVisualStyleBackColor = true;
            this.tabPage2.Leave += new System.EventHandler(this.tabPage2_Leave);
            // 
            // tabPage3
            // 
            this.tabPage3.Controls.Add(this.userControl13);
            this.tabPage3.Controls.Add(this.userControl23);
            this.tabPage3.Location = new System.Drawing.Point(4, 25);
            this.tabPage3.Name = "tabPage3";
            this.tabPage3.Size = new System.Drawing.Size(436, 584);
            this.tabPage3.TabIndex = 2;
            this.tabPage3.Text = "Schedule 3";
            this.tabPage3.UseVisualStyleBackColor = true;
            this.tabPage3.Leave += new System.EventHandler(this.tabPage3_Leave);
            // 
            // tabPage4
            // 
            this.tabPage4.Controls.Add(this.userControl14);
            this.tabPage4.Controls.Add(this.userControl24);
            this.tabPage4.Location = new System.Drawing.Point(4, 25);
            this.tabPage4.Name = "tabPage4";
            this.tabPage4.Size = new System.Drawing.Size(436, 584);
            this.tabPage4.TabIndex = 3;
            this.tabPage4.Text = "Schedule 4";
            this.tabPage4.UseVisualStyleBackColor = true;
            this.tabPage4.Leave += new System.EventHandler(this.tabPage4_Leave);
            // 
            // tabPage5
            // 
            this.tabPage5.Controls.Add(this.userControl15);
            this.tabPage5.Controls.Add(this.userControl25);
            this.tabPage5.Location = new System.Drawing.Point(4, 25);
            this.tabPage5.Name = "tabPage5";
            this.tabPage5.Size = new System.Drawing.Size(436, 584);
            this.tabPage5.TabIndex = 4;
            this.tabPage5.Text = "Schedule 5";
            this.tabPage5.UseVisualStyleBackColor = true;
            this.tabPage5.Leave += new System.EventHandler(this.tabPage5_Leave);
            // 
            // tabPage6
            // 
            this.tabPage6.Controls.Add(this.userControl16);
            this.tabPage6.Controls.Add(this.userControl26);
            this.tabPage6.Location = new System.Drawing.Point(4, 25);
            this.tabPage6.Name = "tabPage6";
            this.tabPage6.Size = new System.Drawing.Size(436, 584);
            this.tabPage6.TabIndex = 5;
            this.tabPage6.Text = "Schedule 6";
            this.tabPage6.UseVisualStyleBackColor = true;
            this.tabPage6.Leave += new System.EventHandler(this.tabPage6_Leave);
            // 
            // tabPage7
            // 
            this.tabPage7.Controls.Add(this.userControl17);
            this.tabPage7.Controls.Add(this.userControl27);
            this.tabPage7.Location = new System.Drawing.Point(4, 25);
            this.tabPage7.Name = "tabPage7";
            this.tabPage7.Size = new System.Drawing.Size(436, 584);
            this.tabPage7.TabIndex = 6;
            this.tabPage7.Text = "Schedule 7";
            this.tabPage7.UseVisualStyleBackColor = true;
            this.tabPage7.Leave += new System.EventHandler(this.tabPage7_Leave);
            // 
            // tabPage8
            // 
            this.tabPage8.Controls.Add(this.userControl18);
            this.tabPage8.Controls.Add(this.userControl28);
            this.tabPage8.Location = new System.Drawing.Point(4, 25);
            this.tabPage8.Name = "tabPage8";
            this.tabPage8.Size = new System.Drawing.Size(436, 584);
            this.tabPage8.TabIndex = 7;
            this.tabPage8.Text = "Schedule 8";
            this.tabPage8.UseVisualStyleBackColor = true;
            this.tabPage8.Leave += new System.EventHandler(this.tabPage8_Leave);
            // 
            // tabPage9
            // 
            this.tabPage9.Controls.Add(this.userControl19);
            this.tabPage9.Controls.Add(this.userControl29);
            this.tabPage9.Location = new System.Drawing.Point(4, 25);
            this.tabPage9.Name = "tabPage9";
            this.tabPage9.Size = new System.Drawing.Size(436, 584);
            this.tabPage9.TabIndex = 8;
            this.tabPage9.Text = "Schedule 9";
            this.tabPage9.UseVisualStyleBackColor = true;
            this.tabPage9.Leave += new System.EventHandler(this.tabPage9_Leave);
            // 
            // tabPage10
            // 
            this.tabPage10.Controls.Add(this.userControl110);
            this.tabPage10.Controls.Add(this.userControl210);
            this.tabPage10.Location = new System.Drawing.Point(4, 25);
            this.tabPage10.Name = "tabPage10";
            this.tabPage10.Size = new System.Drawing.Size(436, 584);
            this.tabPage10.TabIndex = 9;
            this.tabPage10.Text = "Schedule 10";
            this.tabPage10.UseVisualStyleBackColor = true;
            this.tabPage10.Leave += new System.EventHandler(this.tabPage10_Leave);
            // 
            // tabPage11
            // 
            this.tabPage11.Controls.Add(this.userControl111);
            this.tabPage11.Controls.Add(this.userControl211);
            this.tabPage11.Location = new System.Drawing.Point(4, 25);
            this.tabPage11.Name = "tabPage11";
            this.tabPage11.Size = new System.Drawing.Size(436, 584);
            this.tabPage11.TabIndex = 10;
            this.tabPage11.Text = "Schedule 11";
            this.tabPage11.UseVisualStyleBackColor = true;
            this.tabPage11.Leave += new System.EventHandler(this.tabPage11_Leave);
            // 
            // tabPage12
            // 
            this.tabPage12.Controls.Add(this.userControl112);
            this.tabPage12.Controls.Add(this.userControl212);
            this.tabPage12.ForeColor = System.Drawing.SystemColors.ControlText;
            this.tabPage12.Location = new System.Drawing.Point(4, 25);
            this.tabPage12.Name = "tabPage12";
            this.tabPage12.Size = new System.Drawing.Size(436, 584);
            this.tabPage12.TabIndex = 11;
            this.tabPage12.Text = "Schedule 12";
            this.tabPage12.UseVisualStyleBackColor = true;
            // 
            // panel3
            // 
            this.panel3.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panel3.Controls.Add(this.label11);
            this.panel3.Controls.Add(this.textBox14);
            this.panel3.Location = new System.Drawing.Point(119, 34);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(263, 37);
            this.panel3.TabIndex = 258;
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(16, 9);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(114, 13);
            this.label11.TabIndex = 58;
            this.label11.Text = "For the period through:";
            // 
            // textBox14
            // 
            this.textBox14.Location = new System.Drawing.Point(136, 6);
            this.textBox14.Name = "textBox14";
            this.textBox14.Size = new System.Drawing.Size(117, 20);
            this.textBox14.TabIndex = 57;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(27, 11);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(86, 13);
            this.label4.TabIndex = 257;
            this.label4.Text = "Schedule Name:";
            // 
            // textBox2
            // 
            this.textBox2.Location = new System.Drawing.Point(117, 8);
            this.textBox2.Name = "textBox2";
            this.textBox2.Size = new System.Drawing.Size(327, 20);
            this.textBox2.TabIndex = 256;
            // 
            // button10
            // 
            this.button10.Location = new System.Drawing.Point(124, 723);
            this.button10.Name = "button10";
            this.button10.Size = new System.Drawing.Size(88, 41);
            this.button10.TabIndex = 260;
            this.button10.Text = "OK";
            this.button10.UseVisualStyleBackColor = true;
            this.button10.Click += new System.EventHandler(this.button10_Click);
            // 
            // button11
            // 
            this.button11.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.button11.Location = new System.Drawing.Point(276, 723);
            this.button11.Name = "button11";
            this.button11.Size = new System.Drawing.Size(88, 42);
            this.button11.TabIndex = 259;
            this.button11.Text = "Cancel";
            this.button11.UseVisualStyleBackColor = true;
            this.button11.Click += new System.EventHandler(this.button11_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label1.Location = new System.Drawing.Point(12, 80);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(161, 13);
            this.label1.TabIndex = 4;
            this.label1.Text = "Schedule Values are entered as:";
            // 
            // textBox1
            // 
            this.textBox1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBox1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.textBox1.Location = new System.Drawing.Point(179, 77);
            this.textBox1.Name = "textBox1";
            this.textBox1.Size = new System.Drawing.Size(277, 20);
            this.textBox1.TabIndex = 268;
            // 
            // userControl11
            // 
            this.userControl11.Location = new System.Drawing.Point(45, 181);
            this.userControl11.Name = "userControl11";
            this.userControl11.Size = new System.Drawing.Size(355, 397);
            this.userControl11.TabIndex = 1;
            this.userControl11.Load += new System.EventHandler(this.userControl11_Load);
            this.userControl11.MouseLeave += new System.EventHandler(this.userControl11_Leave);
            this.userControl11.Leave += new System.EventHandler(this.userControl11_Leave);
            // 
            // userControl21
            // 
            this.userControl21.Location = new System.Drawing.Point(45, 6);
            this.userControl21.Name = "userControl21";
            this.userControl21.Size = new System.Drawing.Size(346, 181);
            this.userControl21.TabIndex = 0;
            this.userControl21.MouseLeave += new System.EventHandler(this.userControl21_Leave);
            this.userControl21.Leave += new System.EventHandler(this.userControl21_Leave);
            // 
            // userControl12
            // 
            this.userControl12.Location = new System.Drawing.Point(45, 181);
            this.userControl12.Name = "userControl12";
            this.userControl12.Size = new System.Drawing.Size(355, 397);
            this.userControl12.TabIndex = 3;
            this.userControl12.Leave += new System.EventHandler(this.userControl12_Leave);
            // 
            // userControl22
            // 
            this.userControl22.Location = new System.Drawing.Point(45, 6);
            this.userControl22.Name = "userControl22";
            this.userControl22.Size = new System.Drawing.Size(349, 181);
            this.userControl22.TabIndex = 2;
            this.userControl22.MouseLeave += new System.EventHandler(this.userControl22_Leave);
            this.userControl22.Leave += new System.EventHandler(this.userControl22_Leave);
            // 
            // userControl13
            // 
            this.userControl13.Location = new System.Drawing.Point(45, 181);
            this.userControl13.Name = "userControl13";
            this.userControl13.Size = new System.Drawing.Size(355, 397);
            this.userControl13.TabIndex = 3;
            this.userControl13.Leave += new System.EventHandler(this.userControl13_Leave);
            // 
            // userControl23
            // 
            this.userControl23.Location = new System.Drawing.Point(45, 6);
            this.userControl23.Name = "userControl23";
            this.userControl23.Size = new System.Drawing.Size(347, 181);
            this.userControl23.TabIndex = 2;
            this.userControl23.MouseLeave += new System.EventHandler(this.userControl23_Leave);
            this.userControl23.Leave += new System.EventHandler(this.userControl23_Leave);
            // 
            // userControl14
            // 
            this.userControl14.Location = new System.Drawing.Point(45, 181);
            this.userControl14.Name = "userControl14";
            this.userControl14.Size = new System.Drawing.Size(355, 397);
            this.userControl14.TabIndex = 3;
            this.userControl14.Leave += new System.EventHandler(this.userControl14_Leave);
            // 
            // userControl24
            // 
            this.userControl24.Location = new System.Drawing.Point(45, 6);
            this.userControl24.Name = "userControl24";
            this.userControl24.Size = new System.Drawing.Size(345, 181);
            this.userControl24.TabIndex = 2;
            this.userControl24.MouseLeave += new System.EventHandler(this.userControl24_Leave);
            this.userControl24.Leave += new System.EventHandler(this.userControl24_Leave);
            // 
            // userControl15
            // 
            this.userControl15.Location = new System.Drawing.Point(45, 181);
            this.userControl15.Name = "userControl15";
            this.userControl15.Size = new System.Drawing.Size(355, 397);
            this.userControl15.TabIndex = 3;
            this.userControl15.Leave += new System.EventHandler(this.userControl15_Leave);
            // 
            // userControl25
            // 
            this.userControl25.Location = new System.Drawing.Point(45, 6);
            this.userControl25.Name = "userControl25";
            this.userControl25.Size = new System.Drawing.Size(347, 181);
            this.userControl25.TabIndex = 2;
            this.userControl25.MouseLeave += new System.EventHandler(this.userControl25_Leave);
            this.userControl25.Leave += new System.EventHandler(this.userControl25_Leave);
            // 
            // userControl16
            // 
            this.userControl16.Location = new System.Drawing.Point(45, 181);
            this.userControl16.Name = "userControl16";
            this.userControl16.Size = new System.Drawing.Size(355, 397);
            this.userControl16.TabIndex = 3;
            this.userControl16.Leave += new System.EventHandler(this.userControl16_Leave);
            // 
            // userControl26
            // 
            this.userControl26.Location = new System.Drawing.Point(45, 6);
            this.userControl26.Name = "userControl26";
            this.userControl26.Size = new System.Drawing.Size(345, 181);
            this.userControl26.TabIndex = 2;
            this.userControl26.MouseLeave += new System.EventHandler(this.userControl26_Leave);
            this.userControl26.Leave += new System.EventHandler(this.userControl26_Leave);
            // 
            // userControl17
            // 
            this.userControl17.Location = new System.Drawing.Point(45, 181);
            this.userControl17.Name = "userControl17";
            this.userControl17.Size = new System.Drawing.Size(355, 397);
            this.userControl17.TabIndex = 3;
            this.userControl17.Leave += new System.EventHandler(this.userControl17_Leave);
            // 
            // userControl27
            // 
            this.userControl27.Location = new System.Drawing.Point(45, 6);
            this.userControl27.Name = "userControl27";
            this.userControl27.Size = new System.Drawing.Size(343, 181);
            this.userControl27.TabIndex = 2;
            this.userControl27.MouseLeave += new System.EventHandler(this.userControl27_Leave);
            this.userControl27.Leave += new System.EventHandler(this.userControl27_Leave);
            // 
            // userControl18
            // 
            this.userControl18.Location = new System.Drawing.Point(45, 181);
            this.userControl18.Name = "userControl18";
            this.userControl18.Size = new System.Drawing.Size(355, 397);
            this.userControl18.TabIndex = 3;
            this.userControl18.Leave += new System.EventHandler(this.userControl18_Leave);
            // 
            // userControl28
            // 
            this.userControl28.Location = new System.Drawing.Point(45, 6);
            this.userControl28.Name = "userControl28";
            this.userControl28.Size = new System.Drawing.Size(345, 181);
            this.userControl28.TabIndex = 2;
            this.userControl28.MouseLeave += new System.EventHandler(this.userControl28_Leave);
            this.userControl28.Leave += new System.EventHandler(this.userControl28_Leave);
            // 
            // userControl19
            // 
            this.userControl19.Location = new System.Drawing.Point(45, 181);
            this.userControl19.Name = "userControl19";
            this.userControl19.Size = new System.Drawing.Size(355, 397);
            this.userControl19.TabIndex = 3;
            this.userControl19.Leave += new System.EventHandler(this.userControl19_Leave);
            // 
            // userControl29
            // 
            this.userControl29.Location = new System.Drawing.Point(45, 6);
            this.userControl29.Name = "userControl29";
            this.userControl29.Size = new System.Drawing.Size(344, 181);
            this.userControl29.TabIndex = 2;
            this.userControl29.MouseLeave += new System.EventHandler(this.userControl29_Leave);
            this.userControl29.Leave += new System.EventHandler(this.userControl29_Leave);
            // 
            // userControl110
            // 
            this.userControl110.Location = new System.Drawing.Point(45, 181);
            this.userControl110.Name = "userControl110";
            this.userControl110.Size = new System.Drawing.Size(355, 397);
            this.userControl110.TabIndex = 3;
            this.userControl110.Leave += new System.EventHandler(this.userControl110_Leave);
            // 
            // userControl210
            // 
            this.userControl210.Location = new System.Drawing.Point(45, 6);
            this.userControl210.Name = "userControl210";
            this.userControl210.Size = new System.Drawing.Size(344, 181);
            this.userControl210.TabIndex = 2;
            this.userControl210.MouseLeave += new System.EventHandler(this.userControl210_Leave);
            this.userControl210.Leave += new System.EventHandler(this.userControl210_Leave);
            // 
            // userControl111
            // 
            this.userControl111.Location = new System.Drawing.Point(45, 181);
            this.userControl111.Name = "userControl111";
            this.userControl111.Size = new System.Drawing.Size(355, 397);
            this.userControl111.TabIndex = 3;
            this.userControl111.Leave += new System.EventHandler(this.userControl111_Leave);
            // 
            // userControl211
            // 
            this.userControl211.Location = new System.Drawing.Point(45, 6);
            this.userControl211.Name = "userControl211";
            this.userControl211.Size = new System.Drawing.Size(343, 181);
            this.userControl211.TabIndex = 2;
            this.userControl211.MouseLeave += new System.EventHandler(this.userControl211_Leave);
            this.userControl211.Leave += new System.EventHandler(this.userControl211_Leave);
            // 
            // userControl112
            // 
            this.userControl112.Location = new System.Drawing.Point(45, 181);
            this.userControl112.Name = "userControl112";
            this.userControl112.Size = new System.Drawing.Size(355, 397);
            this.userControl112.TabIndex = 3;
            this.userControl112.Leave += new System.EventHandler(this.userControl112_Leave);
            // 
            // userControl212
            // 
            this.userControl212.Location = new System.Drawing.Point(45, 6);
            this.userControl212.Name = "userControl212";
            this.userControl212.Size = new System.Drawing.Size(346, 181);
            this.userControl212.TabIndex = 2;
            this.userControl212.MouseLeave += new System.EventHandler(this.userControl212_Leave);
            this.userControl212.Leave += new System.EventHandler(this.userControl212_Leave);
            // 
            // Form44
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(484, 467);
            this.ControlBox = false;
            this.Controls.Add(this.textBox1);
            this.Controls.Add(this.button10);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.button11);
            this.Controls.Add(this.panel3);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.textBox2);
            this.Controls.Add(this.tabControl1);
            this.Name = "Form44";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Daily/Hourly Schedule";
            this.Load += new System.EventHandler(this.Form44_Load);
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage2.ResumeLayout(false);
            this.tabPage3.ResumeLayout(false);
            this.tabPage4.ResumeLayout(false);
            this.tabPage5.ResumeLayout(false);
            this.tabPage6.ResumeLayout(false);
            this.tabPage7.ResumeLayout(false);
            this.tabPage8.ResumeLayout(false);
            this.tabPage9.ResumeLayout(false);
            this.tabPage10.ResumeLayout(false);
            this.tabPage11.ResumeLayout(false);
            this.tabPage12.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        /// <summary>
        /// Tab strip holding the twelve page tabs, drawn as flat buttons.
        /// </summary>
        private TabControl tabControl1;
        private TabPage tabPage1;
        private TabPage tabPage2;
        private TabPage tabPage3;
        private TabPage tabPage4;
        private TabPage tabPage5;
        private TabPage tabPage6;
        private TabPage tabPage7;
        private TabPage tabPage8;
        private TabPage tabPage9;
        private TabPage tabPage10;
        private TabPage tabPage11;
        private TabPage tabPage12;
        /// <summary>
        /// The userControl2N fields are the day-type check-box controls, N being the page number,
        /// so userControl210, userControl211 and userControl212 belong to pages 10, 11 and 12.
        /// </summary>
        UserControl2 userControl21;
        /// <summary>
        /// The userControl1N fields are the times-and-values controls on the same pattern;
        /// userControl110 to userControl112 belong to pages 10 to 12.
        /// </summary>
        UserControl1 userControl11;

        UserControl1 userControl12;
        UserControl2 userControl22;
        UserControl1 userControl13;
        UserControl2 userControl23;
        UserControl1 userControl14;
        UserControl2 userControl24;
        UserControl1 userControl15;
        UserControl2 userControl25;
        UserControl1 userControl16;
        UserControl2 userControl26;
        UserControl1 userControl17;
        UserControl2 userControl27;
        UserControl1 userControl18;
        UserControl2 userControl28;
        UserControl1 userControl19;
        UserControl2 userControl29;
        UserControl1 userControl110;
        UserControl2 userControl210;
        UserControl1 userControl111;
        UserControl2 userControl211;
        UserControl1 userControl112;
        UserControl2 userControl212;
        /// <summary>
        /// Bordered panel that groups the date label with its text box.
        /// </summary>
        private Panel panel3;
        private Label label11;
        /// <summary>
        /// Shows the date text passed to SetData.
        /// </summary>
        private TextBox textBox14;
        private Label label4;
        /// <summary>
        /// Shows the schedule name passed to SetData and receives focus when the form is built.
        /// </summary>
        private TextBox textBox2;
        /// <summary>
        /// OK button, handled by button10_Click.
        /// </summary>
        private Button button10;
        /// <summary>
        /// Cancel button, handled by button11_Click.
        /// </summary>
        private Button button11;
        private Label label1;
        /// <summary>
        /// Shows the caption passed to SetData, in bold red text.
        /// </summary>
        private TextBox textBox1;
        #endregion
    }
}
