/*
 * Turns .NET event subscriptions for the license control into COM connection point advises. On the
 * first subscription it looks up the connection point. Each added handler then gets its own sink
 * helper, and the cookie from Advise is stored on that helper so that removal can Unadvise that
 * exact sink. The connection point and helper list are shared state, guarded by locking on the
 * instance. When the last helper is removed, both are released and set to null, so the next add
 * starts again through Init.
 */
namespace DrabeRen
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Runtime.InteropServices.ComTypes;
    using System.Threading;

    internal sealed class __SecurityCtrl_EventProvider : __SecurityCtrl_Event, IDisposable
    {
        /// <summary>
        /// One sink helper per added delegate, in the order added. It is null before the first add
        /// and after the last remove.
        /// </summary>
        private ArrayList m_aEventSinkHelpers;
        private IConnectionPoint m_ConnectionPoint;
        /// <summary>
        /// Set by the constructor and used by each Init call to find the connection point again.
        /// </summary>
        private IConnectionPointContainer m_ConnectionPointContainer;

        /// <summary>
        /// Finds the connection point for the source interface given by riid and starts an empty
        /// helper list. It is called only while m_ConnectionPoint is null.
        /// </summary>
        private void Init()
        {
            IConnectionPoint connectionPoint = null;
            Guid riid = new Guid(new byte[] { 0x87, 0x83, 0x8d, 0xf7, 0x80, 0xc9, 0x98, 0x4e, 160, 0xba, 0x69, 0x86, 0x1f, 0x88, 20, 0xf9 });
            this.m_ConnectionPointContainer.FindConnectionPoint(ref riid, out connectionPoint);
            this.m_ConnectionPoint = connectionPoint;
            this.m_aEventSinkHelpers = new ArrayList();
        }

        public void add_LicenseCheckComplete(__SecurityCtrl_LicenseCheckCompleteEventHandler m_LicenseCheckCompleteDelegate)
        {
            // Locking on this keeps concurrent adds and removes from racing over the lazily
            // created connection point and the list.
            Monitor.Enter(this);
            try
            {
                int num;
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }
                __SecurityCtrl_SinkHelper element = new __SecurityCtrl_SinkHelper();
                // Advise registers the helper as a sink and returns the cookie that Unadvise needs
                // later. If it throws, the helper is never added to the list.
                this.m_ConnectionPoint.Advise(element, out num);
                element.m_dwCookie = num;
                // Only the complete delegate is set, so this helper forwards LicenseCheckComplete
                // and ignores LicenseCheckFailed calls.
                element.m_LicenseCheckCompleteDelegate = m_LicenseCheckCompleteDelegate;
                this.m_aEventSinkHelpers.Add(element);
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        public void add_LicenseCheckFailed(__SecurityCtrl_LicenseCheckFailedEventHandler m_LicenseCheckFailedDelegate)
        {
            Monitor.Enter(this);
            try
            {
                int num;
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }
                __SecurityCtrl_SinkHelper element = new __SecurityCtrl_SinkHelper();
                this.m_ConnectionPoint.Advise(element, out num);
                element.m_dwCookie = num;
                element.m_LicenseCheckFailedDelegate = m_LicenseCheckFailedDelegate;
                this.m_aEventSinkHelpers.Add(element);
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// The cast throws if the object lacks IConnectionPointContainer. The connection point
        /// lookup waits for the first add.
        /// </summary>
        public __SecurityCtrl_EventProvider(object ConnectionPointContainerObject)
        {
            this.m_ConnectionPointContainer = (IConnectionPointContainer) ConnectionPointContainerObject;
        }

        event __SecurityCtrl_LicenseCheckCompleteEventHandler __SecurityCtrl_Event.LicenseCheckComplete { add { add_LicenseCheckComplete(value); } remove { remove_LicenseCheckComplete(value); } }
        event __SecurityCtrl_LicenseCheckFailedEventHandler __SecurityCtrl_Event.LicenseCheckFailed { add { add_LicenseCheckFailed(value); } remove { remove_LicenseCheckFailed(value); } }

        /// <summary>
        /// Only suppresses finalization; advised sinks and the connection point are left as they
        /// are.
        /// </summary>
        public void Dispose()
        {
            GC.SuppressFinalize(this);
        }

        public void remove_LicenseCheckComplete(__SecurityCtrl_LicenseCheckCompleteEventHandler m_LicenseCheckCompleteDelegate)
        {
            Monitor.Enter(this);
            try
            {
                // Removing before any add, or after full teardown, does nothing.
                if (this.m_aEventSinkHelpers != null)
                {
                    // count is read before RemoveAt, and the loop breaks right after a removal, so
                    // the stale bound is never used past it.
                    int count = this.m_aEventSinkHelpers.Count;
                    for (int i = 0; i < count; i++)
                    {
                        __SecurityCtrl_SinkHelper helper = (__SecurityCtrl_SinkHelper) this.m_aEventSinkHelpers[i];
                        // Delegate.Equals compares target and method, and only the first matching
                        // helper is removed. A delegate added twice needs two removes. Helpers for
                        // the other event hold null here and are skipped.
                        if ((helper.m_LicenseCheckCompleteDelegate != null) && helper.m_LicenseCheckCompleteDelegate.Equals(m_LicenseCheckCompleteDelegate))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(i);
                            this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            // count is the size before removal, so with one helper (count 1) the
                            // list is now empty and the connection point is released.
                            if (count <= 1)
                            {
                                Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        public void remove_LicenseCheckFailed(__SecurityCtrl_LicenseCheckFailedEventHandler m_LicenseCheckFailedDelegate)
        {
            Monitor.Enter(this);
            try
            {
                if (this.m_aEventSinkHelpers != null)
                {
                    int count = this.m_aEventSinkHelpers.Count;
                    for (int i = 0; i < count; i++)
                    {
                        __SecurityCtrl_SinkHelper helper = (__SecurityCtrl_SinkHelper) this.m_aEventSinkHelpers[i];
                        // Matches only helpers created by add_LicenseCheckFailed, since the others
                        // leave this delegate null.
                        if ((helper.m_LicenseCheckFailedDelegate != null) && helper.m_LicenseCheckFailedDelegate.Equals(m_LicenseCheckFailedDelegate))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(i);
                            this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            // Same last-helper test as above: count is taken before RemoveAt.
                            if (count <= 1)
                            {
                                Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
            finally
            {
                Monitor.Exit(this);
            }
        }
    }
}
