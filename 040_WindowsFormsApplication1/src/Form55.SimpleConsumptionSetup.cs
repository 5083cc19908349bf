/*
 * Builds the simple consumption and demand charge entries for the tariff at
 * alltariff[thistotaltariff]. setupsimpleconsumption reads period flags from checktimes and season
 * flags from checkseasons. It then either builds the annual entries or, for each checked season,
 * calls that season's base method followed by one method per checked sub-period; the base is the
 * total form when no sub-period is checked and the peak form otherwise. Each slot method here
 * replaces a fixed index of simpleelectric with a new EPutilitycostsimplecharge, copies the tariff
 * name from rp, sets season, category, source and a zero cost, and picks the charge variable name
 * from rp.ratetype. The number of entries written goes to nsimple, and the additional charge in
 * simple2 is rebuilt at the end of every call, while setupsimpledemand1 fills the annual demand
 * entry in simpledemand the same way.
 */
using System.Windows.Forms;
using EnergyPlusLibrary;

namespace WindowsFormsApplication1
{
    public partial class Form55 : Form
    {
        // Methods
        private void setupsimplesummer2()
        {
            // Summer off-peak consumption entry in slot 7. In this file, season code 3 is summer,
            // 1 is winter, 2 is spring, 4 is autumn and 0 is the whole year. Source 6 is used by
            // every off-peak entry. Creating a new object resets costperunit to 0.0, so any rate
            // already held in this slot is discarded.
            this.alltariff[this.thistotaltariff].simpleconsumption.simpleelectric[7] = new EPutilitycostsimplecharge();
            // The tariff name is copied when the entry is set up. If rp.tariffname is reassigned
            // later, this entry keeps the old name until it is set up again.
            this.alltariff[this.thistotaltariff].simpleconsumption.simpleelectric[7].tariffname = this.alltariff[this.thistotaltariff].rp.tariffname;
            this.alltariff[this.thistotaltariff].simpleconsumption.simpleelectric[7].season = 3;
            // Category 0 marks a consumption charge. The demand entry at the end of this file uses
            // 1.
            this.alltariff[this.thistotaltariff].simpleconsumption.simpleelectric[7].categoryvariable = 0;
            // The rate is also written as 0.0 here, so the entry always leaves this method with a
            // zero rate. Any real rate has to be stored into slot 7 after setupsimplesummer2 has
            // run, or this call wipes it.
            this.alltariff[this.thistotaltariff].simpleconsumption.simpleelectric[7].costperunit = 0.0;
            this.alltariff[this.thistotaltariff].simpleconsumption.simpleelectric[7].sourcevariable = 6;
            // ratetype 0 to 3 selects the Energy, Gas, Fuel or Water form of the name. Any other
            // value matches no case, so chargevariablename stays as the constructor left it.
            switch (this.alltariff[this.thistotaltariff].rp.ratetype)
            {
                case 0:
                    this.alltariff[this.thistotaltariff].simpleconsumption.simpleelectric[7].chargevariablename = "SummerOffPeakEnergyCharges";
                    // Each case returns at once, so exactly one name is written for ratetype 0 to
                    // 3 and nothing after the switch runs.
                    return;

                case 1:
                    this.alltariff[this.thistotaltariff].simpleconsumption.simpleelectric[7].chargevariablename = "SummerOffPeakGasCharges";
                    return;

                case 2:
                    this.alltariff[this.thistotaltariff].simpleconsumption.simpleelectric[7].chargevariablename = "SummerOffPeakFuelCharges";
                    return;

                case 3:
                    this.alltariff[this.thistotaltariff].simpleconsumption.simpleelectric[7].chargevariablename = "SummerOffPeakWaterCharges";
                    return;
            }
        }

        /// <summary>
        /// Summer mid-peak entry in slot 8. Source 8 is shared by every mid-peak entry in all
        /// seasons.
        /// </summary>
        private void setupsimplesummer3()
        {
            // Every access goes through alltariff[thistotaltariff], so thistotaltariff must be a
            // valid index, and that tariff's simpleconsumption and its simpleelectric array must
            // exist. Otherwise this first line throws before anything is written.
            this.alltariff[this.thistotaltariff].simpleconsumption.simpleelectric[8] = new EPutilitycostsimplecharge();
            this.alltariff[this.thistotaltariff].simpleconsumption.simpleelectric[8].tariffname = this.alltariff[this.thistotaltariff].rp.tariffname;
            // Season 3 ties slot 8 to summer. The winter, spring and autumn mid-peak slots 13, 18
            // and 23 carry seasons 1, 2 and 4.
            this.alltariff[this.thistotaltariff].simpleconsumption.simpleelectric[8].season = 3;
            this.alltariff[this.thistotaltariff].simpleconsumption.simpleelectric[8].categoryvariable = 0;
            this.alltariff[this.thistotaltariff].simpleconsumption.simpleelectric[8].costperunit = 0.0;
            // Because every mid-peak slot uses source 8, the season field is what keeps this entry
            // apart from the other three mid-peak entries.
            this.alltariff[this.thistotaltariff].simpleconsumption.simpleelectric[8].sourcevariable = 8;
            // Example: with rp.ratetype 1 the name becomes SummerMidPeakGasCharges. Every
            // consumption slot method in this file follows the pattern season, period, fuel word,
            // Charges.
            switch (this.alltariff[this.thistotaltariff].rp.ratetype)
            {
                case 0:
                    this.alltariff[this.thistotaltariff].simpleconsumption.simpleelectric[8].chargevariablename = "SummerMidPeakEnergyCharges";
                    return;

                case 1:
                    this.alltariff[this.thistotaltariff].simpleconsumption.simpleelectric[8].chargevariablename = "SummerMidPeakGasCharges";
                    return;

                case 2:
                    this.alltariff[this.thistotaltariff].simpleconsumption.simpleelectric[8].chargevariablename = "SummerMidPeakFuelCharges";
                    return;

                case 3:
                    this.alltariff[this.thistotaltariff].simpleconsumption.simpleelectric[8].chargevariablename = "SummerMidPeakWaterCharges";
                    return;
            }
        }

