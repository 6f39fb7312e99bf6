/*
 * Turns a recorder's key=value CGI response into per-disk-slot recording data, wrapped in an
 * HDDSmartInfoCgiManager. Analyze crosses six disk names with nine slot numbers. For each pair it
 * uses StrFind to pull the capacity, start time and end time values, each ending at a CRLF. A slot
 * is kept when any one of those three values parses. The resulting list goes on the manager with a
 * Success result, while an empty body or a non-OK status sets an error result and no list.
 */
using Lorvolin.Bus.Asx.FW.APLogLib;
using Lorvolin.Bus.Asx.FW.CgiLib;
using Lorvolin.Bus.Asx.Logic.Equipments.Common;
using System.Net;
using System.Collections.Generic;
using System;
using System.Globalization;

namespace Lorvolin.Bus.Asx.Logic.Equipments.briveBex
{
    /// <summary>
    /// 映像記録機本体の各ディスク の録画の開始・終了時刻および HDD の容量取得対象の解析を行います。
    /// </summary>
    public class HDDRecordingInfoCgiRetAnalyzer : ICgiRetAnalyzer
    {
        /// <summary>
        /// Terminator for every value: a value runs from just after its "=" up to the next CRLF.
        /// </summary>
        private const string STATUS_LF = "\r\n";
        /// <summary>
        /// Crossed with SLOT_NUMBER_LIST below, this gives 54 key suffixes, from "MAIN_DISK1"
        /// through "EXT5_DISK9".
        /// </summary>
        private readonly List<string> DISK_NAME_LIST = new List<string> { "MAIN", "EXT1", "EXT2", "EXT3", "EXT4", "EXT5" };
        private readonly List<int> SLOT_NUMBER_LIST = new List<int> { 1, 2, 3, 4, 5, 6, 7, 8, 9 };

        /// <summary>
        /// CgiResultをHDDRecordingInfo形式に解析して返す
        /// </summary>
        /// <param name="cgi"></param>
        /// <param name="statusCode"></param>
        /// <param name="authenticationErr"></param>
        /// <returns></returns>
        public Object Analyze(string cgi, HttpStatusCode statusCode, bool authenticationErr)
        {
            APLog.Print("briveBex", APLog.LogLevel.TRACE,
                "HDDRecordingInfoCgiRetAnalyzer.Analyze()");

            // 初期化
            HDDSmartInfoCgiManager mgr = new HDDSmartInfoCgiManager();

            // Only a 200 response is parsed; any other status gives CgiAccessErr with no list.
            if (HttpStatusCode.OK == statusCode)
            {
                if (!String.IsNullOrEmpty(cgi))
                {
                    List<HDDRecordingInfoData> recInfoDataList = new List<HDDRecordingInfoData>();
                    foreach (string diskName in DISK_NAME_LIST)
                    {
                        foreach (int slotNumber in SLOT_NUMBER_LIST)
                        {
                            string value = String.Empty;
                            bool isVaildValue = false;

                            // The entry name joins disk and slot with a hyphen, e.g. "EXT2-3",
                            // while the CGI keys use the form "EXT2_DISK3".
                            string name = diskName + "-" + slotNumber;
                            // 容量
                            int capacity = 0;
                            // A capacity of "-", a non-number, or a value of zero or less leaves
                            // capacity at 0 and does not by itself mark the slot as present.
                            if (this.StrFind(String.Format(@"HDD_CAPACITY_{0}_DISK{1}=", diskName, slotNumber), STATUS_LF, cgi, out value)
                                && value != "-" && Int32.TryParse(value, out capacity) && capacity > 0)
                            {
                                isVaildValue = true;
                            }

                            // 残空き容量
                            int freeSpace = 0;

                            // 開始日時
                            DateTime startTime = DateTime.MinValue;
                            // The value must match yyMMddHHmm exactly under the invariant culture:
                            // two digits each for year, month, day, hour and minute, with no
                            // seconds. A value that fails to parse leaves DateTime.MinValue.
                            if (this.StrFind(String.Format(@"HDD_STARTTIME_{0}_DISK{1}=", diskName, slotNumber), STATUS_LF, cgi, out value)
                                && !String.IsNullOrEmpty(value) && DateTime.TryParseExact(value, "yyMMddHHmm", CultureInfo.InvariantCulture, DateTimeStyles.None, out startTime))
                            {
                                isVaildValue = true;
                            }

                            // 終了日時
                            DateTime endTime = DateTime.MinValue;
                            if (this.StrFind(String.Format(@"HDD_ENDTIME_{0}_DISK{1}=", diskName, slotNumber), STATUS_LF, cgi, out value)
                                && !String.IsNullOrEmpty(value) && DateTime.TryParseExact(value, "yyMMddHHmm", CultureInfo.InvariantCulture, DateTimeStyles.None, out endTime))
                            {
                                isVaildValue = true;
                            }

                            DateTime validStartTime = DateTime.MinValue;
                            DateTime validEndTime = DateTime.MinValue;
                            if (validStartTime == DateTime.MinValue) { validStartTime = startTime; }
                            if (validEndTime == DateTime.MinValue) { validEndTime = endTime; }

                            // A slot is listed if capacity or either time parsed, so a slot with
                            // times but no capacity still appears, with capacity 0.
                            if (isVaildValue)
                            {
                                recInfoDataList.Add(new HDDRecordingInfoData(name, capacity, freeSpace, startTime, endTime, validStartTime, validEndTime));
                            }
                        }
                    }
                    // The list may be empty when no slot matched, and the result is still Success.
                    mgr.HddRecordingInfoDataList = recInfoDataList;
                    mgr.Result = HDDSmartResult.Success;
                }
                else
                {
                    // A 200 response with an empty body is treated as a malformed response.
                    mgr.Result = HDDSmartResult.ResponseErr;
                }
            }
            else
            {
                mgr.Result = HDDSmartResult.CgiAccessErr;
            }
            return mgr;
        }

        /// <summary>
        /// 抜き取り
        /// </summary>
        /// <param name="KeyWord"></param>
        /// <param name="KeyWordEnd"></param>
        /// <param name="cgiRetStr"></param>
        /// <param name="info"></param>
        /// <returns></returns>
        private bool StrFind(string KeyWord, string KeyWordEnd, string cgiRetStr, out string info)
        {
            APLog.Print("briveBex", APLog.LogLevel.TRACE,
                "HDDSmartInfoCSIDCgiRetAnalyzer.StrFind()");

            string strWork = cgiRetStr;
            info = String.Empty;

            int nLen = KeyWord.Length;
            // Only the first occurrence of the key in the response is used.
            int nPos = strWork.IndexOf(KeyWord);
            if ((-1 < nPos) && (0 < nLen))
            {
                // Everything up to and including the key is dropped, so the terminator search
                // starts at the value itself.
                strWork = strWork.Substring(nPos + nLen);
                int nPosLF = strWork.IndexOf(KeyWordEnd);
                // nPosLF must be above zero. A value that is empty (terminator right after the
                // key) and a value with no terminator after it both return false, with info left
                // empty.
                if ((0 < nPosLF) && (-1 != nPosLF))
                {
                    info = strWork.Substring(0, nPosLF);
                    return true;
                }
            }
            return false;
        }
    }
}
