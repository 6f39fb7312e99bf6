/*
 * Finds the client IP address of the current call by reading private fields of the receiving
 * channel through reflection. It returns an empty string when any step of that chain is missing.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.ServiceModel;

namespace Lorvolin.Bus.Asx.Logic.ASDBService
{
    /// <summary>
    /// Mono の net.tcp は受信メッセージに RemoteEndpointMessageProperty を付けないため、
    /// 受信チャンネル（ServiceRuntimeChannel.channel → TcpDuplexSessionChannel.client）の接続から
    /// クライアントIPアドレスを得る。
    /// </summary>
    internal static class MonoTcpRemoteAddress
    {
        /// <summary>
        /// クライアントIPアドレスを取得する（取得できない場合は空文字）
        /// </summary>
        public static string Get(OperationContext context)
        {
            const BindingFlags flags = BindingFlags.NonPublic | BindingFlags.Instance;
            object channel = context?.Channel;
            // Each step uses null-conditional access, so a missing field, a null value or an
            // object that is not a TcpClient ends the chain with null.
            object inner = channel?.GetType().GetField("channel", flags)?.GetValue(channel);
            TcpClient client = inner?.GetType().GetField("client", flags)?.GetValue(inner) as TcpClient;
            IPEndPoint endPoint = client?.Client?.RemoteEndPoint as IPEndPoint;
            // IPAddress.ToString formats both IPv4 and IPv6 peers.
            return endPoint == null ? string.Empty : endPoint.Address.ToString();
        }
    }
}
