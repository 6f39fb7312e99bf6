/*
 * Hosts a WCF named-pipe service on the local machine and relays messages both ways.
 * RegisterPluginServer opens the host, then subscribes to the service's static OnMsg event and
 * forwards each message to the onMsg delegate. The send methods pass straight through to static
 * notify methods on the service. Close or Dispose closes the host and clears it, so a later call
 * does nothing.
 */
using Microsoft.VisualBasic;
using System;
using System.ServiceModel;
using System.ServiceModel.Description;
using System.Windows;

namespace ASM300PluginSDK
{
    public class PluginSDKServer : IDisposable
    {
        public delegate void NotifyMsg(string msg);
        public PluginSDKServer.NotifyMsg onMsg;
        ServiceHost host;

        public bool RegisterPluginServer()
        {
            host = new ServiceHost(typeof(ASM300PluginService), new Uri[] { new Uri("net.pipe://localhost/ASM300PluginService") });
            var nbinding = new NetNamedPipeBinding();
            // Both limits are raised to the same 3,000,000 bytes, since buffered transfer requires
            // them to match.
            nbinding.MaxBufferSize = 3000000;
            nbinding.MaxReceivedMessageSize = 3000000;
            // Idle pipe sessions are never dropped for inactivity.
            nbinding.ReceiveTimeout = TimeSpan.MaxValue;
            // An empty address places the endpoint at the base address.
            host.AddServiceEndpoint(typeof(IASM300PluginService), nbinding, string.Empty);
            host.Open();
            ASM300PluginService.OnMsg += ASM300PluginService_OnMsg;

            return true;
        }

        public int sendExternalCGI(string clientName, string msg, out string err)
        {
            return ASM300PluginService.NotifyClientExternalCGI(clientName, msg, out err);
        }
        public int sendSettingChange(string clientName)
        {
            return ASM300PluginService.NotifyClientSettingChange(clientName);
        }

        public int sendScalingChange(string clientName, double scale)
        {
            return ASM300PluginService.NotifyClientScalingChange(clientName, scale);
        }

        private void ASM300PluginService_OnMsg(string msg)
        {
            // Messages that arrive before any handler is assigned are dropped.
            if (onMsg != null)
            {
                onMsg(msg);
            }
        }

        public void Close()
        {
            if (host != null)
            {
                host.Close();
                host = null;
            }
        }
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (host != null)
                {
                    host.Close();
                    host = null;
                }
            }
        }
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
