/*
 * Turns the text body of the camera's audio status CGI into a CameraAudioInfo. Analyze strips
 * script blocks and tags with ClearHtmlTag, then splits the text into key/value pairs with
 * SplitString. It maps aEnable to an AudioMode, and only after that reads aOutUID and aOutStatus.
 * Result is Success only for a 200 status with a non-empty body containing aEnable; otherwise it
 * is NG.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Text.RegularExpressions;
using Lorvolin.Bus.Asx.FW.APLogLib;
using Lorvolin.Bus.Asx.FW.CgiLib;

namespace Lorvolin.Bus.Asx.Logic.Equipments.MultiSensorCamera
{
    /// <summary>
    /// オーディオ状態取得CGIの結果解析クラス
    /// </summary>
    public class AudioStatusCgiRetAnalyzer : ICgiRetAnalyzer
    {

        public object Analyze(string cgi, HttpStatusCode statusCode, bool authenticationErr)
        {
            APLog.Print("MultiSensorCamera", APLog.LogLevel.Info, "AudioStatusCgiRetAnalyzer.Analyze()");
            var result = new CameraAudioInfo();

            // A non-200 status, an empty body or a missing aEnable all fall through and return
            // this NG.
            result.Result = CameraAudioResult.NG;

            if ((HttpStatusCode.OK == statusCode)
                && !string.IsNullOrEmpty(cgi))
            {
                Dictionary<string, string> returns = SplitString(ClearHtmlTag(cgi));

                //オーディオ設定
                if (returns.ContainsKey("aEnable"))
                {
                    // An unlisted value such as "2" leaves AudioMode at its default but still
                    // yields Success below.
                    switch (returns["aEnable"])
                    {
                        case "0":
                            result.AudioMode = AudioMode.Disable;
                            break;
                        case "1":
                        case "in":
                            result.AudioMode = AudioMode.In;
                            break;
                        case "out":
                            result.AudioMode = AudioMode.Out;
                            break;
                        case "inout":
                            result.AudioMode = AudioMode.InOut;
                            break;
                        case "inout_full":
                            result.AudioMode = AudioMode.InOutFull;
                            break;
                    }

                    //成功
                    result.Result = CameraAudioResult.Success;

                    //出力UID
                    if (returns.ContainsKey("aOutUID"))
                    {
                        // aOutStatus is read only when aOutUID is present; values other than "on"
                        // or "off" leave OutStatus unchanged.
                        result.OutUid = returns["aOutUID"];

                        //出力状態
                        if (returns.ContainsKey("aOutStatus"))
                        {
                            switch (returns["aOutStatus"])
                            {
                                case "on":
                                    result.OutStatus = OutStatus.SenderOn;
                                    break;
                                case "off":
                                    result.OutStatus = OutStatus.SenderOff;
                                    break;
                            }
                        }
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Htmlタグを除去
        /// </summary>
        private static string ClearHtmlTag(string html)
        {
            //scriptを除去
            var sReg = new Regex(@"<(no)?script.*?script>", RegexOptions.IgnoreCase | RegexOptions.Singleline);
            // Scripts are removed first, since the tag pattern below would strip only the script
            // tags and leave their contents as text.
            string s = sReg.Replace(html, "");

            //タグを除去
            var tegReg = new Regex(@"<.*?>", RegexOptions.Singleline);
            // Singleline lets a tag span lines, and the lazy match stops at the first '>', so
            // "<b>aEnable=1</b>" becomes "aEnable=1".
            s = tegReg.Replace(s, "");

            return s;
        }

        /// <summary>
        /// 文字列の分割
        /// </summary>
        private static Dictionary<string, string> SplitString(string cgiRetStr)
        {
            var ret = new Dictionary<string, string>();
            string[] splitRet = cgiRetStr.Split(new[] { "\n", "\r\n" }, StringSplitOptions.RemoveEmptyEntries);
            foreach (var s in splitRet)
            {
                // Only the first two parts count: "aOutUID=ab=cd" gives the value "ab", and
                // "aEnable=" leaves one part and is skipped by the length check.
                string[] data = s.Split(new[] { "=" }, StringSplitOptions.RemoveEmptyEntries);
                if (2 <= data.Length)
                {
                    // A key that appears on two lines makes Dictionary.Add throw ArgumentException
                    // out of Analyze.
                    ret.Add(data[0].Trim(), data[1].Trim());
                }
            }
            return ret;
        }
    }
}
