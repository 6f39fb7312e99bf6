/*
 * Posts JSON to the face matching server through HttpWebRequest and downloads images into WPF
 * bitmaps. It keeps two pieces of static state shared by every caller: the check key stored by
 * SetCheckKey and the certificate result written by the validation callback. The static
 * constructor hooks that callback into ServicePointManager, so it applies to HTTPS requests made
 * anywhere in the process. PostJson resets CertificateError to 0 before each request, so a value
 * read after a post either comes from that post's handshake or stays 0.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Security;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace PersonRegist
{
    /// <summary>
    /// 顔照合サーバーとのJSONアクセスユーティリティ
    /// </summary>
    public class JsonUtil
    {
        //チェックキー
        private static string checkKey = string.Empty;

        /// <summary>
        /// 直前の通信でのサーバー証明書の検証結果（0：正常、FaceMatchingConst.VER_ERR_CERTIFICATE*）
        /// </summary>
        public static int CertificateError { get; private set; }

        static JsonUtil()
        {
            ServicePointManager.ServerCertificateValidationCallback += ValidateServerCertificate;
        }

        //サーバー証明書の検証（エラーは記録し、接続は拒否する）
        private static bool ValidateServerCertificate(object sender, X509Certificate certificate, X509Chain chain, SslPolicyErrors errors)
        {
            if (errors == SslPolicyErrors.None)
            {
                CertificateError = 0;
                return true;
            }
            // Name mismatch is checked first, so a certificate that is both misnamed and expired
            // reports -3. Returning false for any error makes the request throw, and PostJson
            // turns that into null.
            if ((errors & SslPolicyErrors.RemoteCertificateNameMismatch) != 0)
            {
                CertificateError = FaceMatchingConst.VER_ERR_CERTIFICATE_NAME_MISMATCH;
            }
            else if (chain != null && Array.Exists(chain.ChainStatus, s => (s.Status & X509ChainStatusFlags.NotTimeValid) != 0))
            {
                CertificateError = FaceMatchingConst.VER_ERR_CERTIFICATE_EXPIRED;
            }
            else
            {
                CertificateError = FaceMatchingConst.VER_ERR_CERTIFICATE;
            }
            return false;
        }

        /// <summary>
        /// チェックキーを生成（接続先IPアドレスのSHA-256）
        /// </summary>
        public static void SetCheckKey(string ipAddress)
        {
            using (SHA256 sha = SHA256.Create())
            {
                byte[] hash = sha.ComputeHash(Encoding.UTF8.GetBytes(ipAddress));
                // The hash is written as 64 lowercase hex characters with no separators.
                checkKey = BitConverter.ToString(hash).Replace("-", string.Empty).ToLowerInvariant();
            }
        }

        /// <summary>
        /// チェックキーを取得
        /// </summary>
        public static string GetCheckKey()
        {
            return checkKey;
        }

        /// <summary>
        /// JSONをPOSTし、応答本文を返す。応答ヘッダー X-Status を resultStatus に設定する。失敗時は null
        /// </summary>
        public string PostJson(string url, string json, Dictionary<string, string> headers, InterfaceHeader resultStatus)
        {
            CertificateError = 0;
            try
            {
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
                request.Method = "POST";
                request.ContentType = "application/json; charset=utf-8";
                if (headers != null)
                {
                    foreach (KeyValuePair<string, string> header in headers)
                    {
                        request.Headers[header.Key] = header.Value;
                    }
                }
                // ContentLength is the UTF-8 byte count, not the string length, so multibyte text
                // such as Japanese names is sent in full.
                byte[] body = Encoding.UTF8.GetBytes(json);
                request.ContentLength = body.Length;
                using (Stream stream = request.GetRequestStream())
                {
                    stream.Write(body, 0, body.Length);
                }
                using (HttpWebResponse response = (HttpWebResponse)request.GetResponse())
                using (StreamReader reader = new StreamReader(response.GetResponseStream(), Encoding.UTF8))
                {
                    string status = response.Headers[FaceMatchingConst.HEADER_STATUS];
                    // Example: "0,abc" becomes {"0","abc"}. Without the header, XStatus keeps its
                    // earlier value.
                    if (resultStatus != null && status != null)
                    {
                        resultStatus.XStatus = status.Split(',');
                    }
                    return reader.ReadToEnd();
                }
            }
            catch (Exception)
            {
                // Any failure returns null, including a certificate rejection or an HTTP error
                // status, which GetResponse throws as WebException. If the failure happens before
                // the headers are read, resultStatus is left as it was.
                return null;
            }
        }

        /// <summary>
        /// URIの画像を取得してイメージにする
        /// </summary>
        public ImageSource ConvUriToImage(string uri)
        {
            try
            {
                using (WebClient client = new WebClient())
                {
                    MemoryStream ms = new MemoryStream(client.DownloadData(uri));
                    BitmapImage bi = new BitmapImage();
                    bi.BeginInit();
                    // OnLoad reads the whole stream during EndInit, so the MemoryStream can be
                    // closed afterwards. Freeze lets the image be used from other threads.
                    bi.CacheOption = BitmapCacheOption.OnLoad;
                    bi.StreamSource = ms;
                    bi.EndInit();
                    bi.Freeze();
                    ms.Close();
                    return bi;
                }
            }
            catch (Exception)
            {
                // A failed download or an image that can't be decoded gives null.
                return null;
            }
        }
    }
}