        /// <summary>
        /// Summer shoulder entry in slot 9. Source 4 is shared by every shoulder entry.
        /// </summary>
        private void setupsimplesummer4()
        {
            // setupsimpleconsumption calls this only when actives[3] is set, summer (activess[1])
            // is checked and activess[0] is not.
            this.alltariff[this.thistotaltariff].simpleconsumption.simpleelectric[9] = new EPutilitycostsimplecharge();
            this.alltariff[this.thistotaltariff].simpleconsumption.simpleelectric[9].tariffname = this.alltariff[this.thistotaltariff].rp.tariffname;
            this.alltariff[this.thistotaltariff].simpleconsumption.simpleelectric[9].season = 3;
            this.alltariff[this.thistotaltariff].simpleconsumption.simpleelectric[9].categoryvariable = 0;
            this.alltariff[this.thistotaltariff].simpleconsumption.simpleelectric[9].costperunit = 0.0;
            // Source 4 marks shoulder, and slots 14, 19 and 24 use it too, so the four shoulder
            // entries differ only in season, slot and name.
            this.alltariff[this.thistotaltariff].simpleconsumption.simpleelectric[9].sourcevariable = 4;
            switch (this.alltariff[this.thistotaltariff].rp.ratetype)
            {
                case 0:
                    this.alltariff[this.thistotaltariff].simpleconsumption.simpleelectric[9].chargevariablename = "SummerShoulderEnergyCharges";
                    return;

                case 1:
                    this.alltariff[this.thistotaltariff].simpleconsumption.simpleelectric[9].chargevariablename = "SummerShoulderGasCharges";
                    return;

                case 2:
                    this.alltariff[this.thistotaltariff].simpleconsumption.simpleelectric[9].chargevariablename = "SummerShoulderFuelCharges";
                    return;

                case 3:
                    this.alltariff[this.thistotaltariff].simpleconsumption.simpleelectric[9].chargevariablename = "SummerShoulderWaterCharges";
                    return;
            }
        }

        /// <summary>
        /// Winter total entry in slot 10, season 1, source 0. setupsimpleconsumption writes either
        /// this entry or the winter peak entry in slot 11, never both in one call.
        /// </summary>
        private void setupsimplewinter1()
        {
            // Called only when actives[1], actives[2] and actives[3] are all false. In that call
            // slots 11 to 14 are not rewritten, so any entries an earlier call put there remain.
            this.alltariff[this.thistotaltariff].simpleconsumption.simpleelectric[10] = new EPutilitycostsimplecharge();
            this.alltariff[this.thistotaltariff].simpleconsumption.simpleelectric[10].tariffname = this.alltariff[this.thistotaltariff].rp.tariffname;
            // Every winter slot from 10 through 14 uses season 1, so changing the winter code
            // means changing all five winter methods.
            this.alltariff[this.thistotaltariff].simpleconsumption.simpleelectric[10].season = 1;
            this.alltariff[this.thistotaltariff].simpleconsumption.simpleelectric[10].categoryvariable = 0;
            this.alltariff[this.thistotaltariff].simpleconsumption.simpleelectric[10].costperunit = 0.0;
            // Source 0 marks the total entry. Slot 11, the winter peak alternative, uses source 2,
            // so the two winter base entries differ in slot, source and name.
            this.alltariff[this.thistotaltariff].simpleconsumption.simpleelectric[10].sourcevariable = 0;
            // Example: rp.ratetype 0 gives WinterTotalEnergyCharges.
            switch (this.alltariff[this.thistotaltariff].rp.ratetype)
            {
                case 0:
                    this.alltariff[this.thistotaltariff].simpleconsumption.simpleelectric[10].chargevariablename = "WinterTotalEnergyCharges";
                    return;

                case 1:
                    this.alltariff[this.thistotaltariff].simpleconsumption.simpleelectric[10].chargevariablename = "WinterTotalGasCharges";
                    return;

                case 2:
                    this.alltariff[this.thistotaltariff].simpleconsumption.simpleelectric[10].chargevariablename = "WinterTotalFuelCharges";
                    return;

                case 3:
                    this.alltariff[this.thistotaltariff].simpleconsumption.simpleelectric[10].chargevariablename = "WinterTotalWaterCharges";
                    return;
            }
        }

        /// <summary>
        /// Winter peak entry in slot 11, source 2. It is written instead of the total entry
        /// whenever at least one winter sub-period is checked, so its rate covers only the hours
        /// not split out.
        /// </summary>
        private void setupsimplewinter1p()
        {
            // Example: winter checked with only mid-peak set runs this method and
            // setupsimplewinter3. That writes slots 11 and 13 and adds 2 to the count in
            // setupsimpleconsumption.
            this.alltariff[this.thistotaltariff].simpleconsumption.simpleelectric[11] = new EPutilitycostsimplecharge();
            this.alltariff[this.thistotaltariff].simpleconsumption.simpleelectric[11].tariffname = this.alltariff[this.thistotaltariff].rp.tariffname;
            this.alltariff[this.thistotaltariff].simpleconsumption.simpleelectric[11].season = 1;
            this.alltariff[this.thistotaltariff].simpleconsumption.simpleelectric[11].categoryvariable = 0;
            this.alltariff[this.thistotaltariff].simpleconsumption.simpleelectric[11].costperunit = 0.0;
            // Slots 11, 16 and 21 all use source 2, so season is what tells these peak entries
            // apart.
            this.alltariff[this.thistotaltariff].simpleconsumption.simpleelectric[11].sourcevariable = 2;
            switch (this.alltariff[this.thistotaltariff].rp.ratetype)
            {
                case 0:
                    this.alltariff[this.thistotaltariff].simpleconsumption.simpleelectric[11].chargevariablename = "WinterPeakEnergyCharges";
                    return;

                case 1:
                    this.alltariff[this.thistotaltariff].simpleconsumption.simpleelectric[11].chargevariablename = "WinterPeakGasCharges";
                    return;

                case 2:
                    this.alltariff[this.thistotaltariff].simpleconsumption.simpleelectric[11].chargevariablename = "WinterPeakFuelCharges";
                    return;

                case 3:
                    this.alltariff[this.thistotaltariff].simpleconsumption.simpleelectric[11].chargevariablename = "WinterPeakWaterCharges";
                    return;
            }
        }

