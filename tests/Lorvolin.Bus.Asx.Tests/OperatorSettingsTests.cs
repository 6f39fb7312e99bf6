using Lorvolin.Bus.Asx.FW.CgiLib;
using Xunit;

namespace Lorvolin.Bus.Asx.Tests
{
    /// <summary>Communication (secure): the four checks saved on the secure tab become the SSL policy every device connection gets.</summary>
    public class OperatorSettingsTests
    {
        [Fact]
        public void SecureSettingsBecomeTheSslPolicyOfDeviceConnections()
        {
            try
            {
                CgiSender.SetSecureSettingInfo(true, false, true, false, 30);
                Assert.Equal(1 | 4, CgiSender.Instance.SslPlocyMode);
                Assert.Equal(30, CgiSender.Instance.BeforeCertificateExpirationDate);
            }
            finally
            {
                CgiSender.SetSecureSettingInfo(false, false, false, false, null);
            }
        }
    }
}
