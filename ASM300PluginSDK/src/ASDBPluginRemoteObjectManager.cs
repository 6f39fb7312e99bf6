using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Runtime.Remoting;

namespace ASM300PluginSDK
{
    #region RemotingClient
    /// <summary>
    /// Remoting-Client Object
    /// </summary>
    public class ASDBPluginRemoteObjectManager
    {
        #region メンバ変数
        /// <summary>
        /// Created lazily inside Instance and assigned only once, since nothing else in the class
        /// writes it.
        /// </summary>
        private static ASDBPluginRemoteObjectManager _object;
        private static Object _syncRoot = new Object();

        // delegate
        public delegate bool callbackGetAvailableCommands(out Collection<string> commands);
        /// <summary>
        /// Every slot starts null, so until its setter runs, the matching call method returns its
        /// default without invoking anything.
        /// </summary>
        private callbackGetAvailableCommands callbackfuncGetAvailableCommands = null;
        public delegate bool callbackGetAvailableCameras(out bool all, out Collection<int> cameras);
        private callbackGetAvailableCameras callbackfuncGetAvailableCamera = null;
        public delegate bool callbackGetAvailableOptions(out Collection<int> options);
        private callbackGetAvailableOptions callbackfuncGetAvailableOptions = null;
        public delegate double callbackGetDisplayMagnification();
        private callbackGetDisplayMagnification callbackfuncGetDisplayMagnification = null;
        public delegate int callbackNotifySetting();
        private callbackNotifySetting callbackfuncNotifySetting = null;

        public delegate bool callbackGetImage(int cameraId, out Bitmap bitmapImage);
        private callbackGetImage callbackfuncGetImage = null;


        /// <summary>
        /// Takes a collection of camera IDs and returns, through license, a dictionary keyed by int
        /// with a collection of strings for each key.
        /// </summary>
        public delegate bool callbackGetCameraLicense(Collection<int> cameraId, out Dictionary<int, System.Collections.ObjectModel.Collection<string>> license);
        private callbackGetCameraLicense callbackfuncGetCameraLicense = null;

        /// <summary>
        /// Object
        /// </summary>
        public ASDBPluginRemoteObject ASDB
        {
            get { return asdb; }
        }
        /// <summary>
        /// Static and written only in the private constructor, which runs once for the singleton,
        /// so every caller in the process shares this one proxy.
        /// </summary>
        private static ASDBPluginRemoteObject asdb;
        #endregion

        #region メソッド
        public static ASDBPluginRemoteObjectManager Instance
        {
            get
            {
                // The outer test skips the lock once the instance exists; the inner test stops a
                // second thread that also saw null from building another instance after the first
                // one releases the lock.
                if (_object == null)
                {
                    lock (_syncRoot)
                    {
                        if (_object == null)
                        {
                            _object = new ASDBPluginRemoteObjectManager();
                        }
                    }
                }
                return _object;
            }
        }

        private ASDBPluginRemoteObjectManager()
        {
            // Checks for a channel with the name that IpcClientChannel registers under by default;
            // RegisterChannel throws if that name is already registered, and the other manager
            // class in this SDK runs the same check.
            if (System.Runtime.Remoting.Channels.ChannelServices.GetChannel("ipc client") == null)
            {
                System.Runtime.Remoting.Channels.ChannelServices.RegisterChannel(new System.Runtime.Remoting.Channels.Ipc.IpcClientChannel(), true);
            }

            // Activator.GetObject only builds a transparent proxy for the URL; the server is first
            // contacted when a member of ASDB is called, so a missing server shows up as an
            // exception at that call and not here.
            asdb = (ASDBPluginRemoteObject)Activator.GetObject(typeof(ASDBPluginRemoteObject), "ipc://ASDBRemote/messagePlugin");
        }

        #region call function
        public bool GetAvailableCameras(out bool all, out Collection<int> cameras)
        {
            bool result = false;
            all = false;
            cameras = null;

            // With no callback stored, all stays false, cameras stays null and the result is
            // false, which a caller cannot tell apart from a callback that returned false.
            if (this.callbackfuncGetAvailableCamera != null)
            {
                result = this.callbackfuncGetAvailableCamera(out all, out cameras);
            }
            return result;
        }

        public bool GetAvailableCommands(out Collection<string> commands)
        {
            bool result = false;
            commands = null;

            if (this.callbackfuncGetAvailableCommands != null)
            {
                result = this.callbackfuncGetAvailableCommands(out commands);
            }
            return result;
        }

        public bool GetAvailableOptions(out Collection<int> options)
        {
            bool result = false;
            options = null;

            if (this.callbackfuncGetAvailableOptions != null)
            {
                result = this.callbackfuncGetAvailableOptions(out options);
            }
            return result;
        }

        public double GetDisplayMagnification()
        {
            // Defaults to 1.0 when no callback is stored, so a caller that multiplies by the
            // result leaves sizes unchanged.
            double result = 1.0;

            if (this.callbackfuncGetDisplayMagnification != null)
            {
                result = this.callbackfuncGetDisplayMagnification();
            }
            return result;
        }

        public int NotifySettings()
        {
            // Returns -1 when no callback is stored; otherwise the result is whatever int the
            // callback returns.
            int result = -1;

            if (this.callbackfuncNotifySetting != null)
            {
                result = this.callbackfuncNotifySetting();
            }
            return result;
        }

        public bool GetImage(int cameraId, out Bitmap bitmapImage)
        {
            bool result = false;
            bitmapImage = null;

            if (this.callbackfuncGetImage != null)
            {
                result = this.callbackfuncGetImage(cameraId, out bitmapImage);
            }
            return result;
        }

        public bool GetCameraLicense(Collection<int> cameraId, out Dictionary<int, System.Collections.ObjectModel.Collection<string>> license)
        {
            bool result = false;
            license = null;

            if (this.callbackfuncGetCameraLicense != null)
            {
                result = this.callbackfuncGetCameraLicense(cameraId, out license);
            }
            return result;
        }
        #endregion

        #region function
        /// <summary>
        /// Each setter replaces the previous delegate instead of adding to it, and passing null
        /// puts the matching call method back on its default.
        /// </summary>
        public void setCallbackGetAvailableCommands(callbackGetAvailableCommands _func)
        {
            this.callbackfuncGetAvailableCommands = _func;
        }
        public void setCallbackGetAvailableCameras(callbackGetAvailableCameras _func)
        {
            this.callbackfuncGetAvailableCamera = _func;
        }
        public void setCallbackGetAvailableOptions(callbackGetAvailableOptions _func)
        {
            this.callbackfuncGetAvailableOptions = _func;
        }
        public void setCallbackGetDisplayMagnification(callbackGetDisplayMagnification _func)
        {
            this.callbackfuncGetDisplayMagnification = _func;
        }
        public void setCallbackNotifySetting(callbackNotifySetting _func)
        {
            this.callbackfuncNotifySetting = _func;
        }
        public void setCallbackGetImage(callbackGetImage _func)
        {
            this.callbackfuncGetImage = _func;
        }
        public void setCallbackGetCameraLicense(callbackGetCameraLicense _func)
        {
            this.callbackfuncGetCameraLicense = _func;
        }
        #endregion
        #endregion
    }
    #endregion
}
