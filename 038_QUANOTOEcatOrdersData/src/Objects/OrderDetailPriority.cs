/*
 * Carries a job number and item number together with the item's old and new priority index.
 */
namespace QUANOTO.Ecat.Orders.Data.Objects
{
    public class OrderDetailPriority
    {
        public long JobID { get; set; }
        public long ItemNo { get; set; }
        public int NewIndex { get; set; }
        public int OldIndex { get; set; }
    }
}
