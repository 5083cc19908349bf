/*
 * Dictionary that also exposes collection-changed and property-changed events for data binding.
 * The inherited Dictionary operations raise nothing by themselves. Notifications go out only when
 * a caller invokes the public OnCollectionChanged, OnCollectionReset or OnPropertyChanged methods
 * after changing the contents. Collection events are raised inside BlockReentrancy, which raises a
 * private counter while the handlers run.
 */
using System;
using System.Collections.Specialized;
using System.Collections.Generic;
using System.ComponentModel;

namespace QUANOTO.Ecat.CoreLib.Helpers;

public class ObservableDictionary<TKey, TValue> : Dictionary<TKey, TValue>, INotifyCollectionChanged, INotifyPropertyChanged
{
    #region Public Events

    public virtual event NotifyCollectionChangedEventHandler CollectionChanged;

    public virtual event PropertyChangedEventHandler PropertyChanged;

    #endregion

    #region Protected Events

    /// <summary>
    /// Forwards subscriptions made through the interface to the public virtual event, so both
    /// routes share one handler list.
    /// </summary>
    event PropertyChangedEventHandler INotifyPropertyChanged.PropertyChanged
    {
        add => PropertyChanged += value;

        remove => PropertyChanged -= value;
    }

    #endregion

    #region Constructor

    public ObservableDictionary()
    {
    }

    #endregion

    #region Boservable Collection Methods

    /// <summary>
    /// Increments the monitor's busy count and returns the monitor itself, so disposing it at the
    /// end of a using block decrements the count again, even if a handler throws.
    /// </summary>
    protected IDisposable BlockReentrancy()
    {
        _monitor.Enter();
        return _monitor;
    }

    public void OnPropertyChanged(string propertyName)
    {
        OnPropertyChanged(new PropertyChangedEventArgs(propertyName));
    }

    protected virtual void OnPropertyChanged(PropertyChangedEventArgs e)
    {
        PropertyChanged?.Invoke(this, e);
    }

    #endregion

    #region OnCollectionChanged Methods

    public void OnCollectionChanged(NotifyCollectionChangedAction action, object item, int index)
    {
        OnCollectionChanged(new(action, item, index));
    }

    /// <summary>
    /// Matches the Move form of the event args: item moved from oldIndex to index.
    /// </summary>
    public void OnCollectionChanged(NotifyCollectionChangedAction action, object item, int index, int oldIndex)
    {
        OnCollectionChanged(new(action, item, index, oldIndex));
    }

    /// <summary>
    /// Parameters take the old item first, but the event-args constructor expects the new item
    /// first, hence the swapped order.
    /// </summary>
    public void OnCollectionChanged(NotifyCollectionChangedAction action, object oldItem, object newItem, int index)
    {
        OnCollectionChanged(new(action, newItem, oldItem, index));
    }

    public void OnCollectionReset()
    {
        OnCollectionChanged(new(NotifyCollectionChangedAction.Reset));
    }

    protected virtual void OnCollectionChanged(NotifyCollectionChangedEventArgs e)
    {
        if (CollectionChanged != null)
        {
            using (BlockReentrancy())
                CollectionChanged(this, e);
        }
    }

    #endregion

    #region SimpleMonitor

    // simple pattern to block reentrancy
    private class SimpleMonitor : IDisposable
    {
        private int _busyCount;

        #region Public Properties

        public bool Busy => _busyCount > 0;

        #endregion

        #region Public Methods

        public void Enter() => ++_busyCount;

        public void Dispose() => --_busyCount;

        #endregion
    }
    #endregion

    #region Private Fields

    private readonly SimpleMonitor _monitor = new();

    #endregion
}
