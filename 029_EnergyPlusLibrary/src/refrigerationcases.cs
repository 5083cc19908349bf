/*
 * Converts refrigerated display cases, the lists that group them and their compressor racks to and
 * from text records, one object per record. refrigerationcases holds ten case slots, two case
 * lists and ten rack slots, and writes only the named ones, in this order: cases, low-temperature
 * list, medium-temperature list, racks. A version of exactly 7 switches cases and lists to a newer
 * form: the list changes its object type and the case gains one field. Each class fills parallel
 * data and description arrays whose indexes must line up, passes them to basicwriteout, and reads
 * back through basicreadin and a setinput step.
 */
using System;
using System.IO;

namespace EnergyPlusLibrary
{
	/// <summary>
	/// Summary description for refrigerationcases.
	/// </summary>
    #region Refrigeration cases
    public class refrigerationcases
    {
        /// <summary>
        /// A new list has a null caselistname, so both lists are skipped on write until they are
        /// given a name.
        /// </summary>
        public refrigerationcaselist lowtempcaselist=new refrigerationcaselist();
        public refrigerationcaselist medtempcaselist=new refrigerationcaselist();
        /// <summary>
        /// Ten fixed slots each. A slot that is null or has a null or empty name is skipped on
        /// write, and no more than ten cases or racks can be held.
        /// </summary>
        public refrigerationcase[] cases=new refrigerationcase[10];
        public refrigerationcompressorrack[] racks=new refrigerationcompressorrack[10];
        /// <summary>
        /// Writes cases, then the low- and medium-temperature lists, then racks, with a blank line
        /// after each object. Only a version of exactly 7 selects the versioned overloads of cases
        /// and lists. Racks always use their one-argument writeout. For example, version 6 gives
        /// the same text as writeout(sw).
        /// </summary>
        public void writeout(System.IO.StreamWriter sw,double version)
        {
            for(int i=0;i<10;i++)
            {
                // The null test comes first, so the name is never read from an empty slot.
                if(cases[i]!=null&&cases[i].casename!=null&&cases[i].casename!="")
                {
                    // Passes version through, so the case writes its 35-field layout (fields 0 to
                    // 34).
                    if(version==7)
                    {
                        cases[i].writeout(sw,version);
                        sw.WriteLine();
                    }
                    else
                    {
                        // Older 34-field case layout.
                        cases[i].writeout(sw);
                        sw.WriteLine();
                    }
                }
            
            }

            // A null name passes the first test but fails the second, so both unnamed states skip
            // the list.
            if(lowtempcaselist.caselistname!=""&&lowtempcaselist.caselistname!=null)
            {
                if(version==7)
                {
                    lowtempcaselist.writeout(sw,version);
                }
                else
                {
                    lowtempcaselist.writeout(sw);
                }
                
                sw.WriteLine();
            }

            if(medtempcaselist.caselistname!=""&&medtempcaselist.caselistname!=null)
            {
                if(version==7)
                {
                    medtempcaselist.writeout(sw,version);
                }
                else
                {
                    medtempcaselist.writeout(sw);
                }
                
                sw.WriteLine();
            }
            // Racks come last, so every case and list precedes any rack in the output.
            for(int i=0;i<10;i++)
            {
                if(racks[i]!=null&&racks[i].name!=null&&racks[i].name!="")
                {
                    racks[i].writeout(sw);
                    sw.WriteLine();
                }
            }
        }

        /// <summary>
        /// Same order and skipping as the versioned overload, but it always uses the older forms:
        /// Refrigeration:CaseList and the 34-field case.
        /// </summary>
        public void writeout(System.IO.StreamWriter sw)
        {
            for(int i=0;i<10;i++)
            {
                if(cases[i]!=null&&cases[i].casename!=null&&cases[i].casename!="")
                {
                    cases[i].writeout(sw);
                    sw.WriteLine();
                }
            
            }

            if(lowtempcaselist.caselistname!=""&&lowtempcaselist.caselistname!=null)
            {
                lowtempcaselist.writeout(sw);
                sw.WriteLine();
            }

            if(medtempcaselist.caselistname!=""&&medtempcaselist.caselistname!=null)
            {
                medtempcaselist.writeout(sw);
                sw.WriteLine();
            }
            for(int i=0;i<10;i++)
            {
                if(racks[i]!=null&&racks[i].name!=null&&racks[i].name!="")
                {
                    racks[i].writeout(sw);
                    sw.WriteLine();
                }
            }
        }


    }
    #endregion
    #region Refrigeration Case list
    /// <summary>
    /// Holds up to 20 case names under one list name. Field 0 of the record is the list name and
    /// fields 1 to 20 are case names, which is why each buffer has 21 slots.
    /// </summary>
    public class refrigerationcaselist
    {
        string objecttype ="Refrigeration:CaseList";        
        public string caselistname;
        /// <summary>
        /// Positions matter: name i is written as field i+1, and any null entry before the last
        /// non-null one is still written, as a null field.
        /// </summary>
        public string[] casenames=new string[20];
        /// <summary>
        /// Index of the last non-null name plus one. It sizes the run of fields written and bounds
        /// the copy in setinput.
        /// </summary>
        int ncasesattached;
        string[] outputdata = new string[20+1];
        string[] outputdescription = new string[20+1];
        string[] inputdata = new string[20+1];
        /// <summary>
        /// Finds the last non-null name, not the count of names. With names in slots 0 and 2 and
        /// slot 1 null, ncasesattached becomes 3 and field 2 is written as null. Empty strings
        /// count as names here. If every slot is null, ncasesattached keeps its previous value.
        /// </summary>
        void setoutputdata()
        {
            outputdescription[0]="Refrigerated Case List Name";
            outputdata[0]=caselistname;

            for(int i=0;i<20;i++)
            {
                if(casenames[i]!=null)
                {
                    this.ncasesattached=i+1;
                }
            }   

            // Case i goes to field i+1 because field 0 holds the list name. For example,
            // casenames[1] becomes field 2, described as "Case 2 Name".
            for(int i=0;i<this.ncasesattached;i++)
            {
                outputdata[i+1]=casenames[i];
                outputdescription[i+1]="Case "+(i+1)+" Name";
            }   
       }           

