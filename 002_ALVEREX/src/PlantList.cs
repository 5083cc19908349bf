/*
 * Edits the list of plants for a building in a modal form. SetData copies the caller's system,
 * plant, name and utility-rate data into a private BuildingData and fills the list box from
 * pnames. Add, Rename, Duplicate and Delete each change pnames, plants and nplants together, then
 * clear and refill the list box, so list positions always match array indices. Edit runs three
 * dialogs in a chain: system connections, then chiller and boiler counts, then plant
 * specifications. Each dialog opens only when the previous one returned OKtoggle true. After OK,
 * the caller reads the results through GetData1, GetData2 and GetData3.
 */
#region Using directives

using System;
using System.Text;
using System.Drawing;
using System.Windows.Forms;
using ZoneLoadsLib;

#endregion

namespace ALVEREX
{
	public class PlantList : System.Windows.Forms.Form
	{
		// inputs
		private Size passsize;

		/// <summary>
		/// Every plant and system copied by SetData and clickadd is replaced with the result
		/// returned by this helper. DuplicateButton_Click creates its own instance instead.
		/// </summary>
		private equateclassforzll eqz=new equateclassforzll();

		/// <summary>
		/// Serves as the data for the first plant added when the list is empty. SetData fills it
		/// from plant 0 when the caller has any plant; otherwise it stays the default PlantDatas
		/// created here.
		/// </summary>
		private PlantDatas reservePlant=new PlantDatas();

		/// <summary>
		/// Holds the working data that all buttons edit. Counts and values are assigned into it
		/// from the caller's BuildingData rather than by holding the caller's object.
		/// </summary>
		private BuildingData theData=new BuildingData();
		/// <summary>
		/// Set true only by the OK button. Both OK and Cancel carry DialogResult.Cancel, so either
		/// one closes the form, and this flag is what tells the caller which one was pressed.
		/// </summary>
		public bool OKtoggle;

		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Button button9;
		private System.Windows.Forms.Button OKbutton;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.ListBox lbNames;
		private System.Windows.Forms.Button AddButton;
		private System.Windows.Forms.Button RenameButton;
		private System.Windows.Forms.Button DuplicateButton;
		private System.Windows.Forms.Button DeleteButton;
		private System.Windows.Forms.Button EditButton;
		
		public PlantList()
		{
			InitializeComponent();
		}
		
