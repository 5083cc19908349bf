/*
 * Holds one air system's setup: its name, zone count, coil, fan, air-flow and outside-air
 * component objects, 100 zone connection flags and 100 subsystem slots. SetName copies the system
 * name into every component and into their nested schedule, ramp, part-load and spec objects, so
 * all of them report the same name. instantiatedefaultWSHP fills the cooling coil's heat pump
 * coefficients from the first DX capacity value and the first supply air value. It then writes
 * fixed curve coefficients and ground-loop defaults, and finally sizes a rows-by-columns grid from
 * the larger of the cooling and heating design loads.
 */
using System;

namespace ZoneLoadsLib
{
    public class SystemDatas // StartClass SystemDatas
    {
        public string SysName;
        public int nZones;
        public bool ChilledWaterSystem;
        public double parm1;
        public double parm2;
        public double parm3;
        public int nsubsystems;
        /// <summary>
        /// The 100 strings start out null until something assigns them.
        /// </summary>
        public string[] InOut = new string[100];

        public DataSysHCoilDatas dsRHCoil = new DataSysHCoilDatas();
        public DataSysPHCoilDatas dsPHCoil = new DataSysPHCoilDatas();
        public DataSysHCoilDatas dsHCoil = new DataSysHCoilDatas();
        public DataSysCCoilDatas dsCCoil = new DataSysCCoilDatas();
        public DataSysHRecovDatas dsHRecov = new DataSysHRecovDatas();
        public DataSysFans dsFan = new DataSysFans();
        public DataSysAirSystems dsAirSys = new DataSysAirSystems();
        public DataSysOutsideAirs dsOutsideAir = new DataSysOutsideAirs();
        public DataSysZoneParms[] dsZoneParms = new DataSysZoneParms[100]; // Temporary until use is replaced.
        public SystemtoZoneConnections StoZ = new SystemtoZoneConnections();
        public SubSystemDatas[] subsystems = new SubSystemDatas[100];

        /// <summary>
        /// Sets the name, zone count and chilled-water flag only; it does not call SetName, so the
        /// components keep whatever names they were built with.
        /// </summary>
        public SystemDatas()
        {
            SysName = "";
            nZones = 0;
            ChilledWaterSystem = false;
        }

        /// <summary>
        /// Only the name and zone count are set; ChilledWaterSystem keeps the language default of
        /// false, and component names are not updated.
        /// </summary>
        public SystemDatas(ref string newname)
        {
            SysName = newname;
            nZones = 0;
        }

        /// <summary>
        /// Every renamed object is reached through a component field, so each component and its
        /// nested Sched, Ramp, DX, PLRatios and fanSpec objects must already exist. dsZoneParms,
        /// subsystems and StoZ are not renamed.
        /// </summary>
        public void SetName(string newname)
        {
            SysName = newname;

            // DataSysHCoilDatas dsRHCoil
            dsRHCoil.SystemName = newname;

            // DataSysPHCoilDatas dsPHCoil
            dsPHCoil.SystemName = newname;

            // DataSysSchedDatas SHplheatSched
            dsRHCoil.Sched.SystemName = newname;

            // DataSysSchedDatas SHplpheatSched
            dsPHCoil.Sched.SystemName = newname;

            // DataSysHCoilDatas dsHCoil
            dsHCoil.SystemName = newname;

            // DataSysHRampDatas SHRamp
            dsHCoil.Ramp.SysName = newname;

            // DataSysSchedDatas SHheatSched
            dsHCoil.Sched.SystemName = newname;

            // DataSysCCoilDatas dsCCoil
            dsCCoil.SystemName = newname;

            // DataSysCRampDatas SCRamp
            dsCCoil.Ramp.SysName = newname;

            // SysDXcooling DX
            dsCCoil.DX.DXPLRatios.SystemName = newname;
            dsCCoil.DX.SystemName = newname;

            // DataSysHeatPumpDatas HeatPump
            dsCCoil.HeatPump.SystemName = newname;

            // DataSysWWDatas WWSched
            dsCCoil.WWSched.SystemName = newname;

            // DataSysFans dsFan
            dsFan.SystemName = newname;

            // DataSysSchedDatas FanSched
            dsFan.Sched.SystemName = newname;

            // DataSysPLFan FanPLRatios
            dsFan.PLRatios.SystemName = newname;

            // DataSysFanSpec FanSpecs
            dsFan.fanSpec.SystemName = newname;

            // DataSysHRecovDatas dsHRecov
            dsHRecov.SystemName = newname;

            // DataSysAirSystems dsAirSys
            dsAirSys.SystemName = newname;

            // DataSysOutsideAirs dsOutsideAir
            dsOutsideAir.SystemName = newname;

            // DataSysSchedDatas OutsideAirSchedule
            dsOutsideAir.SatPar.SystemName = newname;
        }

