/*
 * Appends one line per call to a fixed Shift_JIS text log, prefixed with the calling member's
 * name. A shared lock keeps concurrent calls from interleaving their writes or opening the file at
 * the same time.
 */
using System;
using System.Text;
using System.IO;
using System.Runtime.CompilerServices;

namespace Lorvolin.Bus.Asx.Logic.ASDBService
{
    /// <summary>
    /// ASDBログ
    /// </summary>
    public static class ASDBLog
    {
        private static Object _lock = new Object();

        /// <summary>
        /// The compiler fills propertyName with the caller's name, so callers normally pass only
        /// txt; a null txt writes just the name and separator.
        /// </summary>
        public static void WriteLog(string txt = null, [CallerMemberName] string propertyName = null)
        {
            lock (_lock)
            {
                StreamWriter f = null;

                try
                {
                    f = new StreamWriter("C:\\test\\ASDB.txt", true, Encoding.GetEncoding("shift_jis"));
                    f.Write(propertyName + " : " + txt + "\n");
                }
                catch (IOException)
                {
                }
                catch (UnauthorizedAccessException)
                {
                }
                finally
                {
                    if (f != null)
                    {
                        f.Close();
                        f.Dispose();
                        f = null;
                    }
                }
            }
        }
    }
}
