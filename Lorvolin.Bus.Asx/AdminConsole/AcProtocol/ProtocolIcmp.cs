/*
 * Checks host reachability with ICMP echo. Send pings one address and reduces the reply to Success
 * (200) or NoReply (2001). Ping sweeps a range of host numbers inside the sender's subnet by
 * calling Send in parallel. The class has no fields, so one instance can serve concurrent calls.
 */
using System;
using System.Net;
using System.Net.NetworkInformation;
using System.Threading.Tasks;
using Lorvolin.Bus.AdminConsole.AcCommon;

namespace Lorvolin.Bus.AdminConsole.AcProtocol
{
    /// <summary>
    /// ICMP(Ping) によるホストの応答確認
    /// </summary>
    public class ProtocolIcmp
    {
        /// <summary>成功</summary>
        public const int Success = 200;
        /// <summary>応答なし</summary>
        public const int NoReply = 2001;

        /// <summary>
        /// 結果コードが成功か
        /// </summary>
        public bool IsSuccess(int ret)
        {
            return Success == ret;
        }

        /// <summary>
        /// 送信元と同じサブネットの、ホスト番号 startHost～endHost のアドレスへ Ping を送る
        /// </summary>
        /// <param name="sourceIp">送信元IPアドレス</param>
        /// <param name="subnet">サブネットマスク</param>
        /// <param name="startHost">開始ホスト番号</param>
        /// <param name="endHost">終了ホスト番号</param>
        /// <param name="timeout">タイムアウト(ms)</param>
        /// <param name="data">結果（ホスト番号順）</param>
        /// <returns>200:成功</returns>
        public int Ping(int sourceIp, int subnet, int startHost, int endHost, int timeout, ref PingData[] data)
        {
            // A negative span is clamped to zero and gives an empty array: startHost 10 with
            // endHost 12 gives 3, while endHost 9 gives 0.
            int count = Math.Max(0, endHost - startHost + 1);
            PingData[] results = new PingData[count];
            Parallel.For(0, count, i =>
            {
                // ホスト番号はホストバイト順なのでネットワークバイト順に直して加える
                int ip = (sourceIp & subnet) | IPAddress.HostToNetworkOrder(startHost + i);
                // Each iteration writes only its own slot, so no lock is needed and results keep
                // host-number order whatever order the pings finish in.
                results[i] = new PingData { IpAddr = ip, Result = Send(ip, timeout) };
            });
            // Parallel.For returns only after every iteration ends, so data is replaced once,
            // fully filled.
            data = results;
            // The return is always Success, even when hosts do not answer; per-host outcomes are
            // in each PingData.Result.
            return Success;
        }

        /// <summary>
        /// 1ホストへ Ping を送る
        /// </summary>
        public int Send(int ipAddress, int timeout)
        {
            try
            {
                using (Ping ping = new Ping())
                {
                    PingReply reply = ping.Send(new IPAddress(ConvertIp.ToByteArray(ipAddress)), timeout);
                    // Any status other than IPStatus.Success, such as TimedOut, is reported as
                    // NoReply.
                    return IPStatus.Success == reply.Status ? Success : NoReply;
                }
            }
            catch (PingException)
            {
                // Only PingException is mapped here; other exception types propagate to the
                // caller.
                return NoReply;
            }
        }
    }
}
