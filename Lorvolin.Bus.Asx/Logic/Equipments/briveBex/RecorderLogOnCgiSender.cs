/*
 * Logs on to and off a recorder by sending named CGIs through CgiSender.Instance, and is itself
 * used as a lazily created singleton. AcquireRecorderUId sends the login CGI. On OK it returns the
 * UID through its ref parameter and then sends a screen CGI carrying that UID.
 * AcquireRecorderUIdOnly sends the same login CGI without the screen call. ReleaseRecorderUId
 * sends the logout CGI for a UID obtained earlier. Each CGI call ends with a value from
 * CgiSender.GetRandomValue. In the two acquire methods, a WebException is logged with the elapsed
 * time and mapped to a LogOnResult by GetLogOnResult.
 */
using System;
using System.Net;
using System.Security;
using Lorvolin.Bus.Asx.FW.APLogLib;
using Lorvolin.Bus.Asx.FW.CgiLib;
using Lorvolin.Bus.Asx.FW.Common;
using Lorvolin.Bus.Asx.Logic.Equipments.Common;

namespace Lorvolin.Bus.Asx.Logic.Equipments.briveBex
{
	/// <summary>
	/// Recorderログオン、ログオフクラスCGI送信クラス
	/// </summary>
	public class RecorderLogOnCgiSender
	{
		#region public メソッド

		/// <summary>
		/// Uid取得
		/// </summary>
		/// <param name="hostName">ホスト名</param>
		/// <param name="httpPort">Httpポート</param>
		/// <param name="userName">ユーザー名</param>
		/// <param name="recorderPass">ユーザーパスワード</param>
		/// <param name="proxySetting">プロキシ設定値</param>
		/// <param name="proxyName">プロキシ名</param>
		/// <param name="proxyPort">プロキシポート</param>
		/// <param name="ssl">SSL設定値</param>
		/// <param name="recorderUId">装置ユーザID</param>
		/// <returns>ログオン結果</returns>

		public LogOnResult AcquireRecorderUId(string hostName, int httpPort, string userName, SecureString recorderPass,
			bool proxySetting, string proxyName, int proxyPort, bool ssl, ref string recorderUId)
		{
			// TickCount is in milliseconds. Subtracting this start value later gives the elapsed
			// time that is logged.
			int sTime = System.Environment.TickCount;
			APLog.Print("briveBex", APLog.LogLevel.Middle, "RecorderLogOnCgiSender.AcquireRecorderUId() Start");

			RecorderLogOnInfoData recorderLogOnInfoData = new RecorderLogOnInfoData();
			// The UID is cleared up front, so it stays empty when the login fails or throws.
			recorderUId = string.Empty;

			try
			{
				//ログインCGI送信
				HttpConnection connection = new HttpConnection(hostName, httpPort, proxyName, proxyPort, proxySetting,
					userName, recorderPass, ssl, HttpConnection.AuthenticationType.ProtocolDependency, true);
				// Only WebException is caught below. An InvalidCastException from this cast, or
				// any other exception from the connection, reaches the caller.
				recorderLogOnInfoData =
					(RecorderLogOnInfoData)CgiSender.Instance.CallCgi(connection,
					 "briveBex_Login_Cgi",
					 new string[] { CgiSender.GetRandomValue });

				//ログオン成否判定
				if (recorderLogOnInfoData.LoginResult == LogOnResult.OK)
				{
					// The UID is set before the screen CGI. If that call throws a WebException,
					// the caller gets the UID together with a result from GetLogOnResult instead
					// of OK.
					recorderUId = recorderLogOnInfoData.RecUID;

					//ログインに成功したらログインをクリアする
					CgiSender.Instance.CallCgi(connection,
												"briveBex_Screen_Cgi",
												new string[] { recorderLogOnInfoData.RecUID, CgiSender.GetRandomValue });
				}
			}
			catch (WebException webEx)
			{
				sTime = System.Environment.TickCount - sTime;
				APLog.Print("briveBex", APLog.LogLevel.Middle, "RecorderLogOnCgiSender.AcquireRecorderUId() ★WebException ex=" + webEx.Message);
				APLog.Print("briveBex", APLog.LogLevel.Middle, "RecorderLogOnCgiSender.AcquireRecorderUId() time=" + sTime.ToString());
				// The result depends on the errcode entry in the exception's Data, not on the HTTP
				// response.
				return this.GetLogOnResult(webEx);
			}

			sTime = System.Environment.TickCount - sTime;
			APLog.Print("briveBex", APLog.LogLevel.Middle, "RecorderLogOnCgiSender.AcquireRecorderUId() End time=" + sTime.ToString());
			// This is whatever the analyzer produced: OK, an AS60_ERR code, NetworkErr, or the
			// initial value when no marker matched.
			return recorderLogOnInfoData.LoginResult;
		}

