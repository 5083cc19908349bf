namespace QUANOTO.Ecat.SystemPerformance.Repo
{
    public interface IEngineeringDataRepository
    {
        /// <summary>
        /// Unlike IEcatRepository, this method returns no data.
        /// </summary>
        void GetAhriData();
    }
}
