/*
 * A modal Windows Forms dialog that holds a working copy of a building's plants, systems and
 * utility-rate data, and lets the user add, rename, duplicate, delete and edit plants. SetData
 * must run before the dialog is shown: it loads theData from the caller's BuildingData, fills the
 * list box and clears OKtoggle. Each button handler opens a further modal dialog, checks that
 * dialog's OKtoggle, writes the accepted result into theData and rebuilds lbNames from pnames.
 * Editing chains three dialogs and adjusts the chiller and boiler entries between them. The caller
 * reads the results back through GetData1, GetData2 and GetData3, guided by OKtoggle.
 */
using ZoneLoadsLib;
using ALVEREX;

namespace WindowsFormsApplication1
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Text;
    using System.Windows.Forms;


    public class PlantList : Form
    {
        /// <summary>
        /// Helper whose equatesystems and equateplants2 methods build the SystemDatas and
        /// PlantDatas stored in theData. SetData and clickadd share this one instance;
        /// DuplicateButton_Click makes its own.
        /// </summary>
        equateclassforzll eqz = new equateclassforzll();
        private Button button9;
        private IContainer components = null;
        private Button DeleteButton;
        private Button DuplicateButton;
        private Button EditButton;
        /// <summary>
        /// Set to true by OKbutton_Click, and to false by the Cancel handler and by SetData. The
        /// caller reads it after ShowDialog returns to decide whether to take GetData1..3.
        /// </summary>
        public bool OKtoggle;
        private Button OKbutton;
        /// <summary>
        /// Size given to SetData and passed on unchanged to PlantSpecifications during an edit.
        /// </summary>
        private Size passsize;
        private Button RenameButton;
        private ListBox lbNames;
        private Button AddButton;
        private Label label1;
        /// <summary>
        /// Template for a plant added to an empty list. SetData sets it from the first incoming
        /// plant when there is one; otherwise it stays a default PlantDatas. clickadd uses it only
        /// when nplants is zero.
        /// </summary>
        PlantDatas reservePlant = new PlantDatas();
        /// <summary>
        /// Working state that every handler edits. Names and plants sit in the parallel arrays
        /// pnames and plants at the same index, and only the first nplants entries are in use.
        /// </summary>
        private BuildingData theData = new BuildingData();

        public PlantList()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Loads theData from inData element by element and keeps no reference to inData itself.
        /// Then it fills lbNames and clears OKtoggle. It must be called before ShowDialog, because
        /// every handler reads theData and the list selection.
        /// </summary>
        public void SetData(BuildingData inData, Size newsize)
        {
            passsize = newsize;
            // The counts are set first because the loops below use theData's counts as their
            // bounds.
            theData.nsystems = inData.nsystems;
            theData.nplants = inData.nplants;
            theData.tons = inData.tons;

            int num;
            for (num = 0; num < theData.nsystems; num++)
            {
                theData.snames[num] = inData.snames[num];
                // This fresh SystemDatas is replaced on the next line by the object equatesystems
                // returns; the same happens with PlantDatas in the plant loop.
                theData.systems[num] = new SystemDatas();
                theData.systems[num] = eqz.equatesystems(inData.systems[num]);
            }

            for (num = 0; num < theData.nplants; num++)
            {
                theData.pnames[num] = inData.pnames[num];
                theData.plants[num] = new PlantDatas();
                theData.plants[num] = eqz.equateplants2(inData.plants[num]);
            }

            // With no incoming plants, reservePlant keeps its default value, so the first plant
            // added later starts from defaults.
            if (inData.nplants > 0)
            {
                reservePlant = eqz.equateplants2(inData.plants[0]);
            }
            
            // Copies the rate tables. There are three Urate entries, each holding nRates rates.
            // Each rate's scalar fields are copied, and then ten tiers of its primary and
            // non-primary consumption and demand tables.
            theData.aard.nRates = inData.aard.nRates;
            for (num = 0; num < 3; num++)
            {
                theData.aard.Urate[num].nRates = inData.aard.Urate[num].nRates;
                theData.aard.Urate[num].UtilityType = inData.aard.Urate[num].UtilityType;
                for (int i = 0; i < theData.aard.Urate[num].nRates; i++)
                {
                    theData.aard.Urate[num].RName[i] = inData.aard.Urate[num].RName[i];
                    theData.aard.Urate[num].Rate[i].UtilityType = inData.aard.Urate[num].Rate[i].UtilityType;
                    theData.aard.Urate[num].Rate[i].RateCode = inData.aard.Urate[num].Rate[i].RateCode;
                    theData.aard.Urate[num].Rate[i].RateDescription = inData.aard.Urate[num].Rate[i].RateDescription;
                    theData.aard.Urate[num].Rate[i].RateType = inData.aard.Urate[num].Rate[i].RateType;
                    theData.aard.Urate[num].Rate[i].CapacityCharge = inData.aard.Urate[num].Rate[i].CapacityCharge;
                    theData.aard.Urate[num].Rate[i].MinimumBill = inData.aard.Urate[num].Rate[i].MinimumBill;
                    theData.aard.Urate[num].Rate[i].FuelAdjustment = inData.aard.Urate[num].Rate[i].FuelAdjustment;
                    theData.aard.Urate[num].Rate[i].Surcharge = inData.aard.Urate[num].Rate[i].Surcharge;
                    theData.aard.Urate[num].Rate[i].CustomerCharge = inData.aard.Urate[num].Rate[i].CustomerCharge;
                    theData.aard.Urate[num].Rate[i].TransformationCharge = inData.aard.Urate[num].Rate[i].TransformationCharge;
                    theData.aard.Urate[num].Rate[i].HasTransformationCharge = inData.aard.Urate[num].Rate[i].HasTransformationCharge;
                    theData.aard.Urate[num].Rate[i].RatchetRate = inData.aard.Urate[num].Rate[i].RatchetRate;
                    theData.aard.Urate[num].Rate[i].StartPrimary = inData.aard.Urate[num].Rate[i].StartPrimary;
                    theData.aard.Urate[num].Rate[i].EndPrimary = inData.aard.Urate[num].Rate[i].EndPrimary;

                    // Each of the four tables per rate has exactly ten tiers of quantity and
                    // price.
                    for (int j = 0; j < 10; j++)
                    {
                        theData.aard.Urate[num].Rate[i].Primary.Consumption.EnergyOrPower[j] = inData.aard.Urate[num].Rate[i].Primary.Consumption.EnergyOrPower[j];
                        theData.aard.Urate[num].Rate[i].Primary.Consumption.PricePerUnit[j] = inData.aard.Urate[num].Rate[i].Primary.Consumption.PricePerUnit[j];
                        theData.aard.Urate[num].Rate[i].Primary.Demand.EnergyOrPower[j] = inData.aard.Urate[num].Rate[i].Primary.Demand.EnergyOrPower[j];
                        theData.aard.Urate[num].Rate[i].Primary.Demand.PricePerUnit[j] = inData.aard.Urate[num].Rate[i].Primary.Demand.PricePerUnit[j];
                        theData.aard.Urate[num].Rate[i].NonPrimary.Consumption.EnergyOrPower[j] = inData.aard.Urate[num].Rate[i].NonPrimary.Consumption.EnergyOrPower[j];
                        theData.aard.Urate[num].Rate[i].NonPrimary.Consumption.PricePerUnit[j] = inData.aard.Urate[num].Rate[i].NonPrimary.Consumption.PricePerUnit[j];
                        theData.aard.Urate[num].Rate[i].NonPrimary.Demand.EnergyOrPower[j] = inData.aard.Urate[num].Rate[i].NonPrimary.Demand.EnergyOrPower[j];
                        theData.aard.Urate[num].Rate[i].NonPrimary.Demand.PricePerUnit[j] = inData.aard.Urate[num].Rate[i].NonPrimary.Demand.PricePerUnit[j];
                    }
                }
            }

            // Only the rates of Urate[0] get a demand schedule. Each of them receives a new
            // ElectricDemandDatas, filled from inData's 12 x 3 x 24 PeakSetting grid.
            for (num = 0; num < theData.aard.Urate[0].nRates; num++)
            {
                theData.aard.Urate[0].Rate[num].DemandSched = new ElectricDemandDatas();
                for (int i = 0; i < 12; i++)
                {
                    for (int x = 0; x < 3; x++)
                    {
                        for (int y = 0; y < 24; y++)
                        {
                            theData.aard.Urate[0].Rate[num].DemandSched.PeakSetting[i, x, y] = inData.aard.Urate[0].Rate[num].DemandSched.PeakSetting[i, x, y];
                        }
                    }
                }
            }

            // setuplistbox appends and does not clear lbNames, so on a fresh form the list shows
            // exactly the nplants names, in array order.
            setuplistbox();

            OKtoggle = false;
            return;
        }

        public PlantDatas[] GetData1()
        {
            // Returns the plants array itself, not a copy; only the first GetData3() entries are
            // meaningful. After an accepted edit this is the array that PlantSpecifications
            // returned.
            return theData.plants;
        }

        public string[] GetData2()
        {
            return theData.pnames;
        }

        public int GetData3()
        {
            return theData.nplants;
        }

        private void AddButton_Click(object sender, EventArgs e)
        {
            // clickadd does the work; DeleteButton_Click also calls it when the last plant has
            // been removed.
            this.clickadd(); //this will list the box if there is atleast one
            return;
        }

        /// <summary>
        /// Adds one plant at index nplants, up to a limit of six. NewPlant is given the current
        /// names and count and returns the new name. The plant is built by equateplants2 from the
        /// last plant in the list, or from reservePlant when the list is empty. It is then given
        /// the new name, the count is incremented and the list is rebuilt. Example: with 2 plants,
        /// the name goes to pnames[2], plants[2] is built from plants[1], and nplants becomes 3.
        /// </summary>
        private void clickadd()
        {
        // Six plants is the limit. Beyond that a warning dialog is shown and nothing changes.
        if (theData.nplants >= 6)
        {
            string error;
            error = "Sorry! You already have the maximum number of plants!";
            RenameWarning f1 = new RenameWarning();
            f1.SetData(error);
            f1.Activate();
            f1.Focus();
            f1.ShowDialog();
            return;
        }

        if (theData.nplants > 0)
        {
            NewPlant f1 = new NewPlant();
            f1.SetData(theData.pnames, theData.nplants);
            f1.Activate();
            f1.Focus();
            f1.ShowDialog();

            if (f1.OKtoggle)
            {
                theData.pnames[theData.nplants] = f1.GetData();
                // In this branch nplants is at least one, so the empty PlantDatas is replaced at
                // once by the object built from the previous plant.
                theData.plants[theData.nplants] = new PlantDatas();
                if (theData.nplants >= 1)
                {
                    theData.plants[theData.nplants] = eqz.equateplants2(theData.plants[theData.nplants - 1]);
                }
                // The name is also set on the plant object so that it matches pnames at the same
                // index.
                theData.plants[theData.nplants].SetName(theData.pnames[theData.nplants]);
                // The count is incremented only after the name and plant are stored, so that
                // setuplistbox includes the new entry.
                theData.nplants++;
                // The list is cleared because setuplistbox only appends.
                lbNames.Items.Clear();
                this.setuplistbox();
            }
        }
        else
        {
            NewPlant f1 = new NewPlant();
            f1.SetData(theData.pnames, theData.nplants);
            f1.Activate();
            f1.Focus();
            f1.ShowDialog();

            if (f1.OKtoggle)
            {
                theData.pnames[theData.nplants] = f1.GetData();
                theData.plants[theData.nplants] = new PlantDatas();
                // An empty list has no previous plant to build from, so reservePlant is the source
                // instead.
                theData.plants[theData.nplants] = eqz.equateplants2(reservePlant);
                theData.plants[theData.nplants].SetName(theData.pnames[theData.nplants]);
                theData.nplants++;
                lbNames.Items.Clear();
                this.setuplistbox();
            }
        }
        }

        /// <summary>
        /// Renames the selected plant. The list index equals the array index because setuplistbox
        /// adds names in array order. An empty plant list is reported before a missing selection.
        /// On OK, pnames and the plant's own name (through SetName) are both updated so they stay
        /// in step, and the list is rebuilt.
        /// </summary>
        private void RenameButton_Click(object sender, EventArgs e)
        {
            int currentPlant;
            string outError;

            // SelectedIndex is -1 when nothing is selected.
            currentPlant = lbNames.SelectedIndex;
            if (theData.nplants <= 0)
            {
                string error;
                error = "There are no plants to rename!";
                RenameWarning f1 = new RenameWarning();
                f1.SetData(error);
                f1.Activate();
                f1.Focus();
                f1.ShowDialog();
                return;
            }

            if (currentPlant < 0)
            {
                outError = "You must select a Plant first!";
                RenameWarning f1 = new RenameWarning();
                f1.SetData(outError);
                f1.Activate();
                f1.Focus();
                f1.ShowDialog();
                return;
            }

            RenamePlant f2 = new RenamePlant();
            // RenamePlant receives all names plus the index and count, so it knows which entry is
            // being renamed.
            f2.SetData(theData.pnames, currentPlant, theData.nplants);
            f2.Activate();
            f2.Focus();
            f2.ShowDialog();

            if (f2.OKtoggle)
            {
                theData.pnames[currentPlant] = f2.GetData();
                theData.plants[currentPlant].SetName(theData.pnames[currentPlant]);
                lbNames.Items.Clear();
                this.setuplistbox();
            }
            return;
        }

        /// <summary>
        /// Appends a copy of the selected plant under a new name from NewPlant. It uses the same
        /// six-plant limit as clickadd and needs a selection. Example: with 3 plants and index 1
        /// selected, the name goes to pnames[3], plants[3] is built by equateplants2 from plants[1]
        /// and then renamed, and nplants becomes 4.
        /// </summary>
        private void DuplicateButton_Click(object sender, EventArgs e)
        {
            equateclassforzll eq = new equateclassforzll();
            int currentZone;
            string errormessage;

            currentZone = lbNames.SelectedIndex;

            if (theData.nplants >= 6)
            {
                errormessage = "Sorry! You already have the maximum number of zones!";
                RenameWarning f1 = new RenameWarning();
                f1.SetData(errormessage);
                f1.Activate();
                f1.Focus();
                f1.ShowDialog();
                return;
            }

            if (currentZone < 0)
            {
                errormessage = "You must select a Plant first!";
                RenameWarning f1 = new RenameWarning();
                f1.SetData(errormessage);
                f1.Activate();
                f1.Focus();
                f1.ShowDialog();
                return;
            }

            NewPlant f2 = new NewPlant();
            f2.SetData(theData.pnames, theData.nplants);
            f2.Activate();
            f2.Focus();
            f2.ShowDialog();

            if (f2.OKtoggle)
            {
                // This first name-and-plant pass is overwritten by the second pass just below,
                // which holds the final values.
                theData.pnames[theData.nplants] = f2.GetData();
                theData.plants[theData.nplants] = new PlantDatas();
                theData.plants[theData.nplants].SetName(theData.pnames[theData.nplants]);
                theData.pnames[theData.nplants] = f2.GetData();
                theData.plants[theData.nplants] = new PlantDatas();
                // A selection exists only when the list holds at least one name, so this condition
                // holds and the plant is built from the selected one.
                if (theData.nplants >= 1)
                {
                    theData.plants[theData.nplants] = eq.equateplants2(theData.plants[currentZone]);
                }
                // The copy is renamed after it is built, so it carries the new name rather than
                // the selected plant's name.
                theData.plants[theData.nplants].SetName(theData.pnames[theData.nplants]);

                theData.nplants++;

                lbNames.Items.Clear();
                this.setuplistbox();
            }
            return;
        }

        /// <summary>
        /// Runs three dialogs in order, and each later one opens only if the earlier one was
        /// accepted. AssignSystemsForm1 returns the plant-to-system connection grid, which is
        /// written into every plant's PtoS. Each plant's chillers are then reconciled with the coil
        /// types of its connected systems. PlantSystemsParametersForm returns per-plant storage,
        /// chiller and boiler counts and multipliers, and new chiller or boiler entries are filled
        /// in. PlantSpecifications finally returns the full plants array.
        /// </summary>
        private void EditButton_Click(object sender, EventArgs e)
        {
            int currentPlant;
            // Replaced wholesale by f3.GetData() when the first dialog is accepted.
            bool[,] tempconnect = new bool[6, 50];
            // Replaced wholesale by f4.GetData() when the second dialog is accepted.
            DataPlantSystemParms[] plantSystemsParms = new DataPlantSystemParms[6];   //to store results from the input form - plant-system parameters
            string outError;


            currentPlant = lbNames.SelectedIndex;
            if (currentPlant < 0)
            {
                outError = "You must select a System first!";
                RenameWarning f2 = new RenameWarning();
                f2.SetData(outError);
                f2.Activate();
                f2.Focus();
                f2.ShowDialog();
                return;
            }

            AssignSystemsForm1 f3 = new AssignSystemsForm1();
            // currentPlant tells the dialog which plant to start on, but the grid it returns
            // covers every plant.
            f3.SetData(theData.pnames, theData.snames, theData.plants, theData.nsystems, theData.nplants, currentPlant);
            f3.Activate();
            f3.Focus();
            f3.ShowDialog();

            //we have to get the data from it here - yuck!!!
            if (f3.OKtoggle)
            {
                // The grid is indexed [plant, system]; only the first nplants rows and nsystems
                // columns are read.
                tempconnect = f3.GetData();
                for (int i = 0; i < theData.nplants; i++)
                {
                    for (int j = 0; j < theData.nsystems; j++)
                    {
                        theData.plants[i].PtoS.SystemConnect[j] = tempconnect[i, j];
                    }
                }

                //some systems dont need chillers - we need to make sure of this and if so alter the plants (remove the chiller component if necessary)


                for (int i = 0; i < theData.nplants; i++)
                {
                    // total adds up the DirectX.Value[0] figures of the connected systems with
                    // coilType 0, but only while the plant still has no chillers.
                    double total = 0;
                    int numberOfSystems = 0;

                    // chillerNumber starts at the current count, so a plant that no branch touches
                    // keeps its chiller count unchanged at the write after the loop.
                    int chillerNumber = theData.plants[i].dpChillers.nChillers;

                    for (int j = 0; j < theData.nsystems; j++)
                    {

                        if (theData.plants[i].PtoS.SystemConnect[j] == true)
                        {
                            // coilType 0 is the case that the else branch's comment calls directx.
                            if (theData.systems[j].dsCCoil.coilType == 0)
                            {
                                // dpChillers.nChillers is only written after the system loop, so
                                // it stays zero for every DX system of a plant that started with
                                // no chillers. Example: two DX systems with Value[0] of 10 and 15
                                // give Value[1] = 10, then 25, and the entries from the later
                                // system win.
                                if (theData.plants[i].dpChillers.nChillers == 0)
                                {
                                    chillerNumber = 1;
                                    // dpParms gets the count of one immediately, while dpChillers
                                    // gets it through chillerNumber after the loop.
                                    theData.plants[i].dpParms.nChillers = 1;
                                    theData.plants[i].dpChillers.IndChiller[0].chillerType = 1;
                                    theData.plants[i].dpChillers.IndChiller[0].compressortype = 4;
                                    // Example: SetPoint[1] = 75 and SupplyTempDiff = 20 give 75 -
                                    // 20 - 10 = 45.
                                    theData.plants[i].dpChillers.IndChiller[0].chHeatRej.Value[2] = theData.systems[j].dsAirSys.Air1.SetPoint[1] - theData.systems[j].dsAirSys.SupplyTempDiff - 10;
                                    total = total + theData.systems[j].dsCCoil.DX.DirectX.Value[0];
                                    theData.plants[i].dpChillers.IndChiller[0].Value[1] = total;
                                    theData.plants[i].dpChillers.IndChiller[0].chHeatRej.KWTonValue[3] = .075;
                                    theData.plants[i].dpChillers.IndChiller[0].chDrive.driveType = 0;
                                    theData.plants[i].dpChillers.IndChiller[0].chHeatRej.heatrejType = 0;
                                    theData.plants[i].dpChillers.IndChiller[0].chHeatRej.KWTonValue[0] = 1;
                                }
                            }
                            else //if coiltype is NOT directx
                            {
                                // A connected non-DX system clears the chiller count on both
                                // dpChillers and dpParms. chillerNumber is cleared too, so the
                                // later write keeps dpChillers.nChillers at zero.
                                if (theData.plants[i].dpChillers.nChillers > 0)
                                {
                                    chillerNumber = 0;
                                    theData.plants[i].dpChillers.nChillers = 0;
                                    theData.plants[i].dpParms.nChillers = 0;
                                } 
                            }

                            // Every connected system is counted, whatever its coil type.
                            numberOfSystems++;
                        }
                    }

                    // The plant object and its dpParms both keep the count of connected systems.
                    theData.plants[i].nSystems = numberOfSystems;
                    theData.plants[i].dpParms.nSystems = numberOfSystems;


                    theData.plants[i].dpChillers.nChillers = chillerNumber;
                }


                //adding or removing boilers or chillers!!!!

                int[] startingChillerNum = new int[theData.nplants];
                // The counts are recorded before the second dialog so that the code after it can
                // tell which counts grew. They come from dpParms, which the reconciliation above
                // may already have changed.
                int[] startingBoilerNum = new int[theData.nplants];
                for (int i = 0; i < theData.nplants; i++)
                {
                    startingChillerNum[i] = theData.plants[i].dpParms.nChillers;
                    startingBoilerNum[i] = theData.plants[i].dpParms.nBoilers;

                }

                PlantSystemsParametersForm f4 = new PlantSystemsParametersForm();
                f4.SetData(theData.pnames, theData.snames, theData.plants, theData.nsystems, theData.nplants, currentPlant);
                f4.Activate();
                f4.Focus();
                f4.ShowDialog();

                //we have to get the data from it here - yuck!!!
                if (f4.OKtoggle)
                {
                    // One DataPlantSystemParms per plant, indexed like theData.plants.
                    plantSystemsParms = f4.GetData();
                    for (int i = 0; i < theData.nplants; i++)
                    {
                        theData.plants[i].dpParms.HasThermalStorage = plantSystemsParms[i].HasThermalStorage;
                        theData.plants[i].dpParms.nChillers = plantSystemsParms[i].nChillers;
                        theData.plants[i].dpParms.nBoilers = plantSystemsParms[i].nBoilers;

                        // dpChillers and dpBoilers follow the counts just taken from dpParms.
                        theData.plants[i].dpChillers.nChillers = theData.plants[i].dpParms.nChillers;
                        theData.plants[i].dpBoilers.nBoilers = theData.plants[i].dpParms.nBoilers;

                        for (int j = 0; j < theData.nsystems; j++)
                        {
                            if (theData.plants[i].PtoS.SystemConnect[j] == true)
                            {
                                // Multipliers are taken only for connected systems; the others
                                // keep their previous values.
                                theData.plants[i].dpParms.Multiplier[j] = plantSystemsParms[i].Multiplier[j];
                            }
                        }

                        //remember this situation in the loop - when we are adding more chillers or boilers
                        if (theData.plants[i].dpParms.nChillers > startingChillerNum[i] && startingChillerNum[i] > 0)
                        {
                            // Example: 2 chillers before and 5 after call generatechillers(3, 1,
                            // i), which fills indices 2 to 4 from chiller 1, the last existing
                            // one.
                            generatechillers(theData.plants[i].dpParms.nChillers - startingChillerNum[i], startingChillerNum[i] - 1, i);// this generates chillers with other chillers
                        }
                        if (theData.plants[i].dpParms.nBoilers > startingBoilerNum[i] && startingBoilerNum[i] > 0)
                        {
                            generateboilers(theData.plants[i].dpParms.nBoilers - startingBoilerNum[i], startingBoilerNum[i] - 1, i);// this generates boilers with other boilers
                        }
                        // When a plant starts from zero chillers, entry 0 is reset to a new
                        // DataPlantIndChlPar, and generatechillers then fills the entries after it
                        // from that fresh entry. Boilers below follow the same pattern. When a
                        // count falls or stays the same, no branch runs and the entries are left
                        // as they are.
                        if (theData.plants[i].dpParms.nChillers > startingChillerNum[i] && startingChillerNum[i] == 0)
                        {
                            theData.plants[i].dpChillers.IndChiller[0] = new DataPlantIndChlPar();
                            generatechillers(theData.plants[i].dpParms.nChillers, 0, i);
                        }
                        if (theData.plants[i].dpParms.nBoilers > startingBoilerNum[i] && startingBoilerNum[i] == 0)
                        {
                            theData.plants[i].dpBoilers.IndBoiler[0] = new DataPlantIndBlrPar();
                            generateboilers(theData.plants[i].dpParms.nBoilers, 0, i);
                        }
                    }



                    PlantSpecifications f5 = new PlantSpecifications();
                    f5.SetData(theData.pnames, theData.plants, theData.nplants, currentPlant, theData.aard, passsize);
                    f5.Activate();
                    f5.Focus();
                    f5.ShowDialog();

                    if (f5.OKtoggle)
                    {
                        // Replaces the plants array reference with the one the dialog returns; the
                        // names and the count are kept.
                        theData.plants = f5.GetData();
                    }
                }
            }
        }

        /// <summary>
        /// Fills difference chiller entries after index chillerstart, each taken from the entry at
        /// chillerstart, and numbers them with the 1-based ChillerNum = index + 1. Example:
        /// difference 3 and chillerstart 1 write indices 2, 3 and 4 with ChillerNum 3, 4 and 5. It
        /// writes into the IndChiller objects already there, so those entries must exist. It copies
        /// compressor, heat recovery, the three values, four heat-rejection values, drive, chiller
        /// type and twelve schedule entries.
        /// </summary>
        private void generatechillers(int difference, int chillerstart, int whichplant)
        {
            for (int i = chillerstart + 1; i < chillerstart + difference + 1; i++)
            {
                theData.plants[whichplant].dpChillers.IndChiller[i].ChillerNum = i + 1;
                theData.plants[whichplant].dpChillers.IndChiller[i].HeatRecChiller = theData.plants[whichplant].dpChillers.IndChiller[chillerstart].HeatRecChiller;
                theData.plants[whichplant].dpChillers.IndChiller[i].compressortype = theData.plants[whichplant].dpChillers.IndChiller[chillerstart].compressortype;
                for (int j = 0; j < 3; j++)
                {
                    theData.plants[whichplant].dpChillers.IndChiller[i].Value[j] = theData.plants[whichplant].dpChillers.IndChiller[chillerstart].Value[j];
                }
                for (int j = 0; j < 4; j++)
                {
                    theData.plants[whichplant].dpChillers.IndChiller[i].chHeatRej.KWTonValue[j] = theData.plants[whichplant].dpChillers.IndChiller[chillerstart].chHeatRej.KWTonValue[j];
                    theData.plants[whichplant].dpChillers.IndChiller[i].chHeatRej.Value[j] = theData.plants[whichplant].dpChillers.IndChiller[chillerstart].chHeatRej.Value[j];
                }
                theData.plants[whichplant].dpChillers.IndChiller[i].chDrive.DriveEff = theData.plants[whichplant].dpChillers.IndChiller[chillerstart].chDrive.DriveEff;
                theData.plants[whichplant].dpChillers.IndChiller[i].chDrive.driveType = theData.plants[whichplant].dpChillers.IndChiller[chillerstart].chDrive.driveType;
                theData.plants[whichplant].dpChillers.IndChiller[i].chHeatRej.heatrejType = theData.plants[whichplant].dpChillers.IndChiller[chillerstart].chHeatRej.heatrejType;
                theData.plants[whichplant].dpChillers.IndChiller[i].chillerType = theData.plants[whichplant].dpChillers.IndChiller[chillerstart].chillerType;
                for (int j = 0; j < 12; j++)
                {
                    theData.plants[whichplant].dpChillers.IndChiller[i].WWSched.data[j] = theData.plants[whichplant].dpChillers.IndChiller[chillerstart].WWSched.data[j];
                }
            }
        }

        /// <summary>
        /// Works like generatechillers for boilers. For each new index it sets BoilerNum = index +
        /// 1 and copies the fuel type and four values from the entry at boilerstart into the boiler
        /// objects already there.
        /// </summary>
        private void generateboilers(int difference, int boilerstart, int whichplant)
        {
            for (int i = boilerstart + 1; i < boilerstart + difference + 1; i++)
            {
                theData.plants[whichplant].dpBoilers.IndBoiler[i].BoilerNum = i + 1;
                theData.plants[whichplant].dpBoilers.IndBoiler[i].fuelType = theData.plants[whichplant].dpBoilers.IndBoiler[boilerstart].fuelType;
                for (int j = 0; j < 4; j++)
                {
                    theData.plants[whichplant].dpBoilers.IndBoiler[i].Value[j] = theData.plants[whichplant].dpBoilers.IndBoiler[boilerstart].Value[j];
                }
            }
        }

        /// <summary>
        /// Deletes the selected plant after a DeleteConfirm prompt. The count is decremented first,
        /// so nplants then equals the index of the old last entry. Example: with 4 plants and index
        /// 1 deleted, nplants becomes 3, entries 2 and 3 move down to 1 and 2, and slot 3 is set to
        /// null. If no plants remain, a warning is shown and clickadd opens; if that is cancelled,
        /// the list stays empty.
        /// </summary>
        private void DeleteButton_Click(object sender, EventArgs e)
        {
            int currentPlant;
            string outError;

            currentPlant = lbNames.SelectedIndex;
            if (theData.nplants <= 0)
            {
                string error;
                error = "There are no plants to delete!";
                RenameWarning f1 = new RenameWarning();
                f1.SetData(error);
                f1.Activate();
                f1.Focus();
                f1.ShowDialog();
                return;
            }

            if (currentPlant < 0)
            {
                outError = "You must select a Plant first!";
                RenameWarning f1 = new RenameWarning();
                f1.SetData(outError);
                f1.Activate();
                f1.Focus();
                f1.ShowDialog();
                return;
            }

            DeleteConfirm f2 = new DeleteConfirm();
            StringBuilder msg = new StringBuilder();
            msg.Append("Delete plant '");
            // The message quotes the plant's name, for example: Delete plant 'A'?
            msg.Append(theData.pnames[currentPlant]);
            msg.Append("'?");
            string passit = msg.ToString();
            f2.SetData(passit);
            f2.Activate();
            f2.Focus();
            f2.ShowDialog();

            if (f2.OKtoggle)
            {
                theData.nplants--;
                // nplants has already been decremented, so this equality means the deleted plant
                // was the last one.
                if (currentPlant == theData.nplants)
                {
                    theData.pnames[currentPlant] = null;
                    theData.pnames[currentPlant] = null;
                }
                else
                {
                    int i;
                    for (i = currentPlant; i < theData.nplants; i++)
                    {
                        theData.pnames[i] = theData.pnames[i + 1];
                        // Object references are moved down, not copied, so each plant object keeps
                        // its data under its new index.
                        theData.plants[i] = theData.plants[i + 1];
                    }
                    theData.pnames[theData.nplants] = null;
                    theData.plants[theData.nplants] = null;
                }

                // The list is cleared in both outcomes; when no plant remains it is refilled by
                // clickadd if the user adds one.
                lbNames.Items.Clear();
                if (theData.nplants > 0)
                {
                    this.setuplistbox();
                }
                else
                {
                    string error;
                    error = "The building must have at least one Plant!";
                    RenameWarning f1 = new RenameWarning();
                    f1.SetData(error);
                    f1.Activate();
                    f1.Focus();
                    f1.ShowDialog();
                    this.clickadd();
                }
            }

            return;
        }

        /// <summary>
        /// Appends pnames[0..nplants-1] in order, so list positions match array indices. It then
        /// selects the first entry so that Rename, Duplicate and Edit have a selection by default.
        /// The callers clear the list before calling this.
        /// </summary>
        private void setuplistbox()
        {

            for (int i = 0; i < theData.nplants; ++i)
            {
                lbNames.Items.Add(theData.pnames[i]);
            }

            if (theData.nplants > 0)
            {
                lbNames.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// Copies plant1 into plant2 field by field, writing into plant2's existing sub-objects, so
        /// those sub-objects must already exist. It copies parameters, costs with a 12 x 3 x 24
        /// peak grid, schedules, ten boilers, thermal storage, ten chillers with plant-wide chiller
        /// settings, DX ratios and ten system connections.
        /// </summary>
        private void equateplants(PlantDatas plant1, PlantDatas plant2)
        {
            plant2.PlantName = plant1.PlantName;
            plant2.SetName(plant1.PlantName);
            plant2.dpParms.nChillers = plant1.dpParms.nChillers;
            plant2.dpParms.nSystems = plant1.dpParms.nSystems;
            plant2.dpParms.nBoilers = plant1.dpParms.nBoilers;
            plant2.dpParms.HasThermalStorage = plant1.dpParms.HasThermalStorage;
            for (int i = 0; i < 10; i++)
            {
                plant2.dpParms.Multiplier[i] = plant1.dpParms.Multiplier[i];
            }

            plant2.dpCosts.PlantName = plant1.dpCosts.PlantName;
            for (int i = 0; i < 2; i++)
            {
                plant2.dpCosts.Value[i] = plant1.dpCosts.Value[i];
            }
            for (int i = 0; i < 12; i++)
            {
                for (int j = 0; j < 3; j++)
                {
                    for (int k = 0; k < 24; k++)
                    {
                        plant2.dpCosts.edd.PeakSetting[i, j, k] = plant1.dpCosts.edd.PeakSetting[i, j, k];
                    }
                }
            }
            for (int i = 0; i < 3; i++)
            {
                plant2.dpCosts.UtilityCode[i] = plant1.dpCosts.UtilityCode[i];
            }

            plant2.dpAllSchedules.PlantName = plant1.dpAllSchedules.PlantName;
            for (int i = 0; i < 2; i++)
            {
                for (int j = 0; j < 12; j++)
                {
                    plant2.dpAllSchedules.Chiller.IsOn[i, j] = plant1.dpAllSchedules.Chiller.IsOn[i, j];
                    plant2.dpAllSchedules.Boiler.IsOn[i, j] = plant1.dpAllSchedules.Boiler.IsOn[i, j];
                    plant2.dpAllSchedules.DomesticHW.Value[i, j] = plant1.dpAllSchedules.DomesticHW.Value[i, j];
                    plant2.dpAllSchedules.MiscElectric.Value[i, j] = plant1.dpAllSchedules.MiscElectric.Value[i, j];
                }
            }
            plant2.dpAllSchedules.HasBoiler = plant1.dpAllSchedules.HasBoiler;
            plant2.dpAllSchedules.HasChiller = plant1.dpAllSchedules.HasChiller;

            plant2.dpBoilers.PlantName = plant1.dpBoilers.PlantName;
            plant2.dpBoilers.nBoilers = plant1.dpBoilers.nBoilers;
            for (int i = 0; i < 6; i++)
            {
                plant2.dpBoilers.BoilerPlant.Value[i] = plant1.dpBoilers.BoilerPlant.Value[i];
            }
            for (int i = 0; i < 10; i++)
            {
                plant2.dpBoilers.IndBoiler[i].BoilerNum = plant1.dpBoilers.IndBoiler[i].BoilerNum;
                plant2.dpBoilers.IndBoiler[i].fuelType = plant1.dpBoilers.IndBoiler[i].fuelType;
                for (int j = 0; j < 4; j++)
                {
                    plant2.dpBoilers.IndBoiler[i].Value[j] = plant1.dpBoilers.IndBoiler[i].Value[j];
                }
            }

            plant2.dpThermalStorage.PlantName = plant1.dpThermalStorage.PlantName;
            plant2.dpThermalStorage.Priority = plant1.dpThermalStorage.Priority;
            for (int i = 0; i < 4; i++)
            {
                plant2.dpThermalStorage.Value[i] = plant1.dpThermalStorage.Value[i];
            }

            plant2.dpChillers.PlantName = plant1.dpChillers.PlantName;
            plant2.dpChillers.nChillers = plant1.dpChillers.nChillers;
            for (int i = 0; i < 10; i++)
            {
                plant2.dpChillers.IndChiller[i].ChillerNum = plant1.dpChillers.IndChiller[i].ChillerNum;
                plant2.dpChillers.IndChiller[i].HeatRecChiller = plant1.dpChillers.IndChiller[i].HeatRecChiller;
                plant2.dpChillers.IndChiller[i].compressortype = plant1.dpChillers.IndChiller[i].compressortype;
                for (int j = 0; j < 3; j++)
                {
                    plant2.dpChillers.IndChiller[i].Value[j] = plant1.dpChillers.IndChiller[i].Value[j];
                }
                for (int j = 0; j < 4; j++)
                {
                    plant2.dpChillers.IndChiller[i].chHeatRej.KWTonValue[j] = plant1.dpChillers.IndChiller[i].chHeatRej.KWTonValue[j];
                    plant2.dpChillers.IndChiller[i].chHeatRej.Value[j] = plant1.dpChillers.IndChiller[i].chHeatRej.Value[j];
                }
                plant2.dpChillers.IndChiller[i].chDrive.DriveEff = plant1.dpChillers.IndChiller[i].chDrive.DriveEff;
                plant2.dpChillers.IndChiller[i].chDrive.driveType = plant1.dpChillers.IndChiller[i].chDrive.driveType;
                plant2.dpChillers.IndChiller[i].chHeatRej.heatrejType = plant1.dpChillers.IndChiller[i].chHeatRej.heatrejType;
                plant2.dpChillers.IndChiller[i].chillerType = plant1.dpChillers.IndChiller[i].chillerType;
                for (int j = 0; j < 12; j++)
                {
                    plant2.dpChillers.IndChiller[i].WWSched.data[j] = plant1.dpChillers.IndChiller[i].WWSched.data[j];
                }
            }
            plant2.dpChillers.ChillerPlant.AbsorpOn = plant1.dpChillers.ChillerPlant.AbsorpOn;
            plant2.dpChillers.ChillerPlant.CompressOn = plant1.dpChillers.ChillerPlant.CompressOn;
            for (int i = 0; i < 13; i++)
            {
                plant2.dpChillers.ChillerPlant.Value[i] = plant1.dpChillers.ChillerPlant.Value[i];
            }
            for (int i = 0; i < 3; i++)
            {
                plant2.dpChillers.ChillerPlant.chpumppwr[i] = plant1.dpChillers.ChillerPlant.chpumppwr[i];
            }

            plant2.dpChillers.DXPLRatios.dxplrname = plant1.dpChillers.DXPLRatios.dxplrname;
            plant2.dpChillers.DXPLRatios.dxplrinfo = plant1.dpChillers.DXPLRatios.dxplrinfo;
            for (int i = 0; i < 10; i++)
            {
                plant2.PtoS.SystemConnect[i] = plant1.PtoS.SystemConnect[i];
            }
        }

        /// <summary>
        /// Copies system1 into system2 field by field through system2's existing sub-objects:
        /// coils, heat recovery, outside air, fan, cooling coil with heat pump and DX data, and air
        /// system settings. Per-zone data is copied only for the slots among the 100 where system1
        /// has ZoneConnect set. Each of those slots gets a new DataSysZoneParms, and the other
        /// slots in system2 are left untouched.
        /// </summary>
        private void equatesystems(SystemDatas system1, SystemDatas system2)
        {
            system2.SysName = system1.SysName;
            system2.ChilledWaterSystem = system1.ChilledWaterSystem;
            system2.dsRHCoil.SystemName = system1.dsRHCoil.SystemName;
            system2.dsRHCoil.coilType = system1.dsRHCoil.coilType;
            system2.dsRHCoil.Sched.BurnerEfficiency = system1.dsRHCoil.Sched.BurnerEfficiency;
            system2.dsRHCoil.reheatamount = system1.dsRHCoil.reheatamount;
            system2.dsRHCoil.reheatflag = system1.dsRHCoil.reheatflag;
            for (int i = 0; i < 12; i++)
            {
                system2.dsRHCoil.Sched.IsOn[0, i] = system1.dsRHCoil.Sched.IsOn[0, i];
                system2.dsRHCoil.Sched.IsOn[1, i] = system1.dsRHCoil.Sched.IsOn[1, i];
            }
            system2.dsPHCoil.SystemName = system1.dsPHCoil.SystemName;
            // Only SystemName is copied for the preheat coil, together with its on/off schedule
            // below.
            system2.dsPHCoil.SystemName = system1.dsPHCoil.SystemName;
            for (int i = 0; i < 12; i++)
            {
                system2.dsPHCoil.Sched.IsOn[0, i] = system1.dsPHCoil.Sched.IsOn[0, i];
                system2.dsPHCoil.Sched.IsOn[1, i] = system1.dsPHCoil.Sched.IsOn[1, i];
            }
            system2.dsHRecov.SystemName = system1.dsHRecov.SystemName;
            system2.dsHRecov.recovType = system1.dsHRecov.recovType;
            system2.dsHRecov.Exchanger.Value[0] = system1.dsHRecov.Exchanger.Value[0];
            system2.dsHRecov.Exchanger.Value[1] = system1.dsHRecov.Exchanger.Value[1];
            system2.dsOutsideAir.SystemName = system1.dsOutsideAir.SystemName;
            system2.dsOutsideAir.controlType = system1.dsOutsideAir.controlType;
            system2.dsOutsideAir.SatPar.Value[0] = system1.dsOutsideAir.SatPar.Value[0];
            system2.dsOutsideAir.SatPar.Value[1] = system1.dsOutsideAir.SatPar.Value[1];
            system2.dsOutsideAir.SatPar.Value[2] = system1.dsOutsideAir.SatPar.Value[2];
            for (int i = 0; i < 2; i++)
            {
                for (int j = 0; j < 12; j++)
                {
                    system2.dsOutsideAir.Sched.data[i, j] = system1.dsOutsideAir.Sched.data[i, j];
                }
            }
            system2.dsHCoil.SystemName = system1.dsHCoil.SystemName;
            system2.dsHCoil.coilType = system1.dsHCoil.coilType;
            system2.dsHCoil.controlType = system1.dsHCoil.controlType;
            system2.dsHCoil.Ramp.TopcoilTemp = system1.dsHCoil.Ramp.TopcoilTemp;
            system2.dsHCoil.Ramp.FloorCoilTemp = system1.dsHCoil.Ramp.FloorCoilTemp;
            system2.dsHCoil.Ramp.TopOutsideTemp = system1.dsHCoil.Ramp.TopOutsideTemp;
            system2.dsHCoil.Ramp.FloorOutsideTemp = system1.dsHCoil.Ramp.FloorOutsideTemp;
            system2.dsHCoil.Ramp.MaxCoil = system1.dsHCoil.Ramp.MaxCoil;
            system2.dsHCoil.Sched.BurnerEfficiency = system1.dsHCoil.Sched.BurnerEfficiency;
            system2.dsHCoil.reheatflag = system1.dsHCoil.reheatflag;
            system2.dsHCoil.reheatamount = system1.dsHCoil.reheatamount;
            for (int i = 0; i < 12; i++)
            {
                system2.dsHCoil.Sched.IsOn[0, i] = system1.dsHCoil.Sched.IsOn[0, i];
                system2.dsHCoil.Sched.IsOn[1, i] = system1.dsHCoil.Sched.IsOn[1, i];
            }
            system2.dsFan.SystemName = system1.dsFan.SystemName;
            system2.dsFan.controlType = system1.dsFan.controlType;
            system2.dsFan.fanType = system1.dsFan.fanType;
            system2.dsFan.IsConstantVolume = system1.dsFan.IsConstantVolume;
            for (int i = 0; i < 2; i++)
            {
                for (int j = 0; j < 12; j++)
                {
                    system2.dsFan.Sched.IsOn[i, j] = system1.dsFan.Sched.IsOn[i, j];
                }
            }
            for (int j = 0; j < 12; j++)
            {
                system2.dsFan.fanSpec.Value[j] = system1.dsFan.fanSpec.Value[j];
            }
            for (int i = 0; i < 3; i++)
            {
                system2.dsFan.fanSpec.CombinedEffProduct[i] = system1.dsFan.fanSpec.CombinedEffProduct[i];
            }

            system2.dsFan.PLRatios.plrinfo = system1.dsFan.PLRatios.plrinfo;
            system2.dsFan.PLRatios.plrname = system1.dsFan.PLRatios.plrname;

            system2.dsCCoil.SystemName = system1.dsCCoil.SystemName;
            system2.dsCCoil.coilType = system1.dsCCoil.coilType;
            system2.dsCCoil.controlType = system1.dsCCoil.controlType;
            for (int i = 0; i < 12; i++)
            {
                system2.dsCCoil.Sched.IsOn[0, i] = system1.dsCCoil.Sched.IsOn[0, i];
                system2.dsCCoil.Sched.IsOn[1, i] = system1.dsCCoil.Sched.IsOn[1, i];
            }
            system2.dsCCoil.HeatPump.SystemName = system1.dsCCoil.HeatPump.SystemName;
            system2.dsCCoil.HeatPump.HPDataSets = system1.dsCCoil.HeatPump.HPDataSets;
            system2.dsCCoil.HeatPump.HeatPumpFlag = system1.dsCCoil.HeatPump.HeatPumpFlag;
            system2.dsCCoil.HeatPump.HPShutOffTemp = system1.dsCCoil.HeatPump.HPShutOffTemp;
            for (int i = 0; i < 3; i++)
            {
                for (int j = 0; j < 10; j++)
                {
                    system2.dsCCoil.HeatPump.Value[i, j] = system1.dsCCoil.HeatPump.Value[i, j];
                }
            }
            system2.dsCCoil.WWSched.SystemName = system1.dsCCoil.WWSched.SystemName;
            for (int i = 0; i < 12; i++)
            {
                system2.dsCCoil.WWSched.data[i] = system1.dsCCoil.WWSched.data[i];
            }
            system2.dsCCoil.Ramp.FloorCoilTemp = system1.dsCCoil.Ramp.FloorCoilTemp;
            system2.dsCCoil.Ramp.FloorOutsideTemp = system1.dsCCoil.Ramp.FloorOutsideTemp;
            system2.dsCCoil.Ramp.TopcoilTemp = system1.dsCCoil.Ramp.TopcoilTemp;
            system2.dsCCoil.Ramp.TopOutsideTemp = system1.dsCCoil.Ramp.TopOutsideTemp;
            
            system2.dsCCoil.DX.SystemName = system1.dsCCoil.DX.SystemName;
            for (int i = 0; i < 17; i++)
            {
                system2.dsCCoil.DX.DirectX.Value[i] = system1.dsCCoil.DX.DirectX.Value[i];
            }
            system2.dsCCoil.DX.DirectX.condenserfancontrol = system1.dsCCoil.DX.DirectX.condenserfancontrol;
            system2.dsCCoil.DX.DirectX.condenserkwperton = system1.dsCCoil.DX.DirectX.condenserkwperton;
            system2.dsCCoil.DX.DirectX.condenserpumpkwperton = system1.dsCCoil.DX.DirectX.condenserpumpkwperton;
            
            system2.dsCCoil.DX.Weather.OutsideDryBulbMax = system1.dsCCoil.DX.Weather.OutsideDryBulbMax;
            system2.dsCCoil.DX.Weather.OutsideDryBulbMin = system1.dsCCoil.DX.Weather.OutsideDryBulbMin;
            system2.dsCCoil.DX.Weather.OutsideWetBulbMax = system1.dsCCoil.DX.Weather.OutsideWetBulbMax;
            system2.dsCCoil.DX.DXPLRatios.dxplrname = system1.dsCCoil.DX.DXPLRatios.dxplrname;
            system2.dsCCoil.DX.DXPLRatios.dxplrinfo = system1.dsCCoil.DX.DXPLRatios.dxplrinfo;
            system2.dsCCoil.DX.SSTData.coiltype = system1.dsCCoil.DX.SSTData.coiltype;
            system2.dsCCoil.DX.SSTData.floorcoiltemp = system1.dsCCoil.DX.SSTData.floorcoiltemp;
            system2.dsCCoil.DX.SSTData.supplyfanefficiency = system1.dsCCoil.DX.SSTData.supplyfanefficiency;
            system2.dsCCoil.DX.SSTData.supplyfantotalpressure = system1.dsCCoil.DX.SSTData.supplyfantotalpressure;
            system2.dsCCoil.DX.SSTData.systemindex = system1.dsCCoil.DX.SSTData.systemindex;
            
            system2.dsAirSys.SystemName = system1.dsAirSys.SystemName;
            for (int i = 0; i < 2; i++)
            {
                for (int j = 0; j < 3; j++)
                {
                    system2.dsAirSys.Air1.OccSched[i, j] = system1.dsAirSys.Air1.OccSched[i, j];
                }
            }
            for (int i = 0; i < 4; i++)
            {
                system2.dsAirSys.Air1.SetPoint[i] = system1.dsAirSys.Air1.SetPoint[i];
            }
            for (int i = 0; i < 5; i++)
            {
                system2.dsAirSys.Air2.Value[i] = system1.dsAirSys.Air2.Value[i];
            }
            system2.dsAirSys.SupplyTempDiff = system1.dsAirSys.SupplyTempDiff;
            system2.dsAirSys.nzones = system1.dsAirSys.nzones;
            system2.dsAirSys.systemIndex = system1.dsAirSys.systemIndex;
            system2.dsAirSys.IOindex = system1.dsAirSys.IOindex;
            
            system2.nZones = system1.nZones;
            for (int i = 0; i < 100; i++)
            {
                if (system1.StoZ.ZoneConnect[i] == true)
                {
                    system2.dsAirSys.zonenames[i] = system1.dsAirSys.zonenames[i];
                    system2.dsAirSys.Air2.BoosterFan[i, 0] = system1.dsAirSys.Air2.BoosterFan[i, 0]; //for 100 BoosterFan Arrays
                    system2.dsAirSys.Air2.BoosterFan[i, 1] = system1.dsAirSys.Air2.BoosterFan[i, 1]; //for 100 BoosterFan Arrays
                    system2.dsZoneParms[i] = new DataSysZoneParms();
                    system2.dsZoneParms[i].Multiplier = system1.dsZoneParms[i].Multiplier;
                    system2.dsZoneParms[i].SupplyCFM = system1.dsZoneParms[i].SupplyCFM;
                    system2.dsZoneParms[i].ExhaustCFM = system1.dsZoneParms[i].ExhaustCFM;
                    system2.dsZoneParms[i].cfmPerPerson = system1.dsZoneParms[i].cfmPerPerson;
                    system2.dsZoneParms[i].cfmPerSqFoot = system1.dsZoneParms[i].cfmPerSqFoot;
                    system2.StoZ.ZoneConnect[i] = system1.StoZ.ZoneConnect[i];
                }
            }
        }

        private void OKbutton_Click(object sender, EventArgs e)
        {
            // Both OK and Cancel have DialogResult.Cancel, so ShowDialog returns Cancel either
            // way. The caller must read OKtoggle rather than the dialog result.
            OKtoggle = true;
        }

        private void button9_Click(object sender, EventArgs e)
        {
            // Cancel leaves theData as edited; the caller tells the outcome apart only through
            // OKtoggle.
            OKtoggle = false;
        }

        protected override void Dispose(bool disposing)
        {
            // components is only disposed when it was created and the call comes from Dispose()
            // rather than a finalizer.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates and positions the controls: the plant list on the left, OK and Cancel below it,
        /// and the Add, Rename, Duplicate, Edit and Delete buttons stacked on the right. It wires
        /// each button to its handler and sets the form to open centred on its parent, with no
        /// minimise or maximise box.
        /// </summary>
        private void InitializeComponent()
        {
            this.button9 = new System.Windows.Forms.Button();
            this.OKbutton = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.lbNames = new System.Windows.Forms.ListBox();
            this.AddButton = new System.Windows.Forms.Button();
            this.RenameButton = new System.Windows.Forms.Button();
            this.DuplicateButton = new System.Windows.Forms.Button();
            this.DeleteButton = new System.Windows.Forms.Button();
            this.EditButton = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // button9
            // 
            this.button9.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.button9.Location = new System.Drawing.Point(166, 420);
            this.button9.Name = "button9";
            this.button9.Size = new System.Drawing.Size(88, 42);
            this.button9.TabIndex = 39;
            this.button9.Text = "Cancel";
            this.button9.UseVisualStyleBackColor = true;
            this.button9.Click += new System.EventHandler(this.button9_Click);
            // 
            // OKbutton
            // 
            this.OKbutton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.OKbutton.Location = new System.Drawing.Point(12, 420);
            this.OKbutton.Name = "OKbutton";
            this.OKbutton.Size = new System.Drawing.Size(95, 42);
            this.OKbutton.TabIndex = 38;
            this.OKbutton.Text = "OK";
            this.OKbutton.UseVisualStyleBackColor = true;
            this.OKbutton.Click += new System.EventHandler(this.OKbutton_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(91, 34);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(67, 13);
            this.label1.TabIndex = 37;
            this.label1.Text = "List of Plants";
            // 
            // lbNames
            // 
            this.lbNames.FormattingEnabled = true;
            this.lbNames.Location = new System.Drawing.Point(12, 62);
            this.lbNames.Name = "lbNames";
            this.lbNames.Size = new System.Drawing.Size(242, 303);
            this.lbNames.TabIndex = 36;
            // 
            // AddButton
            // 
            this.AddButton.Location = new System.Drawing.Point(277, 9);
            this.AddButton.Name = "AddButton";
            this.AddButton.Size = new System.Drawing.Size(161, 89);
            this.AddButton.TabIndex = 35;
            this.AddButton.Text = "Add a Plant";
            this.AddButton.UseVisualStyleBackColor = true;
            this.AddButton.Click += new System.EventHandler(this.AddButton_Click);
            // 
            // RenameButton
            // 
            this.RenameButton.Location = new System.Drawing.Point(277, 104);
            this.RenameButton.Name = "RenameButton";
            this.RenameButton.Size = new System.Drawing.Size(161, 90);
            this.RenameButton.TabIndex = 34;
            this.RenameButton.Text = "Rename Plant";
            this.RenameButton.UseVisualStyleBackColor = true;
            this.RenameButton.Click += new System.EventHandler(this.RenameButton_Click);
            // 
            // DuplicateButton
            // 
            this.DuplicateButton.Location = new System.Drawing.Point(277, 200);
            this.DuplicateButton.Name = "DuplicateButton";
            this.DuplicateButton.Size = new System.Drawing.Size(161, 91);
            this.DuplicateButton.TabIndex = 33;
            this.DuplicateButton.Text = "Duplicate Plant";
            this.DuplicateButton.UseVisualStyleBackColor = true;
            this.DuplicateButton.Click += new System.EventHandler(this.DuplicateButton_Click);
            // 
            // DeleteButton
            // 
            this.DeleteButton.Location = new System.Drawing.Point(277, 394);
            this.DeleteButton.Name = "DeleteButton";
            this.DeleteButton.Size = new System.Drawing.Size(161, 94);
            this.DeleteButton.TabIndex = 32;
            this.DeleteButton.Text = "Delete Plant";
            this.DeleteButton.UseVisualStyleBackColor = true;
            this.DeleteButton.Click += new System.EventHandler(this.DeleteButton_Click);
            // 
            // EditButton
            // 
            this.EditButton.Location = new System.Drawing.Point(277, 297);
            this.EditButton.Name = "EditButton";
            this.EditButton.Size = new System.Drawing.Size(161, 91);
            this.EditButton.TabIndex = 31;
            this.EditButton.Text = "Edit/Modify Plant";
            this.EditButton.UseVisualStyleBackColor = true;
            this.EditButton.Click += new System.EventHandler(this.EditButton_Click);
            // 
            // PlantList
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ClientSize = new System.Drawing.Size(463, 500);
            this.Controls.Add(this.button9);
            this.Controls.Add(this.OKbutton);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.lbNames);
            this.Controls.Add(this.AddButton);
            this.Controls.Add(this.RenameButton);
            this.Controls.Add(this.DuplicateButton);
            this.Controls.Add(this.DeleteButton);
            this.Controls.Add(this.EditButton);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "PlantList";
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Plant List";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
