using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using QUANOTO.DataAccess.Models.Domain;
using QUANOTO.Ecat.CoreLib.ViewModels;
using QUANOTO.Ecat.CoreLib.ViewModels.Dialogs;
using QUANOTO.Ecat.Interfaces;
using QUANOTO.Ecat.Types;

namespace QUANOTO.Ecat.WPFApp.Views.Dialogs
{
    /// <summary>
    /// Interaction logic for MoveDtlRowDialog.xaml
    /// </summary>
    public partial class MoveDtlRowDialog : Window
    {
        /// <summary>
        /// Gets or sets the ViewModel.
        /// </summary>
        /// <value>
        /// The ViewModel.
        /// </value>
        public MoveDtlRowViewModel ViewModel { get; set; }
        /// <summary>
        /// Gets or sets the result.
        /// </summary>
        /// <value>
        /// The result.
        /// </value>
        public DialogResult Result { get; set; }


        public MoveDtlRowDialog()
        {
            InitializeComponent();
        }

        public MoveDtlRowDialog(object viewModel)
            : this()
        {
            ViewModel = viewModel as MoveDtlRowViewModel;
            DataContext = ViewModel;
            Owner = Application.Current.MainWindow;
        }

        /// <summary>
        /// Walks up the visual tree from a hit element, such as a cell's text, to the nearest T;
        /// returns null when there is none.
        /// </summary>
        static T FindAncestor<T>(DependencyObject depObj)
                    where T : DependencyObject
        {
            do
            {
                if (depObj is T obj)
                    return obj;
                depObj = VisualTreeHelper.GetParent(depObj);
            }
            while (depObj != null);
            return null;
        }

        private void LinesDgr_DragOver(object sender, DragEventArgs e)
        {
            e.Effects = DragDropEffects.Move;
        }

        /// <summary>
        /// Moves the dragged line to the dropped-on row's position, then renumbers every line 1..n
        /// in list order. PriorityIndex is treated as 1-based and must match the list position; for
        /// example, dropping line 4 on line 2 removes index 3 and inserts at index 1.
        /// </summary>
        private void LinesDgr_Drop(object sender, DragEventArgs e)
        {
            if (e.Data.GetDataPresent("OrderDetail"))
            {
                var movedItem = e.Data.GetData("OrderDetail") as OrderDetail;
                var originalItem = FindAncestor<DataGridRow>((DependencyObject)e.OriginalSource);
                if (originalItem == null)
                    return;
                // Read before the removal, so its PriorityIndex still gives the target position in
                // the old order.
                var itemToReplace = (OrderDetail)LinesDgr.ItemContainerGenerator.ItemFromContainer(originalItem);

                // The cast is only non-null when the bound source is itself an
                // ObservableCollection; the LINQ Cast returns that same instance in that case.
                var itemsSource = LinesDgr.ItemsSource.Cast<OrderDetail>() as ObservableCollection<OrderDetail>;
                itemsSource.RemoveAt(movedItem.PriorityIndex.Value - 1);
                itemsSource.Insert(itemToReplace.PriorityIndex.Value - 1, movedItem);
                int index = 1;
                foreach (var orderDetail in itemsSource)
                {
                    orderDetail.PriorityIndex = index++;
                }
                ((MoveDtlRowViewModel)DataContext).IsModified = true;
                LinesDgr.SelectedItem = movedItem;
            }
        }

        /// <summary>
        /// Any mouse move with the left button down starts a drag of the row under the pointer.
        /// </summary>
        private void LinesDgr_MouseMove(object sender, MouseEventArgs e)
        {
            if (e.LeftButton == MouseButtonState.Pressed)
            {
                // find row
                var row = FindAncestor<DataGridRow>((DependencyObject)e.OriginalSource);
                if (row == null)
                    return;
                var orderDetail = (OrderDetail)LinesDgr.ItemContainerGenerator.ItemFromContainer(row);
                var data = new DataObject("OrderDetail", orderDetail);
                DragDrop.DoDragDrop(row, data, DragDropEffects.Move);
            }
        }

        /// <summary>
        /// Handles the Completed event of the ExitAnimation control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void ExitAnimation_Completed(object sender, EventArgs e)
        {
            var viewModelBase = DataContext as DialogViewModelBase;
            if (viewModelBase != null)
            {
                viewModelBase.Close();
            }
        }

        /// <summary>
        /// Handles the Click event of the OkBtn control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="RoutedEventArgs"/> instance containing the event data.</param>
        private void OkBtn_Click(object sender, RoutedEventArgs e)
        {
            ViewModel.OK();
            Close();
        }

        /// <summary>
        /// Handles the Click event of the CancelBtn control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="RoutedEventArgs"/> instance containing the event data.</param>
        private void CancelBtn_Click(object sender, RoutedEventArgs e)
        {
            ViewModel.Cancel();
            Close();
        }
    }
}
