/*
 * Holds the settings of EnergyPlus utility cost objects (a tariff, a monthly variable, a qualify
 * rule, and simple and block charges) plus a set of economic rates, and writes the cost objects
 * out as keyword and value fields. The choice methods turn user keyword strings into integer
 * codes, which callers store in the public fields. When writeout runs, it first calls setoutput,
 * which turns those codes back into keyword strings and fills two parallel arrays: values and
 * their field descriptions. It then passes the object type, the highest filled index and both
 * arrays to basicwriteout.write. Because setoutput runs on every writeout, the arrays always
 * reflect the fields as they stand at the time of the call.
 */
using System;
using System.IO;


namespace EnergyPlusLibrary
{
    // This section is for the literal input of values by the user
    public class economicsparameters
    {
        /// <summary>
        /// Each of these fields is 0.0 until a caller assigns it, because they are plain double
        /// fields with no initializer.
        /// </summary>
        public double gasinflation;
        public double oilinflation;
        public double electricityinflation;
        public double waterinflation;
        public double maintenanceinflation;
        public double marketdiscountrate;
        public double lifespan;
        public double discountedcashflow;
    }
}
namespace EnergyPlusLibrary
{
    /// <summary>
    /// Holds one tariff. Fields that take one of a fixed set of keywords are stored as integer
    /// codes produced by the choice methods below, and setoutput maps them back to text when the
    /// object is written.
    /// </summary>
    public class EPUtilitycosttariff
    {
        /// <summary>
        /// Passed to basicwriteout.write as the object keyword that heads the written fields.
        /// </summary>
        private string objecttype = "UtilityCost:Tariff";
        public string name;
        public string outputmetername;
        /// <summary>
        /// Code produced by conversionchoice, from 0 to 8. Code 0 writes an empty field rather than
        /// a keyword.
        /// </summary>
        public int conversionfactorchoice;
        public double energyconversionfactor;
        public double demandconversionfactor;
        public string timeofuseperiodschedulename;
        public string seasonschedulename;
        public string monthschedulename;
        /// <summary>
        /// Code produced by demandwindowchoice, from 0 to 5. Code 0 writes an empty field.
        /// </summary>
        public int demandwindowlength;
        /// <summary>
        /// When true, slot 9 takes the variablemonthlycharge name. When false, it takes
        /// fixedmonthlycharge formatted as a number, so only one of the pair is ever written.
        /// </summary>
        public bool variablemonthly;
        public double fixedmonthlycharge;
        public string variablemonthlycharge;
        public bool variableminimum;
        public double minimumtotalcharge;
        public string variableminimumcharge;
        public string realtimepricingchargeschedule;
        public string customerbaselineloadschedule;
        public string groupname;
        /// <summary>
        /// Code produced by buyorsellchoice, from 0 to 2.
        /// </summary>
        public int buyorsell;

        /// <summary>
        /// Fifteen slots, indexes 0 to 14. The 14 that writeout passes to write is the highest of
        /// these indexes.
        /// </summary>
        private string[] outputdata = new string[15];
        private string[] outputdescription = new string[15];

        /// <summary>
        /// Matches exact, case-sensitive spellings. "BLANK", null and any unlisted string all
        /// return 0, the same as "BuyFromUtility". For example, "NetMetering" gives 2, and
        /// setoutput writes 2 back as "NetMetering".
        /// </summary>
        public int buyorsellchoice (string input)
        {
            int local = 0;
            if (input == "BLANK" || input == "BuyFromUtility") { local = 0; }
            else if (input == "SelltoUtility") { local = 1; }
            else if (input == "NetMetering") { local = 2; }
            return local;
        }

        /// <summary>
        /// Unmatched or null input returns 0, which setoutput writes as an empty field. For
        /// example, "HalfHour" gives 2, which round-trips to "HalfHour".
        /// </summary>
        public int demandwindowchoice (string input)
        {
            int local = 0;
            if (input == "BLANK") { local = 0; }
            else if (input == "QuarterHour") { local = 1; }
            else if (input == "HalfHour") { local = 2; }
            else if (input == "FullHour") { local = 3; }
            else if (input == "Day") { local = 4; }
            else if (input == "Week") { local = 5; }
            return local;
        }

