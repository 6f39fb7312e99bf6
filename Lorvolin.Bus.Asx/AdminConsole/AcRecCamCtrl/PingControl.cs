/*
 * Pings every device's address in parallel with a fixed 3000 ms timeout and writes ProtocolIcmp's
 * code (200 or 2001) into each device's Result; IsSuccess tests those codes.
 */
using System.Threading.Tasks;
using Lorvolin.Bus.AdminConsole.AcCommon;
using Lorvolin.Bus.AdminConsole.AcProtocol;

namespace Lorvolin.Bus.AdminConsole.AcRecCamCtrl
{
    /// <summary>
    /// 複数機器への Ping
    /// </summary>
    public class PingControl
    {
        /// <summary>タイムアウト(ms)</summary>
        private const int Timeout = 3000;

        /// <summary>
        /// 結果コードが成功か
        /// </summary>
        public static bool IsSuccess(int result)
        {
            return ProtocolIcmp.Success == result;
        }

        /// <summary>
        /// 各機器へ Ping を送り、結果を Result に入れる
        /// </summary>
        public void PingDevices(TargetDeviceInfo[] devices)
        {
            // ProtocolIcmp has no fields, so one instance serves every iteration.
            ProtocolIcmp icmp = new ProtocolIcmp();
            Parallel.ForEach(devices, device =>
            {
                device.Result = icmp.Send(ConvertIp.ToInt(device.IpAddress), Timeout);
            });
        }
    }
}
