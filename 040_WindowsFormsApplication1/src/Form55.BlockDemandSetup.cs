/*
 * Builds default tiered demand charges, an extra flat demand charge and a demand ratchet for the
 * tariff at alltariff[thistotaltariff], and handles deleting and renaming entries in the tariff
 * list. setupblockdemand asks checkseasons which seasons are in use and either calls
 * setupblockdemand1 or runs one builder per flagged season. Each seasonal builder creates three
 * chained block charges with zero-cost 1000.0 blocks, names them by rp.ratetype, links each later
 * charge to the previous one's remainingintovariable, and only then calls its matching
 * setupblockdemandvariables method. The delete and rename handlers treat lbNames.SelectedIndex as
 * a direct index into alltariff, so the list order must match the array order.
 */
using System;
using System.Text;
using System.Windows.Forms;
using EnergyPlusLibrary;
using ALVEREX;

namespace WindowsFormsApplication1
{
    public partial class Form55 : System.Windows.Forms.Form
    {
        /// <summary>
        /// Count of occupied entries at the front of alltariff. The delete handler decrements it
        /// and shifts later entries down so slots 0 to ntotaltariffs-1 stay filled and the freed
        /// slot is set to null; the rename handler passes it to the rename dialog as the number of
        /// names.
        /// </summary>
        public int ntotaltariffs;