        /// <summary>
        /// Winter off-peak entry in slot 12, season 1, source 6.
        /// </summary>
        private void setupsimplewinter2()
        {
            // Reached only when activess[2] and actives[1] are both set and activess[0] is not. It
            // runs after the winter base entry, slot 11, has been written, because a checked
            // off-peak always selects the peak form.
            this.alltariff[this.thistotaltariff].simpleconsumption.simpleelectric[12] = new EPutilitycostsimplecharge();
            this.alltariff[this.thistotaltariff].simpleconsumption.simpleelectric[12].tariffname = this.alltariff[this.thistotaltariff].rp.tariffname;
            this.alltariff[this.thistotaltariff].simpleconsumption.simpleelectric[12].season = 1;
            this.alltariff[this.thistotaltariff].simpleconsumption.simpleelectric[12].categoryvariable = 0;
            this.alltariff[this.thistotaltariff].simpleconsumption.simpleelectric[12].costperunit = 0.0;
            // Off-peak slots 7, 12, 17 and 22 all use source 6, one each for season codes 3, 1, 2
            // and 4.
            this.alltariff[this.thistotaltariff].simpleconsumption.simpleelectric[12].sourcevariable = 6;
            switch (this.alltariff[this.thistotaltariff].rp.ratetype)
            {
                case 0:
                    // Example: rp.ratetype 1 gives WinterOffPeakGasCharges.
                    this.alltariff[this.thistotaltariff].simpleconsumption.simpleelectric[12].chargevariablename = "WinterOffPeakEnergyCharges";
                    return;

                case 1:
                    this.alltariff[this.thistotaltariff].simpleconsumption.simpleelectric[12].chargevariablename = "WinterOffPeakGasCharges";
                    return;

                case 2:
                    this.alltariff[this.thistotaltariff].simpleconsumption.simpleelectric[12].chargevariablename = "WinterOffPeakFuelCharges";
                    return;

                case 3:
                    this.alltariff[this.thistotaltariff].simpleconsumption.simpleelectric[12].chargevariablename = "WinterOffPeakWaterCharges";
                    return;
            }
        }

        /// <summary>
        /// Winter mid-peak entry in slot 13, season 1, source 8.
        /// </summary>
        private void setupsimplewinter3()
        {
            // Reached when activess[2] and actives[2] are set. In the winter block it follows slot
            // 12 if off-peak is also checked, but the two slots are independent and either can be
            // written alone.
            this.alltariff[this.thistotaltariff].simpleconsumption.simpleelectric[13] = new EPutilitycostsimplecharge();
            this.alltariff[this.thistotaltariff].simpleconsumption.simpleelectric[13].tariffname = this.alltariff[this.thistotaltariff].rp.tariffname;
            this.alltariff[this.thistotaltariff].simpleconsumption.simpleelectric[13].season = 1;
            this.alltariff[this.thistotaltariff].simpleconsumption.simpleelectric[13].categoryvariable = 0;
            this.alltariff[this.thistotaltariff].simpleconsumption.simpleelectric[13].costperunit = 0.0;
            this.alltariff[this.thistotaltariff].simpleconsumption.simpleelectric[13].sourcevariable = 8;
            switch (this.alltariff[this.thistotaltariff].rp.ratetype)
            {
                case 0:
                    this.alltariff[this.thistotaltariff].simpleconsumption.simpleelectric[13].chargevariablename = "WinterMidPeakEnergyCharges";
                    return;

                case 1:
                    this.alltariff[this.thistotaltariff].simpleconsumption.simpleelectric[13].chargevariablename = "WinterMidPeakGasCharges";
                    return;

                case 2:
                    this.alltariff[this.thistotaltariff].simpleconsumption.simpleelectric[13].chargevariablename = "WinterMidPeakFuelCharges";
                    return;

                case 3:
                    this.alltariff[this.thistotaltariff].simpleconsumption.simpleelectric[13].chargevariablename = "WinterMidPeakWaterCharges";
                    return;
            }
        }

        /// <summary>
        /// Winter shoulder entry in slot 14. The winter block fills slots 10 to 14 in the order
        /// total, peak, off-peak, mid-peak, shoulder. Spring and autumn follow the same five-slot
        /// order.
        /// </summary>
        private void setupsimplewinter4()
        {
            // Reached when activess[2] and actives[3] are set. Example: winter with all three
            // sub-periods checked writes slots 11, 12, 13 and 14 and adds 4 to the count, while
            // slot 10 is left as it was.
            this.alltariff[this.thistotaltariff].simpleconsumption.simpleelectric[14] = new EPutilitycostsimplecharge();
            this.alltariff[this.thistotaltariff].simpleconsumption.simpleelectric[14].tariffname = this.alltariff[this.thistotaltariff].rp.tariffname;
            this.alltariff[this.thistotaltariff].simpleconsumption.simpleelectric[14].season = 1;
            this.alltariff[this.thistotaltariff].simpleconsumption.simpleelectric[14].categoryvariable = 0;
            this.alltariff[this.thistotaltariff].simpleconsumption.simpleelectric[14].costperunit = 0.0;
            this.alltariff[this.thistotaltariff].simpleconsumption.simpleelectric[14].sourcevariable = 4;
            switch (this.alltariff[this.thistotaltariff].rp.ratetype)
            {
                case 0:
                    this.alltariff[this.thistotaltariff].simpleconsumption.simpleelectric[14].chargevariablename = "WinterShoulderEnergyCharges";
                    return;

                case 1:
                    this.alltariff[this.thistotaltariff].simpleconsumption.simpleelectric[14].chargevariablename = "WinterShoulderGasCharges";
                    return;

                case 2:
                    this.alltariff[this.thistotaltariff].simpleconsumption.simpleelectric[14].chargevariablename = "WinterShoulderFuelCharges";
                    return;

                case 3:
                    this.alltariff[this.thistotaltariff].simpleconsumption.simpleelectric[14].chargevariablename = "WinterShoulderWaterCharges";
                    return;
            }
        }

