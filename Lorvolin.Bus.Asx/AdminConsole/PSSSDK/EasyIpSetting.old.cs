using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.NetworkInformation;
using System.Threading;
using System.Text;
using ProtocolBootP = Lorvolin.Bus.AdminConsole.AcProtocol.ProtocolBootP;
using ProtocolIcmp  = Lorvolin.Bus.AdminConsole.AcProtocol.ProtocolIcmp;
using PingData      = Lorvolin.Bus.AdminConsole.AcProtocol.PingData;
using BootpCamera   = Lorvolin.Bus.AdminConsole.AcProtocol.BootpCamera;
using BootpRecorder = Lorvolin.Bus.AdminConsole.AcProtocol.BootpRecorder;
using ConvertMAC    = Lorvolin.Bus.AdminConsole.AcCommon.ConvertMAC;
using ConvertIp     = Lorvolin.Bus.AdminConsole.AcCommon.ConvertIp;
using DetectedDeviceInfoCamera = Lorvolin.Bus.AdminConsole.AcProtocol.DetectedDeviceInfoCamera;

namespace Lorvolin.Bus.AdminConsole.PSSSDK
{
    /// <summary>
    /// Device Discovery and IP Address configuration library
    /// </summary>
    public class EasyIpSetting
    {
        /// <summary>
        /// The MAC address of MNO switch
        /// </summary>
        private const string MnoSwitchMacAddress1 = "00-C0-8F";         //switch
        private const string MnoSwitchMacAddress2 = "00-50-40";

        /// <summary>
        /// Single instance
        /// </summary>
        private static EasyIpSetting instance = new EasyIpSetting();

        /// <summary>
        /// Mutex name
        /// </summary>
        private const string SystemAdminAsyncResMutex = "SYSTEM_ADMIN_EXE_ASYNC_RES_MUTEX";

        /// <summary>
        /// Device Discovery end status
        /// </summary>
        public event DeviceDetectionCompletedEventHandler DeviceDetectionCompleted;

        /// <summary>
        /// Device Discovery progress status
        /// </summary>
        public event DeviceDetectionProgressChangedEventHandler DeviceDetectionProgressChanged;

        /// <summary>
        /// IP address setup end status
        /// </summary>
        public event IPAddressSetupCompletedEventHandler IPAddressSetupCompleted;

        /// <summary>
        /// IP address setup progress status
        /// </summary>
        public event IPAddressSetupProgressChangedEventHandler IPAddressSetupProgressChanged;

        /// <summary>
        /// Synchronization Context
        /// </summary>
        private SynchronizationContext context = null;

        /// <summary>
        /// Network Interface
        /// </summary>
        private NetworkInterface networkInterface = null;

        /// <summary>
        /// detect devices list
        /// </summary>
        private List<DeviceData> deviceList;

        /// <summary>
        /// Camera detection instance
        /// </summary>
        private BootpCamera cameraBootP;

        /// <summary>
        /// Recorder detection instance
        /// </summary>
        private BootpRecorder recorderBootP;

        /// <summary>
        /// Detection time
        /// </summary>
        private int detectionTime;

        /// <summary>
        /// Is it busy
        /// </summary>
        private bool isBusy;

        /// <summary>
        /// Whether you can detect MNO switch
        /// </summary>
        private bool canDetectMNOSwitch;

        /// <summary>
        /// device asynchronous exclusive Mutex
        /// </summary>
        private Mutex devResMutex;

        /// <summary>
        /// Device communication return value
        /// </summary>
        private Dictionary<Byte[], int> errorInfoList;

        /// <summary>
        /// IP address setup callback function
        /// </summary>
        private int ipSetupCallBackErrorCode;

        /// <summary>
        /// Device IP address setup Asynchronous State
        /// </summary>
        public enum AsynchronousState
        {
            /// <summary>
            /// Request setup
            /// </summary>
            Request = 0,
            /// <summary>
            /// Already setup
            /// </summary>
            Ok = 1,
            /// <summary>
            /// Setup IP address failed
            /// </summary>
            Ng = 2
        }
        /// <summary>
        /// Setup request of device IP address
        /// </summary>
        private Hashtable requestAsyncStateTable;

        /// <summary>
        /// Progress status
        /// </summary>
        private Int32 progressTotalPercent;

        /// <summary>
        /// Progress bar Incremental percentage
        /// </summary>
        private Int32 progressBarIncrementPercent;

        /// <summary>
        /// Result code
        /// </summary>
        private ErrorCode resultCode;

        /// <summary>
        /// Extended result code
        /// </summary>
        private int resultCodeExtended;

        /// <summary>
        /// My IPaddress
        /// </summary>
        private int myIpAddr;
        /// <summary>
        /// Automatic assign parameters
        /// </summary>
        private IPAddressAutoParameters ipAddressAutoParameters;

        /// <summary>
        /// Change the IP Address of the device list
        /// </summary>
        private List<DeviceData> autoIpChangeList;

        /// <summary>
        /// The host address to start acquiring.
        /// </summary>
        private const int StartHostAddress = 1;

        /// <summary>
        /// Gets or sets the network interface.
        /// </summary>
        /// <value>
        /// Network interface.
        /// </value>
        public NetworkInterface NetworkInterface
        {
            get
            {
                return networkInterface;
            }
            set
            {
                networkInterface = value;
            }
        }

        /// <summary>
        /// Gets or sets the detection time.
        /// </summary>
        /// <value>Detection time.</value>
        public int DetectionTime
        {
            get
            {
                return detectionTime;
            }
            set
            {
                detectionTime = value;
            }
        }

