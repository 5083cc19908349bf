/*
 * Produces a separate SimpleTemplateSystem that holds the same data as the one passed in. The
 * fixed-size tables (system counts, names, zone connections and system types) are copied element
 * by element. Each of the eight system kinds is then copied through the matching method of
 * Equatetemplateclass or equatewshpclasses. The counts are copied first because they decide how
 * many entries of each system array are copied afterwards.
 */
using EnergyPlusLibrary;

namespace WindowsFormsApplication1
{
    public class eqst
    {
        public SimpleTemplateSystem equatesimpletemplatesystem(SimpleTemplateSystem st1)
        {
            SimpleTemplateSystem st2 = new SimpleTemplateSystem();
            // The outer index runs over the 8 system kinds and the inner one over 10 slots per
            // kind.
            for (int i = 0; i < 8; i++)
            {
                st2.nsystems[i] = st1.nsystems[i];
                for (int j = 0; j < 10; j++)
                {
                    st2.systemnames[i, j] = st1.systemnames[i, j];
                    // A null source entry is skipped, so that slot keeps whatever the new object's
                    // constructor put there.
                    if (st1.zoneconnections[i, j] != null)
                    {
                        st2.zoneconnections[i, j] = new SystemtoZoneConnections1();
                        for (int j1 = 0; j1 < 100; j1++)
                        {
                            st2.zoneconnections[i, j].ZoneConnect[j1] = st1.zoneconnections[i, j].ZoneConnect[j1];
                        }
                    }
                }
            }
            for (int i = 0; i < 10; i++)
            {
                st2.systemtype[i] = st1.systemtype[i];
            }
            Equatetemplateclass eqs = new Equatetemplateclass();  //  This establishes equality between two similar PSCGUI classes
            equatewshpclasses eqs1 = new equatewshpclasses();
            // Only the first nsystems[k] entries are copied, so with nsystems[0] = 3, system1[0]
            // to system1[2] are copied and the rest stay as constructed.
            for (int i = 0; i < st2.nsystems[0]; i++)
            {
                st2.ts.system1[i] = eqs.equatetemplatedxpackaged(st1.ts.system1[i]); //  same as deep copy in constructor for instance for PSCGUI version
            }
            for (int i = 0; i < st2.nsystems[1]; i++)
            {
                st2.ts.system2[i] = eqs.equatetemplateheatpump(st1.ts.system2[i]);
            }
            for (int i = 0; i < st2.nsystems[2]; i++)
            {
                st2.ts.system3[i] = eqs.equatefancoilsystem(st1.ts.system3[i]);
            }
            for (int i = 0; i < st2.nsystems[3]; i++)
            {
                st2.ts.system4[i] = eqs.equatetemplatedxvav(st1.ts.system4[i]);
            }
            for (int i = 0; i < st2.nsystems[4]; i++)
            {
                st2.ts.system5[i] = eqs.equatetemplatedxvavfanpowered(st1.ts.system5[i]);
            }
            for (int i = 0; i < st2.nsystems[5]; i++)
            {
                st2.ts.system6[i] = eqs.equatewatercooledvav(st1.ts.system6[i]);
            }
            for (int i = 0; i < st2.nsystems[6]; i++)
            {
                st2.ts.system7[i] = eqs.equatewatercooledvavfanpowered(st1.ts.system7[i]);
            }
            for (int i = 0; i < st2.nsystems[7]; i++)
            {
                // The eighth kind uses equatewshpclasses rather than Equatetemplateclass.
                st2.ts.system8[i] = eqs1.equatewshpsystem(st1.ts.system8[i]);
            }
            return st2;
        }
    }
}