        /// <summary>
        /// Only a version of exactly 7 switches the object type to Refrigeration:CaseAndWalkInList.
        /// The fields are the same for every version.
        /// </summary>
        public void writeout(System.IO.StreamWriter sw,double version)
        {
            string ot="";
            if(version==7)
            {
                ot="Refrigeration:CaseAndWalkInList";
            }
            else
            {
                ot=objecttype;
            }
            setoutputdata();
            basicwriteout bw = new basicwriteout();
            // ncasesattached is both the number of case fields and the index of the last field
            // written, because field 0 is the list name.
            bw.write(sw,ot,this.ncasesattached,outputdata,outputdescription);
        }

        /// <summary>
        /// Always uses Refrigeration:CaseList.
        /// </summary>
        public void writeout(System.IO.StreamWriter sw)
        {
            setoutputdata();
            basicwriteout bw = new basicwriteout();
            bw.write(sw,objecttype,this.ncasesattached,outputdata,outputdescription);
        }

        /// <summary>
        /// Reads 21 fields and counts the non-empty ones among fields 1 to 20. setinput then copies
        /// that many fields starting from field 1, so the names are taken to be contiguous. For
        /// example, filled fields 1, 2 and 4 give a count of 3, and fields 1 to 3 are copied.
        /// </summary>
        public void readin(System.IO.StreamReader sr)
        {
            basicreadin br = new basicreadin();
            this.inputdata = br.read(sr,21);
            // Reset so that a second read doesn't add to an earlier count.
            this.ncasesattached=0;
            for(int i=1;i<21;i++)
            {
                if(inputdata[i]!=""&&inputdata[i]!=null)
                {
                    ncasesattached=ncasesattached+1;
                }
            }
            // Must run after the count is set, because it copies exactly ncasesattached names.
            setinput();
        }
        /// <summary>
        /// Slots of casenames at or past ncasesattached are left untouched.
        /// </summary>
        void setinput()
        {
            this.caselistname=inputdata[0];
            for(int i=0;i<this.ncasesattached;i++)
            {
                this.casenames[i]=inputdata[i+1];
            }
        }

    }

    #endregion
    #region Refrigeration Case
    /// <summary>
    /// Holds one refrigerated case as typed fields and converts them to and from two field layouts.
    /// The older layout has 34 fields (0 to 33). The version-7 layout has 35 fields: it adds
    /// installed lighting power at slot 15 and moves every later field up by one. The three mode
    /// fields are ints, mapped to keyword text on write and back on read.
    /// </summary>
    public class refrigerationcase
    {
        string objecttype="Refrigeration:Case";
        /// <summary>
        /// Sized 35 so that one set of buffers serves both layouts. The older layout leaves slot 34
        /// unused.
        /// </summary>
        string[] outputdata=new string[34+1];
        string[] outputdescription=new string[34+1];
        string[] inputdata=new string[34+1];
        /// <summary>
        /// One converter shared by every numeric field, in both directions.
        /// </summary>
        doubledecision dd=new doubledecision();
        public string casename;
        public string availabilityschedulename;
        public string zonename;
        public double ratedtemp;
        public double ratedrh;
        public double ratedcapperlength;
        public double ratedlatentheatratio;    
        public double ratedruntimefraction;
        public double caselength;
        public double caseoperatingtemp;
        /*
         #latentcasecreditcurvetype
        0		None - latentcasecreditcurve
        1 - SaturatedTemperatureMethod          CaseTemperatureMethod
        2 - RelativeHumidityMethod 
        3 - DewpointMethod 
        */

