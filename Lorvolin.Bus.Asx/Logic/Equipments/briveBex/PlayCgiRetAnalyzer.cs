/*
 * Turns a raw playback-state CGI reply into a PlayCgiRet by finding each key=value field and
 * reading the single digit after the equals sign.
 */
using System;
using System.Net;

using Lorvolin.Bus.Asx.FW.CgiLib;
using Lorvolin.Bus.Asx.FW.APLogLib;

namespace Lorvolin.Bus.Asx.Logic.Equipments.briveBex
{
    //---------------------------
    // briveBex.Internal
    //---------------------------
    /// <summary>
    /// CGI(再生中か？)の返信解析クラス
    /// </summary>
    public class PlayCgiRetAnalyzer : ICgiRetAnalyzer
    {
        #region パブリック メソッド
        /// <summary>
        /// CGI(再生中か？)をCGIの結果を解析する
        /// </summary>
        /// <param name="cgi">返信があった場合のCGIの値</param>
        /// <param name="statusCode">HTTP応答コード</param>
        /// <param name="authenticationErr">認証エラーが発生しているか？</param>
        /// <returns>CGI(再生中か？)の値を保持している<see cref="briveBex.PlayCgiRet">PlayCgiRet</see>クラスのオブジェクト</returns>
        public object Analyze(string cgi, HttpStatusCode statusCode, bool authenticationErr)
        {
            APLog.Print("briveBex", APLog.LogLevel.ERROR, "PlayCgiRetAnalyzer.Analyze()");

            PlayCgiRet info = new PlayCgiRet();
            // A non-OK status or an empty reply returns the defaults: CgiRet false, PlayMode and
            // Step -1, and Sleep 0.
            if (statusCode == HttpStatusCode.OK && !string.IsNullOrEmpty(cgi))
            {
                try
                {
                    //動作モード
                    string playMode = "PLAY_MODE=";
                    int ret = cgi.IndexOf(playMode);
                    if (ret != -1)
                    {
                        // Only the single character after the key is read, so "PLAY_MODE=12" gives
                        // 1; a non-digit, or a key at the very end of the string, throws.
                        info.PlayMode = int.Parse(cgi.Substring(ret + playMode.Length, 1));
                    }

                    //STEP量
                    string step = "STEP=";
                    ret = cgi.IndexOf(step);
                    if (ret != -1)
                    {
                        info.Step = int.Parse(cgi.Substring(ret + step.Length, 1));
                    }

                    // The reply counts as valid only when both fields were found and parsed.
                    if (info.PlayMode != -1 && info.Step != -1)
                    {
                        info.CgiRet = true;
                    }

                    // スリープ中か
                    string standby = "STANDBY=";
                    ret = cgi.IndexOf(standby);
                    if (ret != -1)
                    {
                        info.Sleep = int.Parse(cgi.Substring(ret + standby.Length, 1));
                    }
                }
                catch (Exception ex)
                {
                    // Fields parsed before the failure keep their values and later ones keep their
                    // defaults, so a bad STEP leaves CgiRet false and Sleep unparsed, while a bad
                    // STANDBY leaves CgiRet true.
                    APLog.Print("briveBex", APLog.LogLevel.WARNING, "PlayCgiRetAnalyzer.Analyze() ★Exception ex=" + ex.Message);
                }
            }
            return info;
        }
        #endregion
    }
}