        /// <summary>
        /// Fills summerblockelectric[0..2] for the current tariff with season code 3. Every call
        /// replaces all three charge objects, so any values set on the previous objects are
        /// dropped. Index 0 uses source code 1 and indexes 1 and 2 use source code 12, and each
        /// later charge is linked to the one before through othersourcevariable.
        /// </summary>
        private void setupblockdemand2()
        {
            // A fresh object is assigned here rather than edited in place, so the block arrays
            // written below belong to this new charge only.
            alltariff[thistotaltariff].blockdemand.summerblockelectric[0] = new EPutilitycostblockcharge();

            // The tariff name is copied as a string at this moment; renaming the tariff later does
            // not change this field by itself.
            alltariff[thistotaltariff].blockdemand.summerblockelectric[0].tariffname = alltariff[thistotaltariff].rp.tariffname;
            alltariff[thistotaltariff].blockdemand.summerblockelectric[0].sourcevariable = 1;
            alltariff[thistotaltariff].blockdemand.summerblockelectric[0].season = 3;
            alltariff[thistotaltariff].blockdemand.summerblockelectric[0].categoryvariablename = 1;
            // nblocks bounds the loop below, so blocksize and blockcost must each hold at least
            // three entries or the writes throw.
            alltariff[thistotaltariff].blockdemand.summerblockelectric[0].nblocks = 3;
            // Every block starts at size 1000.0 with cost 0, giving three equal zero-cost tiers
            // until the user edits them.
            for (int j = 0; j < alltariff[thistotaltariff].blockdemand.summerblockelectric[0].nblocks; ++j)
            {
                alltariff[thistotaltariff].blockdemand.summerblockelectric[0].blocksize[j] = 1000.0;
                alltariff[thistotaltariff].blockdemand.summerblockelectric[0].blockcost[j] = 0;
            }

            alltariff[thistotaltariff].blockdemand.summerblockelectric[1] = new EPutilitycostblockcharge();

            alltariff[thistotaltariff].blockdemand.summerblockelectric[1].tariffname = alltariff[thistotaltariff].rp.tariffname;
            // The second and third charges use source code 12 instead of 1; their
            // othersourcevariable is filled in after the rate-type switch below.
            alltariff[thistotaltariff].blockdemand.summerblockelectric[1].sourcevariable = 12;
            alltariff[thistotaltariff].blockdemand.summerblockelectric[1].season = 3;
            alltariff[thistotaltariff].blockdemand.summerblockelectric[1].categoryvariablename = 1;
            alltariff[thistotaltariff].blockdemand.summerblockelectric[1].nblocks = 3;
            for (int j = 0; j < alltariff[thistotaltariff].blockdemand.summerblockelectric[1].nblocks; ++j)
            {
                alltariff[thistotaltariff].blockdemand.summerblockelectric[1].blocksize[j] = 1000.0;
                alltariff[thistotaltariff].blockdemand.summerblockelectric[1].blockcost[j] = 0;
            }

            alltariff[thistotaltariff].blockdemand.summerblockelectric[2] = new EPutilitycostblockcharge();

            alltariff[thistotaltariff].blockdemand.summerblockelectric[2].tariffname = alltariff[thistotaltariff].rp.tariffname;
            alltariff[thistotaltariff].blockdemand.summerblockelectric[2].sourcevariable = 12;
            alltariff[thistotaltariff].blockdemand.summerblockelectric[2].season = 3;
            alltariff[thistotaltariff].blockdemand.summerblockelectric[2].categoryvariablename = 1;
            alltariff[thistotaltariff].blockdemand.summerblockelectric[2].nblocks = 3;
            for (int j = 0; j < alltariff[thistotaltariff].blockdemand.summerblockelectric[2].nblocks; ++j)
            {
                alltariff[thistotaltariff].blockdemand.summerblockelectric[2].blocksize[j] = 1000.0;
                alltariff[thistotaltariff].blockdemand.summerblockelectric[2].blockcost[j] = 0;
            }

            // rp.ratetype picks the name set: 0 plain, 1 Gas, 2 Fuel, 3 Water. Any other value
            // leaves chargevariablename and remainingintovariable as the new objects hold them,
            // and the links made after this switch then copy those values.
            if (alltariff[thistotaltariff].rp.ratetype == 0)
            {
                // For rate type 0 the chain is blocksummerdemandv1 out of charge 0 into charge 1,
                // then blocksummerdemandv2 out of charge 1 into charge 2.
                alltariff[thistotaltariff].blockdemand.summerblockelectric[0].chargevariablename = "BlockSummerDemand1";
                alltariff[thistotaltariff].blockdemand.summerblockelectric[0].remainingintovariable = "blocksummerdemandv1";
                alltariff[thistotaltariff].blockdemand.summerblockelectric[1].chargevariablename = "BlockSummerDemand2";
                alltariff[thistotaltariff].blockdemand.summerblockelectric[1].remainingintovariable = "blocksummerdemandv2";
                // The third charge gets only a charge name and no remainingintovariable, so the
                // chain stops at this charge.
                alltariff[thistotaltariff].blockdemand.summerblockelectric[2].chargevariablename = "BlockSummerDemand3";

            }
            else if (alltariff[thistotaltariff].rp.ratetype == 1)
            {
                alltariff[thistotaltariff].blockdemand.summerblockelectric[0].chargevariablename = "BlockSummerGasDemand1";
                alltariff[thistotaltariff].blockdemand.summerblockelectric[0].remainingintovariable = "blocksummerdemandgv1";
                alltariff[thistotaltariff].blockdemand.summerblockelectric[1].chargevariablename = "BlockSummerGasDemand2";
                alltariff[thistotaltariff].blockdemand.summerblockelectric[1].remainingintovariable = "blocksummerdemandgv2";
                alltariff[thistotaltariff].blockdemand.summerblockelectric[2].chargevariablename = "BlockSummerGasDemand3";


            }
            else if (alltariff[thistotaltariff].rp.ratetype == 2)
            {
                alltariff[thistotaltariff].blockdemand.summerblockelectric[0].chargevariablename = "BlockSummerFuelDemand1";
                alltariff[thistotaltariff].blockdemand.summerblockelectric[0].remainingintovariable = "blocksummerdemandfv1";
                alltariff[thistotaltariff].blockdemand.summerblockelectric[1].chargevariablename = "BlockSummerFuelDemand2";
                alltariff[thistotaltariff].blockdemand.summerblockelectric[1].remainingintovariable = "blocksummerdemandfv2";
                alltariff[thistotaltariff].blockdemand.summerblockelectric[2].chargevariablename = "BlockSummerFuelDemand3";


            }
            else if (alltariff[thistotaltariff].rp.ratetype == 3)
            {
                alltariff[thistotaltariff].blockdemand.summerblockelectric[0].chargevariablename = "BlockSummerWaterDemand1";
                alltariff[thistotaltariff].blockdemand.summerblockelectric[0].remainingintovariable = "blocksummerdemandwv1";
                alltariff[thistotaltariff].blockdemand.summerblockelectric[1].chargevariablename = "BlockSummerWaterDemand2";
                alltariff[thistotaltariff].blockdemand.summerblockelectric[1].remainingintovariable = "blocksummerdemandwv2";
                alltariff[thistotaltariff].blockdemand.summerblockelectric[2].chargevariablename = "BlockSummerWaterDemand3";


            }


            // These links must run after the switch: they copy the remainingintovariable strings,
            // so placing them earlier would copy the values the objects held before naming. With
            // rate type 1, charge 1 gets blocksummerdemandgv1 and charge 2 gets
            // blocksummerdemandgv2.
            alltariff[thistotaltariff].blockdemand.summerblockelectric[1].othersourcevariable = alltariff[thistotaltariff].blockdemand.summerblockelectric[0].remainingintovariable;
            alltariff[thistotaltariff].blockdemand.summerblockelectric[2].othersourcevariable = alltariff[thistotaltariff].blockdemand.summerblockelectric[1].remainingintovariable;

            // Called only after all three summer charges exist and are named and linked.
            setupblockdemandvariables2();



        }