        /// <summary>
        /// Spring total entry in slot 15. Season 2 is spring. Source 0 marks a total entry, as in
        /// the winter and autumn blocks.
        /// </summary>
        private void setupsimplespring1()
        {
            // Written only when activess[3] is set, activess[0] is not, and none of the three
            // sub-period flags is set.
            this.alltariff[this.thistotaltariff].simpleconsumption.simpleelectric[15] = new EPutilitycostsimplecharge();
            this.alltariff[this.thistotaltariff].simpleconsumption.simpleelectric[15].tariffname = this.alltariff[this.thistotaltariff].rp.tariffname;
            // Spring is flag activess[3] in setupsimpleconsumption but season code 2 here. The
            // flag index and the season code are separate numberings and must not be mixed.
            this.alltariff[this.thistotaltariff].simpleconsumption.simpleelectric[15].season = 2;
            this.alltariff[this.thistotaltariff].simpleconsumption.simpleelectric[15].categoryvariable = 0;
            this.alltariff[this.thistotaltariff].simpleconsumption.simpleelectric[15].costperunit = 0.0;
            // Example: spring checked alone with no sub-periods gives this one spring entry,
            // counted as 1.
            this.alltariff[this.thistotaltariff].simpleconsumption.simpleelectric[15].sourcevariable = 0;
            switch (this.alltariff[this.thistotaltariff].rp.ratetype)
            {
                case 0:
                    this.alltariff[this.thistotaltariff].simpleconsumption.simpleelectric[15].chargevariablename = "SpringTotalEnergyCharges";
                    return;

                case 1:
                    this.alltariff[this.thistotaltariff].simpleconsumption.simpleelectric[15].chargevariablename = "SpringTotalGasCharges";
                    return;

                case 2:
                    this.alltariff[this.thistotaltariff].simpleconsumption.simpleelectric[15].chargevariablename = "SpringTotalFuelCharges";
                    return;

                case 3:
                    this.alltariff[this.thistotaltariff].simpleconsumption.simpleelectric[15].chargevariablename = "SpringTotalWaterCharges";
                    return;
            }
        }

        /// <summary>
        /// Spring peak entry in slot 16, source 2. It is used in place of slot 15 when any spring
        /// sub-period is checked.
        /// </summary>
        private void setupsimplespring1p()
        {
            // Written to slot 16 whenever any spring sub-period is checked. Slot 15 from an
            // earlier call is not cleared, so both spring base slots can hold entries at once.
            this.alltariff[this.thistotaltariff].simpleconsumption.simpleelectric[16] = new EPutilitycostsimplecharge();
            this.alltariff[this.thistotaltariff].simpleconsumption.simpleelectric[16].tariffname = this.alltariff[this.thistotaltariff].rp.tariffname;
            this.alltariff[this.thistotaltariff].simpleconsumption.simpleelectric[16].season = 2;
            this.alltariff[this.thistotaltariff].simpleconsumption.simpleelectric[16].categoryvariable = 0;
            this.alltariff[this.thistotaltariff].simpleconsumption.simpleelectric[16].costperunit = 0.0;
            this.alltariff[this.thistotaltariff].simpleconsumption.simpleelectric[16].sourcevariable = 2;
            // Example: rp.ratetype 3 gives SpringPeakWaterCharges.
            switch (this.alltariff[this.thistotaltariff].rp.ratetype)
            {
                case 0:
                    this.alltariff[this.thistotaltariff].simpleconsumption.simpleelectric[16].chargevariablename = "SpringPeakEnergyCharges";
                    return;

                case 1:
                    this.alltariff[this.thistotaltariff].simpleconsumption.simpleelectric[16].chargevariablename = "SpringPeakGasCharges";
                    return;

                case 2:
                    this.alltariff[this.thistotaltariff].simpleconsumption.simpleelectric[16].chargevariablename = "SpringPeakFuelCharges";
                    return;

                case 3:
                    this.alltariff[this.thistotaltariff].simpleconsumption.simpleelectric[16].chargevariablename = "SpringPeakWaterCharges";
                    return;
            }
        }

        /// <summary>
        /// Spring off-peak entry in slot 17, season 2, source 6.
        /// </summary>
        private void setupsimplespring2()
        {
            // Reached when activess[3] and actives[1] are set. With spring off-peak checked, the
            // spring base entry is always the peak slot 16 and never slot 15.
            this.alltariff[this.thistotaltariff].simpleconsumption.simpleelectric[17] = new EPutilitycostsimplecharge();
            this.alltariff[this.thistotaltariff].simpleconsumption.simpleelectric[17].tariffname = this.alltariff[this.thistotaltariff].rp.tariffname;
            this.alltariff[this.thistotaltariff].simpleconsumption.simpleelectric[17].season = 2;
            this.alltariff[this.thistotaltariff].simpleconsumption.simpleelectric[17].categoryvariable = 0;
            this.alltariff[this.thistotaltariff].simpleconsumption.simpleelectric[17].costperunit = 0.0;
            this.alltariff[this.thistotaltariff].simpleconsumption.simpleelectric[17].sourcevariable = 6;
            switch (this.alltariff[this.thistotaltariff].rp.ratetype)
            {
                case 0:
                    this.alltariff[this.thistotaltariff].simpleconsumption.simpleelectric[17].chargevariablename = "SpringOffPeakEnergyCharges";
                    return;

                case 1:
                    this.alltariff[this.thistotaltariff].simpleconsumption.simpleelectric[17].chargevariablename = "SpringOffPeakGasCharges";
                    return;

                case 2:
                    this.alltariff[this.thistotaltariff].simpleconsumption.simpleelectric[17].chargevariablename = "SpringOffPeakFuelCharges";
                    return;

                case 3:
                    this.alltariff[this.thistotaltariff].simpleconsumption.simpleelectric[17].chargevariablename = "SpringOffPeakWaterCharges";
                    return;
            }
        }