        public int latentcasecreditcurvetype;
        public string latentcasecreditcurvename;
        public double standardcasefanpowerperunitlength;
        public double operatingcasefanpowerperunitlength;
        public double standardcaseligthingpowerperunitlength;
        /// <summary>
        /// Written and read only by the version-7 layout, at field 15. The older layout has no slot
        /// for it.
        /// </summary>
        public double installedlightingpowerperunitlength;
        public string caselightingschedule;
        public double fractionlightingenergytocase;
        public double anitsweatheaterpowerperlength;
        public double minantisweatheaterpowerperlength;
        /*antisweatheatercontrol
        0-None                          None
        - ConstantControl               Constant
        - LinearControl                 Linear - uses humidity at zero antisweat energy to and min power
        - DewpointBasedControl          DewpointMethod
        - HeatBalanceControl            HeatBalanceMethod
        */
        public int antisweatheatercontrol;
        public double humidityatzeroantisweatheaterenergy;
        public double caseheight;
        public double fractionofantisweatheaterenergytocase;
        public double casedefrostpowerperlength;

        /*casedefrosttype
        # None-0                        None
        # OffCycle-1                    OffCycle
        # HotGas-2                      HotGas
        # Electric-3                    Electric
        # HotGasWithTemperatureTermination-4                    HotGasWithTemperatureTermination
        # ElectricWithTemperatureTermination-5                  ElectricWithTemperatureTermination
        */
        public int casedefrosttype;

        public string casedefrostschedulename;
        public string casedefrostdripdownschedule;

        /*defrostenergycorrectioncurvetype
        #None-0                                                     None
        # SaturatedTemperatureMethod-1                              CaseTemperatureMethod
        # RelativeHumidityMethod-2                                  RelativeHumidityMethod
        # DewpointMethod-3                                          DewpointMethod
        */
        public int defrostenergycorrectioncurvetype;
        public string defrostenergycorrectioncurve;
        public double undercasehvacreturnairfraction;
        public string restockingschedulename;
        public string casecreditfractionschedulename;
        public double designevaptemp;
        public double averagerefrigerantchargeinventory;
        /// <summary>
        /// These defaults let a new case be written with schedule names and rated figures already
        /// filled. Fields not set here start as null or 0; for example, zonename is null and
        /// designevaptemp is 0. The mode defaults write CaseTemperatureMethod, None, OffCycle and
        /// None.
        /// </summary>
        public refrigerationcase()
        {
            this.availabilityschedulename="CaseOperatingSched";
            this.restockingschedulename="CaseStockingSched";
            this.casecreditfractionschedulename="NoCaseCreditReduction";
            this.caselightingschedule="CaseLightingSched";
            this.casedefrostdripdownschedule="CaseDripDownSched";
            this.casedefrostschedulename="CaseDefrostSched";
            this.ratedtemp=23.9;
            this.ratedrh=55;
            this.ratedcapperlength=1900;
            this.ratedlatentheatratio=0.3;
            this.ratedruntimefraction=.85;
            this.caselength=3;
            this.caseoperatingtemp=1.1;
            this.latentcasecreditcurvetype=1;
            this.standardcasefanpowerperunitlength=75;
            this.operatingcasefanpowerperunitlength=75;
            this.standardcaseligthingpowerperunitlength=90;
            this.fractionlightingenergytocase=1;
            this.antisweatheatercontrol=0;
            this.humidityatzeroantisweatheaterenergy=-10;
            this.caseheight=1.5;
            this.fractionofantisweatheaterenergytocase=1;
            
            this.casedefrosttype=1;
            this.defrostenergycorrectioncurvetype=0;

        }

