/*
 * Builds the block-charge records for the tariff at alltariff[thistotaltariff]: spring and autumn
 * block consumption, annual block demand, and a zero-cost simple charge. Each block set is three
 * EPutilitycostblockcharge objects chained in order, where a charge's remainingintovariable
 * becomes the next one's othersourcevariable. rp.ratetype (0 electric, 1 gas, 2 fuel, 3 water)
 * picks the names written into each charge. setupblockconsumption reads checkseasons() to choose
 * which seasonal builders run, and then always adds the simple charge. Each block builder ends by
 * calling a matching variables method once its names are settled, and the demand-variables methods
 * store the same names the demand charges use as remainders.
 */
using System.Windows.Forms;
using EnergyPlusLibrary;

namespace WindowsFormsApplication1
{
    public partial class Form55 : Form
    {
		/// <summary>
		/// Index into alltariff shared by every method here; each reads and writes only
		/// alltariff[thistotaltariff], so it must point at a valid entry before any of them is
		/// called.
		/// </summary>
		private int thistotaltariff;
        /// <summary>
        /// Replaces all three spring consumption charges with new objects on every call, so earlier
        /// edits to them are lost; the switch on ratetype renames them, then the chain links are
        /// built, then setupblockconsumptionvariables4 runs.
        /// </summary>
        private void setupblockconsumption4()
        // setupblockconsumption4
        // create and setup block consumption charge variables for spring
        {
            // electric variables
            alltariff[thistotaltariff].blockconsumption.springblockelectric[0] = new EPutilitycostblockcharge();
            // Electric names are written first as defaults, so if ratetype matches no case in the
            // switch below the charges still carry these names.
            alltariff[thistotaltariff].blockconsumption.springblockelectric[0].chargevariablename = "BlockSpringElectric1";
            // The tariff name is read from rp at this moment, so if rp.tariffname is reassigned
            // later these charges keep the old value until this method runs again.
            alltariff[thistotaltariff].blockconsumption.springblockelectric[0].tariffname = alltariff[thistotaltariff].rp.tariffname;
            // Only the first charge in the chain uses source 0; the second and third use 12 and
            // get othersourcevariable at the end of the method.
            alltariff[thistotaltariff].blockconsumption.springblockelectric[0].sourcevariable = 0;
            // All three spring charges share season 2; the autumn builder uses 4 and the annual
            // demand builder uses 0.
            alltariff[thistotaltariff].blockconsumption.springblockelectric[0].season = 2;
            alltariff[thistotaltariff].blockconsumption.springblockelectric[0].categoryvariablename = 0;
            // This name is copied into springblockelectric[1].othersourcevariable at the end of
            // the method, which links the first and second charges.
            alltariff[thistotaltariff].blockconsumption.springblockelectric[0].remainingintovariable = "blockspringv1";
            // nblocks also bounds the loop below, so blocksize and blockcost must each hold at
            // least this many entries or the indexing fails.
            alltariff[thistotaltariff].blockconsumption.springblockelectric[0].nblocks = 3;
            for (int i = 0; i < alltariff[thistotaltariff].blockconsumption.springblockelectric[0].nblocks; ++i)
            {
                // Defaults: three blocks of 1000.0 each cover 3000.0 units in total, and every
                // block cost starts at 0.0.
                alltariff[thistotaltariff].blockconsumption.springblockelectric[0].blocksize[i] = 1000.0;
                alltariff[thistotaltariff].blockconsumption.springblockelectric[0].blockcost[i] = 0.0;
            }
			// The second charge matches the first except for source 12 and its own remainder name,
			// which feeds the third charge.
			alltariff[thistotaltariff].blockconsumption.springblockelectric[1] = new EPutilitycostblockcharge();
            alltariff[thistotaltariff].blockconsumption.springblockelectric[1].chargevariablename = "BlockSpringElectric2";
            alltariff[thistotaltariff].blockconsumption.springblockelectric[1].tariffname = alltariff[thistotaltariff].rp.tariffname;
            alltariff[thistotaltariff].blockconsumption.springblockelectric[1].sourcevariable = 12;
            alltariff[thistotaltariff].blockconsumption.springblockelectric[1].season = 2;
            alltariff[thistotaltariff].blockconsumption.springblockelectric[1].categoryvariablename = 0;
            alltariff[thistotaltariff].blockconsumption.springblockelectric[1].remainingintovariable = "blockspringv2";
            alltariff[thistotaltariff].blockconsumption.springblockelectric[1].nblocks = 3;
            for (int i = 0; i < alltariff[thistotaltariff].blockconsumption.springblockelectric[1].nblocks; ++i)
            {
                alltariff[thistotaltariff].blockconsumption.springblockelectric[1].blocksize[i] = 1000.0;
                alltariff[thistotaltariff].blockconsumption.springblockelectric[1].blockcost[i] = 0.0;
            }
            // The third charge gets no remainingintovariable, so the chain of remainders ends
            // here.
            alltariff[thistotaltariff].blockconsumption.springblockelectric[2] = new EPutilitycostblockcharge();
            alltariff[thistotaltariff].blockconsumption.springblockelectric[2].chargevariablename = "BlockSpringElectric3";
            alltariff[thistotaltariff].blockconsumption.springblockelectric[2].tariffname = alltariff[thistotaltariff].rp.tariffname;
            alltariff[thistotaltariff].blockconsumption.springblockelectric[2].sourcevariable = 12;
            alltariff[thistotaltariff].blockconsumption.springblockelectric[2].season = 2;
            alltariff[thistotaltariff].blockconsumption.springblockelectric[2].categoryvariablename = 0;
            alltariff[thistotaltariff].blockconsumption.springblockelectric[2].nblocks = 3;
            for (int i = 0; i < alltariff[thistotaltariff].blockconsumption.springblockelectric[2].nblocks; ++i)
            {
                alltariff[thistotaltariff].blockconsumption.springblockelectric[2].blocksize[i] = 1000.0;
                alltariff[thistotaltariff].blockconsumption.springblockelectric[2].blockcost[i] = 0.0;
            }
            // The switch only renames. Values 0 to 3 choose the electric, gas, fuel or water name
            // set. Any other value matches no case and keeps the electric defaults set above.
            int ratetype = alltariff[thistotaltariff].rp.ratetype;
            switch (ratetype)
            {
                case 0: // electric
                    // Case 0 writes again the same names set above, which keeps each case a
                    // complete name set.
                    alltariff[thistotaltariff].blockconsumption.springblockelectric[0].chargevariablename = "BlockSpringElectric1";
                    alltariff[thistotaltariff].blockconsumption.springblockelectric[0].remainingintovariable = "blockspringv1";
                    alltariff[thistotaltariff].blockconsumption.springblockelectric[1].chargevariablename = "BlockSpringElectric2";
                    alltariff[thistotaltariff].blockconsumption.springblockelectric[1].remainingintovariable = "blockspringv2";
                    alltariff[thistotaltariff].blockconsumption.springblockelectric[2].chargevariablename = "BlockSpringElectric3";
                    break;
                case 1: // gas
                    // Gas names use "Gas" in the charge names and a "g" before the number in the
                    // remainder names; fuel and water follow the same pattern with "f" and "w".
                    alltariff[thistotaltariff].blockconsumption.springblockelectric[0].chargevariablename = "BlockSpringGas1";
                    alltariff[thistotaltariff].blockconsumption.springblockelectric[0].remainingintovariable = "blockspringgv1";
                    alltariff[thistotaltariff].blockconsumption.springblockelectric[1].chargevariablename = "BlockSpringGas2";
                    alltariff[thistotaltariff].blockconsumption.springblockelectric[1].remainingintovariable = "blockspringgv2";
                    alltariff[thistotaltariff].blockconsumption.springblockelectric[2].chargevariablename = "BlockSpringGas3";
                    break;
                case 2: // fuel
                    alltariff[thistotaltariff].blockconsumption.springblockelectric[0].chargevariablename = "BlockSpringFuel1";
                    alltariff[thistotaltariff].blockconsumption.springblockelectric[0].remainingintovariable = "blockspringfv1";
                    alltariff[thistotaltariff].blockconsumption.springblockelectric[1].chargevariablename = "BlockSpringFuel2";
                    alltariff[thistotaltariff].blockconsumption.springblockelectric[1].remainingintovariable = "blockspringfv2";
                    alltariff[thistotaltariff].blockconsumption.springblockelectric[2].chargevariablename = "BlockSpringFuel3";
                    break;
                case 3: // water
                    alltariff[thistotaltariff].blockconsumption.springblockelectric[0].chargevariablename = "BlockSpringWater1";
                    alltariff[thistotaltariff].blockconsumption.springblockelectric[0].remainingintovariable = "blockspringwv1";
                    alltariff[thistotaltariff].blockconsumption.springblockelectric[1].chargevariablename = "BlockSpringWater2";
                    alltariff[thistotaltariff].blockconsumption.springblockelectric[1].remainingintovariable = "blockspringwv2";
                    alltariff[thistotaltariff].blockconsumption.springblockelectric[2].chargevariablename = "BlockSpringWater3";
                    break;
            }
            // This must come after the switch so the links use the final names. For gas,
            // [1].othersourcevariable becomes "blockspringgv1" and [2].othersourcevariable becomes
            // "blockspringgv2". If it ran before the switch, the links would keep the electric
            // names.
            alltariff[thistotaltariff].blockconsumption.springblockelectric[1].othersourcevariable = alltariff[thistotaltariff].blockconsumption.springblockelectric[0].remainingintovariable;
            alltariff[thistotaltariff].blockconsumption.springblockelectric[2].othersourcevariable = alltariff[thistotaltariff].blockconsumption.springblockelectric[1].remainingintovariable;
            // Called last, once all three spring charges exist and their names and links are
            // final.
            setupblockconsumptionvariables4();
        }
        /// <summary>
        /// Same steps as the spring builder but for autumnblockelectric with season 4. Each call
        /// rebuilds all three charges from the defaults.
        /// </summary>
        private void setupblockconsumption5()
        // setupblockconsumption5
        // create and setup block consumption charge variables for autumn
        {
            // electric variables
            alltariff[thistotaltariff].blockconsumption.autumnblockelectric[0] = new EPutilitycostblockcharge();
            alltariff[thistotaltariff].blockconsumption.autumnblockelectric[0].chargevariablename = "BlockAutumnElectric1";
            alltariff[thistotaltariff].blockconsumption.autumnblockelectric[0].tariffname = alltariff[thistotaltariff].rp.tariffname;
            // As in spring, only the first charge reads source 0; the second and third use 12 and
            // are linked by othersourcevariable.
            alltariff[thistotaltariff].blockconsumption.autumnblockelectric[0].sourcevariable = 0;
            // Season 4 marks all three autumn charges, unlike spring's 2.
            alltariff[thistotaltariff].blockconsumption.autumnblockelectric[0].season = 4;
            alltariff[thistotaltariff].blockconsumption.autumnblockelectric[0].categoryvariablename = 0;
            // Copied into autumnblockelectric[1].othersourcevariable after the switch, so any
            // rename here has to be matched in every case of the switch.
            alltariff[thistotaltariff].blockconsumption.autumnblockelectric[0].remainingintovariable = "blockautumnv1";
            alltariff[thistotaltariff].blockconsumption.autumnblockelectric[0].nblocks = 3;
            for (int i = 0; i < alltariff[thistotaltariff].blockconsumption.autumnblockelectric[0].nblocks; ++i)
            {
                // Each of the three blocks starts at size 1000.0 with cost 0.0, 3000.0 units in
                // total.
                alltariff[thistotaltariff].blockconsumption.autumnblockelectric[0].blocksize[i] = 1000.0;
                alltariff[thistotaltariff].blockconsumption.autumnblockelectric[0].blockcost[i] = 0.0;
            }
			alltariff[thistotaltariff].blockconsumption.autumnblockelectric[1] = new EPutilitycostblockcharge();
            alltariff[thistotaltariff].blockconsumption.autumnblockelectric[1].chargevariablename = "BlockAutumnElectric2";
            alltariff[thistotaltariff].blockconsumption.autumnblockelectric[1].tariffname = alltariff[thistotaltariff].rp.tariffname;
            alltariff[thistotaltariff].blockconsumption.autumnblockelectric[1].sourcevariable = 12;
            alltariff[thistotaltariff].blockconsumption.autumnblockelectric[1].season = 4;
            alltariff[thistotaltariff].blockconsumption.autumnblockelectric[1].categoryvariablename = 0;
            alltariff[thistotaltariff].blockconsumption.autumnblockelectric[1].remainingintovariable = "blockautumnv2";
            alltariff[thistotaltariff].blockconsumption.autumnblockelectric[1].nblocks = 3;
            for (int i = 0; i < alltariff[thistotaltariff].blockconsumption.autumnblockelectric[1].nblocks; ++i)
            {
                alltariff[thistotaltariff].blockconsumption.autumnblockelectric[1].blocksize[i] = 1000.0;
                alltariff[thistotaltariff].blockconsumption.autumnblockelectric[1].blockcost[i] = 0.0;
            }
			// As in spring, the third autumn charge sets no remainingintovariable, so it ends the
			// chain.
			alltariff[thistotaltariff].blockconsumption.autumnblockelectric[2] = new EPutilitycostblockcharge();
            alltariff[thistotaltariff].blockconsumption.autumnblockelectric[2].chargevariablename = "BlockAutumnElectric3";
            alltariff[thistotaltariff].blockconsumption.autumnblockelectric[2].tariffname = alltariff[thistotaltariff].rp.tariffname;
            alltariff[thistotaltariff].blockconsumption.autumnblockelectric[2].sourcevariable = 12;
            alltariff[thistotaltariff].blockconsumption.autumnblockelectric[2].season = 4;
            alltariff[thistotaltariff].blockconsumption.autumnblockelectric[2].categoryvariablename = 0;
            alltariff[thistotaltariff].blockconsumption.autumnblockelectric[2].nblocks = 3;
            for (int i = 0; i < alltariff[thistotaltariff].blockconsumption.autumnblockelectric[2].nblocks; ++i)
            {
                alltariff[thistotaltariff].blockconsumption.autumnblockelectric[2].blocksize[i] = 1000.0;
                alltariff[thistotaltariff].blockconsumption.autumnblockelectric[2].blockcost[i] = 0.0;
            }
            // A ratetype outside 0 to 3 leaves the electric autumn names set above.
            int ratetype = alltariff[thistotaltariff].rp.ratetype;
            switch (ratetype)
            {
                case 0: // electric
                    alltariff[thistotaltariff].blockconsumption.autumnblockelectric[0].chargevariablename = "BlockAutumnElectric1";
                    alltariff[thistotaltariff].blockconsumption.autumnblockelectric[0].remainingintovariable = "blockautumnv1";
                    alltariff[thistotaltariff].blockconsumption.autumnblockelectric[1].chargevariablename = "BlockAutumnElectric2";
                    alltariff[thistotaltariff].blockconsumption.autumnblockelectric[1].remainingintovariable = "blockautumnv2";
                    alltariff[thistotaltariff].blockconsumption.autumnblockelectric[2].chargevariablename = "BlockAutumnElectric3";
                    break;
                case 1: // gas
                    alltariff[thistotaltariff].blockconsumption.autumnblockelectric[0].chargevariablename = "BlockAutumnGas1";
                    alltariff[thistotaltariff].blockconsumption.autumnblockelectric[0].remainingintovariable = "blockautumngv1";
                    alltariff[thistotaltariff].blockconsumption.autumnblockelectric[1].chargevariablename = "BlockAutumnGas2";
                    alltariff[thistotaltariff].blockconsumption.autumnblockelectric[1].remainingintovariable = "blockautumngv2";
                    alltariff[thistotaltariff].blockconsumption.autumnblockelectric[2].chargevariablename = "BlockAutumnGas3";
                    break;
                case 2: // fuel
                    alltariff[thistotaltariff].blockconsumption.autumnblockelectric[0].chargevariablename = "BlockAutumnFuel1";
                    alltariff[thistotaltariff].blockconsumption.autumnblockelectric[0].remainingintovariable = "blockautumnfv1";
                    alltariff[thistotaltariff].blockconsumption.autumnblockelectric[1].chargevariablename = "BlockAutumnFuel2";
                    alltariff[thistotaltariff].blockconsumption.autumnblockelectric[1].remainingintovariable = "blockautumnfv2";
                    alltariff[thistotaltariff].blockconsumption.autumnblockelectric[2].chargevariablename = "BlockAutumnFuel3";
                    break;
                case 3: // water
                    alltariff[thistotaltariff].blockconsumption.autumnblockelectric[0].chargevariablename = "BlockAutumnWater1";
                    alltariff[thistotaltariff].blockconsumption.autumnblockelectric[0].remainingintovariable = "blockautumnwv1";
                    alltariff[thistotaltariff].blockconsumption.autumnblockelectric[1].chargevariablename = "BlockAutumnWater2";
                    alltariff[thistotaltariff].blockconsumption.autumnblockelectric[1].remainingintovariable = "blockautumnwv2";
                    alltariff[thistotaltariff].blockconsumption.autumnblockelectric[2].chargevariablename = "BlockAutumnWater3";
                    break;
            }
            // The links are built after the switch from the final names. For water this gives
            // "blockautumnwv1" on [1] and "blockautumnwv2" on [2].
            alltariff[thistotaltariff].blockconsumption.autumnblockelectric[1].othersourcevariable = alltariff[thistotaltariff].blockconsumption.autumnblockelectric[0].remainingintovariable;
            alltariff[thistotaltariff].blockconsumption.autumnblockelectric[2].othersourcevariable = alltariff[thistotaltariff].blockconsumption.autumnblockelectric[1].remainingintovariable;
            // Runs only after the autumn charges and their links are complete.
            setupblockconsumptionvariables5();
        }
        /// <summary>
        /// Creates a new simple charge in blockconsumption.simple2 on every call, with cost per
        /// unit 0.0 and season 0, and names it after the rate type.
        /// </summary>
        private void setupblockconsumptionextra()
        // setupblockconsumptionextra
        // create and setup block consumption charge variables for additional energy or water
        {
            // A new object replaces any previous simple2, so earlier edits to it do not survive a
            // rebuild.
            alltariff[thistotaltariff].blockconsumption.simple2 = new EPutilitycostsimplecharge();
            alltariff[thistotaltariff].blockconsumption.simple2.tariffname = alltariff[thistotaltariff].rp.tariffname;
            // Season 0, the same value the annual demand charges use, unlike the spring (2) and
            // autumn (4) block charges.
            alltariff[thistotaltariff].blockconsumption.simple2.season = 0;
            alltariff[thistotaltariff].blockconsumption.simple2.categoryvariable = 0;
            alltariff[thistotaltariff].blockconsumption.simple2.costperunit = 0.0;
            alltariff[thistotaltariff].blockconsumption.simple2.sourcevariable = 0;
            // Unlike the block builders, this charge has no default name set before the switch, so
            // a ratetype outside 0 to 3 leaves chargevariablename as the new object left it.
            int ratetype = alltariff[thistotaltariff].rp.ratetype;
            switch (ratetype)
            {
                case 0: // electric
                    alltariff[thistotaltariff].blockconsumption.simple2.chargevariablename = "AdditionalEnergyCharge";
                    break;
                case 1: // gas
                    alltariff[thistotaltariff].blockconsumption.simple2.chargevariablename = "AdditionalGasCharge";
                    break;
                case 2: // fuel
                    alltariff[thistotaltariff].blockconsumption.simple2.chargevariablename = "AdditionalFuelCharge";
                    break;
                case 3: // water
                    alltariff[thistotaltariff].blockconsumption.simple2.chargevariablename = "AdditionalWaterCharge";
                    break;
            }
        }
        /// <summary>
        /// Entry point for block consumption. It chooses the seasonal builders from the flags
        /// returned by checkseasons, then always adds the simple charge.
        /// </summary>
        private void setupblockconsumption()
        // setupblockconsumption
        // create and setup block consumption charge variables
        {
            // check season
            bool[] season = new bool[5];
            // The array returned by checkseasons replaces the one just allocated, so it must have
            // at least five entries for the index checks below.
            season = checkseasons();
            // Flag 0 takes the single-builder path and skips every per-season check. Only when it
            // is false are flags 1 to 4 tested.
            if (season[0])
            {
                setupblockconsumption1();
            }
            else
            {
                // Flags 1 to 4 are tested independently, so any mix of them can run. For example,
                // flags 3 and 4 both true build spring and then autumn charges.
                if (season[1])
                {
                    setupblockconsumption2();
                }
                if (season[2])
                {
                    setupblockconsumption3();
                }
                if (season[3])
                {
                    // Flag 3 maps to the spring builder, which writes season value 2, so flag
                    // positions and season values are not the same numbers.
                    setupblockconsumption4();
                }
                if (season[4])
                {
                    // Flag 4 maps to the autumn builder, which writes season value 4.
                    setupblockconsumption5();
                }
            }
            // Runs on both paths, after whichever seasonal builders ran.
            setupblockconsumptionextra();
        }
        /// <summary>
        /// Stores the two annual demand remainder names for the rate type. They must equal the
        /// remainingintovariable values that setupblockdemand1 gives blockelectric[0] and [1],
        /// which is why that method calls this one last.
        /// </summary>
        private void setupblockdemandvariables1()
        // setupblockdemandvariables1
        // create and setup block demand charge variables
        {
            // A ratetype outside 0 to 3 writes nothing, leaving blockvariablenames as they were.
            int ratetype = alltariff[thistotaltariff].rp.ratetype;
            switch (ratetype)
            {
                case 0: // electric
                    // Same strings as blockelectric[0] and [1].remainingintovariable for electric
                    // in setupblockdemand1. A rename must be made in both places.
                    alltariff[thistotaltariff].blockdemand.blockvariablenames[0] = "blockannualdemandv1";
                    alltariff[thistotaltariff].blockdemand.blockvariablenames[1] = "blockannualdemandv2";
                    break;
                case 1: // gas
                    alltariff[thistotaltariff].blockdemand.blockvariablenames[0] = "blockannualdemandgv1";
                    alltariff[thistotaltariff].blockdemand.blockvariablenames[1] = "blockannualdemandgv2";
                    break;
                case 2: // fuel
                    alltariff[thistotaltariff].blockdemand.blockvariablenames[0] = "blockannualdemandfv1";
                    alltariff[thistotaltariff].blockdemand.blockvariablenames[1] = "blockannualdemandfv2";
                    break;
                case 3: // water
                    alltariff[thistotaltariff].blockdemand.blockvariablenames[0] = "blockannualdemandwv1";
                    alltariff[thistotaltariff].blockdemand.blockvariablenames[1] = "blockannualdemandwv2";
                    break;
            }
        }
        /// <summary>
        /// Writes the two summer demand remainder names for the rate type, following the annual
        /// pattern with "summer" in the name. Other rate types leave the array untouched.
        /// </summary>
        private void setupblockdemandvariables2()
        // setupblockdemandvariables2
        // create and setup block demand charge variables
        {
            int ratetype = alltariff[thistotaltariff].rp.ratetype;
            switch (ratetype)
            {
                case 0: // electric
                    alltariff[thistotaltariff].blockdemand.summerblockvariablenames[0] = "blocksummerdemandv1";
                    alltariff[thistotaltariff].blockdemand.summerblockvariablenames[1] = "blocksummerdemandv2";
                    break;
                case 1: // gas
                    alltariff[thistotaltariff].blockdemand.summerblockvariablenames[0] = "blocksummerdemandgv1";
                    alltariff[thistotaltariff].blockdemand.summerblockvariablenames[1] = "blocksummerdemandgv2";
                    break;
                case 2: // fuel
                    alltariff[thistotaltariff].blockdemand.summerblockvariablenames[0] = "blocksummerdemandfv1";
                    alltariff[thistotaltariff].blockdemand.summerblockvariablenames[1] = "blocksummerdemandfv2";
                    break;
                case 3: // water
                    alltariff[thistotaltariff].blockdemand.summerblockvariablenames[0] = "blocksummerdemandwv1";
                    alltariff[thistotaltariff].blockdemand.summerblockvariablenames[1] = "blocksummerdemandwv2";
                    break;
            }
        }
        /// <summary>
        /// Writes the two winter demand remainder names for the rate type into
        /// winterblockvariablenames. Other rate types leave the array untouched.
        /// </summary>
        private void setupblockdemandvariables3()
        // setupblockdemandvariables3
        // create and setup block demand charge variables
        {
            int ratetype = alltariff[thistotaltariff].rp.ratetype;
            switch (ratetype)
            {
                case 0: // electric
                    alltariff[thistotaltariff].blockdemand.winterblockvariablenames[0] = "blockwinterdemandv1";
                    alltariff[thistotaltariff].blockdemand.winterblockvariablenames[1] = "blockwinterdemandv2";
                    break;
                case 1: // gas
                    alltariff[thistotaltariff].blockdemand.winterblockvariablenames[0] = "blockwinterdemandgv1";
                    alltariff[thistotaltariff].blockdemand.winterblockvariablenames[1] = "blockwinterdemandgv2";
                    break;
                case 2: // fuel
                    alltariff[thistotaltariff].blockdemand.winterblockvariablenames[0] = "blockwinterdemandfv1";
                    alltariff[thistotaltariff].blockdemand.winterblockvariablenames[1] = "blockwinterdemandfv2";
                    break;
                case 3: // water
                    alltariff[thistotaltariff].blockdemand.winterblockvariablenames[0] = "blockwinterdemandwv1";
                    alltariff[thistotaltariff].blockdemand.winterblockvariablenames[1] = "blockwinterdemandwv2";
                    break;
            }
        }
        /// <summary>
        /// Writes the two spring demand remainder names for the rate type into
        /// springblockvariablenames. Other rate types leave the array untouched.
        /// </summary>
        private void setupblockdemandvariables4()
        // setupblockdemandvariables4
        // create and setup block demand charge variables
        {
            int ratetype = alltariff[thistotaltariff].rp.ratetype;
            switch (ratetype)
            {
                case 0: // electric
                    alltariff[thistotaltariff].blockdemand.springblockvariablenames[0] = "blockspringdemandv1";
                    alltariff[thistotaltariff].blockdemand.springblockvariablenames[1] = "blockspringdemandv2";
                    break;
                case 1: // gas
                    alltariff[thistotaltariff].blockdemand.springblockvariablenames[0] = "blockspringdemandgv1";
                    alltariff[thistotaltariff].blockdemand.springblockvariablenames[1] = "blockspringdemandgv2";
                    break;
                case 2: // fuel
                    alltariff[thistotaltariff].blockdemand.springblockvariablenames[0] = "blockspringdemandfv1";
                    alltariff[thistotaltariff].blockdemand.springblockvariablenames[1] = "blockspringdemandfv2";
                    break;
                case 3: // water
                    alltariff[thistotaltariff].blockdemand.springblockvariablenames[0] = "blockspringdemandwv1";
                    alltariff[thistotaltariff].blockdemand.springblockvariablenames[1] = "blockspringdemandwv2";
                    break;
            }
        }
        /// <summary>
        /// Writes the two autumn demand remainder names for the rate type into
        /// autumnblockvariablenames. Other rate types leave the array untouched.
        /// </summary>
        private void setupblockdemandvariables5()
        // setupblockdemandvariables5
        // create and setup block demand charge variables
        {
            int ratetype = alltariff[thistotaltariff].rp.ratetype;
            switch (ratetype)
            {
                case 0: // electric
                    alltariff[thistotaltariff].blockdemand.autumnblockvariablenames[0] = "blockautumndemandv1";
                    alltariff[thistotaltariff].blockdemand.autumnblockvariablenames[1] = "blockautumndemandv2";
                    break;
                case 1: // gas
                    alltariff[thistotaltariff].blockdemand.autumnblockvariablenames[0] = "blockautumndemandgv1";
                    alltariff[thistotaltariff].blockdemand.autumnblockvariablenames[1] = "blockautumndemandgv2";
                    break;
                case 2: // fuel
                    alltariff[thistotaltariff].blockdemand.autumnblockvariablenames[0] = "blockautumndemandfv1";
                    alltariff[thistotaltariff].blockdemand.autumnblockvariablenames[1] = "blockautumndemandfv2";
                    break;
                case 3: // water
                    alltariff[thistotaltariff].blockdemand.autumnblockvariablenames[0] = "blockautumndemandwv1";
                    alltariff[thistotaltariff].blockdemand.autumnblockvariablenames[1] = "blockautumndemandwv2";
                    break;
            }
        }
        /// <summary>
        /// Rebuilds the three annual block demand charges in blockdemand.blockelectric. Then it
        /// names them by rate type, links them through othersourcevariable, and records the
        /// remainder names with setupblockdemandvariables1.
        /// </summary>
        private void setupblockdemand1()
        // setupblockdemand1
        // create and setup block demand charge variables
        {
            // electric variables
            alltariff[thistotaltariff].blockdemand.blockelectric[0] = new EPutilitycostblockcharge();
            // Unlike the consumption builders, no charge or remainder name is set before the
            // switch. A ratetype outside 0 to 3 leaves them as the new objects left them, and the
            // links below copy those values.
            alltariff[thistotaltariff].blockdemand.blockelectric[0].tariffname = alltariff[thistotaltariff].rp.tariffname;
            // The first demand charge reads source 1, where the consumption chains start from 0.
            // The later two use 12 like the consumption chains.
            alltariff[thistotaltariff].blockdemand.blockelectric[0].sourcevariable = 1;
            // Season 0 for all three demand charges. categoryvariablename is 1 here but 0 in the
            // consumption charges.
            alltariff[thistotaltariff].blockdemand.blockelectric[0].season = 0;
            alltariff[thistotaltariff].blockdemand.blockelectric[0].categoryvariablename = 1;
            alltariff[thistotaltariff].blockdemand.blockelectric[0].nblocks = 3;
            for (int i = 0; i < alltariff[thistotaltariff].blockdemand.blockelectric[0].nblocks; ++i)
            {
                // Same defaults as consumption: three blocks of 1000.0 at cost 0.0, and blocksize
                // and blockcost must hold at least nblocks entries.
                alltariff[thistotaltariff].blockdemand.blockelectric[0].blocksize[i] = 1000.0;
                alltariff[thistotaltariff].blockdemand.blockelectric[0].blockcost[i] = 0.0;
            }
            alltariff[thistotaltariff].blockdemand.blockelectric[1] = new EPutilitycostblockcharge();
            alltariff[thistotaltariff].blockdemand.blockelectric[1].tariffname = alltariff[thistotaltariff].rp.tariffname;
            alltariff[thistotaltariff].blockdemand.blockelectric[1].sourcevariable = 12;
            alltariff[thistotaltariff].blockdemand.blockelectric[1].season = 0;
            alltariff[thistotaltariff].blockdemand.blockelectric[1].categoryvariablename = 1;
            alltariff[thistotaltariff].blockdemand.blockelectric[1].nblocks = 3;
            for (int i = 0; i < alltariff[thistotaltariff].blockdemand.blockelectric[1].nblocks; ++i)
            {
                alltariff[thistotaltariff].blockdemand.blockelectric[1].blocksize[i] = 1000.0;
                alltariff[thistotaltariff].blockdemand.blockelectric[1].blockcost[i] = 0.0;
            }
            // The third demand charge, like the other chains, gets no remainingintovariable and so
            // ends the chain.
            alltariff[thistotaltariff].blockdemand.blockelectric[2] = new EPutilitycostblockcharge();
            alltariff[thistotaltariff].blockdemand.blockelectric[2].tariffname = alltariff[thistotaltariff].rp.tariffname;
            alltariff[thistotaltariff].blockdemand.blockelectric[2].sourcevariable = 12;
            alltariff[thistotaltariff].blockdemand.blockelectric[2].season = 0;
            alltariff[thistotaltariff].blockdemand.blockelectric[2].categoryvariablename = 1;
            alltariff[thistotaltariff].blockdemand.blockelectric[2].nblocks = 3;
            for (int i = 0; i < alltariff[thistotaltariff].blockdemand.blockelectric[2].nblocks; ++i)
            {
                alltariff[thistotaltariff].blockdemand.blockelectric[2].blocksize[i] = 1000.0;
                alltariff[thistotaltariff].blockdemand.blockelectric[2].blockcost[i] = 0.0;
            }
            // The names chosen here for blockelectric[0] and [1].remainingintovariable must match
            // the ones setupblockdemandvariables1 writes for the same rate type.
            int ratetype = alltariff[thistotaltariff].rp.ratetype;
            switch (ratetype)
            {
                case 0: // electric
                    alltariff[thistotaltariff].blockdemand.blockelectric[0].chargevariablename = "BlockAnnualDemand1";
                    alltariff[thistotaltariff].blockdemand.blockelectric[0].remainingintovariable = "blockannualdemandv1";
                    alltariff[thistotaltariff].blockdemand.blockelectric[1].chargevariablename = "BlockAnnualDemand2";
                    alltariff[thistotaltariff].blockdemand.blockelectric[1].remainingintovariable = "blockannualdemandv2";
                    alltariff[thistotaltariff].blockdemand.blockelectric[2].chargevariablename = "BlockAnnualDemand3";
                    break;
                case 1: // gas
                    // Gas demand names put "Gas" before "Demand" in the charge names and add a "g"
                    // before the number in the remainder names.
                    alltariff[thistotaltariff].blockdemand.blockelectric[0].chargevariablename = "BlockAnnualGasDemand1";
                    alltariff[thistotaltariff].blockdemand.blockelectric[0].remainingintovariable = "blockannualdemandgv1";
                    alltariff[thistotaltariff].blockdemand.blockelectric[1].chargevariablename = "BlockAnnualGasDemand2";
                    alltariff[thistotaltariff].blockdemand.blockelectric[1].remainingintovariable = "blockannualdemandgv2";
                    alltariff[thistotaltariff].blockdemand.blockelectric[2].chargevariablename = "BlockAnnualGasDemand3";
                    break;
                case 2: // fuel
                    alltariff[thistotaltariff].blockdemand.blockelectric[0].chargevariablename = "BlockAnnualFuelDemand1";
                    alltariff[thistotaltariff].blockdemand.blockelectric[0].remainingintovariable = "blockannualdemandfv1";
                    alltariff[thistotaltariff].blockdemand.blockelectric[1].chargevariablename = "BlockAnnualFuelDemand2";
                    alltariff[thistotaltariff].blockdemand.blockelectric[1].remainingintovariable = "blockannualdemandfv2";
                    alltariff[thistotaltariff].blockdemand.blockelectric[2].chargevariablename = "BlockAnnualFuelDemand3";
                    break;
                case 3: // water
                    alltariff[thistotaltariff].blockdemand.blockelectric[0].chargevariablename = "BlockAnnualWaterDemand1";
                    alltariff[thistotaltariff].blockdemand.blockelectric[0].remainingintovariable = "blockannualdemandwv1";
                    alltariff[thistotaltariff].blockdemand.blockelectric[1].chargevariablename = "BlockAnnualWaterDemand2";
                    alltariff[thistotaltariff].blockdemand.blockelectric[1].remainingintovariable = "blockannualdemandwv2";
                    alltariff[thistotaltariff].blockdemand.blockelectric[2].chargevariablename = "BlockAnnualWaterDemand3";
                    break;
            }
            // The links are taken after the switch. For fuel, [1].othersourcevariable becomes
            // "blockannualdemandfv1" and [2].othersourcevariable becomes "blockannualdemandfv2".
            alltariff[thistotaltariff].blockdemand.blockelectric[1].othersourcevariable = alltariff[thistotaltariff].blockdemand.blockelectric[0].remainingintovariable;
            alltariff[thistotaltariff].blockdemand.blockelectric[2].othersourcevariable = alltariff[thistotaltariff].blockdemand.blockelectric[1].remainingintovariable;
            // Called last, so blockvariablenames gets the same remainder names that were just
            // assigned to the charges.
            setupblockdemandvariables1();
        }
    }
}
