/*
 * Wraps a single order id in a bindable object that raises a change notification when the id
 * changes.
 */
using QUANOTO.DataAccess.Models.Domain;
using CommunityToolkit.Mvvm.ComponentModel;

namespace QUANOTO.Ecat.CoreLib.Models
{
    public class SoldTo : ObservableObject
    {
        long _orderId;
        
        public long OrderId
        {
            get => _orderId;
            set => SetProperty(ref _orderId, value);
        }
    }
}
