/*
 * Parses a CSV SMART report from the recorder into a dictionary of per-disk attribute lists on an
 * HDDSmartInfoCgiManager. GetCgiList splits the body into CRLF lines and reads each one through a
 * comma-delimited TextFieldParser. Analyze checks that the last row starts with "EXT5-9" and is as
 * wide as the header row. It takes the first row as column headers and the row starting with "ID"
 * as per-column disk names. Every other row with a Model value becomes a list of
 * HDDSmartInfoCGIData, and any exception during this work becomes ResponseErr.
 */
using Microsoft.VisualBasic.FileIO;
using Lorvolin.Bus.Asx.FW.APLogLib;
using Lorvolin.Bus.Asx.FW.CgiLib;
using Lorvolin.Bus.Asx.Logic.Equipments.Common;
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using System.Linq;

namespace Lorvolin.Bus.Asx.Logic.Equipments.briveBex
{

    /// <summary>
    /// briveBex用HDD SMART情報CSV CGI解析クラス
    /// </summary>
    public class HDDSmartInfoCSVCgiRetAnalyzer : ICgiRetAnalyzer
    {
        private const string TEXT_HTML_FORMAT = "<html>";
        /// <summary>
        /// Expected first field of the final CSV row; the check in Analyze treats its presence as a
        /// sign that the report arrived whole.
        /// </summary>
        private const string LAST_CGI_INFO = "EXT5-9";

        /// <summary>
        /// CgiResultをHDDSmartInfo形式に解析して返す
        /// </summary>
        /// <param name="cgi"></param>
        /// <param name="statusCode"></param>
        /// <param name="authenticationErr"></param>
        /// <returns></returns>
        public Object Analyze(string cgi, HttpStatusCode statusCode, bool authenticationErr)
        {
            APLog.Print("briveBex", APLog.LogLevel.TRACE,
                "HDDSmartInfoCSVCgiRetAnalyzer.Analyze()");

            // 初期化
            HDDSmartInfoCgiManager mgr = new HDDSmartInfoCgiManager();

            if (HttpStatusCode.OK == statusCode)
            {
                if (!String.IsNullOrEmpty(cgi))
                {
                    // A body beginning with "<html>" is an HTML page rather than CSV and is
                    // rejected as ResponseErr.
                    if (!cgi.StartsWith(TEXT_HTML_FORMAT))
                    {
                        try
                        {
                            List<List<string>> cgiInfoList = GetCgiList(cgi);
                            if (cgiInfoList != null && cgiInfoList.Count > 0)
                            {
                                string lastCgi = cgiInfoList.Last().First();
                                // The width check compares only the last row with the header; the
                                // other rows are checked one by one below.
                                if (lastCgi.Equals(LAST_CGI_INFO) && cgiInfoList.Last().Count == cgiInfoList.First().Count())
                                {
                                    List<string> csvGetInfo = cgiInfoList.First();        // Row name
                                    // If no row starts with "ID", diskName is null and the first
                                    // indexing into it throws, which the catch below turns into
                                    // ResponseErr.
                                    List<string> diskName = cgiInfoList.Find(x => x.First() == "ID");
                                    // Removing the header and ID rows leaves only disk rows to
                                    // loop over. Remove compares lists by reference, so only these
                                    // exact row objects are taken out.
                                    cgiInfoList.Remove(csvGetInfo);
                                    cgiInfoList.Remove(diskName);

                                    Dictionary<int, List<HDDSmartInfoCGIData>> hddSmartInfoCgiDataDic = new Dictionary<int, List<HDDSmartInfoCGIData>>();
                                    int diskIndex = 0;
                                    // Rows narrower or wider than the header, or with an empty
                                    // Model column, are skipped. A header without a "Model" column
                                    // makes IndexOf return -1, so the indexer throws and the
                                    // result ends as ResponseErr.
                                    foreach (List<string> diskInfo in cgiInfoList)
                                    {
                                        // 3701R:    EXT1が無い場合はModelがnullになっている
                                        if (diskInfo.Count == csvGetInfo.Count && !string.IsNullOrEmpty(diskInfo[csvGetInfo.IndexOf("Model")]))
                                        {
                                            List<HDDSmartInfoCGIData> info = new List<HDDSmartInfoCGIData>();
                                            // Each column i yields one item built from header
                                            // column i, ID-row column i and this row's column i.
                                            // For example, column 2 pairs csvGetInfo[2] and
                                            // diskName[2] with the row's third value.
                                            foreach (var item in diskInfo.Select((v, i) => new { v, i }))
                                            {
                                                // csvGetInfo, indexOrg, value
                                                info.Add(new HDDSmartInfoCGIData(csvGetInfo[item.i], diskName[item.i], item.v));
                                            }
                                            // diskIndex counts only accepted rows, so the keys run
                                            // 0, 1, 2 and so on without gaps even when rows were
                                            // skipped.
                                            hddSmartInfoCgiDataDic.Add(diskIndex, info);
                                            diskIndex++;
                                        }
                                    }

                                    mgr.HddSmartInfoCgiDataDic = hddSmartInfoCgiDataDic;

                                    // The result is Success even when no disk row passed the
                                    // filter, which leaves an empty dictionary.
                                    mgr.Result = HDDSmartResult.Success;
                                }
                                else
                                {
                                    mgr.Result = HDDSmartResult.ResponseErr;
                                }
                            }
                            else
                            {
                                mgr.Result = HDDSmartResult.ResponseErr;
                            }
                        }
                        catch (Exception)
                        {
                            mgr.Result = HDDSmartResult.ResponseErr;
                        }
                    }
                    else
                    {
                        mgr.Result = HDDSmartResult.ResponseErr;
                    }
                }
            }
            else
            {
                mgr.Result = HDDSmartResult.CgiAccessErr;
            }
            return mgr;
        }

        /// <summary>
        /// .csv形式のCGI取得値をList形式にして返す
        /// </summary>
        /// <param name="cgi"></param>
        /// <returns></returns>
        private List<List<string>> GetCgiList(string cgi)
        {
            List<List<string>> ret = new List<List<string>>();
            // カンマ含みはcsvとして認識する
            string[] cgiInfoArray = cgi.Split(new[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);
            foreach (string cgiInfo in cgiInfoArray)
            {
                // Each line is turned into bytes with the system default encoding and read back as
                // Shift_JIS by the parser. The parser honours quoted fields by default, so a comma
                // inside quotes stays within one field.
                using (var ms = new MemoryStream(Encoding.Default.GetBytes(cgiInfo)))
                using (TextFieldParser parser = new TextFieldParser(ms, Encoding.GetEncoding("shift_jis")))
                {
                    parser.TextFieldType = FieldType.Delimited;
                    parser.SetDelimiters(",");
                    // One parsed line becomes one row, and the outer list keeps line order, which
                    // Analyze relies on for First and Last.
                    ret.Add(parser.ReadFields().ToList());
                }
            }

            // A body made only of CRLFs yields an empty list, which Analyze rejects through its
            // Count check.
            return ret;
        }
    }
}
