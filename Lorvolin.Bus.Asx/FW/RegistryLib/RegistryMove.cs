/*
 * Supports moving an install from the old registry and folder location to the new one. Whether the
 * new HKEY_LOCAL_MACHINE key exists decides which path every LocalMachine read and write uses.
 * RegistryFolder and RegistryPlugin use the same choice through FileMoveInstallPass. The
 * machine-wide move state, the times and the byte counts are read from that chosen key, while the
 * per-user state lives under the new path in HKEY_CURRENT_USER. The copy and delete helpers log
 * any exception through APLog and return false instead of throwing.
 */
using Microsoft.Win32;
using Lorvolin.Bus.Asx.FW.APLogLib;
using System;
using System.Globalization;
using System.IO;

namespace Lorvolin.Bus.Asx.FW.RegistryLib
{
    /// <summary>
    /// インストール先移動（旧フォルダ名から新フォルダ名へのファイル・レジストリ移動）クラス
    /// </summary>
    public class RegistryMove
    {
        /// <summary>
        /// 旧インストールのレジストリパス
        /// </summary>
        private const string OLD_PASS = @"SOFTWARE\Lorvolin\ASM300";

        /// <summary>
        /// 移動後インストールのレジストリパス
        /// </summary>
        private const string NEW_PASS = @"SOFTWARE\garsaVik\ASM300";

        /// <summary>
        /// 移動状態の値名
        /// </summary>
        private const string KEY_FILE_MOVE_STATE = @"FileMoveState";

        /// <summary>
        /// 言語設定の値名
        /// </summary>
        private const string KEY_LANGUAGE = @"LanguageSetting";

        /// <summary>
        /// バージョンアップ後初回起動の時刻・ファイル移動の開始時刻・移動する総バイト数・移動済みバイト数の値名
        /// （開始時刻と両バイト数はファイルを移動する側が書く）
        /// </summary>
        private const string KEY_OPE_FIRST_TIME = @"FileMoveOpeFirstTime";
        /// <summary>
        /// These values, like KEY_OPE_FIRST_TIME, live in the key chosen by FileMoveInstallPass.
        /// </summary>
        private const string KEY_START_TIME = @"FileMoveStartTime";
        private const string KEY_TOTAL_SIZE = @"FileMoveTotalSize";
        private const string KEY_MOVED_SIZE = @"FileMoveMovedSize";

        /// <summary>
        /// ユーザーファイルの旧・新フォルダ（AppData の Roaming/Local の下）
        /// </summary>
        private const string OLD_USER_FOLDER = @"Lorvolin\ASM300";
        /// <summary>
        /// Joined with the Roaming or Local AppData folder by Path.Combine.
        /// </summary>
        private const string NEW_USER_FOLDER = @"garsaVik\ASM300";

        /// <summary>
        /// ファイル移動状態
        /// </summary>
        public enum FileMoveState : int
        {
            /// <summary>移動済（移動先に存在しない＝移動するものが無い）</summary>
            Skip = 0,
            /// <summary>
            /// NoMove and AlreadyDone share the value 0 with Skip, so a stored 0 compares equal to
            /// all three.
            /// </summary>
            NoMove = Skip,
            AlreadyDone = Skip,

            /// <summary>移動済（移動先に存在する）</summary>
            Finish = 1,
            /// <summary>
            /// MoveOk and Success are the same value 1 as Finish.
            /// </summary>
            MoveOk = Finish,
            Success = Finish,

            /// <summary>不明（どの更新でもこの状態にはならない）</summary>
            None = 2,

            /// <summary>更新未実行</summary>
            NotExecute = 3,
            /// <summary>
            /// Uncompleted is the same value 3.
            /// </summary>
            Uncompleted = NotExecute,

            /// <summary>異常</summary>
            Error = 4,
            /// <summary>
            /// Fail is the same value 4.
            /// </summary>
            Fail = Error,

            /// <summary>ファイル移動中</summary>
            FileMove = 5,

            /// <summary>共有フォルダ調整中</summary>
            FileMoveSharing = 6,

            /// <summary>ファイル削除失敗</summary>
            FileError = 7,

            /// <summary>レジストリ移動失敗</summary>
            RegistoryMoveError = 8,

            /// <summary>ユーザーファイルコピー失敗</summary>
            CopyUserFileError = 9,
        }