        /// <summary>
        /// Matching is case-sensitive. "kwh" matches nothing and returns 0, so it is written as an
        /// empty field, while "kWh" returns 2 and is written back as "kWh".
        /// </summary>
        public int conversionchoice (string input)
        {
            int local = 0;
            if (input == "BLANK") { local = 0; }
            else if (input == "UserDefined") { local = 1; }
            else if (input == "kWh") { local = 2; }
            else if (input == "Therm") { local = 3; }
            else if (input == "MMBtu") { local = 4; }
            else if (input == "MJ") { local = 5; }
            else if (input == "KBtu") { local = 6; }
            else if (input == "MCF") { local = 7; }
            else if (input == "CCF") { local = 8; }
            return local;
        }

        /// <summary>
        /// Rebuilds both arrays from the current field values. Descriptions are fixed text, but
        /// they are reassigned on each call alongside the data.
        /// </summary>
        private void setoutput ()
        {
            outputdata[0] = name;
            outputdata[1] = outputmetername;
            // A code outside 0 to 8 matches no branch and leaves slot 2 holding whatever it held
            // before. On the first call that is null.
            if (conversionfactorchoice == 0) { outputdata[2] = ""; }
            else if (conversionfactorchoice == 1) { outputdata[2] = "UserDefined"; }
            else if (conversionfactorchoice == 2) { outputdata[2] = "kWh"; }
            else if (conversionfactorchoice == 3) { outputdata[2] = "Therm"; }
            else if (conversionfactorchoice == 4) { outputdata[2] = "MMBtu"; }
            else if (conversionfactorchoice == 5) { outputdata[2] = "MJ"; }
            else if (conversionfactorchoice == 6) { outputdata[2] = "KBtu"; }
            else if (conversionfactorchoice == 7) { outputdata[2] = "MCF"; }
            else if (conversionfactorchoice == 8) { outputdata[2] = "CCF"; }
            // The numeric fields in slots 3, 4, 9 and 10 all go through
            // doubledecision.stringoutput instead of being converted directly.
            doubledecision length3 = new doubledecision();
            blankstringdecision empty = new blankstringdecision ();
            outputdata[3] = length3.stringoutput (energyconversionfactor);
            outputdata[4] = length3.stringoutput (demandconversionfactor);
            outputdata[5] = timeofuseperiodschedulename;
            outputdata[6] = seasonschedulename;
            outputdata[7] = monthschedulename;
            // As with the conversion code, a demand window code outside 0 to 5 leaves slot 8
            // unchanged.
            if (demandwindowlength == 0) { outputdata[8] = ""; }
            else if (demandwindowlength == 1) { outputdata[8] = "QuarterHour"; }
            else if (demandwindowlength == 2) { outputdata[8] = "HalfHour"; }
            else if (demandwindowlength == 3) { outputdata[8] = "FullHour"; }
            else if (demandwindowlength == 4) { outputdata[8] = "Day"; }
            else if (demandwindowlength == 5) { outputdata[8] = "Week"; }
            // Slot 9 carries either a variable name or a number, depending on the flag. Slot 10
            // follows the same pattern with variableminimum.
            if (variablemonthly) { outputdata[9] = variablemonthlycharge; }
            else { outputdata[9] = length3.stringoutput (fixedmonthlycharge); }
            if (variableminimum) { outputdata[10] = variableminimumcharge; }
            else { outputdata[10] = length3.stringoutput (minimumtotalcharge); }
            // Only the two optional schedule names go through blankstringdecision. The three
            // schedule names in slots 5 to 7 are copied as they stand.
            outputdata[11] = empty.blankstringoutput (realtimepricingchargeschedule);
            outputdata[12] = empty.blankstringoutput (customerbaselineloadschedule);
            outputdata[13] = groupname;
            // Unlike the conversion and demand codes, code 0 here writes an explicit keyword,
            // "BuyFromUtility", rather than an empty field.
            if (buyorsell == 0) { outputdata[14] = "BuyFromUtility"; }
            else if (buyorsell == 1) { outputdata[14] = "SelltoUtility"; }
            else if (buyorsell == 2) { outputdata[14] = "NetMetering"; }

            outputdescription[0] = "Name";
            outputdescription[1] = "Output Meter Name";
            outputdescription[2] = "Conversion Factor Choice";
            outputdescription[3] = "Energy Conversion Factor";
            outputdescription[4] = "Demand Conversion Factor";
            outputdescription[5] = "Time of Use Period Schedule Name";
            outputdescription[6] = "Season Schedule Name";
            outputdescription[7] = "Month Schedule Name";
            outputdescription[8] = "Demand Window Length";
            outputdescription[9] = "Monthly Charge or Variable Name";
            outputdescription[10] = "Minimum Monthly Charge or Variable Name";
            outputdescription[11] = "Real Time Pricing Charge Schedule Name";
            outputdescription[12] = "Customer Baseline Load Schedule Name";
            outputdescription[13] = "Group Name";
            outputdescription[14] = "Buy Or Sell";
        }

