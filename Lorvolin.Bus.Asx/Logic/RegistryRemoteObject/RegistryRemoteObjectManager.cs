/*
 * Keeps one lazily created client proxy to a registry object published by another process over IPC
 * remoting. The first read of Instance registers a client IPC channel if none named "ipc client"
 * exists yet, then builds the proxy that ASDB returns from then on. The nested classes name a
 * shared subkey and value.
 */
using System;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Ipc;

namespace Lorvolin.Bus.Asx.Logic.RegistryRemoteObject
{
    public class RegistryRemoteObjectManager
    {
        private static RegistryRemoteObjectManager _object;
        private static object _syncRoot = new object();

        /// <summary>
        /// Static, but written only by the private constructor, which Instance runs once behind its
        /// lock.
        /// </summary>
        private static RegistryRemoteObject asdb;

        public RegistryRemoteObject ASDB
        {
            get { return asdb; }
        }


        public static RegistryRemoteObjectManager Instance
        {
            get
            {
                if (_object == null)
                {
                    lock (_syncRoot)
                    {
                        if (_object == null)
                        {
                            _object = new RegistryRemoteObjectManager();
                        }
                    }
                }

                return _object;
            }
        }

        private RegistryRemoteObjectManager()
        {
            // Checking by name first matters because registering a second channel under an already
            // registered name throws.
            if (ChannelServices.GetChannel("ipc client") == null)
            {
                // 既定名 "ipc client" を明示（Mono は既定で "unix" と名付け上の確認が効かない）
                IpcClientChannel clientChannel = new IpcClientChannel(new System.Collections.Hashtable { { "name", "ipc client" } }, null);
                // ensureSecurity true は Mono で不可のため false
                ChannelServices.RegisterChannel(clientChannel, false);
            }

            // GetObject only builds a proxy for this URL and contacts no server, so an unreachable
            // server shows up later, at the first member call.
            asdb = (RegistryRemoteObject)Activator.GetObject(typeof(RegistryRemoteObject), 
                "ipc://ASDBRemote/messageRegistry");
        }

        /// <summary>
        /// レジストリのサブキー名
        /// </summary>
        public static class SubKey
        {
            /// <summary>設定</summary>
            public const string SETTING = "ASM300_Setting";
        }

        /// <summary>
        /// レジストリの値名
        /// </summary>
        public static class Value
        {
            /// <summary>既定の言語</summary>
            public const string LANGUAGE_DEFAULT = "LanguageDefault";
        }
    }
}
