/*
 * Turns the text body of the failover-check CGI response into a FailOverInfoData. For an HTTP 200
 * body, script blocks and tags are stripped and the lines are split into key=value pairs. The
 * mode, the FAILOVER target and all five MASTER_NVRn addresses must then be present for a
 * Succeeded result; any missing or unrecognised piece gives AnalyzeRecvedDataFailed with no item.
 * A 404 yields an item marked Critical with CgiOperationError, a 403 gives AuthenticationFailed,
 * and every other status gives CallCgiFailed with no item.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Text.RegularExpressions;
using Lorvolin.Bus.Asx.FW.APLogLib;
using Lorvolin.Bus.Asx.FW.CgiLib;
using Lorvolin.Bus.Asx.Logic.Equipments.Common;

namespace Lorvolin.Bus.Asx.Logic.Equipments.briveBex
{
	/// <summary>CGIの処理結果から、フェールオーバー情報を取得する処理を行います</summary>
	public class FailOverInfoRetAnalyzer:ICgiRetAnalyzer
	{
		/// <summary>CGIレスポンスキー_フェールオーバーON/OFF状態</summary>
		private const string FAILOVER_MODE = "FAILOVER_MODE";
		/// <summary>値_フェールオーバーON/OFF状態_ON</summary>
		private const string FAILOVER_MODE_ON = "on";
		/// <summary>値_フェールオーバーON/OFF状態_OFF</summary>
		private const string FAILOVER_MODE_OFF = "off";
		/// <summary>CGIレスポンスキー_フェールオーバー状態</summary>
		private const string FAILOVER_STATUS = "FAILOVER";
		/// <summary>値_フェールオーバー状態_Slave</summary>
		private const string SLAVE_NVR = "SLAVE_NVR0";
		/// <summary>CGIレスポンスキー_NVRアドレス</summary>
		private const string NVR_ADDRESS_FORMAT = "MASTER_NVR{0}";
		/// <summary>最大NVR数</summary>
		private const int MAX_NVR_COUNT = 5;

		/// <summary>
		/// CGIの処理結果を解析し、フェールオーバー情報に変換する
		/// </summary>
		/// <param name="cgi">CGI実行結果（母機のHttp通信結果）</param>
		/// <param name="statusCode">HTTP_レスポンスコード</param>
		/// <param name="authenticationErr">認証エラー発生フラグ</param>
		/// <returns>解析の結果</returns>
		/// <remarks>
		/// フェールオーバー情報取得CGIの結果を解析し、フェールオーバー情報に格納。
		///  処理の結果、解析の成否を戻す。
		/// </remarks>
		public object Analyze(string cgi, HttpStatusCode statusCode, bool authenticationErr)
		{
			APLog.PrintEx("briveBex", APLog.LogLevel.Debug, string.Empty);

			CatalogInfoCallCgiResult result = CatalogInfoCallCgiResult.CallCgiFailed;	// HTTP通信失敗
			FailOverInfoItem failOverInfo = new FailOverInfoItem();

			if (HttpStatusCode.OK == statusCode) {
				// A body with no key=value lines at all yields an empty dictionary and falls
				// through to AnalyzeRecvedDataFailed.
				Dictionary<string, string> dic = SplitString(ClearHtmlTag(cgi));
				if (dic.Count > 0) {
					// フェールオーバーON/OFF状態
					FailOverMode mode = FailOverMode.Off;
					if (CheckFailOverMode(dic, out mode)) {
						failOverInfo.Mode = mode;
						// フェールオーバー状態・NVR情報
						int failOverNvr = -1;
						if (CheckFailOverStatus(dic, out failOverNvr)) {
							failOverInfo.NVRIndex = failOverNvr;
							if (SetFailOverNvrList(dic, ref failOverInfo)) {
								if (failOverInfo.Mode == FailOverMode.Off) {
									// フェールオーバー機能がOFFであれば停止中
									failOverInfo.FailOverStatus = FailOverStatus.Stop;
								}
								else {
									// NVRIndex 0 comes from SLAVE_NVR0, and 1..5 from
									// MASTER_NVR1..MASTER_NVR5. For example, mode on with
									// FAILOVER=MASTER_NVR2 gives Active with index 2.
									if (failOverInfo.NVRIndex == 0) {
										// フェールオーバー機能がON、FailOver値=SLAVE_NVR0であればスタンバイ
										failOverInfo.FailOverStatus = FailOverStatus.Standby;
									}
									else {
										// フェールオーバー機能がON、FailOver値が指定したNVRであれば稼働中
										failOverInfo.FailOverStatus = FailOverStatus.Active;
									}
								}
								result = CatalogInfoCallCgiResult.Succeeded;

								// 成功結果でreturn
								return new FailOverInfoData(result, failOverInfo);
							}
						}
					}
				}
				// CGI失敗
				result = CatalogInfoCallCgiResult.AnalyzeRecvedDataFailed;
			}
			else if (HttpStatusCode.Forbidden == statusCode) {
				// 認証エラー
				result = CatalogInfoCallCgiResult.AuthenticationFailed;
			}
			else if (HttpStatusCode.NotFound == statusCode) {
				// HTTP_404(CGIエラー)
				failOverInfo.FailOverStatus = FailOverStatus.Critical;
				// This is the only non-success path that returns an item, so SetFailOverInfo moves
				// the equipment to Critical on a 404.
				result = CatalogInfoCallCgiResult.CgiOperationError;

				// CGIエラー結果でreturn
				return new FailOverInfoData(result, failOverInfo);
			}
			else if (HttpStatusCode.RequestTimeout == statusCode) {
				// TimeOutはHTTP通信失敗とする
				result = CatalogInfoCallCgiResult.CallCgiFailed;
			}
			else {
				// 通信失敗
				result = CatalogInfoCallCgiResult.CallCgiFailed;
			}

			// 成功以外結果でreturn
			return new FailOverInfoData(result, null);;
		}

		#region プライベートメソッド
		/// <summary>
		/// レスポンスからHTML特有のタグを除去する
		/// </summary>
		/// <param name="html">HTML</param>
		/// <returns>タグ除去後のHTML</returns>
		private static string ClearHtmlTag(string html)
		{
			// rx1 first removes script and noscript blocks together with their contents, then rx2
			// removes the remaining tags but keeps the text between them. Both are non-greedy, so
			// "<b>FAILOVER_MODE=on</b>" becomes "FAILOVER_MODE=on" rather than an empty string.
			Regex rx1 = new Regex("<(no)?script.*?script>", RegexOptions.Singleline | RegexOptions.IgnoreCase);
			Regex rx2 = new Regex("<.*?>", RegexOptions.Singleline);

			string tmp;
			tmp = rx1.Replace(html, "");
			tmp = rx2.Replace(tmp, "");

			return tmp;
		}

		/// <summary>
		/// CGIのレスポンスを分割し、Dictionaryに格納する
		/// </summary>
		/// <param name="cgiRetStr">CGIのレスポンス</param>
		/// <returns>解析済みのデータ</returns>
		private static Dictionary<string, string> SplitString(string cgiRetStr)
		{
			Dictionary<string, string> retDic = new Dictionary<string, string>();

			string[] token = new string[] {"\n","\r\n"};
			string[] cgiRetStrList;

			// Lines ending in CRLF split cleanly, and the Trim calls below remove any stray
			// carriage return or spaces around keys and values.
			cgiRetStrList = cgiRetStr.Split(token, StringSplitOptions.RemoveEmptyEntries);
			foreach (string keyValue in cgiRetStrList) {
				int idx = keyValue.IndexOf("=");
				// The idx > 0 test rejects lines without '=' and lines starting with '='.
				// Splitting at the first '=' keeps later ones in the value, so "A=b=c" gives key
				// "A" and value "b=c". For a duplicate key, the first occurrence wins.
				if (idx != -1 && idx > 0) {
					string key = keyValue.Substring(0, idx);
					string value = keyValue.Substring(idx + 1);
					if (!retDic.ContainsKey(key.Trim())) {
						retDic.Add(key.Trim(),value.Trim());
					}
				}
			}
			return retDic;
		}

		/// <summary>
		/// フェールオーバーON/OFFを確認する
		/// </summary>
		/// <param name="dic">解析対象となるディクショナリ</param>
		/// <param name="mode">フェールオーバーのON/OFF状態（out）</param>
		/// <returns>解析の成否</returns>
		/// <remarks>
		/// ディクショナリからフェールオーバーのON/OFFを取得します。
		/// </remarks>
		private static bool CheckFailOverMode(Dictionary<string, string> dic, out FailOverMode mode)
		{
			APLog.PrintEx("briveBex", APLog.LogLevel.Debug, string.Empty);

			if (dic == null) {
				throw new ArgumentNullException("data");
			}

			// Matching is case-sensitive: "ON" or "Off" makes the parse fail.
			if (dic.ContainsKey(FAILOVER_MODE)) {
				string result = dic[FAILOVER_MODE];
				if (!String.IsNullOrEmpty(result)) {
					if (result == FAILOVER_MODE_ON) {
						mode = FailOverMode.On;
						return true;
					}
					else if (result == FAILOVER_MODE_OFF) {
						mode = FailOverMode.Off;
						return true;
					}
				}
			}
			mode = FailOverMode.Off;
			return false;
		}

		/// <summary>
		/// フェールオーバーステートを確認する
		/// </summary>
		/// <param name="dic">解析対象となるディクショナリ</param>
		/// <param name="status">取得したフェールオーバーステート（out）</param>
		/// <returns>解析の成否</returns>
		/// <remarks>
		/// ディクショナリからCGIのレスポンスから、フェールオーバー先のNVRを取得します。
		/// </remarks>
		private static bool CheckFailOverStatus(Dictionary<string, string> dic, out int status)
		{
			APLog.PrintEx("briveBex", APLog.LogLevel.Debug, string.Empty);

			if (dic == null) {
				throw new ArgumentNullException("data");
			}

			if (dic.ContainsKey(FAILOVER_STATUS)) {
				string result = dic[FAILOVER_STATUS];
				// For example, "MASTER_NVR3" gives 3. Any other text, including "MASTER_NVR6",
				// gives false.
				if (result == SLAVE_NVR) {
					status = 0;
					return true;
				}
				else {
					for (int i = 1 ; i <= MAX_NVR_COUNT ; i++) {
						string nvrKey = String.Format(NVR_ADDRESS_FORMAT, i);
						if (result == nvrKey) {
							status = i;
							return true;
						}
					}
				}
			}
			status = 0;
			return false;
		}

		/// <summary>
		/// NVRIPアドレスを確認する
		/// </summary>
		/// <param name="dic">解析対象となるディクショナリ</param>
		/// <param name="item">フェールオーバー情報（ref）</param>
		/// <returns>解析の成否</returns>
		private static bool SetFailOverNvrList(Dictionary<string, string> dic, ref FailOverInfoItem item)
		{
			APLog.PrintEx("briveBex", APLog.LogLevel.Debug, string.Empty);

			if (dic == null) {
				throw new ArgumentNullException("data");
			}
			// All five MASTER_NVRn keys are required, so a single missing key fails the whole
			// parse. An empty address is accepted as a value.
			for (int i = 1 ; i <= MAX_NVR_COUNT ; i++) {
				string nvrKey = String.Format(NVR_ADDRESS_FORMAT, i);
				if (dic.ContainsKey(nvrKey)) {
					string nvrAddress = dic[nvrKey];
					if (nvrAddress != null) {
						item.NvrList.Add(i, nvrAddress);
					}
					else {
						return false;
					}
				}
				else {
					return false;
				}
			}
			return true;
		}
		#endregion
	}
}