        /// <summary>
        /// 移動後のインストールかを返す（移動後のレジストリキーがあればtrue）
        /// </summary>
        public static bool GetFileMoveInstallRegistry()
        {
            // Any exception while opening the key, such as missing access rights, is logged and
            // treated as "not moved". Every path choice then falls back to the old path.
            try
            {
                using (RegistryKey key = Registry.LocalMachine.OpenSubKey(NEW_PASS))
                {
                    return key != null;
                }
            }
            catch (Exception ex)
            {
                APLog.PrintEx("ASM300", APLog.LogLevel.Error, "ex=" + ex.Message);
                return false;
            }
        }

        /// <summary>
        /// インストール状態に合ったパスを返す
        /// </summary>
        /// <param name="oldPass">移動前のパス</param>
        /// <param name="newPass">移動後のパス</param>
        public static string FileMoveInstallPass(string oldPass, string newPass)
        {
            // Each call opens the registry again, so the answer follows the current state of the
            // machine.
            return GetFileMoveInstallRegistry() ? newPass : oldPass;
        }

        /// <summary>
        /// ローカルマシンのファイル移動状態を取得する（値がなければ移動するものが無い＝Skip）
        /// </summary>
        public static FileMoveState GetFileMoveStateLocalMachine()
        {
            // A missing key or value gives Skip (0). A stored number is cast to the enum without a
            // range check.
            using (RegistryKey key = Registry.LocalMachine.OpenSubKey(FileMoveInstallPass(OLD_PASS, NEW_PASS)))
            {
                object value = key == null ? null : key.GetValue(KEY_FILE_MOVE_STATE);
                return value == null ? FileMoveState.Skip : (FileMoveState)Convert.ToInt32(value);
            }
        }

        /// <summary>
        /// 言語設定を取得する
        /// </summary>
        public static string GetLanguageSetting()
        {
            // Read through the RegistryFolder cache, so this returns the value as of the first
            // load or the last Reload, and null if the value is absent.
            return RegistryFolder.Instance.GetKey(RegistryFolder.SETTING_KEY_NAME).GetStringValue(KEY_LANGUAGE);
        }
        /// <summary>
        /// バージョンアップ後初回起動の時刻を取得する（無ければ DateTime.MinValue）
        /// </summary>
        public static DateTime GetFileMoveOpeFirstTime()
        {
            // DateTime.MinValue when the value is absent or cannot be parsed.
            return GetTimeLocalMachine(KEY_OPE_FIRST_TIME);
        }

        /// <summary>
        /// ファイル移動の開始時刻を取得する（無ければ DateTime.MinValue）
        /// </summary>
        public static DateTime GetFileMoveStartTime()
        {
            return GetTimeLocalMachine(KEY_START_TIME);
        }

        /// <summary>
        /// バージョンアップ後初回起動の時刻を保存する
        /// </summary>
        public static void SetFileMoveOpeFirstTime(DateTime time)
        {
            using (RegistryKey key = Registry.LocalMachine.CreateSubKey(FileMoveInstallPass(OLD_PASS, NEW_PASS)))
            {
                // Stored in the round-trip "o" format, which GetTimeLocalMachine parses with
                // RoundtripKind so that DateTimeKind survives.
                key.SetValue(KEY_OPE_FIRST_TIME, time.ToString("o", CultureInfo.InvariantCulture));
            }
        }

        /// <summary>
        /// バージョンアップ後初回起動の時刻を削除する
        /// </summary>
        /// <param name="throwOnMissingValue">値が無いときに例外とするか</param>
        public static void DelFileMoveOpeFirstTime(bool throwOnMissingValue)
        {
            // Opened writable. If the key is absent nothing happens. If the value is absent and
            // throwOnMissingValue is true, DeleteValue throws ArgumentException.
            using (RegistryKey key = Registry.LocalMachine.OpenSubKey(FileMoveInstallPass(OLD_PASS, NEW_PASS), true))
            {
                if (key != null)
                {
                    key.DeleteValue(KEY_OPE_FIRST_TIME, throwOnMissingValue);
                }
            }
        }

