/*
 * Holds one job ID, and the private constructor leaves Create as the only way to build one.
 */
namespace QUANOTO.Ecat.Orders.Data.Objects
{
    public class CEL_ModuleDetail
    {
        public int JobID { get; set; }

        private CEL_ModuleDetail()
        {
        }

        public static CEL_ModuleDetail Create()
        {
            return new CEL_ModuleDetail();
        }
    }
}
