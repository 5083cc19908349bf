/*
 * A bindable unit size whose text is compared as a number.
 */
using CommunityToolkit.Mvvm.ComponentModel;

namespace QUANOTO.Ecat.CoreLib.Models.SplitUnits
{
    public class UnitSize : ObservableObject
    {
        public long Id { get; set; }

        private string? _size;
        public string? Size
        {
            get => _size;
            set => SetProperty(ref _size, value);
        }

        public UnitSize() { }

        public UnitSize(long id, string size)
        {
            Id = id;
            Size = size;
        }

        /// <summary>
        /// Both sizes are parsed with int.Parse, so "9" is less than "12" even though it sorts
        /// after it as text. A null or non-numeric size throws.
        /// </summary>
        public bool IsGreaterThan(UnitSize other)
        {
            return int.Parse(_size) > int.Parse(other.Size);
        }

        public bool IsLessThan(UnitSize other)
        {
            return int.Parse(_size) < int.Parse(other.Size);
        }
    }
}
