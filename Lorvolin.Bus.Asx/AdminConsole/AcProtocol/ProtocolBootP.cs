/*
 * Sends text requests over UDP and collects device replies on a background thread, to search for
 * devices and to push new IP settings to them. Both entry points open a fresh socket on any
 * address and a system-chosen port and send synchronously, so a send error returns 2003 at once.
 * They then hand the socket to a thread that polls in slices of at most 200 ms until a deadline
 * and reports through callbacks, which therefore run on that thread. IP changes are first stocked
 * in a locked list, StartChangeIPAddress drains it, and the volatile changing flag marks the wait
 * for replies. Subclasses supply only the device kind used in the header.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Lorvolin.Bus.AdminConsole.AcCommon;

namespace Lorvolin.Bus.AdminConsole.AcProtocol
{
    /// <summary>
    /// 機器検索・IPアドレス設定プロトコル（UDP）。
    /// 要求・応答とも ASCII の行（CRLF 区切り）で、1行目が "LVBOOTP 操作 機器種別"、以降が "キー=値"。
    ///   検索要求 "LVBOOTP SEARCH CAM" → 各機器が "LVBOOTP INFO CAM" と自分の設定を返す
    ///   変更要求 "LVBOOTP SET CAM"（MAC=対象）→ 対象機器が "LVBOOTP SETRES CAM"（MAC=, RESULT=）を返す
    /// </summary>
    public abstract class ProtocolBootP
    {
        /// <summary>機器検索完了コールバック</summary>
        public delegate void DelegateCallbackDetectDevice(int detectRet, Object deviceData, Object detectArgument);
        /// <summary>機器検索進捗コールバック（進捗は 1/100 %単位）</summary>
        public delegate void DelegateCallbackDetectDeviceProgress(int percent);
        /// <summary>IPアドレス変更結果コールバック（1台ごと）</summary>
        public delegate void DelegateCallbackChangeIP(int result, Byte[] macAddress);

        /// <summary>成功</summary>
        public const int Success = 200;
        /// <summary>応答なし</summary>
        public const int NoReply = 2001;
        /// <summary>送受信できない</summary>
        public const int SocketError = 2003;
        /// <summary>機器が無い</summary>
        public const int NoDevice = 2022;

        /// <summary>
        /// 要求の送り先（設定値）。既定は全体ブロードキャスト。
        /// </summary>
        public static IPAddress DestinationAddress = IPAddress.Broadcast;
        /// <summary>
        /// 機器側の UDP ポート（設定値）
        /// </summary>
        public static int DevicePort = 10670;

        /// <summary>NIC番号</summary>
        protected int nicNo;
        /// <summary>IPアドレス変更要求</summary>
        private List<BootpInfoDevice> changeRequests = new List<BootpInfoDevice>();
        /// <summary>IPアドレス変更中</summary>
        private volatile bool changing;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="nicNo">NIC番号（Network.GetNetworkCardInfo の位置）</param>
        protected ProtocolBootP(int nicNo)
        {
            this.nicNo = nicNo;
        }

        /// <summary>機器種別（CAM / REC）</summary>
        protected abstract string DeviceKind { get; }

        /// <summary>
        /// 結果コードが成功か
        /// </summary>
        public bool IsSuccess(int ret)
        {
            return Success == ret;
        }

        #region 機器検索
        /// <summary>
        /// 機器検索を開始する（結果はコールバックで返す）
        /// </summary>
        /// <param name="timeout">検索時間(ms)</param>
        /// <param name="callbackDetect">完了コールバック</param>
        /// <param name="callbackProgress">進捗コールバック</param>
        /// <param name="detectArgument">コールバックへ渡すオブジェクト</param>
        /// <returns>200:開始した</returns>
        public int DetectDevices(int timeout, DelegateCallbackDetectDevice callbackDetect,
                                 DelegateCallbackDetectDeviceProgress callbackProgress, Object detectArgument)
        {
            UdpClient udp;
            try
            {
                udp = OpenSocket();
                Send(udp, "SEARCH", null);
            }
            catch (SocketException ex)
            {
                SharedInstance.AppLog?.WriteOld("BootP search send error.\n" + ex.ToString());
                return SocketError;
            }

            Thread thread = new Thread(() =>
            {
                // Keyed by MAC text, so repeated replies from one device keep only its latest
                // information.
                Hashtable devices = new Hashtable();
                // Each elapsed second reports the same increment, 10000/steps: a timeout of 5000
                // gives 5 steps and 2000 (20 %) per call. With a timeout of 500, steps is 1 and
                // the first one-second mark falls after the deadline, so no progress call is made.
                int steps = Math.Max(1, timeout / 1000);
                DateTime end = DateTime.Now.AddMilliseconds(timeout);
                DateTime nextStep = DateTime.Now.AddSeconds(1);
                // From here the worker owns the socket and disposes it once the deadline passes.
                using (udp)
                {
                    while (DateTime.Now < end)
                    {
                        // Each poll waits at most 200 ms and at least 1 ms, so the deadline and
                        // the progress mark are checked often; with 150 ms left, the wait is 150.
                        Dictionary<string, string> reply = Receive(udp, (int)Math.Min(200, Math.Max(1, (end - DateTime.Now).TotalMilliseconds)), "INFO");
                        if (null != reply)
                        {
                            DetectedDeviceInfoCamera info = ToDeviceInfo(reply);
                            devices[ConvertMAC.ToString(info.MacAddr)] = info;
                        }
                        // Progress and completion callbacks run on this background thread, so
                        // callers that update UI have to marshal to their own thread.
                        if (DateTime.Now >= nextStep && null != callbackProgress)
                        {
                            nextStep = nextStep.AddSeconds(1);
                            callbackProgress(10000 / steps);
                        }
                    }
                }
                // deviceData is the Hashtable mapping MAC text to DetectedDeviceInfoCamera; when
                // nothing answered, the empty table is still passed, with 2022.
                callbackDetect(0 == devices.Count ? NoDevice : Success, devices, detectArgument);
            });
            // A background thread does not keep the process alive when the application exits.
            thread.IsBackground = true;
            thread.Start();
            return Success;
        }
        #endregion

        #region IPアドレス変更
        /// <summary>
        /// IPアドレス変更要求を登録する
        /// </summary>
        public void StockChangeIPAddressRequest(BootpInfoDevice request)
        {
            // The lock guards the list against StartChangeIPAddress draining it from another
            // thread.
            lock (changeRequests)
            {
                changeRequests.Add(request);
            }
        }

        /// <summary>
        /// 登録されている変更要求の数
        /// </summary>
        public int GetChangeIpRequestCount()
        {
            lock (changeRequests)
            {
                return changeRequests.Count;
            }
        }

        /// <summary>
        /// 変更要求をすべて消す
        /// </summary>
        public void ClearAllChangeIpRequest()
        {
            lock (changeRequests)
            {
                changeRequests.Clear();
            }
        }

        /// <summary>
        /// 新しい変更要求を受け付けられるか（送信中でないか）
        /// </summary>
        public bool CheckChangeIpRequest()
        {
            // The flag is set only after StartChangeIPAddress has sent its packets, and it is
            // cleared before silent devices are reported as 2001.
            return !changing;
        }

        /// <summary>
        /// 登録された変更要求を送る。機器ごとの結果は callback で返す（時間内に応答の無い機器は 2001）
        /// </summary>
        /// <param name="timeout">待ち時間(ms)</param>
        /// <param name="callback">結果コールバック</param>
        /// <param name="userArgument">利用者のオブジェクト</param>
        /// <returns>200:開始した</returns>
        public int StartChangeIPAddress(int timeout, DelegateCallbackChangeIP callback, Object userArgument)
        {
            List<BootpInfoDevice> requests;
            lock (changeRequests)
            {
                // Copying and clearing under the lock means requests stocked after this point wait
                // for the next call.
                requests = new List<BootpInfoDevice>(changeRequests);
                changeRequests.Clear();
            }
            UdpClient udp;
            try
            {
                udp = OpenSocket();
                // All SET packets go out before any reply is read. With no requests, nothing is
                // sent, the worker has nothing to wait for, and no callback is made.
                foreach (BootpInfoDevice request in requests)
                {
                    Send(udp, "SET", ToFields(request.Info));
                }
            }
            catch (SocketException ex)
            {
                SharedInstance.AppLog?.WriteOld("BootP change IP send error.\n" + ex.ToString());
                return SocketError;
            }
            // The flag is set only after every send succeeded, so a send error leaves it false.
            changing = true;

            Thread thread = new Thread(() =>
            {
                Dictionary<string, byte[]> waiting = new Dictionary<string, byte[]>();
                foreach (BootpInfoDevice request in requests)
                {
                    // Keyed by MAC text, so two requests for the same MAC produce only one
                    // callback.
                    waiting[ConvertMAC.ToString(request.Info.MacAddr)] = request.Info.MacAddr;
                }
                DateTime end = DateTime.Now.AddMilliseconds(timeout);
                using (udp)
                {
                    while (0 < waiting.Count && DateTime.Now < end)
                    {
                        Dictionary<string, string> reply = Receive(udp, 200, "SETRES");
                        string mac;
                        // The reply's MAC is parsed and printed again so its text takes the same
                        // form as the waiting keys; replies for other MACs or for already answered
                        // ones are skipped.
                        if (null == reply || !reply.TryGetValue("MAC", out mac)
                            || !waiting.ContainsKey(mac = ConvertMAC.ToString(ConvertMAC.ToByteArry(mac))))
                        {
                            continue;
                        }
                        string result;
                        // A missing or non-numeric RESULT is reported as 2001, while RESULT=200 is
                        // passed through as 200.
                        reply.TryGetValue("RESULT", out result);
                        waiting.Remove(mac);
                        callback(ToInt(result, NoReply), ConvertMAC.ToByteArry(mac));
                    }
                }
                // Cleared before the leftover callbacks, so a callback may already start a new
                // change.
                changing = false;
                // Devices that stayed silent until the deadline are reported with their original
                // MAC bytes.
                foreach (byte[] mac in waiting.Values)
                {
                    callback(NoReply, mac);
                }
            });
            thread.IsBackground = true;
            thread.Start();
            return Success;
        }
        #endregion

        #region 送受信
        private UdpClient OpenSocket()
        {
            // Replies are read from this socket, so only datagrams sent back to its system-chosen
            // port are seen.
            UdpClient udp = new UdpClient(new IPEndPoint(IPAddress.Any, 0));
            // Needed to send to the default broadcast destination; without it, that send fails
            // with a SocketException.
            udp.EnableBroadcast = true;
            return udp;
        }

        private void Send(UdpClient udp, string operation, Dictionary<string, string> fields)
        {
            StringBuilder sb = new StringBuilder();
            // Example: operation SEARCH with kind CAM gives the header "LVBOOTP SEARCH CAM" plus
            // CRLF, and each field follows as key=value plus CRLF.
            sb.Append("LVBOOTP ").Append(operation).Append(' ').Append(DeviceKind).Append("\r\n");
            if (null != fields)
            {
                foreach (KeyValuePair<string, string> f in fields)
                {
                    sb.Append(f.Key).Append('=').Append(f.Value).Append("\r\n");
                }
            }
            // Encoding.ASCII turns any non-ASCII character in a value into '?'.
            byte[] packet = Encoding.ASCII.GetBytes(sb.ToString());
            // The destination and port are read from the static settings at each send, so changing
            // them affects only later sends.
            udp.Send(packet, packet.Length, new IPEndPoint(DestinationAddress, DevicePort));
        }

        /// <summary>
        /// 指定の操作の応答を1つ受け取る（時間内に無ければ null）
        /// </summary>
        private Dictionary<string, string> Receive(UdpClient udp, int waitMs, string operation)
        {
            // Poll takes microseconds, so a 200 ms wait is 200000.
            if (!udp.Client.Poll(waitMs * 1000, SelectMode.SelectRead))
            {
                return null;
            }
            IPEndPoint from = null;
            byte[] packet;
            try
            {
                packet = udp.Receive(ref from);
            }
            catch (SocketException)
            {
                // A receive error counts as no reply, and the caller keeps looping until its
                // deadline.
                return null;
            }
            string[] lines = Encoding.ASCII.GetString(packet).Split(new[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);
            // The header must match exactly, so replies for another device kind or another
            // operation are ignored; for example, a camera instance skips "LVBOOTP INFO REC".
            if (0 == lines.Length || lines[0] != "LVBOOTP " + operation + " " + DeviceKind)
            {
                return null;
            }
            Dictionary<string, string> fields = new Dictionary<string, string>();
            for (int i = 1; i < lines.Length; i++)
            {
                // Each line is split at its first '=': "A=b=c" gives key A and value "b=c". Lines
                // without a key are skipped, and a repeated key keeps its last value.
                int eq = lines[i].IndexOf('=');
                if (0 < eq)
                {
                    fields[lines[i].Substring(0, eq)] = lines[i].Substring(eq + 1);
                }
            }
            // Every reply returned has a MAC, which both workers rely on.
            return fields.ContainsKey("MAC") ? fields : null;
        }

        private static Dictionary<string, string> ToFields(InfoIpAddr info)
        {
            Dictionary<string, string> f = new Dictionary<string, string>();
            // The MAC goes out with '-' separators, and the flags go out as 1 or 0.
            f["MAC"] = ConvertMAC.ToString(info.MacAddr, "-");
            f["IP"] = ConvertIp.ToString(info.IpAddr);
            f["MASK"] = ConvertIp.ToString(info.SubnetIpAddr);
            f["GW"] = ConvertIp.ToString(info.GatewayIpAddr);
            f["IP_PC"] = ConvertIp.ToString(info.IpAddr_Rec_Pc);
            f["MASK_PC"] = ConvertIp.ToString(info.SubnetIpAddr_Rec_Pc);
            f["HTTP"] = info.HttpPortNo.ToString();
            f["HTTPS"] = info.HttpsState.ToString();
            f["DNS"] = info.DnsMode.ToString();
            f["DHCP"] = info.EnableDhcp ? "1" : "0";
            f["AUTOIP"] = info.EnableAutoIp ? "1" : "0";
            f["PUBLIC"] = info.EnablePublic ? "1" : "0";
            f["NWMODE4"] = info.EnableNetWorkModev4 ? "1" : "0";
            return f;
        }

        private static DetectedDeviceInfoCamera ToDeviceInfo(Dictionary<string, string> f)
        {
            // get yields null for absent keys, and ip turns absent or empty addresses into 0.
            Func<string, string> get = key => { string v; return f.TryGetValue(key, out v) ? v : null; };
            Func<string, int> ip = key => { string v = get(key); return string.IsNullOrEmpty(v) ? 0 : ConvertIp.ToInt(v); };
            DetectedDeviceInfoCamera info = new DetectedDeviceInfoCamera();
            info.MacAddr = ConvertMAC.ToByteArry(get("MAC"));
            info.IpAddr = ip("IP");
            info.SubnetIpAddr = ip("MASK");
            info.GatewayIpAddr = ip("GW");
            info.IpAddr_Rec_Pc = ip("IP_PC");
            info.SubnetIpAddr_Rec_Pc = ip("MASK_PC");
            // When a value is absent or can't be parsed, HTTP defaults to 80, INTEGRATE to -1, and
            // HTTPS, DNS, AUTH and ERR to 0; flags are true only for exactly "1".
            info.HttpPortNo = ToInt(get("HTTP"), 80);
            info.HttpsState = ToInt(get("HTTPS"), 0);
            info.DnsMode = ToInt(get("DNS"), 0);
            info.EnableDhcp = "1" == get("DHCP");
            info.EnableAutoIp = "1" == get("AUTOIP");
            info.EnablePublic = "1" == get("PUBLIC");
            info.EnableNetWorkModev4 = "1" == get("NWMODE4");
            info.ModelName = get("MODEL") ?? string.Empty;
            info.CamTitle = get("TITLE") ?? string.Empty;
            info.UserAuthState = ToInt(get("AUTH"), 0);
            info.IntegrateModel = ToInt(get("INTEGRATE"), -1);
            // ERR values other than 0 and 1 are kept as unnamed enum values.
            info.ErrorInformation = (DetectedDeviceInfoCamera.eErrorInformation)ToInt(get("ERR"), 0);
            return info;
        }

        private static int ToInt(string value, int defaultValue)
        {
            int v;
            // Null or non-numeric text gives the default.
            return int.TryParse(value, out v) ? v : defaultValue;
        }
        #endregion
    }
}