        /// <summary>
        /// ファイル移動の残り時間（秒）を開始時刻からの移動の速さで求める（求められないときは-1）
        /// </summary>
        public static int GetRemainingTime()
        {
            // Preset to -1 because GetProgress leaves these untouched when no total size is
            // stored.
            long remain = -1;
            double progress = -1;
            double speed = -1;
            GetProgress(GetFileMoveStartTime(), ref remain, ref progress, ref speed);
            return (int)remain;
        }

        /// <summary>
        /// ファイル移動の進捗を求める。総バイト数が無いときは何も変えない
        /// </summary>
        /// <param name="since">速さを測り始めた時刻</param>
        /// <param name="remain">残り時間（秒。求められないときは-1）</param>
        /// <param name="progress">進捗（%）</param>
        /// <param name="speed">速さ（バイト/秒。求められないときは-1）</param>
        public static void GetProgress(DateTime since, ref long remain, ref double progress, ref double speed)
        {
            // Each is -1 when its value is absent.
            long total = GetSizeLocalMachine(KEY_TOTAL_SIZE);
            long moved = GetSizeLocalMachine(KEY_MOVED_SIZE);
            // Zero, negative or missing totals return before any output is changed, which also
            // avoids dividing by zero.
            if (total <= 0)
            {
                return;
            }
            // Example: total 1000 and moved 250 give 25. A moved count above the total is clamped
            // to 100, and a missing moved count (-1) counts as 0.
            progress = Math.Min(100.0, Math.Max(0, moved) * 100.0 / total);
            double seconds = (DateTime.Now - since).TotalSeconds;
            // Needs a real start time, positive elapsed time and some bytes moved. Example: 250
            // bytes in 50 seconds gives 5 bytes per second.
            speed = (since != DateTime.MinValue && seconds > 0 && moved > 0) ? moved / seconds : -1;
            // Continuing the example: (1000 - 250) / 5 = 150 seconds, truncated to a whole number.
            remain = speed > 0 ? (long)(Math.Max(0, total - moved) / speed) : -1;
        }

        /// <summary>
        /// カレントユーザーのファイル移動状態を取得する（値がなければ未実行＝None）
        /// </summary>
        public static FileMoveState GetFileMoveStateCurrentUser()
        {
            // Always the new path under HKEY_CURRENT_USER. A missing value gives None (2), unlike
            // the Skip default used for the machine state.
            using (RegistryKey key = Registry.CurrentUser.OpenSubKey(NEW_PASS))
            {
                object value = key == null ? null : key.GetValue(KEY_FILE_MOVE_STATE);
                return value == null ? FileMoveState.None : (FileMoveState)Convert.ToInt32(value);
            }
        }

        /// <summary>
        /// カレントユーザーのファイル移動状態を保存する
        /// </summary>
        public static void SetFileMoveStateCurrentUser(FileMoveState state)
        {
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(NEW_PASS))
            {
                // Stored as DWord so the Convert.ToInt32 in GetFileMoveStateCurrentUser reads it
                // back.
                key.SetValue(KEY_FILE_MOVE_STATE, (int)state, RegistryValueKind.DWord);
            }
        }

        /// <summary>
        /// カレントユーザーのファイル移動状態を削除する
        /// </summary>
        public static void DeleteFileMoveStateCurrentUser()
        {
            using (RegistryKey key = Registry.CurrentUser.OpenSubKey(NEW_PASS, true))
            {
                if (key != null)
                {
                    // Passing false means an absent value is not an error.
                    key.DeleteValue(KEY_FILE_MOVE_STATE, false);
                }
            }
        }

        /// <summary>
        /// カレントユーザーのレジストリを旧パスから新パスへコピーする（旧パスが無ければコピーするものが無い）
        /// </summary>
        public static bool CopyRegistoryCurrentUser()
        {
            try
            {
                // With no old key nothing is copied, and the method still returns true.
                using (RegistryKey oldKey = Registry.CurrentUser.OpenSubKey(OLD_PASS))
                {
                    if (oldKey != null)
                    {
                        // CreateSubKey opens the key if it exists. Values with the same names are
                        // overwritten and any other values are kept.
                        using (RegistryKey newKey = Registry.CurrentUser.CreateSubKey(NEW_PASS))
                        {
                            CopyKey(oldKey, newKey);
                        }
                    }
                }
                return true;
            }
            catch (Exception ex)
            {
                APLog.PrintEx("ASM300", APLog.LogLevel.Error, "ex=" + ex.Message);
                return false;
            }
        }