        /// <summary>
        /// Callers set the fields first and then call this method. It regenerates the arrays before
        /// writing, so repeated calls pick up any changes made in between.
        /// </summary>
        public void writeout (StreamWriter sw)
        {
            setoutput ();
            basicwriteout length3 = new basicwriteout ();
            // The count argument is the highest filled index (14), not the slot count (15), which
            // is the same convention the other writeout methods use.
            length3.write (sw, objecttype, 14, outputdata, outputdescription);
        }
    }

    /// <summary>
    /// Holds twelve monthly values tied to a tariff by name.
    /// </summary>
    public class EPUtilitycostvariable
    {
        private string objecttype = "UtilityCost:Variable";
        public string name;
        public string tariffname;
        /// <summary>
        /// Index 0 is January and index 11 is December.
        /// </summary>
        public double[] values = new double[12];

        /// <summary>
        /// Fourteen slots: the name, the tariff, then one slot per month.
        /// </summary>
        private string[] outputdata = new string[14];
        private string[] outputdescription = new string[14];

        private void setoutput ()
        {
            outputdata[0] = name;
            outputdata[1] = tariffname;

            outputdescription[0] = "Name";
            outputdescription[1] = "Tariff Name";

            doubledecision local = new doubledecision ();
            // Month i goes to slot i + 2. For example, March is values[2], which lands in
            // outputdata[4] and pairs with the description "March Value".
            for (int i = 0; i < 12; i++) {
                outputdata[i + 2] = local.stringoutput (values[i]);
            }
            outputdescription[2] = "January Value";
            outputdescription[3] = "February Value";
            outputdescription[4] = "March Value";
            outputdescription[5] = "April Value";
            outputdescription[6] = "May Value";
            outputdescription[7] = "June Value";
            outputdescription[8] = "July Value";
            outputdescription[9] = "August Value";
            outputdescription[10] = "September Value";
            outputdescription[11] = "October Value";
            outputdescription[12] = "November Value";
            outputdescription[13] = "December Value";
        }

        public void writeout (StreamWriter sw)
        {
            setoutput ();
            basicwriteout length4 = new basicwriteout ();
            // 13 is the index of the December slot, the last one filled.
            length4.write (sw, objecttype, 13, outputdata, outputdescription);
        }
    }

    /// <summary>
    /// Holds a qualify rule for a tariff. Its arrays are public, and setoutput fills all eight
    /// slots, from index 0 to 7.
    /// </summary>
    public class EPUtilitycostqualify
    {
        private string objecttype = "UtilityCost:Qualify";
        public string name;
        public string tariffname;
        /// <summary>
        /// When true, slot 2 takes othervariablename and demandorenergy is ignored.
        /// </summary>
        public bool othervariable;
        /// <summary>
        /// 0 selects "totalEnergy" and 1 selects "totalDemand". Any other value, with othervariable
        /// false, leaves slot 2 unchanged.
        /// </summary>
        public int demandorenergy;
        public string othervariablename;
        /// <summary>
        /// 0 writes "Minimum" and 1 writes "Maximum".
        /// </summary>
        public int qualifytype;
        /// <summary>
        /// Selects whether slot 4 holds thresholdvariablename or thresholdvalue formatted as a
        /// number.
        /// </summary>
        public bool variabletheshold;
        public double thresholdvalue;
        public string thresholdvariablename;
        /// <summary>
        /// Season codes run 0 to 4, from Annual through Fall, using the same numbering as the
        /// charge classes' seasonchoice.
        /// </summary>
        public int season;
        /// <summary>
        /// 0 writes "Count" and 1 writes "Consecutive".
        /// </summary>
        public int thresholdtest;
        public double nmonths;

        public string[] outputdata = new string[8];
        public string[] outputdescription = new string[8];

