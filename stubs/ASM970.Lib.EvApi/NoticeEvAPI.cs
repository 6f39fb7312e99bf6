// Stand-in for ASM970.Lib.EvApi.NoticeEvAPI (device SDK): the event-notice connection to a device.
// Open() makes a TCP connection to IPAddr:Port. EVAPISelect(ms) waits up to ms for notice lines of
// the form "PARAM=<n> VALUE=<n> CH=<n>" and raises evAlarm for each; a closed or failed connection
// raises evError with ErrorCode -8 (disconnected).
using System;
using System.IO;
using System.Net.Sockets;
using System.Text;

namespace ASM970.Lib.EvApi
{
    public class NoticeEvAPI
    {
        private TcpClient _client;
        private StreamReader _reader;

        public int EquipmentId { get; set; }
        public int CameraId { get; set; }
        public string IPAddr { get; set; }
        public ushort Port { get; set; }
        public string UserName { get; set; }
        public string Password { get; set; }
        public string MacAddr { get; set; }
        public int AlarmEnable { get; set; }
        public int ErrorEnable { get; set; }
        public int ConnectionState { get; set; }
        public int ArchiveAlarmState { get; set; }

        public event EventHandler<AlarmType> evAlarm;
        public event EventHandler<ErrorArgs> evError;

        /// <summary>Connects to the device; 0 on success, ERR_CONNECT otherwise.</summary>
        public int Open()
        {
            Close();
            try
            {
                _client = new TcpClient();
                if (!_client.ConnectAsync(IPAddr, Port).Wait(5000))
                {
                    Close();
                    return (int)ASM970Err.ERR_CONNECT;
                }
                _reader = new StreamReader(_client.GetStream(), Encoding.ASCII);
                return (int)ASM970Err.ERR_NONE;
            }
            catch (Exception)
            {
                Close();
                return (int)ASM970Err.ERR_CONNECT;
            }
        }

        /// <summary>Waits up to timeout ms for notices and raises an event for each.</summary>
        public void EVAPISelect(int timeout)
        {
            if (_client == null)
            {
                RaiseError(-8, "not connected");
                return;
            }
            try
            {
                if (!_client.Client.Poll(timeout * 1000, SelectMode.SelectRead))
                {
                    return;
                }
                if (_client.Available == 0)
                {
                    RaiseError(-8, "disconnected");
                    return;
                }
                do
                {
                    string line = _reader.ReadLine();
                    if (line == null)
                    {
                        RaiseError(-8, "disconnected");
                        return;
                    }
                    AlarmType alarm = Parse(line);
                    if (alarm != null && AlarmEnable != 0 && evAlarm != null)
                    {
                        evAlarm(this, alarm);
                    }
                } while (_client.Available > 0);
            }
            catch (Exception ex)
            {
                RaiseError(-8, ex.Message);
            }
        }

        public void Close()
        {
            if (_reader != null)
            {
                _reader.Dispose();
                _reader = null;
            }
            if (_client != null)
            {
                _client.Close();
                _client = null;
            }
        }

        private static AlarmType Parse(string line)
        {
            AlarmType alarm = new AlarmType();
            bool hasParam = false;
            foreach (string item in line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries))
            {
                string[] kv = item.Split('=');
                int value;
                if (kv.Length != 2 || !int.TryParse(kv[1], out value))
                {
                    continue;
                }
                switch (kv[0])
                {
                    case "PARAM": alarm.Param = value; hasParam = true; break;
                    case "VALUE": alarm.Value = value; break;
                    case "CH": alarm.CameraIndex = new int[] { value }; break;
                }
            }
            return hasParam ? alarm : null;
        }

        private void RaiseError(int code, string description)
        {
            if (ErrorEnable != 0 && evError != null)
            {
                evError(this, new ErrorArgs { ErrorCode = code, Description = description });
            }
        }
    }
}
