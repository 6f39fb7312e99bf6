/*
 * Answers catalog queries for a briveBex recorder through HTTP CGI calls. GetHdrInfo and
 * GetTerminalInfo log on to obtain a recorder UId, pass it with a random value to their CGI and
 * release the UId afterwards; a failed log-on returns a result code with no data. GetSummerInfo
 * calls its CGI without logging on, while the node, network mic and failover queries return OK
 * with no data and no CGI call. Each method throws ArgumentNullException for a null connection and
 * turns a WebException into a failure result instead of throwing.
 */
using System;
using Lorvolin.Bus.Asx.FW.CgiLib;
using Lorvolin.Bus.Asx.FW.APLogLib;
using Lorvolin.Bus.Asx.Logic.Equipments.Common;
using Lorvolin.Bus.Asx.Logic.RegistryRemoteObject;
using Lorvolin.Bus.Asx.FW.Common;

namespace Lorvolin.Bus.Asx.Logic.Equipments.briveBex
{
	/// <summary>
	/// CatalogInfoComponentクラスです。
	/// </summary>
	public class CatalogInfoComponent : ICatalogInfo, ICommand
	{
		/// <summary>
		/// ＨＤＲ情報を渡します。
		/// </summary>
		/// <param name="connection">接続情報</param>
		/// <returns>ＨＤＲ情報</returns>
		public HdrInfoData GetHdrInfo(HttpConnection connection, string dispCatalogName, string baseCatalogName, string catalogName, GetSecureInfoData getSecureInfoData, string camName, bool isSec, string mac)
		{
			APLog.Print("briveBex", APLog.LogLevel.Debug, "CatalogInfoComponent.GetHdrInfo()");

			if (connection == null)
			{
				throw new ArgumentNullException("connection");
			}
			try
			{
				HdrInfoData ret;
                string recorderUId = string.Empty;

                if (RecorderLogOnCgiSender.Instance.AcquireRecorderUId(connection.HostName, connection.Port, connection.UserId, connection.Password, connection.UseProxy, connection.ProxyHostName, connection.ProxyPort, connection.SSL, ref recorderUId) == LogOnResult.OK)
                {
                    // The connection's flag after the password is set to true only when the
                    // registry default language is not zh-CN and the RecCommMode constant is 0;
                    // otherwise it is built with that flag false.
                    string defaultDesignCodeValue = RegistryRemoteObjectWrapper.GetStringRegistry("ASM300_Setting", "LanguageDefault");
                    HttpConnection sendConnection = connection;
                    if (!defaultDesignCodeValue.Equals("zh-CN") && ConstantManager.Instance.GetAsInt("RecCommMode") == 0)
                    {
                        if (connection.SSL)
                        {
                            sendConnection = new HttpConnection(connection.HostName, connection.Port, connection.ProxyHostName, connection.ProxyPort, connection.UseProxy, connection.UserId, connection.Password, true, connection.Authentication, true);
                        }
                        else
                        {
                            // A connection that is not SSL is switched to the secure HTTPS port
                            // from getSecureInfoData; an SSL connection keeps its own port.
                            sendConnection = new HttpConnection(connection.HostName, getSecureInfoData.Item.SecHttpsPort, connection.ProxyHostName, connection.ProxyPort, connection.UseProxy, connection.UserId, connection.Password, true, connection.Authentication, true);
                        }
                    }
                    else
                    {
                        sendConnection = new HttpConnection(connection.HostName, connection.Port, connection.ProxyHostName, connection.ProxyPort, connection.UseProxy, connection.UserId, connection.Password, false, connection.Authentication, true);
                    }
                    
                    // The CGI receives the UId obtained above and a random value from CgiSender.
                    string[] args = new string[2];
                    args[0] = recorderUId;
                    args[1] = CgiSender.GetRandomValue;
                    ret = (HdrInfoData)CgiSender.Instance.CallCgi(sendConnection, "briveBexHdrInfo_Cgi", args);

                    // The UId is released using the caller's connection details, not those of
                    // sendConnection.
                    RecorderLogOnCgiSender.Instance.ReleaseRecorderUId(connection.HostName, connection.Port, connection.UseProxy, connection.ProxyHostName, connection.ProxyPort, connection.SSL, recorderUId);
                }
                else
                {
                    // Any log-on result other than OK is reported as UserLimit.
                    ret = new HdrInfoData(CatalogInfoCallCgiResult.UserLimit, null, false);
                }


				return ret;
			}
			catch (System.Net.WebException ex)
			{
				APLog.Print("briveBex", APLog.LogLevel.Debug, "CatalogInfoComponent.GetHdrInfo() ★WebException ex=" + ex.Message);

				CatalogInfoCallCgiResult retCode = CatalogInfoCallCgiResult.FailToConnect;

				// The errcode stored in the exception's Data picks a more specific result: errcode
				// 4 gives Busy, while a missing or unlisted code such as 8 stays FailToConnect.
				if (ex != null && ex.Data.Contains("errcode"))
				{
					// The Data entry must hold a boxed int for this cast to succeed.
					int errcode = (int)ex.Data["errcode"];
					switch (errcode)
					{
						case 1: // はじめからログインしていない
							retCode = CatalogInfoCallCgiResult.UseridExpires;
							break;
						case 2: // リミットオーバー
							retCode = CatalogInfoCallCgiResult.UserMaxSession;
							break;
						case 4: // レコーダービジー
							retCode = CatalogInfoCallCgiResult.Busy;
							break;
						case 16: // メモリブロック不足(リソース問題)
							retCode = CatalogInfoCallCgiResult.LowMemory;
							break;
						default:
							break;
					}
				}

				return new HdrInfoData(retCode, null, false);
			}
		}
		#region ICatalogInfoメンバ
		/// <summary>
		/// サマリー情報を渡します。
		/// </summary>
		/// <param name="connection">接続情報</param>
		/// <returns>サマリー情報</returns>
		public SummerInfoData GetSummerInfo(HttpConnection connection)
		{
			APLog.Print("briveBex", APLog.LogLevel.Debug, "CatalogInfoComponent.GetSummerInfo()");

			if (connection == null)
			{
				throw new ArgumentNullException("connection");
			}
			try
			{
				string[] args = new string[1];
				args[0] = CgiSender.GetRandomValue;
				// No recorder UId is needed here; only the random value is sent.
				return (SummerInfoData)CgiSender.Instance.CallCgi(connection, "briveBexAsGetInfo_Cgi", args);
			}
			catch (System.Net.WebException ex)
			{
				APLog.Print("briveBex", APLog.LogLevel.Debug, "CatalogInfoComponent.GetSummerInfo() ★WebException ex=" + ex.Message);
				return new SummerInfoData(CatalogInfoCallCgiResult.FailToConnect, null);
			}
		}

