/*
 * Builds tariff charge definitions for one tariff in this form, always the entry at
 * alltariff[thistotaltariff]. The names inside each definition follow that tariff's rp.ratetype,
 * with separate spellings for ratetype 0, 1, 2 and 3. setupvariabledemand reads the flags from
 * checktimes and fills the demand-charge slots that apply, then always ends with
 * setupvariabledemandextra. setupblockconsumption1, 2 and 3 each build three chained block
 * charges: annual with season 0, summer with season 3, and winter with season 1. Each then calls
 * its matching setupblockconsumptionvariables method, which records the two chain variable names.
 * Every method reads rp.tariffname or rp.ratetype, so the tariff index and its sub-objects must
 * already be set before any of them runs.
 */
using System.Windows.Forms;
namespace WindowsFormsApplication1 {
    public partial class Form55 : Form {
        /// <summary>
        /// Fills demand-charge slot 4 and its monthly-cost companion; setupvariabledemand calls it
        /// only when checktimes sets a[3]. Both variableelectric and monthlycharges must have at
        /// least five entries, or the index 4 writes throw.
        /// </summary>
        private void setupvcd4() {
            // A fresh object replaces whatever slot 4 held, so calling this again discards any
            // edits made to the previous charge.
            this.alltariff[this.thistotaltariff].variabledemand.variableelectric[4] = new EnergyPlusLibrary.EPutilitycostsimplecharge();
            this.alltariff[this.thistotaltariff].variabledemand.variableelectric[4].tariffname = this.alltariff[this.thistotaltariff].rp.tariffname;
            // Slot 4 uses category 0, season 0, a variable cost and source 5. The charge and
            // variable-cost names are added by the switch below.
            this.alltariff[this.thistotaltariff].variabledemand.variableelectric[4].categoryvariable = 0;
            this.alltariff[this.thistotaltariff].variabledemand.variableelectric[4].season = 0;
            this.alltariff[this.thistotaltariff].variabledemand.variableelectric[4].variablecost = true;
            this.alltariff[this.thistotaltariff].variabledemand.variableelectric[4].sourcevariable = 5;
            // The switch has no default. For a ratetype outside 0 to 3, both names keep whatever
            // the new object was constructed with.
            switch ( this.alltariff[this.thistotaltariff].rp.ratetype ) {
            case 0:
                this.alltariff[this.thistotaltariff].variabledemand.variableelectric[4].chargevariablename = "MonthlyShoulderDemandCharges";
                this.alltariff[this.thistotaltariff].variabledemand.variableelectric[4].variablecostname = "MonthlyShoulderDemandVariable";
                break;
            case 1:
                this.alltariff[this.thistotaltariff].variabledemand.variableelectric[4].chargevariablename = "MonthlyShoulderGasDemandCharges";
                this.alltariff[this.thistotaltariff].variabledemand.variableelectric[4].variablecostname = "MonthlyShoulderGasDemandVariable";
                break;
            case 2:
                this.alltariff[this.thistotaltariff].variabledemand.variableelectric[4].chargevariablename = "MonthlyShoulderFuelDemandCharges";
                this.alltariff[this.thistotaltariff].variabledemand.variableelectric[4].variablecostname = "MonthlyShoulderFuelDemandVariable";
                break;
            case 3:
                this.alltariff[this.thistotaltariff].variabledemand.variableelectric[4].chargevariablename = "MonthlyShoulderWaterDemandCharges";
                this.alltariff[this.thistotaltariff].variabledemand.variableelectric[4].variablecostname = "MonthlyShoulderWaterDemandVariable";
                break;
            }

            // Must run after the switch, because the companion's name is copied from
            // variablecostname. For example, ratetype 1 gives the name
            // "MonthlyShoulderGasDemandVariable".
            this.alltariff[this.thistotaltariff].variabledemand.monthlycharges[4] = new EnergyPlusLibrary.EPUtilitycostvariable();
            this.alltariff[this.thistotaltariff].variabledemand.monthlycharges[4].tariffname = this.alltariff[this.thistotaltariff].rp.tariffname;
            this.alltariff[this.thistotaltariff].variabledemand.monthlycharges[4].name = this.alltariff[this.thistotaltariff].variabledemand.variableelectric[4].variablecostname;
            // Exactly twelve monthly values are zeroed, so values must have at least twelve
            // entries. Any value after index 11 is left as constructed.
            for ( int i = 0 ; i < 12 ; i++ ) {
                this.alltariff[this.thistotaltariff].variabledemand.monthlycharges[4].values[i] = 0;
            }
        }
        /// <summary>
        /// Builds the single extra demand charge simple2 with a cost per unit of 0, category 1,
        /// source 1 and season 0. setupvariabledemand calls it after all the period slots are
        /// filled.
        /// </summary>
        private void setupvariabledemandextra() {
            this.alltariff[this.thistotaltariff].variabledemand.simple2 = new EnergyPlusLibrary.EPutilitycostsimplecharge();
            this.alltariff[this.thistotaltariff].variabledemand.simple2.tariffname = this.alltariff[this.thistotaltariff].rp.tariffname;
            this.alltariff[this.thistotaltariff].variabledemand.simple2.season = 0;
            this.alltariff[this.thistotaltariff].variabledemand.simple2.categoryvariable = 1;
            this.alltariff[this.thistotaltariff].variabledemand.simple2.costperunit = 0;
            this.alltariff[this.thistotaltariff].variabledemand.simple2.sourcevariable = 1;
            // Only the charge name depends on ratetype; the other fields are the same for every
            // fuel. With no default branch, a ratetype outside 0 to 3 leaves chargevariablename
            // unset by this method.
            switch ( this.alltariff[this.thistotaltariff].rp.ratetype ) {
            case 0:
                this.alltariff[this.thistotaltariff].variabledemand.simple2.chargevariablename = "AdditionalDemandCharge";
                break;
            case 1:
                this.alltariff[this.thistotaltariff].variabledemand.simple2.chargevariablename = "AdditionalGasDemandCharge";
                break;
            case 2:
                this.alltariff[this.thistotaltariff].variabledemand.simple2.chargevariablename = "AdditionalFuelDemandCharge";
                break;
            case 3:
                this.alltariff[this.thistotaltariff].variabledemand.simple2.chargevariablename = "AdditionalWaterDemandCharge";
                break;
            }
        }
        /// <summary>
        /// Chooses which demand-charge slots to build from the flags returned by checktimes. Only
        /// a[1], a[2] and a[3] are read here, so the array must have at least four elements.
        /// </summary>
        private void setupvariabledemand() {
            bool[] a = new bool[4];
            // The array created on the line above is replaced by the result of checktimes. Only
            // the returned array's contents decide what follows.
            a = checktimes();
            // The first step is either-or. With no flag set, setupvcd1 builds the base slot; with
            // any flag set, setupvcd1p builds it instead. For example, flags false, true, false
            // run setupvcd1p, then setupvcd3, then setupvariabledemandextra.
            if ( a[1] == false && a[2] == false && a[3] == false ) {
                setupvcd1();
            }
            else {
                setupvcd1p();
            }

            // Each later flag adds its own slot on its own, so several can run in one call. a[1]
            // adds setupvcd2, a[2] adds setupvcd3, and a[3] adds setupvcd4.
            if ( a[1] ) {
                setupvcd2();
            }

            if ( a[2] ) {
                setupvcd3();
            }

            if ( a[3] ) {
                setupvcd4();
            }
            // Runs on every path, after whichever period slots were built.
            setupvariabledemandextra();

        }
        /// <summary>
        /// Stores the two annual chain names in blockvariablenames[0] and [1]. They are the same
        /// strings setupblockconsumption1 assigns as remainingintovariable on its first and second
        /// block charges. For ratetype 2 they are "blockannualfv1" and "blockannualfv2". A ratetype
        /// outside 0 to 3 leaves the array as it was.
        /// </summary>
        private void setupblockconsumptionvariables1() {
            switch ( this.alltariff[this.thistotaltariff].rp.ratetype ) {
            case 0:
                this.alltariff[this.thistotaltariff].blockconsumption.blockvariablenames[0] = "blockannualv1";
                this.alltariff[this.thistotaltariff].blockconsumption.blockvariablenames[1] = "blockannualv2";
                break;
            case 1:
                this.alltariff[this.thistotaltariff].blockconsumption.blockvariablenames[0] = "blockannualgv1";
                this.alltariff[this.thistotaltariff].blockconsumption.blockvariablenames[1] = "blockannualgv2";
                break;
            case 2:
                this.alltariff[this.thistotaltariff].blockconsumption.blockvariablenames[0] = "blockannualfv1";
                this.alltariff[this.thistotaltariff].blockconsumption.blockvariablenames[1] = "blockannualfv2";
                break;
            case 3:
                this.alltariff[this.thistotaltariff].blockconsumption.blockvariablenames[0] = "blockannualwv1";
                this.alltariff[this.thistotaltariff].blockconsumption.blockvariablenames[1] = "blockannualwv2";
                break;
            }
        }
        /// <summary>
        /// Summer counterpart of the annual names, written to summerblockvariablenames. It matches
        /// the remainingintovariable strings set in setupblockconsumption2, where ratetype 3 gives
        /// "blocksummerwv1" and "blocksummerwv2".
        /// </summary>
        private void setupblockconsumptionvariables2() {
            switch ( this.alltariff[this.thistotaltariff].rp.ratetype ) {
            case 0:
                this.alltariff[this.thistotaltariff].blockconsumption.summerblockvariablenames[0] = "blocksummerv1";
                this.alltariff[this.thistotaltariff].blockconsumption.summerblockvariablenames[1] = "blocksummerv2";
                break;
            case 1:
                this.alltariff[this.thistotaltariff].blockconsumption.summerblockvariablenames[0] = "blocksummergv1";
                this.alltariff[this.thistotaltariff].blockconsumption.summerblockvariablenames[1] = "blocksummergv2";
                break;
            case 2:
                this.alltariff[this.thistotaltariff].blockconsumption.summerblockvariablenames[0] = "blocksummerfv1";
                this.alltariff[this.thistotaltariff].blockconsumption.summerblockvariablenames[1] = "blocksummerfv2";
                break;
            case 3:
                this.alltariff[this.thistotaltariff].blockconsumption.summerblockvariablenames[0] = "blocksummerwv1";
                this.alltariff[this.thistotaltariff].blockconsumption.summerblockvariablenames[1] = "blocksummerwv2";
                break;
            }
        }
        /// <summary>
        /// Winter counterpart, written to winterblockvariablenames. The strings match those set in
        /// setupblockconsumption3, and an unmatched ratetype leaves the array untouched.
        /// </summary>
        private void setupblockconsumptionvariables3() {
            switch ( this.alltariff[this.thistotaltariff].rp.ratetype ) {
            case 0:
                this.alltariff[this.thistotaltariff].blockconsumption.winterblockvariablenames[0] = "blockwinterv1";
                this.alltariff[this.thistotaltariff].blockconsumption.winterblockvariablenames[1] = "blockwinterv2";
                break;
            case 1:
                this.alltariff[this.thistotaltariff].blockconsumption.winterblockvariablenames[0] = "blockwintergv1";
                this.alltariff[this.thistotaltariff].blockconsumption.winterblockvariablenames[1] = "blockwintergv2";
                break;
            case 2:
                this.alltariff[this.thistotaltariff].blockconsumption.winterblockvariablenames[0] = "blockwinterfv1";
                this.alltariff[this.thistotaltariff].blockconsumption.winterblockvariablenames[1] = "blockwinterfv2";
                break;
            case 3:
                this.alltariff[this.thistotaltariff].blockconsumption.winterblockvariablenames[0] = "blockwinterwv1";
                this.alltariff[this.thistotaltariff].blockconsumption.winterblockvariablenames[1] = "blockwinterwv2";
                break;
            }
        }
        /// <summary>
        /// Writes spring chain names to springblockvariablenames using the same per-ratetype
        /// pattern, with letters g, f and w inserted for ratetypes 1, 2 and 3. No spring block
        /// charges are built in this file.
        /// </summary>
        private void setupblockconsumptionvariables4() {
            switch ( this.alltariff[this.thistotaltariff].rp.ratetype ) {
            case 0:
                this.alltariff[this.thistotaltariff].blockconsumption.springblockvariablenames[0] = "blockspringv1";
                this.alltariff[this.thistotaltariff].blockconsumption.springblockvariablenames[1] = "blockspringv2";
                break;
            case 1:
                this.alltariff[this.thistotaltariff].blockconsumption.springblockvariablenames[0] = "blockspringgv1";
                this.alltariff[this.thistotaltariff].blockconsumption.springblockvariablenames[1] = "blockspringgv2";
                break;
            case 2:
                this.alltariff[this.thistotaltariff].blockconsumption.springblockvariablenames[0] = "blockspringfv1";
                this.alltariff[this.thistotaltariff].blockconsumption.springblockvariablenames[1] = "blockspringfv2";
                break;
            case 3:
                this.alltariff[this.thistotaltariff].blockconsumption.springblockvariablenames[0] = "blockspringwv1";
                this.alltariff[this.thistotaltariff].blockconsumption.springblockvariablenames[1] = "blockspringwv2";
                break;
            }
        }
        /// <summary>
        /// Writes autumn chain names to autumnblockvariablenames in the same pattern as the other
        /// seasons. It also leaves the array unchanged when ratetype is outside 0 to 3.
        /// </summary>
        private void setupblockconsumptionvariables5() {
            switch ( this.alltariff[this.thistotaltariff].rp.ratetype ) {
            case 0:
                this.alltariff[this.thistotaltariff].blockconsumption.autumnblockvariablenames[0] = "blockautumnv1";
                this.alltariff[this.thistotaltariff].blockconsumption.autumnblockvariablenames[1] = "blockautumnv2";
                break;
            case 1:
                this.alltariff[this.thistotaltariff].blockconsumption.autumnblockvariablenames[0] = "blockautumngv1";
                this.alltariff[this.thistotaltariff].blockconsumption.autumnblockvariablenames[1] = "blockautumngv2";
                break;
            case 2:
                this.alltariff[this.thistotaltariff].blockconsumption.autumnblockvariablenames[0] = "blockautumnfv1";
                this.alltariff[this.thistotaltariff].blockconsumption.autumnblockvariablenames[1] = "blockautumnfv2";
                break;
            case 3:
                this.alltariff[this.thistotaltariff].blockconsumption.autumnblockvariablenames[0] = "blockautumnwv1";
                this.alltariff[this.thistotaltariff].blockconsumption.autumnblockvariablenames[1] = "blockautumnwv2";
                break;
            }
        }
        /// <summary>
        /// Builds the annual chain of three block charges, each with three blocks. The first charge
        /// reads source 0. The second and third use source 12 and read from the previous charge's
        /// remainingintovariable through othersourcevariable. The method finishes by recording the
        /// chain names with setupblockconsumptionvariables1.
        /// </summary>
        private void setupblockconsumption1() {
            // The names assigned here are the electric spellings. They remain in place when
            // ratetype is outside 0 to 3, because the switch below has no default.
            this.alltariff[this.thistotaltariff].blockconsumption.blockelectric[0] = new EnergyPlusLibrary.EPutilitycostblockcharge();
            this.alltariff[this.thistotaltariff].blockconsumption.blockelectric[0].chargevariablename = "BlockAnnualElectric1";
            this.alltariff[this.thistotaltariff].blockconsumption.blockelectric[0].tariffname = this.alltariff[this.thistotaltariff].rp.tariffname;
            this.alltariff[this.thistotaltariff].blockconsumption.blockelectric[0].sourcevariable = 0;
            this.alltariff[this.thistotaltariff].blockconsumption.blockelectric[0].season = 0;
            this.alltariff[this.thistotaltariff].blockconsumption.blockelectric[0].categoryvariablename = 0;
            // This name is the link to the next charge. It is copied into
            // blockelectric[1].othersourcevariable after the switch has settled its final
            // spelling.
            this.alltariff[this.thistotaltariff].blockconsumption.blockelectric[0].remainingintovariable = "blockannualv1";
            this.alltariff[this.thistotaltariff].blockconsumption.blockelectric[0].nblocks = 3;
            // Writes blocksize and blockcost for each of the nblocks entries, so both arrays need
            // at least three slots. The defaults are three blocks of size 1000 at cost 0.
            for ( int i = 0 ; i < this.alltariff[this.thistotaltariff].blockconsumption.blockelectric[0].nblocks ; i++ ) {
                this.alltariff[this.thistotaltariff].blockconsumption.blockelectric[0].blocksize[i] = 1000;
                this.alltariff[this.thistotaltariff].blockconsumption.blockelectric[0].blockcost[i] = 0;
            }

            // Second link of the chain: source 12 instead of 0, with its own remainingintovariable
            // that feeds the third charge.
            this.alltariff[this.thistotaltariff].blockconsumption.blockelectric[1] = new EnergyPlusLibrary.EPutilitycostblockcharge();
            this.alltariff[this.thistotaltariff].blockconsumption.blockelectric[1].chargevariablename = "BlockAnnualElectric2";
            this.alltariff[this.thistotaltariff].blockconsumption.blockelectric[1].tariffname = this.alltariff[this.thistotaltariff].rp.tariffname;
            this.alltariff[this.thistotaltariff].blockconsumption.blockelectric[1].sourcevariable = 12;
            this.alltariff[this.thistotaltariff].blockconsumption.blockelectric[1].season = 0;
            this.alltariff[this.thistotaltariff].blockconsumption.blockelectric[1].categoryvariablename = 0;
            this.alltariff[this.thistotaltariff].blockconsumption.blockelectric[1].remainingintovariable = "blockannualv2";
            this.alltariff[this.thistotaltariff].blockconsumption.blockelectric[1].nblocks = 3;
            for ( int i = 0 ; i < this.alltariff[this.thistotaltariff].blockconsumption.blockelectric[1].nblocks ; i++ ) {
                this.alltariff[this.thistotaltariff].blockconsumption.blockelectric[1].blocksize[i] = 1000;
                this.alltariff[this.thistotaltariff].blockconsumption.blockelectric[1].blockcost[i] = 0;
            }

            // The third charge is the end of the chain. It gets an othersourcevariable from the
            // second charge but is given no remainingintovariable here.
            this.alltariff[this.thistotaltariff].blockconsumption.blockelectric[2] = new EnergyPlusLibrary.EPutilitycostblockcharge();
            this.alltariff[this.thistotaltariff].blockconsumption.blockelectric[2].chargevariablename = "BlockAnnualElectric3";
            this.alltariff[this.thistotaltariff].blockconsumption.blockelectric[2].tariffname = this.alltariff[this.thistotaltariff].rp.tariffname;
            this.alltariff[this.thistotaltariff].blockconsumption.blockelectric[2].sourcevariable = 12;
            this.alltariff[this.thistotaltariff].blockconsumption.blockelectric[2].season = 0;
            this.alltariff[this.thistotaltariff].blockconsumption.blockelectric[2].categoryvariablename = 0;
            this.alltariff[this.thistotaltariff].blockconsumption.blockelectric[2].nblocks = 3;
            for ( int i = 0 ; i < this.alltariff[this.thistotaltariff].blockconsumption.blockelectric[2].nblocks ; i++ ) {
                this.alltariff[this.thistotaltariff].blockconsumption.blockelectric[2].blocksize[i] = 1000;
                this.alltariff[this.thistotaltariff].blockconsumption.blockelectric[2].blockcost[i] = 0;
            }

            // Rewrites the charge names and the two link names for the fuel type. Case 0 writes
            // back the same electric strings already assigned above.
            switch ( this.alltariff[this.thistotaltariff].rp.ratetype ) {
            case 0:
                this.alltariff[this.thistotaltariff].blockconsumption.blockelectric[0].chargevariablename = "BlockAnnualElectric1";
                this.alltariff[this.thistotaltariff].blockconsumption.blockelectric[0].remainingintovariable = "blockannualv1";
                this.alltariff[this.thistotaltariff].blockconsumption.blockelectric[1].chargevariablename = "BlockAnnualElectric2";
                this.alltariff[this.thistotaltariff].blockconsumption.blockelectric[1].remainingintovariable = "blockannualv2";
                this.alltariff[this.thistotaltariff].blockconsumption.blockelectric[2].chargevariablename = "BlockAnnualElectric3";
                break;
            case 1:
                this.alltariff[this.thistotaltariff].blockconsumption.blockelectric[0].chargevariablename = "BlockAnnualGas1";
                this.alltariff[this.thistotaltariff].blockconsumption.blockelectric[0].remainingintovariable = "blockannualgv1";
                this.alltariff[this.thistotaltariff].blockconsumption.blockelectric[1].chargevariablename = "BlockAnnualGas2";
                this.alltariff[this.thistotaltariff].blockconsumption.blockelectric[1].remainingintovariable = "blockannualgv2";
                this.alltariff[this.thistotaltariff].blockconsumption.blockelectric[2].chargevariablename = "BlockAnnualGas3";
                break;
            case 2:
                this.alltariff[this.thistotaltariff].blockconsumption.blockelectric[0].chargevariablename = "BlockAnnualFuel1";
                this.alltariff[this.thistotaltariff].blockconsumption.blockelectric[0].remainingintovariable = "blockannualfv1";
                this.alltariff[this.thistotaltariff].blockconsumption.blockelectric[1].chargevariablename = "BlockAnnualFuel2";
                this.alltariff[this.thistotaltariff].blockconsumption.blockelectric[1].remainingintovariable = "blockannualfv2";
                this.alltariff[this.thistotaltariff].blockconsumption.blockelectric[2].chargevariablename = "BlockAnnualFuel3";
                break;
            case 3:
                this.alltariff[this.thistotaltariff].blockconsumption.blockelectric[0].chargevariablename = "BlockAnnualWater1";
                this.alltariff[this.thistotaltariff].blockconsumption.blockelectric[0].remainingintovariable = "blockannualwv1";
                this.alltariff[this.thistotaltariff].blockconsumption.blockelectric[1].chargevariablename = "BlockAnnualWater2";
                this.alltariff[this.thistotaltariff].blockconsumption.blockelectric[1].remainingintovariable = "blockannualwv2";
                this.alltariff[this.thistotaltariff].blockconsumption.blockelectric[2].chargevariablename = "BlockAnnualWater3";
                break;
            }


            // Must stay after the switch. Copying earlier would link the gas, fuel or water
            // charges to the electric names. For example, with ratetype 1 the chain runs
            // blockelectric[0] to "blockannualgv1", then blockelectric[1] to "blockannualgv2",
            // then blockelectric[2].
            this.alltariff[this.thistotaltariff].blockconsumption.blockelectric[1].othersourcevariable = this.alltariff[this.thistotaltariff].blockconsumption.blockelectric[0].remainingintovariable;
            this.alltariff[this.thistotaltariff].blockconsumption.blockelectric[2].othersourcevariable = this.alltariff[this.thistotaltariff].blockconsumption.blockelectric[1].remainingintovariable;

            // Records the same two link names, for the same ratetype, in blockvariablenames.
            setupblockconsumptionvariables1();
        }
        /// <summary>
        /// Summer version of the block chain, using summerblockelectric and season 3. Like the
        /// annual chain, it has three charges, three blocks each of size 1000 at cost 0, and links
        /// made after the ratetype switch. It finishes with setupblockconsumptionvariables2.
        /// </summary>
        private void setupblockconsumption2() {
            this.alltariff[this.thistotaltariff].blockconsumption.summerblockelectric[0] = new EnergyPlusLibrary.EPutilitycostblockcharge();
            this.alltariff[this.thistotaltariff].blockconsumption.summerblockelectric[0].chargevariablename = "BlockSummerElectric1";
            this.alltariff[this.thistotaltariff].blockconsumption.summerblockelectric[0].tariffname = this.alltariff[this.thistotaltariff].rp.tariffname;
            this.alltariff[this.thistotaltariff].blockconsumption.summerblockelectric[0].sourcevariable = 0;
            // All three summer charges carry season 3, where the annual chain uses 0 and the
            // winter chain uses 1.
            this.alltariff[this.thistotaltariff].blockconsumption.summerblockelectric[0].season = 3;
            this.alltariff[this.thistotaltariff].blockconsumption.summerblockelectric[0].categoryvariablename = 0;
            this.alltariff[this.thistotaltariff].blockconsumption.summerblockelectric[0].remainingintovariable = "blocksummerv1";
            this.alltariff[this.thistotaltariff].blockconsumption.summerblockelectric[0].nblocks = 3;
            for ( int i = 0 ; i < this.alltariff[this.thistotaltariff].blockconsumption.summerblockelectric[0].nblocks ; i++ ) {
                this.alltariff[this.thistotaltariff].blockconsumption.summerblockelectric[0].blocksize[i] = 1000;
                this.alltariff[this.thistotaltariff].blockconsumption.summerblockelectric[0].blockcost[i] = 0;
            }

            this.alltariff[this.thistotaltariff].blockconsumption.summerblockelectric[1] = new EnergyPlusLibrary.EPutilitycostblockcharge();
            this.alltariff[this.thistotaltariff].blockconsumption.summerblockelectric[1].chargevariablename = "BlockSummerElectric2";
            this.alltariff[this.thistotaltariff].blockconsumption.summerblockelectric[1].tariffname = this.alltariff[this.thistotaltariff].rp.tariffname;
            this.alltariff[this.thistotaltariff].blockconsumption.summerblockelectric[1].sourcevariable = 12;
            this.alltariff[this.thistotaltariff].blockconsumption.summerblockelectric[1].season = 3;
            this.alltariff[this.thistotaltariff].blockconsumption.summerblockelectric[1].categoryvariablename = 0;
            this.alltariff[this.thistotaltariff].blockconsumption.summerblockelectric[1].remainingintovariable = "blocksummerv2";
            this.alltariff[this.thistotaltariff].blockconsumption.summerblockelectric[1].nblocks = 3;
            for ( int i = 0 ; i < this.alltariff[this.thistotaltariff].blockconsumption.summerblockelectric[1].nblocks ; i++ ) {
                this.alltariff[this.thistotaltariff].blockconsumption.summerblockelectric[1].blocksize[i] = 1000;
                this.alltariff[this.thistotaltariff].blockconsumption.summerblockelectric[1].blockcost[i] = 0;
            }

            this.alltariff[this.thistotaltariff].blockconsumption.summerblockelectric[2] = new EnergyPlusLibrary.EPutilitycostblockcharge();
            this.alltariff[this.thistotaltariff].blockconsumption.summerblockelectric[2].chargevariablename = "BlockSummerElectric3";
            this.alltariff[this.thistotaltariff].blockconsumption.summerblockelectric[2].tariffname = this.alltariff[this.thistotaltariff].rp.tariffname;
            this.alltariff[this.thistotaltariff].blockconsumption.summerblockelectric[2].sourcevariable = 12;
            this.alltariff[this.thistotaltariff].blockconsumption.summerblockelectric[2].season = 3;
            this.alltariff[this.thistotaltariff].blockconsumption.summerblockelectric[2].categoryvariablename = 0;
            this.alltariff[this.thistotaltariff].blockconsumption.summerblockelectric[2].nblocks = 3;
            for ( int i = 0 ; i < this.alltariff[this.thistotaltariff].blockconsumption.summerblockelectric[2].nblocks ; i++ ) {
                this.alltariff[this.thistotaltariff].blockconsumption.summerblockelectric[2].blocksize[i] = 1000;
                this.alltariff[this.thistotaltariff].blockconsumption.summerblockelectric[2].blockcost[i] = 0;
            }

            // With no default branch, a ratetype outside 0 to 3 leaves the electric summer names
            // set above.
            switch ( this.alltariff[this.thistotaltariff].rp.ratetype ) {
            case 0:
                this.alltariff[this.thistotaltariff].blockconsumption.summerblockelectric[0].chargevariablename = "BlockSummerElectric1";
                this.alltariff[this.thistotaltariff].blockconsumption.summerblockelectric[0].remainingintovariable = "blocksummerv1";
                this.alltariff[this.thistotaltariff].blockconsumption.summerblockelectric[1].chargevariablename = "BlockSummerElectric2";
                this.alltariff[this.thistotaltariff].blockconsumption.summerblockelectric[1].remainingintovariable = "blocksummerv2";
                this.alltariff[this.thistotaltariff].blockconsumption.summerblockelectric[2].chargevariablename = "BlockSummerElectric3";
                break;
            case 1:
                this.alltariff[this.thistotaltariff].blockconsumption.summerblockelectric[0].chargevariablename = "BlockSummerGas1";
                this.alltariff[this.thistotaltariff].blockconsumption.summerblockelectric[0].remainingintovariable = "blocksummergv1";
                this.alltariff[this.thistotaltariff].blockconsumption.summerblockelectric[1].chargevariablename = "BlockSummerGas2";
                this.alltariff[this.thistotaltariff].blockconsumption.summerblockelectric[1].remainingintovariable = "blocksummergv2";
                this.alltariff[this.thistotaltariff].blockconsumption.summerblockelectric[2].chargevariablename = "BlockSummerGas3";
                break;
            case 2:
                this.alltariff[this.thistotaltariff].blockconsumption.summerblockelectric[0].chargevariablename = "BlockSummerFuel1";
                this.alltariff[this.thistotaltariff].blockconsumption.summerblockelectric[0].remainingintovariable = "blocksummerfv1";
                this.alltariff[this.thistotaltariff].blockconsumption.summerblockelectric[1].chargevariablename = "BlockSummerFuel2";
                this.alltariff[this.thistotaltariff].blockconsumption.summerblockelectric[1].remainingintovariable = "blocksummerfv2";
                this.alltariff[this.thistotaltariff].blockconsumption.summerblockelectric[2].chargevariablename = "BlockSummerFuel3";
                break;
            case 3:
                this.alltariff[this.thistotaltariff].blockconsumption.summerblockelectric[0].chargevariablename = "BlockSummerWater1";
                this.alltariff[this.thistotaltariff].blockconsumption.summerblockelectric[0].remainingintovariable = "blocksummerwv1";
                this.alltariff[this.thistotaltariff].blockconsumption.summerblockelectric[1].chargevariablename = "BlockSummerWater2";
                this.alltariff[this.thistotaltariff].blockconsumption.summerblockelectric[1].remainingintovariable = "blocksummerwv2";
                this.alltariff[this.thistotaltariff].blockconsumption.summerblockelectric[2].chargevariablename = "BlockSummerWater3";
                break;
            }


            // Runs after the switch, so the second and third summer charges pick up the
            // fuel-specific link names. For ratetype 2, they read "blocksummerfv1" and
            // "blocksummerfv2".
            this.alltariff[this.thistotaltariff].blockconsumption.summerblockelectric[1].othersourcevariable = this.alltariff[this.thistotaltariff].blockconsumption.summerblockelectric[0].remainingintovariable;
            this.alltariff[this.thistotaltariff].blockconsumption.summerblockelectric[2].othersourcevariable = this.alltariff[this.thistotaltariff].blockconsumption.summerblockelectric[1].remainingintovariable;

            // Keeps summerblockvariablenames in step with the two link names just used.
            setupblockconsumptionvariables2();
        }
        /// <summary>
        /// Winter version of the block chain, using winterblockelectric and season 1. It has the
        /// same three-charge, three-block layout and the same linking order, and ends with
        /// setupblockconsumptionvariables3.
        /// </summary>
        private void setupblockconsumption3() {
            this.alltariff[this.thistotaltariff].blockconsumption.winterblockelectric[0] = new EnergyPlusLibrary.EPutilitycostblockcharge();
            this.alltariff[this.thistotaltariff].blockconsumption.winterblockelectric[0].chargevariablename = "BlockWinterElectric1";
            this.alltariff[this.thistotaltariff].blockconsumption.winterblockelectric[0].tariffname = this.alltariff[this.thistotaltariff].rp.tariffname;
            this.alltariff[this.thistotaltariff].blockconsumption.winterblockelectric[0].sourcevariable = 0;
            // Season 1 is set on all three winter charges, so they differ from the summer chain
            // only in this value and in their names.
            this.alltariff[this.thistotaltariff].blockconsumption.winterblockelectric[0].season = 1;
            this.alltariff[this.thistotaltariff].blockconsumption.winterblockelectric[0].categoryvariablename = 0;
            this.alltariff[this.thistotaltariff].blockconsumption.winterblockelectric[0].remainingintovariable = "blockwinterv1";
            this.alltariff[this.thistotaltariff].blockconsumption.winterblockelectric[0].nblocks = 3;
            for ( int i = 0 ; i < this.alltariff[this.thistotaltariff].blockconsumption.winterblockelectric[0].nblocks ; i++ ) {
                this.alltariff[this.thistotaltariff].blockconsumption.winterblockelectric[0].blocksize[i] = 1000;
                this.alltariff[this.thistotaltariff].blockconsumption.winterblockelectric[0].blockcost[i] = 0;
            }
            this.alltariff[this.thistotaltariff].blockconsumption.winterblockelectric[1] = new EnergyPlusLibrary.EPutilitycostblockcharge();
            this.alltariff[this.thistotaltariff].blockconsumption.winterblockelectric[1].chargevariablename = "BlockWinterElectric2";
            this.alltariff[this.thistotaltariff].blockconsumption.winterblockelectric[1].tariffname = this.alltariff[this.thistotaltariff].rp.tariffname;
            this.alltariff[this.thistotaltariff].blockconsumption.winterblockelectric[1].sourcevariable = 12;
            this.alltariff[this.thistotaltariff].blockconsumption.winterblockelectric[1].season = 1;
            this.alltariff[this.thistotaltariff].blockconsumption.winterblockelectric[1].categoryvariablename = 0;
            this.alltariff[this.thistotaltariff].blockconsumption.winterblockelectric[1].remainingintovariable = "blockwinterv2";
            this.alltariff[this.thistotaltariff].blockconsumption.winterblockelectric[1].nblocks = 3;
            for ( int i = 0 ; i < this.alltariff[this.thistotaltariff].blockconsumption.winterblockelectric[1].nblocks ; i++ ) {
                this.alltariff[this.thistotaltariff].blockconsumption.winterblockelectric[1].blocksize[i] = 1000;
                this.alltariff[this.thistotaltariff].blockconsumption.winterblockelectric[1].blockcost[i] = 0;
            }

            this.alltariff[this.thistotaltariff].blockconsumption.winterblockelectric[2] = new EnergyPlusLibrary.EPutilitycostblockcharge();
            this.alltariff[this.thistotaltariff].blockconsumption.winterblockelectric[2].chargevariablename = "BlockWinterElectric3";
            this.alltariff[this.thistotaltariff].blockconsumption.winterblockelectric[2].tariffname = this.alltariff[this.thistotaltariff].rp.tariffname;
            this.alltariff[this.thistotaltariff].blockconsumption.winterblockelectric[2].sourcevariable = 12;
            this.alltariff[this.thistotaltariff].blockconsumption.winterblockelectric[2].season = 1;
            this.alltariff[this.thistotaltariff].blockconsumption.winterblockelectric[2].categoryvariablename = 0;
            this.alltariff[this.thistotaltariff].blockconsumption.winterblockelectric[2].nblocks = 3;
            for ( int i = 0 ; i < this.alltariff[this.thistotaltariff].blockconsumption.winterblockelectric[2].nblocks ; i++ ) {
                this.alltariff[this.thistotaltariff].blockconsumption.winterblockelectric[2].blocksize[i] = 1000;
                this.alltariff[this.thistotaltariff].blockconsumption.winterblockelectric[2].blockcost[i] = 0;
            }

            // Picks the winter charge and link names for the fuel type. Any unmatched ratetype
            // keeps the electric spellings assigned when the charges were created.
            switch ( this.alltariff[this.thistotaltariff].rp.ratetype ) {
            case 0:
                this.alltariff[this.thistotaltariff].blockconsumption.winterblockelectric[0].chargevariablename = "BlockWinterElectric1";
                this.alltariff[this.thistotaltariff].blockconsumption.winterblockelectric[0].remainingintovariable = "blockwinterv1";
                this.alltariff[this.thistotaltariff].blockconsumption.winterblockelectric[1].chargevariablename = "BlockWinterElectric2";
                this.alltariff[this.thistotaltariff].blockconsumption.winterblockelectric[1].remainingintovariable = "blockwinterv2";
                this.alltariff[this.thistotaltariff].blockconsumption.winterblockelectric[2].chargevariablename = "BlockWinterElectric3";
                break;
            case 1:
                this.alltariff[this.thistotaltariff].blockconsumption.winterblockelectric[0].chargevariablename = "BlockWinterGas1";
                this.alltariff[this.thistotaltariff].blockconsumption.winterblockelectric[0].remainingintovariable = "blockwintergv1";
                this.alltariff[this.thistotaltariff].blockconsumption.winterblockelectric[1].chargevariablename = "BlockWinterGas2";
                this.alltariff[this.thistotaltariff].blockconsumption.winterblockelectric[1].remainingintovariable = "blockwintergv2";
                this.alltariff[this.thistotaltariff].blockconsumption.winterblockelectric[2].chargevariablename = "BlockWinterGas3";
                break;
            case 2:
                this.alltariff[this.thistotaltariff].blockconsumption.winterblockelectric[0].chargevariablename = "BlockWinterFuel1";
                this.alltariff[this.thistotaltariff].blockconsumption.winterblockelectric[0].remainingintovariable = "blockwinterfv1";
                this.alltariff[this.thistotaltariff].blockconsumption.winterblockelectric[1].chargevariablename = "BlockWinterFuel2";
                this.alltariff[this.thistotaltariff].blockconsumption.winterblockelectric[1].remainingintovariable = "blockwinterfv2";
                this.alltariff[this.thistotaltariff].blockconsumption.winterblockelectric[2].chargevariablename = "BlockWinterFuel3";
                break;
            case 3:
                this.alltariff[this.thistotaltariff].blockconsumption.winterblockelectric[0].chargevariablename = "BlockWinterWater1";
                this.alltariff[this.thistotaltariff].blockconsumption.winterblockelectric[0].remainingintovariable = "blockwinterwv1";
                this.alltariff[this.thistotaltariff].blockconsumption.winterblockelectric[1].chargevariablename = "BlockWinterWater2";
                this.alltariff[this.thistotaltariff].blockconsumption.winterblockelectric[1].remainingintovariable = "blockwinterwv2";
                this.alltariff[this.thistotaltariff].blockconsumption.winterblockelectric[2].chargevariablename = "BlockWinterWater3";
                break;
            }


            // Linking after the switch keeps each winter charge reading the previous charge's
            // final remainingintovariable. With ratetype 3, for example, these are
            // "blockwinterwv1" and then "blockwinterwv2".
            this.alltariff[this.thistotaltariff].blockconsumption.winterblockelectric[1].othersourcevariable = this.alltariff[this.thistotaltariff].blockconsumption.winterblockelectric[0].remainingintovariable;
            this.alltariff[this.thistotaltariff].blockconsumption.winterblockelectric[2].othersourcevariable = this.alltariff[this.thistotaltariff].blockconsumption.winterblockelectric[1].remainingintovariable;

            // Records the winter link names in winterblockvariablenames using the same ratetype
            // choice.
            setupblockconsumptionvariables3();
        }
    }
}