        /// <summary>
        /// Winter version of the summer builder: fills winterblockelectric[0..2] with season code
        /// 1, the same block defaults and source codes, and Winter names in the same chaining
        /// pattern.
        /// </summary>
        private void setupblockdemand3()
        {
            alltariff[thistotaltariff].blockdemand.winterblockelectric[0] = new EPutilitycostblockcharge();

            alltariff[thistotaltariff].blockdemand.winterblockelectric[0].tariffname = alltariff[thistotaltariff].rp.tariffname;
            alltariff[thistotaltariff].blockdemand.winterblockelectric[0].sourcevariable = 1;
            // Season code 1 marks these three charges; the other builders use 3, 2 and 4 in the
            // same field.
            alltariff[thistotaltariff].blockdemand.winterblockelectric[0].season = 1;
            alltariff[thistotaltariff].blockdemand.winterblockelectric[0].categoryvariablename = 1;
            alltariff[thistotaltariff].blockdemand.winterblockelectric[0].nblocks = 3;
            for (int j = 0; j < alltariff[thistotaltariff].blockdemand.winterblockelectric[0].nblocks; ++j)
            {
                alltariff[thistotaltariff].blockdemand.winterblockelectric[0].blocksize[j] = 1000.0;
                alltariff[thistotaltariff].blockdemand.winterblockelectric[0].blockcost[j] = 0;
            }

            alltariff[thistotaltariff].blockdemand.winterblockelectric[1] = new EPutilitycostblockcharge();

            alltariff[thistotaltariff].blockdemand.winterblockelectric[1].tariffname = alltariff[thistotaltariff].rp.tariffname;
            alltariff[thistotaltariff].blockdemand.winterblockelectric[1].sourcevariable = 12;
            alltariff[thistotaltariff].blockdemand.winterblockelectric[1].season = 1;
            alltariff[thistotaltariff].blockdemand.winterblockelectric[1].categoryvariablename = 1;
            alltariff[thistotaltariff].blockdemand.winterblockelectric[1].nblocks = 3;
            for (int j = 0; j < alltariff[thistotaltariff].blockdemand.winterblockelectric[1].nblocks; ++j)
            {
                alltariff[thistotaltariff].blockdemand.winterblockelectric[1].blocksize[j] = 1000.0;
                alltariff[thistotaltariff].blockdemand.winterblockelectric[1].blockcost[j] = 0;
            }

            alltariff[thistotaltariff].blockdemand.winterblockelectric[2] = new EPutilitycostblockcharge();

            alltariff[thistotaltariff].blockdemand.winterblockelectric[2].tariffname = alltariff[thistotaltariff].rp.tariffname;
            alltariff[thistotaltariff].blockdemand.winterblockelectric[2].sourcevariable = 12;
            alltariff[thistotaltariff].blockdemand.winterblockelectric[2].season = 1;
            alltariff[thistotaltariff].blockdemand.winterblockelectric[2].categoryvariablename = 1;
            alltariff[thistotaltariff].blockdemand.winterblockelectric[2].nblocks = 3;
            for (int j = 0; j < alltariff[thistotaltariff].blockdemand.winterblockelectric[2].nblocks; ++j)
            {
                alltariff[thistotaltariff].blockdemand.winterblockelectric[2].blocksize[j] = 1000.0;
                alltariff[thistotaltariff].blockdemand.winterblockelectric[2].blockcost[j] = 0;
            }

            // Same rate-type choice as the summer builder, with Winter in each name; for rate type
            // 2 the names are BlockWinterFuelDemand1 to 3 and the links are blockwinterdemandfv1
            // and blockwinterdemandfv2.
            if (alltariff[thistotaltariff].rp.ratetype == 0)
            {
                alltariff[thistotaltariff].blockdemand.winterblockelectric[0].chargevariablename = "BlockWinterDemand1";
                alltariff[thistotaltariff].blockdemand.winterblockelectric[0].remainingintovariable = "blockwinterdemandv1";
                alltariff[thistotaltariff].blockdemand.winterblockelectric[1].chargevariablename = "BlockWinterDemand2";
                alltariff[thistotaltariff].blockdemand.winterblockelectric[1].remainingintovariable = "blockwinterdemandv2";
                alltariff[thistotaltariff].blockdemand.winterblockelectric[2].chargevariablename = "BlockWinterDemand3";

            }
            else if (alltariff[thistotaltariff].rp.ratetype == 1)
            {
                alltariff[thistotaltariff].blockdemand.winterblockelectric[0].chargevariablename = "BlockWinterGasDemand1";
                alltariff[thistotaltariff].blockdemand.winterblockelectric[0].remainingintovariable = "blockwinterdemandgv1";
                alltariff[thistotaltariff].blockdemand.winterblockelectric[1].chargevariablename = "BlockWinterGasDemand2";
                alltariff[thistotaltariff].blockdemand.winterblockelectric[1].remainingintovariable = "blockwinterdemandgv2";
                alltariff[thistotaltariff].blockdemand.winterblockelectric[2].chargevariablename = "BlockWinterGasDemand3";


            }
            else if (alltariff[thistotaltariff].rp.ratetype == 2)
            {
                alltariff[thistotaltariff].blockdemand.winterblockelectric[0].chargevariablename = "BlockWinterFuelDemand1";
                alltariff[thistotaltariff].blockdemand.winterblockelectric[0].remainingintovariable = "blockwinterdemandfv1";
                alltariff[thistotaltariff].blockdemand.winterblockelectric[1].chargevariablename = "BlockWinterFuelDemand2";
                alltariff[thistotaltariff].blockdemand.winterblockelectric[1].remainingintovariable = "blockwinterdemandfv2";
                alltariff[thistotaltariff].blockdemand.winterblockelectric[2].chargevariablename = "BlockWinterFuelDemand3";


            }
            else if (alltariff[thistotaltariff].rp.ratetype == 3)
            {
                alltariff[thistotaltariff].blockdemand.winterblockelectric[0].chargevariablename = "BlockWinterWaterDemand1";
                alltariff[thistotaltariff].blockdemand.winterblockelectric[0].remainingintovariable = "blockwinterdemandwv1";
                alltariff[thistotaltariff].blockdemand.winterblockelectric[1].chargevariablename = "BlockWinterWaterDemand2";
                alltariff[thistotaltariff].blockdemand.winterblockelectric[1].remainingintovariable = "blockwinterdemandwv2";
                alltariff[thistotaltariff].blockdemand.winterblockelectric[2].chargevariablename = "BlockWinterWaterDemand3";


            }





            // Linking depends on the switch above having set remainingintovariable on charges 0
            // and 1, so these two lines must stay after it.
            alltariff[thistotaltariff].blockdemand.winterblockelectric[1].othersourcevariable = alltariff[thistotaltariff].blockdemand.winterblockelectric[0].remainingintovariable;
            alltariff[thistotaltariff].blockdemand.winterblockelectric[2].othersourcevariable = alltariff[thistotaltariff].blockdemand.winterblockelectric[1].remainingintovariable;

            // Runs last, once the winter chain is complete.
            setupblockdemandvariables3();



        }

