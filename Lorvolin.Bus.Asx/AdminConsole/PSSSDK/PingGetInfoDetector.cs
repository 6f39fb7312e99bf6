using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.NetworkInformation;
using System.Threading;
using Lorvolin.Bus.AdminConsole.AcForms;
using Lorvolin.Bus.AdminConsole.AcCommon;
using Lorvolin.Bus.AdminConsole.AcProtocol;
using Lorvolin.Bus.AdminConsole.AcRecCamCtrl;

namespace Lorvolin.Bus.AdminConsole.PSSSDK
{
    /// <summary>
    /// Provides a class for detecting cameras using Ping and getInfo commands.
    /// </summary>
    public class PingGetInfoDetector
    {
        /// <summary>
        /// The single instance is built when the type is first used, and GetInstance always returns
        /// it, so all callers share its range, credentials and busy state.
        /// </summary>
        private static PingGetInfoDetector instance = new PingGetInfoDetector();
        private SynchronizationContext context;
        private IPAddress startIPAddress;
        private IPAddress endIPAddress;
        private string cameraAdminName;
        private string cameraAdminPassword;
        /// <summary>
        /// isBusy is read and written from the caller and from the worker thread without a lock.
        /// </summary>
        private bool isBusy;
        private ErrorCode resultCode;
        private int resultCodeExtended;
        /// <summary>
        /// Occurs when the detection operation is finished.
        /// </summary>
        public event DeviceDetectionCompletedEventHandler DeviceDetectionCompleted;
        /// <summary>
        /// Gets or sets the start IP address of the search range.
        /// </summary>
        /// <value>The start IP address.</value>
        public IPAddress StartIPAddress
        {
            get { return startIPAddress; }
            set { startIPAddress = value; }
        }
        /// <summary>
        /// Gets or sets the end IP address of the search range.
        /// </summary>
        /// <value>The end IP address.</value>
        public IPAddress EndIPAddress
        {
            get { return endIPAddress; }
            set { endIPAddress = value; }
        }
        /// <summary>
        /// Gets or sets the Administrator's name.
        /// </summary>
        public string CameraAdminName
        {
            get { return cameraAdminName; }
            set { cameraAdminName = value; }
        }
        /// <summary>
        /// Gets or sets the Administrator's password.
        /// </summary>
        public string CameraAdminPassword
        {
            get { return cameraAdminPassword; }
            set { cameraAdminPassword = value; }
        }
        /// <summary>
        /// Gets whether an operation is being executed.
        /// </summary>
        /// <value>true if in execution, otherwise false.</value>
        public bool IsBusy
        {
            get { return isBusy; }
        }
        /// <summary>
        /// Gets the result code stored in the PingGetInfoDetector class.
        /// </summary>
        public ErrorCode ResultCode
        {
            get { return resultCode; }
        }
        /// <summary>
        /// Gets the extended result code stored in the PingGetInfoDetector class.
        /// </summary>
        public int ResultCodeExtended
        {
            get { return resultCodeExtended; }
        }
        /// <summary>
        /// This enum defines the parameter for StartDeviceDetection operation.
        /// </summary>
        enum ThreadParams
        {
            /// <summary>
            /// These values are indexes into the object array handed to the worker thread; Max
            /// gives its length, so a new parameter goes before Max.
            /// </summary>
            StartIPAddress = 0,
            EndIPAddress = 1,
            CameraAdminName = 2,
            CameraAdminPassword = 3,
            Max = 4
        }

