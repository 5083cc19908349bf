namespace ALVEREX
{
    /// <summary>
    /// Heat recovery device codes stored in DataSysHRecovDatas.recovType. The values follow the
    /// order of the device slots in HeatRecovery and SimpleHeatRecoveryForm (0 to 4).
    /// </summary>
    public static class RecovTypes
    {
        public const int NoHR = 0;
        public const int HeatWheel = 1;
        public const int HeatPipe = 2;
        public const int RunAround = 3;
        public const int Plate = 4;
    }
}
