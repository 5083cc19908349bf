/*
 * Has the same shape as CEL_ModuleDetail: one job ID, built only through the static Create
 * factory.
 */
namespace QUANOTO.Ecat.Orders.Data.Objects
{
    public class M3_ModuleDetail
    {
        public int JobID { get; set; }

        private M3_ModuleDetail()
        {
        }

        public static M3_ModuleDetail Create()
        {
            return new M3_ModuleDetail();
        }
    }
}
