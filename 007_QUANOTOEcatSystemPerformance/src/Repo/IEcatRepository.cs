/*
 * Declares the catalogue lookups a performance run calls: listing ratings, heat wheel data for a
 * selection, the warranty multiplier, and blower, motor, shaft-ground and TEFC prices, plus the
 * engineering-data repository. Optional parameters default to empty strings or false, so callers
 * may leave them out.
 */
namespace QUANOTO.Ecat.SystemPerformance.Repo
{
    public interface IEcatRepository
    {
        AhriData GetAhriData();
        HeatwheelData GetHeatwheelData(string selection);
        double GetExtendedWarrantyMultiplier(string key = "");
        double GetPrice(int quantity, decimal controlsPrice, decimal spaPrice, bool skipWarranty = false, string lsterrors = "");
        double GetBlowerPrice(string fanCode, string typeCode);
        double GetMotorPrice(string MotorCode, string RPM, string Eff, string F5A = "", string F1B = "");
        double GetShaftGroundPrice(double motorHorsepower);
        double GetTEFCPrice(double motorHorsepower, string motorRPM);
        /// <summary>
        /// The engineering-data lookups (blower and motor prices) of the same catalogue.
        /// </summary>
        IEngineeringDataRepository EngineeringDataRepository { get; }
    }
}