        /// <summary>
        /// Spring version of the seasonal builder: fills springblockelectric[0..2] with season code
        /// 2, three blocks of size 1000.0 at cost 0 each, and Spring names.
        /// </summary>
        private void setupblockdemand4()
        {
            alltariff[thistotaltariff].blockdemand.springblockelectric[0] = new EPutilitycostblockcharge();

            alltariff[thistotaltariff].blockdemand.springblockelectric[0].tariffname = alltariff[thistotaltariff].rp.tariffname;
            alltariff[thistotaltariff].blockdemand.springblockelectric[0].sourcevariable = 1;
            // Season code 2 is written to all three spring charges; only the first uses source
            // code 1.
            alltariff[thistotaltariff].blockdemand.springblockelectric[0].season = 2;
            alltariff[thistotaltariff].blockdemand.springblockelectric[0].categoryvariablename = 1;
            alltariff[thistotaltariff].blockdemand.springblockelectric[0].nblocks = 3;
            for (int j = 0; j < alltariff[thistotaltariff].blockdemand.springblockelectric[0].nblocks; ++j)
            {
                alltariff[thistotaltariff].blockdemand.springblockelectric[0].blocksize[j] = 1000.0;
                alltariff[thistotaltariff].blockdemand.springblockelectric[0].blockcost[j] = 0;
            }

            alltariff[thistotaltariff].blockdemand.springblockelectric[1] = new EPutilitycostblockcharge();

            alltariff[thistotaltariff].blockdemand.springblockelectric[1].tariffname = alltariff[thistotaltariff].rp.tariffname;
            alltariff[thistotaltariff].blockdemand.springblockelectric[1].sourcevariable = 12;
            alltariff[thistotaltariff].blockdemand.springblockelectric[1].season = 2;
            alltariff[thistotaltariff].blockdemand.springblockelectric[1].categoryvariablename = 1;
            alltariff[thistotaltariff].blockdemand.springblockelectric[1].nblocks = 3;
            for (int j = 0; j < alltariff[thistotaltariff].blockdemand.springblockelectric[1].nblocks; ++j)
            {
                alltariff[thistotaltariff].blockdemand.springblockelectric[1].blocksize[j] = 1000.0;
                alltariff[thistotaltariff].blockdemand.springblockelectric[1].blockcost[j] = 0;
            }

            alltariff[thistotaltariff].blockdemand.springblockelectric[2] = new EPutilitycostblockcharge();

            alltariff[thistotaltariff].blockdemand.springblockelectric[2].tariffname = alltariff[thistotaltariff].rp.tariffname;
            alltariff[thistotaltariff].blockdemand.springblockelectric[2].sourcevariable = 12;
            alltariff[thistotaltariff].blockdemand.springblockelectric[2].season = 2;
            alltariff[thistotaltariff].blockdemand.springblockelectric[2].categoryvariablename = 1;
            alltariff[thistotaltariff].blockdemand.springblockelectric[2].nblocks = 3;
            for (int j = 0; j < alltariff[thistotaltariff].blockdemand.springblockelectric[2].nblocks; ++j)
            {
                alltariff[thistotaltariff].blockdemand.springblockelectric[2].blocksize[j] = 1000.0;
                alltariff[thistotaltariff].blockdemand.springblockelectric[2].blockcost[j] = 0;
            }

            // Rate types 0 to 3 select the plain, Gas, Fuel or Water spring names; other values
            // skip naming.
            if (alltariff[thistotaltariff].rp.ratetype == 0)
            {
                alltariff[thistotaltariff].blockdemand.springblockelectric[0].chargevariablename = "BlockSpringDemand1";
                alltariff[thistotaltariff].blockdemand.springblockelectric[0].remainingintovariable = "blockspringdemandv1";
                alltariff[thistotaltariff].blockdemand.springblockelectric[1].chargevariablename = "BlockSpringDemand2";
                alltariff[thistotaltariff].blockdemand.springblockelectric[1].remainingintovariable = "blockspringdemandv2";
                alltariff[thistotaltariff].blockdemand.springblockelectric[2].chargevariablename = "BlockSpringDemand3";

            }
            else if (alltariff[thistotaltariff].rp.ratetype == 1)
            {
                alltariff[thistotaltariff].blockdemand.springblockelectric[0].chargevariablename = "BlockSpringGasDemand1";
                alltariff[thistotaltariff].blockdemand.springblockelectric[0].remainingintovariable = "blockspringdemandgv1";
                alltariff[thistotaltariff].blockdemand.springblockelectric[1].chargevariablename = "BlockSpringGasDemand2";
                alltariff[thistotaltariff].blockdemand.springblockelectric[1].remainingintovariable = "blockspringdemandgv2";
                alltariff[thistotaltariff].blockdemand.springblockelectric[2].chargevariablename = "BlockSpringGasDemand3";


            }
            else if (alltariff[thistotaltariff].rp.ratetype == 2)
            {
                alltariff[thistotaltariff].blockdemand.springblockelectric[0].chargevariablename = "BlockSpringFuelDemand1";
                alltariff[thistotaltariff].blockdemand.springblockelectric[0].remainingintovariable = "blockspringdemandfv1";
                alltariff[thistotaltariff].blockdemand.springblockelectric[1].chargevariablename = "BlockSpringFuelDemand2";
                alltariff[thistotaltariff].blockdemand.springblockelectric[1].remainingintovariable = "blockspringdemandfv2";
                alltariff[thistotaltariff].blockdemand.springblockelectric[2].chargevariablename = "BlockSpringFuelDemand3";


            }
            else if (alltariff[thistotaltariff].rp.ratetype == 3)
            {
                alltariff[thistotaltariff].blockdemand.springblockelectric[0].chargevariablename = "BlockSpringWaterDemand1";
                alltariff[thistotaltariff].blockdemand.springblockelectric[0].remainingintovariable = "blockspringdemandwv1";
                alltariff[thistotaltariff].blockdemand.springblockelectric[1].chargevariablename = "BlockSpringWaterDemand2";
                alltariff[thistotaltariff].blockdemand.springblockelectric[1].remainingintovariable = "blockspringdemandwv2";
                alltariff[thistotaltariff].blockdemand.springblockelectric[2].chargevariablename = "BlockSpringWaterDemand3";


            }




            // Charge 1 reads from charge 0's remainingintovariable and charge 2 from charge 1's,
            // so these lines must follow the naming switch.
            alltariff[thistotaltariff].blockdemand.springblockelectric[1].othersourcevariable = alltariff[thistotaltariff].blockdemand.springblockelectric[0].remainingintovariable;
            alltariff[thistotaltariff].blockdemand.springblockelectric[2].othersourcevariable = alltariff[thistotaltariff].blockdemand.springblockelectric[1].remainingintovariable;

            // Called after the spring chain is built and linked.
            setupblockdemandvariables4();



        }

