using Microsoft.Win32;
using Lorvolin.Bus.Asx.FW.APLogLib;
using System;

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
        /// ファイル移動状態
        /// </summary>
        public enum FileMoveState : int
        {
            /// <summary>移動済（移動先に存在しない＝移動するものが無い）</summary>
            Skip = 0,
            NoMove = Skip,
            AlreadyDone = Skip,

            /// <summary>移動済（移動先に存在する）</summary>
            Finish = 1,
            MoveOk = Finish,
            Success = Finish,

            /// <summary>不明（どの更新でもこの状態にはならない）</summary>
            None = 2,

            /// <summary>更新未実行</summary>
            NotExecute = 3,
            Uncompleted = NotExecute,

            /// <summary>異常</summary>
            Error = 4,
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
            return GetFileMoveInstallRegistry() ? newPass : oldPass;
        }

        /// <summary>
        /// ローカルマシンのファイル移動状態を取得する（値がなければ移動するものが無い＝Skip）
        /// </summary>
        public static FileMoveState GetFileMoveStateLocalMachine()
        {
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
            return RegistryFolder.Instance.GetKey(RegistryFolder.SETTING_KEY_NAME).GetStringValue(KEY_LANGUAGE);
        }
    }
}
