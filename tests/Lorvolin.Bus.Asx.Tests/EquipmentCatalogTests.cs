using System;
using System.Security;
using Lorvolin.Bus.Asx.FW.CgiLib;
using Lorvolin.Bus.Asx.Logic.Equipments;
using Lorvolin.Bus.Asx.Logic.Equipments.briveBex;
using Lorvolin.Bus.Asx.Logic.Equipments.Common;
using StandInDevice;
using Xunit;

namespace Lorvolin.Bus.Asx.Tests
{
    /// <summary>Catalog info (hdrinfo, getinfo, terminal info) from the stand-in recorder.</summary>
    public class EquipmentCatalogTests
    {
        [Fact]
        public void CatalogInfoIsReadIntoItsDataClasses()
        {
            using (var device = new DeviceServer())
            {
                device.State.Users["operator"] = "pw";
                // Three channels with recording on channel 3, plus a time zone and one summer
                // period; the asserts below read these values back through the parsers.
                device.State.Channels = 3;
                device.State.Recording[3] = true;
                device.State.TimeZone = 22;
                device.State.SummerTime = true;
                device.State.SummerPeriods.Add(Tuple.Create(new DateTime(2026, 3, 29, 2, 0, 0), new DateTime(2026, 10, 25, 3, 0, 0)));
                device.Start();
                var password = new SecureString();
                foreach (char c in "pw") password.AppendChar(c);
                // The connection is built before the UID exists: it carries the credentials for
                // each CGI call, while the UID travels in the argument array.
                var connection = new HttpConnection("127.0.0.1", device.Port, "", 0, false, "operator", password, false, HttpConnection.AuthenticationType.ProtocolDependency, true);
                string uid = null;
                Assert.Equal(LogOnResult.OK, RecorderLogOnCgiSender.Instance.AcquireRecorderUId("127.0.0.1", device.Port, "operator", password, false, "", 0, false, ref uid));

                // CallCgi returns the object produced for that CGI name, so it is cast to the
                // expected data class; a mismatched cast would throw InvalidCastException.
                var hdr = (HdrInfoData)CgiSender.Instance.CallCgi(connection, "briveBexHdrInfo_Cgi", new[] { uid, CgiSender.GetRandomValue });
                Assert.Equal(3, hdr.Items.Count);
                // Items are zero-based, so index 1 is the second channel and index 2 the third.
                Assert.Equal("CAM2", hdr.Items[1].CameraTitle);
                Assert.Equal("127.0.0.13", hdr.Items[2].IPAddress);

                var summer = (SummerInfoData)CgiSender.Instance.CallCgi(connection, "briveBexAsGetInfo_Cgi", new[] { CgiSender.GetRandomValue });
                Assert.Equal(22, summer.Item.TimeZone);
                Assert.Equal(SummertimeType.In, summer.Item.SummertimeType);
                // Only one summer period was set, so index 0 of the ON list holds its start, and
                // slot 1 of the OFF list stays null.
                Assert.Equal(new DateTime(2026, 3, 29, 2, 0, 0), summer.Item.GetSummertimeOnDateTimes()[0]);
                Assert.Null(summer.Item.GetSummertimeOffDateTimes()[1]);

                var terminal = (TerminalInfoData)CgiSender.Instance.CallCgi(connection, "briveBexTerminalInfo_Cgi", new[] { uid, CgiSender.GetRandomValue });
                Assert.Equal(3, terminal.Items.Count);
                // Item 0 reads 10 and item 2 reads 30, which pins the list to the device's channel
                // order.
                Assert.Equal(30, terminal.Items[2].Terminal);
                Assert.Equal(10, terminal.Items[0].Terminal);
            }
        }

        /// <summary>The MAC that registration stores (getinfo) is in the form a PANAP alarm's sender part is matched by.</summary>
        [Fact]
        public void GetInfoMacMatchesAlarmSenderForm()
        {
            using (var device = new DeviceServer())
            {
                device.State.Users["admin"] = "";
                device.Start();
                var connection = new HttpConnection("127.0.0.1", device.Port, "", 0, false, "admin", new SecureString(), false, HttpConnection.AuthenticationType.ProtocolDependency, true);
                // getinfo is sent for the recorder hardware type; the parsed MacAddress is the
                // value registration stores.
                GetInfoData info = GetInfoCgiSender.Instance.SendGetInfoCgi(connection, EquipmentHardwareType.Recorder);
                // A fixed alarm sender block. PanapSenderInfo parses a MacAddress out of it, and
                // the assert requires both parsers to produce the same value in the same textual
                // form.
                byte[] sender = { 0, 2, 0, 18, 0x00, 0x80, 0xF0, 0xA1, 0xB2, 0xC3, 0, 1, 0x26, 0x01, 0x05, 0x12, 0, 0, 0, 9, 0, 0, 0, 0 };
                Assert.Equal(new Lorvolin.Bus.Asx.Logic.AsServices.PanapSenderInfo(sender).MacAddress, info.Item.MacAddress);
            }
        }
    }
}
