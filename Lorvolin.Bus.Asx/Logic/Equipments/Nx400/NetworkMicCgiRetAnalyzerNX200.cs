/*
 * Reads network microphone settings for up to 32 channels from a CGI response text and returns
 * them as NetworkMicInfoData. For each channel, Analyze formats keys such as CAM_ADD_01CH,
 * CAM_HPORT_01CH and CAM_MIC_01CH and has GetValue look each one up. It builds a
 * NetworkMicInfoItem only for channels whose address value is non-empty. The result is ok with the
 * collected items, dataMismatch with an empty list if an item cannot be built, or othersError with
 * an empty list for any status other than 200.
 */
using System;
using System.Net;
using Lorvolin.Bus.Asx.FW.APLogLib;
using Lorvolin.Bus.Asx.FW.CgiLib;
using System.Collections.ObjectModel;

namespace Lorvolin.Bus.Asx.Logic.Equipments.Nx400
{
    /// <summary>
    /// 取得NetworkMic情報
    /// </summary>
    public class NetworkMicCgiRetAnalyzerNX200 : ICgiRetAnalyzer
    {
        /// <summary>
        /// NetworkMic情報CGIレスポンス解析
        /// </summary>
        /// <param name="cgi">Cgi番号</param>
        /// <param name="statusCode">HTTP Status Code</param>
        /// <param name="authenticationErr">認証エラー</param>
        public object Analyze(string cgi, HttpStatusCode statusCode, bool authenticationErr)
        {
            CatalogInfoCallCgiResult cgiResult = CatalogInfoCallCgiResult.othersError;
            Collection<NetworkMicInfoItem> items = new Collection<NetworkMicInfoItem>();

            if (statusCode == HttpStatusCode.OK)
            {
                // This value is raised to ok only after all 32 channels pass, so any early break
                // leaves dataMismatch.
                cgiResult = CatalogInfoCallCgiResult.dataMismatch; // CGIの帰りが正常でも、データが不正な可能性があるので一旦dataMismatchとする

                // Items are gathered in a separate collection so that a failure part-way through
                // returns an empty list rather than a partial one.
                Collection<NetworkMicInfoItem> workItems = new Collection<NetworkMicInfoItem>();
                string[] NetworkMicKeys = { "CAM_ADD_{0:D2}CH", "CAM_HPORT_{0:D2}CH", "CAM_MIC_{0:D2}CH" };
                // The array is reused across channels, and GetValue overwrites every slot on each
                // pass, so no value carries over from the previous channel.
                string[] NetworkMicValues = { "", "", "" };
                bool parseResult = true;

                // ch runs from 0 to 31 and chNo is ch+1, giving channel numbers 1 to 32; the loop
                // also stops as soon as parseResult turns false.
                for (Int16 ch = 0; ch < 32 && parseResult == true; ch++) // max32ch
                {
                    short chNo = (short)(ch + 1);

                    for (int i = 0; i < NetworkMicKeys.Length; i++)
                    {
                        if (!GetValue(cgi, chNo, NetworkMicKeys[i], ref NetworkMicValues[i]))
                        {
                            // 解析できなかった
                            APLog.Print("Nx200", APLog.LogLevel.Error, "NetworkMicCgiRetAnalyzerNX200 " + NetworkMicKeys[i] + " 不正(null)");
                            parseResult = false;
                            break;
                        }
                    }

                    // A channel with a null or empty address is skipped without counting as an
                    // error, while port and mic may still be empty on an accepted channel.
                    if (parseResult ==true && string.IsNullOrEmpty(NetworkMicValues[0]) == false) // CAM_ADD_{0:D2}CHがnullでない場合
                    {
                        // CamIP/CamPort/CamMicに値がなくても解析結果良いとする

                        try
                        {
                            NetworkMicInfoItem item = new NetworkMicInfoItem(chNo, "", NetworkMicValues[0], NetworkMicValues[1], NetworkMicValues[2]);
                            workItems.Add(item);
                        }
                        catch (ArgumentException ex)
                        {
                            // When the constructor rejects a channel's values, the whole scan is
                            // abandoned and the returned items stay empty.
                            APLog.Print("Nx200", APLog.LogLevel.Error, "NetworkMicCgiRetAnalyzerNX200 ex=" + ex.Message);
                            parseResult = false;
                            break;
                        }
                    }
                }

                if (parseResult)
                {
                    items = workItems;
                    cgiResult = CatalogInfoCallCgiResult.ok;
                }
            }
            return new NetworkMicInfoData(cgiResult, items);
        }

        /// <summary>
        /// 指定CHのデータを取得します
        /// </summary>
        /// <param name="cgiReturn">取得したCGIレスポンスの文字列</param>
        /// <param name="ch">取得するCH番号</param>
        /// <param name="fmt">NetworkMic種別の書式</param>
        /// <param name="value">取得した値</param>
        /// <returns>値を返します...[True](取得成功) / [False](取得失敗)</returns>
        private static bool GetValue(string cgiReturn, short ch, string fmt, ref string value)
        {
            value = string.Empty;

            // Example: fmt "CAM_HPORT_{0:D2}CH" with ch 7 gives "CAM_HPORT_07CH"; D2 pads to two
            // digits, so channel 32 gives "CAM_HPORT_32CH".
            string target = string.Format(fmt, ch);

            // The formatted key and the "\r\n" delimiter go to the helper, and whatever it
            // returns, possibly null or empty, becomes the value.
            string res = briveBex.AnalyzeHelper.Find(cgiReturn, target, "\r\n");
            value = res;
            return true;     // 値はあってもなくても解析成功にする
        }
    }
}
