namespace Lorvolin.Bus.Asx.Logic.Setting
{
    /// <summary>
    /// 設定画面のグループ画面分割数（値は分割数そのもの：1, 4, 9, 16 ...）
    /// </summary>
    public enum SettingScreenCount
    {
    }
}
