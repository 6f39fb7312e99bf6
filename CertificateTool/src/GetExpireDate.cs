/*
 * Reads the expiry date of the certificate in the installed PFX file. The PFX passphrase comes
 * from the registry and is decoded by TdesConverter.Decode with the key from AsEKManager. openssl
 * pkcs12 then writes the client certificate as PEM, which is fed on standard input to openssl x509
 * -enddate. A missing value, a non-zero exit code or any exception yields an empty string.
 */
using System;
using Lorvolin.Bus.Asx.FW.AsEK;
using Lorvolin.Bus.Asx.FW.Common;
using CertificateTool.RegistryAccess;

namespace CertificateTool
{
    /// <summary>
    /// 登録済みPFXファイルの証明書の有効期限を取得する
    /// </summary>
    public class GetExpireDate
    {
        /// <summary>
        /// 有効期限（openssl x509 -enddate の日時）。取得できない場合は空文字
        /// </summary>
        public string ExpireDate()
        {
            try
            {
                //PFXのパスフレーズ（レジストリに暗号化して保存）
                string val;
                ClsRegAccess regaccess = new ClsRegAccess();
                if (!regaccess.getRegist(ClsRegAccess.STR_REG, ClsRegAccess.STR_PFXPASS, out val))
                {
                    return string.Empty;
                }
                string pfxpass = TdesConverter.Decode(new AsEKManager().getAsEK(), val);

                //PFXから証明書を取り出す
                string pem;
                // -nokeys and -clcerts limit the output to the client certificate, without the
                // private key.
                string args = "pkcs12 -in \"" + Common.SavePFXDir + Common.PFXFileName + "\" -nokeys -clcerts";
                args += " -passin file:\"" + Common.PipePath(Common.PassingPassphraseOnPipeAsync(pfxpass)) + "\"";
                if (Common.RunOpenSSL(args, null, out pem) != 0)
                {
                    return string.Empty;
                }

                //証明書の有効期限（notAfter=...）
                string enddate;
                // The PEM from the previous step is passed as standard input, so no temporary file
                // is needed.
                if (Common.RunOpenSSL("x509 -noout -enddate", pem, out enddate) != 0)
                {
                    return string.Empty;
                }
                int pos = enddate.IndexOf('=');
                // The output has the form notAfter=<date>; the text after the first '=' is
                // returned with surrounding whitespace and the newline trimmed.
                return pos < 0 ? string.Empty : enddate.Substring(pos + 1).Trim();
            }
            catch (Exception)
            {
                return string.Empty;
            }
        }
    }
}
