/*
 * Hosts a WCF duplex service that plugin clients call into, and relays each call to a static
 * delegate that the host application registers through the matching set method. When no delegate
 * is registered, the method returns a fixed fallback value instead. Init records each client's
 * callback channel under a name in a static dictionary. The static Close, Closing and Notify
 * methods use that name to look up the channel and call back into the client. All delegates and
 * the dictionary are static, so every service instance shares them, and a call that arrives before
 * its delegate is set gets the fallback.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.ServiceModel;
using System.Windows;

namespace ASM300PluginSDK
{
    using System.Drawing.Imaging;

    public class ASM300PluginService : IASM300PluginService
    {
        /// <summary>
        /// One delegate slot per relayed operation. Each stays null until its set method runs, and
        /// a null slot makes the matching service method return its fallback.
        /// </summary>
        static ASM300PluginService.callbackGetAvailableCommands callbackfuncGetAvailableCommands = null;
        static ASM300PluginService.callbackGetAvailableCameras callbackfuncGetAvailableCamera = null;
        static ASM300PluginService.callbackGetAvailableOptions callbackfuncGetAvailableOptions = null;
        static ASM300PluginService.callbackNotifySetting callbackfuncNotifySetting = null;
        static ASM300PluginService.callbackGetDisplayMagnification callbackfuncGetDisplayMagnification = null;
        static ASM300PluginService.callbackLive callbackfuncLive = null;
        static ASM300PluginService.callbackPlay callbackfuncPlay = null;
        static ASM300PluginService.callbackGetImage callbackfuncGetImage = null;

        /// <summary>
        /// ProcessData invokes this with each incoming message before replying.
        /// </summary>
        public static NotifyMsg OnMsg = null;
        /// <summary>
        /// Maps a client name to the callback channel captured in Init. Entries are added only by
        /// Init and removed only by Close.
        /// </summary>
        private static Dictionary<string, IASM300PluginCallbackService> client = new Dictionary<string, IASM300PluginCallbackService>();

        /// <summary>
        /// Returns whether all cameras are available plus an explicit list. GetAvailableCameras
        /// ignores the bool return and uses only the out values.
        /// </summary>
        public delegate bool callbackGetAvailableCameras(out bool all, out Collection<int> cameras);
        /// <summary>
        /// Setting Camera callback function setting
        /// </summary>
        /// <param name="_func">callback function</param>
        public static void setCallbackGetAvailableCameras(ASM300PluginService.callbackGetAvailableCameras _func)
        {
            callbackfuncGetAvailableCamera = _func;
        }

        public delegate bool callbackGetAvailableCommands(out Collection<string> commands);
        /// <summary>
        /// Setting Available Commands Setting callback function setting
        /// </summary>
        /// <param name="_func">callback function</param>
        public static void setCallbackGetAvailableCommands(ASM300PluginService.callbackGetAvailableCommands _func)
        {
            callbackfuncGetAvailableCommands = _func;
        }

        public delegate bool callbackGetAvailableOptions(out Collection<int> options);
        /// <summary>
        /// Setting Available Option Setting callback function setting
        /// </summary>
        /// <param name="_func">callback function</param>
        public static void setCallbackGetAvailableOptions(ASM300PluginService.callbackGetAvailableOptions _func)
        {
            callbackfuncGetAvailableOptions = _func;
        }

        public delegate int callbackNotifySetting();
        /// <summary>
        /// Setting Notifing Setting callback function setting
        /// </summary>
        /// <param name="_func">callback function</param>
        public static void setCallbackNotifySetting(ASM300PluginService.callbackNotifySetting _func)
        {
            callbackfuncNotifySetting = _func;
        }


        public delegate double callbackGetDisplayMagnification();
        public static void setCallbackGetDisplayMagnification(ASM300PluginService.callbackGetDisplayMagnification _func)
        {
            callbackfuncGetDisplayMagnification = _func;
        }


        public delegate int callbackLive(int cameraId, int monitor);
        public static void setCallbackLive(ASM300PluginService.callbackLive _func)
        {
            callbackfuncLive = _func;
        }

        public delegate int callbackPlay(int cameraId, DateTime playTime);
        public static void setCallbackPlay(ASM300PluginService.callbackPlay _func)
        {
            callbackfuncPlay = _func;
        }

        public delegate bool callbackGetImage(int cameraId, out Bitmap bitmapImage);
        public static void setCallbackGetImage(ASM300PluginService.callbackGetImage _func)
        {
            callbackfuncGetImage = _func;
        }

        private static ASM300PluginService.callbackMessageBox callbackfuncMessageBox = null;

        public delegate MessageBoxResult callbackMessageBox(string messageBoxText,
                                                            string caption,
                                                            MessageBoxButton button,
                                                            MessageBoxImage icon,
                                                            MessageBoxResult defaultResult);

        public static void setCallbackMessageBox(ASM300PluginService.callbackMessageBox _func)
        {
            callbackfuncMessageBox = _func;
        }

        private static ASM300PluginService.callbackRunSubPlugin callbackfuncRunSubPlugin = null;

        public delegate void callbackRunSubPlugin(string pluginName);

        public static void setCallbackRunSubPlugin(ASM300PluginService.callbackRunSubPlugin _func)
        {
            callbackfuncRunSubPlugin = _func;
        }

        private static ASM300PluginService.callbackGetUserList callbackfuncGetUserList = null;

        public delegate Collection<UserDataModel> callbackGetUserList();

        public static void setCallbackGetUserList(ASM300PluginService.callbackGetUserList _func)
        {
            callbackfuncGetUserList = _func;
        }

        private static ASM300PluginService.callbackGetAvailableMapList callbackfuncGetAvailableMapList = null;

        public delegate Collection<int> callbackGetAvailableMapList(string userId);

        public static void setCallbackGetAvailableMapList(ASM300PluginService.callbackGetAvailableMapList _func)
        {
            callbackfuncGetAvailableMapList = _func;
        }

        private static ASM300PluginService.callbackPopupAlarm callbackfuncPopupAlarm = null;

        public delegate bool callbackPopupAlarm(AlarmDataModel alarmData);

        public static void setCallbackPopupAlarm(ASM300PluginService.callbackPopupAlarm _func)
        {
            callbackfuncPopupAlarm = _func;
        }

        private static ASM300PluginService.callbackGetCameraLicense callbackfuncGetCameraLicense = null;

        /// <summary>
        /// Receives the requested camera ids and outputs a license list per camera id.
        /// GetCameraLicense passes the out dictionary through unchanged.
        /// </summary>
        public delegate bool callbackGetCameraLicense(Collection<int> cameraId, out Dictionary<int, Collection<string>> license);

        public static void setCallbackGetCameraLicense(ASM300PluginService.callbackGetCameraLicense _func)
        {
            callbackfuncGetCameraLicense = _func;
        }

        /// <summary>
        /// Registering a name that is already present returns false and keeps the first channel. A
        /// name can be reused only after Close removes it.
        /// </summary>
        public bool Init(string name)
        {
            if (client.ContainsKey(name))
            {
                return false;
            }

            // OperationContext.Current exists only while a WCF operation is executing, so Init
            // works only when a client invokes it through the service.
            client.Add(name, OperationContext.Current.GetCallbackChannel<IASM300PluginCallbackService>());
            return true;
        }

        /// <summary>
        /// Returns false for an empty or unknown name, and otherwise asks the client to terminate.
        /// </summary>
        public static bool Close(string name)
        {
            if(string.IsNullOrEmpty(name))
            {
                return false;
            }

            if (!client.ContainsKey(name))
            {
                return false;
            }

            try
            {
                // Any exception from the channel, such as a client that has already gone, is
                // swallowed so the entry is still removed below.
                client[name].TerminateProcess();
            }
            catch(Exception e)
            {
            }

            client.Remove(name);
            return true;
        }

        /// <summary>
        /// Asks a client whether it agrees to terminate. An empty or unknown name, or a failed
        /// call, yields true, so only a live client that answers false can make this return false.
        /// </summary>
        public static bool Closing(string name)
        {
            if (string.IsNullOrEmpty(name))
            {
                return true;
            }

            if (!client.ContainsKey(name))
            {
                return true;
            }

            try
            {
                return client[name].Terminating();
            }
            catch(Exception e)
            {
                return true;
            }            
        }

        /// <summary>
        /// Echoes the message with the local time, for example "ping" becomes "ping:" followed by
        /// DateTime.Now formatted in the current culture.
        /// </summary>
        public string ProcessData(string msg)
        {
            if (OnMsg != null) OnMsg(msg);
            return msg + ":" + DateTime.Now.ToString();
        }

        /// <summary>
        /// With no delegate registered, the result has all set to false and cameras set to null.
        /// </summary>
        public AvailableCamera GetAvailableCameras()
        {
            bool f = false;
            Collection<int> l = null;
            if(callbackfuncGetAvailableCamera != null)
            {
                callbackfuncGetAvailableCamera(out f, out l);
            }

            return new AvailableCamera()
            {
                all = f,
                cameras = l,
            };
        }


        /// <summary>
        /// Returns null when no delegate is registered.
        /// </summary>
        public Collection<string> GetAvailableCommands()
        {
            Collection<string> l = null;
            if (callbackfuncGetAvailableCommands != null)
            {
                callbackfuncGetAvailableCommands(out l);                
            }

            return l;
        }

        public Collection<int> GetAvailableOptions()
        {
            Collection<int> l = null;
            if (callbackfuncGetAvailableOptions != null)
            {
                callbackfuncGetAvailableOptions(out l);
            }

            return l;
        }

        /// <summary>
        /// -1 signals that no delegate is registered.
        /// </summary>
        public int NotifySetting()
        {
            if (callbackfuncNotifySetting != null)
            {
                return callbackfuncNotifySetting();
            }

            return -1;
        }

        /// <summary>
        /// -99 signals that no delegate is registered. Otherwise the delegate's code is returned as
        /// is.
        /// </summary>
        public int Live(int cameraId, int monitor)
        {
            if (callbackfuncLive != null)
            {
                return callbackfuncLive(cameraId, monitor);
            }
            return -99;
        }

        /// <summary>
        /// Uses the same -99 fallback as Live.
        /// </summary>
        public int Play(int cameraId, DateTime playTime)
        {
            if (callbackfuncPlay != null)
            {
                return callbackfuncPlay(cameraId, playTime);
            }
            return -99;
        }

        public double GetDisplayMagnification()
        {
            if (callbackfuncGetDisplayMagnification != null)
            {
                return callbackfuncGetDisplayMagnification();
            }
            // The float literal widens to the double 1.0, meaning unscaled when no delegate is
            // registered.
            return 1.0F;
        }

        /// <summary>
        /// Fetches a camera image, shrinks it so neither side exceeds 640 pixels, and returns it as
        /// BMP bytes. The result is true whenever the delegate returns true.
        /// </summary>
        public bool GetImage(int cameraId, out byte[] imageBytes)
        {
            Bitmap bitmapImage = null;
            imageBytes = null;
            if (callbackfuncGetImage?.Invoke(cameraId, out bitmapImage) ?? false)
            {
                if (bitmapImage != null)
                {
                    // Example: 1920x1080 gives ratio = 1 / (1920 / 640.0) = 1/3, so the image
                    // becomes 640x360. A 640x480 image is left unchanged.
                    if (bitmapImage.Width > 640 || bitmapImage.Height > 640)
                    {
                        double ratio = 1.0 / (Math.Max(bitmapImage.Width, bitmapImage.Height) / 640.0);
                        // The original bitmap is disposed as soon as the scaled copy exists,
                        // because bitmapImage now refers to the copy.
                        using (Bitmap original = bitmapImage)
                        {
                            bitmapImage = new Bitmap(original, (int)(original.Width * ratio), (int)(original.Height * ratio));
                        }
                    }

                    // Only the encoded bytes leave this method, so the bitmap is disposed once saved.
                    using (bitmapImage)
                    using (MemoryStream ms = new MemoryStream())
                    {
                        // BMP output is uncompressed, so the byte count grows with width times
                        // height. The 640 cap bounds it.
                        bitmapImage.Save(ms, ImageFormat.Bmp);
                        imageBytes = ms.ToArray();
                    }
                }
                    
                
                // The result is still true if the delegate produced a null bitmap, in which case
                // imageBytes stays null.
                return true;
            }

            return false;
        }

        public MessageBoxResult MessageBox(string messageBoxText, 
                                           string caption, 
                                           MessageBoxButton button, 
                                           MessageBoxImage icon, 
                                           MessageBoxResult defaultResult)
        {
            if (callbackfuncMessageBox != null)
            {
                return callbackfuncMessageBox(messageBoxText, caption, button, icon, defaultResult);
            }

            // None is returned when no delegate is registered, so callers cannot tell this apart
            // from a dialog that returned None.
            return MessageBoxResult.None;
        }

        /// <summary>
        /// Does nothing when no delegate is registered.
        /// </summary>
        public void RunSubPlugin(string pluginName)
        {
            callbackfuncRunSubPlugin?.Invoke(pluginName);
        }

        /// <summary>
        /// Returns null when no delegate is registered.
        /// </summary>
        public Collection<UserDataModel> GetUserList()
        {
            return callbackfuncGetUserList?.Invoke();
        }

        /// <summary>
        /// Returns null when no delegate is registered.
        /// </summary>
        public Collection<int> GetAvailableMapList(string userId)
        {
            return callbackfuncGetAvailableMapList?.Invoke(userId);
        }

        /// <summary>
        /// Returns false when no delegate is registered.
        /// </summary>
        public bool PopupAlarm(AlarmDataModel alarmData)
        {
            return callbackfuncPopupAlarm?.Invoke(alarmData) ?? false;
        }

        /// <summary>
        /// The delegate may set the license even when it returns false, and that value reaches the
        /// caller through the out parameter.
        /// </summary>
        public bool GetCameraLicense(Collection<int> cameraId, out Dictionary<int, Collection<string>> license)
        {
            license = null;
            if(callbackfuncGetCameraLicense?.Invoke(cameraId, out license) ?? false)
            {
                return true;
            }

            return false;
        }


        /// <summary>
        /// Returns -1 for an empty name and -2 for an unknown name. Returns -3 with the exception
        /// message in err if the call fails. Otherwise it returns the client's own code and err.
        /// </summary>
        public static int NotifyClientExternalCGI(string name, string msg, out string err)
        {
            err = null;
            if (string.IsNullOrEmpty(name))
            {
                return -1;
            }

            if (!client.ContainsKey(name))
            {
                return -2;
            }

            try
            {
                return client[name].NotifyClientExternalCGI(msg, out err);
            }
            catch (Exception e)
            {
                err = e.Message;
                return -3;
            }
        }

        /// <summary>
        /// Returns 0 even when the callback threw, so 0 only means the name was registered.
        /// </summary>
        public static int NotifyClientDisplay(string name)
        {
            if (string.IsNullOrEmpty(name))
            {
                return -1;
            }

            if (!client.ContainsKey(name))
            {
                return -2;
            }

            try
            {
                client[name].NotifyClientDisplay();
            }
            catch (Exception e)
            {
                
            }

            return 0;
        }

        /// <summary>
        /// Uses the same codes as NotifyClientDisplay, and failures of the call are swallowed.
        /// </summary>
        public static int NotifyClientSettingChange(string name)
        {
            if (string.IsNullOrEmpty(name))
            {
                return -1;
            }

            if (!client.ContainsKey(name))
            {
                return -2;
            }

            try
            {
                client[name].NotifyClientSettingChange();
            }
            catch (Exception e)
            {

            }

            return 0;
        }

        /// <summary>
        /// Passes scale to the client. Returns -1 or -2 for an empty or unknown name and 0
        /// otherwise, including when the call fails.
        /// </summary>
        public static int NotifyClientScalingChange(string name, double scale)
        {
            if (string.IsNullOrEmpty(name))
            {
                return -1;
            }

            if (!client.ContainsKey(name))
            {
                return -2;
            }

            try
            {
                client[name].NotifyClientScalingChange(scale);
            }
            catch (Exception e)
            {

            }

            return 0;
        }
    }
}
