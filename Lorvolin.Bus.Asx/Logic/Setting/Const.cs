/*
 * Constants for the setting logic: the log module name, the success code 0 that the setting
 * classes return, the CameraList key of the master camera, the catalog names that get no PC-MOR
 * registration, and a registry key and value name with its off and on values.
 */
namespace Lorvolin.Bus.Asx.Logic.Setting
{
    /// <summary>
    /// 設定ロジックの定数
    /// </summary>
    public static class Const
    {
        /// <summary>
        /// ログ出力のモジュール名
        /// </summary>
        public const string ModuleName = "Setting";

        /// <summary>処理結果：正常（GetEquipmentInfoList等の戻り値）</summary>
        public const int SUCCESS = 0;

        /// <summary>マスターカメラのカメラ番号（CameraListのキー）</summary>
        public const int CAMERA_NO_MASTER = 1;

        /// <summary>カタログ名（PCMOR情報を登録しない機種）</summary>
        public const string IND_GXE500 = "IND_GXE500";
        public const string IND_GXE100 = "IND_GXE100";

        /// <summary>レジストリのキー名・値名（ASM300_Setting\AudioLivePlay）と値</summary>
        public const string ASM300_SETTING = "ASM300_Setting";
        public const string AudioLivePlay = "AudioLivePlay";
        public const int OFF = 0;
        public const int ON = 1;
    }
}
