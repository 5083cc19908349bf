/*
 * Loads a saved building description from a plain-text file into this BuildingData instance. It
 * fills the title numbers, user info, title blocks, weather, economics, zones, systems and plants.
 * readinbld reads the file strictly line by line in one fixed order, and a field's place in the
 * file is implied only by how many lines came before it, so adding, removing or reordering a read
 * shifts every later field. Numeric lines are split on tabs and spaces, and each value is picked
 * by its token position on the line. The counts read for zones, systems, plants, chillers and
 * boilers decide how many following lines belong to each repeated block. A parse failure or a
 * short file throws out of the method after the reader is disposed, and the fields already read
 * keep their new values.
 */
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
            // Everything after the reader is opened runs inside try, so the finally block disposes
            // it even when a read or conversion throws. If the StreamReader constructor itself
            // throws, for example on a missing file, the exception leaves before try and no field
            // is touched.
            try
            {

                // read in the first line (build title line)
                string line = inbld.ReadLine();
                // Splitting on tab and space with RemoveEmptyEntries turns any mix of whitespace
                // into a list of non-empty tokens. Values are then picked purely by their position
                // i, so the order of values on the line is the contract. For example "A12\t 3  7"
                // gives the tokens A12, 3 and 7.
                string[] titleTokens = line.Split(new string[] { "\t", "   ", "  ", " " }, StringSplitOptions.RemoveEmptyEntries);
                i = 0;
                foreach (string token in titleTokens)
                {
                    if (token.Trim() != "" && token.Trim() != " ")
                    {

                        // i counts the tokens seen, so positions 0, 1 and 2 go to title1, title2
                        // and title3 and any further tokens are ignored. A line with fewer tokens
                        // leaves the remaining title fields at whatever they held before.
                        if (i == 0)
                        {

                            // The first token carries one leading character before its number, and
                            // Remove(0, 1) strips it, so "A12" becomes 12. A first token of a
                            // single character leaves an empty string, and Convert.ToInt32 throws
                            // FormatException on it.
                            this.title1 = Convert.ToInt32(token.Remove(0, 1));


                        }
                        else if (i == 1)
                        {
                            this.title2 = Convert.ToInt32(token);
                        }
                        else if (i == 2)
                        {
                            this.title3 = Convert.ToInt32(token);
                        }

                    }
                    i++;
                }
                // The second line does double duty: its first character is a flag and the rest is
                // the owner text. If the file ends early, ReadLine returns null and the Substring
                // call below throws NullReferenceException.
                line = inbld.ReadLine();

                // Only an exact '%' as the first character sets simplemode, and any other first
                // character clears it. An empty line throws ArgumentOutOfRangeException here,
                // because Substring(0, 1) needs at least one character.
                if (line.Substring(0, 1) == "%")
                {
                    simplemode = true;
                }
                else
                {
                    simplemode = false;
                }
 

                // The first character is removed whether or not it was '%', so the owner never
                // includes the flag: "%Office" and "#Office" both store Office.
                this.userinfo.owner = line.Remove(0, 1);
 
                
                // The date, project description, save file name and path lines are stored exactly
                // as read, with no trimming or validation. At end of file ReadLine returns null,
                // and that null is what gets stored.
                this.userinfo.date = inbld.ReadLine();
 
                this.userinfo.projectdescription = inbld.ReadLine();
 
              
                this.savefilename = inbld.ReadLine();
            
             
                this.path = inbld.ReadLine();
                
             
                // This line is read and discarded, and so are the lines at the same place before
                // the systems and plants title blocks. Its content is never checked, but it must
                // be present so the five title lines that follow line up.
                inbld.ReadLine();
                // Each title block is exactly five lines, written into indices 0 to 4, so the
                // target arrays must hold at least five elements or IndexOutOfRangeException is
                // thrown.
                for (int ii = 0; ii < 5; ii++)
                {
                    StringBuilder titleLine = new StringBuilder();
                    titleLine.Append(inbld.ReadLine());
                    // The first and last characters of each title line are stripped, so "'Main
                    // floor'" is stored as Main floor. A line of zero or one character makes one
                    // of these Remove calls throw ArgumentOutOfRangeException. A null line at end
                    // of file appends nothing and fails the same way.
                    titleLine.Remove(0, 1);
                    titleLine.Remove(titleLine.Length - 1, 1);
                    this.userinfo.loadstitleblock[ii] = titleLine.ToString();
                }
                // The systems title block has the same discard-then-five-lines layout as the loads
                // block, and the plants block after it repeats the layout again.
                inbld.ReadLine();
                for (int ii = 0; ii < 5; ii++)
                {
                    StringBuilder titleLine = new StringBuilder();
                    titleLine.Append(inbld.ReadLine());
                    titleLine.Remove(0, 1);
                    titleLine.Remove(titleLine.Length - 1, 1);
                    this.userinfo.systemstitleblock[ii] = titleLine.ToString();
                }
                inbld.ReadLine();
                for (int ii = 0; ii < 5; ii++)
                {
                    StringBuilder titleLine = new StringBuilder();
                    titleLine.Append(inbld.ReadLine());
                    titleLine.Remove(0, 1);
                    titleLine.Remove(titleLine.Length - 1, 1);
                    this.userinfo.plantstitleblock[ii] = titleLine.ToString();
                }


  
                // The weather name is the raw next line. The month line and then the weather path
                // follow it, in that order.
                this.Wth.WeatherName = inbld.ReadLine();

                // read the line with startmonth and endmonth data
                line = inbld.ReadLine();

                string[] monthTokens = line.Split(new string[] { "\t", "   ", " " }, StringSplitOptions.RemoveEmptyEntries);
                i = 0;
                foreach (string token in monthTokens)
                {
                    if (token.Trim() != "" && token.Trim() != " ")
                    {

                        if (i == 0)
                        {
                            // The first two tokens of the month line must parse as Int32;
                            // otherwise Convert.ToInt32 throws FormatException and the whole load
                            // stops partway.
                            Convert.ToInt32(token);
                        }
                        else if (i == 1)
                        {
                            Convert.ToInt32(token);
                        }
                    }
                    i++;
                }
                // read in the weather data path
                this.Wth.FullName = inbld.ReadLine();
 

                line = inbld.ReadLine();
                // Tons, sqftperton and sqft come from token positions 0, 1 and 2 and are stored
                // independently; none of them is computed from the others here.
                string[] tonsAndAreaTokens = line.Split(new string[] { "\t", "   ", " " }, StringSplitOptions.RemoveEmptyEntries);
                i = 0;
                foreach (string token in tonsAndAreaTokens)
                {
                    if (token.Trim() != "" && token.Trim() != " ")
                    {

                        if (i == 0)
                        {
                            this.tons = Convert.ToDouble(token);
                        }
                        else if (i == 1)
                        {
                            this.sqftperton = Convert.ToDouble(token);
                        }
                        else if (i == 2)
                        {
                            this.sqft = Convert.ToDouble(token);
                        }
                    }
                    i++;
                }

                //additional input 
                line = inbld.ReadLine();
                // From here on most lines carry one value. Only token 0 is used and further tokens
                // on the line are ignored, so "3 extra words" stores 3. A blank line yields no
                // tokens and leaves the field unchanged rather than throwing.
                string[] buildingTypeTokens = line.Split(new string[] { "\t", "   ", " " }, StringSplitOptions.RemoveEmptyEntries);
                i = 0;
 
                foreach (string token in buildingTypeTokens)
                {
                    if (token.Trim() != "" && token.Trim() != " " && i == 0)
                    {
                

                        // Convert.ToInt32 rejects decimals, so a building type written as 2.0
                        // throws FormatException. The storey count on the next line is parsed as a
                        // double and does accept 2.0.
                        this.buildingtype = Convert.ToInt32(token);
                    }
                    i++;
                }
                line = inbld.ReadLine();
                string[] storeyTokens = line.Split(new string[] { "\t", "   ", " " }, StringSplitOptions.RemoveEmptyEntries);
                i = 0;

                foreach (string token in storeyTokens)
                {
                    if (token.Trim() != "" && token.Trim() != " " && i == 0)
                    {
                        this.nstoreys = Convert.ToDouble(token);
                    }
                    i++;
                }
                //LifeSpan
                line = inbld.ReadLine();
                // Seven economic lines are read in a fixed order: lifespan, discounted cash flow,
                // discount rate, then gas, oil, electric and maintenance inflation. Each value is
                // stored exactly as written, with no percent scaling or range check.
                string[] lifeSpanTokens = line.Split(new string[] { "\t", "   ", " " }, StringSplitOptions.RemoveEmptyEntries);
                i = 0;
  
                foreach (string token in lifeSpanTokens)
                {
                    if (token.Trim() != "" && token.Trim() != " " && i == 0)
                    {
                        this.Econ.LifeSpan = Convert.ToDouble(token);
                    }
                    i++;
                }
                //Discounted cash flow
                line = inbld.ReadLine();
      
                string[] discountCashFlowTokens = line.Split(new string[] { "\t", "   ", " " }, StringSplitOptions.RemoveEmptyEntries);
                i = 0;

                foreach (string token in discountCashFlowTokens)
                {
                    if (token.Trim() != "" && token.Trim() != " " && i == 0)
                    {
                        this.Econ.DiscountCashFlow = Convert.ToDouble(token);
                    }
                    i++;
                }
                //DiscountRate
                line = inbld.ReadLine();
        
                string[] discountRateTokens = line.Split(new string[] { "\t", "   ", " " }, StringSplitOptions.RemoveEmptyEntries);
                i = 0;

                foreach (string token in discountRateTokens)
                {
                    if (token.Trim() != "" && token.Trim() != " " && i == 0)
                    {
                        this.Econ.DiscountRate = Convert.ToDouble(token);
                    }
                    i++;
                }
                //GasInflation
                line = inbld.ReadLine();
      
                string[] gasInflationTokens = line.Split(new string[] { "\t", "   ", " " }, StringSplitOptions.RemoveEmptyEntries);
                i = 0;

                foreach (string token in gasInflationTokens)
                {
                    if (token.Trim() != "" && token.Trim() != " " && i == 0)
                    {
                        // Like the lines around it, only the first token is used, so each
                        // inflation rate must come first on its own line.
                        this.Econ.GasInflation = Convert.ToDouble(token);
                    }
                    i++;
                }
                //OInflation
                line = inbld.ReadLine();
       
                string[] oilInflationTokens = line.Split(new string[] { "\t", "   ", " " }, StringSplitOptions.RemoveEmptyEntries);
                i = 0;

                foreach (string token in oilInflationTokens)
                {
                    if (token.Trim() != "" && token.Trim() != " " && i == 0)
                    {
                        this.Econ.OilInflation = Convert.ToDouble(token);
                    }
                    i++;
                }
                //ElectricInflation
                line = inbld.ReadLine();
              
                string[] electricInflationTokens = line.Split(new string[] { "\t", "   ", " " }, StringSplitOptions.RemoveEmptyEntries);
                i = 0;

                foreach (string token in electricInflationTokens)
                {
                    if (token.Trim() != "" && token.Trim() != " " && i == 0)
                    {
                        this.Econ.ElectricInflation = Convert.ToDouble(token);
                    }
                    i++;
                }
                //MInflation
                line = inbld.ReadLine();
  
                string[] maintenanceInflationTokens = line.Split(new string[] { "\t", "   ", " " }, StringSplitOptions.RemoveEmptyEntries);
                i = 0;

                foreach (string token in maintenanceInflationTokens)
                {
                    if (token.Trim() != "" && token.Trim() != " " && i == 0)
                    {
                        this.Econ.MaintenanceInflation = Convert.ToDouble(token);
                    }
                    i++;
                }

                //ZONE Reading STARTS
                // read the number of zones
                line = inbld.ReadLine();
    
                // nzones controls how many three-line zone blocks follow, so it must match the
                // file exactly. If the count is lower than the blocks present, the system count is
                // read from inside zone data. A count above the length of zones throws
                // IndexOutOfRangeException. A count of zero or less skips the loop and goes
                // straight to the system count.
                string[] zoneCountTokens = line.Split(new string[] { "\t", "   ", " " }, StringSplitOptions.RemoveEmptyEntries);
                i = 0;

                foreach (string token in zoneCountTokens)
                {
                    if (token.Trim() != "" && token.Trim() != " " && i == 0)
                    {
                        this.nzones = Convert.ToInt32(token);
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
                    // Each zone slot gets a fresh ZoneDatas, replacing any object left from an
                    // earlier load. Its name, people and load lines are then read in that order.
                    this.zones[izone] = new ZoneDatas();
                    this.zones[izone].ZoneName = inbld.ReadLine();
                  
                    // The people sum is token 0 of the zone's second line, so "12 people" stores
                    // 12.0.
                    line = inbld.ReadLine();
    
                    string[] peopleTokens = line.Split(new string[] { "\t", "   ", " " }, StringSplitOptions.RemoveEmptyEntries);
                    i = 0;

                    foreach (string token in peopleTokens)
                    {
                        if (token.Trim() != "" && token.Trim() != " " && i == 0)
                        {  //This is the number of people

                            this.zones[izone].PeopleSum = Convert.ToDouble(token);
                        }
                        i++;
                    }
                    // Only the first token of the zone's third line is kept, and it goes into
                    // Value[0]; no other Value entry of the new zone is set by this reader.
                    line = inbld.ReadLine();
     
                    string[] loadTokens = line.Split(new string[] { "\t", "   ", " " }, StringSplitOptions.RemoveEmptyEntries);
                    i = 0;


                    foreach (string token in loadTokens)
                    {
                        if (token.Trim() != "" && token.Trim() != " " && i == 0)
                        { //This is the Cooling load

                            this.zones[izone].Value[0] = Convert.ToDouble(token);

                        }
                        i++;
                    }
                }


                //ZONE Reading ENDS



                //SYSTEM Reading START
                // read the number of systems
                line = inbld.ReadLine();
  
                // nsystems works like nzones. It fixes how many sixteen-line system blocks follow:
                // one name line plus fifteen value lines. A value above the length of systems
                // throws IndexOutOfRangeException.
                string[] systemCountTokens = line.Split(new string[] { "\t", "   ", " " }, StringSplitOptions.RemoveEmptyEntries);
                i = 0;

                foreach (string token in systemCountTokens)
                {
                    if (token.Trim() != "" && token.Trim() != " " && i == 0) // first entry always number of systems
                    {
                        this.nsystems = Convert.ToInt32(token);
                    }
                    i++;
                }

                // loop thru each system
                for (int isys = 0; isys < this.nsystems; isys++)
                {
                    // name of system
                    this.systems[isys] = new SystemDatas();
                    // The system name is taken verbatim. The remaining lines of the block fill
                    // dsAirSys, dsFan, dsOutsideAir, dsHRecov, dsRHCoil, dsCCoil and dsHCoil in
                    // the order the file lists them.
                    this.systems[isys].SysName = inbld.ReadLine();


                    // air system configuration and control inputs

                    line = inbld.ReadLine();
     
                    // flowType and systemIndex on this line and the next are parsed as integers,
                    // so a decimal value in either throws FormatException.
                    string[] flowTypeTokens = line.Split(new string[] { "\t", "   ", " " }, StringSplitOptions.RemoveEmptyEntries);
                    i = 0;
                    foreach (string token in flowTypeTokens)
                    {
                        if (token.Trim() != "" && token.Trim() != " " && i == 0)
                        {

                            this.systems[isys].dsAirSys.flowType = Convert.ToInt32(token);
                        }
                        i++;
                    }

                    line = inbld.ReadLine();
      
                    string[] systemIndexTokens = line.Split(new string[] { "\t", "   ", " " }, StringSplitOptions.RemoveEmptyEntries);
                    i = 0;
                    foreach (string token in systemIndexTokens)
                    {
                        if (token.Trim() != "" && token.Trim() != " " && i == 0)
                        {
                            this.systems[isys].dsAirSys.systemIndex = Convert.ToInt32(token);
                        }
                        i++;
                    }

                    // fan data

                    line = inbld.ReadLine();
      
                    // Fan type and fan control type each take their own line, and only the leading
                    // integer of each line is used.
                    string[] fanTypeTokens = line.Split(new string[] { "\t", "   ", " " }, StringSplitOptions.RemoveEmptyEntries);
                    i = 0;
                    foreach (string token in fanTypeTokens)
                    {
                        if (token.Trim() != "" && token.Trim() != " " && i == 0)
                        {
                            this.systems[isys].dsFan.fanType = Convert.ToInt32(token);
                        }
                        i++;
                    }

                    line = inbld.ReadLine();
      
                    string[] fanControlTokens = line.Split(new string[] { "\t", "   ", " " }, StringSplitOptions.RemoveEmptyEntries);
                    i = 0;

                    foreach (string token in fanControlTokens)
                    {
                        if (token.Trim() != "" && token.Trim() != " " && i == 0)
                        {
                            this.systems[isys].dsFan.controlType = Convert.ToInt32(token);
                        }
                        i++;
                    }

                    line = inbld.ReadLine();
      
                    // The fan spec line holds up to six numbers, placed into fanSpec.Value at
                    // indices 2, 3, 6, 7, 10 and 11 in that order. For example "1 2 3 4 5 6" sets
                    // Value[6] to 3 and Value[11] to 6. Fewer tokens leave the later indices
                    // untouched, extra tokens are ignored, and the other Value indices are not
                    // written here.
                    string[] fanSpecTokens = line.Split(new string[] { "\t", "   ", " " }, StringSplitOptions.RemoveEmptyEntries);
                    i = 0;

                    foreach (string token in fanSpecTokens)
                    {
                        if (token.Trim() != "" && token.Trim() != " ")
                        {

                            if (i == 0)
                            {

                                this.systems[isys].dsFan.fanSpec.Value[2] = Convert.ToDouble(token);
                            }
                            else if (i == 1)
                            {
                                this.systems[isys].dsFan.fanSpec.Value[3] = Convert.ToDouble(token);
                            }
                            else if (i == 2)
                            {
                                this.systems[isys].dsFan.fanSpec.Value[6] = Convert.ToDouble(token);
                            }
                            else if (i == 3)
                            {
                                this.systems[isys].dsFan.fanSpec.Value[7] = Convert.ToDouble(token);
                            }
                            else if (i == 4)
                            {
                                this.systems[isys].dsFan.fanSpec.Value[10] = Convert.ToDouble(token);
                            }
                            else if (i == 5)
                            {
                                this.systems[isys].dsFan.fanSpec.Value[11] = Convert.ToDouble(token);
                            }
                        }
                        i++;
                    }

                    // outside air data

                    line = inbld.ReadLine();
     
                    // Outside-air control, heat recovery type and reheat coil type each occupy one
                    // line, and only the first integer of each is used.
                    string[] outsideAirControlTokens = line.Split(new string[] { "\t", "   ", " " }, StringSplitOptions.RemoveEmptyEntries);
                    i = 0;

                    foreach (string token in outsideAirControlTokens)
                    {
                        if (token.Trim() != "" && token.Trim() != " " && i == 0)
                        {
                            this.systems[isys].dsOutsideAir.controlType = Convert.ToInt32(token);
                        }
                        i++;
                    }

                    // heat recovery data
                    line = inbld.ReadLine();
     
                    string[] recoveryTypeTokens = line.Split(new string[] { "\t", "   ", " " }, StringSplitOptions.RemoveEmptyEntries);
                    i = 0;

                    foreach (string token in recoveryTypeTokens)
                    {
                        if (token.Trim() != "" && token.Trim() != " " && i == 0)
                        {
                            this.systems[isys].dsHRecov.recovType = Convert.ToInt32(token);
                        }
                        i++;
                    }



                    // reheat coil data
                    line = inbld.ReadLine();
      
                    string[] reheatCoilTypeTokens = line.Split(new string[] { "\t", "   ", " " }, StringSplitOptions.RemoveEmptyEntries);
                    i = 0;

                    foreach (string token in reheatCoilTypeTokens)
                    {
                        if (token.Trim() != "" && token.Trim() != " " && i == 0)
                        {
                            this.systems[isys].dsRHCoil.coilType = Convert.ToInt32(token);
                        }
                        i++;
                    }

                    // cooling coil data
                    line = inbld.ReadLine();
    
                    string[] coolingCoilDataTokens = line.Split(new string[] { "\t", "   ", " " }, StringSplitOptions.RemoveEmptyEntries);
                    i = 0;

                    foreach (string token in coolingCoilDataTokens)
                    {
                        if (token.Trim() != "" && token.Trim() != " " && i == 0)
                        {
                            // This line's first token sets dsCCoil.coilType, but the cooling coil
                            // type line read a few lines below writes the same field. After the
                            // block only the later line's value remains, yet this line must still
                            // be present to keep the positions aligned.
                            this.systems[isys].dsCCoil.coilType = Convert.ToInt32(token);
                        }
                        i++;
                    }

                    // supply temperature difference


                    line = inbld.ReadLine();
    
                    // The supply temperature difference and the set point on the next line are
                    // doubles, taken as written with no unit conversion.
                    string[] supplyTempDiffTokens = line.Split(new string[] { "\t", "   ", " " }, StringSplitOptions.RemoveEmptyEntries);
                    i = 0;

                    foreach (string token in supplyTempDiffTokens)
                    {
                        if (token.Trim() != "" && token.Trim() != " " && i == 0)
                        {
                            this.systems[isys].dsAirSys.SupplyTempDiff = Convert.ToDouble(token);
                        }
                        i++;
                    }
                    // supply air set point
                    line = inbld.ReadLine();
  
                    string[] supplySetPointTokens = line.Split(new string[] { "\t", "   ", " " }, StringSplitOptions.RemoveEmptyEntries);
                    i = 0;

                    foreach (string token in supplySetPointTokens)
                    {
                        if (token.Trim() != "" && token.Trim() != " " && i == 0)
                        {
                            // The supply air set point goes into SetPoint[1] only; index 0 and any
                            // other set points keep whatever values they had.
                            this.systems[isys].dsAirSys.Air1.SetPoint[1] = Convert.ToDouble(token);
                        }
                        i++;
                    }


                    // cooling coil type and control
                    line = inbld.ReadLine();
    
                    string[] coolingCoilTypeTokens = line.Split(new string[] { "\t", "   ", " " }, StringSplitOptions.RemoveEmptyEntries);
                    i = 0;

                    foreach (string token in coolingCoilTypeTokens)
                    {
                        if (token.Trim() != "" && token.Trim() != " " && i == 0)
                        {
                            this.systems[isys].dsCCoil.coilType = Convert.ToInt32(token);
                        }
                        i++;
                    }
                    line = inbld.ReadLine();
      
                    string[] coolingCoilControlTokens = line.Split(new string[] { "\t", "   ", " " }, StringSplitOptions.RemoveEmptyEntries);
                    i = 0;

                    foreach (string token in coolingCoilControlTokens)
                    {
                        if (token.Trim() != "" && token.Trim() != " " && i == 0)
                        {
                            this.systems[isys].dsCCoil.controlType = Convert.ToInt32(token);
                        }
                        i++;
                    }


                    // heating coil type and control
                    line = inbld.ReadLine();
       
                    string[] heatingCoilTypeTokens = line.Split(new string[] { "\t", "   ", " " }, StringSplitOptions.RemoveEmptyEntries);
                    i = 0;

                    foreach (string token in heatingCoilTypeTokens)
                    {
                        if (token.Trim() != "" && token.Trim() != " " && i == 0)
                        {
                            this.systems[isys].dsHCoil.coilType = Convert.ToInt32(token);
                        }
                        i++;
                    }
                    // The heating coil control line is the last of the system block. The next
                    // ReadLine either starts the next system's name or, after the final system,
                    // reads the plant count.
                    line = inbld.ReadLine();
 
                    string[] heatingCoilControlTokens = line.Split(new string[] { "\t", "   ", " " }, StringSplitOptions.RemoveEmptyEntries);
                    i = 0;

                    foreach (string token in heatingCoilControlTokens)
                    {
                        if (token.Trim() != "" && token.Trim() != " " && i == 0)
                        {
                            this.systems[isys].dsHCoil.controlType = Convert.ToInt32(token);
                        }
                        i++;
                    }



                } // at this point isys = nsystems

                //PLANT Reading starts

                // read the number of plants
                line = inbld.ReadLine();
     
                // nplants sets how many plant blocks follow, and a plant block has a variable
                // length. It holds the name, the chiller count, one compressor line plus one
                // heat-rejection line per chiller (or one placeholder line when there are none),
                // the boiler count, one fuel line (or a placeholder), two cost lines and three
                // utility code lines. With two chillers that is 1+1+3+1+1+2+3 = 12 lines.
                string[] plantCountTokens = line.Split(new string[] { "\t", "   ", " " }, StringSplitOptions.RemoveEmptyEntries);
                i = 0;

                foreach (string token in plantCountTokens)
                {
                    if (token.Trim() != "" && token.Trim() != " " && i == 0) // first entry always number of plants
                    {
                        this.nplants = Convert.ToInt32(token);
                    }
                    i++;
                }

                // loop thru each plant
                for (int iplt = 0; iplt < this.nplants; iplt++)
                {
                    // name of plant
                    this.plants[iplt] = new PlantDatas();
                    // A fresh PlantDatas replaces the slot before its name is read. A plant count
                    // above the length of plants throws IndexOutOfRangeException.
                    this.plants[iplt].PlantName = inbld.ReadLine();


                    //Read in the number of chillers


	                line = inbld.ReadLine();
      
                    string[] chillerCountTokens = line.Split(new string[] { "\t", "   ", " " }, StringSplitOptions.RemoveEmptyEntries);
                    i = 0;
                    foreach (string token in chillerCountTokens)
                    {
                        if (token.Trim() != "" && token.Trim() != " " && i == 0) // first entry always number of chillers
                        {
                            this.plants[iplt].dpChillers.nChillers = Convert.ToInt32(token);
                        }
                        i++;
                    }
                    // The chiller branch reads 1 + nChillers lines, while the else branch consumes
                    // exactly one line. So a plant with zero chillers still has one placeholder
                    // line whose content is ignored, and a negative count also takes the else
                    // path.
                    if (this.plants[iplt].dpChillers.nChillers > 0) //Sizing for Chillers
                    {
                        //Determine compressor type
	                    line = inbld.ReadLine();
      
                        string[] compressorTypeTokens = line.Split(new string[] { "\t", "   ", " " }, StringSplitOptions.RemoveEmptyEntries);
                        i = 0;

                        foreach (string token in compressorTypeTokens)
                        {
                            // The compressor line holds one integer per chiller, in chiller order.
                            // The i < nChillers check stops extra tokens from indexing past the
                            // chillers: with nChillers 2 and tokens "1 3 5", chillers 0 and 1 get
                            // 1 and 3, and 5 is dropped. If IndChiller is shorter than nChillers,
                            // the assignment throws IndexOutOfRangeException.
                            if (token.Trim() != "" && token.Trim() != " " && i < this.plants[iplt].dpChillers.nChillers) // one entry per chiller
                            {
                                this.plants[iplt].dpChillers.IndChiller[i].compressortype = Convert.ToInt32(token);
                            }
                            i++;
                        }
                        // Each chiller then has its own heat rejection line, read in chiller order
                        // j, so these lines must directly follow the compressor line.
                        for (int j = 0; j < this.plants[iplt].dpChillers.nChillers; j++)
                        {
	                        line = inbld.ReadLine();
      
                            string[] heatRejectionTokens = line.Split(new string[] { "\t", "   ", " " }, StringSplitOptions.RemoveEmptyEntries);
                            i = 0;

                            foreach (string token in heatRejectionTokens)
                            {
                                if (token.Trim() != "" && token.Trim() != " ")
                                {
                                    // Token 0 is the heat rejection type. Tokens 1, 2 and 3 fill
                                    // KWTonValue[1] to [3], and token 4 fills KWTonValue[0], so
                                    // the index order on the line is 1, 2, 3, 0 rather than 0 to
                                    // 3.
                                    if (i == 0)
                                    {
                                        this.plants[iplt].dpChillers.IndChiller[j].chHeatRej.heatrejType = Convert.ToInt32(token);
                                    }
                                    else if (i == 1)
                                    {
                                        // Each of the four values is stored and then multiplied in
                                        // place by 3.5168545253125605, so what remains in
                                        // KWTonValue is the scaled number, not the file value. For
                                        // example, an input of 0.6 is kept as about 2.1101.
                                        this.plants[iplt].dpChillers.IndChiller[j].chHeatRej.KWTonValue[1] = Convert.ToDouble(token);
                                        this.plants[iplt].dpChillers.IndChiller[j].chHeatRej.KWTonValue[1] = this.plants[iplt].dpChillers.IndChiller[j].chHeatRej.KWTonValue[1] * 3.5168545253125605;
                                    }
                                    else if (i == 2)
                                    {
                                        this.plants[iplt].dpChillers.IndChiller[j].chHeatRej.KWTonValue[2] = Convert.ToDouble(token);
                                        this.plants[iplt].dpChillers.IndChiller[j].chHeatRej.KWTonValue[2] = this.plants[iplt].dpChillers.IndChiller[j].chHeatRej.KWTonValue[2] * 3.5168545253125605;
                                    }
                                    else if (i == 3)
                                    {
                                        this.plants[iplt].dpChillers.IndChiller[j].chHeatRej.KWTonValue[3] = Convert.ToDouble(token);
                                        this.plants[iplt].dpChillers.IndChiller[j].chHeatRej.KWTonValue[3] = this.plants[iplt].dpChillers.IndChiller[j].chHeatRej.KWTonValue[3] * 3.5168545253125605;
                                    }
                                    else if (i == 4)
                                    {
                                        this.plants[iplt].dpChillers.IndChiller[j].chHeatRej.KWTonValue[0] = Convert.ToDouble(token);
                                        this.plants[iplt].dpChillers.IndChiller[j].chHeatRej.KWTonValue[0] = this.plants[iplt].dpChillers.IndChiller[j].chHeatRej.KWTonValue[0] * 3.5168545253125605;
                                    }
                                }
                                i++;
                            }
                        }
                    }
                    else
                    {
                        // This is the placeholder line for a plant without chillers. It is read
                        // and discarded so the boiler count that follows lands on the right line.
                        inbld.ReadLine();
                    }
                    //BOILERS
                    line = inbld.ReadLine();
    
                    string[] boilerCountTokens = line.Split(new string[] { "\t", "   ", " " }, StringSplitOptions.RemoveEmptyEntries);
                    i = 0;

                    foreach (string token in boilerCountTokens)
                    {
                        if (token.Trim() != "" && token.Trim() != " " && i == 0) // first entry always number of boilers
                        {
                            this.plants[iplt].dpBoilers.nBoilers = Convert.ToInt32(token);
                        }
                        i++;
                    }
                    // The boiler branch and its else branch each consume exactly one line, so
                    // unlike chillers the plant block gains no lines per boiler.
                    if (this.plants[iplt].dpBoilers.nBoilers > 0)
                    {
                        //Determine boiler type
	                    line = inbld.ReadLine();
      
                        string[] fuelTypeTokens = line.Split(new string[] { "\t", "   ", " " }, StringSplitOptions.RemoveEmptyEntries);
                        i = 0;

                        foreach (string token in fuelTypeTokens)
                        {
                            // The fuel line holds one integer per boiler, in boiler order. The i <
                            // nBoilers check drops extra tokens, and an IndBoiler array shorter
                            // than nBoilers throws IndexOutOfRangeException.
                            if (token.Trim() != "" && token.Trim() != " " && i < this.plants[iplt].dpBoilers.nBoilers) // one entry per boiler
                            {
                                this.plants[iplt].dpBoilers.IndBoiler[i].fuelType = Convert.ToInt32(token);
                            }
                            i++;
                        }
                    }
                    else
                    {
                        inbld.ReadLine();
                    }

                    line = inbld.ReadLine();
 
                    // Equipment cost and maintenance cost are single doubles on two lines, stored
                    // in dpCosts.Value[0] and Value[1] respectively.
                    string[] equipmentCostTokens = line.Split(new string[] { "\t", "   ", " " }, StringSplitOptions.RemoveEmptyEntries);
                    i = 0;

                    foreach (string token in equipmentCostTokens)
                    {
                        if (token.Trim() != "" && token.Trim() != " " && i == 0)
                        {
                            this.plants[iplt].dpCosts.Value[0] = Convert.ToDouble(token);
                        }
                        i++;
                    }
                    line = inbld.ReadLine();
       
                    string[] maintenanceCostTokens = line.Split(new string[] { "\t", "   ", " " }, StringSplitOptions.RemoveEmptyEntries);
                    i = 0;

                    foreach (string token in maintenanceCostTokens)
                    {
                        if (token.Trim() != "" && token.Trim() != " " && i == 0)
                        {
                            this.plants[iplt].dpCosts.Value[1] = Convert.ToDouble(token);
                        }
                        i++;
                    }

                    // The three utility code lines are stored verbatim into UtilityCode[0] to [2].
                    // They close the plant block, so the next line is the following plant's name,
                    // and after the last plant nothing more is read from the file.
                    this.plants[iplt].dpCosts.UtilityCode[0] = inbld.ReadLine();

                    this.plants[iplt].dpCosts.UtilityCode[1] = inbld.ReadLine();
                    this.plants[iplt].dpCosts.UtilityCode[2] = inbld.ReadLine();

                } // at this point iplt = nplants




            }

            finally
            {
                // Disposing the reader closes the file whether the load finished or threw. Any
                // exception still reaches the caller afterwards, and fields assigned before it
                // keep their new values.
                if (inbld != null) ((IDisposable)inbld).Dispose();
            }
        }


	}
}