        private void setoutput ()
        {
            outputdata[0] = name;
            outputdata[1] = tariffname;
            // The othervariable flag is checked first, so a true flag wins over any demandorenergy
            // code.
            if (othervariable) { outputdata[2] = othervariablename; }
            else if (demandorenergy == 0) { outputdata[2] = "totalEnergy"; }
            else if (demandorenergy == 1) { outputdata[2] = "totalDemand"; }
            if (qualifytype == 0) { outputdata[3] = "Minimum"; }
            else if (qualifytype == 1) { outputdata[3] = "Maximum"; }
            doubledecision local = new doubledecision ();
            if (variabletheshold) { outputdata[4] = thresholdvariablename; }
            else { outputdata[4] = local.stringoutput (thresholdvalue); }
            if (season == 0) { outputdata[5] = "Annual"; }
            else if (season == 1) { outputdata[5] = "Winter"; }
            else if (season == 2) { outputdata[5] = "Spring"; }
            else if (season == 3) { outputdata[5] = "Summer"; }
            else if (season == 4) { outputdata[5] = "Fall"; }
            if (thresholdtest == 0) { outputdata[6] = "Count"; }
            else if (thresholdtest == 1) { outputdata[6] = "Consecutive"; }
            // nmonths is a double, so it is formatted through stringoutput like the other numbers
            // rather than being written as an integer.
            outputdata[7] = local.stringoutput (nmonths);

            outputdescription[0] = "Name";
            outputdescription[1] = "Tariff Name";
            outputdescription[2] = "Variable Name";
            outputdescription[3] = "Qualify Type";
            outputdescription[4] = "Threshold Value or Variable Name";
            outputdescription[5] = "Season";
            outputdescription[6] = "Threshold Test";
            outputdescription[7] = "Number of Months";
        }
    }

    /// <summary>
    /// Holds a single-rate charge. The source, season and category are kept as codes and turned
    /// back into keywords by setoutput.
    /// </summary>
    public class EPutilitycostsimplecharge
    {
        private string objecttype = "UtilityCost:Charge:Simple";
        public string chargevariablename;
        public string tariffname;
        /// <summary>
        /// Codes 0 to 11 map to fixed source keywords. Code 12 means slot 2 is filled from
        /// othersourcevariable instead.
        /// </summary>
        public int sourcevariable;
        public string othersourcevariable;
        public int season;
        /// <summary>
        /// Category code from categorychoice, from 0 to 9.
        /// </summary>
        public int categoryvariable;
        public double costperunit;
        /// <summary>
        /// Selects whether slot 5 holds variablecostname or costperunit formatted as a number.
        /// </summary>
        public bool variablecost;
        public string variablecostname;

        private string[] outputdata = new string[6];
        private string[] outputdescription = new string[6];

        /// <summary>
        /// Each of these preset methods resets the charge to a named template with an empty tariff
        /// name, an Annual season and a cost of zero. Only the name, the source code and the
        /// category code differ between them.
        /// </summary>
        private void simpleenergycharge ()
        {
            chargevariablename = "Simple Energy Charge";
            tariffname = "";
            sourcevariable = 0;
            season = 0;
            categoryvariable = 0;
            costperunit = 0;
        }

        private void simpledemandcharge ()
        {
            chargevariablename = "Simple Demand Charge";
            tariffname = "";
            sourcevariable = 1;
            season = 0;
            categoryvariable = 1;
            costperunit = 0;
        }

        /// <summary>
        /// Source code 12 makes setoutput write othersourcevariable, which this preset does not
        /// assign, so that field keeps whatever value it already had.
        /// </summary>
        private void simpleservicecharge ()
        {
            chargevariablename = "Simple Service Charge";
            tariffname = "";
            sourcevariable = 12;
            season = 0;
            categoryvariable = 2;
            costperunit = 0;
        }

        private void simpleadjustmentcharge ()
        {
            chargevariablename = "Simple Adjustment Charge";
            tariffname = "";
            sourcevariable = 12;
            season = 0;
            categoryvariable = 4;
            costperunit = 0;
        }

        private void simplesurcharge ()
        {
            chargevariablename = "Simple Surcharge";
            tariffname = "";
            sourcevariable = 12;
            season = 0;
            categoryvariable = 5;
            costperunit = 0;
        }

        /// <summary>
        /// Draws on the SubTotal source (code 11) and files the charge under the Taxes category
        /// (code 7).
        /// </summary>
        private void simpletax ()
        {
            chargevariablename = "Simple Tax";
            tariffname = "";
            sourcevariable = 11;
            season = 0;
            categoryvariable = 7;
            costperunit = 0;
        }

