/*
 * Holds a job ID and a job name, and instances come only from the static Create factory.
 */
namespace QUANOTO.Ecat.Orders.Data.Objects
{
    public class OrderHeader
    {
        public int JobID { get; set; }
        public string JobName { get; set; }

        private OrderHeader()
        {
        }

        public static OrderHeader Create()
        {
            return new OrderHeader();
        }
    }
}
