/*
 * Builds and edits the HVAC systems and plants of the form's model, lets the user pick reports,
 * and saves the model. The handlers take one of two paths depending on whichprog. In mode 1 the
 * work goes through bld and its system and plant forms; thermostat classes are then derived and
 * linked into the template set st. In other modes st is seeded directly from the storey count,
 * building type, basement flag and return plenum flag, and SystemListForm and PlantListForm edit
 * st, systemnamequeue and ap. The linked flag makes the linking run once until a new model clears
 * it, and saving writes one file per plant in ap.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Text;
using System.IO;
using System.Windows.Forms;
using System.Reflection;
using EnergyPlusLibrary;
using ZoneLoadsLib;
using ZedGraph;
using Word = Microsoft.Office.Interop.Word; 

namespace WindowsFormsApplication1
{
    public partial class AAEPForm : Form
    {
        /// <summary>
        /// Rebuilds st and seeds template systems. For each extra slot requested in whichsystems
        /// (slots 1 to 9 holding 0 or more), it adds a copy of a category-0 system with its own
        /// thermostat and schedule names. Only whichsystems[0..9] are read, so the array needs at
        /// least 10 entries. With more than one zone, SystemListForm's edit step runs and its st,
        /// name queue and plants replace the fields. linked is set at the end, so systemclickmethod
        /// does not call this again.
        /// </summary>
        void linksimpleandcomplexsystems(int[] whichsystems)
        {

            SystemTemplateControl stc = new SystemTemplateControl();
            st = new SimpleTemplateSystem();

            // Clears the ten name slots so the queue is refilled below from the rebuilt st.
            for (int i = 0; i < 10; i++)
            {
                systemnamequeue[i] = null;
            }

            // Zone type -1 takes a single default system whatever the storey count.
            if (sbc.sbc.zbg.zonetype == -1)
            {
                st = new SimpleTemplateSystem();

                int kk = 0;
                // Sums system counts over all seven categories; a system is initialized only when
                // the total is below one.
                for (int i = 0; i < 7; i++)
                {
                    kk = kk + st.nsystems[i];
                }

                if (kk < 1)
                {
                    initialize1system(0);
                }

            }
            else
            {

                if (sbc.sbc.basicbuildingdata.buildingtype == 4 || sbc.sbc.basicbuildingdata.buildingtype == 5)
                {
                    st = new SimpleTemplateSystem(); //clears out any systems
                }

                // The storey count picks how many systems to seed, one per storey up to three.
                // nstoreys is compared exactly as a double, so a value such as 1.5 or 4 matches no
                // branch and seeds nothing.
                if (sbc.sbc.basicbuildingdata.nstoreys == 1.0)
                {
                    int kk = 0;

                    for (int i = 0; i < 7; i++)
                    {
                        kk = kk + st.nsystems[i];
                    }

                    if (kk < 1)
                    {
                        // For building types below 4, the variant is 1 for a basement, 2 for a
                        // return plenum without a basement, and 0 otherwise; types 4 and up always
                        // take variant 0.
                        if (sbc.sbc.basicbuildingdata.buildingtype < 4)
                        {
                            if (sbc.sbc.fzb.basementtrue)
                            {
                                initialize1system(1);
                            }
                            else if (sbc.sbc.fzb.returnplenum && sbc.sbc.fzb.basementtrue == false)
                            {
                                initialize1system(2);
                            }
                            else
                            {
                                initialize1system(0);
                            }
                        }

                        else
                        {
                            initialize1system(0);
                        }
                    }
                }
                else if (sbc.sbc.basicbuildingdata.nstoreys == 2.0)
                {
                    int kk = 0;

                    for (int i = 0; i < 7; i++)
                    {
                        kk = kk + st.nsystems[i];
                    }

                    // Two-storey variants: basement with return plenum gives 3, basement only 1,
                    // plenum only 2, neither 0.
                    if (kk < 2)
                    {
                        if (sbc.sbc.basicbuildingdata.buildingtype < 4)
                        {
                            if (sbc.sbc.fzb.basementtrue)
                            {
                                if (sbc.sbc.fzb.returnplenum)
                                {
                                    initialize2systems(3);
                                }
                                else
                                {
                                    initialize2systems(1);
                                }
                            }
                            else if (sbc.sbc.fzb.returnplenum)
                            {
                                initialize2systems(2);
                            }
                            else
                            {
                                initialize2systems(0);
                            }
                        }
                        else
                        {
                            initialize2systems(0);
                        }
                    }
                }
                else if (sbc.sbc.basicbuildingdata.nstoreys == 3.0)
                {
                    int kk = 0;

                    for (int i = 0; i < 7; i++)
                    {
                        kk = kk + st.nsystems[i];
                    }

                    // Three storeys use the same 0 to 3 variant choice as two storeys.
                    if (kk < 3)
                    {
                        if (sbc.sbc.basicbuildingdata.buildingtype < 4)
                        {
                            if (sbc.sbc.fzb.basementtrue)
                            {
                                if (sbc.sbc.fzb.returnplenum)
                                {
                                    initialize3systems(3);
                                }
                                else
                                {
                                    initialize3systems(1);
                                }
                            }
                            else if (sbc.sbc.fzb.returnplenum)
                            {
                                initialize3systems(2);
                            }
                            else
                            {
                                initialize3systems(0);
                            }
                        }
                        else
                        {
                            initialize3systems(0);
                        }
                    }
                }
            }

            SystemListForm slf = new SystemListForm();
            // Fills the flat name queue with every system name, category by category, but only
            // when slot 0 is still empty. For example, two systems in category 0 and one in
            // category 3 fill slots 0, 1 and 2.
            if (systemnamequeue[0] == null)
            {
                int hh = 0;
                for (int i = 0; i < 7; i++)
                {
                    for (int j = 0; j < st.nsystems[i]; j++)
                    {
                        systemnamequeue[hh] = st.systemnames[i, j];
                        hh++;
                    }
                }
            }

            // Counts requested slots among the first ten; any value of 0 or more counts as
            // requested.
            int requestedcount = 0;
            for (int i = 0; i < 10; i++)
            {
                if (whichsystems[i] >= 0)
                {
                    requestedcount++;
                }
            }

            //
            // if the system is a one story with terminal reheat, or a multistory system, and also VAV user created...
            // 
            if (sbc.sbc.basicbuildingdata.nstoreys == 1.0 && st.ts.system1[0] != null)
            {
                // System 0 takes suffix 0 in its cooling setpoint, heating setpoint and fan
                // availability schedule names, e.g. SimpleTstatCool0.
                st.ts.system1[0].templatethermostat.coolingsetpoinschedule = "SimpleTstatCool" + 0;
                st.ts.system1[0].templatethermostat.heatingsetpointschedule = "SimpleTstatHeat" + 0;
                st.ts.system1[0].systemunitary.availschedname = "FanSimpleavailability" + 0;

                // Extra systems are added only when two or more slots are requested; slot 0 alone
                // leaves the single system.
                if (requestedcount > 1)
                {
                    for (int kl = 1; kl < 10; kl++)
                    {
                        if (whichsystems[kl] >= 0)
                        {

                            s1duplicate(kl);  // this only needs to occur if the number of VAVs is greater than one

                            // The thermostat schedule names carry the slot number, e.g. slot 2
                            // gives SimpleTstatCool2 and SimpleTstatHeat2, while the fan schedule
                            // stays on suffix 0, shared with system 0.
                            st.ts.system1[kl].templatethermostat.name = st.ts.system1[kl].systemname + "Thermostat 1";
                            st.ts.system1[kl].templatethermostat.coolingsetpoinschedule = "SimpleTstatCool" + kl;
                            st.ts.system1[kl].templatethermostat.heatingsetpointschedule = "SimpleTstatHeat" + kl;
                            st.ts.system1[kl].systemunitary.availschedname = "FanSimpleavailability" + 0;

                            systemnamequeue[kl] = st.ts.system1[kl].systemname;

                            // Each extra one-storey system gets its own plant: a copy of plant 0
                            // made by equate1plant and named by its 1-based position, e.g. Plant 2
                            // when nplants was 1.
                            ap.plants[ap.nplants] = new plantclass();
                            Equateclass eq = new Equateclass();

                            ap.plants[ap.nplants] = eq.equate1plant(ap.plants[0]);
                            ap.plants[ap.nplants].plantname = "Plant " + (ap.nplants + 1);

                            // Rewrites the copied plant's 7 by 10 connection grid so it serves
                            // only category-0 system kl, dropping any links inherited from plant
                            // 0.
                            for (int i = 0; i < 7; i++)
                            {
                                for (int j = 0; j < 10; j++)
                                {
                                    ap.plants[ap.nplants].ptos.SystemConnect[i, j] = false;
                                    if (i == 0 && j == kl)
                                    {
                                        ap.plants[ap.nplants].ptos.SystemConnect[i, j] = true;
                                    }
                                }
                            }
                            // nplants advances only after the new plant is filled, so the next
                            // copy goes into the following slot.
                            ap.nplants++;
                        }
                    }
                }
            }
            else if (sbc.sbc.basicbuildingdata.nstoreys > 1.0)
            {
                // For multistorey buildings, the per-storey systems 1 and 2 reuse system 0's
                // schedule names rather than getting their own.
                st.ts.system1[0].templatethermostat.coolingsetpoinschedule = "SimpleTstatCool" + 0;
                st.ts.system1[0].templatethermostat.heatingsetpointschedule = "SimpleTstatHeat" + 0;
                st.ts.system1[0].systemunitary.availschedname = "FanSimpleavailability" + 0;

                if (sbc.sbc.basicbuildingdata.nstoreys >= 2.0)
                {
                    st.ts.system1[1].templatethermostat.coolingsetpoinschedule = st.ts.system1[0].templatethermostat.coolingsetpoinschedule;
                    st.ts.system1[1].templatethermostat.heatingsetpointschedule = st.ts.system1[0].templatethermostat.heatingsetpointschedule;
                    st.ts.system1[1].systemunitary.availschedname = st.ts.system1[0].systemunitary.availschedname;
                }

                if (sbc.sbc.basicbuildingdata.nstoreys == 3.0)
                {
                    st.ts.system1[2].templatethermostat.coolingsetpoinschedule = st.ts.system1[0].templatethermostat.coolingsetpoinschedule;
                    st.ts.system1[2].templatethermostat.heatingsetpointschedule = st.ts.system1[0].templatethermostat.heatingsetpointschedule;
                    st.ts.system1[2].systemunitary.availschedname = st.ts.system1[0].systemunitary.availschedname;
                }

                // Unlike the one-storey path, every requested slot from 1 up is duplicated here:
                // there is no more-than-one check and no plants are added.
                for (int kl = 1; kl < 10; kl++)
                {
                    if (whichsystems[kl] >= 0)
                    {
                        s1duplicate(kl);  // this only needs to occur if the number of VAVs is greater than one

                        // s1duplicate adds the copy as the last system.
                        int added = st.nsystems[0] - 1;
                        // The copy sits at index nsystems[0] - 1. For example, if nsystems[0] is 4
                        // after the copy and kl is 2, index 3 gets SimpleTstatCool2 and
                        // FanSimpleavailability2; here the fan schedule follows the slot number.
                        st.ts.system1[added].templatethermostat.name = st.ts.system1[added].systemname + "Thermostat 1";
                        st.ts.system1[added].templatethermostat.coolingsetpoinschedule = "SimpleTstatCool" + kl;
                        st.ts.system1[added].templatethermostat.heatingsetpointschedule = "SimpleTstatHeat" + kl;
                        st.ts.system1[added].systemunitary.availschedname = "FanSimpleavailability" + kl;

                        // The queue slot is the copy's array index, not kl, so names follow array
                        // order.
                        systemnamequeue[added] = st.ts.system1[added].systemname;
                    }
                }
            }

            // The list form receives the template set, zone names and count, the si, autosize and
            // simplemode fields, the tonnage, the name queue, the building type and the plants.
            slf.SetData(st, sbc.sbc.zonenames, sbc.sbc.nzones, si, autosize, simplemode, sbc.sbc.basicbuildingdata.tons, systemnamequeue, sbc.sbc.basicbuildingdata.buildingtype, ap);

            // The form's data is read back only when there is more than one zone; with one zone,
            // st, systemnamequeue and ap keep the values built above.
            if (sbc.sbc.nzones > 1)
            {

                // editbuttonpush2 runs the form's edit step from code, before its results are read
                // back.
                slf.editbuttonpush2();

                st = slf.GetData();
                systemnamequeue = slf.GetData2();
                ap = slf.GetData3();

                // Every attached zone of every category-3 system gets reheat coil type 2.
                for (int i = 0; i < st.nsystems[3]; i++)
                {
                    for (int j = 0; j < st.ts.system4[i].nattachedzones; j++)
                    {
                        st.ts.system4[i].zonevav[j].reheatcoiltype = 2; // this is the case of noreheatcoil
                    }
                }
            }

            // linked stays set until newToolStripMenuItem_Click clears it, so later system clicks
            // skip relinking.
            madechanges = true;

            linked = true;

        }

        /// <summary>
        /// Follows the one-argument overload with two differences. First, zonethermostats is passed
        /// to initialize1system when the zone type is -1, or when a one-storey building of type
        /// below 4 has neither a basement nor a return plenum. Second, on the one-storey path every
        /// entry of a system's thermostat array gets setpoint schedule names by thermostat index.
        /// The other initialize calls and the multistorey path match the first overload.
        /// </summary>
        void linksimpleandcomplexsystems(int[] whichsystems, string[,] zonethermostats)
        {

            SystemTemplateControl stc = new SystemTemplateControl();
            st = new SimpleTemplateSystem();

            for (int i = 0; i < 10; i++)
            {
                systemnamequeue[i] = null;
            }

            if (sbc.sbc.zbg.zonetype == -1)
            {
                st = new SimpleTemplateSystem();

                int kk = 0;
                for (int i = 0; i < 7; i++)
                {
                    kk = kk + st.nsystems[i];
                }

                if (kk < 1)
                {
                    initialize1system(0, zonethermostats);
                }

            }
            else
            {

                if (sbc.sbc.basicbuildingdata.buildingtype == 4 || sbc.sbc.basicbuildingdata.buildingtype == 5)
                {
                    st = new SimpleTemplateSystem(); //clears out any systems
                }

                if (sbc.sbc.basicbuildingdata.nstoreys == 1.0)
                {
                    int kk = 0;

                    for (int i = 0; i < 7; i++)
                    {
                        kk = kk + st.nsystems[i];
                    }

                    if (kk < 1)
                    {
                        if (sbc.sbc.basicbuildingdata.buildingtype < 4)
                        {
                            if (sbc.sbc.fzb.basementtrue)
                            {
                                initialize1system(1);
                            }
                            else if (sbc.sbc.fzb.returnplenum && sbc.sbc.fzb.basementtrue == false)
                            {
                                initialize1system(2);
                            }
                            else
                            {
                                initialize1system(0,zonethermostats);
                            }
                        }

                        else
                        {
                            initialize1system(0);
                        }
                    }
                }
                else if (sbc.sbc.basicbuildingdata.nstoreys == 2.0)
                {
                    int kk = 0;

                    for (int i = 0; i < 7; i++)
                    {
                        kk = kk + st.nsystems[i];
                    }

                    if (kk < 2)
                    {
                        if (sbc.sbc.basicbuildingdata.buildingtype < 4)
                        {
                            if (sbc.sbc.fzb.basementtrue)
                            {
                                if (sbc.sbc.fzb.returnplenum)
                                {
                                    initialize2systems(3);
                                }
                                else
                                {
                                    initialize2systems(1);
                                }
                            }
                            else if (sbc.sbc.fzb.returnplenum)
                            {
                                initialize2systems(2);
                            }
                            else
                            {
                                initialize2systems(0);
                            }
                        }
                        else
                        {
                            initialize2systems(0);
                        }
                    }
                }
                else if (sbc.sbc.basicbuildingdata.nstoreys == 3.0)
                {
                    int kk = 0;

                    for (int i = 0; i < 7; i++)
                    {
                        kk = kk + st.nsystems[i];
                    }

                    if (kk < 3)
                    {
                        if (sbc.sbc.basicbuildingdata.buildingtype < 4)
                        {
                            if (sbc.sbc.fzb.basementtrue)
                            {
                                if (sbc.sbc.fzb.returnplenum)
                                {
                                    initialize3systems(3);
                                }
                                else
                                {
                                    initialize3systems(1);
                                }
                            }
                            else if (sbc.sbc.fzb.returnplenum)
                            {
                                initialize3systems(2);
                            }
                            else
                            {
                                initialize3systems(0);
                            }
                        }
                        else
                        {
                            initialize3systems(0);
                        }
                    }
                }
            }

            SystemListForm slf = new SystemListForm();
            if (systemnamequeue[0] == null)
            {
                int hh = 0;
                for (int i = 0; i < 7; i++)
                {
                    for (int j = 0; j < st.nsystems[i]; j++)
                    {
                        systemnamequeue[hh] = st.systemnames[i, j];
                        hh++;
                    }
                }
            }

            int requestedcount = 0;
            for (int i = 0; i < 10; i++)
            {
                if (whichsystems[i] >= 0)
                {
                    requestedcount++;
                }
            }

            //
            // if the system is a one story with terminal reheat, or a multistory system, and also VAV user created...
            // 
            if (sbc.sbc.basicbuildingdata.nstoreys == 1.0 && st.ts.system1[0] != null)
            {
                // Each thermostat of system 0 is named by its own index, so three thermostats get
                // SimpleTstatCool0 to SimpleTstatCool2; the single templatethermostat below still
                // takes suffix 0.
                for (int i = 0; i < st.ts.system1[0].nthermostats; i++)
                {
                    st.ts.system1[0].templatethermostatarray[i].coolingsetpoinschedule = "SimpleTstatCool" + i;
                    st.ts.system1[0].templatethermostatarray[i].heatingsetpointschedule = "SimpleTstatHeat" + i;
                }

                st.ts.system1[0].templatethermostat.coolingsetpoinschedule = "SimpleTstatCool" + 0;
                st.ts.system1[0].templatethermostat.heatingsetpointschedule = "SimpleTstatHeat" + 0;
                st.ts.system1[0].systemunitary.availschedname = "FanSimpleavailability" + 0;

                if (requestedcount > 1)
                {
                    for (int kl = 1; kl < 10; kl++)
                    {
                        if (whichsystems[kl] >= 0)
                        {
                            s1duplicate(kl); // this only needs to occur if the number of VAVs is greater than one

                            // A duplicate's thermostat array restarts at suffix 0, so its entries
                            // share names with system 0's array, while its single
                            // templatethermostat takes suffix kl.
                            for (int i = 0; i < st.ts.system1[kl].nthermostats; i++)
                            {
                                st.ts.system1[kl].templatethermostatarray[i].coolingsetpoinschedule = "SimpleTstatCool" + i;
                                st.ts.system1[kl].templatethermostatarray[i].heatingsetpointschedule = "SimpleTstatHeat" + i;
                            }

                            st.ts.system1[kl].templatethermostat.name = st.ts.system1[kl].systemname + "Thermostat 1";
                            st.ts.system1[kl].templatethermostat.coolingsetpoinschedule = "SimpleTstatCool" + kl;
                            st.ts.system1[kl].templatethermostat.heatingsetpointschedule = "SimpleTstatHeat" + kl;

                            st.ts.system1[kl].systemunitary.availschedname = "FanSimpleavailability" + 0;


                            systemnamequeue[kl] = st.ts.system1[kl].systemname;

                            ap.plants[ap.nplants] = new plantclass();
                            Equateclass eq = new Equateclass();

                            ap.plants[ap.nplants] = eq.equate1plant(ap.plants[0]);
                            ap.plants[ap.nplants].plantname = "Plant " + (ap.nplants + 1);

                            for (int i = 0; i < 7; i++)
                            {
                                for (int j = 0; j < 10; j++)
                                {
                                    ap.plants[ap.nplants].ptos.SystemConnect[i, j] = false;
                                    if (i == 0 && j == kl)
                                    {
                                        ap.plants[ap.nplants].ptos.SystemConnect[i, j] = true;
                                    }
                                }
                            }
                            ap.nplants++;
                        }
                    }
                }
            }
            else if (sbc.sbc.basicbuildingdata.nstoreys > 1.0)
            {
                st.ts.system1[0].templatethermostat.coolingsetpoinschedule = "SimpleTstatCool" + 0;
                st.ts.system1[0].templatethermostat.heatingsetpointschedule = "SimpleTstatHeat" + 0;
                st.ts.system1[0].systemunitary.availschedname = "FanSimpleavailability" + 0;

                if (sbc.sbc.basicbuildingdata.nstoreys >= 2.0)
                {
                    st.ts.system1[1].templatethermostat.coolingsetpoinschedule = st.ts.system1[0].templatethermostat.coolingsetpoinschedule;
                    st.ts.system1[1].templatethermostat.heatingsetpointschedule = st.ts.system1[0].templatethermostat.heatingsetpointschedule;
                    st.ts.system1[1].systemunitary.availschedname = st.ts.system1[0].systemunitary.availschedname;
                }

                if (sbc.sbc.basicbuildingdata.nstoreys == 3.0)
                {
                    st.ts.system1[2].templatethermostat.coolingsetpoinschedule = st.ts.system1[0].templatethermostat.coolingsetpoinschedule;
                    st.ts.system1[2].templatethermostat.heatingsetpointschedule = st.ts.system1[0].templatethermostat.heatingsetpointschedule;
                    st.ts.system1[2].systemunitary.availschedname = st.ts.system1[0].systemunitary.availschedname;
                }

                for (int kl = 1; kl < 10; kl++)
                {
                    if (whichsystems[kl] >= 0)
                    {
                        s1duplicate(kl); // this only needs to occur if the number of VAVs is greater than one

                        // s1duplicate adds the copy as the last system.
                        int added = st.nsystems[0] - 1;
                        st.ts.system1[added].templatethermostat.name = st.ts.system1[added].systemname + "Thermostat 1";
                        st.ts.system1[added].templatethermostat.coolingsetpoinschedule = "SimpleTstatCool" + kl;
                        st.ts.system1[added].templatethermostat.heatingsetpointschedule = "SimpleTstatHeat" + kl;
                        st.ts.system1[added].systemunitary.availschedname = "FanSimpleavailability" + kl;

                        systemnamequeue[added] = st.ts.system1[added].systemname;
                    }
                }
            }

            slf.SetData(st, sbc.sbc.zonenames, sbc.sbc.nzones, si, autosize, simplemode, sbc.sbc.basicbuildingdata.tons, systemnamequeue, sbc.sbc.basicbuildingdata.buildingtype, ap);

            if (sbc.sbc.nzones > 1)
            {

                slf.editbuttonpush2();

                st = slf.GetData();
                systemnamequeue = slf.GetData2();
                ap = slf.GetData3();

                for (int i = 0; i < st.nsystems[3]; i++)
                {
                    for (int j = 0; j < st.ts.system4[i].nattachedzones; j++)
                    {
                        st.ts.system4[i].zonevav[j].reheatcoiltype = 2; // this is the case of noreheatcoil
                    }
                }
            }

            madechanges = true;

            linked = true;

        }

        /// <summary>
        /// Appends a copy of category-0 system which-1 as the new last category-0 system, named
        /// System which+1, with that system's 100 zone connection flags. which must be at least 1,
        /// and system1[which-1] must exist. Example: with nsystems[0] = 1 and which = 1, system 0
        /// is copied into slot 1 and named System 2.
        /// </summary>
        void s1duplicate(int which)
        {
            int hh= 0, mm;
            Equatetemplateclass eqt;

            // hh totals the systems in all seven categories, which is the next free position in
            // the flat systemtype array; mm keeps that position.
            for (int i = 0; i < 7; i++)
            {
                hh = hh+st.nsystems[i];
            }

            mm = hh;

            // The category-0 count is raised first, so nsystems[0] - 1 below indexes the new slot.
            st.nsystems[0]++;
            st.systemnames[0, st.nsystems[0] - 1] = "System " + (which+1);
            st.systemtype[mm] = 0;

            eqt = new Equatetemplateclass();

            // equatetemplatedxpackaged produces the copy, and its name is then overwritten so it
            // does not keep the source's name.
            st.ts.system1[st.nsystems[0] - 1] = eqt.equatetemplatedxpackaged(st.ts.system1[which-1]);
            st.ts.system1[st.nsystems[0] - 1].systemname = "System " + (which + 1);
            // The copy gets a new connection object, filled flag by flag from the source's 100
            // zone slots.
            st.zoneconnections[0, st.nsystems[0] - 1] = new SystemtoZoneConnections1();

            for (int i = 0; i < 100; i++)
            {
                st.zoneconnections[0, st.nsystems[0] - 1].ZoneConnect[i] = st.zoneconnections[0, which-1].ZoneConnect[i];
            }

            st.ts.system1[st.nsystems[0] - 1].setupnomenclatureonly();
            st.systemtype[mm] = 0;
        }

        void systemdefaultnoclick()
        {
            if (whichprog == 1)
            {
                bool simple = bld.simplemode;
            }
        }

        /// <summary>
        /// Runs the system setup for the current mode and marks the model as changed.
        /// </summary>
        void btnSystem_Click(object sender, EventArgs e)
        {
            systemclickmethod();
            madechanges = true;
        }

        /// <summary>
        /// In mode 1, opens the simple or full system editor for bld, passing defaultsystems. It
        /// then derives thermostat classes and links them into st on the first call only. In other
        /// modes, st is seeded by storeys and building features when it holds fewer systems than
        /// storeys, and SystemListForm then edits st, the name queue and the plants.
        /// </summary>
        void systemclickmethod()
        {
            if (whichprog == 1)
            {
                if (bld.simplemode)
                {
                    activatesimplesystemblast(defaultsystems);
                }
                else
                {
                    activatesystemblast(defaultsystems);
                }

                int[,] triclassify = new int[50, 50];
                int[] triclass = new int[50];

                // systemthermostatequality returns a 50 by 50 table; column 0 of row i is read as
                // that row's class.
                triclassify = systemthermostatequality();
                string[,] zonethermostat = new string[50, 100];

                zonethermostatnames(triclassify);

                // triclass first copies column 0. Each row whose column 0 is 0 or more is then
                // replaced by its own row index, so a row 3 holding 7 becomes 3 and a row 4
                // holding -1 stays -1.
                for (int i = 0; i < 50; i++)
                {
                    triclass[i] = triclassify[i, 0];
                }

                for (int i = 0; i < 50; i++)
                {
                    if (triclassify[i, 0] >= 0)
                    {
                        triclass[i] = i;
                    }
                }

                // callthermostatcreation receives the index list before linking; the linking reads
                // only its first ten entries, as requested system slots.
                callthermostatcreation(triclass);

                int classifiedcount = 0;

                for (int i = 0; i < 50; i++)
                {
                    if (triclass[i] > 0)
                    {
                        classifiedcount++;
                    }
                }

                // Linking happens once per model, and later clicks keep the linked systems.
                if (linked == false)
                {
                    linksimpleandcomplexsystems(triclass);
                }
            }
            else
            {
                // This path does not reset st, so existing systems are kept and new ones are
                // seeded only when the total is below the storey count.
                SystemTemplateControl stc = new SystemTemplateControl();

                // Same choice as in linksimpleandcomplexsystems: variant 1 for a basement, 2 for a
                // return plenum, 3 for both on two or three storeys, and 0 otherwise or for
                // building types 4 and up.
                if (sbc.sbc.basicbuildingdata.nstoreys == 1.0)
                {
                    int kk = 0;

                    for (int i = 0; i < 7; i++)
                    {
                        kk = kk + st.nsystems[i];
                    }

                    if (kk < 1)
                    {
                        if (sbc.sbc.basicbuildingdata.buildingtype < 4)
                        {
                            if (sbc.sbc.fzb.basementtrue)
                            {
                                initialize1system(1);
                            }
                            else if (sbc.sbc.fzb.returnplenum && sbc.sbc.fzb.basementtrue == false)
                            {
                                initialize1system(2);
                            }
                            else
                            {
                                initialize1system(0);
                            }
                        }
                        else
                        {
                            initialize1system(0);
                        }
                    }
                }
                else if (sbc.sbc.basicbuildingdata.nstoreys == 2.0)
                {
                    int kk = 0;

                    for (int i = 0; i < 7; i++)
                    {
                        kk = kk + st.nsystems[i];
                    }

                    if (kk < 2)
                    {
                        if (sbc.sbc.basicbuildingdata.buildingtype < 4)
                        {
                            if (sbc.sbc.fzb.basementtrue)
                            {
                                if (sbc.sbc.fzb.returnplenum)
                                {
                                    initialize2systems(3);
                                }
                                else
                                {
                                    initialize2systems(1);
                                }
                            }
                            else if (sbc.sbc.fzb.returnplenum)
                            {
                                initialize2systems(2);
                            }
                            else
                            {
                                initialize2systems(0);
                            }
                        }
                        else
                        {
                            initialize2systems(0);
                        }
                    }
                }
                else if (sbc.sbc.basicbuildingdata.nstoreys == 3.0)
                {
                    int kk = 0;

                    for (int i = 0; i < 7; i++)
                    {
                        kk = kk + st.nsystems[i];
                    }

                    if (kk < 3)
                    {
                        if (sbc.sbc.basicbuildingdata.buildingtype < 4)
                        {
                            if (sbc.sbc.fzb.basementtrue)
                            {
                                if (sbc.sbc.fzb.returnplenum)
                                {
                                    initialize3systems(3);
                                }
                                else
                                {
                                    initialize3systems(1);
                                }
                            }
                            else if (sbc.sbc.fzb.returnplenum)
                            {
                                initialize3systems(2);
                            }
                            else
                            {
                                initialize3systems(0);
                            }
                        }
                        else
                        {
                            initialize3systems(0);
                        }
                    }
                }

                SystemListForm slf = new SystemListForm();
                if (systemnamequeue[0] == null)
                {
                    int hh = 0;
                    for (int i = 0; i < 7; i++)
                    {
                        for (int j = 0; j < st.nsystems[i]; j++)
                        {
                            systemnamequeue[hh] = st.systemnames[i, j];
                            hh++;
                        }
                    }
                }

                slf.SetData(st, sbc.sbc.zonenames, sbc.sbc.nzones, si, autosize, simplemode, sbc.sbc.basicbuildingdata.tons, systemnamequeue, sbc.sbc.basicbuildingdata.buildingtype, ap);

                // With defaultsystems the form is not shown. Its data is still read back, and it
                // is read back whichever way the dialog closes, since there is no OK check.
                if (defaultsystems == false)
                {
                    slf.ShowDialog();
                }
                st = slf.GetData();
                systemnamequeue = slf.GetData2();
                ap = slf.GetData3();

                madechanges = true;
            }
        }


        /// <summary>
        /// Edits bld's plant list with PlantList, or takes the form's data unseen when pdefault is
        /// true. Each plant then gets the demand peak settings of its matching utility rate.
        /// </summary>
        void activateplantsblastmodel(bool pdefault)
        {
            PlantList plantlistform = new PlantList();

            plantlistform.SetData(bld, this.Size);
            bool doall = false;

            if (pdefault)
            {
                doall = true;
            }
            else
            {
                plantlistform.Activate();
                plantlistform.Focus();
                plantlistform.ShowDialog();
            }

            // Plants, names and count are taken only on OK or in default mode; cancelling leaves
            // bld unchanged.
            if (plantlistform.OKtoggle || doall)
            {
                bld.plants = plantlistform.GetData1();
                bld.pnames = plantlistform.GetData2();
                bld.nplants = plantlistform.GetData3();

                // Each plant is matched to a rate in the first utility rate set by comparing its
                // first utility code with each RateCode. On a match the whole 12 by 3 by 24
                // PeakSetting grid is copied. If several rates match, the last one wins; with no
                // match the plant's grid is left as it was.
                for (int i = 0; i < bld.nplants; i++)
                {
                    for (int j = 0; j < bld.aard.Urate[0].nRates; j++)
                    {
                        if (bld.plants[i].dpCosts.UtilityCode[0] == bld.aard.Urate[0].Rate[j].RateCode)
                        {
                            for (int mk = 0; mk < 12; mk++)
                            {
                                for (int nk = 0; nk < 3; nk++)
                                {
                                    for (int ok = 0; ok < 24; ok++)
                                    {
                                        bld.plants[i].dpCosts.edd.PeakSetting[mk, nk, ok] = bld.aard.Urate[0].Rate[j].DemandSched.PeakSetting[mk, nk, ok];
                                    }
                                }
                            }                            
                        }
                    }
                }

                madechanges = true;
            }
        }

        /// <summary>
        /// The simple-mode editor changes only the plant array: bld.pnames and bld.nplants keep
        /// their values, and the same rate match and peak grid copy follow.
        /// </summary>
        void activatesimpleplantsblastmodel(bool pdefault)
        {
            SimplePlantSpecifications SPSf = new SimplePlantSpecifications();

            SPSf.SetData(bld.pnames, bld.plants, bld.nplants, 0, bld.aard, this.Size);
            bool doall = false;

            if (pdefault)
            {
                doall = true;
            }
            else
            {
                SPSf.Activate();
                SPSf.Focus();
                SPSf.ShowDialog();
            }

            if (SPSf.OKtoggle || doall)
            {
                bld.plants = SPSf.GetData();

                for (int i = 0; i < bld.nplants; i++)
                {
                    for (int j = 0; j < bld.aard.Urate[0].nRates; j++)
                    {
                        if (bld.plants[i].dpCosts.UtilityCode[0] == bld.aard.Urate[0].Rate[j].RateCode)
                        {
                            for (int mk = 0; mk < 12; mk++)
                            {
                                for (int nk = 0; nk < 3; nk++)
                                {
                                    for (int ok = 0; ok < 24; ok++)
                                    {
                                        bld.plants[i].dpCosts.edd.PeakSetting[mk, nk, ok] = bld.aard.Urate[0].Rate[j].DemandSched.PeakSetting[mk, nk, ok];
                                    }
                                }
                            } 
                        }
                    }
                }

                madechanges = true;
            }
        }

        /// <summary>
        /// Runs the plant setup for the current mode and marks the model as changed.
        /// </summary>
        void btnPlant_Click(object sender, EventArgs e)
        {
            plantclickmethod();

            madechanges = true;
        }

        /// <summary>
        /// In mode 1 the bld plant editors run first; PlantListForm is then loaded from st's system
        /// counts and names and read back without being shown, so ap is replaced by the form's
        /// data. In other modes the form is shown unless defaultplant is set, and ap is replaced
        /// only on OK or in default mode.
        /// </summary>
        void plantclickmethod()
        {
            if (whichprog == 1)
            {
                if (bld.simplemode)
                {
                    activatesimpleplantsblastmodel(defaultplant);
                }
                else
                {
                    activateplantsblastmodel(defaultplant);
                }

                PlantListForm plantlistform = new PlantListForm();
                plantlistform.SetData(st.nsystems, st.systemnames, si, autosize, simplemode, ap, systemnamequeue);
                ap = plantlistform.GetData();
            }
            else
            {
                PlantListForm plantlistform = new PlantListForm();

                plantlistform.SetData(st.nsystems, st.systemnames, si, autosize, simplemode, ap, systemnamequeue);

                bool doall = false;

                if (defaultplant)
                {
                    doall = true;
                }
                else
                {
                    plantlistform.ShowDialog();
                }


                if (plantlistform.OKtoggle || doall)
                {
                    ap = plantlistform.GetData();
                }
            }
        }
        /// <summary>
        /// Empty handler: choosing this menu item changes nothing.
        /// </summary>
        void siteSelectionToolStripMenuItem_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// In mode 1, lets the user pick report switches for bld and, on OK, writes them to
        /// ReportSelection.DAT in the executable's directory. In every mode, table style and output
        /// table settings are then taken from Form94 with fixed overrides.
        /// </summary>
        void chooseReportsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (whichprog == 1)
            {
                ReportSelectionForm2 rsf = new ReportSelectionForm2();
                rsf.SetData(bld.reportswitch);
                rsf.Activate();
                rsf.Focus();
                rsf.ShowDialog();

                if (rsf.OKtoggle)
                {
                    bld.reportswitch = rsf.GetData();
                    // The directory comes from the executing assembly's CodeBase URI, converted to
                    // a local path.
                    string strPath = Path.GetDirectoryName(new Uri(Assembly.GetExecutingAssembly().GetName().CodeBase).LocalPath);
                    executablename = strPath;

                    // File.CreateText replaces any existing file. The file holds three rows of
                    // space-separated 0/1 flags: switches 0 to 3, 4 to 11 and 12 to 18, e.g. a
                    // first row of "1 0 1 1 ". The last row ends without a line break.
                    using (StreamWriter sw = File.CreateText(Path.Combine(executablename, "ReportSelection.DAT")))
                    {
                        for (int i = 0; i < 4; i++)
                        {
                            if (bld.reportswitch[i] == true)
                            {
                                sw.Write("1 ");
                            }
                            else
                            {
                                sw.Write("0 ");
                            }
                        }

                        sw.WriteLine();

                        for (int i = 4; i < 12; i++)
                        {
                            if (bld.reportswitch[i] == true)
                            {
                                sw.Write("1 ");
                            }
                            else
                            {
                                sw.Write("0 ");
                            }
                        }

                        sw.WriteLine();

                        for (int i = 12; i < 19; i++)
                        {
                            if (bld.reportswitch[i] == true)
                            {
                                sw.Write("1 ");
                            }
                            else
                            {
                                sw.Write("0 ");
                            }
                        }
                    }
                }
            }

            // Form94 is created and read without being shown; column separator 6 and report type 2
            // are then forced onto its results.
            Form94 f94 = new Form94();
            f94.SetData(si);
            tablestyle = f94.getdata1();
            tablestyle.columnseparator = 6; //table style
            tables = f94.getdata2(); //output tables
            tables.reporttype[0] = 2; //allocatetospace
        }

        /// <summary>
        /// Offers to save the current model through Form106, then starts a new one.
        /// </summary>
        void newToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Form106 Form3 = new Form106();
            Form3.ShowDialog();

            if (Form3.OKtoggle)
            {
                // Saving must come before currentsavefile is cleared, since saveover builds its
                // file names from it.
                if (currentsavefile != null)
                {
                    saveover();
                }
                else
                {
                    activatesave();
                }
            }

            currentsavefile = null;

            // Clearing linked lets the next system click link systems for the new model.
            linked = false;

            generatenew();
        }

        /// <summary>
        /// Writes to the current file when one is known; otherwise activatesave picks a file.
        /// </summary>
        void saveToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (currentsavefile != null)
            {
                saveover();
            }
            else
            {
                activatesave();
            }

        }

        /// <summary>
        /// Writes one file per plant in ap under readwritepath: the first under currentsavefile and
        /// the rest with a _n suffix. In mode 1 it also writes the bld, systems and plants data
        /// files named from the same file. currentsavefile must be set. When ap.nplants is 0, no
        /// per-plant file is written.
        /// </summary>
        void saveover()
        {
            for (int i = 0; i < ap.nplants; i++)
            {
                // The dialog is never shown; its FileName only carries the built name.
                SaveFileDialog sfd = new SaveFileDialog();
                string filexname = "";
                if (i == 0)
                {
                    filexname = currentsavefile;
                }
                else if (currentsavefile.Contains("."))
                {
                    // Name and extension are split at the dot and the 1-based plant number is
                    // inserted, e.g. office.idf with i = 1 gives office_2.idf.
                    string[] nameParts = currentsavefile.Split(new string[] { "." }, StringSplitOptions.RemoveEmptyEntries);
                    string baseName = nameParts[0].Trim();
                    string secondPart = nameParts[1].Trim();
                    StringBuilder plantFileNameBuilder = new StringBuilder();
                    plantFileNameBuilder.Append(baseName);
                    plantFileNameBuilder.Append("_");
                    plantFileNameBuilder.Append(i + 1);
                    plantFileNameBuilder.Append(".");
                    plantFileNameBuilder.Append(secondPart);
                    filexname = plantFileNameBuilder.ToString();
                }
                else
                {
                    // A name without a dot gets the suffix and an idf extension appended, e.g.
                    // office with i = 2 gives office_3.idf.
                    StringBuilder plantFileNameBuilder = new StringBuilder();
                    plantFileNameBuilder.Append(currentsavefile);
                    plantFileNameBuilder.Append("_");
                    plantFileNameBuilder.Append(i + 1);
                    plantFileNameBuilder.Append(".");
                    plantFileNameBuilder.Append("idf"); //should not be here, but this is merely a fail safe
                    filexname = plantFileNameBuilder.ToString();
                }

                sfd.FileName = filexname;

                // The directory and file name are joined with a forward slash, and writeinfile
                // receives the full path and the plant index i.
                StringBuilder sb = new StringBuilder();
                sb.Append(readwritepath);
                sb.Append("/");
                sb.Append(sfd.FileName);
                writeinfile(sb.ToString(), i);
            }
            if (whichprog == 1)
            {
                // One builder serves all three files, renamed by successive Replace calls:
                // office.idf becomes office.bld, then offices.dat, then officep.dat. Replace acts
                // on the whole path, directory included.
                string saveFileName = currentsavefile;
                StringBuilder dataPathBuilder = new StringBuilder();
                dataPathBuilder.Append(readwritepath);
                dataPathBuilder.Append("/");
                dataPathBuilder.Append(saveFileName);
                dataPathBuilder.Replace(".idf", ".bld");
                bld.writeoutbld(dataPathBuilder.ToString());

                dataPathBuilder.Replace(".bld", "s.dat");

                // Zone areas are multiplied by 10.764 to give square feet. Only the first nzones
                // of the 100 slots are filled; the rest stay 0.
                double[] zoneAreasSquareFeet = new double[100];

                for (int i = 0; i < sbc.sbc.nzones; i++)
                {
                    zoneAreasSquareFeet[i] = sbc.sbc.zoneareas[i] * 10.764;
                }

                bld.writeSystems2(dataPathBuilder.ToString(), zoneAreasSquareFeet);
                dataPathBuilder.Replace("s.dat", "p.dat");
                bld.writePlants(dataPathBuilder.ToString());
            }
        }


    }
}
