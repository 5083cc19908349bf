/*
 * Code-behind for a WPF user control whose content and layout come from its paired XAML markup.
 */
using System.Windows.Controls;



namespace QUANOTO.Ecat.WPFApp.Controls
{
    /// <summary>
    /// Interaction logic for WHSPUnitConditions.xaml
    /// </summary>
    public partial class WHSPUnitConditions : UserControl
    {
        public WHSPUnitConditions()
        {
            // Builds the markup-defined elements and hooks up their handlers; named elements are
            // null until this runs.
            InitializeComponent();
        }

        private void ComponentLV_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
        }
    }
}
