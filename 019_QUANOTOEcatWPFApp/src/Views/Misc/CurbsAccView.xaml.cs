/*
 * Moves accessories between two lists, available and applied, by drag and drop, and adds them by
 * double-click. Dragging from the available list carries the view model's SelAvailableAccessory
 * under the "Accessory" format, and dropping it on the applied list calls AddAccessory(1).
 * Dragging from the applied list carries SelAppliedAccessory as "AccListItem", and dropping it
 * back on the available list calls RemoveAccessory(0). The handlers act on the CurbsAccViewModel
 * in DataContext, and text edits mark it modified unless it is still initializing.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using QUANOTO.Ecat.CoreLib.ViewModels.Misc;
using QUANOTO.Ecat.CoreLib.ViewModels;
using QUANOTO.Ecat.WPFApp.Controls;
using MaterialDesignThemes.Wpf;

namespace QUANOTO.Ecat.WPFApp.Views.Misc
{
    public partial class CurbsAccView : UserControl
    {
        #region Constructors

        public CurbsAccView()
        {
            InitializeComponent();
        }

        #endregion

        #region validation
        private void OnLoaded(object sender, RoutedEventArgs e)
        {
            CategoryCbx.Focus();
        }
        #endregion

        #region Available Accessories Events

        /// <summary>
        /// Always offers a move effect, without marking the event handled.
        /// </summary>
        private void AvailAccLV_DragOver(object sender, DragEventArgs e)
        {
            e.Effects = DragDropEffects.Move;
        }
        
        private void AvailAccLV_Drop(object sender, DragEventArgs e)
        {
            // Only items dragged out of the applied list carry this format, so other data dropped
            // here is ignored.
            if (e.Data.GetDataPresent("AccListItem"))
            {
                ((CurbsAccViewModel)DataContext).RemoveAccessory(0);
                e.Handled = true;
            }
        }

        private void AvailAccLV_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            CurbsAccViewModel vm = (CurbsAccViewModel)DataContext;
            // A double-click passes the view model's current Qty, whereas a drop onto the applied
            // list passes 1.
            vm.AddAccessory(vm.Qty);
            e.Handled = true;
        }
    
        private void AvailAccLV_MouseMove(object sender, MouseEventArgs e)
        {
            // A drag starts on any mouse move while the left button is down, with no minimum
            // distance. DoDragDrop blocks until the drop ends.
            if (e.LeftButton == MouseButtonState.Pressed)
            {
                object selectedItem = ((CurbsAccViewModel)DataContext).SelAvailableAccessory;
                if (selectedItem != null)
                {
                    DependencyObject originalSource = (DependencyObject)e.OriginalSource;
                    ListViewItem listViewItem = FindAncestor<ListViewItem>(originalSource);
                    if (listViewItem != null)
                    {
                        var dataObject = new DataObject("Accessory", selectedItem);
                        DragDrop.DoDragDrop(listViewItem, dataObject, DragDropEffects.Move);
                    }
                }
            }
        }

        /// <summary>
        /// Walks up the visual tree from the given element, the element itself included, and
        /// returns the first one of type T, or null once the root is passed. For example, a
        /// TextBlock inside a row yields that row's ListViewItem.
        /// </summary>
        private static T FindAncestor<T>(DependencyObject depObj) where T : DependencyObject
        {
            do
            {
                T ancestor = depObj as T;
                if (ancestor != null)
                    return ancestor;
                depObj = VisualTreeHelper.GetParent(depObj);
            } while (depObj != null);
            return null;
        }

        private void NewLineItemBtn_Click(object sender, RoutedEventArgs e)
        {
            var vm = DataContext as CurbsAccViewModel;
            if (vm != null)
            {
                // Nothing happens if DataContext is not a CurbsAccViewModel. Otherwise line-item
                // mode is switched on and the cursor is placed in the part number box.
                vm.IsLineItemSelected = true;
                PartNbrTxb.Focus();
            }
        }

        #endregion

        #region Selected Accessories Events

        private void SelAccLV_DragOver(object sender, DragEventArgs e)
        {
            // Custom line items do not take a move effect here; with no SelAppliedAccessory the
            // move is allowed.
            if (((CurbsAccViewModel)DataContext).SelAppliedAccessory?.Category.Contains("Custom") != true)
            {
                e.Effects = DragDropEffects.Move;
                e.Handled = true;
            }
        }
        // Drop handler: called when the drag is released over this list.
        private void SelAccLV_Drop(object sender, DragEventArgs e)
        {
            if (e.Data.GetDataPresent("Accessory"))
            {
                ((CurbsAccViewModel)DataContext).AddAccessory(1);
                e.Handled = true;
            }
        }

        private void SelAccLV_MouseMove(object sender, MouseEventArgs e)
        {
            if (e.LeftButton == MouseButtonState.Pressed)
            {
                // Any exception thrown while starting the drag is caught and discarded.
                try
                {
                    object selectedItem = ((CurbsAccViewModel)DataContext).SelAppliedAccessory;
                    // Only selections that are AccListItem instances can be dragged out of the
                    // applied list.
                    if(selectedItem as AccListItem != null)
                    {
                        DependencyObject originalSource = (DependencyObject)e.OriginalSource;
                        ListViewItem listViewItem = FindAncestor<ListViewItem>(originalSource);
                        var dataObject = new DataObject("AccListItem", selectedItem);
                        DragDrop.DoDragDrop(listViewItem, dataObject, DragDropEffects.Move);
                    }
                }
                catch { }
            }
        }

        #endregion

        #region User modified file
        private void Txb_TextChanged(object sender, TextChangedEventArgs e)
        {
            // Edits made while the view model is still initializing do not count as changes.
            if (DataContext is CurbsAccViewModel vm && !vm.IsInitializing)
            {
                vm.IsModified = true;
            }
        }
        #endregion
    }
}
