/*
 * Wraps the audio-file CGI calls of a device. Each method builds a new HttpConnection from the
 * caller's address, port, credentials, proxy, SSL and authentication settings, then hands it to
 * the shared CgiSender.Instance.CallCgi with a fixed CGI name and any string arguments. No
 * connection or state is kept between calls, so each call stands alone. Methods that return data
 * either turn the CGI result into text with ToString or, for GetAudioFileInfo, cast it to a list
 * and fill in a default when the cast fails.
 */
using System.Collections.Generic;

using System.Configuration;
using Lorvolin.Bus.Asx.FW.CgiLib;
using Lorvolin.Bus.Asx.FW.APLogLib;


namespace Lorvolin.Bus.Asx.Logic.Setting
{
    public partial class AudioFileCgiSender
    {
        /// <summary>
        /// Returns the list that CallCgi produces for Get_AudioFile_Cgi, as pairs of a string and a
        /// flag.
        /// </summary>
        public List<KeyValuePair<string, bool>> GetAudioFileInfo(string ipAddress, int httpPort, string userName, System.Security.SecureString password, bool proxySetting, string httpProxyAddress, int httpProxyPortNo, bool ssl, Lorvolin.Bus.Asx.FW.CgiLib.HttpConnection.AuthenticationType authentication)
        {
            // A fresh connection is made for every call, with false as its last argument.
            // CameraAdvancedSetting.SendCgi builds its connection without that argument.
            HttpConnection hc = new HttpConnection(ipAddress, httpPort, httpProxyAddress, httpProxyPortNo, proxySetting, userName, password, ssl, authentication, false);
            // The as cast yields null both when CallCgi returns null and when it returns any other
            // type, so either case falls through to the default below.
            var retVal = CgiSender.Instance.CallCgi(hc, "Get_AudioFile_Cgi") as List<KeyValuePair<string, bool>>;
            if (retVal == null)
            {
                retVal = new List<KeyValuePair<string, bool>>();
                // The fallback always holds four pairs of an empty string and false, so a caller
                // reading indexes 0 to 3 still gets values. A successful result is returned as it
                // is, whatever its length.
                for (int i = 0; i < 4; i++)
                {
                    retVal.Add(new KeyValuePair<string, bool>("", false));
                }
            }
            return retVal;
        }

        public string GetAudioFileList(string ipAddress, int httpPort, string userName, System.Security.SecureString password, bool proxySetting, string httpProxyAddress, int httpProxyPortNo, bool ssl, Lorvolin.Bus.Asx.FW.CgiLib.HttpConnection.AuthenticationType authentication)
        {
            HttpConnection hc = new HttpConnection(ipAddress, httpPort, httpProxyAddress, httpProxyPortNo, proxySetting, userName, password, ssl, authentication, false);
            // The text comes from ToString on whatever object CallCgi returns for this CGI.
            return CgiSender.Instance.CallCgi(hc, "Get_AudioFileList_Cgi").ToString();
        }

        public void AudioFileRecord(string FileName , string ipAddress, int httpPort, string userName, System.Security.SecureString password, bool proxySetting, string httpProxyAddress, int httpProxyPortNo, bool ssl, Lorvolin.Bus.Asx.FW.CgiLib.HttpConnection.AuthenticationType authentication)
        {
            HttpConnection hc = new HttpConnection(ipAddress, httpPort, httpProxyAddress, httpProxyPortNo, proxySetting, userName, password, ssl, authentication, false);
           // The file name is the only argument after the CGI name. The method returns nothing, so
           // the caller does not see the outcome of the record request.
           CgiSender.Instance.CallCgi(hc ,"AudioFile_Record_Cgi", FileName);
           
        }

        public void AudioFileRecordStop(string ipAddress, int httpPort, string userName, System.Security.SecureString password, bool proxySetting, string httpProxyAddress, int httpProxyPortNo, bool ssl, Lorvolin.Bus.Asx.FW.CgiLib.HttpConnection.AuthenticationType authentication)
        {
            HttpConnection hc = new HttpConnection(ipAddress, httpPort, httpProxyAddress, httpProxyPortNo, proxySetting, userName, password, ssl, authentication, false);
            CgiSender.Instance.CallCgi(hc, "AudioFile_Record_Stop_Cgi");

        }

        public string AudioFileRecordReport(string ipAddress, int httpPort, string userName, System.Security.SecureString password, bool proxySetting, string httpProxyAddress, int httpProxyPortNo, bool ssl, Lorvolin.Bus.Asx.FW.CgiLib.HttpConnection.AuthenticationType authentication)
        {
            HttpConnection hc = new HttpConnection(ipAddress, httpPort, httpProxyAddress, httpProxyPortNo, proxySetting, userName, password, ssl, authentication, false);
            // Reads the recording report as text through ToString on the CGI result.
            return CgiSender.Instance.CallCgi(hc, "AudioFile_Record_Report_Cgi").ToString();
        }

