/*
 * Connects .NET delegates to the events of a COM object through the standard connection-point
 * mechanism. The constructor only stores the source object as a connection-point container. The
 * first add_ call runs Init to find the connection point. Each add_ call then advises a new sink
 * helper that holds one delegate and its cookie. The matching remove_ call unadvises that helper,
 * and when the last helper is removed the connection point is released so a later add_ starts over
 * with Init. Dispose unadvises whatever is still registered, and every method does its work while
 * holding a lock on the instance.
 */
namespace PRMaster
{


    using System;
    using System.Collections;
    using System.Runtime.InteropServices;
    using System.Runtime.InteropServices.ComTypes;


    internal sealed class IPRMasterAutomationEvents_EventProvider : IPRMasterAutomationEvents_Event, IDisposable
    {
        /// <summary>
        /// Source object given to the constructor; Init asks it for the connection point each time
        /// the provider reconnects.
        /// </summary>
        IConnectionPointContainer m_ConnectionPointContainer;
        /// <summary>
        /// One sink helper per successful add_ call, each holding a single delegate and its advise
        /// cookie; null before the first Init and again after the last remove or Dispose.
        /// </summary>
        ArrayList m_aEventSinkHelpers;
        /// <summary>
        /// Null means not connected; every add_ method tests this field to decide whether Init must
        /// run first.
        /// </summary>
        IConnectionPoint m_ConnectionPoint;


        /// <summary>
        /// Looks up the connection point for the event interface whose GUID is built below, and
        /// starts an empty helper list; it runs only when m_ConnectionPoint is null, which is also
        /// when the list is null.
        /// </summary>
        private void Init()
        {
            IConnectionPoint pCP = null;
            Guid id = new Guid(new byte[] { 0x60, 6, 0xf1, 200, 0x40, 0xc4, 0xad, 0x43, 0x9e, 5, 9, 0xf9, 20, 0xa4, 0xf4, 0x83 });
            m_ConnectionPointContainer.FindConnectionPoint(ref id, out pCP);
            this.m_ConnectionPoint = pCP;
            this.m_aEventSinkHelpers = new ArrayList();
        }


        public void add_OnMonitoringEvent(IPRMasterAutomationEvents_OnMonitoringEventEventHandler Handler)
        {
            // The lock keeps the list and the connection point consistent between add_, remove_
            // and Dispose called from different threads.
            lock (this)
            {
                if (this.m_ConnectionPoint == null)
                {
                    Init();
                }
                // A fresh helper is created per call, so adding the same handler twice gives two
                // separate registrations, and each remove_ call takes away only one of them.
                IPRMasterAutomationEvents_SinkHelper helper = new IPRMasterAutomationEvents_SinkHelper();
                int pdwCookie = 0;
                // Advise hands the helper to the COM object as its event sink; the returned cookie
                // is the only key Unadvise accepts later, so it is kept on the helper.
                this.m_ConnectionPoint.Advise(helper, out pdwCookie);
                helper.m_dwCookie = pdwCookie;
                helper.m_OnMonitoringEventDelegate = Handler;
                this.m_aEventSinkHelpers.Add(helper);
            }
        }


        public void remove_OnMonitoringEvent(IPRMasterAutomationEvents_OnMonitoringEventEventHandler Handler)
        {
            lock (this)
            {
                if (this.m_aEventSinkHelpers != null)
                {
                    int count = this.m_aEventSinkHelpers.Count;
                    for (int i = 0; i < count; i++)
                    {
                        IPRMasterAutomationEvents_SinkHelper helper = (IPRMasterAutomationEvents_SinkHelper)this.m_aEventSinkHelpers[i];
                        // Only the delegate field for this event is set on a helper, so the null
                        // check skips helpers made by the other add_ methods; Equals matches the
                        // same target and method.
                        if ((helper.m_OnMonitoringEventDelegate != null) && helper.m_OnMonitoringEventDelegate.Equals(Handler))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(i);
                            this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            // count was read before RemoveAt, so a value of 1 means the list is
                            // now empty; for example, with two helpers the first removal leaves
                            // the connection open and the second one releases it.
                            if (count <= 1)
                            {
                                Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                            }
                            // Leaves after the first match, which also keeps the loop from
                            // indexing past the list that RemoveAt has just shortened.
                            break;
                        }
                    }
                }
            }
        }


        /// <summary>
        /// Same pattern as add_OnMonitoringEvent, storing the handler in the state-change delegate
        /// field of its own helper.
        /// </summary>
        public void add_OnChangePRMasterState(IPRMasterAutomationEvents_OnChangePRMasterStateEventHandler Handler)
        {
            lock (this)
            {
                if (this.m_ConnectionPoint == null)
                {
                    Init();
                }
                IPRMasterAutomationEvents_SinkHelper helper = new IPRMasterAutomationEvents_SinkHelper();
                int pdwCookie = 0;
                this.m_ConnectionPoint.Advise(helper, out pdwCookie);
                helper.m_dwCookie = pdwCookie;
                helper.m_OnChangePRMasterStateDelegate = Handler;
                this.m_aEventSinkHelpers.Add(helper);
            }
        }


