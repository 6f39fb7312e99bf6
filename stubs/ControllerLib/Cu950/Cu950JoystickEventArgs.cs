// Stand-in for the controller library of the CU950 operation controller (Lorvolin.Bus.Asx.FW.ControllerLib), a
// device reached over a serial line or the network whose protocol is not in the repository: types and members the
// operator client calls; no device is opened, so no key, joystick or error event is ever raised.
using System;

namespace Lorvolin.Bus.Asx.FW.ControllerLib.Cu950
{
    /// <summary>ジョイスティック操作の通知</summary>
    public class Cu950JoystickEventArgs : EventArgs
    {
        public int Pan { get; set; }
        public int Tilt { get; set; }
        public int Zoom { get; set; }
        /// <summary>方向</summary>
        public string Direct { get; set; }
        /// <summary>通知したスレッド</summary>
        public ThreadStatus Thread { get; set; }
    }
}