		/// <summary>
		/// ターミナル情報を渡します。
		/// </summary>
		/// <param name="connection">接続情報</param>
		/// <returns>ターミナル情報</returns>
		public TerminalInfoData GetTerminalInfo(HttpConnection connection)
		{
			APLog.Print("briveBex", APLog.LogLevel.Debug, "CatalogInfoComponent.GetTerminalInfo()");

			if (connection == null)
			{
				throw new ArgumentNullException("connection");
			}
			try
			{
				TerminalInfoData ret;
                string recorderUId = string.Empty;

                if (RecorderLogOnCgiSender.Instance.AcquireRecorderUId(connection.HostName, connection.Port, connection.UserId, connection.Password, connection.UseProxy, connection.ProxyHostName, connection.ProxyPort, connection.SSL, ref recorderUId) == LogOnResult.OK)
                {
                    string[] args = new string[2];
                    args[0] = recorderUId;
                    args[1] = CgiSender.GetRandomValue;
                    ret = (TerminalInfoData)CgiSender.Instance.CallCgi(connection, "briveBexTerminalInfo_Cgi", args);

                    RecorderLogOnCgiSender.Instance.ReleaseRecorderUId(connection.HostName, connection.Port, connection.UseProxy, connection.ProxyHostName, connection.ProxyPort, connection.SSL, recorderUId);
                }
                else
                {
                    // Unlike GetHdrInfo, a failed log-on here gives NotLogin, and a WebException
                    // below maps to NotLogin as well rather than FailToConnect.
                    ret = new TerminalInfoData(CatalogInfoCallCgiResult.NotLogin, null);
                }

                return ret;
			}
			catch (System.Net.WebException ex)
			{
				APLog.Print("briveBex", APLog.LogLevel.Debug, "CatalogInfoComponent.GetTerminalInfo() ★WebException ex=" + ex.Message);
				return new TerminalInfoData(CatalogInfoCallCgiResult.NotLogin, null);
			}
		}
		/// <summary>
		/// ノード情報を渡します。
		/// </summary>
		/// <param name="connection">接続情報</param>
		/// <returns>ノード情報</returns>
		public ServerNodeInfoData GetNodeInfo(HttpConnection connection)
		{
			APLog.Print("briveBex", APLog.LogLevel.Debug, "CatalogInfoComponent.GetNodeInfo()");

			if (connection == null)
			{
				throw new ArgumentNullException("connection");
			}

			// Only the null check is done; an OK result is returned without contacting the device.
			return new ServerNodeInfoData(CatalogInfoCallCgiResult.OK);
		}

		/// <summary>
		/// ネットワークマイク情報を渡します。
		/// </summary>
		/// <param name="connection">接続情報</param>
		/// <returns>ネットワークマイク情報</returns>
		public NetworkMicInfoData GetNetworkMicInfo(HttpConnection connection, GetSecureInfoData getSecureInfoData, bool isSec, string mac) 
		{
			APLog.Print("briveBex", APLog.LogLevel.Debug, "CatalogInfoComponent.GetNetworkMicInfo()");

			if (connection == null)
			{
				throw new ArgumentNullException("connection");
			}

			// As with node info, OK is returned with no data and no CGI call.
			return new NetworkMicInfoData(CatalogInfoCallCgiResult.OK,null);
		}

		/// <summary>
		/// フェイルオーバ情報を渡します。
		/// </summary>
		/// <param name="connection">接続情報</param>
		/// <returns>フェイルオーバ情報</returns>
		public virtual FailOverInfoData GetFailOverInfo(HttpConnection connection)
		{
			APLog.Print("briveBex", APLog.LogLevel.Debug, "CatalogInfoComponent.GetFailOverInfo()");

			if (connection == null)
			{
				throw new ArgumentNullException("connection");
			}

			// Virtual so CatalogInfoComponentForFailOver can replace this OK-without-call answer
			// with a real query.
			return new FailOverInfoData(CatalogInfoCallCgiResult.OK, null);
		}
		#endregion
	}
}