        /// <summary>
        /// Accepts only a few case spellings for each keyword. For the off-peak and mid-peak
        /// keywords, only two spellings are accepted. Any other string, including null, returns 12.
        /// The input string itself is not kept, so for code 12 the name must also be stored in
        /// othersourcevariable for setoutput to write it.
        /// </summary>
        public int sourcevariablechoice (string input)
        {
            int local = 0;
            if (input == "totalEnergy" || input == "TotalEnergy" || input == "totalenergy" || input == "Totalenergy") { local = 0; }
            else if (input == "totalDemand" || input == "TotalDemand" || input == "totaldemand" || input == "Totaldemand") { local = 1; }
            else if (input == "peakEnergy" || input == "PeakEnergy" || input == "peakenergy" || input == "Peakenergy") { local = 2; }
            else if (input == "peakDemand" || input == "PeakDemand" || input == "peakdemand" || input == "Peakdemand") { local = 3; }
            else if (input == "shoulderEnergy" || input == "ShoulderEnergy" || input == "shoulderenergy" || input == "Shoulderenergy") { local = 4; }
            else if (input == "shoulderDemand" || input == "ShoulderDemand" || input == "shoulderdemand" || input == "Shoulderdemand") { local = 5; }
            else if (input == "offPeakEnergy" || input == "OffPeakEnergy") { local = 6; }
            else if (input == "offPeakDemand" || input == "OffPeakDemand") { local = 7; }
            else if (input == "midPeakEnergy" || input == "MidPeakEnergy") { local = 8; }
            else if (input == "midPeakDemand" || input == "MidPeakDemand") { local = 9; }
            else if (input == "Basis" || input == "basis") { local = 10; }
            else if (input == "SubTotal" || input == "subTotal" || input == "subtotal" || input == "Subtotal") { local = 11; }
            else { local = 12; }
            return local;
        }

        /// <summary>
        /// Matching is exact and case-sensitive. Anything unrecognized returns 0, which is Annual.
        /// </summary>
        public int seasonchoice (string input)
        {
            int local = 0;
            if (input == "Annual") { local = 0; }
            else if (input == "Winter") { local = 1; }
            else if (input == "Spring") { local = 2; }
            else if (input == "Summer") { local = 3; }
            else if (input == "Fall") { local = 4; }
            return local;
        }

        /// <summary>
        /// Unrecognized or null input returns 0, which is EnergyCharges. Note that category 6 is
        /// written back as "Subtotal", while source code 11 is written as "SubTotal".
        /// </summary>
        public int categorychoice (string input)
        {
            int local = 0;
            if (input == "EnergyCharges" || input == "Energycharges" || input == "energycharges" || input == "energyCharges") { local = 0; }
            else if (input == "DemandCharges" || input == "Demandcharges" || input == "demandcharges" || input == "demandCharges") { local = 1; }
            else if (input == "ServiceCharges" || input == "Servicecharges" || input == "servicecharges" || input == "serviceCharges") { local = 2; }
            else if (input == "Basis" || input == "basis") { local = 3; }
            else if (input == "Adjustment" || input == "adjustment") { local = 4; }
            else if (input == "Surcharge" || input == "surcharge") { local = 5; }
            else if (input == "Subtotal" || input == "SubTotal" || input == "subtotal" || input == "subTotal") { local = 6; }
            else if (input == "Taxes" || input == "taxes") { local = 7; }
            else if (input == "Total" || input == "total") { local = 8; }
            else if (input == "NotIncluded" || input == "Notincluded" || input == "notincluded" || input == "notIncluded") { local = 9; }
            return local;
        }

        /// <summary>
        /// Fills the six slots, indexes 0 to 5. A code outside its range leaves the matching slot
        /// unchanged.
        /// </summary>
        private void setoutput ()
        {
            outputdata[0] = chargevariablename;
            outputdata[1] = tariffname;
            if (sourcevariable == 0) { outputdata[2] = "totalEnergy"; }
            else if (sourcevariable == 1) { outputdata[2] = "totalDemand"; }
            else if (sourcevariable == 2) { outputdata[2] = "peakEnergy"; }
            else if (sourcevariable == 3) { outputdata[2] = "peakDemand"; }
            else if (sourcevariable == 4) { outputdata[2] = "shoulderEnergy"; }
            else if (sourcevariable == 5) { outputdata[2] = "shoulderDemand"; }
            else if (sourcevariable == 6) { outputdata[2] = "offPeakEnergy"; }
            else if (sourcevariable == 7) { outputdata[2] = "offPeakDemand"; }
            else if (sourcevariable == 8) { outputdata[2] = "midPeakEnergy"; }
            else if (sourcevariable == 9) { outputdata[2] = "midPeakDemand"; }
            else if (sourcevariable == 10) { outputdata[2] = "Basis"; }
            else if (sourcevariable == 11) { outputdata[2] = "SubTotal"; }
            else if (sourcevariable == 12) { outputdata[2] = othersourcevariable; }
            if (season == 0) { outputdata[3] = "Annual"; }
            else if (season == 1) { outputdata[3] = "Winter"; }
            else if (season == 2) { outputdata[3] = "Spring"; }
            else if (season == 3) { outputdata[3] = "Summer"; }
            else if (season == 4) { outputdata[3] = "Fall"; }
            if (categoryvariable == 0) { outputdata[4] = "EnergyCharges"; }
            else if (categoryvariable == 1) { outputdata[4] = "DemandCharges"; }
            else if (categoryvariable == 2) { outputdata[4] = "ServiceCharges"; }
            else if (categoryvariable == 3) { outputdata[4] = "Basis"; }
            else if (categoryvariable == 4) { outputdata[4] = "Adjustment"; }
            else if (categoryvariable == 5) { outputdata[4] = "Surcharge"; }
            else if (categoryvariable == 6) { outputdata[4] = "Subtotal"; }
            else if (categoryvariable == 7) { outputdata[4] = "Taxes"; }
            else if (categoryvariable == 8) { outputdata[4] = "Total"; }
            else if (categoryvariable == 9) { outputdata[4] = "NotIncluded"; }
            doubledecision v = new doubledecision ();
            // The flag decides the content of slot 5: a variable name, or the numeric cost per
            // unit.
            if (variablecost) { outputdata[5] = variablecostname; }
            else { outputdata[5] = v.stringoutput (costperunit); }
            outputdescription[0] = "Charge Variable Name";
            outputdescription[1] = "Tariff Name";
            outputdescription[2] = "Source Variable";
            outputdescription[3] = "Season";
            outputdescription[4] = "Category Variable Name";
            outputdescription[5] = "Cost per Unit Value or Variable Name";
        }