        /// <summary>
        /// Gets a value indicating whether this instance is busy.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is busy; otherwise, <c>false</c>.
        /// </value>
        public bool IsBusy
        {
            get
            {
                return isBusy;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this can detects MNO switch.
        /// </summary>
        /// <value>
        /// <c>true</c> if can detects MNO switch ; otherwise, <c>false</c>.
        /// </value>
        public bool CanDetectMNOSwitch
        {
            get
            {
                return canDetectMNOSwitch;
            }
            set
            {
                canDetectMNOSwitch = value;
            }
        }

        /// <summary>
        /// Gets the result code.
        /// </summary>
        /// <value>
        /// Result code.
        /// </value>
        public ErrorCode ResultCode
        {
            get
            {
                return resultCode;
            }
        }
        /// <summary>
        /// Gets the result code extended.
        /// </summary>
        /// <value>Result code extended.</value>
        public int ResultCodeExtended
        {
            get
            {
                return resultCodeExtended;
            }
        }
        /// <summary>
        /// Lock object
        /// </summary>
        private Object lockObject = new Object();

        /// <summary>
        /// Initializes a new instance of the <see cref="EasyIpSetting" /> class.<br />
        /// No default Constructor
        /// </summary>
        private EasyIpSetting()
        {
            // The log path is built from DataPath before DataPath is reassigned on the next line,
            // so the log uses the earlier value.
            AcCommon.SharedInstance.AppLog = new AcCommon.AppLogCtrl(System.IO.Path.Combine(AcCommon.SharedInstance.DataPath, "AcPssSdk.log"), false);

            AcCommon.SharedInstance.DataPath = AcCommon.SharedInstance.ASMDataPath;

            this.context = null;

            this.networkInterface = null;
            this.detectionTime = 5;
            this.isBusy = false;
            this.canDetectMNOSwitch = true;
            this.resultCode = ErrorCode.Success;
            this.resultCodeExtended = 0;
            this.myIpAddr = 0;
            this.ipAddressAutoParameters = null;

            this.DeviceDetectionCompleted = null;
            this.DeviceDetectionProgressChanged = null;
            this.IPAddressSetupCompleted = null;
            this.IPAddressSetupProgressChanged = null;
            this.cameraBootP = null;
            this.recorderBootP = null;
            this.autoIpChangeList = null;

            this.progressTotalPercent = 0;
            this.progressBarIncrementPercent = 0;
            this.deviceList = new List<DeviceData>();
            this.devResMutex = null;

            this.requestAsyncStateTable = new Hashtable();
            this.errorInfoList = new Dictionary<byte[], int>();
            this.ipSetupCallBackErrorCode = 0;

            // The model name table is shared and is built only once, by whichever code reaches it
            // first.
            if (AcCommon.DeviceInfoBasic.DeviceModelNames == null)
            {
                AcCommon.DeviceInfoBasic.DeviceModelNames = AcCommon.DeviceInfoBasic.CreateDeviceModelNamesTable();
            }

        }

        /// <summary>
        /// Get instance of EasyIpSetting
        /// </summary>
        /// <returns>EasyIpSetting</returns>
        public static EasyIpSetting GetInstance()
        {
            //simgleton
            return instance;
        }

        /// <summary>
        /// Start device discovery
        /// </summary>
        /// <returns>
        /// Success<br />
        /// Busy (in execution)<br />
        /// Error
        /// </returns>
        /// <exception cref="System.InvalidOperationException">
        /// NetworkInterface property can not be null.<br />
        /// DetectionTime property is out of range (detection time = 0-120 seconds).<br />
        /// Selected Network Interface Card is not detected.
        /// </exception>
        public ErrorCode StartDeviceDetection()
        {
            //exclusion control
            lock (this.lockObject)
            {
                // Get Interface Index of NetworkInterface class
                int nicNo = GetNicNo(this.networkInterface);

                // A negative value throws. No upper limit is checked here, even though the XML
                // comment describes a range of 0 to 120 seconds.
                int timeout = this.detectionTime;
                if (timeout < 0)
                {
                    throw new System.InvalidOperationException("DetectionTime property is out of range.");
                }
                timeout = timeout * 1000;   //set milliseconds

                // busy
                if (this.isBusy == true)
                {
                    return this.SetResult(ErrorCode.Busy, 0);
                }

                // UseNicNo is shared state, and it is set only after the busy check. An operation
                // already running keeps the card it started with.
                AcCommon.SharedInstance.UseNicNo = nicNo;
                this.cameraBootP = new BootpCamera(nicNo);
                this.progressTotalPercent = 0;

                ProtocolBootP.DelegateCallbackDetectDevice delegateCallbackDetectDevice = this.CallbackDetectDeviceCamera;
                ProtocolBootP.DelegateCallbackDetectDeviceProgress delegateCallbackDetectDeviceProgress = this.CallbackDetectDeviceProgress;

                // The context is taken from the calling thread, so UI events are sent back to that
                // thread. If the caller has no SynchronizationContext, the value is null, and the
                // handling of null is left to Utility.SendEventToUI.
                this.context = SynchronizationContext.Current;
                Object detectArgument = this.canDetectMNOSwitch;

                int ret = this.cameraBootP.DetectDevices(
                                                    timeout,                    // Timeout(millisecond)
                                                    delegateCallbackDetectDevice,   // Callback function at completion of device detection
                                                    delegateCallbackDetectDeviceProgress,   // Callback function during progress of device detection
                                                    detectArgument                      // User-defined object to pass to callback functions
                                                );
                if (cameraBootP.IsSuccess(ret) == false)
                {
                    return this.SetResult(ErrorCode.Failure, ret);
                }

                // isBusy is set only after DetectDevices has succeeded. A failed start therefore
                // leaves the instance free for another try.
                this.isBusy = true; //Now searching(start)
            }
            return this.SetResult(ErrorCode.Success, 0);
        }

        /// <summary>
        /// Callback function during progress of device detection
        /// </summary>
        /// <param name="percent">progress percent</param>
        private void CallbackDetectDeviceProgress(int percent)
        {
            // The BootP layer reports progress in hundredths of a percent, so dividing by 100
            // turns it into whole percent; it is then added to a running total. Once the total
            // passes 100, it is held at 100 and no more events are raised for the rest of the
            // scan.
            this.progressTotalPercent += percent / 100;
            if (this.progressTotalPercent > 100)
            {
                this.progressTotalPercent = 100;
                return;
            }

            if (this.DeviceDetectionProgressChanged != null)
            {
                DeviceDetectionProgressChangedEventArgs args =
                                new DeviceDetectionProgressChangedEventArgs(this.progressTotalPercent, null);

                SendOrPostCallback cb = (state) => { this.DeviceDetectionProgressChanged(this, args); };
                Utility.SendEventToUI(this.context, cb);
            }
        }

        /// <summary>
        /// Callback function at completion of device detection
        /// </summary>
        /// <param name="detectRet">Response.</param>
        /// <param name="deviceData">Detected device information.</param>
        /// <param name="detectArgument">User-defined object</param>
        private void CallbackDetectDeviceCamera(int detectRet, Object deviceData, Object detectArgument)
        {
            bool canDetectMNOSwitch = (bool)detectArgument;

            // The completion handler always shows 100% first. The half-second pause gives the UI
            // time to draw the full bar before the completion event arrives.
            if (this.progressTotalPercent != 100)
            {
                this.progressTotalPercent = 100;
                if (this.DeviceDetectionProgressChanged != null)
                {
                    DeviceDetectionProgressChangedEventArgs progArgs =
                                        new DeviceDetectionProgressChangedEventArgs(this.progressTotalPercent, null);

                    SendOrPostCallback cb = (state) => { this.DeviceDetectionProgressChanged(this, progArgs); };
                    Utility.SendEventToUI(this.context, cb);

                    System.Threading.Thread.Sleep(500);             //wait for 0.5 seconds
                }
            }

            DeviceDetectionCompletedEventArgs args =
                                new DeviceDetectionCompletedEventArgs();
            args.Cancelled = false;                 // cancellation
            args.Devices = null;

            try
            {
                // Result 2022 means no device was found. That is reported as Success with an empty
                // array, not as Failure, so callers can rely on Devices being non-null.
                if (detectRet == 
                                        2022                /* There is no device */)
                {
                    args.Devices = new DeviceData[0];
                    args.Result = ErrorCode.Success;
                    args.ResultCodeExtended = detectRet;
                }
                else if (detectRet != 
                                        200                 /* Success */)
                {
                    args.Result = ErrorCode.Failure;
                    args.ResultCodeExtended = detectRet;
                }
                else
                {
                    args.Devices = this.GetDevices((Hashtable)deviceData, canDetectMNOSwitch);
                    args.Result = ErrorCode.Success;
                    args.ResultCodeExtended = 0;
                }
            }
            catch (Exception ex)
            {
                args.Result = ErrorCode.Failure;
                args.ResultCodeExtended = 0;

                AcCommon.SharedInstance.AppLog.WriteOld("Leave Detect camera CallbackCam.\n" + ex.ToString());
            }

            if (this.DeviceDetectionCompleted != null)
            {
                SendOrPostCallback cb = (state) => { this.DeviceDetectionCompleted(this, args); };
                Utility.SendEventToUI(this.context, cb);
            }

            // isBusy is cleared only after the completion event has been posted to the UI. Until
            // then, any new StartDeviceDetection call returns Busy.
            this.isBusy = false; //Searching finished (continue held if error detected)
        }


        /// <summary>
        /// Auto assign IP address.
        /// </summary>
        /// <param name="deviceDatas">Device data array to assign.</param>
        /// <param name="param">Automatic assign parameters.</param>
        /// <returns>
        /// Success<br />
        /// Busy<br />
        /// Error
        /// </returns>
        /// <exception cref="System.ArgumentNullException">
        /// deviceDatas is null.<br />
        /// param is null.<br />
        /// param.StartIPAddress is null.<br />
        /// param.SubnetMask is null.<br />
        /// param.Gateway is null.<br />
        /// deviceDatas[].ModelName is null.<br />
        /// deviceDatas[].IPAddress is null.<br />
        /// deviceDatas[].SubnetMask is null.<br />
        /// deviceDatas[].Gateway is null.<br />
        /// deviceDatas[].MACAddress is null.
        /// </exception>
        /// <exception cref="System.ArgumentException">
        /// deviceDatas length is less than 1.<br />
        /// param.HTTPPort is out of range.<br />
        /// param.Order is out of range.<br />
        /// param.PingTargetCount is out of range.<br />
        /// deviceDatas[].HTTPPort is out of range.<br />
        /// deviceDatas[].UserAuthState is out of range.<br />
        /// deviceDatas[].ConnectMode is out of range.<br />
        /// deviceDatas[].DnsMode is out of range.<br />
        /// deviceDatas[].IPAddressChangeStatus is out of range.
        /// </exception>
        /// <exception cref="System.InvalidOperationException">
        /// NetworkInterface property can not be null.<br />
        /// Selected Network Interface Card is not detected.<br />
        /// deviceDatas[].IPAddressChangeStatus all is Disable.
        /// </exception>
        public ErrorCode AssignIPAddressAuto(DeviceData[] deviceDatas, IPAddressAutoParameters param)
        {
            // Validates the argument is an exception
            this.CheckArgument(deviceDatas);
            this.CheckArgument(param);

            //exclusion control
            lock (this.lockObject)
            {
                // Get Interface Index of NetworkInterface class
                int nicNo = GetNicNo(this.networkInterface);

                // busy
                if (this.isBusy == true)
                {
                    return this.SetResult(ErrorCode.Busy, 0);
                }
                this.ipAddressAutoParameters = param;

                // Remove the [Disable] item from "deviceDatas"
                this.autoIpChangeList = new List<DeviceData>();
                var applyTarget = new List<DeviceData>();
                foreach (var item in deviceDatas)
                {
                    if (item.IPAddressChangeStatus == IPAddressChangeStatus.Enable)
                    {
                        // The caller's objects are never changed. Clones are made, and each one
                        // starts with result 2001 so that devices which get no address keep a
                        // non-zero result. The same clone goes into both autoIpChangeList and
                        // applyTarget, so addresses written by the worker thread show up in the
                        // reported list.
                        var clo = item.Clone();
                        clo.Result = 2001;
                        this.autoIpChangeList.Add(clo);      

                        applyTarget.Add(clo);
                    }
                }
                if (applyTarget.Count() == 0)
                {
                    throw new System.InvalidOperationException("deviceDatas[].IPAddressChangeStatus can not disable all.");
                }

                AcCommon.SharedInstance.UseNicNo = nicNo;
                // isBusy is set before the thread starts, so a call arriving while the address
                // search runs gets Busy.
                this.isBusy = true; //Now set IP address(start)
                this.context = SynchronizationContext.Current;
                Thread applyTask = new Thread(new ParameterizedThreadStart(AutoApplyIpAddrThread));
                applyTask.Start(applyTarget.ToArray());
            }

            return this.SetResult(ErrorCode.Success, 0);
        }

        /// <summary>
        /// Auto apply IP address thread function.
        /// </summary>
        /// <param name="parm">Device data array of change target.</param>
        private void AutoApplyIpAddrThread(Object parm)
        {
            var changeTarget = (DeviceData[])parm;

            IPAddressSetupCompletedEventArgs completedArgs = new IPAddressSetupCompletedEventArgs();
            completedArgs.Cancelled = false;                        // cancellation
            completedArgs.Devices = null;
            completedArgs.Kind = IPAddressSetupKind.AssignAuto;

            // Host address
            //   GetLower the value inverts 1 up to the subnet mask value.
            //   Value of the host address 32-bit integer little endian
            int hostAdrDebug = ConvertIp.ToInt(ipAddressAutoParameters.SubnetMask.ToString());
            int hostAdrStart = ConvertIp.ToInt(ipAddressAutoParameters.StartIPAddress.ToString());
            int nStartHostAddr = (~hostAdrDebug) & hostAdrStart;
            // Correct bit order
            nStartHostAddr = (int)((nStartHostAddr & 0xff000000) >> 24) |
                             (int)((nStartHostAddr & 0x00ff0000) >> 8)  |
                             (int)((nStartHostAddr & 0x0000ff00) << 8)  |
                             (int)((nStartHostAddr & 0x000000ff) << 24) ;

            int[] nAutoIPAddrs = null;                              // List of address to assign automatically
            int nAssignedIPCnt = 0;                                 // Assigned number of IP address
            int nPingSendCnt = 0;                                   // Used number of ping command
            int countcheck = 0;

            // Get possible assigned automatically IP address List
            int retCode = this.GetPossibleForUseIpAddresses(nStartHostAddr, 
                                                            changeTarget.Count(),       // Number of devices to assign automatically address
                                                            ref nAssignedIPCnt, 
                                                            ref nPingSendCnt, 
                                                            ref nAutoIPAddrs);
            if (retCode != 200)
            {
                this.isBusy = false; //Setting the IP address end

                completedArgs.Result = ErrorCode.Failure;
                completedArgs.ResultCodeExtended = retCode;

                if (this.IPAddressSetupCompleted != null)
                {
                    SendOrPostCallback cb = (state) => { this.IPAddressSetupCompleted(this, completedArgs); };
                    Utility.SendEventToUI(this.context, cb);
                }
                return;
            }
            // Found addresses go to devices in list order. When fewer addresses were found than
            // devices exist, the last devices keep result 2001 and the whole run is reported as
            // Warning.
            for (countcheck = 0; countcheck < nAssignedIPCnt && countcheck < nAutoIPAddrs.Length; countcheck++)
            {
                // Request a change IP
                DeviceData change = autoIpChangeList[countcheck];
                change.IPAddress = new IPAddress(ConvertIp.ToByteArray(nAutoIPAddrs[countcheck]));
                change.SubnetMask = ipAddressAutoParameters.SubnetMask;
                change.Gateway = ipAddressAutoParameters.Gateway;
                change.HTTPPort = ipAddressAutoParameters.HTTPPort;
                change.ConnectMode = ConnectMode.Static;
                change.Result = 0;
            }

            if (this.IPAddressSetupProgressChanged != null)
            {
                IPAddressSetupProgressChangedEventArgs changeArgs 
                            = new IPAddressSetupProgressChangedEventArgs(100, null);
                changeArgs.Kind = IPAddressSetupKind.AssignAuto;
                changeArgs.Count = new int[2];
                changeArgs.Count[0] = nPingSendCnt;
                changeArgs.Count[1] = nAssignedIPCnt;

                SendOrPostCallback cb = (state) => { this.IPAddressSetupProgressChanged(this, changeArgs); };
                Utility.SendEventToUI(this.context, cb);
                System.Threading.Thread.Sleep(500);//wait for 0.5 seconds
            }

            // isBusy is cleared before the completion event is posted. A handler could therefore
            // start a new operation right away.
            this.isBusy = false; //Setting the IP address end
            
               // Return values
               if (countcheck == autoIpChangeList.Count)
               {
                   completedArgs.Result = ErrorCode.Success;
               }
               else
               {
                   completedArgs.Result = ErrorCode.Warning;
               }
               completedArgs.ResultCodeExtended = 0;
               completedArgs.Devices = autoIpChangeList.ToArray();

               if (this.IPAddressSetupCompleted != null)
                  {
                      SendOrPostCallback cb = (state) => { this.IPAddressSetupCompleted(this, completedArgs); };
                      Utility.SendEventToUI(this.context, cb);
                  }
        }

        /// <summary>
        /// To get a list of IP addresses which can be assigned automatically.
        /// </summary>
        /// <param name="nStartHostAddr">Host address</param>
        /// <param name="nWantIpAddrCnt">Number of address that you want to acquire</param>
        /// <param name="nAssignedIPCnt">Number of allocated IP</param>
        /// <param name="nPingSendCnt">Number of ping transmission</param>
        /// <param name="nAutoIPAddrs">IP address List</param>
        /// <returns>Return value</returns>
        /// <remarks>☆☆☆ Note ☆☆☆<br />
        /// If you get the IP address that you have already used, <br />
        /// to ensure that the response time unanswered by ping transmission<br />
        /// IP address that is set for the device can not be used.
        /// </remarks>
        int GetPossibleForUseIpAddresses(
            int nStartHostAddr,
            Int32 nWantIpAddrCnt,            
            ref Int32 nAssignedIPCnt,
            ref Int32 nPingSendCnt,
            ref Int32[] nAutoIPAddrs)
        {
            int sub = ConvertIp.ToInt(ipAddressAutoParameters.SubnetMask.ToString());
            int toplimitIP = (int)((~sub & 0xff000000) >> 24) |
                             (int)((~sub & 0x00ff0000) >> 8) |
                             (int)((~sub & 0x0000ff00) << 8) |
                             (int)((~sub & 0x000000ff) << 24);

            ProtocolIcmp iCMP = new ProtocolIcmp();
            nAutoIPAddrs = new int[nWantIpAddrCnt];
            nAutoIPAddrs.Initialize();


            // At most five hosts are probed per ping round. A nonzero PingTargetCount lowers this
            // when the whole ping budget is smaller than five.
            int pingCnt = 5;                                            // Number of times you sent pings at one time
            if (ipAddressAutoParameters.PingTargetCount != 0)           // Adjust the number of send ping
            {
                if (pingCnt > ipAddressAutoParameters.PingTargetCount)  // When it exceeds the designated number
                {
                    pingCnt = ipAddressAutoParameters.PingTargetCount;  // Set the designated number
                }
            }

            // *********** Determination of scrutiny range of host *********** //
            int sCnt, eCnt; // Start and end host address
            if (ipAddressAutoParameters.Order == IPAddressAutoOrder.Incrementing)
            {
                // Incrementing 
                sCnt = nStartHostAddr;                  
                eCnt = sCnt + pingCnt - 1;
                if (eCnt > toplimitIP)                       // Exceeds the upper limit of the subnet
                {
                    eCnt = toplimitIP;
                }
            }
            else
            {
                // Descending
                eCnt = nStartHostAddr;
                // Descending scans count down toward host 1. If fewer than pingCnt hosts remain
                // below the start, the window is clamped to begin at 1, so host 0 (the network
                // address) is never probed.
                if (eCnt < pingCnt)                     // Exceeds the lower limit
                {
                    // Search start host address is 1
                    sCnt = 1;
                }
                else
                {
                    // Search start host address
                    sCnt = nStartHostAddr - pingCnt + 1;
                }
            }

            // *********** To determine the unused IP address *********** //
            // Search for free in Ping IP address. 
            PingData[] data = null;         // ping data result (unused = null)
            int j = 0;                      // effective address cnt
            int rc;                         // response

            do
            {
                rc = iCMP.Ping(
                                        myIpAddr,               // send source IP address 
                                        sub,                    // subnet mask
                                        sCnt,                   // search start host address
                                        eCnt,                   // search end host address
                                        3000,                   // Timeout(ms)
                                        ref data);              // ping data list
                if (iCMP.IsSuccess(rc) == false)
                {
                    return 2003;
                }

                // This counts the full window size even when the window was clamped at a subnet
                // edge, so the ping count can run ahead of the number of hosts actually probed. It
                // is then capped at PingTargetCount.
                nPingSendCnt += pingCnt;
                if (ipAddressAutoParameters.PingTargetCount != 0)    // Adjust the number of send ping
                {
                    if (nPingSendCnt > ipAddressAutoParameters.PingTargetCount)  // When it exceeds the designated number
                    {
                        nPingSendCnt = ipAddressAutoParameters.PingTargetCount;  // Set number
                    }
                }
                IPAutoProgressChanged(nAssignedIPCnt, nPingSendCnt);

                // The ping results are reversed so that, in descending mode, free addresses are
                // taken from the high end of the window first. This keeps the assignment order
                // matching the scan direction.
                if (ipAddressAutoParameters.Order == IPAddressAutoOrder.Descending && data.Length > 0)
                {
                    List<PingData> dataTmp = new List<PingData>();
                    int dataCount = data.Length - 1;
                    for (Int32 cnt = 0; cnt < data.Length; cnt++)
                    {
                        dataTmp.Add(data[dataCount - cnt]);
                    }
                    data = dataTmp.ToArray();
                }

                // An evaluation of available IP addresses

                for (int i = 0; i < data.Length && j < nWantIpAddrCnt; ++i)
                {
                    // A host is free only if it gave no success reply (200). The gateway and the
                    // subnet broadcast address are also skipped. Null entries are slots with no
                    // result and are ignored.
                    if (data[i] != null && this.GetGatewayAddrByAutoApply() != data[i].IpAddr)
                    {
                        // Broadcast address is not used
                        int k = (int)(~sub & 0xffffffff);
                        // The broadcast address is built from this card's own IP and the given
                        // mask, not from the start address. If the start address lies in another
                        // subnet, this check never matches.
                        if ((sub & myIpAddr) + k != data[i].IpAddr
                            && 200 != data[i].Result
                            )
                        {
                            nAutoIPAddrs[j++] = data[i].IpAddr;
                            nAssignedIPCnt++;
                            IPAutoProgressChanged(nAssignedIPCnt, nPingSendCnt);
                        }
                    }
                }

                // Number of outreach number of Ping transmitted
                if (ipAddressAutoParameters.PingTargetCount != 0)
                {
                    // Once the ping budget is used up, the search stops and reports success even
                    // when fewer addresses were found than wanted. The caller then marks the
                    // result as Warning because the device count does not match.
                    if (ipAddressAutoParameters.PingTargetCount <= nPingSendCnt)
                    {
                        // We require 2 Subnet bandwidth to Ping Target.
                        // That when the Subnet is smaller than 2 Subnet bandwidth the number of ping Target  does not arrive until has been consumed. <br />
                        // You will not be able to complete assignment IP address automatically.
                        // In this case, we consider that error would be more convenient successful 
                        return 200;
                    }
                    // The last window is shrunk so the total number of pings never goes past
                    // PingTargetCount.
                    if (pingCnt > (ipAddressAutoParameters.PingTargetCount - nPingSendCnt))
                    {
                        // Adjust the number of ping send
                        pingCnt = ipAddressAutoParameters.PingTargetCount - nPingSendCnt;
                    }
                }

                // Extract search host address
                if (ipAddressAutoParameters.Order == IPAddressAutoOrder.Incrementing)
                {
                    // Incrementing
                    sCnt = eCnt + 1;
                    // In incrementing mode, the scan stops at the top of the subnet. A second pass
                    // then restarts from host 1 (see below).
                    if (sCnt > toplimitIP)
                    {
                        // When it exceeds the upper limit of the subnet
                        break;
                    }
                    eCnt = sCnt + pingCnt - 1;
                    if (eCnt > toplimitIP)
                    {
                        // When it exceeds the upper limit of the subnet
                        eCnt = toplimitIP;
                    }
                }
                else
                {
                    // Descending
                    if (sCnt <= 1)
                    {
                        // When it exceeds the lower limit of the host address
                        break;
                    }
                    // The sCnt <= 1 test just above has already stopped the loop, so sCnt here is
                    // always 2 or more and this condition is always true.
                    if (sCnt != 0)
                    {
                        eCnt = sCnt - 1;
                    }
                    if (eCnt < pingCnt)
                    {
                        // Search start host address is 1
                        sCnt = 1;
                    }
                    else
                    {
                        // Search start host address
                        sCnt = eCnt - pingCnt + 1;
                    }
                }
            } while (j < nWantIpAddrCnt);


            // Resize the assigned automatically address List
            Array.Resize<int>(ref nAutoIPAddrs, j);


            // For addresses did not get enough confirming next address
            if (j < nWantIpAddrCnt
                && nStartHostAddr != (ipAddressAutoParameters.Order == IPAddressAutoOrder.Incrementing ? 1 : toplimitIP - 1))
            {
                int[] nAutoIPAddrs2 = null;
                Int32 nStartHostAddr2 = 0;

                // Specifying the search start host address
                if (ipAddressAutoParameters.Order == IPAddressAutoOrder.Incrementing)
                {
                    // Restart from the first host address
                    nStartHostAddr2 = 1;
                }
                else
                {
                    // Restart from the upper limit of the subnet (-1)
                    nStartHostAddr2 = toplimitIP - 1;
                }

                // Get possible assigning automatically IP address List
                int retCode2 = this.GetPossibleForUseIpAddresses(nStartHostAddr2,
                                                                 nWantIpAddrCnt - j,        // Number of with various Ping again
                                                                 ref nAssignedIPCnt,
                                                                 ref nPingSendCnt,
                                                                 ref nAutoIPAddrs2);
                if (retCode2 != 200)
                {
                    return retCode2;
                }

                Array.Resize<int>(ref nAutoIPAddrs, nAutoIPAddrs.Length + nAutoIPAddrs2.Length);
                // Add a List of IP addresses obtained again
                for (int i = 0; i < nAutoIPAddrs2.Length && j < nWantIpAddrCnt; ++i)
                {
                    nAutoIPAddrs[j++] = nAutoIPAddrs2[i];
                }
                // Resize Array again. Adjust the size excess, 
                Array.Resize<int>(ref nAutoIPAddrs, j);

                // Revised to take out the duplicate
                Hashtable ht = new Hashtable();
                int[] orj = nAutoIPAddrs;
                nAutoIPAddrs = new int[j];
                int count = 0;
                for (int i = 0; i < j; i++)
                {
                    if( !ht.ContainsKey(orj[i]) )
                    {
                        ht.Add(orj[i], orj[i]);
                        nAutoIPAddrs[count++] = orj[i];
                    }
                }
                Array.Resize<int>(ref nAutoIPAddrs, count);

            }

            return 200;
        }
        /// <summary>
        /// Get the Gateway address to use in auto assigned algorithm.
        /// </summary>
        /// <returns>Gateway address</returns>
        private int GetGatewayAddrByAutoApply()
        {
            int gw = ConvertIp.ToInt(ipAddressAutoParameters.Gateway.ToString());
            int nSubnet = ConvertIp.ToInt(ipAddressAutoParameters.SubnetMask.ToString());

            if (gw == 0)
            {
                gw = (this.myIpAddr & nSubnet) | 0x01000000;
            }
            return gw;
        }

        /// <summary>
        /// Automth IPPin numbering was a progress bar change
        /// </summary>
        /// <param name="nAssignedIPCnt">One number of IP address has been assigned</param>
        /// <param name="nPingSendCnt">Ping sent cnt</param>
        private void IPAutoProgressChanged(int nAssignedIPCnt, int nPingSendCnt)
        {
            // The percentage is based on the number of enabled devices; that count is never zero
            // because AssignIPAddressAuto throws when no device is enabled. Example: 3 of 4
            // addresses found gives 75.
            Int32 percent = (Int32)((nAssignedIPCnt * 100) / this.autoIpChangeList.Count);

            if (this.IPAddressSetupProgressChanged != null)
            {
                IPAddressSetupProgressChangedEventArgs args
                                = new IPAddressSetupProgressChangedEventArgs(percent, null);
                args.Kind = IPAddressSetupKind.AssignAuto;
                args.Count = new int[2];
                args.Count[0] = nPingSendCnt;
                args.Count[1] = nAssignedIPCnt;

                SendOrPostCallback cb = (state) => { this.IPAddressSetupProgressChanged(this, args); };
                Utility.SendEventToUI(this.context, cb);
            }
        }


        /// <summary>
        /// Start setting the IP address of the device.
        /// </summary>
        /// <param name="deviceDatas">Device data array of setting target.</param>
        /// <returns>
        /// Success<br />
        /// Busy<br />
        /// Error
        /// </returns>
        /// <exception cref="System.ArgumentNullException">
        /// deviceDatas is null.<br />
        /// deviceDatas[].ModelName is null.<br />
        /// deviceDatas[].IPAddress is null.<br />
        /// deviceDatas[].SubnetMask is null.<br />
        /// deviceDatas[].Gateway is null.<br />
        /// deviceDatas[].MACAddress is null.
        /// </exception>
        /// <exception cref="System.ArgumentException">
        /// deviceDatas length is less than 1.<br />
        /// deviceDatas[].HTTPPort is out of range.<br />
        /// deviceDatas[].UserAuthState is out of range.<br />
        /// deviceDatas[].ConnectMode is out of range.<br />
        /// deviceDatas[].DnsMode is out of range.<br />
        /// deviceDatas[].IPAddressChangeStatus is out of range.
        /// </exception>
        /// <exception cref="System.InvalidOperationException">
        /// DetectionTime property is out of range.<br />
        /// NetworkInterface property can not be null.<br />
        /// Selected Network Interface Card is not detected.
        /// </exception>
        public ErrorCode SetupIPAddress(DeviceData[] deviceDatas)
        {
            // Validates the argument is an exception
            this.CheckArgument(deviceDatas);

            //exclusion control
            lock (this.lockObject)
            {
                int timeout = this.detectionTime;
                if (timeout < 0)
                {
                    throw new System.InvalidOperationException("DetectionTime property is out of range.");
                }

                // Get Interface Index of NetworkInterface class
                int nicNo = GetNicNo(this.networkInterface);

                // busy
                if (this.isBusy == true)
                {
                    return this.SetResult(ErrorCode.Busy, 0);
                }

                AcCommon.SharedInstance.UseNicNo = nicNo;
                this.cameraBootP = new BootpCamera(nicNo);
                this.recorderBootP = new BootpRecorder(nicNo);
                List<DetectedDeviceInfoCamera> infoListCamera = new List<DetectedDeviceInfoCamera>();

                // Make a List of change IP request
                foreach (DeviceData dd in deviceDatas)
                {
                    DetectedDeviceInfoCamera info = new DetectedDeviceInfoCamera();
                    info.IpAddr = ConvertIp.ToInt(dd.IPAddress);
                    info.IpAddr_Rec_Pc = ConvertIp.ToInt(dd.IPAddressPCPort);
                    info.MacAddr = dd.MACAddress.GetAddressBytes();
                    info.SubnetIpAddr = ConvertIp.ToInt(dd.SubnetMask);
                    info.SubnetIpAddr_Rec_Pc = ConvertIp.ToInt(dd.SubnetMaskPCPort);
                    info.GatewayIpAddr = ConvertIp.ToInt(dd.Gateway);
                    info.HttpPortNo = dd.HTTPPort;
                    info.DnsMode = (int)dd.DnsMode;
                    info.HttpsState = dd.HttpsState;

                    // Connection settings
                    switch(dd.ConnectMode)
                    {
                        case ConnectMode.Advanced:
                            info.EnablePublic = true;
                            info.EnableDhcp = true;
                            info.EnableAutoIp = true;
                            info.EnableNetWorkModev4 = true;
                            break;

                        case ConnectMode.Auto:
                            info.EnablePublic = false;
                            info.EnableDhcp = true;
                            info.EnableAutoIp = true;
                            info.EnableNetWorkModev4 = true;
                            break;

                        case ConnectMode.Dhcp:
                            info.EnablePublic = false;
                            info.EnableDhcp = true;
                            info.EnableAutoIp = false;
                            info.EnableNetWorkModev4 = false;
                            break;

                        case ConnectMode.Static:
                        default:
                            info.EnablePublic = false;
                            info.EnableDhcp = false;
                            info.EnableAutoIp = false;
                            info.EnableNetWorkModev4 = false;
                            break;
                    }
                    infoListCamera.Add(info);
                }

                // To start dealing
                if (!this.InitChangeIP())
                {
                    return this.SetResult(ErrorCode.Busy, 0);
                }

                // Clear of the result of the asynchronous processing
                this.errorInfoList.Clear();
                this.ClearAllChangeIpRequest();

                // Case what you specify a device IP Address change is if the input contains search data of the application. <br />
                // Create an Instance of devices class for storing the changed results. <br />
                // After IP changed, it is possible to display the change results.                
                foreach (DetectedDeviceInfoCamera change in infoListCamera)
                {
                    //* Set the device IP address here
                    this.RequestCamChangeIP(change);
                }

                this.deviceList.Clear();
                foreach (DeviceData dd in deviceDatas)
                {
                    // The stored copies start with result 2001. Devices that never answer keep
                    // this value in the completion event.
                    DeviceData newDd = dd.Clone();
                    newDd.Result = 2001;
                    this.deviceList.Add(newDd);
                }

                this.progressTotalPercent = 0;
                // The progress bar is split into one step per device answer plus one step per
                // second of waiting. Example: 2 devices and 5 seconds give 100/7 = 14% per step.
                // Because of integer division the total can fall short of 100, which is why
                // WaitForAsyncRequest forces 100% at the end.
                this.progressBarIncrementPercent = 100 / (deviceDatas.Length + timeout);
                this.ipSetupCallBackErrorCode = 0;

                // Send request change IP address of the device
                this.context = SynchronizationContext.Current;
                int ret = this.StartChangeIP(timeout);
                if (ret != 0)
                {
                    return this.SetResult(ErrorCode.Failure, ret);
                }

                Thread checkTask = new Thread(new ParameterizedThreadStart(this.ChangeIpThread));
                checkTask.Start(timeout);
                
                // If StartChangeIP fails, the method returns Failure without setting isBusy and
                // without starting the wait thread.
                this.isBusy = true; //Now set IP address(start)
            }
            return this.SetResult(ErrorCode.Success, 0);
        }

        /// <summary>
        /// Change the IP address thread function.
        /// </summary>
        /// <param name="param">Detection time.</param>
        private void ChangeIpThread(Object param)
        {
            int detectionTime = (int)param;

            this.WaitForAsyncRequest(detectionTime);

            IPAddressSetupCompletedEventArgs args = new IPAddressSetupCompletedEventArgs();
            args.Result = ErrorCode.Success;
            args.ResultCodeExtended = 0;

            // Callback function only in the case of an error overall device
            if (this.ipSetupCallBackErrorCode != 0)
            {
                args.Result = ErrorCode.Failure;
                args.ResultCodeExtended = this.ipSetupCallBackErrorCode;
            }

            // Result information
            foreach (KeyValuePair<Byte[], int> info in this.errorInfoList)
            {
                string macAddr = ConvertMAC.ToString(info.Key);
                if (macAddr.Length > 0)
                {
                    // Answers are matched to devices by their MAC address text. Answers from
                    // unknown MAC addresses, such as the all-zero placeholder for a failed
                    // acquisition, find no device and are ignored.
                    int index = this.deviceList.FindIndex(data => data.MACAddress.ToString() == macAddr);
                    if (index != -1)
                    {
                        this.deviceList[index].Result = info.Value;
                        if (info.Value != 0
                            && args.Result != ErrorCode.Failure)
                        {
                            args.Result = ErrorCode.Warning;
                        }
                    }
                }
            }


            // End of callback function
            if (this.IPAddressSetupCompleted != null)
            {
                args.Cancelled = false;                 // cancellation
                args.Devices = new DeviceData[this.deviceList.Count];
                for (int i = 0; i < this.deviceList.Count; i++)
                {
                    args.Devices[i] = this.deviceList[i].Clone();
                }
                args.Kind = IPAddressSetupKind.Setup;

                SendOrPostCallback cb = (state) => { this.IPAddressSetupCompleted(this, args); };
                Utility.SendEventToUI(this.context, cb);
            }

            this.isBusy = false; //Setting the IP address end
        }

        /// <summary>
        /// Start device IP address setting
        /// </summary>
        /// <param name="detectionTime">Detection time.</param>
        /// <returns>return value</returns>
        private int StartChangeIP(int detectionTime)
        {
            // The mutex is named, so it is shared system-wide with any process that opens the same
            // name. A new handle is created on every setup run.
            this.devResMutex = new Mutex(false, SystemAdminAsyncResMutex);

            int timeout = detectionTime * 1000; //(timeout is in milliseconds)

            // Send a request to change IP address
            if (0 < cameraBootP.GetChangeIpRequestCount()) // If you need to change IP address of the camera
            {
                System.Threading.CancellationTokenSource cts = new System.Threading.CancellationTokenSource();

                int ret = this.cameraBootP.StartChangeIPAddress(
                    timeout,                                // Timeout(millisecond)
                    this.CallbackChangeCamIP,               // Callback at change IP
                    cts                                     // User-defined object to pass to callback functions
                );
                if (cameraBootP.IsSuccess(ret) == false)
                {
                    return ret;
                }
            }

            return 0;
        }

        /// <summary>
        /// Callback function at change IP address
        /// </summary>
        /// <param name="result">result code</param>
        /// <param name="macAddress">MAC address</param>
        private void CallbackChangeCamIP(int result, Byte[] macAddress)
        {
            int state = 0;
            if (cameraBootP.IsSuccess(result))
            {
                state = (int)AsynchronousState.Ok;
                // errorInfoList is keyed by byte array, which compares by reference. Two answers
                // for the same MAC therefore make two entries instead of a duplicate-key
                // exception.
                this.errorInfoList.Add(macAddress, 0);
            }
            else
            {
                state = (int)AsynchronousState.Ng;
                if (macAddress == null)
                {
                    // Acquisition failure
                    this.errorInfoList.Add(ConvertMAC.ToByteArry("00-00-00-00-00-00"), result);
                    this.ipSetupCallBackErrorCode = result;
                }
                else
                {
                    this.errorInfoList.Add(macAddress, result);
                }
            }

            if (200 != result)
            {
                // These three result codes abort the whole setup. WaitForAsyncRequest stops
                // waiting as soon as ipSetupCallBackErrorCode is non-zero.
                if (2030 == result
                    || 2013 == result
                    || 2016 == result)
                {
                    this.ipSetupCallBackErrorCode = result;
                }
            }

            if (macAddress != null)
            {
                this.SetAsyncState(macAddress, state);
            }

            // progress
            this.progressTotalPercent += this.progressBarIncrementPercent;
            if (this.IPAddressSetupProgressChanged != null)
            {
                IPAddressSetupProgressChangedEventArgs args =
                            new IPAddressSetupProgressChangedEventArgs(this.progressTotalPercent, null);

                args.Kind = IPAddressSetupKind.Setup;
                args.Count = new int[] { this.errorInfoList.Count };

                SendOrPostCallback cb = (state2) => { this.IPAddressSetupProgressChanged(this, args); };
                Utility.SendEventToUI(this.context, cb);
            }
        }

        /// <summary>
        /// Set Asynchronous state
        /// </summary>
        /// <param name="macAddress">MAC address</param>
        /// <param name="state">Asynchronous State Value</param>
        private void SetAsyncState(Byte[] macAddress, int state)
        {
            this.devResMutex.WaitOne();

            string macAddK = ConvertMAC.ToString(macAddress);
            // Answers for MAC addresses that were never requested are ignored. This keeps the wait
            // loop's key set fixed to the devices that were asked.
            if (!this.requestAsyncStateTable.ContainsKey(macAddK))
            {
                this.devResMutex.ReleaseMutex();
                return;
            }
            this.requestAsyncStateTable[macAddK] = state;

            this.devResMutex.ReleaseMutex();
        }

        /// <summary>
        /// Wait for Asynchronous request
        /// </summary>
        /// <param name="detectionTime">Detection time.</param>
        private void WaitForAsyncRequest(int detectionTime)
        {
            Action<int, int, bool> action
                = (int progress, int count, bool isSleep) =>
            {
                if (IPAddressSetupProgressChanged != null)
                {
                    IPAddressSetupProgressChangedEventArgs args =
                        new IPAddressSetupProgressChangedEventArgs(progress, null);

                    args.Kind = IPAddressSetupKind.Setup;
                    args.Count = new int[] { count };

                    SendOrPostCallback cb = (state) => { this.IPAddressSetupProgressChanged(this, args); };
                    Utility.SendEventToUI(this.context, cb);

                    if (isSleep)
                    {
                        // For you to look at 100%, sleep was inserted here.
                        System.Threading.Thread.Sleep(500); //wait for 0.5 seconds
                    }
                }
            };

            // The full detection time is always waited first, even if every device has already
            // answered. Each second moves the progress bar one step.
            for (int i = 0; i < detectionTime; i++)
            {
                System.Threading.Thread.Sleep(1000);          // sleep 1 seconds

                // Each time the timeout of one second, to proceed with the progress bar
                this.progressTotalPercent += this.progressBarIncrementPercent;
                action(this.progressTotalPercent, 0, false);
            }

            // Wait for the return of all device
            bool OneMore = true;
            // After the fixed wait, the loop polls every 100 ms until no entry is left in the
            // Request state, or until an error affecting the whole operation is seen. A device
            // that never answers keeps this loop running with no time limit.
            while (OneMore)
            {
                System.Threading.Thread.Sleep(100);          // sleep 0.1 seconds

                // Wait until every device has answered the change IP request

                // an error occurs
                if (this.ipSetupCallBackErrorCode != 0)
                {
                    break;
                }
                this.devResMutex.WaitOne();
                OneMore = false;
                foreach (DictionaryEntry reqstate in this.requestAsyncStateTable)
                {
                    if ((int)reqstate.Value == (int)AsynchronousState.Request)
                    {
                        OneMore = true;
                        break;
                    }
                }
                this.devResMutex.ReleaseMutex();
            }

            if (this.progressTotalPercent != 100)
            {
                this.progressTotalPercent = 100;
                action(this.progressTotalPercent, this.errorInfoList.Count, true);
            }

        }

        /// <summary>
        /// Request the change IP address of the device camera
        /// </summary>
        /// <param name="newIpInfo">Information of the device IP Address</param>
        private void RequestCamChangeIP(Lorvolin.Bus.AdminConsole.AcCommon.InfoIpAddr newIpInfo)
        {
            cameraBootP.StockChangeIPAddressRequest(new Lorvolin.Bus.AdminConsole.AcProtocol.BootpInfoDevice(newIpInfo));
            this.requestAsyncStateTable.Add(ConvertMAC.ToString(newIpInfo.MacAddr), (int)AsynchronousState.Request);
        }

        /// <summary>
        /// Erase all the request to change IP address
        /// </summary>
        private void ClearAllChangeIpRequest()
        {
            // recorderBootP is created only by SetupIPAddress, so this method must be called only
            // after that point.
            this.recorderBootP.ClearAllChangeIpRequest();
            this.cameraBootP.ClearAllChangeIpRequest();
        }

        /// <summary>
        /// To start a new search to initialize the search conditions and information at the time of change IP
        /// </summary>
        private bool InitChangeIP()
        {
            this.requestAsyncStateTable.Clear();

            // Check NOW to sending a request or not.
            if (this.cameraBootP.CheckChangeIpRequest() == false)
            {
                        return false;
            }

            // Even if there is a residue request that can not be sent, to cut out it.
            this.cameraBootP.ClearAllChangeIpRequest();
            return true;
        }

        /// <summary>
        /// Set the result code.
        /// </summary>
        /// <param name="resultCode">Result code.</param>
        /// <param name="resultCodeExtended">Extended result code.</param>
        /// <returns>Result code</returns>
        private ErrorCode SetResult(ErrorCode resultCode
                                      ,Int32 resultCodeExtended)
        {
            this.resultCode = resultCode;
            this.resultCodeExtended = resultCodeExtended;
            return resultCode;
        }


        /// <summary>
        /// Get device data from hash table.
        /// </summary>
        /// <param name="deviceTable">Device data hash table.</param>
        /// <param name="canDetectMNOSwitch">
        /// <c>true</c>: Can detect MNO switch.
        /// <c>false</c>: Cannot detect MNO switch.
        /// </param>
        /// <returns>
        /// Device data array.
        /// </returns>
        private DeviceData[] GetDevices(Hashtable deviceTable, bool canDetectMNOSwitch)
        {
            List<DeviceData> list = new List<DeviceData>();

            foreach (DictionaryEntry de in deviceTable)
            {
                DetectedDeviceInfoCamera deviceInfoCamera = new DetectedDeviceInfoCamera();
                deviceInfoCamera = (DetectedDeviceInfoCamera)de.Value;

                // When MNO switch detection is off, devices whose MAC addresses start with either
                // switch prefix are left out of the result.
                if (!canDetectMNOSwitch)                                //no need to check because of system administration doesn't know the mno switch
                {
                    string macAddr = ConvertMAC.ToString(deviceInfoCamera.MacAddr,"-");
                    if (macAddr.StartsWith(MnoSwitchMacAddress1) || macAddr.StartsWith(MnoSwitchMacAddress2))
                    {
                        continue;
                    }
                }


                DeviceData deviceData = new DeviceData();

                deviceData.ModelName = deviceInfoCamera.ModelName;
                deviceData.IPAddress = new IPAddress(ConvertIp.ToByteArray(deviceInfoCamera.IpAddr));                       //change int32 to uchar*4
                deviceData.IPAddressPCPort = new IPAddress(ConvertIp.ToByteArray(deviceInfoCamera.IpAddr_Rec_Pc));
                deviceData.SubnetMask = new IPAddress(ConvertIp.ToByteArray(deviceInfoCamera.SubnetIpAddr));
                deviceData.SubnetMaskPCPort = new IPAddress(ConvertIp.ToByteArray(deviceInfoCamera.SubnetIpAddr_Rec_Pc));
                deviceData.Gateway = new IPAddress(ConvertIp.ToByteArray(deviceInfoCamera.GatewayIpAddr));
                deviceData.MACAddress = new PhysicalAddress(deviceInfoCamera.MacAddr);
                deviceData.HTTPPort = deviceInfoCamera.HttpPortNo;
                deviceData.HttpsState = deviceInfoCamera.HttpsState;
                deviceData.UserAuthState = (UserAuthState)deviceInfoCamera.UserAuthState;
                deviceData.CameraName = deviceInfoCamera.CamTitle;
                deviceData.ConnectMode = this.GetConnectMode(
                                                    deviceInfoCamera);
                deviceData.DnsMode = (DnsMode)deviceInfoCamera.DnsMode;
                deviceData.IPAddressChangeStatus = this.GetIPState(
                                                    deviceInfoCamera);
                deviceData.Result = 0;

                list.Add(deviceData);
            }

            return list.ToArray();
        }

        /// <summary>
        /// Gets the nic no.
        /// </summary>
        /// <param name="networkInterface">Network interface.</param>
        /// <returns>NIC number</returns>
        /// <exception cref="System.InvalidOperationException">
        /// NetworkInterface property can not be null.<br />
        /// Network Interface Card is not detected.<br />
        /// Selected Network Interface Card is not detected.
        /// </exception>
        private int GetNicNo(NetworkInterface networkInterface)
        {
            int nicNo = -1;

            if (networkInterface == null)
            {
                throw new InvalidOperationException("NetworkInterface property can not be null.");
            }

            Lorvolin.Bus.AdminConsole.AcProtocol.NetworkInterfaceInfo[] infs = null;
            int ret = Lorvolin.Bus.AdminConsole.AcProtocol.Network.GetNetworkCardInfo(ref infs);
            // Result 2014 is allowed through without a lookup; nicNo then stays -1, so it still
            // ends in the "not detected" exception below.
            if (ret != 200
                && ret != 2014)
            {
                throw new System.InvalidOperationException("Network Interface Card is not detected.");
            }

            if (ret != 2014)
            {
                string networkAddr = networkInterface.GetPhysicalAddress().ToString();
                // The NIC number is the position of the card in the list from GetNetworkCardInfo,
                // matched by MAC address. It is not NetworkInterface's own index.
                foreach (var info in infs.Select((v, i) => new { Value = v, Index = i }))
                {
                    if (ConvertMAC.ToString(info.Value.MacAddr) == networkAddr)
                    {
                        nicNo = info.Index;
                        // As a side effect, the card's IPv4 address is stored here. The
                        // auto-assign search uses it as the ping source, for the broadcast check
                        // and for the default gateway.
                        this.myIpAddr = info.Value.IPv4Address;
                        break;
                    }
                }
            }

            if (nicNo == -1)
            {
                throw new InvalidOperationException("Selected Network Interface Card is not detected.");
            }

            return nicNo;
        }

        /// <summary>
        /// Validates the argument of the device data.
        /// </summary>
        /// <param name="deviceDatas">Device data.</param>
        /// <exception cref="System.ArgumentNullException">
        /// deviceDatas is null.<br />
        /// deviceDatas[].ModelName is null.<br />
        /// deviceDatas[].IPAddress is null.<br />
        /// deviceDatas[].SubnetMask is null.<br />
        /// deviceDatas[].Gateway is null.<br />
        /// deviceDatas[].MACAddress is null.
        /// </exception>
        /// <exception cref="System.ArgumentException">
        /// deviceDatas length is less than 1.<br />
        /// deviceDatas[].HTTPPort is out of range.<br />
        /// deviceDatas[].UserAuthState is out of range.<br />
        /// deviceDatas[].ConnectMode is out of range.<br />
        /// deviceDatas[].DnsMode is out of range.<br />
        /// deviceDatas[].IPAddressChangeStatus is out of range.
        /// </exception>
        private void CheckArgument(DeviceData[] deviceDatas)
        {
            Action<Object, string> checkNull = (obj, msg) =>
            {
                if (obj == null)
                {
                    throw new ArgumentNullException(msg);
                }
            };

            checkNull(deviceDatas, "deviceDatas");
            if (deviceDatas.Length < 1)
            {
                throw new ArgumentException("The number of elements in the deviceDatas must be one or more.", "deviceDatas");
            }

            Func<string, int, string, string> makeParamName = (arrayName, index, memberName) =>
            {
                StringBuilder sb = new StringBuilder();
                sb.Append(arrayName);
                sb.Append("[");
                sb.Append(index.ToString());
                sb.Append("]");
                if (!string.IsNullOrEmpty(memberName))
                {
                    sb.Append(".");
                    sb.Append(memberName);
                }
                return sb.ToString();
            };

            foreach (var dd in deviceDatas.Select((v, i) => new { Value = v, Index = i }))
            {
                string paramName = string.Empty;

                checkNull(dd.Value, makeParamName("deviceDatas", dd.Index, null));
                checkNull(dd.Value.ModelName, makeParamName("deviceDatas", dd.Index, "ModelName"));
                checkNull(dd.Value.IPAddress, makeParamName("deviceDatas", dd.Index, "IPAddress"));
                checkNull(dd.Value.SubnetMask, makeParamName("deviceDatas", dd.Index, "SubnetMask"));
                checkNull(dd.Value.Gateway, makeParamName("deviceDatas", dd.Index, "Gateway"));
                checkNull(dd.Value.MACAddress, makeParamName("deviceDatas", dd.Index, "MACAddress"));

                if (dd.Value.HTTPPort < 0 || dd.Value.HTTPPort > 65535)
                {
                    paramName = makeParamName("deviceDatas", dd.Index, "HTTPPort");
                    throw new ArgumentException(paramName + " is out of range.", paramName);
                }
                if (dd.Value.UserAuthState < 0 || dd.Value.UserAuthState > UserAuthState.Digest)
                {
                    paramName = makeParamName("deviceDatas", dd.Index, "UserAuthState");
                    throw new ArgumentException(paramName + " is out of range.", paramName);
                }
                if (dd.Value.ConnectMode < 0 || dd.Value.ConnectMode > ConnectMode.Advanced)
                {
                    paramName = makeParamName("deviceDatas", dd.Index, "ConnectMode");
                    throw new ArgumentException(paramName + " is out of range.", paramName);
                }
                if (dd.Value.DnsMode < 0 || dd.Value.DnsMode > DnsMode.Manual)
                {
                    paramName = makeParamName("deviceDatas", dd.Index, "DnsMode");
                    throw new ArgumentException(paramName + " is out of range.", paramName);
                }
                if (dd.Value.IPAddressChangeStatus < 0 || dd.Value.IPAddressChangeStatus > IPAddressChangeStatus.Enable)
                {
                    paramName = makeParamName("deviceDatas", dd.Index, "IPAddressChangeStatus");
                    throw new ArgumentException(paramName + " is out of range.", paramName);
                }
            }
        }
        /// <summary>
        /// Validates the argument of the automatic assign parameters.
        /// </summary>
        /// <param name="param">Automatic assign parameters.</param>
        /// <exception cref="System.ArgumentNullException">
        /// param is null.<br />
        /// param.StartIPAddress is null.<br />
        /// param.SubnetMask is null.<br />
        /// param.Gateway is null.
        /// </exception>
        /// <exception cref="System.ArgumentException">
        /// param.HTTPPort is out of range.
        /// param.Order is out of range.
        /// param.PingTargetCount is out of range.
        /// </exception>
        private void CheckArgument(IPAddressAutoParameters param)
        {
            Action<Object, string> checkNull = (obj, msg) =>
            {
                if (obj == null)
                {
                    throw new ArgumentNullException(msg);
                }
            };

            checkNull(param, "param");
            checkNull(param.StartIPAddress, "param.StartIPAddress");
            checkNull(param.SubnetMask, "param.SubnetMask");
            checkNull(param.Gateway, "param.Gateway");
            if (param.HTTPPort < 0 || param.HTTPPort > 65535)
            {
                throw new ArgumentException("param.HTTPPort is out of range.", "param.HTTPPort");
            }
            if (param.Order < 0 || param.Order > IPAddressAutoOrder.Descending)
            {
                throw new ArgumentException("param.Order is out of range.", "param.Order");
            }
            // Zero is allowed and means no ping limit.
            if (param.PingTargetCount < 0)
            {
                throw new ArgumentException("param.PingTargetCount is out of range.", "param.PingTargetCount");
            }
        }

        #region GetConnectMode
        /// <summary>
        /// Get "ConnectMode" from device data.
        /// </summary>
        /// <param name="caminfo">Device data.</param>
        /// <returns>Connection settings</returns>
        private ConnectMode GetConnectMode(DetectedDeviceInfoCamera caminfo)
        {
            ConnectMode ret = ConnectMode.Static;

            if (caminfo.EnableDhcp)
            {
                // When DHCP is on, IntegrateModel 1 and 0 decide the mode directly. Any other
                // value falls back to the AutoIp and Public flags to tell Auto from Advanced.
                if (caminfo.IntegrateModel == 1)
                {
                    if (caminfo.EnableAutoIp || caminfo.EnableNetWorkModev4)
                    {
                        ret = ConnectMode.Auto;
                    }
                    else
                    {
                        ret = ConnectMode.Dhcp;
                    }
                }
                else if (caminfo.IntegrateModel == 0)
                {
                    ret = ConnectMode.Dhcp;
                }
                else if (caminfo.EnableAutoIp && !caminfo.EnablePublic)
                {
                    ret = ConnectMode.Auto;
                }
                else if (caminfo.EnableAutoIp && caminfo.EnablePublic)
                {
                    ret = ConnectMode.Advanced;
                }
                else
                {
                    ret = ConnectMode.Dhcp;
                }
            }
            else
            {
                ret = ConnectMode.Static;
            }
            return ret;
        }
        #endregion
        #region GetIPState
        /// <summary>
        /// Get "IPAddressChangeStatus" from device data.
        /// </summary>
        /// <param name="caminfo">Device data.</param>
        /// <returns>IP Address Status</returns>
        private IPAddressChangeStatus GetIPState(DetectedDeviceInfoCamera caminfo)
        {
            IPAddressChangeStatus ret = IPAddressChangeStatus.Disable;

            // Only devices that reported no error can have their IP changed. All others are marked
            // Disable and are skipped by AssignIPAddressAuto.
            if (caminfo.ErrorInformation == DetectedDeviceInfoCamera.eErrorInformation.OK )
            {
                    ret = IPAddressChangeStatus.Enable;
            }
            return ret;
        }
        #endregion

    }
}
