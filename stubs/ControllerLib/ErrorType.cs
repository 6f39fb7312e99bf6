// Stand-in for the controller library of the CU950 operation controller (Lorvolin.Bus.Asx.FW.ControllerLib), a
// device reached over a serial line or the network whose protocol is not in the repository: types and members the
// operator client calls; no device is opened, so no key, joystick or error event is ever raised.
namespace Lorvolin.Bus.Asx.FW.ControllerLib
{
    /// <summary>コントローラーの異常の種類</summary>
    public enum ErrorType
    {
        PORT_ERROR,
        SEND_QUEUE_FULL,
        TAMPER_DETECTION,
        TIMEOUT_FOR_RESPONSE,
    }
}
