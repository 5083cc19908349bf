/*
 * Copies a building's zones, systems and plants into a private working BuildingData, lets the user
 * add, rename, duplicate, delete, expand and edit systems through a list box and a chain of modal
 * dialogs, and hands the edited arrays back through GetData1 to GetData4. SetData must run before
 * the form is shown, because it fills the working copy and the list box. The list box index is
 * used directly as the index into snames and systems, so every handler that changes those arrays
 * clears and rebuilds the list. Editing runs three dialogs in order (zone assignment, per-zone
 * airflow, system settings), and each runs only if the one before it set its OKtoggle.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Linq;
using System.Text;
using ZoneLoadsLib;

namespace ALVEREX
{
    public partial class SystemListForm1 : Form
    {
        /// <summary>
        /// Soil properties copied in SetData, kept only to be passed to SystemTypeForm when a
        /// system is edited.
        /// </summary>
        private SoilProps soilpropsfromweather = new SoilProps();
        /// <summary>
        /// Copy of the incoming first system, made in SetData. clickadd uses it as the template
        /// when no systems are left, so a system added to an empty list still starts populated. It
        /// stays a default SystemDatas if the building arrived with no systems.
        /// </summary>
        private SystemDatas reserveSystem = new SystemDatas();
        protected bool SystemsWereDeleted;
        private BuildingData theData = new BuildingData();
        /// <summary>
        /// Per-zone people totals and floor areas (zone Value[0]) captured in SetData, indexed by
        /// zone number and forwarded to SystemZoneParametersForm. They are sized for at most 100
        /// zones.
        /// </summary>
        private double[] peoplearray = new double[100];
        private double[] sqftarray = new double[100];

        /// <summary>
        /// Set true only by the OK button. The designer gives both OK and Cancel
        /// DialogResult.Cancel, so callers must read this flag rather than the ShowDialog result.
        /// </summary>
        public bool OKtoggle;
        /// <summary>
        /// Size received in SetData and forwarded unchanged to SystemTypeForm.
        /// </summary>
        Size passsize;
        public SystemListForm1()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Only zone area (Value[0]) and PeopleSum are copied for zones; systems and plants are
        /// taken from the equateclassforzll helpers, whose results replace the objects constructed
        /// just before.
        /// </summary>
        public void SetData(BuildingData inData, Size newsize,SoilProps insprops)
        {
            passsize = newsize;
            theData.nsystems = inData.nsystems;
            theData.nzones = inData.nzones;
            theData.buildingtype = inData.buildingtype;
            theData.nplants = inData.nplants;
            for (int i = 0; i < theData.nzones; i++)
            {
                theData.znames[i] = inData.znames[i];
                theData.zones[i] = new ZoneDatas();
                theData.zones[i].Value[0] = inData.zones[i].Value[0];
                theData.zones[i].PeopleSum = inData.zones[i].PeopleSum;
                sqftarray[i] = inData.zones[i].Value[0];
                peoplearray[i] = inData.zones[i].PeopleSum;
            }
            equateclassforzll sometestobject = new equateclassforzll();
            for (int i = 0; i < theData.nsystems; i++)
            {
                theData.snames[i] = inData.snames[i];
                theData.systems[i] = new SystemDatas();
                theData.systems[i] = sometestobject.equatesystems(inData.systems[i]);
            }
            for (int i = 0; i < theData.nplants; i++)
            {
                theData.pnames[i] = inData.pnames[i];
                theData.plants[i] = new PlantDatas();
                theData.plants[i] = sometestobject.equateplants2(inData.plants[i]);
            }
            if (inData.nsystems > 0)
            {
                reserveSystem = sometestobject.equatesystems(inData.systems[0]);
            }
            soilpropsfromweather.equatesoilprops(insprops);
            // setuplistbox only appends, so it relies on the list being empty here; every later
            // caller clears Items first.
            setuplistbox();
            OKtoggle = false;
        }


        /// <summary>
        /// Number of valid leading entries in the arrays returned by GetData2 and GetData3.
        /// </summary>
        public int GetData1()
        {
            return theData.nsystems;
        }

        /// <summary>
        /// Returns the working array itself, not a copy; slots at nsystems and above may be null
        /// after a delete.
        /// </summary>
        public SystemDatas[] GetData2()
        {
            return theData.systems;
        }

        public string[] GetData3()
        {
            return theData.snames;
        }

        public PlantDatas[] GetData4()
        {
            return theData.plants;
        }

        /// <summary>
        /// Works on all systems at once: zone assignments and airflow are applied to every system,
        /// and only the final settings dialog is told which system was selected.
        /// </summary>
        private void EditButton_Click(object sender, EventArgs e)
        {
            int selectedsys = lbNames.SelectedIndex;
            // 50 by 100 matches the 50-system cap in clickadd and DuplicateButton_Click and the
            // 100-zone size of the per-zone arrays.
            bool[,] assignedzones = new bool[50, 100];
            DataSysZoneParms[,] syszonedata = new DataSysZoneParms[50,100];
            //initialize DSZP class arrays
            for (int i = 0 ; i < theData.nsystems; i++)
            {
                for (int j = 0; j < theData.nzones; j++)
                {
                    syszonedata[i, j] = new DataSysZoneParms();
                }
            }
            
            string noneselected;
            if (selectedsys < 0)
            {
                noneselected = "You must select a System first!";
                RenameWarning renwarn = new RenameWarning();
                renwarn.SetData(noneselected);
                renwarn.Activate();
                renwarn.Focus();
                renwarn.ShowDialog();
                return;
            }

            AssignZonesForm assignz = new AssignZonesForm();
            assignz.SetData(theData.snames, theData.znames, theData.systems, theData.nzones, theData.nsystems);
            assignz.Activate();
            assignz.Focus();
            assignz.ShowDialog();
            if (assignz.OKtoggle)
            {
                assignedzones = assignz.Getdata();
                // Writes back each system's zone connections and counts them into nZones. A zone
                // that becomes connected and has no parameters gets defaults of 15 cfm per person
                // and 1 cfm per sq ft. For example, a 2000 sq ft zone with 10 people gets
                // SupplyCFM 2000 and ExhaustCFM 150. A zone that is still connected keeps its
                // existing parameters.
                for (int i = 0; i < theData.nsystems; i++)
                {
                    int numz = 0;
                    for (int j = 0; j < theData.nzones; j++)
                    {
                        theData.systems[i].StoZ.ZoneConnect[j] = assignedzones[i,j];
                        if (theData.systems[i].StoZ.ZoneConnect[j])
                        {
                            if (theData.systems[i].dsZoneParms[j] == null)
                            {
                                theData.systems[i].dsZoneParms[j] = new DataSysZoneParms();
                                theData.systems[i].dsZoneParms[j].cfmPerPerson = 15.0;
                                theData.systems[i].dsZoneParms[j].cfmPerSqFoot = 1.0;
                                theData.systems[i].dsZoneParms[j].SupplyCFM = theData.systems[i].dsZoneParms[j].cfmPerSqFoot * theData.zones[j].Value[0];
                                theData.systems[i].dsZoneParms[j].ExhaustCFM = theData.systems[i].dsZoneParms[j].cfmPerPerson * theData.zones[j].PeopleSum;
                                theData.systems[i].dsZoneParms[j].Multiplier = 1;
                            }
                            numz++;
                        }
                        else
                        {
                            // Dropping parameters for unconnected zones is why the later copy loop
                            // touches dsZoneParms[j] only when ZoneConnect[j] is true.
                            theData.systems[i].dsZoneParms[j] = null;
                        }
                    }
                    theData.systems[i].nZones = numz;
                }

                SystemZoneParametersForm syszoneparms = new SystemZoneParametersForm();
                syszoneparms.SetData(theData.snames, theData.znames, theData.systems, theData.nzones, theData.nsystems, peoplearray, sqftarray, theData.buildingtype);
                syszoneparms.Activate();
                syszoneparms.Focus();
                syszoneparms.ShowDialog();
                if (syszoneparms.OKtoggle)
                {
                    double supCFM=0,exhCFM=0;
                    // Each connected [i, j] entry returned here is expected to be non-null,
                    // because its five fields are read for every connected zone below.
                    syszonedata = syszoneparms.GetData();
                    for (int i = 0; i < theData.nsystems; i++)
                    {
                        supCFM = 0;
                        exhCFM = 0;
                        int numz = 0;
                        for (int j = 0; j < theData.nzones; j++)
                        {
                            if (theData.systems[i].StoZ.ZoneConnect[j])
                            {
                                theData.systems[i].dsZoneParms[j].cfmPerPerson = syszonedata[i, j].cfmPerPerson;
                                theData.systems[i].dsZoneParms[j].cfmPerSqFoot = syszonedata[i, j].cfmPerSqFoot;
                                theData.systems[i].dsZoneParms[j].ExhaustCFM = syszonedata[i, j].ExhaustCFM;
                                theData.systems[i].dsZoneParms[j].Multiplier = syszonedata[i, j].Multiplier;
                                theData.systems[i].dsZoneParms[j].SupplyCFM = syszonedata[i, j].SupplyCFM;
                                // Zone names are stored at the zone's own index j, not packed.
                                // dsAirSys.nzones is a count, so a reader must skip the gaps
                                // rather than read the first nzones slots.
                                theData.systems[i].dsAirSys.zonenames[j] = theData.znames[j];
                                numz++;
                                supCFM += theData.systems[i].dsZoneParms[j].SupplyCFM;
                                exhCFM += theData.systems[i].dsZoneParms[j].ExhaustCFM;
                            }
                        }
                        theData.systems[i].dsAirSys.nzones = numz;
 
                    }
                    // Only this last stage receives selectedsys. On OK, its GetData result
                    // replaces the whole systems array, including systems other than the selected
                    // one.
                    SystemTypeForm syssettingsform = new SystemTypeForm();
                    syssettingsform.SetData(theData.snames, theData.znames, theData.systems, theData.nzones, theData.nsystems, selectedsys, passsize, soilpropsfromweather);
                    syssettingsform.Activate();
                    syssettingsform.Focus();
                    syssettingsform.ShowDialog();
                    if (syssettingsform.OKtoggle)
                    {
                        theData.systems = syssettingsform.GetData();
                    }
                }
            }
 
            
        }

        private void AddButton_Click(object sender, EventArgs e)
        {
            clickadd();
        }

        /// <summary>
        /// Shared by the Add button and by DeleteButton_Click when the last system is removed. The
        /// new entry is written at index nsystems before the count is incremented, and the 50 check
        /// keeps that index within the 50-slot arrays.
        /// </summary>
        private void clickadd()
        {
            equateclassforzll zll2 = new equateclassforzll();
            if (theData.nsystems >= 50)
            {
                string toomany;
                toomany = "Sorry! You already have the maximum number of systems!";
                RenameWarning renwarn = new RenameWarning();
                renwarn.SetData(toomany);
                renwarn.Activate();
                renwarn.Focus();
                renwarn.ShowDialog();
                return;
            }
            // The two branches differ only in the template. With existing systems, the new one
            // copies the last system (nsystems - 1); with none, it copies reserveSystem. Inside
            // the first branch, nsystems >= 1 always holds.
            if (theData.nsystems > 0)
            {
                NewSystemForm newsys = new NewSystemForm();
                newsys.SetData(theData.snames, theData.nsystems);
                newsys.Activate();
                newsys.Focus();
                newsys.ShowDialog();
                if (newsys.OKtoggle)
                {
                    theData.snames[theData.nsystems] = newsys.GetData();
                    theData.systems[theData.nsystems] = new SystemDatas();
                    if (theData.nsystems >= 1)
                    {
                        theData.systems[theData.nsystems] = zll2.equatesystems(theData.systems[theData.nsystems - 1]);
                    }
                    // SetName runs after the copy so the copied system carries the new name
                    // instead of its template's name.
                    theData.systems[theData.nsystems].SetName(theData.snames[theData.nsystems]);
                    theData.nsystems += 1;
                    lbNames.Items.Clear();
                    setuplistbox();
                }
            }
            else
            {
                NewSystemForm newsys = new NewSystemForm();
                newsys.SetData(theData.snames, theData.nsystems);
                newsys.Activate();
                newsys.Focus();
                newsys.ShowDialog();
                if (newsys.OKtoggle)
                {
                    theData.snames[theData.nsystems] = newsys.GetData();
                    theData.systems[theData.nsystems] = new SystemDatas();
                    theData.systems[theData.nsystems] = zll2.equatesystems(reserveSystem);
                    theData.systems[theData.nsystems].SetName(theData.snames[theData.nsystems]);
                    theData.nsystems += 1;
                    lbNames.Items.Clear();
                    setuplistbox();
                }
            }
        }

        /// <summary>
        /// Item i is snames[i]. Selecting item 0 means the handlers normally find a selection,
        /// while an empty list leaves SelectedIndex at -1, which they report as "select a System
        /// first".
        /// </summary>
        private void setuplistbox()
        {
                 for (int i = 0; i < theData.nsystems;i++ )
                 {
                     lbNames.Items.Add(theData.snames[i]);
                 }
                 if (theData.nsystems > 0)
                 {
                     lbNames.SelectedIndex = 0;
                 }
        }

        private void RenameButton_Click(object sender, EventArgs e)
        {
            int selectedsys = lbNames.SelectedIndex;
            string noneselected;
            if (selectedsys < 0)
            {
                noneselected = "You must select a System first!";
                RenameWarning renwarn = new RenameWarning();
                renwarn.SetData(noneselected);
                renwarn.Activate();
                renwarn.Focus();
                renwarn.ShowDialog();
                return;
            }
            RenameSystemForm renamesys = new RenameSystemForm();
            renamesys.SetData(theData.snames, selectedsys, theData.nsystems);
            renamesys.Activate();
            renamesys.Focus();
            renamesys.ShowDialog();
            if (renamesys.OKtoggle)
            {
                theData.snames[selectedsys] = renamesys.GetData();
                theData.systems[selectedsys].SetName(theData.snames[selectedsys]);
                lbNames.Items.Clear();
                setuplistbox();
            }
        }

        /// <summary>
        /// After confirmation, nsystems is decremented first so it names the slot that becomes
        /// empty. For example, with 4 systems and index 1 deleted, nsystems becomes 3, entries 2
        /// and 3 shift down to 1 and 2, and slot 3 is nulled. Deleting index 3 instead takes the
        /// first branch and nulls slot 3 directly.
        /// </summary>
        private void DeleteButton_Click(object sender, EventArgs e)
        {
            int selectedsys = lbNames.SelectedIndex;
            string noneselected;
            if (selectedsys < 0)
            {
                noneselected = "You must select a System first!";
                RenameWarning renwarn = new RenameWarning();
                renwarn.SetData(noneselected);
                renwarn.Activate();
                renwarn.Focus();
                renwarn.ShowDialog();
                return;
            }

            DeleteConfirm deleteit = new DeleteConfirm();
            StringBuilder SB = new StringBuilder();
            SB.Append("Delete System '");
            SB.Append(theData.snames[selectedsys]);
            SB.Append("'?");
            string message = SB.ToString();
            deleteit.SetData(message);
            deleteit.Activate();
            deleteit.Focus();
            deleteit.ShowDialog();
            if (deleteit.OKtoggle)
            {
                theData.nsystems -= 1;
                if (selectedsys == theData.nsystems)
                {
                    theData.snames[selectedsys] = null;
                    theData.systems[selectedsys] = null;
                }
                else
                {
                    for(int i = selectedsys; i < theData.nsystems; i++)
                    {
                        theData.snames[i] = theData.snames[i + 1];
                        theData.systems[i] = theData.systems[i + 1];
                    }
                    theData.snames[theData.nsystems] = null;
                    theData.systems[theData.nsystems] = null;
                }
                lbNames.Items.Clear();
                if (theData.nsystems > 0)
                {
                    setuplistbox();
                    
                }
                else
                {
                    string nosys;
                    nosys = "The building must have at least one System!";
                    RenameWarning renwarn = new RenameWarning();
                    renwarn.SetData(nosys);
                    renwarn.Activate();
                    renwarn.Focus();
                    renwarn.ShowDialog();
                    clickadd();
                }
            }
        }

        /// <summary>
        /// Like clickadd, but the template is the selected system rather than the last one. The
        /// 50-system cap is checked before the selection.
        /// </summary>
        private void DuplicateButton_Click(object sender, EventArgs e)
        {
            equateclassforzll zll2 = new equateclassforzll();
            int selectedsys = lbNames.SelectedIndex;
            string toomany;
            if (theData.nsystems >= 50)
            {
                toomany = "Sorry! You already have the maximum number of systems!";
                RenameWarning renwarn = new RenameWarning();
                renwarn.SetData(toomany);
                renwarn.Activate();
                renwarn.Focus();
                renwarn.ShowDialog();
                return;
            }
            string noneselected;
            if (selectedsys < 0)
            {
                noneselected = "You must select a System first!";
                RenameWarning renwarn = new RenameWarning();
                renwarn.SetData(noneselected);
                renwarn.Activate();
                renwarn.Focus();
                renwarn.ShowDialog();
                return;
            }

            NewSystemForm newsys = new NewSystemForm();
            newsys.SetData(theData.snames, theData.nsystems);
            newsys.Activate();
            newsys.Focus();
            newsys.ShowDialog();
            if (newsys.OKtoggle)
            {
                // The copy goes to the end of the arrays, not next to its source, so it appears
                // last in the rebuilt list.
                theData.snames[theData.nsystems] = newsys.GetData();
                theData.systems[theData.nsystems] = new SystemDatas();
                theData.systems[theData.nsystems] = zll2.equatesystems(theData.systems[selectedsys]);
                theData.systems[theData.nsystems].SetName(theData.snames[theData.nsystems]);
                theData.nsystems += 1;
                lbNames.Items.Clear();
                setuplistbox();
            }
        }

        /// <summary>
        /// Only records the choice; the dialog closes through the button's DialogResult.
        /// </summary>
        private void OKbutton_Click(object sender, EventArgs e)
        {
            OKtoggle = true;
        }

        private void button9_Click(object sender, EventArgs e)
        {
            OKtoggle = false;
            
        }

        /// <summary>
        /// The confirmed expansion is delegated to theData.expandsystem with the selected index,
        /// which is -1 when nothing is selected. The list is then rebuilt from theData because the
        /// system count may have changed.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            string confirm = "This adds 1 system to each zone. Are you sure?";
            DeleteConfirm del = new DeleteConfirm();
            del.SetData(confirm);
            del.ShowDialog();
            if (del.OKtoggle)
            {
                theData.expandsystem(lbNames.SelectedIndex, false);
                lbNames.Items.Clear();
                setuplistbox();
            }
        }
    }
}
