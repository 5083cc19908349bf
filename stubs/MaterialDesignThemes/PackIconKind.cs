// Stands in for MaterialDesignThemes.Wpf.PackIconKind (UI kit, not served): the icon names the suite uses.
namespace MaterialDesignThemes.Wpf
{
    public enum PackIconKind
    {
        Fan,
        PumpOutline,
        ArrowRightCircleOutline,
        CheckboxIndeterminate,
        CheckboxMarkedCircle,
        CheckCircle,
        ChevronDoubleDown,
        ChevronDoubleLeft,
        ChevronDoubleRight,
        ChevronDown,
        ChevronUp,
        CircleOutline,
        InformationOutline
    }
}
