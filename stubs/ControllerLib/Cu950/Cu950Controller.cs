// Stand-in for the controller library of the CU950 operation controller (Lorvolin.Bus.Asx.FW.ControllerLib), a
// device reached over a serial line or the network whose protocol is not in the repository: types and members the
// operator client calls; no device is opened, so no key, joystick or error event is ever raised.
using System;

namespace Lorvolin.Bus.Asx.FW.ControllerLib.Cu950
{
    /// <summary>
    /// CU950 コントローラー
    /// </summary>
    public class Cu950Controller : IDisposable
    {
        public event EventHandler<Cu950KeyEventArgs> KeyDownEX;
        public event EventHandler<Cu950KeyEventArgs> KeyPressEX;
        public event EventHandler<Cu950KeyEventArgs> KeyUpEX;
        public event EventHandler<Cu950JoystickEventArgs> JoystickMove;
        public event EventHandler<Cu950ErrorEventArgs> Error;

        /// <summary>ジョイスティックの通知間隔(ms)</summary>
        public int JoystickInterval { get; set; }
        /// <summary>ジョグダイヤルの通知間隔(ms)</summary>
        public int JogDialInterval { get; set; }
        /// <summary>破棄データモード</summary>
        public bool DisposeDataMode { get; set; }
        /// <summary>開始中</summary>
        public bool IsStarted { get; private set; }

        /// <summary>開始する（接続する機器は無い）</summary>
        public void Start(ControllerSettingData data)
        {
            IsStarted = true;
        }

        public void Stop()
        {
            IsStarted = false;
        }

        /// <summary>受信済みの操作を捨てる</summary>
        public void Clear()
        {
        }

        public void Dispose()
        {
            Stop();
        }
    }
}
