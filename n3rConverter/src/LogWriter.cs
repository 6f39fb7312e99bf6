using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Xml;

namespace n3rConverter
{
    /// <summary>
    /// ログ書込みクラス
    /// Lines go to NDImageConverterLog_yyyyMMdd.log in the folder named by the N3RLOGDIR
    /// environment variable (the same folder the form cleans up). Each line starts with the text
    /// conf/logMessage.xml gives for its number; a number the file does not list is not written,
    /// and nothing is written before setLogMessage succeeds or while N3RLOGDIR is not set.
    /// </summary>
    internal class LogWriter
    {
        private const string N3RLOGDIR = "N3RLOGDIR";
        private const string N3RLOGFILEPRE = "NDImageConverterLog_";
        private const string N3RLOGEXT = ".log";
        /// <summary>
        /// 例外出力に使うメッセージ番号
        /// </summary>
        private const int EXCEPTION_ID = 9;

        private Dictionary<int, string> logMessage = null;
        private readonly object lockObj = new object();

        /// <summary>
        /// ログメッセージファイル読込
        /// </summary>
        /// <param name="fileName">ログメッセージファイル</param>
        /// <returns>true:読込成功、false:ファイル不正</returns>
        public bool setLogMessage(string fileName)
        {
            try
            {
                XmlDocument xmlDoc = new XmlDocument();
                xmlDoc.Load(fileName);

                Dictionary<int, string> dic = new Dictionary<int, string>();
                foreach (XmlElement el in xmlDoc.GetElementsByTagName("message"))
                {
                    int id;
                    if (!int.TryParse(el.GetAttribute("id"), out id))
                    {
                        return false;
                    }
                    dic[id] = el.InnerText;
                }
                if (dic.Count > 0)
                {
                    logMessage = dic;
                    return true;
                }
            }
            catch (Exception ex)
            {
                Trace.WriteLine(ex.Message);
            }
            return false;
        }

        public void output(LogLevel level, string message)
        {
            output((int)level, message);
        }

        public void output(int id, string message)
        {
            if (logMessage != null && logMessage.ContainsKey(id))
            {
                write(logMessage[id] + " " + message);
            }
        }

        /// <summary>
        /// 例外情報出力
        /// </summary>
        public void output(string message, string stackTrace)
        {
            output(EXCEPTION_ID, message + Environment.NewLine + stackTrace);
        }

        private void write(string line)
        {
            string dir = Environment.GetEnvironmentVariable(N3RLOGDIR);
            if (string.IsNullOrEmpty(dir))
            {
                return;
            }
            string path = Path.Combine(dir, N3RLOGFILEPRE + DateTime.Now.ToString("yyyyMMdd", CultureInfo.InvariantCulture) + N3RLOGEXT);
            lock (lockObj)
            {
                try
                {
                    File.AppendAllText(path, DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss.fff", CultureInfo.InvariantCulture) + " " + line + Environment.NewLine);
                }
                catch (Exception ex)
                {
                    Trace.WriteLine(ex.Message);
                }
            }
        }
    }
}