        /// <summary>
        /// Spring mid-peak entry in slot 18, season 2, source 8.
        /// </summary>
        private void setupsimplespring3()
        {
            // Reached when activess[3] and actives[2] are set. Example: spring with mid-peak and
            // shoulder checked writes slots 16, 18 and 19, adds 3 to the count, and leaves slots
            // 15 and 17 as they were.
            this.alltariff[this.thistotaltariff].simpleconsumption.simpleelectric[18] = new EPutilitycostsimplecharge();
            this.alltariff[this.thistotaltariff].simpleconsumption.simpleelectric[18].tariffname = this.alltariff[this.thistotaltariff].rp.tariffname;
            this.alltariff[this.thistotaltariff].simpleconsumption.simpleelectric[18].season = 2;
            this.alltariff[this.thistotaltariff].simpleconsumption.simpleelectric[18].categoryvariable = 0;
            this.alltariff[this.thistotaltariff].simpleconsumption.simpleelectric[18].costperunit = 0.0;
            this.alltariff[this.thistotaltariff].simpleconsumption.simpleelectric[18].sourcevariable = 8;
            switch (this.alltariff[this.thistotaltariff].rp.ratetype)
            {
                case 0:
                    this.alltariff[this.thistotaltariff].simpleconsumption.simpleelectric[18].chargevariablename = "SpringMidPeakEnergyCharges";
                    return;

                case 1:
                    this.alltariff[this.thistotaltariff].simpleconsumption.simpleelectric[18].chargevariablename = "SpringMidPeakGasCharges";
                    return;

                case 2:
                    this.alltariff[this.thistotaltariff].simpleconsumption.simpleelectric[18].chargevariablename = "SpringMidPeakFuelCharges";
                    return;

                case 3:
                    this.alltariff[this.thistotaltariff].simpleconsumption.simpleelectric[18].chargevariablename = "SpringMidPeakWaterCharges";
                    return;
            }
        }

        /// <summary>
        /// Spring shoulder entry in slot 19, season 2, source 4. This closes the spring block of
        /// slots 15 to 19.
        /// </summary>
        private void setupsimplespring4()
        {
            // Reached when activess[3] and actives[3] are set. Like every setup method here, it
            // reads rp.ratetype at call time, so the name follows the rate type current when this
            // runs.
            this.alltariff[this.thistotaltariff].simpleconsumption.simpleelectric[19] = new EPutilitycostsimplecharge();
            this.alltariff[this.thistotaltariff].simpleconsumption.simpleelectric[19].tariffname = this.alltariff[this.thistotaltariff].rp.tariffname;
            this.alltariff[this.thistotaltariff].simpleconsumption.simpleelectric[19].season = 2;
            this.alltariff[this.thistotaltariff].simpleconsumption.simpleelectric[19].categoryvariable = 0;
            this.alltariff[this.thistotaltariff].simpleconsumption.simpleelectric[19].costperunit = 0.0;
            this.alltariff[this.thistotaltariff].simpleconsumption.simpleelectric[19].sourcevariable = 4;
            switch (this.alltariff[this.thistotaltariff].rp.ratetype)
            {
                case 0:
                    this.alltariff[this.thistotaltariff].simpleconsumption.simpleelectric[19].chargevariablename = "SpringShoulderEnergyCharges";
                    return;

                case 1:
                    this.alltariff[this.thistotaltariff].simpleconsumption.simpleelectric[19].chargevariablename = "SpringShoulderGasCharges";
                    return;

                case 2:
                    this.alltariff[this.thistotaltariff].simpleconsumption.simpleelectric[19].chargevariablename = "SpringShoulderFuelCharges";
                    return;

                case 3:
                    this.alltariff[this.thistotaltariff].simpleconsumption.simpleelectric[19].chargevariablename = "SpringShoulderWaterCharges";
                    return;
            }
        }

        /// <summary>
        /// Autumn total entry in slot 20. Season 4 is autumn. It is written only when no autumn
        /// sub-period is checked.
        /// </summary>
        private void setupsimpleautumn1()
        {
            // Autumn is flag activess[4] and season 4, the one season whose flag index and season
            // code agree.
            this.alltariff[this.thistotaltariff].simpleconsumption.simpleelectric[20] = new EPutilitycostsimplecharge();
            this.alltariff[this.thistotaltariff].simpleconsumption.simpleelectric[20].tariffname = this.alltariff[this.thistotaltariff].rp.tariffname;
            this.alltariff[this.thistotaltariff].simpleconsumption.simpleelectric[20].season = 4;
            this.alltariff[this.thistotaltariff].simpleconsumption.simpleelectric[20].categoryvariable = 0;
            this.alltariff[this.thistotaltariff].simpleconsumption.simpleelectric[20].costperunit = 0.0;
            // Source 0 makes this a total entry. Slot 21 is the peak form used when sub-periods
            // are split out.
            this.alltariff[this.thistotaltariff].simpleconsumption.simpleelectric[20].sourcevariable = 0;
            // Example: rp.ratetype 2 gives AutumnTotalFuelCharges.
            switch (this.alltariff[this.thistotaltariff].rp.ratetype)
            {
                case 0:
                    this.alltariff[this.thistotaltariff].simpleconsumption.simpleelectric[20].chargevariablename = "AutumnTotalEnergyCharges";
                    return;

                case 1:
                    this.alltariff[this.thistotaltariff].simpleconsumption.simpleelectric[20].chargevariablename = "AutumnTotalGasCharges";
                    return;

                case 2:
                    this.alltariff[this.thistotaltariff].simpleconsumption.simpleelectric[20].chargevariablename = "AutumnTotalFuelCharges";
                    return;

                case 3:
                    this.alltariff[this.thistotaltariff].simpleconsumption.simpleelectric[20].chargevariablename = "AutumnTotalWaterCharges";
                    return;
            }
        }