		/// <summary>
		/// Must be called before the form is shown, because it fills theData and the list box.
		/// newsize is stored only so it can be passed on to PlantSpecifications in
		/// EditButton_Click.
		/// </summary>
		public void SetData(BuildingData inData, Size newsize)
		{
			int systemcount;
			int plantcount;
			int ratecount;
			int m;
			int w;
			passsize=newsize;
			theData.nsystems = inData.nsystems;
			theData.nplants  = inData.nplants;
			theData.tons     = inData.tons;
			
			// get names and data for systems
			for(systemcount=0;systemcount<theData.nsystems;systemcount++)
			{
				theData.snames[systemcount] = inData.snames[systemcount];
				theData.systems[systemcount] = new SystemDatas();
				theData.systems[systemcount] = eqz.equatesystems(inData.systems[systemcount]);
			}
			
			// get names and data for plants
			for(plantcount=0;plantcount<theData.nplants;plantcount++)
			{
				theData.pnames[plantcount] = inData.pnames[plantcount];
				theData.plants[plantcount] = new PlantDatas();
				theData.plants[plantcount] = eqz.equateplants2(inData.plants[plantcount]);
			}
			
			// With no plants in the input, reservePlant keeps its default value, and it will be
			// used if a first plant is added.
			if (inData.nplants > 0)
			{
				reservePlant = eqz.equateplants2(inData.plants[0]);
			}
		
			// Rate data is copied field by field with fixed bounds: 3 rate groups and 10 steps per
			// schedule. Both sides' arrays must be at least that large. In this block, plantcount
			// indexes rates and systemcount indexes steps.
			theData.aard.nRates= inData.aard.nRates;	// # of rates.
			for (ratecount=0;ratecount<3;ratecount++)
			{
				theData.aard.Urate[ratecount].nRates=inData.aard.Urate[ratecount].nRates;
				theData.aard.Urate[ratecount].UtilityType=inData.aard.Urate[ratecount].UtilityType;
				for (plantcount=0;plantcount<theData.aard.Urate[ratecount].nRates;plantcount++)
				{
					theData.aard.Urate[ratecount].RName[plantcount]=(inData.aard.Urate[ratecount].RName[plantcount]);
					theData.aard.Urate[ratecount].Rate[plantcount].UtilityType=inData.aard.Urate[ratecount].Rate[plantcount].UtilityType;				
					theData.aard.Urate[ratecount].Rate[plantcount].RateCode=inData.aard.Urate[ratecount].Rate[plantcount].RateCode;				
					theData.aard.Urate[ratecount].Rate[plantcount].RateDescription=inData.aard.Urate[ratecount].Rate[plantcount].RateDescription;				
					theData.aard.Urate[ratecount].Rate[plantcount].RateType=inData.aard.Urate[ratecount].Rate[plantcount].RateType;				
					theData.aard.Urate[ratecount].Rate[plantcount].CapacityCharge=inData.aard.Urate[ratecount].Rate[plantcount].CapacityCharge;				
					theData.aard.Urate[ratecount].Rate[plantcount].MinimumBill=inData.aard.Urate[ratecount].Rate[plantcount].MinimumBill;				
					theData.aard.Urate[ratecount].Rate[plantcount].FuelAdjustment=inData.aard.Urate[ratecount].Rate[plantcount].FuelAdjustment;				
					theData.aard.Urate[ratecount].Rate[plantcount].Surcharge=inData.aard.Urate[ratecount].Rate[plantcount].Surcharge;				
					theData.aard.Urate[ratecount].Rate[plantcount].CustomerCharge=inData.aard.Urate[ratecount].Rate[plantcount].CustomerCharge;				
					theData.aard.Urate[ratecount].Rate[plantcount].TransformationCharge=inData.aard.Urate[ratecount].Rate[plantcount].TransformationCharge;				
					theData.aard.Urate[ratecount].Rate[plantcount].HasTransformationCharge=inData.aard.Urate[ratecount].Rate[plantcount].HasTransformationCharge;				
					theData.aard.Urate[ratecount].Rate[plantcount].RatchetRate=inData.aard.Urate[ratecount].Rate[plantcount].RatchetRate;				
					theData.aard.Urate[ratecount].Rate[plantcount].StartPrimary=inData.aard.Urate[ratecount].Rate[plantcount].StartPrimary;				
					theData.aard.Urate[ratecount].Rate[plantcount].EndPrimary=inData.aard.Urate[ratecount].Rate[plantcount].EndPrimary;				

					for(systemcount=0;systemcount<10;systemcount++)
					{
						theData.aard.Urate[ratecount].Rate[plantcount].Primary.Consumption.EnergyOrPower[systemcount]=inData.aard.Urate[ratecount].Rate[plantcount].Primary.Consumption.EnergyOrPower[systemcount];							
						theData.aard.Urate[ratecount].Rate[plantcount].Primary.Consumption.PricePerUnit[systemcount]=inData.aard.Urate[ratecount].Rate[plantcount].Primary.Consumption.PricePerUnit[systemcount];							
						theData.aard.Urate[ratecount].Rate[plantcount].Primary.Demand.EnergyOrPower[systemcount]=inData.aard.Urate[ratecount].Rate[plantcount].Primary.Demand.EnergyOrPower[systemcount];							
						theData.aard.Urate[ratecount].Rate[plantcount].Primary.Demand.PricePerUnit[systemcount]=inData.aard.Urate[ratecount].Rate[plantcount].Primary.Demand.PricePerUnit[systemcount];							
						theData.aard.Urate[ratecount].Rate[plantcount].NonPrimary.Consumption.EnergyOrPower[systemcount]=inData.aard.Urate[ratecount].Rate[plantcount].NonPrimary.Consumption.EnergyOrPower[systemcount];							
						theData.aard.Urate[ratecount].Rate[plantcount].NonPrimary.Consumption.PricePerUnit[systemcount]=inData.aard.Urate[ratecount].Rate[plantcount].NonPrimary.Consumption.PricePerUnit[systemcount];							
						theData.aard.Urate[ratecount].Rate[plantcount].NonPrimary.Demand.EnergyOrPower[systemcount]=inData.aard.Urate[ratecount].Rate[plantcount].NonPrimary.Demand.EnergyOrPower[systemcount];							
						theData.aard.Urate[ratecount].Rate[plantcount].NonPrimary.Demand.PricePerUnit[systemcount]=inData.aard.Urate[ratecount].Rate[plantcount].NonPrimary.Demand.PricePerUnit[systemcount];							
					}
				}
			}
			// Only rate group 0 gets a new ElectricDemandDatas and a PeakSetting copy, over fixed
			// bounds of 12 by 3 by 24. The other groups keep whatever DemandSched theData already
			// held.
			for (plantcount=0;plantcount<theData.aard.Urate[0].nRates;plantcount++)
			{
				theData.aard.Urate[0].Rate[plantcount].DemandSched=new ElectricDemandDatas();
				for (m=0;m<12;m++)
				{
					for (systemcount=0;systemcount<3;systemcount++)
					{
						for (w=0;w<24;w++)
						{
							theData.aard.Urate[0].Rate[plantcount].DemandSched.PeakSetting[m,systemcount,w]=inData.aard.Urate[0].Rate[plantcount].DemandSched.PeakSetting[m,systemcount,w];
						}
					}
				}
			}						
			// setuplistbox only appends entries; every other caller clears lbNames.Items first.
			setuplistbox();
			OKtoggle=false;
		}
		
