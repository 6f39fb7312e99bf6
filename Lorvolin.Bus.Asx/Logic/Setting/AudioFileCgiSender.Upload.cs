/*
 * Uploads one audio file to a device's upload_audiofile CGI endpoint as a multipart/form-data POST
 * and reports whether the device accepted it. Address, port, credentials and an optional proxy
 * come from ConnectionInfo, shared with the rest of the partial class. The body carries the file
 * bytes, then the slot number, a checksum from GetCheckSum and an agreement flag. Success needs a
 * 200 or 204 reply within UPLOAD_TIMEOUT; a timeout or any exception is logged and yields false.
 */
using Lorvolin.Bus.Asx.FW.APLogLib;
using Lorvolin.Bus.Asx.FW.Common;
using System;
using System.Diagnostics;
using System.Dynamic;
using System.IO;
using System.Net;
using System.Text;
using System.Threading.Tasks;

namespace Lorvolin.Bus.Asx.Logic.Setting
{
    public partial class AudioFileCgiSender
    {
        public bool UploadAudioFile(int fileNo, bool isAgreement, FileInfo fileInfo)
        {
            try
            {
                int checkSum = this.GetCheckSum(fileInfo);
                string contentType = this.GetContentType(fileInfo.Name);
                int port = (int)ConnectionInfo.Port;
                string proto = ConnectionInfo.IsSSL ? "https" : "http";
                Uri requestUri = new Uri(string.Format("{0}://{1}:{2}/cgi-bin/upload_audiofile", (object)proto, (object)ConnectionInfo.IpAddress, (object)port));

                var encryptPassword = SecureStringConverter.Encode(ConnectionInfo.Password);
                CredentialCache credentialCache = new CredentialCache();
                // The credentials are registered for this exact URI under the scheme name from
                // AuthenticationType's ToString, so they are offered only to a challenge of that
                // scheme.
                credentialCache.Add(requestUri, ConnectionInfo.AuthenticationType.ToString(), new NetworkCredential(ConnectionInfo.UserName, encryptPassword));

                HttpWebRequest httpWebRequest = (HttpWebRequest)WebRequest.Create(requestUri);
                httpWebRequest.KeepAlive = false;
                httpWebRequest.Credentials = credentialCache;
                httpWebRequest.Method = "POST";
                // The boundary comes from the current tick count in hex, which makes it differ per
                // call and makes it unlikely to occur inside the audio bytes; every part delimiter
                // below reuses it.
                string boundary = "----ASMFormBoundary" + DateTime.Now.Ticks.ToString("x");
                httpWebRequest.ContentType = "multipart/form-data; boundary=" + boundary;
                httpWebRequest.Proxy = ConnectionInfo.IsProxy 
                    ? new WebProxy(ConnectionInfo.ProxyIpAddress, ConnectionInfo.ProxyPort) 
                    : null;
                httpWebRequest.Timeout = UPLOAD_TIMEOUT;
                using (Stream requestStream = httpWebRequest.GetRequestStream())
                {
                    string s1 = "--" + boundary + "\r\nContent-Disposition: form-data; name=\"filename\"; filename=\"" + fileInfo.Name + "\"\r\nContent-Type: " + contentType + "\r\n\r\n";
                    byte[] bytes1 = Encoding.UTF8.GetBytes(s1);
                    requestStream.Write(bytes1, 0, bytes1.Length);
                    // The whole file is read into memory and written raw between the part header
                    // and the next delimiter.
                    byte[] buffer = File.ReadAllBytes(fileInfo.FullName);
                    requestStream.Write(buffer, 0, buffer.Length);
                    // Each later part starts with CRLF, which ends the previous part's content
                    // before its delimiter; fileNo is sent as decimal text.
                    string s2 = string.Format("\r\n--{0}\r\nContent-Disposition: form-data; name=\"data\"\r\n\r\n{1}", (object)boundary, (object)fileNo);
                    byte[] bytes2 = Encoding.UTF8.GetBytes(s2);
                    requestStream.Write(bytes2, 0, bytes2.Length);
                    string s3 = string.Format("\r\n--{0}\r\nContent-Disposition: form-data; name=\"checksum\"\r\n\r\n{1}", (object)boundary, (object)checkSum);
                    byte[] bytes3 = Encoding.UTF8.GetBytes(s3);
                    requestStream.Write(bytes3, 0, bytes3.Length);
                    // The bool is sent as 1 or 0.
                    string s4 = string.Format("\r\n--{0}\r\nContent-Disposition: form-data; name=\"agreement\"\r\n\r\n{1}", (object)boundary, (object)(isAgreement ? 1 : 0));
                    byte[] bytes4 = Encoding.UTF8.GetBytes(s4);
                    requestStream.Write(bytes4, 0, bytes4.Length);
                    // The trailing "--" ends the multipart body; the using closes the stream
                    // before the response is requested.
                    byte[] bytes5 = Encoding.UTF8.GetBytes("\r\n--" + boundary + "--\r\n");
                    requestStream.Write(bytes5, 0, bytes5.Length);
                }
                Task<WebResponse> response = httpWebRequest.GetResponseAsync();
                // Wait returns false if no response arrives within UPLOAD_TIMEOUT milliseconds.
                if (!response.Wait(UPLOAD_TIMEOUT))
                {
                    new EventLog("Application") { Source = "AudioFile" }
                        .WriteEntry(string.Format("No.{0} Upload Failed!", (object)fileNo), EventLogEntryType.Warning);
                    APLog.Print("ASM300", APLog.LogLevel.WARN, string.Format("No.{0} Upload Failed!", (object)fileNo));
                    return false;
                }
                using (HttpWebResponse result = (HttpWebResponse)response.Result)
                {
                    HttpStatusCode statusCode = result.StatusCode;
                    // An error status surfaces as an exception from Result, so it reaches the
                    // catch rather than this comparison.
                    return statusCode == HttpStatusCode.NoContent || statusCode == HttpStatusCode.OK;
                }
            }
            catch (Exception ex)
            {
                // Any failure, from reading the file to reading the response, is logged with the
                // exception text and falls through to false.
                APLog.Print("ASM300", APLog.LogLevel.WARN, "UploadAudioFile()でエラー発生。" + (object)ex);
            }
            return false;
        }
    }
}
