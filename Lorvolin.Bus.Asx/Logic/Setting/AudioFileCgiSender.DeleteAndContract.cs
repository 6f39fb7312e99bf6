/*
 * Deletes a recording on the device and reads whether the recording contract flag is set, both
 * through CgiSender calls built from the shared ConnectionInfo. Each call opens a new
 * HttpConnection, passing the password through SecureStringConverter.Encode. Both methods log
 * failures and return false instead of throwing.
 */
using Lorvolin.Bus.Asx.FW.APLogLib;
using Lorvolin.Bus.Asx.FW.CgiLib;
using Lorvolin.Bus.Asx.FW.Common;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading.Tasks;

namespace Lorvolin.Bus.Asx.Logic.Setting
{
    /// <summary>
    /// 録音一覧登録CGIをコールする
    /// </summary>
    public partial class AudioFileCgiSender
    {
        /// <summary>
        /// 録音削除
        /// </summary>
        /// <param name="fileNo"></param>
        /// <returns></returns>
        public bool DeleteAudioFile(int fileNo)
        {
            try
            {
                var ret = false;
                // The CGI call runs on a pool task, and Wait limits it to DELETE_TIMEOUT; if the
                // wait expires, false is returned while the task may still be running.
                if (Task.Run(() =>
                    {
                        var cgiconnect = new HttpConnection(ConnectionInfo.IpAddress, ConnectionInfo.Port, ConnectionInfo.ProxyIpAddress, ConnectionInfo.ProxyPort, ConnectionInfo.IsProxy,
                            ConnectionInfo.UserName, SecureStringConverter.Encode(ConnectionInfo.Password), ConnectionInfo.IsSSL, ConnectionInfo.AuthenticationType);

                        // Success means CallCgi returned any non-null object; the response content
                        // is not checked. fileNo is sent as its decimal string, so 12 becomes
                        // "12".
                        ret = CgiSender.Instance.CallCgi(
                            cgiconnect,
                            "Delete_AudioFile_Cgi",
                            new string[]
                            {
                                String.Format("{0}", fileNo),
                            }
                        ) != null;
                        return;
                    }).Wait(DELETE_TIMEOUT) == false)
                {
                    //thread timeout
                    EventLog eventLog = new EventLog("Application");
                    // A timeout is recorded both in the Windows Application event log under the
                    // source "AudioFile" and in APLog.
                    eventLog.Source = "AudioFile";
                    eventLog.WriteEntry(String.Format("No.{0} Delete Failed!", fileNo), EventLogEntryType.Warning);
                    APLog.Print("ASM300", APLog.LogLevel.ERROR, String.Format("No.{0} Delete Failed!", fileNo));
                    ret = false;
                }
                return ret;
            }
            catch (Exception e)
            {
                APLog.Print("ASM300", APLog.LogLevel.ERROR, "DeleteAudioFile()でエラー発生。" + e);
            }

            return false;
        }

        /// <summary>
        /// 次連番が出現してよいか。
        /// ※誰も予約していない一番先頭の番号が「次連番」となる。
        /// </summary>
        /// <returns></returns>
        public bool IsNextNoShow()
        {
            Dictionary<string, string> ret = null;
            string key = null;
            try
            {
                var cgiconnect = new HttpConnection(ConnectionInfo.IpAddress, ConnectionInfo.Port, ConnectionInfo.ProxyIpAddress, ConnectionInfo.ProxyPort, ConnectionInfo.IsProxy,
                            ConnectionInfo.UserName, SecureStringConverter.Encode(ConnectionInfo.Password), ConnectionInfo.IsSSL, ConnectionInfo.AuthenticationType);

                key = "audiofile_contract";
                ret = CgiSender.Instance.CallCgi(
                    cgiconnect, "Get_Data_Cgi", 1f,
                    new Dictionary<string, string>() { { "req", key } }
                ) as Dictionary<string, string>;
                // The response key is looked up upper-cased, so "audiofile_contract" is read as
                // "AUDIOFILE_CONTRACT". A missing key or a response that is not a dictionary falls
                // through to the throw below.
                if (ret?.ContainsKey(key.ToUpper()) == true)
                {
                    // Surrounding double quotes are trimmed, so a value of "1" with or without
                    // quotes gives true, and any other value gives false.
                    return ret[key.ToUpper()].Trim('"') == "1";
                }
                // Thrown only to reach the catch, which logs the error and returns false.
                throw new NullReferenceException();
            }
            catch (Exception e)
            {
                APLog.Print("ASM300", APLog.LogLevel.ERROR, "GetAudioFileContract()でエラー発生。" + e);
            }

            return false;
        }
    }
}
