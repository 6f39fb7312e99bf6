/*
 * Rewrites the text of one log message, category 2 and message 3, when it holds a token made of
 * "as-ID:" and an integer that may be negative. That token is replaced by a localized event name
 * taken from the resource strings. ContainsEventId runs the same rewrite on its own copy of the
 * text, so it only reports whether a replacement would happen. GetEventName sets the calling
 * thread's culture and UI culture to the given language before reading Resources, and the thread
 * keeps that culture after the call. Any exception is logged at DETAIL level, and the result is
 * then false.
 */
namespace Lorvolin.Bus.Asx.FW.Common
{
    using System;
    using System.Text.RegularExpressions;
    using Lorvolin.Bus.Asx.FW.APLogLib;
    using Lorvolin.Bus.Asx.FW.Properties;
    using System.Globalization;
    using System.Threading;

    /// <summary>
    /// 共通クラス
    /// </summary>
    public static class ActionIdConverter
    {
        /// <summary>
        /// 全ID取得キー
        /// </summary>
        static string All_KEY = @"as-ID:-?\d+";
        /// <summary>
        /// ID取得キー
        /// </summary>
        static string NUM_KEY = @"-?\d+";

        /// <summary>
        /// イベントIDかどうかを判定する
        /// </summary>
        /// <param name="category">カテゴリID</param>
        /// <param name="messageId">メッセージID</param>
        /// <param name="lang">言語</param>
        /// <param name="originalText">元テキスト</param>
        /// <returns>イベントIDか否か</returns>
        public static bool ContainsEventId(int category, int messageId, string lang, string originalText)
        {
            // The ref argument is this method's own parameter, so the caller's string is never
            // changed; only the flag comes back.
            return ChangeEventName(category, messageId, lang, ref originalText);
        }
        /// <summary>
        /// イベントIDが含まれている場合はイベント名に置き換える。
        /// </summary>
        /// <param name="category">カテゴリID</param>
        /// <param name="messageId">メッセージID</param>
        /// <param name="lang">言語</param>
        /// <param name="originalText">元テキスト</param>
        /// <returns>置き換えたか否か</returns>
        public static bool ChangeEventName(int category, int messageId, string lang,  ref string originalText)
        {
            bool changeFlg = false;
            try
            {
                // Every other category or message returns false without running any regex.
                if (category == 2 && messageId == 3 && Regex.IsMatch(originalText, All_KEY))
                {
                    // Takes the first match of All_KEY and pulls the integer out of it. For
                    // example, "Stop as-ID:-8 done" gives "-8", and the sign is kept so negative
                    // IDs reach their own cases.
                    Match id = Regex.Match(Regex.Match(originalText, All_KEY).ToString(), NUM_KEY);
                    // Every occurrence of the pattern is replaced with the name looked up for the
                    // first ID only.
                    originalText = Regex.Replace(originalText, All_KEY, GetEventName(id.Value, lang));
                    changeFlg = true;
                }
            }
            catch (Exception ex)
            {
                // If anything above throws, for example on a null text or an unknown culture name,
                // originalText is left as it was and false is returned.
                APLog.PrintEx(typeof(ActionIdConverter).Name, APLog.LogLevel.DETAIL, "ex=" + ex.ToString());
            }
            return changeFlg;
        }
        /// <summary>
        /// アクションIDからイベント名を取得する
        /// </summary>
        /// <param name="actionId">アクションID</param>
        /// <param name="lang">言語</param>
        /// <returns>イベント名</returns>
        private static string GetEventName(string actionId, string lang)
        {
            // The calling thread's culture and UI culture are replaced here and stay that way
            // after return. An invalid lang throws at this point, and ChangeEventName catches it.
            Thread.CurrentThread.CurrentCulture = new CultureInfo(lang);
            Thread.CurrentThread.CurrentUICulture = new CultureInfo(lang);
            string message;
            // Matching is on the exact digit string, so "04" falls to the default. Any ID not
            // listed yields ACTION_ID_NAME_ETC.
            switch (actionId)
            {
                case "4":
                    message = Resources.ACTION_ID_NAME_0004;
                    break;
                case "5":
                    message = Resources.ACTION_ID_NAME_0005;
                    break;
                case "6":
                    message = Resources.ACTION_ID_NAME_0006;
                    break;
                case "17":
                    message = Resources.ACTION_ID_NAME_0017;
                    break;
                case "18":
                    message = Resources.ACTION_ID_NAME_0018;
                    break;
                case "23":
                    message = Resources.ACTION_ID_NAME_0023;
                    break;
                case "24":
                    message = Resources.ACTION_ID_NAME_0024;
                    break;
                case "25":
                    message = Resources.ACTION_ID_NAME_0025;
                    break;
                case "28":
                    message = Resources.ACTION_ID_NAME_0028;
                    break;
                case "110":
                    message = Resources.ACTION_ID_NAME_0110;
                    break;
                case "150":
                    message = Resources.ACTION_ID_NAME_0150;
                    break;
                case "161":
                    message = Resources.ACTION_ID_NAME_0161;
                    break;
                case "162":
                    message = Resources.ACTION_ID_NAME_0162;
                    break;
                case "180":
                    message = Resources.ACTION_ID_NAME_0180;
                    break;
                case "1000":
                    message = Resources.ACTION_ID_NAME_1000;
                    break;
                case "2000":
                    message = Resources.ACTION_ID_NAME_2000;
                    break;
                case "-2":
                    message = Resources.ACTION_ID_NAME_0002_minus;
                    break;
                case "-8":
                    message = Resources.ACTION_ID_NAME_0008_minus;
                    break;
                default:
                    message = Resources.ACTION_ID_NAME_ETC;
                    break;
            }
            return message;
        }
    }
}
