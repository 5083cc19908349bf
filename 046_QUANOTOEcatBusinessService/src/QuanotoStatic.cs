namespace QUANOTO.Ecat.BusinessService
{
    /// <summary>
    /// Process-wide switches of the eCat services; IsDebugMode makes the engine service log each
    /// run's feature string and operating conditions.
    /// </summary>
    public class QuanotoStatic
    {
        public static QuanotoStatic Instance { get; } = new QuanotoStatic();

        public bool IsDebugMode { get; set; }
    }
}