        /// <summary>
        /// Autumn version of the seasonal builder: fills autumnblockelectric[0..2] with season code
        /// 4, the same block defaults, and Autumn names.
        /// </summary>
        private void setupblockdemand5()
        {
            alltariff[thistotaltariff].blockdemand.autumnblockelectric[0] = new EPutilitycostblockcharge();

            alltariff[thistotaltariff].blockdemand.autumnblockelectric[0].tariffname = alltariff[thistotaltariff].rp.tariffname;
            alltariff[thistotaltariff].blockdemand.autumnblockelectric[0].sourcevariable = 1;
            // Season code 4 is written to all three autumn charges.
            alltariff[thistotaltariff].blockdemand.autumnblockelectric[0].season = 4;
            alltariff[thistotaltariff].blockdemand.autumnblockelectric[0].categoryvariablename = 1;
            alltariff[thistotaltariff].blockdemand.autumnblockelectric[0].nblocks = 3;
            for (int j = 0; j < alltariff[thistotaltariff].blockdemand.autumnblockelectric[0].nblocks; ++j)
            {
                alltariff[thistotaltariff].blockdemand.autumnblockelectric[0].blocksize[j] = 1000.0;
                alltariff[thistotaltariff].blockdemand.autumnblockelectric[0].blockcost[j] = 0;
            }

            alltariff[thistotaltariff].blockdemand.autumnblockelectric[1] = new EPutilitycostblockcharge();

            alltariff[thistotaltariff].blockdemand.autumnblockelectric[1].tariffname = alltariff[thistotaltariff].rp.tariffname;
            alltariff[thistotaltariff].blockdemand.autumnblockelectric[1].sourcevariable = 12;
            alltariff[thistotaltariff].blockdemand.autumnblockelectric[1].season = 4;
            alltariff[thistotaltariff].blockdemand.autumnblockelectric[1].categoryvariablename = 1;
            alltariff[thistotaltariff].blockdemand.autumnblockelectric[1].nblocks = 3;
            for (int j = 0; j < alltariff[thistotaltariff].blockdemand.autumnblockelectric[1].nblocks; ++j)
            {
                alltariff[thistotaltariff].blockdemand.autumnblockelectric[1].blocksize[j] = 1000.0;
                alltariff[thistotaltariff].blockdemand.autumnblockelectric[1].blockcost[j] = 0;
            }

            alltariff[thistotaltariff].blockdemand.autumnblockelectric[2] = new EPutilitycostblockcharge();

            alltariff[thistotaltariff].blockdemand.autumnblockelectric[2].tariffname = alltariff[thistotaltariff].rp.tariffname;
            alltariff[thistotaltariff].blockdemand.autumnblockelectric[2].sourcevariable = 12;
            alltariff[thistotaltariff].blockdemand.autumnblockelectric[2].season = 4;
            alltariff[thistotaltariff].blockdemand.autumnblockelectric[2].categoryvariablename = 1;
            alltariff[thistotaltariff].blockdemand.autumnblockelectric[2].nblocks = 3;
            for (int j = 0; j < alltariff[thistotaltariff].blockdemand.autumnblockelectric[2].nblocks; ++j)
            {
                alltariff[thistotaltariff].blockdemand.autumnblockelectric[2].blocksize[j] = 1000.0;
                alltariff[thistotaltariff].blockdemand.autumnblockelectric[2].blockcost[j] = 0;
            }

            // Names follow the same pattern; for rate type 3 they are BlockAutumnWaterDemand1 to 3
            // with links blockautumndemandwv1 and blockautumndemandwv2.
            if (alltariff[thistotaltariff].rp.ratetype == 0)
            {
                alltariff[thistotaltariff].blockdemand.autumnblockelectric[0].chargevariablename = "BlockAutumnDemand1";
                alltariff[thistotaltariff].blockdemand.autumnblockelectric[0].remainingintovariable = "blockautumndemandv1";
                alltariff[thistotaltariff].blockdemand.autumnblockelectric[1].chargevariablename = "BlockAutumnDemand2";
                alltariff[thistotaltariff].blockdemand.autumnblockelectric[1].remainingintovariable = "blockautumndemandv2";
                alltariff[thistotaltariff].blockdemand.autumnblockelectric[2].chargevariablename = "BlockAutumnDemand3";

            }
            else if (alltariff[thistotaltariff].rp.ratetype == 1)
            {
                alltariff[thistotaltariff].blockdemand.autumnblockelectric[0].chargevariablename = "BlockAutumnGasDemand1";
                alltariff[thistotaltariff].blockdemand.autumnblockelectric[0].remainingintovariable = "blockautumndemandgv1";
                alltariff[thistotaltariff].blockdemand.autumnblockelectric[1].chargevariablename = "BlockAutumnGasDemand2";
                alltariff[thistotaltariff].blockdemand.autumnblockelectric[1].remainingintovariable = "blockautumndemandgv2";
                alltariff[thistotaltariff].blockdemand.autumnblockelectric[2].chargevariablename = "BlockAutumnGasDemand3";


            }
            else if (alltariff[thistotaltariff].rp.ratetype == 2)
            {
                alltariff[thistotaltariff].blockdemand.autumnblockelectric[0].chargevariablename = "BlockAutumnFuelDemand1";
                alltariff[thistotaltariff].blockdemand.autumnblockelectric[0].remainingintovariable = "blockautumndemandfv1";
                alltariff[thistotaltariff].blockdemand.autumnblockelectric[1].chargevariablename = "BlockAutumnFuelDemand2";
                alltariff[thistotaltariff].blockdemand.autumnblockelectric[1].remainingintovariable = "blockautumndemandfv2";
                alltariff[thistotaltariff].blockdemand.autumnblockelectric[2].chargevariablename = "BlockAutumnFuelDemand3";


            }
            else if (alltariff[thistotaltariff].rp.ratetype == 3)
            {
                alltariff[thistotaltariff].blockdemand.autumnblockelectric[0].chargevariablename = "BlockAutumnWaterDemand1";
                alltariff[thistotaltariff].blockdemand.autumnblockelectric[0].remainingintovariable = "blockautumndemandwv1";
                alltariff[thistotaltariff].blockdemand.autumnblockelectric[1].chargevariablename = "BlockAutumnWaterDemand2";
                alltariff[thistotaltariff].blockdemand.autumnblockelectric[1].remainingintovariable = "blockautumndemandwv2";
                alltariff[thistotaltariff].blockdemand.autumnblockelectric[2].chargevariablename = "BlockAutumnWaterDemand3";


            }

            // The chain is linked after naming, for the same reason as in the other seasonal
            // builders.
            alltariff[thistotaltariff].blockdemand.autumnblockelectric[1].othersourcevariable = alltariff[thistotaltariff].blockdemand.autumnblockelectric[0].remainingintovariable;
            alltariff[thistotaltariff].blockdemand.autumnblockelectric[2].othersourcevariable = alltariff[thistotaltariff].blockdemand.autumnblockelectric[1].remainingintovariable;

            // Runs last, once the autumn chain is complete.
            setupblockdemandvariables5();



        }