        /// <summary>
        /// Mirrors remove_OnMonitoringEvent, matching only helpers whose state-change delegate is
        /// set.
        /// </summary>
        public void remove_OnChangePRMasterState(IPRMasterAutomationEvents_OnChangePRMasterStateEventHandler Handler)
        {
            lock (this)
            {
                if (this.m_aEventSinkHelpers != null)
                {
                    int count = this.m_aEventSinkHelpers.Count;
                    for (int i = 0; i < count; i++)
                    {
                        IPRMasterAutomationEvents_SinkHelper helper = (IPRMasterAutomationEvents_SinkHelper)this.m_aEventSinkHelpers[i];
                        if ((helper.m_OnChangePRMasterStateDelegate != null) && helper.m_OnChangePRMasterStateDelegate.Equals(Handler))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(i);
                            this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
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
        }


        /// <summary>
        /// Same pattern as add_OnMonitoringEvent, using the cache-table record delegate field.
        /// </summary>
        public void add_OnEventsCacheTableNewRecord(IPRMasterAutomationEvents_OnEventsCacheTableNewRecordEventHandler Handler)
        {
            lock (this)
            {
                if (this.m_ConnectionPoint == null)
                {
                    Init();
                }
                IPRMasterAutomationEvents_SinkHelper helper = new IPRMasterAutomationEvents_SinkHelper();
                int pdwCookie = 0;
                this.m_ConnectionPoint.Advise(helper, out pdwCookie);
                helper.m_dwCookie = pdwCookie;
                helper.m_OnEventsCacheTableNewRecordDelegate = Handler;
                this.m_aEventSinkHelpers.Add(helper);
            }
        }


        /// <summary>
        /// Mirrors remove_OnMonitoringEvent for the cache-table record delegate; the last removal
        /// releases the shared connection point no matter which event added the other helpers.
        /// </summary>
        public void remove_OnEventsCacheTableNewRecord(IPRMasterAutomationEvents_OnEventsCacheTableNewRecordEventHandler Handler)
        {
            lock (this)
            {
                if (this.m_aEventSinkHelpers != null)
                {
                    int count = this.m_aEventSinkHelpers.Count;
                    for (int i = 0; i < count; i++)
                    {
                        IPRMasterAutomationEvents_SinkHelper helper = (IPRMasterAutomationEvents_SinkHelper)this.m_aEventSinkHelpers[i];
                        if ((helper.m_OnEventsCacheTableNewRecordDelegate != null) && helper.m_OnEventsCacheTableNewRecordDelegate.Equals(Handler))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(i);
                            this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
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
        }


        /// <summary>
        /// Same pattern as add_OnMonitoringEvent, using the card-code delegate field.
        /// </summary>
        public void add_OnReadCardCode(IPRMasterAutomationEvents_OnReadCardCodeEventHandler Handler)
        {
            lock (this)
            {
                if (this.m_ConnectionPoint == null)
                {
                    Init();
                }
                IPRMasterAutomationEvents_SinkHelper helper = new IPRMasterAutomationEvents_SinkHelper();
                int pdwCookie = 0;
                this.m_ConnectionPoint.Advise(helper, out pdwCookie);
                helper.m_dwCookie = pdwCookie;
                helper.m_OnReadCardCodeDelegate = Handler;
                this.m_aEventSinkHelpers.Add(helper);
            }
        }


        /// <summary>
        /// Mirrors remove_OnMonitoringEvent for the card-code delegate.
        /// </summary>
        public void remove_OnReadCardCode(IPRMasterAutomationEvents_OnReadCardCodeEventHandler Handler)
        {
            lock (this)
            {
                if (this.m_aEventSinkHelpers != null)
                {
                    int count = this.m_aEventSinkHelpers.Count;
                    for (int i = 0; i < count; i++)
                    {
                        IPRMasterAutomationEvents_SinkHelper helper = (IPRMasterAutomationEvents_SinkHelper)this.m_aEventSinkHelpers[i];
                        if ((helper.m_OnReadCardCodeDelegate != null) && helper.m_OnReadCardCodeDelegate.Equals(Handler))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(i);
                            this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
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
        }


        /// <summary>
        /// No COM call happens here; the cast throws InvalidCastException if the object does not
        /// implement IConnectionPointContainer.
        /// </summary>
        public IPRMasterAutomationEvents_EventProvider(object container)
        {
            this.m_ConnectionPointContainer = (IConnectionPointContainer)container;
        }


        /// <summary>
        /// Unadvises every remaining helper, whatever event it serves, and then releases the
        /// connection point. If the provider was never connected or is already fully removed, the
        /// field is null and only SuppressFinalize runs, so a second call does nothing more.
        /// </summary>
        public void Dispose() // required by IDisposable
        { 
            lock (this)
            {
                if (this.m_ConnectionPoint != null)
                {
                    int count = this.m_aEventSinkHelpers.Count;
                    for (int i = 0; i < count; i++)
                    {
                        IPRMasterAutomationEvents_SinkHelper helper = (IPRMasterAutomationEvents_SinkHelper)this.m_aEventSinkHelpers[i];
                        this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                    }
                    // Release comes after all Unadvise calls, because those calls still go through
                    // this connection point.
                    Marshal.ReleaseComObject(this.m_ConnectionPoint);
                    this.m_ConnectionPoint = null;
                    // Setting both fields to null leaves the same state as the constructor, so a
                    // later add_ call would run Init again.
                    this.m_aEventSinkHelpers = null;
                }
            }
            GC.SuppressFinalize(this);
            
        } // Dispose()

    }
}