        /// <summary>
        /// Reads dsCCoil.DX.DirectX.Value[0] and dsAirSys.Air2.Value[0], so both must be filled
        /// before the call. Qdesigncool is read during sizing but is not set here, so it must
        /// already hold the cooling design value.
        /// </summary>
        public void instantiatedefaultWSHP()
        {
            int nrows;
            int mcols;
            double size;
            dsCCoil.wsphcoeff.Qdesignheat = dsCCoil.DX.DirectX.Value[0];
            // Sensible design load is 70% of the DX value; for example, 36000 gives Qdesignheat
            // 36000 and Qdesignsensible 25200.
            dsCCoil.wsphcoeff.Qdesignsensible = dsCCoil.DX.DirectX.Value[0] * 0.7;
            // When the air value is zero or negative, both reference air flows keep their earlier
            // values.
            if (dsAirSys.Air2.Value[0] > 0)
            {
                // Goes with size of largest heat pump anyway. (4/20/07)
                // Use 12000 because that is a reasonable 3 ton size.
                dsCCoil.wsphcoeff.Vairrefcool = dsAirSys.Air2.Value[0];
                dsCCoil.wsphcoeff.Vairrefheat = dsAirSys.Air2.Value[0];
            }
            // Water flows and design input powers scale linearly per 12000 of DX value; 36000
            // gives water flows of 9, cooling power 1.461 and heating power 1.968.
            dsCCoil.wsphcoeff.Vwaterrefcool = 3 * (dsCCoil.DX.DirectX.Value[0] / 12000);
            dsCCoil.wsphcoeff.Vwaterrefheat = 3 * (dsCCoil.DX.DirectX.Value[0] / 12000);
            dsCCoil.wsphcoeff.PowerIndesigncool = 0.487 * dsCCoil.DX.DirectX.Value[0] / 12000;
            dsCCoil.wsphcoeff.PowerIndesignheat = 0.656 * dsCCoil.DX.DirectX.Value[0] / 12000;

            // Five coefficients go into each curve and six into the sensible curve, which matches
            // the array sizes in WSHPsimplecoefficients.
            dsCCoil.wsphcoeff.Capacitycool[0] = -1.932;
            dsCCoil.wsphcoeff.Capacitycool[1] = 5.0802;
            dsCCoil.wsphcoeff.Capacitycool[2] = -2.378;
            dsCCoil.wsphcoeff.Capacitycool[3] = 0.1405;
            dsCCoil.wsphcoeff.Capacitycool[4] = 0.030357;

            dsCCoil.wsphcoeff.Powercool[0] = -7.8366;
            dsCCoil.wsphcoeff.Powercool[1] = 0.0;
            dsCCoil.wsphcoeff.Powercool[2] = 8.5262974;
            dsCCoil.wsphcoeff.Powercool[3] = 0.0;
            dsCCoil.wsphcoeff.Powercool[4] = -0.128236;

            dsCCoil.wsphcoeff.Capacitysensible[0] = 1.1344;
            dsCCoil.wsphcoeff.Capacitysensible[1] = 23.029;
            dsCCoil.wsphcoeff.Capacitysensible[2] = -23.6;
            dsCCoil.wsphcoeff.Capacitysensible[3] = -0.584;
            dsCCoil.wsphcoeff.Capacitysensible[4] = 0.3882;
            dsCCoil.wsphcoeff.Capacitysensible[5] = 0.0252;

            dsCCoil.wsphcoeff.Capacityheat[0] = -5.105;
            dsCCoil.wsphcoeff.Capacityheat[1] = -0.88;
            dsCCoil.wsphcoeff.Capacityheat[2] = 6.7467;
            dsCCoil.wsphcoeff.Capacityheat[3] = 0.0721;
            dsCCoil.wsphcoeff.Capacityheat[4] = 0.1527;

            dsCCoil.wsphcoeff.Powerheat[0] = -8.071;
            dsCCoil.wsphcoeff.Powerheat[1] = 6.7222;
            dsCCoil.wsphcoeff.Powerheat[2] = 2.4206;
            dsCCoil.wsphcoeff.Powerheat[3] = -0.396;
            dsCCoil.wsphcoeff.Powerheat[4] = 0.0576;

            // Only this value is kept when it is already nonzero; every ground-loop field below is
            // overwritten unconditionally.
            if (dsCCoil.vgshpcoeff.alphas[0] == 0)
            {
                dsCCoil.vgshpcoeff.alphas[0] = 0.025;
            }

            dsCCoil.vgshpcoeff.depthbelowsurface = 2;
            dsCCoil.vgshpcoeff.ksoil[0] = 8.25;
            dsCCoil.vgshpcoeff.kpipe = 1.5;
            // nlayers is 1, so only index 0 of ksoil and Layerdepths is set.
            dsCCoil.vgshpcoeff.Layerdepths[0] = 1000;
            dsCCoil.vgshpcoeff.nlayers = 1;
            dsCCoil.vgshpcoeff.Pipeod = 1.315;
            dsCCoil.vgshpcoeff.pipethickness = 0.0775;
            dsCCoil.vgshpcoeff.tubedepth = 150;
            dsCCoil.vgshpcoeff.Utubespacing = 1;
            dsCCoil.vgshpcoeff.Xspace = 30;
            dsCCoil.vgshpcoeff.Yspace = 30;

            double size1;
            double sizefactor;
            double rowsize;
            // Takes the larger of cooling design plus input power and heating design minus input
            // power. With 36000 for both loads and the powers above, cooling gives 36001.461 and
            // heating 35998.032, so the cooling figure is kept.
            size1 = dsCCoil.wsphcoeff.Qdesigncool + dsCCoil.wsphcoeff.PowerIndesigncool;
            if (dsCCoil.wsphcoeff.Qdesignheat
                - dsCCoil.wsphcoeff.PowerIndesignheat > size1)
            {
                size1 = dsCCoil.wsphcoeff.Qdesignheat
                - dsCCoil.wsphcoeff.PowerIndesignheat;
            }
            sizefactor = 1.0 / 300.0;
            // For example, 36000 gives 36000/12000*240/300 = 2.4, which rounds to 2. A value near
            // zero rounds to 0, and then the grid below gets no rows and no columns.
            size1 = Math.Round(size1 / 12000 * 240 * sizefactor);
            // The row count is the rounded square root of the rounded size; a size of 2 gives sqrt
            // 1.414, which is 1 row, and a size of 10 gives 3 rows.
            rowsize = Convert.ToInt32(Math.Round(Math.Sqrt(size1)));
            double row;
            row = rowsize;
            double col;
            // The guard avoids dividing by zero. Columns are the rounded size divided by rows, so
            // 2/1 gives 2 columns and 10/3 gives 3, which makes a 3x3 grid for a size of 10.
            col = row > 0 ? Convert.ToInt32(Math.Round(size1 / row, 0)) : 0;
            size = Convert.ToInt32(size1);
            nrows = Convert.ToInt32(row);
            mcols = Convert.ToInt32(col);
            // Only the row and column counts are written back to vgshpcoeff.
            dsCCoil.vgshpcoeff.nrows = nrows;
            dsCCoil.vgshpcoeff.mcolumns = mcols;
        }

    }
}