        /// <summary>
        /// Creates one flat charge for the current tariff with season 0, category 1, source code 1
        /// and a cost per unit of 0, and names it by rp.ratetype. Each call replaces simple2 with a
        /// new object.
        /// </summary>
        private void setupblockdemandextra()
        {
            alltariff[thistotaltariff].blockdemand.simple2 = new EPutilitycostsimplecharge();

            alltariff[thistotaltariff].blockdemand.simple2.tariffname = alltariff[thistotaltariff].rp.tariffname;
            // This charge uses season 0, unlike the block charges, which carry codes 1 to 4.
            alltariff[thistotaltariff].blockdemand.simple2.season = 0;
            alltariff[thistotaltariff].blockdemand.simple2.categoryvariable = 1;
            alltariff[thistotaltariff].blockdemand.simple2.costperunit = 0;
            alltariff[thistotaltariff].blockdemand.simple2.sourcevariable = 1;
            // Rate types 0 to 3 give AdditionalDemandCharge, AdditionalGasDemandCharge,
            // AdditionalFuelDemandCharge or AdditionalWaterDemandCharge; any other value leaves
            // the name as the new object holds it.
            if (alltariff[thistotaltariff].rp.ratetype == 0)
            {
                alltariff[thistotaltariff].blockdemand.simple2.chargevariablename = "AdditionalDemandCharge";

            }
            else if (alltariff[thistotaltariff].rp.ratetype == 1)
            {
                alltariff[thistotaltariff].blockdemand.simple2.chargevariablename = "AdditionalGasDemandCharge";

            }
            else if (alltariff[thistotaltariff].rp.ratetype == 2)
            {
                alltariff[thistotaltariff].blockdemand.simple2.chargevariablename = "AdditionalFuelDemandCharge";

            }
            else if (alltariff[thistotaltariff].rp.ratetype == 3)
            {
                alltariff[thistotaltariff].blockdemand.simple2.chargevariablename = "AdditionalWaterDemandCharge";

            }

        }

