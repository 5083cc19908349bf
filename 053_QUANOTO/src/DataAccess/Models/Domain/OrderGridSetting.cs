/*
 * Records one order-grid column by name, with int selected and default flags.
 */
using System.ComponentModel.DataAnnotations;

namespace QUANOTO.DataAccess.Models.Domain
{
    public class OrderGridSetting : DomainObject
    {
        public string ColumnName { get; set; }
        public int IsSelected { get; set; }
        public int IsDefault { get; set; }

        public OrderGridSetting()
        {
        }
    }
}
