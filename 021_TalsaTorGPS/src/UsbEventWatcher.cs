/*
 * Listens for WMI creation events on Win32_USBControllerDevice in the root\CIMV2 namespace, which
 * fire when a USB device is attached, forwards each event to UsbEvent subscribers and traces its
 * properties. Start builds the query and watcher, Stop halts delivery without releasing the
 * watcher, and Dispose releases it.
 */
using System;
using System.Management;

namespace TalsaTor.GPS
{
    class UsbEventWatcher : IDisposable
    {
        WqlEventQuery m_eventQuery;
        readonly ManagementScope m_managementScope;
        ManagementEventWatcher m_eventWatcher = null;

        public UsbEventWatcher()
        {
            m_managementScope = new ManagementScope(@"root\CIMV2")
            {
                Options =
                {
                    EnablePrivileges = true
                }
            };
        }

        public event EventArrivedEventHandler UsbEvent;

        public void Start()
        {
            try
            {
                // WITHIN 10 makes WMI poll for new instances every ten seconds, so an attached
                // device can be reported up to about ten seconds late.
                m_eventQuery = new WqlEventQuery
                {
                    EventClassName = "__InstanceCreationEvent",
                    WithinInterval = new TimeSpan(0, 0, 10),
                    Condition = @"TargetInstance ISA 'Win32_USBControllerDevice' "
                };

                Trace.TraceVerbose(m_eventQuery.QueryString);
                
                m_eventWatcher = new ManagementEventWatcher(m_managementScope, m_eventQuery);
                m_eventWatcher.EventArrived += UsbEventArrived;

                m_eventWatcher.Start();
            }
            catch (Exception ex)
            {
                Trace.TraceError("UsbEventWatcher.Start: Error:\r\n{0}", ex);
            }
        }

        public void Stop()
        {
            m_eventWatcher?.Stop();
        }

        /// <summary>
        /// Subscribers get the raw WMI sender and arguments first; the tracing after them expands
        /// embedded objects such as the new instance one level deep. Exceptions from subscribers or
        /// tracing are caught and traced, not rethrown.
        /// </summary>
        protected void UsbEventArrived(object sender, EventArrivedEventArgs e)
        {
            try {
                UsbEvent?.Invoke(sender, e);

                foreach (var p in e.NewEvent.Properties)
                {
                    Trace.TraceInformation("{0},{1},{2}, {3}", p.Name, p.Type, p.Value, p.Origin);
                    var o = p.Value as ManagementBaseObject;
                    if (o != null)
                    {
                        Trace.WriteLine("--------------Properties------------------");
                        foreach (var prop in o.Properties)
                            Trace.TraceInformation("{0} - {1}", prop.Name, prop.Value);
                    }
                }
            } catch (Exception ex) {
                Trace.TraceError("UsbEventWatcher.UsbEventArrived: Error:\r\n{0}", ex);
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Nulls the watcher after disposing so repeated calls do nothing more.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!disposing)
                return;

            m_eventWatcher?.Dispose();
            m_eventWatcher = null;
        }

        ~UsbEventWatcher()
        {
            Dispose(true);
        }
    }
}
