using System.IO;
using System.Net;
using System.Text;
using System.Threading;
using Lorvolin.Bus.AdminConsole.AcCommon;
using Lorvolin.Bus.AdminConsole.AcForms;
using Lorvolin.Bus.AdminConsole.AcProtocol;
using Lorvolin.Bus.AdminConsole.PSSSDK;
using Lorvolin.Bus.Asx.Logic.Setting;
using StandInDevice;
using Xunit;

namespace Lorvolin.Bus.Asx.Tests
{
    /// <summary>The admin console's settings-file text conversion (001 BinaryConvert) on files it cannot read.</summary>
    public class AdminConsoleTests
    {
        /// <summary>
        /// A cut file, a negative record count and a file of another model each end with their own result,
        /// write no text, and give the console its language back.
        /// </summary>
        [Theory]
        [InlineData("ND400", 1, 2, BinaryConvert.eConvertResult.ErrFileSize)]
        [InlineData("ND400", -1, 0, BinaryConvert.eConvertResult.ErrInvalidValue)]
        [InlineData("HD600", 1, 0, BinaryConvert.eConvertResult.ErrConvert)]
        public void UnreadableBinIsReportedAndLanguageKept(string model, int count, int cut, BinaryConvert.eConvertResult result)
        {
            string dir = TestPaths.NewFolder("binconv-err");
            string bin = Path.Combine(dir, "P_ND400.BIN");
            // BinaryWriter writes each string with a length prefix, so "ND400" and "HD600" each
            // take 6 bytes (1 length byte and 5 chars).
            using (var w = new BinaryWriter(File.Create(bin), Encoding.UTF8))
            {
                // The byte[] overload writes the 8 marker bytes with no prefix. Write(1) then adds
                // a 4-byte little-endian int.
                w.Write(Encoding.ASCII.GetBytes("LVRECBIN"));
                w.Write(1);
                w.Write(model);
                w.Write(count);
                // One record of 4 + 2 + 2 + 1 + 4 = 13 bytes, which makes the whole file 8 + 4 + 6
                // + 4 + 13 = 35 bytes.
                w.Write(1001); w.Write((ushort)0); w.Write((ushort)0); w.Write((byte)0); w.Write(25);
            }
            byte[] bytes = File.ReadAllBytes(bin);
            // With cut = 2 the file ends at 33 bytes, inside the record's last int. With cut = 0
            // the file stays whole, so only the count or the model string makes it unreadable.
            System.Array.Resize(ref bytes, bytes.Length - cut);
            File.WriteAllBytes(bin, bytes);
            SharedInstance.DataPath = Path.Combine(TestPaths.OutputFolder, "Data");
            SharedInstance.AppLog = new AppLogCtrl(Path.Combine(dir, "ac.log"), false);
            // Japanese differs from the English requested at 624. A conversion that left the
            // language switched would fail the check at 628.
            SharedInstance.Language = WordingCtrl.LanguageType.Japanese;

            var convert = new BinaryConvert();
            // The ND400 model id is passed in every case, so in the HD600 row the id and the model
            // string in the file disagree.
            convert.BinaryConvertText(bin, Path.Combine(dir, "out"), (int)BinaryConvert.eBinaryModelIds.ND400, (int)WordingCtrl.LanguageType.English);

            Assert.Equal((int)result, convert.ResultMessage);
            Assert.False(File.Exists(Path.Combine(dir, "out", "P_ND400.csv")));
            Assert.Equal(WordingCtrl.LanguageType.Japanese, SharedInstance.Language);
        }
    }

    /// <summary>The device search (002 EasyIpSetting, through 035 EquipmentDetection) against the stand-in device.</summary>
    [Collection("IPC")]
    public class AdminConsoleDetectionTests : IClassFixture<AsdbServiceFixture>
    {
        /// <summary>A search asked for while one runs is refused; once it has ended a new one starts.</summary>
        [Fact]
        public void SecondSearchWhileBusyIsRefused()
        {
            using (var server = new DeviceServer())
            using (var bootp = new BootpResponder(server, 0))
            {
                server.Start();
                bootp.Start();
                ProtocolBootP.DestinationAddress = IPAddress.Loopback;
                ProtocolBootP.DevicePort = bootp.Port;
                NetworkAdapterSettingManager.Initialize();
                // An AutoResetEvent is reset by each successful WaitOne, so the wait at 658 needs
                // a second completion signal.
                var done = new AutoResetEvent(false);
                EquipmentDetection.CompEvent = (sender, e) => done.Set();
                EquipmentDetection.ChangeEvent = (sender, e) => { };
                try
                {
                    Assert.Equal(ErrorCode.NoError, EquipmentDetection.Instance.startDeviceDetection(1));
                    // The first search has not finished yet, so this second request must be
                    // refused.
                    Assert.Equal(ErrorCode.ParamError, EquipmentDetection.Instance.startDeviceDetection(1));
                    Assert.True(done.WaitOne(10000));
                    Thread.Sleep(200);
                    Assert.Equal(ErrorCode.NoError, EquipmentDetection.Instance.startDeviceDetection(1));
                    Assert.True(done.WaitOne(10000));
                }
                finally
                {
                    // The finally block ends detection even when an assertion throws, so no search
                    // started here is left running for later tests in the IPC collection.
                    for (int i = 0; i < 3; i++)
                    {
                        EquipmentDetection.Instance.DeviceDetectionCompleted();
                    }
                }
            }
        }
    }
}
