/*
 * Drives the seasonal block-rate, block-demand and demand-ratchet pages of a tariff wizard, and
 * fills default charge objects for the tariff at alltariff[thistotaltariff]. step10 and step11 are
 * small state machines. Each takes a blockreturn holding a position (inum), a direction and a
 * bswitch flag, shows a Form61 dialog for each season the season schedule enables, then a Form65
 * flat-charge dialog, and returns where navigation should go next. Every step calls checkseasons,
 * which reads seasonschedule.idf on each call. The firsttimethrough10/11/12 flags make each setup
 * method run only on the first visit. The setup methods overwrite slots in the current tariff with
 * zero-cost charges whose names depend on rp.ratetype.
 */
using System.Data;
using System.Windows.Forms;

namespace WindowsFormsApplication1
{
    public partial class Form55 : Form
    {
        #region step busy
        /// <summary>
        /// Position codes: 0 to 4 are season pages, 5 is the flat-charge page and 6 means past the
        /// end; -1 means backed out before season 0's page; 7 means start at the first shown
        /// season. Any other incoming inum, or a season index the schedule hides, shows nothing and
        /// is returned unchanged.
        /// </summary>
        blockreturn step10(blockreturn inblock)
        {
            // Only inum and direction are read from this copy; all three fields are overwritten
            // before returning.
            blockreturn myreturn = new blockreturn();
            myreturn.bswitch = inblock.bswitch;
            myreturn.direction = inblock.direction;
            myreturn.inum = inblock.inum;
            // Stays false unless a back move lands on an earlier season page, which this call
            // cannot reach again because the season blocks run in ascending order.
            bool bswitch=false;
            // Inherited so that a call that shows no dialog hands the caller's direction back
            // unchanged.
            bool direction=myreturn.direction;
            int inum=0;
            // The fresh array is replaced at once by checkseasons, which defaults to only index 0
            // shown when seasonal schedules are off.
            bool[] showseasons = new bool[5];
            showseasons = checkseasons();
            // Example: with seasons 1 and 2 shown, inum 7 becomes 1 and the summer page opens
            // first.
            if (myreturn.inum == 7)
            {
                for (int i = 0; i < 5; i++)
                {
                    // The loop visits indices 4 down to 0, so the last assignment made is the
                    // smallest shown index.
                    if (showseasons[4 - i] == true) inum = 4 - i;
                }
            }
            else
            {
                inum = myreturn.inum;
            }
            // Cleared right after the call so later revisits in either direction keep the rates
            // the user already entered instead of resetting them.
            if (firsttimethrough10) setupblockconsumption();
            firsttimethrough10 = false;
            // Each season block tests inum after the previous block may have changed it. A forward
            // move therefore falls straight into the next shown season's block, and one call can
            // walk several pages.
            if (showseasons[0] == true && inum == 0)
            {
                string mytitle = seasonstest(showseasons, 0);
                Form61 newform = new Form61();
                // The trailing 0 marks consumption blocks; step11 passes 1 for demand blocks.
                newform.SetData(si, alltariff[thistotaltariff].tariff, alltariff[thistotaltariff].rp, alltariff[thistotaltariff].blockconsumption, 0, 0, mytitle);
                newform.ShowDialog();
                EnergyPlusLibrary.BlockEnergyConsumptionRate newrate = new EnergyPlusLibrary.BlockEnergyConsumptionRate();
                // The dialog's data is written back before direction is checked, so edits are kept
                // whether the user goes forward or back.
                newrate = newform.GetData();
                // Each season has three block entries, copied through eq.equateblockrate. The two
                // matching limit values below are assigned directly.
                for (int i = 0; i < 3; i++)
                    alltariff[thistotaltariff].blockconsumption.blockelectric[i] = eq.equateblockrate(newrate.blockelectric[i]);
                alltariff[thistotaltariff].blockconsumption.annual2 = newrate.annual2;
                alltariff[thistotaltariff].blockconsumption.annual3 = newrate.annual3;

                if (newform.forward == true)
                {
                    // The loop checks indices 4 down to 1, so the last hit is the nearest shown
                    // season above 0. If none is shown, inum stays 0 and the test below sends
                    // control to the flat-charge page.
                    for (int i = 0; i < 4; i++)
                    {
                        if (showseasons[4 - i] == true)
                        {
                            inum = (4 - i);
                            bswitch = false;
                        }
                    }
                    // Example: with only season 0 shown, inum is still 0 here and becomes 5, so
                    // the Form65 block at the end runs in this same call.
                    if (inum < 1)
                    {
                        inum = 5;
                        bswitch = false;
                    }
                    direction = true;
                }
                else
                {
                    // Backing out of the first page leaves the step: -1 with direction false and
                    // no bswitch.
                    inum = -1;
                    bswitch = false;
                    direction = false;
                }
            }
            if (showseasons[1] == true && inum == 1)
            {
                string mytitle = seasonstest(showseasons, 1);
                Form61 newform = new Form61();
                newform.SetData(si, alltariff[thistotaltariff].tariff, alltariff[thistotaltariff].rp, alltariff[thistotaltariff].blockconsumption, 1, 0, mytitle);
                newform.ShowDialog();
                EnergyPlusLibrary.BlockEnergyConsumptionRate newrate = new EnergyPlusLibrary.BlockEnergyConsumptionRate();
                newrate = newform.GetData();
                for (int i = 0; i < 3; i++)
                    alltariff[thistotaltariff].blockconsumption.summerblockelectric[i] = eq.equateblockrate(newrate.summerblockelectric[i]);
                alltariff[thistotaltariff].blockconsumption.summer2 = newrate.summer2;
                alltariff[thistotaltariff].blockconsumption.summer3 = newrate.summer3;

                if (newform.forward == true)
                {
                    // Checks indices 4, 3 and 2; an inum still equal to 1 afterwards means no
                    // later season is shown.
                    for (int i = 0; i < 3; i++)
                    {

                        if (showseasons[4 - i] == true)
                        {
                            inum = (4 - i);
                            bswitch = false;
                        }
                    }
                    if (inum < 2)
                    {
                        inum = 5;
                        bswitch = false;
                    }
                    direction = true;
                }
                else
                {
                    // The only earlier page is season 0. It lies above in this method, so bswitch
                    // is set to signal that reaching it needs another call with the returned inum.
                    inum = -1;
                    if (showseasons[0] == true) inum = 0;
                    if (showseasons[0] == true) bswitch = true;
                    else bswitch = false;
                    direction = false;
                }
            }
            if (showseasons[2] == true && inum == 2)
            {

                string mytitle = seasonstest(showseasons, 2);
                Form61 newform = new Form61();
                newform.SetData(si, alltariff[thistotaltariff].tariff, alltariff[thistotaltariff].rp, alltariff[thistotaltariff].blockconsumption, 2, 0, mytitle);
                newform.ShowDialog();
                EnergyPlusLibrary.BlockEnergyConsumptionRate newrate = new EnergyPlusLibrary.BlockEnergyConsumptionRate();
                newrate = newform.GetData();
                for (int i = 0; i < 3; i++)
                    alltariff[thistotaltariff].blockconsumption.winterblockelectric[i] = eq.equateblockrate(newrate.winterblockelectric[i]);
                alltariff[thistotaltariff].blockconsumption.winter2 = newrate.winter2;
                alltariff[thistotaltariff].blockconsumption.winter3 = newrate.winter3;

                if (newform.forward == true)
                {
                    // Checks indices 4 and 3 only, the seasons after this one.
                    for (int i = 0; i < 2; i++)
                    {
                        if (showseasons[4 - i] == true)
                        {
                            inum = (4 - i);
                            bswitch = false;
                        }
                    }
                    // An inum still equal to 2 means neither later season is shown, so go to the
                    // flat-charge page.
                    if (inum < 3)
                    {
                        inum = 5;
                        bswitch = false;
                    }
                    direction = true;
                }
                else
                {
                    // The later assignment overrides the earlier one, so the nearest shown earlier
                    // season wins. Example: with seasons 0 and 1 shown, inum ends at 1.
                    inum = -1;
                    if (showseasons[0] == true) inum = 0;
                    if (showseasons[1] == true) inum = 1;

                    // bswitch is true exactly when some earlier season page exists; otherwise -1
                    // sends the caller out of the step.
                    if (showseasons[0] == true || showseasons[1] == true) bswitch = true;
                    else bswitch = false;
                    direction = false;
                }
            }
            if (showseasons[3] == true && inum == 3)
            {

                string mytitle = seasonstest(showseasons, 3);
                Form61 newform = new Form61();
                newform.SetData(si, alltariff[thistotaltariff].tariff, alltariff[thistotaltariff].rp, alltariff[thistotaltariff].blockconsumption, 3, 0, mytitle);
                newform.ShowDialog();
                EnergyPlusLibrary.BlockEnergyConsumptionRate newrate = new EnergyPlusLibrary.BlockEnergyConsumptionRate();
                newrate = newform.GetData();
                for (int i = 0; i < 3; i++)
                    alltariff[thistotaltariff].blockconsumption.springblockelectric[i] = eq.equateblockrate(newrate.springblockelectric[i]);
                alltariff[thistotaltariff].blockconsumption.spring2 = newrate.spring2;
                alltariff[thistotaltariff].blockconsumption.spring3 = newrate.spring3;

                if (newform.forward == true)
                {
                    // A single pass that checks only index 4, the one season after this one.
                    for (int i = 0; i < 1; i++)
                    {
                        if (showseasons[4 - i] == true)
                        {
                            inum = (4 - i);
                            bswitch = false;
                        }
                    }
                    if (inum < 4)
                    {
                        inum = 5;
                        bswitch = false;
                    }
                    direction = true;
                }
                else
                {
                    // Same pattern as the earlier back branches: each later check overrides the
                    // one before, leaving the highest shown index below 3.
                    inum = -1;
                    if (showseasons[0] == true) inum = 0;
                    if (showseasons[1] == true) inum = 1;
                    if (showseasons[2] == true) inum = 2;
                    if (showseasons[0] == true || showseasons[1] == true ||
                        showseasons[2] == true) bswitch = true;
                    else bswitch = false;
                    direction = false;
                }
            }
            if (showseasons[4] == true && inum == 4)
            {

                string mytitle = seasonstest(showseasons, 4);
                Form61 newform = new Form61();
                newform.SetData(si, alltariff[thistotaltariff].tariff, alltariff[thistotaltariff].rp, alltariff[thistotaltariff].blockconsumption, 4, 0, mytitle);
                newform.ShowDialog();
                EnergyPlusLibrary.BlockEnergyConsumptionRate newrate = new EnergyPlusLibrary.BlockEnergyConsumptionRate();
                newrate = newform.GetData();
                for (int i = 0; i < 3; i++)
                    alltariff[thistotaltariff].blockconsumption.autumnblockelectric[i] = eq.equateblockrate(newrate.autumnblockelectric[i]);
                alltariff[thistotaltariff].blockconsumption.autumn2 = newrate.autumn2;
                alltariff[thistotaltariff].blockconsumption.autumn3 = newrate.autumn3;

                // Autumn is the last season, so forward always goes to the flat-charge page.
                if (newform.forward == true)
                {
                    inum = 5;
                    bswitch = false;
                    direction = true;
                }
                else
                {
                    // Picks the highest shown season below 4 as the back target, or -1 if none is
                    // shown.
                    inum = -1;
                    if (showseasons[0] == true) inum = 0;
                    if (showseasons[1] == true) inum = 1;
                    if (showseasons[2] == true) inum = 2;
                    if (showseasons[3] == true) inum = 3;

                    if (showseasons[0] == true || showseasons[1] == true ||
                        showseasons[2] == true || showseasons[3] == true) bswitch = true;
                    else bswitch = false;
                    direction = false;
                }
            }
            // Reached either by falling through from the last shown season or by the caller
            // passing 5 directly.
            if (inum == 5)
            {
                
                Form65 newform = new Form65();
                // The trailing 1 marks the consumption variant; step11 passes 2 for demand.
                newform.SetData(alltariff[thistotaltariff].blockconsumption.simple2.costperunit,1);
                newform.ShowDialog();
                // Stored before direction is checked, as with the season pages.
                alltariff[thistotaltariff].blockconsumption.simple2.costperunit = newform.GetData();
                if (newform.forward == true)
                {
                    // 6 tells the caller this step is finished going forward.
                    inum = 6;
                    bswitch = false;
                    direction = true;
                }
                else
                {
                    // The ascending overrides choose the highest shown season, which is the page
                    // that came just before this one.
                    inum = -1;
                    if (showseasons[0] == true) inum = 0;
                    if (showseasons[1] == true) inum = 1;
                    if (showseasons[2] == true) inum = 2;
                    if (showseasons[3] == true) inum = 3;
                    if (showseasons[4] == true) inum = 4;

                    // With checkseasons' default, index 0 is normally shown, so bswitch is usually
                    // true here unless checkseasonal returned all false.
                    if (showseasons[0] == true || showseasons[1] == true ||
                        showseasons[2] == true || showseasons[3] == true
                            || showseasons[4] == true) bswitch = true;
                    else bswitch = false;
                    direction = false;
                }
            }
            // Worked trace: seasons 1 and 2 shown, inum 7, user presses forward everywhere. inum
            // goes 1, then 2, then 5, then 6, and the result is inum 6, direction true, bswitch
            // false.
            myreturn.bswitch = bswitch;
            myreturn.direction = direction;
            myreturn.inum = inum;
            return myreturn;
        }
        /// <summary>
        /// Mirrors step10 step for step, but edits the tariff's blockdemand instead of
        /// blockconsumption. It passes 1 as Form61's trailing argument and 2 to Form65, and runs
        /// setupblockdemand on its first visit. Position codes and the bswitch and direction rules
        /// are the same.
        /// </summary>
        blockreturn step11(blockreturn inblock)
        { 
            blockreturn myreturn = new blockreturn();
            myreturn.bswitch = inblock.bswitch;
            myreturn.direction = inblock.direction;
            myreturn.inum = inblock.inum;
            bool bswitch = false;
            bool direction = myreturn.direction;
            int inum = 0;
            bool[] showseasons = new bool[5];
            showseasons = checkseasons();
            if (myreturn.inum == 7)
            {
                for (int i = 0; i < 5; i++)
                {
                    if (showseasons[4 - i] == true) inum = 4 - i;
                }
            }
            else
            {
                inum = myreturn.inum;
            }
            // Has its own flag, so the demand defaults are set up independently of the consumption
            // ones.
            if (firsttimethrough11) setupblockdemand();
            firsttimethrough11 = false;
            if (showseasons[0] == true && inum == 0)
            {
                string mytitle = seasonstest(showseasons, 0);
                Form61 newform = new Form61();
                // Form61 receives blockdemand, typed like blockconsumption since the same
                // BlockEnergyConsumptionRate comes back from GetData.
                newform.SetData(si, alltariff[thistotaltariff].tariff, alltariff[thistotaltariff].rp, alltariff[thistotaltariff].blockdemand, 0,1, mytitle);
                newform.ShowDialog();
                EnergyPlusLibrary.BlockEnergyConsumptionRate newrate = new EnergyPlusLibrary.BlockEnergyConsumptionRate();
                newrate = newform.GetData();
                for (int i = 0; i < 3; i++)
                    alltariff[thistotaltariff].blockdemand.blockelectric[i] = eq.equateblockrate(newrate.blockelectric[i]);
                alltariff[thistotaltariff].blockdemand.annual2 = newrate.annual2;
                alltariff[thistotaltariff].blockdemand.annual3 = newrate.annual3;

                if (newform.forward == true)
                {
                    // Same next-shown-season search as step10: indices 4 down to 1, smallest match
                    // wins, none found means 5.
                    for (int i = 0; i < 4; i++)
                    {
                        if (showseasons[4 - i] == true)
                        {
                            inum = (4 - i);
                            bswitch = false;
                        }
                    }
                    if (inum < 1)
                    {
                        inum = 5;
                        bswitch = false;
                    }
                    direction = true;
                }
                else
                {
                    inum = -1;
                    bswitch = false;
                    direction = false;
                }
            }
            if (showseasons[1] == true && inum == 1)
            {
                string mytitle = seasonstest(showseasons, 1);
                Form61 newform = new Form61();
                newform.SetData(si, alltariff[thistotaltariff].tariff, alltariff[thistotaltariff].rp, alltariff[thistotaltariff].blockdemand, 1,1, mytitle);
                newform.ShowDialog();
                EnergyPlusLibrary.BlockEnergyConsumptionRate newrate = new EnergyPlusLibrary.BlockEnergyConsumptionRate();
                newrate = newform.GetData();
                for (int i = 0; i < 3; i++)
                    alltariff[thistotaltariff].blockdemand.summerblockelectric[i] = eq.equateblockrate(newrate.summerblockelectric[i]);
                alltariff[thistotaltariff].blockdemand.summer2 = newrate.summer2;
                alltariff[thistotaltariff].blockdemand.summer3 = newrate.summer3;

                if (newform.forward == true)
                {
                    for (int i = 0; i < 3; i++)
                    {

                        if (showseasons[4 - i] == true)
                        {
                            inum = (4 - i);
                            bswitch = false;
                        }
                    }
                    if (inum < 2)
                    {
                        inum = 5;
                        bswitch = false;
                    }
                    direction = true;
                }
                else
                {
                    // Back to season 0 if shown; bswitch flags that its block is above and needs
                    // another call.
                    inum = -1;
                    if (showseasons[0] == true) inum = 0;
                    if (showseasons[0] == true) bswitch = true;
                    else bswitch = false;
                    direction = false;
                }
            }
            if (showseasons[2] == true && inum == 2)
            {

                string mytitle = seasonstest(showseasons, 2);
                Form61 newform = new Form61();
                newform.SetData(si, alltariff[thistotaltariff].tariff, alltariff[thistotaltariff].rp, alltariff[thistotaltariff].blockdemand, 2,1, mytitle);
                newform.ShowDialog();
                EnergyPlusLibrary.BlockEnergyConsumptionRate newrate = new EnergyPlusLibrary.BlockEnergyConsumptionRate();
                newrate = newform.GetData();
                for (int i = 0; i < 3; i++)
                    alltariff[thistotaltariff].blockdemand.winterblockelectric[i] = eq.equateblockrate(newrate.winterblockelectric[i]);
                alltariff[thistotaltariff].blockdemand.winter2 = newrate.winter2;
                alltariff[thistotaltariff].blockdemand.winter3 = newrate.winter3;

                if (newform.forward == true)
                {
                    for (int i = 0; i < 2; i++)
                    {
                        if (showseasons[4 - i] == true)
                        {
                            inum = (4 - i);
                            bswitch = false;
                        }
                    }
                    if (inum < 3)
                    {
                        inum = 5;
                        bswitch = false;
                    }
                    direction = true;
                }
                else
                {
                    // Highest shown earlier season wins because each later check overrides the
                    // last.
                    inum = -1;
                    if (showseasons[0] == true) inum = 0;
                    if (showseasons[1] == true) inum = 1;

                    if (showseasons[0] == true || showseasons[1] == true) bswitch = true;
                    else bswitch = false;
                    direction = false;
                }
            }
            if (showseasons[3] == true && inum == 3)
            {

                string mytitle = seasonstest(showseasons, 3);
                Form61 newform = new Form61();
                newform.SetData(si, alltariff[thistotaltariff].tariff, alltariff[thistotaltariff].rp, alltariff[thistotaltariff].blockdemand, 3,1, mytitle);
                newform.ShowDialog();
                EnergyPlusLibrary.BlockEnergyConsumptionRate newrate = new EnergyPlusLibrary.BlockEnergyConsumptionRate();
                newrate = newform.GetData();
                for (int i = 0; i < 3; i++)
                    alltariff[thistotaltariff].blockdemand.springblockelectric[i] = eq.equateblockrate(newrate.springblockelectric[i]);
                alltariff[thistotaltariff].blockdemand.spring2 = newrate.spring2;
                alltariff[thistotaltariff].blockdemand.spring3 = newrate.spring3;

                if (newform.forward == true)
                {
                    for (int i = 0; i < 1; i++)
                    {
                        if (showseasons[4 - i] == true)
                        {
                            inum = (4 - i);
                            bswitch = false;
                        }
                    }
                    if (inum < 4)
                    {
                        inum = 5;
                        bswitch = false;
                    }
                    direction = true;
                }
                else
                {
                    // Nearest shown season below 3 becomes the back target.
                    inum = -1;
                    if (showseasons[0] == true) inum = 0;
                    if (showseasons[1] == true) inum = 1;
                    if (showseasons[2] == true) inum = 2;
                    if (showseasons[0] == true || showseasons[1] == true ||
                        showseasons[2] == true) bswitch = true;
                    else bswitch = false;
                    direction = false;
                }
            }
            if (showseasons[4] == true && inum == 4)
            {

                string mytitle = seasonstest(showseasons, 4);
                Form61 newform = new Form61();
                newform.SetData(si, alltariff[thistotaltariff].tariff, alltariff[thistotaltariff].rp, alltariff[thistotaltariff].blockdemand, 4,1, mytitle);
                newform.ShowDialog();
                EnergyPlusLibrary.BlockEnergyConsumptionRate newrate = new EnergyPlusLibrary.BlockEnergyConsumptionRate();
                newrate = newform.GetData();
                for (int i = 0; i < 3; i++)
                    alltariff[thistotaltariff].blockdemand.autumnblockelectric[i] = eq.equateblockrate(newrate.autumnblockelectric[i]);
                alltariff[thistotaltariff].blockdemand.autumn2 = newrate.autumn2;
                alltariff[thistotaltariff].blockdemand.autumn3 = newrate.autumn3;

                if (newform.forward == true)
                {
                    inum = 5;
                    bswitch = false;
                    direction = true;
                }
                else
                {
                    inum = -1;
                    if (showseasons[0] == true) inum = 0;
                    if (showseasons[1] == true) inum = 1;
                    if (showseasons[2] == true) inum = 2;
                    if (showseasons[3] == true) inum = 3;

                    if (showseasons[0] == true || showseasons[1] == true ||
                        showseasons[2] == true || showseasons[3] == true) bswitch = true;
                    else bswitch = false;
                    direction = false;
                }
            }
            // The demand flat-charge page, reached after the last shown season or when the caller
            // passes 5.
            if (inum == 5)
            {

                Form65 newform = new Form65();
                newform.SetData(alltariff[thistotaltariff].blockdemand.simple2.costperunit,2);
                newform.ShowDialog();
                // Saved regardless of which button closed the dialog.
                alltariff[thistotaltariff].blockdemand.simple2.costperunit = newform.GetData();
                if (newform.forward == true)
                {
                    inum = 6;
                    bswitch = false;
                    direction = true;
                }
                else
                {
                    // Back goes to the highest shown season, the page shown just before this one.
                    inum = -1;
                    if (showseasons[0] == true) inum = 0;
                    if (showseasons[1] == true) inum = 1;
                    if (showseasons[2] == true) inum = 2;
                    if (showseasons[3] == true) inum = 3;
                    if (showseasons[4] == true) inum = 4;

                    if (showseasons[0] == true || showseasons[1] == true ||
                        showseasons[2] == true || showseasons[3] == true
                            || showseasons[4] == true) bswitch = true;
                    else bswitch = false;
                    direction = false;
                }
            }
            myreturn.bswitch = bswitch;
            myreturn.direction = direction;
            myreturn.inum = inum;
            return myreturn;
        }
        /// <summary>
        /// Shows the demand-ratchet dialog once per call and returns true for forward and false for
        /// back. It has no position state because it is a single page.
        /// </summary>
        bool step12()
        {
            bool[] showseasons = new bool[5];
            // The season flags go to Form63 below.
            showseasons = checkseasons();

            // The ratchet defaults are filled only on the first visit, so later visits reopen the
            // dialog with the stored values.
            if (firsttimethrough12) setupratchet();
            firsttimethrough12 = false;
            Form63 newform = new Form63();
            newform.SetData(si, alltariff[thistotaltariff].tariff, alltariff[thistotaltariff].rp, alltariff[thistotaltariff].demandratchet, showseasons);
            newform.ShowDialog();
            EnergyPlusLibrary.DemandRatchet myratchet = new EnergyPlusLibrary.DemandRatchet();
            // The ratchet goes through eq.equateratchet, while the multiplier and offset are
            // assigned directly. All three are stored before the direction check.
            myratchet = newform.GetData();
            alltariff[thistotaltariff].demandratchet.ratchet = eq.equateratchet(myratchet.ratchet);
            alltariff[thistotaltariff].demandratchet.monthlymultiplier = myratchet.monthlymultiplier;
            alltariff[thistotaltariff].demandratchet.monthlyoffset = myratchet.monthlyoffset;
            if (newform.forward == true)
            {
                return true;
            }
            else
            {
                return false;
            }
        }


