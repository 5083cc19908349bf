using System;
using System.IO;
using System.Text;

namespace ZoneLoadsLib
{
	public partial class BuildingData
	{
        // read in building to bypass zone loads
        public void readinbld(string defaultbldfile)
        {
            // count the number of items to read in
            int i;
            // initialize the text stream reader
            StreamReader inbld = new StreamReader(defaultbldfile);
            // The file is strictly line-positional: every ReadLine below consumes exactly one line
            // in a fixed order, so adding, removing or reordering a read shifts every later field.
            // If the file ends early, ReadLine returns null and the next Split or Substring throws
            // NullReferenceException. That exception, or any parse error, leaves the fields read
            // so far already assigned.
            try
            {

                // read in the first line (build title line)
                string inline1 = inbld.ReadLine();
                // Splitting on tab, three spaces, two spaces and one space with RemoveEmptyEntries
                // means any run of blanks or tabs acts as a single separator. No token is empty,
                // so the Trim checks in these loops never reject anything. The counter i still
                // counts every token, so field position is what picks the target.
                string[] titleTokens = inline1.Split(new string[] { "\t", "   ", "  ", " " }, StringSplitOptions.RemoveEmptyEntries);
                i = 0;
                foreach (string snew in titleTokens)
                {
                    if (snew.Trim() != "" && snew.Trim() != " ")
                    {

                        if (i == 0)
                        {

                            // The first token has its leading character dropped before parsing, so
                            // a token like "x12" becomes 12. A token of one character leaves an
                            // empty string, and Convert.ToInt32 throws FormatException on it.
                            this.title1 = Convert.ToInt32(snew.Remove(0, 1));


                        }
                        else if (i == 1)
                        {
                            this.title2 = Convert.ToInt32(snew);
                        }
                        else if (i == 2)
                        {
                            this.title3 = Convert.ToInt32(snew);
                        }

                    }
                    // Tokens past the third are counted but ignored. A line with fewer than three
                    // leaves the remaining titles unchanged.
                    i++;
                }
                inline1 = inbld.ReadLine();

                // A leading "%" on the owner line switches on simple mode. An empty line makes
                // Substring(0, 1) throw ArgumentOutOfRangeException.
                if (inline1.Substring(0, 1) == "%")
                {
                    simplemode = true;
                }
                else
                {
                    simplemode = false;
                }
 

                // The first character is always stripped, whether or not it was the "%" marker, so
                // the marker never reaches the stored owner name.
                this.userinfo.owner = inline1.Remove(0, 1);
 
                
                // The date is kept as raw text and is not parsed.
                this.userinfo.date = inbld.ReadLine();
 
                this.userinfo.projectdescription = inbld.ReadLine();
 
              
                this.savefilename = inbld.ReadLine();
            
             
                this.path = inbld.ReadLine();
                
             
                // This skips a heading line in front of the loads title block. It is needed to
                // keep the next five reads aligned.
                inbld.ReadLine();
                for (int ii = 0; ii < 5; ii++)
                {
                    StringBuilder inbldtmp = new StringBuilder();
                    inbldtmp.Append(inbld.ReadLine());
                    // Each title line loses its first and last character, so a line such as
                    // "Title" wrapped in quotes is stored as Title. A line shorter than two
                    // characters, including an empty or missing line, makes StringBuilder.Remove
                    // throw ArgumentOutOfRangeException. The loadstitleblock array must already
                    // hold at least five slots.
                    inbldtmp.Remove(0, 1);
                    inbldtmp.Remove(inbldtmp.Length - 1, 1);
                    this.userinfo.loadstitleblock[ii] = inbldtmp.ToString();
                }
                // This skips the heading before the systems title block. The five lines after it
                // follow the same strip-first-and-last rule.
                inbld.ReadLine();
                for (int ii = 0; ii < 5; ii++)
                {
                    StringBuilder inbldtmp = new StringBuilder();
                    inbldtmp.Append(inbld.ReadLine());
                    inbldtmp.Remove(0, 1);
                    inbldtmp.Remove(inbldtmp.Length - 1, 1);
                    this.userinfo.systemstitleblock[ii] = inbldtmp.ToString();
                }
                // This skips the heading before the plants title block. The five lines after it
                // follow the same strip-first-and-last rule.
                inbld.ReadLine();
                for (int ii = 0; ii < 5; ii++)
                {
                    StringBuilder inbldtmp = new StringBuilder();
                    inbldtmp.Append(inbld.ReadLine());
                    inbldtmp.Remove(0, 1);
                    inbldtmp.Remove(inbldtmp.Length - 1, 1);
                    this.userinfo.plantstitleblock[ii] = inbldtmp.ToString();
                }


  
                this.Wth.WeatherName = inbld.ReadLine();

                // read the line with startmonth and endmonth data
                inline1 = inbld.ReadLine();

                // Both month tokens are parsed only to check their format; nothing is stored from
                // them. A non-numeric month still throws FormatException here.
                string[] monthTokens = inline1.Split(new string[] { "\t", "   ", " " }, StringSplitOptions.RemoveEmptyEntries);
                i = 0;
                foreach (string snew in monthTokens)
                {
                    if (snew.Trim() != "" && snew.Trim() != " ")
                    {

                        if (i == 0)
                        {
                            Convert.ToInt32(snew);
                        }
                        else if (i == 1)
                        {
                            Convert.ToInt32(snew);
                        }
                    }
                    i++;
                }
                // read in the weather data path
                this.Wth.FullName = inbld.ReadLine();
 

                inline1 = inbld.ReadLine();
                string[] tonsAndAreaTokens = inline1.Split(new string[] { "\t", "   ", " " }, StringSplitOptions.RemoveEmptyEntries);
                i = 0;
                foreach (string snew in tonsAndAreaTokens)
                {
                    if (snew.Trim() != "" && snew.Trim() != " ")
                    {

                        if (i == 0)
                        {
                            this.tons = Convert.ToDouble(snew);
                        }
                        else if (i == 1)
                        {
                            this.sqftperton = Convert.ToDouble(snew);
                        }
                        else if (i == 2)
                        {
                            this.sqft = Convert.ToDouble(snew);
                        }
                    }
                    i++;
                }

                //additional input 
                inline1 = inbld.ReadLine();
                // On this and the following single-value lines, only the first token is used.
                // Anything after it on the same line is ignored.
                string[] buildingTypeTokens = inline1.Split(new string[] { "\t", "   ", " " }, StringSplitOptions.RemoveEmptyEntries);
                i = 0;
 
                foreach (string snew in buildingTypeTokens)
                {
                    if (snew.Trim() != "" && snew.Trim() != " " && i == 0)
                    {
                

                        this.buildingtype = Convert.ToInt32(snew);
                    }
                    i++;
                }
                inline1 = inbld.ReadLine();
                string[] storeyTokens = inline1.Split(new string[] { "\t", "   ", " " }, StringSplitOptions.RemoveEmptyEntries);
                i = 0;

                foreach (string snew in storeyTokens)
                {
                    if (snew.Trim() != "" && snew.Trim() != " " && i == 0)
                    {
                        this.nstoreys = Convert.ToDouble(snew);
                    }
                    i++;
                }
                //LifeSpan
                inline1 = inbld.ReadLine();
                // The six economic lines below must appear in this exact order: life span,
                // discounted cash flow, discount rate, gas, oil, electric and maintenance
                // inflation.
                string[] lifeSpanTokens = inline1.Split(new string[] { "\t", "   ", " " }, StringSplitOptions.RemoveEmptyEntries);
                i = 0;
  
                foreach (string snew in lifeSpanTokens)
                {
                    if (snew.Trim() != "" && snew.Trim() != " " && i == 0)
                    {
                        this.Econ.LifeSpan = Convert.ToDouble(snew);
                    }
                    i++;
                }
                //Discounted cash flow
                inline1 = inbld.ReadLine();
      
                string[] discountCashFlowTokens = inline1.Split(new string[] { "\t", "   ", " " }, StringSplitOptions.RemoveEmptyEntries);
                i = 0;

                foreach (string snew in discountCashFlowTokens)
                {
                    if (snew.Trim() != "" && snew.Trim() != " " && i == 0)
                    {
                        this.Econ.DiscountCashFlow = Convert.ToDouble(snew);
                    }
                    i++;
                }
                //DiscountRate
                inline1 = inbld.ReadLine();
        
                string[] discountRateTokens = inline1.Split(new string[] { "\t", "   ", " " }, StringSplitOptions.RemoveEmptyEntries);
                i = 0;

                foreach (string snew in discountRateTokens)
                {
                    if (snew.Trim() != "" && snew.Trim() != " " && i == 0)
                    {
                        this.Econ.DiscountRate = Convert.ToDouble(snew);
                    }
                    i++;
                }
                //GasInflation
                inline1 = inbld.ReadLine();
      
                string[] gasInflationTokens = inline1.Split(new string[] { "\t", "   ", " " }, StringSplitOptions.RemoveEmptyEntries);
                i = 0;

                foreach (string snew in gasInflationTokens)
                {
                    if (snew.Trim() != "" && snew.Trim() != " " && i == 0)
                    {
                        this.Econ.GasInflation = Convert.ToDouble(snew);
                    }
                    i++;
                }
                //OInflation
                inline1 = inbld.ReadLine();
       
                string[] oilInflationTokens = inline1.Split(new string[] { "\t", "   ", " " }, StringSplitOptions.RemoveEmptyEntries);
                i = 0;

                foreach (string snew in oilInflationTokens)
                {
                    if (snew.Trim() != "" && snew.Trim() != " " && i == 0)
                    {
                        this.Econ.OilInflation = Convert.ToDouble(snew);
                    }
                    i++;
                }
                //ElectricInflation
                inline1 = inbld.ReadLine();
              
                string[] electricInflationTokens = inline1.Split(new string[] { "\t", "   ", " " }, StringSplitOptions.RemoveEmptyEntries);
                i = 0;

                foreach (string snew in electricInflationTokens)
                {
                    if (snew.Trim() != "" && snew.Trim() != " " && i == 0)
                    {
                        this.Econ.ElectricInflation = Convert.ToDouble(snew);
                    }
                    i++;
                }
                //MInflation
                inline1 = inbld.ReadLine();
  
                string[] maintenanceInflationTokens = inline1.Split(new string[] { "\t", "   ", " " }, StringSplitOptions.RemoveEmptyEntries);
                i = 0;

                foreach (string snew in maintenanceInflationTokens)
                {
                    if (snew.Trim() != "" && snew.Trim() != " " && i == 0)
                    {
                        this.Econ.MaintenanceInflation = Convert.ToDouble(snew);
                    }
                    i++;
                }

                //ZONE Reading STARTS
                // read the number of zones
                inline1 = inbld.ReadLine();
    
                string[] zoneCountTokens = inline1.Split(new string[] { "\t", "   ", " " }, StringSplitOptions.RemoveEmptyEntries);
                i = 0;

                foreach (string snew in zoneCountTokens)
                {
                    if (snew.Trim() != "" && snew.Trim() != " " && i == 0)
                    {
                        // The zones array is indexed directly, so it must already be allocated
                        // with at least nzones slots. A count larger than that throws
                        // IndexOutOfRangeException. A count of zero or less skips zone reading
                        // entirely, and no lines are consumed for zones.
                        this.nzones = Convert.ToInt32(snew);
                    }
                    i++;
                }
                // loop thru each zone
                // n zones
                // zone name 
                // sum of people
                // zone heating or cooling load
                for (int izone = 0; izone < this.nzones; izone++)
                {
                    // Each zone takes exactly three lines: its name as raw text, a people count,
                    // and a load value.
                    this.zones[izone] = new ZoneDatas();
                    this.zones[izone].ZoneName = inbld.ReadLine();
                  
                    inline1 = inbld.ReadLine();
    
                    string[] peopleTokens = inline1.Split(new string[] { "\t", "   ", " " }, StringSplitOptions.RemoveEmptyEntries);
                    i = 0;

                    foreach (string snew in peopleTokens)
                    {
                        if (snew.Trim() != "" && snew.Trim() != " " && i == 0)
                        {  //This is the number of people

                            this.zones[izone].PeopleSum = Convert.ToDouble(snew);
                        }
                        i++;
                    }
                    inline1 = inbld.ReadLine();
     
                    string[] loadTokens = inline1.Split(new string[] { "\t", "   ", " " }, StringSplitOptions.RemoveEmptyEntries);
                    i = 0;


                    foreach (string snew in loadTokens)
                    {
                        if (snew.Trim() != "" && snew.Trim() != " " && i == 0)
                        { //This is the Cooling load

                            // Only the first token of the load line is stored, and only into
                            // Value[0]. Value must already exist on a new ZoneDatas.
                            this.zones[izone].Value[0] = Convert.ToDouble(snew);

                        }
                        i++;
                    }
                }


                //ZONE Reading ENDS



                //SYSTEM Reading START
                // read the number of systems
                inline1 = inbld.ReadLine();
  
                string[] systemCountTokens = inline1.Split(new string[] { "\t", "   ", " " }, StringSplitOptions.RemoveEmptyEntries);
                i = 0;

                foreach (string snew in systemCountTokens)
                {
                    if (snew.Trim() != "" && snew.Trim() != " " && i == 0) // first entry always number of systems
                    {
                        // The systems array must already hold at least nsystems slots. Each system
                        // then consumes exactly fifteen lines, starting with its name.
                        this.nsystems = Convert.ToInt32(snew);
                    }
                    i++;
                }

                // loop thru each system
                for (int isys = 0; isys < this.nsystems; isys++)
                {
                    // name of system
                    this.systems[isys] = new SystemDatas();
                    this.systems[isys].SysName = inbld.ReadLine();


                    // air system configuration and control inputs

                    inline1 = inbld.ReadLine();
     
                    string[] flowTypeTokens = inline1.Split(new string[] { "\t", "   ", " " }, StringSplitOptions.RemoveEmptyEntries);
                    i = 0;
                    foreach (string snew in flowTypeTokens)
                    {
                        if (snew.Trim() != "" && snew.Trim() != " " && i == 0)
                        {

                            // The air system sub-objects such as dsAirSys and dsFan are used
                            // directly after construction, so SystemDatas must create them itself.
                            this.systems[isys].dsAirSys.flowType = Convert.ToInt32(snew);
                        }
                        i++;
                    }

                    inline1 = inbld.ReadLine();
      
                    string[] systemIndexTokens = inline1.Split(new string[] { "\t", "   ", " " }, StringSplitOptions.RemoveEmptyEntries);
                    i = 0;
                    foreach (string snew in systemIndexTokens)
                    {
                        if (snew.Trim() != "" && snew.Trim() != " " && i == 0)
                        {
                            this.systems[isys].dsAirSys.systemIndex = Convert.ToInt32(snew);
                        }
                        i++;
                    }

                    // fan data

                    inline1 = inbld.ReadLine();
      
                    string[] fanTypeTokens = inline1.Split(new string[] { "\t", "   ", " " }, StringSplitOptions.RemoveEmptyEntries);
                    i = 0;
                    foreach (string snew in fanTypeTokens)
                    {
                        if (snew.Trim() != "" && snew.Trim() != " " && i == 0)
                        {
                            this.systems[isys].dsFan.fanType = Convert.ToInt32(snew);
                        }
                        i++;
                    }

                    inline1 = inbld.ReadLine();
      
                    string[] fanControlTokens = inline1.Split(new string[] { "\t", "   ", " " }, StringSplitOptions.RemoveEmptyEntries);
                    i = 0;

                    foreach (string snew in fanControlTokens)
                    {
                        if (snew.Trim() != "" && snew.Trim() != " " && i == 0)
                        {
                            this.systems[isys].dsFan.controlType = Convert.ToInt32(snew);
                        }
                        i++;
                    }

                    inline1 = inbld.ReadLine();
      
                    string[] fanSpecTokens = inline1.Split(new string[] { "\t", "   ", " " }, StringSplitOptions.RemoveEmptyEntries);
                    i = 0;

                    foreach (string snew in fanSpecTokens)
                    {
                        if (snew.Trim() != "" && snew.Trim() != " ")
                        {

                            if (i == 0)
                            {

                                // The six fan values on this line go to fanSpec indexes 2, 3, 6,
                                // 7, 10 and 11, in that order. For example, "1 2 3 4 5 6" puts 5
                                // in Value[10]. Missing tokens leave their slots unchanged, and
                                // extra tokens are ignored.
                                this.systems[isys].dsFan.fanSpec.Value[2] = Convert.ToDouble(snew);
                            }
                            else if (i == 1)
                            {
                                this.systems[isys].dsFan.fanSpec.Value[3] = Convert.ToDouble(snew);
                            }
                            else if (i == 2)
                            {
                                this.systems[isys].dsFan.fanSpec.Value[6] = Convert.ToDouble(snew);
                            }
                            else if (i == 3)
                            {
                                this.systems[isys].dsFan.fanSpec.Value[7] = Convert.ToDouble(snew);
                            }
                            else if (i == 4)
                            {
                                this.systems[isys].dsFan.fanSpec.Value[10] = Convert.ToDouble(snew);
                            }
                            else if (i == 5)
                            {
                                this.systems[isys].dsFan.fanSpec.Value[11] = Convert.ToDouble(snew);
                            }
                        }
                        i++;
                    }

                    // outside air data

                    inline1 = inbld.ReadLine();
     
                    string[] outsideAirControlTokens = inline1.Split(new string[] { "\t", "   ", " " }, StringSplitOptions.RemoveEmptyEntries);
                    i = 0;

                    foreach (string snew in outsideAirControlTokens)
                    {
                        if (snew.Trim() != "" && snew.Trim() != " " && i == 0)
                        {
                            this.systems[isys].dsOutsideAir.controlType = Convert.ToInt32(snew);
                        }
                        i++;
                    }

                    // heat recovery data
                    inline1 = inbld.ReadLine();
     
                    string[] recoveryTypeTokens = inline1.Split(new string[] { "\t", "   ", " " }, StringSplitOptions.RemoveEmptyEntries);
                    i = 0;

                    foreach (string snew in recoveryTypeTokens)
                    {
                        if (snew.Trim() != "" && snew.Trim() != " " && i == 0)
                        {
                            this.systems[isys].dsHRecov.recovType = Convert.ToInt32(snew);
                        }
                        i++;
                    }



                    // reheat coil data
                    inline1 = inbld.ReadLine();
      
                    string[] reheatCoilTypeTokens = inline1.Split(new string[] { "\t", "   ", " " }, StringSplitOptions.RemoveEmptyEntries);
                    i = 0;

                    foreach (string snew in reheatCoilTypeTokens)
                    {
                        if (snew.Trim() != "" && snew.Trim() != " " && i == 0)
                        {
                            this.systems[isys].dsRHCoil.coilType = Convert.ToInt32(snew);
                        }
                        i++;
                    }

                    // cooling coil data
                    inline1 = inbld.ReadLine();
    
                    string[] coolingCoilDataTokens = inline1.Split(new string[] { "\t", "   ", " " }, StringSplitOptions.RemoveEmptyEntries);
                    i = 0;

                    foreach (string snew in coolingCoilDataTokens)
                    {
                        if (snew.Trim() != "" && snew.Trim() != " " && i == 0)
                        {
                            this.systems[isys].dsCCoil.coilType = Convert.ToInt32(snew);
                        }
                        i++;
                    }

                    // supply temperature difference


                    inline1 = inbld.ReadLine();
    
                    string[] supplyTempDiffTokens = inline1.Split(new string[] { "\t", "   ", " " }, StringSplitOptions.RemoveEmptyEntries);
                    i = 0;

                    foreach (string snew in supplyTempDiffTokens)
                    {
                        if (snew.Trim() != "" && snew.Trim() != " " && i == 0)
                        {
                            this.systems[isys].dsAirSys.SupplyTempDiff = Convert.ToDouble(snew);
                        }
                        i++;
                    }
                    // supply air set point
                    inline1 = inbld.ReadLine();
  
                    string[] supplySetPointTokens = inline1.Split(new string[] { "\t", "   ", " " }, StringSplitOptions.RemoveEmptyEntries);
                    i = 0;

                    foreach (string snew in supplySetPointTokens)
                    {
                        if (snew.Trim() != "" && snew.Trim() != " " && i == 0)
                        {
                            // The supply air set point is stored in SetPoint[1], not SetPoint[0].
                            this.systems[isys].dsAirSys.Air1.SetPoint[1] = Convert.ToDouble(snew);
                        }
                        i++;
                    }


                    // cooling coil type and control
                    inline1 = inbld.ReadLine();
    
                    string[] coolingCoilTypeTokens = inline1.Split(new string[] { "\t", "   ", " " }, StringSplitOptions.RemoveEmptyEntries);
                    i = 0;

                    foreach (string snew in coolingCoilTypeTokens)
                    {
                        if (snew.Trim() != "" && snew.Trim() != " " && i == 0)
                        {
                            this.systems[isys].dsCCoil.coilType = Convert.ToInt32(snew);
                        }
                        i++;
                    }
                    inline1 = inbld.ReadLine();
      
                    string[] coolingCoilControlTokens = inline1.Split(new string[] { "\t", "   ", " " }, StringSplitOptions.RemoveEmptyEntries);
                    i = 0;

                    foreach (string snew in coolingCoilControlTokens)
                    {
                        if (snew.Trim() != "" && snew.Trim() != " " && i == 0)
                        {
                            // The line before this one and this line together make up the cooling
                            // coil type-and-control pair. Both must be present to keep the
                            // fifteen-line system block aligned.
                            this.systems[isys].dsCCoil.controlType = Convert.ToInt32(snew);
                        }
                        i++;
                    }


                    // heating coil type and control
                    inline1 = inbld.ReadLine();
       
                    string[] heatingCoilTypeTokens = inline1.Split(new string[] { "\t", "   ", " " }, StringSplitOptions.RemoveEmptyEntries);
                    i = 0;

                    foreach (string snew in heatingCoilTypeTokens)
                    {
                        if (snew.Trim() != "" && snew.Trim() != " " && i == 0)
                        {
                            this.systems[isys].dsHCoil.coilType = Convert.ToInt32(snew);
                        }
                        i++;
                    }
                    inline1 = inbld.ReadLine();
 
                    string[] heatingCoilControlTokens = inline1.Split(new string[] { "\t", "   ", " " }, StringSplitOptions.RemoveEmptyEntries);
                    i = 0;

                    foreach (string snew in heatingCoilControlTokens)
                    {
                        if (snew.Trim() != "" && snew.Trim() != " " && i == 0)
                        {
                            this.systems[isys].dsHCoil.controlType = Convert.ToInt32(snew);
                        }
                        i++;
                    }



                } // at this point isys = nsystems

                //PLANT Reading starts

                // read the number of plants
                inline1 = inbld.ReadLine();
     
                string[] plantCountTokens = inline1.Split(new string[] { "\t", "   ", " " }, StringSplitOptions.RemoveEmptyEntries);
                i = 0;

                foreach (string snew in plantCountTokens)
                {
                    if (snew.Trim() != "" && snew.Trim() != " " && i == 0) // first entry always number of plants
                    {
                        // The plants array must already hold at least nplants slots. A count of
                        // zero or less consumes no plant lines.
                        this.nplants = Convert.ToInt32(snew);
                    }
                    i++;
                }

                // loop thru each plant
                for (int iplt = 0; iplt < this.nplants; iplt++)
                {
                    // name of plant
                    this.plants[iplt] = new PlantDatas();
                    this.plants[iplt].PlantName = inbld.ReadLine();


                    //Read in the number of chillers


	                inline1 = inbld.ReadLine();
      
                    string[] chillerCountTokens = inline1.Split(new string[] { "\t", "   ", " " }, StringSplitOptions.RemoveEmptyEntries);
                    i = 0;
                    foreach (string snew in chillerCountTokens)
                    {
                        if (snew.Trim() != "" && snew.Trim() != " " && i == 0) // first entry always number of chillers
                        {
                            // This chiller count decides how many lines follow. With N greater
                            // than 0 chillers, one compressor-type line is read plus N
                            // heat-rejection lines. Otherwise exactly one placeholder line is
                            // consumed.
                            this.plants[iplt].dpChillers.nChillers = Convert.ToInt32(snew);
                        }
                        i++;
                    }
                    if (this.plants[iplt].dpChillers.nChillers > 0) //Sizing for Chillers
                    {
                        //Determine compressor type
	                    inline1 = inbld.ReadLine();
      
                        string[] compressorTypeTokens = inline1.Split(new string[] { "\t", "   ", " " }, StringSplitOptions.RemoveEmptyEntries);
                        i = 0;

                        foreach (string snew in compressorTypeTokens)
                        {
                            // Compressor types are read one token per chiller. Tokens beyond
                            // nChillers are ignored, and IndChiller must already hold nChillers
                            // entries.
                            if (snew.Trim() != "" && snew.Trim() != " " && i < this.plants[iplt].dpChillers.nChillers) // one entry per chiller
                            {
                                this.plants[iplt].dpChillers.IndChiller[i].compressortype = Convert.ToInt32(snew);
                            }
                            i++;
                        }
                        for (int j = 0; j < this.plants[iplt].dpChillers.nChillers; j++)
                        {
	                        inline1 = inbld.ReadLine();
      
                            string[] heatRejectionTokens = inline1.Split(new string[] { "\t", "   ", " " }, StringSplitOptions.RemoveEmptyEntries);
                            i = 0;

                            foreach (string snew in heatRejectionTokens)
                            {
                                if (snew.Trim() != "" && snew.Trim() != " ")
                                {
                                    if (i == 0)
                                    {
                                        // Each chiller line holds five fields: the heat rejection
                                        // type, then three values stored in KWTonValue[1..3], and
                                        // a fifth value stored in KWTonValue[0].
                                        this.plants[iplt].dpChillers.IndChiller[j].chHeatRej.heatrejType = Convert.ToInt32(snew);
                                    }
                                    else if (i == 1)
                                    {
                                        this.plants[iplt].dpChillers.IndChiller[j].chHeatRej.KWTonValue[1] = Convert.ToDouble(snew);
                                        // Each value is multiplied by 3.5168545253125605 right
                                        // after parsing. For example, a file value of 0.6 is
                                        // stored as about 2.110.
                                        this.plants[iplt].dpChillers.IndChiller[j].chHeatRej.KWTonValue[1] = this.plants[iplt].dpChillers.IndChiller[j].chHeatRej.KWTonValue[1] * 3.5168545253125605;
                                    }
                                    else if (i == 2)
                                    {
                                        this.plants[iplt].dpChillers.IndChiller[j].chHeatRej.KWTonValue[2] = Convert.ToDouble(snew);
                                        this.plants[iplt].dpChillers.IndChiller[j].chHeatRej.KWTonValue[2] = this.plants[iplt].dpChillers.IndChiller[j].chHeatRej.KWTonValue[2] * 3.5168545253125605;
                                    }
                                    else if (i == 3)
                                    {
                                        this.plants[iplt].dpChillers.IndChiller[j].chHeatRej.KWTonValue[3] = Convert.ToDouble(snew);
                                        this.plants[iplt].dpChillers.IndChiller[j].chHeatRej.KWTonValue[3] = this.plants[iplt].dpChillers.IndChiller[j].chHeatRej.KWTonValue[3] * 3.5168545253125605;
                                    }
                                    else if (i == 4)
                                    {
                                        this.plants[iplt].dpChillers.IndChiller[j].chHeatRej.KWTonValue[0] = Convert.ToDouble(snew);
                                        // The fifth field lands in slot 0, not slot 4, so the slot
                                        // order is 1, 2, 3, 0.
                                        this.plants[iplt].dpChillers.IndChiller[j].chHeatRej.KWTonValue[0] = this.plants[iplt].dpChillers.IndChiller[j].chHeatRej.KWTonValue[0] * 3.5168545253125605;
                                    }
                                }
                                i++;
                            }
                        }
                    }
                    else
                    {
                        // Even when there are no chillers, the compressor-type line is still
                        // present in the file. It is skipped here so the boiler count is read from
                        // the right line.
                        inbld.ReadLine();
                    }
                    //BOILERS
                    inline1 = inbld.ReadLine();
    
                    string[] boilerCountTokens = inline1.Split(new string[] { "\t", "   ", " " }, StringSplitOptions.RemoveEmptyEntries);
                    i = 0;

                    foreach (string snew in boilerCountTokens)
                    {
                        if (snew.Trim() != "" && snew.Trim() != " " && i == 0) // first entry always number of boilers
                        {
                            // Boilers follow the same pattern as chillers. With boilers present,
                            // one fuel-type line is read, one token per boiler. With none, one
                            // placeholder line is skipped.
                            this.plants[iplt].dpBoilers.nBoilers = Convert.ToInt32(snew);
                        }
                        i++;
                    }
                    if (this.plants[iplt].dpBoilers.nBoilers > 0)
                    {
                        //Determine boiler type
	                    inline1 = inbld.ReadLine();
      
                        string[] fuelTypeTokens = inline1.Split(new string[] { "\t", "   ", " " }, StringSplitOptions.RemoveEmptyEntries);
                        i = 0;

                        foreach (string snew in fuelTypeTokens)
                        {
                            if (snew.Trim() != "" && snew.Trim() != " " && i < this.plants[iplt].dpBoilers.nBoilers) // one entry per boiler
                            {
                                this.plants[iplt].dpBoilers.IndBoiler[i].fuelType = Convert.ToInt32(snew);
                            }
                            i++;
                        }
                    }
                    else
                    {
                        // This keeps the cost lines aligned when the plant has no boilers.
                        inbld.ReadLine();
                    }

                    inline1 = inbld.ReadLine();
 
                    string[] equipmentCostTokens = inline1.Split(new string[] { "\t", "   ", " " }, StringSplitOptions.RemoveEmptyEntries);
                    i = 0;

                    foreach (string snew in equipmentCostTokens)
                    {
                        if (snew.Trim() != "" && snew.Trim() != " " && i == 0)
                        {
                            // The two cost values are read one per line, into dpCosts.Value[0] and
                            // Value[1] in that order.
                            this.plants[iplt].dpCosts.Value[0] = Convert.ToDouble(snew);
                        }
                        i++;
                    }
                    inline1 = inbld.ReadLine();
       
                    string[] maintenanceCostTokens = inline1.Split(new string[] { "\t", "   ", " " }, StringSplitOptions.RemoveEmptyEntries);
                    i = 0;

                    foreach (string snew in maintenanceCostTokens)
                    {
                        if (snew.Trim() != "" && snew.Trim() != " " && i == 0)
                        {
                            this.plants[iplt].dpCosts.Value[1] = Convert.ToDouble(snew);
                        }
                        i++;
                    }

                    // The three utility code lines are stored as raw text, with no trimming or
                    // parsing. UtilityCode must already hold three slots.
                    this.plants[iplt].dpCosts.UtilityCode[0] = inbld.ReadLine();

                    this.plants[iplt].dpCosts.UtilityCode[1] = inbld.ReadLine();
                    this.plants[iplt].dpCosts.UtilityCode[2] = inbld.ReadLine();

                } // at this point iplt = nplants




            }

            finally
            {
                // The reader is disposed even when a parse error or an index error escapes. The
                // exception still propagates to the caller after this runs.
                if (inbld != null) ((IDisposable)inbld).Dispose();
            }
        }


	}
}
