/*
 * Holds the job location address, city, state and zip together with an id and a
 * same-as-ship-address flag as a bindable object. Each setter goes through SetProperty, which
 * raises a change notification only when the new value differs from the stored one.
 */
using QUANOTO.DataAccess.Models.Domain;
using CommunityToolkit.Mvvm.ComponentModel;

namespace QUANOTO.Ecat.CoreLib.Models
{
    public class SameAsShipToInfo : ObservableObject
    {
        long _id;
        bool _isSameAsShipAddr;
        string? _jobLocationAddress;
        string? _jobLocationCity;
        string? _jobLocationState;
        string? _jobLocationZip;

        public long Id
        {
            get => _id;
            set => SetProperty(ref _id, value);
        }        
        
        /// <summary>
        /// Nothing in this class links the flag to the address fields; setting it neither copies
        /// nor clears them.
        /// </summary>
        public bool IsSameAsShipAddr
        {
            get => _isSameAsShipAddr;
            set => SetProperty(ref _isSameAsShipAddr, value);
        }        
        
        public string? JobLocationAddress
        {
            get => _jobLocationAddress;
            set => SetProperty(ref _jobLocationAddress, value);
        }        
        
        public string? JobLocationCity
        {
            get => _jobLocationCity;
            set => SetProperty(ref _jobLocationCity, value);
        }        
        
        public string? JobLocationState
        {
            get => _jobLocationState;
            set => SetProperty(ref _jobLocationState, value);
        }        
        
        public string? JobLocationZip
        {
            get => _jobLocationZip;
            set => SetProperty(ref _jobLocationZip, value);
        }
    }
}
