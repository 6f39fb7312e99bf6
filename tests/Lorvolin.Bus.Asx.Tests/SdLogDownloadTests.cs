using System.Collections.Generic;
using System.Security;
using Lorvolin.Bus.Asx.Logic.Equipments;
using Lorvolin.Bus.Asx.Logic.Equipments.CameraH265;
using StandInDevice;
using Xunit;

namespace Lorvolin.Bus.Asx.Tests
{
    /// <summary>The operator client's SD-card log list: the camera's logs read over its FTP service (the SD log window's "SDMemoryCardOperation").</summary>
    public class SdLogDownloadTests
    {
        [Fact]
        public void AlarmAndLocalLogsAreReadIntoOneListAndAWrongPasswordFails()
        {
            using (var device = new DeviceServer())
            using (var ftp = new FtpResponder(device))
            {
                device.State.Users["admin"] = "sd-pw";
                SdLogFiles.Add(ftp);
                ftp.Start();
                var password = new SecureString();
                foreach (char c in "sd-pw") password.AppendChar(c);
                var camera = new CameraH265Component { EquipmentId = 22, HostName = "127.0.0.1", FtpPort = ftp.Port, UserName = "admin", Password = password };
                var sd = (ICameraFtpDownload)camera.QueryCommand("SDMemoryCardOperation", null).Command;

                var list = new List<FoFtpFileListInfoDisp>();
                // Both calls append to the same list. Argument 0 and then argument 1 together
                // leave three entries.
                Assert.Equal(0, sd.GetLogFileList(0, ref list));
                Assert.Equal(0, sd.GetLogFileList(1, ref list));
                Assert.Equal(3, list.Count);
                Assert.Equal("2026/12/13 11:00:00", list[1].cAlarmDate);
                Assert.Equal(5, list[2].lEventType);

                // The password now reads "sd-pw" followed by "x", which no longer matches the user
                // table. The test expects -1 and the list to keep its three entries.
                password.AppendChar('x');
                Assert.Equal(-1, sd.GetLogFileList(0, ref list));
                Assert.Equal(3, list.Count);
            }
        }
    }
}
