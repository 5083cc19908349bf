/*
 * Groups the parts of one air loop: the loop itself, its controller and availability manager
 * lists, a branch list, a supply fan, a detailed water cooling coil, a scheduled setpoint manager
 * and a node list. The single members are created at construction. Every array, though, is created
 * with all of its slots null, and each slot stays null until a caller assigns an object. The
 * arrays hold up to 8 water coil and 8 ventilation controllers, 6 managers of each availability
 * type and 100 branches.
 */
namespace EnergyPlusLibrary
{
    public class EPterminalreheatairloop
    {


        public EPAirLoopHVAC airloop = new EPAirLoopHVAC();
        public EPAirLoopHVACControllerList controllist = new EPAirLoopHVACControllerList();
        public EPWatercoilcontroller[] watercontrollers = new EPWatercoilcontroller[8];
        public EPMechanicalventilationcontroller[] mechventcontroller = new EPMechanicalventilationcontroller[8];
        public EPAvailabilitymanagerlist availabilitylist = new EPAvailabilitymanagerlist();

        public EPAvailabilityManagerScheduled[] availmansched = new EPAvailabilityManagerScheduled[6];
        public EPAvailabilityManagerScheduleON[] availmanschedon = new EPAvailabilityManagerScheduleON[6];
        public EPAvailabilityManagerScheduleOFF[] availmanschedoff = new EPAvailabilityManagerScheduleOFF[6];
        public EPAvailabilityManagerNightCycle[] availmannightcycle = new EPAvailabilityManagerNightCycle[6];
        public EPAvailabilityManagerDifferentialThermostat[] availmandifftherm = new EPAvailabilityManagerDifferentialThermostat[6];
        public EPAvailabilityManagerHighTempTurnOFF[] availmanhightempturnoff = new EPAvailabilityManagerHighTempTurnOFF[6];
        public EPAvailabilityManagerHighTempTurnON[] availmanhightempturnon = new EPAvailabilityManagerHighTempTurnON[6];
        public EPAvailabilityManagerLowTempTurnOFF[] availmanlowtempturnoff = new EPAvailabilityManagerLowTempTurnOFF[6];
        public EPAvailabilityManagerLowTempTurnON[] availmanlowtempturnon = new EPAvailabilityManagerLowTempTurnON[6];
        public EPAvailabilityManagerNightVent[] availmannightvent = new EPAvailabilityManagerNightVent[6];
        public EPAvailabilityManagerHybridVent[] availmanhybridvent = new EPAvailabilityManagerHybridVent[6];


        public EPBranchlist airloopbranchlist = new EPBranchlist();

        /// <summary>
        /// Capacity is fixed at 100; assigning index 100 or above throws IndexOutOfRangeException.
        /// </summary>
        public EPBranch[] branches = new EPBranch[100];

        public EPFan supplyfan = new EPFan();
        public EPcoolingcoilwaterdetailed coolingcoil = new EPcoolingcoilwaterdetailed();

        public EPSetpointmanagerScheduled setpointmanager = new EPSetpointmanagerScheduled();

        public epnodelist nodelist = new epnodelist();



    }






}