        public void AudioFileDelete(string deleteAll, int fileNumber, string ipAddress, int httpPort, string userName, System.Security.SecureString password, bool proxySetting, string httpProxyAddress, int httpProxyPortNo, bool ssl, Lorvolin.Bus.Asx.FW.CgiLib.HttpConnection.AuthenticationType authentication)
        {
            HttpConnection hc = new HttpConnection(ipAddress, httpPort, httpProxyAddress, httpProxyPortNo, proxySetting, userName, password, ssl, authentication, false);
            // Arguments follow the CGI name in this order: an empty string, deleteAll, then the
            // file number as text; for example, 3 becomes "3".
            CgiSender.Instance.CallCgi(hc, "AudioFile_Erase_Cgi", string.Empty, deleteAll, fileNumber.ToString());
        }
        public void AudioFileSetPlayInfo(string fileNo, string maxLevel, string minLevel, string ipAddress, int httpPort, string userName, System.Security.SecureString password, bool proxySetting, string httpProxyAddress, int httpProxyPortNo, bool ssl, Lorvolin.Bus.Asx.FW.CgiLib.HttpConnection.AuthenticationType authentication)
        {
            HttpConnection hc = new HttpConnection(ipAddress, httpPort, httpProxyAddress, httpProxyPortNo, proxySetting, userName, password, ssl, authentication, false);
            // As in AudioFileDelete, an empty string comes first, then fileNo, maxLevel and
            // minLevel, passed on as given without checks.
            CgiSender.Instance.CallCgi(hc, "AudioFile_Set_PlayInfo_Cgi",string.Empty, fileNo ,maxLevel, minLevel);
        }

        public void ReAudioPlayPlay(string ipAddress, int httpPort, string userName, System.Security.SecureString password, bool proxySetting, string httpProxyAddress, int httpProxyPortNo, bool ssl, Lorvolin.Bus.Asx.FW.CgiLib.HttpConnection.AuthenticationType authentication)
        {
            HttpConnection hc = new HttpConnection(ipAddress, httpPort, httpProxyAddress, httpProxyPortNo, proxySetting, userName, password, ssl, authentication, false);
            // ReAudioPlayPlay and ReAudioPlayStop send the same CGI name and differ only in their
            // single argument, "Play" or "Stop".
            CgiSender.Instance.CallCgi(hc, "Re_Audio_Play_Cgi","Play");
        }

        public void ReAudioPlayStop(string ipAddress, int httpPort, string userName, System.Security.SecureString password, bool proxySetting, string httpProxyAddress, int httpProxyPortNo, bool ssl, Lorvolin.Bus.Asx.FW.CgiLib.HttpConnection.AuthenticationType authentication)
        {
            HttpConnection hc = new HttpConnection(ipAddress, httpPort, httpProxyAddress, httpProxyPortNo, proxySetting, userName, password, ssl, authentication, false);
            CgiSender.Instance.CallCgi(hc, "Re_Audio_Play_Cgi", "Stop");
        }

        public string ReAudioPlayReport(string ipAddress, int httpPort, string userName, System.Security.SecureString password, bool proxySetting, string httpProxyAddress, int httpProxyPortNo, bool ssl, Lorvolin.Bus.Asx.FW.CgiLib.HttpConnection.AuthenticationType authentication)
        {
            HttpConnection hc = new HttpConnection(ipAddress, httpPort, httpProxyAddress, httpProxyPortNo, proxySetting, userName, password, ssl, authentication, false);
            // The report is fetched with AudioFile_Report_Cgi, not with the CGI name that the play
            // and stop calls use.
            return CgiSender.Instance.CallCgi(hc, "AudioFile_Report_Cgi").ToString();
        }

        public void PlayAudioFile(string deleteAll, int fileNumber, string ipAddress, int httpPort, string userName, System.Security.SecureString password, bool proxySetting, string httpProxyAddress, int httpProxyPortNo, bool ssl, Lorvolin.Bus.Asx.FW.CgiLib.HttpConnection.AuthenticationType authentication)
        {
            HttpConnection hc = new HttpConnection(ipAddress, httpPort, httpProxyAddress, httpProxyPortNo, proxySetting, userName, password, ssl, authentication, false);
            // Unlike AudioFileDelete, no empty string is placed first; deleteAll and the file
            // number text follow the CGI name directly.
            CgiSender.Instance.CallCgi(hc, "AudioFile_Play_Cgi" , deleteAll, fileNumber.ToString());
        }
    }
}