        public void writeout (StreamWriter sw)
        {
            setoutput ();
            basicwriteout length3 = new basicwriteout ();
            // 5 is the highest index that setoutput fills.
            length3.write (sw, objecttype, 5, outputdata, outputdescription);
        }
    }

    /// <summary>
    /// Holds a tiered charge of up to 15 blocks, each with a size and a cost per unit. The layout
    /// of the written fields grows with nblocks.
    /// </summary>
    public class EPutilitycostblockcharge
    {
        private string objecttype = "UtilityCost:Charge:Block";
        /// <summary>
        /// The number of active blocks. It must stay within 0 to 15, because the block arrays hold
        /// 15 entries and setoutput writes two slots per block after the seven fixed ones.
        /// </summary>
        public int nblocks;
        public string chargevariablename;
        public string tariffname;
        public int sourcevariable;
        public string othersourcevariable;
        /// <summary>
        /// Only the first nblocks entries of blocksize and blockcost are read when writing.
        /// </summary>
        public double[] blocksize = new double[15];
        public double[] blockcost = new double[15];
        /// <summary>
        /// When true, the size of the last active block is written as the keyword "remaining" in
        /// place of its number, while its cost is still written.
        /// </summary>
        public bool remaining;
        public int season;
        /// <summary>
        /// Category code from categorychoice, from 0 to 9, despite the name.
        /// </summary>
        public int categoryvariablename;
        public string remainingintovariable;
        public string blocksizemultiplier;

        /// <summary>
        /// 37 slots: 7 fixed fields plus 2 for each of at most 15 blocks.
        /// </summary>
        private string[] outputdata = new string[37];
        private string[] outputdescription = new string[37];

        /// <summary>
        /// The presets set nblocks to 3 and zero only the first three block entries. Entries from 3
        /// up keep their previous values but are not written while nblocks is 3.
        /// </summary>
        private void simpleenergycharge ()
        {
            chargevariablename = "Stepped Energy Charge";
            tariffname = "";
            sourcevariable = 0;
            season = 0;
            categoryvariablename = 0;
            remainingintovariable = "";
            blocksizemultiplier = "";
            nblocks = 3;
            for (int i = 0; i < nblocks; i++) {
                blocksize[i] = 0;
                blockcost[i] = 0;
            }
        }

        private void simpledemandcharge ()
        {
            chargevariablename = "Stepped Demand Charge";
            tariffname = "";
            sourcevariable = 1;
            season = 0;
            categoryvariablename = 1;
            remainingintovariable = "";
            blocksizemultiplier = "";
            nblocks = 3;
            for (int i = 0; i < nblocks; i++) {
                blocksize[i] = 0;
                blockcost[i] = 0;
            }
        }

        /// <summary>
        /// Source code 12 means the written source comes from othersourcevariable, which this
        /// preset leaves as it was.
        /// </summary>
        private void simpleservicecharge ()
        {
            chargevariablename = "Stepped Service Charge";
            tariffname = "";
            sourcevariable = 12;
            season = 0;
            categoryvariablename = 2;
            remainingintovariable = "";
            blocksizemultiplier = "";
            nblocks = 3;
            for (int i = 0; i < nblocks; i++) {
                blocksize[i] = 0;
                blockcost[i] = 0;
            }

        }