        /// <summary>
        /// Autumn peak entry in slot 21, source 2. It is the alternative to slot 20, chosen when
        /// any sub-period is checked.
        /// </summary>
        private void setupsimpleautumn1p()
        {
            // Example: autumn checked with off-peak only writes slots 21 and 22 and adds 2 to the
            // count, while slots 20, 23 and 24 keep their earlier contents.
            this.alltariff[this.thistotaltariff].simpleconsumption.simpleelectric[21] = new EPutilitycostsimplecharge();
            this.alltariff[this.thistotaltariff].simpleconsumption.simpleelectric[21].tariffname = this.alltariff[this.thistotaltariff].rp.tariffname;
            this.alltariff[this.thistotaltariff].simpleconsumption.simpleelectric[21].season = 4;
            this.alltariff[this.thistotaltariff].simpleconsumption.simpleelectric[21].categoryvariable = 0;
            this.alltariff[this.thistotaltariff].simpleconsumption.simpleelectric[21].costperunit = 0.0;
            this.alltariff[this.thistotaltariff].simpleconsumption.simpleelectric[21].sourcevariable = 2;
            switch (this.alltariff[this.thistotaltariff].rp.ratetype)
            {
                case 0:
                    this.alltariff[this.thistotaltariff].simpleconsumption.simpleelectric[21].chargevariablename = "AutumnPeakEnergyCharges";
                    return;

                case 1:
                    this.alltariff[this.thistotaltariff].simpleconsumption.simpleelectric[21].chargevariablename = "AutumnPeakGasCharges";
                    return;

                case 2:
                    this.alltariff[this.thistotaltariff].simpleconsumption.simpleelectric[21].chargevariablename = "AutumnPeakFuelCharges";
                    return;

                case 3:
                    this.alltariff[this.thistotaltariff].simpleconsumption.simpleelectric[21].chargevariablename = "AutumnPeakWaterCharges";
                    return;
            }
        }

        /// <summary>
        /// Autumn off-peak entry in slot 22, season 4, source 6.
        /// </summary>
        private void setupsimpleautumn2()
        {
            // Reached when activess[4] and actives[1] are both set and activess[0] is not.
            this.alltariff[this.thistotaltariff].simpleconsumption.simpleelectric[22] = new EPutilitycostsimplecharge();
            this.alltariff[this.thistotaltariff].simpleconsumption.simpleelectric[22].tariffname = this.alltariff[this.thistotaltariff].rp.tariffname;
            this.alltariff[this.thistotaltariff].simpleconsumption.simpleelectric[22].season = 4;
            this.alltariff[this.thistotaltariff].simpleconsumption.simpleelectric[22].categoryvariable = 0;
            this.alltariff[this.thistotaltariff].simpleconsumption.simpleelectric[22].costperunit = 0.0;
            this.alltariff[this.thistotaltariff].simpleconsumption.simpleelectric[22].sourcevariable = 6;
            switch (this.alltariff[this.thistotaltariff].rp.ratetype)
            {
                case 0:
                    this.alltariff[this.thistotaltariff].simpleconsumption.simpleelectric[22].chargevariablename = "AutumnOffPeakEnergyCharges";
                    return;

                case 1:
                    this.alltariff[this.thistotaltariff].simpleconsumption.simpleelectric[22].chargevariablename = "AutumnOffPeakGasCharges";
                    return;

                case 2:
                    this.alltariff[this.thistotaltariff].simpleconsumption.simpleelectric[22].chargevariablename = "AutumnOffPeakFuelCharges";
                    return;

                case 3:
                    this.alltariff[this.thistotaltariff].simpleconsumption.simpleelectric[22].chargevariablename = "AutumnOffPeakWaterCharges";
                    return;
            }
        }

        /// <summary>
        /// Autumn mid-peak entry in slot 23, season 4, source 8.
        /// </summary>
        private void setupsimpleautumn3()
        {
            // Period slots step by five per season in the order summer, winter, spring, autumn:
            // off-peak at 7, 12, 17, 22, mid-peak at 8, 13, 18, 23, and shoulder at 9, 14, 19, 24.
            this.alltariff[this.thistotaltariff].simpleconsumption.simpleelectric[23] = new EPutilitycostsimplecharge();
            this.alltariff[this.thistotaltariff].simpleconsumption.simpleelectric[23].tariffname = this.alltariff[this.thistotaltariff].rp.tariffname;
            this.alltariff[this.thistotaltariff].simpleconsumption.simpleelectric[23].season = 4;
            this.alltariff[this.thistotaltariff].simpleconsumption.simpleelectric[23].categoryvariable = 0;
            this.alltariff[this.thistotaltariff].simpleconsumption.simpleelectric[23].costperunit = 0.0;
            this.alltariff[this.thistotaltariff].simpleconsumption.simpleelectric[23].sourcevariable = 8;
            switch (this.alltariff[this.thistotaltariff].rp.ratetype)
            {
                case 0:
                    this.alltariff[this.thistotaltariff].simpleconsumption.simpleelectric[23].chargevariablename = "AutumnMidPeakEnergyCharges";
                    return;

                case 1:
                    this.alltariff[this.thistotaltariff].simpleconsumption.simpleelectric[23].chargevariablename = "AutumnMidPeakGasCharges";
                    return;

                case 2:
                    this.alltariff[this.thistotaltariff].simpleconsumption.simpleelectric[23].chargevariablename = "AutumnMidPeakFuelCharges";
                    return;

                case 3:
                    this.alltariff[this.thistotaltariff].simpleconsumption.simpleelectric[23].chargevariablename = "AutumnMidPeakWaterCharges";
                    return;
            }
        }

