using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace QUANOTO.Ecat.Domain.Objects
{
    /// <summary>
    /// Represents an order item displayed in the uploading orders grid.
    /// </summary>
    public class UploadingOrderItem : INotifyPropertyChanged
    {
        /// <summary>
        /// Gets or sets the order identifier.
        /// </summary>
        public Guid OrderGuid { get; set; }

        /// <summary>
        /// Gets or sets the job identifier.
        /// </summary>
        public Int32 JobId { get; set; }

        /// <summary>
        /// Gets or sets the job name.
        /// </summary>
        public String JobName { get; set; }

        /// <summary>
        /// Gets or sets the job number.
        /// </summary>
        public String JobNumber { get; set; }

        /// <summary>
        /// Gets or sets the job description.
        /// </summary>
        public String Description { get; set; }

        /// <summary>
        /// Gets or sets the contact person.
        /// </summary>
        public String QuanotoContact { get; set; }

        /// <summary>
        /// Gets or sets the site altitude.
        /// </summary>
        public Decimal? SiteAltitude { get; set; }

        /// <summary>
        /// Gets or sets the last activity date.
        /// </summary>
        public DateTime? Activity { get; set; }

        /// <summary>
        /// Occurs when a property value changes.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// With CallerMemberName, a call from inside a setter passes that property's name. The
        /// null-conditional invoke does nothing when there are no subscribers. None of the shown
        /// auto-properties call this.
        /// </summary>
        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
