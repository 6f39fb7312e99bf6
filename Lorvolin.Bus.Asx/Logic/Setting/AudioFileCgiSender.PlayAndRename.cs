/*
 * Sends HTTP CGI commands to a device to play or stop a numbered audio file, or to change that
 * file's name and comment. Each method builds its own HttpConnection from the shared
 * ConnectionInfo settings and hands it to the CgiSender singleton. Any exception is logged rather
 * than passed on to the caller.
 */
using Lorvolin.Bus.Asx.FW.CgiLib;
using APLogLib = Lorvolin.Bus.Asx.FW.APLogLib;
using Lorvolin.Bus.Asx.FW.Common;
using System;
using System.Collections.Generic;
using System.Net;
using System.Security;
using System.Windows.Controls;

namespace Lorvolin.Bus.Asx.Logic.Setting
{
    public partial class AudioFileCgiSender
    {
        /// <summary>
        /// 指定番号の音声ファイルを再生/停止する。
        /// </summary>
        public bool PlayAudioFile(int fileNo, MediaState mediaState)
        {
            // Stays false unless the CGI call returns without throwing, so callers get false for
            // network errors and for any other failure.
            bool retValue = false;

            try
            {
                // A new connection is built on every call, so changes to ConnectionInfo take
                // effect on the next call.
                HttpConnection con = new HttpConnection(ConnectionInfo.IpAddress,
                                                        ConnectionInfo.Port,
                                                        ConnectionInfo.ProxyIpAddress,
                                                        ConnectionInfo.ProxyPort,
                                                        ConnectionInfo.IsProxy,
                                                        ConnectionInfo.UserName,
                                                        SecureStringConverter.Encode(ConnectionInfo.Password),
                                                        ConnectionInfo.IsSSL,
                                                        ConnectionInfo.AuthenticationType);

                // The media state is sent as the lowercase action argument, followed by the file
                // number as text. For example, MediaState.Play becomes "play" and MediaState.Stop
                // becomes "stop".
                CgiSender.Instance.CallCgi(con, "Get_Play_AudioFile_Cgi", mediaState.ToString().ToLower(), fileNo.ToString());

                retValue = true;
            }
            catch (WebException ex)
            {
                APLogLib.APLog.Print("ASM300", APLogLib.APLog.LogLevel.Error, "GetAudioFilesInfo()でエラー発生。" + ex);
            }
            catch (Exception ex)
            {
                APLogLib.APLog.Print("ASM300", APLogLib.APLog.LogLevel.Error, "PlayAudioFile()でエラー発生。" + ex);
            }

            return retValue;
        }

        /// <summary>
        /// 指定番号の音声ファイルの設定を変更する。
        /// </summary>
        public void SetAudioFile(int fileNo, string name, string comment)
        {
            try
            {
                HttpConnection con = new HttpConnection(ConnectionInfo.IpAddress,
                                                        ConnectionInfo.Port,
                                                        ConnectionInfo.ProxyIpAddress,
                                                        ConnectionInfo.ProxyPort,
                                                        ConnectionInfo.IsProxy,
                                                        ConnectionInfo.UserName,
                                                        SecureStringConverter.Encode(ConnectionInfo.Password),
                                                        ConnectionInfo.IsSSL,
                                                        ConnectionInfo.AuthenticationType);

                // Each key ends with the file number, so fileNo 3 with name "Chime" gives the
                // options name3=Chime and comment3 set to the comment text.
                Dictionary<string, string> options = new Dictionary<string, string>();
                options.Add(string.Format("name{0}", fileNo), name);
                options.Add(string.Format("comment{0}", fileNo), comment);

                CgiSender.Instance.CallCgi(con, "Get_Set_AudioFile_Cgi", 1f, options, null);
            }
            catch (Exception ex)
            {
                // Errors are only logged, and the method returns nothing, so a caller cannot tell
                // whether the change was applied.
                APLogLib.APLog.Print("ASM300", APLogLib.APLog.LogLevel.Error, "SetAudioFile()でエラー発生。" + ex);
            }
        }
    }
}
