/*
 * Copies system and plant data field by field into newly constructed objects, and splits a
 * multi-zone system into single-zone systems. equatesystemsexceptzones copies the equipment,
 * schedule and air-system settings that do not belong to a single zone. splitforzones calls it
 * once per output and then gives that output one connected zone, while equatesystems calls it once
 * and then copies every connected zone. equateplants and equateplants2 copy plant data
 * identically, the first then rewriting two system-connection flags. Nested targets must already
 * exist in the new objects; only zone parameter objects are created here.
 */
namespace ZoneLoadsLib
{     
    /// <summary>
    /// Holds no fields, so its methods can be called in any order on one instance.
    /// </summary>
    public class equateclassforzll
    {        
        /// <summary>
        /// Returns system1.nZones new systems. Each is a copy of the shared settings carrying one
        /// of the source's connected zones at that zone's original slot, with airflow and the DX
        /// value at index 0 rescaled to that zone.
        /// </summary>
        public SystemDatas[] splitforzones(SystemDatas system1)
        {
            // Fixed count of zone slots; ZoneConnect and zonenames on the source must have at
            // least this many entries or indexing fails.
            int n = 100;
            string[] zoneconnect = new string[n];
            // Per-slot state: -1 for an unconnected slot, 0 for a connected slot not yet handed
            // out, 1 once an output system has taken it.
            int[] used = new int[n];
           
            for (int i = 0; i < n; i++)
            {
                if (system1.StoZ.ZoneConnect[i] == true)
                {
                    zoneconnect[i] = system1.dsAirSys.zonenames[i];
                    used[i] = 0;
                }
                else
                {
                    used[i] = -1;
                }
            }
            
            // The output count comes from nZones, not from counting ZoneConnect flags. With more
            // outputs than connected slots the extra systems get no zone; with fewer, the later
            // connected slots are never assigned.
            int nzones = system1.nZones;
           
            SystemDatas[] system = new SystemDatas[nzones];
           
            for (int i = 0; i < nzones; i++)
            {
            
                // A new SystemDatas is built for each output, so the zone writes below for one
                // output land in a different object from the next output's.
                system[i] = equatesystemsexceptzones(system1);
                
                // Names each output after the source plus a 1-based position, so for a source
                // named S the third output is named S,3.
                system[i].SetName(system1.SysName+","+(i+1));
                
                system[i].dsAirSys.nzones = 1;
                
                // Both zone counts are set to 1 even when no unassigned connected slot remains for
                // this output.
                system[i].nZones = 1;
                // Set after the first match so the scan over all 100 slots hands at most one zone
                // to this output; later matches are skipped even though the loop keeps running.
                bool keepgoing = false;
                for (int j = 0; j < n; j++)
                {
                    // Picks the lowest-numbered connected slot not yet taken. With connected slots
                    // 2, 5 and 9 and nZones 3, outputs 0, 1 and 2 receive slots 2, 5 and 9.
                    if (used[j] == 0 && keepgoing == false)
                    {
                        // The zone stays at index j in every per-zone array rather than moving to
                        // 0, and its ZoneConnect flag at j is the only ZoneConnect entry this
                        // method sets on the output.
                        system[i].dsAirSys.zonenames[j] = system1.dsAirSys.zonenames[j];
                        system[i].dsAirSys.Air2.BoosterFan[j, 0] = system1.dsAirSys.Air2.BoosterFan[j, 0];
                        system[i].dsAirSys.Air2.BoosterFan[j, 1] = system1.dsAirSys.Air2.BoosterFan[j, 1];
                       
                        // A new zone parameter object is created at slot j and filled field by
                        // field, so the output does not hold the source's DataSysZoneParms
                        // instance.
                        system[i].dsZoneParms[j] = new DataSysZoneParms();
                        system[i].dsZoneParms[j].Multiplier = system1.dsZoneParms[j].Multiplier;
                        system[i].dsZoneParms[j].SupplyCFM = system1.dsZoneParms[j].SupplyCFM;
                        system[i].dsZoneParms[j].ExhaustCFM = system1.dsZoneParms[j].ExhaustCFM;
                        system[i].dsZoneParms[j].cfmPerPerson = system1.dsZoneParms[j].cfmPerPerson;
                        system[i].dsZoneParms[j].cfmPerSqFoot = system1.dsZoneParms[j].cfmPerSqFoot;
                        system[i].StoZ.ZoneConnect[j]= system1.StoZ.ZoneConnect[j];
                        // The output's Air2.Value slots 0 and 2 take the zone's supply and exhaust
                        // CFM in place of the whole-system values copied by
                        // equatesystemsexceptzones.
                        system[i].dsAirSys.Air2.Value[0] = system1.dsZoneParms[j].SupplyCFM;
                        system[i].dsAirSys.Air2.Value[2] = system1.dsZoneParms[j].ExhaustCFM;
                        // Scales the source DX value at index 0 by zone supply over system supply,
                        // e.g. 60000 × 2000 / 8000 = 15000. The divisor is read from system1, not
                        // from the copy whose slot 0 was just overwritten, so the order of these
                        // lines does not change the ratio. That source value must be nonzero.
                        system[i].dsCCoil.DX.DirectX.Value[0] = system1.dsCCoil.DX.DirectX.Value[0] * (system1.dsZoneParms[j].SupplyCFM / system1.dsAirSys.Air2.Value[0]);
                        // Marks the slot taken so the next output's scan skips it.
                        used[j] = 1;
                        keepgoing = true;

                    }
                }
            }
          

            // Every index below nzones holds a system built in the loop, so no entry is null; an
            // nZones of zero returns an empty array.
            return system;
        }
        /// <summary>
        /// Builds a new SystemDatas and copies everything except per-zone data. Zone names, booster
        /// fans, zone parameters, ZoneConnect flags and zone counts are left as the constructor set
        /// them, for the caller to fill.
        /// </summary>
        public SystemDatas equatesystemsexceptzones(SystemDatas system1)
        {
            SystemDatas system = new SystemDatas();

            // SysName is assigned directly here; splitforzones later renames each output through
            // SetName.
            system.SysName = system1.SysName;

            system.ChilledWaterSystem = system1.ChilledWaterSystem;

            system.dsRHCoil.SystemName = system1.dsRHCoil.SystemName;
            system.dsRHCoil.coilType = system1.dsRHCoil.coilType;
            system.dsRHCoil.Sched.BurnerEfficiency = system1.dsRHCoil.Sched.BurnerEfficiency;
            system.dsRHCoil.reheatflag = system1.dsRHCoil.reheatflag;
            system.dsRHCoil.reheatamount = system1.dsRHCoil.reheatamount;
            system.dsRHCoil.maxheatingcap = system1.dsRHCoil.maxheatingcap;
            system.dsRHCoil.heatingunits = system1.dsRHCoil.heatingunits;
            // Schedule flags are copied as two rows of twelve entries; the same 2 by 12 shape
            // recurs below for the fan, the other coils and the outside-air schedule data.
            for (int i = 0; i < 12; i++)
            {
                system.dsRHCoil.Sched.IsOn[0, i] = system1.dsRHCoil.Sched.IsOn[0, i];
                system.dsRHCoil.Sched.IsOn[1, i] = system1.dsRHCoil.Sched.IsOn[1, i];
            }
            system.dsPHCoil.SystemName = system1.dsPHCoil.SystemName;
            system.dsPHCoil.SystemName = system1.dsPHCoil.SystemName;
            for (int i = 0; i < 12; i++)
            {
                system.dsPHCoil.Sched.IsOn[0, i] = system1.dsPHCoil.Sched.IsOn[0, i];
                system.dsPHCoil.Sched.IsOn[1, i] = system1.dsPHCoil.Sched.IsOn[1, i];
            }
            system.dsHRecov.SystemName = system1.dsHRecov.SystemName;
            system.dsHRecov.recovType = system1.dsHRecov.recovType;
            system.dsHRecov.Exchanger.Value[0] = system1.dsHRecov.Exchanger.Value[0];
            system.dsHRecov.Exchanger.Value[1] = system1.dsHRecov.Exchanger.Value[1];
            system.dsOutsideAir.SystemName = system1.dsOutsideAir.SystemName;
            system.dsOutsideAir.controlType = system1.dsOutsideAir.controlType;
            system.dsOutsideAir.SatPar.Value[0] = system1.dsOutsideAir.SatPar.Value[0];
            system.dsOutsideAir.SatPar.Value[1] = system1.dsOutsideAir.SatPar.Value[1];
            system.dsOutsideAir.SatPar.Value[2] = system1.dsOutsideAir.SatPar.Value[2];
            for (int i = 0; i < 2; i++)
            {
                for (int j = 0; j < 12; j++)
                {
                    system.dsOutsideAir.Sched.data[i, j] = system1.dsOutsideAir.Sched.data[i, j];

                }
            }

            system.dsHCoil.SystemName = system1.dsHCoil.SystemName;
            system.dsHCoil.coilType = system1.dsHCoil.coilType;
            system.dsHCoil.controlType = system1.dsHCoil.controlType;
            system.dsHCoil.Ramp.TopcoilTemp = system1.dsHCoil.Ramp.TopcoilTemp;
            system.dsHCoil.Ramp.FloorCoilTemp = system1.dsHCoil.Ramp.FloorCoilTemp;
            system.dsHCoil.Ramp.TopOutsideTemp = system1.dsHCoil.Ramp.TopOutsideTemp;
            system.dsHCoil.Ramp.FloorOutsideTemp = system1.dsHCoil.Ramp.FloorOutsideTemp;
            system.dsHCoil.Ramp.MaxCoil = system1.dsHCoil.Ramp.MaxCoil;
            system.dsHCoil.Sched.BurnerEfficiency = system1.dsHCoil.Sched.BurnerEfficiency;
            system.dsHCoil.reheatflag = system1.dsHCoil.reheatflag;
            system.dsHCoil.reheatamount = system1.dsHCoil.reheatamount;
            for (int i = 0; i < 12; i++)
            {
                system.dsHCoil.Sched.IsOn[0, i] = system1.dsHCoil.Sched.IsOn[0, i];
                system.dsHCoil.Sched.IsOn[1, i] = system1.dsHCoil.Sched.IsOn[1, i];

            }
            system.dsFan.SystemName = system1.dsFan.SystemName;
            system.dsFan.controlType = system1.dsFan.controlType;
            system.dsFan.fanType = system1.dsFan.fanType;
            system.dsFan.IsConstantVolume = system1.dsFan.IsConstantVolume;
            for (int i = 0; i < 2; i++)
            {
                for (int j = 0; j < 12; j++)
                {
                    system.dsFan.Sched.IsOn[i, j] = system1.dsFan.Sched.IsOn[i, j];

                }
            }
            // All twelve fan specification values are copied, matching nSFDValues.
            for (int i = 0; i < 12; i++)
            {
                system.dsFan.fanSpec.Value[i] = system1.dsFan.fanSpec.Value[i];
            }

            for (int i = 0; i < 3; i++)
                system.dsFan.fanSpec.CombinedEffProduct[i] = system1.dsFan.fanSpec.CombinedEffProduct[i];

            // The part-load ratio name and info are assigned as whole fields, with no per-entry
            // loop.
            system.dsFan.PLRatios.plrinfo = system1.dsFan.PLRatios.plrinfo;
            system.dsFan.PLRatios.plrname = system1.dsFan.PLRatios.plrname;
            system.dsCCoil.SystemName = system1.dsCCoil.SystemName;
            system.dsCCoil.coilType = system1.dsCCoil.coilType;
            system.dsCCoil.controlType = system1.dsCCoil.controlType;
            for (int i = 0; i < 12; i++)
            {
                system.dsCCoil.Sched.IsOn[0, i] = system1.dsCCoil.Sched.IsOn[0, i];
                system.dsCCoil.Sched.IsOn[1, i] = system1.dsCCoil.Sched.IsOn[1, i];

            }
            system.dsCCoil.HeatPump.SystemName = system1.dsCCoil.HeatPump.SystemName;
            // HPDataSets is assigned as a single field rather than element by element.
            system.dsCCoil.HeatPump.HPDataSets = system1.dsCCoil.HeatPump.HPDataSets;

            system.dsCCoil.HeatPump.HeatPumpFlag = system1.dsCCoil.HeatPump.HeatPumpFlag;
            system.dsCCoil.HeatPump.HPShutOffTemp = system1.dsCCoil.HeatPump.HPShutOffTemp;
            // The heat-pump Value table is copied as 3 rows by 10 columns, thirty entries in all.
            for (int i = 0; i < 3; i++)
            {
                for (int j = 0; j < 10; j++)
                {
                    system.dsCCoil.HeatPump.Value[i, j] = system1.dsCCoil.HeatPump.Value[i, j];

                }
            }
            system.dsCCoil.WWSched.SystemName = system1.dsCCoil.WWSched.SystemName;

            for (int j = 0; j < 12; j++)
            {
                system.dsCCoil.WWSched.data[j] = system1.dsCCoil.WWSched.data[j];

            }
          
               
            system.dsCCoil.Ramp.FloorCoilTemp = system1.dsCCoil.Ramp.FloorCoilTemp;
            system.dsCCoil.Ramp.FloorOutsideTemp = system1.dsCCoil.Ramp.FloorOutsideTemp;
            system.dsCCoil.Ramp.TopcoilTemp = system1.dsCCoil.Ramp.TopcoilTemp;
            system.dsCCoil.Ramp.TopOutsideTemp = system1.dsCCoil.Ramp.TopOutsideTemp;
            system.dsCCoil.DX.SystemName = system1.dsCCoil.DX.SystemName;
            // All 17 DX values are copied, including index 0, which splitforzones then rescales
            // per zone.
            for (int i = 0; i < 17; i++)
            {
                system.dsCCoil.DX.DirectX.Value[i] = system1.dsCCoil.DX.DirectX.Value[i];
            }
            system.dsCCoil.DX.DirectX.condenserfancontrol = system1.dsCCoil.DX.DirectX.condenserfancontrol;
            system.dsCCoil.DX.DirectX.condenserkwperton = system1.dsCCoil.DX.DirectX.condenserkwperton;
            system.dsCCoil.DX.DirectX.condenserpumpkwperton = system1.dsCCoil.DX.DirectX.condenserpumpkwperton;

            system.dsCCoil.DX.Weather.OutsideDryBulbMax = system1.dsCCoil.DX.Weather.OutsideDryBulbMax;
            system.dsCCoil.DX.Weather.OutsideDryBulbMin = system1.dsCCoil.DX.Weather.OutsideDryBulbMin;
            system.dsCCoil.DX.Weather.OutsideWetBulbMax = system1.dsCCoil.DX.Weather.OutsideWetBulbMax;
            
            system.dsCCoil.DX.DXPLRatios.dxplrname = system1.dsCCoil.DX.DXPLRatios.dxplrname;
            system.dsCCoil.DX.DXPLRatios.dxplrinfo = system1.dsCCoil.DX.DXPLRatios.dxplrinfo;
            system.dsCCoil.DX.SSTData.coiltype = system1.dsCCoil.DX.SSTData.coiltype;
            system.dsCCoil.DX.SSTData.floorcoiltemp = system1.dsCCoil.DX.SSTData.floorcoiltemp;
            system.dsCCoil.DX.SSTData.supplyfanefficiency = system1.dsCCoil.DX.SSTData.supplyfanefficiency;
            system.dsCCoil.DX.SSTData.supplyfantotalpressure = system1.dsCCoil.DX.SSTData.supplyfantotalpressure;
            system.dsCCoil.DX.SSTData.systemindex = system1.dsCCoil.DX.SSTData.systemindex;
            // The wsphcoeff and vgshpcoeff sets are copied by their own methods, called on the new
            // object's members with the source's members as argument.
            system.dsCCoil.wsphcoeff.equatetowshpcoeff(system1.dsCCoil.wsphcoeff);
            system.dsCCoil.vgshpcoeff.equateVgshp(system1.dsCCoil.vgshpcoeff);
            system.dsAirSys.SystemName = system1.dsAirSys.SystemName;
            for (int i = 0; i < 2; i++)
            {
                for (int j = 0; j < 3; j++)
                {
                    system.dsAirSys.Air1.OccSched[i, j] = system1.dsAirSys.Air1.OccSched[i, j];
                }
            }
            for (int i = 0; i < 4; i++)
            {
                system.dsAirSys.Air1.SetPoint[i] = system1.dsAirSys.Air1.SetPoint[i];
            }
            // Six Air2 values are copied; splitforzones then overwrites indices 0 and 2 for each
            // zone.
            for (int i = 0; i < 6; i++)
            {
                system.dsAirSys.Air2.Value[i] = system1.dsAirSys.Air2.Value[i];
            }
            system.dsAirSys.SupplyTempDiff = system1.dsAirSys.SupplyTempDiff;
            system.dsAirSys.systemIndex = system1.dsAirSys.systemIndex;
            system.dsAirSys.IOindex = system1.dsAirSys.IOindex;

            // The bound is the new object's nsubsystems as its constructor set it, not the
            // source's count, so the source must have at least that many subsystems.
            for (int i = 0; i < system.nsubsystems; i++)
            {
                system.subsystems[i].fractionalairflow = system1.subsystems[i].fractionalairflow;
                system.subsystems[i].fractionalcapacity = system1.subsystems[i].fractionalcapacity;
            }

            return system;
        }
        /// <summary>
        /// Returns a copy of the whole system. Shared settings come from equatesystemsexceptzones,
        /// then every connected zone is copied at its original slot. Zone counts are taken
        /// unchanged from the source, with no airflow or capacity rescaling.
        /// </summary>
        public SystemDatas equatesystems(SystemDatas system1)
        {
            SystemDatas system = new SystemDatas();
            // The object from equatesystemsexceptzones becomes the result, and the zone data below
            // is layered onto it.
            system = equatesystemsexceptzones(system1);
            system.dsAirSys.nzones = system1.dsAirSys.nzones;

            system.nZones = system1.nZones;
            // Copies every slot whose ZoneConnect is set, so unconnected slots in the copy keep
            // whatever the constructor gave them; like splitforzones, this assumes 100 slots.
            for (int i = 0; i < 100; i++)
            {

                if (system1.StoZ.ZoneConnect[i])
                {

                    system.dsAirSys.zonenames[i] = system1.dsAirSys.zonenames[i];
                    system.dsAirSys.Air2.BoosterFan[i, 0] = system1.dsAirSys.Air2.BoosterFan[i, 0];
                    system.dsAirSys.Air2.BoosterFan[i, 1] = system1.dsAirSys.Air2.BoosterFan[i, 1];

                    // A fresh zone parameter object per connected slot keeps the copy from holding
                    // the source's instances.
                    system.dsZoneParms[i] = new DataSysZoneParms();
                    system.dsZoneParms[i].Multiplier = system1.dsZoneParms[i].Multiplier;
                    system.dsZoneParms[i].SupplyCFM = system1.dsZoneParms[i].SupplyCFM;
                    system.dsZoneParms[i].ExhaustCFM = system1.dsZoneParms[i].ExhaustCFM;
                    system.dsZoneParms[i].cfmPerPerson = system1.dsZoneParms[i].cfmPerPerson;
                    system.dsZoneParms[i].cfmPerSqFoot = system1.dsZoneParms[i].cfmPerSqFoot;
                    system.StoZ.ZoneConnect[i] = system1.StoZ.ZoneConnect[i];
                }
            }
           

            

            return system;
        }
        /// <summary>
        /// Copies a plant into a new PlantDatas, then forces system connection slot 0 off and slot
        /// 1 on; otherwise it matches equateplants2.
        /// </summary>
        public PlantDatas equateplants(PlantDatas plant1)
        {
            PlantDatas plant = new PlantDatas();

            plant.PlantName = plant1.PlantName;
            plant.SetName(plant1.PlantName);
            plant.dpParms.nChillers = plant1.dpParms.nChillers;
            plant.dpParms.nSystems = plant1.dpParms.nSystems;
            plant.dpParms.nBoilers = plant1.dpParms.nBoilers;
            plant.dpParms.HasThermalStorage = plant1.dpParms.HasThermalStorage;
            // All 50 multiplier entries are copied, whatever nSystems holds.
            for (int i = 0; i < 50; i++)
            {
                plant.dpParms.Multiplier[i] = plant1.dpParms.Multiplier[i];
            }
            
            plant.dpCosts.PlantName = plant1.dpCosts.PlantName;
            for (int i = 0; i < 2; i++)
            {
                plant.dpCosts.Value[i] = plant1.dpCosts.Value[i];
            }
            // Copies 12 × 3 × 24 = 864 peak-setting entries.
            for (int i = 0; i < 12; i++)
                for (int j = 0; j < 3; j++)
                    for (int ii = 0; ii < 24; ii++)
                        plant.dpCosts.edd.PeakSetting[i, j, ii] = plant1.dpCosts.edd.PeakSetting[i, j, ii];
            for (int i = 0; i < 3; i++)
                plant.dpCosts.UtilityCode[i] = plant1.dpCosts.UtilityCode[i];
            plant.dpAllSchedules.PlantName = plant1.dpAllSchedules.PlantName;
            for (int i = 0; i < 2; i++)
            {
                for (int j = 0; j < 12; j++)
                {
                    plant.dpAllSchedules.Chiller.IsOn[i, j] = plant1.dpAllSchedules.Chiller.IsOn[i, j];
                    plant.dpAllSchedules.Boiler.IsOn[i, j] = plant1.dpAllSchedules.Boiler.IsOn[i, j];
                    plant.dpAllSchedules.DomesticHW.Value[i, j] = plant1.dpAllSchedules.DomesticHW.Value[i, j];
                    plant.dpAllSchedules.MiscElectric.Value[i, j] = plant1.dpAllSchedules.MiscElectric.Value[i, j];

                }
            }
            plant.dpAllSchedules.HasBoiler = plant1.dpAllSchedules.HasBoiler;
            plant.dpAllSchedules.HasChiller = plant1.dpAllSchedules.HasChiller;
            plant.dpBoilers.PlantName = plant1.dpBoilers.PlantName;
            plant.dpBoilers.nBoilers = plant1.dpBoilers.nBoilers;
            for (int i = 0; i < 6; i++)
            {
                plant.dpBoilers.BoilerPlant.Value[i] = plant1.dpBoilers.BoilerPlant.Value[i];
            }
            // All ten boiler slots are copied regardless of nBoilers, so unused slots carry over
            // too.
            for (int i = 0; i < 10; i++)
            {
                plant.dpBoilers.IndBoiler[i].BoilerNum = plant1.dpBoilers.IndBoiler[i].BoilerNum;
                plant.dpBoilers.IndBoiler[i].fuelType = plant1.dpBoilers.IndBoiler[i].fuelType;

                for (int j = 0; j < 4; j++)
                {
                    plant.dpBoilers.IndBoiler[i].Value[j] = plant1.dpBoilers.IndBoiler[i].Value[j];
                }
            }
            // Thermal storage priority and its four values are copied whether or not
            // HasThermalStorage is set.
            plant.dpThermalStorage.PlantName = plant1.dpThermalStorage.PlantName;
            plant.dpThermalStorage.Priority = plant1.dpThermalStorage.Priority;
            for (int i = 0; i < 4; i++)
            {
                plant.dpThermalStorage.Value[i] = plant1.dpThermalStorage.Value[i];
            }
           
            plant.dpChillers.PlantName = plant1.dpChillers.PlantName;
            plant.dpChillers.nChillers = plant1.dpChillers.nChillers;
            // All ten chiller slots are copied regardless of nChillers. Each slot's scalar fields,
            // its 3 values, 4 KWTonValue and 4 chHeatRej.Value entries, and 12 WWSched entries are
            // transferred.
            for (int i = 0; i < 10; i++)
            {
                plant.dpChillers.IndChiller[i].ChillerNum = plant1.dpChillers.IndChiller[i].ChillerNum;
                plant.dpChillers.IndChiller[i].HeatRecChiller = plant1.dpChillers.IndChiller[i].HeatRecChiller;
                plant.dpChillers.IndChiller[i].compressortype = plant1.dpChillers.IndChiller[i].compressortype;

                for (int j = 0; j < 3; j++)
                {
                    plant.dpChillers.IndChiller[i].Value[j] = plant1.dpChillers.IndChiller[i].Value[j];
                }
                for (int j = 0; j < 4; j++)
                {
                    plant.dpChillers.IndChiller[i].chHeatRej.KWTonValue[j] = plant1.dpChillers.IndChiller[i].chHeatRej.KWTonValue[j];
                    plant.dpChillers.IndChiller[i].chHeatRej.Value[j] = plant1.dpChillers.IndChiller[i].chHeatRej.Value[j];
                }
                plant.dpChillers.IndChiller[i].chDrive.DriveEff = plant1.dpChillers.IndChiller[i].chDrive.DriveEff;
                plant.dpChillers.IndChiller[i].chDrive.driveType = plant1.dpChillers.IndChiller[i].chDrive.driveType;
                plant.dpChillers.IndChiller[i].chHeatRej.heatrejType = plant1.dpChillers.IndChiller[i].chHeatRej.heatrejType;
                plant.dpChillers.IndChiller[i].chillerType = plant1.dpChillers.IndChiller[i].chillerType;
                for (int j = 0; j < 12; j++)
                    plant.dpChillers.IndChiller[i].WWSched.data[j] = plant1.dpChillers.IndChiller[i].WWSched.data[j];
            }
           
            plant.dpChillers.ChillerPlant.AbsorpOn = plant1.dpChillers.ChillerPlant.AbsorpOn;
            plant.dpChillers.ChillerPlant.CompressOn = plant1.dpChillers.ChillerPlant.CompressOn;
            // Thirteen chiller plant values and then three chpumppwr entries are copied.
            for (int i = 0; i < 13; i++)
            {
                plant.dpChillers.ChillerPlant.Value[i] = plant1.dpChillers.ChillerPlant.Value[i];
            }
            for (int i = 0; i < 3; i++)
            {
                plant.dpChillers.ChillerPlant.chpumppwr[i] = plant1.dpChillers.ChillerPlant.chpumppwr[i];
            }
            
            plant.dpChillers.DXPLRatios.dxplrname = plant1.dpChillers.DXPLRatios.dxplrname;
            plant.dpChillers.DXPLRatios.dxplrinfo = plant1.dpChillers.DXPLRatios.dxplrinfo;
            // Connection flags for all 50 system slots are copied first, then two of them are
            // rewritten below.
            for (int i = 0; i < 50; i++)
            {
                plant.PtoS.SystemConnect[i] = plant1.PtoS.SystemConnect[i];
            }
            // Whatever the source held, slot 0 is cleared and slot 1 is set, so the copy is
            // connected to system slot 1 and not to slot 0; slots 2 to 49 keep the source's
            // values.
            plant.PtoS.SystemConnect[0] = false;
            plant.PtoS.SystemConnect[1] = true;
            return plant;
        }

