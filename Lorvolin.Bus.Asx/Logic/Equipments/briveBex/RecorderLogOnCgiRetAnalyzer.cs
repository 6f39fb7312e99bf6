/*
 * Reads the text of a recorder login CGI reply into a RecorderLogOnInfoData. Analyze checks three
 * markers in a fixed order: a capture key, then a recorder UID, then an error code. It keeps only
 * the first marker that StrFind can extract. SetLoginResultErr maps the quoted error code to a
 * LogOnResult. A non-OK HTTP status is reported as a network error without reading the body.
 */
using System;
using System.Net;
using Lorvolin.Bus.Asx.FW.APLogLib;
using Lorvolin.Bus.Asx.FW.CgiLib;
using Lorvolin.Bus.Asx.Logic.Equipments.Common;

namespace Lorvolin.Bus.Asx.Logic.Equipments.briveBex
{
	/// <summary>
	/// Recorderログオン、ログオフCGI結果分析クラス
	/// </summary>
	public class RecorderLogOnCgiRetAnalyzer : ICgiRetAnalyzer
	{
		#region エラーコード定数

		/// <summary>他アクセス中エラー</summary>
		private const string EXCESS_ERR = "\"01\"";

		/// <summary>requestパラメータにuserがない</summary>
		private const string USER_ERR = "\"02\"";

		/// <summary>NW利用不可エラー</summary>
		private const string NWIMPOSSIBLE_ERR = "\"03\"";

		/// <summary>indexが送られていない。リクエストが自ホストではない</summary>
		private const string HOST_ERR = "\"04\"";

		/// <summary>固定IP,つなぐんデジ環境で未接続エラー</summary>
		private const string CONFIG_ERR = "\"06\"";

		/// <summary>固定IPで計測中エラー</summary>
		private const string MEASUREMENT_ERR = "\"07\"";

		/// <summary>コンフィグユーザーが操作中エラー</summary>
		private const string CONFIG_USER_ERR = "\"09\"";

		/// <summary>リブート中エラー</summary>
		private const string REBOOTING_ERR = "\"10\"";

		/// <summary>video_playdataがsleepになっている</summary>
		private const string SLEEP_ERR = "\"11\"";

		/// <summary>再生専用に設定されている</summary>
		private const string PLAY_ONRY_ERR = "\"12\"";

		/// <summary>ディスク未設置エラー</summary>
		private const string NO_DISK_ERR = "\"13\"";

		/// <summary>かんたんIP設定中エラー</summary>
		private const string IP_EASY_SETTING_ERR = "\"14\"";

		/// <summary>配線切替中エラー</summary>
		private const string CHANGE_SETTING_ERR = "\"15\"";

		/// <summary>停電保証中エラー</summary>
		private const string BLACKOUT_ERR = "\"16\"";

		/// <summary>装置詳細不明エラー</summary>
		private const string SYSTEM_ERR = "\"99\"";

		/// <summary>その他エラー</summary>
		private const string OTHER_ERR = "-1";

		#endregion

		#region ICgiRetAnalyzer メンバ

		/// <summary>
		/// 結果解析処理
		/// </summary>
		/// <param name="cgi">SDK.exeや.cgiより返ってきた結果文字列</param>
		/// <param name="statusCode">HTTPのステータスコード</param>
		/// <param name="authenticationErr">認証失敗時のTRUE</param>
		public object Analyze(string cgi, HttpStatusCode statusCode, bool authenticationErr)
		{
			APLog.Print("briveBex", APLog.LogLevel.Middle, "RecorderLogOnCgiRetAnalyzer.Analyze()");

			// When the status is OK but the body is empty or matches no marker, this object is
			// returned with its initial values.
			RecorderLogOnInfoData recorderLogOnInfoData = new RecorderLogOnInfoData();

			string analyzeCgiData = string.Empty;

			//ステータスコードチェック
			if (HttpStatusCode.OK == statusCode)
			{
				//Captureからの戻り値
				if (!string.IsNullOrEmpty(cgi))
				{
					// The key marker wins when a reply holds several markers. For example, strKey
					// = "abc" sets KeyCode to abc and AttestationFlg to true, and leaves
					// LoginResult untouched.
					if (StrFind("strKey = \"", "\"", cgi, ref analyzeCgiData))
					{
						recorderLogOnInfoData.AttestationFlg = true;
						recorderLogOnInfoData.KeyCode = analyzeCgiData;
					}
					//Recorderからの戻り値
					else if (StrFind("UID=", "&", cgi, ref analyzeCgiData))
					{
						// For example, UID=42&x=1 yields RecUID 42 and an OK result.
						recorderLogOnInfoData.RecUID = analyzeCgiData;
						recorderLogOnInfoData.LoginResult = LogOnResult.OK;
					}
					//エラーコード解析
					else if (StrFind("AS60_ERR=", ";", cgi, ref analyzeCgiData))
					{
						// The extracted code keeps its quotes. For example, AS60_ERR="03"; yields
						// "03", which matches NWIMPOSSIBLE_ERR.
						recorderLogOnInfoData.LoginResult = SetLoginResultErr(analyzeCgiData);
					}
				}
			}
			else
			{
				// Any status other than 200 OK becomes NetworkErr, whatever the body says.
				recorderLogOnInfoData.LoginResult = LogOnResult.NetworkErr;
			}
			return recorderLogOnInfoData;
		}

