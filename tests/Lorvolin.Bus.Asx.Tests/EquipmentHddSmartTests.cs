using System;
using System.Collections.Generic;
using System.Security;
using Lorvolin.Bus.Asx.Logic.Equipments.briveBex;
using Lorvolin.Bus.Asx.Logic.Equipments.Common;
using Lorvolin.Bus.Asx.Logic.Equipments.Nx400;
using StandInDevice;
using Xunit;

namespace Lorvolin.Bus.Asx.Tests
{
    /// <summary>HDD SMART senders (NX: HTTP authentication, NU: encrypted user and password) against the stand-in recorder.</summary>
    public class EquipmentHddSmartTests
    {
        [Fact]
        public void NxAndNuSendersReadSmartValuesAndRecordedSpan()
        {
            using (var device = new DeviceServer())
            {
                device.State.Users["operator"] = "pw";
                // One disk in slot MAIN-1; its temperature and recording start are read back
                // below.
                device.State.Disks.Add(new HddDisk
                {
                    Slot = "MAIN-1", Model = "HDD4000", SerialNumber = "S1", Temperature = 41, PowerOnHours = 1200, Capacity = 4000,
                    RecordStart = new DateTime(2026, 12, 1, 8, 30, 0), RecordEnd = new DateTime(2026, 12, 13, 18, 0, 0),
                });
                device.Start();
                var password = new SecureString();
                foreach (char c in "pw") password.AppendChar(c);

                string csid;
                int certificateError;
                Assert.Equal(HDDSmartResult.Success, HDDSmartInfoCgiSender.AcquireRecorderCSID("127.0.0.1", device.Port, "operator", password, false, "", 0, false, out csid, out certificateError));
                Dictionary<int, List<HDDSmartInfoCGIData>> smart;
                Assert.Equal(HDDSmartResult.Success, HDDSmartInfoCgiSender.AcquireHDDSmartInfoCSV("127.0.0.1", device.Port, "operator", password, false, "", 0, false, csid, out smart));
                // The dictionary has exactly one entry; key 0 holds the SMART rows of the only
                // disk.
                Assert.Single(smart);
                HDDSmartInfoCGIData temperature = smart[0].Find(d => d.ItemName == "Temperature");
                // Temperature 41 comes back under ID 0xC2, with the value written as hex followed
                // by the decimal in brackets: 0x29 is 41, hence 0x29(41).
                Assert.Equal("0xC2", temperature.ID);
                Assert.Equal("0x29(41)", temperature.ItemValue);
                List<HDDRecordingInfoData> recording;
                Assert.Equal(HDDSmartResult.Success, HDDSmartInfoCgiSender.AcquireHDDSmartInfoRecordingInfo("127.0.0.1", device.Port, "operator", password, false, "", 0, false, csid, out recording));
                Assert.Equal("MAIN-1", recording[0].Name);
                Assert.Equal(new DateTime(2026, 12, 1, 8, 30, 0), recording[0].StartTime);

                string nuCsid;
                Assert.Equal(HDDSmartResult.Success, HDDSmartInfoCgiSenderForNu.AcquireRecorderCSID("127.0.0.1", device.Port, "operator", password, false, "", 0, false, out nuCsid, out certificateError));
                var wrong = new SecureString();
                wrong.AppendChar('x');
                // With a one-char wrong password the second sender gives ResponseErr; nuCsid and
                // certificateError are simply reused as out targets.
                Assert.Equal(HDDSmartResult.ResponseErr, HDDSmartInfoCgiSenderForNu.AcquireRecorderCSID("127.0.0.1", device.Port, "operator", wrong, false, "", 0, false, out nuCsid, out certificateError));
            }
        }
    }
}
