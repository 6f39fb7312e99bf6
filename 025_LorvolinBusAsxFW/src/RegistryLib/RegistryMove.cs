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
            /// <summary>移動不要（実施済み）</summary>
            NoMove = 0,
            AlreadyDone = NoMove,
            None = NoMove,

            /// <summary>移動成功</summary>
            MoveOk = 1,
            Success = MoveOk,

            /// <summary>未実施</summary>
            Uncompleted = 2,
            NotExecute = Uncompleted,

            /// <summary>失敗</summary>
            Fail = 3,
            Error = Fail,

            /// <summary>ファイル移動中</summary>
            FileMove = 4,

            /// <summary>ファイル共有中</summary>
            FileMoveSharing = 5,

            /// <summary>完了</summary>
            Finish = 6,

            /// <summary>スキップ</summary>
            Skip = 7,

            /// <summary>ファイル削除失敗</summary>
            FileError = 8,

            /// <summary>レジストリ移動失敗</summary>
            RegistoryMoveError = 9,

            /// <summary>ユーザーファイルコピー失敗</summary>
            CopyUserFileError = 10,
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
        /// ローカルマシンのファイル移動状態を取得する（値がなければ移動不要）
        /// </summary>
        public static FileMoveState GetFileMoveStateLocalMachine()
        {
            using (RegistryKey key = Registry.LocalMachine.OpenSubKey(FileMoveInstallPass(OLD_PASS, NEW_PASS)))
            {
                object value = key == null ? null : key.GetValue(KEY_FILE_MOVE_STATE);
                return value == null ? FileMoveState.NoMove : (FileMoveState)Convert.ToInt32(value);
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
