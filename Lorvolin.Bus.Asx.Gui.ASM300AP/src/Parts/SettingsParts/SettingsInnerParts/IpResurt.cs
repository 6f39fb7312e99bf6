namespace Lorvolin.Bus.Asx.Gui.ASM300AP.Parts.SettingsParts.SettingsInnerParts
{
    /// <summary>
    /// 機器探索結果の表示(機器一覧の結果欄)
    /// </summary>
    public static class IpResurt
    {
        /// <summary>探索結果に異常あり(後ろに結果コードを付けて表示する)</summary>
        public const string failed = "NG";

        /// <summary>探索結果正常</summary>
        public const string sucsess = "OK";
    }
}
