// Stand-in for the controller library of the CU950 operation controller (Lorvolin.Bus.Asx.FW.ControllerLib), a
// device reached over a serial line or the network whose protocol is not in the repository: types and members the
// operator client calls; no device is opened, so no key, joystick or error event is ever raised.
namespace Lorvolin.Bus.Asx.FW.ControllerLib.Cu950
{
    /// <summary>キーの状態（シフトの上下。画面の操作から通知するときは NON_PRESET/SWITCH）</summary>
    public enum KeyStatus
    {
        OFF,
        ON,
        NON_PRESET,
        SWITCH,
    }
}
