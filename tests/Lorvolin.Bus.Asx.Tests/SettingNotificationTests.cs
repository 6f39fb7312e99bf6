using System.Collections.ObjectModel;
using Lorvolin.Bus.Asx.Logic.DataModel.SettingDataModel;
using Lorvolin.Bus.Asx.Logic.Setting;
using Xunit;

namespace Lorvolin.Bus.Asx.Tests
{
    /// <summary>Issue 8 job 4: mail and display settings are read, changed and read again.</summary>
    [Collection("ASDB database")]
    public class SettingNotificationTests
    {
        [Fact]
        public void MailAndDisplaySettingsReadChangeReadAgain()
        {
            SettingTestDatabase.Create();
            MailSetting mail = new MailSetting();
            Collection<MailSettingData> list;
            Assert.Equal(0, mail.GetMailSetting(out list));
            Assert.Empty(list);
            Assert.Equal(0, mail.AddMailSetting("desk", "desk@example.org"));
            Assert.Equal(0, mail.UpdateMailSetting(1, "desk", "night@example.org"));
            mail.GetMailSetting(out list);
            Assert.Equal("night@example.org", Assert.Single(list).MailAddr);
            mail.DeleteMailSetting(new Collection<int> { 1 });
            mail.GetMailSetting(out list);
            Assert.Empty(list);

            MailServerSetting server = new MailServerSetting();
            MailServerSettingModel serverModel;
            server.GetMailServerSetting(out serverModel);
            Assert.Equal(25, serverModel.MailServerPort);
            serverModel.MailServerIpAddress = "127.0.0.1";
            serverModel.MailServerPort = 2525;
            Assert.Equal(0, server.UpdateMailServerSetting(serverModel));
            server.GetMailServerSetting(out serverModel);
            Assert.Equal("127.0.0.1", serverModel.MailServerIpAddress);
            Assert.Equal(2525, serverModel.MailServerPort);

            DispTextSetting disp = new DispTextSetting();
            DispTextSettingModel text;
            disp.GetDispTextSetting(out text);
            Assert.False(text.DispTextFlag);
            disp.UpdateDispTextSetting(new DispTextSettingModel { DispTextFlag = true, DispTextPosition = 2, DispTextFontSize = 14 });
            disp.GetDispTextSetting(out text);
            Assert.True(text.DispTextFlag);
            Assert.Equal(14, text.DispTextFontSize);
            // the PC-MOR display text is a setting of its own
            disp.GetPcMorDispTextSetting(out text);
            Assert.False(text.DispTextFlag);
        }
    }
}