		#endregion

		/// <summary>
		/// 文字列の検索
		/// </summary>
		/// <param name="KeyWord">開始文字列</param>
		/// <param name="KeyWordEnd">終了文字列</param>
		/// <param name="cgiRetStr">検索する文字列の入ったCGIからの戻り値</param>
		/// <param name="info">取得文字列</param>
		/// <retutns>true：成功；false：失敗</retutns>
		private static bool StrFind(string KeyWord, string KeyWordEnd, string cgiRetStr, ref string info)
		{
			APLog.Print("briveBex", APLog.LogLevel.Middle, "RecorderLogOnCgiRetAnalyzer.StrFind()");

			string getstr = cgiRetStr;
			// info is cleared first, so most failures hand the caller an empty string. The
			// exception is a value of -1, which returns false but stays in info.
			info = string.Empty;
			int keyWdLen = KeyWord.Length;

			//指定キーが存在した場合のみ実行する
			int code = getstr.IndexOf(KeyWord);
			// Only the first occurrence of KeyWord is used. An empty KeyWord would match at index
			// 0, so the length check rejects it.
			if ((-1 < code) && (0 < keyWdLen))
			{
				//検索結果は大きい方だけを使う
				getstr = getstr.Substring(code + keyWdLen);

				//コードを切り出し
				int end = getstr.IndexOf(KeyWordEnd);
				// An end at index 0 means the value between the markers is empty, and that counts
				// as not found. For example, UID=& fails.
				if ((0 < end) && (-1 != end))
				{
					//検索結果を格納
					info = getstr.Substring(0, end);
					// A value equal to OTHER_ERR is rejected. So AS60_ERR=-1; returns false, and
					// Analyze leaves LoginResult at its initial value.
					if (!OTHER_ERR.Equals(info))
					{
						return true;
					}
				}
			}
			return false;
		}

		/// <summary>
		/// エラーコードからログオンエラーを求める
		/// </summary>
		/// <param name="ErrCode">エラーコード</param>
		/// <returns>ログオン結果</returns>
		private static LogOnResult SetLoginResultErr(string ErrCode)
		{
			APLog.Print("briveBex", APLog.LogLevel.Middle, "RecorderLogOnCgiRetAnalyzer.SetLoginResultErr()");

			// Codes are matched as exact strings, quotes included. An unquoted 03, or a quoted
			// code not listed such as "05", maps to OTHER.
			switch (ErrCode)
			{
				case EXCESS_ERR:
					return LogOnResult.EXCESS;
				case USER_ERR:
					return LogOnResult.USER;
				case NWIMPOSSIBLE_ERR:
					return LogOnResult.NWIMPOSSIBLE;
				case HOST_ERR:
					return LogOnResult.HOST;
				case CONFIG_ERR:
					return LogOnResult.CONFIG;
				case MEASUREMENT_ERR:
					return LogOnResult.MEASUREMENT;
				case CONFIG_USER_ERR:
					return LogOnResult.CONFIG_USER;	//設定中
				case REBOOTING_ERR:
					return LogOnResult.REBOOTING;	//リブート中
				case SLEEP_ERR:
					return LogOnResult.SLEEP;
				case PLAY_ONRY_ERR:
					return LogOnResult.PLAY_ONRY;
				case NO_DISK_ERR:
					return LogOnResult.NO_DISK;
				case IP_EASY_SETTING_ERR:
					return LogOnResult.IP_EASY_SETTING;	//かんたんIP設定中
				case CHANGE_SETTING_ERR:
					return LogOnResult.CHANGING_SETTING;	//配線切替中
				case BLACKOUT_ERR:
					return LogOnResult.BLACK_OUT;	//停電保証中
				case SYSTEM_ERR:
					return LogOnResult.SYSTEM;
				default:
					return LogOnResult.OTHER;
			}
		}
	}
}
