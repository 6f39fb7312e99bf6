/*
 * Sends caller-supplied CGI parameters to the device's audio file CGI over a connection built from
 * the shared ConnectionInfo settings, and turns the outcome into an integer status instead of
 * letting exceptions escape.
 */
using System;
using System.Collections.Generic;
using Lorvolin.Bus.Asx.FW.CgiLib;
using Lorvolin.Bus.Asx.FW.Common;
using Lorvolin.Bus.Asx.FW.APLogLib;
using System.Net;

namespace Lorvolin.Bus.Asx.Logic.Setting
{
    public partial class AudioFileCgiSender
    {
        /// <summary>
        /// Cgi送信処理
        /// </summary>
        /// <param name="keyValuePairs">CGIパラメータ</param>
        /// <returns>正常時：0</returns>
        /// <returns>異常時：1</returns>
        /// <returns>Web例外：-1</returns>
        public int UpdateAudioFileInfo(Dictionary<string, string> keyValuePairs)
        {
            HttpConnection conn;

            try
            {
                // A new connection is built on every call, so changes to ConnectionInfo apply to
                // the next send. The password is passed through SecureStringConverter.Encode
                // rather than as stored.
                conn = new HttpConnection(
                    ConnectionInfo.IpAddress,
                    ConnectionInfo.Port,
                    ConnectionInfo.ProxyIpAddress,
                    ConnectionInfo.ProxyPort,
                    ConnectionInfo.IsProxy,
                    ConnectionInfo.UserName,
                    SecureStringConverter.Encode(ConnectionInfo.Password),
                    ConnectionInfo.IsSSL,
                    ConnectionInfo.AuthenticationType);
                // Any call that returns without throwing counts as success, whatever the CGI
                // replied.
                CgiSender.Instance.CallCgi(conn, "Get_Set_AudioFile_Cgi", (float)1, keyValuePairs);
                return 0;
            }
            catch (WebException wEx)
            {
                APLog.Print("ASM300", APLog.LogLevel.Error, "GetAudioFilesInfo()でエラー発生。" + wEx);
                // Web failures get their own code so callers can tell connection problems from
                // other errors.
                return -1;
            }
            catch (Exception ex)
            {
                APLog.Print("ASM300", APLog.LogLevel.Error, "UpdateAudioFileInfo()でエラー発生。" + ex);
            }
            // Reached only after a non-web exception was logged.
            return 1;
        }
    }
}