        private void simpleadjustmentcharge ()
        {
            chargevariablename = "Stepped Adjustment Charge";
            tariffname = "";
            sourcevariable = 12;
            season = 0;
            categoryvariablename = 4;
            remainingintovariable = "";
            blocksizemultiplier = "";
            nblocks = 3;
            for (int i = 0; i < nblocks; i++) {
                blocksize[i] = 0;
                blockcost[i] = 0;
            }
        }

        private void simplesurcharge ()
        {
            chargevariablename = "Stepped Surcharge";
            tariffname = "";
            sourcevariable = 12;
            season = 0;
            categoryvariablename = 5;
            remainingintovariable = "";
            blocksizemultiplier = "";
            nblocks = 3;
            for (int i = 0; i < nblocks; i++) {
                blocksize[i] = 0;
                blockcost[i] = 0;
            }
        }

        private void simpletax ()
        {
            chargevariablename = "Stepped Tax";
            tariffname = "";
            sourcevariable = 11;
            season = 0;
            categoryvariablename = 7;
            remainingintovariable = "";
            blocksizemultiplier = "";
            nblocks = 3;
            for (int i = 0; i < nblocks; i++) {
                blocksize[i] = 0;
                blockcost[i] = 0;
            }
        }

        /// <summary>
        /// Returns the same codes as the simple charge's method of the same name. Unknown or null
        /// input gives 12, which defers to othersourcevariable.
        /// </summary>
        public int sourcevariablechoice (string input)
        {
            int local = 0;
            if (input == "totalEnergy" || input == "TotalEnergy" || input == "totalenergy" || input == "Totalenergy") { local = 0; }
            else if (input == "totalDemand" || input == "TotalDemand" || input == "totaldemand" || input == "Totaldemand") { local = 1; }
            else if (input == "peakEnergy" || input == "PeakEnergy" || input == "peakenergy" || input == "Peakenergy") { local = 2; }
            else if (input == "peakDemand" || input == "PeakDemand" || input == "peakdemand" || input == "Peakdemand") { local = 3; }
            else if (input == "shoulderEnergy" || input == "ShoulderEnergy" || input == "shoulderenergy" || input == "Shoulderenergy") { local = 4; }
            else if (input == "shoulderDemand" || input == "ShoulderDemand" || input == "shoulderdemand" || input == "Shoulderdemand") { local = 5; }
            else if (input == "offPeakEnergy" || input == "OffPeakEnergy") { local = 6; }
            else if (input == "offPeakDemand" || input == "OffPeakDemand") { local = 7; }
            else if (input == "midPeakEnergy" || input == "MidPeakEnergy") { local = 8; }
            else if (input == "midPeakDemand" || input == "MidPeakDemand") { local = 9; }
            else if (input == "Basis" || input == "basis") { local = 10; }
            else if (input == "SubTotal" || input == "subTotal" || input == "subtotal" || input == "Subtotal") { local = 11; }
            else { local = 12; }
            return local;
        }

        public int seasonchoice (string input)
        {
            int local = 0;
            if (input == "Annual") { local = 0; }
            else if (input == "Winter") { local = 1; }
            else if (input == "Spring") { local = 2; }
            else if (input == "Summer") { local = 3; }
            else if (input == "Fall") { local = 4; }
            return local;
        }

        /// <summary>
        /// Unrecognized input returns 0, which is EnergyCharges.
        /// </summary>
        public int categorychoice (string input)
        {
            int local = 0;
            if (input == "EnergyCharges" || input == "Energycharges" || input == "energycharges" || input == "energyCharges") { local = 0; }
            else if (input == "DemandCharges" || input == "Demandcharges" || input == "demandcharges" || input == "demandCharges") { local = 1; }
            else if (input == "ServiceCharges" || input == "Servicecharges" || input == "servicecharges" || input == "serviceCharges") { local = 2; }
            else if (input == "Basis" || input == "basis") { local = 3; }
            else if (input == "Adjustment" || input == "adjustment") { local = 4; }
            else if (input == "Surcharge" || input == "surcharge") { local = 5; }
            else if (input == "Subtotal" || input == "SubTotal" || input == "subtotal" || input == "subTotal") { local = 6; }
            else if (input == "Taxes" || input == "taxes") { local = 7; }
            else if (input == "Total" || input == "total") { local = 8; }
            else if (input == "NotIncluded" || input == "Notincluded" || input == "notincluded" || input == "notIncluded") { local = 9; }
            return local;
        }

