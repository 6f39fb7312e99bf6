// Stand-in for the controller library of the CU950 operation controller (Lorvolin.Bus.Asx.FW.ControllerLib), a
// device reached over a serial line or the network whose protocol is not in the repository: types and members the
// operator client calls; no device is opened, so no key, joystick or error event is ever raised.
namespace Lorvolin.Bus.Asx.FW.ControllerLib.Cu950
{
    /// <summary>コントローラーの動作モード（値はこのスタンドインのもの）</summary>
    public enum ConnectionMode
    {
        Station = 0,
        Ap = 1,
    }
}
