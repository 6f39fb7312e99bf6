/*
 * Parses a message of the form command?key=value&... into an ExternalCommandDataManager and sets
 * either Success with one data model or FailParamError with a localized message. The command name
 * chooses the model: system control, application control, alarm control or, for any other command,
 * a display-control model stored under a monitor ID. Query keys are upper-cased and their values
 * unescaped into a dictionary. Read supplies defaults and ReadItems splits list values. Parse
 * failures are caught in the constructor and reported with the name of the parameter being read,
 * and the outcome is read through ExternalCmdDataMng after construction.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using Lorvolin.Bus.Asx.FW.APLogLib;
using Lorvolin.Bus.Asx.FW.ExternalCommandLib.DataModel;
using Lorvolin.Bus.Asx.FW.HttpCommandLib;
using Lorvolin.Bus.Asx.FW.Properties;

namespace Lorvolin.Bus.Asx.FW.ExternalCommandLib.Manager
{
    /// <summary>
    /// 外部連携（リモートオブジェクト asmExternalMessage）で受けたメッセージの解析
    /// メッセージの書式: コマンド名(HttpCommandType)?キー=値&amp;... (キー: MONITOR=モニターID(MoniterId の値),
    /// GROUP, SEQUENCE, INTERVAL, SCREEN, JUDGE, POS=位置:カメラ番号,..., FRAME=位置:色:効果(0/1),...,
    /// DATE=yyyyMMddHHmmss, TITLE, MESSAGE, BOTTOM, SOUND=0/1)
    /// </summary>
    public class ExternalCommandAnalyzer
    {
        /// <summary>解析結果</summary>
        public ExternalCommandDataManager ExternalCmdDataMng { get; private set; }

        /// <summary>
        /// コンストラクタ：メッセージ（GET部）を解析する
        /// </summary>
        public ExternalCommandAnalyzer(string msg)
        {
            // Logs the raw message before any parsing, so rejected messages still appear in the
            // log.
            APLog.Print(nameof(ExternalCommandAnalyzer), APLog.LogLevel.Debug, "ExternalCommandAnalyzer() " + msg);
            ExternalCmdDataMng = new ExternalCommandDataManager();
            // The limit of 2 splits only at the first '?', so "END_AP" gives one part and any
            // later '?' stays inside the query text.
            string[] parts = msg.Split(new char[] { '?' }, 2);
            HttpCommandType command;
            // This Enum.TryParse overload is case-sensitive and also accepts numeric text, so "3"
            // succeeds even without a member of that value; None is rejected explicitly.
            if (!Enum.TryParse(parts[0], out command) || command == HttpCommandType.None)
            {
                ExternalCmdDataMng.AnalyzedResult = AnalyzedResult.FailParamError;
                // The format receives the command text exactly as sent.
                ExternalCmdDataMng.ErrorMessage = string.Format(Resources.EXTERNAL_RECEIVE_ERROR_MESSAGE_0046, parts[0]);
                return;
            }
            var query = new Dictionary<string, string>();
            // With no '?' the query is empty and yields no pairs; RemoveEmptyEntries drops the
            // empty piece in "A=1&&B".
            foreach (string item in (parts.Length > 1 ? parts[1] : "").Split(new char[] { '&' }, StringSplitOptions.RemoveEmptyEntries))
            {
                string[] pair = item.Split(new char[] { '=' }, 2);
                // Upper-casing lets "pos" and "POS" match; a repeated key keeps its last value; a
                // key with no '=' gets "". Unescaping happens before ReadItems splits, so "%2C"
                // acts as a list separator, and '+' is not turned into a space.
                query[pair[0].ToUpperInvariant()] = pair.Length > 1 ? Uri.UnescapeDataString(pair[1]) : "";
            }
            // Set before each parse so the catch can name the parameter that failed.
            string key = null;
            try
            {
                switch (command)
                {
                    case HttpCommandType.LOGON_OPE:
                    case HttpCommandType.LOGON_LIVE:
                    case HttpCommandType.POWER_RESTART:
                    case HttpCommandType.POWER_SHUTDOWN:
                        // These four commands carry only their type, and any query parameters are
                        // ignored.
                        ExternalCmdDataMng.SetSysCtlDataModel(new SystemControlDataModel() { CommandType = command });
                        break;
                    case HttpCommandType.END_AP:
                        ExternalCmdDataMng.SetAppCtlDataModel(new ApplicationControlDataModel() { CommandType = command });
                        break;
                    case HttpCommandType.WARNING_START:
                        var alarm = new AlarmControlDataModel() { CommandType = command };
                        // Passing the model's current value as the default keeps that value when
                        // the key is absent.
                        alarm.Title = Read(query, "TITLE", alarm.Title);
                        alarm.Message = Read(query, "MESSAGE", alarm.Message);
                        // DATE stays text here, whereas the display branch parses it.
                        alarm.Date = Read(query, "DATE", alarm.Date);
                        alarm.BottomMessage = Read(query, "BOTTOM", alarm.BottomMessage);
                        key = "SOUND";
                        // Only exactly "1" turns sound on; "true" or "2" give false without an
                        // error.
                        alarm.Sound = Read(query, key, "0") == "1";
                        ExternalCmdDataMng.SetAlmCtlDataModel(alarm);
                        break;
                    default:
                        // Every command not named above lands here, including commands that are
                        // not display commands.
                        var disp = new DisplayControlDataModel() { CommandType = command };
                        key = "MONITOR";
                        // An absent MONITOR gives 0, which is Operation; the cast does not check
                        // the value, so "9" yields an undefined MoniterId without an error.
                        var monId = (MoniterId)int.Parse(Read(query, key, "0"));
                        key = "GROUP";
                        // -1 is used only when GROUP is absent; "GROUP=" is present with an empty
                        // value, so int.Parse throws FormatException and the error names GROUP.
                        disp.GroupNo = int.Parse(Read(query, key, "-1"));
                        key = "SEQUENCE";
                        disp.SequenceNo = int.Parse(Read(query, key, "-1"));
                        key = "SCREEN";
                        disp.ScreenCount = int.Parse(Read(query, key, "-1"));
                        key = "INTERVAL";
                        disp.Interval = int.Parse(Read(query, key, "-1"));
                        key = "JUDGE";
                        disp.JudgeScreenType = int.Parse(Read(query, key, "-1"));
                        key = "POS";
                        // "POS=1:3,2:4" adds PosInfo(1,3) and PosInfo(2,4); items parsed before a
                        // bad one stay in the list even though the result becomes FailParamError.
                        foreach (string[] item in ReadItems(Read(query, key, ""), 2))
                        {
                            disp.PosInfos.Add(new PosInfo(int.Parse(item[0]), int.Parse(item[1])));
                        }
                        key = "FRAME";
                        foreach (string[] item in ReadItems(Read(query, key, ""), 3))
                        {
                            // "1:255:1" gives position 1, colour 255 and effect on; a negative
                            // colour throws OverflowException and any effect other than "1" means
                            // off.
                            disp.AlarmFrameInfos.Add(new AlarmFrameInfo(int.Parse(item[0]), UInt32.Parse(item[1]), item[2] == "1"));
                        }
                        key = "DATE";
                        // PlayDate is set only when DATE is present; otherwise it keeps the
                        // model's default.
                        if (query.ContainsKey(key))
                        {
                            // It needs exactly 14 digits in this order; a shorter value or an
                            // empty one throws FormatException, reported as DATE.
                            disp.PlayDate = DateTime.ParseExact(query[key], "yyyyMMddHHmmss", CultureInfo.InvariantCulture);
                        }
                        // The model is stored only after every parameter has parsed.
                        ExternalCmdDataMng.SetDispCtlDataModel(monId, disp);
                        break;
                }
                // Reached only when no parse exception occurred.
                ExternalCmdDataMng.AnalyzedResult = AnalyzedResult.Success;
            }
            catch (Exception ex) when (ex is FormatException || ex is OverflowException)
            {
                // Only FormatException and OverflowException are caught; any other exception
                // leaves the constructor.
                ExternalCmdDataMng.AnalyzedResult = AnalyzedResult.FailParamError;
                ExternalCmdDataMng.ErrorMessage = string.Format(Resources.EXTERNAL_RECEIVE_ERROR_MESSAGE_0012, key);
            }
        }

        /// <summary>
        /// Returns the stored value, even an empty one, whenever the key is present.
        /// </summary>
        private static string Read(Dictionary<string, string> query, string key, string defaultValue)
        {
            string value;
            return query.TryGetValue(key, out value) ? value : defaultValue;
        }

        /// <summary>
        /// Runs lazily as the caller's foreach pulls items. "1:3,,2:4" skips the empty entry, but
        /// "1:3:5" with a count of 2 throws FormatException carrying that item.
        /// </summary>
        private static IEnumerable<string[]> ReadItems(string value, int count)
        {
            foreach (string item in value.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
            {
                string[] parts = item.Split(':');
                if (parts.Length != count)
                {
                    throw new FormatException(item);
                }
                yield return parts;
            }
        }
    }
}
