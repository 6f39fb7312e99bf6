/*
 * Gives the process one client-side proxy to a maintenance object served over IPC. The first read
 * of Instance builds the manager under a lock. Its constructor registers an IPC client channel if
 * needed, then creates the proxy that DBMaintenance returns, so every call on it is forwarded
 * across that channel.
 */
using System;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Ipc;

namespace Lorvolin.Bus.Asx.Logic.SMRemoteObject
{
    /// <summary>
    /// RemoteObjectへの参照を行うためのファクトリクラス
    /// </summary>
    public class SMRemoteObjectManager
    {
        private static SMRemoteObjectManager _object;
        private static SMRemoteObject dbMaintenance;

        /// <summary>
        /// DBのリモートメンテナンスインスタンス
        /// </summary>
        public SMRemoteObject DBMaintenance { get { return dbMaintenance; } }
        /// <summary>
        /// DBのリモートメンテナンスオブジェクトのServerManagerインスタンスを取得する。
        /// </summary>
        /// <returns>Serverコンソールインスタンス</returns>
        public static SMRemoteObjectManager Instance
        {
            get
            {
                if (_object == null)
                {
                    // The second null check inside the lock stops two threads that both passed the
                    // outer check from each building a manager.
                    lock (_syncRoot)
                    {
                        if (_object == null)
                        {
                            _object = new SMRemoteObjectManager();
                        }
                    }
                }
                return _object;
            }
        }


        private static object _syncRoot = new Object();

        private SMRemoteObjectManager()
        {
            // Looking up the channel by name first avoids registering a second channel with the
            // same name, which RegisterChannel rejects.
            if (ChannelServices.GetChannel("ipc client") == null)
            {
                // 既定名 "ipc client" を明示（Mono は既定で "unix" と名付け上の確認が効かない）
                IpcClientChannel clientChannel = new IpcClientChannel(new System.Collections.Hashtable { { "name", "ipc client" } }, null);
                // ensureSecurity true は Mono で不可のため false
                ChannelServices.RegisterChannel(clientChannel, false);
            }
            // GetObject only builds a proxy and does not contact the server, so an unreachable
            // endpoint shows up as an exception on the first method call.
            dbMaintenance = (SMRemoteObject)Activator.GetObject(typeof(SMRemoteObject), @"ipc://ASMServiceManager/message");

        }

    }
}
