namespace QUANOTO.Ecat.SystemPerformance.Repo
{
    public interface IEngineeringDataRepository
    {
        /// <summary>
        /// Unlike IEcatRepository, this method returns no data.
        /// </summary>
        void GetAhriData();
        /// <summary>
        /// Price of a blower by its catalogue fan code and fan-type code.
        /// </summary>
        decimal GetBlowerPrice(string fanCode, string typeCode);
        /// <summary>
        /// Price of a fan motor by its motor code, speed and efficiency class; the price row's ids
        /// come back through mrsId and mrsSpecId.
        /// </summary>
        decimal GetMotorPrice(ref string motorCode, ref string rpm, ref string eff, ref object mrsId, ref object mrsSpecId);
    }
}
