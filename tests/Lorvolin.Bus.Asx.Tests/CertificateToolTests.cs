using System;
using System.IO;
using CertificateTool;
using CertificateTool.RegistryAccess;
using Lorvolin.Bus.Asx.FW.AsEK;
using Lorvolin.Bus.Asx.FW.Common;
using Xunit;

namespace Lorvolin.Bus.Asx.Tests
{
    /// <summary>
    /// The openssl steps of CertificateTool (016) with the tool's Common (openssl path, config, passphrase pipes)
    /// and GetExpireDate; the argument lines are those of certSignReq and selfSignCert, whose windows need WPF.
    /// </summary>
    public class CertificateToolTests
    {
        private static string PassIn(string option, string pass)
        {
            return " " + option + " file:\"" + Common.PipePath(Common.PassingPassphraseOnPipeAsync(pass)) + "\"";
        }

        private static void OpenSSL(string args)
        {
            string output;
            Assert.Equal(0, Common.RunOpenSSL(args, null, out output));
        }

        /// <summary>GenRSA, then selfSignCert.genCert and genPFX: a passphrase key, a self-signed certificate, its PFX.</summary>
        private static void MakeSelfSignedPfx(string dir, string keypass, string pfxpath, string pfxpass)
        {
            string key = Path.Combine(dir, "key.pem");
            string cert = Path.Combine(dir, "cert.pem");
            OpenSSL("genrsa -aes256" + PassIn("-passout", keypass) + " -out \"" + key + "\" " + Common.RSAKeyBits);
            OpenSSL("req -x509 -new -key \"" + key + "\"" + PassIn("-passin", keypass) + " -out \"" + cert + "\" -days " + Common.DaysSelfCert
                + " -config \"" + Common.OpenSSLConfigPath + "\" -sha256 -subj \"/C=JP/O=Lorvolin/CN=asm300.local\"");
            OpenSSL("pkcs12 -export -inkey \"" + key + "\"" + PassIn("-passin", keypass) + " -in \"" + cert + "\" -out \"" + pfxpath + "\""
                + PassIn("-passout", pfxpass));
        }

        [Fact]
        public void MakesCsrAndSelfSignedPfx()
        {
            string dir = TestPaths.NewFolder("certtool");
            string key = Path.Combine(dir, "csrkey.pem");
            string csr = Path.Combine(dir, Common.CSRDefName);
            OpenSSL("genrsa -aes256" + PassIn("-passout", "csrpass") + " -out \"" + key + "\" " + Common.RSAKeyBits);
            OpenSSL("req -new -key \"" + key + "\"" + PassIn("-passin", "csrpass") + " -out \"" + csr + "\" -config \"" + Common.OpenSSLConfigPath
                + "\" -sha256 -subj \"/C=JP/ST=Tokyo/CN=asm300.local\"");
            string subject;
            Assert.Equal(0, Common.RunOpenSSL("req -noout -verify -subject -in \"" + csr + "\"", null, out subject));
            Assert.Contains("CN = asm300.local", subject);

            string pfx = Path.Combine(dir, Common.PFXFileName);
            MakeSelfSignedPfx(dir, "keypass", pfx, "pfxpass");
            string certs;
            Assert.Equal(0, Common.RunOpenSSL("pkcs12 -in \"" + pfx + "\" -nokeys" + PassIn("-passin", "pfxpass"), null, out certs));
            Assert.Contains("BEGIN CERTIFICATE", certs);
        }

        /// <summary>The PFX where the tool saves it, its passphrase encrypted in the registry: GetExpireDate reads the end date.</summary>
        [Fact]
        public void ReadsExpireDateOfRegisteredPfx()
        {
            Directory.CreateDirectory(Common.SavePFXDir);
            MakeSelfSignedPfx(TestPaths.NewFolder("certtool"), "keypass", Common.SavePFXDir + Common.PFXFileName, "pfxpass");
            new ClsRegAccess().setRegData(ClsRegAccess.STR_REG, ClsRegAccess.STR_PFXPASS, TdesConverter.Encode(new AsEKManager().getAsEK(), "pfxpass"));

            string date = new GetExpireDate().ExpireDate();

            Assert.EndsWith(DateTime.UtcNow.AddDays(Common.DaysSelfCert).Year + " GMT", date);
        }

        /// <summary>A stored passphrase that does not open the PFX gives no date (the message then shows none).</summary>
        [Fact]
        public void NoExpireDateWhenStoredPassphraseIsWrong()
        {
            Directory.CreateDirectory(Common.SavePFXDir);
            MakeSelfSignedPfx(TestPaths.NewFolder("certtool"), "keypass", Common.SavePFXDir + Common.PFXFileName, "pfxpass");
            new ClsRegAccess().setRegData(ClsRegAccess.STR_REG, ClsRegAccess.STR_PFXPASS, TdesConverter.Encode(new AsEKManager().getAsEK(), "other"));

            Assert.Equal(string.Empty, new GetExpireDate().ExpireDate());
        }

        /// <summary>
        /// The tool's registry read (ClsRegAccess.getRegist) gives false and no value for a missing key, a missing
        /// value, a value that is no string, and a value deleted by DeleteRegistry.
        /// </summary>
        [Fact]
        public void RegistryReadRefusesMissingOrNonStringValues()
        {
            var reg = new ClsRegAccess();
            string key = ClsRegAccess.STR_REG + "Test" + Guid.NewGuid().ToString("N");
            string value;
            Assert.False(reg.getRegist(key, ClsRegAccess.STR_KEYNAME, out value));

            reg.setRegData(key, ClsRegAccess.STR_KEYNAME, "/tmp/key.pem");
            Assert.True(reg.getRegist(key, ClsRegAccess.STR_KEYNAME, out value));
            Assert.Equal("/tmp/key.pem", value);
            Assert.False(reg.getRegist(key, ClsRegAccess.STR_PFXPASS, out value));
            Assert.Null(value);

            using (Microsoft.Win32.RegistryKey rk = Microsoft.Win32.Registry.LocalMachine.CreateSubKey(key))
            {
                rk.SetValue(ClsRegAccess.STR_PFXPASS, 5);
            }
            Assert.False(reg.getRegist(key, ClsRegAccess.STR_PFXPASS, out value));

            reg.DeleteRegistry(key, ClsRegAccess.STR_KEYNAME);
            Assert.False(reg.getRegist(key, ClsRegAccess.STR_KEYNAME, out value));
        }
    }
}
