/*
 * Parses a device CGI reply of "KEY = value" lines into a daylight-saving record wrapped in
 * SummerInfoData, using AnalyzeHelper.Find with "\r\n" as the value terminator. It checks the HTTP
 * status, then requires S_TIME and TMZ, then reads ten numbered sets of ON_* and OFF_* date
 * fields, then 128 numbered TMZ entries. These are passed to the SummerInfoItem constructor. Each
 * missing key is logged under "briveBex" and leaves the result at an error value.
 */
using Lorvolin.Bus.Asx.FW.CgiLib;

namespace Lorvolin.Bus.Asx.Logic.Equipments.briveBex
{
    // CatalogInfoCallCgiRetAnalyzerを参考
    public class SummerInfoCgiRetAnalyzer : Bus.Asx.FW.CgiLib.ICgiRetAnalyzer
    {
        #region ICgiRetAnalyzerメンバ
        /// <summary>
        /// The result code moves from HttpStatusCodeErr to AnalyzeErr to Success as each stage
        /// passes; authenticationErr is not read here.
        /// </summary>
        public object Analyze(string cgi, System.Net.HttpStatusCode statusCode, bool authenticationErr)
        {
            CatalogInfoCallCgiResult result = CatalogInfoCallCgiResult.HttpStatusCodeErr;
            SummerInfoItem info = null;

            // HTTPのステータスチェック
            if (statusCode == System.Net.HttpStatusCode.OK)
            {
                // Once the status is OK, any later failure reports AnalyzeErr rather than
                // HttpStatusCodeErr.
                result = CatalogInfoCallCgiResult.AnalyzeErr;

                //- cgi分解説明
                // ex.
                // S_TIME = 60\r\n   //サマーのタイミング
                // OFF_DD2 = 31\r\n
                // OFF_M2 = 10\r\n
                // OFF_MM2 = 10\r\n
                // OFF_YY2 = 0\r\n
                // ON_DD2 = 30\r\n
                // ON_H2 = 0\r\n
                // ON_M2 = 0\r\n
                // ON_MM2 = 3\r\n
                // ON_YY2 = 0\r\n
                // TMZ = 0\r\n//タイムゾーン
                // TMZ1 = -720\r\n
                // TMZ10 = 180\r\n
                // TMZ100 = 750\r\n
                // TMZ101 = 765\r\n
                // TMZ102 = 780\r\n
                // TMZ103 = 795\r\n
                // TMZ104 = 825\r\n

                // キーとなる値を取得
                string sTime = AnalyzeHelper.Find(cgi, "S_TIME", "\r\n");
                // Without S_TIME nothing else is parsed; a missing key is only logged.
                if (sTime != null)
                {
                    // タイムゾーンの値
                    string tmz = AnalyzeHelper.Find(cgi, "TMZ", "\r\n");
                    if (tmz != null)
                    {
                        // Each prefix gets a 1-based set number appended, and its position fixes
                        // the column in the date arrays: index 0 is the year, 4 is the minute.
                        string[] ON_names = new string[] { "ON_YY", "ON_MM", "ON_DD", "ON_H", "ON_M" };
                        string[] OFF_names = new string[] { "OFF_YY", "OFF_MM", "OFF_DD", "OFF_H", "OFF_M" };

                        // 取得値格納
                        string[][] sOnDate = new string[10][];
                        string[][] sOffDate = new string[10][];
                        // Cleared on the first missing field; the outer loop tests it, so no
                        // further sets are started.
                        bool getDataFlg = true;
                        // Reads exactly ten ON/OFF sets, numbered 1 to 10 in the key names.
                        for (int i = 0; i < 10 && getDataFlg; i++)
                        {
                            //初期化
                            sOnDate[i] = new string[OFF_names.Length];

                            //取得
                            for (int count = 0; count < ON_names.Length; count++)
                            {
                                // For i = 0 and count = 0 this builds "ON_YY1"; for i = 9 and
                                // count = 4 it builds "ON_M10".
                                string name = ON_names[count] + (i + 1).ToString();
                                string s = AnalyzeHelper.Find(cgi, name, "\r\n");
                                if (s != null)
                                {
                                    sOnDate[i][count] = s;
                                }
                                else
                                {
                                    Bus.Asx.FW.APLogLib.APLog.Print("briveBex", Bus.Asx.FW.APLogLib.APLog.LogLevel.ERROR, "SummerInfoCgiRetAnalyzer " + name + "不正(null)");
                                    // Ends this ON scan; the outer loop condition then stops any
                                    // further sets.
                                    getDataFlg = false;
                                    break;
                                }
                            }

                            //初期化
                            sOffDate[i] = new string[OFF_names.Length];

                            //取得
                            for (int count = 0; count < OFF_names.Length; count++)
                            {
                                string name = OFF_names[count] + (i + 1).ToString();
                                string s = AnalyzeHelper.Find(cgi, name, "\r\n");
                                if (s != null)
                                {
                                    sOffDate[i][count] = s;
                                }
                                else
                                {
                                    Bus.Asx.FW.APLogLib.APLog.Print("briveBex", Bus.Asx.FW.APLogLib.APLog.LogLevel.ERROR, "SummerInfoCgiRetAnalyzer " + name + "不正(null)");
                                    getDataFlg = false;
                                    break;
                                }
                            }

                        }

                        // The timezone table is read only when all ten ON/OFF sets were found.
                        if (getDataFlg)
                        {
                            //機種依存。サマータイムごとに値が持つ
                            string[] sTimezoneDate = new string[128];
                            // Keys run from TMZ1 at i = 0 to TMZ128 at i = 127, stored in order.
                            for (int i = 0; i < 128; i++)
                            {
                                string name = "TMZ" + (i + 1).ToString();
                                string s = AnalyzeHelper.Find(cgi, name, "\r\n");
                                if (s != null)
                                {
                                    sTimezoneDate[i] = s;
                                }
                                else
                                {
                                    Bus.Asx.FW.APLogLib.APLog.Print("briveBex", Bus.Asx.FW.APLogLib.APLog.LogLevel.ERROR, "SummerInfoCgiRetAnalyzer " + name + "不正(null)");
                                    getDataFlg = false;
                                    break;
                                }
                            }

                            // The constructor may reject the values with ArgumentException. That
                            // is logged, and result stays AnalyzeErr with info null.
                            try
                            {
                                //サマー自動調整
                                info = new SummerInfoItem(tmz, sTime, sOnDate, sOffDate, sTimezoneDate, TimeZoneType.SummerDaylightSavingTime);
                                result = CatalogInfoCallCgiResult.Success;
                            }
                            catch (System.ArgumentException ex)
                            {
                                Bus.Asx.FW.APLogLib.APLog.Print("briveBex", Bus.Asx.FW.APLogLib.APLog.LogLevel.ERROR, "SummerInfoCgiRetAnalyzer ex=" + ex.Message);
                            }
                        }
                    }
                    else
                    {
                        Bus.Asx.FW.APLogLib.APLog.Print("briveBex", Bus.Asx.FW.APLogLib.APLog.LogLevel.ERROR, "SummerInfoCgiRetAnalyzer TMZ不正(null)");
                    }
                }
                else
                {
                    Bus.Asx.FW.APLogLib.APLog.Print("briveBex", Bus.Asx.FW.APLogLib.APLog.LogLevel.ERROR, "SummerInfoCgiRetAnalyzer S_TIME不正(null)");
                }
            }

            // A wrapper is returned on every path; info is null unless the constructor succeeded.
            return new SummerInfoData(result, info);
        }
        #endregion
    }
}
