// tab=4

using Lorvolin.Bus.Asx.FW.APLogLib;
using Lorvolin.Bus.Asx.FW.CgiLib;
using Lorvolin.Bus.Asx.FW.Common;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Net;

namespace Lorvolin.Bus.Asx.Logic.Equipments.briveBex
{
    /// <summary>
    /// briveBex用HDR CGI解析クラス
    /// </summary>
    public class HdrInfoCgiRetAnalyzer : ICgiRetAnalyzer
    {
        public Object Analyze( string cgi, HttpStatusCode statusCode, bool authenticationErr )
        {
            // Stays NG for a non-OK status. A 200 body moves it to OK_RESPONSE_ERROR, and only the
            // final check below raises it to OK.
            CatalogInfoCallCgiResult ret = CatalogInfoCallCgiResult.NG;
            Collection<HdrInfoItem> hdrInfoItemCollection = null;
            if ( statusCode == HttpStatusCode.OK )
            {
                ret = CatalogInfoCallCgiResult.OK_RESPONSE_ERROR;

                // AIPrivacyGuard 制約関連
                Dictionary<int, int> aipgParentChDic = new Dictionary<int, int>();

                // Keyed by channel number, so that the AIPG cross-references can be resolved after
                // all channels are read.
                Dictionary<int, HdrInfoItem> hdrInfoItemDic = new Dictionary<int, HdrInfoItem>();
                // Each pattern is formatted with the channel as two digits, e.g. channel 3 gives
                // "CAM_TYPE_03CH". The indexes 0 to 13 are used directly when building
                // HdrInfoItem, so reordering this array changes which value goes to which
                // argument.
                string[] strAryCgi = new string[] {
                    "LIVE_RATE_{0:D2}CH",           // ライブハイレート
                    "LIVE_COMP_{0:D2}CH",           // ライブ低遅延モード
                    "CAM_TYPE_{0:D2}CH",            // カメラ種別
                    "CAM_TITLE_{0:D2}CH",           // カメラタイトル
                    "CAM_MODEL_{0:D2}CH",           // カメラモデル名
                    "CAM_ADD_{0:D2}CH",             // IPアドレス
                    "CAM_HPORT_{0:D2}CH",           // HTTPポート
                    "CAM_USER_{0:D2}CH",            // ユーザー名
                    "CAM_PWD_{0:D2}CH",             // パスワード
                    "CAM_AUDIO_BITRATE_{0:D2}CH",   // 音声ビットレート
                    "CAM_AUDIO_INTERVAL_{0:D2}CH",  // 音声記録間隔
                    "CAM_ATH_{0:D2}CH",             // 音声記録時間
                    "ACT_MODEL_{0:D2}CH",           // プロトコル切替
                    "AIPG_{0:D2}CH"                 // AIプライバシーガード_NO
                };
                // One slot per key, overwritten for every channel.
                string[] strAryValues = new string[strAryCgi.Length];

                // ">"はcgiで解釈されてしまいエラーとなるのでサニタイズする
                // "^","[","]","\"も同様にサニタイズ
                string[] sanitize = new string[] {
                    "!", "^", "@", "[", "]", @"\\", "$", "%", "'", "=", "~", "`", "{", "}", "<", ">", "|", "_"
                };

                // ret2 ends the channel loop at the first failure and decides the result.
                // chMainFlg and chextFlg record whether channel 16 succeeded and whether any
                // channel above 16 did.
                bool ret2 = true;
                bool chMainFlg = false;
                bool chextFlg = false;
                // 16 by default, and 128 only when the MODEL value is found and identified as a
                // high-end series.
                short maxCh = 16;
                string modelName = string.Empty;
                if (GetValue(cgi, 0, "MODEL", out modelName) && NxSeriesCommon.IsNxHighendSeries(modelName))
                {
                    maxCh = 128;
                }

                for ( short i = 0 ; ( i < maxCh ) && ( ret2 == true ) ; i++)
                {
                    short ch = ( short )( i + 1 );
                    for ( int j = 0 ; j < strAryCgi.Length ; j++ )
                    {
                        // On failure GetValue leaves the slot as an empty string, so an optional
                        // key that is missing is carried on as "".
                        if ( !GetValue( cgi, ch, strAryCgi[j], out strAryValues[j] ) )
                        {
                            // 末尾3項目(AIPG等)は未対応機種があるため取得できなくても可
                            if (j < strAryCgi.Length - 3 )
                            {
                                APLog.Print("briveBex", APLog.LogLevel.TRACE, "HdrInfoCgiRetAnalyzer.Analyze() " + strAryCgi[j] + " 不正(null)");
                                ret2 = false;
                                break;
                            }
                        }
                    }

                    if(ret2 == true)
                    {
                        // カメラモデル名とIPアドレスが登録済み
                        if (!strAryValues[4].Equals("--") && !string.IsNullOrEmpty(strAryValues[5]))
                        {
                            // Reached only for channels with a model other than "--" and a
                            // non-empty IP address; other channels are skipped without stopping
                            // the loop.
                            try
                            {
                                string hdrCamTitle = strAryValues[3];
                                // Every listed character becomes a space, and @"\\" is a
                                // two-character sequence, so only doubled backslashes become a
                                // space here. Any single backslash left is removed next. For
                                // example, "Gate>1_A\B" becomes "Gate 1 AB".
                                foreach (string str in sanitize)
                                {
                                    hdrCamTitle = hdrCamTitle.Replace(str, " ");
                                }
                                // briveBex側バックスラッシュをサニタイズしなければいけないため、HDRの要望によりbriveBex側の設定タイトルからバックスラッシュを削除することとなった。
                                hdrCamTitle = hdrCamTitle.Replace(@"\", "");

                                if (!hdrCamTitle.Equals(strAryValues[3]))
                                {
                                    APLog.Print("briveBex", APLog.LogLevel.TRACE, "HdrInfoCgiRetAnalyzer.Analyze() ch=" + ch + ", カメラタイトル変更["
                                        + strAryValues[3] + "]-->[" + hdrCamTitle + "]");
                                }

                                // AIPrivacyGuard情報の取得
                                short aipgCh = 0;
                                // Returns 1 when this channel's AIPG value names another valid
                                // channel, with that channel in aipgCh; otherwise it returns 0.
                                short aipg = GetAiPrivacyGuard(ch, maxCh, strAryValues[13], out aipgCh);

                                // チャンネル情報作成
                                string camModelShortName = ChangeMultiPtzModelName(
                                    strAryValues[4], strAryValues[2]);

                                // The arguments follow the strAryCgi indexes, with the sanitized
                                // title and the adjusted model name in place of values 3 and 4.
                                // The AIPG text at index 13 is replaced by the computed flag,
                                // followed by a trailing 0.
                                var hdrInfoItem = new HdrInfoItem(ch, strAryValues[0], strAryValues[1], strAryValues[2],
                                            hdrCamTitle, camModelShortName, strAryValues[5], strAryValues[6],
                                            strAryValues[7], strAryValues[8], strAryValues[9], strAryValues[10], strAryValues[11],
                                            strAryValues[12], aipg, 0);

                                hdrInfoItemDic.Add(ch, hdrInfoItem);

                                // The dictionary is keyed by the referenced channel. If two
                                // channels reference the same one, Add throws ArgumentException,
                                // which the catch below turns into a failed parse.
                                if (aipg == 1)
                                {
                                    // AIPrivacyGuard 制約
                                    aipgParentChDic.Add(aipgCh, ch);
                                }
                            }
                            catch(ArgumentException ex)
                            {
                                // The break leaves the channel loop at once, so the later channels
                                // are not read and ret2 stays false.
                                APLog.Print("briveBex", APLog.LogLevel.TRACE, "HdrInfoCgiRetAnalyzer.Analyze() ★ArgumentException ex=" + ex.Message);
                                ret2 = false;
                                break;
                            }
                        }

                        // Reached only when channel 16 parsed fully, so chMainFlg means channels 1
                        // to 16 all succeeded.
                        if(ch == 16)
                        {
                            chMainFlg = ret2;
                        }

                        // Any successful channel above 16 marks that extended channels were
                        // returned.
                        if(ch > 16 && ret2 == true)
                        {
                            chextFlg = true;
                        }
                    }
                }

                // AIPrivacyGuard値を上書き
                foreach (KeyValuePair<int, int> pair in aipgParentChDic)
                {
                    // The key is the referenced channel and the value is the channel that
                    // referenced it. The referenced channel's item gets AiPrivacyGuard 2 and the
                    // referrer's number, overwriting any flag it had.
                    int ch = pair.Key;
                    int parentCh = pair.Value;

                    // Both channels must have been registered, so references to skipped channels
                    // are ignored.
                    if (hdrInfoItemDic.ContainsKey(ch) && hdrInfoItemDic.ContainsKey(parentCh))
                    {
                        HdrInfoItem item = hdrInfoItemDic[ch];
                        item.AiPrivacyGuard = 2;
                        item.AiPrivacyGuardCh = parentCh;
                    }
                }

                // The parse is accepted if every channel up to maxCh passed, or if channels 1 to
                // 16 passed and no channel above 16 succeeded. For example, a 128-channel model
                // that answers only for 16 channels fails at 17 and still gives OK with up to 16
                // items. A failure at channel 40 instead leaves OK_RESPONSE_ERROR.
                if ( ret2 == true || (chMainFlg == true && chextFlg == false) )
                {
                    hdrInfoItemCollection = new Collection<HdrInfoItem>( hdrInfoItemDic.Values.ToList() );
                    ret = CatalogInfoCallCgiResult.OK;
                }
            }
            // The collection is null unless ret is OK.
            HdrInfoData hdrInfoData = new HdrInfoData( ret, hdrInfoItemCollection, false );
            return hdrInfoData;
        }

        /// <summary>
        /// 対応するAIプライバシーガード設定を取得
        /// </summary>
        /// <param name="ch">対象チャンネル</param>
        /// <param name="maxCh">最大値</param>
        /// <param name="value">CGIから取得した値</param>
        /// <param name="aipgCh">AIプライバシーガードの参照先チャンネル</param>
        /// <returns>有効であれば1を返却。
        /// それ以外は0を返却する。</returns>
        static private short GetAiPrivacyGuard(short ch, short maxCh, string value, out short aipgCh)
        {
            // aipgCh keeps the parsed number even when the result is 0. For example, with ch 5,
            // the value "5" gives 0 with aipgCh 5, "3" gives 1 with aipgCh 3, and "200" with maxCh
            // 128 gives 0.
            short ret = 0;
            aipgCh = 0;

            if (!string.IsNullOrEmpty(value)
                && short.TryParse(value, out aipgCh)
                && ch != aipgCh
                && (aipgCh >= 1 && aipgCh <= maxCh))
            {
                // 値が存在し、自チャンネルと参照先チャンネルが異なり、
                // 1～最大チャンネル数の範囲内であれば有効とする。
                ret = 1;
            }

            return ret;
        }

        /// <summary>
        /// MultiPTZカメラのため機種名を変更
        /// </summary>
        /// <param name="modelName"></param>
        /// <param name="camType"></param>
        /// <returns></returns>
        private static string ChangeMultiPtzModelName( string modelName, string camType)
        {
            // The name is returned unchanged unless the helper gives an index of 0 or more and
            // camType is "28" or "13".
            string modelNameRet = modelName;

            // briveBex側から変更指示はきていないためここで加工
            int num = MultiSensorCameraCommon.IsMultiPtzCameraShortName(modelName);
            if ( num >= 0 )
            {
                if ( camType == "28")
                {
                    // The suffix is inserted at the helper's index; for example, with num 6 "_PTZ"
                    // follows the sixth character of the name.
                    modelNameRet = modelName.Insert(num, "_PTZ");
                }
                else if ( camType == "13")
                {
                    modelNameRet = modelName.Insert(num, "_MULTI");
                }
            }

            return modelNameRet;
        }

        static private bool GetValue( string cgiReturn, short ch, string fmt, out string value )
        {
            // value is always assigned, and it is empty on failure, so callers can read it on
            // either path.
            value = String.Empty;
            // The channel is formatted into the key pattern; for "MODEL" there is no placeholder,
            // so the ch argument has no effect.
            string keyWord = String.Format( fmt, ch );
            // A null from AnalyzeHelper.Find means not found, and any non-null result, even an
            // empty one, counts as found.
            string ret = AnalyzeHelper.Find( cgiReturn, keyWord, "\r\n" );
            if ( ret != null )
            {
                value = ret;
                return true;
            }
            else
            {
                return false;
            }
        }
    }
}