        /// <summary>
        /// カレントユーザーの旧パスのレジストリを削除する
        /// </summary>
        public static bool DeleteRegistoryCurrentUser()
        {
            try
            {
                // Passing false means a missing old key is not an error. The whole subtree is
                // removed.
                Registry.CurrentUser.DeleteSubKeyTree(OLD_PASS, false);
                return true;
            }
            catch (Exception ex)
            {
                APLog.PrintEx("ASM300", APLog.LogLevel.Error, "ex=" + ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Roaming のユーザーファイルを旧フォルダから新フォルダへコピーする（旧フォルダが無ければコピーするものが無い）
        /// </summary>
        public static bool CopyDirectoryRoaming(out string errMessage)
        {
            errMessage = null;
            try
            {
                // Only the Roaming (ApplicationData) folder is copied here.
                string roaming = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
                CopyDirectory(Path.Combine(roaming, OLD_USER_FOLDER), Path.Combine(roaming, NEW_USER_FOLDER));
                return true;
            }
            catch (Exception ex)
            {
                // The caller gets the exception text. It stays null on success.
                errMessage = ex.Message;
                APLog.PrintEx("ASM300", APLog.LogLevel.Error, "ex=" + ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Local の旧フォルダのユーザーファイルを削除する
        /// </summary>
        public static bool DeleteLocalUserFilesDirectory()
        {
            try
            {
                // The old folder under LocalApplicationData is deleted with all its contents. An
                // absent folder still returns true.
                string path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), OLD_USER_FOLDER);
                if (Directory.Exists(path))
                {
                    Directory.Delete(path, true);
                }
                return true;
            }
            catch (Exception ex)
            {
                APLog.PrintEx("ASM300", APLog.LogLevel.Error, "ex=" + ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Reads one timestamp from the chosen HKEY_LOCAL_MACHINE key, parsing it with the
        /// invariant culture and RoundtripKind to match the "o" text written by
        /// SetFileMoveOpeFirstTime. Missing or unparsable text gives DateTime.MinValue.
        /// </summary>
        private static DateTime GetTimeLocalMachine(string name)
        {
            using (RegistryKey key = Registry.LocalMachine.OpenSubKey(FileMoveInstallPass(OLD_PASS, NEW_PASS)))
            {
                DateTime time;
                object value = key == null ? null : key.GetValue(name);
                return value != null && DateTime.TryParse(value.ToString(), CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind, out time) ? time : DateTime.MinValue;
            }
        }

        /// <summary>
        /// Reads one size value from the chosen key, or -1 when it is absent. Convert.ToInt64
        /// accepts DWord or QWord numbers and numeric strings.
        /// </summary>
        private static long GetSizeLocalMachine(string name)
        {
            using (RegistryKey key = Registry.LocalMachine.OpenSubKey(FileMoveInstallPass(OLD_PASS, NEW_PASS)))
            {
                object value = key == null ? null : key.GetValue(name);
                return value == null ? -1 : Convert.ToInt64(value);
            }
        }

        /// <summary>
        /// Copies recursively. First every value with its original kind, then each subkey
        /// depth-first, disposing each pair of opened keys after its subtree is done.
        /// </summary>
        private static void CopyKey(RegistryKey from, RegistryKey to)
        {
            foreach (string name in from.GetValueNames())
            {
                to.SetValue(name, from.GetValue(name), from.GetValueKind(name));
            }
            foreach (string name in from.GetSubKeyNames())
            {
                using (RegistryKey sub = from.OpenSubKey(name))
                using (RegistryKey copy = to.CreateSubKey(name))
                {
                    CopyKey(sub, copy);
                }
            }
        }

        /// <summary>
        /// Returns quietly when the source folder does not exist. Existing files at the target are
        /// overwritten, and subfolders are copied recursively so the tree keeps its shape.
        /// </summary>
        private static void CopyDirectory(string from, string to)
        {
            if (!Directory.Exists(from))
            {
                return;
            }
            Directory.CreateDirectory(to);
            foreach (string file in Directory.GetFiles(from))
            {
                File.Copy(file, Path.Combine(to, Path.GetFileName(file)), true);
            }
            foreach (string dir in Directory.GetDirectories(from))
            {
                CopyDirectory(dir, Path.Combine(to, Path.GetFileName(dir)));
            }
        }
    }
}