        /// <summary>
        /// Autumn shoulder entry in slot 24. This is the highest index written in
        /// simpleconsumption.simpleelectric, so that array needs at least 25 elements.
        /// </summary>
        private void setupsimpleautumn4()
        {
            // Reached when activess[4] and actives[3] are set. Example: all four seasons and all
            // three sub-periods checked write the summer peak entry plus slots 7 to 24 apart from
            // the total slots 10, 15 and 20, and the count reaches 16.
            this.alltariff[this.thistotaltariff].simpleconsumption.simpleelectric[24] = new EPutilitycostsimplecharge();
            this.alltariff[this.thistotaltariff].simpleconsumption.simpleelectric[24].tariffname = this.alltariff[this.thistotaltariff].rp.tariffname;
            this.alltariff[this.thistotaltariff].simpleconsumption.simpleelectric[24].season = 4;
            this.alltariff[this.thistotaltariff].simpleconsumption.simpleelectric[24].categoryvariable = 0;
            this.alltariff[this.thistotaltariff].simpleconsumption.simpleelectric[24].costperunit = 0.0;
            this.alltariff[this.thistotaltariff].simpleconsumption.simpleelectric[24].sourcevariable = 4;
            switch (this.alltariff[this.thistotaltariff].rp.ratetype)
            {
                case 0:
                    this.alltariff[this.thistotaltariff].simpleconsumption.simpleelectric[24].chargevariablename = "AutumnShoulderEnergyCharges";
                    return;

                case 1:
                    this.alltariff[this.thistotaltariff].simpleconsumption.simpleelectric[24].chargevariablename = "AutumnShoulderGasCharges";
                    return;

                case 2:
                    this.alltariff[this.thistotaltariff].simpleconsumption.simpleelectric[24].chargevariablename = "AutumnShoulderFuelCharges";
                    return;

                case 3:
                    this.alltariff[this.thistotaltariff].simpleconsumption.simpleelectric[24].chargevariablename = "AutumnShoulderWaterCharges";
                    return;
            }
        }

        /// <summary>
        /// Additional whole-year consumption charge, held in simple2. It uses season 0 and source
        /// 0, the same codes as a total entry, but its names use the singular Charge, for example
        /// AdditionalEnergyCharge. It is rebuilt on every call, so its cost goes back to 0.0.
        /// </summary>
        private void setupsimpleextra()
        {
            // simple2 sits outside simpleelectric, so nsimple never counts it and this method
            // writes no array slot.
            this.alltariff[this.thistotaltariff].simpleconsumption.simple2 = new EPutilitycostsimplecharge();
            this.alltariff[this.thistotaltariff].simpleconsumption.simple2.tariffname = this.alltariff[this.thistotaltariff].rp.tariffname;
            // Season 0 is the whole-year code, and setupsimpleconsumption calls this after either
            // branch. The additional charge is therefore whole-year even when only seasonal slots
            // were built.
            this.alltariff[this.thistotaltariff].simpleconsumption.simple2.season = 0;
            this.alltariff[this.thistotaltariff].simpleconsumption.simple2.categoryvariable = 0;
            this.alltariff[this.thistotaltariff].simpleconsumption.simple2.costperunit = 0.0;
            this.alltariff[this.thistotaltariff].simpleconsumption.simple2.sourcevariable = 0;
            switch (this.alltariff[this.thistotaltariff].rp.ratetype)
            {
                case 0:
                    this.alltariff[this.thistotaltariff].simpleconsumption.simple2.chargevariablename = "AdditionalEnergyCharge";
                    return;

                case 1:
                    this.alltariff[this.thistotaltariff].simpleconsumption.simple2.chargevariablename = "AdditionalGasCharge";
                    return;

                case 2:
                    this.alltariff[this.thistotaltariff].simpleconsumption.simple2.chargevariablename = "AdditionalFuelCharge";
                    return;

                case 3:
                    this.alltariff[this.thistotaltariff].simpleconsumption.simple2.chargevariablename = "AdditionalWaterCharge";
                    return;
            }
        }