        private void setoutput ()
        {
            outputdata[0] = chargevariablename;
            outputdata[1] = tariffname;
            if (sourcevariable == 0) { outputdata[2] = "totalEnergy"; }
            else if (sourcevariable == 1) { outputdata[2] = "totalDemand"; }
            else if (sourcevariable == 2) { outputdata[2] = "peakEnergy"; }
            else if (sourcevariable == 3) { outputdata[2] = "peakDemand"; }
            else if (sourcevariable == 4) { outputdata[2] = "shoulderEnergy"; }
            else if (sourcevariable == 5) { outputdata[2] = "shoulderDemand"; }
            else if (sourcevariable == 6) { outputdata[2] = "offPeakEnergy"; }
            else if (sourcevariable == 7) { outputdata[2] = "offPeakDemand"; }
            else if (sourcevariable == 8) { outputdata[2] = "midPeakEnergy"; }
            else if (sourcevariable == 9) { outputdata[2] = "midPeakDemand"; }
            else if (sourcevariable == 10) { outputdata[2] = "Basis"; }
            else if (sourcevariable == 11) { outputdata[2] = "SubTotal"; }
            else if (sourcevariable == 12) { outputdata[2] = othersourcevariable; }
            if (season == 0) { outputdata[3] = "Annual"; }
            else if (season == 1) { outputdata[3] = "Winter"; }
            else if (season == 2) { outputdata[3] = "Spring"; }
            else if (season == 3) { outputdata[3] = "Summer"; }
            else if (season == 4) { outputdata[3] = "Fall"; }
            if (categoryvariablename == 0) { outputdata[4] = "EnergyCharges"; }
            else if (categoryvariablename == 1) { outputdata[4] = "DemandCharges"; }
            else if (categoryvariablename == 2) { outputdata[4] = "ServiceCharges"; }
            else if (categoryvariablename == 3) { outputdata[4] = "Basis"; }
            else if (categoryvariablename == 4) { outputdata[4] = "Adjustment"; }
            else if (categoryvariablename == 5) { outputdata[4] = "Surcharge"; }
            else if (categoryvariablename == 6) { outputdata[4] = "Subtotal"; }
            else if (categoryvariablename == 7) { outputdata[4] = "Taxes"; }
            else if (categoryvariablename == 8) { outputdata[4] = "Total"; }
            else if (categoryvariablename == 9) { outputdata[4] = "NotIncluded"; }
            outputdata[5] = remainingintovariable;
            outputdata[6] = blocksizemultiplier;
            doubledecision data = new doubledecision ();
            // Block i puts its size at slot 2i + 7 and its cost at slot 2i + 8. For example, with
            // nblocks = 3, sizes land at 7, 9 and 11 and costs at 8, 10 and 12. If remaining is
            // true, slot 11 holds "remaining".
            for (int i = 0; i < nblocks; i++) {
                if (i == nblocks - 1 && remaining) { outputdata[2 * i + 7] = "remaining"; }
                else { outputdata[2 * i + 7] = data.stringoutput (blocksize[i]); }
                outputdata[2 * i + 8] = data.stringoutput (blockcost[i]);
            }

            outputdescription[0] = "Charge Variable Name";
            outputdescription[1] = "Tariff Name";
            outputdescription[2] = "Source Variable";
            outputdescription[3] = "Season";
            outputdescription[4] = "Category Variable Name";
            outputdescription[5] = "Remaining Into Variable";
            outputdescription[6] = "Block Size Multiplier Value or Variable Name";
            for (int i = 0; i < nblocks; i++) {
                // Descriptions number blocks from 1, so array index 0 is labelled "Block Size 1".
                outputdescription[2 * i + 7] = "Block Size " + (i + 1) + " Value or Variable Name";
                outputdescription[2 * i + 8] = "Block " + (i + 1) + " Cost per Unit Value or Variable Name";
            }
        }

        public void writeout (StreamWriter sw)
        {
            // Gives the index of the last cost slot, 2(nblocks - 1) + 8. For example, nblocks = 3
            // gives 12. With nblocks = 0 it gives 6, so only the seven fixed fields are written.
            // It depends only on nblocks, so computing it before setoutput gives the same result.
            int nfields = 2 * (nblocks - 1) + 8;
            setoutput ();
            basicwriteout length2 = new basicwriteout ();
            length2.write (sw, objecttype, nfields, outputdata, outputdescription);
        }
    }
}
