/*
 * Code-behind for the water-source heat pump unit view, reading the unit view model from
 * DataContext. When the unit's quantity is not greater than one, the tag text box strips
 * disallowed characters as the user types. Drop-down selections go to the view model's command,
 * and the tab and list handlers do nothing.
 */
using System;
using System.Text.RegularExpressions;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using QUANOTO.Ecat.CoreLib.ViewModels;
using QUANOTO.Ecat.Domain;
using QUANOTO.Ecat.Types;
using QUANOTO.Ecat.CoreLib;
using QUANOTO.Ecat.CoreLib.Models.DisplayMaster;
using QUANOTO.Ecat.CoreLib.ViewModels.Units;

namespace QUANOTO.Ecat.WPFApp.Views.Units;

/// <summary>
/// Interaction logic for WaterSourceHeatPumpUnitView.xaml
/// </summary>
public partial class WaterSourceHeatPumpUnitView
{
    public WaterSourceHeatPumpUnitView()
    {
        InitializeComponent();
    }

    private void TagChanged(Object sender, TextChangedEventArgs e)
    {
        if (this.DataContext!=null)
        {
            WaterSourceHeatPumpUnitViewModel unit = (this.DataContext as WaterSourceHeatPumpUnitViewModel);
            if (!unit.IsQuantityGreaterThanOne)
            {
                TextBox tb = (TextBox)e.Source;
                int index = tb.SelectionStart;
                // Keeps only letters, digits, space, '#' and '_', so "A-1#" becomes "A1#"; setting
                // Text raises this handler again, but the second pass removes nothing.
                tb.Text = Regex.Replace(tb.Text, @"[^0-9a-zA-Z #_]", "");
                // Puts the caret back at the index saved before the text was replaced.
                tb.SelectionStart = index;
            }
        }
    }

    private void FeatureSelectTabCtl_SelectionChanged(object sender, SelectionChangedEventArgs args)
    {
    }

    /// <summary>
    /// A drop-down option group's new option goes to the view model's drop-down command.
    /// </summary>
    private void DropDown_SelectionChanged(object sender, SelectionChangedEventArgs e)
    {
        if (sender is ComboBox { DataContext: DisplayMasterOptionGroup group }
            && DataContext is WaterSourceHeatPumpUnitViewModel unit
            && unit.DropDownChangeCommand?.CanExecute(group) == true)
        {
            unit.DropDownChangeCommand.Execute(group);
        }

        // Marks the bubbling SelectionChanged as handled so ancestor selectors such as the tab
        // control do not react to it.
        e.Handled = true;
    }

    private void ComponentLV_SelectionChanged(object sender, SelectionChangedEventArgs e)
    {
    }
}
