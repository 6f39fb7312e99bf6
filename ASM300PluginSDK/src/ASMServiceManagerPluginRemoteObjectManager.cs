using System;
using System.Runtime.Remoting;

namespace ASM300PluginSDK
{
    #region RemotingClient
    /// <summary>
    /// Remoting-Client Object
    /// </summary>
    public class ASMServiceManagerPluginRemoteObjectManager
    {
        #region Member Variable
        private static ASMServiceManagerPluginRemoteObjectManager _object;
        private static Object _syncRoot = new Object();

        /// <summary>
        /// Object
        /// </summary>
        public ASMServiceManagerPluginRemoteObject ASMS
        {
            get { return asms; }
        }
        private static ASMServiceManagerPluginRemoteObject asms;
        #endregion

        #region Method
        /// <summary>
        /// Instance
        /// </summary>
        public static ASMServiceManagerPluginRemoteObjectManager Instance
        {
            get
            {
                if (_object == null)
                {
                    lock (_syncRoot)
                    {
                        if (_object == null)
                        {
                            _object = new ASMServiceManagerPluginRemoteObjectManager();
                        }
                    }
                }
                return _object;
            }
        }

        /// <summary>
        /// Constructor
        /// </summary>
        private ASMServiceManagerPluginRemoteObjectManager()
        {
            // Uses the same channel name check as the ASDB manager, so whichever manager is built
            // first registers the client channel and the other reuses it. Registering it a second
            // time would throw.
            if (System.Runtime.Remoting.Channels.ChannelServices.GetChannel("ipc client") == null)
            {
                System.Runtime.Remoting.Channels.ChannelServices.RegisterChannel(new System.Runtime.Remoting.Channels.Ipc.IpcClientChannel(), true);

            }

            // Builds the proxy only; the server is contacted when a member of ASMS is first
            // called.
            asms = (ASMServiceManagerPluginRemoteObject)Activator.GetObject(typeof(ASMServiceManagerPluginRemoteObject), "ipc://ASMServiceManager/messagePlugin");
        }
        #endregion
    }
    #endregion
}