        /// <summary>
        /// Creates an instance of the PingGetInfoDetector class.
        /// Private accessor because of singleton class.
        /// </summary>
        private PingGetInfoDetector()
        {
            context = null;
            startIPAddress = null;
            endIPAddress = null;
            cameraAdminName = null;
            cameraAdminPassword = null;
            isBusy = false;
            resultCode = ErrorCode.Success;
            resultCodeExtended = 0;
            DeviceDetectionCompleted = null;
        }
        /// <summary>
        /// Gets the PingGetInfoDetector.
        /// </summary>
        /// <returns>The instance of the PingGetInfoDetector.</returns>
        public static PingGetInfoDetector GetInstance()
        {
            return instance;
        }
        /// <summary>
        /// Start the asynchronous detection operation for detecting devices using the Ping and GetInfo commands.
        /// </summary>
        /// <returns>The result code of calling this method.</returns>
        public ErrorCode StartDeviceDetection()
        {
            // The parameters are checked before the busy check, so bad settings throw
            // InvalidOperationException even while a detection is running.
            CheckDetectionParameter();

            if (isBusy)
            {
                return SetResult(ErrorCode.Busy, 0);
            }
            // The context is captured on the calling thread so that the completed event can later
            // be posted back to it; on a thread with no context it is null and the event is raised
            // on the worker thread.
            context = SynchronizationContext.Current;
            isBusy = true;

            // The values are copied into an array so that changing the properties after the start
            // does not alter the running scan.
            object[] parms = new object[(int)ThreadParams.Max];
            parms[(int)ThreadParams.StartIPAddress] = ConvertIp.ToInt(startIPAddress);
            parms[(int)ThreadParams.EndIPAddress] = ConvertIp.ToInt(endIPAddress);
            parms[(int)ThreadParams.CameraAdminName] = cameraAdminName;
            parms[(int)ThreadParams.CameraAdminPassword] = cameraAdminPassword;

            Thread thread = new Thread(new ParameterizedThreadStart(DeviceDetectionThread));
            thread.Start(parms);

            // Success here only means the thread started; the outcome of the scan comes through
            // DeviceDetectionCompleted.
            return SetResult(ErrorCode.Success, 0);
        }
        /// <summary>
        /// Executes the device detection thread.
        /// </summary>
        /// <param name="threadParms">
        /// The start and end IP addresses of the search range and the administrator's name and password.
        /// </param>
        private void DeviceDetectionThread(object threadParms)
        {
            Action<DeviceData[], ErrorCode, int> SendCompleteEvent = (_devices, _result, _extended) =>
            {
                if (DeviceDetectionCompleted != null)
                {
                    DeviceDetectionCompletedEventArgs args = new DeviceDetectionCompletedEventArgs();
                    args.Cancelled = false;
                    args.Devices = _devices;
                    args.Result = _result;
                    args.ResultCodeExtended = _extended;
                    // The handler is read again when the callback runs, so unsubscribing between
                    // the null check and the post can leave it null at call time.
                    SendOrPostCallback callback = delegate(object state) { DeviceDetectionCompleted(this, args); };
                    Utility.SendEventToUI(context, callback);
                }
            };

            object[] parms = (object[])threadParms;
            int startIP = IPAddress.HostToNetworkOrder((int)parms[(int)ThreadParams.StartIPAddress]);
            int endIP = IPAddress.HostToNetworkOrder((int)parms[(int)ThreadParams.EndIPAddress]);
            string userName = (string)parms[(int)ThreadParams.CameraAdminName];
            string password = (string)parms[(int)ThreadParams.CameraAdminPassword];

            ProtocolIcmp PingObject = new ProtocolIcmp();
            int cameraCount = endIP - startIP + 1;
            TargetDeviceInfo[] camInfos = new TargetDeviceInfo[cameraCount];
            IPAddress ad = null;
            for (int idx = 0; idx < cameraCount; idx++)
            {
                TargetDeviceInfo cameraInfo = new TargetDeviceInfo();
                // The bytes are swapped back to network order before the address is built,
                // reversing the swap done above.
                ad = new IPAddress(ConvertIp.ToByteArray(
                    (int)((startIP & 0xFF000000L) >> 24) | ((startIP & 0x00FF0000) >> 8) |
                    ((startIP & 0x0000FF00) << 8) | ((startIP & 0x000000FF) << 24)));
                cameraInfo.IpAddress = ad;
                camInfos[idx] = cameraInfo;
                startIP++;
            }

            PingControl pingCtrl = new PingControl();
            pingCtrl.PingDevices(camInfos);

            List<TargetDeviceInfo> camInfosList = new List<TargetDeviceInfo>();
            foreach (TargetDeviceInfo camInfo in camInfos)
            {
                // Only devices that answered the ping get the credentials and are asked for their
                // information.
                if(PingControl.IsSuccess(camInfo.Result))
                {
                    camInfo.UserName = userName;
                    camInfo.Password = password;
                    camInfosList.Add(camInfo);
                }
            }
            if (camInfosList.Count == 0)
            {
                // An empty array is still reported with Success, so no answers is not an error for
                // the caller.
                SendCompleteEvent(new DeviceData[0], ErrorCode.Success, 0);
                // isBusy is cleared only after the event is sent or posted, so a new start made in
                // a synchronous handler returns Busy.
                isBusy = false;
                return;
            }

            DeviceCtrl.StGetInfo[] getInfoResults = null;
            TargetDeviceInfo[] arrayCamInfos = camInfosList.ToArray();
            int arrayCount = camInfosList.Count;
            DeviceCtrl.GetInfo(arrayCamInfos, ref getInfoResults);

            List<DeviceData> deviceDataList = new List<DeviceData>();
            for (int idx = 0; idx < arrayCount; idx++)
            {
                DeviceData deviceData = new DeviceData();
                deviceData.Result = 0;
                deviceData.UserAuthState = UserAuthState.NoEasyIp;
                deviceData.IPAddress = arrayCamInfos[idx].IpAddress;
                deviceData.HTTPPort = arrayCamInfos[idx].HttpPort;
                // A device with no GetInfo result is still listed, with its ping result and
                // without a model name or MAC address.
                if (getInfoResults[idx] == null)
                {
                    deviceData.Result = arrayCamInfos[idx].Result;
                }
                else
                {
                    deviceData.ModelName = getInfoResults[idx].name;
                    // The results are matched to devices by index, so GetInfo must return them in
                    // the same order as arrayCamInfos.
                    deviceData.MACAddress = new PhysicalAddress(ConvertMAC.ToByteArry(getInfoResults[idx].mac));
                }
                deviceDataList.Add(deviceData);
            }

            SendCompleteEvent(deviceDataList.ToArray(), ErrorCode.Success, 0);
            isBusy = false;
        }