        #endregion step busy
        #region check busy
        /// <summary>
        /// Returns four time-of-use period flags. Only index 0 is set unless time-of-use schedules
        /// are enabled and a schedule in touschedule.idf matches the tariff's period schedule name.
        /// </summary>
        bool[] checktimes()
        {
            bool[] showtou = new bool[4];
            showtou[0] = true;
            showtou[1] = false;
            showtou[2] = false;
            showtou[3] = false;
            ReadInCompactSchedulesClass mySchedules = new ReadInCompactSchedulesClass();
                // The file is read on every call, not cached.
                mySchedules.readinschedules("touschedule.idf");
            // rp.schedules[0] gates time-of-use; checkseasons uses index 1 for seasons.
            if (alltariff[thistotaltariff].rp.schedules[0] == true)
            {
                for (int i = 0; i < mySchedules.nschedules; i++)
                {
                    // The loop does not stop at a match, so if several schedules share the name
                    // the last one's result is kept.
                    if (alltariff[thistotaltariff].tariff.timeofuseperiodschedulename == mySchedules.Schedules[i].name)
                    {
                        // The defaults are replaced wholesale by whatever array checktimeofuse
                        // returns.
                        showtou = alltariff[thistotaltariff].rp.checktimeofuse(mySchedules.Schedules[i]);
                    }
                }
            }
            return showtou;
        }
        /// <summary>
        /// Returns five season flags used by step10, step11 and step12 to decide which season pages
        /// exist.
        /// </summary>
        bool[] checkseasons()
        {
            // Index 0 alone is shown by default, which is the state every step sees when seasonal
            // schedules are off or no schedule name matches.
            bool[] showseasons = new bool[5];
            showseasons[0] = true;
            showseasons[1] = false;
            showseasons[2] = false;
            showseasons[3] = false;
            showseasons[4] = false;
            ReadInCompactSchedulesClass mySchedules = new ReadInCompactSchedulesClass();
            // The file is read again on every call, so each step picks up the current file
            // contents.
            mySchedules.readinschedules("seasonschedule.idf");
            // rp.schedules[1] must be true for the schedule file's contents to matter.
            if (alltariff[thistotaltariff].rp.schedules[1] == true)
            {
                for (int i = 0; i < mySchedules.nschedules; i++)
                {
                    // No break, so with duplicate names the last matching schedule decides.
                    if (alltariff[thistotaltariff].tariff.seasonschedulename == mySchedules.Schedules[i].name)
                    {
                        showseasons = alltariff[thistotaltariff].rp.checkseasonal(mySchedules.Schedules[i]);
                    }
                }
            }
            return showseasons;
        }
        #endregion check busy
        #region setup busy
        /// <summary>
        /// Replaces any existing simpletaxes object with a zero-cost annual tax charge tied to the
        /// current tariff name.
        /// </summary>
        void setupsimpletaxes()
        {
        alltariff[thistotaltariff].simpletaxes = new EnergyPlusLibrary.EPutilitycostsimplecharge();
        alltariff[thistotaltariff].simpletaxes.chargevariablename = "AnnualUtilityTax";
        alltariff[thistotaltariff].simpletaxes.tariffname = alltariff[thistotaltariff].rp.tariffname;
        alltariff[thistotaltariff].simpletaxes.costperunit = 0.0;
        alltariff[thistotaltariff].simpletaxes.season = 0;
        // These source and category codes match the ones setupvariabletaxes uses for its charge.
        alltariff[thistotaltariff].simpletaxes.sourcevariable = 11;
        alltariff[thistotaltariff].simpletaxes.categoryvariable = 7;
        alltariff[thistotaltariff].simpletaxes.othersourcevariable = "";
        }
        /// <summary>
        /// Builds a zero-rate variable tax charge and the monthly variable it draws its cost from.
        /// variabletaxes itself must already exist, since only its two members are created here.
        /// </summary>
        void setupvariabletaxes()
        {
            alltariff[thistotaltariff].variabletaxes.variableelectric = new EnergyPlusLibrary.EPutilitycostsimplecharge();
            alltariff[thistotaltariff].variabletaxes.variableelectric.tariffname = alltariff[thistotaltariff].rp.tariffname;
            alltariff[thistotaltariff].variabletaxes.variableelectric.chargevariablename = "VariableTaxRate";
            alltariff[thistotaltariff].variabletaxes.variableelectric.categoryvariable = 7;
            alltariff[thistotaltariff].variabletaxes.variableelectric.season = 0;
            // variablecost marks this charge as taking its rate from the variable named by
            // variablecostname instead of a fixed costperunit.
            alltariff[thistotaltariff].variabletaxes.variableelectric.variablecost = true;
            alltariff[thistotaltariff].variabletaxes.variableelectric.variablecostname = "VariableTaxVariable";
            alltariff[thistotaltariff].variabletaxes.variableelectric.sourcevariable = 11;
            alltariff[thistotaltariff].variabletaxes.monthlycharges = new EnergyPlusLibrary.EPUtilitycostvariable();
            alltariff[thistotaltariff].variabletaxes.monthlycharges.tariffname = alltariff[thistotaltariff].rp.tariffname;
            // Copies the name rather than repeating the literal, so the charge and its monthly
            // variable always refer to each other.
            alltariff[thistotaltariff].variabletaxes.monthlycharges.name =
                alltariff[thistotaltariff].variabletaxes.variableelectric.variablecostname;
            // Writes twelve monthly entries, so values must already hold at least twelve elements
            // after construction.
            for (int i = 0; i < 12; i++) alltariff[thistotaltariff].variabletaxes.monthlycharges.values[i] = 0.0;
        }
        /// <summary>
        /// Creates slot 0 of simpleelectric as a zero-cost annual total charge with source code 0
        /// and season 0. The array must already exist with room for slots 0 to 6, which these
        /// methods fill.
        /// </summary>
        void setupsimple1()
        {
            alltariff[thistotaltariff].simpleconsumption.simpleelectric[0] = new EnergyPlusLibrary.EPutilitycostsimplecharge();
            alltariff[thistotaltariff].simpleconsumption.simpleelectric[0].tariffname = alltariff[thistotaltariff].rp.tariffname;
            alltariff[thistotaltariff].simpleconsumption.simpleelectric[0].sourcevariable = 0;
            alltariff[thistotaltariff].simpleconsumption.simpleelectric[0].season = 0;
            alltariff[thistotaltariff].simpleconsumption.simpleelectric[0].categoryvariable = 0;
            alltariff[thistotaltariff].simpleconsumption.simpleelectric[0].costperunit = 0.0;
            // ratetype 0 to 3 picks the Energy, Gas, Fuel or Water form of the name. Any other
            // value leaves chargevariablename as the new object holds it.
            int ratetype = alltariff[thistotaltariff].rp.ratetype;
            if (ratetype == 0) alltariff[thistotaltariff].simpleconsumption.simpleelectric[0].chargevariablename = "AnnualTotalEnergyCharges";
            if (ratetype == 1) alltariff[thistotaltariff].simpleconsumption.simpleelectric[0].chargevariablename = "AnnualTotalGasCharges";
            if (ratetype == 2) alltariff[thistotaltariff].simpleconsumption.simpleelectric[0].chargevariablename = "AnnualTotalFuelCharges";
            if (ratetype == 3) alltariff[thistotaltariff].simpleconsumption.simpleelectric[0].chargevariablename = "AnnualTotalWaterCharges";
        }
        /// <summary>
        /// Slot 1, the annual peak charge, with source code 2; otherwise built like setupsimple1.
        /// </summary>
        void setupsimple1p()
        {
            alltariff[thistotaltariff].simpleconsumption.simpleelectric[1] = new EnergyPlusLibrary.EPutilitycostsimplecharge();
            alltariff[thistotaltariff].simpleconsumption.simpleelectric[1].tariffname = alltariff[thistotaltariff].rp.tariffname;
            alltariff[thistotaltariff].simpleconsumption.simpleelectric[1].sourcevariable = 2;
            alltariff[thistotaltariff].simpleconsumption.simpleelectric[1].season = 0;
            alltariff[thistotaltariff].simpleconsumption.simpleelectric[1].categoryvariable = 0;
            alltariff[thistotaltariff].simpleconsumption.simpleelectric[1].costperunit = 0.0;
            int ratetype = alltariff[thistotaltariff].rp.ratetype;
            if (ratetype == 0) alltariff[thistotaltariff].simpleconsumption.simpleelectric[1].chargevariablename = "AnnualPeakEnergyCharges";
            if (ratetype == 1) alltariff[thistotaltariff].simpleconsumption.simpleelectric[1].chargevariablename = "AnnualPeakGasCharges";
            if (ratetype == 2) alltariff[thistotaltariff].simpleconsumption.simpleelectric[1].chargevariablename = "AnnualPeakFuelCharges";
            if (ratetype == 3) alltariff[thistotaltariff].simpleconsumption.simpleelectric[1].chargevariablename = "AnnualPeakWaterCharges";
        }
        /// <summary>
        /// Slot 2, the annual off-peak charge, with source code 6.
        /// </summary>
        void setupsimple2()
        {
            alltariff[thistotaltariff].simpleconsumption.simpleelectric[2] = new EnergyPlusLibrary.EPutilitycostsimplecharge();
            alltariff[thistotaltariff].simpleconsumption.simpleelectric[2].tariffname = alltariff[thistotaltariff].rp.tariffname;
            alltariff[thistotaltariff].simpleconsumption.simpleelectric[2].sourcevariable = 6;
            alltariff[thistotaltariff].simpleconsumption.simpleelectric[2].season = 0;
            alltariff[thistotaltariff].simpleconsumption.simpleelectric[2].categoryvariable = 0;
            alltariff[thistotaltariff].simpleconsumption.simpleelectric[2].costperunit = 0.0;
            int ratetype = alltariff[thistotaltariff].rp.ratetype;
            if (ratetype == 0) alltariff[thistotaltariff].simpleconsumption.simpleelectric[2].chargevariablename = "AnnualOffPeakEnergyCharges";
            if (ratetype == 1) alltariff[thistotaltariff].simpleconsumption.simpleelectric[2].chargevariablename = "AnnualOffPeakGasCharges";
            if (ratetype == 2) alltariff[thistotaltariff].simpleconsumption.simpleelectric[2].chargevariablename = "AnnualOffPeakFuelCharges";
            if (ratetype == 3) alltariff[thistotaltariff].simpleconsumption.simpleelectric[2].chargevariablename = "AnnualOffPeakWaterCharges";
        }
        /// <summary>
        /// Slot 3, the annual mid-peak charge, with source code 8.
        /// </summary>
        void setupsimple3()
        {
            alltariff[thistotaltariff].simpleconsumption.simpleelectric[3] = new EnergyPlusLibrary.EPutilitycostsimplecharge();
            alltariff[thistotaltariff].simpleconsumption.simpleelectric[3].tariffname = alltariff[thistotaltariff].rp.tariffname;
            alltariff[thistotaltariff].simpleconsumption.simpleelectric[3].sourcevariable = 8;
            alltariff[thistotaltariff].simpleconsumption.simpleelectric[3].season = 0;
            alltariff[thistotaltariff].simpleconsumption.simpleelectric[3].categoryvariable = 0;
            alltariff[thistotaltariff].simpleconsumption.simpleelectric[3].costperunit = 0.0;
            int ratetype = alltariff[thistotaltariff].rp.ratetype;
            if (ratetype == 0) alltariff[thistotaltariff].simpleconsumption.simpleelectric[3].chargevariablename = "AnnualMidPeakEnergyCharges";
            if (ratetype == 1) alltariff[thistotaltariff].simpleconsumption.simpleelectric[3].chargevariablename = "AnnualMidPeakGasCharges";
            if (ratetype == 2) alltariff[thistotaltariff].simpleconsumption.simpleelectric[3].chargevariablename = "AnnualMidPeakFuelCharges";
            if (ratetype == 3) alltariff[thistotaltariff].simpleconsumption.simpleelectric[3].chargevariablename = "AnnualMidPeakWaterCharges";
        }
        /// <summary>
        /// Slot 4, the annual shoulder charge, with source code 4.
        /// </summary>
        void setupsimple4()
        {
            alltariff[thistotaltariff].simpleconsumption.simpleelectric[4] = new EnergyPlusLibrary.EPutilitycostsimplecharge();    
            alltariff[thistotaltariff].simpleconsumption.simpleelectric[4].tariffname = alltariff[thistotaltariff].rp.tariffname;
            alltariff[thistotaltariff].simpleconsumption.simpleelectric[4].sourcevariable = 4;
            alltariff[thistotaltariff].simpleconsumption.simpleelectric[4].season = 0;
            alltariff[thistotaltariff].simpleconsumption.simpleelectric[4].categoryvariable = 0;
            alltariff[thistotaltariff].simpleconsumption.simpleelectric[4].costperunit = 0.0;
            int ratetype = alltariff[thistotaltariff].rp.ratetype;
            if (ratetype == 0) alltariff[thistotaltariff].simpleconsumption.simpleelectric[4].chargevariablename = "AnnualShoulderEnergyCharges";
            if (ratetype == 1) alltariff[thistotaltariff].simpleconsumption.simpleelectric[4].chargevariablename = "AnnualShoulderGasCharges";
            if (ratetype == 2) alltariff[thistotaltariff].simpleconsumption.simpleelectric[4].chargevariablename = "AnnualShoulderFuelCharges";
            if (ratetype == 3) alltariff[thistotaltariff].simpleconsumption.simpleelectric[4].chargevariablename = "AnnualShoulderWaterCharges";
        }
        /// <summary>
        /// Slot 5, a summer total charge. It differs from setupsimple1 only in season code 3 and
        /// the Summer name prefix; the source code is 0.
        /// </summary>
        void setupsimplesummer1()
        {
            alltariff[thistotaltariff].simpleconsumption.simpleelectric[5] = new EnergyPlusLibrary.EPutilitycostsimplecharge();
            alltariff[thistotaltariff].simpleconsumption.simpleelectric[5].tariffname = alltariff[thistotaltariff].rp.tariffname;
            alltariff[thistotaltariff].simpleconsumption.simpleelectric[5].season = 3;
            alltariff[thistotaltariff].simpleconsumption.simpleelectric[5].categoryvariable = 0;
            alltariff[thistotaltariff].simpleconsumption.simpleelectric[5].costperunit = 0.0;
            alltariff[thistotaltariff].simpleconsumption.simpleelectric[5].sourcevariable = 0;
            int ratetype = alltariff[thistotaltariff].rp.ratetype;
            if (ratetype == 0) alltariff[thistotaltariff].simpleconsumption.simpleelectric[5].chargevariablename = "SummerTotalEnergyCharges";
            if (ratetype == 1) alltariff[thistotaltariff].simpleconsumption.simpleelectric[5].chargevariablename = "SummerTotalGasCharges";
            if (ratetype == 2) alltariff[thistotaltariff].simpleconsumption.simpleelectric[5].chargevariablename = "SummerTotalFuelCharges";
            if (ratetype == 3) alltariff[thistotaltariff].simpleconsumption.simpleelectric[5].chargevariablename = "SummerTotalWaterCharges";
        }
        /// <summary>
        /// Slot 6, the summer peak charge, with season 3 and source code 2, pairing with
        /// setupsimple1p's annual peak charge.
        /// </summary>
        void setupsimplesummer1p()
        {
            alltariff[thistotaltariff].simpleconsumption.simpleelectric[6] = new EnergyPlusLibrary.EPutilitycostsimplecharge();
            alltariff[thistotaltariff].simpleconsumption.simpleelectric[6].tariffname = alltariff[thistotaltariff].rp.tariffname;
            alltariff[thistotaltariff].simpleconsumption.simpleelectric[6].season = 3;
            alltariff[thistotaltariff].simpleconsumption.simpleelectric[6].categoryvariable = 0;
            alltariff[thistotaltariff].simpleconsumption.simpleelectric[6].costperunit = 0.0;
            alltariff[thistotaltariff].simpleconsumption.simpleelectric[6].sourcevariable = 2;
            int ratetype = alltariff[thistotaltariff].rp.ratetype;
            if (ratetype == 0) alltariff[thistotaltariff].simpleconsumption.simpleelectric[6].chargevariablename = "SummerPeakEnergyCharges";
            if (ratetype == 1) alltariff[thistotaltariff].simpleconsumption.simpleelectric[6].chargevariablename = "SummerPeakGasCharges";
            if (ratetype == 2) alltariff[thistotaltariff].simpleconsumption.simpleelectric[6].chargevariablename = "SummerPeakFuelCharges";
            if (ratetype == 3) alltariff[thistotaltariff].simpleconsumption.simpleelectric[6].chargevariablename = "SummerPeakWaterCharges";
        }

        #endregion setup busy
    }
}
