using System;
using System.Runtime.Remoting.Lifetime;

namespace ASM300PluginSDK
{
    #region RemotingServer
    /// <summary>
    /// Remoting-Server Object
    /// </summary>
    public class ASMServiceManagerPluginRemoteObject : MarshalByRefObject
    {
        // delegate
        public delegate bool StartServiceHandler(string name);
        /// <summary>
        /// The three handlers are assigned by the hosting process. A null handler makes the
        /// matching method throw.
        /// </summary>
        public delegate bool StopServiceHandler(string name);
        public delegate bool GetServiceStatusHandler(string name);

        public StartServiceHandler StartServiceRemote;
        public StopServiceHandler StopServiceRemote;
        public GetServiceStatusHandler GetServiceStatusRemote;

        /// <summary>
		/// リモートオブジェクトがホストするdynamics objectに
		/// レンタルされているライフタイムのinfinite timeを処理する
		/// </summary>
		public override object InitializeLifetimeService()
		{
			// A zero initial lease time means an infinite lease, so the proxy stays valid for the
			// host's lifetime. It can only be set while the lease is Initial.
			ILease lease = (ILease)base.InitializeLifetimeService();
			if (lease.CurrentState == LeaseState.Initial)
			{
				lease.InitialLeaseTime = TimeSpan.Zero;
			}
			return lease;
		}

        /// <summary> Start the service. </summary>
        /// <param name="name">Service name</param>
        /// <returns>Returns false if the service cannot be started.</returns>
        public bool StartService(string name)
        {
            // Passes the service name straight to the host. Checking it is left to the handler.
            return StartServiceRemote(name);
        }
        /// <summary> Stop the service. </summary>
        /// <param name="name">Service name</param>
        /// <returns>Returns false if the service cannot be stopped.</returns>
        public bool StopService(string name)
        {
            return StopServiceRemote(name);
        }
        /// <summary> Get and Check the operational status of the service. </summary>
        /// <param name="name">Service name</param>
        /// <returns>Returns false if service is stopped.</returns>
        public bool GetServiceStatus(string name)
        {
            return GetServiceStatusRemote(name);
        }
    }
    #endregion
}