		/// <summary>
		/// Uid取得(認証失敗の時もfalseを返さない)
		/// </summary>
		/// <param name="hostName">ホスト名</param>
		/// <param name="httpPort">Httpポート</param>
		/// <param name="userName">ユーザー名</param>
		/// <param name="recorderPass">ユーザーパスワード</param>
		/// <param name="proxySetting">プロキシ設定値</param>
		/// <param name="proxyName">プロキシ名</param>
		/// <param name="proxyPort">プロキシポート</param>
		/// <param name="ssl">SSL設定値</param>
		/// <param name="recorderUId">装置ユーザID</param>
		/// <returns>ログオン結果</returns>
		public LogOnResult AcquireRecorderUIdOnly(string hostName, int httpPort, string userName, SecureString recorderPass,
			bool proxySetting, string proxyName, int proxyPort, bool ssl, ref string recorderUId)
		{
			int sTime = System.Environment.TickCount;
			APLog.Print("briveBex", APLog.LogLevel.Middle, "RecorderLogOnCgiSender.AcquireRecorderUId() Start");

			RecorderLogOnInfoData recorderLogOnInfoData = new RecorderLogOnInfoData();
			recorderUId = string.Empty;

			try
			{
				//ログインCGI送信
				HttpConnection connection = new HttpConnection(hostName, httpPort, proxyName, proxyPort, proxySetting,
					userName, recorderPass, ssl, HttpConnection.AuthenticationType.ProtocolDependency, true);

				// Same login as AcquireRecorderUId, but no screen CGI is sent after success.
				recorderLogOnInfoData =
					(RecorderLogOnInfoData)CgiSender.Instance.CallCgi(connection,
					 "briveBex_Login_Cgi",
					 new string[] { CgiSender.GetRandomValue });

				//ログオン成否判定
				if (recorderLogOnInfoData.LoginResult == LogOnResult.OK)
				{
					recorderUId = recorderLogOnInfoData.RecUID;
				}
			}
			catch (WebException webEx)
			{
				sTime = System.Environment.TickCount - sTime;
				APLog.Print("briveBex", APLog.LogLevel.Middle, "RecorderLogOnCgiSender.AcquireRecorderUId() ★WebException ex=" + webEx.Message);
				APLog.Print("briveBex", APLog.LogLevel.Middle, "RecorderLogOnCgiSender.AcquireRecorderUId() time=" + sTime.ToString());
				return this.GetLogOnResult(webEx);
			}

			sTime = System.Environment.TickCount - sTime;
			APLog.Print("briveBex", APLog.LogLevel.Middle, "RecorderLogOnCgiSender.AcquireRecorderUId() End time=" + sTime.ToString());
			return recorderLogOnInfoData.LoginResult;
		}

		/// <summary>
		/// Uid開放
		/// </summary>
		/// <param name="hostName">ホスト名</param>
		/// <param name="httpPort">Httpポート</param>
		/// <param name="proxySetting">プロキシ設定値</param>
		/// <param name="proxyName">プロキシ名</param>
		/// <param name="proxyPort">プロキシポート</param>
		/// <param name="ssl">SSL設定値</param>
		/// <param name="recorderUId">装置ユーザID</param>
		public void ReleaseRecorderUId(string hostName, int httpPort, bool proxySetting, string proxyName,
			int proxyPort, bool ssl, string recorderUId)
		{
			int sTime = System.Environment.TickCount;
			APLog.Print("briveBex", APLog.LogLevel.Middle, "RecorderLogOnCgiSender.ReleaseRecorderUId() Start");

			try
			{
				// This connection is built without the user name and password; the logout request
				// carries only the UID and a random value.
				HttpConnection connection = new HttpConnection(hostName, httpPort, proxyName, proxyPort, proxySetting, ssl, true);
				//ログアウトCGI送信
				CgiSender.Instance.CallCgi(connection, "briveBex_Logout_Cgi", new string[] { recorderUId, CgiSender.GetRandomValue });
			}
			catch (WebException webEx)
			{
				// The exception is logged and not rethrown, so the caller gets no sign that the
				// logout failed.
				sTime = System.Environment.TickCount - sTime;
				APLog.Print("briveBex", APLog.LogLevel.Middle, "RecorderLogOnCgiSender.ReleaseRecorderUId() ★WebException ex=" + webEx.Message);
				APLog.Print("briveBex", APLog.LogLevel.Middle, "RecorderLogOnCgiSender.ReleaseRecorderUId() time=" + sTime.ToString());
			}

			sTime = System.Environment.TickCount - sTime;
			APLog.Print("briveBex", APLog.LogLevel.Middle, "RecorderLogOnCgiSender.ReleaseRecorderUId() End time=" + sTime.ToString());
		}
		#endregion