		/// <summary>
		/// Returns theData's own array, so the caller shares it with this form. Only the first
		/// GetData3() entries hold plants.
		/// </summary>
		public PlantDatas[] GetData1()
		{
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


		private void AddButton_Click(object sender, System.EventArgs e)
		{
			clickadd();
		}
		
		/// <summary>
		/// Adds one plant after a name is confirmed in NewPlant. With existing plants, the new one
		/// takes the data of the last plant; with none, it takes reservePlant. For example, with 2
		/// plants, plants[2] is filled from plants[1], named, and nplants becomes 3. The slot at
		/// index nplants is written before the count is incremented.
		/// </summary>
		private void clickadd()
		{
			string theWarning;
			// Six is the plant cap here and in DuplicateButton_Click. Because new plants go at
			// index nplants, pnames and plants need at least six slots to reach it.
			if (theData.nplants >= 6)
			{
				theWarning="Sorry! You already have the maximum number of plants!";
				RenameWarning rneww=new RenameWarning();
				rneww.SetData(theWarning);
				rneww.Activate();
				rneww.Focus();
				rneww.ShowDialog();
				return;
			}
			// is this the first plant?
			if (theData.nplants>0)
			{
				NewPlant npl=new NewPlant();
				npl.SetData(theData.pnames,theData.nplants);
				npl.Activate();
				npl.Focus();
				npl.ShowDialog();
				if (npl.OKtoggle)
				{
					theData.pnames[theData.nplants]=npl.GetData();
					theData.plants[theData.nplants]=new PlantDatas();
					if(theData.nplants>=1)
					{
						theData.plants[theData.nplants] = eqz.equateplants2(theData.plants[theData.nplants-1]);
					}
					theData.plants[theData.nplants].SetName(theData.pnames[theData.nplants]);
					theData.nplants++;
					lbNames.Items.Clear();
					setuplistbox();
				}
			}
			else
			{
				NewPlant npl=new NewPlant();
				npl.SetData(theData.pnames,theData.nplants);
				npl.Activate();
				npl.Focus();
				npl.ShowDialog();
				if (npl.OKtoggle)
				{
					theData.pnames[theData.nplants]=npl.GetData();
					theData.plants[theData.nplants]=new PlantDatas();
					theData.plants[theData.nplants]=eqz.equateplants2(reservePlant);
					theData.plants[theData.nplants].SetName(theData.pnames[theData.nplants]);
					theData.nplants++;
					lbNames.Items.Clear();
					setuplistbox();
				}
			}
		}

		private void RenameButton_Click(object sender, System.EventArgs e)
		{
			// The list box is filled in pnames order, so its selected index addresses pnames and
			// plants directly.
			int whichplant=this.lbNames.SelectedIndex;
			string theWarning;
			if (theData.nplants <= 0)
			{
				theWarning="There are no plants to rename!";
				RenameWarning rneww=new RenameWarning();
				rneww.SetData(theWarning);
				rneww.Activate();
				rneww.Focus();
				rneww.ShowDialog();
				return;
			}
			if(whichplant < 0)
			{
				theWarning="You must select a Plant first!";
				RenameWarning rneww=new RenameWarning();
				rneww.SetData(theWarning);
				rneww.Activate();
				rneww.Focus();
				rneww.ShowDialog();
				return;
			}
			RenamePlant rnp=new RenamePlant();
			rnp.SetData(theData.pnames, whichplant, theData.nplants);
			rnp.Activate();
			rnp.Focus();
			rnp.ShowDialog();
			// A cancelled rename leaves both pnames and the plant's own name unchanged. On OK,
			// both are updated together so they stay the same.
			if (rnp.OKtoggle)
			{
				theData.pnames[whichplant]=rnp.GetData();
				theData.plants[whichplant].SetName(theData.pnames[whichplant]);
				lbNames.Items.Clear();
				setuplistbox();
			}
			// else don't rename
		}

		/// <summary>
		/// Works like adding a plant, except the data comes from the selected plant. An empty list
		/// has no selection, so the whichplant check also covers the case of zero plants.
		/// </summary>
		private void DuplicateButton_Click(object sender, System.EventArgs e)
		{
			equateclassforzll e2=new equateclassforzll();
			int whichplant = this.lbNames.SelectedIndex;
			string theWarning;
			if (theData.nplants >= 6)
			{
				theWarning="Sorry! You already have the maximum number of zones!";
				RenameWarning rneww=new RenameWarning();
				rneww.SetData(theWarning);
				rneww.Activate();
				rneww.Focus();
				rneww.ShowDialog();
				return;
			}
			if(whichplant < 0)
			{
				theWarning="You must select a Plant first!";
				RenameWarning rneww=new RenameWarning();
				rneww.SetData(theWarning);
				rneww.Activate();
				rneww.Focus();
				rneww.ShowDialog();
				return;
			}
			// all's fine
			NewPlant npl=new NewPlant();
			npl.SetData(theData.pnames, theData.nplants);
			npl.Activate();
			npl.Focus();
			npl.ShowDialog();
			if (npl.OKtoggle)
			{
				theData.pnames[theData.nplants]=npl.GetData();
				theData.plants[theData.nplants]=new PlantDatas();
				theData.plants[theData.nplants].SetName(theData.pnames[theData.nplants]);
				// copy data
				theData.pnames[theData.nplants]=npl.GetData();
				theData.plants[theData.nplants]=new PlantDatas();
				if(theData.nplants>=1)
				{
					// The blank plant is replaced with the selected plant's data and then renamed.
					// For example, duplicating index 0 when there are 3 plants fills plants[3] and
					// raises nplants to 4.
					theData.plants[theData.nplants] = e2.equateplants2(theData.plants[whichplant]);
				}
				theData.plants[theData.nplants].SetName(theData.pnames[theData.nplants]);
				theData.nplants++;
				lbNames.Items.Clear();
				setuplistbox();
			}
		}
		
		/// <summary>
		/// Changes confirmed in one dialog are written into theData.plants before the next dialog
		/// opens. Cancelling a later dialog therefore keeps the connections, counts and multipliers
		/// already set. The selected index only tells each dialog which plant to show first.
		/// </summary>
		private void EditButton_Click(object sender, System.EventArgs e)
		{
			int whichplant=this.lbNames.SelectedIndex;
			bool[,] inData=new bool[6,50];
			DataPlantSystemParms[] pspr_inParm=new DataPlantSystemParms[6];
			
			string theWarning;
			if(whichplant<0)
			{
				theWarning="You must select a System first!";
				RenameWarning rneww=new RenameWarning();
				rneww.SetData(theWarning);
				rneww.Activate();
				rneww.Focus();
				rneww.ShowDialog();
				return;
			}
					
			// all's fine
			AssignSystemsForm assignForm=new AssignSystemsForm();
			assignForm.SetData(theData.pnames, theData.snames, theData.plants, theData.nsystems, theData.nplants, whichplant);
			assignForm.Activate();
			assignForm.Focus();
			assignForm.ShowDialog();
			if (assignForm.OKtoggle)
			{
				// The returned array is indexed by plant, then system. The connection flags of
				// every plant are overwritten, not only those of the selected plant.
				inData=assignForm.GetData();
				// replace data in plants
				for(int p=0; p<theData.nplants; p++)
				{
					for(int s=0; s<theData.nsystems; s++)
					{
						theData.plants[p].PtoS.SystemConnect[s]=inData[p,s];
					}
				}
				// if cooling, get cooling specs; if none, add a chiller
				for(int p=0; p<theData.nplants; p++)
				{
					double tempT=0.0;
					int connectedSystems=0;
					// chillerCount ends up as the count written back to nChillers below. It keeps the
					// existing count unless a default chiller is added or the chillers are cleared.
					int chillerCount=theData.plants[p].dpChillers.nChillers;
					bool anycooling=false;
					for(int s=0; s<theData.nsystems; s++)
					{
						if (theData.plants[p].PtoS.SystemConnect[s])
						{
							// A connected system whose coil has coilType 0 counts as cooling. When
							// the plant has no chillers, chiller 0 gets fixed defaults. Its
							// chHeatRej.Value[2] is that system's Air1.SetPoint[1] minus
							// SupplyTempDiff minus 10. For example, 55 and 20 give 25.
							if (theData.systems[s].dsCCoil.coilType==0) anycooling=true;
							if (theData.systems[s].dsCCoil.coilType==0 &&  
								theData.plants[p].dpChillers.nChillers==0)
							{
								// add a chiller
								chillerCount=1;
								theData.plants[p].dpParms.nChillers=1;
								theData.plants[p].dpChillers.IndChiller[0].chillerType=1;
								theData.plants[p].dpChillers.IndChiller[0].compressortype=4;
								theData.plants[p].dpChillers.IndChiller[0].chHeatRej.Value[2]=
									theData.systems[s].dsAirSys.Air1.SetPoint[1]-theData.systems[s].dsAirSys.SupplyTempDiff-10.0;
								//kW/ton
								tempT=tempT+theData.systems[s].dsCCoil.DX.DirectX.Value[0];
								// dpChillers.nChillers is written back only after this loop. Each
								// further connected system with coilType 0 therefore re-enters
								// this block and adds its DirectX value. For example, values of
								// 1.1 and 1.3 leave Value[1] at 2.4.
								theData.plants[p].dpChillers.IndChiller[0].Value[1]=tempT;
								theData.plants[p].dpChillers.IndChiller[0].chHeatRej.KWTonValue[3]=0.075;
								theData.plants[p].dpChillers.IndChiller[0].chDrive.driveType=0;
								theData.plants[p].dpChillers.IndChiller[0].chHeatRej.heatrejType=0;
								theData.plants[p].dpChillers.IndChiller[0].chHeatRej.KWTonValue[0]=1.0;
							}
							connectedSystems++;
						}
					}
					// When systems are connected but none has a type 0 coil, the chillers on the
					// plant are cleared: chillerCount is the count written back below.
					if (!anycooling && connectedSystems>0 && theData.plants[p].dpChillers.nChillers>0)
					{
						chillerCount=0;
						theData.plants[p].dpParms.nChillers=0;
					}
					// Both nSystems fields hold the number of connected systems. For example, if 2
					// of 4 systems are connected, both are 2.
					theData.plants[p].nSystems=connectedSystems;
					theData.plants[p].dpParms.nSystems=connectedSystems;
					theData.plants[p].dpChillers.nChillers=chillerCount;
				}				
					
				// Counts are saved before the parameters dialog so that growth can be detected
				// afterwards and the new units filled from existing ones.
				int[] chillersBefore=new int[theData.nplants];
				int[] boilersBefore=new int[theData.nplants];
				for (int p=0; p<theData.nplants; p++)
				{
					chillersBefore[p]=theData.plants[p].dpParms.nChillers;
					boilersBefore[p]=theData.plants[p].dpParms.nBoilers;
				}
					
				PlantSystemsParametersForm parmsForm=new PlantSystemsParametersForm();
				parmsForm.SetData(theData.pnames, theData.snames, theData.plants, theData.nsystems, theData.nplants, whichplant);
				parmsForm.Activate();
				parmsForm.Focus();
				parmsForm.ShowDialog();
				if (parmsForm.OKtoggle)
				{
					// The result holds one parameter set per plant, indexed like theData.plants.
					pspr_inParm=parmsForm.GetData();
						
					for(int p =0; p < theData.nplants; p++)
					{
						theData.plants[p].dpParms.HasThermalStorage=pspr_inParm[p].HasThermalStorage;
						theData.plants[p].dpParms.nChillers=pspr_inParm[p].nChillers;
						theData.plants[p].dpParms.nBoilers=pspr_inParm[p].nBoilers;
						theData.plants[p].dpChillers.nChillers = theData.plants[p].dpParms.nChillers;
						theData.plants[p].dpBoilers.nBoilers = theData.plants[p].dpParms.nBoilers;
						for(int s=0; s<theData.nsystems; s++)
						{
							// Multipliers are copied only for connected systems; the others keep
							// their previous values.
							if (theData.plants[p].PtoS.SystemConnect[s])
							{
								theData.plants[p].dpParms.Multiplier[s]=pspr_inParm[p].Multiplier[s];
							}							
						}
						
						// if num chillers > previous # > 0
						if(theData.plants[p].dpParms.nChillers > chillersBefore[p] && chillersBefore[p] > 0)
						{
							// New chillers copy the last existing one. For example, going from 2
							// chillers to 5 calls generatechillers(3, 1, p), which fills indices
							// 2, 3 and 4 from index 1. A lower count only reduces nChillers and
							// leaves later entries in place.
							generatechillers(theData.plants[p].dpParms.nChillers-chillersBefore[p], chillersBefore[p]-1, p);
						}
						// if num boilers > previous # > 0
						if(theData.plants[p].dpParms.nBoilers > boilersBefore[p] && boilersBefore[p] > 0)
						{
							generateboilers(theData.plants[p].dpParms.nBoilers-boilersBefore[p], boilersBefore[p]-1, p);
						}
						// if num chillers > previous # = 0
						if(theData.plants[p].dpParms.nChillers > chillersBefore[p] && chillersBefore[p] == 0)
						{
							// Starting from zero, chiller 0 is reset and used as the template.
							// generatechillers(n, 0, p) writes indices 1 through n, so n = 3
							// writes indices 1, 2 and 3.
							theData.plants[p].dpChillers.IndChiller[0] = new DataPlantIndChlPar();
							generatechillers(theData.plants[p].dpParms.nChillers, 0, p );
						}
						// if num boilers > previous # = 0
						if(theData.plants[p].dpParms.nBoilers > boilersBefore[p] && boilersBefore[p] == 0)
						{
							theData.plants[p].dpBoilers.IndBoiler[0] = new DataPlantIndBlrPar();
							generateboilers(theData.plants[p].dpParms.nBoilers, 0 , p);
						}
					}
						
					PlantSpecifications psp=new PlantSpecifications();
					psp.SetData(theData.pnames, theData.plants, theData.nplants, whichplant, theData.aard, passsize);
					psp.Activate();
					psp.Focus();
					psp.ShowDialog();
					if (psp.OKtoggle)
					{
						// The plants array returned by PlantSpecifications replaces theData.plants
						// as a whole.
						theData.plants=psp.GetData();
					}
						
				}// if parmsForm
			}// if assignForm
		}

		// general boiler/chiller stuff			
		private void generatechillers(int difference, int chillerstart, int whichplant)
		{
			for(int chilleriter = chillerstart+1; chilleriter<chillerstart+difference+1; chilleriter++)
			{
				theData.plants[whichplant].dpChillers.IndChiller[chilleriter].ChillerNum = chilleriter +1;
				theData.plants[whichplant].dpChillers.IndChiller[chilleriter].HeatRecChiller = theData.plants[whichplant].dpChillers.IndChiller[chillerstart].HeatRecChiller;
				theData.plants[whichplant].dpChillers.IndChiller[chilleriter].compressortype = theData.plants[whichplant].dpChillers.IndChiller[chillerstart].compressortype;
				for(int iter=0; iter<3; iter++)
				{
					theData.plants[whichplant].dpChillers.IndChiller[chilleriter].Value[iter] = theData.plants[whichplant].dpChillers.IndChiller[chillerstart].Value[iter];
				}
				for(int iter=0; iter<4; iter++)
				{
					theData.plants[whichplant].dpChillers.IndChiller[chilleriter].chHeatRej.KWTonValue[iter] = theData.plants[whichplant].dpChillers.IndChiller[chillerstart].chHeatRej.KWTonValue[iter];
					theData.plants[whichplant].dpChillers.IndChiller[chilleriter].chHeatRej.Value[iter] = theData.plants[whichplant].dpChillers.IndChiller[chillerstart].chHeatRej.Value[iter];
				}
				theData.plants[whichplant].dpChillers.IndChiller[chilleriter].chDrive.DriveEff = theData.plants[whichplant].dpChillers.IndChiller[chillerstart].chDrive.DriveEff;
				theData.plants[whichplant].dpChillers.IndChiller[chilleriter].chDrive.driveType = theData.plants[whichplant].dpChillers.IndChiller[chillerstart].chDrive.driveType;
				theData.plants[whichplant].dpChillers.IndChiller[chilleriter].chHeatRej.heatrejType = theData.plants[whichplant].dpChillers.IndChiller[chillerstart].chHeatRej.heatrejType;
				theData.plants[whichplant].dpChillers.IndChiller[chilleriter].chillerType = theData.plants[whichplant].dpChillers.IndChiller[chillerstart].chillerType;
				for(int iter=0; iter<12; iter++)
				{
					theData.plants[whichplant].dpChillers.IndChiller[chilleriter].WWSched.data[iter] = theData.plants[whichplant].dpChillers.IndChiller[chillerstart].WWSched.data[iter];
				}
			}
		}// gen chillers

		/// <summary>
		/// Uses the same pattern for boilers, copying the fuel type and four Value entries from
		/// boiler boilerstart. For example, boilerstart 0 with difference 2 writes indices 1 and 2,
		/// with BoilerNum 2 and 3.
		/// </summary>
		private void generateboilers(int difference, int boilerstart, int whichplant)
		{
			for(int boileriter = boilerstart+1; boileriter<boilerstart+difference+1; boileriter++)
			{
				theData.plants[whichplant].dpBoilers.IndBoiler[boileriter].BoilerNum = boileriter +1;
				theData.plants[whichplant].dpBoilers.IndBoiler[boileriter].fuelType = theData.plants[whichplant].dpBoilers.IndBoiler[boilerstart].fuelType;
				for(int iter=0; iter<4; iter++)
				{
					theData.plants[whichplant].dpBoilers.IndBoiler[boileriter].Value[iter] = theData.plants[whichplant].dpBoilers.IndBoiler[boilerstart].Value[iter];
				}
			}
		}// gen boilers

		private void DeleteButton_Click(object sender, System.EventArgs e)
		{
			// get plant #
			int whichplant=this.lbNames.SelectedIndex;
			string theWarning;

			// check if we can delete (plant already exists)
			if (theData.nplants<=0)
			{
				theWarning="There are no plants to delete!";
				RenameWarning rneww=new RenameWarning();
				rneww.SetData(theWarning);
				rneww.Activate();
				rneww.Focus();
				rneww.ShowDialog();
				return;
			}

			// check for selection first
			if(whichplant<0)
			{
				theWarning="You must select a Plant first!";
				RenameWarning rneww=new RenameWarning();
				rneww.SetData(theWarning);
				rneww.Activate();
				rneww.Focus();
				rneww.ShowDialog();
				return;
			}
			
			// all's fine
			// ask if user really wants to delete plant
			DeleteConfirm dctt=new DeleteConfirm();
			StringBuilder sttemp=new StringBuilder();
			sttemp.Append("Delete plant '");
			sttemp.Append(theData.pnames[whichplant]);
			sttemp.Append("'?");
			theWarning=sttemp.ToString();
			dctt.SetData(theWarning);
			dctt.Activate();
			dctt.Focus();
			dctt.ShowDialog();
			// on yes, reduce number of plants, rename all to fill gap, clear list, 
			// and resetup list
			if (dctt.OKtoggle)
			{
				// Later entries shift down one place to close the gap. For example, deleting index
				// 1 of 4 moves 2 to 1 and 3 to 2, then clears index 3. When the deleted plant was
				// the last one, only its name slot is cleared.
				theData.nplants--;
				if(whichplant == theData.nplants)
				{
					theData.pnames[whichplant] = null;
					theData.pnames[whichplant] = null;
				}
				else
				{
					for (int theplant=whichplant;theplant<theData.nplants;theplant++)
					{
						theData.pnames[theplant]=theData.pnames[theplant+1];
						theData.plants[theplant]=theData.plants[theplant+1];
					}
					theData.pnames[theData.nplants] = null;
					theData.plants[theData.nplants] = null;
				}

				lbNames.Items.Clear();
				// Deleting the only plant shows a warning and then runs clickadd, which builds the
				// replacement from reservePlant. If that add is cancelled, the list stays empty.
				if (theData.nplants>0)
				{
					setuplistbox();
				}
				else
				{
					theWarning="The building must have at least one Plant!";
					RenameWarning rneww=new RenameWarning();
					rneww.SetData(theWarning);
					rneww.Activate();
					rneww.Focus();
					rneww.ShowDialog();
					clickadd();
				}
			}
		}

		/// <summary>
		/// Selecting the first entry gives Rename, Duplicate, Delete and Edit a default selection
		/// after each refill.
		/// </summary>
		private void setuplistbox()
		{
			// fill array of boxes with the zone names
			// set first number to highlight
			for(int i=0; i<theData.nplants;  i++)
			{
				lbNames.Items.Add(this.theData.pnames[i]);
			}
			if (theData.nplants>0)
			{
				lbNames.SelectedIndex=0;
			}
		}
		
		private void OKbutton_Click(object sender, System.EventArgs e)
		{
			// OKbutton carries DialogResult.Cancel, so the form closes right after this flag is
			// set.
			OKtoggle=true;
		}
		
		private void button9_Click(object sender, System.EventArgs e)
		{
			OKtoggle=false;
		}
		
		#region Windows Form Designer generated code
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing && components != null ) components.Dispose();
			base.Dispose( disposing );
		}

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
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
		#endregion
	}
}
