/*
 * Writes tab-separated log lines for the whole process to a single append-mode file under the
 * common application data folder, opening it on the first write and keeping the writer in a static
 * field. The Print, PrintEx, Seq and Rnote methods all funnel into Write. The overloads that take
 * a level first compare it with _writableLevel, while the search-key overload and the sequence
 * methods write without a level check. One lock guards both the writer and the file-name suffix,
 * so SetId and Close can run from any thread, and the next Write reopens the file with the current
 * suffix.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Text;

namespace Lorvolin.Bus.Asx.FW.APLogLib
{
    /// <summary>
    /// アプリケーションログ。1プロセス1ファイルで、共通アプリケーションデータの
    /// Lorvolin/ASM300/log/&lt;プロセス名&gt;[_&lt;モニター番号&gt;_&lt;インデックス&gt;].log に追記する。
    /// </summary>
    public static class APLog
    {
        /// <summary>ログレベル。値が小さいほど重要（0:エラー 1:警告 2:情報 3:デバッグ 4:トレース）。</summary>
        public enum LogLevel : int
        {
            /// <summary>
            /// Many aliases share each value, so ToString on one of these values cannot be relied
            /// on to return a particular name. For that reason LevelName maps by number instead.
            /// </summary>
            FATAL = 0, Fatal = 0, _FATAL = 0, APLOG_FATAL = 0, FatalError = 0, CRIT = 0, Critical = 0, Severe = 0,
            ERROR = 0, Error = 0, ERR = 0, Err = 0, E = 0, E_ERROR = 0, ERROR_0 = 0, APLOG_ERROR = 0, LOG_ERROR = 0,
            CAT_ERR = 0, mcErr = 0, EXCEPTION = 0, Exception = 0, ExceptionFromAsync = 0, TraceError = 0, FORCE = 0,
            Always = 0, MaxHigh = 0, High = 0, TOP = 0,
            WARN = 1, Warn = 1, WARNING = 1, Warning = 1, LV_00_WARNING = 1, NOTICE = 1, Notice = 1, CONFIRM = 1, QUEST = 1,
            INFO = 2, Info = 2, info = 2, INF = 2, INFORM = 2, INFOMATION = 2, Infomation = 2, INFORMATION = 2,
            Information = 2, INFORMATION3 = 2, InfoEx = 2, LV_03_INFO = 2, mcInfo = 2, NORMAL = 2, Normal = 2, Middle = 2,
            Status = 2, Success = 2, Print = 2, Write = 2, LOG_ON = 2, Config = 2, IPType = 2, Snap = 2, INFO_AUTO_DUMP = 2,
            DEBUG = 3, Debug = 3, DBG = 3, DEBG = 3, Debug1 = 3, Debug_L1 = 3, LOG_DEBUG = 3, Log_DEBUG = 3, W_DEBUG = 3,
            DETAIL = 3, Detail = 3, DETAIL2 = 3, DETAIL_INFO = 3, FUNCTION_INFO = 3, Function = 3, Dump = 3, Low = 3,
            CHK = 3,
            PG_FLOW = 3, PRGFLOW = 3, Log3 = 3, LV0 = 3, Lv1 = 3, COW = 3, Down = 3, DUMMY = 3, UNKNOW = 3, UNKNOWN = 3,
            TRACE = 4, Trace = 4, Trace3 = 4, Tracep = 4, W_TRACE = 4, LV_TRACE = 4, _TRACE_LOW = 4, TRACE_METHOD_END = 4,
            mcTrace = 4, VERBOSE = 4, Verbose = 4, Fine = 4, MaxLow = 4, ALL = 4, All = 4,
            NONE = 9, None = 9, NonOutput = 9, Off = 9,
        }

        /// <summary>ログ種別</summary>
        public enum LogType { TRACE, STRACE }

        /// <summary>メッセージ種別</summary>
        public enum Message { TRACE }

        /// <summary>アプリケーションID</summary>
        public enum APP_ID { ASM300 }

        /// <summary>運用画面のログのアプリケーション名（APLogConstant.APPLICATIONNAME と同じ）</summary>
        public const string ASM300 = APLogConstant.APPLICATIONNAME;

        /// <summary>検索キー</summary>
        public enum LogSerchKey { Init }

        /// <summary>
        /// Both constants resolve to INFO (2), so they pass the same level check.
        /// </summary>
        public const LogLevel EL_BASIC = LogLevel.INFO;
        public const LogLevel EL_INFO = LogLevel.INFO;
        public const string LOG_ID_TRACE = "TRACE";
        public const string LOG_T_WCF_IN = "WCF_IN";
        public const string LOG_T_WCF_OUT = "WCF_OUT";

        /// <summary>この値以下のレベルを出力する（NONE は出力しない）。</summary>
        private static LogLevel _writableLevel = LogLevel.TRACE;
        /// <summary>
        /// This lock guards _writer and _id, and the Monitor lock it backs is re-entrant. That is
        /// why SetId can call Close while already holding it.
        /// </summary>
        private static readonly object _lock = new object();
        private static StreamWriter _writer;
        /// <summary>
        /// The suffix is empty by default, so the file is named after the process alone, as in
        /// &lt;process&gt;.log.
        /// </summary>
        private static string _id = string.Empty;

        /// <summary>ログ出力先フォルダ</summary>
        public static string LogFolder
        {
            get
            {
                return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData),
                                    "Lorvolin", "ASM300", "log");
            }
        }

        /// <summary>モニター番号とインデックスをログIDに設定する（LiveMonitorIP用）。</summary>
        public static void SetId(int monitorNo, int idx)
        {
            // The current file is closed first so that the next Write opens a new one with the new
            // suffix. For example, SetId(3, 1) sets "_3_1", and later lines go to
            // <process>_3_1.log.
            lock (_lock)
            {
                Close();
                _id = "_" + monitorNo + "_" + idx;
            }
        }

        public static bool CheckWritableApLogLevel(LogLevel level)
        {
            // A level passes when it is numerically at or below the threshold. With the default
            // TRACE (4), DEBUG (3) passes.
            return level != LogLevel.NONE && level <= _writableLevel;
        }

        public static void Print(string title, LogLevel level, string message)
        {
            // A level above the threshold returns without formatting anything. For example, TRACE
            // (4) is dropped when the threshold is INFO (2).
            if (level != LogLevel.NONE && level > _writableLevel)
            {
                return;
            }
            Write(LevelName(level), title, message);
        }

        private static string LevelName(LogLevel level)
        {
            // The index maps to a name, so every alias of 1, such as WARNING or LV_00_WARNING,
            // prints as "WARN". Any value outside 0 to 4 is written as its number.
            string[] names = { "ERROR", "WARN", "INFO", "DEBUG", "TRACE" };
            int index = (int)level;
            return index >= 0 && index < names.Length ? names[index] : index.ToString();
        }

        public static void Print(LogType type, LogLevel level, string message)
        {
            Print(type.ToString(), level, message);
        }

        public static void PrintEx(LogType type, LogLevel level, string message)
        {
            PrintEx(type.ToString(), level, message);
        }

        public static void Print(Message type, string message)
        {
            // The Message overload always logs at TRACE, so it is suppressed whenever the
            // threshold is below 4.
            Print(type.ToString(), LogLevel.TRACE, message);
        }

        public static void Print(string title, LogSerchKey key, string message)
        {
            // No level check is made here: the key's name, such as "Init", fills the level column.
            Write(key.ToString(), title, message);
        }

        public static void PrintEx(string title, LogLevel level, string message)
        {
            Print(title, level, message);
        }

        public static void PrintEx(APP_ID id, LogLevel level, string message)
        {
            Print(id.ToString(), level, message);
        }

        /// <summary>シーケンスログ：操作画面からライブモニターへの呼び出し</summary>
        public static void SeqArrowOpeToLiveIp(string message = null) { Sequence("OPE -> LIVEIP", message); }

        /// <summary>シーケンスログ：ライブモニターから操作画面への通知</summary>
        public static void SeqArrowLiveIpToOpe(string message = null) { Sequence("LIVEIP -> OPE", message); }

        /// <summary>シーケンスログ：ユーザーから操作画面への操作</summary>
        public static void SeqArrowUserToOpe(string message = null) { Sequence("USER -> OPE", message); }

        /// <summary>シーケンスログ：操作画面からユーザーへの表示</summary>
        public static void SeqArrowOpeToUser(string message = null) { Sequence("OPE -> USER", message); }

        /// <summary>シーケンスログ：ライブモニター内の処理</summary>
        public static void RnoteOverLIVEIP(string message = null) { Sequence("LIVEIP", message); }

        /// <summary>シーケンスログ：操作画面内の処理</summary>
        public static void RnoteOverOPE(string message = null) { Sequence("OPE", message); }

        /// <summary>シーケンスログ：ユーザーの操作</summary>
        public static void RnoteOverUSER(string message = null) { Sequence("USER", message); }

        private static void Sequence(string arrow, string message)
        {
            // Frame 0 is Sequence and frame 1 is the SeqArrow or RnoteOver wrapper, so frame 2 is
            // the code that called the wrapper. Calling Sequence from a different depth would log
            // the wrong method.
            StackFrame caller = new StackFrame(2);
            string method = caller.GetMethod() == null ? string.Empty : caller.GetMethod().Name;
            // For example, SeqArrowUserToOpe("click") called from OnClick writes level "SEQ",
            // title "USER -> OPE" and message "OnClick click".
            Write("SEQ", arrow, method + (message == null ? string.Empty : " " + message));
        }

        public static void Close()
        {
            lock (_lock)
            {
                if (_writer != null)
                {
                    // Dispose closes the file, and setting the field to null makes the next Write
                    // reopen it in append mode.
                    _writer.Dispose();
                    _writer = null;
                }
            }
        }

        private static void Write(string level, string title, string message)
        {
            // The line is formatted outside the lock to keep the locked section short. Its columns
            // are the timestamp, level, thread id, title and message, separated by tabs.
            string line = string.Format("{0:yyyy/MM/dd HH:mm:ss.fff}\t{1}\t{2}\t{3}\t{4}",
                DateTime.Now, level, System.Threading.Thread.CurrentThread.ManagedThreadId, title, message);
            lock (_lock)
            {
                try
                {
                    if (_writer == null)
                    {
                        // CreateDirectory does nothing if the folder already exists, so calling it
                        // on each reopen is harmless.
                        Directory.CreateDirectory(LogFolder);
                        string file = Path.Combine(LogFolder, Process.GetCurrentProcess().ProcessName + _id + ".log");
                        // Append mode keeps earlier lines. ReadWrite sharing lets other handles
                        // open the same file while this writer holds it, and AutoFlush pushes
                        // every line out immediately.
                        _writer = new StreamWriter(new FileStream(file, FileMode.Append, FileAccess.Write, FileShare.ReadWrite), Encoding.UTF8);
                        _writer.AutoFlush = true;
                    }
                    // If opening throws an IOException or UnauthorizedAccessException, _writer
                    // stays null and the next call tries to open the file again.
                    _writer.WriteLine(line);
                }
                catch (IOException)
                {
                    // ログ出力の失敗で処理を止めない
                }
                catch (UnauthorizedAccessException)
                {
                }
            }
        }
    }
}