        /// <summary>
        /// Builds the consumption entries for the current tariff from the checked time periods and
        /// seasons. The whole-year choice wins: when activess[0] is set, only the annual entries
        /// are built, even if seasons are also checked. alltariff[thistotaltariff], its rp and its
        /// simpleconsumption must already exist before this runs.
        /// </summary>
        private void setupsimpleconsumption()
        {
            bool[] actives = new bool[4];
            bool[] activess = new bool[5];
            // In actives, index 1 selects off-peak, 2 selects mid-peak and 3 selects shoulder.
            // Index 0 is not read here, but checktimes must still return at least four flags or
            // the reads below throw.
            actives = this.checktimes();
            // checkseasons must return at least five flags. Index 0 is the whole year, then 1
            // summer, 2 winter, 3 spring and 4 autumn, going by the setup calls each one guards.
            activess = this.checkseasons();
            // Example: activess {true, true, false, false, false} takes this branch and the summer
            // flag is never read, so nsimple counts annual entries only.
            if (activess[0])
            {
                // Starts at 1 because the base entry, total or peak, is always written. For
                // example, with off-peak and shoulder checked, the count is 1 + 1 + 1 = 3 and
                // three entries are set up: peak, off-peak and shoulder.
                int simplenumber = 1;
                // With no sub-period checked, the base entry covers every hour and is written as
                // the Total entry. Once any of off-peak, mid-peak or shoulder is split out, the
                // Peak entry is written in its place. Only one of the two is written per call, so
                // the other keeps whatever it held before.
                if (((!actives[1] && !actives[2]) && !actives[3]))
                {
                    // Example: with no sub-period checked, only the total base entry is written
                    // and nsimple ends as 1.
                    this.setupsimple1();
                }
                else
                {
                    // Example: with only mid-peak checked the code lands here, setupsimple3 runs
                    // below, and nsimple ends as 2.
                    this.setupsimple1p();
                }
                if (actives[1])
                {
                    // Each checked sub-period adds one, so this branch ends with nsimple between 1
                    // and 4.
                    simplenumber++;
                    this.setupsimple2();
                }
                if (actives[2])
                {
                    simplenumber++;
                    this.setupsimple3();
                }
                if (actives[3])
                {
                    simplenumber++;
                    // Example: with all three sub-periods checked, the peak base entry and three
                    // period entries are written and nsimple is 4.
                    this.setupsimple4();
                }
                // nsimple counts only the entries built in this branch. The additional charge in
                // simple2 lives outside the array and is not included.
                this.alltariff[this.thistotaltariff].simpleconsumption.nsimple = simplenumber;
            }
            else
            {
                // Starts at 0 because each season block adds its own base entry. Example: summer
                // and autumn checked with mid-peak only gives (1 + 1) + (1 + 1) = 4.
                int simplenumber = 0;
                // Each season writes only its own fixed slots. The slots of a season that is not
                // checked are left as they were, because nothing here clears them.
                if (activess[1])
                {
                    // One for the summer base entry, total or peak, before any sub-period is
                    // counted.
                    simplenumber++;
                    if (((!actives[1] && !actives[2]) && !actives[3]))
                    {
                        this.setupsimplesummer1();
                    }
                    else
                    {
                        this.setupsimplesummer1p();
                    }
                    // Example: summer with off-peak and shoulder checked writes the summer peak
                    // entry, slot 7 (off-peak) and slot 9 (shoulder). Slot 8, mid-peak, is not
                    // touched.
                    if (actives[1])
                    {
                        simplenumber++;
                        this.setupsimplesummer2();
                    }
                    if (actives[2])
                    {
                        simplenumber++;
                        this.setupsimplesummer3();
                    }
                    if (actives[3])
                    {
                        simplenumber++;
                        this.setupsimplesummer4();
                    }
                }
                // Winter is flag activess[2] but season code 1. Among the four seasons, only
                // autumn has a matching flag index and season code.
                if (activess[2])
                {
                    simplenumber++;
                    // Each season block repeats the same test on the same actives flags, so every
                    // checked season gets the same choice of total or peak and the same
                    // sub-periods. Periods cannot be chosen per season here.
                    if (((!actives[1] && !actives[2]) && !actives[3]))
                    {
                        this.setupsimplewinter1();
                    }
                    else
                    {
                        this.setupsimplewinter1p();
                    }
                    if (actives[1])
                    {
                        simplenumber++;
                        this.setupsimplewinter2();
                    }
                    if (actives[2])
                    {
                        simplenumber++;
                        this.setupsimplewinter3();
                    }
                    if (actives[3])
                    {
                        simplenumber++;
                        this.setupsimplewinter4();
                    }
                }
                // The spring block takes the same steps as summer and winter, writing slots 15 to
                // 19 with season code 2.
                if (activess[3])
                {
                    simplenumber++;
                    // Example: spring checked with shoulder only gives 1 + 1 = 2 for spring and
                    // writes slots 16 and 19.
                    if (((!actives[1] && !actives[2]) && !actives[3]))
                    {
                        this.setupsimplespring1();
                    }
                    else
                    {
                        this.setupsimplespring1p();
                    }
                    if (actives[1])
                    {
                        simplenumber++;
                        this.setupsimplespring2();
                    }
                    if (actives[2])
                    {
                        simplenumber++;
                        this.setupsimplespring3();
                    }
                    if (actives[3])
                    {
                        simplenumber++;
                        this.setupsimplespring4();
                    }
                }
                // Autumn block, slots 20 to 24. With all four seasons and all three sub-periods
                // checked, the count reaches 4 × 4 = 16.
                if (activess[4])
                {
                    simplenumber++;
                    if (((!actives[1] && !actives[2]) && !actives[3]))
                    {
                        this.setupsimpleautumn1();
                    }
                    else
                    {
                        this.setupsimpleautumn1p();
                    }
                    if (actives[1])
                    {
                        simplenumber++;
                        this.setupsimpleautumn2();
                    }
                    if (actives[2])
                    {
                        simplenumber++;
                        this.setupsimpleautumn3();
                    }
                    if (actives[3])
                    {
                        simplenumber++;
                        this.setupsimpleautumn4();
                    }
                }
                // nsimple is a count, not a highest index. Example: autumn alone with no
                // sub-periods gives nsimple 1, while the only slot written is 20. With no season
                // checked it is 0 and no slot is written.
                this.alltariff[this.thistotaltariff].simpleconsumption.nsimple = simplenumber;
            }
  
            // This runs after either branch, whatever periods or seasons are checked. It writes
            // simple2 rather than an array slot, so it never collides with the seasonal or annual
            // slots.
            this.setupsimpleextra();
        }

        /// <summary>
        /// Whole-year demand entry in slot 0 of simpledemand.simpleelectric. Category 1 and source
        /// 1 set it apart from the consumption entries. The electricity name has no fuel word
        /// (AnnualTotalDemandCharges), while the other three names insert Gas, Fuel or Water before
        /// Demand.
        /// </summary>
        private void setupsimpledemand1()
        {
            // Writes to simpledemand, not simpleconsumption, so no consumption slot or count is
            // affected, and simpledemand with its simpleelectric array must exist for the current
            // tariff. setupsimpleconsumption does not call this method.
            this.alltariff[this.thistotaltariff].simpledemand.simpleelectric[0] = new EPutilitycostsimplecharge();
            this.alltariff[this.thistotaltariff].simpledemand.simpleelectric[0].tariffname = this.alltariff[this.thistotaltariff].rp.tariffname;
            // Season 0 is the whole-year code, so this single demand entry spans all seasons.
            this.alltariff[this.thistotaltariff].simpledemand.simpleelectric[0].season = 0;
            // Category 1 marks a demand charge. Every consumption entry above uses 0.
            this.alltariff[this.thistotaltariff].simpledemand.simpleelectric[0].categoryvariable = 1;
            // Because slot 0 is rebuilt with a 0.0 rate, a demand rate entered earlier is lost on
            // each call.
            this.alltariff[this.thistotaltariff].simpledemand.simpleelectric[0].costperunit = 0.0;
            // Source 1 appears in no consumption entry in this file; those use 0, 2, 4, 6 and 8.
            this.alltariff[this.thistotaltariff].simpledemand.simpleelectric[0].sourcevariable = 1;
            // Example: rp.ratetype 2 gives AnnualTotalFuelDemandCharges.
            switch (this.alltariff[this.thistotaltariff].rp.ratetype)
            {
                case 0:
                    this.alltariff[this.thistotaltariff].simpledemand.simpleelectric[0].chargevariablename = "AnnualTotalDemandCharges";
                    return;

                case 1:
                    this.alltariff[this.thistotaltariff].simpledemand.simpleelectric[0].chargevariablename = "AnnualTotalGasDemandCharges";
                    return;

                case 2:
                    this.alltariff[this.thistotaltariff].simpledemand.simpleelectric[0].chargevariablename = "AnnualTotalFuelDemandCharges";
                    return;

                case 3:
                    this.alltariff[this.thistotaltariff].simpledemand.simpleelectric[0].chargevariablename = "AnnualTotalWaterDemandCharges";
                    return;
            }
        }



    }
}
