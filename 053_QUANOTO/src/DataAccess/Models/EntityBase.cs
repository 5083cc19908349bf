/*
 * Base class that gives entities change notification and read and write access to their properties
 * by name.
 */
using System.ComponentModel;
using System.ComponentModel.DataAnnotations.Schema;
using System.Runtime.CompilerServices;

namespace QUANOTO.DataAccess.Models
{
    public abstract class EntityBase : INotifyPropertyChanged
    {
        #region INotifyPropertyChanged 

        public event PropertyChangedEventHandler? PropertyChanged;

        protected void OnPropertyChanged([CallerMemberName] string? propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Uses object.Equals, so strings compare by value and null equals null. When the values
        /// are equal it leaves storage alone, raises nothing and returns false. Otherwise it stores
        /// the value, raises PropertyChanged with the caller's property name and returns true.
        /// </summary>
        protected bool Set<T>(ref T storage, T value, [CallerMemberName] string? propertyName = null)
        {
            if (Equals(storage, value))
            {
                return false;
            }

            storage = value;
            OnPropertyChanged(propertyName);

            return true;
        }

        #endregion

        public void NotifyChanges()
        {
            // An empty property name tells INotifyPropertyChanged listeners that all properties
            // may have changed.
            OnPropertyChanged(string.Empty);
        }

        //===================================================[  this[propertyName: string]  ]================== START ==
        [NotMapped]
        public object this[string propertyName]
        {   // Get the property
            // Finds a public property of the runtime type by name through reflection; for an
            // unknown name GetProperty returns null, so the access throws NullReferenceException.
            get
            {
                return this.GetType().GetProperty(propertyName).GetValue(this, null);
            }
            // set the property
            set
            {
                // SetValue calls the property's own setter, so Set-based properties still raise
                // notifications; a value of the wrong type throws ArgumentException.
                this.GetType().GetProperty(propertyName).SetValue(this, value, null);
            }
        }
        //===================================================[  this[propertyName: string]  ]================== END ==
    }
}
