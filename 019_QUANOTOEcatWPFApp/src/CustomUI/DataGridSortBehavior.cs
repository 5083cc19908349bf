/*
 * Keeps a DataGrid's sort in step with an attached ObservableCollection of SortDescription, in
 * both directions. Setting the attached SortDescriptions stores the same collection instance in a
 * private attached property and hooks Loaded and Sorting. On each Loaded the grid's sort is
 * replaced by the collection's entries. After the user sorts, a deferred callback copies the
 * grid's new sort back into that collection, so the holder of the collection sees the current sort
 * and a grid that loads again restores it.
 */
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;

namespace QUANOTO.Ecat.WPFApp.CustomUI;

public static class DataGridSortBehavior
{
    public static readonly DependencyProperty SortDescriptionsProperty =
        DependencyProperty.RegisterAttached("SortDescriptions",
            typeof(ObservableCollection<SortDescription>),
            typeof(DataGridSortBehavior),
            new PropertyMetadata(null, OnSortDescriptionsChanged));

    // Stores the internal sort description collection that persists after sorting
    private static readonly DependencyProperty InternalSortCollectionProperty =
        DependencyProperty.RegisterAttached("InternalSortCollection",
            typeof(ObservableCollection<SortDescription>),
            typeof(DataGridSortBehavior));

    public static ObservableCollection<SortDescription> GetSortDescriptions(DependencyObject obj)
    {
        return (ObservableCollection<SortDescription>)obj.GetValue(SortDescriptionsProperty);
    }

    public static void SetSortDescriptions(DependencyObject obj, ObservableCollection<SortDescription> value)
    {
        obj.SetValue(SortDescriptionsProperty, value);
    }

    private static void OnSortDescriptionsChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
        if (d is not DataGrid dataGrid)
        {
            return;
        }

        // Unsubscribe from previous handlers
        dataGrid.Loaded -= DataGrid_Loaded;
        dataGrid.Sorting -= DataGrid_Sorting;

        if (e.NewValue is ObservableCollection<SortDescription> sortDescriptions)
        {
            // Subscribe to events
            dataGrid.Loaded += DataGrid_Loaded;
            dataGrid.Sorting += DataGrid_Sorting;

            // Store the sort descriptions for re-application
            SetInternalSortCollection(dataGrid, sortDescriptions);
        }
    }

    /// <summary>
    /// Holds the instance, not a copy, so updates written in DataGrid_Sorting reach the collection
    /// the caller set.
    /// </summary>
    private static void SetInternalSortCollection(DependencyObject obj, ObservableCollection<SortDescription> value)
    {
        obj.SetValue(InternalSortCollectionProperty, value);
    }

    private static ObservableCollection<SortDescription> GetInternalSortCollection(DependencyObject obj)
    {
        return (ObservableCollection<SortDescription>)obj.GetValue(InternalSortCollectionProperty);
    }

    private static void DataGrid_Loaded(object sender, RoutedEventArgs e)
    {
        if (sender is DataGrid dataGrid)
        {
            var sortDescriptions = GetInternalSortCollection(dataGrid);
            if (sortDescriptions != null)
            {
                // Clearing before copying makes the collection the whole sort, not an addition to
                // whatever sort the grid already had.
                var sortDescriptionsView = dataGrid.Items.SortDescriptions;

                sortDescriptionsView.Clear();
                foreach (var sd in sortDescriptions)
                {
                    sortDescriptionsView.Add(sd);
                }
            }
        }
    }

    private static void DataGrid_Sorting(object sender, DataGridSortingEventArgs e)
    {
        if (sender is DataGrid dataGrid)
        {
            // After sorting, update the internal sort collection
            var sortCollection = GetInternalSortCollection(dataGrid);
            if (sortCollection != null)
            {
                // Sorting is raised before the grid applies the new sort, so the copy is queued at
                // Background priority to read Items.SortDescriptions after the sort has taken
                // effect.
                dataGrid.Dispatcher.BeginInvoke(DispatcherPriority.Background, new DispatcherOperationCallback(delegate
                {
                    sortCollection.Clear();
                    foreach (var sd in dataGrid.Items.SortDescriptions)
                    {
                        sortCollection.Add(sd);
                    }
                    return null;
                }), null);
            }
        }
    }
}
