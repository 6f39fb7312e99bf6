/*
 * Two lazily created singletons each hand out a remoting proxy to a server object at a fixed IPC
 * address, sharing one client channel named "ipc client". Whichever manager is built first
 * registers that channel, and the other reuses it. A static wrapper sends face alarm log queries
 * through the face proxy one caller at a time. It retries failed calls before giving up.
 */
using System;
using System.Threading;
using System.Collections.ObjectModel;


using Lorvolin.Bus.Asx.FW.APLogLib;
using Lorvolin.Bus.Asx.Logic.DataModel.OperationDataModel;

using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Ipc;
using System.Runtime.Remoting.Channels.Tcp;

namespace Lorvolin.Bus.Asx.Logic.ASDBRemoteObject
{
    public class FaceRemoteObjectManager
    {
        private static FaceRemoteObjectManager _object; 
        /// <summary>
        /// Static, so every caller of ASDB gets this same proxy once Instance has been built.
        /// </summary>
        private static FaceRemoteObject asdb;

        public FaceRemoteObject ASDB
        {
            get
            {
                return asdb;
            }
        }


        public static FaceRemoteObjectManager Instance
        {
            get
            {
                // Double-checked locking: the outer test skips the lock once built, and the inner
                // test stops two threads that both saw null from each building a manager.
                if (_object == null)
                {
                    lock (_syncRoot)
                    {
                        if (_object == null)
                            _object = new FaceRemoteObjectManager();
                    }
                }

                return _object;
            }
        }


        private FaceRemoteObjectManager()
        {
            // Registering a second channel under the same name would fail, so the channel is only
            // registered when no channel by that name exists yet.
            if (ChannelServices.GetChannel("ipc client") == null)
            {
                // 既定名 "ipc client" を明示（Mono は既定で "unix" と名付け上の確認が効かない）、ensureSecurity は Mono で不可のため false
                ChannelServices.RegisterChannel(new IpcClientChannel(new System.Collections.Hashtable { { "name", "ipc client" } }, null), false);
            }
            // Activator.GetObject only builds a proxy and does not contact the server, so an
            // unreachable server shows up on the first method call instead of here.
            asdb = (FaceRemoteObject)Activator.GetObject(typeof(FaceRemoteObject), "ipc://ASDBRemote/messageFace");
        }

        private static Object _syncRoot = new Object();
    }

    public class ASDBRemoteObjectManager
    {
        private static ASDBRemoteObjectManager _object;
        private static ASDBRemoteObject asdb;

        public ASDBRemoteObject ASDB
        {
            get
            {
                return asdb;
            }
        }


        public static ASDBRemoteObjectManager Instance
        {
            get
            {
                if (_object == null)
                {
                    lock (_syncRoot)
                    {
                        if (_object == null)
                            _object = new ASDBRemoteObjectManager();
                    }
                }

                return _object;
            }
        }


        private ASDBRemoteObjectManager()
        {
            if (ChannelServices.GetChannel("ipc client") == null)
            {
                // 既定名 "ipc client" を明示（Mono は既定で "unix" と名付け上の確認が効かない）、ensureSecurity は Mono で不可のため false
                ChannelServices.RegisterChannel(new IpcClientChannel(new System.Collections.Hashtable { { "name", "ipc client" } }, null), false);
            }
            // Same channel as the face manager, but a different object URI on the same IPC port.
            asdb = (ASDBRemoteObject)Activator.GetObject(typeof(ASDBRemoteObject), "ipc://ASDBRemote/message");
        }

        private static Object _syncRoot = new Object();
    }

    public static class FaceRemoteObjectWrapper
    {
        /// <summary>
        /// Serializes all callers, so while one call is retrying, other callers wait for up to
        /// about a second of sleeps plus call time.
        /// </summary>
        static Object _lock = new Object();

        public static int GetFaceAlarmLog(bool logAll, DateTime startDate, DateTime endDate, int equipmentID, int cameraID, ref Collection<LogInfoModel> logData)
        {
            lock (_lock)
            {
                // Ten attempts, with a 100 ms pause after each of the first nine failures.
                for (int i = 0; i < 10; i++)
                {
                    try
                    {
                        return FaceRemoteObjectManager.Instance.ASDB.GetFaceAlarmLog(logAll, startDate, endDate, equipmentID, cameraID, ref logData);
                    }
                    catch (Exception e)
                    {
                        APLog.PrintEx("ASM300", APLog.LogLevel.Error, "ex=" + e?.ToString());
                        // Each failure is logged, and the tenth rethrows to the caller.
                        if (i >= 9) throw e;
                        Thread.Sleep(100);
                    }
                }
            }

            return -1;
        }


    }



}
