/*
 * Appends timestamped lines to one UTF-8 log file and creates its folder when needed. Nothing is
 * written when logging was disabled at construction or while SharedInstance.InhibitLog is set.
 * Every write goes through Write(string) under a per-instance lock.
 */
using System;
using System.IO;
using System.Text;

namespace Lorvolin.Bus.AdminConsole.AcCommon
{
    /// <summary>
    /// アプリケーション動作ログ
    /// </summary>
    public class AppLogCtrl
    {
        /// <summary>
        /// ログレベル
        /// </summary>
        public enum LogLevel
        {
            INFO,
            WARNING,
            ERROR,
        }

        private readonly string m_path;
        private readonly bool m_enable;
        private readonly object m_lock = new object();

        /// <param name="path">ログファイルパス</param>
        /// <param name="enable">true:記録する</param>
        public AppLogCtrl(string path, bool enable)
        {
            m_path = path;
            m_enable = enable;
        }

        /// <summary>
        /// 1行書き込む
        /// </summary>
        public void Write(string text)
        {
            // Checked on every call, so InhibitLog can turn logging off and back on at run time.
            if (!m_enable || SharedInstance.InhibitLog)
            {
                return;
            }
            lock (m_lock)
            {
                try
                {
                    string dir = Path.GetDirectoryName(m_path);
                    // An empty directory part means a bare file name, which is written relative to
                    // the current directory without creating a folder.
                    if (!string.IsNullOrEmpty(dir) && !Directory.Exists(dir))
                    {
                        Directory.CreateDirectory(dir);
                    }
                    // Each line is local time to milliseconds, a tab, then the text. IO and access
                    // errors are swallowed, so a failed write only loses that line.
                    File.AppendAllText(m_path, DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss.fff") + "\t" + text + Environment.NewLine, Encoding.UTF8);
                }
                catch (IOException)
                {
                    // ログ書込み失敗は処理を止めない
                }
                catch (UnauthorizedAccessException)
                {
                }
            }
        }

        /// <summary>
        /// 操作ログ形式で書き込む
        /// </summary>
        public void Write(LogLevel level, string registName, string protocolMessage, string menuName,
                          string methodName, string message, string detail, string remarks)
        {
            // The eight fields are tab-joined in a fixed order, and string.Join turns a null field
            // into an empty string. The line always has seven separating tabs before it goes
            // through the same checks as Write(string).
            Write(string.Join("\t", new string[] { level.ToString(), registName, protocolMessage, menuName, methodName, message, detail, remarks }));
        }

        /// <summary>
        /// 旧形式（文字列のみ）で書き込む
        /// </summary>
        public void WriteOld(string text)
        {
            Write(text);
        }
    }
}