        /// <summary>
        /// Same field-by-field plant copy as equateplants, but the system connection flags are left
        /// exactly as in the source.
        /// </summary>
        public PlantDatas equateplants2(PlantDatas plant1)
        {
            PlantDatas plant = new PlantDatas();

            plant.PlantName = plant1.PlantName;
            plant.SetName(plant1.PlantName);
            plant.dpParms.nChillers = plant1.dpParms.nChillers;
            plant.dpParms.nSystems = plant1.dpParms.nSystems;
            plant.dpParms.nBoilers = plant1.dpParms.nBoilers;
            plant.dpParms.HasThermalStorage = plant1.dpParms.HasThermalStorage;
           
            // Fifty multiplier entries, the same fixed bound as the connection flags at the end.
            for (int i = 0; i < 50; i++)
            {
                plant.dpParms.Multiplier[i] = plant1.dpParms.Multiplier[i];
            }

            plant.dpCosts.PlantName = plant1.dpCosts.PlantName;
            for (int i = 0; i < 2; i++)
            {
                plant.dpCosts.Value[i] = plant1.dpCosts.Value[i];
            }
            for (int i = 0; i < 12; i++)
                for (int j = 0; j < 3; j++)
                    for (int ii = 0; ii < 24; ii++)
                        plant.dpCosts.edd.PeakSetting[i, j, ii] = plant1.dpCosts.edd.PeakSetting[i, j, ii];
            for (int i = 0; i < 3; i++)
                plant.dpCosts.UtilityCode[i] = plant1.dpCosts.UtilityCode[i];
            plant.dpAllSchedules.PlantName = plant1.dpAllSchedules.PlantName;
            for (int i = 0; i < 2; i++)
            {
                for (int j = 0; j < 12; j++)
                {
                    plant.dpAllSchedules.Chiller.IsOn[i, j] = plant1.dpAllSchedules.Chiller.IsOn[i, j];
                    plant.dpAllSchedules.Boiler.IsOn[i, j] = plant1.dpAllSchedules.Boiler.IsOn[i, j];
                    plant.dpAllSchedules.DomesticHW.Value[i, j] = plant1.dpAllSchedules.DomesticHW.Value[i, j];
                    plant.dpAllSchedules.MiscElectric.Value[i, j] = plant1.dpAllSchedules.MiscElectric.Value[i, j];

                }
            }
            plant.dpAllSchedules.HasBoiler = plant1.dpAllSchedules.HasBoiler;
            plant.dpAllSchedules.HasChiller = plant1.dpAllSchedules.HasChiller;
            plant.dpBoilers.PlantName = plant1.dpBoilers.PlantName;
            plant.dpBoilers.nBoilers = plant1.dpBoilers.nBoilers;
            for (int i = 0; i < 6; i++)
            {
                plant.dpBoilers.BoilerPlant.Value[i] = plant1.dpBoilers.BoilerPlant.Value[i];
            }
            for (int i = 0; i < 10; i++)
            {
                plant.dpBoilers.IndBoiler[i].BoilerNum = plant1.dpBoilers.IndBoiler[i].BoilerNum;
                plant.dpBoilers.IndBoiler[i].fuelType = plant1.dpBoilers.IndBoiler[i].fuelType;

                for (int j = 0; j < 4; j++)
                {
                    plant.dpBoilers.IndBoiler[i].Value[j] = plant1.dpBoilers.IndBoiler[i].Value[j];
                }
            }
            plant.dpThermalStorage.PlantName = plant1.dpThermalStorage.PlantName;
            plant.dpThermalStorage.Priority = plant1.dpThermalStorage.Priority;
            for (int i = 0; i < 4; i++)
            {
                plant.dpThermalStorage.Value[i] = plant1.dpThermalStorage.Value[i];
            }

            plant.dpChillers.PlantName = plant1.dpChillers.PlantName;
            plant.dpChillers.nChillers = plant1.dpChillers.nChillers;
            // Chiller slots are copied the same way as in equateplants, all ten regardless of
            // nChillers.
            for (int i = 0; i < 10; i++)
            {
                plant.dpChillers.IndChiller[i].ChillerNum = plant1.dpChillers.IndChiller[i].ChillerNum;
                plant.dpChillers.IndChiller[i].HeatRecChiller = plant1.dpChillers.IndChiller[i].HeatRecChiller;
                plant.dpChillers.IndChiller[i].compressortype = plant1.dpChillers.IndChiller[i].compressortype;

                for (int j = 0; j < 3; j++)
                {
                    plant.dpChillers.IndChiller[i].Value[j] = plant1.dpChillers.IndChiller[i].Value[j];
                }
                for (int j = 0; j < 4; j++)
                {
                    plant.dpChillers.IndChiller[i].chHeatRej.KWTonValue[j] = plant1.dpChillers.IndChiller[i].chHeatRej.KWTonValue[j];
                    plant.dpChillers.IndChiller[i].chHeatRej.Value[j] = plant1.dpChillers.IndChiller[i].chHeatRej.Value[j];
                }
                plant.dpChillers.IndChiller[i].chDrive.DriveEff = plant1.dpChillers.IndChiller[i].chDrive.DriveEff;
                plant.dpChillers.IndChiller[i].chDrive.driveType = plant1.dpChillers.IndChiller[i].chDrive.driveType;
                plant.dpChillers.IndChiller[i].chHeatRej.heatrejType = plant1.dpChillers.IndChiller[i].chHeatRej.heatrejType;
                plant.dpChillers.IndChiller[i].chillerType = plant1.dpChillers.IndChiller[i].chillerType;
                for (int j = 0; j < 12; j++)
                    plant.dpChillers.IndChiller[i].WWSched.data[j] = plant1.dpChillers.IndChiller[i].WWSched.data[j];
            }

            plant.dpChillers.ChillerPlant.AbsorpOn = plant1.dpChillers.ChillerPlant.AbsorpOn;
            plant.dpChillers.ChillerPlant.CompressOn = plant1.dpChillers.ChillerPlant.CompressOn;
            for (int i = 0; i < 13; i++)
            {
                plant.dpChillers.ChillerPlant.Value[i] = plant1.dpChillers.ChillerPlant.Value[i];
            }
            for (int i = 0; i < 3; i++)
            {
                plant.dpChillers.ChillerPlant.chpumppwr[i] = plant1.dpChillers.ChillerPlant.chpumppwr[i];
            }

            plant.dpChillers.DXPLRatios.dxplrname = plant1.dpChillers.DXPLRatios.dxplrname;
            plant.dpChillers.DXPLRatios.dxplrinfo = plant1.dpChillers.DXPLRatios.dxplrinfo;
            // No flag is overridden after this loop, so a copy of a plant connected to systems 0
            // and 3 stays connected to exactly those.
            for (int i = 0; i < 50; i++)
            {
                plant.PtoS.SystemConnect[i] = plant1.PtoS.SystemConnect[i];
            }
          
            return plant;
        }
    }
}
