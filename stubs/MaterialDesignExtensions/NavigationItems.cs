// Stands in for MaterialDesignExtensions.Model's navigation items (UI kit, not served): the entries a
// side navigation lists; they hold their label, icon and selection only.
namespace MaterialDesignExtensions.Model
{
    public interface INavigationItem
    {
        bool IsSelected { get; set; }
    }

    public class FirstLevelNavigationItem : INavigationItem
    {
        public string? Label { get; set; }
        public object? Icon { get; set; }
        public bool IsSelected { get; set; }
    }
}
