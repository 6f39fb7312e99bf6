/*
 * Both methods build an HTTP connection from the shared ConnectionInfo settings, encoding the
 * password first, and then invoke a named CGI through the CgiSender singleton. UpdateNextNoShow
 * sends a timestamp and ignores the reply. GetAudioFilesInfo returns the reply as a string
 * dictionary. Errors are logged rather than thrown.
 */
using Lorvolin.Bus.Asx.FW.APLogLib;
using Lorvolin.Bus.Asx.FW.CgiLib;
using Lorvolin.Bus.Asx.FW.Common;
using System;
using System.Collections.Generic;

namespace Lorvolin.Bus.Asx.Logic.Setting
{
    public partial class AudioFileCgiSender
    {
        /// <summary>
        /// 次回お知らせしない情報更新
        /// </summary>
        public void UpdateNextNoShow()
        {
            // Any exception is logged and swallowed, so the caller gets no sign of failure.
            try
            {
                HttpConnection connection = new HttpConnection(
                    ConnectionInfo.IpAddress,
                    ConnectionInfo.Port,
                    ConnectionInfo.ProxyIpAddress,
                    ConnectionInfo.ProxyPort,
                    ConnectionInfo.IsProxy,
                    ConnectionInfo.UserName,
                    SecureStringConverter.Encode(ConnectionInfo.Password),
                    ConnectionInfo.IsSSL,
                    ConnectionInfo.AuthenticationType);
                // The argument is the current UTC tick count as 16 zero-padded uppercase hex
                // digits, so 255 ticks would give "00000000000000FF".
                CgiSender.Instance.CallCgi(connection, "Contract_AudioFile_Cgi", DateTime.UtcNow.Ticks.ToString("X16"));
            }
            catch (Exception e) { APLog.Print("ASM300", APLog.LogLevel.ERROR, "AgreeContract()でエラー発生。" + e); }
        }

        /// <summary>
        /// 音声ファイルの一覧を取得
        /// </summary>
        /// <returns>nullの場合、WebException発生</returns>
        private Dictionary<string, string> GetAudioFilesInfo()
        {
            try
            {
                HttpConnection connection = new HttpConnection(
                    ConnectionInfo.IpAddress,
                    ConnectionInfo.Port,
                    ConnectionInfo.ProxyIpAddress,
                    ConnectionInfo.ProxyPort,
                    ConnectionInfo.IsProxy,
                    ConnectionInfo.UserName,
                    SecureStringConverter.Encode(ConnectionInfo.Password),
                    ConnectionInfo.IsSSL,
                    ConnectionInfo.AuthenticationType);
                // The as-cast also yields null when the reply is not a string dictionary.
                return CgiSender.Instance.CallCgi(connection, "Get_Data_Cgi", null) as Dictionary<string, string>;
            }
            catch (System.Net.WebException e) { APLog.Print("ASM300", APLog.LogLevel.ERROR, "GetAudioFilesInfo()でエラー発生。" + e); return null; }
            catch (Exception e) { APLog.Print("ASM300", APLog.LogLevel.ERROR, "GetAudioFilesInfo()でエラー発生。" + e); }
            // Reached only after a non-web exception, so callers can tell a network failure (null)
            // from other failures (empty dictionary).
            return new Dictionary<string, string>();
        }
    }
}
