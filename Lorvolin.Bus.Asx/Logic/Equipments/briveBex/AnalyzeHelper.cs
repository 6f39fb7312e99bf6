/*
 * Pulls the value of one key=value pair out of a CGI response string, taking the text after the
 * key's equals sign up to the next end delimiter.
 */
using System;

namespace Lorvolin.Bus.Asx.Logic.Equipments.briveBex {
	/// <summary>
	/// AnalyzeHelperクラス
	/// </summary>
	public sealed class AnalyzeHelper {
		/// <summary>
		/// コンストラクタ
		/// </summary>
		private AnalyzeHelper() {
		}
		/// <summary>
		/// CGI戻り値解析処理を行います。
		/// </summary>
		/// <param name="cgiReturn">CGI戻り値</param>
		/// <param name="key">KEY</param>
		/// <param name="endDelimiter">終端区切り文字</param>
		public static string Find(string cgiReturn,string key,string endDelimiter) {
			String RETURN_VALUE = null;
			if(null == key) {
				throw new ArgumentNullException("key");
			}
			if(cgiReturn == null) {
				return null;
			}
			// Example: cgiReturn "a=1&b=22&", key "b" and delimiter "&" give keyStartPos 4,
			// keyEndPos 8, a start of 6 and a length of 2, so the result is "22".
			int keyStartPos = cgiReturn.IndexOf(key + "=");
			if(0 <= keyStartPos) {
				int keyEndPos = cgiReturn.IndexOf(endDelimiter,keyStartPos);
				// A missing delimiter makes IndexOf return -1, and a missing key fails the check
				// above; in both cases null is returned.
				if(keyStartPos < keyEndPos) {
					int subStringStartPos = keyStartPos + (key.Length + 1);
					RETURN_VALUE = cgiReturn.Substring(subStringStartPos,keyEndPos - subStringStartPos);
				}			
			}
			return RETURN_VALUE;
		}
	}
}
