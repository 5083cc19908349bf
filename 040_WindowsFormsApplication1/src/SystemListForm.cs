/*
 * Lets a user manage up to ten air systems held in a SimpleTemplateSystem and its plant set: list,
 * add, duplicate, rename, delete, change a system's type and edit its settings through a
 * type-specific dialog. A caller must call one of the SetData overloads before showing the form,
 * then read OKtoggle and fetch results through GetData, GetData2 and GetData3 once it closes. Each
 * system is recorded twice. A flat name list (systemnames, nsystems, plus st.systemtype per flat
 * index) feeds the list box. Per-type tables indexed [type, slot] live in st.systemnames,
 * st.nsystems, st.zoneconnections, st.ts.system1 to system8 and each plant's SystemConnect. Every
 * action finds the per-type slot by matching names, so names serve as keys.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Linq;
using ALVEREX;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Modal dialog whose handlers all act on the list item currently selected, identified only by
    /// its displayed text, and then keep the flat arrays and the per-type tables of st in step with
    /// each other.
    /// </summary>
    public class SystemListForm : Form
    {
        /// <summary>
        /// Forwarded to each edit dialog. When true, editbuttonpush does not show the edit dialog;
        /// it calls the dialog's forceclick and stores whatever getdata1 and getdata2 return.
        /// </summary>
        bool simplemode;
        /// <summary>
        /// btype, tempcap, autosize and si are only stored by SetData and handed unchanged to the
        /// edit dialogs opened in editbuttonpush; nothing in this form reads them otherwise.
        /// </summary>
        int btype;
        double tempcap;
        bool autosize;
        bool si;
        /// <summary>
        /// Number of live entries at the front of systemnames, and of systemnamequeue when the
        /// second SetData overload is used. Add and duplicate refuse to go past 10, the length of
        /// both arrays, and delete refuses to drop it to 0.
        /// </summary>
        int nsystems;
        /// <summary>
        /// Number of valid names at the front of zonenames; passed along with the array to every
        /// edit dialog.
        /// </summary>
        int nzones;
        /// <summary>
        /// Names in the order the list box shows them whenever it is refilled by setuplistbox2.
        /// Filled by the second SetData overload, kept in step by add, rename, delete and
        /// duplicate, and returned by GetData2. With the first overload its entries stay null.
        /// </summary>
        string[] systemnamequeue = new string[10];
        /// <summary>
        /// Plant set. Each plant's ptos.SystemConnect[type, slot] flag marks a system it serves;
        /// the type-change code moves these flags when a system moves to another table, and
        /// GetData3 returns the set.
        /// </summary>
        EnergyPlusLibrary.Allplants ap = new EnergyPlusLibrary.Allplants();
        /// <summary>
        /// Working system set that every action edits and GetData returns; SetData replaces it with
        /// the result of the eqst equate call.
        /// </summary>
        SimpleTemplateSystem st = new SimpleTemplateSystem();
        /// <summary>
        /// Flat name list built in SetData by walking type indices in order and slots within each
        /// type. Flat index k pairs with st.systemtype[k], and lbNames.Text is compared with these
        /// entries to find the selected system.
        /// </summary>
        string[] systemnames = new string[10];
        /// <summary>
        /// Zone names for the edit dialogs; holds 100 entries, so SetData relies on innzones being
        /// at most 100.
        /// </summary>
        string[] zonenames = new string[100];
        EnergyPlusLibrary.SystemtoZoneConnections1[] connections = new EnergyPlusLibrary.SystemtoZoneConnections1[10];
        protected bool SystemsWereDeleted;
        double[] peoplearray = new double[100];
        double[] sqftarray = new double[100];
        /// <summary>
        /// Result flag read by the caller: the OK handler sets it true and Cancel sets it false.
        /// Both buttons close the dialog, so this flag is the only thing that tells the two apart.
        /// </summary>
        public bool OKtoggle;

        /// <summary>
        /// Designer container; Dispose releases it when it is non-null.
        /// </summary>
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Cancel button at the bottom of the form.
        /// </summary>
        private System.Windows.Forms.Button button9;
        private System.Windows.Forms.Button OKbutton;
        private System.Windows.Forms.Label label1;
        /// <summary>
        /// System list. Its Text, the selected item's string, is the only link from the user's
        /// choice back to a flat index; every handler compares it with systemnames.
        /// </summary>
        private System.Windows.Forms.ListBox lbNames;
        private System.Windows.Forms.Button AddButton;
        private System.Windows.Forms.Button RenameButton;
        private System.Windows.Forms.Button DuplicateButton;
        private System.Windows.Forms.Button DeleteButton;
        /// <summary>
        /// Opens the type chooser and then the edit dialog for the selected system.
        /// </summary>
        private System.Windows.Forms.Button EditButton;
        /// <summary>
        /// Button labelled "1 Per zone"; its handler shows a confirmation dialog and nothing more.
        /// </summary>
        private System.Windows.Forms.Button button1;

        /// <summary>
        /// Builds the controls only. The list stays empty until SetData fills it, so SetData has to
        /// be called before ShowDialog.
        /// </summary>
        public SystemListForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Loads a system set without a display queue or plant set. st becomes the eqst equate
        /// result, the zone names are copied, the per-type name tables are flattened into
        /// systemnames, and the list box is filled from that flat list. Unlike the other overload
        /// it leaves st.systemtype, systemnamequeue and ap unchanged.
        /// </summary>
        public void SetData(SimpleTemplateSystem inst, string[] inzonenames, int innzones, bool insi, bool inautosize, bool insimplemode, double intempcap, int inbtype)
        {
            btype = inbtype;
            simplemode = insimplemode;
            tempcap = intempcap;
            eqst ey = new eqst();
            // All later edits go through the object returned here, which GetData hands back; inst
            // itself is not touched again by this form.
            st = ey.equatesimpletemplatesystem(inst);
            int i, j;
            nzones = innzones;
            // Copies the first innzones names; inzonenames must hold at least that many and
            // innzones must not exceed the 100 slots of zonenames.
            for (j = 0; j < nzones; j++)
            {
                zonenames[j] = inzonenames[j];
            }
            i = 0;
            int k = 0;
            int l = 0;
            // Walks type indices 0 through 6 and appends each type's names slot by slot, so the
            // flat list is grouped by type. Example: st.nsystems beginning {2, 0, 0, 1, ...}
            // yields systemnames [name(0,0), name(0,1), name(3,0)] and i = 3.
            for (l = 0; l < 7; l++)
            {
                // i accumulates the total count that becomes nsystems, while k is the next free
                // flat index; both end at the same value.
                i = i + st.nsystems[l];

                for (j = 0; j < st.nsystems[l]; j++)
                {
                    systemnames[k] = st.systemnames[l, j];
                    k++;
                }
            }
            si = insi;
            autosize = inautosize;
            nsystems = i;
            // nsystems is set just before this call because setuplistbox adds exactly nsystems
            // items from systemnames.
            setuplistbox();
        }

        /// <summary>
        /// Full load used when a display queue and plant set are available. st and ap come from
        /// equate calls, systemnames is flattened as in the other overload, st.systemtype is
        /// rebuilt so every flat index records its type index, the first nsystems queue names are
        /// copied, and the list box is filled in queue order.
        /// </summary>
        public void SetData(SimpleTemplateSystem inst, string[] inzonenames, int innzones, bool insi, bool inautosize, bool insimplemode, double intempcap, string[] insnamequeue, int inbtype, EnergyPlusLibrary.Allplants inap)
        {
            btype = inbtype;
            simplemode = insimplemode;
            tempcap = intempcap;
            EnergyPlusLibrary.Equateclass eq = new EnergyPlusLibrary.Equateclass();
            eqst ey = new eqst();
            ap = new EnergyPlusLibrary.Allplants();
            // ap becomes the object returned by equatesimpleplants; plant links moved during type
            // changes are written here and returned by GetData3.
            ap = eq.equatesimpleplants(inap);
            st = ey.equatesimpletemplatesystem(inst);
            int i, j;
            nzones = innzones;
            for (j = 0; j < nzones; j++)
            {
                zonenames[j] = inzonenames[j];
            }
            i = 0;
            int k = 0;
            int l = 0;
            for (l = 0; l < 7; l++)
            {
                i = i + st.nsystems[l];

                for (j = 0; j < st.nsystems[l]; j++)
                {
                    systemnames[k] = st.systemnames[l, j];
                    // Aligns st.systemtype with the flat list, which editbuttonpush relies on to
                    // know which per-type table holds flat entry k. Example: two type-0 systems
                    // followed by one type-3 system give systemtype [0, 0, 3] for flat indices 0,
                    // 1 and 2.
                    st.systemtype[k] = l;
                    k++;
                }
            }
            // Copies exactly i queue names; insnamequeue must hold at least i entries, and entries
            // beyond i keep their previous values.
            for (l = 0; l < i; l++)
            {
                systemnamequeue[l] = insnamequeue[l];
            }
            si = insi;
            autosize = inautosize;
            nsystems = i;
            // Fills the list from systemnamequeue, so the displayed order can differ from the flat
            // order; lookups still work because they match by name, not by position.
            setuplistbox2();
        }

        /// <summary>
        /// Returns the edited system set. Meant to be read after the dialog closes, with OKtoggle
        /// telling the caller whether to keep it.
        /// </summary>
        public SimpleTemplateSystem GetData()
        {
            return st;
        }

        /// <summary>
        /// Returns the display-order names; entries are only filled when the second SetData
        /// overload was used.
        /// </summary>
        public string[] GetData2()
        {
            return systemnamequeue;
        }

        /// <summary>
        /// Returns the plant set, including any SystemConnect flags moved when a system changed
        /// type.
        /// </summary>
        public EnergyPlusLibrary.Allplants GetData3()
        {
            return ap;
        }

        /// <summary>
        /// Edit button handler; the work is done in editbuttonpush.
        /// </summary>
        private void EditButton_Click_1(object sender, EventArgs e)
        {
            editbuttonpush();
        }

        /// <summary>
        /// Moves every flat entry into the type-3 table. For each flat index q it finds the source
        /// slot by name, builds the new entry through the Equatetemplateclass method that matches
        /// the source array, appends it to type 3, relinks plants, closes the gap in the source
        /// table, and records type 3 in st.systemtype[q].
        /// </summary>
        public void editbuttonpush2()
        {
            for (int q = 0; q < nsystems; q++)
            {
                // Target type index used for every entry processed by this loop.
                int systypenew = 3;
                EnergyPlusLibrary.Equatetemplateclass et = new EnergyPlusLibrary.Equatetemplateclass();
                EnergyPlusLibrary.equatewshpclasses ewc = new EnergyPlusLibrary.equatewshpclasses();

                int i = 0;
                // Copies st.systemtype[q] into i for values 0 through 7; any other value leaves i
                // at 0, so that entry is looked up in the type-0 table.
                if (st.systemtype[q] == 0)
                {
                    i = 0;
                }
                else if ((st.systemtype[q] == 1))
                {
                    i = 1;
                }
                else if ((st.systemtype[q] == 2))
                {
                    i = 2;
                }
                else if ((st.systemtype[q] == 3))
                {
                    i = 3;
                }
                else if ((st.systemtype[q] == 4))
                {
                    i = 4;
                }
                else if ((st.systemtype[q] == 5))
                {
                    i = 5;
                }
                else if ((st.systemtype[q] == 6))
                {
                    i = 6;
                }
                else if ((st.systemtype[q] == 7))
                {
                    i = 7;
                }
                // Read before the increment below, so it is the index of the next free type-3
                // slot. Example: with two type-3 systems nsystest is 2 and the converted system
                // lands in st.ts.system4[2].
                int nsystest = st.nsystems[3];
                int oldsysnumber2 = 0;
                // Scans all ten slots of type i for the flat name; the last match wins, and when
                // nothing matches oldsysnumber2 stays 0 so slot 0 is used.
                for (int ol = 0; ol < 10; ol++)
                {
                    if (st.systemnames[i, ol] != null && systemnames[q] == st.systemnames[i, ol])
                    {
                        oldsysnumber2 = ol;
                    }
                }
                // Converts the source system into st.ts.system4 with the method matching its
                // source array. For i equal to 2 or 3 no branch assigns anything, so
                // st.ts.system4[nsystest] keeps whatever it already held.
                if (i == 0)
                {
                    st.ts.system4[nsystest] = et.equatedxvavwithdxpackaged(st.ts.system1[oldsysnumber2]);
                }
                else if ((i == 1))
                {
                    st.ts.system4[nsystest] = et.equatedxvavwithdxheatpump(st.ts.system2[oldsysnumber2]);
                }
                else if ((i == 2))
                {
                }
                else if ((i == 3))
                {
                }
                else if ((i == 4))
                {
                    st.ts.system4[nsystest] = et.equatedxvavwithfanpowereddxvav(st.ts.system5[oldsysnumber2]);
                }
                else if ((i == 5))
                {
                    st.ts.system4[nsystest] = et.equatedxvavwithvav(st.ts.system6[oldsysnumber2]);
                }
                else if ((i == 6))
                {
                    st.ts.system4[nsystest] = et.equatedxvavwithvavfanpowered(st.ts.system7[oldsysnumber2]);
                }
                // The count grows first, so st.nsystems[3] - 1 addresses the slot just written;
                // the name and zone-connection entry follow the system into that slot.
                st.nsystems[3]++;
                st.systemnames[3, st.nsystems[3] - 1] = st.systemnames[i, oldsysnumber2];
                st.zoneconnections[3, st.nsystems[3] - 1] = st.zoneconnections[i, oldsysnumber2];
                // Each plant flagged for the old [i, slot] is flagged for the new type-3 slot and
                // unflagged for the old one. Example: plant 0 has SystemConnect[5, 1] set and the
                // new slot is 2; afterwards SystemConnect[3, 2] is true and SystemConnect[5, 1] is
                // false.
                for (int l = 0; l < ap.nplants; l++)
                {
                    if (ap.plants[l].ptos.SystemConnect[i, oldsysnumber2])
                    {
                        ap.plants[l].ptos.SystemConnect[3, st.nsystems[3] - 1] = true;
                        ap.plants[l].ptos.SystemConnect[i, oldsysnumber2] = false;
                    }
                }
                // If the source was the last used slot of its type it is simply cleared; otherwise
                // every later entry moves down one place and the now-spare last slot is cleared.
                // Either way st.nsystems[i] drops by one, keeping each type's entries packed from
                // slot 0.
                if (st.nsystems[i] == oldsysnumber2 + 1)
                {
                    // The test for 0 stands alone and the rest form one else-if chain, so each
                    // value of i clears at most one system array; for i equal to 2 no system array
                    // is cleared.
                    if (i == 0)
                    {
                        st.ts.system1[oldsysnumber2] = null;
                    }
                    if (i == 1)
                    {
                        st.ts.system2[oldsysnumber2] = null;
                    }
                    else if ((i == 2))
                    {
                    }
                    else if ((i == 3))
                    {
                        st.ts.system4[oldsysnumber2] = null;
                    }
                    else if ((i == 4))
                    {
                        st.ts.system5[oldsysnumber2] = null;
                    }
                    else if ((i == 5))
                    {
                        st.ts.system6[oldsysnumber2] = null;
                    }
                    else if ((i == 6))
                    {
                        st.ts.system7[oldsysnumber2] = null;
                    }
                    else if ((i == 7))
                    {
                        st.ts.system8[oldsysnumber2] = null;
                    }
                    // The name and zone-connection entries of the removed slot are cleared
                    // whatever the type.
                    st.systemnames[i, oldsysnumber2] = null;
                    st.zoneconnections[i, oldsysnumber2] = null;
                    st.nsystems[i]--;
                }
                else
                {
                    // Moves entries oldsysnumber2+1 through nsystems[i]-1 down by one. Example:
                    // four systems of type i with the source at slot 1: slots 2 and 3 move to 1
                    // and 2, slot 3 is cleared, and the count becomes 3.
                    for (int il = oldsysnumber2; il < st.nsystems[i] - 1; il++)
                    {
                        if (i == 0)
                        {
                            st.ts.system1[il] = et.equatetemplatedxpackaged(st.ts.system1[il + 1]);
                        }
                        if (i == 1)
                        {
                            st.ts.system2[il] = et.equatetemplateheatpump(st.ts.system2[il + 1]);
                        }
                        else if ((i == 2))
                        {
                        }
                        else if ((i == 3))
                        {
                            st.ts.system4[il] = et.equatetemplatedxvav(st.ts.system4[il + 1]);
                        }
                        else if ((i == 4))
                        {
                            st.ts.system5[il] = et.equatetemplatedxvavfanpowered(st.ts.system5[il + 1]);
                        }
                        else if ((i == 5))
                        {
                            st.ts.system6[il] = et.equatewatercooledvav(st.ts.system6[il + 1]);
                        }
                        else if ((i == 6))
                        {
                            st.ts.system7[il] = et.equatewatercooledvavfanpowered(st.ts.system7[il + 1]);
                        }
                        else if ((i == 7))
                        {
                            st.ts.system8[il] = ewc.equatewshpsystem(st.ts.system8[il + 1]);
                        }
                        st.systemnames[i, il] = st.systemnames[i, il + 1];
                        // Zone flags are copied element by element into the object already at slot
                        // il, so zoneconnections[i, il] must exist; 100 is the ZoneConnect length
                        // this form uses everywhere.
                        for (int kl = 0; kl < 100; kl++)
                        {
                            st.zoneconnections[i, il].ZoneConnect[kl] = st.zoneconnections[i, il + 1].ZoneConnect[kl];
                        }
                    }
                    // Clears the last slot, which after the shift duplicates the entry below it.
                    if (i == 0)
                    {
                        st.ts.system1[st.nsystems[i] - 1] = null;
                    }
                    if (i == 1)
                    {
                        st.ts.system2[st.nsystems[i] - 1] = null;
                    }
                    else if ((i == 2))
                    {
                    }
                    else if ((i == 3))
                    {
                        st.ts.system4[st.nsystems[i] - 1] = null;
                    }
                    else if ((i == 4))
                    {
                        st.ts.system5[st.nsystems[i] - 1] = null;
                    }
                    else if ((i == 5))
                    {
                        st.ts.system6[st.nsystems[i] - 1] = null;
                    }
                    else if ((i == 6))
                    {
                        st.ts.system7[st.nsystems[i] - 1] = null;
                    }
                    else if ((i == 7))
                    {
                        st.ts.system8[st.nsystems[i] - 1] = null;
                    }
                    st.systemnames[i, st.nsystems[i] - 1] = null;
                    st.zoneconnections[i, st.nsystems[i] - 1] = null;
                    // Count drops once the last slot is cleared, matching the single removal.
                    st.nsystems[i]--;
                }
                // Records the new type for flat entry q so later lookups search the type-3 table
                // for its name.
                st.systemtype[q] = systypenew;
            }
        }

        /// <summary>
        /// Edit handler. It finds the selected flat entry, asks for an air-system type through
        /// SimpleSystemAirSystem, moves the system into the chosen type's table when the type
        /// changed, and then opens the edit dialog for its type. Nothing changes when no list item
        /// matches or the type chooser is not confirmed.
        /// </summary>
        private void editbuttonpush()
        {
            int k = -1;
            int i;
            // Finds the flat index whose name equals the list text; with repeated names the last
            // one wins, and k stays -1 when nothing matches.
            for (i = 0; i < nsystems; i++)
            {
                if (systemnames[i] == lbNames.Text)
                {
                    k = i;
                }
            }
            string helper;
            // Shown when no flat name matches the list text; the method then ends without any
            // change.
            if (k < 0)
            {
                helper = "You must select a System first!";
                RenameWarning rw = new RenameWarning();
                rw.SetData(helper);
                rw.Activate();
                rw.Focus();
                rw.ShowDialog();
            }
            else
            {
                ////START OF AIR SYSTEM CONVERSION CODE
                //Now convert air system if user decides to.
                SimpleSystemAirSystem pbf = new SimpleSystemAirSystem();
                // Opens the type chooser preset to the entry's current type index.
                pbf.SetData(st.systemtype[k], true);
                pbf.ShowDialog();
                // Everything below, the type change and the edit dialog, runs only when the type
                // chooser was confirmed.
                if (pbf.OKtoggle)
                {
                // A move between tables happens only when the chosen type differs from the current
                // one; choosing the same type goes straight to editing.
                if (pbf.GetData() != st.systemtype[k])
                {
                    EnergyPlusLibrary.Equatetemplateclass et = new EnergyPlusLibrary.Equatetemplateclass();
                    EnergyPlusLibrary.equatewshpclasses ewc = new EnergyPlusLibrary.equatewshpclasses();
                    int systestedinput = pbf.GetData();
                    // Each case moves the system into the chosen type's table: derive the source
                    // type from st.systemtype[k], find the source slot by name, convert into the
                    // next free slot of the target array, append name and zone connections, relink
                    // plants, then close the gap in the source table.
                    switch (systestedinput)
                    {
                        // Target type 0, whose systems live in st.ts.system1.
                        case 0:
                            // Source type index taken from st.systemtype[k]; the chain starts at
                            // 1, and values outside 1 to 7 leave it at 0.
                            int oldsystemtype = 0;
                            if (st.systemtype[k] == 1)
                            {
                                oldsystemtype = 1;
                            }
                            else if ((st.systemtype[k] == 2))
                            {
                                oldsystemtype = 2;
                            }
                            else if ((st.systemtype[k] == 3))
                            {
                                oldsystemtype = 3;
                            }
                            else if ((st.systemtype[k] == 4))
                            {
                                oldsystemtype = 4;
                            }
                            else if ((st.systemtype[k] == 5))
                            {
                                oldsystemtype = 5;
                            }
                            else if ((st.systemtype[k] == 6))
                            {
                                oldsystemtype = 6;
                            }
                            else if ((st.systemtype[k] == 7))
                            {
                                oldsystemtype = 7;
                            }
                            // Next free type-0 slot, read before the count is raised below.
                            int nsys = st.nsystems[0];
                            int oldsysnumber = 0;
                            int x;
                            // Locates the source slot by name among all ten slots; it stays 0 when
                            // no name matches.
                            for (x = 0; x < 10; x++)
                            {
                                if (st.systemnames[oldsystemtype, x] != null && systemnames[k] == st.systemnames[oldsystemtype, x])
                                {
                                    oldsysnumber = x;
                                }
                            }
                            // Each source type is converted with the method for its own array; for
                            // source types 2 and 7 the new slot is set to null instead.
                            if (oldsystemtype == 1) st.ts.system1[nsys] = et.equatedxpackagedwithheatpumppackaged(st.ts.system2[oldsysnumber]);
                            else if ((oldsystemtype == 2)) st.ts.system1[nsys] = null;
                            else if ((oldsystemtype == 3)) st.ts.system1[nsys] = et.equatedxpackagedwithdxvav(st.ts.system4[oldsysnumber]);
                            else if ((oldsystemtype == 4)) st.ts.system1[nsys] = et.equatedxpackagedwithfanpowereddxvav(st.ts.system5[oldsysnumber]);
                            else if ((oldsystemtype == 5)) st.ts.system1[nsys] = et.equatedxpackagedwithwatercooled(st.ts.system6[oldsysnumber]);
                            else if ((oldsystemtype == 6)) st.ts.system1[nsys] = et.equatedxpackagedwithfanpoweredwatercooled(st.ts.system7[oldsysnumber]);
                            else if ((oldsystemtype == 7)) st.ts.system1[nsys] = null;
                            // After the increment st.nsystems[0] - 1 equals nsys, the slot just
                            // written, so the name and zone-connection entry land beside the
                            // converted system.
                            st.nsystems[0]++;
                            st.systemnames[0, st.nsystems[0] - 1] = st.systemnames[oldsystemtype, oldsysnumber];
                            st.zoneconnections[0, st.nsystems[0] - 1] = st.zoneconnections[oldsystemtype, oldsysnumber];
                            // Plant links follow the system: each plant flagged for
                            // [oldsystemtype, oldsysnumber] is flagged for the new type-0 slot and
                            // unflagged for the old one.
                            for (int ij = 0; ij < ap.nplants; ij++)
                            {
                                if (ap.plants[ij].ptos.SystemConnect[oldsystemtype, oldsysnumber])
                                {
                                    ap.plants[ij].ptos.SystemConnect[0, st.nsystems[0] - 1] = true;
                                    ap.plants[ij].ptos.SystemConnect[oldsystemtype, oldsysnumber] = false;
                                }
                            }
                            // Removes the source entry: cleared in place if it was last, otherwise
                            // later entries shift down one and the last is cleared; the source
                            // type's count then falls by one.
                            if (st.nsystems[oldsystemtype] == oldsysnumber + 1)
                            {
                                if (oldsystemtype == 1) st.ts.system2[oldsysnumber] = null;
                                else if ((oldsystemtype == 2)) st.ts.system2[oldsysnumber] = null;
                                else if ((oldsystemtype == 3)) st.ts.system4[oldsysnumber] = null;
                                else if ((oldsystemtype == 4)) st.ts.system5[oldsysnumber] = null;
                                else if ((oldsystemtype == 5)) st.ts.system6[oldsysnumber] = null;
                                else if ((oldsystemtype == 6)) st.ts.system7[oldsysnumber] = null;
                                else if ((oldsystemtype == 7)) st.ts.system8[oldsysnumber] = null;
                                st.systemnames[oldsystemtype, oldsysnumber] = null;
                                st.zoneconnections[oldsystemtype, oldsysnumber] = null;
                                st.nsystems[oldsystemtype]--;
                            }
                            else
                            {
                                // Example: a source table of three entries with the moved one at
                                // slot 0: slot 1 copies to 0, slot 2 copies to 1, slot 2 is
                                // cleared below and the count becomes 2.
                                for (int w = oldsysnumber; w < st.nsystems[oldsystemtype] - 1; w++)
                                {
                                    if (oldsystemtype == 1)
                                    {
                                        st.ts.system2[w] = et.equatetemplateheatpump(st.ts.system2[w + 1]);
                                    }
                                    else if ((oldsystemtype == 2))
                                    {
                                    }
                                    else if ((oldsystemtype == 3))
                                    {
                                        st.ts.system4[w] = et.equatetemplatedxvav(st.ts.system4[w + 1]);
                                    }
                                    else if ((oldsystemtype == 4))
                                    {
                                        st.ts.system5[w] = et.equatetemplatedxvavfanpowered(st.ts.system5[w + 1]);
                                    }
                                    else if ((oldsystemtype == 5))
                                    {
                                        st.ts.system6[w] = et.equatewatercooledvav(st.ts.system6[w + 1]);
                                    }
                                    else if ((oldsystemtype == 6))
                                    {
                                        st.ts.system7[w] = et.equatewatercooledvavfanpowered(st.ts.system7[w + 1]);
                                    }
                                    else if ((oldsystemtype == 7))
                                    {
                                        st.ts.system8[w] = ewc.equatewshpsystem(st.ts.system8[w + 1]);
                                    }
                                    // Names shift with their systems so the per-type name table
                                    // stays aligned with the system array.
                                    st.systemnames[oldsystemtype, w] = st.systemnames[oldsystemtype, w + 1];
                                    // The 100 zone flags are copied into the object already at
                                    // slot w, which must therefore exist.
                                    for (int wh = 0; wh < 100; wh++)
                                    {
                                        st.zoneconnections[oldsystemtype, w].ZoneConnect[wh] = st.zoneconnections[oldsystemtype, w + 1].ZoneConnect[wh];
                                    }
                                }
                                // Clears the last slot, now a duplicate of the one below it.
                                if (oldsystemtype == 1) st.ts.system2[st.nsystems[oldsystemtype] - 1] = null;
                                else if ((oldsystemtype == 2)) st.ts.system2[st.nsystems[oldsystemtype] - 1] = null;
                                else if ((oldsystemtype == 3)) st.ts.system4[st.nsystems[oldsystemtype] - 1] = null;
                                else if ((oldsystemtype == 4)) st.ts.system5[st.nsystems[oldsystemtype] - 1] = null;
                                else if ((oldsystemtype == 5)) st.ts.system6[st.nsystems[oldsystemtype] - 1] = null;
                                else if ((oldsystemtype == 6)) st.ts.system7[st.nsystems[oldsystemtype] - 1] = null;
                                else if ((oldsystemtype == 7)) st.ts.system8[st.nsystems[oldsystemtype] - 1] = null;
                                st.systemnames[oldsystemtype, st.nsystems[oldsystemtype] - 1] = null;
                                st.zoneconnections[oldsystemtype, st.nsystems[oldsystemtype] - 1] = null;
                                st.nsystems[oldsystemtype]--;
                            }
                            break;
                        // Target type 1, held in st.ts.system2; the steps mirror case 0.
                        case 1:
                            // Source type from st.systemtype[k]; values outside 0 and 2 to 7 leave
                            // it at 0.
                            int oldsystype = 0;
                            if (st.systemtype[k] == 0)
                            {
                                oldsystype = 0;
                            }
                            else if ((st.systemtype[k] == 2))
                            {
                                oldsystype = 2;
                            }
                            else if ((st.systemtype[k] == 3))
                            {
                                oldsystype = 3;
                            }
                            else if ((st.systemtype[k] == 4))
                            {
                                oldsystype = 4;
                            }
                            else if ((st.systemtype[k] == 5))
                            {
                                oldsystype = 5;
                            }
                            else if ((st.systemtype[k] == 6))
                            {
                                oldsystype = 6;
                            }
                            else if ((st.systemtype[k] == 7))
                            {
                                oldsystype = 7;
                            }
                            // Next free type-1 slot, read before the increment.
                            int nsystest = st.nsystems[1];
                            int oldsysnumber2 = 0;
                            for (int ol = 0; ol < 10; ol++)
                            {
                                if (st.systemnames[oldsystype, ol] != null && systemnames[k] == st.systemnames[oldsystype, ol])
                                {
                                    oldsysnumber2 = ol;
                                }
                            }
                            // Source types 0 and 3 to 6 each have a conversion into st.ts.system2;
                            // for 1, 2 and 7 nothing is assigned, so the target slot keeps its
                            // earlier content.
                            if (oldsystype == 0)
                            {
                                st.ts.system2[nsystest] = et.equateheatpumpwithdxpackaged(st.ts.system1[oldsysnumber2]);
                            }
                            else if ((oldsystype == 1))
                            {
                            }
                            else if ((oldsystype == 2))
                            {
                            }
                            else if ((oldsystype == 3))
                            {
                                st.ts.system2[nsystest] = et.equateheatpumpwithdxvav(st.ts.system4[oldsysnumber2]);
                            }
                            else if ((oldsystype == 4))
                            {
                                st.ts.system2[nsystest] = et.equateheatpumpwithfanpowereddxvav(st.ts.system5[oldsysnumber2]);
                            }
                            else if ((oldsystype == 5))
                            {
                                st.ts.system2[nsystest] = et.equateheatpumpwithwatercooled(st.ts.system6[oldsysnumber2]);
                            }
                            else if ((oldsystype == 6))
                            {
                                st.ts.system2[nsystest] = et.equateheatpumpwithwatercooled(st.ts.system7[oldsysnumber2]);
                            }
                            // After the increment st.nsystems[1] - 1 is the slot just written, and
                            // the name and zone entry go there.
                            st.nsystems[1]++;
                            st.systemnames[1, st.nsystems[1] - 1] = st.systemnames[oldsystype, oldsysnumber2];
                            st.zoneconnections[1, st.nsystems[1] - 1] = st.zoneconnections[oldsystype, oldsysnumber2];
                            // Plants serving the old slot are moved to the new type-1 slot, one
                            // flag set and one cleared per plant.
                            for (int ij = 0; ij < ap.nplants; ij++)
                            {
                                if (ap.plants[ij].ptos.SystemConnect[oldsystype, oldsysnumber2])
                                {
                                    ap.plants[ij].ptos.SystemConnect[1, st.nsystems[1] - 1] = true;
                                    ap.plants[ij].ptos.SystemConnect[oldsystype, oldsysnumber2] = false;
                                }
                            }
                            // Source removal uses the same clear-or-shift pattern as case 0, here
                            // including the type-0 array.
                            if (st.nsystems[oldsystype] == oldsysnumber2 + 1)
                            {
                                if (oldsystype == 0)
                                {
                                    st.ts.system1[oldsysnumber2] = null;
                                }
                                if (oldsystype == 1)
                                {
                                    st.ts.system2[oldsysnumber2] = null;
                                }
                                else if ((oldsystype == 2))
                                {
                                }
                                else if ((oldsystype == 3))
                                {
                                    st.ts.system4[oldsysnumber2] = null;
                                }
                                else if ((oldsystype == 4))
                                {
                                    st.ts.system5[oldsysnumber2] = null;
                                }
                                else if ((oldsystype == 5))
                                {
                                    st.ts.system6[oldsysnumber2] = null;
                                }
                                else if ((oldsystype == 6))
                                {
                                    st.ts.system7[oldsysnumber2] = null;
                                }
                                else if ((oldsystype == 7))
                                {
                                    st.ts.system8[oldsysnumber2] = null;
                                }
                                st.systemnames[oldsystype, oldsysnumber2] = null;
                                st.zoneconnections[oldsystype, oldsysnumber2] = null;
                                st.nsystems[oldsystype]--;
                            }
                            else
                            {
                                // Shifts later entries of the source type down one place, carrying
                                // the system, its name and its 100 zone flags. Example: source
                                // count 2 and slot 0 moved: slot 1 copies to 0, then slot 1 is
                                // cleared and the count becomes 1.
                                for (int yt = oldsysnumber2; yt < st.nsystems[oldsystype] - 1; yt++)
                                {
                                    if (oldsystype == 0)
                                    {
                                        st.ts.system1[yt] = et.equatetemplatedxpackaged(st.ts.system1[yt + 1]);
                                    }
                                    if (oldsystype == 1)
                                    {
                                        st.ts.system2[yt] = et.equatetemplateheatpump(st.ts.system2[yt + 1]);
                                    }
                                    else if ((oldsystype == 2))
                                    {
                                    }
                                    else if ((oldsystype == 3))
                                    {
                                        st.ts.system4[yt] = et.equatetemplatedxvav(st.ts.system4[yt + 1]);
                                    }
                                    else if ((oldsystype == 4))
                                    {
                                        st.ts.system5[yt] = et.equatetemplatedxvavfanpowered(st.ts.system5[yt + 1]);
                                    }
                                    else if ((oldsystype == 5))
                                    {
                                        st.ts.system6[yt] = et.equatewatercooledvav(st.ts.system6[yt + 1]);
                                    }
                                    else if ((oldsystype == 6))
                                    {
                                        st.ts.system7[yt] = et.equatewatercooledvavfanpowered(st.ts.system7[yt + 1]);
                                    }
                                    else if ((oldsystype == 7))
                                    {
                                        st.ts.system8[yt] = ewc.equatewshpsystem(st.ts.system8[yt + 1]);
                                    }
                                    st.systemnames[oldsystype, yt] = st.systemnames[oldsystype, yt + 1];
                                    for (int trq = 0; trq < 100; trq++)
                                    {
                                        st.zoneconnections[oldsystype, yt].ZoneConnect[trq] = st.zoneconnections[oldsystype, yt + 1].ZoneConnect[trq];
                                    }
                                }
                                // Clears the now-spare last slot in whichever array belongs to the
                                // source type.
                                if ((oldsystype == 0))
                                {
                                    st.ts.system1[st.nsystems[oldsystype] - 1] = null;
                                }
                                if (oldsystype == 1)
                                {
                                    st.ts.system2[st.nsystems[oldsystype] - 1] = null;
                                }
                                else if ((oldsystype == 2))
                                {
                                }
                                else if ((oldsystype == 3))
                                {
                                    st.ts.system4[st.nsystems[oldsystype] - 1] = null;
                                }
                                else if ((oldsystype == 4))
                                {
                                    st.ts.system5[st.nsystems[oldsystype] - 1] = null;
                                }
                                else if ((oldsystype == 5))
                                {
                                    st.ts.system6[st.nsystems[oldsystype] - 1] = null;
                                }
                                else if ((oldsystype == 6))
                                {
                                    st.ts.system7[st.nsystems[oldsystype] - 1] = null;
                                }
                                else if ((oldsystype == 7))
                                {
                                    st.ts.system8[st.nsystems[oldsystype] - 1] = null;
                                }
                                st.systemnames[oldsystype, st.nsystems[oldsystype] - 1] = null;
                                st.zoneconnections[oldsystype, st.nsystems[oldsystype] - 1] = null;
                                st.nsystems[oldsystype]--;
                            }
                            break;
                        // Target type 2: no table changes here, yet st.systemtype[k] is still set
                        // to 2 after the switch, and the edit step below has no branch for type 2.
                        case 2:
                            break;
                        // Target type 3, held in st.ts.system4; the steps mirror case 0.
                        case 3:
                            // Copies st.systemtype[k] for values 0 to 7; any other value leaves 0.
                            int oldsystype3 = 0;
                            if (st.systemtype[k] == 0)
                            {
                                oldsystype3 = 0;
                            }
                            else if ((st.systemtype[k] == 1))
                            {
                                oldsystype3 = 1;
                            }
                            else if ((st.systemtype[k] == 2))
                            {
                                oldsystype3 = 2;
                            }
                            else if ((st.systemtype[k] == 3))
                            {
                                oldsystype3 = 3;
                            }
                            else if ((st.systemtype[k] == 4))
                            {
                                oldsystype3 = 4;
                            }
                            else if ((st.systemtype[k] == 5))
                            {
                                oldsystype3 = 5;
                            }
                            else if ((st.systemtype[k] == 6))
                            {
                                oldsystype3 = 6;
                            }
                            else if ((st.systemtype[k] == 7))
                            {
                                oldsystype3 = 7;
                            }
                            // Next free type-3 slot, read before the increment.
                            int nsys3 = st.nsystems[3];
                            int oldsysnumber3 = 0;
                            for (int ol = 0; ol < 10; ol++)
                            {
                                if (st.systemnames[oldsystype3, ol] != null && systemnames[k] == st.systemnames[oldsystype3, ol])
                                {
                                    oldsysnumber3 = ol;
                                }
                            }
                            // Source types 0, 1, 4, 5 and 6 convert into st.ts.system4; for 2, 3
                            // and 7 no branch assigns the target slot.
                            if (oldsystype3 == 0)
                            {
                                st.ts.system4[nsys3] = et.equatedxvavwithdxpackaged(st.ts.system1[oldsysnumber3]);
                            }
                            else if ((oldsystype3 == 1))
                            {
                                st.ts.system4[nsys3] = et.equatedxvavwithdxheatpump(st.ts.system2[oldsysnumber3]);
                            }
                            else if ((oldsystype3 == 2))
                            {
                            }
                            else if ((oldsystype3 == 3))
                            {

                            }
                            else if ((oldsystype3 == 4))
                            {
                                st.ts.system4[nsys3] = et.equatedxvavwithfanpowereddxvav(st.ts.system5[oldsysnumber3]);
                            }
                            else if ((oldsystype3 == 5))
                            {
                                st.ts.system4[nsys3] = et.equatedxvavwithvav(st.ts.system6[oldsysnumber3]);
                            }
                            else if ((oldsystype3 == 6))
                            {
                                st.ts.system4[nsys3] = et.equatedxvavwithvavfanpowered(st.ts.system7[oldsysnumber3]);
                            }
                            // Count first, then name and zone entry at st.nsystems[3] - 1, the
                            // slot just filled.
                            st.nsystems[3]++;
                            st.systemnames[3, st.nsystems[3] - 1] = st.systemnames[oldsystype3, oldsysnumber3];
                            st.zoneconnections[3, st.nsystems[3] - 1] = st.zoneconnections[oldsystype3, oldsysnumber3];
                            // Plants serving the old slot now serve the new type-3 slot instead.
                            for (int ij = 0; ij < ap.nplants; ij++)
                            {
                                if (ap.plants[ij].ptos.SystemConnect[oldsystype3, oldsysnumber3])
                                {
                                    ap.plants[ij].ptos.SystemConnect[3, st.nsystems[3] - 1] = true;
                                    ap.plants[ij].ptos.SystemConnect[oldsystype3, oldsysnumber3] = false;
                                }
                            }
                            // Removes the source slot with the clear-or-shift pattern and lowers
                            // its count.
                            if (st.nsystems[oldsystype3] == oldsysnumber3 + 1)
                            {
                                if (oldsystype3 == 0)
                                {
                                    st.ts.system1[oldsysnumber3] = null;
                                }
                                if (oldsystype3 == 1)
                                {
                                    st.ts.system2[oldsysnumber3] = null;
                                }
                                else if ((oldsystype3 == 2))
                                {
                                }
                                else if ((oldsystype3 == 3))
                                {
                                    st.ts.system4[oldsysnumber3] = null;
                                }
                                else if ((oldsystype3 == 4))
                                {
                                    st.ts.system5[oldsysnumber3] = null;
                                }
                                else if ((oldsystype3 == 5))
                                {
                                    st.ts.system6[oldsysnumber3] = null;
                                }
                                else if ((oldsystype3 == 6))
                                {
                                    st.ts.system7[oldsysnumber3] = null;
                                }
                                else if ((oldsystype3 == 7))
                                {
                                    st.ts.system8[oldsysnumber3] = null;
                                }
                                st.systemnames[oldsystype3, oldsysnumber3] = null;
                                st.zoneconnections[oldsystype3, oldsysnumber3] = null;
                                st.nsystems[oldsystype3]--;
                            }
                            else
                            {
                                // Shift step for the source table; each pass copies entry kh+1
                                // over kh, including the 100 zone flags.
                                for (int kh = oldsysnumber3; kh < st.nsystems[oldsystype3] - 1; kh++)
                                {
                                    if (oldsystype3 == 0)
                                    {
                                        st.ts.system1[kh] = et.equatetemplatedxpackaged(st.ts.system1[kh + 1]);
                                    }
                                    if (oldsystype3 == 1)
                                    {
                                        st.ts.system2[kh] = et.equatetemplateheatpump(st.ts.system2[kh + 1]);
                                    }
                                    else if ((oldsystype3 == 2))
                                    {
                                    }
                                    else if ((oldsystype3 == 3))
                                    {
                                        st.ts.system4[kh] = et.equatetemplatedxvav(st.ts.system4[kh + 1]);
                                    }
                                    else if ((oldsystype3 == 4))
                                    {
                                        st.ts.system5[kh] = et.equatetemplatedxvavfanpowered(st.ts.system5[kh + 1]);
                                    }
                                    else if ((oldsystype3 == 5))
                                    {
                                        st.ts.system6[kh] = et.equatewatercooledvav(st.ts.system6[kh + 1]);
                                    }
                                    else if ((oldsystype3 == 6))
                                    {
                                        st.ts.system7[kh] = et.equatewatercooledvavfanpowered(st.ts.system7[kh + 1]);
                                    }
                                    else if ((oldsystype3 == 7))
                                    {
                                        st.ts.system8[kh] = ewc.equatewshpsystem(st.ts.system8[kh + 1]);
                                    }
                                    st.systemnames[oldsystype3, kh] = st.systemnames[oldsystype3, kh + 1];
                                    for (int wh = 0; wh < 100; wh++)
                                    {
                                        st.zoneconnections[oldsystype3, kh].ZoneConnect[wh] = st.zoneconnections[oldsystype3, kh + 1].ZoneConnect[wh];
                                    }
                                }
                                // Clears the last source slot after the shift.
                                if ((oldsystype3 == 0))
                                {
                                    st.ts.system1[st.nsystems[oldsystype3] - 1] = null;
                                }
                                if (oldsystype3 == 1)
                                {
                                    st.ts.system2[st.nsystems[oldsystype3] - 1] = null;
                                }
                                else if ((oldsystype3 == 2))
                                {
                                }
                                else if ((oldsystype3 == 3))
                                {
                                    st.ts.system4[st.nsystems[oldsystype3] - 1] = null;
                                }
                                else if ((oldsystype3 == 4))
                                {
                                    st.ts.system5[st.nsystems[oldsystype3] - 1] = null;
                                }
                                else if ((oldsystype3 == 5))
                                {
                                    st.ts.system6[st.nsystems[oldsystype3] - 1] = null;
                                }
                                else if ((oldsystype3 == 6))
                                {
                                    st.ts.system7[st.nsystems[oldsystype3] - 1] = null;
                                }
                                else if ((oldsystype3 == 7))
                                {
                                    st.ts.system8[st.nsystems[oldsystype3] - 1] = null;
                                }
                                st.systemnames[oldsystype3, st.nsystems[oldsystype3] - 1] = null;
                                st.zoneconnections[oldsystype3, st.nsystems[oldsystype3] - 1] = null;
                                st.nsystems[oldsystype3]--;
                            }
                            break;
                        // Target type 4, held in st.ts.system5; the steps mirror case 0.
                        case 4:
                            int oldsystype4 = 0;
                            if (st.systemtype[k] == 0)
                            {
                                oldsystype4 = 0;
                            }
                            else if ((st.systemtype[k] == 1))
                            {
                                oldsystype4 = 1;
                            }
                            else if ((st.systemtype[k] == 2))
                            {
                                oldsystype4 = 2;
                            }
                            else if ((st.systemtype[k] == 3))
                            {
                                oldsystype4 = 3;
                            }
                            else if ((st.systemtype[k] == 4))
                            {
                                oldsystype4 = 4;
                            }
                            else if ((st.systemtype[k] == 5))
                            {
                                oldsystype4 = 5;
                            }
                            else if ((st.systemtype[k] == 6))
                            {
                                oldsystype4 = 6;
                            }
                            else if ((st.systemtype[k] == 7))
                            {
                                oldsystype4 = 7;
                            }
                            // Next free type-4 slot, read before the increment.
                            int nsys4 = st.nsystems[4];
                            int oldsysnumber4 = 0;
                            for (int ol = 0; ol < 10; ol++)
                            {
                                if (st.systemnames[oldsystype4, ol] != null && systemnames[k] == st.systemnames[oldsystype4, ol])
                                {
                                    oldsysnumber4 = ol;
                                }
                            }
                            // Source types 0, 1, 3, 5 and 6 convert into st.ts.system5; for 2, 4
                            // and 7 no branch assigns the target slot.
                            if (oldsystype4 == 0)
                            {
                                st.ts.system5[nsys4] = et.equatedxvavfanpoweredwithdxpackaged(st.ts.system1[oldsysnumber4]);
                            }
                            else if ((oldsystype4 == 1))
                            {
                                st.ts.system5[nsys4] = et.equatedxvavfanpoweredwithheatpump(st.ts.system2[oldsysnumber4]);
                            }
                            else if ((oldsystype4 == 2))
                            {
                            }
                            else if ((oldsystype4 == 3))
                            {
                                st.ts.system5[nsys4] = et.equatedxvavfanpoweredwithdxvav(st.ts.system4[oldsysnumber4]);
                            }
                            else if ((oldsystype4 == 4))
                            {
                                
                            }
                            else if ((oldsystype4 == 5))
                            {
                                st.ts.system5[nsys4] = et.equatedxvavfanpoweredwithvav(st.ts.system6[oldsysnumber4]);
                            }
                            else if ((oldsystype4 == 6))
                            {
                                st.ts.system5[nsys4] = et.equatedxvavfanpoweredwithvavfanpowered(st.ts.system7[oldsysnumber4]);
                            }
                            // After the increment st.nsystems[4] - 1 addresses the new slot for
                            // the name and zone entry.
                            st.nsystems[4]++;
                            st.systemnames[4, st.nsystems[4] - 1] = st.systemnames[oldsystype4, oldsysnumber4];
                            st.zoneconnections[4, st.nsystems[4] - 1] = st.zoneconnections[oldsystype4, oldsysnumber4];
                            // Plant flags move from the old [type, slot] to the new type-4 slot.
                            for (int ij = 0; ij < ap.nplants; ij++)
                            {
                                if (ap.plants[ij].ptos.SystemConnect[oldsystype4, oldsysnumber4])
                                {
                                    ap.plants[ij].ptos.SystemConnect[4, st.nsystems[4] - 1] = true;
                                    ap.plants[ij].ptos.SystemConnect[oldsystype4, oldsysnumber4] = false;
                                }
                            }
                            // Removes the source slot; later entries shift down when it was not
                            // last.
                            if (st.nsystems[oldsystype4] == oldsysnumber4 + 1)
                            {
                                if (oldsystype4 == 0)
                                {
                                    st.ts.system1[oldsysnumber4] = null;
                                }
                                if (oldsystype4 == 1)
                                {
                                    st.ts.system2[oldsysnumber4] = null;
                                }
                                else if ((oldsystype4 == 2))
                                {
                                }
                                else if ((oldsystype4 == 3))
                                {
                                    st.ts.system4[oldsysnumber4] = null;
                                }
                                else if ((oldsystype4 == 4))
                                {
                                    st.ts.system5[oldsysnumber4] = null;
                                }
                                else if ((oldsystype4 == 5))
                                {
                                    st.ts.system6[oldsysnumber4] = null;
                                }
                                else if ((oldsystype4 == 6))
                                {
                                    st.ts.system7[oldsysnumber4] = null;
                                }
                                else if ((oldsystype4 == 7))
                                {
                                    st.ts.system8[oldsysnumber4] = null;
                                }
                                st.systemnames[oldsystype4, oldsysnumber4] = null;
                                st.zoneconnections[oldsystype4, oldsysnumber4] = null;
                                st.nsystems[oldsystype4]--;
                            }
                            else
                            {
                                // Example: source count 3 and slot 1 moved: slot 2 copies to 1,
                                // slot 2 is cleared below, the count becomes 2.
                                for (int mn = oldsysnumber4; mn < st.nsystems[oldsystype4] - 1; mn++)
                                {
                                    if (oldsystype4 == 0)
                                    {
                                        st.ts.system1[mn] = et.equatetemplatedxpackaged(st.ts.system1[mn + 1]);
                                    }
                                    if (oldsystype4 == 1)
                                    {
                                        st.ts.system2[mn] = et.equatetemplateheatpump(st.ts.system2[mn + 1]);
                                    }
                                    else if ((oldsystype4 == 2))
                                    {
                                    }
                                    else if ((oldsystype4 == 3))
                                    {
                                        st.ts.system4[mn] = et.equatetemplatedxvav(st.ts.system4[mn + 1]);
                                    }
                                    else if ((oldsystype4 == 4))
                                    {
                                        st.ts.system5[mn] = et.equatetemplatedxvavfanpowered(st.ts.system5[mn + 1]);
                                    }
                                    else if ((oldsystype4 == 5))
                                    {
                                        st.ts.system6[mn] = et.equatewatercooledvav(st.ts.system6[mn + 1]);
                                    }
                                    else if ((oldsystype4 == 6))
                                    {
                                        st.ts.system7[mn] = et.equatewatercooledvavfanpowered(st.ts.system7[mn + 1]);
                                    }
                                    else if ((oldsystype4 == 7))
                                    {
                                        st.ts.system8[mn] = ewc.equatewshpsystem(st.ts.system8[mn + 1]);
                                    }
                                    st.systemnames[oldsystype4, mn] = st.systemnames[oldsystype4, mn + 1];
                                    for (int wh = 0; wh < 100; wh++)
                                    {
                                        st.zoneconnections[oldsystype4, mn].ZoneConnect[wh] = st.zoneconnections[oldsystype4, mn + 1].ZoneConnect[wh];
                                    }
                                }
                                if ((oldsystype4 == 0))
                                {
                                    st.ts.system1[st.nsystems[oldsystype4] - 1] = null;
                                }
                                if (oldsystype4 == 1)
                                {
                                    st.ts.system2[st.nsystems[oldsystype4] - 1] = null;
                                }
                                else if ((oldsystype4 == 2))
                                {
                                }
                                else if ((oldsystype4 == 3))
                                {
                                    st.ts.system4[st.nsystems[oldsystype4] - 1] = null;
                                }
                                else if ((oldsystype4 == 4))
                                {
                                    st.ts.system5[st.nsystems[oldsystype4] - 1] = null;
                                }
                                else if ((oldsystype4 == 5))
                                {
                                    st.ts.system6[st.nsystems[oldsystype4] - 1] = null;
                                }
                                else if ((oldsystype4 == 6))
                                {
                                    st.ts.system7[st.nsystems[oldsystype4] - 1] = null;
                                }
                                else if ((oldsystype4 == 7))
                                {
                                    st.ts.system8[st.nsystems[oldsystype4] - 1] = null;
                                }
                                st.systemnames[oldsystype4, st.nsystems[oldsystype4] - 1] = null;
                                st.zoneconnections[oldsystype4, st.nsystems[oldsystype4] - 1] = null;
                                st.nsystems[oldsystype4]--;
                            }
                            break;
                        // Target type 5, held in st.ts.system6; the steps mirror case 0.
                        case 5:
                            int oldsystype5 = 0;
                            if (st.systemtype[k] == 0)
                            {
                                oldsystype5 = 0;
                            }
                            else if ((st.systemtype[k] == 1))
                            {
                                oldsystype5 = 1;
                            }
                            else if ((st.systemtype[k] == 2))
                            {
                                oldsystype5 = 2;
                            }
                            else if ((st.systemtype[k] == 3))
                            {
                                oldsystype5 = 3;
                            }
                            else if ((st.systemtype[k] == 4))
                            {
                                oldsystype5 = 4;
                            }
                            else if ((st.systemtype[k] == 5))
                            {
                                oldsystype5 = 5;
                            }
                            else if ((st.systemtype[k] == 6))
                            {
                                oldsystype5 = 6;
                            }
                            else if ((st.systemtype[k] == 7))
                            {
                                oldsystype5 = 7;
                            }
                            // Next free type-5 slot, read before the increment.
                            int nsys5 = st.nsystems[5];
                            int oldsysnumber5 = 0;
                            for (int ol = 0; ol < 10; ol++)
                            {
                                if (st.systemnames[oldsystype5, ol] != null && systemnames[k] == st.systemnames[oldsystype5, ol])
                                {
                                    oldsysnumber5 = ol;
                                }
                            }
                            // Source types 0, 1, 3, 4 and 6 convert into st.ts.system6; for 2, 5
                            // and 7 no branch assigns the target slot.
                            if (oldsystype5 == 0)
                            {
                                st.ts.system6[nsys5] = et.equatevavwithdxpackaged(st.ts.system1[oldsysnumber5]);
                            }
                            else if ((oldsystype5 == 1))
                            {
                                st.ts.system6[nsys5] = et.equatevavwithheatpump(st.ts.system2[oldsysnumber5]);
                            }
                            else if ((oldsystype5 == 2))
                            {
                            }
                            else if ((oldsystype5 == 3))
                            {
                                st.ts.system6[nsys5] = et.equatevavwithdxvav(st.ts.system4[oldsysnumber5]);
                            }
                            else if ((oldsystype5 == 4))
                            {
                                st.ts.system6[nsys5] = et.equatevavwithfanpowereddxvav(st.ts.system5[oldsysnumber5]);
                            }
                            else if ((oldsystype5 == 5))
                            {
                                
                            }
                            else if ((oldsystype5 == 6))
                            {
                                st.ts.system6[nsys5] = et.equatevavwithfanpoweredwatercooledvav(st.ts.system7[oldsysnumber5]);
                            }
                            // Count first so st.nsystems[5] - 1 is the new slot for the name and
                            // zone entry.
                            st.nsystems[5]++;
                            st.systemnames[5, st.nsystems[5] - 1] = st.systemnames[oldsystype5, oldsysnumber5];
                            st.zoneconnections[5, st.nsystems[5] - 1] = st.zoneconnections[oldsystype5, oldsysnumber5];
                            // Plant flags move from the old slot to the new type-5 slot.
                            for (int ij = 0; ij < ap.nplants; ij++)
                            {
                                if (ap.plants[ij].ptos.SystemConnect[oldsystype5, oldsysnumber5])
                                {
                                    ap.plants[ij].ptos.SystemConnect[5, st.nsystems[5] - 1] = true;
                                    ap.plants[ij].ptos.SystemConnect[oldsystype5, oldsysnumber5] = false;
                                }
                            }
                            // Removes the source slot by clearing it or shifting later entries
                            // down.
                            if (st.nsystems[oldsystype5] == oldsysnumber5 + 1)
                            {
                                if (oldsystype5 == 0)
                                {
                                    st.ts.system1[oldsysnumber5] = null;
                                }
                                if (oldsystype5 == 1)
                                {
                                    st.ts.system2[oldsysnumber5] = null;
                                }
                                else if ((oldsystype5 == 2))
                                {
                                }
                                else if ((oldsystype5 == 3))
                                {
                                    st.ts.system4[oldsysnumber5] = null;
                                }
                                else if ((oldsystype5 == 4))
                                {
                                    st.ts.system5[oldsysnumber5] = null;
                                }
                                else if ((oldsystype5 == 5))
                                {
                                    st.ts.system6[oldsysnumber5] = null;
                                }
                                else if ((oldsystype5 == 6))
                                {
                                    st.ts.system7[oldsysnumber5] = null;
                                }
                                else if ((oldsystype5 == 7))
                                {
                                    st.ts.system8[oldsysnumber5] = null;
                                }
                                st.systemnames[oldsystype5, oldsysnumber5] = null;
                                st.zoneconnections[oldsystype5, oldsysnumber5] = null;
                                st.nsystems[oldsystype5]--;
                            }
                            else
                            {
                                // Shift loop over the source table; each step copies the next
                                // entry's system, name and zone flags.
                                for (int mn = oldsysnumber5; mn < st.nsystems[oldsystype5] - 1; mn++)
                                {
                                    if (oldsystype5 == 0)
                                    {
                                        st.ts.system1[mn] = et.equatetemplatedxpackaged(st.ts.system1[mn + 1]);
                                    }
                                    if (oldsystype5 == 1)
                                    {
                                        st.ts.system2[mn] = et.equatetemplateheatpump(st.ts.system2[mn + 1]);
                                    }
                                    else if ((oldsystype5 == 2))
                                    {
                                    }
                                    else if ((oldsystype5 == 3))
                                    {
                                        st.ts.system4[mn] = et.equatetemplatedxvav(st.ts.system4[mn + 1]);
                                    }
                                    else if ((oldsystype5 == 4))
                                    {
                                        st.ts.system5[mn] = et.equatetemplatedxvavfanpowered(st.ts.system5[mn + 1]);
                                    }
                                    else if ((oldsystype5 == 5))
                                    {
                                        st.ts.system6[mn] = et.equatewatercooledvav(st.ts.system6[mn + 1]);
                                    }
                                    else if ((oldsystype5 == 6))
                                    {
                                        st.ts.system7[mn] = et.equatewatercooledvavfanpowered(st.ts.system7[mn + 1]);
                                    }
                                    else if ((oldsystype5 == 7))
                                    {
                                        st.ts.system8[mn] = ewc.equatewshpsystem(st.ts.system8[mn + 1]);
                                    }
                                    st.systemnames[oldsystype5, mn] = st.systemnames[oldsystype5, mn + 1];
                                    for (int wh = 0; wh < 100; wh++)
                                    {
                                        st.zoneconnections[oldsystype5, mn].ZoneConnect[wh] = st.zoneconnections[oldsystype5, mn + 1].ZoneConnect[wh];
                                    }
                                }
                                if ((oldsystype5 == 0))
                                {
                                    st.ts.system1[st.nsystems[oldsystype5] - 1] = null;
                                }
                                if (oldsystype5 == 1)
                                {
                                    st.ts.system2[st.nsystems[oldsystype5] - 1] = null;
                                }
                                else if ((oldsystype5 == 2))
                                {
                                }
                                else if ((oldsystype5 == 3))
                                {
                                    st.ts.system4[st.nsystems[oldsystype5] - 1] = null;
                                }
                                else if ((oldsystype5 == 4))
                                {
                                    st.ts.system5[st.nsystems[oldsystype5] - 1] = null;
                                }
                                else if ((oldsystype5 == 5))
                                {
                                    st.ts.system6[st.nsystems[oldsystype5] - 1] = null;
                                }
                                else if ((oldsystype5 == 6))
                                {
                                    st.ts.system7[st.nsystems[oldsystype5] - 1] = null;
                                }
                                else if ((oldsystype5 == 7))
                                {
                                    st.ts.system8[st.nsystems[oldsystype5] - 1] = null;
                                }
                                st.systemnames[oldsystype5, st.nsystems[oldsystype5] - 1] = null;
                                st.zoneconnections[oldsystype5, st.nsystems[oldsystype5] - 1] = null;
                                st.nsystems[oldsystype5]--;
                            }
                            break;
                        // Target type 6, held in st.ts.system7; the steps mirror case 0.
                        case 6:
                            int oldsystype6 = 0;
                            if (st.systemtype[k] == 0)
                            {
                                oldsystype6 = 0;
                            }
                            else if ((st.systemtype[k] == 1))
                            {
                                oldsystype6 = 1;
                            }
                            else if ((st.systemtype[k] == 2))
                            {
                                oldsystype6 = 2;
                            }
                            else if ((st.systemtype[k] == 3))
                            {
                                oldsystype6 = 3;
                            }
                            else if ((st.systemtype[k] == 4))
                            {
                                oldsystype6 = 4;
                            }
                            else if ((st.systemtype[k] == 5))
                            {
                                oldsystype6 = 5;
                            }
                            else if ((st.systemtype[k] == 6))
                            {
                                oldsystype6 = 6;
                            }
                            else if ((st.systemtype[k] == 7))
                            {
                                oldsystype6 = 7;
                            }
                            // Next free type-6 slot, read before the increment.
                            int nsys6 = st.nsystems[6];
                            int oldsysnumber6 = 0;
                            for (int ol = 0; ol < 10; ol++)
                            {
                                if (st.systemnames[oldsystype6, ol] != null && systemnames[k] == st.systemnames[oldsystype6, ol])
                                {
                                    oldsysnumber6 = ol;
                                }
                            }
                            // Source types 0 to 5 except 2 convert into st.ts.system7; for 2, 6
                            // and 7 no branch assigns the target slot.
                            if (oldsystype6 == 0)
                            {
                                st.ts.system7[nsys6] = et.equatefanpoweredvavwithdxpackaged(st.ts.system1[oldsysnumber6]);
                            }
                            else if ((oldsystype6 == 1))
                            {
                                st.ts.system7[nsys6] = et.equatefanpoweredvavwithheatpump(st.ts.system2[oldsysnumber6]);
                            }
                            else if ((oldsystype6 == 2))
                            {
                            }
                            else if ((oldsystype6 == 3))
                            {
                                st.ts.system7[nsys6] = et.equatefanpoweredvavwithdxvav(st.ts.system4[oldsysnumber6]);
                            }
                            else if ((oldsystype6 == 4))
                            {
                                st.ts.system7[nsys6] = et.equatefanpoweredvavwithfanpowereddxvav(st.ts.system5[oldsysnumber6]);
                            }
                            else if ((oldsystype6 == 5))
                            {
                                st.ts.system7[nsys6] = et.equatefanpoweredvavwithvav(st.ts.system6[oldsysnumber6]);
                            }
                            // Count first so st.nsystems[6] - 1 is the new slot for the name and
                            // zone entry.
                            st.nsystems[6]++;
                            st.systemnames[6, st.nsystems[6] - 1] = st.systemnames[oldsystype6, oldsysnumber6];
                            st.zoneconnections[6, st.nsystems[6] - 1] = st.zoneconnections[oldsystype6, oldsysnumber6];
                            // Plant flags move from the old slot to the new type-6 slot.
                            for (int ij = 0; ij < ap.nplants; ij++)
                            {
                                if (ap.plants[ij].ptos.SystemConnect[oldsystype6, oldsysnumber6])
                                {
                                    ap.plants[ij].ptos.SystemConnect[6, st.nsystems[6] - 1] = true;
                                    ap.plants[ij].ptos.SystemConnect[oldsystype6, oldsysnumber6] = false;
                                }
                            }
                            // Removes the source slot with the clear-or-shift pattern and lowers
                            // its count.
                            if (st.nsystems[oldsystype6] == oldsysnumber6 + 1)
                            {
                                if (oldsystype6 == 0)
                                {
                                    st.ts.system1[oldsysnumber6] = null;
                                }
                                if (oldsystype6 == 1)
                                {
                                    st.ts.system2[oldsysnumber6] = null;
                                }
                                else if ((oldsystype6 == 2))
                                {
                                }
                                else if ((oldsystype6 == 3))
                                {
                                    st.ts.system4[oldsysnumber6] = null;
                                }
                                else if ((oldsystype6 == 4))
                                {
                                    st.ts.system5[oldsysnumber6] = null;
                                }
                                else if ((oldsystype6 == 5))
                                {
                                    st.ts.system6[oldsysnumber6] = null;
                                }
                                else if ((oldsystype6 == 6))
                                {
                                    st.ts.system7[oldsysnumber6] = null;
                                }
                                else if ((oldsystype6 == 7))
                                {
                                    st.ts.system8[oldsysnumber6] = null;
                                }
                                st.systemnames[oldsystype6, oldsysnumber6] = null;
                                st.zoneconnections[oldsystype6, oldsysnumber6] = null;
                                st.nsystems[oldsystype6]--;
                            }
                            else
                            {
                                // Shift loop over the source table, copying system, name and zone
                                // flags down one place.
                                for (int mn = oldsysnumber6; mn < st.nsystems[oldsystype6] - 1; mn++)
                                {
                                    if (oldsystype6 == 0)
                                    {
                                        st.ts.system1[mn] = et.equatetemplatedxpackaged(st.ts.system1[mn + 1]);
                                    }
                                    if (oldsystype6 == 1)
                                    {
                                        st.ts.system2[mn] = et.equatetemplateheatpump(st.ts.system2[mn + 1]);
                                    }
                                    else if ((oldsystype6 == 2))
                                    {
                                    }
                                    else if ((oldsystype6 == 3))
                                    {
                                        st.ts.system4[mn] = et.equatetemplatedxvav(st.ts.system4[mn + 1]);
                                    }
                                    else if ((oldsystype6 == 4))
                                    {
                                        st.ts.system5[mn] = et.equatetemplatedxvavfanpowered(st.ts.system5[mn + 1]);
                                    }
                                    else if ((oldsystype6 == 5))
                                    {
                                        st.ts.system6[mn] = et.equatewatercooledvav(st.ts.system6[mn + 1]);
                                    }
                                    else if ((oldsystype6 == 6))
                                    {
                                        st.ts.system7[mn] = et.equatewatercooledvavfanpowered(st.ts.system7[mn + 1]);
                                    }
                                    else if ((oldsystype6 == 7))
                                    {
                                        st.ts.system8[mn] = ewc.equatewshpsystem(st.ts.system8[mn + 1]);
                                    }
                                    st.systemnames[oldsystype6, mn] = st.systemnames[oldsystype6, mn + 1];
                                    for (int wh = 0; wh < 100; wh++)
                                    {
                                        st.zoneconnections[oldsystype6, mn].ZoneConnect[wh] = st.zoneconnections[oldsystype6, mn + 1].ZoneConnect[wh];
                                    }
                                }
                                if ((oldsystype6 == 0))
                                {
                                    st.ts.system1[st.nsystems[oldsystype6] - 1] = null;
                                }
                                if (oldsystype6 == 1)
                                {
                                    st.ts.system2[st.nsystems[oldsystype6] - 1] = null;
                                }
                                else if ((oldsystype6 == 2))
                                {
                                }
                                else if ((oldsystype6 == 3))
                                {
                                    st.ts.system4[st.nsystems[oldsystype6] - 1] = null;
                                }
                                else if ((oldsystype6 == 4))
                                {
                                    st.ts.system5[st.nsystems[oldsystype6] - 1] = null;
                                }
                                else if ((oldsystype6 == 5))
                                {
                                    st.ts.system6[st.nsystems[oldsystype6] - 1] = null;
                                }
                                else if ((oldsystype6 == 6))
                                {
                                    st.ts.system7[st.nsystems[oldsystype6] - 1] = null;
                                }
                                else if ((oldsystype6 == 7))
                                {
                                    st.ts.system8[st.nsystems[oldsystype6] - 1] = null;
                                }
                                st.systemnames[oldsystype6, st.nsystems[oldsystype6] - 1] = null;
                                st.zoneconnections[oldsystype6, st.nsystems[oldsystype6] - 1] = null;
                                st.nsystems[oldsystype6]--;
                            }
                            break;
                        // Target type 7: the system object is not converted into st.ts.system8
                        // here; only the count, name, zone connections and plant links move to the
                        // type-7 table.
                        case 7:
                            int oldsystype7 = 0;
                            if (st.systemtype[k] == 0)
                            {
                                oldsystype7 = 0;
                            }
                            else if ((st.systemtype[k] == 1))
                            {
                                oldsystype7 = 1;
                            }
                            else if ((st.systemtype[k] == 2))
                            {
                                oldsystype7 = 2;
                            }
                            else if ((st.systemtype[k] == 3))
                            {
                                oldsystype7 = 3;
                            }
                            else if ((st.systemtype[k] == 4))
                            {
                                oldsystype7 = 4;
                            }
                            else if ((st.systemtype[k] == 5))
                            {
                                oldsystype7 = 5;
                            }
                            else if ((st.systemtype[k] == 6))
                            {
                                oldsystype7 = 6;
                            }
                            else if ((st.systemtype[k] == 7))
                            {
                                oldsystype7 = 7;
                            }
                            // Source slot found by name, defaulting to 0 when nothing matches.
                            int oldsysnumber7 = 0;
                            for (int ol = 0; ol < 10; ol++)
                            {
                                if (st.systemnames[oldsystype7, ol] != null && systemnames[k] == st.systemnames[oldsystype7, ol])
                                {
                                    oldsysnumber7 = ol;
                                }
                            }
                            // The type-7 count grows only when the source is another type, so
                            // st.nsystems[7] - 1 is the slot receiving the name and zone entry.
                            if (oldsystype7 != 7)
                            {
                                st.nsystems[7]++;
                            }
                            st.systemnames[7, st.nsystems[7] - 1] = st.systemnames[oldsystype7, oldsysnumber7];
                            st.zoneconnections[7, st.nsystems[7] - 1] = st.zoneconnections[oldsystype7, oldsysnumber7];
                            // Plant flags move from the old slot to the new type-7 slot.
                            for (int ij = 0; ij < ap.nplants; ij++)
                            {
                                if (ap.plants[ij].ptos.SystemConnect[oldsystype7, oldsysnumber7])
                                {
                                    ap.plants[ij].ptos.SystemConnect[7, st.nsystems[7] - 1] = true;
                                    ap.plants[ij].ptos.SystemConnect[oldsystype7, oldsysnumber7] = false;
                                }
                            }
                            // Removes the source slot as in the other cases, lowering the source
                            // count.
                            if (st.nsystems[oldsystype7] == oldsysnumber7 + 1)
                            {
                                if (oldsystype7 == 0)
                                {
                                    st.ts.system1[oldsysnumber7] = null;
                                }
                                if (oldsystype7 == 1)
                                {
                                    st.ts.system2[oldsysnumber7] = null;
                                }
                                else if ((oldsystype7 == 2))
                                {
                                }
                                else if ((oldsystype7 == 3))
                                {
                                    st.ts.system4[oldsysnumber7] = null;
                                }
                                else if ((oldsystype7 == 4))
                                {
                                    st.ts.system5[oldsysnumber7] = null;
                                }
                                else if ((oldsystype7 == 5))
                                {
                                    st.ts.system6[oldsysnumber7] = null;
                                }
                                else if ((oldsystype7 == 6))
                                {
                                    st.ts.system7[oldsysnumber7] = null;
                                }
                                else if ((oldsystype7 == 7))
                                {
                                    st.ts.system8[oldsysnumber7] = null;
                                }
                                st.systemnames[oldsystype7, oldsysnumber7] = null;
                                st.zoneconnections[oldsystype7, oldsysnumber7] = null;
                                st.nsystems[oldsystype7]--;
                            }
                            else
                            {
                                // Shift loop over the source table for a non-last source slot.
                                for (int mn = oldsysnumber7; mn < st.nsystems[oldsystype7] - 1; mn++)
                                {
                                    if (oldsystype7 == 0)
                                    {
                                        st.ts.system1[mn] = et.equatetemplatedxpackaged(st.ts.system1[mn + 1]);
                                    }
                                    if (oldsystype7 == 1)
                                    {
                                        st.ts.system2[mn] = et.equatetemplateheatpump(st.ts.system2[mn + 1]);
                                    }
                                    else if ((oldsystype7 == 2))
                                    {
                                    }
                                    else if ((oldsystype7 == 3))
                                    {
                                        st.ts.system4[mn] = et.equatetemplatedxvav(st.ts.system4[mn + 1]);
                                    }
                                    else if ((oldsystype7 == 4))
                                    {
                                        st.ts.system5[mn] = et.equatetemplatedxvavfanpowered(st.ts.system5[mn + 1]);
                                    }
                                    else if ((oldsystype7 == 5))
                                    {
                                        st.ts.system6[mn] = et.equatewatercooledvav(st.ts.system6[mn + 1]);
                                    }
                                    else if ((oldsystype7 == 6))
                                    {
                                        st.ts.system7[mn] = et.equatewatercooledvavfanpowered(st.ts.system7[mn + 1]);
                                    }
                                    else if ((oldsystype7 == 7))
                                    {
                                        st.ts.system8[mn] = ewc.equatewshpsystem(st.ts.system8[mn + 1]);
                                    }
                                    st.systemnames[oldsystype7, mn] = st.systemnames[oldsystype7, mn + 1];
                                    for (int wh = 0; wh < 100; wh++)
                                    {
                                        st.zoneconnections[oldsystype7, mn].ZoneConnect[wh] = st.zoneconnections[oldsystype7, mn + 1].ZoneConnect[wh];
                                    }
                                }
                                if ((oldsystype7 == 0))
                                {
                                    st.ts.system1[st.nsystems[oldsystype7] - 1] = null;
                                }
                                if (oldsystype7 == 1)
                                {
                                    st.ts.system2[st.nsystems[oldsystype7] - 1] = null;
                                }
                                else if ((oldsystype7 == 2))
                                {
                                }
                                else if ((oldsystype7 == 3))
                                {
                                    st.ts.system4[st.nsystems[oldsystype7] - 1] = null;
                                }
                                else if ((oldsystype7 == 4))
                                {
                                    st.ts.system5[st.nsystems[oldsystype7] - 1] = null;
                                }
                                else if ((oldsystype7 == 5))
                                {
                                    st.ts.system6[st.nsystems[oldsystype7] - 1] = null;
                                }
                                else if ((oldsystype7 == 6))
                                {
                                    st.ts.system7[st.nsystems[oldsystype7] - 1] = null;
                                }
                                else if ((oldsystype7 == 7))
                                {
                                    st.ts.system8[st.nsystems[oldsystype7] - 1] = null;
                                }
                                st.systemnames[oldsystype7, st.nsystems[oldsystype7] - 1] = null;
                                st.zoneconnections[oldsystype7, st.nsystems[oldsystype7] - 1] = null;
                                st.nsystems[oldsystype7]--;
                            }
                            break;
                    }
                    // Records the new type for flat index k, so the edit step below and every
                    // later action search the right table for this name.
                    st.systemtype[k] = systestedinput;
                }
                ////END OF AIR SYSTEM CONVERSION CODE
                if (st.systemtype[k] == 0)
                {
                    // Edit step for type 0: find the slot by name, load Form100 with that slot's
                    // system, name and zone connections plus the shared settings, then write
                    // results back. Type 2 has no branch in this chain, so no dialog opens for it.
                    int i2 = 0;
                    int j;
                    // Slot search by name across all ten slots; i2 stays 0 if none matches.
                    for (j = 0; j < 10; j++)
                    {
                        if (st.systemnames[0, j] == systemnames[k])
                        {
                            i2 = j;
                        }
                    }
                    // Form100 is the edit dialog for type-0 systems in st.ts.system1.
                    Form100 dialog1 = new Form100();
                    dialog1.SetData(st.ts.system1[i2], st.systemnames[0, i2], st.zoneconnections[0, i2], zonenames, nzones, si, autosize, simplemode, tempcap, btype);
                    // Interactive mode shows the dialog and keeps its results only when it was
                    // confirmed; cancelling leaves the slot unchanged.
                    if (!simplemode)
                    {
                        dialog1.ShowDialog();
                        if (dialog1.OKtoggle == true)
                        {
                            st.ts.system1[i2] = dialog1.getdata1();
                            st.zoneconnections[0, i2] = dialog1.getdata2();
                        }
                    }
                    else
                    {
                        // Simple mode calls forceclick without showing the dialog and stores
                        // getdata1 and getdata2 unconditionally.
                        dialog1.forceclick();
                        st.ts.system1[i2] = dialog1.getdata1();
                        st.zoneconnections[0, i2] = dialog1.getdata2();
                    }
                }
                else if ((st.systemtype[k] == 1))
                {
                    // Type 1 follows the same pattern with Form101, st.ts.system2 and zone
                    // connections at [1, i2].
                    int i2 = 0;
                    int j;
                    for (j = 0; j < 10; j++)
                    {
                        if (st.systemnames[1, j] == systemnames[k])
                        {
                            i2 = j;
                        }
                    }
                    // Dialog loaded with the type-1 slot found above.
                    Form101 dialog1 = new Form101();
                    dialog1.SetData(st.ts.system2[i2], st.systemnames[1, i2], st.zoneconnections[1, i2], zonenames, nzones, si, autosize, simplemode, tempcap, btype);
                    if (!simplemode)
                    {
                        dialog1.ShowDialog();
                        if (dialog1.OKtoggle == true)
                        {
                            st.ts.system2[i2] = dialog1.getdata1();
                            st.zoneconnections[1, i2] = dialog1.getdata2();
                        }
                    }
                    else
                    {
                        dialog1.forceclick();
                        st.ts.system2[i2] = dialog1.getdata1();
                        st.zoneconnections[1, i2] = dialog1.getdata2();
                    }
                }
                else if ((st.systemtype[k] == 3))
                {
                    // Type 3 follows the same pattern with Form102, st.ts.system4 and zone
                    // connections at [3, i2].
                    int i2 = 0;
                    int j;
                    for (j = 0; j < 10; j++)
                    {
                        if (st.systemnames[3, j] == systemnames[k])
                        {
                            i2 = j;
                        }
                    }
                    // Dialog loaded with the type-3 slot found above.
                    Form102 dialog1 = new Form102();
                    dialog1.SetData(st.ts.system4[i2], st.systemnames[3, i2], st.zoneconnections[3, i2], zonenames, nzones, si, autosize, simplemode, tempcap, btype);
                    if (!simplemode)
                    {
                        dialog1.ShowDialog();
                        if (dialog1.OKtoggle == true)
                        {
                            st.ts.system4[i2] = dialog1.getdata1();
                            st.zoneconnections[3, i2] = dialog1.getdata2();
                        }
                    }
                    else
                    {
                        dialog1.forceclick();
                        st.ts.system4[i2] = dialog1.getdata1();
                        st.zoneconnections[3, i2] = dialog1.getdata2();
                    }
                }
                else if ((st.systemtype[k] == 4))
                {
                    // Type 4 follows the same pattern with Form103, st.ts.system5 and zone
                    // connections at [4, i2].
                    int i2 = 0;
                    int j;
                    for (j = 0; j < 10; j++)
                    {
                        if (st.systemnames[4, j] == systemnames[k])
                        {
                            i2 = j;
                        }
                    }
                    // Dialog loaded with the type-4 slot found above.
                    Form103 dialog1 = new Form103();
                    dialog1.SetData(st.ts.system5[i2], st.systemnames[4, i2], st.zoneconnections[4, i2], zonenames, nzones, si, autosize, simplemode, tempcap, btype);
                    if (!simplemode)
                    {
                        dialog1.ShowDialog();
                        if (dialog1.OKtoggle == true)
                        {
                            st.ts.system5[i2] = dialog1.getdata1();
                            st.zoneconnections[4, i2] = dialog1.getdata2();
                        }
                    }
                    else
                    {
                        dialog1.forceclick();
                        st.ts.system5[i2] = dialog1.getdata1();
                        st.zoneconnections[4, i2] = dialog1.getdata2();
                    }
                }
                else if ((st.systemtype[k] == 5))
                {
                // Type 5 follows the same pattern with Form104, st.ts.system6 and zone connections
                // at [5, i2].
                int i2 = 0;
                int j;
                for (j = 0; j < 10; j++)
                {
                    if (st.systemnames[5, j] == systemnames[k])
                    {
                        i2 = j;
                    }
                }
                // Dialog loaded with the type-5 slot found above.
                Form104 dialog1 = new Form104();
                dialog1.SetData(st.ts.system6[i2], st.systemnames[5, i2], st.zoneconnections[5, i2], zonenames, nzones, si, autosize, simplemode, tempcap, btype);
                if (!simplemode)
                {
                    dialog1.ShowDialog();
                    if (dialog1.OKtoggle == true)
                    {
                        st.ts.system6[i2] = dialog1.getdata1();
                        st.zoneconnections[5, i2] = dialog1.getdata2();
                    }
                }
                else
                {
                    dialog1.forceclick();
                    st.ts.system6[i2] = dialog1.getdata1();
                    st.zoneconnections[5, i2] = dialog1.getdata2();
                }
            }
            else if ((st.systemtype[k] == 6))
            {
                // Type 6 follows the same pattern with Form105, st.ts.system7 and zone connections
                // at [6, i2].
                int i2 = 0;
                int j;
                for (j = 0; j < 10; j++)
                {
                    if (st.systemnames[6, j] == systemnames[k])
                    {
                        i2 = j;
                    }
                }
                // Dialog loaded with the type-6 slot found above.
                Form105 dialog1 = new Form105();
                dialog1.SetData(st.ts.system7[i2], st.systemnames[6, i2], st.zoneconnections[6, i2], zonenames, nzones, si, autosize, simplemode, tempcap, btype);
                if (!simplemode)
                {
                    dialog1.ShowDialog();
                    if (dialog1.OKtoggle == true)
                    {
                        st.ts.system7[i2] = dialog1.getdata1();
                        st.zoneconnections[6, i2] = dialog1.getdata2();
                    }
                }
                else
                {
                    dialog1.forceclick();
                    st.ts.system7[i2] = dialog1.getdata1();
                    st.zoneconnections[6, i2] = dialog1.getdata2();
                }
            }
            else if ((st.systemtype[k] == 7))
            {
                // Type 7 follows the same pattern with Form129, st.ts.system8 and zone connections
                // at [7, i2].
                int i2 = 0;
                int j;
                for (j = 0; j < 10; j++)
                {
                    if (st.systemnames[7, j] == systemnames[k])
                    {
                        i2 = j;
                    }
                }
                // Dialog loaded with the type-7 slot found above.
                Form129 dialog1 = new Form129();
                dialog1.SetData(st.ts.system8[i2], st.systemnames[7, i2], st.zoneconnections[7, i2], zonenames, nzones, si, autosize, simplemode, tempcap, btype);
                if (!simplemode)
                {
                    dialog1.ShowDialog();
                    if (dialog1.OKtoggle == true)
                    {
                        st.ts.system8[i2] = dialog1.getdata1();
                        st.zoneconnections[7, i2] = dialog1.getdata2();
                    }
                }
                else
                {
                    dialog1.forceclick();
                    st.ts.system8[i2] = dialog1.getdata1();
                    st.zoneconnections[7, i2] = dialog1.getdata2();
                }
            }
                }
            }
        }
    

        /// <summary>
        /// Add button handler; the work is done in clickadd.
        /// </summary>
        private void AddButton_Click(object sender, EventArgs e)
        {
            clickadd();
        }

        /// <summary>
        /// Adds a system by copying the last flat entry. It asks NewSystemForm for a name, finds
        /// the last entry's per-type slot, appends a copy to the same type's table under the new
        /// name with its own zone-connection object, records the type at the new flat index and
        /// refreshes the list. Nothing happens when the list is empty or the name dialog is
        /// cancelled.
        /// </summary>
        private void clickadd()
        {
            // Ten is the length of systemnames and systemnamequeue and the slot range searched in
            // each type table.
            if (nsystems >= 10)
            {
                string helper;
                helper = "Sorry! You already have the maximum number of systems!";
                RenameWarning rw = new RenameWarning();
                rw.SetData(helper);
                rw.Activate();
                rw.Focus();
                rw.ShowDialog();
            }
            else
            {
                // With no existing system there is nothing to copy from, so no dialog opens.
                if (nsystems > 0)
                {
                    // The name dialog receives the current names and count.
                    NewSystemForm nsf = new NewSystemForm();
                    nsf.SetData(systemnames, nsystems);
                    nsf.Activate();
                    nsf.Focus();
                    nsf.ShowDialog();
                    if (nsf.OKtoggle == true)
                    {
                        // The new name goes into both flat lists at index nsystems, which becomes
                        // a live entry when nsystems is raised at the end.
                        systemnames[nsystems] = nsf.GetData();
                        systemnamequeue[nsystems] = nsf.GetData();
                        // The template is the last flat entry. Example: with systemnames [A, B,
                        // C], x = 2, so the new system copies C's settings and zone flags.
                        int x = nsystems - 1;
                        // Searches type indices 0 through 6 and all ten slots for the template
                        // name; type 2 has no branch below, so a type-2 template produces no copy.
                        for (int n = 0; n < 7; n++)
                        {
                            for (int j = 0; j < 10; j++)
                            {
                                if (st.systemnames[n, j] != null && systemnames[x] == st.systemnames[n, j])
                                {
                                    if (n == 0)
                                    {
                                        // The count grows first, so st.nsystems[0] - 1 is the new
                                        // slot; st.systemtype[nsystems] ends as the branch's type
                                        // index after its final assignment.
                                        st.nsystems[0]++;
                                        st.systemnames[0, st.nsystems[0] - 1] = nsf.GetData();
                                        st.systemtype[nsystems] = 0;
                                        EnergyPlusLibrary.Equatetemplateclass tt = new EnergyPlusLibrary.Equatetemplateclass();
                                        // The copy is built by the equate call on template slot j
                                        // and then takes the new name before setupnomenclatureonly
                                        // runs on it.
                                        st.ts.system1[st.nsystems[0] - 1] = tt.equatetemplatedxpackaged(st.ts.system1[j]);
                                        st.ts.system1[st.nsystems[0] - 1].systemname = nsf.GetData();
                                        // A new connections object receives the template's 100
                                        // zone flags, so later edits to either system's flags do
                                        // not reach the other's object.
                                        st.zoneconnections[0, st.nsystems[0] - 1] = new EnergyPlusLibrary.SystemtoZoneConnections1();
                                        for (int jk = 0; jk < 100; jk++)
                                        {
                                            st.zoneconnections[0, st.nsystems[0] - 1].ZoneConnect[jk] = st.zoneconnections[0, j].ZoneConnect[jk];
                                        }
                                        st.ts.system1[st.nsystems[0] - 1].setupnomenclatureonly();
                                        st.systemtype[nsystems] = 0;
                                    }
                                    else if ((n == 1))
                                    {
                                        // Type 1 copy into st.ts.system2 with the same steps;
                                        // st.systemtype[nsystems] ends as 1.
                                        st.nsystems[1]++;
                                        st.systemnames[1, st.nsystems[1] - 1] = nsf.GetData();
                                        st.systemtype[nsystems] = 0;
                                        EnergyPlusLibrary.Equatetemplateclass tt = new EnergyPlusLibrary.Equatetemplateclass();
                                        st.ts.system2[st.nsystems[1] - 1] = tt.equatetemplateheatpump(st.ts.system2[j]);
                                        st.ts.system2[st.nsystems[1] - 1].systemname = nsf.GetData();
                                        st.zoneconnections[1, st.nsystems[1] - 1] = new EnergyPlusLibrary.SystemtoZoneConnections1();
                                        for (int jk = 0; jk < 100; jk++)
                                        {
                                            st.zoneconnections[1, st.nsystems[1] - 1].ZoneConnect[jk] = st.zoneconnections[1, j].ZoneConnect[jk];
                                        }
                                        st.ts.system2[st.nsystems[1] - 1].setupnomenclatureonly();
                                        st.systemtype[nsystems] = 1;
                                    }
                                    else if ((n == 3))
                                    {
                                        // Type 3 copy into st.ts.system4; st.systemtype[nsystems]
                                        // ends as 3.
                                        st.nsystems[3]++;
                                        st.systemnames[3, st.nsystems[3] - 1] = nsf.GetData();
                                        st.systemtype[nsystems] = 0;
                                        EnergyPlusLibrary.Equatetemplateclass tt = new EnergyPlusLibrary.Equatetemplateclass();
                                        st.ts.system4[st.nsystems[3] - 1] = tt.equatetemplatedxvav(st.ts.system4[j]);
                                        st.ts.system4[st.nsystems[3] - 1].systemname = nsf.GetData();
                                        st.zoneconnections[3, st.nsystems[3] - 1] = new EnergyPlusLibrary.SystemtoZoneConnections1();
                                        for (int jk = 0; jk < 100; jk++)
                                        {
                                            st.zoneconnections[3, st.nsystems[3] - 1].ZoneConnect[jk] = st.zoneconnections[3, j].ZoneConnect[jk];
                                        }
                                        st.ts.system4[st.nsystems[3] - 1].setupnomenclatureonly();
                                        st.systemtype[nsystems] = 3;
                                    }
                                    else if ((n == 4))
                                    {
                                        // Type 4 copy into st.ts.system5; st.systemtype[nsystems]
                                        // ends as 4.
                                        st.nsystems[4]++;
                                        st.systemnames[4, st.nsystems[4] - 1] = nsf.GetData();
                                        st.systemtype[nsystems] = 0;
                                        EnergyPlusLibrary.Equatetemplateclass tt = new EnergyPlusLibrary.Equatetemplateclass();
                                        st.ts.system5[st.nsystems[4] - 1] = tt.equatetemplatedxvavfanpowered(st.ts.system5[j]);
                                        st.ts.system5[st.nsystems[4] - 1].systemname = nsf.GetData();
                                        st.zoneconnections[4, st.nsystems[4] - 1] = new EnergyPlusLibrary.SystemtoZoneConnections1();
                                        for (int jk = 0; jk < 100; jk++)
                                        {
                                            st.zoneconnections[4, st.nsystems[4] - 1].ZoneConnect[jk] = st.zoneconnections[4, j].ZoneConnect[jk];
                                        }
                                        st.ts.system5[st.nsystems[4] - 1].setupnomenclatureonly();
                                        st.systemtype[nsystems] = 4;
                                    }
                                    else if ((n == 5))
                                    {
                                        // Type 5 copy into st.ts.system6; st.systemtype[nsystems]
                                        // ends as 5.
                                        st.nsystems[5]++;
                                        st.systemnames[5, st.nsystems[5] - 1] = nsf.GetData();
                                        st.systemtype[nsystems] = 0;
                                        EnergyPlusLibrary.Equatetemplateclass tt = new EnergyPlusLibrary.Equatetemplateclass();
                                        st.ts.system6[st.nsystems[5] - 1] = tt.equatewatercooledvav(st.ts.system6[j]);
                                        st.ts.system6[st.nsystems[5] - 1].systemname = nsf.GetData();
                                        st.zoneconnections[5, st.nsystems[5] - 1] = new EnergyPlusLibrary.SystemtoZoneConnections1();
                                        for (int jk = 0; jk < 100; jk++)
                                        {
                                            st.zoneconnections[5, st.nsystems[5] - 1].ZoneConnect[jk] = st.zoneconnections[5, j].ZoneConnect[jk];
                                        }
                                        st.ts.system6[st.nsystems[5] - 1].setupnomenclatureonly();
                                        st.systemtype[nsystems] = 5;
                                    }
                                    else if ((n == 6))
                                    {
                                        // Type 6 copy into st.ts.system7; st.systemtype[nsystems]
                                        // ends as 6.
                                        st.nsystems[6]++;
                                        st.systemnames[6, st.nsystems[6] - 1] = nsf.GetData();
                                        st.systemtype[nsystems] = 0;
                                        EnergyPlusLibrary.Equatetemplateclass tt = new EnergyPlusLibrary.Equatetemplateclass();
                                        st.ts.system7[st.nsystems[6] - 1] = tt.equatewatercooledvavfanpowered(st.ts.system7[j]);
                                        st.ts.system7[st.nsystems[6] - 1].systemname = nsf.GetData();
                                        st.zoneconnections[6, st.nsystems[6] - 1] = new EnergyPlusLibrary.SystemtoZoneConnections1();
                                        for (int jk = 0; jk < 100; jk++)
                                        {
                                            st.zoneconnections[6, st.nsystems[6] - 1].ZoneConnect[jk] = st.zoneconnections[6, j].ZoneConnect[jk];
                                        }
                                        st.ts.system7[st.nsystems[6] - 1].setupnomenclatureonly();
                                        st.systemtype[nsystems] = 6;
                                    }
                                    else if ((n == 7))
                                    {
                                        // Type 7 copy through equatewshpsystem into st.ts.system8.
                                        st.nsystems[7]++;
                                        st.systemnames[7, st.nsystems[7] - 1] = nsf.GetData();
                                        st.systemtype[nsystems] = 0;
                                        EnergyPlusLibrary.equatewshpclasses ewc = new EnergyPlusLibrary.equatewshpclasses();
                                        st.ts.system8[st.nsystems[7] - 1] = ewc.equatewshpsystem(st.ts.system8[j]);
                                        st.ts.system8[st.nsystems[7] - 1].systemname = nsf.GetData();
                                        st.zoneconnections[7, st.nsystems[7] - 1] = new EnergyPlusLibrary.SystemtoZoneConnections1();
                                        // Same 100-flag copy as the other branches, written as a
                                        // while loop.
                                        int nn = 0;
                                        while (nn < 100)
                                        {
                                            st.zoneconnections[7, st.nsystems[7] - 1].ZoneConnect[nn] = st.zoneconnections[7, j].ZoneConnect[nn];
                                            nn++;
                                        }
                                        st.systemtype[nsystems] = 7;
                                    }
                                }
                            }
                        }
                        // Raising the count makes the entry written at the old nsystems index
                        // live. The list is cleared first because setuplistbox only appends; it is
                        // refilled from systemnames.
                        nsystems++;
                        lbNames.Items.Clear();
                        setuplistbox();
                    }
                }
            }
        }

        /// <summary>
        /// Appends the first nsystems flat names to the list box; callers clear the list
        /// beforehand.
        /// </summary>
        private void setuplistbox()
        {
            int i;
            for (i = 0; i < nsystems; i++)
            {
                lbNames.Items.Add(systemnames[i]);
            }
            // Selects the first item so the list has a current entry for the next action; an empty
            // list gets no selection.
            if (nsystems > 0)
            {
                lbNames.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// Same as setuplistbox but reads systemnamequeue, so the list shows the queue's order.
        /// </summary>
        private void setuplistbox2()
        {
            int i;
            for (i = 0; i < nsystems; i++)
            {
                lbNames.Items.Add(systemnamequeue[i]);
            }
            if (nsystems > 0)
            {
                lbNames.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// Renames the selected system everywhere it is recorded: the display queue, each per-type
        /// slot holding the old name (system object, nomenclature and name table) and finally the
        /// flat list, then refills the list in queue order.
        /// </summary>
        private void rename2()
        {
            int j = -1;
            int i;
            // Finds the selected flat index; j stays -1 when the list text matches no name.
            for (i = 0; i < nsystems; i++)
            {
                if (systemnames[i] == lbNames.Text)
                {
                    j = i;
                }
            }
            string helper;
            // No match: warn and leave everything as it was.
            if (j < 0)
            {
                helper = "You must select a System first!";
                RenameWarning rw = new RenameWarning();
                rw.SetData(helper);
                rw.Activate();
                rw.Focus();
                rw.ShowDialog();
            }
            else
            {
                // The rename dialog receives all names, the selected index and the count.
                RenameSystemForm rsf = new RenameSystemForm();
                rsf.SetData(systemnames, j, nsystems);
                rsf.Activate();
                rsf.Focus();
                rsf.ShowDialog();
                // Changes are applied only when the rename dialog was confirmed.
                if (rsf.OKtoggle == true)
                {
                    // lbNames.Text still shows the old name here because the list is refilled only
                    // at the end, so queue entries equal to it are the ones renamed.
                    for (i = 0; i < nsystems; i++)
                    {
                        if (systemnamequeue[i] == lbNames.Text)
                        {
                            systemnamequeue[i] = rsf.GetData();
                        }
                    }
                    // Matches per-type slots against systemnames[j], which still holds the old
                    // name; it is overwritten only after this loop, so this order matters. Type
                    // indices 0 to 6 are searched.
                    for (int w = 0; w < 7; w++)
                    {
                        for (int n = 0; n < 10; n++)
                        {
                            if (st.systemnames[w, n] != null && systemnames[j] == st.systemnames[w, n])
                            {
                                // Most types get setupnomenclatureonly after the new name is set;
                                // types 2 and 7 only have the name set.
                                if (w == 0)
                                {
                                    st.ts.system1[n].systemname = rsf.GetData();
                                    st.ts.system1[n].setupnomenclatureonly();
                                }
                                else if ((w == 1))
                                {
                                    st.ts.system2[n].systemname = rsf.GetData();
                                    st.ts.system2[n].setupnomenclatureonly();
                                }
                                else if ((w == 2))
                                {
                                    st.ts.system3[n].systemname = rsf.GetData();
                                }
                                else if ((w == 3))
                                {
                                    st.ts.system4[n].systemname = rsf.GetData();
                                    st.ts.system4[n].setupnomenclatureonly();
                                }
                                else if ((w == 4))
                                {
                                    st.ts.system5[n].systemname = rsf.GetData();
                                    st.ts.system5[n].setupnomenclatureonly();
                                }
                                else if ((w == 5))
                                {
                                    st.ts.system6[n].systemname = rsf.GetData();
                                    st.ts.system6[n].setupnomenclatureonly();
                                }
                                else if ((w == 6))
                                {
                                    st.ts.system7[n].systemname = rsf.GetData();
                                    st.ts.system7[n].setupnomenclatureonly();
                                }
                                else if ((w == 7))
                                {
                                    st.ts.system8[n].systemname = rsf.GetData();
                                }
                                // Keeps the per-type name table in step with the renamed system
                                // object, so later name lookups find it.
                                st.systemnames[w, n] = rsf.GetData();
                            }
                        }
                    }
                    // Flat name updated last, once every lookup by the old name is done.
                    systemnames[j] = rsf.GetData();
                    // Cleared before refilling because setuplistbox2 only appends.
                    lbNames.Items.Clear();
                    setuplistbox2();
                }
            }
        }

        /// <summary>
        /// Deletes the selected system after confirmation: removes its per-type slot, then its
        /// queue entry, then its flat entry together with the matching st.systemtype entry, and
        /// refreshes the list. Deleting the only remaining system is refused.
        /// </summary>
        private void delete2()
        {
            int k = -1;
            int i;
            // Finds the selected flat index; k stays -1 when nothing matches.
            for (i = 0; i < nsystems; i++)
            {
                if (systemnames[i] == lbNames.Text)
                {
                    k = i;
                }
            }
            string helper;
            if (k < 0)
            {
                helper = "You must select a System first!";
                RenameWarning rw = new RenameWarning();
                rw.SetData(helper);
                rw.Activate();
                rw.Focus();
                rw.ShowDialog();
            }
            else
            {
                // Confirmation prompt built from the selected flat name, in the form Delete System
                // 'name'?
                DeleteConfirm dc = new DeleteConfirm();
                string exc;
                System.Text.StringBuilder valueint = new System.Text.StringBuilder();
                valueint.Append("Delete System '");
                valueint.Append(systemnames[k]);
                valueint.Append("'?");
                exc = valueint.ToString();
                dc.SetData(exc);
                dc.Activate();
                dc.Focus();
                dc.ShowDialog();
                // Changes happen only when the deletion is confirmed.
                if (dc.OKtoggle == true)
                {
                    // Refuses to delete when that would leave no systems and returns before
                    // anything changes.
                    if ((nsystems - 1) == 0)
                    {
                        helper = "The building must have at least one System!";
                        RenameWarning rw = new RenameWarning();
                        rw.SetData(helper);
                        rw.Activate();
                        rw.Focus();
                        rw.ShowDialog();
                        return;
                    }
                    else if ((nsystems - 1) > 0)
                    {
                        // Finds every per-type slot holding the name across type indices 0 to 6
                        // and removes it; each removal lowers that type's count by one.
                        for (int n = 0; n < 7; n++)
                        {
                            for (int j = 0; j < 10; j++)
                            {
                                if (st.systemnames[n, j] != null && systemnames[k] == st.systemnames[n, j])
                                {
                                    // Removal for type 0: a last slot is cleared in place,
                                    // otherwise later entries shift down one and the final slot is
                                    // cleared.
                                    if (n == 0)
                                    {
                                        if (st.nsystems[0] == j + 1)
                                        {
                                            st.ts.system1[j] = null;
                                            st.systemnames[0, j] = null;
                                            st.zoneconnections[0, j] = null;
                                        }
                                        else
                                        {
                                            // Example: st.nsystems[0] = 3 and the match at j = 0:
                                            // slots 1 and 2 move to 0 and 1, slot 2 is cleared and
                                            // the count becomes 2.
                                            for (int a = j; a < st.nsystems[0] - 1; a++)
                                            {
                                                EnergyPlusLibrary.Equatetemplateclass tt = new EnergyPlusLibrary.Equatetemplateclass();
                                                st.ts.system1[a] = tt.equatetemplatedxpackaged(st.ts.system1[a + 1]);
                                                st.systemnames[0, a] = st.systemnames[0, a + 1];
                                                // Zone flags are copied into the existing object at
                                                // slot a, so it must be non-null.
                                                for (int jk = 0; jk < 100; jk++)
                                                {
                                                    st.zoneconnections[0, a].ZoneConnect[jk] = st.zoneconnections[0, a + 1].ZoneConnect[jk];
                                                }
                                            }
                                            // Clears the spare last slot after the shift.
                                            st.ts.system1[st.nsystems[0] - 1] = null;
                                            st.systemnames[0, st.nsystems[0] - 1] = null;
                                            st.zoneconnections[0, st.nsystems[0] - 1] = null;
                                        }
                                        // Count falls once for the removed system, in both
                                        // branches.
                                        st.nsystems[0]--;
                                    }
                                    else if ((n == 1))
                                    {
                                        if (st.nsystems[1] == j + 1)
                                        {
                                            st.ts.system2[j] = null;
                                            st.systemnames[1, j] = null;
                                            st.zoneconnections[1, j] = null;
                                        }
                                        else
                                        {
                                            for (int a = j; a < st.nsystems[1] - 1; a++)
                                            {
                                                EnergyPlusLibrary.Equatetemplateclass tt = new EnergyPlusLibrary.Equatetemplateclass();
                                                st.ts.system2[a] = tt.equatetemplateheatpump(st.ts.system2[a + 1]);
                                                st.systemnames[1, a] = st.systemnames[1, a + 1];
                                                for (int jk = 0; jk < 100; jk++)
                                                {
                                                    st.zoneconnections[1, a].ZoneConnect[jk] = st.zoneconnections[1, a + 1].ZoneConnect[jk];
                                                }
                                            }
                                            st.ts.system2[st.nsystems[1] - 1] = null;
                                            st.systemnames[1, st.nsystems[1] - 1] = null;
                                            st.zoneconnections[1, st.nsystems[1] - 1] = null;
                                        }
                                        st.nsystems[1]--;
                                    }
                                    else if ((n == 2))
                                    {
                                        // Type 2 removal works on st.ts.system3 and shifts with
                                        // equatefancoilsystem.
                                        if (st.nsystems[2] == j + 1)
                                        {
                                            st.ts.system3[j] = null;
                                            st.systemnames[2, j] = null;
                                            st.zoneconnections[2, j] = null;
                                        }
                                        else
                                        {
                                            for (int a = j; a < st.nsystems[2] - 1; a++)
                                            {
                                                EnergyPlusLibrary.Equatetemplateclass tt = new EnergyPlusLibrary.Equatetemplateclass();
                                                // Shift for type-2 entries, carrying system, name
                                                // and zone flags.
                                                st.ts.system3[a] = tt.equatefancoilsystem(st.ts.system3[a + 1]);
                                                st.systemnames[2, a] = st.systemnames[2, a + 1];
                                                for (int jk = 0; jk < 100; jk++)
                                                {
                                                    st.zoneconnections[2, a].ZoneConnect[jk] = st.zoneconnections[2, a + 1].ZoneConnect[jk];
                                                }
                                            }
                                            st.ts.system3[st.nsystems[2] - 1] = null;
                                            st.systemnames[2, st.nsystems[2] - 1] = null;
                                            st.zoneconnections[2, st.nsystems[2] - 1] = null;
                                        }
                                        st.nsystems[2]--;
                                    }
                                    else if ((n == 3))
                                    {
                                        if (st.nsystems[3] == j + 1)
                                        {
                                            st.ts.system4[j] = null;
                                            st.systemnames[3, j] = null;
                                            st.zoneconnections[3, j] = null;
                                        }
                                        else
                                        {
                                            for (int a = j; a < st.nsystems[3] - 1; a++)
                                            {
                                                EnergyPlusLibrary.Equatetemplateclass tt = new EnergyPlusLibrary.Equatetemplateclass();
                                                st.ts.system4[a] = tt.equatetemplatedxvav(st.ts.system4[a + 1]);
                                                st.systemnames[3, a] = st.systemnames[3, a + 1];
                                                for (int jk = 0; jk < 100; jk++)
                                                {
                                                    st.zoneconnections[3, a].ZoneConnect[jk] = st.zoneconnections[3, a + 1].ZoneConnect[jk];
                                                }
                                            }
                                            st.ts.system4[st.nsystems[3] - 1] = null;
                                            st.systemnames[3, st.nsystems[3] - 1] = null;
                                            st.zoneconnections[3, st.nsystems[3] - 1] = null;
                                        }
                                        st.nsystems[3]--;
                                    }
                                    else if ((n == 4))
                                    {
                                        if (st.nsystems[4] == j + 1)
                                        {
                                            st.ts.system5[j] = null;
                                            st.systemnames[4, j] = null;
                                            st.zoneconnections[4, j] = null;
                                        }
                                        else
                                        {
                                            for (int a = j; a < st.nsystems[4] - 1; a++)
                                            {
                                                EnergyPlusLibrary.Equatetemplateclass tt = new EnergyPlusLibrary.Equatetemplateclass();
                                                st.ts.system5[a] = tt.equatetemplatedxvavfanpowered(st.ts.system5[a + 1]);
                                                st.systemnames[4, a] = st.systemnames[4, a + 1];
                                                for (int jk = 0; jk < 100; jk++)
                                                {
                                                    st.zoneconnections[4, a].ZoneConnect[jk] = st.zoneconnections[4, a + 1].ZoneConnect[jk];
                                                }
                                            }
                                            st.ts.system5[st.nsystems[4] - 1] = null;
                                            st.systemnames[4, st.nsystems[4] - 1] = null;
                                            st.zoneconnections[4, st.nsystems[4] - 1] = null;
                                        }
                                        st.nsystems[4]--;
                                    }
                                    else if ((n == 5))
                                    {
                                        if (st.nsystems[5] == j + 1)
                                        {
                                            st.ts.system6[j] = null;
                                            st.systemnames[5, j] = null;
                                            st.zoneconnections[5, j] = null;
                                        }
                                        else
                                        {
                                            for (int a = j; a < st.nsystems[5] - 1; a++)
                                            {
                                                EnergyPlusLibrary.Equatetemplateclass tt = new EnergyPlusLibrary.Equatetemplateclass();
                                                st.ts.system6[a] = tt.equatewatercooledvav(st.ts.system6[a + 1]);
                                                st.systemnames[5, a] = st.systemnames[5, a + 1];
                                                for (int jk = 0; jk < 100; jk++)
                                                {
                                                    st.zoneconnections[5, a].ZoneConnect[jk] = st.zoneconnections[5, a + 1].ZoneConnect[jk];
                                                }
                                            }
                                            st.ts.system6[st.nsystems[5] - 1] = null;
                                            st.systemnames[5, st.nsystems[5] - 1] = null;
                                            st.zoneconnections[5, st.nsystems[5] - 1] = null;
                                        }
                                        st.nsystems[5]--;
                                    }
                                    else if ((n == 6))
                                    {
                                        if (st.nsystems[6] == j + 1)
                                        {
                                            st.ts.system7[j] = null;
                                            st.systemnames[6, j] = null;
                                            st.zoneconnections[6, j] = null;
                                        }
                                        else
                                        {
                                            for (int a = j; a < st.nsystems[6] - 1; a++)
                                            {
                                                EnergyPlusLibrary.Equatetemplateclass tt = new EnergyPlusLibrary.Equatetemplateclass();
                                                st.ts.system7[a] = tt.equatewatercooledvavfanpowered(st.ts.system7[a + 1]);
                                                st.systemnames[6, a] = st.systemnames[6, a + 1];
                                                for (int jk = 0; jk < 100; jk++)
                                                {
                                                    st.zoneconnections[6, a].ZoneConnect[jk] = st.zoneconnections[6, a + 1].ZoneConnect[jk];
                                                }
                                            }
                                            st.ts.system7[st.nsystems[6] - 1] = null;
                                            st.systemnames[6, st.nsystems[6] - 1] = null;
                                            st.zoneconnections[6, st.nsystems[6] - 1] = null;
                                        }
                                        st.nsystems[6]--;
                                    }
                                    else if ((n == 7))
                                    {
                                        // Type 7 removal works on st.ts.system8 and shifts with
                                        // equatewshpsystem.
                                        if (st.nsystems[7] == j + 1)
                                        {
                                            st.ts.system8[j] = null;
                                            st.systemnames[7, j] = null;
                                            st.zoneconnections[7, j] = null;
                                        }
                                        else
                                        {
                                            for (int a = j; a < st.nsystems[7] - 1; a++)
                                            {
                                                // A new equatewshpclasses instance is created for
                                                // each shifted entry.
                                                EnergyPlusLibrary.equatewshpclasses ewc = new EnergyPlusLibrary.equatewshpclasses();
                                                st.ts.system8[a] = ewc.equatewshpsystem(st.ts.system8[a + 1]);
                                                st.systemnames[7, a] = st.systemnames[7, a + 1];
                                                for (int jk = 0; jk < 100; jk++)
                                                {
                                                    st.zoneconnections[7, a].ZoneConnect[jk] = st.zoneconnections[7, a + 1].ZoneConnect[jk];
                                                }
                                            }
                                            st.ts.system8[st.nsystems[7] - 1] = null;
                                            st.systemnames[7, st.nsystems[7] - 1] = null;
                                            st.zoneconnections[7, st.nsystems[7] - 1] = null;
                                        }
                                        st.nsystems[7]--;
                                    }
                                }

                            }
                        }
                    }
                    // Removes the name from the display queue: m marks where it was, later entries
                    // shift down and the last live slot is cleared. nsystems still holds the old
                    // count here.
                    int m = -1;
                    for (i = 0; i < nsystems; i++)
                    {
                        if (systemnames[k] == systemnamequeue[i])
                        {
                            systemnamequeue[i] = null;
                            m = i;
                        }
                    }
                    // Example: queue [A, B, C], deleting A: m = 0, so B and C move to slots 0 and
                    // 1 and slot 2 is cleared. When the name was last, the nulling above already
                    // removed it.
                    if (m != nsystems - 1)
                    {
                        for (i = m; i < nsystems - 1; i++)
                        {
                            systemnamequeue[i] = systemnamequeue[i + 1];
                        }
                        // Clears the slot that now duplicates the one before it.
                        systemnamequeue[nsystems - 1] = null;
                    }

                    // Flat removal: the count drops first, then later entries shift down together
                    // with their st.systemtype values so each flat index keeps its own type.
                    nsystems--;
                    // Example: systemnames [A, B, C] and k = 1: nsystems becomes 2, C moves to
                    // index 1 with its type, and index 2 is cleared.
                    if (k == nsystems)
                    {
                        systemnames[k] = null;
                    }
                    else
                    {
                        // Moving st.systemtype with the names keeps the pairing that
                        // editbuttonpush relies on.
                        for (i = k; i < nsystems; i++)
                        {
                            systemnames[i] = systemnames[i + 1];
                            st.systemtype[i] = st.systemtype[i + 1];
                        }
                        systemnames[nsystems] = null;
                    }

                    // Refills the list from the queue so the deleted name disappears.
                    lbNames.Items.Clear();
                    setuplistbox2();

                }
            }
        }

        /// <summary>
        /// Duplicates the selected system under a new name: the same steps as clickadd, but the
        /// template is the selected entry and the list is refilled in queue order.
        /// </summary>
        private void duplicate2()
        {
            int k = -1;
            int i;
            // Finds the selected flat index; k stays -1 when nothing matches.
            for (i = 0; i < nsystems; i++)
            {
                if (systemnames[i] == lbNames.Text)
                {
                    k = i;
                }
            }
            string helper;
            // The capacity check comes before the selection check, so a full list reports the
            // limit even with nothing selected.
            if (nsystems >= 10)
            {
                helper = "Sorry! You already have the maximum number of systems!";
                RenameWarning rw = new RenameWarning();
                rw.SetData(helper);
                rw.Activate();
                rw.Focus();
                rw.ShowDialog();
            }
            else
            {
                // No match: warn and leave everything unchanged.
                if (k < 0)
                {
                    helper = "You must select a System first!";
                    RenameWarning rw = new RenameWarning();
                    rw.SetData(helper);
                    rw.Activate();
                    rw.Focus();
                    rw.ShowDialog();
                }
                else
                {
                    // The name dialog receives the current names and count.
                    NewSystemForm nsf = new NewSystemForm();
                    nsf.SetData(systemnames, nsystems);
                    nsf.Activate();
                    nsf.Focus();
                    nsf.ShowDialog();
                    if (nsf.OKtoggle == true)
                    {
                        // The new name goes in at index nsystems in both flat lists; it becomes
                        // live when nsystems is raised below.
                        systemnames[nsystems] = nsf.GetData();
                        systemnamequeue[nsystems] = nsf.GetData();
                        // Template search across type indices 0 to 6; a match yields a copy in the
                        // same type's table with a new zone-connections object holding the
                        // template's 100 flags. Type 2 has no branch, so a type-2 template gives
                        // no copy.
                        for (int n = 0; n < 7; n++)
                        {
                            for (int j = 0; j < 10; j++)
                            {
                                if (st.systemnames[n, j] != null && systemnames[k] == st.systemnames[n, j])
                                {
                                    if (n == 0)
                                    {
                                        // The count rises first so st.nsystems[0] - 1 addresses
                                        // the new slot; the branch ends by setting
                                        // st.systemtype[nsystems] to 0.
                                        st.nsystems[0]++;
                                        st.systemnames[0, st.nsystems[0] - 1] = nsf.GetData();
                                        st.systemtype[nsystems] = 0;
                                        EnergyPlusLibrary.Equatetemplateclass tt = new EnergyPlusLibrary.Equatetemplateclass();
                                        // The copy comes from the equate call on slot j, then
                                        // takes the new name before setupnomenclatureonly is
                                        // called.
                                        st.ts.system1[st.nsystems[0] - 1] = tt.equatetemplatedxpackaged(st.ts.system1[j]);
                                        st.ts.system1[st.nsystems[0] - 1].systemname = nsf.GetData();
                                        // Own connections object for the copy, filled flag by flag
                                        // from the template.
                                        st.zoneconnections[0, st.nsystems[0] - 1] = new EnergyPlusLibrary.SystemtoZoneConnections1();
                                        for (int jk = 0; jk < 100; jk++)
                                        {
                                            st.zoneconnections[0, st.nsystems[0] - 1].ZoneConnect[jk] = st.zoneconnections[0, j].ZoneConnect[jk];
                                        }
                                        st.ts.system1[st.nsystems[0] - 1].setupnomenclatureonly();
                                        st.systemtype[nsystems] = 0;
                                    }
                                    else if ((n == 1))
                                    {
                                        st.nsystems[1]++;
                                        st.systemnames[1, st.nsystems[1] - 1] = nsf.GetData();
                                        st.systemtype[nsystems] = 0;
                                        EnergyPlusLibrary.Equatetemplateclass tt = new EnergyPlusLibrary.Equatetemplateclass();
                                        st.ts.system2[st.nsystems[1] - 1] = tt.equatetemplateheatpump(st.ts.system2[j]);
                                        st.ts.system2[st.nsystems[1] - 1].systemname = nsf.GetData();
                                        st.zoneconnections[1, st.nsystems[1] - 1] = new EnergyPlusLibrary.SystemtoZoneConnections1();
                                        for (int jk = 0; jk < 100; jk++)
                                        {
                                            st.zoneconnections[1, st.nsystems[1] - 1].ZoneConnect[jk] = st.zoneconnections[1, j].ZoneConnect[jk];
                                        }
                                        st.ts.system2[st.nsystems[1] - 1].setupnomenclatureonly();
                                        st.systemtype[nsystems] = 1;
                                    }
                                    else if ((n == 3))
                                    {
                                        st.nsystems[3]++;
                                        st.systemnames[3, st.nsystems[3] - 1] = nsf.GetData();
                                        st.systemtype[nsystems] = 0;
                                        EnergyPlusLibrary.Equatetemplateclass tt = new EnergyPlusLibrary.Equatetemplateclass();
                                        st.ts.system4[st.nsystems[3] - 1] = tt.equatetemplatedxvav(st.ts.system4[j]);
                                        st.ts.system4[st.nsystems[3] - 1].systemname = nsf.GetData();
                                        st.zoneconnections[3, st.nsystems[3] - 1] = new EnergyPlusLibrary.SystemtoZoneConnections1();
                                        for (int jk = 0; jk < 100; jk++)
                                        {
                                            st.zoneconnections[3, st.nsystems[3] - 1].ZoneConnect[jk] = st.zoneconnections[3, j].ZoneConnect[jk];
                                        }
                                        st.ts.system4[st.nsystems[3] - 1].setupnomenclatureonly();
                                        st.systemtype[nsystems] = 3;
                                    }
                                    else if ((n == 4))
                                    {
                                        st.nsystems[4]++;
                                        st.systemnames[4, st.nsystems[4] - 1] = nsf.GetData();
                                        st.systemtype[nsystems] = 0;
                                        EnergyPlusLibrary.Equatetemplateclass tt = new EnergyPlusLibrary.Equatetemplateclass();
                                        st.ts.system5[st.nsystems[4] - 1] = tt.equatetemplatedxvavfanpowered(st.ts.system5[j]);
                                        st.ts.system5[st.nsystems[4] - 1].systemname = nsf.GetData();
                                        st.zoneconnections[4, st.nsystems[4] - 1] = new EnergyPlusLibrary.SystemtoZoneConnections1();
                                        for (int jk = 0; jk < 100; jk++)
                                        {
                                            st.zoneconnections[4, st.nsystems[4] - 1].ZoneConnect[jk] = st.zoneconnections[4, j].ZoneConnect[jk];
                                        }
                                        st.ts.system5[st.nsystems[4] - 1].setupnomenclatureonly();
                                        st.systemtype[nsystems] = 4;
                                    }
                                    else if ((n == 5))
                                    {
                                        st.nsystems[5]++;
                                        st.systemnames[5, st.nsystems[5] - 1] = nsf.GetData();
                                        st.systemtype[nsystems] = 0;
                                        EnergyPlusLibrary.Equatetemplateclass tt = new EnergyPlusLibrary.Equatetemplateclass();
                                        st.ts.system6[st.nsystems[5] - 1] = tt.equatewatercooledvav(st.ts.system6[j]);
                                        st.ts.system6[st.nsystems[5] - 1].systemname = nsf.GetData();
                                        st.zoneconnections[5, st.nsystems[5] - 1] = new EnergyPlusLibrary.SystemtoZoneConnections1();
                                        for (int jk = 0; jk < 100; jk++)
                                        {
                                            st.zoneconnections[5, st.nsystems[5] - 1].ZoneConnect[jk] = st.zoneconnections[5, j].ZoneConnect[jk];
                                        }
                                        st.ts.system6[st.nsystems[5] - 1].setupnomenclatureonly();
                                        st.systemtype[nsystems] = 5;
                                    }
                                    else if ((n == 6))
                                    {
                                        st.nsystems[6]++;
                                        st.systemnames[6, st.nsystems[6] - 1] = nsf.GetData();
                                        st.systemtype[nsystems] = 0;
                                        EnergyPlusLibrary.Equatetemplateclass tt = new EnergyPlusLibrary.Equatetemplateclass();
                                        st.ts.system7[st.nsystems[6] - 1] = tt.equatewatercooledvavfanpowered(st.ts.system7[j]);
                                        st.ts.system7[st.nsystems[6] - 1].systemname = nsf.GetData();
                                        st.zoneconnections[6, st.nsystems[6] - 1] = new EnergyPlusLibrary.SystemtoZoneConnections1();
                                        for (int jk = 0; jk < 100; jk++)
                                        {
                                            st.zoneconnections[6, st.nsystems[6] - 1].ZoneConnect[jk] = st.zoneconnections[6, j].ZoneConnect[jk];
                                        }
                                        st.ts.system7[st.nsystems[6] - 1].setupnomenclatureonly();
                                        st.systemtype[nsystems] = 6;
                                    }
                                    else if ((n == 7))
                                    {
                                        // Type 7 copy through equatewshpsystem, which here also
                                        // calls setupnomenclatureonly; st.systemtype[nsystems]
                                        // ends as 7.
                                        st.nsystems[7]++;
                                        st.systemnames[7, st.nsystems[7] - 1] = nsf.GetData();
                                        st.systemtype[nsystems] = 0;
                                        EnergyPlusLibrary.equatewshpclasses ewc = new EnergyPlusLibrary.equatewshpclasses();
                                        st.ts.system8[st.nsystems[7] - 1] = ewc.equatewshpsystem(st.ts.system8[j]);
                                        st.ts.system8[st.nsystems[7] - 1].systemname = nsf.GetData();
                                        st.zoneconnections[7, st.nsystems[7] - 1] = new EnergyPlusLibrary.SystemtoZoneConnections1();
                                        for (int jk = 0; jk < 100; jk++)
                                        {
                                            st.zoneconnections[7, st.nsystems[7] - 1].ZoneConnect[jk] = st.zoneconnections[7, j].ZoneConnect[jk];
                                        }
                                        st.ts.system8[st.nsystems[7] - 1].setupnomenclatureonly();
                                        st.systemtype[nsystems] = 7;
                                    }
                                }
                            }
                        }
                        // Makes the new flat entry live, then clears and refills the list in queue
                        // order.
                        nsystems++;
                        lbNames.Items.Clear();
                        setuplistbox2();
                    }
                }
            }
        }

        /// <summary>
        /// Marks the result as accepted; the button's DialogResult closes the dialog.
        /// </summary>
        private void OKbutton_Click(object sender, EventArgs e)
        {

            OKtoggle = true;
        }
        /// <summary>
        /// Marks the result as cancelled so the caller can ignore the edited data.
        /// </summary>
        private void button9_Click(object sender, EventArgs e)
        {
            OKtoggle = false;

        }

        /// <summary>
        /// Rename button handler; the work is done in rename2.
        /// </summary>
        private void RenameButton_Click(object sender, System.EventArgs e)
        {
            rename2();
        }

        /// <summary>
        /// Duplicate button handler; the work is done in duplicate2.
        /// </summary>
        private void DuplicateButton_Click(object sender, System.EventArgs e)
        {
            duplicate2();
        }

        /// <summary>
        /// Delete button handler; the work is done in delete2.
        /// </summary>
        private void DeleteButton_Click(object sender, System.EventArgs e)
        {
            delete2();

        }

        /// <summary>
        /// Shows a confirmation dialog with the message below and returns when it closes.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            string helper;
            helper = "This adds 1 system to each zone. Are you sure?";
            DeleteConfirm dc = new DeleteConfirm();
            dc.SetData(helper);
            dc.ShowDialog();
        }

        /// <summary>
        /// Disposes the designer container when present, then lets the base form release its own
        /// resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: the list box on the left, the action buttons on the right, OK and
        /// Cancel at the bottom. Both OK and Cancel carry DialogResult.Cancel, so either one closes
        /// the modal dialog; their Click handlers set OKtoggle, which is what the caller reads.
        /// </summary>
        private void InitializeComponent()
        {
            this.button9 = new System.Windows.Forms.Button();
            this.OKbutton = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.lbNames = new System.Windows.Forms.ListBox();
            this.AddButton = new System.Windows.Forms.Button();
            this.RenameButton = new System.Windows.Forms.Button();
            this.DuplicateButton = new System.Windows.Forms.Button();
            this.DeleteButton = new System.Windows.Forms.Button();
            this.EditButton = new System.Windows.Forms.Button();
            this.button1 = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // button9
            // 
            this.button9.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.button9.Location = new System.Drawing.Point(166, 423);
            this.button9.Name = "button9";
            this.button9.Size = new System.Drawing.Size(88, 42);
            this.button9.TabIndex = 39;
            this.button9.Text = "Cancel";
            this.button9.UseVisualStyleBackColor = true;
            this.button9.Click += new System.EventHandler(this.button9_Click);
            // 
            // OKbutton
            // 
            this.OKbutton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.OKbutton.Location = new System.Drawing.Point(12, 423);
            this.OKbutton.Name = "OKbutton";
            this.OKbutton.Size = new System.Drawing.Size(95, 42);
            this.OKbutton.TabIndex = 38;
            this.OKbutton.Text = "OK";
            this.OKbutton.UseVisualStyleBackColor = true;
            this.OKbutton.Click += new System.EventHandler(this.OKbutton_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(90, 37);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(77, 13);
            this.label1.TabIndex = 37;
            this.label1.Text = "List of Systems";
            // 
            // lbNames
            // 
            this.lbNames.FormattingEnabled = true;
            this.lbNames.Location = new System.Drawing.Point(12, 65);
            this.lbNames.Name = "lbNames";
            this.lbNames.Size = new System.Drawing.Size(242, 303);
            this.lbNames.TabIndex = 36;
            // 
            // AddButton
            // 
            this.AddButton.Location = new System.Drawing.Point(277, 12);
            this.AddButton.Name = "AddButton";
            this.AddButton.Size = new System.Drawing.Size(161, 89);
            this.AddButton.TabIndex = 35;
            this.AddButton.Text = "Add a System";
            this.AddButton.UseVisualStyleBackColor = true;
            this.AddButton.Click += new System.EventHandler(this.AddButton_Click);
            // 
            // RenameButton
            // 
            this.RenameButton.Location = new System.Drawing.Point(277, 107);
            this.RenameButton.Name = "RenameButton";
            this.RenameButton.Size = new System.Drawing.Size(161, 90);
            this.RenameButton.TabIndex = 34;
            this.RenameButton.Text = "Rename System";
            this.RenameButton.UseVisualStyleBackColor = true;
            this.RenameButton.Click += new System.EventHandler(this.RenameButton_Click);
            // 
            // DuplicateButton
            // 
            this.DuplicateButton.Location = new System.Drawing.Point(277, 203);
            this.DuplicateButton.Name = "DuplicateButton";
            this.DuplicateButton.Size = new System.Drawing.Size(161, 91);
            this.DuplicateButton.TabIndex = 33;
            this.DuplicateButton.Text = "Duplicate System";
            this.DuplicateButton.UseVisualStyleBackColor = true;
            this.DuplicateButton.Click += new System.EventHandler(this.DuplicateButton_Click);
            // 
            // DeleteButton
            // 
            this.DeleteButton.Location = new System.Drawing.Point(277, 397);
            this.DeleteButton.Name = "DeleteButton";
            this.DeleteButton.Size = new System.Drawing.Size(161, 94);
            this.DeleteButton.TabIndex = 32;
            this.DeleteButton.Text = "Delete System";
            this.DeleteButton.UseVisualStyleBackColor = true;
            this.DeleteButton.Click += new System.EventHandler(this.DeleteButton_Click);
            // 
            // EditButton
            // 
            this.EditButton.Location = new System.Drawing.Point(277, 300);
            this.EditButton.Name = "EditButton";
            this.EditButton.Size = new System.Drawing.Size(161, 91);
            this.EditButton.TabIndex = 31;
            this.EditButton.Text = "Edit/Modify System";
            this.EditButton.UseVisualStyleBackColor = true;
            this.EditButton.Click += new System.EventHandler(this.EditButton_Click_1);
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(103, 384);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(73, 24);
            this.button1.TabIndex = 40;
            this.button1.Text = "1 Per zone";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // SystemListForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ClientSize = new System.Drawing.Size(455, 507);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.button9);
            this.Controls.Add(this.OKbutton);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.lbNames);
            this.Controls.Add(this.AddButton);
            this.Controls.Add(this.RenameButton);
            this.Controls.Add(this.DuplicateButton);
            this.Controls.Add(this.DeleteButton);
            this.Controls.Add(this.EditButton);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SystemListForm";
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "System List";
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
