// Stand-in for WPF's System.ComponentModel.SortDescription (WindowsBase): one sort key of a list
// view, as the order list keeps and saves them.
namespace System.ComponentModel
{
    public struct SortDescription
    {
        public SortDescription(string propertyName, ListSortDirection direction)
        {
            PropertyName = propertyName;
            Direction = direction;
        }

        public string PropertyName { get; set; }
        public ListSortDirection Direction { get; set; }
    }
}