        private void CheckDetectionParameter()
        {
            if (startIPAddress == null)
            {
                throw new InvalidOperationException("StartIPAddress property can not be null.");
            }
            if (endIPAddress == null)
            {
                throw new InvalidOperationException("EndIPAddress property can not be null.");
            }
            // The start and end are compared in host order so that the numbers follow the address
            // order.
            int iStart = System.Net.IPAddress.HostToNetworkOrder(ConvertIp.ToInt(startIPAddress));
            int iEnd = System.Net.IPAddress.HostToNetworkOrder(ConvertIp.ToInt(endIPAddress));
            // Equal start and end are allowed and scan a single address.
            if (iStart > iEnd)
            {
                throw new InvalidOperationException("EndIPAddress property must be greater than StartIPAddress property.");
            }
            // Missing credentials become empty strings, and the properties themselves are changed
            // as well.
            if (cameraAdminName == null)
            {
                cameraAdminName = string.Empty;
            }
            if (cameraAdminPassword == null)
            {
                cameraAdminPassword = string.Empty;
            }
        }

        /// <summary>
        /// The stored codes are replaced on every call, including the Busy return.
        /// </summary>
        private ErrorCode SetResult(ErrorCode resultCode, int resultCodeExtended)
        {
            this.resultCode = resultCode;
            this.resultCodeExtended = resultCodeExtended;

            return resultCode;
        }
    }
}
