// Stand-in for the controller library of the CU950 operation controller (Lorvolin.Bus.Asx.FW.ControllerLib), a
// device reached over a serial line or the network whose protocol is not in the repository: types and members the
// operator client calls; no device is opened, so no key, joystick or error event is ever raised.
using System;

namespace Lorvolin.Bus.Asx.FW.ControllerLib.Cu950
{
    /// <summary>キー操作の通知</summary>
    public class Cu950KeyEventArgs : EventArgs
    {
        public Cu950KeyEventArgs(Cu950Function code, int number, KeyStatus shift, string key)
        {
            Code = code;
            Number = number;
            Shift = shift;
            Key = key;
        }

        /// <summary>キーの機能</summary>
        public Cu950Function Code { get; set; }
        /// <summary>テンキーで入力した番号</summary>
        public int Number { get; set; }
        /// <summary>キー</summary>
        public string Key { get; set; }
        /// <summary>シフトの状態</summary>
        public KeyStatus Shift { get; set; }
        /// <summary>通知したスレッド</summary>
        public ThreadStatus Thread { get; set; }
    }
}