        /// <summary>
        /// Entry point for demand charge setup on the current tariff. It needs checkseasons to
        /// return at least five flags, because indexes 0 to 4 are read.
        /// </summary>
        private void setupblockdemand()
        {
            bool[] ts = new bool[5];
            // The array from checkseasons replaces the one allocated on the line above, so only
            // the returned flags are used.
            ts = checkseasons();

            // When flag 0 is set, only setupblockdemand1 runs and flags 1 to 4 are not looked at.
            if (ts[0])
            {
                setupblockdemand1();


            }
            else
            {
                // Otherwise each season flag is checked on its own, so any mix of the four
                // seasonal builders can run. For example, flags 1 and 3 set build the summer and
                // spring chains only.
                if (ts[1])
                {
                    setupblockdemand2();

                }

                if (ts[2])
                {
                    setupblockdemand3();

                }
                if (ts[3])
                {
                    setupblockdemand4();

                }

                if (ts[4])
                {
                    setupblockdemand5();

                }


            }


            // The additional flat charge is built on both paths, after any block charges.
            setupblockdemandextra();



        }

        /// <summary>
        /// Sets default ratchet settings for the current tariff and links its monthly multiplier
        /// and offset tables to it by name. For a tariff named Res, the names are ResDemandRatchet,
        /// Resratchetmultiplier and Resratchetoffset.
        /// </summary>
        private void setupratchet()
        {
            alltariff[thistotaltariff].demandratchet.ratchet.ratchetvariablename = alltariff[thistotaltariff].rp.tariffname + "DemandRatchet";
            alltariff[thistotaltariff].demandratchet.ratchet.tariffname = alltariff[thistotaltariff].rp.tariffname;
            alltariff[thistotaltariff].demandratchet.ratchet.seasonfrom = 0;
            alltariff[thistotaltariff].demandratchet.ratchet.seasonto = 0;
            // Both variable flags are false, so the fixed multiplier of 1 and offset of 0 below
            // are the values in force by default.
            alltariff[thistotaltariff].demandratchet.ratchet.variablemultiplier = false;
            alltariff[thistotaltariff].demandratchet.ratchet.variableoffset = false;
            alltariff[thistotaltariff].demandratchet.ratchet.variablemultipliername = alltariff[thistotaltariff].rp.tariffname + "ratchetmultiplier";
            alltariff[thistotaltariff].demandratchet.ratchet.variabloffsetname = alltariff[thistotaltariff].rp.tariffname + "ratchetoffset";
            // Baseline and adjustment both use source code 1, and the other-source names are set
            // to empty strings.
            alltariff[thistotaltariff].demandratchet.ratchet.adjustmentsourcevariable = 1;
            alltariff[thistotaltariff].demandratchet.ratchet.baselinesourcevariable = 1;
            alltariff[thistotaltariff].demandratchet.ratchet.multipliervalue = 1;
            alltariff[thistotaltariff].demandratchet.ratchet.offsetvalue = 0;
            alltariff[thistotaltariff].demandratchet.ratchet.otheradjustmentvariable = "";
            alltariff[thistotaltariff].demandratchet.ratchet.otherbaselinesource = "";
            // The table names are copied from the ratchet fields set above, so these lines must
            // run after them or the tables would take stale names.
            alltariff[thistotaltariff].demandratchet.monthlymultiplier.name = alltariff[thistotaltariff].demandratchet.ratchet.variablemultipliername;
            alltariff[thistotaltariff].demandratchet.monthlymultiplier.tariffname = alltariff[thistotaltariff].rp.tariffname;
            // Exactly twelve monthly entries are zeroed; values must hold at least twelve
            // elements.
            for (int j = 0; j < 12; ++j)
            {
                alltariff[thistotaltariff].demandratchet.monthlymultiplier.values[j] = 0;
            }
            // The offset table takes its name from variabloffsetname in the same way, so the
            // ratchet and the table stay matched.
            alltariff[thistotaltariff].demandratchet.monthlyoffset.name = alltariff[thistotaltariff].demandratchet.ratchet.variabloffsetname;
            alltariff[thistotaltariff].demandratchet.monthlyoffset.tariffname = alltariff[thistotaltariff].rp.tariffname;
            for (int j = 0; j < 12; ++j)
            {
                alltariff[thistotaltariff].demandratchet.monthlyoffset.values[j] = 0;
            }

        }

