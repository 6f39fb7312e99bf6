/*
 * Parses the plain-text status body from the recorder's status CGI into a StatusInfoData, where
 * each value is an integer after a "KEY=" marker and ends at a CRLF. Analyze calls StrFind for
 * keys that can be matched anywhere in the body. It calls LineFind for keys whose text also
 * appears inside longer key names, so those match only at the start of a line. Every scalar key
 * must be present, or the partial result is dropped and a fresh STATUS_NG object is returned.
 * Per-channel values are optional and are collected until the first missing channel.
 */
using System;
using System.Collections.Generic;
using System.Net;
using Lorvolin.Bus.Asx.FW.APLogLib;
using Lorvolin.Bus.Asx.FW.CgiLib;

namespace Lorvolin.Bus.Asx.Logic.Equipments.briveBex
{
    /// <summary>
    /// レコーダーステータス取得CGI実行結果解析クラス
    /// </summary>
    public class StatusCgiRetAnalyzer : ICgiRetAnalyzer
    {
        /// <summary>
        /// ステータス取得CGIの改行コード
        /// </summary>
        private const string STATUS_LF = "\r\n";

        /// <summary>
        /// 最大チャンネル数
        /// </summary>
        private const int MAX_CAMCH = 128;

        /// <summary>
        /// CGI実行結果解析処理です
        /// </summary>
        /// <param name="cgi">CGI実行戻り値</param>
        /// <param name="statusCode"></param>
        /// <param name="authenticationErr"></param>
        /// <returns></returns>
        public Object Analyze(String cgi, HttpStatusCode statusCode, Boolean authenticationErr)
        {
            APLog.Print("briveBex", APLog.LogLevel.TRACE, "StatusCgiRetAnalyzer.Analyze()");
            StatusInfoData wrkInfo = new StatusInfoData();
            // Starts as STATUS_NG; only the last lookup, PLAY_SDMODE=, switches it to STATUS_OK.
            wrkInfo.StatusResultInfo = StatusResultInfo.STATUS_NG;

            // Reused as the out target of every lookup; it holds the parsed value, not a position
            // in the body.
            int wrkIndex = 0;

            // CGIからのレスポンスの文字列がnull、空の場合は、解析失敗として処理をする
            if (HttpStatusCode.OK == statusCode && !String.IsNullOrEmpty(cgi))
            {
                // ライブプレイ状態の取得
                if (StrFind("LIVE_PLAY=", STATUS_LF, cgi, out wrkIndex) == true)
                {
                    // The next key, REC=, goes through LineFind because the EM_REC= key also
                    // contains REC=. A search anywhere in the body would return whichever of the
                    // two lines comes first.
                    wrkInfo.LivePlay = wrkIndex;

                    // 録画状態の取得
                    if (LineFind("REC=", STATUS_LF, cgi, out wrkIndex) == true)
                    {
                        // REC= is also a substring of REC_01CH= only if written with an equals
                        // sign directly after REC, so REC_xxCH keys do not match it; the first
                        // line starting with REC= in the body is used.
                        wrkInfo.RecordChannelAll = wrkIndex;

                        // The three dictionaries are keyed by 1-based channel number. wrkRecCh can
                        // hold one more channel than the others when the loop stops part way
                        // through a channel.
                        Dictionary<int, int> wrkRecCh = new Dictionary<int, int>();
                        Dictionary<int, int> wrkAudioCameraCh = new Dictionary<int, int>();
                        Dictionary<int, int> wrkLiveAudioCh = new Dictionary<int, int>();

                        // Channel numbers are zero-padded with D2, so i=5 gives REC_05CH= and
                        // i=100 gives REC_100CH=. The loop stops at the first channel missing any
                        // of its three keys, so only an unbroken run from channel 1 is kept. A gap
                        // at channel 3 leaves channels 4 onward unread even if they are present.
                        // Missing channel keys never make the result NG.
                        for (int i = 1; i <= MAX_CAMCH; i++)
                        {
                            if (StrFind("REC_" + String.Format("{0:D2}", i) + "CH=", STATUS_LF, cgi, out wrkIndex) == false)
                            {
                                break;
                            }
                            wrkRecCh.Add(i, wrkIndex);

                            // For the body "LIVE_AUDIO_01CH=1\r\nAUDIO_01CH=2\r\n", LineFind
                            // searches for "\r\nAUDIO_01CH=". It finds that text right after the 1
                            // and yields 2, not the live-audio value 1.
                            if (LineFind("AUDIO_" + String.Format("{0:D2}", i) + "CH=", STATUS_LF, cgi, out wrkIndex) == false)
                            {
                                break;
                            }
                            wrkAudioCameraCh.Add(i, wrkIndex);

                            // LIVE_AUDIO_01CH= contains AUDIO_01CH=, so the AUDIO lookup only
                            // matches a key at the start of a line.
                            if (StrFind("LIVE_AUDIO_" + String.Format("{0:D2}", i) + "CH=", STATUS_LF, cgi, out wrkIndex) == false)
                            {
                                break;
                            }
                            wrkLiveAudioCh.Add(i, wrkIndex);

                        }
                        // Assigned even when empty, for example when REC_01CH= is absent from the
                        // body.
                        wrkInfo.RecordChannel = wrkRecCh;
                        wrkInfo.AudioCameraChannel = wrkAudioCameraCh;
                        wrkInfo.LiveAudioChannel = wrkLiveAudioCh;

                        // コピー検索中の取得
                        if (StrFind("COPY=", STATUS_LF, cgi, out wrkIndex) == true)
                        {
                            // Each scalar key below is searched from the start of the whole body,
                            // so the order of lines in the response does not matter, only that
                            // each key exists. The nesting only makes any missing key fall through
                            // to the NG return.
                            wrkInfo.Copy = wrkIndex;

                            // BUSY状態の取得
                            if (StrFind("BUSY=", STATUS_LF, cgi, out wrkIndex) == true)
                            {
                                wrkInfo.Busy = wrkIndex;

                                // delete中の取得
                                if (StrFind("DELETE=", STATUS_LF, cgi, out wrkIndex) == true)
                                {
                                    wrkInfo.Delete = wrkIndex;

                                    // アラーム検知状態の取得
                                    if (StrFind("ALARM=", STATUS_LF, cgi, out wrkIndex) == true)
                                    {
                                        wrkInfo.Alarm = wrkIndex;

                                        // エラー
                                        if (StrFind("ERR=", STATUS_LF, cgi, out wrkIndex) == true)
                                        {
                                            wrkInfo.Err = wrkIndex;

                                            // アラームメッセージ番号
                                            if (StrFind("ALARM_MSGNO=", STATUS_LF, cgi, out wrkIndex) == true)
                                            {
                                                wrkInfo.AlarmMsg = wrkIndex;

                                                // 再生モード
                                                if (StrFind("PLAY_MODE=", STATUS_LF, cgi, out wrkIndex) == true)
                                                {
                                                    wrkInfo.PlayMode = wrkIndex;

                                                    // 再生速度
                                                    if (StrFind("PLAY_SPEED=", STATUS_LF, cgi, out wrkIndex) == true)
                                                    {
                                                        wrkInfo.PlaySpeed = wrkIndex;

                                                        // sdデータ
                                                        if (StrFind("SD_DATA=", STATUS_LF, cgi, out wrkIndex) == true)
                                                        {
                                                            wrkInfo.ImageData = wrkIndex;

                                                            // sdボタン
                                                            if (StrFind("SD_BTN=", STATUS_LF, cgi, out wrkIndex) == true)
                                                            {
                                                                wrkInfo.SDRecordButton = wrkIndex;

                                                                // 非常録画停止状態
                                                                if (StrFind("EM_REC=", STATUS_LF, cgi, out wrkIndex) == true)
                                                                {
                                                                    wrkInfo.EmergencyRecord = wrkIndex;

                                                                    // アラーム停止状態
                                                                    if (StrFind("ALM_SUS=", STATUS_LF, cgi, out wrkIndex) == true)
                                                                    {
                                                                        wrkInfo.AlarmControl = wrkIndex;

                                                                        // SD再生モード
                                                                        if (StrFind("PLAY_SDMODE=", STATUS_LF, cgi, out wrkIndex) == true)
                                                                        {
                                                                            wrkInfo.SDPlayMode = wrkIndex;
                                                                            // Reached only when every scalar key in the chain
                                                                            // was found.
                                                                            wrkInfo.StatusResultInfo = StatusResultInfo.STATUS_OK;
                                                                            return (wrkInfo);
                                                                        }
                                                                    }
                                                                }
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }

                    }
                }
            }

            // A new object is built so that fields filled before a missing key are not returned
            // together with STATUS_NG.
            wrkInfo = new StatusInfoData();
            wrkInfo.StatusResultInfo = StatusResultInfo.STATUS_NG;
            return (wrkInfo);
        }

        /// <summary>
        /// 文字列までの文を抽出
        /// </summary>
        /// <param name="KeyWord">抽出開始キーワード</param>
        /// <param name="cgiRetStr">抽出範囲</param>
        /// <param name="info">抽出情報</param>
        /// <returns>true：抽出成功、false：抽出失敗</returns>
        private static Boolean StrFind(string KeyWord, string KeyWordEnd, string cgiRetStr, out int info)
        {
            // Takes the first occurrence of KeyWord and parses the text between it and the next
            // KeyWordEnd. For "COPY=1\r\nBUSY=2\r\n" and "BUSY=", the key is at 8, the remainder
            // is "2\r\n", the terminator is at 1, and info becomes 2.
            string bufStr = cgiRetStr;
            info = 0;
            int KeyWordCount = KeyWord.Length;
            // IndexOf(string) here compares with the current culture, unlike the ordinal
            // StartsWith in LineFind.
            int index = bufStr.IndexOf(KeyWord);
            if (index != -1 && KeyWordCount > 0)
            {
                bufStr = bufStr.Substring(index + KeyWordCount);
                int index2 = bufStr.IndexOf(KeyWordEnd);
                // An empty value (terminator right after the key) or a key with no CRLF after it
                // still returns true, with info 0. The second case arises when the key's line is
                // the last one and has no line break, as in "PLAY_SDMODE=1".
                if ((index2 > 0) && (index2 != -1))
                {
                    // int.Parse throws FormatException or OverflowException for text that is not a
                    // valid Int32, such as "ON" or a number above 2147483647. Nothing in this
                    // class catches it, so it propagates out of Analyze.
                    info = int.Parse(bufStr.Substring(0, index2));
                    return true;
                }
                else
                {
                    info = 0;
                    return true;
                }
            }
            return (false);
        }

        /// <summary>
        /// 行頭のキーワードから文を抽出
        /// </summary>
        private static Boolean LineFind(string KeyWord, string KeyWordEnd, string cgiRetStr, out int info)
        {
            // A key at the very start of the body has no CRLF before it, so it is searched as is.
            // Otherwise CRLF is prepended so that only a key beginning a line matches. In that
            // case the key length in StrFind includes the two CRLF characters, so the value still
            // begins right after the '='.
            if (cgiRetStr.StartsWith(KeyWord, StringComparison.Ordinal))
            {
                return StrFind(KeyWord, KeyWordEnd, cgiRetStr, out info);
            }
            return StrFind(KeyWordEnd + KeyWord, KeyWordEnd, cgiRetStr, out info);
        }
    }
}
