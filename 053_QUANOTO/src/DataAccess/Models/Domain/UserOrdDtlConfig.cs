/*
 * Keeps per-order-detail settings: an item number, the parent's GUID, its own GUID, an
 * IsHeatAirflowSynced flag held as an int, and a decimal price version. Every mapped property
 * assigns through the inherited Set, passing its own name, and the OrderDetail reference is left
 * out of mapping.
 */
using System.ComponentModel.DataAnnotations.Schema;

namespace QUANOTO.DataAccess.Models.Domain
{
    public class UserOrdDtlConfig : DomainObject
    {
        private long _itemNo;
        private string _orderDetailGUID;
        private string _userOrdDtlConfigGUID;
        private int _isHeatAirflowSynced;
        private decimal _priceVersion;

        public long ItemNo
        {
            get => _itemNo;
            set => Set(ref _itemNo, value, nameof(ItemNo));
        }


        public string OrderDetailGUID
        {
            get => _orderDetailGUID;
            set => Set(ref _orderDetailGUID, value, nameof(OrderDetailGUID));
        }


        public string UserOrdDtlConfigGUID
        {
            get => _userOrdDtlConfigGUID;
            set => Set(ref _userOrdDtlConfigGUID, value, nameof(UserOrdDtlConfigGUID));
        }


        public int IsHeatAirflowSynced
        {
            get => _isHeatAirflowSynced;
            set => Set(ref _isHeatAirflowSynced, value, nameof(IsHeatAirflowSynced));
        }

        public decimal PriceVersion
        {
            get => _priceVersion;
            set => Set(ref _priceVersion, value, nameof(PriceVersion));
        }
        [NotMapped]
        public OrderDetail OrderDetail { get; set; }

        public UserOrdDtlConfig()
        { }

        /// <summary>
        /// Runs this() first, then gives the record a new GUID and sets the sync flag to 1; the
        /// parameterless path leaves the flag at 0.
        /// </summary>
        public UserOrdDtlConfig(string orderDetailGuid) : this()
        {
            UserOrdDtlConfigGUID = System.Guid.NewGuid().ToString();
            OrderDetailGUID = orderDetailGuid;
            IsHeatAirflowSynced = 1;
        }
    }
}