        /// <summary>
        /// Removes the selected tariff after confirmation, keeps alltariff packed at the front, and
        /// refreshes the list box.
        /// </summary>
        private void DeleteButton_Click(object sender, System.EventArgs e)
        {
            // The list box index is used directly as the alltariff index, which holds only while
            // CopyDatatoList keeps both in the same order.
            int idx = lbNames.SelectedIndex;

            // The empty-list check comes first, so with no tariffs the user sees this message even
            // if nothing is selected.
            if (ntotaltariffs <= 0)
            {
                string ss = "There are no rates to delete!";


                RenameWarning fs = new RenameWarning();

                fs.SetData(ss);

                fs.Activate();

                fs.Focus();

                fs.ShowDialog();
                return;
            }

            // SelectedIndex is -1 when nothing is selected; the handler stops here before touching
            // the array.
            if (idx < 0)
            {

                string ss = "You must select a Rate first!";


                RenameWarning fs = new RenameWarning();

                fs.SetData(ss);

                fs.Activate();

                fs.Focus();

                fs.ShowDialog();
                return;
            }



            // The prompt names the tariff, for example Delete Rate 'Res'?, and nothing changes
            // unless OKtoggle is true after the dialog closes.
            DeleteConfirm dc = new DeleteConfirm();

            StringBuilder confirmBuilder = new StringBuilder();

            confirmBuilder.Append("Delete Rate '");
            confirmBuilder.Append(alltariff[idx].rp.tariffname);
            confirmBuilder.Append("'?");
            string confirmText = confirmBuilder.ToString();


            dc.SetData(confirmText);

            dc.ShowDialog();


            if (dc.OKtoggle)
            {

                // The count is lowered first, so it now equals the index of the old last entry.
                --ntotaltariffs;

                // Deleting the last entry only needs that slot cleared. Example: with 3 tariffs,
                // deleting index 2 sets the count to 2 and clears slot 2.
                if (idx == ntotaltariffs)
                {

                    alltariff[idx] = null;

                }
                else
                {
                    int j;
                    // Shift down. Example: with 4 tariffs and idx 1, the count becomes 3 and the
                    // loop copies slot 2 into 1 and slot 3 into 2.
                    for (j = idx; j < ntotaltariffs; ++j)
                    {

                        alltariff[j] = alltariff[j + 1];
                    }


                    // Slot 3 in that example still refers to the tariff now also in slot 2, so it
                    // is cleared to leave one reference per tariff.
                    alltariff[ntotaltariffs] = null;

                }

                // The list box is cleared on both paths, so it never keeps the deleted name.
                lbNames.Items.Clear();

                // With tariffs left, the list is rebuilt from the array.
                if (ntotaltariffs > 0)
                {

                    CopyDatatoList();
                }
                else
                {
                    // With the count at zero, the user is told at least one rate is needed and
                    // then clickadd is called.
                    string warning = "You must have at least one rate!";


                    RenameWarning rw = new RenameWarning();

                    rw.SetData(warning);

                    rw.ShowDialog();

                    clickadd();
                }


            }

        }

        /// <summary>
        /// Lets the user rename the selected tariff through the Form16 dialog, then stores the name
        /// and rebuilds the list box.
        /// </summary>
        private void RenameButton_Click(object sender, System.EventArgs e)
        {
            int idx = lbNames.SelectedIndex;
            string sss;
            // Same guards as delete: the empty-list check runs before the selection check, and
            // either one ends the handler.
            if (ntotaltariffs <= 0)
            {
                sss = "There are no rates to rename!";


                RenameWarning fs = new RenameWarning();

                fs.SetData(sss);

                fs.Activate();

                fs.Focus();

                fs.ShowDialog();
                return;
            }

            if (idx < 0)
            {

                string ss = "You must select a rate first!";

                RenameWarning fs = new RenameWarning();

                fs.SetData(ss);

                fs.Activate();

                fs.Focus();

                fs.ShowDialog();
                return;
            }


            Form16 rn = new Form16();

            // The name buffer has 200 slots; the loop below throws if ntotaltariffs exceeds that,
            // and slots past the count stay null.
            string[] sd = new string[200];

            for (int j = 0; j < ntotaltariffs; ++j)
            {

                sd[j] = alltariff[j].rp.tariffname;
            }
            // The dialog receives all current names, the selected index and the count, so it has
            // every existing name available alongside the one being renamed.
            rn.SetData(sd, idx, ntotaltariffs);

            rn.ShowDialog();

            // Nothing changes unless the dialog reports OK.
            if (rn.OKtoggle)
            {

                string tt = rn.GetData();

                // The new name is written to rp.tariffname first, so settariffnames, called next,
                // reads the new name if it uses that field.
                alltariff[idx].rp.tariffname = tt;

                alltariff[idx].settariffnames();


                // The list box is rebuilt from the array so the new name shows at the same index.
                lbNames.Items.Clear();

                CopyDatatoList();


            }
        }
    }
}
