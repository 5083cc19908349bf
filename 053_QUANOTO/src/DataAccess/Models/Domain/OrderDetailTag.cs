/*
 * Stores a text tag attached to one order line. It is keyed by its own GUID, the order's and the
 * line's GUIDs, and an item number. Every stored property writes through the base class Set
 * helper. The OrderDetail reference is excluded from mapping and is only filled by code that loads
 * it.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace QUANOTO.DataAccess.Models.Domain
{
    public class OrderDetailTag : DomainObject
    {
        private string _orderDetailTagGUID;
        private string _orderGUID;
        private long? _itemNo;
        private string _orderDetailGUID;
        private string _tag;
        /// <summary>
        /// _isDeleted starts at 0, so a new tag is not marked deleted. Being nullable, it can still
        /// be set to null.
        /// </summary>
        private int? _isDeleted = 0;

        public OrderDetailTag()
        {
            
        }

        public string OrderDetailTagGUID
        {
            get => _orderDetailTagGUID;
            set => Set(ref _orderDetailTagGUID, value);
        }

        public string OrderGUID
        {
            get => _orderGUID;
            set => Set(ref _orderGUID, value);
        }

        public long? ItemNo
        {
            get => _itemNo;
            set => Set(ref _itemNo, value);
        }

        public string OrderDetailGUID
        {
            get => _orderDetailGUID;
            set => Set(ref _orderDetailGUID, value);
        }

        public string Tag
        {
            get => _tag;
            set => Set(ref _tag, value);
        }

        /// <summary>
        /// Since Tag was already "Tag" and the name migth be used for other things we
        /// decided to name this Deleted instead of a SoftDelete
        /// </summary>
        public int? IsDeleted
        {
            get => _isDeleted;
            set => Set(ref _isDeleted, value);
        }

        [NotMapped]
        public OrderDetail OrderDetail { get; set; }
    }
}
