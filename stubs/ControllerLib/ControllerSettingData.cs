// Stand-in for the controller library of the CU950 operation controller (Lorvolin.Bus.Asx.FW.ControllerLib), a
// device reached over a serial line or the network whose protocol is not in the repository: types and members the
// operator client calls; no device is opened, so no key, joystick or error event is ever raised.
using System.Collections.Generic;
using System.Net;
using Lorvolin.Bus.Asx.FW.ControllerLib.Cu950;

namespace Lorvolin.Bus.Asx.FW.ControllerLib
{
    /// <summary>
    /// コントローラーの接続設定（接続方式、アドレス、接続キー、カスタマイズキー）
    /// </summary>
    public class ControllerSettingData
    {
        /// <summary>接続方式</summary>
        public enum Mode
        {
            MODE_RS232C,
            MODE_RS422,
            MODE_RS485,
        }

        /// <summary>カスタマイズキー（シフトの上下で割り当てる機能）</summary>
        public class CustomizeKey
        {
            public Cu950Function shiftUp;
            public Cu950Function shiftDown;
        }

        public ControllerSettingData(Mode mode, IPAddress ipAddress, string connectionKey, Dictionary<string, CustomizeKey> customizeKeys)
        {
            ConnectionMode = mode;
            IpAddress = ipAddress;
            ConnectionKey = connectionKey;
            CustomizeKeys = customizeKeys;
        }

        public Mode ConnectionMode { get; private set; }
        /// <summary>接続方式（ConnectionMode の別名）</summary>
        public Mode CommunicationMode { get { return ConnectionMode; } }
        public IPAddress IpAddress { get; private set; }
        public string ConnectionKey { get; private set; }
        public Dictionary<string, CustomizeKey> CustomizeKeys { get; private set; }
    }
}
