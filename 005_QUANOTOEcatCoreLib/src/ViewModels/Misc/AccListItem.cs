using CommunityToolkit.Mvvm.ComponentModel;
using DBAccessories = QUANOTO.DataAccess.Models.Misc.Accessory;

namespace QUANOTO.Ecat.CoreLib.ViewModels.Misc
{
    /// <summary>
    /// An accessory (curb, part or custom line item) applied to a scenario with its quantity; stored
    /// as JSON in the order detail's SpecialInfo.
    /// </summary>
    public class AccListItem : ObservableObject
    {
        int _qty;

        public AccListItem() { }

        public AccListItem(DBAccessories accessory)
        {
            AccessoryID = accessory.AccessoryID;
            Category = accessory.Category;
            PartNumber = accessory.PartNumber;
            Description = accessory.Description;
            Price = accessory.Price;
        }

        public long AccessoryID { get; set; }
        public string Category { get; set; }
        public string PartNumber { get; set; }
        public string Description { get; set; }
        public decimal Price { get; set; }
        public string DtlGuid { get; set; }

        public int Qty
        {
            get => _qty;
            set => SetProperty(ref _qty, value);
        }
    }
}
