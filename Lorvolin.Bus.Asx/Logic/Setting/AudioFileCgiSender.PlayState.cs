/*
 * Asks the audio-file report CGI for the current play state and turns the reply into a file
 * number. GetAudioFilePlayFileNo calls the private fetch, which builds a connection from
 * ConnectionInfo. The fetch logs any exception and returns null, so callers get 0 instead of an
 * error.
 */
using Lorvolin.Bus.Asx.FW.APLogLib;
using Lorvolin.Bus.Asx.FW.CgiLib;
using Lorvolin.Bus.Asx.FW.Common;
using System;

namespace Lorvolin.Bus.Asx.Logic.Setting
{
	/// <summary>
	/// 音声ファイルCGIの通信クラス
	/// </summary>
	public partial class AudioFileCgiSender
	{
		/// <summary>
		/// 音声CGI通信
		/// </summary>
		/// <returns>CGI応答</returns>
		private dynamic GetAudioFilePlayStateInfo()
		{
			try
			{
				var httpConnection = new HttpConnection(
					ConnectionInfo.IpAddress,
					ConnectionInfo.Port,
					ConnectionInfo.ProxyIpAddress,
					ConnectionInfo.ProxyPort,
					ConnectionInfo.IsProxy,
					ConnectionInfo.UserName,
					SecureStringConverter.Encode(ConnectionInfo.Password),
					ConnectionInfo.IsSSL,
					ConnectionInfo.AuthenticationType);

				return CgiSender.Instance.CallCgi(httpConnection, "Get_AudioFile_Report_Cgi", null);
			}
			catch (Exception ex)
			{
				APLog.Print("ASM300", APLog.LogLevel.Error, "GetAudioFilePlayStateInfo()でエラー発生。" + ex);
				// A null result makes the caller take its 0 branch.
				return null;
			}
		}

		/// <summary>音声ファイルCGIから再生中のファイルNOを呼び出し</summary>
		/// <returns>ファイルNO</returns>
		public int GetAudioFilePlayFileNo()
		{
			var responce = GetAudioFilePlayStateInfo();

			// Only a reply with PlayState "1" and Level "3" is read. Any other reply yields 0, and
			// so does a FileNo that fails to parse, such as "abc".
			if (responce != null &&
				responce.PlayState == "1" &&
				responce.Level == "3")
			{
				int fileNo;
				if (Int32.TryParse(responce.FileNo, out fileNo))
				{
					return fileNo;
				}
				return 0;
			}
			else
			{
				return 0;
			}

		}
	}
}
