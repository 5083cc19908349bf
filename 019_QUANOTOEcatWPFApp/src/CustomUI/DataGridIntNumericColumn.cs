/*
 * A DataGrid text column whose editing TextBox rejects typed input that is not an integer.
 * PrepareCellForEdit hooks the TextBox's preview text and key events, then defers to the base
 * column.
 */
using System;
using QUANOTO.Ecat.CoreLib.AppServices;
using QUANOTO.Ecat.Interfaces;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace QUANOTO.Ecat.WPFApp.CustomUI;

public class DataGridIntNumericColumn : MaterialDesignThemes.Wpf.DataGridTextColumn
{
    protected override object PrepareCellForEdit(FrameworkElement editingElement, RoutedEventArgs editingEventArgs)
    {
        if (editingElement is TextBox textbox)
        {
            textbox.PreviewTextInput += Edit_PreviewTextInput;
            textbox.PreviewKeyDown += Edit_PreviewKeyDown;
        }
        return base.PrepareCellForEdit(editingElement, editingEventArgs);
    }

    void Edit_PreviewTextInput(object sender, TextCompositionEventArgs e)
    {
        try
        {
            string anyText = e.Text;
            // Each typed fragment is parsed on its own: "7" parses and passes, while "a" or a lone
            // "-" throws, so the catch shows the message and sets Handled to drop the input.
            int anyNumber = Convert.ToInt32(anyText);

        }
        catch
        {
            var messageBoxService = (IMessageBoxService)AppService.GetInstance().ServiceProvider.GetService(typeof(IMessageBoxService));
            messageBoxService.ShowMessageBox("Only integers are allowed in this field.");
            e.Handled = true;
        }
    }

    void Edit_PreviewKeyDown(object sender, KeyEventArgs e)
    {
        // Space is blocked at key level, separately from the parse check above.
        if (sender is TextBox && e.Key == Key.Space)
        {
            e.Handled = true;
        }
    }


}