        /// <summary>
        /// Fills the older layout, slots 0 to 33. Descriptions and data share indexes, so a new
        /// field must take the same slot in both arrays and in the matching setinput().
        /// </summary>
        void setoutputdata()
        {
            this.outputdescription[0]="Name";
            this.outputdescription[1]="Availability Schedule Name";
            this.outputdescription[2]="Zone Name";
            this.outputdescription[3]="Rated Ambient Temperature";
            this.outputdescription[4]="Rated Ambient Relative Humidity";
            this.outputdescription[5]="Rated Total Cooling Capacity per Unit Length";
            this.outputdescription[6]="Rated Latent Heat Ratio";
            this.outputdescription[7]="Rated Runtime Fraction";
            this.outputdescription[8]="Case Length";
            this.outputdescription[9]="Case Operating Temperature";
            this.outputdescription[10]="Latent Case Credit Curve Type";
            this.outputdescription[11]="Latent Case Credit Curve Name";
            this.outputdescription[12]="Standard Case Fan Power per Unit Length";
            this.outputdescription[13]="Operating Case Fan Power per Unit Length";
            this.outputdescription[14]="Standard Case Lighting Power per Unit Length";
            this.outputdescription[15]="Case Lighting Schedule Name";
            this.outputdescription[16]="Fraction of Lighting Energy to Case";
            this.outputdescription[17]="Case Anti-Sweat Heater Power per Unit Length";
            this.outputdescription[18]="Minimum Anti-Sweat Heater Power per Unit Length";
            this.outputdescription[19]="Anti-Sweat Heater Control Type";
            this.outputdescription[20]="Humidity at Zero Anti-Sweat Heater Energy";
            this.outputdescription[21]="Case Height";
            this.outputdescription[22]="Fraction of Anti-Sweat Heater Energy to Case";
            this.outputdescription[23]="Case Defrost Power per Unit Length";
            this.outputdescription[24]="Case Defrost Type";
            this.outputdescription[25]="Case Defrost Schedule Name";
            this.outputdescription[26]="Case Defrost Drip-Down Schedule Name";
            this.outputdescription[27]="Defrost Energy Correction Curve Type";
            this.outputdescription[28]="Defrost Energy Correction Curve Name";
            this.outputdescription[29]="Under Case HVAC Return Air Fraction";
            this.outputdescription[30]="Refrigerated Case Restocking Schedule Name";
            this.outputdescription[31]="Case Credit Fraction Schedule Name";
            this.outputdescription[32]="Design Evaporator Temperature";
            this.outputdescription[33]="Average Refrigerant Charge Inventory";

            
            this.outputdata[0]=casename;
            this.outputdata[1]=availabilityschedulename;
            this.outputdata[2]=zonename;
            // Numbers go through dd.stringoutput. Names are copied as they are, so a null name
            // stays null in its slot.
            this.outputdata[3]=dd.stringoutput(ratedtemp);
            this.outputdata[4]=dd.stringoutput(ratedrh);
            this.outputdata[5]=dd.stringoutput(ratedcapperlength);
            this.outputdata[6]=dd.stringoutput(ratedlatentheatratio);
            this.outputdata[7]=dd.stringoutput(ratedruntimefraction);
            this.outputdata[8]=dd.stringoutput(caselength);
            this.outputdata[9]=dd.stringoutput(caseoperatingtemp);
            
            // Type 0 writes an empty field, not "None", and setinput maps an empty field back to
            // 0, so the value survives a round trip. Codes above 3 leave slot 10 as it was.
            if(this.latentcasecreditcurvetype==0)
            {
                outputdata[10]="";
            }
            else if(this.latentcasecreditcurvetype==1)
            {
                this.outputdata[10]="CaseTemperatureMethod";
            }
            else if(this.latentcasecreditcurvetype==2)
            {
                this.outputdata[10]="RelativeHumidityMethod";
            }
            else if(this.latentcasecreditcurvetype==3)
            {
                this.outputdata[10]="DewpointMethod";
            }
           this.outputdata[11]=latentcasecreditcurvename;
           this.outputdata[12]=dd.stringoutput(standardcasefanpowerperunitlength);
           this.outputdata[13]=dd.stringoutput(operatingcasefanpowerperunitlength);
           this.outputdata[14]=dd.stringoutput(standardcaseligthingpowerperunitlength);
           this.outputdata[15]=caselightingschedule;
           this.outputdata[16]=dd.stringoutput(fractionlightingenergytocase);
           this.outputdata[17]=dd.stringoutput(anitsweatheaterpowerperlength);
           this.outputdata[18]=dd.stringoutput(minantisweatheaterpowerperlength);
            // Codes outside 0 to 4 leave slot 19 holding its previous text.
            if(antisweatheatercontrol==0)
            {
                outputdata[19]="None";
            }
            else if(antisweatheatercontrol==1)
            {
                outputdata[19]="Constant";
            }
            else if(antisweatheatercontrol==2)
            {
                outputdata[19]="Linear";
            }
            else if(antisweatheatercontrol==3)
            {
                outputdata[19]="DewpointMethod";
            }
            else if(antisweatheatercontrol==4)
            {
                outputdata[19]="HeatBalanceMethod";
            }
           this.outputdata[20]=dd.stringoutput(humidityatzeroantisweatheaterenergy);
           this.outputdata[21]=dd.stringoutput(caseheight);
           this.outputdata[22]=dd.stringoutput(fractionofantisweatheaterenergytocase);
           this.outputdata[23]=dd.stringoutput(casedefrostpowerperlength);
            // Codes 0 to 5 are written here. Codes 6 and 7 are written only by the version-7
            // layout, and any other code leaves slot 24 unchanged.
            if(casedefrosttype==0)
            {
                outputdata[24]="None";
            }
            else if(casedefrosttype==1)
            {
            outputdata[24]="OffCycle";
            }
            else if(casedefrosttype==2)
            {
            outputdata[24]="HotGas";
            }
            else if(casedefrosttype==3)
            {
            outputdata[24]="Electric";
            }
            else if(casedefrosttype==4)
            {
            outputdata[24]="HotGasWithTemperatureTermination";
            }
            else if(casedefrosttype==5)
            {
            outputdata[24]="ElectricWithTemperatureTermination";
            }
            this.outputdata[25]=casedefrostschedulename;
            this.outputdata[26]=casedefrostdripdownschedule;
            // Unlike the latent credit type, code 0 here writes the keyword "None".
            if(defrostenergycorrectioncurvetype==0)
            {
                outputdata[27]="None";
            }
            else if(defrostenergycorrectioncurvetype==1)
            {
                outputdata[27]="CaseTemperatureMethod";
            }
            else if(defrostenergycorrectioncurvetype==2)
            {
                outputdata[27]="RelativeHumidityMethod";
            }
            else if(defrostenergycorrectioncurvetype==3)
            {
                outputdata[27]="DewpointMethod";
            }
            this.outputdata[28]=defrostenergycorrectioncurve;
            this.outputdata[29]=dd.stringoutput(undercasehvacreturnairfraction);
            this.outputdata[30]=restockingschedulename;
            this.outputdata[31]=casecreditfractionschedulename;
            this.outputdata[32]=dd.stringoutput(designevaptemp);
            this.outputdata[33]=dd.stringoutput(averagerefrigerantchargeinventory);

        }
        /// <summary>
        /// Same mapping as the older layout, except that installed lighting power sits at slot 15
        /// and every later field is one slot higher; case height, for example, moves from 21 to 22.
        /// Nothing is filled unless version is exactly 7.0, so for other versions the arrays keep
        /// whatever they held.
        /// </summary>
        void setoutputdata(double version)
        {
		if(version==7.0)
		{
            this.outputdescription[0]="Name";
            this.outputdescription[1]="Availability Schedule Name";
            this.outputdescription[2]="Zone Name";
            this.outputdescription[3]="Rated Ambient Temperature";
            this.outputdescription[4]="Rated Ambient Relative Humidity";
            this.outputdescription[5]="Rated Total Cooling Capacity per Unit Length";
            this.outputdescription[6]="Rated Latent Heat Ratio";
            this.outputdescription[7]="Rated Runtime Fraction";
            this.outputdescription[8]="Case Length";
            this.outputdescription[9]="Case Operating Temperature";
            this.outputdescription[10]="Latent Case Credit Curve Type";
            this.outputdescription[11]="Latent Case Credit Curve Name";
            this.outputdescription[12]="Standard Case Fan Power per Unit Length";
            this.outputdescription[13]="Operating Case Fan Power per Unit Length";
            this.outputdescription[14]="Standard Case Lighting Power per Unit Length";
            this.outputdescription[15]="Installeed Case Lighting Power per Unit Length";
            this.outputdescription[16]="Case Lighting Schedule Name";
            this.outputdescription[17]="Fraction of Lighting Energy to Case";
            this.outputdescription[18]="Case Anti-Sweat Heater Power per Unit Length";
            this.outputdescription[19]="Minimum Anti-Sweat Heater Power per Unit Length";
            this.outputdescription[20]="Anti-Sweat Heater Control Type";
            this.outputdescription[21]="Humidity at Zero Anti-Sweat Heater Energy";
            this.outputdescription[22]="Case Height";
            this.outputdescription[23]="Fraction of Anti-Sweat Heater Energy to Case";
            this.outputdescription[24]="Case Defrost Power per Unit Length";
            this.outputdescription[25]="Case Defrost Type";
            this.outputdescription[26]="Case Defrost Schedule Name";
            this.outputdescription[27]="Case Defrost Drip-Down Schedule Name";
            this.outputdescription[28]="Defrost Energy Correction Curve Type";
            this.outputdescription[29]="Defrost Energy Correction Curve Name";
            this.outputdescription[30]="Under Case HVAC Return Air Fraction";
            this.outputdescription[31]="Refrigerated Case Restocking Schedule Name";
            this.outputdescription[32]="Case Credit Fraction Schedule Name";
            this.outputdescription[33]="Design Evaporator Temperature";
            this.outputdescription[34]="Average Refrigerant Charge Inventory";

            
            this.outputdata[0]=casename;
            this.outputdata[1]=availabilityschedulename;
            this.outputdata[2]=zonename;
            this.outputdata[3]=dd.stringoutput(ratedtemp);
            this.outputdata[4]=dd.stringoutput(ratedrh);
            this.outputdata[5]=dd.stringoutput(ratedcapperlength);
            this.outputdata[6]=dd.stringoutput(ratedlatentheatratio);
            this.outputdata[7]=dd.stringoutput(ratedruntimefraction);
            this.outputdata[8]=dd.stringoutput(caselength);
            this.outputdata[9]=dd.stringoutput(caseoperatingtemp);
            
            if(this.latentcasecreditcurvetype==0)
            {
                outputdata[10]="";
            }
            else if(this.latentcasecreditcurvetype==1)
            {
                this.outputdata[10]="CaseTemperatureMethod";
            }
            else if(this.latentcasecreditcurvetype==2)
            {
                this.outputdata[10]="RelativeHumidityMethod";
            }
            else if(this.latentcasecreditcurvetype==3)
            {
                this.outputdata[10]="DewpointMethod";
            }
           this.outputdata[11]=latentcasecreditcurvename;
           this.outputdata[12]=dd.stringoutput(standardcasefanpowerperunitlength);
           this.outputdata[13]=dd.stringoutput(operatingcasefanpowerperunitlength);
           this.outputdata[14]=dd.stringoutput(standardcaseligthingpowerperunitlength);
            // The one field this layout adds. Everything after it is one index higher than in
            // setoutputdata().
            outputdata[15]=dd.stringoutput(installedlightingpowerperunitlength);
           this.outputdata[16]=caselightingschedule;
           this.outputdata[17]=dd.stringoutput(fractionlightingenergytocase);
           this.outputdata[18]=dd.stringoutput(anitsweatheaterpowerperlength);
           this.outputdata[19]=dd.stringoutput(minantisweatheaterpowerperlength);
            if(antisweatheatercontrol==0)
            {
                outputdata[20]="None";
            }
            else if(antisweatheatercontrol==1)
            {
                outputdata[20]="Constant";
            }
            else if(antisweatheatercontrol==2)
            {
                outputdata[20]="Linear";
            }
            else if(antisweatheatercontrol==3)
            {
                outputdata[20]="DewpointMethod";
            }
            else if(antisweatheatercontrol==4)
            {
                outputdata[20]="HeatBalanceMethod";
            }
           this.outputdata[21]=dd.stringoutput(humidityatzeroantisweatheaterenergy);
           this.outputdata[22]=dd.stringoutput(caseheight);
           this.outputdata[23]=dd.stringoutput(fractionofantisweatheaterenergytocase);
           this.outputdata[24]=dd.stringoutput(casedefrostpowerperlength);
            // This layout also writes codes 6 and 7, as the two HotFluid keywords.
            if(casedefrosttype==0)
            {
                outputdata[25]="None";
            }
            else if(casedefrosttype==1)
            {
            outputdata[25]="OffCycle";
            }
            else if(casedefrosttype==2)
            {
            outputdata[25]="HotGas";
            }
            else if(casedefrosttype==3)
            {
            outputdata[25]="Electric";
            }
            else if(casedefrosttype==4)
            {
            outputdata[25]="HotGasWithTemperatureTermination";
            }
            else if(casedefrosttype==5)
            {
            outputdata[25]="ElectricWithTemperatureTermination";
            }
            else if(casedefrosttype==6)
            {
            outputdata[25]="HotFluid";
            }
            else if(casedefrosttype==7)
            {
            outputdata[25]="HotFluidWithTemperatureTermination";
            }
            this.outputdata[26]=casedefrostschedulename;
            this.outputdata[27]=casedefrostdripdownschedule;
            if(defrostenergycorrectioncurvetype==0)
            {
                outputdata[28]="None";
            }
            else if(defrostenergycorrectioncurvetype==1)
            {
                outputdata[28]="CaseTemperatureMethod";
            }
            else if(defrostenergycorrectioncurvetype==2)
            {
                outputdata[28]="RelativeHumidityMethod";
            }
            else if(defrostenergycorrectioncurvetype==3)
            {
                outputdata[28]="DewpointMethod";
            }
            this.outputdata[29]=defrostenergycorrectioncurve;
            this.outputdata[30]=dd.stringoutput(undercasehvacreturnairfraction);
            this.outputdata[31]=restockingschedulename;
            this.outputdata[32]=casecreditfractionschedulename;
            this.outputdata[33]=dd.stringoutput(designevaptemp);
            // Slot 34 is used only by this layout.
            this.outputdata[34]=dd.stringoutput(averagerefrigerantchargeinventory);
		}
        }
        /// <summary>
        /// 33 is the index of the last field of the older layout, which spans slots 0 to 33.
        /// </summary>
        public void writeout(System.IO.StreamWriter sw)
        {
            setoutputdata();
            basicwriteout bw = new basicwriteout();
            bw.write(sw,objecttype,33,outputdata,outputdescription);
        }
        /// <summary>
        /// nfields is the index of the last field: 34 for version 7 (35 fields) and 33 otherwise.
        /// The fill step is setoutputdata(version), which writes only for 7.0, so any other version
        /// passes whatever the buffers already held.
        /// </summary>
        public void writeout(System.IO.StreamWriter sw,double version)
        {
		int nfields=33;
		if(version==7)
		{
			nfields=34;
		}
            setoutputdata(version);
            basicwriteout bw = new basicwriteout();
            bw.write(sw,objecttype,nfields,outputdata,outputdescription);
        }
        /// <summary>
        /// Reads the 34 fields of the older layout. setinput() expects no installed-lighting field.
        /// </summary>
        public void readin (System.IO.StreamReader sr)
        {
            basicreadin br = new basicreadin();
            this.inputdata = br.read(sr,34);
            setinput();
        }
        /// <summary>
        /// Reads 35 fields only when version is exactly 7.0, and 34 otherwise, then lets
        /// setinput(version) choose the matching index map. The count and the map must agree,
        /// because the 7.0 map reads up to index 34.
        /// </summary>
        public void readin(System.IO.StreamReader sr,double version)
        {
		int nfields=34;
		if(version==7.0)
		{
			nfields=35;
		}
            basicreadin br = new basicreadin();
            this.inputdata = br.read(sr,nfields);
            setinput(version);
        }
        /// <summary>
        /// Uses the version-7 layout only when version is exactly 7.0. Any other value reads the
        /// older layout through setinput().
        /// </summary>
        void setinput(double version)
            {
            if(version==7.0)
            {
            this.casename=inputdata[0];
            this.availabilityschedulename=inputdata[1];
            this.zonename=inputdata[2];
            this.ratedtemp=dd.doubleoutput(inputdata[3]);
            this.ratedrh=dd.doubleoutput(inputdata[4]);
            this.ratedcapperlength=dd.doubleoutput(inputdata[5]);
            this.ratedlatentheatratio=dd.doubleoutput(inputdata[6]);            
            this.ratedruntimefraction=dd.doubleoutput(inputdata[7]);
            this.caselength=dd.doubleoutput(inputdata[8]);
            this.caseoperatingtemp=dd.doubleoutput(inputdata[9]);
            // An empty field maps to 0, matching the write side. Text that matches nothing leaves
            // the code unchanged, so a new case keeps the constructor's 1.
            if(inputdata[10]=="")
            {
                latentcasecreditcurvetype=0;
            }
            else if(inputdata[10]=="CaseTemperatureMethod")
            {
                latentcasecreditcurvetype=1;
            }
            else if(inputdata[10]=="RelativeHumidityMethod")
            {
                latentcasecreditcurvetype=2;
            }
            else if(inputdata[10]=="DewpointMethod")
            {
                latentcasecreditcurvetype=3;
            }
            this.latentcasecreditcurvename=inputdata[11];
            this.standardcasefanpowerperunitlength=dd.doubleoutput(inputdata[12]);
            this.operatingcasefanpowerperunitlength=dd.doubleoutput(inputdata[13]);
            this.standardcaseligthingpowerperunitlength=dd.doubleoutput(inputdata[14]);
            // Field 15 is the added field. Every later field is read one index higher than in
            // setinput().
            this.installedlightingpowerperunitlength=dd.doubleoutput(inputdata[15]);
            this.caselightingschedule=inputdata[16];
            this.fractionlightingenergytocase=dd.doubleoutput(inputdata[17]);
            this.anitsweatheaterpowerperlength=dd.doubleoutput(inputdata[18]);
            this.minantisweatheaterpowerperlength=dd.doubleoutput(inputdata[19]);

            if(inputdata[20]=="None")
            {
                this.antisweatheatercontrol=0;
            }
            else if(inputdata[20]=="Constant")
            {
                this.antisweatheatercontrol=1;
            }
            else if(inputdata[20]=="Linear")
            {
                this.antisweatheatercontrol=2;
            }
            else if(inputdata[20]=="DewpointMethod")
            {
                this.antisweatheatercontrol=3;
            }
            else if(inputdata[20]=="HeatBalanceMethod")
            {
                this.antisweatheatercontrol=4;
            }
            this.humidityatzeroantisweatheaterenergy=dd.doubleoutput(inputdata[21]);
            this.caseheight=dd.doubleoutput(inputdata[22]);
            this.fractionofantisweatheaterenergytocase=dd.doubleoutput(inputdata[23]);
            this.casedefrostpowerperlength=dd.doubleoutput(inputdata[24]);
            // Unknown keywords keep the current code, so a new case keeps OffCycle (1) from the
            // constructor.
            if(inputdata[25]=="None")
            {
                this.casedefrosttype=0;
            }
            else if(inputdata[25]=="OffCycle")
            {
                this.casedefrosttype=1;
            }
            else if(inputdata[25]=="HotGas")
            {
                this.casedefrosttype=2;
            }
            else if(inputdata[25]=="Electric")
            {
                this.casedefrosttype=3;
            }
            else if(inputdata[25]=="HotGasWithTemperatureTermination")
            {
                this.casedefrosttype=4;
            }
            else if(inputdata[25]=="ElectricWithTemperatureTermination")
            {
                this.casedefrosttype=5;
            }
            else if(inputdata[25]=="HotFluid")
            {
                this.casedefrosttype=6;
            }
            else if(inputdata[25]=="HotFluidWithTemperatureTermination")
            {
                this.casedefrosttype=7;
            }
            this.casedefrostschedulename=inputdata[26];
            this.casedefrostdripdownschedule=inputdata[27];
            if(inputdata[28]=="None")
            {
                this.defrostenergycorrectioncurvetype=0;
            }
            else if(inputdata[28]=="CaseTemperatureMethod")
            {
                this.defrostenergycorrectioncurvetype=1;
            }
            else if(inputdata[28]=="RelativeHumidityMethod")
            {
                this.defrostenergycorrectioncurvetype=2;
            }
            else if(inputdata[28]=="DewpointMethod")
            {
                this.defrostenergycorrectioncurvetype=3;
            }
            this.defrostenergycorrectioncurve=inputdata[29];
            this.undercasehvacreturnairfraction=dd.doubleoutput(inputdata[30]);
            this.restockingschedulename=inputdata[31];
            this.casecreditfractionschedulename=inputdata[32];
            this.designevaptemp=dd.doubleoutput(inputdata[33]);
            this.averagerefrigerantchargeinventory=dd.doubleoutput(inputdata[34]);
            }
            else
            {
                // Any version other than exactly 7.0 falls back to the older map, which reads
                // indexes 0 to 33 only.
                setinput();
            }
            }
        /// <summary>
        /// Maps the older 34-field layout back onto the typed fields.
        /// installedlightingpowerperunitlength is not touched, so it keeps its earlier value.
        /// Keyword fields are compared with ==, which is exact and case-sensitive, so "offcycle"
        /// matches nothing and leaves the code unchanged.
        /// </summary>
        void setinput()
        {
           this.casename=inputdata[0];
           this.availabilityschedulename=inputdata[1];
           this.zonename=inputdata[2];
           this.ratedtemp=dd.doubleoutput(inputdata[3]);
           this.ratedrh=dd.doubleoutput(inputdata[4]);
           this.ratedcapperlength=dd.doubleoutput(inputdata[5]);
           this.ratedlatentheatratio=dd.doubleoutput(inputdata[6]);            
           this.ratedruntimefraction=dd.doubleoutput(inputdata[7]);
           this.caselength=dd.doubleoutput(inputdata[8]);
           this.caseoperatingtemp=dd.doubleoutput(inputdata[9]);
           if(inputdata[10]=="")
           {
               latentcasecreditcurvetype=0;
           }
           else if(inputdata[10]=="CaseTemperatureMethod")
           {
               latentcasecreditcurvetype=1;
           }
           else if(inputdata[10]=="RelativeHumidityMethod")
           {
               latentcasecreditcurvetype=2;
           }
           else if(inputdata[10]=="DewpointMethod")
           {
               latentcasecreditcurvetype=3;
           }
           this.latentcasecreditcurvename=inputdata[11];
           this.standardcasefanpowerperunitlength=dd.doubleoutput(inputdata[12]);
           this.operatingcasefanpowerperunitlength=dd.doubleoutput(inputdata[13]);
           this.standardcaseligthingpowerperunitlength=dd.doubleoutput(inputdata[14]);
           this.caselightingschedule=inputdata[15];
           this.fractionlightingenergytocase=dd.doubleoutput(inputdata[16]);
           this.anitsweatheaterpowerperlength=dd.doubleoutput(inputdata[17]);
           this.minantisweatheaterpowerperlength=dd.doubleoutput(inputdata[18]);

            // Text that matches nothing leaves antisweatheatercontrol unchanged, which is 0 on a
            // new case.
            if(inputdata[19]=="None")
            {
                this.antisweatheatercontrol=0;
            }
           else if(inputdata[19]=="Constant")
            {
                this.antisweatheatercontrol=1;
            }
            else if(inputdata[19]=="Linear")
            {
                this.antisweatheatercontrol=2;
            }
            else if(inputdata[19]=="DewpointMethod")
            {
                this.antisweatheatercontrol=3;
            }
            else if(inputdata[19]=="HeatBalanceMethod")
            {
                this.antisweatheatercontrol=4;
            }
            this.humidityatzeroantisweatheaterenergy=dd.doubleoutput(inputdata[20]);
            this.caseheight=dd.doubleoutput(inputdata[21]);
            this.fractionofantisweatheaterenergytocase=dd.doubleoutput(inputdata[22]);
            this.casedefrostpowerperlength=dd.doubleoutput(inputdata[23]);
            if(inputdata[24]=="None")
            {
                this.casedefrosttype=0;
            }
            else if(inputdata[24]=="OffCycle")
            {
                this.casedefrosttype=1;
            }
            else if(inputdata[24]=="HotGas")
            {
                this.casedefrosttype=2;
            }
            else if(inputdata[24]=="Electric")
            {
                this.casedefrosttype=3;
            }
            else if(inputdata[24]=="HotGasWithTemperatureTermination")
            {
                this.casedefrosttype=4;
            }
            else if(inputdata[24]=="ElectricWithTemperatureTermination")
            {
                this.casedefrosttype=5;
            }
            else if(inputdata[24]=="HotFluid")
            {
                this.casedefrosttype=6;
            }
            else if(inputdata[24]=="HotFluidWithTemperatureTermination")
            {
                this.casedefrosttype=7;
            }
            this.casedefrostschedulename=inputdata[25];
            this.casedefrostdripdownschedule=inputdata[26];
            if(inputdata[27]=="None")
            {
                this.defrostenergycorrectioncurvetype=0;
            }
            else if(inputdata[27]=="CaseTemperatureMethod")
            {
                this.defrostenergycorrectioncurvetype=1;
            }
            else if(inputdata[27]=="RelativeHumidityMethod")
            {
                this.defrostenergycorrectioncurvetype=2;
            }
            else if(inputdata[27]=="DewpointMethod")
            {
                this.defrostenergycorrectioncurvetype=3;
            }
            this.defrostenergycorrectioncurve=inputdata[28];
            this.undercasehvacreturnairfraction=dd.doubleoutput(inputdata[29]);
            this.restockingschedulename=inputdata[30];
            this.casecreditfractionschedulename=inputdata[31];
            this.designevaptemp=dd.doubleoutput(inputdata[32]);
            // Last field of the older layout. Slot 34 is not read.
            this.averagerefrigerantchargeinventory=dd.doubleoutput(inputdata[33]);
        }
    }
    #endregion
}