		#region Singleton

		/// <summary>
		/// This lock object is used only to serialise the first creation of the instance.
		/// </summary>
		private static object _syncRoot = new object();

		private static RecorderLogOnCgiSender _recorderLogOnCgiSender;

		/// <summary>
		/// インスタンスを取得する。
		/// </summary>
		public static RecorderLogOnCgiSender Instance
		{
			get
			{
				// The field is checked once outside the lock for the common case and again inside
				// it. So only the first thread to take the lock creates the instance.
				if (_recorderLogOnCgiSender == null)
				{
					lock (_syncRoot)
					{
						if (_recorderLogOnCgiSender == null)
						{
							_recorderLogOnCgiSender = new RecorderLogOnCgiSender();
						}
					}
				}

				return _recorderLogOnCgiSender;
			}
		}

		#endregion
		#region

		/// <summary>
		/// 暗号化コードのサイズ
		/// </summary>
		private const Int32 CRYPTSIZ = 32;

		/// <summary>
		/// パスワードと共通キーを暗号化する
		/// </summary>
		/// <param name="codeKey">暗号キー値</param>
		/// <param name="codeWord">変換元文字列</param>
		/// <returns>変換後文字列</returns>
		private string crypt(string codeKey, string codeWord)
		{
			APLog.Print("briveBex", APLog.LogLevel.Middle, "RecorderLogOnCgiSender.crypt()");

			byte[] key = new byte[CRYPTSIZ];
			byte[] cWord = new byte[CRYPTSIZ];
			byte[] tmpWord = System.Text.Encoding.ASCII.GetBytes(codeWord);

			System.Array.Copy(tmpWord, cWord, tmpWord.Length);
			tmpWord.Initialize();
			System.Text.StringBuilder cryptWord = new System.Text.StringBuilder();

			for (Int32 count = 0; count < CRYPTSIZ; count++)
			{
				byte wd = cWord[count];
				//XOR演算を行う
				if (count != 0)
				{
					// XOR操作を行う
					wd ^= (byte)key[count - 1];
				}

				for (int i = 0; i < codeKey.Length; i++)
				{
					tmpWord = System.Text.Encoding.ASCII.GetBytes(codeKey.Substring(i, 1));
					wd = (byte)((wd ^ tmpWord[0]) - tmpWord[0]);
				}
				key[count] = wd;
				cryptWord.Append(string.Format("{0:x2}", (byte)key[count]));
			}
			return (cryptWord.ToString());
		}

		/// <summary>
		/// 暗号化文字列
		/// </summary>
		/// <param name="codeKey">暗号キー値</param>
		/// <param name="secureCodeWord">変換元文字列</param>
		/// <returns>変換後文字列</returns>
		private string crypt(string codeKey, SecureString secureCodeWord)
		{
			string codeWord = SecureStringConverter.Decode(secureCodeWord);
			return (crypt(codeKey, codeWord));
		}

		/// <summary> 
		/// 取得したエラーコードを元にログオン処理の戻り値を返す
		/// </summary>
		/// <param name="e">webExceptionオブジェクト</param>
		/// <returns>ログオン結果</returns>
		private LogOnResult GetLogOnResult(WebException e)
		{

			// A null exception or a missing errcode entry gives Unknown.
			if (e?.Data.Contains("errcode") == true)
			{
				// The entry must hold a boxed int; any other type makes this cast throw.
				int errCode = (int)e?.Data["errcode"];

				// Only codes 0x01, 0x02, 0x04 and 0x10 map to specific SDK results; any other code
				// gives Unknown.
				switch (errCode)
				{
					case 0x01:
						return LogOnResult.SDK_EXCESS;
					case 0x02:
						return LogOnResult.SDK_USER;
					case 0x04:
						return LogOnResult.SDK_NWIMPOSSIBLE;
					case 0x10:
						return LogOnResult.SDK_SYSTEM;
					default:
						return LogOnResult.Unknown;
				}
			}
			return LogOnResult.Unknown;
		}

		#endregion
	}
}
